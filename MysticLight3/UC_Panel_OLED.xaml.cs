/*
 * Drives a 256x64 OLED preview and records each user choice as values under the LED registry key,
 * followed by OLED_Function set to "Set". The position of each checkbox in checkList is the number
 * saved in OLED_Data and OLED_Data2, and the constructor reads OLED_Data2 back to restore the
 * boxes. In hardware mode a background thread cycles four preview GIFs on Canvas_CGIFParse and
 * passes each change to the UI thread through the Dispatcher. An upload writes the file path and
 * starts a thread that polls UPLOAD_GIF until it reads FINISH. Meanwhile UC_Panel_Progress is
 * shown and the four buttons stay disabled until UploadFinish previews the uploaded file.
 */
using Microsoft.Win32;
using MLModule;
using SyncData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using MysticLight3;

namespace MysticLight3
{
    /// <summary>
    /// UC_Panel_OLED.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_OLED : UserControl
    {
        /// <summary>
        /// Upload poller. A new one is made for each upload, and any previous one is interrupted
        /// first.
        /// </summary>
        ThreadStart ThreadStart_UPLOAD;
        Thread Thread_UPLOAD;

        /// <summary>
        /// Cycles the preview GIFs in hardware mode. Apply, Back, the logo button and an upload
        /// interrupt it, which ends its loop through the catch in TimerShowHW.
        /// </summary>
        ThreadStart ThreadStart_ShowHW;
        Thread Thread_ShowHW;

        UC_Panel_Progress Panel_Progress;
        /// <summary>
        /// Order matters here. A box's position is the number stored in OLED_Data2 and restored at
        /// startup, and ShowHWGIF treats positions 0 to 21 as the sensor boxes.
        /// </summary>
        private List<System.Windows.Controls.CheckBox> checkList = new List<System.Windows.Controls.CheckBox>();
        /// <summary>
        /// Replaced by a new instance for every GIF shown, and the old one is stopped first.
        /// </summary>
        private CGIFParse _CGIFParse0 = new CGIFParse();

        private String HardwareShow = "pack://application:,,,/Images/OLED/GIF/Hardware.gif";
        private String GameBoostShow = "pack://application:,,,/Images/OLED/GIF/GameBoost.gif";
        private String SystemShow = "pack://application:,,,/Images/OLED/GIF/System.gif";
        private String ProfileShow = "pack://application:,,,/Images/OLED/GIF/Profile.gif";
        private String GameOn = "pack://application:,,,/Images/OLED/GIF/GameOn.gif";
        /// <summary>
        /// Path of the last accepted upload, kept so UploadFinish can preview it.
        /// </summary>
        String filename = null;
        /// <summary>
        /// TimerUpload adds one dot at a time to this text.
        /// </summary>
        String strUploading = "Uploading";


        public UC_Panel_OLED()
        {
            InitializeComponent();

            ThreadStart_UPLOAD = new ThreadStart(TimerUpload);
            ThreadStart_ShowHW = new ThreadStart(TimerShowHW);
            // CreateDirectory leaves a folder that already exists unchanged, so these calls do
            // nothing when the folders are present.
            Directory.CreateDirectory(@"C:\Windows\System32\config\systemprofile\Desktop");
            Directory.CreateDirectory(@"C:\Windows\System32\config\systemprofile\Documents");
            Directory.CreateDirectory(@"C:\Windows\System32\config\systemprofile\Downloads");
            Directory.CreateDirectory(@"C:\Windows\System32\config\systemprofile\Music");
            Directory.CreateDirectory(@"C:\Windows\System32\config\systemprofile\Pictures");
            Directory.CreateDirectory(@"C:\Windows\System32\config\systemprofile\Videos");

            checkList.Add(ckbSpeedCPU);
            checkList.Add(ckbSpeedPUMP);
            checkList.Add(ckbSpeedSYS1);
            checkList.Add(ckbSpeedSYS2);
            checkList.Add(ckbSpeedSYS3);
            checkList.Add(ckbSpeedSYS4);            
            checkList.Add(ckbSpeedSYS5);
            checkList.Add(ckbSpeedSYS6);
            checkList.Add(ckbSpeedSYS7);
            checkList.Add(ckbSpeedSYS8);
            checkList.Add(ckbTempCPU1);
            checkList.Add(ckbTempCPU2);            
            checkList.Add(ckbTempSYS);
            checkList.Add(ckbTempMOS);
            checkList.Add(ckbTempPCH);
            checkList.Add(ckbTempPCIE1);
            checkList.Add(ckbTempPCIE4);            
            checkList.Add(ckbTempM2);
            checkList.Add(ckbTempSensor1);
            checkList.Add(ckbTempSensor2);
            checkList.Add(ckbVolCPU);
            checkList.Add(ckbVolDDR);           
            checkList.Add(ckbMSILOGO);
            checkList.Add(ckbUserProfile);
            checkList.Add(ckbSystemMsg);
            checkList.Add(ckbGameBoost);

            foreach(var a in checkList)
            {
                a.Checked += new RoutedEventHandler(ckb_Checked);
                a.Unchecked += new RoutedEventHandler(ckb_Unchecked);
            }

            // Only "0" restores Disable. Any other stored value, including an empty one, selects
            // Hardware.
            String sValue = CRegistry.GetKeyValue("LED", "OLED_Cammand");
            switch (sValue)
            {
                case "0":
                    rdbDisable.IsChecked = true;
                    break;
                default:
                    rdbHardware.IsChecked = true;
                    break;
            }

            // A saved string such as "0,3,25," splits into "0", "3", "25" and a trailing "". Boxes
            // 0, 3 and 25 get checked, then Convert.ToInt32 throws on the empty piece and the
            // catch swallows it. Any unparsable or out-of-range piece likewise stops the loop
            // there and leaves the earlier boxes checked.
            String[] chk_list = CRegistry.GetKeyValue("LED", "OLED_Data2").Split(',');
            try
            {
                foreach (var c in chk_list)
                {
                    checkList[Convert.ToInt32(c)].IsChecked = true;
                }
            }
            catch
            {

            }
            
        }

        private void ckb_Unchecked(object sender, RoutedEventArgs e)
        {
            
        }

        private void ckb_Checked(object sender, RoutedEventArgs e)
        {
            
        }

        private void Button_Back_Click(object sender, RoutedEventArgs e)
        {
            // Interrupt raises ThreadInterruptedException in that thread once it sleeps or waits,
            // and TimerShowHW ends through its catch.
            if (Thread_ShowHW != null)
            {
                Thread_ShowHW.Interrupt();
            }
            App.main_window.OLED_Close();
            this.Visibility = Visibility.Hidden;
        }

        private void Button_Apply_Click(object sender, RoutedEventArgs e)
        {
            if (Thread_ShowHW != null)
            {
                Thread_ShowHW.Interrupt();
            }

            // The preview is cleared before either mode is applied. If neither radio button is
            // checked, it simply stays blank.
            _CGIFParse0.Stop();
            Canvas_CGIFParse.Children.Clear();
            Canvas_CGIFParse.Background = System.Windows.Media.Brushes.Transparent;
            if (rdbHardware.IsChecked == true)
            {
                // Collects the indexes of the checked boxes, each followed by a comma. For
                // example, boxes 0, 3 and 25 give "0,3,25,".
                String strData = "";
                for (int d = 0; d < checkList.Count; d++)
                {
                    if (checkList[d].IsChecked == true)
                    {
                        strData = strData + d.ToString() + ",";
                    }
                }

                // Both keys get the same list. Only OLED_Data2 is read back by the constructor,
                // while OLED_Data also carries the file path on upload.
                CRegistry.SetKeyValue("LED", "OLED_Data", strData, RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "OLED_Data2", strData, RegistryValueKind.String);
                // "2" is written in hardware mode. The other writes in this file use "0" for
                // Disable, "5" for an upload and "6" for the logo button.
                CRegistry.SetKeyValue("LED", "OLED_Cammand", "2", RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "OLED_Function", "Set", RegistryValueKind.String);

                // A new thread is created on each Apply. It is a background thread and runs until
                // Interrupt reaches it or the application exits.
                Thread_ShowHW = new Thread(ThreadStart_ShowHW);
                Thread_ShowHW.IsBackground = true;
                Thread_ShowHW.Start();
            }
            else
            if (rdbDisable.IsChecked == true)
            {
                CRegistry.SetKeyValue("LED", "OLED_Cammand", "0", RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "OLED_Function", "Set", RegistryValueKind.String);

                _CGIFParse0.Stop();
                Canvas_CGIFParse.Children.Clear();
                Canvas_CGIFParse.Background = System.Windows.Media.Brushes.Transparent;
            }
            
        }

        private delegate void Show_HW();
        /// <summary>
        /// Shared with ShowHWGIF. The loop sets gif_num to pick a slot, and ShowHWGIF sets
        /// bGif_Start when it actually started a GIF.
        /// </summary>
        int gif_num = 0;
        bool bGif_Start = false;
        private void TimerShowHW()
        {
            try
            {
            // Reset at every start, so each new thread begins with the hardware slot.
            gif_num = 0;
            bGif_Start = false;   
            bool bAnyGif = false;
            // Steps through slots 0 to 3 and wraps. A slot that started a GIF holds it for 5
            // seconds; an unchecked slot is passed over with no pause. A full round that started
            // no GIF waits 5 seconds before the next round.
            while (true)
            {
                    // Invoke blocks until ShowHWGIF has run on the UI thread, so bGif_Start is
                    // current when read next. The checkboxes and the canvas may only be touched on
                    // that thread.
                    this.Dispatcher.Invoke(new Show_HW(ShowHWGIF));
                    if (bGif_Start)  Thread.Sleep(5000);
                    if (bGif_Start) bAnyGif = true;
                    bGif_Start = false;
                    gif_num++;
                    // With only GameBoost checked, a round takes about 5 seconds: slot 1 holds its
                    // GIF, and bAnyGif then skips the extra wait. With nothing checked, each round
                    // runs through at once and then waits 5 seconds.
                    if (gif_num >= 4)
                    {
                        gif_num = 0;
                        if (!bAnyGif) Thread.Sleep(5000);
                        bAnyGif = false;
                    }
                }
            }
            catch
            {

            }
        }

        void ShowHWGIF()
        {
            switch(gif_num)
            {
                case 0:
                    {
                        bool isCPUCheck = false;
                        // Indexes 0 to 21 are the speed, temperature and voltage boxes. The last
                        // four (logo, profile, system message, game boost) are not counted here.
                        for (int a = 0; a < 22; a++)
                        {
                            if (checkList[a].IsChecked == true)
                            {
                                isCPUCheck = true;
                                break;
                            }
                        }

                        if (isCPUCheck)
                        {
                            // Each case stops and discards the running parser before creating one
                            // for its own GIF, so only one animation drives the canvas.
                            _CGIFParse0.Stop();
                            Canvas_CGIFParse.Children.Clear();
                            _CGIFParse0 = new CGIFParse();
                            _CGIFParse0.SetGIFAnimation(HardwareShow, Canvas_CGIFParse, false, true, 10);
                            Canvas_CGIFParse.Width = 256;
                            Canvas_CGIFParse.Height = 64;
                            _CGIFParse0.Start();
                            bGif_Start = true;
                        }
                    }
                    break;
                case 1:
                    // Slots 1 to 3 each depend on a single checkbox.
                    if (ckbGameBoost.IsChecked == true)
                    {
                        _CGIFParse0.Stop();
                        Canvas_CGIFParse.Children.Clear();
                        _CGIFParse0 = new CGIFParse();
                        _CGIFParse0.SetGIFAnimation(GameBoostShow, Canvas_CGIFParse, false, true, 10);
                        Canvas_CGIFParse.Width = 256;
                        Canvas_CGIFParse.Height = 64;
                        _CGIFParse0.Start();
                        bGif_Start = true;
                    }
                    break;
                case 2:
                    if (ckbSystemMsg.IsChecked == true)
                    {
                        _CGIFParse0.Stop();
                        Canvas_CGIFParse.Children.Clear();
                        _CGIFParse0 = new CGIFParse();
                        _CGIFParse0.SetGIFAnimation(SystemShow, Canvas_CGIFParse, false, true, 100);
                        Canvas_CGIFParse.Width = 256;
                        Canvas_CGIFParse.Height = 64;
                        _CGIFParse0.Start();
                        bGif_Start = true;
                    }
                    break;
                case 3:
                    if (ckbUserProfile.IsChecked == true)
                    {
                        _CGIFParse0.Stop();
                        Canvas_CGIFParse.Children.Clear();
                        _CGIFParse0 = new CGIFParse();
                        _CGIFParse0.SetGIFAnimation(ProfileShow, Canvas_CGIFParse, false, true, 10);
                        Canvas_CGIFParse.Width = 256;
                        Canvas_CGIFParse.Height = 64;
                        _CGIFParse0.Start();
                        bGif_Start = true;
                    }
                    break;
                default:
                    break;
            }
        }        
       
        private void Button_MSILOGO_Click(object sender, RoutedEventArgs e)
        {
            // Cancel leaves the registry, the preview and the cycling thread untouched.
            if (MessageBox.Show("After press OK, USER GIF will be replaced by PELRAVEL GIF, do you want to continue?", "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                if (Thread_ShowHW != null)
                {
                    // The cycling thread is stopped and not restarted, so the GameOn GIF stays
                    // until Apply or an upload replaces it.
                    Thread_ShowHW.Interrupt();
                }
                CRegistry.SetKeyValue("LED", "OLED_Cammand", "6", RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "OLED_Function", "Set", RegistryValueKind.String);

                _CGIFParse0.Stop();
                Canvas_CGIFParse.Children.Clear();
                _CGIFParse0 = new CGIFParse();
                _CGIFParse0.SetGIFAnimation(GameOn, Canvas_CGIFParse, false, true, 10);
                Canvas_CGIFParse.Width = 256;
                Canvas_CGIFParse.Height = 64;
                _CGIFParse0.Start();
            }
        }

        private void Button_Upload_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show((String)this.TryFindResource("StringSentenceFileFormat"));

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".gif";
            dlg.Filter = "GIF Files (*.gif)|*.gif";
            dlg.InitialDirectory = @"C:\";

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                long length = new FileInfo(dlg.FileName).Length;
                // Only files under 131072 bytes (128 KiB) are accepted. A file of exactly that
                // size is refused.
                if (length < 131072)
                {
                    _CGIFParse0.Stop();
                    Canvas_CGIFParse.Children.Clear();
                    Canvas_CGIFParse.Background = System.Windows.Media.Brushes.Transparent;

                    filename = dlg.FileName;
                    CRegistry.SetKeyValue("LED", "OLED_Data", filename, RegistryValueKind.String);
                    CRegistry.SetKeyValue("LED", "OLED_Cammand", "5", RegistryValueKind.String);
                    CRegistry.SetKeyValue("LED", "OLED_Function", "Set", RegistryValueKind.String);

                    // Buttons stay disabled until UploadFinish, so no other action can start while
                    // the upload runs.
                    SetBtnState(false);

                    if (Thread_ShowHW != null)
                    {
                        Thread_ShowHW.Interrupt();
                    }
                    // An earlier poller that is still waiting exits through its catch without
                    // calling UploadFinish.
                    if (Thread_UPLOAD != null)
                    {
                        Thread_UPLOAD.Interrupt();
                    }

                    Thread_UPLOAD = new Thread(ThreadStart_UPLOAD);
                    Thread_UPLOAD.Start();

                    // The progress panel is created once and then reused. initial resets it and
                    // restarts its own poll.
                    if (Panel_Progress == null)
                    {
                        Panel_Progress = new UC_Panel_Progress();
                        Canvas_Upload.Children.Clear();
                        Canvas_Upload.Children.Add(Panel_Progress);
                    }

                    Panel_Progress.initial();
                    Panel_Progress.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    MessageBox.Show((String)this.TryFindResource("StringSentenceFileNotMatch"));
                }
            }
        }

