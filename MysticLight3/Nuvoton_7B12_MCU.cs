/*
 * Drives a USB HID lighting device through the PelravelHid.HID_Basic wrapper. The static
 * IsDeviceConnect picks the product id that Init then opens, and every later call uses the handle
 * Init stored. LED state lives in the 162-byte Nuvoton_7B12_Data buffer: a report id at index 0,
 * sixteen 10-byte area blocks starting at 1, 11, … 151, and a final byte at 161. InitData and
 * SetOnboardAllRed fill that buffer, and Set_AllBoard and Get_AllBoard move it as one feature
 * report. Volume, firmware version, checksum and reset use separate 64-byte output reports
 * beginning 0x01 and a command byte, and the queries read back a 64-byte input report.
 */
using System;
using System.Threading;

namespace MysticLight3
{
    public class Nuvoton_7B12_MCU
    {
        public const int VID_7B16 = 5218;
        public const int VID_7B16_Boot = 1046;
        public const int PID_7B16_Boot = 16128;
        /// <summary>
        /// 162 is 1 report-id byte plus 16 blocks × 10 bytes plus 1 trailing byte. Set_AllBoard and
        /// Get_AllBoard reject any shorter buffer and always transfer exactly this many bytes.
        /// </summary>
        private const byte MaxDataLength = 162;
        /// <summary>
        /// Static and writable, so every instance shares it. IsDeviceConnect overwrites it with the
        /// id it last found connected, and Init opens whatever value it holds at that moment, so
        /// calling IsDeviceConnect first decides which device Init opens.
        /// </summary>
        public static UInt16 PID_Current = 31506;

        public enum DeviceName
        {
            JRGB1 = 0,
            JRAINBOW = 1,
            JCORSAIR = 2,
            AllBoard = 4,
            OnBoardLED1 = 5,
            OnBoardLED2 = 6,
            OnBoardLED3 = 7,
            OnBoardLED4 = 8,
            OnBoardLED5 = 9,
            OnBoardLED6 = 10,
            JPIPE1 = 11,
            JPIPE2 = 12,
            JPIPE3 = 13,
            JPIPE4 = 14,
            JRGB2 = 15
        }
        /// <summary>
        /// Native handle from openMyDevice_Read, where IntPtr.Zero means not open. Only Init sets
        /// it and only a successful CloseDevice clears it; every HID call here passes it on without
        /// checking for zero.
        /// </summary>
        IntPtr device = IntPtr.Zero;
        /// <summary>
        /// Shared by InitData, SetOnboardAllRed and any caller that hands it to Set_AllBoard. Index
        /// 0 must hold the LED report id before Set_AllBoard or Get_AllBoard will touch the device.
        /// </summary>
        public byte[] Nuvoton_7B12_Data = new byte[MaxDataLength];

        public Nuvoton_7B12_MCU()
        {

        }

        public bool Init()
        {
            // Opens by VID_7B16 and the current PID_Current, with the remaining arguments fixed;
            // success is judged only by a non-zero handle.
            device = PelravelHid.HID_Basic.openMyDevice_Read(VID_7B16, PID_Current, 0, 0, 1);
            if (device != IntPtr.Zero)
            {
                return true;
            }
            return false;
        }

