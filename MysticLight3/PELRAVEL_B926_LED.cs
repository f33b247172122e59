/*
 * Keeps the full LED state of one HID lighting device in the 162-byte FeatureData buffer and
 * exchanges it as a feature report over the handle Init opens with the fixed VID_B926/PID_B926
 * pair. Set_StyleSetting, Set_BoardSyncSetting and Set_DefaultData only edit the buffer, using
 * SetBitValue for single bits. Nothing reaches the device until Set_SendLedSetting stamps byte 161
 * and calls Set_AllBoard, and Get_CurrentLedSetting reloads the buffer from the device. Firmware
 * queries, volume, reset and the temperature request use separate 64-byte output and input
 * reports.
 */
using System;
using System.Threading;

namespace MysticLight3
{
    public class PELRAVEL_B926_LED
    {
        public enum Enum_ColorSelection
        {
            RainbowColor = 0,
            UserDefined = 1
        }

        public enum Enum_LightingMode
        {
            Disable = 0,
            NoAnimation = 1,
            Breathing = 2,
            Flashing = 3,
            DoubleFlashing = 4,
            Lighting = 5,
            PELRAVELMarquee = 6,
            Meteor = 7,
            WaterDrop = 8,
            PELRAVELRainbow = 9,
            POP = 10,
            RAP = 11,
            JAZZ = 12,
            Play = 13,
            Movie = 14,
            ColorRing = 15,
            Planetary = 16,
            DoubleMeteor = 17,
            Energy = 18,
            Blink = 19,
            Clock = 20,
            ColorPulse = 21,
            ColorShift = 22,
            ColorWave = 23,
            Marquee = 24,
            Rainbow = 25,
            RainbowWave = 26,
            Visor = 27,
            JRainbow = 28,
            RainbowFlahing = 29,
            RainbowDoubleFlashing = 30,
            Random = 31
        }

        public enum Enum_CombineJRGB
        {
            UnCombine = 0,
            Combine = 1
        }

        public enum Enum_Speed
        {
            Low = 0,
            Medium = 1,
            High = 2
        }

        public enum Enum_Brightness
        {
            Off = 0,
            Level_10 = 1,
            Level_20 = 2,
            Level_30 = 3,
            Level_40 = 4,
            Level_50 = 5,
            Level_60 = 6,
            Level_70 = 7,
            Level_80 = 8,
            Level_90 = 9,
            Level_100 = 10
        }

        public enum Enum_OnboardSync
        {
            UnSync = 0,
            Sync = 1
        }

        /// <summary>
        /// Start indices of 10-byte blocks in FeatureData; Board, for example, covers 41–50. Each
        /// block holds mode at +0, colour at +1..+3 and again at +5..+7, packed brightness/speed at
        /// +4 and flags at +8.
        /// </summary>
        public enum Enum_LEDArea : int
        {
            JRAINBOW1 = 11,
            Board = 41,
            OnboardLED1 = 51,
            OnboardLED2 = 61,
            OnboardLED3 = 71
        }

        public const int PID_B926 = 47398;
        public const int VID_B926 = 5218;
        public const int VID_B926_Boot = 1046;
        public const int PID_B926_Boot = 16128;
        /// <summary>
        /// Report id + sixteen 10-byte blocks + byte 161, which Set_SendLedSetting sets from its
        /// Save argument.
        /// </summary>
        public const int MaxDataLength = 162;

        IntPtr device = IntPtr.Zero;
        /// <summary>
        /// Working copy of the device's LED report. A fresh instance already holds the report id
        /// and default style, because the constructor calls Set_DefaultData.
        /// </summary>
        public byte[] FeatureData = new byte[MaxDataLength];

        public PELRAVEL_B926_LED()
        {
            // Fills the buffer only; the device is not opened or written until Init and
            // Set_SendLedSetting.
            Set_DefaultData();
        }

        public bool Init()
        {
            device = PelravelHid.HID_Basic.openMyDevice_Read(VID_B926, PID_B926, 0, 0, 1);
            if (device != IntPtr.Zero)
            {
                return true;
            }
            return false;
        }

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
        /// The product id is the fixed PID_B926, so unlike the string-taking check in the other
        /// class, nothing here changes any stored state.
        /// </summary>
        public static bool IsDeviceConnect()
        {
            int re = PelravelHid.HID_Basic.IsDeviceConnect(VID_B926, PID_B926, 0, 0);
            if (re == 1)
            {
                return true;
            }
            return false;
        }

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

