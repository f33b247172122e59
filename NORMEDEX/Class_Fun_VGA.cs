/*
 * Finds the AMD and NVIDIA graphics adapters reported by WMI, matches their PCI IDs against
 * pipe-delimited support tables to build one settings entry per supported card, then creates the
 * matching vendor backend and forwards mode, fan, lighting and sensor calls to it. Calls must come
 * in order: Compare_Support_VGA (which runs GetWMI) fills List_VGA_AdapterSettings, and Init_VGA
 * reads that list to construct ADL_FN or NDA_FN and set the Init_VGA_*_Status flags. Every later
 * method checks its vendor's flag and a non-null backend before forwarding, so calls made before
 * Init_VGA succeeds fall through to defaults. Each backend is built with this instance passed to
 * its constructor, and Destroy releases the backends that initialised.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Windows;
using MysticLight3;

namespace NORMEDEX
{
    #region Class_Fun_VGA
    public  class Class_Fun_VGA
    {
        #region Public Property
        public string VGAName;
        public string VGAName2;
        /// <summary>
        /// GetWMI clears and refills this same list object and returns it, so any reference to it
        /// taken earlier sees the newest scan.
        /// </summary>
        public List<WMI_VGA> List_WMI_VGA = new List<WMI_VGA>(); // List for WMI for VGA(Type: WMI_COM_Related Struct)
        /// <summary>
        /// Filled by Init_VGA from the backend it last created. An empty list makes Init_VGA return
        /// false even when a backend initialised.
        /// </summary>
        public List<int> List_Support_Index = new List<int>();   // List for Support VGA DNA Code

        /// <summary>
        /// These four fields are overwritten for each adapter GetWMI parses, so after a scan they
        /// hold the IDs of the last adapter WMI reported, including ones that failed the vendor
        /// name filter.
        /// </summary>
        private string Temp_VID = "";
        private string Temp_DID = "";
        private string Temp_SSID = "";
        private string Temp_SVID = "";

        //Init AMD GPU
        public Class_ADL_FN ADL_FN = null;                       // AMD GPU Class(Type: Class_ADL_FN)
                                                                 //Init NV GPU
        public Class_NDA_FN NDA_FN = null;                       // NV  GPU Class(Type: Class_NDA_FN)

        //Init Flag Status
        public bool Init_VGA_AMD_Status = false;                 // Flag Status about Init AMD GPU
        /// <summary>
        /// The AMD and NVIDIA status flags are what every forwarding method checks. Only Init_VGA
        /// sets them, and only to the result of the backend's init call.
        /// </summary>
        public bool Init_VGA_NVIDIA_Status = false;              // Flag Status about Init NV  GPU
        public bool Init_AMD_Illumination = false;               // Flag Status about Init AMD GPU Illuminantion
        public bool Init_NVIDIA_Illumination = false;            // Flag Status about Init NVIDIA GPU Illuminantion
        public bool Init_NVIDIA_SLI_Illumination = false;        // Flag Status about Init NVIDIA GPU Illuminantion for SLI
        public bool Init_NVIDIA_RGB_Illumination = false;        // Flag Status about Init NVIDIA GPU Illuminantion for RGB

        //Init Control Illumination Flag Status
        public bool Init_Control_Illumination_All = false;
        public bool Init_Control_Illumination_SLI = false;
        public bool Init_Control_Illumination_GTX1 = false;
        public bool Init_Control_Illumination_GTX1_Back = false;
        public bool Init_Control_Illumination_GTX1_Side = false;
        public bool Init_Control_Illumination_GTX1_Front = false;
        public bool Init_Control_Illumination_GTX2 = false;
        public bool Init_Control_Illumination_GTX2_Back = false;
        public bool Init_Control_Illumination_GTX2_Side = false;
        public bool Init_Control_Illumination_GTX2_Front = false;
        public bool Init_Control_Illumination_MB = false;
        public bool Init_Control_Illumination_Mystic = false;
        public bool Init_Control_Illumination_LOGO = false;
        public bool Init_Control_Illumination_MOS = false;
        public bool Init_Control_Illumination_Audio = false;
        public bool Init_Control_Illumination_PCIE = false;
        public bool Init_Control_Illumination_Extend = false;


        //Init Main Illumination Mode(Enum: illuminationmode)
        public illuminationmode illuminationmode_all = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_sli = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx1 = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx1_all = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx1_back = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx1_side = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx1_front = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx2 = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx2_all = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx2_back = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx2_side = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx2_front = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_mb = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_mystic = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_logo = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_mos = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_audio = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_pcie = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_extend = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gaming = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_function = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_iocover = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_righttrack = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_lefttrack = illuminationmode.NoAnimation;

        //Init Main LED Mode(Enum: LEDMode)
        public LEDMode ledmode = LEDMode.ON;

        //ColorMode(Enum: ColorMode)
        public enum ColorMode
        {
            Rotation = 0x00,
            Red = 0x01,
            Orange = 0x02,
            Yellow = 0x03,
            Green = 0x04,
            Blue = 0x05,
            Indigo = 0x06,
            Purple = 0x07,
            White = 0x08
        };


        //LEDMode(Enum: LEDMode)
        public enum LEDMode
        {
            OFF = 0x13,
            ON = 0x15,
            Play = 0x21,
            POP = 0x22,
            Movie = 0x23,
            RAP = 0x24
        };

        //illuminationmode(Enum: illuminationmode)
        public enum illuminationmode
        {
            NoAnimation = 0x0,
            BlinkOff = 0x18,
            Breathing = 0x1B,
            Flashing = 0x1C,
            DoubleFlashing = 0x1E,
            Marquee = 0x1D,
            Random = 0x1F,
            Gaming = 0x40,
            Stack = 0x41,
            Wave = 0x42,
            Rainbow = 0x43,
            Meteor = 0x44,
            Lightning = 0x45,
            CPUTemp = 0x46,
            Music = 0x47
        };

        //For Breathing Illumination Run(Not Use Read For Now)
        public int Breathing_Illumination_Run_All_Counts = 0;
        public int Breathing_Illumination_Run_All_Value = 10;
        public int Breathing_Illumination_Run_SLI_Counts = 0;
        public int Breathing_Illumination_Run_SLI_Value = 10;
        public int Breathing_Illumination_Run_GTX1_Counts = 0;
        public int Breathing_Illumination_Run_GTX1_Value = 10;
        public int Breathing_Illumination_Run_GTX2_Counts = 0;
        public int Breathing_Illumination_Run_GTX2_Value = 10;
        public int Breathing_Illumination_Run_GTX3_Counts = 0;
        public int Breathing_Illumination_Run_GTX3_Value = 10;
        public int Breathing_Illumination_Run_GTX4_Counts = 0;
        public int Breathing_Illumination_Run_GTX4_Value = 10;
        public int Breathing_Illumination_Run_GTX5_Counts = 0;
        public int Breathing_Illumination_Run_GTX5_Value = 10;
        public int Breathing_Illumination_Run_GTX6_Counts = 0;
        public int Breathing_Illumination_Run_GTX6_Value = 10;
        public int Breathing_Illumination_Run_GTX7_Counts = 0;
        public int Breathing_Illumination_Run_GTX7_Value = 10;
        public int Breathing_Illumination_Run_GTX8_Counts = 0;
        public int Breathing_Illumination_Run_GTX8_Value = 10;


        //Init Very Cool Mode Parameter and Flag Status
        public int Fan_VeryCool_Run_Counts = 0;                       //control Time base for change 2%
        public int Fan_VeryCool_WaitNext_Counts = 0;                  //Wait Time for Change Next 2% base
        public bool Fan_VeryCool_Status = false;                      //Flag Status about Very Cool(True)
        public bool Fan_VeryCool_WaitNext_Status = false;             //Flag Status about Very Cool(False)

        //For Project Snow
        public bool Fan_Snow = false;                                 //true for ProjectSnow

        //For Check KB920046 About OC and Gaming Clock Defaule Value
        public bool Default_GamingMode = false;
        public bool Default_OCMode = false;

        //For Full Color RGB and RGB FUSION RGB
        public bool Color_VGA_Mode = false;

        //For VR Support GPU(New Item for VR Mode(GTX1060+ or Similar))
        public bool VR_VGA_Support = false;

        //For Restart Mode Fun Flag Status
        public bool Set_Mode_Restart = false;

        //For Main Display Adapter
        public string Main_Display = @"\\\\.\\DISPLAYxx";             //DISPLAYxx(Main Display)

        //VGA_AdapterSettings
        public List<VGA_AdapterSettings> List_VGA_AdapterSettings = new List<VGA_AdapterSettings>(); // List for VGA AdapterSettings(Type: VGA_AdapterSettings)

        #endregion


        #region Object for Lock

        /// <summary>
        /// Only Monitor takes this lock, which keeps two concurrent Monitor calls from overlapping.
        /// No other method here uses it.
        /// </summary>
        private object locker = new object();

        #endregion


        #region Public Fun
        /// <summary>
        /// All state comes from the field initialisers. The backends are created only in Init_VGA.
        /// </summary>
        public Class_Fun_VGA()
        {

        }

        /// <summary>
        /// GetWMI => WMI for VGA
        /// </summary>
        /// <returns>List_WMI_VGA</returns>
        public List<WMI_VGA> GetWMI()
        {
            // The list is cleared before the query, so a failed scan leaves it empty or partly
            // filled rather than holding stale adapters.
            List_WMI_VGA.Clear();
            try
            {
                // Win32_VideoController returns one object per display adapter, including non-GPU
                // ones. The name filter below decides which adapters are kept.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_VideoController");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    WMI_VGA WV = new WMI_VGA();
                    // A missing Name or PNPDeviceID throws here. The empty catch at the end then
                    // stops the whole scan, and only adapters added before that point remain in
                    // the list.
                    WV.Name = queryObj["Name"].ToString();
                    WV.PNPDeviceID = queryObj["PNPDeviceID"].ToString();

                    // Each ID is the four characters that follow its marker. For example,
                    // "PCI\VEN_ABCD&DEV_1234&SUBSYS_56789ABC&REV_A1\..." gives VID "ABCD" and DID
                    // "1234".
                    Temp_VID = WV.PNPDeviceID.Substring((WV.PNPDeviceID.IndexOf("VEN_") + 4), 4);
                    Temp_DID = WV.PNPDeviceID.Substring(WV.PNPDeviceID.IndexOf("DEV_") + 4, 4);
                    // The eight characters after "SUBSYS_" are split in half: the first four
                    // become SSID and the last four become SVID. "SUBSYS_56789ABC" gives SSID
                    // "5678" and SVID "9ABC".
                    Temp_SSID = WV.PNPDeviceID.Substring(WV.PNPDeviceID.IndexOf("SUBSYS_") + 7, 8).Substring(0, 4);
                    Temp_SVID = WV.PNPDeviceID.Substring(WV.PNPDeviceID.IndexOf("SUBSYS_") + 7, 8).Substring(4, 4);
                    WV.VID = Temp_VID;
                    WV.DID = Temp_DID;
                    WV.SSID = Temp_SSID;
                    WV.SVID = Temp_SVID;

                    // An adapter is kept only if its upper-cased name contains ATI, AMD, RADEON or
                    // NVIDIA. Any other adapter is parsed but dropped.
                    if (WV.Name.ToUpper().IndexOf("ATI") >= 0 || WV.Name.ToUpper().IndexOf("AMD") >= 0 || WV.Name.ToUpper().IndexOf("RADEON") >= 0 || WV.Name.ToUpper().IndexOf("NVIDIA") >= 0)
                        List_WMI_VGA.Add(WV);
                }
            }
            catch { }

            // The returned list is the List_WMI_VGA field itself, not a copy.
            return List_WMI_VGA;
        }

        /// <summary>
        /// Compare_Support_VGA
        /// </summary>
        public bool Compare_Support_VGA(List<string> List_Support, List<string> List_GraphicsNumber)
        {
            #region Get WMI
            // This local shares the field's name and refers to the same list that GetWMI just
            // refilled.
            List<WMI_VGA> List_WMI_VGA = GetWMI();
            #endregion

            string[] array;
            // Returns false without touching List_VGA_AdapterSettings when WMI found no matching
            // adapter. When List_Support is null or empty it also returns false, and
            // List_GraphicsNumber is then never read.
            if (List_WMI_VGA != null && List_WMI_VGA.Count > 0)
            {
                if (List_Support != null && List_Support.Count > 0)
                {
                    #region Clear
                    // Settings are rebuilt from scratch on each call. Old entries do not survive a
                    // rescan.
                    List_VGA_AdapterSettings.Clear();
                    #endregion

                    #region Update
                    // Reset for each adapter. Each table row then overwrites it with that row's
                    // own fan-point count.
                    int VGA_Fan_Counter = 0;
                    for (int i = 0; i < List_WMI_VGA.Count; i++)
                    {
                        VGA_Fan_Counter = 0;
                        #region PNP method
                        for (int j = 0; j < List_Support.Count; j++)
                        {
                            // A row matches only if it starts with "VID|DID|SSID|SVID" for this
                            // adapter. Every matching row adds its own settings entry, so
                            // duplicate rows produce duplicate entries, which the dedupe pass
                            // below reduces.
                            if (List_Support[j].IndexOf(List_WMI_VGA[i].VID + "|" + List_WMI_VGA[i].DID + "|" + List_WMI_VGA[i].SSID + "|" + List_WMI_VGA[i].SVID) == 0)
                            {
                                array = List_Support[j].Split('|');
                                String Message = "";
                                // A support row needs at least 11 fields, indexes 0 to 10. Shorter
                                // rows are skipped without an error.
                                if (array.Length > 10)
                                {
                                    VGA_AdapterSettings Temp = new VGA_AdapterSettings();
                                    Temp.BIOSNumber = "";
                                    Temp.AdapterName = List_WMI_VGA[i].Name;
                                    Temp.PNPString = List_WMI_VGA[i].PNPDeviceID;
                                    // Support-row layout: fields 5, 6 and 7 are the OC, Gaming and
                                    // Silent clocks, field 8 is the adapter type, and field 9 is
                                    // the fan-point count. Optional fields follow from index 16. A
                                    // non-numeric clock throws a FormatException out of this
                                    // method.
                                    Temp.Clock_OC = int.Parse(array[5]);
                                    Temp.Clock_Gaming = int.Parse(array[6]);
                                    Temp.Clock_Silent = int.Parse(array[7]);
                                    Temp.AdapterType = array[8];
                                    Temp.Memory_OC = 0;
                                    Temp.Memory_Gaming = 0;
                                    Temp.Memory_Silent = 0;
                                    Temp.bZero_Fan = false;
                                    Temp.iControlColorLED = 0;
                                    Temp.Support_OC = true;
                                    Temp.Support_Gaming = true;
                                    Temp.Support_Silent = true;
                                    Temp.iPower_Limit = 100;
                                    Temp.bControlLED = false;

                                    #region
                                    // A clock of -1 marks that mode as unsupported for this card.
                                    // Other values leave the Support_* flag at true.
                                    if (Temp.Clock_OC == -1) Temp.Support_OC = false;
                                    if (Temp.Clock_Gaming == -1) Temp.Support_Gaming = false;
                                    if (Temp.Clock_Silent == -1) Temp.Support_Silent = false;

                                    // A clock of 0 here sets a class-wide flag rather than
                                    // anything on Temp.
                                    if (Temp.Clock_Gaming == 0) Default_GamingMode = true;
                                    if (Temp.Clock_OC == 0) Default_OCMode = true;
                                    #endregion

                                    #region
                                    Message = string.Format("({0} {1} {2})", array[5], array[6], array[7]);
                                    // This count controls how many temperature and percent pairs
                                    // follow from index 10.
                                    VGA_Fan_Counter = int.Parse(array[9]);

                                    bool bCheck = true;
                                    if (VGA_Fan_Counter > 0)
                                    {
                                        // Each fan point takes two fields starting at index 10.
                                        // With 3 points the row needs at least 16 fields, and
                                        // indexes 10 to 15 are read. If the row is too short,
                                        // VGA_FanSetting stays unset and bCheck becomes false, but
                                        // the entry is still added.
                                        if (array.Length >= 10 + (VGA_Fan_Counter * 2))
                                        {
                                            VGA_FanSetting[] Fan_Counters = new VGA_FanSetting[VGA_Fan_Counter];
                                            for (int k = 0; k < VGA_Fan_Counter; k++)
                                            {
                                                Fan_Counters[k] = new VGA_FanSetting();
                                                // Point k reads the temperature from index 10+2k and
                                                // the RPM percent from 11+2k. For k=2 that means
                                                // indexes 14 and 15.
                                                Fan_Counters[k].Temperature = int.Parse(array[(10 + 2 * k)]);
                                                Fan_Counters[k].RPM_Percent = int.Parse(array[(10 + 2 * k + 1)]);
                                            }
                                            Temp.VGA_FanSetting = Fan_Counters;
                                        }
                                        else bCheck = false;
                                    }
                                    // Fields 16 and 17 are read only when the row has at least 18
                                    // fields. Fan control is on only for the exact value 1.
                                    if (array.Length > 17)
                                    {
                                        Temp.bControlFan = (int.Parse(array[16]) == 1) ? true : false;
                                        // Any value of 1 or more turns LED control on, and the raw
                                        // number is also kept in iControlColorLED.
                                        Temp.bControlLED = (int.Parse(array[17]) >= 1) ? true : false;

                                        Temp.iControlColorLED = (int.Parse(array[17]));
                                    }
                                    // The memory offsets at 18 to 20 need at least 21 fields.
                                    // Otherwise they stay at the zeros set above.
                                    if (array.Length > 20)
                                    {
                                        Temp.Memory_OC = int.Parse(array[18]);
                                        Temp.Memory_Gaming = int.Parse(array[19]);
                                        Temp.Memory_Silent = int.Parse(array[20]);
                                    }
                                    if (array.Length > 21)
                                    {
                                        Temp.bNewClockSetting = ((int.Parse(array[21]) == 1) ? true : false);
                                    }
                                    if (array.Length > 22)
                                    {
                                        Temp.bZero_Fan = ((int.Parse(array[22]) == 1) ? true : false);
                                    }
                                    // Parsed with the US culture so that "1.5" reads the same on
                                    // systems that use a comma as the decimal separator. The
                                    // default when the field is absent is 100.
                                    if (array.Length > 23)
                                    {
                                        Temp.iPower_Limit = ((float)float.Parse(array[23], App.CultureInfoUS));
                                    }
                                    if (array.Length > 24)
                                    {
                                        Temp.bNewVoltageGet = ((int.Parse(array[24]) == 1) ? true : false);
                                    }
                                    // The entry is added even when the fan-point check failed.
                                    // Such entries have no VGA_FanSetting array.
                                    List_VGA_AdapterSettings.Add(Temp);
                                    if (bCheck && Temp.VGA_FanSetting != null)
                                    {
                                        for (int k = 0; k < Temp.VGA_FanSetting.Length; k++)
                                        {
                                            if (k == 0)
                                            {
                                                Message += " (" + Temp.VGA_FanSetting[k].Temperature.ToString() + "℃ : " + Temp.VGA_FanSetting[k].RPM_Percent.ToString() + "%, ";
                                            }
                                            else if (k == Temp.VGA_FanSetting.Length - 1)
                                            {
                                                Message += Temp.VGA_FanSetting[k].Temperature.ToString() + "℃ : " + Temp.VGA_FanSetting[k].RPM_Percent.ToString() + "%";
                                            }
                                            else
                                            {
                                                Message += Temp.VGA_FanSetting[k].Temperature.ToString() + "℃ : " + Temp.VGA_FanSetting[k].RPM_Percent.ToString() + "%, ";
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion

                        #region Graphics Number method
                        // Second table, keyed the same way but with every field one index later,
                        // plus a BIOS number in field 4. List_GraphicsNumber must be non-null
                        // here, so pass an empty list when there is no such table.
                        for (int j = 0; j < List_GraphicsNumber.Count; j++)
                        {
                            if (List_GraphicsNumber[j].IndexOf(List_WMI_VGA[i].VID + "|" + List_WMI_VGA[i].DID + "|" + List_WMI_VGA[i].SSID + "|" + List_WMI_VGA[i].SVID) == 0)
                            {
                                array = List_GraphicsNumber[j].Split('|');
                                String Message = "";
                                // A graphics-number row needs at least 12 fields, because its
                                // fan-point count sits at index 10.
                                if (array.Length > 11)
                                {
                                    VGA_AdapterSettings Temp = new VGA_AdapterSettings();
                                    // The BIOS number is part of the dedupe key below. Entries
                                    // from the first table always have an empty BIOSNumber.
                                    Temp.BIOSNumber = array[4];
                                    Temp.AdapterName = List_WMI_VGA[i].Name;
                                    Temp.PNPString = List_WMI_VGA[i].PNPDeviceID;
                                    Temp.Clock_OC = int.Parse(array[6]);
                                    Temp.Clock_Gaming = int.Parse(array[7]);
                                    Temp.Clock_Silent = int.Parse(array[8]);
                                    Temp.AdapterType = array[9];
                                    Temp.Voltage_OC = 0;
                                    Temp.Voltage_Gaming = 0;
                                    Temp.Voltage_Silent = 0;
                                    Temp.Memory_OC = 0;
                                    Temp.Memory_Gaming = 0;
                                    Temp.Memory_Silent = 0;
                                    Temp.bZero_Fan = false;
                                    Temp.iControlColorLED = 0;
                                    Temp.Support_OC = true;
                                    Temp.Support_Gaming = true;
                                    Temp.Support_Silent = true;
                                    Temp.iPower_Limit = 100;
                                    Temp.bControlLED = false;

                                    #region
                                    if (Temp.Clock_OC == -1) Temp.Support_OC = false;
                                    if (Temp.Clock_Gaming == -1) Temp.Support_Gaming = false;
                                    if (Temp.Clock_Silent == -1) Temp.Support_Silent = false;

                                    if (Temp.Clock_Gaming == 0) Default_GamingMode = true;
                                    if (Temp.Clock_OC == 0) Default_OCMode = true;
                                    #endregion

                                    #region
                                    Message = string.Format("({0} {1} {2})", array[6], array[7], array[8]);
                                    // Fan points for this table start at index 11. For example, a
                                    // count of 2 needs at least 15 fields and reads indexes 11 to
                                    // 14.
                                    VGA_Fan_Counter = int.Parse(array[10]);

                                    bool bCheck = true;
                                    if (VGA_Fan_Counter > 0)
                                    {
                                        // Same length rule as the first table, shifted by one.
                                        if (array.Length >= 11 + (VGA_Fan_Counter * 2))
                                        {
                                            VGA_FanSetting[] Fan_Counters = new VGA_FanSetting[VGA_Fan_Counter];
                                            for (int k = 0; k < VGA_Fan_Counter; k++)
                                            {
                                                Fan_Counters[k] = new VGA_FanSetting();
                                                Fan_Counters[k].Temperature = int.Parse(array[(11 + 2 * k)]);
                                                Fan_Counters[k].RPM_Percent = int.Parse(array[(11 + 2 * k + 1)]);
                                            }
                                            Temp.VGA_FanSetting = Fan_Counters;
                                        }
                                        else bCheck = false;
                                    }
                                    // Fan control and LED flags sit at 17 and 18 here, and the row
                                    // needs at least 19 fields. LED again turns on for any value
                                    // of 1 or more.
                                    if (array.Length > 18)
                                    {
                                        Temp.bControlFan = (int.Parse(array[17]) == 1) ? true : false;
                                        Temp.bControlLED = (int.Parse(array[18]) >= 1) ? true : false;

                                        Temp.iControlColorLED = (int.Parse(array[18]));
                                    }
                                    if (array.Length > 21)
                                    {
                                        Temp.Memory_OC = int.Parse(array[19]);
                                        Temp.Memory_Gaming = int.Parse(array[20]);
                                        Temp.Memory_Silent = int.Parse(array[21]);
                                    }
                                    if (array.Length > 22)
                                    {
                                        Temp.bNewClockSetting = ((int.Parse(array[22]) == 1) ? true : false);
                                    }
                                    if (array.Length > 23)
                                    {
                                        Temp.bZero_Fan = ((int.Parse(array[23]) == 1) ? true : false);
                                    }
                                    if (array.Length > 24)
                                    {
                                        // This table carries no voltage-flag field, so
                                        // bNewVoltageGet is left at its default for these entries,
                                        // and the Voltage_* values stay 0.
                                        Temp.iPower_Limit = ((float)float.Parse(array[24], App.CultureInfoUS));
                                    }
                                    List_VGA_AdapterSettings.Add(Temp);
                                    if (bCheck && Temp.VGA_FanSetting != null)
                                    {
                                        for (int k = 0; k < Temp.VGA_FanSetting.Length; k++)
                                        {
                                            if (k == 0)
                                            {
                                                Message += " (" + Temp.VGA_FanSetting[k].Temperature.ToString() + "℃ : " + Temp.VGA_FanSetting[k].RPM_Percent.ToString() + "%, ";
                                            }
                                            else if (k == Temp.VGA_FanSetting.Length - 1)
                                            {
                                                Message += Temp.VGA_FanSetting[k].Temperature.ToString() + "℃ : " + Temp.VGA_FanSetting[k].RPM_Percent.ToString() + "%";
                                            }
                                            else
                                            {
                                                Message += Temp.VGA_FanSetting[k].Temperature.ToString() + "℃ : " + Temp.VGA_FanSetting[k].RPM_Percent.ToString() + "%, ";
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region Fix Repeat for No Game Bundle Model(GP62,GP70..etc)
                    // Dedupe pass: keeps the first entry for each pair of BIOS number and PNP path
                    // up to its last backslash. Two entries that differ only in the instance part
                    // after the final '\' therefore collapse into one.
                    if (List_VGA_AdapterSettings != null && List_VGA_AdapterSettings.Count > 0)
                    {
                        List<VGA_AdapterSettings> list = new List<VGA_AdapterSettings>();
                        for (int i = 0; i < List_VGA_AdapterSettings.Count; i++)
                        {
                            bool bCheck = false;
                            for (int j = 0; j < list.Count; j++)
                            {
                                // Example: "PCI\VEN_..&REV_A1\4&1" and "PCI\VEN_..&REV_A1\4&2"
                                // with equal BIOS numbers share the prefix "PCI\VEN_..&REV_A1", so
                                // only the first entry is kept.
                                if (list[j].BIOSNumber == List_VGA_AdapterSettings[i].BIOSNumber)
                                    if (list[j].PNPString.Substring(0, list[j].PNPString.LastIndexOf('\\')) == List_VGA_AdapterSettings[i].PNPString.Substring(0, List_VGA_AdapterSettings[i].PNPString.LastIndexOf('\\')))
                                        bCheck = true;
                            }
                            if (!bCheck)
                                list.Add(List_VGA_AdapterSettings[i]);
                        }
                        if (list.Count > 0)
                        {
                            List_VGA_AdapterSettings.Clear();
                            // The field now points to a new list object. Any list reference taken
                            // before this call is left cleared, so read List_VGA_AdapterSettings
                            // again after calling this method.
                            List_VGA_AdapterSettings = list;
                        }
                        // True means at least one adapter matched a table row. The dedupe always
                        // keeps the first entry, so the list is never empty here.
                        return true;
                    }
                    #endregion
                }
            }
            // Reached when WMI found no adapter, the support table was empty, or no row matched
            // any adapter.
            return false;
        }

        /// <summary>
        /// Init_VGA
        /// </summary>
        public bool Init_VGA()
        {
            // Needs Compare_Support_VGA to have run first. With an empty settings list no backend
            // is created, List_Support_Index keeps its earlier contents, and the result depends
            // only on whether that list is empty.
            if (List_VGA_AdapterSettings != null)
            {
                bool Using_AMD = false;
                bool Using_NV = false;
                for (int i = 0; i < List_VGA_AdapterSettings.Count; i++)
                {
                    // The vendor is chosen from the start of the PNP string. Entries with any
                    // other prefix are ignored.
                    if (List_VGA_AdapterSettings[i].PNPString.IndexOf(@"PCI\VEN_1002") == 0)
                    {
                        Using_AMD = true;
                        // A backend is created once per vendor and rebuilt only while its earlier
                        // init reported failure. Several cards of one vendor therefore share one
                        // backend, and a failed init is retried for each further entry of that
                        // vendor.
                        if (ADL_FN == null || (ADL_FN != null && Init_VGA_AMD_Status == false))
                        {
                            ADL_FN = new Class_ADL_FN(this);
                            Init_VGA_AMD_Status = ADL_FN.Init_ADL_Fn();
                            // With cards from both vendors, the support index comes from whichever
                            // backend was created last in the loop.
                            List_Support_Index = ADL_FN.List_Support_Index;
                        }
                    }
                    else if (List_VGA_AdapterSettings[i].PNPString.IndexOf(@"PCI\VEN_10DE") == 0)
                    {
                        Using_NV = true;
                        if (NDA_FN == null || (NDA_FN != null && Init_VGA_NVIDIA_Status == false))
                        {
                            NDA_FN = new Class_NDA_FN(this);
                            Init_VGA_NVIDIA_Status = NDA_FN.Init_NDA_Fn();
                            List_Support_Index = NDA_FN.List_Support_Index;
                        }
                    }
                }
                // A vendor present in the settings whose backend failed makes the whole call fail,
                // even if the other vendor succeeded.
                if (Using_AMD && Init_VGA_AMD_Status == false)
                {
                    return false;
                }
                else if (Using_NV && Init_VGA_NVIDIA_Status == false)
                {
                    return false;
                }
                else
                {
                    // Success also needs a non-empty support index from the backend. For example,
                    // an NVIDIA backend whose init returns true with no supported index still
                    // yields false.
                    if (List_Support_Index.Count == 0)
                        return false;
                    return true;
                }
            }
            else return false;
        }

        /// <summary>
        /// Monitor
        /// </summary>
        public void Monitor()
        {

            // The Enter(ref lockTaken) form with the finally block below releases the lock only if
            // it was acquired, even when the WMI query throws.
            bool lockTaken = false;
            try
            {

                System.Threading.Monitor.Enter(locker, ref lockTaken);
                #region Get WMI
                // Monitor exceptions from WMI are not caught here. They pass to the caller after
                // the lock is released.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_DesktopMonitor");
                foreach (ManagementObject queryObj in searcher.Get())
                {

                    if (queryObj["DeviceID"] != null)
                    {
                        // For example, a DeviceID of "DesktopMonitor1" becomes "\\.\DISPLAY1".
                        // With several monitors, the last one enumerated wins.
                        Main_Display = queryObj["DeviceID"].ToString();
                        Main_Display = Main_Display.Replace("DesktopMonitor", @"\\.\DISPLAY");
                    }
                }
                #endregion

                #region ADL

                // Each initialised backend is polled under the same lock as the monitor scan.
                // Backends whose init failed are skipped.
                if (ADL_FN != null && Init_VGA_AMD_Status)
                {
                    ADL_FN.Monitor();
                }

                #endregion

                #region NDA

                if (NDA_FN != null && Init_VGA_NVIDIA_Status)
                {
                    NDA_FN.Monitor();
                }

                #endregion
            }
            finally
            {

                if (lockTaken) System.Threading.Monitor.Exit(locker);
            }

        }

        /// <summary>
        /// VeryCool
        /// </summary>
        public void VeryCool()
        {
            // Only the run counter and status flag are set. The wait counter and wait flag keep
            // their values until VeryCool_Reset runs.
            Fan_VeryCool_Run_Counts = 0;
            Fan_VeryCool_Status = true;
        }
        public void VeryCool_Reset()
        {
            // Returns all four Very Cool fields to their initial values.
            Fan_VeryCool_Run_Counts = 0;
            Fan_VeryCool_WaitNext_Counts = 0;
            Fan_VeryCool_Status = false;
            Fan_VeryCool_WaitNext_Status = false;
        }


        /// <summary>
        /// AAC and Fan Control Mode
        /// </summary>

        //Zero Fan Control
        public void Set_ZeroFrozr(bool state)
        {
            // Sent to both vendors, so a mixed system switches the setting on every initialised
            // backend.
            if (NDA_FN != null && Init_VGA_NVIDIA_Status)
                NDA_FN.Set_ZeroFrozr(state);
            if (ADL_FN != null && Init_VGA_AMD_Status)
                ADL_FN.Set_ZeroFrozr(state);
        }

        //OC Mode with AAC Control
        public void Set_OC_Mode(bool bAuto = false)
        {
            // A call with bAuto left false cancels Very Cool mode before the mode is applied. A
            // call with true keeps Very Cool running.
            if (!bAuto)
                VeryCool_Reset();
            // Set_Mode_Restart blocks only the backend calls, not the reset above. Both vendors
            // receive the OC mode when both initialised.
            if (!Set_Mode_Restart)
            {
                if (Init_VGA_AMD_Status && ADL_FN != null)
                    ADL_FN.Set_OC_Mode();
                if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                    NDA_FN.Set_OC_Mode();
            }
        }

        //Gaming Mode with AAC Control
        public void Set_Gaming_Mode(bool bAuto = false)
        {
            // Same flow as Set_OC_Mode: a reset unless bAuto is set, then Gaming mode goes to each
            // initialised backend.
            if (!bAuto)
                VeryCool_Reset();
            if (!Set_Mode_Restart)
            {
                if (Init_VGA_AMD_Status && ADL_FN != null)
                    ADL_FN.Set_Gaming_Mode();
                if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                    NDA_FN.Set_Gaming_Mode();
            }
        }

        //Silent Mode with AAC Control
        public void Set_Silent_Mode(bool bAuto = false)
        {
            // Same flow as Set_OC_Mode for Silent mode.
            if (!bAuto)
                VeryCool_Reset();
            if (!Set_Mode_Restart)
            {
                if (Init_VGA_AMD_Status && ADL_FN != null)
                    ADL_FN.Set_Silent_Mode();
                if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                    NDA_FN.Set_Silent_Mode();
            }
        }

        /// <summary>
        /// G-Sync State
        /// </summary>
        public bool Get_G_Sync_State()
        {
            // G-Sync is queried only through the NVIDIA backend. Without it the state reads as
            // false.
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                return NDA_FN.Get_G_Sync_State();
            }
            else
                return false;
        }
        /// <summary>
        /// Does nothing unless the NVIDIA backend initialised.
        /// </summary>
        public void Set_G_Sync_State(bool state)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_G_Sync_State(state);
        }

        /// <summary>
        /// Illumination Control
        /// </summary>

        public void Set_IlluminationAll(int value)
        {
            // The single-value overload goes only to NVIDIA. The timing-parameter overload below
            // goes only to AMD, so callers pick the overload by vendor.
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationAll(value);
        }

        /// <summary>
        /// AMD-only overload. The defaults (change time 4, everything else 0) are passed through
        /// unchanged.
        /// </summary>
        public void Set_IlluminationAll(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationAll(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
        }

        public void Set_IlluminationAllColor_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            // Each 0 to 255 colour channel is scaled by integer division to the range 1 to 32
            // before it is sent: 0 gives 1, the default 32 gives 5, and 255 gives 32. Both vendors
            // receive the same scaled values.
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationAllColor_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);

            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationAllColor_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
        }

        /// <summary>
        /// Uses the same r/8+1 channel scaling as the RGB call. For example, r=128 is sent as 17.
        /// </summary>
        public void Set_IlluminationAllColor_Music(int led, int bright, int r, int g, int b)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationAllColor_Music(led, bright, (r / 8 + 1), (g / 8 + 1), (b / 8 + 1));

            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationAllColor_Music(led, bright, (r / 8 + 1), (g / 8 + 1), (b / 8 + 1));
        }

        /// <summary>
        /// SLI lighting is sent only to the NVIDIA backend.
        /// </summary>
        public void Set_IlluminationSLI(int value)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationSLI(value);
        }

        /// <summary>
        /// NVIDIA-only single-value form for the first card's lighting.
        /// </summary>
        public void Set_IlluminationGTX1(int value)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationGTX1(value);
        }

        /// <summary>
        /// AMD-only timing form for the first card. It mirrors the All overload's defaults.
        /// </summary>
        public void Set_IlluminationGTX1(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationGTX1(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
        }


        /// <summary>
        /// Same channel scaling as Set_IlluminationAllColor_RGB, sent to both vendors.
        /// </summary>
        public void Set_IlluminationGTX1Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationGTX1Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);

            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationGTX1Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
        }

        /// <summary>
        /// Music colours are scaled with r/8+1 for both vendors, as in the All variant.
        /// </summary>
        public void Set_IlluminationGTX1Color_Music(int led, int bright, int r, int g, int b)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationGTX1Color_Music(led, bright, (r / 8 + 1), (g / 8 + 1), (b / 8 + 1));

            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationGTX1Color_Music(led, bright, (r / 8 + 1), (g / 8 + 1), (b / 8 + 1));
        }

        /// <summary>
        /// NVIDIA-only single-value form for the second card.
        /// </summary>
        public void Set_IlluminationGTX2(int value)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationGTX2(value);
        }

        /// <summary>
        /// AMD-only timing form for the second card.
        /// </summary>
        public void Set_IlluminationGTX2(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationGTX2(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
        }

        /// <summary>
        /// This is the only lighting call that reports a result. NVIDIA always counts as success,
        /// otherwise the AMD backend result is returned, and false when no initialised backend
        /// exists.
        /// </summary>
        public bool Set_IlluminationGTX2Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationGTX2Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
                return true;
            }
            else if (Init_VGA_AMD_Status && ADL_FN != null)
                return ADL_FN.Set_IlluminationGTX2Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
            else
                return false;
        }

        /// <summary>
        /// Sent to both vendors with the same r/8+1 scaling.
        /// </summary>
        public void Set_IlluminationGTX2Color_Music(int led, int bright, int r, int g, int b)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                NDA_FN.Set_IlluminationGTX2Color_Music(led, bright, (r / 8 + 1), (g / 8 + 1), (b / 8 + 1));

            if (Init_VGA_AMD_Status && ADL_FN != null)
                ADL_FN.Set_IlluminationGTX2Color_Music(led, bright, (r / 8 + 1), (g / 8 + 1), (b / 8 + 1));
        }

        /// <summary>
        /// Returns 100 whenever the NVIDIA backend is unavailable, including on AMD-only systems.
        /// </summary>
        public int Get_Illumination()
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                return NDA_FN.Get_Illumination();
            else return 100;
        }


        /// <summary>
        /// CheckLEDOneShotOverAll
        /// </summary>
        public bool CheckLEDOneShotOverAll()
        {
            // Reported only by the AMD backend. Otherwise it returns false.
            if (Init_VGA_AMD_Status && ADL_FN != null)
                return ADL_FN.CheckLEDOneShotOverAll();
            else
                return false;
        }


        /// <summary>
        /// CheckLEDOneShotOverVGA1
        /// </summary>
        public bool CheckLEDOneShotOverVGA1()
        {
            // AMD-only, like CheckLEDOneShotOverAll.
            if (Init_VGA_AMD_Status && ADL_FN != null)
                return ADL_FN.CheckLEDOneShotOverVGA1();
            else
                return false;
        }


        /// <summary>
        /// CheckLEDOneShotOverVGA2
        /// </summary>
        public bool CheckLEDOneShotOverVGA2()
        {
            // AMD-only, like CheckLEDOneShotOverAll.
            if (Init_VGA_AMD_Status && ADL_FN != null)
                return ADL_FN.CheckLEDOneShotOverVGA2();
            else
                return false;
        }

        /// <summary>
        ///GetCurrentGPUClock
        /// </summary>
        public int GetCurrentGPUClock(int AdapterIndex)
        {
            // The AMD backend is checked first, and a MainAdapterIndex above -1 acts as the ready
            // test. AdapterIndex indexes the backend's Array_GraphicsInfo directly, so it must be
            // within that array's bounds.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Array_GraphicsInfo[AdapterIndex].GPU_Clock_Current;
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Array_GraphicsInfo[AdapterIndex].GPU_Clock_Current;
            else
                return 0;
        }

        /// <summary>
        ///GetGPUClockSet
        /// </summary>
        public int GetGPUClockSet()
        {
            // The AMD branch returns the constant 999 without querying the backend. NVIDIA reads
            // the set clock of its main adapter, and the method takes no adapter argument.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return 999;
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Get_GPUClock(NDA_FN.MainAdapterIndex);
            else
                return 0;
        }

        /// <summary>
        ///Get_GPU_Usage
        /// </summary>
        public int Get_GPU_Usage(int AdapterIndex)
        {
            // Reads the cached GPU_Usage field instead of calling the backend, with the same
            // vendor order and index rule as GetCurrentGPUClock.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Array_GraphicsInfo[AdapterIndex].GPU_Usage;
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Array_GraphicsInfo[AdapterIndex].GPU_Usage;
            else
                return 0;
        }

        /// <summary>
        ///Get_Performance
        /// </summary>
        public int Get_Performance(int AdapterIndex)
        {
            // Forwarded to whichever backend is ready, AMD first. It returns 0 when neither is
            // ready.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Get_Performance(AdapterIndex);
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Get_Performance(AdapterIndex);
            else
                return 0;
        }

        /// <summary>
        /// Get_Temperature
        /// </summary>
        public int Get_Temperature(int AdapterIndex)
        {
            // AMD is preferred when both backends are ready, so on a mixed system an NVIDIA index
            // is read from the AMD backend.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Get_Temperature(AdapterIndex);
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Get_Temperature(AdapterIndex);
            else
                return 0;
        }

        /// <summary>
        /// Get_Current_Fan
        /// </summary>
        public int Get_Current_Fan(int AdapterIndex)
        {
            // Both branches call the backend's Get_GetFanSpeed for the given index. It returns 0
            // when no backend is ready.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Get_GetFanSpeed(AdapterIndex);
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Get_GetFanSpeed(AdapterIndex);
            else
                return 0;
        }

        /// <summary>
        /// Get_Current_Vol
        /// </summary>
        public float Get_Current_Vol(int AdapterIndex)
        {
            // The two vendors use differently named calls: Get_Current_Vol for AMD and
            // Get_GetVoltage for NVIDIA. The result is a float, with 0 when none is ready.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Get_Current_Vol(AdapterIndex);
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Get_GetVoltage(AdapterIndex);
            else
                return 0;
        }

        /// <summary>
        /// Get_Noise_Level
        /// </summary>
        public int Get_Noise_Level()
        {
            // Always measured on the backend's main adapter rather than on a caller-chosen index.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Get_Noise_Level(ADL_FN.MainAdapterIndex);
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Get_Noise_Level(NDA_FN.MainAdapterIndex);
            else
                return 0;
        }

        /// <summary>
        ///GetCurrentVRAMClock
        /// </summary>
        public int GetCurrentVRAMClock(int AdapterIndex)
        {
            // The vendors store this value in differently named fields: Memory_Clock for AMD and
            // VRAM_Clock_Current for NVIDIA.
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Array_GraphicsInfo[AdapterIndex].Memory_Clock;
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Array_GraphicsInfo[AdapterIndex].VRAM_Clock_Current;
            else
                return 0;
        }

        /// <summary>
        /// Same vendor order and 0 fallback as Get_Performance.
        /// </summary>
        public int Get_VRAM_Performance(int AdapterIndex)
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
                return ADL_FN.Get_VRAM_Performance(AdapterIndex);
            else if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
                return NDA_FN.Get_VRAM_Performance(AdapterIndex);
            else
                return 0;
        }

        /// <summary>
        /// Destroy Class
        /// </summary>
        public void Destroy()
        {
            // Only backends whose init succeeded are released. A backend that exists but failed
            // init is skipped.
            if (ADL_FN != null && Init_VGA_AMD_Status)
            {
                ADL_FN.Destroy_ADL_Fn();
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status)
                NDA_FN.Destroy_NDA_Fn();
        }
        #endregion

    }
    #endregion
}
