/*
 * Copies colors read through the Razer wrapper onto motherboard, graphics card and memory lighting
 * while bGameSense is on. The constructor initializes the Razer wrapper, starts four endless loops
 * on their own threads, and then starts a WMI watcher on the RazerGameSense registry value.
 * IlluminationMonitor is the only writer of the shared LED_R, LED_G and LED_B slots. The MB, VGA
 * and DRAM loops read fixed slots from them and push those colors to the parts listed in
 * CLEDParser.List_PartItem; while bGameSense is false they only sleep. The watcher's handler
 * switches bGameSense, hands lighting control between App.main_control, App.allsync_handler and
 * the Razer wrapper, then clears the registry value. Close aborts the four threads before it
 * uninitializes the wrapper.
 */
using System;
using System.Linq;
using System.Threading;
using System.Management;
using System.Timers;
using Microsoft.Win32;
using System.Windows.Threading;
using MLModule;
using SyncData;
using MysticLight3;

namespace NORMEDEX
{
    /// <summary>
    /// Owns four polling threads that share its color slots, plus one static registry watcher that
    /// is shared across all instances.
    /// </summary>
    internal class CRazer_SyncHandle
    {
        /// <summary>
        /// Five color slots per channel, filled from zones 1 to 5. IlluminationMonitor writes them
        /// under sdkLock; the other loops read them without the lock. By use, slot 0 is the default
        /// motherboard color, slot 1 feeds the LIGHTING headers, slot 2 feeds several 7B16, 7B12
        /// and 7B10 headers, slot 3 feeds memory and slot 4 feeds graphics cards.
        /// </summary>
        byte[] LED_R = new byte[5], LED_G = new byte[5], LED_B = new byte[5];

        /// <summary>
        /// Has the same parameter list as EventArrivedEventHandler, so StartWatcher can wrap an
        /// instance of it in that handler type.
        /// </summary>
        public delegate void Delegate_EventWatcher(object sender, EventArrivedEventArgs e);
        /// <summary>
        /// Static, so one watcher exists per process no matter how many instances are built;
        /// StopWatcher disposes it and sets it back to null.
        /// </summary>
        static ManagementEventWatcher RegEvent_GameSense_Watcher = null;
        /// <summary>
        /// Read only by PELRAVEL_Project_Path, which appends it as the last key name.
        /// </summary>
        private static string Project_Name = "MysticLight2";

        /// <summary>
        /// On a 64-bit OS the key is read under Wow6432Node, for example
        /// SOFTWARE\Wow6432Node\MSI\MysticLight2. On a 32-bit OS it is
        /// SOFTWARE\MSI\MysticLight2.
        /// </summary>
        public static string PELRAVEL_Project_Path
        {
            get
            {
                // The check is on the operating system, not on the process, so a 64-bit process on
                // a 64-bit OS also gets the Wow6432Node path.
                if (Environment.Is64BitOperatingSystem)
                    return @"SOFTWARE\Wow6432Node\MSI\" + Project_Name + "";
                else return "SOFTWARE\\MSI\\" + Project_Name + "";
            }
        }

        ThreadStart ThreadStart_TimerSync = null;
        Thread Thread_TimerSync = null;

        ThreadStart ThreadStart_TimerSyncMB = null;
        Thread Thread_TimerSyncMB = null;

        ThreadStart ThreadStart_TimerSyncVGA = null;
        Thread Thread_TimerSyncVGA = null;

        ThreadStart ThreadStart_TimerSyncDRAM = null;
        Thread Thread_TimerSyncDRAM = null;