        private delegate void Upload_Finish();
        private delegate void Uploading();
        private void TimerUpload()
        {
            try
            {
                int timer = 0;
                // Polls every 10 ms. timer counts 0 to 10 and then resets, so a dot is added about
                // every 11 polls. "Uploading" has 9 characters, so after five dots it reaches 14
                // and the next step resets it.
                while (CRegistry.GetKeyValue("LED", "UPLOAD_GIF") != "FINISH")
                {
                    Thread.Sleep(10);
                    if (timer == 10)
                    {
                        timer = 0;
                        if (strUploading.Length >= 14)
                        {
                            strUploading = "Uploading";
                        }
                        else
                        {
                            strUploading = strUploading + ".";
                        }
                    }
                    else
                    {
                        timer++;
                    }                    
                }

                // Clearing the flag makes the next upload wait for a fresh FINISH instead of
                // ending at once.
                CRegistry.SetKeyValue("LED", "UPLOAD_GIF", "", RegistryValueKind.String);
                // Hands UploadFinish to the UI thread and waits for it to finish.
                this.Dispatcher.Invoke(new Upload_Finish(UploadFinish));
            }
            catch
            {
                
            }
        }
        
        /// <summary>
        /// Sets label content, so it has to run on the UI thread.
        /// </summary>
        private void UploadingAnimation()
        {
            lblUploading.Visibility = System.Windows.Visibility.Visible;
            lblUploading.Content = strUploading;            
        }

