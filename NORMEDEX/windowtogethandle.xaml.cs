/*
 * Turns device reports into LED settings for the UI. The first constructor creates one static
 * message-only handle and registers it with GM70, so device messages arrive at WndProc. On message
 * 255 whose report starts with 162, WndProc looks for each listed device string in the
 * "SSimulationData" registry value. For each one found, it may load that profile into the UI and
 * write the "LED_PreSync" and "LED_HotkeySync" keys. GM70_UILoadDataFromProfile reads the profile
 * from the device and maps its bytes to style, colour, speed and brightness in the matching
 * MItem.List_PartItem entry, then saves.
 */
using System;
using System.Windows;
using MItem = MLModule.CLEDParser;

namespace NORMEDEX
{
    public partial class WindowToGetHandle : Window
    {
        #region Global variables
        /// <summary>
        /// Static, so every window shares it, and only the first constructor that finds it null
        /// creates and registers it.
        /// </summary>
        public static System.Windows.Interop.HwndSource hwndSource;
        #endregion

        #region Constructor
        public WindowToGetHandle()
        {
            InitializeComponent();
            GM70_GM60_HotKey_Monitor_Initialized();
        }
        #endregion

        #region GM70 GM60 HotKey monitor
        private void GM70_GM60_HotKey_Monitor_Initialized()
        {
            // Later instances skip setup, so GM70 is registered with the handle only once.
            if (hwndSource == null)
            {
                // Get our interop handle on which to post our Windows messages
                hwndSource = new System.Windows.Interop.HwndSource(new System.Windows.Interop.HwndSourceParameters()
                {
                    HwndSourceHook = new System.Windows.Interop.HwndSourceHook(WndProc)
                });
                Boolean check = GM70.monitorInfoReport(hwndSource.Handle, true);
                GM70.monitorDeviceConnectionStatus(hwndSource.Handle, true);
            }
            return;
        }

        /// Hotkey ///
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only message 255 is examined; every other message falls through to the zero return.
            if (msg == 255)
            {
                IntPtr data = IntPtr.Zero;
                data = GM70.processInfoReport(0, lParam);
                if (data != IntPtr.Zero)
                {
                    byte[] value = new byte[6];
                    // Only six bytes are read: value[0] is tested below, and value[1] is passed on
                    // as the profile number.
                    System.Runtime.InteropServices.Marshal.Copy(data, value, 0, 6);
                    if (value[0] == 162)
                    {
                        string[] m_GM60_GM70_DeviceatHotkey = { "VID_0D22&PID_0D60", "VID_0D22&PID_0D70", "VID_0D22&PID_0D7A", "VID_0D22&PID_0D7B", "VID_0D22&PID_0D7C" };
                        string sim_special_device = MLModule.CRegistry.GetKeyValue("LED", "SSimulationData");
                        string pre_sync = App.main_control.GetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_PreSync");

                        // Every listed device found in the registry string is handled, so more
                        // than one can be processed for a single report.
                        for (int i = 0; i < 5; i++)
                        {
                            if (sim_special_device.IndexOf(m_GM60_GM70_DeviceatHotkey[i]) > -1)
                            {
                                if ((!pre_sync.Equals("0D60")) &&
                                    (!pre_sync.Equals("0D70")) &&
                                    (!pre_sync.Equals("0D7A")) &&
                                    (!pre_sync.Equals("0D7B")) &&
                                    (!pre_sync.Equals("0D7C")))
                                {
                                    // For "VID_0D22&PID_0D70", sp[1] is "PID_0D70", the value
                                    // written to both registry keys.
                                    String[] sp = m_GM60_GM70_DeviceatHotkey[i].Split('&');

                                    GM70_UILoadDataFromProfile(m_GM60_GM70_DeviceatHotkey[i], value[1]);
                                    App.main_control.SetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_PreSync", sp[1], Microsoft.Win32.RegistryValueKind.String);
                                    // Leaves 100 ms between the "LED_PreSync" write and the
                                    // "LED_HotkeySync" write.
                                    System.Threading.Thread.Sleep(100);
                                    App.main_control.SetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_HotkeySync", sp[1], Microsoft.Win32.RegistryValueKind.String);
                                }
                                // Runs for each matched device, whether or not the profile was
                                // loaded, so "LED_PreSync" is emptied again.
                                App.main_control.SetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_PreSync", "", Microsoft.Win32.RegistryValueKind.String);
                            }
                        }
                    }
                }
            }
            // Returns zero and leaves handled unchanged.
            return IntPtr.Zero;
        }
        #endregion

