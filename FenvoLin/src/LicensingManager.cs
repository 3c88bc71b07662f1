/*
 * Keeps a usage-count licence in a file under the user's application-data folder, encrypted with a
 * key taken from a disk volume serial number. GetLicenceData reads the stored text; when it is
 * empty or equals a fixed marker, it writes a new starting licence. CheckLicence decrypts the text
 * into a used count and a total, increments the count, and writes it back only while uses remain.
 * SetLicence checks that a supplied key has two parts and stores it re-encrypted. ReadLicense
 * creates the data folder that WriteLicense relies on.
 */
using System;
using System.Management;
using System.IO;

namespace FenvoLin
{
    public class LicensingManager
    {


        #region Member Variables

        /// <summary>
        /// Computed once, when the class is first used. Every encrypt and decrypt uses it, so a
        /// stored licence decrypts only where the same serial is found.
        /// </summary>
        public static string _driveId = GetDriveId();
        private const string strLicenceFile = "license.dat";

        #endregion

        #region GetDriveId
        /// <summary>
        /// Returns the VolumeSerialNumber of the first logical disk, in WMI enumeration order, that
        /// reports a non-empty one. Returns an empty string if no disk does.
        /// </summary>
        public static string GetDriveId()
        {
            ManagementClass managClass = new ManagementClass("Win32_LogicalDisk");
            ManagementObjectCollection managCollec = managClass.GetInstances();

            string strHDisk = string.Empty;
            foreach (ManagementObject managObj in managCollec)
            {
                strHDisk = Convert.ToString(managObj["VolumeSerialNumber"]);
                if (strHDisk != string.Empty)
                    return strHDisk;
            }
            return strHDisk;
        }
        #endregion


        #region GetLicenceData
        public static string GetLicenceData()
        {

            // This is the raw file text, still encrypted.
            string licencedata = ReadLicense(strLicenceFile);

            // A missing or empty file, or one holding the marker value, is replaced by a new
            // starting licence.
            if (string.IsNullOrEmpty(licencedata) || licencedata.Equals("Application-1"))
            {
                licencedata = CreateFirstTimeLicence();
            }

            return licencedata;
        }


        #endregion

        #region WriteLicenceData
        public static void WriteLicenceData(string data)
        {
            try
            {
                // Any error while encrypting or writing is swallowed, so callers cannot tell
                // whether the write happened.
                WriteLicense(strLicenceFile, FenvoLin.SecurityHelper.Encrypt(data, _driveId));
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region CheckLicence

        public static bool CheckLicence()
        {
            try
            {
                string licencedata = GetLicenceData();
                if (licencedata != null)
                {
                    // The expected plaintext is used|total, for example 1|30 for a first-time
                    // licence.
                    string[] tokens = FenvoLin.SecurityHelper.Decrypt(licencedata, _driveId).Split('|');
                    if (tokens.Length == 2)
                    {

                        int currentuseage = tokens[0].ToInt32();
                        
                        int totaluseage = tokens[1].ToInt32();
                        // For 1|30 the count becomes 2 and 30 - 2 = 28 > 0, so 2|30 is stored and
                        // true is returned. For 29|30 the count becomes 30, the difference is 0,
                        // nothing is written and false is returned.
                        currentuseage++;

                        if (totaluseage - currentuseage > 0)
                        {
                            licencedata = currentuseage + "|" + totaluseage;
                            WriteLicenceData(licencedata);
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            // Reached on a wrong token count, when no uses remain, or on any exception.
            return false;
        }

        #endregion

        #region SetLicence

        public static bool SetLicence(string key)
        {
            try
            {
                // A key identical to the stored text is refused, so the same key cannot be applied
                // twice in a row.
                if (!key.Equals(GetLicenceData()))
                {
                    string[] tokens = FenvoLin.SecurityHelper.Decrypt(key, _driveId).Split('|');
                    if (tokens.Length == 2)
                    {
                        // The two tokens are joined again as used|total and re-encrypted with
                        // _driveId by WriteLicenceData.
                        string val = tokens[0] + "|" + tokens[1];
                        WriteLicenceData(val);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region CreateFirstTimeLicence     

        public static string CreateFirstTimeLicence()
        {
            try
            {
                // Starts at a used count of 1 out of a total of 30.
                string key = FenvoLin.SecurityHelper.Encrypt("1|30", _driveId);
                WriteLicense(strLicenceFile, key);
                return key;
            }
            catch (Exception ex)
            {
                // An empty result means the next GetLicenceData call tries again to create the
                // licence.
                return "";
            }
        }
        #endregion

        #region WriteLicense
        public static void WriteLicense(string filename, string strData)
        {
            // Overwrites the whole file. It does not create the FenvoLin folder; ReadLicense does,
            // and GetLicenceData always calls ReadLicense first.
            string appPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FenvoLin", filename);
            TextWriter tw = new StreamWriter(appPath, false);
            tw.WriteLine(strData);
            tw.Flush();
            tw.Close();

        }
        #endregion

        #region ReadLicense
        public static string ReadLicense(string filename)
        {
            string appPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FenvoLin");
            if (!Directory.Exists(appPath))
            {
                Directory.CreateDirectory(appPath);
            }

            string filepath = Path.Combine(appPath, filename);

            string license = "";

            // A missing file gives an empty string, which GetLicenceData treats as a first run.
            if (File.Exists(filepath))
            {
                TextReader tr = new StreamReader(filepath);
                license = tr.ReadToEnd();
                tr.Close();
            }

            return license;
        }
        #endregion
    }


}
