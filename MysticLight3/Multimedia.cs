/*
 * Reads the lighting settings stored on each attached peripheral and copies them into the matching
 * entry of CLEDParser.List_PartItem, so that the settings page shows what the hardware holds.
 * LoadProfile either probes every supported device or, given tags, picks one list entry and calls
 * its per-device loader. Each loader talks to its device in its own way: raw HID feature reports,
 * a command helper, or a device class. It then turns the device's style, colour, speed and
 * brightness bytes into the list's own scale. Every loader writes only when the matching entry
 * exists and has LEDEffect set. Both LoadProfile overloads finish with CLEDParser.SaveData(true).
 */
using MLModule;
using PelravelHid;
using System;
using System.Linq;
using System.IO.Ports;
namespace MysticLight3
{
    public static class Multimedia
    {
        #region VARIABLES
        /// <summary>
        /// Shared across calls: its GK50_profile_data buffer carries the first request and reply,
        /// and LED_Data carries the second. ProfileIndex and the start-index fields are overwritten
        /// on each GM20 load.
        /// </summary>
        public static GM20 GM20_ProfileData = new GM20();
        /// <summary>
        /// One 8-byte buffer is reused for both the write and the read of the GK40 exchange. It is
        /// cleared before each use so no bytes from an earlier reply end up in the next request.
        /// </summary>
        static byte[] GK40_FeatureData = new byte[8];
        /// <summary>
        /// Replaced by a new 1032-byte array on every GK50 load, so the size given here only holds
        /// until the first load.
        /// </summary>
        public static byte[] GK50_profile_data = new byte[353];
        /// <summary>
        /// Also replaced by a new 1032-byte array on every GK50 load.
        /// </summary>
        public static byte[] GK50_led_rgb_table = new byte[1032];
        /// <summary>
        /// Filled by readDevice at the start of every GM70-family load. Its ProfileData bytes are
        /// decoded right after.
        /// </summary>
        public static GM70_Setting GM70CurrentProfile = new GM70_Setting();
        /// <summary>
        /// The same GK60 object is reused by every GK60 load, and Init runs again each time before
        /// the effect is read.
        /// </summary>
        public static Class_GK60 Device_GK60 = new Class_GK60();
        /// <summary>
        /// The same GM50 object is reused, and CloseDevice is called at the end of each GM50 load.
        /// </summary>
        public static Class_GM50 Device_GM50 = new Class_GM50();
        #endregion

        /// <summary>
        /// Each probe is independent, so every connected device is loaded in one call. Each loader
        /// writes only to its own list entry, so their order does not change the result.
        /// </summary>
        public static void LoadProfile()
        {
            // The decimal pairs match, in hex, the identifier strings in the tag-driven overload:
            // 3504 and 3360 are 0x0DB0 and 0x0D20. A loader runs only when the probe returns 1.
            if (HID_Basic.IsDeviceConnect(3504, 3360, 0, 0) == 1)
            {
                GM20_UILoadDataFromProfile();
            }
            if (HID_Basic.IsDeviceConnect(3362, 2928, 0, 0) == 1)
            {
                GK70_UILoadDataFromProfile(GK7080.GK70);
            }
            if (HID_Basic.IsDeviceConnect(3362, 2944, 0, 0) == 1)
            {
                GK70_UILoadDataFromProfile(GK7080.GK80);
            }
            if (HID_Basic.IsDeviceConnect(3362, 10353, 0, 0) == 1)
            {
                UiLoadDataFromProfile_GH70();
            }
            // The GM70, GM70 wireless and GM60 are detected through GM70's own helpers. The string
            // each one passes only chooses which list entry receives the values.
            if (GM70.activatingGM70())
            {
                GM70_UILoadDataFromProfile("VID_0D22&PID_0D7A");
            }
            if (GM70.activatingGM70Wireless())
            {
                GM70_UILoadDataFromProfile("VID_0D22&PID_0D70");
            }
            if (GM70.activatingGM60())
            {

                GM70_UILoadDataFromProfile("VID_0D22&PID_0D60");
            }
            // 3451 and 3452 are 0x0D7B and 0x0D7C, so these devices share the GM70 loader.
            if (HID_Basic.IsDeviceConnect(3362, 3451, 0, 0) == 1)
            {
                GM70_UILoadDataFromProfile("VID_0D22&PID_0D7B");
            }
            if (HID_Basic.IsDeviceConnect(3362, 3452, 0, 0) == 1)
            {
                GM70_UILoadDataFromProfile("VID_0D22&PID_0D7C");
            }
            // 2880, 2896, 2912 and 3408 are 0x0B40, 0x0B50, 0x0B60 and 0x0D50, matching the GK40,
            // GK50, GK60 and GM50 strings below.
            if (HID_Basic.IsDeviceConnect(3504, 2880, 0, 0) == 1)
            {
                GK40_UILoadDataFromProfile();
            }
            if (HID_Basic.IsDeviceConnect(3504, 2896, 0, 0) == 1)
            {
                GK50_UILoadDataFromProfile();
            }

            if (HID_Basic.IsDeviceConnect(3504, 2912, 0, 0) == 1)
            {
                GK60_UILoadDataFromProfile();
            }

            if (HID_Basic.IsDeviceConnect(3504, 3408, 0, 0) == 1)
            {
                GM50_UILoadDataFromProfile_LED();
            }

            // Runs even when no device was found.
            CLEDParser.SaveData(true);
        }

