using System.Security;
using Microsoft.Win32;

namespace QuizFaber.Utils
{
    /// <summary>
    /// This class gives methods to read and write something in windows registry.
    /// </summary>
    public class QmakeRegistry
    {
        // Attributes
        private const string strKey = @"SOFTWARE\QUIZFABER\";

        public QmakeRegistry()
        {
        }

        /// <summary>
        /// Generic function to set parameter in registry.
        /// </summary>
        /// <param name="key_name">Key where is put data.</param>
        /// <param name="value_name">Data name.</param>
        /// <param name="value_data">Data object.</param>
        private static void Set_Key_Obj(string key_name, string value_name, object value_data)
        {
            // verifier la clef de base
            string subKey = strKey + key_name;

            // The key is opened writable under the current user's hive, e.g. key_name "Options"
            // gives SOFTWARE\QUIZFABER\Options. A null result means the key is absent, so
            // CreateSubKey makes it along with any missing parent keys.
            RegistryKey sk = Registry.CurrentUser.OpenSubKey(subKey, true);
            if (sk == null) 
                sk = Registry.CurrentUser.CreateSubKey(subKey);

            // The stored value kind follows the boxed type: the int overload stores a DWORD and
            // the string overload a string value.
            sk.SetValue(value_name, value_data);
            sk.Close();
        }

        /// <summary>
        /// Function used to set an info about type int.
        /// </summary>
        /// <param name="key_name">Key where is put data.</param>
        /// <param name="value_name">Data name.</param>
        /// <param name="value_data">Data object.</param>
        public static void Set_Key(string key_name, string value_name, int value_data)
        {
            Set_Key_Obj(key_name, value_name, value_data);
        }

        /// <summary>
        /// Function used to set an info about type string.
        /// </summary>
        /// <param name="key_name">Key where is put data.</param>
        /// <param name="value_name">Data name.</param>
        /// <param name="value_data">Data object.</param>
        public static void Set_Key(string key_name, string value_name, string value_data)
        {
            Set_Key_Obj(key_name, value_name, value_data);
        }

        /// <summary>
        /// Private function used to get a parameter.
        /// </summary>
        /// <param name="key_name">Key where is got data.</param>
        /// <param name="value_name">Data name.</param>
        /// <param name="default_value">Default value to return, if value name doesn't exist in registry.</param>
        private static object Get_Key_Obj(string key_name, string value_name, object default_value)
        {
            // verifier la clef de base
            string subKey = strKey + key_name;

            // The key is opened read-only, and a missing key yields the default without creating
            // anything.
            RegistryKey sk = Registry.CurrentUser.OpenSubKey(subKey);
            if (sk == null) 
                return default_value;

            // GetValue also yields the default when the value name is absent.
            object obj = sk.GetValue(value_name, default_value);
            sk.Close();

            return obj;
        }

        /// <summary>
        /// Function used to get an info about type int.
        /// </summary>
        /// <param name="key_name">Key where is got data.</param>
        /// <param name="value_name">Data name.</param>
        /// <param name="default_value">Default value to return, if value name doesn't exist in registry.</param>
        public static int Get_Key(string key_name, string value_name, int default_value)
        {
            // Unboxing requires a stored DWORD, so a value written through the string overload
            // throws InvalidCastException here.
            return (int)Get_Key_Obj(key_name, value_name, default_value);
        }

        /// <summary>
        /// Function used to get an info about type string.
        /// </summary>
        /// <param name="key_name">Key where is got data.</param>
        /// <param name="value_name">Data name.</param>
        /// <param name="default_value">Default value to return, if value name doesn't exist in registry.</param>
        public static string Get_Key(string key_name, string value_name, string default_value)
        {
            // A stored DWORD throws InvalidCastException here, and a null default can come back as
            // null.
            return (string)Get_Key_Obj(key_name, value_name, default_value);
        }
    }
}
