/*
 * Drives one USB HID device, found by vendor and product ID, through a single handle that Init
 * opens and CloseDevice clears, so Init must succeed before any other instance method can reach
 * the device. Lighting settings travel as one 112-byte feature report held in Nuvoton_7B16_Data:
 * InitData reads it with Get_AllBoard and overwrites it with fixed defaults, and SetOnboardAllRed
 * rewrites part of it and sends it with Set_AllBoard. The remaining commands use 64-byte output
 * reports padded with 0xCC, with 0x01 in byte 0 and a command code in byte 1. The version and
 * checksum queries then read a 64-byte input report back.
 */
using System;
using System.Threading;

using PelravelHid;


namespace MysticLight3
{
    public class Nuvoton_7B16_MCU
    {
        #region Field     
        //NVP USB HID
        public const int                VID_7B16                     = 0x1462;
        public const int                PID_7B16                     = 0x7B16;

        public const int                VID_7B16_Boot                = 0x0416;  //boot 1462 to 416
        public const int                PID_7B16_Boot                = 0x3F00;

        /// <summary>
        /// Size of the feature report, in bytes: eleven 10-byte blocks starting at indexes 1, 11,
        /// …, 101, plus a leading byte 0x52 and a trailing byte at index 111.
        /// </summary>
        private const byte              MaxDataLength                = 112;
        /// <summary>
        /// Native handle shared by every instance method; IntPtr.Zero means no device is open.
        /// </summary>
        private IntPtr                  device                       = IntPtr.Zero;      
        /// <summary>
        /// Shared report buffer that InitData fills, SetOnboardAllRed edits and sends, and that
        /// callers may read or change directly.
        /// </summary>
        public byte[]                   Nuvoton_7B16_Data            = new byte[MaxDataLength];