        /// <summary>
        /// Loads only the part whose list position is given in tags[2], then saves.
        /// </summary>
        public static void LoadProfile(string[] tags)
        {
            // If tags has fewer than three items or tags[2] is not a number, the exception is
            // swallowed and index stays -1. Nothing is loaded, but SaveData still runs.
            int index = -1;
            try
            {
                index = Convert.ToInt32(tags[2]);
            }
            catch { }
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // Dispatches on the entry's MainDevice string. A string not listed here loads
                // nothing.
                switch (CLEDParser.List_PartItem[index].MainDevice)
                {
                    case "VID_0DB0&PID_0D20":
                        GM20_UILoadDataFromProfile();
                        break;
                    // These five identifiers share one loader, which receives the identifier so it
                    // updates the same entry.
                    case "VID_0D22&PID_0D60":
                    case "VID_0D22&PID_0D70":
                    case "VID_0D22&PID_0D7A":
                    case "VID_0D22&PID_0D7B":
                    case "VID_0D22&PID_0D7C":
                        GM70_UILoadDataFromProfile(CLEDParser.List_PartItem[index].MainDevice);
                        break;
                    case "VID_0D22&PID_0B70":
                        GK70_UILoadDataFromProfile(GK7080.GK70);
                        break;
                    case "VID_0D22&PID_0B80":
                        GK70_UILoadDataFromProfile(GK7080.GK80);
                        break;
                    case "VID_0DB0&PID_0B40":
                        GK40_UILoadDataFromProfile();
                        break;
                    case "VID_0DB0&PID_0B50":
                        GK50_UILoadDataFromProfile();
                        break;
                    case "VID_0DB0&PID_0B60":
                        GK60_UILoadDataFromProfile();
                        break;
                    case "VID_0DB0&PID_0D50":
                        GM50_UILoadDataFromProfile_LED();
                        break;
                    case "VID_0D22&PID_2871":
                        UiLoadDataFromProfile_GH70();
                        break;
                }
            }
            CLEDParser.SaveData(true);
        }

