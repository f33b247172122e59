/*
 * Shows an information window with the app version, a vendor link and a checkbox that mirrors an
 * SDK state value in the registry's "LED" key. The constructor loads that value into the checkbox,
 * and the checkbox's Checked and Unchecked handlers write it back as "3" or "4". Closing the
 * window only hides it, so the same instance can be shown again. The window's sizing is reapplied
 * through App.GetResolutionAndDpi on load and whenever display settings change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using MLModule;

namespace MysticLight3
{
    /// <summary>
    /// Window_Information.xaml 的互動邏輯
    /// </summary>
    public partial class Window_Information : Window
    {
        //Construct
        public Window_Information()
        {
            InitializeComponent();

            // This subscribes to a static system event, so the handler runs for as long as this
            // window stays subscribed, even while the window is hidden.
            SystemEvents.DisplaySettingsChanged += new System.EventHandler(SystemEvents_DisplaySettingsChanged);
            // 讀取註冊表狀態
            string map_key_value = CRegistry.GetKeyValue("LED", "CORSAIR_SDK_STATE");

            // 若註冊表為空
            if (string.IsNullOrEmpty(map_key_value))
            {
                //註冊表 CORSAIR_SDK_STATE 內容設定為 4
                CRegistry.SetKeyValue("LED", "CORSAIR_SDK_STATE", "4", RegistryValueKind.String);
                // An empty or missing value is stored as "4", and the box starts unchecked.
                ckbSDK_Control.IsChecked = false;
            }
            else
            {
                // A value that is not a number makes Convert throw; the catch then resets it to
                // "4".
                try
                {
                    // 若註冊碼是 3
                    if (Convert.ToInt32(map_key_value) == 3)
                    {
                        // Only the value 3 checks the box; any other number is changed to "4".
                        ckbSDK_Control.IsChecked = true;
                    }
                    else
                    {
                        //註冊表 CORSAIR_SDK_STATE 內容設定為 4
                        CRegistry.SetKeyValue("LED", "CORSAIR_SDK_STATE", "4", RegistryValueKind.String);
                        ckbSDK_Control.IsChecked = false;
                    }
                }
                catch
                {
                    //註冊表 CORSAIR_SDK_STATE 內容設定為 4
                    CRegistry.SetKeyValue("LED", "CORSAIR_SDK_STATE", "4", RegistryValueKind.String);
                    ckbSDK_Control.IsChecked = false;
                }
            }
        }


        //Method------------------------------------------
        private void DisplayChangeUpdateUISize() 
        {
            // The same arguments, this window with 1060 and 500, are used both on load and after a
            // display change.
            App.GetResolutionAndDpi(this, 1060, 500);
        }



        private void SystemEvents_DisplaySettingsChanged(object sender, System.EventArgs e)
        {
            DisplayChangeUpdateUISize();
        }





        //Event------------------------------------------
        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            //Hide window_information instead of window Close()
            Hide();
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left mouse button is held down.
            DragMove();
        }


        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            //Open the website in the default browser.
            try
            {
                // The link's own e.Uri is ignored, and a fixed address is always opened; any error
                // from starting the process is swallowed.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.vendor.example/"));
            }
            catch
            {
                //If failed, do nothing.
            }

        }



        private void http_Hyperlink_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The link turns red while hovered and returns to white on leave.
            Hyperlink_URL.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
        }

        private void http_Hyperlink_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Hyperlink_URL.Foreground = new SolidColorBrush(Colors.White);
        }





        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            DisplayChangeUpdateUISize();

            //Show = App_AppVersion in Registry
            TextBlock_Information.Inlines.Add(new Run("Version  " + CRegistry.GetKeyValue("", "AppVersion")));

            TextBlock_Information.Inlines.Add(new LineBreak());
            TextBlock_Information.Inlines.Add(new LineBreak());

            TextBlock_Information.Inlines.Add(new Run("Copyright © 2018 Example Vendor Inc."));

            TextBlock_Information.Inlines.Add(new LineBreak());
            TextBlock_Information.Inlines.Add(new LineBreak());

            TextBlock_Information.Inlines.Add(new Run("All Rights Reserved."));
        }

        private void Window_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Hide windows when closed.
            e.Cancel = true;
            // Cancelling the close and hiding keeps this window object and its registry-backed
            // state for the next Show.
            Hide();
        }


        /*    SDK Corsair Check Event    */
        private void ckbSDK_Control_Checked(object sender, RoutedEventArgs e)
        {
            // Checking the box stores "3", the only value the constructor reads as checked.
            CRegistry.SetKeyValue("LED", "CORSAIR_SDK_STATE", "3", RegistryValueKind.String);
        }

        private void ckbSDK_Control_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking stores "4", the same value the constructor writes for empty or unknown
            // states.
            CRegistry.SetKeyValue("LED", "CORSAIR_SDK_STATE", "4", RegistryValueKind.String);
        }

    }
}
