using Microsoft.Win32;

namespace MLModule
{
    /// <summary>
    /// Values under the program's key in HKEY_LOCAL_MACHINE, the key that CAllSync_Handler,
    /// COLED_Handler and CSDK_Handler name MSI_Project_Path. Keys are given relative to it, such
    /// as "LED" or "SDK"; "" is the program's key itself.
    /// Every member opens its key under a lock on Registry.LocalMachine, as CControl's shared-key
    /// members and the registry watchers do: Mono's registry loses values when two threads use one
    /// key at once.
    /// </summary>
    public static class CRegistry
    {
        internal static string MSI_Project_Path
        {
            get
            {
                if (System.Environment.Is64BitOperatingSystem)
                    return "SOFTWARE\\Wow6432Node\\MSI\\MysticLight2";
                else
                    return "SOFTWARE\\MSI\\MysticLight2";
            }
        }

        private static string KeyPath(string Key)
        {
            return Key == "" ? MSI_Project_Path : MSI_Project_Path + "\\" + Key;
        }

        /// <summary>
        /// Gives the value as text, or "" when the key or the value is missing.
        /// </summary>
        public static string GetKeyValue(string Key, string Name)
        {
            lock (Registry.LocalMachine)
                using (RegistryKey RK = Registry.LocalMachine.OpenSubKey(KeyPath(Key)))
                {
                    object value = (RK != null) ? RK.GetValue(Name) : null;
                    return (value != null) ? value.ToString() : "";
                }
        }

        /// <summary>
        /// Writes the value, creating the key when it is missing.
        /// </summary>
        public static void SetKeyValue(string Key, string Name, string Value, RegistryValueKind Kind)
        {
            lock (Registry.LocalMachine)
                using (RegistryKey RK = Registry.LocalMachine.CreateSubKey(KeyPath(Key)))
                    RK.SetValue(Name, Value, Kind);
        }

        public static bool IsKeyExist(string Key)
        {
            lock (Registry.LocalMachine)
                using (RegistryKey RK = Registry.LocalMachine.OpenSubKey(KeyPath(Key)))
                    return RK != null;
        }

        public static void CreateSubKey(string Key, string SubKey)
        {
            lock (Registry.LocalMachine)
                using (Registry.LocalMachine.CreateSubKey(KeyPath(Key == "" ? SubKey : Key + "\\" + SubKey)))
                {
                }
        }
    }
}
