/*
 * Runs a settings panel for a graphics card's OLED screen: it loads saved choices from registry
 * values, writes new choices back as registry commands, and previews them as GIF animations on a
 * 256 by 64 canvas. Apply turns the checked boxes into a comma list of codes and starts a
 * background loop that, through the UI dispatcher, swaps the preview slot by slot. Upload checks a
 * chosen GIF's size, posts its path with command "5", disables the buttons, and starts a thread
 * that polls the registry until the upload reports "FINISH", then shows that file. Back, Apply and
 * Upload each interrupt a running preview thread before changing the screen. The slot fields are
 * written on the UI thread and read by the preview thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using MLModule;
using System.Threading;
using System.IO;

namespace MysticLight3
{
    /// <summary>
    /// UC_Panel_VGA_OLED.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_VGA_OLED : UserControl
    {
        
        /// <summary>
        /// Pack URIs to GIFs built into the application; each one is the preview for one checkbox
        /// slot in ShowHWGIF.
        /// </summary>
        private string LIGHTNING = "pack://application:,,,/Images/OLED/GIF/LIGHTNING.gif";
        private string GameOn = "pack://application:,,,/Images/OLED/GIF/GameOn.gif";
        private string GameSleep = "pack://application:,,,/Images/OLED/GIF/GameSleep.gif";
        private string FanSpeed = "pack://application:,,,/Images/OLED/GIF/FanSpeed.gif";
        private string Frequency = "pack://application:,,,/Images/OLED/GIF/Frequency.gif";
        private string GPUTemperature = "pack://application:,,,/Images/OLED/GIF/GPUTemperature.gif";
        private string MemoryUsage = "pack://application:,,,/Images/OLED/GIF/MemoryUsage.gif";
        private string ProfileShow = "pack://application:,,,/Images/OLED/GIF/Profile.gif";

        /// <summary>
        /// ShowHWGIF and UploadFinish stop this parser and replace it with a fresh one; the other
        /// handlers only stop it and clear the canvas.
        /// </summary>
        private CGIFParse _CGIFParse0 = new CGIFParse();

        /// <summary>
        /// The ThreadStart objects are built once in the constructor, while a new Thread is made
        /// from them for each Apply or upload, since a started Thread cannot be started again.
        /// </summary>
        private ThreadStart ThreadStart_UPLOAD;
        private Thread Thread_UPLOAD;
        private ThreadStart ThreadStart_ShowHW;
        private Thread Thread_ShowHW;

        private UC_Panel_Progress Panel_Progress;

        /// <summary>
        /// Path of the last GIF accepted by Upload; UploadFinish reads it to show the same file
        /// once the upload reports done.
        /// </summary>
        private string filename;

        /// <summary>
        /// Card index given to the constructor; Apply stores it as VGA_OLED_Data3.
        /// </summary>
        private int iAdapter;

        /// <summary>
        /// gif_num is the slot index 0 to 6; ShowHWGIF sets bGif_Start when the slot is checked and
        /// bLonger for the temperature animation, and TimerShowHW reads both after each Invoke
        /// returns.
        /// </summary>
        private int gif_num;
        private bool bGif_Start;
        private bool bLonger;

        /// <summary>
        /// Keeps the index for Apply, then restores the mode and checkboxes from saved registry
        /// values.
        /// </summary>
        public UC_Panel_VGA_OLED(int vgaIndex)
        {
            InitializeComponent();
                        
            this.iAdapter = vgaIndex;

            ThreadStart_UPLOAD = new ThreadStart(TimerUpload);
            ThreadStart_ShowHW = new ThreadStart(TimerShowHW);

            // Creates these profile folders if they are absent; Directory.CreateDirectory leaves
            // existing ones unchanged.
            Directory.CreateDirectory("C:\\Windows\\System32\\config\\systemprofile\\Desktop");
            Directory.CreateDirectory("C:\\Windows\\System32\\config\\systemprofile\\Documents");
            Directory.CreateDirectory("C:\\Windows\\System32\\config\\systemprofile\\Downloads");
            Directory.CreateDirectory("C:\\Windows\\System32\\config\\systemprofile\\Music");
            Directory.CreateDirectory("C:\\Windows\\System32\\config\\systemprofile\\Pictures");
            Directory.CreateDirectory("C:\\Windows\\System32\\config\\systemprofile\\Videos");

            // Any value other than "0", including an empty one, selects the hardware mode.
            switch (CRegistry.GetKeyValue("LED", "VGA_OLED_Cammand"))
            {
                case "0":
                    rdbDisable.IsChecked = true;
                    break;
                default:
                    rdbHardware.IsChecked = true;
                    break;
            }

            // Apply writes the list with a trailing comma, so "2,32," splits into "2", "32" and
            // "". Converting the empty last entry throws and the catch ends the loop after the
            // real codes are applied; a bad entry earlier in the list would stop the remaining
            // ones too. Codes not in the switch are ignored.
            string[] func_data2 = CRegistry.GetKeyValue("LED", "VGA_OLED_Data2").Split(',');
            try
            {
                foreach (var func in func_data2)
                {
                    switch (Convert.ToInt32(func))
                    {
                        case 2:
                            ckbLIGHTNING.IsChecked = true;
                            break;
                        case 4:
                            ckbTempAnima.IsChecked = true;
                            break;
                        case 8:
                            ckbGPUTemp.IsChecked = true;
                            break;
                        case 16:
                            ckbGPUFreq.IsChecked = true;
                            break;
                        case 32:
                            ckbFanSpeed.IsChecked = true;
                            break;
                        case 64:
                            ckbMemUsage.IsChecked = true;
                            break;
                        case 128:
                            ckbUserProfile.IsChecked = true;
                            break;
                    }
                    
                }
            } catch { }
            

        }
        

        /// <summary>
        /// Stops the preview loop, then hands closing over to the main window and hides this panel.
        /// </summary>
        private void Button_Back_Click(object sender, RoutedEventArgs e)
        {
            if (Thread_ShowHW != null)
            {
                Thread_ShowHW.Interrupt();
            }
            App.main_window.OLED_Close();
            this.Visibility = Visibility.Collapsed;
        }
        
        private void Button_Apply_Click(object sender, RoutedEventArgs e)
        {
            if (Thread_ShowHW != null)
            {
                Thread_ShowHW.Interrupt();
            }
            // Recorded on every Apply, in either mode.
            CRegistry.SetKeyValue("LED", "VGA_OLED_Data3", iAdapter.ToString(), Microsoft.Win32.RegistryValueKind.String);

            _CGIFParse0.Stop();
            Canvas_CGIFParse.Children.Clear();
            Canvas_CGIFParse.Background = Brushes.Transparent;

            // The checkbox to code mapping matches the constructor: LIGHTNING 2, temperature
            // animation 4, GPU temperature 8, frequency 16, fan speed 32, memory 64, profile 128.
            // With only LIGHTNING and fan speed checked the list is "2,32,"; with none checked it
            // is empty.
            if (rdbHardware.IsChecked == true)
            {
                string send_cm = "";

                if (ckbLIGHTNING.IsChecked == true)
                {
                    send_cm += "2,";
                }
                if (ckbTempAnima.IsChecked == true)
                {
                    send_cm += "4,";
                }
                if (ckbGPUTemp.IsChecked == true)
                {
                    send_cm += "8,";
                }
                if (ckbGPUFreq.IsChecked == true)
                {
                    send_cm += "16,";
                }
                if (ckbFanSpeed.IsChecked == true)
                {
                    send_cm += "32,";
                }
                if (ckbMemUsage.IsChecked == true)
                {
                    send_cm += "64,";
                }
                if (ckbUserProfile.IsChecked == true)
                {
                    send_cm += "128,";
                }

                // The same list goes to VGA_OLED_Data, alongside the command and "Set" values, and
                // to VGA_OLED_Data2, which the constructor reads back to restore the checkboxes.
                CRegistry.SetKeyValue("LED", "VGA_OLED_Data", send_cm, Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "VGA_OLED_Data2", send_cm, Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "VGA_OLED_Cammand", "2", Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "VGA_OLED_Function", "Set", Microsoft.Win32.RegistryValueKind.String);

                // A new thread is started on every Apply. It loops until interrupted, and it is a
                // background thread.
                Thread_ShowHW = new Thread(ThreadStart_ShowHW);
                Thread_ShowHW.IsBackground = true;
                Thread_ShowHW.Start();
            }
            else if (rdbDisable.IsChecked == true)
            {
                // Disable writes command "0" and leaves the stored code list as it was, so the
                // panel reopens in disable mode with the earlier checkboxes still ticked.
                CRegistry.SetKeyValue("LED", "VGA_OLED_Cammand", "0", Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue("LED", "VGA_OLED_Function", "Set", Microsoft.Win32.RegistryValueKind.String);
                _CGIFParse0.Stop();
                Canvas_CGIFParse.Children.Clear();
                Canvas_CGIFParse.Background = Brushes.Transparent;
            }

            
        }
                

        /// <summary>
        /// Cycles through the seven preview slots. A checked slot is shown for 5 s, or 12 s for the
        /// temperature animation. An unchecked slot is passed over without sleeping; a full round
        /// that showed nothing waits 5 s before the next round.
        /// </summary>
        private void TimerShowHW()
        {
            // Interrupt from Back, Apply or Upload raises ThreadInterruptedException in a Sleep or
            // other blocking wait, and the empty catch ends the thread; any other exception ends
            // it silently too.
            try
            {
                gif_num = 0;
                bGif_Start = false;
                bool bAnyGif = false;
                while (true)
                {
                    // Invoke runs ShowHWGIF on the UI thread and returns only after it has
                    // finished, so the flags it sets are in place when read below.
                    this.Dispatcher.Invoke(new Show_HW(ShowHWGIF));

                    // Example: with only fan speed checked, slots 0 and 1 pass at once, slot 2
                    // sleeps 5 s, slots 3 to 6 pass, and the round repeats with no extra wait
                    // because bAnyGif is true.
                    if (bGif_Start == true)
                    {
                        bAnyGif = true;
                        if (bLonger == true)
                        {
                            Thread.Sleep(12000);
                        }
                        else
                        {
                            Thread.Sleep(5000);
                        }
                    }

                    // Cleared here so an unchecked next slot is not taken for a shown one.
                    bGif_Start = false;

                    gif_num += 1;
                    if (gif_num >= 7)
                    {
                        gif_num = 0;
                        if (!bAnyGif) Thread.Sleep(5000);
                        bAnyGif = false;
                    }
                }
                
            } catch { }
        }
        /// <summary>
        /// Delegate used to marshal ShowHWGIF onto the dispatcher.
        /// </summary>
        private delegate void Show_HW();
        private void ShowHWGIF()
        {
            // Runs on the UI thread. The previous animation is stopped and cleared on every call,
            // so an unchecked slot leaves the canvas empty until a checked slot is reached; Start
            // is still called on the new parser whether or not a GIF was set.
            bLonger = false;
            _CGIFParse0.Stop();
            Canvas_CGIFParse.Children.Clear();
            _CGIFParse0 = new CGIFParse();

            // Slot order differs from the code order: 0 temperature animation, 1 LIGHTNING, 2 fan
            // speed, 3 GPU temperature, 4 frequency, 5 memory usage, 6 profile.
            switch (gif_num)
            {
                case 0:
                    if (ckbTempAnima.IsChecked == true)
                    {
                        // A reading of 60 or more picks GameOn and anything lower picks GameSleep;
                        // for example "72" gives GameOn and "59" GameSleep. A missing or
                        // non-numeric value fails conversion, leaves html false and so also shows
                        // GameSleep.
                        string iTemp = CRegistry.GetKeyValue("LED", "GPU_Temperature_Current");
                        bool html = false;
                        try
                        {
                            html = Convert.ToInt32(iTemp) >= 60 ? true : false;
                        }
                        catch { }

                        if (html == true)
                        {
                            _CGIFParse0.SetGIFAnimation(GameOn, Canvas_CGIFParse, false, true, 10);
                        }
                        else
                        {
                            _CGIFParse0.SetGIFAnimation(GameSleep, Canvas_CGIFParse, false, true, 10);
                        }
                        bGif_Start = true;
                        // Tells TimerShowHW to hold this slot for 12 s instead of 5 s.
                        bLonger = true;
                    }
                    break;
                case 1:
                    if (ckbLIGHTNING.IsChecked == true)
                    {
                        _CGIFParse0.SetGIFAnimation(LIGHTNING, Canvas_CGIFParse, false, true, 10);
                        bGif_Start = true;
                    }
                    break;
                case 2:
                    if (ckbFanSpeed.IsChecked == true)
                    {
                        _CGIFParse0.SetGIFAnimation(FanSpeed, Canvas_CGIFParse, false, true, 10);
                        bGif_Start = true;
                    }
                    break;
                case 3:
                    if (ckbGPUTemp.IsChecked == true)
                    {
                        _CGIFParse0.SetGIFAnimation(GPUTemperature, Canvas_CGIFParse, false, true, 10);
                        bGif_Start = true;
                    }
                    break;
                case 4:
                    if (ckbGPUFreq.IsChecked == true)
                    {
                        _CGIFParse0.SetGIFAnimation(Frequency, Canvas_CGIFParse, false, true, 10);
                        bGif_Start = true;
                    }
                    break;
                case 5:
                    if (ckbMemUsage.IsChecked == true)
                    {
                        _CGIFParse0.SetGIFAnimation(MemoryUsage, Canvas_CGIFParse, false, true, 10);
                        bGif_Start = true;
                    }
                    break;
                case 6:
                    if (ckbUserProfile.IsChecked == true)
                    {
                        _CGIFParse0.SetGIFAnimation(ProfileShow, Canvas_CGIFParse, false, true, 10);
                        bGif_Start = true;
                    }
                    break;
            }

            // The canvas is set back to 256 by 64 after each animation is assigned.
            Canvas_CGIFParse.Width = 256;
            Canvas_CGIFParse.Height = 64;
            
            _CGIFParse0.Start();
        }

        private void Button_Upload_Click(object sender, RoutedEventArgs e)
        {
            // The format notice is shown before the file dialog on every click.
            MessageBox.Show((string)TryFindResource("StringSentenceFileFormat"));

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.DefaultExt = ".gif";
            openFileDialog.Filter = "GIF Files (*.gif)|*.gif";
            openFileDialog.InitialDirectory = @"C:\";
            if (openFileDialog.ShowDialog() == true)
            {
                long length = new FileInfo(openFileDialog.FileName).Length;

                // Files must be strictly under 131072 bytes (128 KiB); a file of exactly that size
                // is refused with the mismatch message.
                if (length < 131072)
                {
                    _CGIFParse0.Stop();
                    Canvas_CGIFParse.Children.Clear();
                    Canvas_CGIFParse.Background = Brushes.Transparent;

                    filename = (openFileDialog.FileName);
                    // The path goes into VGA_OLED_Data, the same value Apply uses for the code
                    // list, with command "5" instead of "2".
                    CRegistry.SetKeyValue("LED", "VGA_OLED_Data", filename, Microsoft.Win32.RegistryValueKind.String);
                    CRegistry.SetKeyValue("LED", "VGA_OLED_Cammand", "5", Microsoft.Win32.RegistryValueKind.String);                                        
                    CRegistry.SetKeyValue("LED", "VGA_OLED_Function", "Set", Microsoft.Win32.RegistryValueKind.String);

                    // disable all buttons
                    SetBtnState(false);
                    // The buttons stay disabled until UploadFinish, the only caller of
                    // SetBtnState(true), re-enables them; this also blocks a second upload click
                    // while the thread runs.
                    if (Thread_ShowHW != null)
                    {
                        Thread_ShowHW.Interrupt();
                    }
                    // Interrupting an earlier upload thread ends its polling without calling
                    // UploadFinish.
                    if (Thread_UPLOAD != null)
                    {
                        Thread_UPLOAD.Interrupt();
                    }

                    Thread_UPLOAD = new Thread(ThreadStart_UPLOAD);
                    Thread_UPLOAD.Start();

                    // The progress panel is created and placed on its canvas only once, then reset
                    // with initial() on each upload.
                    if (Panel_Progress == null)
                    {
                        Panel_Progress = new UC_Panel_Progress();
                        Canvas_Upload.Children.Clear();
                        Canvas_Upload.Children.Add(Panel_Progress);
                    }
                    Panel_Progress.initial();
                    Panel_Progress.Visibility = Visibility.Visible;
                }
                else
                {
                    MessageBox.Show((string)TryFindResource("StringSentenceFileNotMatch"));
                }
            }            
        }

        private void TimerUpload()
        {
            try
            {
                // Polls every 10 ms until the upload status reads "FINISH"; any other value,
                // including empty, keeps it waiting.
                while (CRegistry.GetKeyValue("LED", "VGA_UPLOAD_GIF") != "FINISH")
                { Thread.Sleep(10); }
                // Clearing the status means the next upload waits for a new "FINISH" instead of
                // seeing this one.
                CRegistry.SetKeyValue("LED", "VGA_UPLOAD_GIF", "", Microsoft.Win32.RegistryValueKind.String);

                // Dispatcher.Invoke moves the finish work onto the UI thread, which owns the
                // controls.
                this.Dispatcher.Invoke(new Upload_Finish(this.UploadFinish));
            }
            catch { }
        }

        private delegate void Upload_Finish();
        private void UploadFinish()
        {
            if (Panel_Progress != null)
            {
                Panel_Progress.Close();
                Panel_Progress.Visibility = Visibility.Collapsed;
            }

            // Shows the uploaded file from its stored path through SetGIFAnimation_out at the same
            // 256 by 64 size; the preview loop is not restarted here.
            _CGIFParse0.Stop();
            Canvas_CGIFParse.Children.Clear();
            _CGIFParse0 = new CGIFParse();
            _CGIFParse0.SetGIFAnimation_out(filename, Canvas_CGIFParse, false, true);
            Canvas_CGIFParse.Width = 256;
            Canvas_CGIFParse.Height = 64;
            _CGIFParse0.Start();

            SetBtnState(true);
           
        }

        /// <summary>
        /// Back, Apply and Upload are switched together; the mode radios and checkboxes are not
        /// touched.
        /// </summary>
        private void SetBtnState(bool state)
        {
            Button_Upload.IsEnabled = state;
            Button_Back.IsEnabled = state;
            Button_Apply.IsEnabled = state;
        }

        private void rdbHardware_Checked(object sender, RoutedEventArgs e)
        {
            // The selected mode's label gets the colour (237, 28, 36) and the other turns white;
            // rect is hidden in hardware mode and shown in disable mode, the reverse of
            // rdbDisable_Checked.
            lblHW.Foreground = new SolidColorBrush(Color.FromRgb(237, 28, 36));
            lblDisable.Foreground = Brushes.White;

            rect.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Mirror of rdbHardware_Checked for the disable mode.
        /// </summary>
        private void rdbDisable_Checked(object sender, RoutedEventArgs e)
        {
            lblDisable.Foreground = new SolidColorBrush(Color.FromRgb(237, 28, 36));
            lblHW.Foreground = Brushes.White;

            rect.Visibility = Visibility.Visible;
        }

        
    }
}