        /// <summary>
        /// Pause in milliseconds at the end of every pass of all four loops, so each loop runs at
        /// most about 200 passes a second before its own device delays.
        /// </summary>
        int delay = 5;
        /// <summary>
        /// Gate for all four loops. RegEvent_GameSenseWatcher_EventArrived sets it to true after
        /// "ON" and to false under sdkLock after "OFF".
        /// </summary>
        bool bGameSense = false;
        /// <summary>
        /// Serializes the GetColor calls in IlluminationMonitor against the "OFF" teardown, so the
        /// wrapper cannot be uninitialized partway through a pass of reads.
        /// </summary>
        readonly object sdkLock = new object();
        /// <summary>
        /// Records which family of controllers, if any, took buffered writes during the current
        /// IlluminationMonitorMB pass. 16, 12 and 10 choose the flush call made after the part
        /// loop.
        /// </summary>
        int ledDevice = 0;
        /// <summary>
        /// The Razer wrapper is initialized before the threads start, so the first GetColor pass
        /// never runs ahead of initialization. The watcher is registered last, after all four loops
        /// already exist.
        /// </summary>
        internal CRazer_SyncHandle()
        {
            Razer.PELRAVEL_RZ_Initial();

            // Each ThreadStart wraps one endless loop of this instance; the four threads share the
            // color slots and bGameSense.
            ThreadStart_TimerSync = new ThreadStart(IlluminationMonitor);
            ThreadStart_TimerSyncMB = new ThreadStart(IlluminationMonitorMB);
            ThreadStart_TimerSyncVGA = new ThreadStart(IlluminationMonitorVGA);
            ThreadStart_TimerSyncDRAM = new ThreadStart(IlluminationMonitorDRAM);
            
            if (ThreadStart_TimerSync != null)
            {
                // A new Thread is a foreground thread by default, so these loops keep the process
                // alive until Close aborts them.
                Thread_TimerSync = new Thread(ThreadStart_TimerSync);
                Thread_TimerSync.Start();
            }

            if (ThreadStart_TimerSyncMB != null)
            {
                Thread_TimerSyncMB = new Thread(ThreadStart_TimerSyncMB);
                Thread_TimerSyncMB.Start();
            }

            if (ThreadStart_TimerSyncVGA != null)
            {
                Thread_TimerSyncVGA = new Thread(ThreadStart_TimerSyncVGA);
                Thread_TimerSyncVGA.Start();
            }

            if (ThreadStart_TimerSyncDRAM != null)
            {
                Thread_TimerSyncDRAM = new Thread(ThreadStart_TimerSyncDRAM);
                Thread_TimerSyncDRAM.Start();
            }
            // Passes the handler as a Delegate_EventWatcher so StartWatcher can pick the WMI query
            // from the method's name.
            StartWatcher(new Delegate_EventWatcher(RegEvent_GameSenseWatcher_EventArrived));   
        }

        /// <summary>
        /// The threads are aborted before the wrapper is uninitialized, so no loop goes on to a
        /// later pass once the wrapper has been torn down.
        /// </summary>
        internal void Close()
        {
            if (Thread_TimerSync != null)
                Thread_TimerSync.Abort();
            if (Thread_TimerSyncMB != null)
                Thread_TimerSyncMB.Abort();
            if (Thread_TimerSyncVGA != null)
                Thread_TimerSyncVGA.Abort();
            if (Thread_TimerSyncDRAM != null)
                Thread_TimerSyncDRAM.Abort();

            Razer.PELRAVEL_RZ_UnInitial();
        }