        /// <summary>
        /// Needs data of at least 14 bytes, or it returns false with no I/O. The request is a
        /// zero-filled 64-byte report with 0xFA, ChipID, then 0x01 at byte 9 and 0xFE at byte 10.
        /// After a 1 ms wait, ReadBuf[9..22] is copied into data[0..13] whether or not the calls
        /// succeeded.
        /// </summary>
        public bool Get_TemperatureAndVoltage(byte ChipID, ref byte[] data)
        {
            int re = 1;
            byte[] szFeatureData = new byte[64], ReadBuf = new byte[64];
            if (data.Length < 14)
            {
                return false;
            }
            szFeatureData[0] = 0xfa;
            szFeatureData[1] = ChipID;
            szFeatureData[9] = 0x01;
            szFeatureData[10] = 0xfe;  // checksum

            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);
            Thread.Sleep(1);
            re &= PelravelHid.HID_Basic.ReadDeviceInput(device, ReadBuf, (ulong)ReadBuf.Length);
            for (int i = 0; i < 14; i++)
            {
                data[i] = ReadBuf[i + 9];
            }

            if (re == 1)
            {
                return true;
            }
            return false;
        }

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

            // Unlike the other class's Set_AllBoard, no pause follows the send.
            int re = PelravelHid.HID_Basic.SetFeature(device, data, MaxDataLength);

            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Byte 161 becomes 1 when Save is true and 0 otherwise, then the whole buffer goes out.
        /// The call fails without I/O unless byte 0 holds the LED report id, which the constructor
        /// and both Set_StyleSetting overloads write.
        /// </summary>
        public bool Set_SendLedSetting(bool Save)
        {
            if (Save == true)
            {
                FeatureData[161] = 0x01;
            }
            else
            {
                FeatureData[161] = 0x00;
            }
            return Set_AllBoard(FeatureData);
        }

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

