namespace FenvoLin
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// The add-in's folders, its interface language and string tables, and small control helpers.
    /// </summary>
    public static class Util
    {
        private static readonly ResourceManager TurkishStrings = new ResourceManager("FenvoLin.Resources.Turkish", typeof(Util).Assembly);
        private static readonly ResourceManager EnglishStrings = new ResourceManager("FenvoLin.Resources.English", typeof(Util).Assembly);
        private static readonly Random RandomNumbers = new Random();

        /// <summary>
        /// "tr-TR" or "en-US"; the interface starts in Turkish.
        /// </summary>
        public static string CurrentLanguage { get; private set; } = "tr-TR";

        /// <summary>
        /// The folder the add-in's assembly was loaded from.
        /// </summary>
        public static string GetCurrentPath()
        {
            return Path.GetDirectoryName(typeof(Util).Assembly.Location);
        }

        /// <summary>
        /// The add-in's folder under the user's application data (the one the licence is kept in),
        /// made when missing, ending in a separator.
        /// </summary>
        public static string GetUserApplicationDataFolderPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FenvoLin");
            Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }

        public static void ChangeLanguage(ApplicationLanguages language)
        {
            CurrentLanguage = language == ApplicationLanguages.English ? "en-US" : "tr-TR";
        }

        /// <summary>
        /// Calls the public parameterless ChangeLanguage() of the control and of every control
        /// inside it.
        /// </summary>
        public static void ChangeLanguage(Control control)
        {
            MethodInfo method = control.GetType().GetMethod("ChangeLanguage", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (method != null)
                method.Invoke(control, null);
            foreach (Control child in control.Controls)
                ChangeLanguage(child);
        }

        /// <summary>
        /// The text under key in the current language's string table; fallback when there is none.
        /// </summary>
        public static string GetAppResource(string key, string fallback)
        {
            ResourceManager strings = CurrentLanguage == "en-US" ? EnglishStrings : TurkishStrings;
            return strings.GetString(key, CultureInfo.InvariantCulture) ?? fallback;
        }

        public static void ChangeControlProperties(Control[] controls, ControlPropertyType propertyType, bool value)
        {
            foreach (Control control in controls)
            {
                switch (propertyType)
                {
                    case ControlPropertyType.Display:
                        control.Visible = value;
                        break;
                    case ControlPropertyType.Enabled:
                        control.Enabled = value;
                        break;
                }
            }
        }

        /// <summary>
        /// A random whole number from min up to, but not including, max.
        /// </summary>
        public static int GetRandom(int min, int max)
        {
            return RandomNumbers.Next(min, max);
        }
    }
}
