/*
 * Reads, writes and deletes string values under one fixed settings key in the machine-wide
 * registry hive. Read and DeleteKey catch failures and return null and false. Write lets
 * exceptions reach the caller.
 */
namespace FenvoLin.Core
{
    using Microsoft.Win32;
    using System;

    public class RegistryManager
    {
        const string regKey = @"SOFTWARE\FenvoLin\Settings";

        public static string Read(String key)
        {
            // LocalMachine is used, so values are shared by all users of the machine.
            var localMachine = Registry.LocalMachine;
            using (var settingsKey = localMachine.OpenSubKey(regKey))
            {
                // A missing key or missing value gives null; a value of another type makes the
                // cast throw, which is caught and also gives null.
                if (settingsKey != null)
                {
                    try
                    {
                        return (string)settingsKey.GetValue(key);
                    }
                    catch { }
                }
            }
            return null;
        }

        /// <summary>
        /// A failure, such as a user without the right to write the machine-wide key, reaches the
        /// caller.
        /// </summary>
        public static void Write(String key, String data)
        {
            // A null key writes nothing; CreateSubKey makes the settings key first if it does not
            // exist yet.
            if (key != null)
            {
                var localMachine = Registry.LocalMachine;
                using (var settingsKey = localMachine.CreateSubKey(regKey))
                {
                    settingsKey.SetValue(key, data);
                }
            }
        }

        public static bool DeleteKey(string key)
        {
            try
            {
                var localMachine = Registry.LocalMachine;
                // CreateSubKey creates the key when needed, so a missing settings key is not an
                // error here.
                using (var settingsKey = localMachine.CreateSubKey(regKey))
                {
                    if (settingsKey == null)
                    {
                        return true;
                    }
                    // DeleteValue throws when the named value does not exist, so deleting an
                    // absent value returns false through the catch.
                    settingsKey.DeleteValue(key);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
