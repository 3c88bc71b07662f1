namespace FenvoLin
{
    public static class StringExtensions
    {
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// The text as a whole number; 0 when it is not one.
        /// </summary>
        public static int ToInt32(this string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}