            re &= PelravelHid.HID_Basic.WriteDeviceOutput(device, szFeatureData, (ulong)szFeatureData.Length);
            if (re == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clamps mode to 31, speed to 2 and brightness to 10, then writes the same style into the
        /// JRAINBOW1 block (11) and the Board block (41) only. With the defaults from
        /// Set_DefaultData, brightness 10 and speed 0, the packed byte is 10&lt;&lt;2 | 0 = 40.
        /// </summary>
        public void Set_StyleSetting(byte LightingMode, byte R, byte G, byte B, byte Speed, byte Brightness)
        {
            byte szTemp = 0;

            byte _Lightingmode = LightingMode;
            byte _Speed = Speed;
            byte _Brightness = Brightness;
            // Level_10 equals 1, so the SetBitValue calls below set, rather than clear, bit 7 of
            // each flag byte.
            byte LightingStatus = (byte)Enum_Brightness.Level_10;
            if (LightingMode > 31)
            {
                _Lightingmode = 31;
            }
            if (Speed > 2)
            {
                _Speed = 2;
            }
            if (Brightness > 10)
            {
                _Brightness = 10;
            }

            FeatureData[0] = (byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED;
            FeatureData[(int)Enum_LEDArea.JRAINBOW1] = _Lightingmode;
            FeatureData[(int)Enum_LEDArea.Board] = _Lightingmode;

            szTemp = (byte)(_Brightness << 0x2 | _Speed);
            FeatureData[15] = szTemp;
            FeatureData[45] = szTemp;

            SetBitValue(ref FeatureData[19], 0x7, LightingStatus);
            SetBitValue(ref FeatureData[49], 0x7, LightingStatus);
            // Also forces bit 0 of the Board flag byte on; call Set_BoardSyncSetting afterwards to
            // turn it off.
            SetBitValue(ref FeatureData[49], 0x0, (int)Enum_OnboardSync.Sync);

            FeatureData[12] = R;
            FeatureData[13] = G;
            FeatureData[14] = B;

            // The colour is stored twice per block, at +1..+3 and again at +5..+7.
            FeatureData[16] = R;
            FeatureData[17] = G;
            FeatureData[18] = B;

            FeatureData[42] = R;
            FeatureData[43] = G;
            FeatureData[44] = B;

            FeatureData[46] = R;
            FeatureData[47] = G;
            FeatureData[48] = B;
        }

        /// <summary>
        /// Sets one area's block only (LEDArea is its Enum_LEDArea offset), in the layout the
        /// six-argument Set_StyleSetting writes; nothing is sent until Set_SendLedSetting.
        /// </summary>
        public void Set_StyleSetting(byte LEDArea, byte LightingMode, byte R, byte G, byte B, byte Speed, byte Brightness, byte ColorSelection)
        {
            // Written on every call, so Set_SendLedSetting's report-id check passes even if
            // nothing else set byte 0.
            FeatureData[0] = (byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED;
            // LEDArea is used as an index with no range check. Any value above 153 makes a write
            // up to LEDArea + 8 throw IndexOutOfRangeException partway through, after earlier
            // bytes have already changed.
            FeatureData[LEDArea] = Math.Min(LightingMode, (byte)31);
            FeatureData[LEDArea + 1] = FeatureData[LEDArea + 5] = R;
            FeatureData[LEDArea + 2] = FeatureData[LEDArea + 6] = G;
            FeatureData[LEDArea + 3] = FeatureData[LEDArea + 7] = B;
            // Brightness 12 and Speed 2, for example, give min(12,10) = 10 and 10<<2 | 2 = 42.
            FeatureData[LEDArea + 4] = (byte)(Math.Min(Brightness, (byte)10) << 0x2 | Math.Min(Speed, (byte)2));
            // ColorSelection above 1 becomes 1 and only bit 7 is written; bit 0 and byte +9 keep
            // their values.
            SetBitValue(ref FeatureData[LEDArea + 8], 0x7, Math.Min(ColorSelection, (byte)1));
        }

        /// <summary>
        /// Whether the onboard lights follow the Board area (bit 0 of its flag byte).
        /// </summary>
        public void Set_BoardSyncSetting(bool OnboardSync)
        {
            SetBitValue(ref FeatureData[(int)Enum_LEDArea.Board + 8], 0x0, OnboardSync ? (int)Enum_OnboardSync.Sync : (int)Enum_OnboardSync.UnSync);
        }

        /// <summary>
        /// Mode PELRAVELRainbow (9), colour 255/0/0, low speed and full brightness, written to the
        /// JRAINBOW1 and Board blocks in the buffer only.
        /// </summary>
        public void Set_DefaultData()
        {
            Set_StyleSetting((byte)Enum_LightingMode.PELRAVELRainbow, 255, 0, 0, (byte)Enum_Speed.Low, (byte)Enum_Brightness.Level_100);
        }


        /// <summary>
        /// Reads back only the JRAINBOW1 block (indices 11–15); the Board block is not consulted.
        /// Brightness is bits 2–6 and speed bits 0–1, so a packed 40 gives brightness 10 and speed
        /// 0.
        /// </summary>
        public void Get_StyleSetting(ref byte LightingMode, ref byte R, ref byte G, ref byte B, ref byte Speed, ref byte Brightness)
        {
            R = FeatureData[12];
            G = FeatureData[13];
            B = FeatureData[14];
            LightingMode = FeatureData[11];
            Speed = (byte)(FeatureData[15] & 0x3);
            Brightness = (byte)((FeatureData[15] >> 2) & 0x1f);
        }


        /// <summary>
        /// Same rules as Set_AllBoard: an array of at least 162 bytes whose byte 0 already holds
        /// the LED report id, filled in place.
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
        /// Reads straight into FeatureData without Get_AllBoard's length or report-id checks,
        /// replacing whatever the Set_ methods had staged.
        /// </summary>
        public bool Get_CurrentLedSetting()
        {
            int re = PelravelHid.HID_Basic.GetFeature(device, FeatureData, MaxDataLength);

            if (re == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// An nPos outside 0..7 does nothing. nValue 1 sets bit nPos, 0 clears it, and a negative
        /// nValue changes nothing.
        /// </summary>
        void SetBitValue(ref byte szTemp, int nPos, int nValue, int ValueLength = 1) //默认修改1位，也可以一次修改多位
        {
            if (nPos < 8 && nPos >= 0)
            {
                if (nValue == 1)
                {
                    szTemp |= (byte)(1 << nPos);
                }
                else if (nValue == 0)
                {
                    szTemp &= (byte)~(1 << nPos);
                }
                else if (nValue > 1)
                {
                    // For nValue above 1, the ValueLength low bits of nValue go to bits nPos
                    // upward. With nPos 2, nValue 5 (101b) and ValueLength 3, this sets bit 2,
                    // clears bit 3 and sets bit 4; with the default ValueLength 1, nValue 2 clears
                    // bit nPos.
                    for (byte i = 0; i < ValueLength; i++)
                    {
                        byte pow = (byte)(1 << i);
                        if ((nValue & pow) >= 1)
                        {
                            // When nPos + i passes 7, the mask no longer fits a byte: the cast
                            // turns it into 0 here and into 0xFF on the clearing line, so those
                            // bits are dropped without effect.
                            szTemp |= (byte)(1 << (nPos + i));
                        }
                        else if ((nValue & pow) == 0)
                        {
                            szTemp &= (byte)~(1 << (nPos + i));
                        }

                    }

                }
            }

        }
    }
}