        #endregion
        #region Constructor
        public Nuvoton_7B16_MCU()
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// Opens the handle and keeps it in device; success is judged only by the handle being
        /// non-zero.
        /// </summary>
        public bool Init()
        {
            device = HID_Basic.openMyDevice_Read(VID_7B16, PID_7B16, 0, 0, 1);
            if (device != IntPtr.Zero)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Must run before SetOnboardAllRed, because this is where byte 0 becomes 0x52, the value
        /// both report methods require. The buffer is cleared first, so if the read fails, every
        /// byte this method does not write stays zero. Block offsets 5 to 7 are never written here
        /// and keep whatever the device returned.
        /// </summary>
        public void InitData()
        {
            Array.Clear(Nuvoton_7B16_Data, 0, Nuvoton_7B16_Data.Length);

            Nuvoton_7B16_Data[0] = 0x52;
            
            // Reads the current report into the buffer so that bytes left untouched below keep the
            // device's values. The result is not checked, and the fixed settings are written
            // whether the read succeeds or not.
            Get_AllBoard(Nuvoton_7B16_Data);

            byte btn_Onboard = 0x01;
            byte cbbPr = 0xFF;
            byte cbbSl = 0x00;
            byte cbbLed = 0x00;
            byte cbbDi = 0x00;
            byte cbbSp = 0x0A;
            byte cbbDirect = 0x00;
            // Speed goes in bits 2 and up and direction in the low two bits: (0x0A << 2) | 0 =
            // 0x28.
            byte Sp_Di_Mode = (byte)((cbbSp << 2) | cbbDi);
            // Same layout as Sp_Di_Mode plus bit 7 from cbbDirect; with cbbDirect at 0 it is also
            // 0x28.
            byte EnabledEffect = (byte)((cbbDirect << 7) | (cbbSp << 2) | cbbDi);
            byte btn_Power = 0x01;
            byte cbbBr = 0x05;
            byte btn_ChaseMode = 0x01;
            byte SaveData_Flag = 0x01;
            byte Led_EnabledFlag = 0x00;
            byte Led_DirectFlag = 0x00;
            // Bit 7 power, bit 1 chase mode, bit 0 save flag: 0x80 | 0x02 | 0x01 = 0x83.
            byte EnabledLed_sParam1_Mode = (byte)((btn_Power << 7) | (btn_ChaseMode << 1) | SaveData_Flag);
            // Only bit 7 is set here, giving 0x80, because Led_EnabledFlag is 0.
            byte EnabledLed_sParam2_Mode = (byte)((btn_Power << 7) | Led_EnabledFlag);
            // Brightness is stored shifted into bits 2 and up: 5 << 2 = 0x14.
            byte cbbBr_Value = (byte)(cbbBr << 2);
            // Also 0x80 while Led_DirectFlag is 0.
            byte EnabledLed_sParam3_Mode = (byte)((btn_Power << 7) | Led_DirectFlag);

            // Each block uses fixed offsets from its start: +0 btn_Onboard, +1 cbbPr, +2 cbbSl, +3
            // cbbLed, +4 mode byte, +8 parameter byte, +9 brightness.
            Nuvoton_7B16_Data[1] = btn_Onboard;
            Nuvoton_7B16_Data[2] = cbbPr;
            Nuvoton_7B16_Data[3] = cbbSl;
            Nuvoton_7B16_Data[4] = cbbLed;
            Nuvoton_7B16_Data[5] = Sp_Di_Mode;
            Nuvoton_7B16_Data[9] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[10] = cbbBr_Value;

            Nuvoton_7B16_Data[11] = btn_Onboard;
            Nuvoton_7B16_Data[12] = cbbPr;
            Nuvoton_7B16_Data[13] = cbbSl;
            Nuvoton_7B16_Data[14] = cbbLed;
            Nuvoton_7B16_Data[15] = Sp_Di_Mode;
            Nuvoton_7B16_Data[19] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[20] = cbbBr_Value;

            Nuvoton_7B16_Data[21] = btn_Onboard;
            Nuvoton_7B16_Data[22] = cbbPr;
            Nuvoton_7B16_Data[23] = cbbSl;
            Nuvoton_7B16_Data[24] = cbbLed;
            Nuvoton_7B16_Data[25] = Sp_Di_Mode;
            Nuvoton_7B16_Data[29] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[30] = cbbBr_Value;

            Nuvoton_7B16_Data[31] = btn_Onboard;
            Nuvoton_7B16_Data[32] = cbbPr;
            Nuvoton_7B16_Data[33] = cbbSl;
            Nuvoton_7B16_Data[34] = cbbLed;
            Nuvoton_7B16_Data[35] = Sp_Di_Mode;
            // The block at 31 differs only in its parameter byte, which takes
            // EnabledLed_sParam2_Mode instead of Param1.
            Nuvoton_7B16_Data[39] = EnabledLed_sParam2_Mode;
            Nuvoton_7B16_Data[40] = cbbBr_Value;

            Nuvoton_7B16_Data[41] = btn_Onboard;
            Nuvoton_7B16_Data[42] = cbbPr;
            Nuvoton_7B16_Data[43] = cbbSl;
            Nuvoton_7B16_Data[44] = cbbLed;
            // The block at 41 is the only one that takes EnabledEffect in its mode byte and
            // EnabledLed_sParam3_Mode in its parameter byte.
            Nuvoton_7B16_Data[45] = EnabledEffect;
            Nuvoton_7B16_Data[49] = EnabledLed_sParam3_Mode;
            Nuvoton_7B16_Data[50] = cbbBr_Value;

            Nuvoton_7B16_Data[51] = btn_Onboard;
            Nuvoton_7B16_Data[52] = cbbPr;
            Nuvoton_7B16_Data[53] = cbbSl;
            Nuvoton_7B16_Data[54] = cbbLed;
            Nuvoton_7B16_Data[55] = Sp_Di_Mode;
            Nuvoton_7B16_Data[59] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[60] = cbbBr_Value;

            Nuvoton_7B16_Data[61] = btn_Onboard;
            Nuvoton_7B16_Data[62] = cbbPr;
            Nuvoton_7B16_Data[63] = cbbSl;
            Nuvoton_7B16_Data[64] = cbbLed;
            Nuvoton_7B16_Data[65] = Sp_Di_Mode;
            Nuvoton_7B16_Data[69] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[70] = cbbBr_Value;

            Nuvoton_7B16_Data[71] = btn_Onboard;
            Nuvoton_7B16_Data[72] = cbbPr;
            Nuvoton_7B16_Data[73] = cbbSl;
            Nuvoton_7B16_Data[74] = cbbLed;
            Nuvoton_7B16_Data[75] = Sp_Di_Mode;
            Nuvoton_7B16_Data[79] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[80] = cbbBr_Value;

            Nuvoton_7B16_Data[81] = btn_Onboard;
            Nuvoton_7B16_Data[82] = cbbPr;
            Nuvoton_7B16_Data[83] = cbbSl;
            Nuvoton_7B16_Data[84] = cbbLed;
            Nuvoton_7B16_Data[85] = Sp_Di_Mode;
            Nuvoton_7B16_Data[89] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[90] = cbbBr_Value;

            Nuvoton_7B16_Data[91] = btn_Onboard;
            Nuvoton_7B16_Data[92] = cbbPr;
            Nuvoton_7B16_Data[93] = cbbSl;
            Nuvoton_7B16_Data[94] = cbbLed;
            Nuvoton_7B16_Data[95] = Sp_Di_Mode;
            Nuvoton_7B16_Data[99] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[100] = cbbBr_Value;

            Nuvoton_7B16_Data[101] = btn_Onboard;
            Nuvoton_7B16_Data[102] = cbbPr;
            Nuvoton_7B16_Data[103] = cbbSl;
            Nuvoton_7B16_Data[104] = cbbLed;
            Nuvoton_7B16_Data[105] = Sp_Di_Mode;
            Nuvoton_7B16_Data[109] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[110] = cbbBr_Value;

            // The last byte, outside all blocks, is forced to zero.
            Nuvoton_7B16_Data[111] = 0x00;
        }

        
        /// <summary>
        /// Rewrites the blocks at 1, 41 and 51 through 101 with the same values InitData uses, then
        /// sends the whole buffer. The blocks at 11, 21 and 31 are not touched, so they go out
        /// exactly as the buffer already holds them. If InitData has not run, byte 0 is not 0x52
        /// and Set_AllBoard refuses to send; its result is not returned to the caller.
        /// </summary>
        public void SetOnboardAllRed()
        {
            byte btn_Onboard = 0x01;
            byte cbbPr = 0xFF;
            byte cbbSl = 0x00;
            byte cbbLed = 0x00;
            byte cbbDi = 0x00;
            byte cbbSp = 0x0A;
            byte cbbDirect = 0x00;
            byte Sp_Di_Mode = (byte)((cbbSp << 2) | cbbDi);
            byte EnabledEffect = (byte)((cbbDirect << 7) | (cbbSp << 2) | cbbDi);
            byte btn_Power = 0x01;
            byte cbbBr = 0x05;
            byte btn_ChaseMode = 0x01;
            byte SaveData_Flag = 0x01;
            byte Led_DirectFlag = 0x00;
            byte EnabledLed_sParam1_Mode = (byte)((btn_Power << 7) | (btn_ChaseMode << 1) | SaveData_Flag);
            byte cbbBr_Value = (byte)(cbbBr << 2);
            byte EnabledLed_sParam3_Mode = (byte)((btn_Power << 7) | Led_DirectFlag);

            Nuvoton_7B16_Data[1] = btn_Onboard;
            Nuvoton_7B16_Data[2] = cbbPr;
            Nuvoton_7B16_Data[3] = cbbSl;
            Nuvoton_7B16_Data[4] = cbbLed;
            Nuvoton_7B16_Data[5] = Sp_Di_Mode;
            Nuvoton_7B16_Data[9] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[10] = cbbBr_Value;

            Nuvoton_7B16_Data[41] = btn_Onboard;
            Nuvoton_7B16_Data[42] = cbbPr;
            Nuvoton_7B16_Data[43] = cbbSl;
            Nuvoton_7B16_Data[44] = cbbLed;
            Nuvoton_7B16_Data[45] = EnabledEffect;
            Nuvoton_7B16_Data[49] = EnabledLed_sParam3_Mode;
            Nuvoton_7B16_Data[50] = cbbBr_Value;

            Nuvoton_7B16_Data[51] = btn_Onboard;
            Nuvoton_7B16_Data[52] = cbbPr;
            Nuvoton_7B16_Data[53] = cbbSl;
            Nuvoton_7B16_Data[54] = cbbLed;
            Nuvoton_7B16_Data[55] = Sp_Di_Mode;
            Nuvoton_7B16_Data[59] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[60] = cbbBr_Value;

            Nuvoton_7B16_Data[61] = btn_Onboard;
            Nuvoton_7B16_Data[62] = cbbPr;
            Nuvoton_7B16_Data[63] = cbbSl;
            Nuvoton_7B16_Data[64] = cbbLed;
            Nuvoton_7B16_Data[65] = Sp_Di_Mode;
            Nuvoton_7B16_Data[69] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[70] = cbbBr_Value;

            Nuvoton_7B16_Data[71] = btn_Onboard;
            Nuvoton_7B16_Data[72] = cbbPr;
            Nuvoton_7B16_Data[73] = cbbSl;
            Nuvoton_7B16_Data[74] = cbbLed;
            Nuvoton_7B16_Data[75] = Sp_Di_Mode;
            Nuvoton_7B16_Data[79] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[80] = cbbBr_Value;

            Nuvoton_7B16_Data[81] = btn_Onboard;
            Nuvoton_7B16_Data[82] = cbbPr;
            Nuvoton_7B16_Data[83] = cbbSl;
            Nuvoton_7B16_Data[84] = cbbLed;
            Nuvoton_7B16_Data[85] = Sp_Di_Mode;
            Nuvoton_7B16_Data[89] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[90] = cbbBr_Value;

            Nuvoton_7B16_Data[91] = btn_Onboard;
            Nuvoton_7B16_Data[92] = cbbPr;
            Nuvoton_7B16_Data[93] = cbbSl;
            Nuvoton_7B16_Data[94] = cbbLed;
            Nuvoton_7B16_Data[95] = Sp_Di_Mode;
            Nuvoton_7B16_Data[99] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[100] = cbbBr_Value;

            Nuvoton_7B16_Data[101] = btn_Onboard;
            Nuvoton_7B16_Data[102] = cbbPr;
            Nuvoton_7B16_Data[103] = cbbSl;
            Nuvoton_7B16_Data[104] = cbbLed;
            Nuvoton_7B16_Data[105] = Sp_Di_Mode;
            Nuvoton_7B16_Data[109] = EnabledLed_sParam1_Mode;
            Nuvoton_7B16_Data[110] = cbbBr_Value;

            Nuvoton_7B16_Data[111] = 0x00;

            Set_AllBoard(Nuvoton_7B16_Data);
        }

        /// <summary>
        /// The handle is cleared only when the close reports status 1; on any other status it is
        /// kept and false is returned.
        /// </summary>
        public bool CloseDevice()
        {
            int sts = HID_Basic.CloseDevice(device);
            if (sts == 1)
            {
                device = IntPtr.Zero;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static check by vendor and product ID that needs no open handle; only status 1 counts as
        /// connected.
        /// </summary>
        public static bool IsDeviceConnect()
        {
            int sts = HID_Basic.IsDeviceConnect(VID_7B16, PID_7B16, 0, 0);
            if (sts == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the first 112 bytes of data as a feature report. It returns false without sending
        /// when data is shorter than 112 bytes or byte 0 is not 0x52; a null array throws.
        /// </summary>
        public bool Set_AllBoard(byte[] data)
        {

            if (data.Length < MaxDataLength)
            {
                return false;
            }

            // The length test repeats the check above, so here only the 0x52 first byte can still
            // fail.
            if (data[0] != 0x52 || data.Length < MaxDataLength)
            {
                return false;
            }

            int sts = HID_Basic.SetFeature(device, data, MaxDataLength);
            // Waits 10 ms after every send, whether it succeeded or not, before control returns.
            Thread.Sleep(10);
            if (sts == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same preconditions as Set_AllBoard. Byte 0 must already be 0x52 before the call, because
        /// that byte selects the report that is read. The report is read into data in place.
        /// </summary>
        public bool Get_AllBoard(byte[] data)
        {
            if (data.Length < MaxDataLength)
            {
                return false;
            }
            if (data[0] != 0x52 || data.Length < MaxDataLength)
            {
                return false;
            }

            int sts = HID_Basic.GetFeature(device, data, MaxDataLength);
            if (sts == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each volume value above 100 is clamped to 100, so main 150 is sent as 100. Byte 2 keeps
        /// the 0xCC padding. Nothing is read back, so true means only that the write returned
        /// status 1.
        /// </summary>
        public bool Set_Volume(byte main,byte left,byte right)
        {
            int sts = 1;
            byte[] s = new byte[64];

            for (int i = 0; i < s.Length; i++)
            {
                s[i] = 0xCC;
            }

            byte Main_Volume = main;
            byte Left_Volume = left;
            byte Right_Volume = right;

            if (Main_Volume > 100)
            {
                Main_Volume = 100;
            }

            if (Left_Volume > 100)
            {
                Left_Volume = 100;
            }

            if (Right_Volume > 100)
            {
                Right_Volume = 100;
            }

            s[0] = 0x01;
            s[1] = 0xC0;
            s[3] = Main_Volume;
            s[4] = Left_Volume;
            s[5] = Right_Volume;

                // sts starts at 1 and is ANDed with the call's status, so the method returns true
                // when the write returns 1.
                sts &= HID_Basic.WriteDeviceOutput(device, s, (ulong)s.Length);
      
            if (sts == 1)
            {
                return true;
            }
            return false;
        }

#region >>> Get Ver & ChekcSum Value <<<
        /// <summary>
        /// Sends command 0xB0, then reads one input report. Byte 2 of the reply holds the version
        /// in two nibbles: 0x23 gives highVersion 2 and lowVersion 3.
        /// </summary>
        public bool Get_FwVersion_APROM(ref byte highVersion, ref byte lowVersion)
        {
            int sts = 1;
            byte[] sBuf = new byte[64];
            byte[] rBuf = new byte[64];

            for (int i = 0; i < sBuf.Length; i++)
            {
                sBuf[i] = 0xCC;
            }
            sBuf[0] = 0x01;
            sBuf[1] = 0xB0;


                sts &= HID_Basic.WriteDeviceOutput(device, sBuf, (ulong)sBuf.Length);
      

            // Pauses 1 ms between the request and the read of its reply.
            Thread.Sleep(1);


                sts &= HID_Basic.ReadDeviceInput(device, rBuf, (ulong)rBuf.Length);
      


            // The outputs are set even when either call fails; rBuf starts zeroed, so an empty
            // reply yields 0 and 0.
            highVersion = (byte)(rBuf[2] >> 4);
            lowVersion = (byte)(rBuf[2] & 0x0f);


            if (sts == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same exchange as the APROM query, but with command 0xB6; the reply is decoded the same
        /// way from byte 2.
        /// </summary>
        public bool Get_FwVersion_LDROM(ref byte highVersion, ref byte lowVersion)
        {
            int sts = 1;
            byte[] sBuf = new byte[64];
            byte[] rBuf = new byte[64];

            for (int i = 0; i < sBuf.Length; i++)
            {
                sBuf[i] = 0xCC;
            }
            sBuf[0] = 0x01;
            sBuf[1] = 0xB6;


                sts &= HID_Basic.WriteDeviceOutput(device, sBuf, (ulong)sBuf.Length);
      

            Thread.Sleep(1);


                sts &= HID_Basic.ReadDeviceInput(device, rBuf, (ulong)rBuf.Length);
      


            highVersion = (byte)(rBuf[2] >> 4);
            lowVersion = (byte)(rBuf[2] & 0x0f);


            if (sts == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends command 0xB4. Unlike the version queries, the two result bytes are taken whole
        /// from reply bytes 8 and 9, with no nibble split.
        /// </summary>
        public bool Get_FwCheckSum_APROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int sts = 1;
            byte[] sBuf = new byte[64];
            byte[] rBuf = new byte[64];

            for (int i = 0; i < sBuf.Length; i++)
            {
                sBuf[i] = 0xCC;
            }
            sBuf[0] = 0x01;
            sBuf[1] = 0xB4;


                sts &= HID_Basic.WriteDeviceOutput(device, sBuf, (ulong)sBuf.Length);
      

            Thread.Sleep(1);


                sts &= HID_Basic.ReadDeviceInput(device, rBuf, (ulong)rBuf.Length);
      



            // As with the version queries, the outputs are written even if the write or the read
            // failed.
            highCheckSum = rBuf[8];
            lowCheckSum = rBuf[9];

            if (sts == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same exchange as the APROM checksum query, with command 0xB8 and the result taken from
        /// reply bytes 8 and 9.
        /// </summary>
        public bool Get_FwCheckSum_LDROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int sts = 1;
            byte[] sBuf = new byte[64];
            byte[] rBuf = new byte[64];

            for (int i = 0; i < sBuf.Length; i++)
            {
                sBuf[i] = 0xCC;
            }
            sBuf[0] = 0x01;
            sBuf[1] = 0xB8;


                sts &= HID_Basic.WriteDeviceOutput(device, sBuf, (ulong)sBuf.Length);
      

            Thread.Sleep(1);


                sts &= HID_Basic.ReadDeviceInput(device, rBuf, (ulong)rBuf.Length);
      



            highCheckSum = rBuf[8];
            lowCheckSum = rBuf[9];

            if (sts == 1)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Sends command 0xD0 and reads nothing back. The handle in device is left unchanged, so
        /// callers must manage it themselves if the device drops off the bus.
        /// </summary>
        public bool Set_ResetMCU()
        {
            int sts = 1;
            byte[] sBuf = new byte[64];
            

            for (int i = 0; i < sBuf.Length; i++)
            {
                sBuf[i] = 0xCC;
            }
            sBuf[0] = 0x01;
            sBuf[1] = 0xD0;


                sts &= HID_Basic.WriteDeviceOutput(device, sBuf, (ulong)sBuf.Length);
      



            if (sts == 1)
            {
                return true;
            }

            return false;
        }
#endregion
        #endregion
    }
}
