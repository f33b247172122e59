/*
 * Detects AMD and NVIDIA graphics adapters through WMI, matches each one against two '|'-separated
 * settings tables, and then routes mode, lighting, fan and sensor calls to a vendor back end. The
 * expected order is Compare_Support_VGA (which runs GetWMI and builds List_VGA_AdapterSettings),
 * then Init_VGA, which reads the PNP vendor prefix of those entries to construct and start
 * Class_ADL_FN and Class_NDA_FN, then repeated Monitor ticks, and finally Destroy.
 * Init_VGA_AMD_Status and Init_VGA_NVIDIA_Status are the shared state that decides which back end
 * each later call reaches, and both back ends are constructed with a reference to this object. The
 * per-adapter getters ask AMD first when both vendors are running, and the colour setters scale
 * 0..255 channels to 1..32 before forwarding them. Monitor also drives the two-phase VeryCool
 * counter, which VeryCool starts and user-initiated mode changes cancel.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace MysticLight2
{
    /// <summary>
    /// Front for the AMD (ADL_FN) and NVIDIA (NDA_FN) back ends. Every call is forwarded only to a
    /// back end that exists and whose Init_*_Status is true, so the callers never have to check
    /// which vendor is present.
    /// </summary>
    public class Class_Fun_VGA
    {
        /// <summary>
        /// Members carry explicit values that are not consecutive (0x13 and 0x15, then 0x21 to
        /// 0x24). A new member therefore needs its own explicit value, because auto-increment after
        /// RAP would give 0x25.
        /// </summary>
        public enum LEDMode
        {
            OFF = 0x13,
            ON = 0x15,
            Play = 0x21,
            POP = 0x22,
            Movie = 0x23,
            RAP = 0x24,
        }

        /// <summary>
        /// Values are explicit and partly out of declaration order: Marquee (0x1D) is listed after
        /// DoubleFlashing (0x1E), and the numbers jump from 0x1F to 0x40. Casting an arbitrary byte
        /// to this enum can therefore produce an unnamed value.
        /// </summary>
        public enum illuminationmode
        {
            NoAnimation = 0x00,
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
            Music = 0x47,
        }

        /// <summary>
        /// No values are given, so members are numbered by position: Rotation is 0, Red is 1, and
        /// so on up to White at 8. Reordering or inserting a member changes what any stored or cast
        /// number maps to.
        /// </summary>
        public enum ColorMode
        {
            Rotation,
            Red,
            Orange,
            Yellow,
            Green,
            Blue,
            Indigo,
            Purple,
            White,
        }
        /// <summary>
        /// Each lighting zone has its own current-animation field, and all of them start at
        /// NoAnimation. Nothing in this class reads or changes them after that.
        /// </summary>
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

        /// <summary>
        /// Current LED power/show mode. The enum values are sent as raw command bytes.
        /// </summary>
        public LEDMode ledmode = LEDMode.ON;

        /// <summary>
        /// Both vendor back ends are null until Init_VGA sees an adapter of that vendor. After a
        /// failed init the object stays assigned but its status flag stays false, and that keeps
        /// every forwarding method below away from it.
        /// </summary>
        public Class_ADL_FN ADL_FN;
        public Class_NDA_FN NDA_FN;
        /// <summary>
        /// GetWMI clears and refills this same list instance and then returns it, so a caller
        /// holding an earlier reference sees the new contents.
        /// </summary>
        public List<WMI_VGA> List_WMI_VGA = new List<WMI_VGA>();
        /// <summary>
        /// Starts empty and is replaced by the list object of whichever back end Init_VGA
        /// initialised last. Init_VGA treats an empty list as failure.
        /// </summary>
        public List<int> List_Support_Index = new List<int>();

        /// <summary>
        /// Each flag is true only after the matching back end's init call returned true. Init_VGA
        /// also reads false here as the signal to rebuild that back end.
        /// </summary>
        public bool Init_VGA_AMD_Status = false;
        public bool Init_VGA_NVIDIA_Status = false;
        /// <summary>
        /// These lighting capability and control flags all start false, and no method in this class
        /// changes them.
        /// </summary>
        public bool Init_AMD_Illumination = false;
        public bool Init_NVIDIA_Illumination = false;
        public bool Init_NVIDIA_SLI_Illumination = false;
        public bool Init_NVIDIA_RGB_Illumination = false;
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

        /// <summary>
        /// GetWMI uses these as scratch holders for the IDs cut from each PNP id and overwrites
        /// them per adapter. After a scan they hold the values of the last adapter seen, including
        /// one that the name filter then dropped.
        /// </summary>
        private string Temp_VID = "";
        private string Temp_DID = "";
        private string Temp_SSID = "";
        private string Temp_SVID = "";

        /// <summary>
        /// The breathing counters start at 0 and the step values at 10. This class only sets these
        /// starting values.
        /// </summary>
        public int Breathing_Illumination_Run_All_Counts = 0;
        public int Breathing_Illumination_Run_SLI_Counts = 0;
        public int Breathing_Illumination_Run_GTX1_Counts = 0;
        public int Breathing_Illumination_Run_GTX2_Counts = 0;

        public int Breathing_Illumination_Run_All_Value = 10;
        public int Breathing_Illumination_Run_SLI_Value = 10;
        public int Breathing_Illumination_Run_GTX1_Value = 10;
        public int Breathing_Illumination_Run_GTX2_Value = 10;


        /// <summary>
        /// VeryCool runs in two phases, each with its own tick counter advanced by Monitor.
        /// Fan_VeryCool_Status marks the burst and Fan_VeryCool_WaitNext_Status marks the wait that
        /// follows it.
        /// </summary>
        public int Fan_VeryCool_Run_Counts = 0;
        public int Fan_VeryCool_WaitNext_Counts = 0;
        public bool Fan_VeryCool_Status = false;
        public bool Fan_VeryCool_WaitNext_Status = false;

        public bool Fan_Snow = false;

        /// <summary>
        /// Monitor overwrites this starting value whenever a desktop monitor with a DeviceID is
        /// found. If none is found, the value stays as written here.
        /// </summary>
        public string Main_Display = "\\\\\\\\.\\\\DISPLAYxx";

        /// <summary>
        /// Both start false. Compare_Support_VGA sets them when a matched row gives a clock of 0
        /// for that mode.
        /// </summary>
        public bool Default_GamingMode = false;
        public bool Default_OCMode = false;

        public bool Color_VGA_Mode = false;

        public string VGAName = "";
        public string VGAName2 = "";

        /// <summary>
        /// Compare_Support_VGA builds these per-card entries, and Init_VGA reads them to decide
        /// which vendor back ends to start. One adapter can have several entries when several table
        /// rows match it.
        /// </summary>
        public List<VGA_AdapterSettings> List_VGA_AdapterSettings = new List<VGA_AdapterSettings>();

        public bool VR_VGA_Support = false;

        /// <summary>
        /// While this is true, the three Set_*_Mode methods skip both back ends. Nothing in this
        /// class sets it.
        /// </summary>
        public bool Set_Mode_Restart = false;

        /// <summary>
        /// Only the body of Monitor takes this lock. It keeps overlapping Monitor ticks apart but
        /// does not keep Monitor apart from the setters and getters.
        /// </summary>
        private Object locker = new object();

        /// <summary>
        /// Queries Win32_VideoController, keeps the AMD and NVIDIA adapters, and splits each PNP id
        /// into VID, DID, SSID and SVID. The return value is the List_WMI_VGA field itself.
        /// </summary>
        public List<WMI_VGA> GetWMI()
        {
            // The list is cleared first, so a failed or empty scan does not leave adapters from an
            // earlier call in it.
            List_WMI_VGA.Clear();
            try
            {
                // Any WMI or parsing failure stops the scan and is swallowed. Adapters already
                // added are kept, and an empty list is returned if none were found.
                ManagementObjectSearcher MOS = new ManagementObjectSearcher(@"root\CIMV2", @"SELECT * FROM Win32_VideoController");
                // MOS.Get() runs the query, and each result becomes at most one WMI_VGA entry.
                foreach (ManagementObject mo in MOS.Get())
                {
                    WMI_VGA GPUAdapter = default(WMI_VGA);
                    GPUAdapter.Name = mo["Name"].ToString();
                    GPUAdapter.PNPDeviceID = mo["PNPDeviceID"].ToString();
                    // The four IDs are cut from fixed positions in the PNP id, for example
                    // "PCI\VEN_10DE&DEV_1B80&SUBSYS_33611462\...". SUBSYS_ is followed by 8 hex
                    // characters. The first 4 become SSID and the last 4 become SVID.
                    Temp_VID = GPUAdapter.PNPDeviceID.Substring(GPUAdapter.PNPDeviceID.IndexOf("VEN_") + 4, 4);
                    Temp_DID = GPUAdapter.PNPDeviceID.Substring(GPUAdapter.PNPDeviceID.IndexOf("DEV_") + 4, 4);
                    // With the example id, SUBSYS_ is followed by "33611462", so Temp_SSID becomes
                    // "3361" and Temp_SVID becomes "1462". If fewer than 8 characters follow the
                    // marker, Substring throws and the scan ends.
                    Temp_SSID = GPUAdapter.PNPDeviceID.Substring(GPUAdapter.PNPDeviceID.IndexOf("SUBSYS_") + 7, 8).Substring(0, 4);
                    Temp_SVID = GPUAdapter.PNPDeviceID.Substring(GPUAdapter.PNPDeviceID.IndexOf("SUBSYS_") + 7, 8).Substring(4, 4);

                    // The IDs are stored exactly as they appear in the PNP id. The later prefix
                    // match in Compare_Support_VGA is case-sensitive, so a table row written in
                    // lower-case hex would not match.
                    GPUAdapter.VID = Temp_VID;
                    GPUAdapter.DID = Temp_DID;
                    GPUAdapter.SSID = Temp_SSID;
                    GPUAdapter.SVID = Temp_SVID;

                    // Only adapters whose name contains ATI, AMD, RADEON or NVIDIA are kept, so
                    // integrated or other-vendor adapters never reach matching.
                    if (GPUAdapter.Name.ToUpper().IndexOf("ATI") >= 0 || GPUAdapter.Name.ToUpper().IndexOf("AMD") >= 0 || GPUAdapter.Name.ToUpper().IndexOf("RADEON") >= 0 || GPUAdapter.Name.ToUpper().IndexOf("NVIDIA") >= 0)
                    {
                        // The name test works on the upper-cased name, so "Radeon" or "nVidia"
                        // also pass. Because "ATI" is a substring test, any name containing those
                        // letters, such as one with "CORPORATION", passes as well.
                        List_WMI_VGA.Add(GPUAdapter);
                    }
                }
            }
            catch
            {
            }
            // After an exception this still returns the field's list, holding whatever was added
            // before the failure.
            return List_WMI_VGA;
        }


        /// <summary>
        /// Rebuilds List_VGA_AdapterSettings from the detected adapters and the two tables. Returns
        /// false when there are no adapters, the support list is null or empty, or nothing matched.
        /// List_GraphicsNumber must not be null.
        /// </summary>
        public bool Compare_Support_VGA(List<string> List_Support, List<string> List_GraphicsNumber)
        {
            // GetWMI returns the List_WMI_VGA field, so this local of the same name refers to that
            // very list. A fresh WMI scan runs on every call.
            List<WMI_VGA> List_WMI_VGA = GetWMI();
            if (List_WMI_VGA != null)
            {
                if (List_WMI_VGA.Count > 0)
                {
                    if (List_Support != null)
                    {
                        if (List_Support.Count > 0)
                        {
                            string[] TempValue;
                            // This point is reached only when adapters and support rows exist. The
                            // early false returns leave the previous List_VGA_AdapterSettings
                            // untouched.
                            List_VGA_AdapterSettings.Clear();
                            // iCount is reused as the fan-point count of the row being parsed. It
                            // is reset for each adapter and overwritten for each row.
                            int iCount = 0;
                            for (int i = 0; i < List_WMI_VGA.Count; i++)
                            {
                                iCount = 0;
                                // Every row is tried, so two rows with the same ID prefix add two
                                // entries for one adapter. The duplicate filter at the end decides
                                // which of them survive.
                                for (int j = 0; j < List_Support.Count; j++)
                                {
                                    // A table row matches only when it starts with
                                    // "VID|DID|SSID|SVID" of this adapter. IndexOf(...) == 0 is a
                                    // prefix test, so the same IDs appearing later in a row do not
                                    // count.
                                    if (List_Support[j].IndexOf(List_WMI_VGA[i].VID + "|" + List_WMI_VGA[i].DID + "|" + List_WMI_VGA[i].SSID + "|" + List_WMI_VGA[i].SVID) == 0)
                                    {
                                        // After the split, fields 0 to 3 are the matched IDs, 5 to
                                        // 7 the OC, Gaming and Silent clocks, 8 the adapter type,
                                        // 9 the fan-point count and 10 onward the Temperature/RPM
                                        // pairs. Then come 16 fan control, 17 LED level, 18 to 20
                                        // the memory values for the three modes, 21 the new clock
                                        // flag, 22 the zero fan flag, 23 the power limit and 24
                                        // the new voltage flag. Field 4 is not read from this
                                        // table.
                                        TempValue = List_Support[j].Split('|');
                                        string ttMsg = "";
                                        // Rows with 10 or fewer fields are skipped silently.
                                        // int.Parse throws on a non-numeric field, and nothing in
                                        // this method catches that.
                                        if (TempValue.Length > 10)
                                        {
                                            // Starting from default means fields not assigned
                                            // below, such as bNewVoltageGet, the Voltage_* values
                                            // and VGA_FanSetting, keep their type defaults unless
                                            // a later field sets them.
                                            VGA_AdapterSettings VGA_AdapterSettings_Temp = default(VGA_AdapterSettings);
                                            VGA_AdapterSettings_Temp.BIOSNumber = "";
                                            VGA_AdapterSettings_Temp.AdapterName = List_WMI_VGA[i].Name;
                                            VGA_AdapterSettings_Temp.PNPString = List_WMI_VGA[i].PNPDeviceID;
                                            // int.Parse accepts a leading minus, so "-1" is read
                                            // as -1 and tested below.
                                            VGA_AdapterSettings_Temp.Clock_OC = int.Parse(TempValue[5]);
                                            VGA_AdapterSettings_Temp.Clock_Gaming = int.Parse(TempValue[6]);
                                            VGA_AdapterSettings_Temp.Clock_Silent = int.Parse(TempValue[7]);
                                            VGA_AdapterSettings_Temp.AdapterType = TempValue[8];
                                            VGA_AdapterSettings_Temp.Memory_OC = 0;
                                            VGA_AdapterSettings_Temp.Memory_Gaming = 0;
                                            VGA_AdapterSettings_Temp.Memory_Silent = 0;
                                            VGA_AdapterSettings_Temp.bZero_Fan = false;
                                            VGA_AdapterSettings_Temp.iControlColorLED = 0;
                                            VGA_AdapterSettings_Temp.Support_OC = true;
                                            VGA_AdapterSettings_Temp.Support_Gaming = true;
                                            VGA_AdapterSettings_Temp.Support_Silent = true;
                                            // This power limit is used when the row has no field
                                            // 23.
                                            VGA_AdapterSettings_Temp.iPower_Limit = 100;
                                            VGA_AdapterSettings_Temp.bControlLED = false;
                                            // A clock value of -1 in the table marks the mode as
                                            // unsupported for this card.
                                            if (VGA_AdapterSettings_Temp.Clock_OC == -1)
                                            {
                                                VGA_AdapterSettings_Temp.Support_OC = false;
                                            }
                                            if (VGA_AdapterSettings_Temp.Clock_Gaming == -1)
                                            {
                                                VGA_AdapterSettings_Temp.Support_Gaming = false;
                                            }
                                            if (VGA_AdapterSettings_Temp.Clock_Silent == -1)
                                            {
                                                VGA_AdapterSettings_Temp.Support_Silent = false;
                                            }
                                            // A clock value of 0 sets the class-wide default
                                            // flags. Once any matched card sets them they stay
                                            // true, because nothing here clears them.
                                            if (VGA_AdapterSettings_Temp.Clock_Gaming == 0)
                                            {
                                                Default_GamingMode = true;
                                            }
                                            if (VGA_AdapterSettings_Temp.Clock_OC == 0)
                                            {
                                                Default_OCMode = true;
                                            }
                                            // For clock fields "1900", "0" and "-1" the text is
                                            // "(1900 0 -1)". The fields are copied as written, not
                                            // taken from the parsed ints.
                                            ttMsg = string.Format("({0} {1} {2})", TempValue[5], TempValue[6], TempValue[7]);

                                            // A count of 0 or below skips the curve:
                                            // VGA_FanSetting stays null while bGetFanCorrect stays
                                            // true.
                                            iCount = int.Parse(TempValue[9]);
                                            bool bGetFanCorrect = true;
                                            if (iCount > 0)
                                            {
                                                // A row that declares more fan points than it
                                                // carries is not read past its end. bGetFanCorrect
                                                // is set false and VGA_FanSetting stays null. For
                                                // example, iCount 3 needs Length >= 16, with pairs
                                                // at 10/11, 12/13 and 14/15.
                                                if (TempValue.Length >= 10 + iCount * 2)
                                                {
                                                    // There is one entry per declared point, in row
                                                    // order. No sorting or range check is applied to the
                                                    // temperatures or percentages.
                                                    VGA_FanSetting[] VGA_FanSetting_Temp = new VGA_FanSetting[iCount];
                                                    for (int k = 0; k < iCount; k++)
                                                    {
                                                        VGA_FanSetting_Temp[k] = new VGA_FanSetting();
                                                        // Point k sits at fields 10+2k and 11+2k, so for k =
                                                        // 1 that is fields 12 and 13.
                                                        VGA_FanSetting_Temp[k].Temperature = int.Parse(TempValue[10 + 2 * k]);
                                                        VGA_FanSetting_Temp[k].RPM_Percent = int.Parse(TempValue[10 + 2 * k + 1]);
                                                    }
                                                    VGA_AdapterSettings_Temp.VGA_FanSetting = VGA_FanSetting_Temp;
                                                }
                                                else
                                                {
                                                    // The entry is still added below, only without a fan
                                                    // curve.
                                                    bGetFanCorrect = false;
                                                }
                                            }
                                            // Optional trailing fields are read only when the row
                                            // is long enough, so shorter rows keep the defaults
                                            // set above. Length > 17 makes index 17 valid.
                                            if (TempValue.Length > 17)
                                            {
                                                // The LED field is stored twice: as a flag when it
                                                // is >= 1 and as the raw level.
                                                VGA_AdapterSettings_Temp.bControlFan = int.Parse(TempValue[16]) == 1;
                                                // A field 17 of "2" gives bControlLED true and
                                                // iControlColorLED 2, while "0" gives false and 0.
                                                // Field 16 counts only when it is exactly 1. These
                                                // fixed positions follow directly after three fan
                                                // pairs (fields 10 to 15), so with more than three
                                                // declared points the later pairs share fields 16
                                                // onward with these settings.
                                                VGA_AdapterSettings_Temp.bControlLED = int.Parse(TempValue[17]) >= 1;
                                                VGA_AdapterSettings_Temp.iControlColorLED = int.Parse(TempValue[17]);
                                            }
                                            if (TempValue.Length > 20)
                                            {
                                                // Fields 18 to 20 are read together only when field
                                                // 20 exists. A row that ends at field 19 keeps all
                                                // three memory values at 0.
                                                VGA_AdapterSettings_Temp.Memory_OC = int.Parse(TempValue[18]);
                                                VGA_AdapterSettings_Temp.Memory_Gaming = int.Parse(TempValue[19]);
                                                VGA_AdapterSettings_Temp.Memory_Silent = int.Parse(TempValue[20]);
                                            }
                                            if (TempValue.Length > 21)
                                            {
                                                // Only exactly 1 sets the flag. Any other number,
                                                // including 2, leaves it false.
                                                VGA_AdapterSettings_Temp.bNewClockSetting = int.Parse(TempValue[21]) == 1;
                                            }
                                            if (TempValue.Length > 22)
                                            {
                                                VGA_AdapterSettings_Temp.bZero_Fan = int.Parse(TempValue[22]) == 1;
                                            }
                                            if (TempValue.Length > 23)
                                            {
                                                // Parsed with App.CultureInfoUS so that a value like
                                                // "112.5" reads the same under locales that use a
                                                // comma as the decimal separator.
                                                VGA_AdapterSettings_Temp.iPower_Limit = float.Parse(TempValue[23], App.CultureInfoUS);
                                            }
                                            if (TempValue.Length > 24)
                                            {
                                                // This is the last optional field of this table.
                                                // Longer rows are accepted, and anything past index
                                                // 24 is ignored.
                                                VGA_AdapterSettings_Temp.bNewVoltageGet = int.Parse(TempValue[24]) == 1;
                                            }
                                            // The entry is added even when its fan curve was
                                            // rejected. VGA_FanSetting being null can therefore
                                            // mean either no points were declared or the row had
                                            // too few fields.
                                            List_VGA_AdapterSettings.Add(VGA_AdapterSettings_Temp);
                                            // ttMsg is built but not used afterwards in this
                                            // method.
                                            if (bGetFanCorrect && VGA_AdapterSettings_Temp.VGA_FanSetting != null)
                                            {
                                                // With points (40, 30) and (70, 80) the loop appends
                                                // " (40℃ : 30%, " and then "70℃ : 80%". With a
                                                // single point only the k == 0 branch runs, so the
                                                // trailing ", " stays.
                                                for (int k = 0; k < VGA_AdapterSettings_Temp.VGA_FanSetting.Length; k++)
                                                {
                                                    if (k == 0)
                                                    {
                                                        ttMsg = ttMsg + " (" + VGA_AdapterSettings_Temp.VGA_FanSetting[k].Temperature + "℃ : " + VGA_AdapterSettings_Temp.VGA_FanSetting[k].RPM_Percent + "%, ";
                                                    }
                                                    else if (k == VGA_AdapterSettings_Temp.VGA_FanSetting.Length - 1)
                                                    {
                                                        ttMsg = ttMsg + VGA_AdapterSettings_Temp.VGA_FanSetting[k].Temperature + "℃ : " + VGA_AdapterSettings_Temp.VGA_FanSetting[k].RPM_Percent + "%";
                                                    }
                                                    else
                                                    {
                                                        ttMsg = ttMsg + VGA_AdapterSettings_Temp.VGA_FanSetting[k].Temperature + "℃ : " + VGA_AdapterSettings_Temp.VGA_FanSetting[k].RPM_Percent + "%, ";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // This loop runs for each adapter after its support rows, so for a
                                // card found in both tables the support entry is added first.
                                for (int j = 0; j < List_GraphicsNumber.Count; j++)
                                {
                                    if (List_GraphicsNumber[j].IndexOf(List_WMI_VGA[i].VID + "|" + List_WMI_VGA[i].DID + "|" + List_WMI_VGA[i].SSID + "|" + List_WMI_VGA[i].SVID) == 0)
                                    {
                                        // Field 4 becomes BIOSNumber and takes part in the
                                        // duplicate test below. Rows that differ only in BIOS
                                        // number therefore produce separate entries.
                                        TempValue = List_GraphicsNumber[j].Split('|');
                                        string ttMsg = "";
                                        // This table has one more leading field than the support
                                        // table, the BIOS number at index 4. Every index below is
                                        // therefore shifted by +1 compared with the block above
                                        // (clocks at 6/7/8, fan count at 10, points from 11).
                                        if (TempValue.Length > 11)
                                        {
                                            VGA_AdapterSettings VGA_AdapterSettings_Temp = default(VGA_AdapterSettings);
                                            VGA_AdapterSettings_Temp.BIOSNumber = TempValue[4];
                                            VGA_AdapterSettings_Temp.AdapterName = List_WMI_VGA[i].Name;
                                            VGA_AdapterSettings_Temp.PNPString = List_WMI_VGA[i].PNPDeviceID;
                                            VGA_AdapterSettings_Temp.Clock_OC = int.Parse(TempValue[6]);
                                            VGA_AdapterSettings_Temp.Clock_Gaming = int.Parse(TempValue[7]);
                                            VGA_AdapterSettings_Temp.Clock_Silent = int.Parse(TempValue[8]);
                                            VGA_AdapterSettings_Temp.AdapterType = TempValue[9];
                                            // Unlike the support-table block, this block sets the
                                            // Voltage_* values to 0 explicitly. The result is the
                                            // same as the numeric default.
                                            VGA_AdapterSettings_Temp.Voltage_OC = 0;
                                            VGA_AdapterSettings_Temp.Voltage_Gaming = 0;
                                            VGA_AdapterSettings_Temp.Voltage_Silent = 0;
                                            VGA_AdapterSettings_Temp.Memory_OC = 0;
                                            VGA_AdapterSettings_Temp.Memory_Gaming = 0;
                                            VGA_AdapterSettings_Temp.Memory_Silent = 0;
                                            VGA_AdapterSettings_Temp.bZero_Fan = false;
                                            VGA_AdapterSettings_Temp.iControlColorLED = 0;
                                            VGA_AdapterSettings_Temp.Support_OC = true;
                                            VGA_AdapterSettings_Temp.Support_Gaming = true;
                                            VGA_AdapterSettings_Temp.Support_Silent = true;
                                            VGA_AdapterSettings_Temp.iPower_Limit = 100;
                                            VGA_AdapterSettings_Temp.bControlLED = false;
                                            if (VGA_AdapterSettings_Temp.Clock_OC == -1)
                                            {
                                                VGA_AdapterSettings_Temp.Support_OC = false;
                                            }
                                            if (VGA_AdapterSettings_Temp.Clock_Gaming == -1)
                                            {
                                                VGA_AdapterSettings_Temp.Support_Gaming = false;
                                            }
                                            if (VGA_AdapterSettings_Temp.Clock_Silent == -1)
                                            {
                                                VGA_AdapterSettings_Temp.Support_Silent = false;
                                            }
                                            if (VGA_AdapterSettings_Temp.Clock_Gaming == 0)
                                            {
                                                Default_GamingMode = true;
                                            }
                                            if (VGA_AdapterSettings_Temp.Clock_OC == 0)
                                            {
                                                Default_OCMode = true;
                                            }
                                            ttMsg = string.Format("({0} {1} {2})", TempValue[6], TempValue[7], TempValue[8]);

                                            // Field 10 is the point count in this table. A count
                                            // of 0 or below leaves no fan curve.
                                            iCount = int.Parse(TempValue[10]);
                                            bool bGetFanCorrect = true;
                                            if (iCount > 0)
                                            {
                                                // For iCount 3 the row needs Length >= 17, with
                                                // pairs at 11/12, 13/14 and 15/16.
                                                if (TempValue.Length >= 11 + iCount * 2)
                                                {
                                                    VGA_FanSetting[] VGA_FanSetting_Temp = new VGA_FanSetting[iCount];
                                                    for (int k = 0; k < iCount; k++)
                                                    {
                                                        VGA_FanSetting_Temp[k] = new VGA_FanSetting();
                                                        VGA_FanSetting_Temp[k].Temperature = int.Parse(TempValue[11 + 2 * k]);
                                                        VGA_FanSetting_Temp[k].RPM_Percent = int.Parse(TempValue[11 + 2 * k + 1]);
                                                    }
                                                    VGA_AdapterSettings_Temp.VGA_FanSetting = VGA_FanSetting_Temp;
                                                }
                                                else
                                                {
                                                    bGetFanCorrect = false;
                                                }
                                            }
                                            // Length > 18 makes index 18 valid. Field 17 is fan
                                            // control and field 18 the LED level, both read as in
                                            // the support block.
                                            if (TempValue.Length > 18)
                                            {
                                                VGA_AdapterSettings_Temp.bControlFan = int.Parse(TempValue[17]) == 1;
                                                VGA_AdapterSettings_Temp.bControlLED = int.Parse(TempValue[18]) >= 1;
                                                VGA_AdapterSettings_Temp.iControlColorLED = int.Parse(TempValue[18]);
                                            }
                                            // The memory values come from fields 19 to 21 and are
                                            // read only when field 21 exists.
                                            if (TempValue.Length > 21)
                                            {
                                                VGA_AdapterSettings_Temp.Memory_OC = int.Parse(TempValue[19]);
                                                VGA_AdapterSettings_Temp.Memory_Gaming = int.Parse(TempValue[20]);
                                                VGA_AdapterSettings_Temp.Memory_Silent = int.Parse(TempValue[21]);
                                            }
                                            if (TempValue.Length > 22)
                                            {
                                                VGA_AdapterSettings_Temp.bNewClockSetting = int.Parse(TempValue[22]) == 1;
                                            }
                                            if (TempValue.Length > 23)
                                            {
                                                VGA_AdapterSettings_Temp.bZero_Fan = int.Parse(TempValue[23]) == 1;
                                            }
                                            if (TempValue.Length > 24)
                                            {
                                                // The power limit is field 24 in this table. No
                                                // new-voltage field is read here, so bNewVoltageGet
                                                // keeps its default for entries from this table.
                                                VGA_AdapterSettings_Temp.iPower_Limit = float.Parse(TempValue[24], App.CultureInfoUS);
                                            }
                                            // As in the support block, the entry is added whether
                                            // or not its fan curve was accepted.
                                            List_VGA_AdapterSettings.Add(VGA_AdapterSettings_Temp);
                                            if (bGetFanCorrect && VGA_AdapterSettings_Temp.VGA_FanSetting != null)
                                            {
                                                for (int k = 0; k < VGA_AdapterSettings_Temp.VGA_FanSetting.Length; k++)
                                                {
                                                    if (k == 0)
                                                    {
                                                        ttMsg = ttMsg + " (" + VGA_AdapterSettings_Temp.VGA_FanSetting[k].Temperature + "℃ : " + VGA_AdapterSettings_Temp.VGA_FanSetting[k].RPM_Percent + "%, ";
                                                    }
                                                    else if (k == VGA_AdapterSettings_Temp.VGA_FanSetting.Length - 1)
                                                    {
                                                        ttMsg = ttMsg + VGA_AdapterSettings_Temp.VGA_FanSetting[k].Temperature + "℃ : " + VGA_AdapterSettings_Temp.VGA_FanSetting[k].RPM_Percent + "%";
                                                    }
                                                    else
                                                    {
                                                        ttMsg = ttMsg + VGA_AdapterSettings_Temp.VGA_FanSetting[k].Temperature + "℃ : " + VGA_AdapterSettings_Temp.VGA_FanSetting[k].RPM_Percent + "%, ";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (List_VGA_AdapterSettings != null)
                            {
                                if (List_VGA_AdapterSettings.Count > 0)
                                {
                                    // The new list is built in first-seen order: for each adapter,
                                    // its support-table entries come before its graphics-table
                                    // entries. Within any duplicate group, the first entry is the
                                    // one kept.
                                    List<VGA_AdapterSettings> List_VGA_AdapterSettings_New = new List<VGA_AdapterSettings>();
                                    for (int i = 0; i < List_VGA_AdapterSettings.Count; i++)
                                    {
                                        bool bAddOrNot = false;
                                        for (int j = 0; j < List_VGA_AdapterSettings_New.Count; j++)
                                        {
                                            // Two entries count as duplicates when their
                                            // BIOSNumber matches and their PNP strings match up to
                                            // the last backslash. The instance suffix after it is
                                            // ignored, so the same card matched by both tables is
                                            // kept only once. Entries from the support table have
                                            // an empty BIOSNumber, so they only collide with each
                                            // other.
                                            if (List_VGA_AdapterSettings_New[j].BIOSNumber == List_VGA_AdapterSettings[i].BIOSNumber && List_VGA_AdapterSettings_New[j].PNPString.Substring(0, List_VGA_AdapterSettings_New[j].PNPString.LastIndexOf('\\')) == List_VGA_AdapterSettings[i].PNPString.Substring(0, List_VGA_AdapterSettings[i].PNPString.LastIndexOf('\\')))
                                            {
                                                // For example, take two identical cards whose PNP
                                                // ids differ only after the last backslash and which
                                                // are matched by the same support row. They share
                                                // BIOSNumber "" and the same prefix, so only the
                                                // first card's entry survives.
                                                bAddOrNot = true;
                                            }
                                        }
                                        if (!bAddOrNot)
                                        {
                                            List_VGA_AdapterSettings_New.Add(List_VGA_AdapterSettings[i]);
                                        }
                                    }
                                    // The check always passes when the source list was non-empty,
                                    // because its first entry is always kept. The list is then
                                    // replaced, and true is returned even if no fresh match was
                                    // added.
                                    if (List_VGA_AdapterSettings_New.Count > 0)
                                    {
                                        // Clear empties the old list object before the field is
                                        // pointed at the new one. Any code still holding the old
                                        // reference then sees an empty list.
                                        List_VGA_AdapterSettings.Clear();
                                        List_VGA_AdapterSettings = List_VGA_AdapterSettings_New;
                                    }
                                    // True means at least one adapter matched a table row,
                                    // counting rows from both the support table and the
                                    // graphics-number table.
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // This is reached when GetWMI found no adapters or the support list is null or empty,
            // in which case the earlier settings are kept. It is also reached when no row matched,
            // which leaves the list empty after the Clear above.
            return false;
        }

        /// <summary>
        /// Starts each vendor library once per vendor found. A back end is rebuilt if an earlier
        /// init failed. Returns false if any present vendor failed to start or no supported adapter
        /// index is reported.
        /// </summary>
        public bool Init_VGA()
        {
            // Init_VGA depends on the entries built by Compare_Support_VGA, so that method must
            // run first. With an empty list neither back end starts, and the List_Support_Index
            // check decides the result from whatever an earlier call left there.
            if (List_VGA_AdapterSettings != null)
            {
                bool AMD_VGA = false;
                bool NVIDIA_VGA = false;
                // All entries are visited. Once a back end has started successfully, later entries
                // of the same vendor skip it. While its init keeps failing, each further entry of
                // that vendor builds and tries a fresh one, so two AMD entries with a failing init
                // construct two Class_ADL_FN objects in one call.
                for (int i = 0; i < List_VGA_AdapterSettings.Count; i++)
                {
                    // The vendor is decided by the PNP prefix: VEN_1002 goes to the ADL back end
                    // and VEN_10DE to the NDA back end.
                    if (List_VGA_AdapterSettings[i].PNPString.IndexOf(@"PCI\VEN_1002") == 0)
                    {
                        AMD_VGA = true;
                        if (ADL_FN == null || (ADL_FN != null && !Init_VGA_AMD_Status))
                        {
                            ADL_FN = new Class_ADL_FN(this);
                            // The flag stores the init result, and that result gates all later
                            // forwarding to this back end.
                            Init_VGA_AMD_Status = ADL_FN.Init_ADL_Fn();
                            // Whichever back end initialises last supplies List_Support_Index, so
                            // with both vendors present it holds the last one's list.
                            List_Support_Index = ADL_FN.List_Support_Index;
                        }
                    }
                    else if (List_VGA_AdapterSettings[i].PNPString.IndexOf(@"PCI\VEN_10DE") == 0)
                    {
                        NVIDIA_VGA = true;
                        if (NDA_FN == null || (NDA_FN != null && !Init_VGA_NVIDIA_Status))
                        {
                            // Same retry rule as the AMD branch, using Init_VGA_NVIDIA_Status.
                            NDA_FN = new Class_NDA_FN(this);
                            Init_VGA_NVIDIA_Status = NDA_FN.Init_NDA_Fn();
                            List_Support_Index = NDA_FN.List_Support_Index;
                        }
                    }
                }
                // AMD failure is checked first, so when both vendors fail the result is false
                // either way. A vendor with no entry in the list does not affect the result.
                if (AMD_VGA && !Init_VGA_AMD_Status)
                {
                    return false;
                }
                else if (NVIDIA_VGA && !Init_VGA_NVIDIA_Status)
                {
                    return false;
                }
                // Even when the drivers start, a run with no supported adapter index counts as
                // failure.
                if (List_Support_Index.Count == 0)
                {
                    return false;
                }
                // If both back ends were already running from an earlier call, no assignment
                // happens in this call. List_Support_Index then keeps the list from that earlier
                // init.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Periodic tick, serialised by locker. It refreshes the main display name, polls both back
        /// ends and advances the VeryCool timers.
        /// </summary>
        public void Monitor()
        {
            lock (locker)
            {
                // The monitor query runs on every tick and has no try/catch, so a WMI failure
                // propagates to the caller. The lock statement still releases the lock.
                ManagementObjectSearcher MOS = new ManagementObjectSearcher(@"root\CIMV2", @"SELECT * FROM Win32_DesktopMonitor");
                foreach (ManagementObject mo in MOS.Get())
                {
                    if (mo["DeviceID"] != null)
                    {
                        // For example, DeviceID "DesktopMonitor1" becomes "\\.\DISPLAY1" after the
                        // Replace below.
                        Main_Display = mo["DeviceID"].ToString();
                        // The WMI DeviceID "DesktopMonitorN" is rewritten to the "\\.\DISPLAYN"
                        // form. When several monitors are present, the last one enumerated wins.
                        Main_Display = Main_Display.Replace("DesktopMonitor", "\\\\.\\DISPLAY");
                    }
                }
                // AMD is polled before NVIDIA, and each poll runs only for a back end whose init
                // succeeded.
                if (ADL_FN != null && Init_VGA_AMD_Status)
                {
                    ADL_FN.Monitor();
                }
                if (NDA_FN != null && Init_VGA_NVIDIA_Status)
                {
                    NDA_FN.Monitor();
                }
                // The VeryCool burst lasts 31 ticks (count > 30). It is then followed by a
                // 301-tick wait phase before Fan_VeryCool_WaitNext_Status clears.
                if (Fan_VeryCool_Status)
                {
                    // After VeryCool() the count goes 1, 2, up to 31. On the tick it reaches 31
                    // the burst ends, and because the wait check below runs in the same tick, the
                    // wait count already becomes 1 on that tick.
                    Fan_VeryCool_Run_Counts = Fan_VeryCool_Run_Counts + 1;
                    if (Fan_VeryCool_Run_Counts > 30)
                    {
                        Fan_VeryCool_Status = false;
                        Fan_VeryCool_Run_Counts = 0;
                        Fan_VeryCool_WaitNext_Status = true;
                    }
                }
                if (Fan_VeryCool_WaitNext_Status)
                {
                    Fan_VeryCool_WaitNext_Counts = Fan_VeryCool_WaitNext_Counts + 1;
                    // The wait ends on the tick its count reaches 301, and the count is reset to
                    // 0.
                    if (Fan_VeryCool_WaitNext_Counts > 300)
                    {
                        Fan_VeryCool_WaitNext_Counts = 0;
                        Fan_VeryCool_WaitNext_Status = false;
                    }
                }
            }
        }
        /// <summary>
        /// Restarts the burst count. It does not clear an ongoing wait phase.
        /// </summary>
        public void VeryCool()
        {
            // Calling this during a burst restarts the count from 0, so the burst runs a full 31
            // ticks from the latest call.
            Fan_VeryCool_Run_Counts = 0;
            Fan_VeryCool_Status = true;
        }
        /// <summary>
        /// Clears both phases at once, so the next Monitor tick advances neither counter.
        /// </summary>
        public void VeryCool_Reset()
        {
            Fan_VeryCool_Run_Counts = 0;
            Fan_VeryCool_WaitNext_Counts = 0;
            Fan_VeryCool_Status = false;
            Fan_VeryCool_WaitNext_Status = false;
        }
        /// <summary>
        /// NVIDIA receives the state before AMD. When both vendors are running, both receive it.
        /// </summary>
        public void Set_ZeroFrozr(bool state)
        {
            if (NDA_FN != null && Init_VGA_NVIDIA_Status)
            {
                NDA_FN.Set_ZeroFrozr(state);
            }
            if (ADL_FN != null && Init_VGA_AMD_Status)
            {
                ADL_FN.Set_ZeroFrozr(state);
            }
        }
        /// <summary>
        /// A user-initiated call (bAuto false) cancels any VeryCool burst or wait. Automatic calls
        /// leave it running. When Set_Mode_Restart is true, no mode is sent to either back end.
        /// </summary>
        public void Set_OC_Mode(bool bAuto=false)
        {
            // The reset comes before the restart check, so a user call cancels VeryCool even when
            // Set_Mode_Restart holds back the mode itself.
            if (!bAuto)
            {
                VeryCool_Reset();
            }
            if (!Set_Mode_Restart)
            {
                // AMD receives the mode before NVIDIA.
                if (Init_VGA_AMD_Status && ADL_FN != null)
                {
                    ADL_FN.Set_OC_Mode();
                }
                if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                {
                    NDA_FN.Set_OC_Mode();
                }
            }
        }

        /// <summary>
        /// Same rules as Set_OC_Mode, forwarding Set_Gaming_Mode instead.
        /// </summary>
        public void Set_Gaming_Mode(bool bAuto = false)
        {
            if (!bAuto)
            {
                VeryCool_Reset();
            }
            if (!Set_Mode_Restart)
            {
                if (Init_VGA_AMD_Status && ADL_FN != null)
                {
                    ADL_FN.Set_Gaming_Mode();
                }
                if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                {
                    NDA_FN.Set_Gaming_Mode();
                }
            }
        }

        /// <summary>
        /// Same rules as Set_OC_Mode, forwarding Set_Silent_Mode instead.
        /// </summary>
        public void Set_Silent_Mode(bool bAuto = false)
        {
            if (!bAuto)
            {
                VeryCool_Reset();
            }
            if (!Set_Mode_Restart)
            {
                if (Init_VGA_AMD_Status && ADL_FN != null)
                {
                    ADL_FN.Set_Silent_Mode();
                }
                if (Init_VGA_NVIDIA_Status && NDA_FN != null)
                {
                    NDA_FN.Set_Silent_Mode();
                }
            }
        }

        /// <summary>
        /// NVIDIA only. False is returned both when G-Sync is off and when no NVIDIA back end is
        /// running, so the result alone does not tell these apart.
        /// </summary>
        public bool Get_G_Sync_State()
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                return NDA_FN.Get_G_Sync_State();
            }
            return false;
        }

        /// <summary>
        /// NVIDIA only. Without an initialised NVIDIA back end the call does nothing.
        /// </summary>
        public void Set_G_Sync_State(bool state)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_G_Sync_State(state);
            }
        }

        /// <summary>
        /// This single-value overload is NVIDIA only and has no effect on an AMD-only system.
        /// </summary>
        public void Set_IlluminationAll(int value)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationAll(value);
            }
        }

        /// <summary>
        /// AMD-only overload with timing arguments. On NVIDIA systems, use the single-value
        /// overload instead.
        /// </summary>
        public void Set_IlluminationAll(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                ADL_FN.Set_IlluminationAll( cmd,  led1,  led2,  ontime,  offtime,  chgtime,  darktime,  duty, One);
            }
        }

        /// <summary>
        /// When both vendors are running this goes to both, NVIDIA first. Only the colour channels
        /// are scaled; the timing and brightness values pass through unchanged.
        /// </summary>
        public void Set_IlluminationAllColor_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                // Colour channels from 0..255 are scaled to 1..32 before sending, for example
                // 255/8+1 = 32, 0/8+1 = 1, and the default 32 gives 5.
                NDA_FN.Set_IlluminationAllColor_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
            }
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                // Integer division rounds down, so 7 gives 1 and 8 gives 2. There is no clamping,
                // so 300 would be sent as 38.
                ADL_FN.Set_IlluminationAllColor_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
            }
        }

        /// <summary>
        /// led and bright pass through unchanged, while r, g and b get the same /8+1 scaling as the
        /// RGB setter, so 128 becomes 17.
        /// </summary>
        public void Set_IlluminationAllColor_Music( int led, int bright, int r, int g, int b)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationAllColor_Music(led, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1);
            }
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                ADL_FN.Set_IlluminationAllColor_Music(led, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1);
            }
        }

        /// <summary>
        /// NVIDIA only. This class has no AMD counterpart for it.
        /// </summary>
        public void Set_IlluminationSLI(int value)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationSLI(value);
            }
        }

        /// <summary>
        /// NVIDIA-side overload. The AMD side uses the overload with timing arguments below.
        /// </summary>
        public void Set_IlluminationGTX1(int value)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationGTX1(value);
            }
        }


        /// <summary>
        /// AMD only. On an NVIDIA-only system it does nothing.
        /// </summary>
        public void Set_IlluminationGTX1(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                ADL_FN.Set_IlluminationGTX1(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
        }

        /// <summary>
        /// Same forwarding order and channel scaling as Set_IlluminationAllColor_RGB, aimed at the
        /// GTX1 target.
        /// </summary>
        public void Set_IlluminationGTX1Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationGTX1Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
            }
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                ADL_FN.Set_IlluminationGTX1Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
            }
        }

        /// <summary>
        /// Same pass-through and /8+1 channel scaling as Set_IlluminationAllColor_Music, aimed at
        /// the GTX1 target.
        /// </summary>
        public void Set_IlluminationGTX1Color_Music(int led, int bright, int r, int g, int b)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationGTX1Color_Music(led, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1);
            }
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                ADL_FN.Set_IlluminationGTX1Color_Music( led,  bright,  r / 8 + 1,  g / 8 + 1,  b / 8 + 1);
            }
        }

        /// <summary>
        /// NVIDIA only. The AMD side uses the overload with timing arguments.
        /// </summary>
        public void Set_IlluminationGTX2(int value)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationGTX2(value);
            }
        }

        /// <summary>
        /// AMD only. On an NVIDIA-only system it does nothing.
        /// </summary>
        public void Set_IlluminationGTX2(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                ADL_FN.Set_IlluminationGTX2(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
        }

        /// <summary>
        /// NVIDIA takes precedence and always reports success. Otherwise the result comes straight
        /// from ADL_FN when it exists and is initialised, and is false when it is not.
        /// </summary>
        public bool Set_IlluminationGTX2Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationGTX2Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
                // When NVIDIA is running, AMD is not called at all. This differs from the All and
                // GTX1 RGB setters, which forward to both vendors.
                return true;
            }
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                return ADL_FN.Set_IlluminationGTX2Color_RGB(cmd, led1, led2, ontime, offtime, time, darktime, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1, One);
            }
            return false;
        }

        /// <summary>
        /// Same pass-through and channel scaling as the other Music setters, NVIDIA first.
        /// </summary>
        public void Set_IlluminationGTX2Color_Music(int led, int bright, int r, int g, int b)
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                NDA_FN.Set_IlluminationGTX2Color_Music(led, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1);
            }
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                ADL_FN.Set_IlluminationGTX2Color_Music(led, bright, r / 8 + 1, g / 8 + 1, b / 8 + 1);
            }
        }

        public int Get_Illumination()
        {
            if (Init_VGA_NVIDIA_Status && NDA_FN != null)
            {
                return NDA_FN.Get_Illumination();
            }
            // 100 is the value returned when no NVIDIA back end is running.
            return 100;
        }

        /// <summary>
        /// AMD only. False is also returned without an initialised AMD back end, so false alone
        /// does not show that AMD answered.
        /// </summary>
        public bool CheckLEDOneShotOverAll()
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                return ADL_FN.CheckLEDOneShotOverAll();
            }
            return false;
        }

        /// <summary>
        /// Same rule as CheckLEDOneShotOverAll, for the VGA1 check.
        /// </summary>
        public bool CheckLEDOneShotOverVGA1()
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                return ADL_FN.CheckLEDOneShotOverVGA1();
            }
            return false;
        }

        /// <summary>
        /// Same rule as CheckLEDOneShotOverAll, for the VGA2 check.
        /// </summary>
        public bool CheckLEDOneShotOverVGA2()
        {
            if (Init_VGA_AMD_Status && ADL_FN != null)
            {
                return ADL_FN.CheckLEDOneShotOverVGA2();
            }
            return false;
        }

        /// <summary>
        /// The first initialised vendor whose MainAdapterIndex is set answers. AdapterIndex indexes
        /// that vendor's Array_GraphicsInfo directly and is not range-checked here.
        /// </summary>
        public int GetCurrentGPUClock(int AdapterIndex)
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                // Reads a field stored in the back end's Array_GraphicsInfo rather than calling a
                // back-end method.
                return ADL_FN.Array_GraphicsInfo[AdapterIndex].GPU_Clock_Current;
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Array_GraphicsInfo[AdapterIndex].GPU_Clock_Current;
            }
            return 0;
        }

        /// <summary>
        /// Takes no adapter index. The NVIDIA branch asks for the clock of the main adapter.
        /// </summary>
        public int GetGPUClockSet()
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                // The AMD branch does not query a set clock; it returns the fixed 999.
                return 999;
            }

            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Get_GPUClock(NDA_FN.MainAdapterIndex);
            }
            return 0;
        }

        /// <summary>
        /// Same vendor order and index rules as GetCurrentGPUClock, reading the GPU_Usage field
        /// instead.
        /// </summary>
        public int Get_GPU_Usage(int AdapterIndex)
        {

            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Array_GraphicsInfo[AdapterIndex].GPU_Usage;
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Array_GraphicsInfo[AdapterIndex].GPU_Usage;
            }
            return 0;
        }

        /// <summary>
        /// Calls the back end's Get_Performance instead of reading Array_GraphicsInfo directly. AMD
        /// answers first when both vendors are running.
        /// </summary>
        public int Get_Performance(int AdapterIndex)
        {

            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Get_Performance(AdapterIndex);
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Get_Performance(AdapterIndex);
            }
            return 0;
        }

        /// <summary>
        /// Temperature comes from the back end, AMD first. The fallback of 0 looks the same as a
        /// real reading of 0.
        /// </summary>
        public int Get_Temperature(int AdapterIndex)
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Get_Temperature(AdapterIndex);
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Get_Temperature(AdapterIndex);
            }
            return 0;
        }

        /// <summary>
        /// The back ends name this Get_GetFanSpeed, and the result is passed through unchanged.
        /// </summary>
        public int Get_Current_Fan(int AdapterIndex)
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Get_GetFanSpeed(AdapterIndex);
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Get_GetFanSpeed(AdapterIndex);
            }
            return 0;
        }

        /// <summary>
        /// Returns a float. AMD uses Get_Current_Vol while NVIDIA uses Get_GetVoltage, and the
        /// fallback is 0.
        /// </summary>
        public float Get_Current_Vol(int AdapterIndex)
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Get_Current_Vol(AdapterIndex);
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Get_GetVoltage(AdapterIndex);
            }
            return 0;
        }

        /// <summary>
        /// Always reports for the vendor's main adapter, not a caller-chosen one.
        /// </summary>
        public int Get_Noise_Level()
        {

            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Get_Noise_Level(ADL_FN.MainAdapterIndex);
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Get_Noise_Level(NDA_FN.MainAdapterIndex);
            }
            return 0;
        }

        /// <summary>
        /// The two vendors store this value under different field names: Memory_Clock for AMD and
        /// VRAM_Clock_Current for NVIDIA.
        /// </summary>
        public int GetCurrentVRAMClock(int AdapterIndex)
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Array_GraphicsInfo[AdapterIndex].Memory_Clock;
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Array_GraphicsInfo[AdapterIndex].VRAM_Clock_Current;
            }
            return 0;
        }

        /// <summary>
        /// Same vendor order as the other getters, returning 0 when neither back end is ready.
        /// </summary>
        public int Get_VRAM_Performance(int AdapterIndex)
        {
            if (ADL_FN != null && Init_VGA_AMD_Status && ADL_FN.MainAdapterIndex > -1)
            {
                return ADL_FN.Get_VRAM_Performance(AdapterIndex);
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status && NDA_FN.MainAdapterIndex > -1)
            {
                return NDA_FN.Get_VRAM_Performance(AdapterIndex);
            }
            return 0;
        }

        /// <summary>
        /// Only back ends that finished initialising are torn down. The references and status flags
        /// are left as they are.
        /// </summary>
        public void Destroy()
        {
            // AMD is torn down before NVIDIA.
            if (ADL_FN != null && Init_VGA_AMD_Status)
            {
                ADL_FN.Destroy_ADL_Fn();
            }
            if (NDA_FN != null && Init_VGA_NVIDIA_Status)
            {
                NDA_FN.Destroy_NDA_Fn();
            }
        }
    }
}
