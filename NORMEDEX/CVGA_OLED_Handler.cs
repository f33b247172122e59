/*
 * Drives a graphics card's OLED display from registry values. The constructor starts two endless
 * background loops, replays the stored command, clears the request flag and then starts a WMI
 * watcher on that flag. When the flag changes to a non-empty value, OLED_Control reads the command
 * and its data values, then either sets a display page or starts an upload thread for a file. One
 * loop polls card readings and upload progress every 2 s into the registry, and the other pushes
 * those readings to the display at the interval OLED_Control computes.
 */
using System;
using System.Threading;
using System.Management;
using MLModule;

namespace NORMEDEX
{
    class CVGA_OLED_Handler
    {
        /// <summary>
        /// Static, so one watcher exists per process; StartWatcher disposes any earlier watcher
        /// before making a new one.
        /// </summary>
        static ManagementEventWatcher RegEvent_SDK_Watcher = null;

        public static string PELRAVEL_Project_Path
        {
            get
            {
                // On a 64-bit OS the key is placed under Wow6432Node, the registry view used by
                // 32-bit programs, and the watcher query is built from this path.
                if (Environment.Is64BitOperatingSystem)
                    return "SOFTWARE\\Wow6432Node\\MSI\\" + Project_Name;
                else
                    return "SOFTWARE\\MSI\\" + Project_Name;
            }
        }

        static String Project_Name = "MysticLight2";

        public delegate void Delegate_EventWatcher(object sender, EventArrivedEventArgs e);

        ThreadStart ThreadStart_UPLOAD = null;
        Thread Thread_UPLOAD = null;

        ThreadStart ThreadStart_VGA_Monitor = null;
        Thread Thread_VGA_Monitor = null;

        ThreadStart ThreadStart_Set_Info = null;
        Thread Thread_Set_Info = null;

        /// <summary>
        /// Set by the upload thread and read by the monitor loop to decide whether to copy progress
        /// into the registry.
        /// </summary>
        Boolean bUploading = false;
        String sUploadFile = "";
        /// <summary>
        /// Adapter position taken from VGA_OLED_Data3, and 0 when that value is missing or not a
        /// number.
        /// </summary>
        int iAdapter = 0;
        /// <summary>
        /// Sleep interval in ms for TimerSetInfo, set by command "2"; it stays 0 until then.
        /// </summary>
        int iMonitorTime = 0;

        /// <summary>
        /// Written by the monitor loop and read by the set-info loop on another thread, with no
        /// lock between them.
        /// </summary>
        int fanRPM = 0;
        int GPU_Temp = 0;
        int GPU_Clock = 0;
        int Memory_Clock = 0;

        internal CVGA_OLED_Handler()
        {
            // Only the start delegate is made here, because the upload thread itself is created
            // anew for each "5" command.
            ThreadStart_UPLOAD = new ThreadStart(TimerUpload);

            ThreadStart_VGA_Monitor = new ThreadStart(TimerMonitor);
            Thread_VGA_Monitor = new Thread(ThreadStart_VGA_Monitor);
            Thread_VGA_Monitor.Start();

            ThreadStart_Set_Info = new ThreadStart(TimerSetInfo);
            Thread_Set_Info = new Thread(ThreadStart_Set_Info);
            Thread_Set_Info.Start();

            string Temp_CMD = MLModule.CRegistry.GetKeyValue("LED", "VGA_OLED_Cammand");

            if (!string.IsNullOrEmpty(Temp_CMD))
            {
                // Any stored command other than "0" is replayed as "2", so a stored "5" becomes
                // "2" and does not restart an upload at startup.
                switch (Temp_CMD)
                {
                    case "0":
                        break;
                    default:
                        Temp_CMD = "2"; //Monitor
                        break;
                }
                OLED_Control(Temp_CMD);
            }

            // Clears the request flag before the watcher starts, so a request left over from
            // earlier is not handled again.
            MLModule.CRegistry.SetKeyValue("LED", "VGA_OLED_Function", "", Microsoft.Win32.RegistryValueKind.String);

            StartWatcher(new Delegate_EventWatcher(RegEvent_SDKWatcher_EventArrived));
        }