        public void InitData()
        {
            // Starting from zeros means that if the read below fails, bytes the assignments never
            // touch stay 0 instead of keeping an earlier fill.
            Array.Clear(Nuvoton_7B12_Data, 0, Nuvoton_7B12_Data.Length);

            // Get_AllBoard refuses to read unless index 0 already holds the LED report id, so it
            // is written before the read.
            Nuvoton_7B12_Data[0] = (byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED;
            // The read's result is ignored. Bytes the assignments below leave alone, offsets
            // +5..+7 of each block (e.g. 6–8, 16–18), keep whatever the read put there.
            Get_AllBoard(Nuvoton_7B12_Data);

            byte Monocolor_RainbowMode = 0x01;

            byte Nucleus1_Red = 255, Nucleus1_Green = 0, Nucleus1_Blue = 0;
            byte Nucleus1_Speed = 0, Nucleus1_Brightness = 10, Nucleus1_EffectDirection = 0;
            // Speed sits in bits 0–1 and brightness from bit 2 up; with brightness 10 and speed 0
            // this is 10<<2 | 0 = 40 (0x28).
            byte Nucleus1_SpeedBrightness = (byte)(Nucleus1_Brightness << 0x2 | Nucleus1_Speed);
            // Adds the direction in bit 7; with direction 0 it equals the 40 above, and only the
            // block at 41 uses it.
            byte Nucleus1_EffectDirectionSpeedBrightness = (byte)(Nucleus1_EffectDirection << 0x7 | Nucleus1_Brightness << 0x2 | Nucleus1_Speed);

            byte IsUseRainbow = 0x01;
            byte Onboard_Sync = 0x00;
            byte ControlCode1 = 0x01, ColorCount = 0x05, MonocolorMode = 0x01, isActive = 0x01;
            byte DontCare = 0;
            // 1<<7 | 0 = 128 (0x80).
            byte CodeToAdd = (byte)(IsUseRainbow << 0x7 | Onboard_Sync);
            // 5<<2 = 20 (0x14), written at offset +9 of every block.
            byte ControlCode3 = (byte)(ColorCount << 0x2);
            // 1<<7 | 1<<1 | 1 = 128 + 2 + 1 = 131 (0x83), the flag byte at offset +8 for most
            // blocks.
            byte ControlCode4 = (byte)(ControlCode1 << 0x7 | MonocolorMode << 0x1 | isActive);
            // 1<<7 | 0 = 128. Only the block at 31 gets this value, so its bits 0 and 1 are clear,
            // unlike the 131 of other blocks.
            byte ControlCode7 = (byte)(ControlCode1 << 0x7 | DontCare);
            // 128 | 128 = 128, because CodeToAdd already has bit 7 set; with Onboard_Sync 0, bit 0
            // of the block at 41 stays clear.
            byte ControlCode8 = (byte)(ControlCode1 << 0x7 | CodeToAdd);


            // Every block uses the same relative layout: +0 mode, +1..+3 red/green/blue, +4 packed
            // speed/brightness, +8 flags, +9 colour-count code. This first block spans 1 to 10.
            Nuvoton_7B12_Data[1] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[2] = Nucleus1_Red;
            Nuvoton_7B12_Data[3] = Nucleus1_Green;
            Nuvoton_7B12_Data[4] = Nucleus1_Blue;
            Nuvoton_7B12_Data[5] = Nucleus1_SpeedBrightness;            
            Nuvoton_7B12_Data[9] = ControlCode4;            
            Nuvoton_7B12_Data[10] = ControlCode3;

            Nuvoton_7B12_Data[11] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[12] = Nucleus1_Red;
            Nuvoton_7B12_Data[13] = Nucleus1_Green;
            Nuvoton_7B12_Data[14] = Nucleus1_Blue;
            Nuvoton_7B12_Data[15] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[19] = ControlCode4;
            Nuvoton_7B12_Data[20] = ControlCode3;

            Nuvoton_7B12_Data[21] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[22] = Nucleus1_Red;
            Nuvoton_7B12_Data[23] = Nucleus1_Green;
            Nuvoton_7B12_Data[24] = Nucleus1_Blue;
            Nuvoton_7B12_Data[25] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[29] = ControlCode4;
            Nuvoton_7B12_Data[30] = ControlCode3;

            Nuvoton_7B12_Data[31] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[32] = Nucleus1_Red;
            Nuvoton_7B12_Data[33] = Nucleus1_Green;
            Nuvoton_7B12_Data[34] = Nucleus1_Blue;
            Nuvoton_7B12_Data[35] = Nucleus1_SpeedBrightness;                 
            // The one block whose +8 byte gets 128 rather than 131.
            Nuvoton_7B12_Data[39] = ControlCode7;  
            Nuvoton_7B12_Data[40] = ControlCode3;



            Nuvoton_7B12_Data[41] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[42] = Nucleus1_Red;
            Nuvoton_7B12_Data[43] = Nucleus1_Green;
            Nuvoton_7B12_Data[44] = Nucleus1_Blue;
            // The block at 41 is the only one taking the direction-packed byte here and
            // ControlCode8 at +8.
            Nuvoton_7B12_Data[45] = Nucleus1_EffectDirectionSpeedBrightness;            
            Nuvoton_7B12_Data[49] = ControlCode8;
            Nuvoton_7B12_Data[50] = ControlCode3;

            Nuvoton_7B12_Data[51] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[52] = Nucleus1_Red;
            Nuvoton_7B12_Data[53] = Nucleus1_Green;
            Nuvoton_7B12_Data[54] = Nucleus1_Blue;
            Nuvoton_7B12_Data[55] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[59] = ControlCode4;
            Nuvoton_7B12_Data[60] = ControlCode3;

            Nuvoton_7B12_Data[61] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[62] = Nucleus1_Red;
            Nuvoton_7B12_Data[63] = Nucleus1_Green;
            Nuvoton_7B12_Data[64] = Nucleus1_Blue;
            Nuvoton_7B12_Data[65] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[69] = ControlCode4;
            Nuvoton_7B12_Data[70] = ControlCode3;

            Nuvoton_7B12_Data[71] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[72] = Nucleus1_Red;
            Nuvoton_7B12_Data[73] = Nucleus1_Green;
            Nuvoton_7B12_Data[74] = Nucleus1_Blue;
            Nuvoton_7B12_Data[75] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[79] = ControlCode4;
            Nuvoton_7B12_Data[80] = ControlCode3;

            Nuvoton_7B12_Data[81] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[82] = Nucleus1_Red;
            Nuvoton_7B12_Data[83] = Nucleus1_Green;
            Nuvoton_7B12_Data[84] = Nucleus1_Blue;
            Nuvoton_7B12_Data[85] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[89] = ControlCode4;
            Nuvoton_7B12_Data[90] = ControlCode3;

            Nuvoton_7B12_Data[91] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[92] = Nucleus1_Red;
            Nuvoton_7B12_Data[93] = Nucleus1_Green;
            Nuvoton_7B12_Data[94] = Nucleus1_Blue;
            Nuvoton_7B12_Data[95] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[99] = ControlCode4;
            Nuvoton_7B12_Data[100] = ControlCode3;

            Nuvoton_7B12_Data[101] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[102] = Nucleus1_Red;
            Nuvoton_7B12_Data[103] = Nucleus1_Green;
            Nuvoton_7B12_Data[104] = Nucleus1_Blue;
            Nuvoton_7B12_Data[105] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[109] = ControlCode4;
            Nuvoton_7B12_Data[110] = ControlCode3;

            Nuvoton_7B12_Data[111] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[112] = Nucleus1_Red;
            Nuvoton_7B12_Data[113] = Nucleus1_Green;
            Nuvoton_7B12_Data[114] = Nucleus1_Blue;
            Nuvoton_7B12_Data[115] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[119] = ControlCode4;
            Nuvoton_7B12_Data[120] = ControlCode3;

            Nuvoton_7B12_Data[121] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[122] = Nucleus1_Red;
            Nuvoton_7B12_Data[123] = Nucleus1_Green;
            Nuvoton_7B12_Data[124] = Nucleus1_Blue;
            Nuvoton_7B12_Data[125] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[129] = ControlCode4;
            Nuvoton_7B12_Data[130] = ControlCode3;

            Nuvoton_7B12_Data[131] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[132] = Nucleus1_Red;
            Nuvoton_7B12_Data[133] = Nucleus1_Green;
            Nuvoton_7B12_Data[134] = Nucleus1_Blue;
            Nuvoton_7B12_Data[135] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[139] = ControlCode4;
            Nuvoton_7B12_Data[140] = ControlCode3;

            Nuvoton_7B12_Data[141] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[142] = Nucleus1_Red;
            Nuvoton_7B12_Data[143] = Nucleus1_Green;
            Nuvoton_7B12_Data[144] = Nucleus1_Blue;
            Nuvoton_7B12_Data[145] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[149] = ControlCode4;
            Nuvoton_7B12_Data[150] = ControlCode3;

            Nuvoton_7B12_Data[151] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[152] = Nucleus1_Red;
            Nuvoton_7B12_Data[153] = Nucleus1_Green;
            Nuvoton_7B12_Data[154] = Nucleus1_Blue;
            Nuvoton_7B12_Data[155] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[159] = ControlCode4;
            Nuvoton_7B12_Data[160] = ControlCode3;
            // Follows the sixteenth block. InitData only builds the buffer and never sends it, so
            // a Set_AllBoard or SetOnboardAllRed call must follow for the device to see it.
            Nuvoton_7B12_Data[161] = 0x00;
                        

        }

        /// <summary>
        /// Writes the same red settings as InitData into the blocks at 1 and 41–151, then sends the
        /// whole buffer. The blocks at 11, 21 and 31 and every +5..+7 byte keep their previous
        /// contents, so what is sent depends on what InitData or a caller left there. Byte 0 is not
        /// set here, so the send happens only if it already holds the LED report id.
        /// </summary>
        public void SetOnboardAllRed()
        {
            byte Monocolor_RainbowMode = 0x01;

            byte Nucleus1_Red = 255, Nucleus1_Green = 0, Nucleus1_Blue = 0;
            byte Nucleus1_Speed = 0, Nucleus1_Brightness = 10, Nucleus1_EffectDirection = 0;
            byte Nucleus1_SpeedBrightness = (byte)(Nucleus1_Brightness << 0x2 | Nucleus1_Speed);
            byte Nucleus1_EffectDirectionSpeedBrightness = (byte)(Nucleus1_EffectDirection << 0x7 | Nucleus1_Brightness << 0x2 | Nucleus1_Speed);

            byte IsUseRainbow = 0x01;
            byte Onboard_Sync = 0x00;
            byte ControlCode1 = 0x01, ColorCount = 0x05, MonocolorMode = 0x01, isActive = 0x01;
            byte CodeToAdd = (byte)(IsUseRainbow << 0x7 | Onboard_Sync);


            byte ControlCode3 = (byte)(ColorCount << 0x2);
            byte ControlCode4 = (byte)(ControlCode1 << 0x7 | MonocolorMode << 0x1 | isActive);
            // 128 | 128 = 128, the same flag byte for the block at 41 as in InitData, with bit 0
            // clear.
            byte ControlCode8 = (byte)(ControlCode1 << 0x7 | CodeToAdd);

            

            Nuvoton_7B12_Data[1] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[2] = Nucleus1_Red;
            Nuvoton_7B12_Data[3] = Nucleus1_Green;
            Nuvoton_7B12_Data[4] = Nucleus1_Blue;
            Nuvoton_7B12_Data[5] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[9] = ControlCode4;
            Nuvoton_7B12_Data[10] = ControlCode3;

            Nuvoton_7B12_Data[41] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[42] = Nucleus1_Red;
            Nuvoton_7B12_Data[43] = Nucleus1_Green;
            Nuvoton_7B12_Data[44] = Nucleus1_Blue;
            Nuvoton_7B12_Data[45] = Nucleus1_EffectDirectionSpeedBrightness;
            Nuvoton_7B12_Data[49] = ControlCode8;
            Nuvoton_7B12_Data[50] = ControlCode3;


            Nuvoton_7B12_Data[51] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[52] = Nucleus1_Red;
            Nuvoton_7B12_Data[53] = Nucleus1_Green;
            Nuvoton_7B12_Data[54] = Nucleus1_Blue;
            Nuvoton_7B12_Data[55] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[59] = ControlCode4;
            Nuvoton_7B12_Data[60] = ControlCode3;

            Nuvoton_7B12_Data[61] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[62] = Nucleus1_Red;
            Nuvoton_7B12_Data[63] = Nucleus1_Green;
            Nuvoton_7B12_Data[64] = Nucleus1_Blue;
            Nuvoton_7B12_Data[65] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[69] = ControlCode4;
            Nuvoton_7B12_Data[70] = ControlCode3;

            Nuvoton_7B12_Data[71] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[72] = Nucleus1_Red;
            Nuvoton_7B12_Data[73] = Nucleus1_Green;
            Nuvoton_7B12_Data[74] = Nucleus1_Blue;
            Nuvoton_7B12_Data[75] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[79] = ControlCode4;
            Nuvoton_7B12_Data[80] = ControlCode3;

            Nuvoton_7B12_Data[81] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[82] = Nucleus1_Red;
            Nuvoton_7B12_Data[83] = Nucleus1_Green;
            Nuvoton_7B12_Data[84] = Nucleus1_Blue;
            Nuvoton_7B12_Data[85] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[89] = ControlCode4;
            Nuvoton_7B12_Data[90] = ControlCode3;

            Nuvoton_7B12_Data[91] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[92] = Nucleus1_Red;
            Nuvoton_7B12_Data[93] = Nucleus1_Green;
            Nuvoton_7B12_Data[94] = Nucleus1_Blue;
            Nuvoton_7B12_Data[95] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[99] = ControlCode4;
            Nuvoton_7B12_Data[100] = ControlCode3;

            Nuvoton_7B12_Data[101] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[102] = Nucleus1_Red;
            Nuvoton_7B12_Data[103] = Nucleus1_Green;
            Nuvoton_7B12_Data[104] = Nucleus1_Blue;
            Nuvoton_7B12_Data[105] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[109] = ControlCode4;
            Nuvoton_7B12_Data[110] = ControlCode3;

            Nuvoton_7B12_Data[111] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[112] = Nucleus1_Red;
            Nuvoton_7B12_Data[113] = Nucleus1_Green;
            Nuvoton_7B12_Data[114] = Nucleus1_Blue;
            Nuvoton_7B12_Data[115] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[119] = ControlCode4;
            Nuvoton_7B12_Data[120] = ControlCode3;

            Nuvoton_7B12_Data[121] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[122] = Nucleus1_Red;
            Nuvoton_7B12_Data[123] = Nucleus1_Green;
            Nuvoton_7B12_Data[124] = Nucleus1_Blue;
            Nuvoton_7B12_Data[125] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[129] = ControlCode4;
            Nuvoton_7B12_Data[130] = ControlCode3;

            Nuvoton_7B12_Data[131] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[132] = Nucleus1_Red;
            Nuvoton_7B12_Data[133] = Nucleus1_Green;
            Nuvoton_7B12_Data[134] = Nucleus1_Blue;
            Nuvoton_7B12_Data[135] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[139] = ControlCode4;
            Nuvoton_7B12_Data[140] = ControlCode3;

            Nuvoton_7B12_Data[141] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[142] = Nucleus1_Red;
            Nuvoton_7B12_Data[143] = Nucleus1_Green;
            Nuvoton_7B12_Data[144] = Nucleus1_Blue;
            Nuvoton_7B12_Data[145] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[149] = ControlCode4;
            Nuvoton_7B12_Data[150] = ControlCode3;

            Nuvoton_7B12_Data[151] = Monocolor_RainbowMode;
            Nuvoton_7B12_Data[152] = Nucleus1_Red;
            Nuvoton_7B12_Data[153] = Nucleus1_Green;
            Nuvoton_7B12_Data[154] = Nucleus1_Blue;
            Nuvoton_7B12_Data[155] = Nucleus1_SpeedBrightness;
            Nuvoton_7B12_Data[159] = ControlCode4;
            Nuvoton_7B12_Data[160] = ControlCode3;
            Nuvoton_7B12_Data[161] = 0x00;

            // The bool result is not passed on, and the call includes Set_AllBoard's 10 ms pause.
            Set_AllBoard(Nuvoton_7B12_Data);

        }

        /// <summary>
        /// The handle is cleared only when the close call returns 1; on any other result it stays
        /// stored and later calls keep using it.
        /// </summary>
        public bool CloseDevice()
        {
            int re = PelravelHid.HID_Basic.CloseDevice(device);
            if (re == 1)
            {
                device = IntPtr.Zero;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the hex digits after the first "MS-" in a device id string as a product id. It
        /// then asks HID_Basic whether VID_7B16 with that id is present, and on success that id
        /// becomes PID_Current for later Init calls.
        /// </summary>
        public static bool IsDeviceConnect(string id)
        {
            int re;
            UInt16 pid = 0;
            try
            {
                // If "MS-" is absent, IndexOf gives -1, so the substring starts at index 2; a null
                // id throws here and the empty catch absorbs it.
                id = id.Substring(id.IndexOf("MS-") + 3);
                // The whole remainder must be hex: "MS-1A" gives 0x1A = 26, while any trailing
                // non-hex character makes Convert throw and leaves pid at 0.
                pid = Convert.ToUInt16(id, 16);
            }
            catch
            {

            }
            // Reached even after a parse failure, with pid still 0, because the catch lets
            // execution continue.
            re = PelravelHid.HID_Basic.IsDeviceConnect(VID_7B16, pid, 0, 0);
            if (re == 1)
            {
                // Updated only on a positive answer, so a failed query leaves the earlier product
                // id for Init.
                PID_Current = pid;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the buffer as a feature report. The array must be at least 162 bytes and begin
        /// with the LED report id, otherwise it returns false with no I/O; only the first 162 bytes
        /// go out even if the array is longer.
        /// </summary>
        public bool Set_AllBoard(byte[] data)
        {
            if (data.Length < MaxDataLength)
            {
                return false;
            }

            if (data[0] != (byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED || data.Length < MaxDataLength)
            {
                return false;
            }

            int re = PelravelHid.HID_Basic.SetFeature(device, data, MaxDataLength);
            // A fixed 10 ms pause follows every send, successful or not, so back-to-back calls are
            // spaced at least that far apart.
            Thread.Sleep(10);

            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the caller's array in place from the device's feature report, under the same
        /// length and report-id rules as Set_AllBoard. It returns true only if GetFeature returned
        /// 1, and no pause follows.
        /// </summary>
        public bool Get_AllBoard(byte[] data)
        {
            if (data.Length < MaxDataLength)
            {
                return false;
            }

            if (data[0] != (byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED || data.Length < MaxDataLength)
            {
                return false;
            }

            int re = PelravelHid.HID_Basic.GetFeature(device, data, MaxDataLength);

            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Values above 100 are clamped, e.g. main 150 becomes 100, while 0..100 pass through. The
        /// output report starts 0x01, 0xC0, and byte 2 and every byte from 6 on keep the 0xCC
        /// filler.
        /// </summary>
        public bool Set_Volume(byte main, byte left, byte right)
        {
            int re = 1;
            byte[] szFeatureData = new byte[64];
            for (int i = 0; i < szFeatureData.Length; i++)
            {
                szFeatureData[i] = 0xcc;
            }

            byte m = main;
            byte l = left;
            byte r = right;
            if (m > 100) m = 100;
            if (l > 100) l = 100;
            if (r > 100) r = 100;


            szFeatureData[0] = 0x01;
            szFeatureData[1] = 0xc0;
            szFeatureData[3] = m;  // main volume
            szFeatureData[4] = l;  // left volume
            szFeatureData[5] = r;  // right volume

            // re starts at 1, so after &= it is 1 only if WriteDeviceOutput returned 1.
            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);
            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes command 0xB0, waits 1 ms, then reads a 64-byte input report whose byte 2 carries
        /// both parts: 0x23 gives highVersion 2 and lowVersion 3. The outputs are assigned even
        /// when a call failed, from whatever ReadBuf then holds, so check the return value first.
        /// </summary>
        public bool Get_FwVersion_APROM(ref byte highVersion, ref byte lowVersion)
        {
            int re = 1;
            byte[] szFeatureData = new byte[64], ReadBuf = new byte[64];
            for (int i = 0; i < szFeatureData.Length; i++)
            {
                szFeatureData[i] = 0xcc;
            }
            szFeatureData[0] = 0x01;
            szFeatureData[1] = 0xB0;
            // Each call's result is ANDed into re, so it stays 1 only if both the write and the
            // read return 1.
            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);
            Thread.Sleep(1);
            re &= PelravelHid.HID_Basic.ReadDeviceInput(device, ReadBuf, (ulong)ReadBuf.Length);
            highVersion = (byte)(ReadBuf[2] >> 4);
            lowVersion = (byte)(ReadBuf[2] & 0xf);
            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same exchange as Get_FwVersion_APROM; only the command byte 0xB6 differs.
        /// </summary>
        public bool Get_FwVersion_LDROM(ref byte highVersion, ref byte lowVersion)
        {
            int re = 1;
            byte[] szFeatureData = new byte[64], ReadBuf = new byte[64];
            for (int i = 0; i < szFeatureData.Length; i++)
            {
                szFeatureData[i] = 0xcc;
            }
            szFeatureData[0] = 0x01;
            szFeatureData[1] = 0xB6;
            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);
            Thread.Sleep(1);
            re &= PelravelHid.HID_Basic.ReadDeviceInput(device, ReadBuf, (ulong)ReadBuf.Length);
            highVersion = (byte)(ReadBuf[2] >> 4);
            lowVersion = (byte)(ReadBuf[2] & 0xf);
            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same write, wait and read sequence with command 0xB4. The two results come whole from
        /// ReadBuf[8] and ReadBuf[9] rather than from nibbles, and they are set even when re ends
        /// up 0.
        /// </summary>
        public bool Get_FwCheckSum_APROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int re = 1;
            byte[] szFeatureData = new byte[64], ReadBuf = new byte[64];
            for (int i = 0; i < szFeatureData.Length; i++)
            {
                szFeatureData[i] = 0xcc;
            }
            szFeatureData[0] = 0x01;
            szFeatureData[1] = 0xB4;
            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);
            Thread.Sleep(1);
            re &= PelravelHid.HID_Basic.ReadDeviceInput(device, ReadBuf, (ulong)ReadBuf.Length);
            highCheckSum = ReadBuf[8];
            lowCheckSum = ReadBuf[9];
            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Identical to Get_FwCheckSum_APROM except for command 0xB8.
        /// </summary>
        public bool Get_FwCheckSum_LDROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int re = 1;
            byte[] szFeatureData = new byte[64], ReadBuf = new byte[64];
            for (int i = 0; i < szFeatureData.Length; i++)
            {
                szFeatureData[i] = 0xcc;
            }
            szFeatureData[0] = 0x01;
            szFeatureData[1] = 0xB8;
            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);
            Thread.Sleep(1);
            re &= PelravelHid.HID_Basic.ReadDeviceInput(device, ReadBuf, (ulong)ReadBuf.Length);
            highCheckSum = ReadBuf[8];
            lowCheckSum = ReadBuf[9];
            if (re == 1)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Sends command 0xD0 and returns on the write's result alone. It reads nothing back and
        /// leaves device unchanged.
        /// </summary>
        public bool Set_ResetMCU()
        {
            int re = 1;
            byte[] szFeatureData = new byte[64];
            for (int i = 0; i < szFeatureData.Length; i++)
            {
                szFeatureData[i] = 0xcc;
            }
            szFeatureData[0] = 0x01;
            szFeatureData[1] = 0xD0;

            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);

            if (re == 1)
            {
                return true;
            }
            return false;
        }

    }
}