        /// <summary>
        /// Polls the SDK every delay ms while bGameSense is true. SDK zone numbers are 1-based,
        /// so zone 1 lands in slot 0.
        /// </summary>
        internal void IlluminationMonitor()
        {
            while (true)
            {
                // All five GetColor calls in one pass happen inside the lock. A teardown under the
                // same lock therefore waits until the whole pass is done.
                lock (sdkLock)
                {
                    if (bGameSense)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            byte R, G, B;
                            Razer.PELRAVEL_RZ_GetColor(i + 1, out R, out G, out B);

                            LED_R[i] = R;
                            LED_G[i] = G;
                            LED_B[i] = B;
                        }
                    }
                }
                // The sleep sits outside the lock, which gives the "OFF" handler a window to take
                // sdkLock between passes.
                Thread.Sleep(delay);
            }
        }

        /// <summary>
        /// Each pass, while bGameSense is true, walks every part whose ItemType contains "M0". It
        /// dispatches on the first entry of Chipest, sending slot 0 by default and slots 1 or 2 for
        /// particular headers. Writes to the 7B16, 7B12 and 7B10 controllers are buffered and
        /// flushed once after the loop, as chosen by ledDevice. Chip types with no case, or with an
        /// empty case, get no writes.
        /// </summary>
        internal void IlluminationMonitorMB()
        {
            int tmpData_2 = 0;
            while (true)
            {
                if (bGameSense)
                {
                    // Reset every pass so that a flush runs only when a matching controller part
                    // was seen during this pass.
                    ledDevice = 0;
                    for (int part_index = 0; part_index < CLEDParser.List_PartItem.Count; part_index++)
                    {
                        // Matches "M0" anywhere in ItemType, not only at the start.
                        if (CLEDParser.List_PartItem[part_index].ItemType.IndexOf("M0") > -1)
                        {
                            switch (CLEDParser.List_PartItem[part_index].Chipest[0])
                            {
                                case EnumChipest._Mystic://Mystic
                                case EnumChipest._Mystic1:
                                    App.main_control.mb_control.SetMysticLEDColorV2(255, 255, 255, LED_R[0], LED_G[0], LED_B[0]);
                                    // Joining the current thread with a timeout cannot succeed, so
                                    // this blocks for the full 10 ms and acts as a pause between
                                    // device writes.
                                    Thread.CurrentThread.Join(10);
                                    break;
                                case EnumChipest._Renesas:
                                    //Renesas old moldel on need turn all led zone off
                                    App.main_control.mb_control.RenesasLEDControlV3(0x0, 0x00, 0xff, 0xff, 0xff, 0xff, 0x87, 0x1F, 0, 0, 0, 0, 0, 0, 0, 0);
                                    //control all led in same color and model(color change model)
                                    App.main_control.mb_control.RenesasLEDControlV3(0x0, 0x00, 0xff, 0xff, 0xff, 0xff, 0x8A, 0x00, LED_R[0], LED_G[0], LED_B[0], 0, 0, 0, 0, 0);
                                    Thread.CurrentThread.Join(10);
                                    break;
                                // Same single color write as _Renesas2, but without the 10 ms
                                // pause that follows it there.
                                case EnumChipest._Renesas1:
                                    App.main_control.mb_control.RenesasLEDControlV3(0x0, 0x00, 0xff, 0xff, 0xff, 0xff, 0x8A, 0x00, LED_R[0], LED_G[0], LED_B[0], 0, 0, 0, 0, 0);
                                    break;
                                case EnumChipest._Renesas2:
                                    App.main_control.mb_control.RenesasLEDControlV3(0x0, 0x00, 0xff, 0xff, 0xff, 0xff, 0x8A, 0x00, LED_R[0], LED_G[0], LED_B[0], 0, 0, 0, 0, 0);
                                    Thread.CurrentThread.Join(10);
                                    break;
                                // Picks the header from the first entry of DeviceName. Named
                                // headers send slot 2, and any other name falls to default and
                                // sends slot 0.
                                case EnumChipest._7B16_LED:
                                    switch (CLEDParser.List_PartItem[part_index].DeviceName[0]) {
                                        case EnumDeviceName._7B16_RAINBOW:
                                            // Speed[1] is shifted down by one and Brightness[1] is
                                            // doubled. For example, Speed[1] = 3 and Brightness[1]
                                            // = 10 send 2 and 20. The byte cast keeps only the low
                                            // 8 bits, so Speed[1] = 0 becomes 255 and
                                            // Brightness[1] = 128 becomes 0.
                                            App.main_control.NUC126_Set_LED_Data(
                                                EnumDeviceName._7B16_RAINBOW,
                                                1,
                                                false,
                                                LED_R[2],
                                                LED_G[2],
                                                LED_B[2],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                1,
                                                1);
                                            break;
                                        case EnumDeviceName._7B16_WATER:
                                        case EnumDeviceName._7B16_COROSAIR:
                                        case EnumDeviceName._7B16_LIGHTING_2:
                                        case EnumDeviceName._7B16_LIGHTING_1:
                                            // All four device names are sent as _7B16_WATER, and
                                            // the tenth argument is 0 here, where the other 7B16
                                            // cases pass 1.
                                            App.main_control.NUC126_Set_LED_Data(
                                                EnumDeviceName._7B16_WATER,
                                                1,
                                                false,
                                                LED_R[2],
                                                LED_G[2],
                                                LED_B[2],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                0,
                                                1);
                                            break;
                                        case EnumDeviceName._7B16_JRGB2:
                                            // Unlike the cases above, this sends the part's own
                                            // DeviceName[0] rather than a fixed name.
                                            App.main_control.NUC126_Set_LED_Data(
                                                CLEDParser.List_PartItem[part_index].DeviceName[0],
                                                1,
                                                false,
                                                LED_R[2],
                                                LED_G[2],
                                                LED_B[2],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                1,
                                                1);
                                            break;
                                        default:
                                            App.main_control.NUC126_Set_LED_Data(
                                                CLEDParser.List_PartItem[part_index].DeviceName[0],
                                                1,
                                                false,
                                                LED_R[0],
                                                LED_G[0],
                                                LED_B[0],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                1,
                                                1);
                                            break;
                                    }
                                    // Buffered writes only; the single Set_AllBoard call after the
                                    // part loop sends them.
                                    ledDevice = 16;
                                    break;
                                case EnumChipest._7B12_LED:
                                    switch (CLEDParser.List_PartItem[part_index].DeviceName[0])
                                    {
                                        case EnumDeviceName._7B12_RX480:
                                            // A ShowName that contains the character "1" anywhere
                                            // selects the JRAINBOW header; every other name goes
                                            // to the else branch.
                                            if (CLEDParser.List_PartItem[part_index].ShowName.IndexOf("1") > -1)
                                                App.main_control.NUC126_7B12_Set_LED_Data(Nuvoton_7B12_MCU.DeviceName.JRAINBOW,
                                                    1,
                                                    false,
                                                    LED_R[2],
                                                    LED_G[2],
                                                    LED_B[2],
                                                    (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                    (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                    1,
                                                    1,
                                                    1);
                                            else {
                                                // Set before the write and never cleared in this
                                                // class. The else branch also reads DeviceName[1],
                                                // so these parts need at least two DeviceName
                                                // entries.
                                                App.main_control.b7B12_Special = true;
                                                App.main_control.NUC126_7B12_Set_LED_Data(
                                                    CLEDParser.List_PartItem[part_index].DeviceName[1],
                                                    1,
                                                    false,
                                                    LED_R[2],
                                                    LED_G[2],
                                                    LED_B[2],
                                                    (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                    (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                    1,
                                                    1,
                                                    1);
                                            }
                                            break;
                                        case EnumDeviceName._7B12_RX5700XT:
                                        case EnumDeviceName._7B12_RX5600XT:
                                        case EnumDeviceName._7B12_GTX1650S:
                                        case EnumDeviceName._7B12_RX5500XT:
                                            // All four device names map to the JCORSAIR header,
                                            // with the tenth argument set to 0.
                                            App.main_control.NUC126_7B12_Set_LED_Data(Nuvoton_7B12_MCU.DeviceName.JCORSAIR,
                                                1,
                                                false,
                                                LED_R[2],
                                                LED_G[2],
                                                LED_B[2],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                0,
                                                1);
                                            break;
                                        case EnumDeviceName._7B12_WATER:
                                            // A ShowName that contains "1" writes header JRGB1,
                                            // and any other ShowName writes JRGB2, both with slot
                                            // 2.
                                            if (CLEDParser.List_PartItem[part_index].ShowName.IndexOf("1") > -1)
                                                App.main_control.NUC126_7B12_Set_LED_Data(Nuvoton_7B12_MCU.DeviceName.JRGB1,
                                                    1,
                                                    false,
                                                    LED_R[2],
                                                    LED_G[2],
                                                    LED_B[2],
                                                    (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                    (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                    1,
                                                    1,
                                                    1);
                                            else
                                                App.main_control.NUC126_7B12_Set_LED_Data(Nuvoton_7B12_MCU.DeviceName.JRGB2,
                                                    1,
                                                    false,
                                                    LED_R[2],
                                                    LED_G[2],
                                                    LED_B[2],
                                                    (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                    (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                    1,
                                                    1,
                                                    1);
                                            break;
                                        case EnumDeviceName._7B12_LIGHTING_1:
                                        case EnumDeviceName._7B12_LIGHTING_2:
                                        case EnumDeviceName._7B12_LIGHTING_3:
                                        case EnumDeviceName._7B12_LIGHTING_4:
                                            int icount = 0;
                                            // Writes slot 1 to every entry in DeviceName, not just
                                            // the first, so a part that lists several LIGHTING
                                            // headers gets the same color on each.
                                            for (icount = 0; icount < CLEDParser.List_PartItem[part_index].DeviceName.Count; icount++)
                                                App.main_control.NUC126_7B12_Set_LED_Data(
                                                CLEDParser.List_PartItem[part_index].DeviceName[icount],
                                                1,
                                                false,
                                                LED_R[1],
                                                LED_G[1],
                                                LED_B[1],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                1,
                                                1);

                                            break;
                                        default:
                                            // Any other 7B12 device name also writes every
                                            // DeviceName entry, but with the default slot 0.
                                            for (int icount1 = 0; icount1 < CLEDParser.List_PartItem[part_index].DeviceName.Count; icount1++)
                                                App.main_control.NUC126_7B12_Set_LED_Data(
                                                CLEDParser.List_PartItem[part_index].DeviceName[icount1],
                                                1,
                                                false,
                                                LED_R[0],
                                                LED_G[0],
                                                LED_B[0],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                1,
                                                1);
                                            break;
                                    }
                                    // Buffered; the Set_AllBoard call for 7B12 after the part loop
                                    // sends it.
                                    ledDevice = 12;
                                    break;
                                case EnumChipest._7B10_LED:
                                    // This switch has no default case. A 7B10 part whose first
                                    // DeviceName is not listed gets no write, but ledDevice is
                                    // still set to 10, so a send still happens.
                                    switch (CLEDParser.List_PartItem[part_index].DeviceName[0]) {
                                        case EnumDeviceName._7B10_RADEON:
                                            // A ShowName that contains "1" selects device id 31,
                                            // and any other ShowName selects 42; both use slot 2.
                                            if (CLEDParser.List_PartItem[part_index].ShowName.IndexOf("1") > -1)
                                                App.main_control.NUC126_7B10_Set_LED_Data(
                                                31,//device id
                                                1,//device num
                                                false,//saveset
                                                false,//isdefault
                                                LED_R[2],
                                                LED_G[2],
                                                LED_B[2],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                false,
                                                1,
                                                1);
                                            else
                                                App.main_control.NUC126_7B10_Set_LED_Data(
                                                42,//device id
                                                1,//device num
                                                false,//saveset
                                                false,//isdefault
                                                LED_R[2],
                                                LED_G[2],
                                                LED_B[2],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                false,
                                                1,
                                                1);
                                            break;
                                        case EnumDeviceName._7B10_GTX960:
                                        case EnumDeviceName._7B10_RX560:
                                        case EnumDeviceName._7B10_RX560XT:
                                        case EnumDeviceName._7B10_RX580XT:
                                            // The four device names share id 53. They are the only
                                            // 7B10 case that passes true and 0 in the last three
                                            // arguments instead of false and 1.
                                            App.main_control.NUC126_7B10_Set_LED_Data(
                                                53,//device id
                                                1,//device num
                                                false,//saveset
                                                false,//isdefault
                                                LED_R[2],
                                                LED_G[2],
                                                LED_B[2],
                                                (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                                (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                                1,
                                                true,
                                                0,
                                                1);
                                            break;
                                        case EnumDeviceName._7B10_RGB1:
                                            App.main_control.NUC126_7B10_Set_LED_Data(
                                            1,//device id
                                            1,//device num
                                            false,//saveset
                                            false,//isdefault
                                            LED_R[2],
                                            LED_G[2],
                                            LED_B[2],
                                            (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                            (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                            1,
                                            false,
                                            1,
                                            1);
                                            break;
                                        case EnumDeviceName._7B10_LIGHTING_1:
                                            App.main_control.NUC126_7B10_Set_LED_Data(
                                            11,//device id
                                            1,//device num
                                            false,//saveset
                                            false,//isdefault
                                            LED_R[1],
                                            LED_G[1],
                                            LED_B[1],
                                            (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                            (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                            1,
                                            false,
                                            1,
                                            1);
                                            break;
                                        case EnumDeviceName._7B10_LIGHTING_2:
                                            App.main_control.NUC126_7B10_Set_LED_Data(
                                            21,//device id
                                            1,//device num
                                            false,//saveset
                                            false,//isdefault
                                            LED_R[1],
                                            LED_G[1],
                                            LED_B[1],
                                            (byte)(CLEDParser.List_PartItem[part_index].Speed[1] - 1),
                                            (byte)((CLEDParser.List_PartItem[part_index].Brightness[1]) * 2),
                                            1,
                                            false,
                                            1,
                                            1);
                                            break;
                                    }
                                    // Set even when no inner case matched, so Set_SendLedSetting
                                    // runs once after the loop for any 7B10 part.
                                    ledDevice = 10;
                                    break;
                                case EnumChipest._B926:
                                    // Board sync is switched off first, then four style entries
                                    // get the same slot 0 color, and the final call sends them.
                                    // Each B926 part repeats this sequence on every pass.
                                    App.Device_B926.Set_BoardSyncSetting(false);
                                    App.Device_B926.Set_StyleSetting(51, 1, LED_R[0], LED_G[0], LED_B[0], 0, 10, 1);
                                    App.Device_B926.Set_StyleSetting(61, 1, LED_R[0], LED_G[0], LED_B[0], 0, 10, 1);
                                    App.Device_B926.Set_StyleSetting(71, 1, LED_R[0], LED_G[0], LED_B[0], 0, 10, 1);
                                    App.Device_B926.Set_StyleSetting(11, 1, LED_R[0], LED_G[0], LED_B[0], 0, 10, 1);
                                    App.Device_B926.Set_SendLedSetting(false);
                                    break;
                                case EnumChipest._Mystic_E156:
                                case EnumChipest._Mystic_E75:
                                    break;
                                case EnumChipest._ENE500:
                                    // Read-modify-write of the register at offset 0x00, first
                                    // argument 0x8. Only the lowest two bits are cleared before
                                    // the slot 0 color goes to offsets 0x02 to 0x04.
                                    tmpData_2 = 0;
                                    MB.GetECSpace(0x8, 0x00, out tmpData_2);
                                    // Masking with 0xFC keeps bits 2 to 7. For example, a read of
                                    // 0x07 is written back as 0x04.
                                    tmpData_2 = tmpData_2 & 0xFC;
                                    MB.SetECSpace(0x8, 0x00, tmpData_2);
                                    MB.SetECSpace(0x8, 0x02, LED_R[0]);
                                    MB.SetECSpace(0x8, 0x03, LED_G[0]);
                                    MB.SetECSpace(0x8, 0x04, LED_B[0]);
                                    break;
                                case EnumChipest._ENE500_2:
                                    tmpData_2 = 0;
                                    MB.GetECSpace(0x8, 0x10, out tmpData_2);
                                    // The opposite of _ENE500: the lowest two bits at offset 0x10
                                    // are set. For example, 0x04 becomes 0x07. Slot 0 is then
                                    // written twice, to 0x12 to 0x14 and to 0x15 to 0x17.
                                    tmpData_2 = tmpData_2 | 0x03;
                                    MB.SetECSpace(0x8, 0x10, tmpData_2);
                                    MB.SetECSpace(0x8, 0x12, LED_R[0]);
                                    MB.SetECSpace(0x8, 0x13, LED_G[0]);
                                    MB.SetECSpace(0x8, 0x14, LED_B[0]);
                                    MB.SetECSpace(0x8, 0x15, LED_R[0]);
                                    MB.SetECSpace(0x8, 0x16, LED_G[0]);
                                    MB.SetECSpace(0x8, 0x17, LED_B[0]);
                                    break;
                                case EnumChipest._Cypress://Cypress
                                    // A 500 ms pause on every pass for each Cypress part. That
                                    // slows down this whole loop, including the parts that come
                                    // after it in the list.
                                    Thread.CurrentThread.Join(500);
                                    // The color arguments go in blue, green, red order.
                                    Class_DLL_F7550._SetType(2, LED_B[0], LED_G[0], LED_R[0]);
                                    if (
                                        CLEDParser.List_PartItem[part_index].MainDevice == "H310 Gaming Infinite" ||
                                        CLEDParser.List_PartItem[part_index].MainDevice == "B360 Gaming Infinite A")
                                    {
                                        // Each channel is scaled from 0 to 255 down to 0 to 15 by
                                        // integer division. For example, 200 / 16 = 12 and 255 /
                                        // 16 = 15.
                                        MB.SetColorMode((int)LED_R[0] / 16, (int)LED_G[0] / 16, (int)LED_B[0] / 16);
                                        App.main_control.mb_control.LEDControl(0x15);
                                    }                                    
                                    break;
                                case EnumChipest._Reserve2:
                                    break;
                                case EnumChipest._Gigabyte:
                                    break;
                            }
                        }
                    }
                    // Only one flush runs per pass. If parts of more than one controller family
                    // are listed, the family of the last one matched in list order decides which
                    // call is made.
                    if (ledDevice == 16)
                        App.Device_7B16.Set_AllBoard(
                            App.Device_7B16.Nuvoton_7B16_Data
                        );
                    else if (ledDevice == 12)
                        App.Device_7B12.Set_AllBoard(
                            App.Device_7B12.Nuvoton_7B12_Data
                        );
                    else if (ledDevice == 10)
                        App.Device_7B10.Set_SendLedSetting(false);
                }                
                Thread.Sleep(delay);
            }
        }

        /// <summary>
        /// Each pass, while bGameSense is true, walks parts whose ItemType contains "V0" and sends
        /// slot 4 to each by the first entry of its Chipest. I2C-based chips get a fixed register
        /// sequence with 20 ms pauses between writes. Chip types with no case, or with an empty
        /// case, get nothing.
        /// </summary>
        internal void IlluminationMonitorVGA()
        {
            string CmdString;
            while (true)
            {
                if (bGameSense)
                {
                    for (int part_index = 0; part_index < CLEDParser.List_PartItem.Count; part_index++)
                    {
                        if (CLEDParser.List_PartItem[part_index].ItemType.IndexOf("V0") > -1)
                        {
                            switch (CLEDParser.List_PartItem[part_index].Chipest[0])
                            {
                                case EnumChipest._NV://Nvidia
                                    // The byte values are written out as decimal text. For
                                    // example, slot 4 = (255, 0, 0) gives "... r 255 g 0 b 0
                                    // brightpct 100". Commands for GPU 0 and GPU 1 are both sent
                                    // for each matching part.
                                    CmdString = "--gpu 0 --set_control --zoneidx 1 ctrlmode 0 r " + LED_R[4] + " g " + LED_G[4] + " b " + LED_B[4] + " brightpct 100";
                                    Class_NDA.NDA_SetIlluminationControl(CmdString);

                                    CmdString = "--gpu 1 --set_control --zoneidx 1 ctrlmode 0 r " + LED_R[4] + " g " + LED_G[4] + " b " + LED_B[4] + " brightpct 100";
                                    Class_NDA.NDA_SetIlluminationControl(CmdString);
                                    break;
                                case EnumChipest._AMD:
                                    // Each channel is scaled with integer division to 1 to 32. For
                                    // example, 255 / 8 + 1 = 32, 100 / 8 + 1 = 13 and 0 / 8 + 1 =
                                    // 1. ExtendParameter1[1] is passed as the first argument.
                                    Class_NDA.NDA_SetIlluminationParmColor_RGB(
                                        CLEDParser.List_PartItem[part_index].ExtendParameter1[1],
                                        21, 7, 0x00, 0x00, 0x00, 0x04, 0, 0,
                                        LED_R[4] / 8 + 1, LED_G[4] / 8 + 1, LED_B[4] / 8 + 1, true);
                                    break;
                                case EnumChipest._AMD2:
                                    // Same scaling and register arguments as _AMD, but through
                                    // Class_ADL with false as the last argument, followed by a 20
                                    // ms pause.
                                    Class_ADL.ADL_SetIlluminationParm_RGB(CLEDParser.List_PartItem[part_index].ExtendParameter1[1],
                                            21, 7, 0x00, 0x00, 0x00, 0x04, 0, 0,
                                            LED_R[4] / 8 + 1, LED_G[4] / 8 + 1, LED_B[4] / 8 + 1, false);
                                    Thread.CurrentThread.Join(20);
                                    break;
                                case EnumChipest._ITE8637:
                                    //VGA change LED color
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x30, LED_R[4]);
                                    Thread.Sleep(20);
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x31, LED_G[4]);
                                    Thread.Sleep(20);
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x32, LED_B[4]);
                                    Thread.Sleep(20);

                                    //VGA change LED period
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x36, 100);
                                    Thread.Sleep(20);

                                    //VGA start transition
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x23, 0x13);
                                    Thread.Sleep(20);

                                    //VGA start static LED
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x25, 0x13);
                                    Thread.Sleep(20);

                                    //VGA start breath LED
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x26, 0x13);
                                    Thread.Sleep(20);
                                    break;
                                case EnumChipest._CHA_IT8799VX:
                                case EnumChipest._Coffelake_VGA:
                                case EnumChipest._Coffelake_VGA_2:
                                case EnumChipest._Coffelake_VGA_3:
                                case EnumChipest._Coffelake_VGA_RGB:
                                    // Writes 0x00 to register 0x2E before the color, uses a period
                                    // of 80 instead of 100, and starts only the transition at
                                    // 0x22. Six pauses add about 120 ms per part per pass.
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x2E, 0x00);
                                    Thread.Sleep(20);

                                    //VGA change LED color
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x30, LED_R[4]);
                                    Thread.Sleep(20);
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x31, LED_G[4]);
                                    Thread.Sleep(20);
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x32, LED_B[4]);
                                    Thread.Sleep(20);

                                    //VGA change LED period
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x36, 80);
                                    Thread.Sleep(20);

                                    //VGA start transition
                                    Class_NDA.NDA_SetI2C(CLEDParser.List_PartItem[part_index].ExtendParameter1[1], 0xD0, 0x22, 0x13);
                                    Thread.Sleep(20);
                                    break;
                                case EnumChipest._TP68F617:
                                    break;
                                case EnumChipest._Cloud192:
                                    break;
                                case EnumChipest._CHA_7B16:
                                    break;
                            }
                        }
                    }
                }
                Thread.Sleep(delay);
            }
        }

        /// <summary>
        /// Each pass, while bGameSense is true, walks parts whose ItemType contains "T01" and sends
        /// slot 3 by an exact, case-sensitive match on MainDevice. A MainDevice string that matches
        /// no case gets no write.
        /// </summary>
        internal void IlluminationMonitorDRAM()
        { 
            while (true)
            {
                if (bGameSense) {
                    for (int part_index = 0; part_index < CLEDParser.List_PartItem.Count; part_index++)
                    {
                        if (CLEDParser.List_PartItem[part_index].ItemType.IndexOf("T01") > -1)
                        {
                            // Matching is by full MainDevice text, not by chip type, so a new
                            // memory model needs its exact string added here.
                            switch (CLEDParser.List_PartItem[part_index].MainDevice)
                            {
                                case "ZADAK511 SHIELD RGB DDR4":
                                    Apacer_DDR.LEDctrl(8, App.iApacerIndex, 1, LED_R[3], LED_G[3], LED_B[3], 0x00, 0x00, 0, 0x00, 0, 1);
                                    break;
                                case "HyperX DIMM":
                                    MB.ControlKingStonDRAMLED(LED_R[3], LED_G[3], LED_B[3], 0x0, 0x2);
                                    break;
                                case "HyperX Predator DDR4 RGB":
                                    // The byte channels are widened to int; their values stay in 0
                                    // to 255.
                                    DRAM_HyperX_Pradator.SetCustomMode(
                                        0x9,
                                        (int)LED_R[3],
                                        (int)LED_G[3],
                                        (int)LED_B[3]);
                                    break;
                                case "CORSAIR VENGEANCE RGB":
                                    // The color write is followed by a second call,
                                    // SetCorsairDRAMLED(0x0), which this case always makes after
                                    // it.
                                    MB.ControlCorsairDRAMLED(
                                        0x0,
                                        0x0,
                                        0x1,
                                        LED_R[3],
                                        LED_G[3],
                                        LED_B[3],
                                        1,
                                        0x1
                                    );
                                    MB.SetCorsairDRAMLED(0x0);
                                    break;
                                case "CORSAIR VENGEANCE RGB PRO":
                                // Both strings use the same call, with 100 in the seventh argument
                                // where the case above passes 1.
                                case "CORSAIR DOMINATOR PLATIUM RGB":
                                    MB.ControlCorsairProDRAMLED(
                                        0x10,
                                        0x1,
                                        0x0,
                                        LED_R[3],
                                        LED_G[3],
                                        LED_B[3],
                                        100,
                                        0x1
                                    );
                                    break;
                                case "GALAX GAMER III Aurora RGB":
                                    MB.ControlGALAXDRAMLED(
                                        0x1,//Customize  
                                        (int)LED_R[3],
                                        (int)LED_G[3],
                                        (int)LED_B[3]
                                        );
                                    break;
                                case "GAMER Aurora Vision":
                                case "GAMER II Plus Sync":
                                    GALAX.SetStyle(1,
                                        LED_R[3],
                                        LED_G[3],
                                        LED_B[3],
                                        0);
                                    break;
                                case "Ballistix Tracer":
                                    App.main_control.micron_ballistix.SetStyle(13,
                                        LED_R[3],
                                        LED_G[3],
                                        LED_B[3]);
                                    break;
                                case "DRAM":
                                    DRAMEneLed.DRAM_SetColor(1,
                                        LED_R[3],
                                        LED_G[3],
                                        LED_B[3]);
                                    break;
                                case "PATRIOT VIPER RGB":
                                    SyncStyleControl.SetStyle(PATRIOT.Styles.Static, LED_R[3], LED_G[3], LED_B[3]);
                                    break;
                                case "SKYWALKER PRISM RGB U-DIMM":
                                    MB.IT8295QFN_OP(1, LED_R[3], LED_G[3], LED_B[3], 0xCC);
                                    break;
                            }
                        }
                    }
                }
                Thread.Sleep(delay);
            }
        }
               
        internal void RegEvent_SDKWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
        }

        /// <summary>
        /// Runs for each change to the watched RazerGameSense value. "ON" stops the regular
        /// lighting path and starts the Razer wrapper before the loops are enabled. "OFF" stops the
        /// loops and the wrapper before giving control back. Either way the value is then reset to
        /// an empty string.
        /// </summary>
        internal void RegEvent_GameSenseWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            string Result = CRegistry.GetKeyValue("LED", "RazerGameSense");

            // The reset at the end of this method is itself a value change and raises this event
            // again. That second call reads an empty value and returns here.
            if (!string.IsNullOrEmpty(Result))
            {
                try
                {
                    switch (Result)
                    {
                        case "ON":
                            // Order matters here. The main control stops, all-sync is closed and
                            // the wrapper is initialized, with 2 s pauses in between, and only
                            // then does bGameSense let the four loops write.
                            App.main_control.Running = false;
                            Thread.Sleep(2000);
                            App.allsync_handler.CloseHandle();
                            Thread.Sleep(2000);
                            Razer.PELRAVEL_RZ_Initial();
                            bGameSense = true;
                            break;
                        case "OFF":
                            // Clearing the flag and uninitializing under sdkLock means
                            // IlluminationMonitor is never inside a GetColor pass while the
                            // wrapper is torn down.
                            lock (sdkLock)
                            {
                                bGameSense = false;
                                Razer.PELRAVEL_RZ_UnInitial();
                            }
                            Thread.Sleep(2000);
                            // The main control is restarted and all-sync reapplied only after the
                            // Razer loops have been turned off.
                            App.main_control.Running = true;
                            Thread.Sleep(2000);
                            App.allsync_handler.SetAllSync();
                            break;
                    }
                    // Runs after "ON", after "OFF" and after any other non-empty value. If an
                    // earlier step throws, the catch below swallows the exception and the value is
                    // left as it was written.
                    CRegistry.SetKeyValue("LED", "RazerGameSense", "", Microsoft.Win32.RegistryValueKind.String);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds a WMI registry watcher chosen by the callback's method name and starts it. Only a
        /// name containing RegEvent_GameSenseWatcher creates one; for any other callback the method
        /// calls StopWatcher and then returns without starting anything.
        /// </summary>
        public static void StartWatcher(Delegate_EventWatcher In_CallbackFun)
        {
            // Converting a MethodInfo to a string gives its signature text with the return type
            // first, for example "Void RegEvent_GameSenseWatcher_EventArrived(System.Object,
            // System.Management.EventArrivedEventArgs)".
            string TmpMethodName = Convert.ToString(In_CallbackFun.Method);
            // Called before a new watcher is built, with the same signature text.
            StopWatcher(TmpMethodName);
            if (TmpMethodName.IndexOf("RegEvent_GameSenseWatcher") > -1)
            {
                // WQL needs each backslash in KeyPath doubled. On a 64-bit OS the path becomes
                // SOFTWARE\\Wow6432Node\\MSI\\MysticLight2\\LED. Only the RazerGameSense value
                // under that HKLM key raises events.
                RegEvent_GameSense_Watcher = new ManagementEventWatcher(
                    new WqlEventQuery(
                        "SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" + (PELRAVEL_Project_Path + "\\LED").Replace(@"\",@"\\") + "' AND ValueName = 'RazerGameSense'"));
                // The callback is wrapped in an EventArrivedEventHandler, which is possible
                // because Delegate_EventWatcher has the same parameter list.
                RegEvent_GameSense_Watcher.EventArrived += new EventArrivedEventHandler(In_CallbackFun);
                // Start begins event delivery, and the callback then runs once per matching value
                // change until the watcher is stopped.
                RegEvent_GameSense_Watcher.Start();
            }
        }

        /// <summary>
        /// Stops, disposes and clears the static watcher, but only when MethodName starts with
        /// RegEvent_GameSenseWatcher and a watcher exists. Any other name leaves it running.
        /// </summary>
        public static void StopWatcher(string MethodName)
        {
            if (MethodName.IndexOf("RegEvent_GameSenseWatcher") == 0)
            {
                if (RegEvent_GameSense_Watcher != null)
                {
                    RegEvent_GameSense_Watcher.Stop();
                    RegEvent_GameSense_Watcher.Dispose();
                    RegEvent_GameSense_Watcher = null;
                }
            }
        }
    }
}