        /// <summary>
        /// Thread_UPLOAD stays null until the first upload, hence the separate null checks.
        /// </summary>
        public void CVGA_OLED_Handler_Close()
        {
            if (Thread_VGA_Monitor != null)
                Thread_VGA_Monitor.Abort();

            if (Thread_Set_Info != null)
                Thread_Set_Info.Abort();

            if (Thread_UPLOAD != null)
                Thread_UPLOAD.Abort();
        }

        private void OLED_Control(String cmd)
        {
            string Temp_String = "";

            // Reset on every command so an older upload file name or adapter never carries over.
            sUploadFile = "";
            iAdapter = 0;
            Temp_String = MLModule.CRegistry.GetKeyValue("LED", "VGA_OLED_Data3");
            try
            {
                // A missing or non-numeric value throws here and leaves iAdapter at 0.
                iAdapter = Convert.ToInt32(Temp_String);
            }
            catch
            {
            }

            switch (cmd)
            {
                case "0":
                    Class_NDA.NDA_Nu_SetShowPage(iAdapter, (Byte)1, 0);
                    break;
                case "2":
                    // Example: "2,8" gives Display_Item 1+2+8 = 11 and iMonitorTime 3700+2800 =
                    // 6500 ms. Values outside the switch still add to Display_Item but add no
                    // time.
                    int Display_Item = 1;

                    Temp_String = MLModule.CRegistry.GetKeyValue("LED", "VGA_OLED_Data2");

                    string[] Display_Item_Array = Temp_String.Split(',');

                    // A value that does not parse ends the loop and keeps the sums made so far,
                    // and the page is still set with them.
                    try
                    {
                        int Temp_1;

                        Temp_1 = 0;
                        // Reset so the interval reflects only the current item list, not earlier
                        // commands.
                        iMonitorTime = 0;

                        foreach (string _Item in Display_Item_Array)
                        {
                            Temp_1 = Convert.ToInt32(_Item);

                            Display_Item += Temp_1;

                            switch (Temp_1)
                            {
                                case 2:
                                    iMonitorTime += 3700;
                                    break;
                                case 4:
                                    iMonitorTime += 12000;
                                    break;
                                case 8:
                                case 16:
                                case 32:
                                case 64:
                                    iMonitorTime += 2800;
                                    break;
                                case 128:
                                    iMonitorTime += 5000;
                                    break;
                            }
                        }
                    }
                    catch
                    {
                    }

                    Class_NDA.NDA_Nu_SetShowPage(iAdapter, (Byte)1, Display_Item);
                    break;
                case "5":
                    sUploadFile = MLModule.CRegistry.GetKeyValue("LED", "VGA_OLED_Data");
                    // Progress starts at zero so readers don't see the last upload's numbers
                    // before the monitor loop refreshes them.
                    MLModule.CRegistry.SetKeyValue("LED", "PROGRESS_BASE", "0", Microsoft.Win32.RegistryValueKind.String);
                    MLModule.CRegistry.SetKeyValue("LED", "PROGRESS_VALUE", "0", Microsoft.Win32.RegistryValueKind.String);

                    // Only one upload runs at a time, because a running one is aborted before the
                    // new thread starts.
                    if (Thread_UPLOAD != null)
                        Thread_UPLOAD.Abort();

                    Thread_UPLOAD = new Thread(ThreadStart_UPLOAD);
                    Thread_UPLOAD.Start();
                    break;
                default:
                    break;
            }
        }

        private void TimerUpload()
        {
            bUploading = true;
            try
            {
                if (!string.IsNullOrEmpty(sUploadFile))
                {
                    Class_NDA.NDA_Nu_UploadGif(iAdapter, sUploadFile);
                }
            }
            catch
            {
            }

            // Written even if the upload threw or no file name was given, so every upload thread
            // that reaches this point signals FINISH.
            MLModule.CRegistry.SetKeyValue("LED", "VGA_UPLOAD_GIF", "FINISH", Microsoft.Win32.RegistryValueKind.String);
            bUploading = false;
        }

