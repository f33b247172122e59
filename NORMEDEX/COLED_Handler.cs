/*
 * Drives a small OLED display on the device exposed as App.Device_7B10, taking its commands from
 * registry values under the LED key. The constructor fills per-CPU boost label tables, sends CPU,
 * memory and graphics text to the display, replays the stored command, and then starts a WMI
 * watcher on the OLED_Function value. When another process writes OLED_Function, the watcher
 * callback runs the command held in OLED_Cammand through OLED_Control and then clears the trigger.
 * Command "5" uploads a GIF on one thread, while a second thread copies its progress into the
 * registry until the first thread clears the shared bUploading flag.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace NORMEDEX
{
    internal class COLED_Handler
    {
        /// <summary>
        /// One watcher is shared by all instances, since it is static. StartWatcher replaces it,
        /// and StopWatcher disposes it and sets it to null.
        /// </summary>
        private static ManagementEventWatcher RegEvent_SDK_Watcher = null;

        /// <summary>
        /// Gives the registry path under HKEY_LOCAL_MACHINE that the watcher query uses. On a
        /// 64-bit OS it goes through Wow6432Node, the view where 32-bit processes' HKLM\SOFTWARE
        /// writes land.
        /// </summary>
        public static string PelsaNex
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                    return @"SOFTWARE\Wow6432Node\MSI\" + Project_Name;
                else
                    return @"SOFTWARE\MSI\" + Project_Name;
            }
        }

        private static string Project_Name = "MysticLight2";

        /// <summary>
        /// Each ThreadStart delegate is built once in the constructor, and each command "5" makes a
        /// new Thread from it.
        /// </summary>
        private System.Threading.ThreadStart ThreadStart_UPLOAD = null;
        private System.Threading.Thread Thread_UPLOAD = null;

        private System.Threading.ThreadStart ThreadStart_PROGRESS = null;
        private System.Threading.Thread Thread_PROGRESS = null;

        /// <summary>
        /// Set and cleared by TimerUpload. TimerProgress loops while it is true, so the progress
        /// thread stops once the upload ends.
        /// </summary>
        private Boolean bUploading = false;
        /// <summary>
        /// Filled from OLED_Data just before the upload thread starts. TimerUpload reads it only on
        /// that thread.
        /// </summary>
        private string sUploadFile = "";

        /// <summary>
        /// For each CPU list, index 0 is the disabled label and indices 1 to 7 are boost levels.
        /// The boost value read from MB is used directly as the index.
        /// </summary>
        private List<string> i3_8350K = new List<string>();
        private List<string> i5_8600K = new List<string>();
        private List<string> i7_8700K = new List<string>();
        private List<string> i5_9600K = new List<string>();
        private List<string> i7_9700K = new List<string>();
        private List<string> i9_9900K = new List<string>();
        private List<string> i7_8086K = new List<string>();

        internal COLED_Handler()
        {
            i3_8350K.Add("GAME BOOST Disabled");
            i3_8350K.Add("4.1 GHz");
            i3_8350K.Add("4.2 GHz");
            i3_8350K.Add("4.3 GHz");
            i3_8350K.Add("4.4 GHz");
            i3_8350K.Add("4.5 GHz");
            i3_8350K.Add("4.6 GHz");
            i3_8350K.Add("4.7 GHz");

            i5_8600K.Add("GAME BOOST Disabled");
            i5_8600K.Add("4.2 ~ 4.4 GHz");
            i5_8600K.Add("4.3 ~ 4.5 GHz");
            i5_8600K.Add("4.4 ~ 4.6 GHz");
            i5_8600K.Add("4.5 ~ 4.7 GHz");
            i5_8600K.Add("4.6 ~ 4.8 GHz");
            i5_8600K.Add("4.7 ~ 4.9 GHz");
            i5_8600K.Add("4.8 ~ 5.0 GHz");

            i7_8700K.Add("GAME BOOST Disabled");
            i7_8700K.Add("4.4 ~ 4.8 GHz");
            i7_8700K.Add("4.5 ~ 4.9 GHz");
            i7_8700K.Add("4.6 ~ 5.0 GHz");
            i7_8700K.Add("4.7 ~ 5.1 GHz");
            i7_8700K.Add("4.8 ~ 5.2 GHz");
            i7_8700K.Add("4.9 ~ 5.3 GHz");
            i7_8700K.Add("5.0 ~ 5.4 GHz");

            i7_8086K.Add("GAME BOOST Disabled");
            i7_8086K.Add("4.4 ~ 5.1 GHz");
            i7_8086K.Add("4.5 ~ 5.2 GHz");
            i7_8086K.Add("4.6 ~ 5.3 GHz");
            i7_8086K.Add("4.7 ~ 5.4 GHz");
            i7_8086K.Add("4.8 ~ 5.5 GHz");
            i7_8086K.Add("4.9 ~ 5.6 GHz");
            i7_8086K.Add("5.0 ~ 5.7 GHz");

            i5_9600K.Add("GAME BOOST Disabled");
            i5_9600K.Add("4.4 ~ 4.7 GHz");
            i5_9600K.Add("4.5 ~ 4.8 GHz");
            i5_9600K.Add("4.6 ~ 4.9 GHz");
            i5_9600K.Add("4.7 ~ 5.0 GHz");
            i5_9600K.Add("4.8 ~ 5.1 GHz");
            i5_9600K.Add("4.9 ~ 5.2 GHz");
            i5_9600K.Add("5.0 ~ 5.3 GHz");

            i7_9700K.Add("GAME BOOST Disabled");
            i7_9700K.Add("4.7 ~ 5.0 GHz");
            i7_9700K.Add("4.8 ~ 5.1 GHz");
            i7_9700K.Add("4.9 ~ 5.2 GHz");
            i7_9700K.Add("5.0 ~ 5.3 GHz");
            i7_9700K.Add("5.1 ~ 5.4 GHz");
            i7_9700K.Add("5.2 ~ 5.5 GHz");
            i7_9700K.Add("5.3 ~ 5.6 GHz");

            i9_9900K.Add("GAME BOOST Disabled");
            i9_9900K.Add("4.8 ~ 5.1 GHz");
            i9_9900K.Add("4.9 ~ 5.2 GHz");
            i9_9900K.Add("5.0 ~ 5.3 GHz");
            i9_9900K.Add("5.1 ~ 5.4 GHz");
            i9_9900K.Add("5.2 ~ 5.5 GHz");
            i9_9900K.Add("5.3 ~ 5.6 GHz");
            i9_9900K.Add("5.4 ~ 5.7 GHz");

            // Only the delegates are made here. The threads are created and started for each
            // upload request in OLED_Control.
            ThreadStart_UPLOAD = new System.Threading.ThreadStart(TimerUpload);
            ThreadStart_PROGRESS = new System.Threading.ThreadStart(TimerProgress);

            String cpu = "";
            String vga = "";
            String memo = "";

            cpu = App.CPU_Name;
            vga = App.VGA_Name;
            // Memory text is built only when both values are present. For example, manu "X",
            // ddrMaxWidth "W (2666MHz)" and ddrSize "S (16GB)" give "X (2666MHz) (16GB)", and
            // stripping the brackets leaves "X 2666MHz 16GB".
            if (App.ddrMaxWidth != "" && App.ddrSize != "")
            {
                memo += App.manu + " ";
                memo += App.ddrMaxWidth.Substring(App.ddrMaxWidth.IndexOf("(")) + " ";
                memo += App.ddrSize.Substring(App.ddrSize.IndexOf("("));

                memo = memo.Replace("(", "");
                memo = memo.Replace(")", "");
            }

            App.Device_7B10.Set_OLED_CPU_Message(cpu);
            App.Device_7B10.Set_OLED_Memory_Message(memo);
            App.Device_7B10.Set_OLED_VGA_Message(vga);


            // Replays the last stored command at startup. "0" stays "0" and any other non-empty
            // value becomes "2", so startup only ever disables the display or shows the widget
            // page, never an upload or the tab page.
            String cmd = MLModule.CRegistry.GetKeyValue("LED", "OLED_Cammand");
            if (!String.IsNullOrEmpty(cmd))
            {
                switch (cmd)
                {
                    case "0":
                        cmd = "0";
                        break;
                    default:
                        cmd = "2";
                        break;
                }
                OLED_Control(cmd);
            }

            // Clears the trigger value before the watcher starts. A value left over from an
            // earlier run is then not acted on.
            MLModule.CRegistry.SetKeyValue("LED", "OLED_Function", "", Microsoft.Win32.RegistryValueKind.String);

            StartWatcher(new Delegate_EventWatcher(RegEvent_SDKWatcher_EventArrived));
    }

        /// <summary>
        /// Runs one display command. "0" disables the display, "2" shows the hardware monitor with
        /// a boost label, "5" starts a GIF upload, and "6" shows the hardware monitor with forced
        /// flag 29. "1", "3", "4" and unknown values do nothing.
        /// </summary>
        private void OLED_Control(String cmd)
        {
            String temp = "";

            sUploadFile = "";
            Boolean[] HidWnd = null;
            Boolean[] HideInf = null;
            int i = 0;
            string[] DataArr = null;

            switch (cmd)
            {
                case "0"://Disable
                    App.Device_7B10.Set_OLED_ShowDisable();
                    break;
                case "1":
                    break;
                case "2"://Display WIndows Widget
                    // disable 25[Game Boost]
                    HidWnd = new Boolean[30];
                    for (i = 0; i < HidWnd.Length; ++i)
                    {
                        HidWnd[i] = false;
                    }

                    temp = MLModule.CRegistry.GetKeyValue("LED", "OLED_Data");
                    DataArr = temp.Split(',');
                    // Parsing stops at the first entry that is not a number or is outside 0 to 29.
                    // Flags set before that entry stay set and the rest are ignored.
                    try
                    {
                        foreach (string str in DataArr)
                            HidWnd[Convert.ToInt32(str)] = true;
                    }
                    catch (Exception)
                    { }

                    // The boost label is sent only when flag 25 was requested.
                    if (HidWnd[25])
                    {
                        int boost = 0;
                        MB.GetCPU_GameBoostSec(ref boost);
                        // CPU_Name is matched by substring in this order, and the first match
                        // picks the label table. For example, boost 3 on a name containing
                        // "i7-8700K" sends "4.6 ~ 5.0 GHz".
                        if (App.CPU_Name.IndexOf("i3-8350K") > -1)
                        {
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, i3_8350K[boost]);
                        }
                        else if (App.CPU_Name.IndexOf("i5-8600K") > -1)
                        {
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, i5_8600K[boost]);
                        }
                        else if (App.CPU_Name.IndexOf("i7-8700K") > -1)
                        {
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, i7_8700K[boost]);
                        }
                        else if (App.CPU_Name.IndexOf("i7-8086K") > -1)
                        {
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, i7_8086K[boost]);
                        }
                        else if (App.CPU_Name.IndexOf("i5-9600K") > -1)
                        {
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, i5_9600K[boost]);
                        }
                        else if (App.CPU_Name.IndexOf("i7-9700K") > -1)
                        {
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, i7_9700K[boost]);
                        }
                        else if (App.CPU_Name.IndexOf("i9-9900K") > -1)
                        {
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, i9_9900K[boost]);
                        }
                        else
                        {
                            // For a CPU not in the tables, the label comes from the maximum ratio,
                            // read in tenths of a GHz. For example, clock 47 gives 4.7 and the
                            // label "4.7 GHz".
                            if (boost == 0)
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(0, "");
                            else
                            {
                                int clock = 0;
                                Double ratio = 0.0;
                                MB.GetCPU_MaxRatio(ref clock);
                                try
                                {
                                    ratio = Convert.ToDouble(clock) * 0.1;
                                }
                                catch (Exception){}
                                App.Device_7B10.Set_OLED_ShowGAMEBOOT(1, ratio.ToString("F1") + " GHz");
                            }
                        }
                    }

                    // The flag array goes to the display whether or not the boost label was sent.
                    App.Device_7B10.Set_OLED_ShowHWMonitor(HidWnd);
                    break;
                case "3":
                    break;
                case "4":
                    break;
                case "5"://Upload GIF
                    sUploadFile = MLModule.CRegistry.GetKeyValue("LED", "OLED_Data");
                    // Any earlier upload or progress thread is aborted before a new pair starts,
                    // so only one pair runs at a time.
                    if (Thread_UPLOAD != null)
                        Thread_UPLOAD.Abort();
                    Thread_UPLOAD = new System.Threading.Thread(ThreadStart_UPLOAD);
                    Thread_UPLOAD.Start();
                    // The short pause gives the upload thread time to set bUploading. Without it,
                    // the progress thread could see false and exit before sending any progress.
                    System.Threading.Thread.Sleep(50);
                    if (Thread_PROGRESS != null)
                        Thread_PROGRESS.Abort();
                    Thread_PROGRESS = new System.Threading.Thread(ThreadStart_PROGRESS);
                    Thread_PROGRESS.Start();
                    break;
                case "6"://New Tab
                    // Same parsing as command "2", but the flags come from OLED_Data2, and the
                    // boost label is not sent.
                    HideInf = new Boolean[30];
                    for (i = 0; i < HideInf.Length; ++i)
                    {
                        HideInf[i] = false;
                    }

                    temp = MLModule.CRegistry.GetKeyValue("LED", "OLED_Data2");
                    DataArr = temp.Split(',');
                    try
                    {
                        foreach (string str in DataArr)
                            HideInf[Convert.ToInt32(str)] = true;
                    }
                    catch (Exception)
                    { }
                    // Flag 29 is switched on whatever OLED_Data2 held.
                    HideInf[29] = true;
                    App.Device_7B10.Set_OLED_ShowHWMonitor(HideInf);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs on the upload thread. Upload errors are swallowed, so the display still returns to
        /// the profile, FINISH is still written and the flag still clears when the upload fails.
        /// </summary>
        private void TimerUpload()
        {
            bUploading = true;

            try
            {
                if (!String.IsNullOrEmpty(sUploadFile))
                {
                    App.Device_7B10.Set_OLED_UploadGIF(sUploadFile);
                }
            }
            catch(Exception) {}

            App.Device_7B10.Set_OLED_ShowProfile();
            // FINISH is written before bUploading clears. A reader that sees FINISH may still get
            // one more progress write from TimerProgress.
            MLModule.CRegistry.SetKeyValue("LED", "UPLOAD_GIF", "FINISH", Microsoft.Win32.RegistryValueKind.String);
            bUploading = false;
        }

        /// <summary>
        /// Runs on the progress thread. Every 2 seconds it publishes GIFLenth as the base and
        /// UpdateIndex as the current value, so a reader can work out progress as PROGRESS_VALUE
        /// divided by PROGRESS_BASE.
        /// </summary>
        private void TimerProgress()
        {
            while (bUploading)
            {
                MLModule.CRegistry.SetKeyValue("LED", "PROGRESS_BASE", App.Device_7B10.GIFLenth.ToString(), Microsoft.Win32.RegistryValueKind.String);
                MLModule.CRegistry.SetKeyValue("LED", "PROGRESS_VALUE", App.Device_7B10.UpdateIndex.ToString(), Microsoft.Win32.RegistryValueKind.String);

                // The progress thread can run up to 2 seconds after the upload ends, because it
                // checks the flag only between sleeps.
                System.Threading.Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Runs on the WMI event thread each time OLED_Function changes. OLED_Function only signals
        /// that a command is waiting, and the command itself is read from OLED_Cammand.
        /// </summary>
        internal void RegEvent_SDKWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            String cmd = MLModule.CRegistry.GetKeyValue("LED", "OLED_Function");


            // Clearing OLED_Function below fires a second event. That event reads an empty value
            // and does nothing here.
            if (!String.IsNullOrEmpty(cmd))
            {
                try
                {
                    // The raw OLED_Cammand value is passed on without the startup mapping, so "5"
                    // and "6" can be reached this way.
                    OLED_Control(MLModule.CRegistry.GetKeyValue("LED", "OLED_Cammand"));
                    MLModule.CRegistry.SetKeyValue("LED", "OLED_Function", "", Microsoft.Win32.RegistryValueKind.String);
                }
                catch (Exception) {}
            }
        }

        public delegate void Delegate_EventWatcher(object sender, EventArrivedEventArgs e);
        /// <summary>
        /// The callback's MethodInfo string decides which watcher to make, and only names
        /// containing "RegEvent_SDKWatcher" create one. Any earlier watcher is stopped first, so
        /// repeated calls replace it and do not stack.
        /// </summary>
        public static void StartWatcher(Delegate_EventWatcher In_CallbackFun)
        {
            String sFunctionName = Convert.ToString(In_CallbackFun.Method);
            StopWatcher(sFunctionName);

            if (sFunctionName.IndexOf("RegEvent_SDKWatcher") > -1)
            {
                // WQL string literals need doubled backslashes, so each separator in the key path
                // is escaped. The query fires only for changes to OLED_Function under PelsaNex\LED
                // in HKEY_LOCAL_MACHINE.
                RegEvent_SDK_Watcher = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" + (PelsaNex + @"\LED").Replace(@"\", @"\\") + "' AND ValueName = 'OLED_Function'"));
                RegEvent_SDK_Watcher.EventArrived += new EventArrivedEventHandler(In_CallbackFun);
                RegEvent_SDK_Watcher.Start();
            }

        }
        /// <summary>
        /// Stops and disposes the shared watcher and sets it to null. A later StartWatcher then
        /// builds a fresh one.
        /// </summary>
        public static void StopWatcher(String MethodName)
        {
            if (MethodName.IndexOf("RegEvent_SDKWatcher") == 0)
            {
                if (RegEvent_SDK_Watcher != null)
                {
                    RegEvent_SDK_Watcher.Stop();
                    RegEvent_SDK_Watcher.Dispose();
                    RegEvent_SDK_Watcher = null;
                }
            }
        }

    }
}