        #region GM70 UILoadDataFromProfile
        public static void GM70_UILoadDataFromProfile(string main_device, byte profile)
        {
            GM70_Setting m_GM60;
            byte l_red = 0xff, l_green = 0, l_blue = 0, l_speed = 3, l_brightness = 5;
            int l_LEDStyle = 0, l_StyleData = 0;

            m_GM60 = new GM70_Setting();
            System.Threading.Thread.Sleep(700);
            // Activates the device and reports a connection change before readDevice fills
            // ProfileData.
            GM70.activatingDevice(0);
            GM70.processDeviceConnectionChanged((IntPtr)0x8000, 0);
            m_GM60.readDevice(profile);
            l_red = 0xff; l_green = 0x00; l_blue = 0x00; l_speed = 0x03; l_brightness = 0x05; l_LEDStyle = 0; l_StyleData = 0;
            // The low nibble of byte 12 selects the style and the high nibble the brightness; for
            // 0xA7, l_StyleData is 7.
            l_StyleData = m_GM60.ProfileData[12] & 0x0f;
            l_red = m_GM60.ProfileData[53];
            l_green = m_GM60.ProfileData[54];
            l_blue = m_GM60.ProfileData[55];
            if (((m_GM60.ProfileData[12]) & 0x0f) == 0x07)
            {
                l_red = m_GM60.ProfileData[0x0d];
                l_green = m_GM60.ProfileData[0x0e];
                l_blue = m_GM60.ProfileData[0x0f];

                // A style-7 profile takes its colour from bytes 0x0D–0x0F, and byte 0x82 picks
                // style 5 to 9. An unlisted value leaves l_LEDStyle at 0.
                switch (m_GM60.ProfileData[0x82])
                {
                    case 0x05: l_LEDStyle = 5; break;
                    case 0x49: l_LEDStyle = 6; break;
                    case 0xF5: l_LEDStyle = 8; break;
                    case 0xF0:
                        if (m_GM60.ProfileData[0x81] == 0x0A)
                            l_LEDStyle = 7;
                        else
                            l_LEDStyle = 9;
                        break;
                }
            }
            else if (((m_GM60.ProfileData[12]) & 0x0f) == 0x06)
                l_LEDStyle = 4;
            else if (((m_GM60.ProfileData[12]) & 0x0f) == 0x03)
                l_LEDStyle = -1;
            else if (((m_GM60.ProfileData[12]) & 0x0f) == 0x04)
                l_LEDStyle = 3;
            else
                l_LEDStyle = ((m_GM60.ProfileData[12]) & 0x0f);

            // Speed defaults to 3 and is only changed by the listed byte values. For style 2, a
            // byte 0x7B between 6 and 14 or between 16 and 24 keeps 3.
            if ((l_LEDStyle == 3) || (l_LEDStyle == 4))
            {
                if (m_GM60.ProfileData[0x7E] == 0x09) l_speed = 1;
                else if (m_GM60.ProfileData[0x7E] == 0x03) l_speed = 2;
                else l_speed = 3;
            }
            else if (l_LEDStyle == 2)
            {
                if (m_GM60.ProfileData[0x7B] >= 25) l_speed = 1;
                else if (m_GM60.ProfileData[0x7B] == 15) l_speed = 2;
                else if (m_GM60.ProfileData[0x7B] <= 5) l_speed = 3;
            }
            else if (l_LEDStyle >= 5)
            {
                if (m_GM60.ProfileData[0x80] == 0x09) l_speed = 1;
                else if (m_GM60.ProfileData[0x80] == 0x03) l_speed = 2;
                else if (m_GM60.ProfileData[0x80] == 0x01) l_speed = 3;
            }
            // Subtracting the low nibble leaves a multiple of 0x10 that fits a byte. For 0xA7 this
            // gives 0xA0, so brightness is 4. A high nibble not listed keeps the default 5.
            switch (Convert.ToByte(m_GM60.ProfileData[12] - l_StyleData))
            {
                case 0xD0:
                case 0xF0: l_brightness = 5; break;
                case 0xA0:
                case 0xB0: l_brightness = 4; break;
                case 0x70:
                case 0x90: l_brightness = 3; break;
                case 0x50:
                case 0x60: l_brightness = 2; break;
                case 0x10:
                case 0x30: l_brightness = 1; break;
            }
            // FindIndex gives -1 when no entry matches main_device. Then nothing is written, but
            // SaveData still runs.
            Int32 find_index = MItem.List_PartItem.FindIndex(x => x.MainDevice == main_device);
            if (find_index > -1 && MItem.List_PartItem[find_index].LEDEffect == true)
            {
                // A style of -1, or one at or past Style.Count, leaves StyleSelectIndex unchanged,
                // while colour, speed and brightness are still written.
                if (l_LEDStyle < MItem.List_PartItem[find_index].Style.Count)
                {
                    if (l_LEDStyle >= 0)
                        MItem.List_PartItem[find_index].StyleSelectIndex = l_LEDStyle;
                }
                MItem.List_PartItem[find_index].RGBValue[0] = l_red;
                MItem.List_PartItem[find_index].RGBValue[1] = l_green;
                MItem.List_PartItem[find_index].RGBValue[2] = l_blue;
                // Only element 1 of the Speed and Brightness arrays is set.
                MItem.List_PartItem[find_index].Speed[1] = l_speed;
                MItem.List_PartItem[find_index].Brightness[1] = l_brightness;
            }
            MItem.SaveData(true);
        }
        #endregion
    }
}
