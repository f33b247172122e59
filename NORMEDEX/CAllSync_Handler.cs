/*
 * Keeps a set of LED devices in step by placing each index of CLEDParser.List_PartItem in one of
 * ten style lists, then running one thread per style that writes colour frames to the devices
 * through SyncStyleControl and mirrors each frame into the registry. Membership is read from and
 * written to the ML3.cfg INI file as device identity strings, which LoadProfile resolves back to
 * current indexes. Two WMI registry watchers react to outside requests: StartAllSync reloads the
 * profile, and LED_PreSync takes one device out of sync. Any change to the lists follows the same
 * order: stop the threads, change the lists, restart the threads, because the threads read the
 * lists and colour fields without locking. A separate thread samples the peak level of the default
 * audio output for the Music style.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;


using Microsoft.Win32;
using System.Management;
using System.Threading;


using SyncData;
using MLModule;
using CoreAudioApi;


namespace NORMEDEX
{
    /// <summary>
    /// Owns the ten style lists, their colours and one thread per style. These are per instance,
    /// except the two watchers and OpSWeepFilter, which are static and so shared by every instance
    /// in the process.
    /// </summary>
    class CAllSync_Handler
    {
        /// <summary>
        /// The ordinals 0 to 9 double as style numbers. ChangeAllLists compares its style_index
        /// argument against them with Convert.ToInt32, so reordering or inserting members changes
        /// which list a caller's number selects.
        /// </summary>
        enum AllSyncStyle
        {
            /// <summary>
            /// Off must stay ordinal 0, because ApplyProfile treats the first list it walks (y ==
            /// 0) as the Off list when calling SetMBFuncLED.
            /// </summary>
            Off,
            Rainbow,
            ColorShift,
            Lapped,
            Sequence,
            Music,
            Marquee,
            Breathing,
            Flashing,
            NoAnimation
        }

        /// <summary>
        /// The watchers are static fields, so StartWatcher stores one watcher of each kind per
        /// process, whichever instance created it. Each is stopped, disposed and set back to null
        /// by StopWatcher.
        /// </summary>
        static ManagementEventWatcher RegEvent_SDK_Watcher = null;
        static ManagementEventWatcher RegEvent_LED_PreSync_Watcher = null;

        /// <summary>
        /// Audio render endpoint sampled by TimerObtainMusicVolumn. A null value makes that thread
        /// look up the default multimedia output on its next pass. The thread also sets this back
        /// to null after a long run of silent samples.
        /// </summary>
        MMDevice _selectedDevice = null;
        /// <summary>
        /// Readable and writable from outside, and also written by the volume thread without
        /// locking, so a value set here can be replaced by that thread's next lookup.
        /// </summary>
        public MMDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; }
        }

        /// <summary>
        /// Single-colour settings for the styles that use one user colour. Each channel is a byte
        /// from 0 to 255, starts black, and changes only when LoadProfile finds a ColorR, ColorG or
        /// ColorB key for that style.
        /// </summary>
        byte NoAnimation_R = 0;
        byte NoAnimation_G = 0;
        byte NoAnimation_B = 0;

        /// <summary>
        /// Breathing scales these by its ramp factor. Flashing uses them as they are. Marquee uses
        /// them at full level and then in fading steps. Music scales them by the current audio
        /// level.
        /// </summary>
        byte Breathing_R = 0;
        byte Breathing_G = 0;
        byte Breathing_B = 0;
        byte Flashing_R = 0;
        byte Flashing_G = 0;
        byte Flashing_B = 0;
        byte Marquee_R = 0;
        byte Marquee_G = 0;
        byte Marquee_B = 0;
        byte Music_R = 0;
        byte Music_G = 0;
        byte Music_B = 0;

        /// <summary>
        /// Static one-shot flag. It stays false until the first LoadProfile that reads SW_KEEP as
        /// "0", then stays true for the life of the process, so only that first matching load skips
        /// ApplyProfile.
        /// </summary>
        static bool OpSWeepFilter = false;

        /// <summary>
        /// Last segment of the registry key path built by MSI_Project_Path, which the StartAllSync
        /// watcher query uses.
        /// </summary>
        static string Project_Name = "MysticLight2";
        /// <summary>
        /// On a 64-bit OS the key is under Wow6432Node, matching the 32-bit registry view used by
        /// the other code reading these values.
        /// </summary>
        public static string MSI_Project_Path
        {
            get
            {
                // Environment.Is64BitOperatingSystem tests the OS, not the process, so a 32-bit
                // process on 64-bit Windows also gets the Wow6432Node form of the path.
                if (Environment.Is64BitOperatingSystem)
                    return string.Format("SOFTWARE\\Wow6432Node\\MSI\\{0}", Project_Name);
                else
                    return string.Format("SOFTWARE\\MSI\\{0}", Project_Name);
            }
        }


        ThreadStart ThreadStart_TimerSync = null;
        Thread Thread_TimerSync = null;
        /// <summary>
        /// Each style has a ThreadStart, created once and reused, and a Thread, replaced by a new
        /// object on every StartAllSyncThread. StopAllSyncThread aborts whatever Thread object is
        /// stored at that moment.
        /// </summary>
        ThreadStart ThreadStart_TimerSyncNoAnimation = null;
        Thread Thread_TimerSyncNoAnimation = null;
        ThreadStart ThreadStart_TimerSyncOff = null;
        Thread Thread_TimerSyncOff = null;
        ThreadStart ThreadStart_TimerSyncRainbow = null;
        Thread Thread_TimerSyncRainbow = null;
        ThreadStart ThreadStart_TimerSyncBreathing = null;
        Thread Thread_TimerSyncBreathing = null;
        ThreadStart ThreadStart_TimerSyncFlashing = null;
        Thread Thread_TimerSyncFlashing = null;
        ThreadStart ThreadStart_TimerSyncMarquee = null;
        Thread Thread_TimerSyncMarquee = null;
        ThreadStart ThreadStart_TimerSyncColorShift = null;
        Thread Thread_TimerSyncColorShift = null;
        ThreadStart ThreadStart_TimerSyncLapped = null;
        Thread Thread_TimerSyncLapped = null;
        ThreadStart ThreadStart_TimerSyncSequence = null;
        Thread Thread_TimerSyncSequence = null;
        ThreadStart ThreadStart_TimerSyncMusic = null;
        Thread Thread_TimerSyncMusic = null;
        /// <summary>
        /// Latest peak audio level scaled to 0 to 100. The volume thread writes it every 30 ms and
        /// the Music thread reads it for every device it writes.
        /// </summary>
        int iMusicVolume = 0;
        /// <summary>
        /// Number of consecutive non-muted samples that read 0. When it passes 99, the endpoint is
        /// dropped so the default output is looked up again.
        /// </summary>
        int iMusicVolumeCount = 0;
        ThreadStart ThreadStart_TimerSyncMusicVolume = null;
        Thread Thread_TimerSyncMusicVolume = null;

        /// <summary>
        /// Each list holds indexes into CLEDParser.List_PartItem, not device objects. The values
        /// must be kept in step with that list by ChangeAllLists(int) whenever an entry is removed
        /// from List_PartItem.
        /// </summary>
        List<int> list_NoAnimation = new List<int>();
        List<int> list_Off = new List<int>();
        /// <summary>
        /// Public, unlike the other nine lists, so code outside this class can read or change
        /// rainbow membership directly. ApplyProfile and the rainbow thread then see whatever it
        /// holds.
        /// </summary>
        public List<int> list_Rainbow = new List<int>();
        List<int> list_Breathing = new List<int>();
        List<int> list_Flashing = new List<int>();
        List<int> list_Marquee = new List<int>();
        List<int> list_ColorShift = new List<int>();
        List<int> list_Lapped = new List<int>();
        List<int> list_Sequence = new List<int>();
        List<int> list_Music = new List<int>();

        /// <summary>
        /// Holds references to the ten list objects, not copies. Clear and Add on any style list
        /// are therefore seen through list_All, which is why the lists are never reassigned.
        /// </summary>
        List<List<int>> list_All = new List<List<int>>();

        /// <summary>
        /// list_All is filled in AllSyncStyle order, so position y in list_All matches the enum
        /// value. ApplyProfile relies on list_Off being first. The watchers start before the first
        /// load, so requests written during that load are not lost.
        /// </summary>
        internal CAllSync_Handler()
        {
            list_All.Add(list_Off);
            list_All.Add(list_Rainbow);
            list_All.Add(list_ColorShift);
            list_All.Add(list_Lapped);
            list_All.Add(list_Sequence);
            list_All.Add(list_Music);
            list_All.Add(list_Marquee);
            list_All.Add(list_Breathing);
            list_All.Add(list_Flashing);
            list_All.Add(list_NoAnimation);

            // Each handler is an instance method, so a static watcher keeps this instance
            // reachable for as long as the watcher runs.
            StartWatcher(new Delegate_EventWatcher(this.RegEvent_SDKWatcher_EventArrived));
            StartWatcher(new Delegate_EventWatcher(this.RegEvent_LED_PreSync_Watcher_EventArrived));

            // SetAllSync sleeps for one second on the constructing thread, so creating the handler
            // takes at least that long. It then loads and, in most cases, applies the profile
            // before the constructor returns.
            SetAllSync();
        }

        /// <summary>
        /// Stops every effect thread before blanking the per-style values. A thread still running
        /// could otherwise write a frame after the blanking.
        /// </summary>
        public void CloseHandle()
        {
            StopAllSyncThread();
            SyncStyleControl.Close();

            // Only the Style* values written by SetDevicePathLED are cleared. AllSyncChan,
            // LED_bAllSync and the INI profile are left as they are, so a later load brings back
            // the same groups.
            CRegistry.SetKeyValue("LED", "StyleNoAnimation", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleOff", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleRainbow", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleBreathing", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleFlashing", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleMarquee", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleColorShift", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleLapped", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleSequence", "", RegistryValueKind.String);
            CRegistry.SetKeyValue("LED", "StyleMusic", "", RegistryValueKind.String);
        }

        /// <summary>
        /// Waits one second before loading the profile, then reloads it from ML3.cfg.
        /// </summary>
        public void SetAllSync()
        {
            // The sleep blocks the calling thread, which is either the constructor's thread or the
            // WMI callback thread of the StartAllSync watcher.
            Thread.Sleep(1000);
            // LoadProfile stops every effect thread itself. It restarts them through ApplyProfile
            // unless the one-time SW_KEEP filter skips that step.
            LoadProfile("ML3.cfg");
        }

        /// <summary>
        /// Removes an unplugged device. It stops effects, takes Uindex out of all lists, then
        /// shifts the indexes above it, in that order. It also drops every AllSyncChan entry
        /// containing "device|Uindex", publishes the result and restarts effects. Empty fragments
        /// from trailing commas are skipped while rebuilding.
        /// </summary>
        public void RemoveUSB(int Uindex,string device)
        {
            // Threads are stopped before any list changes, because they index List_PartItem with
            // the stored values, and a value shifted under a running thread would point at another
            // device.
            StopAllSyncThread();
            // A one-element list lets the list overload of ChangeAllLists do the removal with a
            // style number of -1.
            List<int> temp_list = new List<int>();
            temp_list.Clear();
            temp_list.Add(Uindex);

            // Removes Uindex from whichever list held it. If it was found, ChangeAllLists also
            // sends the per-device off for the item currently at Uindex in List_PartItem, when its
            // chipset or MainDevice is one of the cases handled there.
            ChangeAllLists(temp_list ,-1);
            // Example of why the removal must come first: with list [3] and Uindex 2, removing
            // then shifting gives [2]. Shifting first turns the 3 into 2, and the removal would
            // then delete that unrelated device.
            ChangeAllLists(Uindex);

            // AllSyncChan is a comma-separated list whose entries each end with a comma, so Split
            // yields a trailing empty fragment. The loop skips that fragment.
            string Sync_Chan = CRegistry.GetKeyValue("LED", "AllSyncChan");
            string[] sArray = Sync_Chan.Split(',');
            Sync_Chan = "";
            for (int i = 0; i < sArray.Length; i++)
            {
                if (sArray[i] == "")
                    continue;

                // This is a substring search, so the "device|Uindex" pair may sit anywhere in the
                // entry, for example after a prefix such as "Style_Button_Mouse|". Every entry
                // containing it is dropped.
                if (sArray[i].IndexOf(device + "|" + Uindex.ToString()) > -1)
                    continue;

                // Kept entries are written back each with its own trailing comma, the same "…,"
                // form the PreSync handler removes by exact text.
                Sync_Chan += sArray[i] + ",";
            }
            CRegistry.SetKeyValue("LED", "AllSyncChan", Sync_Chan, RegistryValueKind.String);

            App.main_control.SetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_bAllSync", Sync_Chan, RegistryValueKind.String);

            // Restarting recomputes the sorted device order for Marquee, Lapped and Sequence from
            // the lists just shifted, since GetNewSortList runs once at the start of each of those
            // threads.
            StartAllSyncThread();
        }
        #region RegistryEvent

        /// <summary>
        /// StartAllSync is reset before reloading, so a later write of "1" raises a fresh change.
        /// </summary>
        internal void RegEvent_SDKWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // The event only reports that the value changed, so the handler reads it again.
            // Clearing it below is itself a change and raises another event, which reads an empty
            // value and does nothing.
            string sReg = "";
            sReg = CRegistry.GetKeyValue("LED", "StartAllSync");
            if (sReg == "1")
            {
                CRegistry.SetKeyValue("LED", "StartAllSync", "", RegistryValueKind.String);
                // The reload runs on the WMI callback thread, including SetAllSync's one-second
                // sleep, so that thread is held for at least that long.
                SetAllSync();
            }
        }

        /// <summary>
        /// Runs when LED_PreSync changes. The first item whose MainDevice contains the value leaves
        /// sync. It is removed from every list, the profile is saved, and its own effect flag is
        /// set. Its AllSyncChan entry is deleted, and LED_PreSync is cleared so the same request is
        /// not handled twice.
        /// </summary>
        internal void RegEvent_LED_PreSync_Watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // The request is read from MultiDeviceKey, the same key the watcher for LED_PreSync is
            // set up on in StartWatcher.
            string sReg = App.main_control.GetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_PreSync");
            if (sReg != "")
            {
                // This inner test also rejects null, which the outer != "" test lets through.
                if (string.IsNullOrEmpty(sReg) == false)
                {
                    // IndexOf matches when the request text is part of MainDevice, and FindIndex
                    // returns the first such item or -1 when none match, which the range test
                    // below then rejects.
                    int iAllSync_index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice.IndexOf(sReg) > -1);
                    if (iAllSync_index > -1 && iAllSync_index < CLEDParser.List_PartItem.Count)
                    {
                        // Only an item that belongs to some style list is handled. An item found
                        // in List_PartItem but in no list leaves LED_PreSync unchanged, because
                        // the clearing write is inside the matching branch.
                        foreach (List<int> temp_list in list_All)
                        {
                            bool item_temp_flag = false;
                            for (int i = 0; i < temp_list.Count; i++)
                            {
                                if (temp_list[i] == iAllSync_index)
                                {
                                    item_temp_flag = true;
                                    break;
                                }
                            }
                            if (item_temp_flag == true)
                            {
                                StopAllSyncThread();

                                List<int> item_temp = new List<int>();
                                item_temp.Add(iAllSync_index);
                                // Removes the item from its list through the style number -1. If
                                // it was there, this may also send the device its explicit off.
                                ChangeAllLists(item_temp, -1);

                                // The profile is saved right away, so a later LoadProfile no
                                // longer puts the item back into its style.
                                SaveProfile("ML3.cfg", false);

                                // This is the reverse of ApplyProfile, which sets LEDEffect to
                                // false for listed items. An item leaving sync gets true, and
                                // SaveData(true) stores that change.
                                CLEDParser.List_PartItem[iAllSync_index].LEDEffect = true;
                                CLEDParser.SaveData(true);

                                string Sync_Chan = CRegistry.GetKeyValue("LED", "AllSyncChan");
                                StringBuilder Selected_chan = new StringBuilder();
                                switch (CLEDParser.List_PartItem[iAllSync_index].ItemType)
                                {
                                    case "T06": Selected_chan.Append("Style_Button_KeyBoard|"); break;
                                    case "T07": Selected_chan.Append("Style_Button_Mouse|"); break;
                                    case "T08": Selected_chan.Append("Style_Button_Earphone|"); break;
                                    default: break;
                                }

                                // The entry removed must match exactly
                                // "prefix|MainDevice|index|1,". Prefixes exist only for types T06,
                                // T07 and T08; other types have none.
                                Selected_chan.Append(CLEDParser.List_PartItem[iAllSync_index].MainDevice + "|" + iAllSync_index.ToString() + "|1,");
                                // Example: for a T07 item with MainDevice "X" at index 5, the text
                                // removed is "Style_Button_Mouse|X|5|1,". Replace removes every
                                // occurrence of it, and leaves the string unchanged if none is
                                // found.
                                Sync_Chan = Sync_Chan.Replace(Selected_chan.ToString(), "");
                                CRegistry.SetKeyValue("LED", "AllSyncChan", Sync_Chan, RegistryValueKind.String);
                                App.main_control.SetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_bAllSync", Sync_Chan, RegistryValueKind.String);

                                // LED_PreSync is cleared only after the work is done. This write
                                // raises another event, which reads "" and stops at the first
                                // test.
                                App.main_control.SetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_PreSync", "", RegistryValueKind.String);
                                StartAllSyncThread();
                                // Stops after the first list containing the index, since an index
                                // belongs to only one list.
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the physical order for Marquee, Lapped and Sequence. device[i] is an index into
        /// List_PartItem and num[i] is the sub-unit passed to SetDeviceRGB; the two lists stay the
        /// same length. Groups are appended in a fixed order by type, so the output order does not
        /// follow the order of origin. An origin item that matches no group is left out. One that
        /// matches two groups appears twice.
        /// </summary>
        void GetNewSortList(List<int> origin, out List<int> device, out List<int> num)
        {
            // Both outputs are new lists on each call, so an empty origin gives two empty lists.
            // The calling style thread then loops on its list count with no devices to write.
            device = new List<int>();
            num = new List<int>();
            int index;
            int max;
            int i;
            foreach (int item in origin)
            {
                index = item;
                // Only the first origin entry with this MainDevice is expanded, because of the
                // break. It becomes one entry per unit, numbered 0 to DeviceCount-1. With a
                // DeviceCount of 3 it adds (index,0), (index,1) and (index,2).
                if (CLEDParser.List_PartItem[index].MainDevice == "VID_0DB0&PID_0537")
                {
                    // The device is initialised on demand when it reports no units. If it still
                    // reports 0 afterwards, no entries are added for it.
                    if (App.main_control.Device_Renesas_Fan.DeviceCount == 0)
                        App.main_control.Device_Renesas_Fan.Init(255);

                    // The count is read once, after the optional Init, so the number of units
                    // reported at this moment fixes how many (index, unit) pairs the sweep uses
                    // until the thread is restarted.
                    max = App.main_control.Device_Renesas_Fan.DeviceCount;
                    for (i = 0; i < max; i++)
                    {
                        device.Add(index);
                        num.Add(i);
                    }
                    break;
                }
            }
            //MB
            foreach (int item in origin)
            {
                index = item;
                // CheckSupportDevice turns MainDevice into a type code. Each later loop keeps one
                // code or code pattern, so an item's place in the output depends on its code, not
                // on where it sits in origin.
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T01")
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
            //DDR4
            foreach (int item in origin)
            {
                index = item;
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T09")
                {
                    // The same MainDevice was already expanded per unit in the first loop, so it
                    // is skipped here to avoid a second entry.
                    if (CLEDParser.List_PartItem[index].MainDevice == "VID_0DB0&PID_0537")
                        continue;

                    device.Add(index);
                    num.Add(0);
                }
            }
            //VGA
            foreach (int item in origin)
            {
                index = item;
                // "V0" is tested as a substring, so every code containing it joins this group.
                // Each such item gets one entry with unit 0.
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)).IndexOf("V0") > -1)
                {
                    device.Add(index);
                    num.Add(0);
                }
            }

            //SLI
            foreach (int item in origin)
            {
                index = item;
                // Unlike its neighbours, this loop reads the item's own ItemType instead of
                // CheckSupportDevice, so an item can qualify here as well as in a code-based
                // group.
                if ((CLEDParser.List_PartItem[index].ItemType).IndexOf("S0") > -1)
                {
                    device.Add(index);
                    num.Add(0);
                }
            }

            //MICHPONE
            foreach (int item in origin)
            {
                index = item;
                // Like the "V0" group, "M0" is a substring test on the code and gives one entry
                // with unit 0 per item.
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)).IndexOf("M0") > -1)
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
            //PANEL
            foreach (int item in origin)
            {
                index = item;
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T0C")
                {
                    // The ShowName test picks which controller supplies the unit count. A "T0C"
                    // item whose ShowName has neither substring contributes nothing.
                    if (CLEDParser.List_PartItem[index].ShowName.IndexOf("MPG") > -1)
                    {
                        // The loop bound is read from the controller on each pass, and no Init is
                        // tried here, so a controller reporting 0 units adds nothing for this
                        // item.
                        for (i = 0; i < App.main_control.Device_MSI_MLC.DeviceCount; i++)
                        {
                            device.Add(index);
                            num.Add(i);
                        }
                    }
                    else if (CLEDParser.List_PartItem[index].ShowName.IndexOf("MAG") > -1)
                    {
                        for (i = 0; i < App.main_control.Device_MAG.DeviceCount; i++)
                        {
                            device.Add(index);
                            num.Add(i);
                        }
                    }
                }
            }

            //KEYBOARD
            foreach (int item in origin)
            {
                index = item;
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T06")
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
            //MOUSE
            foreach (int item in origin)
            {
                index = item;
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T07")
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
            //EARPHONE
            foreach (int item in origin)
            {
                index = item;
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T08")
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
            // Group for code T03, placed after the earphone group and before the T0A group in the
            // sweep order.
            foreach (int item in origin)
            {
                index = item;
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T03")
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
            //RGB
            foreach (int item in origin)
            {
                index = item;
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T0A")
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
            //MYSTIC_LIGHT_DDR4
            foreach (int item in origin)
            {
                index = item;
                // Last group, so T0B items always come at the end of the sweep order, after every
                // other matched item.
                if ((CLEDParser.CheckSupportDevice(CLEDParser.List_PartItem[index].MainDevice)) == "T0B")
                {
                    device.Add(index);
                    num.Add(0);
                }
            }
        }

        /// <summary>
        /// Moves every index in indexs into the list for style_index and out of every other list.
        /// The target list is cleared first, so indexs becomes its whole membership rather than
        /// being added to it. Passing -1 matches no style and only removes the indexs from all
        /// lists.
        /// </summary>
        public void ChangeAllLists(List<int> indexs, int style_index)
        {
            // Set only when some index is found and removed from a list other than the target. It
            // stays false when the indexes were only added to the target or were in no list.
            bool item_temp_flag = false;
            int i;

            // style_index is compared with the AllSyncStyle ordinal, so the caller's numbering
            // must match the enum order.
            if (style_index == Convert.ToInt32(AllSyncStyle.Breathing))
            {
                // Clearing first drops members that are not in indexs. Those dropped members get
                // no explicit off, because the off step at the end only walks indexs.
                list_Breathing.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Breathing.Add(indexs[i]);
            }
            else
            {
                // For every style other than the target, each index is removed if present. The
                // same clear-or-remove pattern repeats below for every style in turn.
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Breathing.Count; i++)
                    {
                        if (item_temp == list_Breathing[i])
                        {
                            // Only the first occurrence is removed per index. The break relies on
                            // each index appearing at most once per list.
                            list_Breathing.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            // Flashing follows the same pattern. If an index was in Breathing and the target is
            // Flashing, the Breathing block removes it and sets the flag, and this block adds it
            // here.
            if (style_index == Convert.ToInt32(AllSyncStyle.Flashing))
            {
                list_Flashing.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Flashing.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Flashing.Count; i++)
                    {
                        if (item_temp == list_Flashing[i])
                        {
                            list_Flashing.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            if (style_index == Convert.ToInt32(AllSyncStyle.Marquee))
            {
                list_Marquee.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Marquee.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Marquee.Count; i++)
                    {

                        if (item_temp == list_Marquee[i])
                        {
                            list_Marquee.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }
            if (style_index == Convert.ToInt32(AllSyncStyle.ColorShift))
            {
                list_ColorShift.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_ColorShift.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_ColorShift.Count; i++)
                    {

                        if (item_temp == list_ColorShift[i])
                        {
                            list_ColorShift.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            if (style_index == Convert.ToInt32(AllSyncStyle.Lapped))
            {
                list_Lapped.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Lapped.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Lapped.Count; i++)
                    {

                        if (item_temp == list_Lapped[i])
                        {
                            list_Lapped.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            if (style_index == Convert.ToInt32(AllSyncStyle.Sequence))
            {
                list_Sequence.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Sequence.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Sequence.Count; i++)
                    {

                        if (item_temp == list_Sequence[i])
                        {
                            list_Sequence.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            // Moving an item into Off only changes list membership here. The black frame itself is
            // written later by the Off thread, after StartAllSyncThread.
            if (style_index == Convert.ToInt32(AllSyncStyle.Off))
            {
                list_Off.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Off.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Off.Count; i++)
                    {
                        if (item_temp == list_Off[i])
                        {
                            list_Off.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            if (style_index == Convert.ToInt32(AllSyncStyle.NoAnimation))
            {
                list_NoAnimation.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_NoAnimation.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_NoAnimation.Count; i++)
                    {
                        if (item_temp == list_NoAnimation[i])
                        {
                            list_NoAnimation.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            // Rainbow is included like the others, although list_Rainbow is public and may also be
            // changed from outside this method.
            if (style_index == Convert.ToInt32(AllSyncStyle.Rainbow))
            {
                list_Rainbow.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Rainbow.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Rainbow.Count; i++)
                    {
                        if (item_temp == list_Rainbow[i])
                        {
                            list_Rainbow.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }
            if (style_index == Convert.ToInt32(AllSyncStyle.Music))
            {
                list_Music.Clear();
                for (i = 0; i < indexs.Count; i++)
                    list_Music.Add(indexs[i]);
            }
            else
            {
                foreach (int item_temp in indexs)
                {
                    for (i = 0; i < list_Music.Count; i++)
                    {
                        if (item_temp == list_Music[i])
                        {
                            list_Music.RemoveAt(i);
                            item_temp_flag = true;
                            break;
                        }
                    }
                }
            }

            // item_temp_flag is set only when an index was removed from some list. In that case
            // certain chipsets and devices are sent an explicit off, so they do not keep showing
            // the last frame of the effect they left.
            if (item_temp_flag == true)
            {
                // Only the indexes passed in are switched off, and only those whose chipset or
                // MainDevice is in the cases below. Other devices keep their last colour until an
                // effect thread writes to them.
                foreach (int item_temp in indexs)
                {
                    try
                    {
                        // Indexes past the end of List_PartItem are skipped. Any exception from a
                        // device call is swallowed, so one failing device does not stop the rest.
                        if (item_temp < CLEDParser.List_PartItem.Count)
                        {
                            // Only the first Chipest entry is checked. The call takes no device
                            // index, so it is sent once for each matching index in indexs.
                            switch (CLEDParser.List_PartItem[item_temp].Chipest[0])
                            {
                                case EnumChipest.GIGAIO2_NPCT615_Fan:
                                case EnumChipest.GIGAIO2_NPCT616_Fan:
                                case EnumChipest.GIGAIO2_NPCT617_Fan:
                                case EnumChipest.GIGAIO2_NPCT618_Fan:
                                case EnumChipest.GIGAIO2_NPCT619_Fan:
                                    App.main_control.mb_control.RenesasLEDControlV3(0, 0, 0, 0, 0, 0, 0x9F, 0x00, 0, 0, 0, 0, 0, 0, 0, 0);
                                    break;
                                default:
                                    break;
                            }
                            // A second switch by MainDevice, independent of the chipset switch, so
                            // one item can trigger calls in both.
                            switch (CLEDParser.List_PartItem[item_temp].MainDevice)
                            {
                                case "VID_1B1C&PID_1B2D":
                                    App.main_control.Keyboard_K95.Set_Color_Off();
                                    break;
                                case "VID_1B1C&PID_0A34":
                                    App.main_control.Headset_ST100_RGB.Set_Color_Off();
                                    break;
                                default: break;
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Called after List_PartItem loses the entry at index. Every stored index above it moves
        /// down by one to keep pointing at the same device. For example, with index 3 removed, a
        /// list [1, 4, 7] becomes [1, 3, 6]. Entries equal to index must already be gone, and
        /// RemoveUSB removes them first.
        /// </summary>
        void ChangeAllLists(int index)
        {
            int i = 0;
            for (i = 0; i < list_Breathing.Count; i++)
            {
                if (index < list_Breathing[i])
                    list_Breathing[i] = list_Breathing[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_Flashing.Count; i++)
            {
                if (index < list_Flashing[i])
                    list_Flashing[i] = list_Flashing[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_Marquee.Count; i++)
            {
                if (index < list_Marquee[i])
                    list_Marquee[i] = list_Marquee[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_ColorShift.Count; i++)
            {
                if (index < list_ColorShift[i])
                    list_ColorShift[i] = list_ColorShift[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_Lapped.Count; i++)
            {
                if (index < list_Lapped[i])
                    list_Lapped[i] = list_Lapped[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_Sequence.Count; i++)
            {
                if (index < list_Sequence[i])
                    list_Sequence[i] = list_Sequence[i] - 1;
            }
            i = 0;
            // Off and NoAnimation are shifted too, so all ten lists keep pointing at the same
            // devices after List_PartItem shrinks.
            for (i = 0; i < list_Off.Count; i++)
            {
                if (index < list_Off[i])
                    list_Off[i] = list_Off[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_NoAnimation.Count; i++)
            {
                if (index < list_NoAnimation[i])
                    list_NoAnimation[i] = list_NoAnimation[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_Rainbow.Count; i++)
            {
                if (index < list_Rainbow[i])
                    list_Rainbow[i] = list_Rainbow[i] - 1;
            }
            i = 0;
            for (i = 0; i < list_Music.Count; i++)
            {
                if (index < list_Music[i])
                    list_Music[i] = list_Music[i] - 1;
            }
        }

        #region Thread function

        /// <summary>
        /// Aborts each effect thread that was ever created; a thread that already finished is
        /// included. SyncStyleControl is closed first, so no new device writes begin during the
        /// aborts.
        /// </summary>
        public void StopAllSyncThread()
        {
            SyncStyleControl.Close();
            // Each stored thread is aborted whether or not it is still running. A thread stopped
            // mid-frame may have published a registry value for a frame it never sent to the
            // device.
            if (Thread_TimerSync != null)
                Thread_TimerSync.Abort();
            if (Thread_TimerSyncNoAnimation != null)
                Thread_TimerSyncNoAnimation.Abort();
            if (Thread_TimerSyncOff != null)
                Thread_TimerSyncOff.Abort();
            if (Thread_TimerSyncRainbow != null)
                Thread_TimerSyncRainbow.Abort();
            if (Thread_TimerSyncBreathing != null)
                Thread_TimerSyncBreathing.Abort();
            if (Thread_TimerSyncFlashing != null)
                Thread_TimerSyncFlashing.Abort();
            if (Thread_TimerSyncMarquee != null)
                Thread_TimerSyncMarquee.Abort();
            if (Thread_TimerSyncColorShift != null)
                Thread_TimerSyncColorShift.Abort();
            if (Thread_TimerSyncLapped != null)
                Thread_TimerSyncLapped.Abort();
            if (Thread_TimerSyncSequence != null)
                Thread_TimerSyncSequence.Abort();
            if (Thread_TimerSyncMusic != null)
                Thread_TimerSyncMusic.Abort();
            // The fields keep the aborted Thread objects. StartAllSyncThread replaces them with
            // new ones.
            if (Thread_TimerSyncMusicVolume != null)
                Thread_TimerSyncMusicVolume.Abort();
        }

        /// <summary>
        /// Starts a fresh thread for every style, even when its list is empty. Off, NoAnimation and
        /// Rainbow apply once and finish. Looping styles return at once on an empty list. Call
        /// StopAllSyncThread before this, or older threads keep running alongside the new ones.
        /// </summary>
        public void StartAllSyncThread()
        {
            // The ThreadStart delegates are created on first use and then reused. The Thread
            // objects are new each time, because a Thread that has finished or been aborted cannot
            // be started again.
            if (ThreadStart_TimerSyncNoAnimation == null)
                ThreadStart_TimerSyncNoAnimation = new ThreadStart(this.IlluminationMonitor_StyleNoAnimation);
            Thread_TimerSyncNoAnimation = new Thread(ThreadStart_TimerSyncNoAnimation);
            // IsBackground is never set, so these are foreground threads. A looping style keeps
            // the process alive until it is aborted or its list becomes empty.
            Thread_TimerSyncNoAnimation.Start();

            if (ThreadStart_TimerSyncOff == null)
                ThreadStart_TimerSyncOff = new ThreadStart(this.IlluminationMonitor_StyleOff);
            Thread_TimerSyncOff = new Thread(ThreadStart_TimerSyncOff);
            Thread_TimerSyncOff.Start();

            if (ThreadStart_TimerSyncRainbow == null)
                ThreadStart_TimerSyncRainbow = new ThreadStart(this.IlluminationMonitor_StyleRainbow);
            Thread_TimerSyncRainbow = new Thread(ThreadStart_TimerSyncRainbow);
            Thread_TimerSyncRainbow.Start();

            if (ThreadStart_TimerSyncBreathing == null)
                ThreadStart_TimerSyncBreathing = new ThreadStart(this.IlluminationMonitor_StyleBreathing);
            Thread_TimerSyncBreathing = new Thread(ThreadStart_TimerSyncBreathing);
            Thread_TimerSyncBreathing.Start();

            if (ThreadStart_TimerSyncFlashing == null)
                ThreadStart_TimerSyncFlashing = new ThreadStart(this.IlluminationMonitor_StyleFlashing);
            Thread_TimerSyncFlashing = new Thread(ThreadStart_TimerSyncFlashing);
            Thread_TimerSyncFlashing.Start();

            if (ThreadStart_TimerSyncMarquee == null)
                ThreadStart_TimerSyncMarquee = new ThreadStart(this.IlluminationMonitor_StyleMarquee);
            Thread_TimerSyncMarquee = new Thread(ThreadStart_TimerSyncMarquee);
            Thread_TimerSyncMarquee.Start();

            if (ThreadStart_TimerSyncColorShift == null)
                ThreadStart_TimerSyncColorShift = new ThreadStart(this.IlluminationMonitor_StyleColorShift);
            Thread_TimerSyncColorShift = new Thread(ThreadStart_TimerSyncColorShift);
            Thread_TimerSyncColorShift.Start();

            if (ThreadStart_TimerSyncLapped == null)
                ThreadStart_TimerSyncLapped = new ThreadStart(this.IlluminationMonitor_StyleLapped);
            Thread_TimerSyncLapped = new Thread(ThreadStart_TimerSyncLapped);
            Thread_TimerSyncLapped.Start();

            if (ThreadStart_TimerSyncSequence == null)
                ThreadStart_TimerSyncSequence = new ThreadStart(this.IlluminationMonitor_StyleSequence);
            Thread_TimerSyncSequence = new Thread(ThreadStart_TimerSyncSequence);
            Thread_TimerSyncSequence.Start();

            if (ThreadStart_TimerSyncMusic == null)
                ThreadStart_TimerSyncMusic = new ThreadStart(this.IlluminationMonitor_StyleMusic);
            Thread_TimerSyncMusic = new Thread(ThreadStart_TimerSyncMusic);
            Thread_TimerSyncMusic.Start();

            // The volume thread is started even when list_Music is empty, and it loops until
            // aborted or until an exception ends it, since it never checks the list.
            if (ThreadStart_TimerSyncMusicVolume == null)
                ThreadStart_TimerSyncMusicVolume = new ThreadStart(this.TimerObtainMusicVolumn);
            Thread_TimerSyncMusicVolume = new Thread(ThreadStart_TimerSyncMusicVolume);
            Thread_TimerSyncMusicVolume.Start();
        }
        #endregion

        #region Profile

        /// <summary>
        /// Writes every style list and its colour to the INI file. Items are saved by identity
        /// string, because List_PartItem indexes shift when devices come and go. Rainbow,
        /// ColorShift, Lapped and Sequence store no colour; their colours come from RainbowColor or
        /// are computed.
        /// </summary>
        public void SaveProfile(string filename,bool bProfile = true)
        {
            Class_INI cfg = new Class_INI(filename);

            string temp = "";
            string temp_all = "";

            //Off
            for (int i = 0; i < list_Off.Count; i++)
            {
                // Items whose ItemType contains "V" are saved as MainDevice|ExtendParameter1[1],
                // so two items sharing a MainDevice stay distinct. This assumes ExtendParameter1
                // is a List<int> with at least two entries.
                if (CLEDParser.List_PartItem[list_Off[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Off[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Off[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Off[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Off[i]].MainDevice + ",";
            }
            // Drops the trailing comma. An empty list is written as an empty string.
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            // list_Off gets no colour keys, because the Off thread always writes 0,0,0.
            cfg.IniWriteValue("list_Off", "ListString", temp_all);
            //NoAnimation
            temp_all = "";
            for (int i = 0; i < list_NoAnimation.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_NoAnimation[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_NoAnimation[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_NoAnimation[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_NoAnimation[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_NoAnimation[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            // Example: a plain item "A", the S01 item and a "V" item "B" whose ExtendParameter1[1]
            // is 2, in that order, are saved as "A,SLI,B|2".
            cfg.IniWriteValue("list_NoAnimation", "ListString", temp_all);
            // Colours are written as decimal byte text, which LoadProfile reads back with
            // Convert.ToByte.
            cfg.IniWriteValue("list_NoAnimation", "ColorR", NoAnimation_R.ToString());
            cfg.IniWriteValue("list_NoAnimation", "ColorG", NoAnimation_G.ToString());
            cfg.IniWriteValue("list_NoAnimation", "ColorB", NoAnimation_B.ToString());
            //BT
            temp_all = "";
            for (int i = 0; i < list_Breathing.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Breathing[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Breathing[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Breathing[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Breathing[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Breathing[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            cfg.IniWriteValue("list_Breathing", "ListString", temp_all);
            cfg.IniWriteValue("list_Breathing", "ColorR", Breathing_R.ToString());
            cfg.IniWriteValue("list_Breathing", "ColorG", Breathing_G.ToString());
            cfg.IniWriteValue("list_Breathing", "ColorB", Breathing_B.ToString());
            //FH
            temp_all = "";
            for (int i = 0; i < list_Flashing.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Flashing[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Flashing[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Flashing[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Flashing[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Flashing[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            cfg.IniWriteValue("list_Flashing", "ListString", temp_all);
            cfg.IniWriteValue("list_Flashing", "ColorR", Flashing_R.ToString());
            cfg.IniWriteValue("list_Flashing", "ColorG", Flashing_G.ToString());
            cfg.IniWriteValue("list_Flashing", "ColorB", Flashing_B.ToString());
            //MQ
            temp_all = "";
            for (int i = 0; i < list_Marquee.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Marquee[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Marquee[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Marquee[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Marquee[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Marquee[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            cfg.IniWriteValue("list_Marquee", "ListString", temp_all);
            cfg.IniWriteValue("list_Marquee", "ColorR", Marquee_R.ToString());
            cfg.IniWriteValue("list_Marquee", "ColorG", Marquee_G.ToString());
            cfg.IniWriteValue("list_Marquee", "ColorB", Marquee_B.ToString());

            //RB
            temp_all = "";
            for (int i = 0; i < list_Rainbow.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Rainbow[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Rainbow[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Rainbow[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Rainbow[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Rainbow[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            // Rainbow stores only its member list. The colours it shows come from the
            // SyncStyleControl rainbow routines started by its thread.
            cfg.IniWriteValue("list_Rainbow", "ListString", temp_all);
            //CS
            temp_all = "";
            for (int i = 0; i < list_ColorShift.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_ColorShift[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_ColorShift[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_ColorShift[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_ColorShift[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_ColorShift[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            cfg.IniWriteValue("list_ColorShift", "ListString", temp_all);
            //LA
            temp_all = "";
            for (int i = 0; i < list_Lapped.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Lapped[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Lapped[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Lapped[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Lapped[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Lapped[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            cfg.IniWriteValue("list_Lapped", "ListString", temp_all);
            //SQ
            temp_all = "";
            for (int i = 0; i < list_Sequence.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Sequence[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Sequence[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Sequence[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Sequence[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Sequence[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            cfg.IniWriteValue("list_Sequence", "ListString", temp_all);
            //MC
            temp_all = "";
            for (int i = 0; i < list_Music.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Music[i]].ItemType.IndexOf("V") > -1)
                    temp_all += CLEDParser.List_PartItem[list_Music[i]].MainDevice + "|" + ((List<int>)CLEDParser.List_PartItem[list_Music[i]].ExtendParameter1)[1].ToString() + ",";
                else if (CLEDParser.List_PartItem[list_Music[i]].ItemType.IndexOf("S01") > -1)
                    temp_all += "SLI,";
                else
                    temp_all += CLEDParser.List_PartItem[list_Music[i]].MainDevice + ",";
            }
            if (temp_all != "")
                temp_all = temp_all.Substring(0, temp_all.Length - 1);
            // Music keeps its own colour, because the audio level only scales that colour frame by
            // frame.
            cfg.IniWriteValue("list_Music", "ListString", temp_all);
            cfg.IniWriteValue("list_Music", "ColorR", Music_R.ToString());
            cfg.IniWriteValue("list_Music", "ColorG", Music_G.ToString());
            cfg.IniWriteValue("list_Music", "ColorB", Music_B.ToString());
        }

        /// <summary>
        /// Replaces all style lists and colours from the INI file. All effect threads are stopped
        /// first, so no thread iterates a list while it is cleared. Each entry is resolved to a
        /// current List_PartItem index. Entries with no match are dropped silently.
        /// </summary>
        public void LoadProfile(string filename)
        {
            Class_INI cfg = new Class_INI(filename);
            // strAll collects each non-empty ListString in the order read here: Off, NoAnimation,
            // Breathing, Flashing, Marquee, Rainbow, ColorShift, Lapped, Sequence, Music.
            StringBuilder strAll = new StringBuilder();

            StopAllSyncThread();

            string[] items;
            string[] item_temp;
            string temp = "";

            //Off
            if (cfg.IniReadValue("list_Off", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Off", "ListString", "");
                strAll.Append(temp);
            }
            // Each list is cleared even when its key is empty or missing, so a style absent from
            // the file ends up with no members, not with its previous ones.
            list_Off.Clear();

            // Entry forms are "MainDevice|n" for items told apart by ExtendParameter1[1], "SLI"
            // for the "S01" item, or a bare MainDevice. FindIndex returns the first match, so
            // duplicate MainDevices resolve to the same index.
            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        // item_temp[1] is compared as text with ExtendParameter1[1].ToString(), so
                        // "2" matches the value 2 but "02" does not.
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);

                    // No duplicate check is made. A file that repeats an entry, or two entries
                    // that resolve to the same item, adds the same index twice, and the same index
                    // can also land in two different style lists.
                    if (index > -1)
                        list_Off.Add(index);
                }
            }

            //NoAnimation
            temp = "";
            if (cfg.IniReadValue("list_NoAnimation", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_NoAnimation", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_NoAnimation.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_NoAnimation.Add(index);
                }
            }
            // Each colour channel is read only when present, otherwise the previous value stays.
            // The fallback passed as the default is never used. Convert.ToByte throws on a value
            // outside 0 to 255 or on a non-number.
            if (cfg.IniReadValue("list_NoAnimation", "ColorR", "") != "")
                NoAnimation_R = Convert.ToByte(cfg.IniReadValue("list_NoAnimation", "ColorR", "255"));
            if (cfg.IniReadValue("list_NoAnimation", "ColorG", "") != "")
                NoAnimation_G = Convert.ToByte(cfg.IniReadValue("list_NoAnimation", "ColorG", "0"));
            if (cfg.IniReadValue("list_NoAnimation", "ColorB", "") != "")
                NoAnimation_B = Convert.ToByte(cfg.IniReadValue("list_NoAnimation", "ColorB", "0"));

            //BT
            temp = "";
            if (cfg.IniReadValue("list_Breathing", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Breathing", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_Breathing.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_Breathing.Add(index);
                }
            }
            if (cfg.IniReadValue("list_Breathing", "ColorR", "") != "")
                Breathing_R = Convert.ToByte(cfg.IniReadValue("list_Breathing", "ColorR", "255"));
            if (cfg.IniReadValue("list_Breathing", "ColorG", "") != "")
                Breathing_G = Convert.ToByte(cfg.IniReadValue("list_Breathing", "ColorG", "0"));
            if (cfg.IniReadValue("list_Breathing", "ColorB", "") != "")
                Breathing_B = Convert.ToByte(cfg.IniReadValue("list_Breathing", "ColorB", "0"));
            //FH
            temp = "";
            if (cfg.IniReadValue("list_Flashing", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Flashing", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_Flashing.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_Flashing.Add(index);
                }
            }
            if (cfg.IniReadValue("list_Flashing", "ColorR", "") != "")
                Flashing_R = Convert.ToByte(cfg.IniReadValue("list_Flashing", "ColorR", "255"));
            if (cfg.IniReadValue("list_Flashing", "ColorG", "") != "")
                Flashing_G = Convert.ToByte(cfg.IniReadValue("list_Flashing", "ColorG", "0"));
            if (cfg.IniReadValue("list_Flashing", "ColorB", "") != "")
                Flashing_B = Convert.ToByte(cfg.IniReadValue("list_Flashing", "ColorB", "0"));
            //MQ
            temp = "";
            if (cfg.IniReadValue("list_Marquee", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Marquee", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_Marquee.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_Marquee.Add(index);
                }
            }
            if (cfg.IniReadValue("list_Marquee", "ColorR", "") != "")
                Marquee_R = Convert.ToByte(cfg.IniReadValue("list_Marquee", "ColorR", "255"));
            if (cfg.IniReadValue("list_Marquee", "ColorG", "") != "")
                Marquee_G = Convert.ToByte(cfg.IniReadValue("list_Marquee", "ColorG", "0"));
            if (cfg.IniReadValue("list_Marquee", "ColorB", "") != "")
                Marquee_B = Convert.ToByte(cfg.IniReadValue("list_Marquee", "ColorB", "0"));

            //RB
            temp = "";
            // Rainbow, like ColorShift, Lapped and Sequence below, reads no colour keys.
            if (cfg.IniReadValue("list_Rainbow", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Rainbow", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_Rainbow.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_Rainbow.Add(index);
                }
            }
            //CS
            temp = "";
            if (cfg.IniReadValue("list_ColorShift", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_ColorShift", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_ColorShift.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_ColorShift.Add(index);
                }
            }
            //LA
            temp = "";
            if (cfg.IniReadValue("list_Lapped", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Lapped", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_Lapped.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_Lapped.Add(index);
                }
            }
            //SQ
            temp = "";
            if (cfg.IniReadValue("list_Sequence", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Sequence", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_Sequence.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_Sequence.Add(index);
                }
            }
            //MC
            temp = "";
            if (cfg.IniReadValue("list_Music", "ListString", "") != "")
            {
                temp = cfg.IniReadValue("list_Music", "ListString", "");
                if (strAll.Length > 0)
                    strAll.Append(",");
                strAll.Append(temp);
            }
            list_Music.Clear();

            if (temp != "")
            {
                items = temp.Split(',');
                int index;
                for (int i = 0; i < items.Length; i++)
                {
                    index = -1;
                    if (items[i].IndexOf("|") > -1)
                    {
                        item_temp = items[i].Split('|');
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && ((List<int>)(x.ExtendParameter1))[1].ToString() == item_temp[1]);
                    }
                    else if (items[i] == "SLI")
                        index = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else
                        index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == items[i]);
                    if (index > -1)
                        list_Music.Add(index);
                }
            }

            if (cfg.IniReadValue("list_Music", "ColorR", "") != "")
                Music_R = Convert.ToByte(cfg.IniReadValue("list_Music", "ColorR", "255"));
            if (cfg.IniReadValue("list_Music", "ColorG", "") != "")
                Music_G = Convert.ToByte(cfg.IniReadValue("list_Music", "ColorG", "0"));
            if (cfg.IniReadValue("list_Music", "ColorB", "") != "")
                Music_B = Convert.ToByte(cfg.IniReadValue("list_Music", "ColorB", "0"));

            // strAll joins the raw ListString values of every style with commas. The registry
            // receives the saved device strings, not the resolved indexes.
            App.main_control.SetExternalKeyValue(App.main_control.MultiDeviceKey, "LED_bAllSync", strAll, RegistryValueKind.String);

            // SW_KEEP is read from the LED key on every load, and only the exact text "0" takes
            // part in the one-time filter.
            string sReg = CRegistry.GetKeyValue("LED", "SW_KEEP");
            // The first load that sees SW_KEEP equal to "0" only sets the filter and skips
            // ApplyProfile, so no effect threads are started on that pass. Every later load
            // applies the profile.
            if (OpSWeepFilter == false && sReg.Equals("0"))
            {
                OpSWeepFilter = true;
            }
            else
                ApplyProfile();
        }
        /// <summary>
        /// Clears the per-device effect flag on every member of every style list, then restarts the
        /// effect threads. list_All is walked in constructor order, so y is 0 only for list_Off.
        /// SetMBFuncLED therefore gets false for the Off list and true for every later list.
        /// </summary>
        void ApplyProfile()
        {
            int y = 0;

            foreach (List<int> temp_list in list_All)
            {
                // StopForNew is called for every list, including empty ones, before that list's
                // members have their flags cleared.
                SyncStyleControl.StopForNew(temp_list);
                for (int i = 0; i < temp_list.Count; i++)
                {
                    // One entry of an "M0" type in any list switches off the effect flag on every
                    // "M0" item in List_PartItem, not just the listed one.
                    if (CLEDParser.List_PartItem[temp_list[i]].ItemType.IndexOf("M0") > -1)
                    {
                        foreach (PartItem item in CLEDParser.List_PartItem)
                        {
                            if (item.ItemType.IndexOf("M0") > -1)
                            {
                                item.LEDEffect = false;
                                // Only the first Chipest entry is tested. SetMBFuncLED runs once
                                // for each matching item, for every M0 entry in every list, so two
                                // M0 entries in one list lead to repeated calls, each with its own
                                // 100 ms wait.
                                if (item.Chipest[0] == EnumChipest.GIGAIO_Fan || item.Chipest[0] == EnumChipest.GIGAIO2_NPCT611_Fan)
                                {
                                    // Array_DeviceEffectCounts[0] is set to -1 and the thread
                                    // waits 100 ms before SetMBFuncLED is called. Keep this order
                                    // if the step is rearranged.
                                    App.main_control.Array_DeviceEffectCounts[0] = -1;
                                    Thread.Sleep(100);
                                    SyncStyleControl.SetMBFuncLED(y == 0 ? false : true);
                                }
                            }
                        }
                    }
                    else if (CLEDParser.List_PartItem[temp_list[i]].ItemType.IndexOf("V0") > -1)
                    {
                        CLEDParser.List_PartItem[temp_list[i]].LEDEffect = false;
                        // When DeviceName has more than one entry, the items after this one in
                        // List_PartItem are cleared too, with j running from 1 to
                        // DeviceName.Count. With a Count of 2 that clears index+1 and index+2.
                        if (CLEDParser.List_PartItem[temp_list[i]].DeviceName.Count > 1)
                        {
                            for (int j = 1; j <= CLEDParser.List_PartItem[temp_list[i]].DeviceName.Count; j++)
                                CLEDParser.List_PartItem[temp_list[i] + j].LEDEffect = false;
                        }
                    }
                    else
                        CLEDParser.List_PartItem[temp_list[i]].LEDEffect = false;
                }
                y++;
            }
            // Threads are started only after every list's flags are cleared.
            StartAllSyncThread();
        }

        /// <summary>
        /// Thread body started by StartAllSyncThread. It makes a single pass over list_NoAnimation,
        /// so a device added after the pass gets no colour until the threads are restarted.
        /// </summary>
        public void IlluminationMonitor_StyleNoAnimation()
        {
            // NoAnimation waits 1.2 s before applying its colour once to each listed device.
            Thread.Sleep(1200);
            foreach (int item in list_NoAnimation)
            {
                SetDevicePathLED(item, NoAnimation_R, NoAnimation_G, NoAnimation_B, "StyleNoAnimation");
                Thread.Sleep(2);
                // In the sorted styles the fifth argument carries the unit number from
                // GetNewSortList, and in Breathing the sixth carries the ramp step. Here -1 is
                // passed for both.
                SyncStyleControl.SetDeviceRGB(item, NoAnimation_R, NoAnimation_G, NoAnimation_B, -1, -1);
            }
        }

        /// <summary>
        /// One pass that writes 0,0,0 to the registry and the device for each member of list_Off.
        /// Unlike NoAnimation, there is no start delay and no loop.
        /// </summary>
        public void IlluminationMonitor_StyleOff()
        {
            foreach (int item in list_Off)
            {
                SetDevicePathLED(item, 0, 0, 0, "StyleOff");
                Thread.Sleep(2);
                SyncStyleControl.SetDeviceRGB(item, 0, 0, 0, -1, -1);
            }
        }

        /// <summary>
        /// Marks each device for rainbow, then starts the group rainbow routines once for all of
        /// them.
        /// </summary>
        public void IlluminationMonitor_StyleRainbow()
        {
            foreach (int item in list_Rainbow)
            {
                // Rainbow devices are published as 0,0,0, because their colours are produced by
                // SyncStyleControl rather than by this thread.
                SetDevicePathLED(item, 0, 0, 0, "StyleRainbow");
                Thread.Sleep(2);
                SyncStyleControl.SetDeviceRainbow(item);
            }
            // The four group routines start after every device is marked, even when list_Rainbow
            // is empty.
            SyncStyleControl.StartENE2_Rainbow();
            SyncStyleControl.StartENE3_Rainbow();
            SyncStyleControl.StartDRAM_Rainbow();
            SyncStyleControl.StartNV2SLI_Rainbow();
        }

        /// <summary>
        /// Ramps the Breathing colour up and down in steps of 0.1 until list_Breathing is emptied.
        /// The step pause is 30 ms when no listed device is in the case set below, and 5 ms
        /// otherwise.
        /// </summary>
        public void IlluminationMonitor_StyleBreathing()
        {
            int iSpeed = 5;
            bool bFlag = true;
            foreach (int item in list_Breathing)
            {
                // A matching case breaks out of the switch and reaches bFlag = false. Any other
                // MainDevice hits continue and leaves the flag as it was.
                switch(CLEDParser.List_PartItem[item].MainDevice)
                {
                    case "VID_0D22&PID_0B70":
                    case "VID_0D22&PID_0B80":
                    case "VID_0D22&PID_0D60":
                    case "VID_0D22&PID_0D7A":
                    case "VID_0D22&PID_0D7B":
                    case "VID_0D22&PID_0D7C":
                    case "VID_0D22&PID_0D70":
                        break;
                    default:
                        continue;
                }
                bFlag = false;
            }
            if (bFlag)
                iSpeed = 30;
            // Count is checked once per cycle. One cycle is 11 steps up and 11 down, so with
            // iSpeed 30 it lasts about 22 × 30 = 660 ms plus 2 ms per device per step.
            while (list_Breathing.Count > 0)
            {
                // Ten additions of 0.1 give 0.9999…, so the peak is just under full. A channel of
                // 255 peaks at (byte)254.99, which is 254. The last down step is about 1e-16,
                // which truncates to 0. The value (int)(i*10) runs 0 to 9 going up.
                for (double i = 0; i <= 1; i += 0.1)
                {
                    for (int k = 0; k < list_Breathing.Count; k++)
                    {
                        SetDevicePathLED(list_Breathing[k], (byte)(Breathing_R * i), (byte)(Breathing_G * i), (byte)(Breathing_B * i), "StyleBreathing");
                        // A 2 ms gap separates the registry write from the device write for every
                        // device in each effect.
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_Breathing[k], (byte)(Breathing_R * i), (byte)(Breathing_G * i), (byte)(Breathing_B * i), -1, (int)(i * 10));
                    }
                    Thread.Sleep(iSpeed);
                }
                // The fall starts at exactly 1.0, so the colour is sent at full value here.
                // (int)(i * 10) then runs 10 down to 0, and the value 10 appears only at the top
                // of the fall.
                for (double i = 1; i >= 0; i -= 0.1)
                {
                    for (int k = 0; k < list_Breathing.Count; k++)
                    {
                        SetDevicePathLED(list_Breathing[k], (byte)(Breathing_R * i), (byte)(Breathing_G * i), (byte)(Breathing_B * i), "StyleBreathing");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_Breathing[k], (byte)(Breathing_R * i), (byte)(Breathing_G * i), (byte)(Breathing_B * i), -1, (int)(i * 10));
                    }
                    Thread.Sleep(iSpeed);
                }
            }
        }

        /// <summary>
        /// The on phase lasts 300 ms and the off phase 700 ms. When no listed device is in the case
        /// set, 300 ms more is added to each, giving 600 ms and 1000 ms.
        /// </summary>
        public void IlluminationMonitor_StyleFlashing()
        {
            int iSpeed = 0;
            bool bFlag = true;
            foreach (int item in list_Flashing)
            {
                switch (CLEDParser.List_PartItem[item].MainDevice)
                {
                    case "VID_0D22&PID_0B70":
                    case "VID_0D22&PID_0B80":
                    case "VID_0D22&PID_0D60":
                    case "VID_0D22&PID_0D7A":
                    case "VID_0D22&PID_0D7B":
                    case "VID_0D22&PID_0D7C":
                    case "VID_0D22&PID_0D70":
                        break;
                    default:
                        continue;
                }
                bFlag = false;
            }
            if (bFlag)
                iSpeed = 300;
            // One cycle is colour to every device, a 300 + iSpeed ms pause, black to every device,
            // then a 700 + iSpeed ms pause. Each device write adds 2 ms.
            while (list_Flashing.Count > 0)
            {
                for (int k = 0; k < list_Flashing.Count; k++)
                {
                    SetDevicePathLED(list_Flashing[k], Flashing_R, Flashing_G, Flashing_B, "StyleFlashing");
                    Thread.Sleep(2);
                    SyncStyleControl.SetDeviceRGB(list_Flashing[k], Flashing_R, Flashing_G, Flashing_B, -1, -1);
                }
                Thread.Sleep(300 + iSpeed);
                for (int k = 0; k < list_Flashing.Count; k++)
                {
                    SetDevicePathLED(list_Flashing[k], 0, 0, 0, "StyleFlashing");
                    Thread.Sleep(2);
                    SyncStyleControl.SetDeviceRGB(list_Flashing[k], 0, 0, 0, -1, -1);
                }
                Thread.Sleep(700 + iSpeed);
            }
        }

        /// <summary>
        /// Lights each device in sorted order at full colour. The previous device fades through
        /// 0.8, 0.6, 0.4, 0.2 and about 0, which truncates to off. The sweep then runs back from
        /// the second to last device. Order comes from GetNewSortList, which is computed once per
        /// thread start.
        /// </summary>
        public void IlluminationMonitor_StyleMarquee()
        {
            List<int> device;
            List<int> num;
            // The sort is done once per thread start, so unit counts or group membership that
            // change later are seen only after StartAllSyncThread runs again.
            GetNewSortList(list_Marquee, out device, out num);

            // list_Marquee.Count is only the loop condition. Frames go to the sorted device and
            // num lists, where one item can appear several times, once per unit.
            while (list_Marquee.Count > 0)
            {
                for (int i = 0; i < device.Count; i++)
                {
                    SetDevicePathLED(device[i], Marquee_R, Marquee_G, Marquee_B, "StyleMarquee");
                    Thread.Sleep(2);

                    // num[i] is the unit within the device, so one multi-unit item is lit step by
                    // step across its units.
                    SyncStyleControl.SetDeviceRGB(device[i], Marquee_R, Marquee_G, Marquee_B, num[i], -1);
                    Thread.Sleep(50);

                    double iLight = 0.8;
                    for (int n = 0; n < 5; n++)
                    {
                        // The first device has no predecessor on the forward pass, so only the 5 ×
                        // 50 ms wait happens there.
                        if (i != 0)
                        {
                            SetDevicePathLED(device[i - 1], (byte)(Marquee_R * iLight), (byte)(Marquee_G * iLight), (byte)(Marquee_B * iLight), "StyleMarquee");
                            Thread.Sleep(2);
                            SyncStyleControl.SetDeviceRGB(device[i - 1], (byte)(Marquee_R * iLight), (byte)(Marquee_G * iLight), (byte)(Marquee_B * iLight), num[i - 1], -1);
                        }
                        Thread.Sleep(50);
                        iLight -= 0.2;
                    }
                }

                // The backward pass starts at device.Count - 2, so the last entry is not lit twice
                // at the turn. With 4 entries, the forward pass lights 0, 1, 2, 3 and the backward
                // pass lights 2, 1, 0. With one entry the backward pass is empty.
                for (int i = device.Count - 2; i >= 0; i--)
                {
                    SetDevicePathLED(device[i], Marquee_R, Marquee_G, Marquee_B, "StyleMarquee");
                    Thread.Sleep(2);
                    SyncStyleControl.SetDeviceRGB(device[i], Marquee_R, Marquee_G, Marquee_B, num[i], -1);
                    Thread.Sleep(50);

                    double iLight = 0.8;
                    for (int n = 0; n < 5; n++)
                    {
                        // On the way back, the device fading is the one after i, which was lit
                        // just before.
                        SetDevicePathLED(device[i + 1], (byte)(Marquee_R * iLight), (byte)(Marquee_G * iLight), (byte)(Marquee_B * iLight), "StyleMarquee");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(device[i + 1], (byte)(Marquee_R * iLight), (byte)(Marquee_G * iLight), (byte)(Marquee_B * iLight), num[i + 1], -1);
                        Thread.Sleep(50);
                        iLight -= 0.2;
                    }
                }
            }
        }

        /// <summary>
        /// Cycles red, then red+green, green, green+blue, blue, blue+red and back. Each ramp has
        /// TimeSpilthG+1 steps at iSpeed ms. Integer division gives 250/20 = 12, so a ramp covers
        /// 0, 12, … 240 rather than reaching 250. Red starts at 255, so the first fall of red jumps
        /// from 255 to 240.
        /// </summary>
        public void IlluminationMonitor_StyleColorShift()
        {
            // Starts at pure red, which the first ramp turns toward red plus green by raising
            // green.
            byte counterR = 0xff;
            byte counterG = 0x00;
            byte counterB = 0x00;
            int iSpeed = 30; //Sleep Time,Unit in MilliSecond
            // The ramp step is 250 / TimeSpilthG in integer division. A value of 0 would divide by
            // zero, and any value above 250 gives a step of 0.
            int TimeSpilthG = 20;

            // A full cycle is 6 ramps × 21 steps × 30 ms, about 3.8 s, plus 2 ms per device per
            // step.
            while (list_ColorShift.Count > 0)
            {
                for (int i = 0; i <= TimeSpilthG; ++i)
                {
                    byte tempColor = Convert.ToByte((250 / TimeSpilthG) * i);
                    counterG = tempColor;
                    for (int k = 0; k < list_ColorShift.Count; k++)
                    {
                        SetDevicePathLED(list_ColorShift[k], counterR, counterG, counterB, "StyleColorShift");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_ColorShift[k], counterR, counterG, counterB, -1, -1);
                    }
                    Thread.Sleep(iSpeed);
                }

                for (int i = TimeSpilthG; i >= 0; --i)
                {
                    byte tempColor = Convert.ToByte((250 / TimeSpilthG) * i);
                    counterR = tempColor;
                    for (int k = 0; k < list_ColorShift.Count; k++)
                    {
                        SetDevicePathLED(list_ColorShift[k], counterR, counterG, counterB, "StyleColorShift");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_ColorShift[k], counterR, counterG, counterB, -1, -1);
                    }
                    Thread.Sleep(iSpeed);
                }

                for (int i = 0; i <= TimeSpilthG; ++i)
                {
                    byte tempColor = Convert.ToByte((250 / TimeSpilthG) * i);
                    counterB = tempColor;
                    for (int k = 0; k < list_ColorShift.Count; k++)
                    {
                        SetDevicePathLED(list_ColorShift[k], counterR, counterG, counterB, "StyleColorShift");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_ColorShift[k], counterR, counterG, counterB, -1, -1);
                    }
                    Thread.Sleep(iSpeed);
                }

                for (int i = TimeSpilthG; i >= 0; --i)
                {
                    byte tempColor = Convert.ToByte((250 / TimeSpilthG) * i);
                    counterG = tempColor;
                    for (int k = 0; k < list_ColorShift.Count; k++)
                    {
                        SetDevicePathLED(list_ColorShift[k], counterR, counterG, counterB, "StyleColorShift");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_ColorShift[k], counterR, counterG, counterB, -1, -1);
                    }
                    Thread.Sleep(iSpeed);
                }

                // Red rises again only to 240 here, so after the first cycle red never returns to
                // 255.
                for (int i = 0; i <= TimeSpilthG; ++i)
                {
                    byte tempColor = Convert.ToByte((250 / TimeSpilthG) * i);
                    counterR = tempColor;
                    for (int k = 0; k < list_ColorShift.Count; k++)
                    {
                        SetDevicePathLED(list_ColorShift[k], counterR, counterG, counterB, "StyleColorShift");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_ColorShift[k], counterR, counterG, counterB, -1, -1);
                    }
                    Thread.Sleep(iSpeed);
                }

                for (int i = TimeSpilthG; i >= 0; --i)
                {
                    byte tempColor = Convert.ToByte((250 / TimeSpilthG) * i);
                    counterB = tempColor;
                    for (int k = 0; k < list_ColorShift.Count; k++)
                    {
                        SetDevicePathLED(list_ColorShift[k], counterR, counterG, counterB, "StyleColorShift");
                        Thread.Sleep(2);
                        SyncStyleControl.SetDeviceRGB(list_ColorShift[k], counterR, counterG, counterB, -1, -1);
                    }
                    Thread.Sleep(iSpeed);
                }
            }
        }



        /// <summary>
        /// Walks RainbowColor rows 0 to 11 across the sorted devices. index carries over between
        /// passes, so the colours rotate round the ring. The trailing fade wraps to the last device
        /// when i is 0. The palette must have at least 12 rows.
        /// </summary>
        public void IlluminationMonitor_StyleLapped()
        {
            // index carries over from pass to pass. With 5 devices, the first pass uses rows 0 to
            // 4, the second 5 to 9, and the third 10, 11, 0, 1, 2.
            int index = 0;
            List<int> device;
            List<int> num;
            GetNewSortList(list_Lapped, out device, out num);

            while (list_Lapped.Count > 0)
            {
                for (int i = 0; i < device.Count; i++, index++)
                {
                    if (index > 11)
                        index = 0;//loop

                    SetDevicePathLED(device[i], SyncStyleControl.RainbowColor[index, 0], SyncStyleControl.RainbowColor[index, 1], SyncStyleControl.RainbowColor[index, 2], "StyleLapped");
                    Thread.Sleep(2);
                    SyncStyleControl.SetDeviceRGB(device[i], SyncStyleControl.RainbowColor[index, 0], SyncStyleControl.RainbowColor[index, 1], SyncStyleControl.RainbowColor[index, 2], num[i], -1);
                    // Each device is held for 200 ms and then 5 × 40 ms of fading, so the sweep
                    // moves on about every 400 ms plus the 2 ms gaps.
                    Thread.Sleep(200);

                    double iLight = 0.8;
                    // index2 is the row the previous device was lit with, so the fading device
                    // dims in its own colour. Row 0 wraps back to row 11.
                    int index2 = index - 1;
                    if (index == 0)
                        index2 = 11;
                    for (int n = 0; n < 5; n++)
                    {
                        if (i == 0)
                        {
                            SetDevicePathLED(device[device.Count - 1], (byte)(SyncStyleControl.RainbowColor[index2, 0] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 1] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 2] * iLight), "StyleLapped");
                            Thread.Sleep(2);
                            SyncStyleControl.SetDeviceRGB(device[device.Count - 1], (byte)(SyncStyleControl.RainbowColor[index2, 0] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 1] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 2] * iLight), num[num.Count - 1], -1);
                        }
                        else
                        {
                            SetDevicePathLED(device[i - 1], (byte)(SyncStyleControl.RainbowColor[index2, 0] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 1] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 2] * iLight), "StyleLapped");
                            Thread.Sleep(2);
                            SyncStyleControl.SetDeviceRGB(device[i - 1], (byte)(SyncStyleControl.RainbowColor[index2, 0] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 1] * iLight), (byte)(SyncStyleControl.RainbowColor[index2, 2] * iLight), num[i - 1], -1);
                        }
                        Thread.Sleep(40);
                        iLight -= 0.2;
                    }
                }
            }
        }

        /// <summary>
        /// index is declared in the for, so each pass restarts at row 0 and device i always gets
        /// the same colour. Devices light one by one 300 ms apart. All are held for 1 s, switched
        /// off together, then kept dark for 1 s.
        /// </summary>
        public void IlluminationMonitor_StyleSequence()
        {
            List<int> device;
            List<int> num;
            GetNewSortList(list_Sequence, out device, out num);

            while (list_Sequence.Count > 0)
            {
                for (int i = 0, index = 0; i < device.Count; i++, index++)
                {
                    if (index > 11)
                        index = 0;//loop

                    SetDevicePathLED(device[i], SyncStyleControl.RainbowColor[index, 0], SyncStyleControl.RainbowColor[index, 1], SyncStyleControl.RainbowColor[index, 2], "StyleSequence");
                    Thread.Sleep(2);

                    SyncStyleControl.SetDeviceRGB(device[i], SyncStyleControl.RainbowColor[index, 0], SyncStyleControl.RainbowColor[index, 1], SyncStyleControl.RainbowColor[index, 2], num[i], -1);
                    // With 4 devices, one pass takes about 4 × 300 + 1000 + 1000 ms, or 3.2 s,
                    // plus the 2 ms gaps.
                    Thread.Sleep(300);
                }

                Thread.Sleep(1000);

                // Devices are switched off in sorted order, with only the 2 ms gap between writes.
                for (int i = 0; i < device.Count; i++)
                {
                    SetDevicePathLED(device[i], 0, 0, 0, "StyleSequence");
                    Thread.Sleep(2);
                    SyncStyleControl.SetDeviceRGB(device[i], 0, 0, 0, num[i], -1);
                }
                Thread.Sleep(1000);
            }
        }


        /// <summary>
        /// Scales the Music colour by the latest peak level, 0 to 100. For example, a level of 50
        /// with Music_R 200 gives 100. The level comes from the volume thread without locking, so a
        /// frame may use a value one sample old.
        /// </summary>
        public void IlluminationMonitor_StyleMusic()
        {
            while (list_Music.Count > 0)
            {
                for (int i = 0; i < list_Music.Count; i++)
                {
                    // iMusicVolume is read again for each device, so devices within one frame can
                    // get different levels if the volume thread updates in between.
                    double d = (iMusicVolume)/100d;
                    SetDevicePathLED(list_Music[i], (byte)(Music_R * d), (byte)(Music_G * d), (byte)(Music_B * d), "StyleMusic");
                    Thread.Sleep(2);
                    SyncStyleControl.SetDeviceRGB(list_Music[i], (byte)(Music_R * d), (byte)(Music_G * d), (byte)(Music_B * d), -1, -1);
                }
                // A 30 ms frame period plus 2 ms per device, close to the volume thread's 30 ms
                // sampling rate.
                Thread.Sleep(30);
            }
        }

        /// <summary>
        /// Obtain instrumentation Volumn Timer Thread function
        /// </summary>
        void TimerObtainMusicVolumn()
        {
            // Any exception from the audio calls ends this thread silently. The level then stays
            // at its last value until StartAllSyncThread starts a new volume thread.
            try
            {
                MMDeviceEnumerator DevEnum = new MMDeviceEnumerator();
                while (true)
                {
                    if (SelectedDevice == null)
                    {
                        // A new enumerator is made each time no device is chosen, so the default
                        // output is looked up afresh.
                        DevEnum = new MMDeviceEnumerator();
                        // GetDefaultAudioEndpoint is called only when at least one active render
                        // endpoint exists. Otherwise SelectedDevice stays null and the lookup is
                        // tried again after 30 ms.
                        if (DevEnum.EnumerateAudioEndPoints(EDataFlow.eRender, EDeviceState.Active).Count > 0)
                            SelectedDevice = DevEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
                    }
                    else
                    {
                        // While muted, iMusicVolume keeps its last value and the silence counter
                        // does not move.
                        if (SelectedDevice.AudioEndpointVolume.Mute == false)
                        {
                            // MasterPeakValue runs from 0.0 to 1.0, so the product runs from 0 to
                            // 100. Convert.ToInt32 rounds to the nearest integer rather than
                            // truncating.
                            iMusicVolume = Convert.ToInt32(SelectedDevice.AudioMeterInformation.MasterPeakValue * 100f);
                            if (iMusicVolume == 0)
                                iMusicVolumeCount++;
                            else
                                iMusicVolumeCount = 0;
                            // 100 consecutive zero samples at 30 ms is about 3 s of silence. The
                            // device is then dropped and picked again on the next pass, with
                            // iMusicVolume left at 0.
                            if (iMusicVolumeCount > 99)
                            {
                                iMusicVolumeCount = 0;
                                SelectedDevice = null;
                            }
                        }
                    }
                    Thread.Sleep(30);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Publishes the last frame of a style as "index,r,g,b" under the style's value name, for
        /// example "4,255,0,0". CloseHandle blanks these same names.
        /// </summary>
        void SetDevicePathLED(int index, byte r, byte g, byte b,string style)
        {
            // Every style thread writes through here, so each style's value holds only the last
            // device written. With several devices, it changes on every write of a frame.
            string sReg = index.ToString() + "," + r.ToString() + "," + g.ToString() + "," + b.ToString();
            CRegistry.SetKeyValue("LED", style, sReg, RegistryValueKind.String);
        }
        #endregion

        /// <summary>
        /// Event Watcher
        /// </summary>
        /// <param name="In_CallbackFun"></param>
        public static void StartWatcher(Delegate_EventWatcher In_CallbackFun)
        {
            // The delegate's method text picks which watcher to create. Callbacks are matched by
            // substring of the handler names, so renaming a handler changes which query is set up.
            string method = Convert.ToString(In_CallbackFun.Method);
            // StopWatcher receives the same method text, which it tests against the two handler
            // names.
            StopWatcher(method);

            // A delegate whose method text contains neither handler name creates no watcher.
            if (method.IndexOf("RegEvent_SDKWatcher") > -1)
            {
                // WQL string literals treat backslash as an escape, so every backslash in the key
                // path is doubled before it goes into the query.
                RegEvent_SDK_Watcher = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" + (MSI_Project_Path + "\\LED").Replace("\\", "\\\\") + "'" + " AND ValueName = 'StartAllSync'"));
                // The handler is attached before Start, so every event delivered after Start
                // reaches it.
                RegEvent_SDK_Watcher.EventArrived += new EventArrivedEventHandler(In_CallbackFun);
                RegEvent_SDK_Watcher.Start();
            }
            else if (method.IndexOf("RegEvent_LED_PreSync_Watcher") > -1)
            {
                // This query watches the value LED_PreSync under MultiDeviceKey in
                // HKEY_LOCAL_MACHINE, with the key path's backslashes doubled the same way as
                // above.
                RegEvent_LED_PreSync_Watcher = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" + (App.main_control.MultiDeviceKey).Replace("\\", "\\\\") + "'" + " AND ValueName = 'LED_PreSync'"));
                RegEvent_LED_PreSync_Watcher.EventArrived += new EventArrivedEventHandler(In_CallbackFun);
                RegEvent_LED_PreSync_Watcher.Start();
            }
        }

        /// <summary>
        /// Stops, disposes and nulls at most one watcher per call. The handler name must appear at
        /// the very start of MethodName, and the field must be set.
        /// </summary>
        public static void StopWatcher(string MethodName)
        {
            if ((MethodName.IndexOf("RegEvent_SDKWatcher") == 0) && RegEvent_SDK_Watcher != null)
            {
                RegEvent_SDK_Watcher.Stop();
                RegEvent_SDK_Watcher.Dispose();
                RegEvent_SDK_Watcher = null;
            }
            else if ((MethodName.IndexOf("RegEvent_LED_PreSync_Watcher") == 0) && RegEvent_LED_PreSync_Watcher != null)
            {
                RegEvent_LED_PreSync_Watcher.Stop();
                RegEvent_LED_PreSync_Watcher.Dispose();
                RegEvent_LED_PreSync_Watcher = null;
            }
        }

        /// <summary>
        /// Same signature as EventArrivedEventHandler, so StartWatcher can wrap an instance of it
        /// in that handler type.
        /// </summary>
        public delegate void Delegate_EventWatcher(Object sender, EventArrivedEventArgs e);

    }
}
