namespace FenvoLin
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Static helpers that turn catalogue objects into XML text and back, and read or write that
    /// text under the Data folder beside the add-in.
    /// </summary>
    public class SerializationHelper
    {
        /// <summary>
        /// Serializes an object.
        /// </summary>
        /// <param name="bo">Any serializable object.</param>
        /// <returns>An XML encoded string representing the serialized object.</returns>
        public static string SerializeObject(object bo)
        {
            // The XML is built in memory, so the whole document is held as one string before it is
            // returned.
            var sb = new StringBuilder();
            var writer = new StringWriter(sb);
            var xmlWriter = new XmlTextWriter(writer) { Formatting = Formatting.Indented };
            var serializer = new XmlSerializer(bo.GetType());

            try
            {
                // Serialize using the XmlTextWriter.
                serializer.Serialize(xmlWriter, bo);
            }
            catch (Exception e)
            {
                // Rethrowing with "throw e" resets the stack trace to this line, so the
                // serializer's own frames are lost.
                throw e;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Deserializes an object.
        /// </summary>
        /// <param name="objectString">xml representation of</param>
        /// <param name="objectType">The type of object to be deserialized.</param>
        /// <returns>The deserialized object.</returns>
        public static object DeSerializeObject(string objectString, Type objectType)
        {
            // The type must match the root element written by SerializeObject, for example
            // List<Product> for a list of products.
            var Serializer = new XmlSerializer(objectType);

            try
            {

                // The text is encoded as UTF-16 bytes, so the reader sees Unicode data even though
                // the string may carry another encoding in its XML declaration.
                var buffer = Encoding.Unicode.GetBytes(objectString);
                var mstream = new MemoryStream(buffer);
                return Serializer.Deserialize(mstream);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Writes the string to the named file under the Data folder, replacing what it held.
        /// </summary>
        public static void WriteData(string strData, string filename)
        {
            try
            {
                TextWriter w = new StreamWriter(Util.GetCurrentPath() + "\\Data\\" + filename, false);
                w.WriteLine(strData);
                w.Flush();
                w.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Loads a whole file as a list of T; a missing file gives an empty list instead of an
        /// error.
        /// </summary>
        public static List<T> ReadData<T>(string filename)
        {
            try
            {
                var _filePath = Util.GetCurrentPath() + "\\Data\\" + filename;

                var _returnData = "";
                if (File.Exists(_filePath))
                {
                    TextReader _reader = new StreamReader(_filePath);
                    _returnData = _reader.ReadToEnd();
                    _reader.Close();

                    return (List<T>)DeSerializeObject(_returnData, typeof(List<T>));
                }

                return new List<T>();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