        /// <summary>
        /// Performs two write-then-read feature exchanges of 256 bytes. The first reads a block
        /// whose byte 52 is the profile index. The second reads that profile's LED block, whose
        /// address comes from the index. The LED bytes are then mapped to the list's style, speed
        /// and brightness values.
        /// </summary>
        public static void GM20_UILoadDataFromProfile()
        {
            // The request with 161 in byte 1 is written first. The same header with 162 is then
            // sent through GetFeature to read the reply into the same buffer.
            GM20_ProfileData.GK50_profile_data[0x00] = 4;
            GM20_ProfileData.GK50_profile_data[0x01] = 161;
            GM20_ProfileData.GK50_profile_data[0x02] = 0;
            GM20_ProfileData.GK50_profile_data[0x03] = 0;
            GM20_ProfileData.GK50_profile_data[0x04] = 64;
            GM20_ProfileData.GK50_profile_data[0x05] = 0;
            GM20_ProfileData.GK50_profile_data[0x06] = 0;
            GM20_ProfileData.GK50_profile_data[0x07] = 0;


            IntPtr deviceHandle = HID_Basic.openMyDevice(3504, 3360, 2, 2, 1);
            HID_Basic.SetFeature(deviceHandle, GM20_ProfileData.GK50_profile_data, 256L);

            GM20_ProfileData.GK50_profile_data[0x00] = 4;
            GM20_ProfileData.GK50_profile_data[0x01] = 162;
            GM20_ProfileData.GK50_profile_data[0x02] = 0;
            GM20_ProfileData.GK50_profile_data[0x03] = 0;
            GM20_ProfileData.GK50_profile_data[0x04] = 64;
            GM20_ProfileData.GK50_profile_data[0x05] = 0;
            GM20_ProfileData.GK50_profile_data[0x06] = 0;
            GM20_ProfileData.GK50_profile_data[0x07] = 0;

            // The handle opened here is also used for the LED exchange below.
            deviceHandle = HID_Basic.openMyDevice(3504, 3360, 2, 2, 1);
            HID_Basic.GetFeature(deviceHandle, GM20_ProfileData.GK50_profile_data, 256L);

            GM20_ProfileData.ProfileIndex = Convert.ToInt32(GM20_ProfileData.GK50_profile_data[52]);
            // The address is 1096 plus 8 per profile, split into low and high bytes. For example,
            // profile 2 gives 16 + 1096 = 1112, so the low byte is 88 and the high byte is 4.
            GM20_ProfileData.LED_StartIndex = GM20_ProfileData.ProfileIndex * 8;
            GM20_ProfileData.LEDData_StartIndex_Low = Convert.ToByte((GM20_ProfileData.LED_StartIndex + 1096) % 256);
            GM20_ProfileData.LEDData_StartIndex_High = Convert.ToByte((GM20_ProfileData.LED_StartIndex + 1096) / 256);
            GM20_ProfileData.LED_Data[0x00] = 4;
            GM20_ProfileData.LED_Data[0x01] = 161;
            GM20_ProfileData.LED_Data[0x02] = GM20_ProfileData.LEDData_StartIndex_Low;
            GM20_ProfileData.LED_Data[0x03] = GM20_ProfileData.LEDData_StartIndex_High;
            GM20_ProfileData.LED_Data[0x04] = 48;
            GM20_ProfileData.LED_Data[0x05] = 0;
            GM20_ProfileData.LED_Data[0x06] = 0;
            GM20_ProfileData.LED_Data[0x07] = 0;

            HID_Basic.SetFeature(deviceHandle, GM20_ProfileData.LED_Data, 256L);

            GM20_ProfileData.LED_Data[0x00] = 4;
            GM20_ProfileData.LED_Data[0x01] = 162;
            GM20_ProfileData.LED_Data[0x02] = GM20_ProfileData.LEDData_StartIndex_Low;
            GM20_ProfileData.LED_Data[0x03] = GM20_ProfileData.LEDData_StartIndex_High;
            GM20_ProfileData.LED_Data[0x04] = 48;
            GM20_ProfileData.LED_Data[0x05] = 0;
            GM20_ProfileData.LED_Data[0x06] = 0;
            GM20_ProfileData.LED_Data[0x07] = 0;

            HID_Basic.GetFeature(deviceHandle, GM20_ProfileData.LED_Data, 256L);

            // Speed stays 3 if byte 13 is outside 1..8. Style stays 0 if byte 12 matches no case,
            // or if it is 1 and byte 14 matches no case.
            byte r, g, b, speed = 3, brightness;
            int style = 0;
            r = GM20_ProfileData.LED_Data[9];
            g = GM20_ProfileData.LED_Data[10];
            b = GM20_ProfileData.LED_Data[11];
            // Byte 12 selects the mode. For mode 1, byte 14 is a single-bit value mapped as 1→3,
            // 2→1, 4→2, 8→4, 16→5. Modes 2, 6 and 7 map to styles 6, 7 and 8.
            if (GM20_ProfileData.LED_Data[12] == 0)
            {
                style = 0;
            }
            else if (GM20_ProfileData.LED_Data[12] == 1)
            {
                if (GM20_ProfileData.LED_Data[14] == 1)
                {
                    style = 3;
                }
                else if (GM20_ProfileData.LED_Data[14] == 2)
                {
                    style = 1;
                }
                else if (GM20_ProfileData.LED_Data[14] == 4)
                {
                    style = 2;
                }
                else if (GM20_ProfileData.LED_Data[14] == 8)
                {
                    style = 4;
                }
                else if (GM20_ProfileData.LED_Data[14] == 16)
                {
                    style = 5;
                }

            }
            else if (GM20_ProfileData.LED_Data[12] == 2)
            {
                style = 6;
            }
            else if (GM20_ProfileData.LED_Data[12] == 6)
            {
                style = 7;
            }
            else if (GM20_ProfileData.LED_Data[12] == 7)
            {
                style = 8;
            }
            // The device scale of 1..8 is reversed and folded onto 5..1: 1–2→5, 3–4→4, 5→3, 6–7→2,
            // 8→1.
            switch (GM20_ProfileData.LED_Data[13])
            {
                case 1:
                case 2:
                    speed = 5;
                    break;
                case 3:
                case 4:
                    speed = 4;
                    break;
                case 5:
                    speed = 3;
                    break;
                case 6:
                case 7:
                    speed = 2;
                    break;
                case 8:
                    speed = 1;
                    break;
            }
            // Copied as read, with no clamping to the entry's range.
            brightness = GM20_ProfileData.LED_Data[15];
            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == "VID_0DB0&PID_0D20");
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // StyleSelectIndex is set here without checking it against Style.Count.
                CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;
                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
        }

        /// <summary>
        /// Sends one 4-byte command through GK7080 to the GK70 or GK80 chosen by nProductID. It
        /// decodes the 20-byte reply and writes the result to that model's list entry.
        /// </summary>
        public static void GK70_UILoadDataFromProfile(int nProductID)
        {
            GK7080.HY_InitHID(nProductID);
            byte[] data_Command = new byte[] { 0xea, 0x02, 0x4b, 0x00 };
            // The last byte starts at 0 and is XORed with each byte before it, so it ends as 0xea
            // ^ 0x02 ^ 0x4b = 0xa3.
            for (int i = 0; i < data_Command.Length - 1; i++)
            {
                data_Command[data_Command.Length - 1] ^= data_Command[i];
            }
            byte[] bytes_OutPut = new byte[20];
            byte[] bytes_Input = new byte[20];
            byte commandLength = 0x4;
            GK7080.HY_HidCommunicate(data_Command, commandLength, bytes_OutPut, bytes_Input);

            byte r, g, b, speed = 3, brightness = 1;
            int style = 0;
            // Stays empty for any other nProductID, and then no list entry matches.
            string device = "";
            if (nProductID == GK7080.GK70)
            {
                device = "VID_0D22&PID_0B70";
            }
            else if (nProductID == GK7080.GK80)
            {
                device = "VID_0D22&PID_0B80";
            }
            // When byte 4 is 0, style stays 0 and brightness stays 1. Otherwise byte 0 plus one is
            // the style.
            if (bytes_OutPut[4] > 0)
            {
                style = bytes_OutPut[0] + 1;
                // Byte 4 holds the brightness plus 5. For example, 8 gives 3. Results outside 2..5
                // fall back to 1.
                switch (bytes_OutPut[4] - 5)
                {
                    case 0x02:
                    case 0x03:
                    case 0x04:
                    case 0x05:
                        {
                            brightness = System.Convert.ToByte(bytes_OutPut[4] - 5);
                            break;
                        }
                    default:
                        {
                            brightness = 1;
                            break;
                        }
                }
            }

            // The 0x80 bit is ignored for values 0–2, which map to speeds 1–3. Any other value
            // keeps the default 3.
            if (bytes_OutPut[5] == 0 || bytes_OutPut[5] == 128)
            {
                speed = 1;
            }
            else if (bytes_OutPut[5] == 1 || bytes_OutPut[5] == 129)
            {
                speed = 2;
            }
            else if (bytes_OutPut[5] == 2 || bytes_OutPut[5] == 130)
            {
                speed = 3;
            }
            r = bytes_OutPut[1];
            g = bytes_OutPut[2];
            b = bytes_OutPut[3];
            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == device);
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // A style past the entry's list falls back to index 3.
                if (style < CLEDParser.List_PartItem[index].Style.Count)
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                }
                else
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = 3;
                }

                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;
                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
        }

        /// <summary>
        /// Writes a GK40 feature request and reads the reply on a fresh handle, pausing 100 ms
        /// after each step. Byte 2 of the 8-byte reply selects the mode, and the other bytes carry
        /// colour, speed and brightness.
        /// </summary>
        public static void GK40_UILoadDataFromProfile()
        {
            Array.Clear(GK40_FeatureData, 0, 8);
            GK40_FeatureData[0] = 0x07;
            GK40_FeatureData[1] = 0xfd;
            IntPtr deviceHandle = HID_Basic.openMyDevice(3504, 2880, 1, 7, 1);
            HID_Basic.SetFeature(deviceHandle, GK40_FeatureData, 8L);
            System.Threading.Thread.Sleep(100);
            Array.Clear(GK40_FeatureData, 0, 8);
            GK40_FeatureData[0] = 0x07;
            GK40_FeatureData[1] = 0xfd;
            deviceHandle = HID_Basic.openMyDevice(3504, 2880, 1, 7, 1);
            HID_Basic.GetFeature(deviceHandle, GK40_FeatureData, 8L);
            System.Threading.Thread.Sleep(100);

            // These defaults, red with speed 3 and brightness 1, remain when byte 2 matches no
            // case.
            byte r = 0xff, g = 0, b = 0, speed = 3, brightness = 1;
            int style = 0;
            string device = "VID_0DB0&PID_0B40";
            switch (GK40_FeatureData[2])
            {
                case 0x07:
                    style = 8;
                    // Byte 3 minus 127 packs brightness in units of 16 and speed in pairs below
                    // that. For example, 165 gives 38, so brightness is 2 and speed is (38 − 32) /
                    // 2 = 3.
                    brightness = (byte)((GK40_FeatureData[3] - 128 + 1) / 16);
                    speed = (byte)((GK40_FeatureData[3] - 128 + 1 - brightness * 16) / 2);
                    r = GK40_FeatureData[4];
                    g = GK40_FeatureData[5];
                    b = GK40_FeatureData[6];
                    break;
                case 0x06:
                    // A byte 5 other than 1 or 2 leaves style at 0.
                    if (GK40_FeatureData[5] == 0x01)
                    {
                        style = 7;
                    }
                    else if (GK40_FeatureData[5] == 0x02)
                    {
                        style = 6;
                    }
                    // Halves the device speed, rounding up. For example, byte 6 = 3 gives 2, and 4
                    // gives 2.
                    speed = (byte)((GK40_FeatureData[6] + 1) / 2);
                    brightness = GK40_FeatureData[4];
                    break;
                case 0x05:
                    style = 1;
                    // Only values above 128 give a brightness. Any other value gives 0, which
                    // forces style 0 below.
                    if (GK40_FeatureData[3] > 128)
                    {
                        brightness = (byte)(GK40_FeatureData[3] - 128);
                    }
                    else
                    {
                        brightness = 0;
                    }
                    r = GK40_FeatureData[4];
                    g = GK40_FeatureData[5];
                    b = GK40_FeatureData[6];
                    break;
                case 0x04:
                    style = 3;
                    speed = (byte)((GK40_FeatureData[6] + 1) / 2);
                    brightness = GK40_FeatureData[4];
                    break;
                case 0x03:
                    style = 2;
                    brightness = GK40_FeatureData[4];
                    speed = (byte)((GK40_FeatureData[6] + 1) / 2);
                    break;
                case 0x02:
                    style = 5;
                    speed = (byte)((GK40_FeatureData[6] + 1) / 2);
                    brightness = GK40_FeatureData[4];
                    break;
                case 0x01:
                    style = 4;
                    brightness = GK40_FeatureData[4];
                    speed = (byte)((GK40_FeatureData[6] + 1) / 2);
                    break;
            }
            // A brightness of 0 forces style 0 whatever mode was read. The clamp after it caps
            // brightness at 3.
            if (brightness == 0)
            {
                style = 0;
            }
            if (brightness >= 3)
            {
                brightness = 3;
            }

            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == device);
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // A style past the entry's list falls back to index 1.
                if (style < CLEDParser.List_PartItem[index].Style.Count)
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                }
                else
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = 1;
                }

                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;
                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
        }

        /// <summary>
        /// Sends commands on one GK50 handle and reads 1032-byte replies on a second handle, with
        /// 100 ms pauses between steps. It first reads the profile block to find the active
        /// profile. It then reads the LED colour table and takes that profile's colour, speed and
        /// brightness.
        /// </summary>
        public static void GK50_UILoadDataFromProfile()
        {
            byte r = 0xff, g = 0, b = 0, speed = 3, brightness = 1;
            byte currentProfile = 0;
            int style = 0;
            string device = "VID_0DB0&PID_0B50";
            // The two handles differ only in the fourth argument. Every SetFeature goes to the
            // first handle and every GetFeature comes from the second.
            IntPtr single = HID_Basic.openMyDevice(3504, 2896, 1, 5, 1);
            IntPtr dataHandle = HID_Basic.openMyDevice(3504, 2896, 1, 6, 1);
            byte[] command = new byte[8];
            command[0] = 0x05;
            command[1] = 0x01;
            command[2] = 0xAA;
            command[3] = 0xBB;
            command[4] = 0x1C;
            command[5] = 0x1D;
            HID_Basic.SetFeature(single, command, 8L);
            System.Threading.Thread.Sleep(100);
            Array.Clear(command, 0, 8);
            command[0] = 0x05;
            command[1] = 0x83;
            HID_Basic.SetFeature(single, command, 8L);
            System.Threading.Thread.Sleep(100);
            // A new array replaces the shared field, so a reference taken before this call still
            // points at the old data.
            GK50_profile_data = new byte[1032];
            GK50_profile_data[0] = 0x08;
            GK50_profile_data[1] = 0x83;
            HID_Basic.GetFeature(dataHandle, GK50_profile_data, 1032L);
            System.Threading.Thread.Sleep(100);
            // Byte 21 is the active profile. It indexes both the colour table, with a 21-byte
            // stride, and the speed/brightness bytes, with a 2-byte stride.
            currentProfile = GK50_profile_data[21];

            Array.Clear(command, 0, 8);
            command[0] = 0x05;
            command[1] = 0x88;
            command[2] = 0xA8;
            HID_Basic.SetFeature(single, command, 8L);
            System.Threading.Thread.Sleep(100);
            GK50_led_rgb_table = new byte[1032];
            GK50_led_rgb_table[0] = 0x08;
            GK50_led_rgb_table[1] = 0x88;
            GK50_led_rgb_table[2] = 0xA8;
            HID_Basic.GetFeature(dataHandle, GK50_led_rgb_table, 1032L);
            System.Threading.Thread.Sleep(100);
            // Colour is stored blue, green, red in ascending order. For profile 2, blue is byte
            // 50, green byte 51 and red byte 52.
            r = GK50_led_rgb_table[10 + (21 * currentProfile)];
            g = GK50_led_rgb_table[9 + (21 * currentProfile)];
            b = GK50_led_rgb_table[8 + (21 * currentProfile)];
            // The high nibble is speed and the low nibble is brightness. For example, 0x35 gives
            // speed 3 and brightness 5. Both are then raised to at least 1.
            speed = (byte)(GK50_profile_data[33 + (currentProfile * 2)] / 16);
            brightness = (byte)(GK50_profile_data[33 + (currentProfile * 2)] - (speed * 16));
            if (speed <= 1)
            {
                speed = 1;
            }
            if (brightness <= 1)
            {
                brightness = 1;
            }
            // Profiles 6 and above keep their number, 5 becomes 1, 1–4 shift up by one (for
            // example, 3 becomes 4), and 0 stays 0.
            if (currentProfile >= 0x06)
            {
                style = currentProfile;
            }
            else
            {
                if (currentProfile == 0x05)
                {
                    style = 1;
                }
                else
                {
                    if (currentProfile > 0)
                    {
                        style = currentProfile + 1;
                    }
                    else
                    {
                        style = 0;
                    }
                }
            }

            // Both handles are closed before the list is updated.
            HID_Basic.CloseDevice(single);
            HID_Basic.CloseDevice(dataHandle);
            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == device);
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // An out-of-range style leaves StyleSelectIndex unchanged. The colour, speed and
                // brightness are still written.
                if (style < CLEDParser.List_PartItem[index].Style.Count)
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                }
                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;
                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
        }

        /// <summary>
        /// Init must run before Get_Device_Lighting_Effect, which fills CurrentSpeed,
        /// CurrentBrightness and CurrentStyle. Speed becomes 1-based, and brightness is then
        /// clamped to the entry's limits.
        /// </summary>
        public static void GK60_UILoadDataFromProfile()
        {
            byte speed = 3, brightness = 1;
            int style = 0;
            string device = "VID_0DB0&PID_0B60";
            Device_GK60.Init();
            Device_GK60.Get_Device_Lighting_Effect();

            speed = (byte)(Device_GK60.CurrentSpeed + 1);
            brightness = Device_GK60.CurrentBrightness;
            // Zero brightness or device style 8 maps to style 0. Device style 7 leaves style at 0
            // and, through the check below, leaves StyleSelectIndex untouched. Any other style
            // shifts up by one.
            if (Device_GK60.CurrentBrightness == 0 || Device_GK60.CurrentStyle == 8)
            {
                style = 0;
            }
            else if (Device_GK60.CurrentStyle != 7)
            {
                style = Device_GK60.CurrentStyle + 1;
            }

            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == device);
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                if (style < CLEDParser.List_PartItem[index].Style.Count && Device_GK60.CurrentStyle != 7)
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                }

                // The colour is always written as pure red, whatever the device reports.
                CLEDParser.List_PartItem[index].RGBValue[0] = 255;
                CLEDParser.List_PartItem[index].RGBValue[1] = 0;
                CLEDParser.List_PartItem[index].RGBValue[2] = 0;

                // Element 0 of Speed and Brightness acts as the upper bound and element 1 receives
                // the value. For example, a device speed of 4 gives 5, which is capped to Speed[0]
                // if that is smaller.
                if (speed < 1)
                {
                    speed = 1;
                }
                if (speed > CLEDParser.List_PartItem[index].Speed[0])
                {
                    speed = (byte)CLEDParser.List_PartItem[index].Speed[0];
                }

                if (brightness < 1)
                {
                    brightness = 1;
                }
                if (brightness > CLEDParser.List_PartItem[index].Brightness[0])
                {
                    brightness = (byte)CLEDParser.List_PartItem[index].Brightness[0];
                }

                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
        }

        /// <summary>
        /// The three calls must run in this order. Get_Device_Data yields CurrentProfileIndex,
        /// Get_Profile_Data yields CurrentStyle for that profile, and Get_LED_Data then reads the
        /// LED settings for that style.
        /// </summary>
        public static void GM50_UILoadDataFromProfile_LED()
        {
            byte r = 0xff, g = 0, b = 0, speed = 3, brightness = 1;
            int style = 0;
            string device = "VID_0DB0&PID_0D50";

            Device_GM50.Get_Device_Data();
            Device_GM50.Get_Profile_Data(Device_GM50.CurrentProfileIndex);
            // Shifted by one and wrapped modulo 10. For example, device style 3 gives 4 and 9
            // gives 0. The same number selects the LED data below.
            style = (Device_GM50.CurrentStyle + 1) % 10;
            Device_GM50.Get_LED_Data(Device_GM50.CurrentProfileIndex, (byte)((Device_GM50.CurrentStyle + 1) % 10));

            // Device brightness and speed are 0-based and become 1-based, then are clamped to the
            // entry's limits below.
            brightness = (byte)(Device_GM50.CurrentBrightness + 1);
            speed = (byte)(Device_GM50.CurrentSpeed + 1);
            // When CurrentRGBMix is 1, or the colour index is outside 0..6, the default red is
            // kept. Otherwise the index picks one of seven fixed colours.
            if (Device_GM50.CurrentRGBMix != 1)
            {
                switch (Device_GM50.CurrentColor)
                {
                    case 0:
                        r = 255;
                        g = 0;
                        b = 0;
                        break;
                    case 1:
                        r = 255;
                        g = 255;
                        b = 0;
                        break;
                    case 2:
                        r = 0;
                        g = 255;
                        b = 0;
                        break;
                    case 3:
                        r = 0;
                        g = 255;
                        b = 255;
                        break;
                    case 4:
                        r = 0;
                        g = 0;
                        b = 255;
                        break;
                    case 5:
                        r = 255;
                        g = 0;
                        b = 255;
                        break;
                    case 6:
                        r = 255;
                        g = 255;
                        b = 255;
                        break;
                }
            }
            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == device);
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // An out-of-range style leaves StyleSelectIndex unchanged.
                if (style < CLEDParser.List_PartItem[index].Style.Count)
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                }

                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;

                if (speed < 1)
                {
                    speed = 1;
                }
                if (speed > CLEDParser.List_PartItem[index].Speed[0])
                {
                    speed = (byte)CLEDParser.List_PartItem[index].Speed[0];
                }

                if (brightness < 1)
                {
                    brightness = 1;
                }
                if (brightness > CLEDParser.List_PartItem[index].Brightness[0])
                {
                    brightness = (byte)CLEDParser.List_PartItem[index].Brightness[0];
                }

                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
            Device_GM50.CloseDevice();
        }

        /// <summary>
        /// Works like GM50_UILoadDataFromProfile_LED, but the caller's style is used as given. It
        /// selects the LED data and sets StyleSelectIndex without the +1 and modulo-10 mapping.
        /// </summary>
        public static void GM50_UILoadDataFromProfile_LED2(int style)
        {
            byte r = 0xff, g = 0, b = 0, speed = 3, brightness = 1;
            string device = "VID_0DB0&PID_0D50";

            Device_GM50.Get_Device_Data();
            Device_GM50.Get_Profile_Data(Device_GM50.CurrentProfileIndex);
            Device_GM50.Get_LED_Data(Device_GM50.CurrentProfileIndex, (byte)style);

            brightness = (byte)(Device_GM50.CurrentBrightness + 1);
            speed = (byte)(Device_GM50.CurrentSpeed + 1);
            if (Device_GM50.CurrentRGBMix != 1)
            {
                switch (Device_GM50.CurrentColor)
                {
                    case 0:
                        r = 255;
                        g = 0;
                        b = 0;
                        break;
                    case 1:
                        r = 255;
                        g = 255;
                        b = 0;
                        break;
                    case 2:
                        r = 0;
                        g = 255;
                        b = 0;
                        break;
                    case 3:
                        r = 0;
                        g = 255;
                        b = 255;
                        break;
                    case 4:
                        r = 0;
                        g = 0;
                        b = 255;
                        break;
                    case 5:
                        r = 255;
                        g = 0;
                        b = 255;
                        break;
                    case 6:
                        r = 255;
                        g = 255;
                        b = 255;
                        break;
                }
            }
            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == device);
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // The caller's style is only checked against Style.Count, not for being negative.
                if (style < CLEDParser.List_PartItem[index].Style.Count)
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                }

                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;

                if (speed < 1)
                {
                    speed = 1;
                }
                if (speed > CLEDParser.List_PartItem[index].Speed[0])
                {
                    speed = (byte)CLEDParser.List_PartItem[index].Speed[0];
                }

                if (brightness < 1)
                {
                    brightness = 1;
                }
                if (brightness > CLEDParser.List_PartItem[index].Brightness[0])
                {
                    brightness = (byte)CLEDParser.List_PartItem[index].Brightness[0];
                }

                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
            Device_GM50.CloseDevice();
        }

        /// <summary>
        /// Activates the GM70-family device, sends a connection-changed notice, and reads the
        /// current profile into GM70CurrentProfile before decoding ProfileData. main_device only
        /// chooses the list entry to update.
        /// </summary>
        public static void GM70_UILoadDataFromProfile(string main_device)
        {
            GM70.activatingDevice(0);
            GM70.processDeviceConnectionChanged((IntPtr)0x00008000, 0);
            GM70CurrentProfile.readDevice(GM70.getCurrentProfile());

            byte r = 0xFF, g = 0x00, b = 0x00, speed = 0x3, brightness = 0x5;
            int style = 0;
            int breathe_state = 0, breathe_speed = 0;
            string device = main_device;

            // The low nibble of byte 12 is the mode, and the high nibble, taken below, is the
            // brightness level.
            breathe_speed = GM70CurrentProfile.ProfileData[12] & 0xF;
            // Colour comes from bytes 53–55, except in mode 7, which uses bytes 13–15 and a
            // sub-mode from byte 130.
            r = GM70CurrentProfile.ProfileData[53];
            g = GM70CurrentProfile.ProfileData[54];
            b = GM70CurrentProfile.ProfileData[55];
            if (breathe_speed == 7)
            {
                r = GM70CurrentProfile.ProfileData[13];
                g = GM70CurrentProfile.ProfileData[14];
                b = GM70CurrentProfile.ProfileData[15];
                byte func_mode = GM70CurrentProfile.ProfileData[130];
                // Maps byte 130 to styles 5, 6 or 8. For 0xF0, byte 129 picks between 7 and 9. Any
                // other value leaves style 0.
                switch (func_mode)
                {
                    case 0x05:
                        breathe_state = 5;
                        break;
                    case 0x49:
                        breathe_state = 6;
                        break;
                    case 0xF5:
                        breathe_state = 8;
                        break;
                    case 0xF0:
                        if (GM70CurrentProfile.ProfileData[129] == 10)
                        {
                            breathe_state = 7;
                        }
                        else
                        {
                            breathe_state = 9;
                        }
                        break;
                }

            }
            else if (breathe_speed == 6)
            {
                breathe_state = 4;
            }
            else if (breathe_speed == 3)
            {
                // Mode 3 maps to -1, which the style >= 0 check below rejects, so StyleSelectIndex
                // stays as it was.
                breathe_state = -1;
            }
            else if (breathe_speed == 4)
            {
                breathe_state = 3;
            }
            else
            {
                // Modes 0, 1, 2, 5 and 8–15 pass through unchanged as the style.
                breathe_state = breathe_speed;
            }

            style = breathe_state;

            // Each style group reads speed from a different byte: 126 for styles 3 and 4, 123 for
            // style 2, and 128 for styles 5 and above. Values not listed keep the default speed of
            // 3.
            if (style == 4 || style == 3)
            {
                if (GM70CurrentProfile.ProfileData[126] == 9)
                {
                    speed = 1;
                }
                else if (GM70CurrentProfile.ProfileData[126] == 3)
                {
                    speed = 2;
                }
                else
                {
                    speed = 3;
                }
            }
            else if (style == 2)
            {
                // Values from 6 to 24 other than 15 keep the default speed of 3.
                if (GM70CurrentProfile.ProfileData[123] >= 25)
                {
                    speed = 1;
                }
                else if (GM70CurrentProfile.ProfileData[123] == 15)
                {
                    speed = 2;
                }
                else if (GM70CurrentProfile.ProfileData[123] <= 5)
                {
                    speed = 3;
                }
            }
            else if (style >= 5)
            {
                if (GM70CurrentProfile.ProfileData[128] == 9)
                {
                    speed = 1;
                }
                else if (GM70CurrentProfile.ProfileData[128] == 3)
                {
                    speed = 2;
                }
                else if (GM70CurrentProfile.ProfileData[128] == 1)
                {
                    speed = 3;
                }
            }

            // Subtracting the low nibble leaves the high nibble times 16. For example, byte 12 =
            // 0xA6 gives mode 6, so style 4, and 0xA0, so brightness 4. High nibbles not listed
            // keep brightness 5.
            byte mantissa = Convert.ToByte(GM70CurrentProfile.ProfileData[12] - breathe_speed);
            switch (mantissa)
            {
                case 0xD0:
                case 0xF0:
                    brightness = 5;
                    break;
                case 0xA0:
                case 0xB0:
                    brightness = 4;
                    break;
                case 0x70:
                case 0x90:
                    brightness = 3;
                    break;
                case 0x50:
                case 0x60:
                    brightness = 2;
                    break;
                case 0x10:
                case 0x30:
                    brightness = 1;
                    break;
            }

            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == device);
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                if (style < CLEDParser.List_PartItem[index].Style.Count && style >= 0)
                {
                    CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                }

                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;
                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
        }

        /// <summary>
        /// Performs two 9-byte write-then-read feature exchanges with 25 ms pauses. The 0x83
        /// request returns the effect command, speed and power in bytes 3–5. The 0x81 request
        /// returns the colour in bytes 3–5. These are then mapped to the list's style, brightness
        /// and speed.
        /// </summary>
        public static void UiLoadDataFromProfile_GH70()
        {
            byte r, g, b, speed = 3, brightness = 1;
            IntPtr deviceHandle = HID_Basic.openMyDevice(3362, 10353, 0, 0, 1);
            byte[] buf = new byte[9];
            buf[1] = 0x83;
            System.Threading.Thread.Sleep(25);
            HID_Basic.SetFeature(deviceHandle, buf, 9);
            System.Threading.Thread.Sleep(25);
            HID_Basic.GetFeature(deviceHandle, buf, 9);
            byte downloadCmd = buf[3];
            byte downloadSpeed = buf[4];
            byte downloadPower = buf[5];

            // A fresh buffer keeps the first reply's bytes out of the second request.
            buf = new byte[9];
            buf[1] = 0x81;
            buf[3] = 0;
            System.Threading.Thread.Sleep(25);
            HID_Basic.SetFeature(deviceHandle, buf, 9);
            System.Threading.Thread.Sleep(25);
            HID_Basic.GetFeature(deviceHandle, buf, 9);
            r = buf[3];
            g = buf[4];
            b = buf[5];

            int style = 0;
            // Commands 1 and 6, and any unmatched command, keep sqrt at 2, which gives speed 2.
            double sqrt = 2;
            switch (downloadCmd)
            {
                case 1:
                    if (downloadSpeed == 0)
                    {
                        style = 0;
                    }
                    else
                    {
                        style = 1;
                    }
                    break;
                case 6:
                    style = 2;
                    break;
                case 7:
                    style = 3;
                    // Power is divided by 9 in integers before the square root. For example, 36
                    // gives 4, sqrt 2, speed 2, and 81 gives 9, sqrt 3, speed 1.
                    sqrt = Math.Sqrt(Convert.ToInt32(downloadPower / 9));
                    break;
                case 8:
                    style = 5;
                    sqrt = Math.Sqrt(Convert.ToInt32(downloadPower / 9));
                    break;
                case 9:
                    style = 4;
                    sqrt = Math.Sqrt(Convert.ToInt32(downloadPower / 9));
                    break;
            }
            // Brightness comes from downloadSpeed rounded to steps of 20 and clamped to 1..5. For
            // example, 50 gives 60 / 20 = 3.
            brightness = (byte)((downloadSpeed + 10) / 20);
            if (brightness < 1)
            {
                brightness = 1;
            }
            if (brightness >= 5)
            {
                brightness = 5;
            }
            // The double result is truncated. For example, power 18 gives sqrt(2) ≈ 1.41, so 2.59
            // becomes speed 2.
            speed = (byte)(4 - sqrt);

            int index = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == "VID_0D22&PID_2871");
            if (index > -1 && CLEDParser.List_PartItem[index].LEDEffect)
            {
                // StyleSelectIndex is set here without checking it against Style.Count.
                CLEDParser.List_PartItem[index].StyleSelectIndex = style;
                CLEDParser.List_PartItem[index].RGBValue[0] = r;
                CLEDParser.List_PartItem[index].RGBValue[1] = g;
                CLEDParser.List_PartItem[index].RGBValue[2] = b;
                CLEDParser.List_PartItem[index].Speed[1] = speed;
                CLEDParser.List_PartItem[index].Brightness[1] = brightness;
            }
        }
    }
}