        private void TimerMonitor()
        {
            while (true)
            {
                NDA_GraphicsInfo _GraphicsInfo;
                // Adapters are read in turn and the shared fields are overwritten on each pass, so
                // TimerSetInfo sees the last adapter's readings.
                for (int i = 0; i < App.main_control.vga_control.List_Support_Index.Count; i++)
                {
                    _GraphicsInfo = new NDA_GraphicsInfo();

                    Class_NDA.NDA_GetGraphicsInfo(App.main_control.vga_control.List_Support_Index[i], out _GraphicsInfo);
                    Class_NDA.NDA_GetFanRPM(App.main_control.vga_control.List_Support_Index[i], 1, out fanRPM);

                    GPU_Temp = _GraphicsInfo.GPU_Temperature_Current;
                    GPU_Clock = _GraphicsInfo.GPU_Clock_Current;
                    Memory_Clock = _GraphicsInfo.VRAM_Clock_Current;

                    // Compares the loop position i with iAdapter, not the value
                    // List_Support_Index[i].
                    if (i == iAdapter)
                    {
                        MLModule.CRegistry.SetKeyValue("LED", "GPU_Temperature_Current", _GraphicsInfo.GPU_Temperature_Current.ToString(), Microsoft.Win32.RegistryValueKind.String);
                        MLModule.CRegistry.SetKeyValue("LED", "GPU_fanRPM", fanRPM.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                }

                // Progress is copied only while TimerUpload runs, at the same 2000 ms pace as the
                // readings.
                if (bUploading)
                {
                    int _Base, _Value;

                    _Base = 0;
                    _Value = 0;
                    Class_NDA.NDA_Nu_GetUploadInfo(out _Base, out _Value);
                    MLModule.CRegistry.SetKeyValue("LED", "PROGRESS_BASE", _Base.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    MLModule.CRegistry.SetKeyValue("LED", "PROGRESS_VALUE", _Value.ToString(), Microsoft.Win32.RegistryValueKind.String);
                }

                Thread.Sleep(2000);
            }
        }

        private void TimerSetInfo()
        {
            while (true)
            {
                Class_NDA.NDA_Nu_SetAllShowInfo(iAdapter, fanRPM, GPU_Temp, GPU_Clock, Memory_Clock);

                // Until command "2" sets iMonitorTime it is 0, and Sleep(0) only yields, so the
                // loop repeats without a pause.
                Thread.Sleep(iMonitorTime);
            }
        }

        internal void RegEvent_SDKWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            String _Function = MLModule.CRegistry.GetKeyValue("LED", "VGA_OLED_Function");

            // The handler's own clearing write below changes the watched value again, and that
            // second event finds it empty and does nothing.
            if (!String.IsNullOrEmpty(_Function))
            {
                try
                {
                    OLED_Control(MLModule.CRegistry.GetKeyValue("LED", "VGA_OLED_Cammand"));
                    MLModule.CRegistry.SetKeyValue("LED", "VGA_OLED_Function", "", Microsoft.Win32.RegistryValueKind.String);
                }
                catch
                {
                }
            }
        }

        public static void StartWatcher(Delegate_EventWatcher In_CallbackFun)
        {
            // MethodInfo's text form contains the method name, which is matched against
            // "RegEvent_SDKWatcher" here and in StopWatcher.
            String _MethodName = Convert.ToString(In_CallbackFun.Method);
            StopWatcher(_MethodName);

            if ((_MethodName.IndexOf("RegEvent_SDKWatcher") > -1))
            {
                // Backslashes are doubled because WQL string literals treat a backslash as an
                // escape. The query watches only the VGA_OLED_Function value under the LED key in
                // HKEY_LOCAL_MACHINE.
                RegEvent_SDK_Watcher = new ManagementEventWatcher(new WqlEventQuery(("SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" + PELRAVEL_Project_Path + "\\LED" + "' AND ValueName = 'VGA_OLED_Function'").Replace("\\", "\\\\")));
                RegEvent_SDK_Watcher.EventArrived += new EventArrivedEventHandler(In_CallbackFun.Invoke);
                RegEvent_SDK_Watcher.Start();
            }
        }

        public static void StopWatcher(String MethodName)
        {
            // Does nothing for other method names or when no watcher exists.
            if ((MethodName.IndexOf("RegEvent_SDKWatcher") > -1) && (RegEvent_SDK_Watcher != null))
            {
                RegEvent_SDK_Watcher.Stop();
                RegEvent_SDK_Watcher.Dispose();
                RegEvent_SDK_Watcher = null;
            }
        }

    }
}
