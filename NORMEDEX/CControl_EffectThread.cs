namespace NORMEDEX
{
    using Microsoft.Win32;
    using MLModule;
    using MsiHid;
    using MysticLight3;
    using SyncData;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// The device control's state and its effect thread: every part that runs its own style
    /// (LEDEffect) gets that style and colour sent to its device once its effect counter is back
    /// at 0, which ResetItem and SyncItem do. The graphics-card and EC timers run on threads of
    /// their own, each for the style of the parts it drives.
    /// </summary>
    internal partial class CControl
    {
        internal MB_Control mb_control = new MB_Control();
        internal Class_Fun_VGA vga_control = new Class_Fun_VGA();
        internal Renesas_Fan Device_Renesas_Fan = new Renesas_Fan();
        internal MSI_MLC Device_MSI_MLC = new MSI_MLC();
        internal MAG_Monitor Device_MAG = new MAG_Monitor();
        internal Ballistix_DRAM micron_ballistix = new Ballistix_DRAM();
        internal K95_Keyboard Keyboard_K95 = new K95_Keyboard();
        internal ST100_Headset Headset_ST100_RGB = new ST100_Headset();

        /// <summary>
        /// The key, under HKEY_LOCAL_MACHINE, that the maker's programs share to sync their
        /// devices with this one (LED_bAllSync, LED_PreSync, LED_HotkeySync).
        /// </summary>
        internal string MultiDeviceKey = Environment.Is64BitOperatingSystem ? @"SOFTWARE\Wow6432Node\MSI\MultiDevice" : @"SOFTWARE\MSI\MultiDevice";

        /// <summary>
        /// False until a change asks the effect thread to apply the parts; the start sets it.
        /// </summary>
        internal bool Running = false;
        private bool bIsInitialed = false;

        // Per part index: the effect step (0 sends the part's setting), colour step and rainbow step.
        internal int[] Array_DeviceEffectCounts = new int[0];
        private int[] Array_DeviceColorCounts = new int[0];
        private int[] Array_DeviceRainbowCounts = new int[0];

        // The styles and colours the timers run.
        private EnumStyle NV_Style = EnumStyle.Off;
        private EnumStyle NBKB_Style = EnumStyle.Off;
        private EnumStyle SPB_SIO_Style = EnumStyle.Off;
        private int SPBSIO_R = 0;
        private int SPBSIO_G = 0;
        private int SPBSIO_B = 0;
        private IntPtr NB_Keyboard_Handle = IntPtr.Zero;
        private int NB_RainbowCount = 0;
        private byte NB_RainbowR = 0xff;
        private byte NB_RainbowG = 0;
        private byte NB_RainbowB = 0;

        // Music and the colours last sent per header, cleared by ResetItem so they are sent again.
        private int iMusicVolume = 0;
        private int iMusicChangeCount = 0;
        private int ValueL = 0;
        private int ValueR = 0;
        private bool bMusicSet = false;
        private bool bMusicSet_MysticLight = false;
        private bool bMusicSet_JRAINBOW = false;
        private bool bMusicSet_JRAINBOW2 = false;
        private bool bMusicSet_JCORSAIR = false;
        private bool bMusicSet_MAG = false;
        private string sCurrentTempColor = "";
        private string sCurrentTempColorExt = "";
        private string sCurrentTempColorExt2 = "";
        private string sCurrentTempColorJR = "";
        private string sCurrentTempColorJR2 = "";
        private string sCurrentTempColorJC = "";
        private string sCurrentTempColorJP1 = "";
        private string sCurrentTempColorJP2 = "";
        private string sCurrentTempColorJP3 = "";
        private string sCurrentTempColorJP4 = "";
        private string sCurrentTempColorM1 = "";
        private string sCurrentTempColorM2 = "";
        private string sCurrentTempColorM3 = "";
        private string sCurrentTempColorM4 = "";
        private string sCurrentTempColorM5 = "";
        private string sCurrentTempColorM6 = "";

        // Graphics cards: the LEDs selected per card (bits 1, 2 and 4), and memory lighting steps.
        private int[] iGTXLEDSelect = new int[8];
        private int galaxyLed = 0;
        private int galaxycolorCount = 0;
        private bool bGSK_DRAM_LOOP = false;

        /// <summary>
        /// Whether the device of a part was found: the lighting controllers by the start, graphics
        /// cards (MainDevice is VID, DID, SSID and SVID) by WMI, USB devices on the HID bus, and
        /// the embedded controller once the board is known.
        /// </summary>
        internal bool IsDevicePresent(PartItem item)
        {
            switch (item.Chipest[0])
            {
                case EnumChipest._7B10:
                case EnumChipest._7B10_LED:
                    return App.Device_7B10 != null;
                case EnumChipest._7B12_LED:
                    return App.Device_7B12 != null;
                case EnumChipest._7B16_LED:
                    return App.Device_7B16 != null;
                case EnumChipest._B926:
                    return App.Device_B926 != null;
                case EnumChipest._ENE500:
                case EnumChipest._ENE500_2:
                    return mb_control.MB_Info.Market != "";
            }
            if (item.ItemType.IndexOf("V") > -1 || item.ItemType == "S01")
            {
                List<WMI_VGA> cards = vga_control.GetWMI();
                int adapter = item.ExtendParameter1[1];
                return adapter < cards.Count && cards[adapter].VID + cards[adapter].DID + cards[adapter].SSID + cards[adapter].SVID == item.MainDevice;
            }
            if (item.MainDevice.StartsWith("VID_"))
            {
                return HID_Basic.IsDeviceConnect(Convert.ToInt32(item.MainDevice.Substring(4, 4), 16), Convert.ToInt32(item.MainDevice.Substring(13, 4), 16), 0, 0) == 1;
            }
            return false;
        }

        /// <summary>
        /// Starts the effect thread and the timers, and has every part applied once.
        /// </summary>
        internal void Start()
        {
            Running = true;
            StartThread(IlluminationMonitor);
            StartThread(() => RunTimer(() => NV_Style, TimerNVSLI_LED));
            StartThread(() => RunTimer(() => NB_Keyboard_Handle != IntPtr.Zero ? NBKB_Style : EnumStyle.Off, TimerNBKB_LED));
            StartThread(() => RunTimer(() => NB_Keyboard_Handle == IntPtr.Zero ? NBKB_Style : EnumStyle.Off, TimerNBECRAM_LED));
            StartThread(() => RunTimer(() => HasPart(EnumChipest._ENE500) ? SPB_SIO_Style : EnumStyle.Off, TimerSPBSIO1_LED));
            StartThread(() => RunTimer(() => HasPart(EnumChipest._ENE500_2) ? SPB_SIO_Style : EnumStyle.Off, TimerSPBSIO2_LED));
        }

        private static void StartThread(ThreadStart start)
        {
            Thread thread = new Thread(start);
            thread.IsBackground = true;
            thread.Start();
        }

        private static bool HasPart(EnumChipest chipset)
        {
            return CLEDParser.List_PartItem.Exists(x => x.LEDEffect && x.Chipest[0] == chipset);
        }

        /// <summary>
        /// Runs one timer cycle after another while its style is one the timer animates.
        /// </summary>
        private static void RunTimer(Func<EnumStyle> style, Action cycle)
        {
            while (true)
            {
                EnumStyle current = style();
                if (current == EnumStyle.Breathing || current == EnumStyle.Blink || current == EnumStyle.Flicker)
                    cycle();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Sends each part whose effect counter is at 0 its style and colour, then counts on.
        /// </summary>
        private void IlluminationMonitor()
        {
            while (true)
            {
                if (Running)
                {
                    int count = CLEDParser.List_PartItem.Count;
                    if (Array_DeviceEffectCounts.Length != count)
                        Array.Resize<int>(ref Array_DeviceEffectCounts, count);
                    if (Array_DeviceColorCounts.Length != count)
                        Array.Resize<int>(ref Array_DeviceColorCounts, count);
                    if (Array_DeviceRainbowCounts.Length != count)
                        Array.Resize<int>(ref Array_DeviceRainbowCounts, count);
                    for (int i = 0; i < count; i++)
                    {
                        if (!CLEDParser.List_PartItem[i].LEDEffect)
                        {
                            // A part that a synced group drives gets its own setting sent again
                            // once it leaves the group (its LEDEffect turns true).
                            Array_DeviceEffectCounts[i] = 0;
                            continue;
                        }
                        try
                        {
                            if (Array_DeviceEffectCounts[i] == 0)
                                ApplyItem(CLEDParser.List_PartItem[i]);
                        }
                        catch
                        {
                        }
                        if (Array_DeviceEffectCounts[i] < 1)
                            Array_DeviceEffectCounts[i]++;
                    }
                    bIsInitialed = true;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Sends a part's selected style, colour, speed and brightness to its device.
        /// </summary>
        private void ApplyItem(PartItem item)
        {
            EnumStyle style = item.Style[item.StyleSelectIndex];
            byte r = item.RGBValue[0], g = item.RGBValue[1], b = item.RGBValue[2];
            byte speed = (byte)(item.Speed[1] - 1);
            byte brightness = (byte)(item.Brightness[1] * 2);
            switch (item.Chipest[0])
            {
                case EnumChipest._7B10:
                case EnumChipest._7B10_LED:
                case EnumChipest._7B12_LED:
                case EnumChipest._7B16_LED:
                case EnumChipest._B926:
                    // The board controllers number their lighting modes alike. The 7B12, 7B16 and
                    // B926 are staged and sent as CRazer_SyncHandle.IlluminationMonitorMB does.
                    PELRAVEL_7B10Led.Enum_LightingMode mode;
                    if (!Enum.TryParse(StyleName(style), true, out mode))
                        return;
                    byte colorSelection = (byte)(item.RGBMode ? 0 : 1);
                    if (item.Chipest[0] == EnumChipest._7B12_LED)
                    {
                        foreach (Enum header in Headers7B12(item))
                            NUC126_7B12_Set_LED_Data(header, 1, false, r, g, b, speed, brightness, (byte)mode, colorSelection, 1);
                        App.Device_7B12.Set_AllBoard(App.Device_7B12.Nuvoton_7B12_Data);
                    }
                    else if (item.Chipest[0] == EnumChipest._7B16_LED)
                    {
                        EnumDeviceName header = item.DeviceName[0];
                        if (header == EnumDeviceName._7B16_COROSAIR || header == EnumDeviceName._7B16_LIGHTING_1 || header == EnumDeviceName._7B16_LIGHTING_2)
                            header = EnumDeviceName._7B16_WATER;
                        NUC126_Set_LED_Data(header, 1, false, r, g, b, speed, brightness, (byte)mode, colorSelection, 1);
                        App.Device_7B16.Set_AllBoard(App.Device_7B16.Nuvoton_7B16_Data);
                    }
                    else if (item.Chipest[0] == EnumChipest._B926)
                    {
                        App.Device_B926.Set_BoardSyncSetting(false);
                        foreach (PELRAVEL_B926_LED.Enum_LEDArea area in new[] { PELRAVEL_B926_LED.Enum_LEDArea.OnboardLED1, PELRAVEL_B926_LED.Enum_LEDArea.OnboardLED2, PELRAVEL_B926_LED.Enum_LEDArea.OnboardLED3, PELRAVEL_B926_LED.Enum_LEDArea.JRAINBOW1 })
                            App.Device_B926.Set_StyleSetting((byte)area, (byte)mode, r, g, b, speed, brightness, colorSelection);
                        App.Device_B926.Set_SendLedSetting(false);
                    }
                    else
                    {
                        NUC126_7B10_Set_LED_Data(Area7B10(item), 1, false, false, r, g, b, speed, brightness, (byte)mode, false, colorSelection, 1);
                        App.Device_7B10.Set_SendLedSetting(false);
                    }
                    break;
                case EnumChipest._ENE500:
                case EnumChipest._ENE500_2:
                    SPB_SIO_Style = style;
                    SPBSIO_R = r;
                    SPBSIO_G = g;
                    SPBSIO_B = b;
                    if (style == EnumStyle.NoAnimation || style == EnumStyle.Off)
                    {
                        int offset = item.Chipest[0] == EnumChipest._ENE500 ? 0 : 0x10;
                        for (int i = 0; i < (offset == 0 ? 3 : 6); i++)
                            MB.SetECSpace(8, offset + 2 + i, style == EnumStyle.Off ? 0 : item.RGBValue[i % 3]);
                    }
                    break;
                default:
                    if (item.ItemType == "S01")
                        NV_Style = style;
                    else if (item.ItemType.IndexOf("V") > -1)
                        Class_NDA.NDA_SetIlluminationParmColor_RGB(item.ExtendParameter1[1], (int)style, VgaLed(item), 0, 0, 4, 0, brightness, 0, r, g, b, true);
                    break;
            }
        }

        /// <summary>
        /// The lighting mode name of a part style where the two names differ.
        /// </summary>
        private static string StyleName(EnumStyle style)
        {
            switch (style)
            {
                case EnumStyle.Off: return "Disable";
                case EnumStyle.Lightning: return "Lighting";
                case EnumStyle.MusicPOP: return "POP";
                case EnumStyle.MusicRAP: return "RAP";
                case EnumStyle.MusicJAZZ: return "JAZZ";
                case EnumStyle.MusicPlay: return "Play";
                case EnumStyle.MusicMovie: return "Movie";
                case EnumStyle.RainbowFlashing: return "RainbowFlahing";
            }
            string name = style.ToString();
            return name.StartsWith("JCORSAIR_") ? name.Substring(9) : name;
        }

        /// <summary>
        /// The 7B10 lighting area of a part: the onboard zones share one area, the headers have
        /// their own (a JRAINBOW part whose ShowName has no "1" is the second header).
        /// </summary>
        private static byte Area7B10(PartItem item)
        {
            switch (item.DeviceName[0])
            {
                case EnumDeviceName._7B10_RGB1: return (byte)PELRAVEL_7B10Led.Enum_LEDArea.JRGB1;
                case EnumDeviceName._7B10_LIGHTING_1: return (byte)PELRAVEL_7B10Led.Enum_LEDArea.JPIPE1;
                case EnumDeviceName._7B10_LIGHTING_2: return (byte)PELRAVEL_7B10Led.Enum_LEDArea.JPIPE2;
                case EnumDeviceName._7B10_GTX960: return (byte)PELRAVEL_7B10Led.Enum_LEDArea.JCORSAIR;
                case EnumDeviceName._7B10_RADEON:
                    return (byte)(item.ShowName.IndexOf("1") > -1 ? PELRAVEL_7B10Led.Enum_LEDArea.JRAINBOW1 : PELRAVEL_7B10Led.Enum_LEDArea.JRAINBOW2);
            }
            return (byte)PELRAVEL_7B10Led.Enum_LEDArea.OnboardLED;
        }

        /// <summary>
        /// The LEDs of a graphics-card part, as ResetItem selects them: a zone's own LED (VGA_LED1
        /// is 2, VGA_LED2 is 1, VGA_LED3 is 4), or all three (7) for a part of several.
        /// </summary>
        private static int VgaLed(PartItem item)
        {
            if (item.DeviceName.Count == 1)
            {
                switch (item.DeviceName[0])
                {
                    case EnumDeviceName.VGA_LED1: return 2;
                    case EnumDeviceName.VGA_LED2: return 1;
                    case EnumDeviceName.VGA_LED3: return 4;
                }
            }
            return 7;
        }

        /// <summary>
        /// The 7B12 headers of a part, as CRazer_SyncHandle.IlluminationMonitorMB picks them: a
        /// card or pump header by its name, else every header the part lists.
        /// </summary>
        private List<Enum> Headers7B12(PartItem item)
        {
            bool first = item.ShowName.IndexOf("1") > -1;
            switch (item.DeviceName[0])
            {
                case EnumDeviceName._7B12_RX480:
                    if (first)
                        return new List<Enum> { Nuvoton_7B12_MCU.DeviceName.JRAINBOW };
                    b7B12_Special = true;
                    return new List<Enum> { item.DeviceName[1] };
                case EnumDeviceName._7B12_RX5700XT:
                case EnumDeviceName._7B12_RX5600XT:
                case EnumDeviceName._7B12_GTX1650S:
                case EnumDeviceName._7B12_RX5500XT:
                    return new List<Enum> { Nuvoton_7B12_MCU.DeviceName.JCORSAIR };
                case EnumDeviceName._7B12_WATER:
                    return new List<Enum> { first ? Nuvoton_7B12_MCU.DeviceName.JRGB1 : Nuvoton_7B12_MCU.DeviceName.JRGB2 };
            }
            return item.DeviceName.ConvertAll(x => (Enum)x);
        }

        /// <summary>
        /// Stages one 7B10 area's style and colour; with saveSet the setting is also sent and
        /// kept by the controller.
        /// </summary>
        internal void NUC126_7B10_Set_LED_Data(byte area, int deviceNum, bool saveSet, bool isDefault, byte r, byte g, byte b, byte speed, byte brightness, byte mode, bool outerLL120, byte colorSelection, byte cycleNum)
        {
            App.Device_7B10.Set_StyleSetting(area, mode, speed, brightness, colorSelection);
            App.Device_7B10.Set_ColorSetting(area, r, g, b, r, g, b);
            if (saveSet)
                App.Device_7B10.Set_SendLedSetting(true);
        }

        /// <summary>
        /// Raised before a 7B12 card header is staged under the second name of its part.
        /// </summary>
        internal bool b7B12_Special = false;

        /// <summary>
        /// Stages a header of the 7B12 report (device is a Nuvoton_7B12_MCU.DeviceName or a board
        /// EnumDeviceName, whose values 5 to 15 are the same blocks); Set_AllBoard sends it.
        /// </summary>
        internal void NUC126_7B12_Set_LED_Data(Enum device, int deviceNum, bool saveSet, byte r, byte g, byte b, byte speed, byte brightness, byte mode, byte colorSelection, byte power)
        {
            StageNuvotonBlock(App.Device_7B12.Nuvoton_7B12_Data, Convert.ToInt32(device), r, g, b, mode, (byte)(brightness << 2 | speed));
        }

        /// <summary>
        /// Stages a header of the 7B16 report; its own header names take the blocks of the headers
        /// they stand for. Set_AllBoard sends it.
        /// </summary>
        internal void NUC126_Set_LED_Data(EnumDeviceName device, int deviceNum, bool saveSet, byte r, byte g, byte b, byte speed, byte brightness, byte mode, byte colorSelection, byte power)
        {
            int block = (int)device;
            if (device == EnumDeviceName._7B16_RAINBOW)
                block = (int)Nuvoton_7B12_MCU.DeviceName.JRAINBOW;
            else if (device == EnumDeviceName._7B16_WATER)
                block = (int)Nuvoton_7B12_MCU.DeviceName.JCORSAIR;
            else if (device == EnumDeviceName._7B16_JRGB2)
                block = (int)Nuvoton_7B12_MCU.DeviceName.JRGB2;
            if (StageNuvotonBlock(App.Device_7B16.Nuvoton_7B16_Data, block, r, g, b, mode, (byte)(speed << 2)))
                App.Device_7B16.Nuvoton_7B16_Data[block * 10 + 10] = (byte)(brightness << 2);
        }

        /// <summary>
        /// Writes mode, colour and the speed/brightness byte of the 10-byte block of a header,
        /// when the report has that block.
        /// </summary>
        private static bool StageNuvotonBlock(byte[] data, int block, byte r, byte g, byte b, byte mode, byte speedBrightness)
        {
            int offset = 1 + block * 10;
            if (offset + 9 >= data.Length)
                return false;
            data[offset] = mode;
            data[offset + 1] = r;
            data[offset + 2] = g;
            data[offset + 3] = b;
            data[offset + 4] = speedBrightness;
            return true;
        }

        /// <summary>
        /// Scales a music volume of 0 to 100 to the 0 to 255 level the Renesas controller takes.
        /// </summary>
        private int RenesasMusicValumnTrans(int volume)
        {
            return Math.Max(0, Math.Min(100, volume)) * 255 / 100;
        }

        internal string GetExternalKeyValue(string key, string name)
        {
            lock (Registry.LocalMachine)
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(key))
                    return subKey == null ? "" : Convert.ToString(subKey.GetValue(name, ""));
        }

        internal void SetExternalKeyValue(string key, string name, object value, RegistryValueKind kind)
        {
            lock (Registry.LocalMachine)
                using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(key))
                    subKey.SetValue(name, value.ToString(), kind);
        }
    }
}
