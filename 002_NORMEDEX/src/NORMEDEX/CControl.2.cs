namespace NORMEDEX
{
    using Microsoft.Win32;

    /// <summary>
    /// Values shared with the peripherals' own programs (LED_PreSync, LED_HotkeySync,
    /// LED_bAllSync), in a key of HKEY_LOCAL_MACHINE outside the program's own key
    /// (MLModule.CRegistry): keys are given as full paths.
    /// </summary>
    internal partial class CControl
    {
        internal string MultiDeviceKey = System.Environment.Is64BitOperatingSystem ? "SOFTWARE\\Wow6432Node\\MSI\\MultiDevice" : "SOFTWARE\\MSI\\MultiDevice";

        /// <summary>
        /// Gives the value as text, or "" when the key or the value is missing.
        /// </summary>
        internal string GetExternalKeyValue(string Key, string Name)
        {
            using (RegistryKey RK = Registry.LocalMachine.OpenSubKey(Key))
            {
                object value = (RK != null) ? RK.GetValue(Name) : null;
                return (value != null) ? value.ToString() : "";
            }
        }

        /// <summary>
        /// Writes the value, creating the key when it is missing.
        /// </summary>
        internal void SetExternalKeyValue(string Key, string Name, string Value, RegistryValueKind Kind)
        {
            using (RegistryKey RK = Registry.LocalMachine.CreateSubKey(Key))
                RK.SetValue(Name, Value, Kind);
        }
    }
}