        private void UploadFinish()
        {
            if (Panel_Progress != null)
            {
                Panel_Progress.Close();
                Panel_Progress.Visibility = System.Windows.Visibility.Hidden;
            }

            _CGIFParse0.Stop();
            Canvas_CGIFParse.Children.Clear();
            _CGIFParse0 = new CGIFParse();
            // Uses the uploaded file path instead of a pack URI, with no trailing numeric
            // argument.
            _CGIFParse0.SetGIFAnimation_out(filename, Canvas_CGIFParse, false, true);
            Canvas_CGIFParse.Width = 256;
            Canvas_CGIFParse.Height = 64;
            _CGIFParse0.Start();

            // Re-enables the four buttons that Button_Upload_Click disabled.
            SetBtnState(true);
        }

        private void SetBtnState(bool state)
        {
            Button_Upload.IsEnabled = state;
            Button_MSILOGO.IsEnabled = state;
            Button_Back.IsEnabled = state;
            Button_Apply.IsEnabled = state;
        }

        private void rdbHardware_Checked(object sender, RoutedEventArgs e)
        {
            // Highlights the chosen option in red, turns the other white and hides rect.
            // rdbDisable_Checked does the mirror image.
            lblHW.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            lblDisable.Foreground = System.Windows.Media.Brushes.White;
            rect.Visibility = System.Windows.Visibility.Hidden;
        }

        private void rdbDisable_Checked(object sender, RoutedEventArgs e)
        {
            lblDisable.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            lblHW.Foreground = System.Windows.Media.Brushes.White;
            rect.Visibility = System.Windows.Visibility.Visible;
        }

        private void ckbAll_Checked(object sender, RoutedEventArgs e)
        {
            // Covers all 26 boxes, including logo, profile, system message and game boost.
            foreach (var a in checkList)
            {
                a.IsChecked = true;
            }
        }

        private void ckbAll_Unchecked(object sender, RoutedEventArgs e)
        {
            foreach (var a in checkList)
            {
                a.IsChecked = false;
            }
        }
    }
}
