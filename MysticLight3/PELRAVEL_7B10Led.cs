using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace MysticLight3
{
    /// <summary>
    /// Wraps one HID handle to the lighting controller. The Set_*Setting methods only stage
    /// lighting settings in FeatureData. Those settings reach the device only through
    /// Set_SendLedSetting, Set_ReturnToDefault or Set_AllBoard. The Get_*Setting methods read the
    /// staged copy, not the device, so call Get_CurrentLedSetting first to see the device's state.
    /// OLED and firmware commands go out at once as 64-byte output reports.
    /// </summary>
    public class PELRAVEL_7B10Led
    {
        #region Enum
        /// <summary>
        /// Stripe or Fan
        /// </summary>
        public enum Enum_StripeOrFan
        {
            /// <summary>
            /// Stripe
            /// </summary>
            Stripe = 0,
            /// <summary>
            /// Fan
            /// </summary>
            Fan = 1
        };

        /// <summary>
        /// Fan type
        /// </summary>
        public enum Enum_FanType
        {
            /// <summary>
            /// SP
            /// </summary>
            SP = 0,
            /// <summary>
            /// HD
            /// </summary>
            HD = 1,
            /// <summary>
            /// LL
            /// </summary>
            LL = 2,
        };

        /// <summary>
        /// OnboardLEDArea
        /// </summary>
        public enum Enum_LEDArea
        {
            /// <summary>
            /// JRGB1
            /// </summary>
            JRGB1 = 1,
            /// <summary>
            /// JPIPE1
            /// </summary>
            JPIPE1 = 11,
            /// <summary>
            /// JPIPE2
            /// </summary>
            JPIPE2 = 21,
            /// <summary>
            /// JRAINBOW1
            /// </summary>
            JRAINBOW1 = 31,
            /// <summary>
            /// JRAINBOW2
            /// </summary>
            JRAINBOW2 = 42,
            /// <summary>
            /// JCORSAIR
            /// </summary>
            JCORSAIR = 53,
            /// <summary>
            /// JCORSAIR_OuterLL120
            /// </summary>
            JCORSAIR_OuterLL120 = 64,
            /// <summary>
            /// OnboardLED
            /// </summary>
            OnboardLED = 74,
            /// <summary>
            /// CPU1
            /// </summary>
            CPU1 = 84,
            /// <summary>
            /// PUMP1
            /// </summary>
            PUMP1 = 94,
            /// <summary>
            /// SYS_FAN1
            /// </summary>
            SYS_FAN1 = 104,
            /// <summary>
            /// SYS_FAN2
            /// </summary>
            SYS_FAN2 = 114,
            /// <summary>
            /// SYS_FAN3
            /// </summary>
            SYS_FAN3 = 124,
            /// <summary>
            /// SYS_FAN4
            /// </summary>
            SYS_FAN4 = 134,
            /// <summary>
            /// SYS_FAN5
            /// </summary>
            SYS_FAN5 = 144,
            /// <summary>
            /// SYS_FAN6
            /// </summary>
            SYS_FAN6 = 154,
            /// <summary>
            /// SYS_FAN7
            /// </summary>
            SYS_FAN7 = 164,
            /// <summary>
            /// SYS_FAN8
            /// </summary>
            SYS_FAN8 = 174,
        };
        /// <summary>
        /// Combine JRGB1 enable/disable
        /// </summary>
        public enum Enum_CombineJRGB
        {
            /// <summary>
            /// Written as bit 7 of byte 78, OnboardLED's style byte. Set_BoardSyncSetting takes it
            /// as a bool.
            /// </summary>
            UnCombine = 0,
            Combine = 1
        };

        /// <summary>
        /// Onboard sync enable/disable
        /// </summary>
        public enum Enum_OnboardSync
        {
            /// <summary>
            /// Written as bit 0 of byte 82.
            /// </summary>
            UnSync = 0,
            Sync = 1
        };

        /// <summary>
        /// LightingMode
        /// </summary>
        public enum Enum_LightingMode
        {
            /// <summary>
            /// Disable
            /// </summary>
            Disable = 0,
            /// <summary>
            /// NoAnimation
            /// </summary>
            NoAnimation = 1,
            /// <summary>
            /// Breathing
            /// </summary>
            Breathing = 2,
            /// <summary>
            /// Flashing
            /// </summary>
            Flashing = 3,
            /// <summary>
            /// DoubleFlashing
            /// </summary>
            DoubleFlashing = 4,
            /// <summary>
            /// Lighting
            /// </summary>
            Lighting = 5,
            /// <summary>
            /// PELRAVELMarquee
            /// </summary>
            PELRAVELMarquee = 6,
            /// <summary>
            /// Meteor
            /// </summary>
            Meteor = 7,
            /// <summary>
            /// WaterDrop
            /// </summary>
            WaterDrop = 8,
            /// <summary>
            /// PELRAVELRainbow
            /// </summary>
            PELRAVELRainbow = 9,
            /// <summary>
            /// POP
            /// </summary>
            POP = 10,
            /// <summary>
            /// RAP
            /// </summary>
            RAP = 11,
            /// <summary>
            /// JAZZ
            /// </summary>
            JAZZ = 12,
            /// <summary>
            /// Play
            /// </summary>
            Play = 13,
            /// <summary>
            /// Movie
            /// </summary>
            Movie = 14,
            /// <summary>
            /// ColorRing
            /// </summary>
            ColorRing = 15,
            /// <summary>
            /// Planetary
            /// </summary>
            Planetary = 16,
            /// <summary>
            /// DoubleMeteor
            /// </summary>
            DoubleMeteor = 17,
            /// <summary>
            /// Energy
            /// </summary>
            Energy = 18,
            /// <summary>
            /// Blink
            /// </summary>
            Blink = 19,
            /// <summary>
            /// Clock
            /// </summary>
            Clock = 20,
            /// <summary>
            /// ColorPulse
            /// </summary>
            ColorPulse = 21,
            /// <summary>
            /// ColorShift
            /// </summary>
            ColorShift = 22,
            /// <summary>
            /// ColorWave
            /// </summary>
            ColorWave = 23,
            /// <summary>
            /// Marquee
            /// </summary>
            Marquee = 24,
            /// <summary>
            /// Rainbow
            /// </summary>
            Rainbow = 25,
            /// <summary>
            /// RainbowWave
            /// </summary>
            RainbowWave = 26,
            /// <summary>
            /// Visor
            /// </summary>
            Visor = 27,
            /// <summary>
            /// JRainbow
            /// </summary>
            JRainbow = 28,
            /// <summary>
            /// RainbowFlahing
            /// </summary>
            RainbowFlahing = 29,
            /// <summary>
            /// RainbowDoubleFlashing
            /// </summary>
            RainbowDoubleFlashing = 30,
            /// <summary>
            /// Random
            /// </summary>
            Random = 31,
            /// <summary>
            /// FANControl
            /// </summary>
            FANControl = 32,
        };

        /// <summary>
        /// Speed
        /// </summary>
        public enum Enum_Speed
        {
            /// <summary>
            /// Low
            /// </summary>
            Low = 0,
            /// <summary>
            /// Medium
            /// </summary>
            Medium = 1,
            /// <summary>
            /// High
            /// </summary>
            High = 2
        };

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
            Level_100 = 100
        };

        /// <summary>
        /// Written as bit 7 of the area's +8 byte.
        /// </summary>
        public enum Enum_ColorSelection
        {
            RainbowColor = 0,
            UserDefined = 1
        };

        /// <summary>
        /// Written as bit 0 of byte 72.
        /// </summary>
        public enum Enum_LL120OuterIndividual
        {
            UnIndividual = 0,
            Individual = 1
        };

        /// <summary>
        /// Each member's ordinal is its slot in Set_OLED_ShowHWMonitor's report (ordinal + 2).
        /// Reordering or inserting members moves items on the screen.
        /// </summary>
        public enum Enum_OLED_HWMonitorOffset
        {
            CPUFAN,
            PUMPFAN,
            SYSFAN1,
            SYSFAN2,
            SYSFAN3,
            SYSFAN4,
            SYSFAN5,
            SYSFAN6,
            SYSFAN7,
            SYSFAN8,
            CPU1,
            CPU2,
            SYS,
            MOS,
            PCH,
            PCIE_1,
            PCIE_4,
            N2,
            Sensors1,
            Sensors2,
            CPU,
            DDR,
        };


        #endregion
        #region Const
        public const Int32 VID_7B10 = 0x1462;
        public const Int32 PID_7B10 = 0x7B10;
        public const Int32 VID_7B10_Boot = 0x0416;
        public const Int32 PID_7B10_Boot = 0x3F00;

        /// <summary>
        /// Index 184, the last byte, is the save flag. The highest area, SYS_FAN8 at 174, ends its
        /// +8 byte at 182.
        /// </summary>
        public const int MaxDataLength = 185;         //0x01 + 184
        /// <summary>
        /// 9 + 55 = 64 bytes, the report size of every firmware and OLED command.
        /// </summary>
        public const int OLEDDataLength = 9 + 55;
        #endregion

        #region Globe Definition

        /// <summary>
        /// Native HID handle. IntPtr.Zero means not opened, and it is Zero again after a successful
        /// close.
        /// </summary>
        IntPtr device = new IntPtr();

        /// <summary>
        /// Source for Set_ReturnToDefault. It is a public mutable array, so changes to it alter
        /// what a reset sends.
        /// </summary>
        public byte[] DefaultFeatureData = new byte[] {
                                                0x52,
                                                0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x14,0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x14,0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x83,0x14,0x0C,
                                                0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,0x0F,
                                                0xFF,0x00,0x00,0xA8,0x00,0xFF,0x00,0xBF,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                                0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,0x00 };

        /// <summary>
        /// Working copy of the 185-byte lighting feature report. Byte 0 is the report ID 0x52 and
        /// byte 184 is the save flag. Each Enum_LEDArea value is the start index of that area's
        /// block: mode at +0, colour 1 RGB at +1..+3, style byte at +4 (speed bits 0-1, brightness
        /// bits 2-6), colour 2 RGB at +5..+7, and the colour-selection flag in bit 7 of +8. Some
        /// block bytes also carry device and sync fields (61, 62, 72, 78, 82), so each writer must
        /// keep the bits it does not own.
        /// </summary>
        /// <summary>
        /// The board's lighting layout: its areas and the lights in each, as the SDK lists them.
        /// </summary>
        internal DeviceData.LedDeviceData DeviceData = new DeviceData.MB.NuvotonMCU_7B10();

        /// <summary>
        /// Progress of Set_OLED_UploadGIF: the file's size and the bytes sent so far.
        /// </summary>
        public int GIFLenth = 0;
        public int UpdateIndex = 0;

        public byte[] FeatureData = new byte[] {   0x52,
                                            0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x14,0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x14,0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x83,0x14,0x0C,
                                            0x01,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,0x0F,
                                            0xFF,0x00,0x00,0xA8,0x00,0xFF,0x00,0xBF,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,
                                            0x20,0xFF,0x00,0x00,0x28,0x00,0xFF,0x00,0x80,0x00,0x00 };
        #endregion
        #region Private_Method

        //set bit position0-7;  if value==0, bit=0, if value ==1,bit=1
        private void SetBitValue(ref byte szTemp, int nPos, int nValue, int ValueLength = 1)
        {
            // A position outside 0-7 leaves szTemp unchanged, and so does a negative nValue.
            if (nPos < 8 && nPos >= 0)
            {
                if (nValue == 1)
                {
                    szTemp = (byte)(szTemp | (1 << nPos));
                }
                else if (nValue == 0)
                {

                    szTemp = (byte)(szTemp & ~(1 << nPos));
                }
                else if (nValue > 1)
                {
                    //+4+i(0b00000001) > 0, set bit
                    for (byte i = 0; i < ValueLength; i++)
                    {
                        // For nValue above 1, the low ValueLength bits of nValue are copied into
                        // bits nPos upward. Example: nPos 2, nValue 5, ValueLength 3 sets bits 2
                        // and 4 and clears bit 3. With the default length of 1 only bit 0 of
                        // nValue counts, so 2 clears the bit. Bits pushed past 7 are lost in the
                        // byte cast.
                        byte temp = (byte)(1 << i);
                        if ((nValue & temp) >= 1)
                            szTemp = (byte)(szTemp | (1 << nPos + i));
                        else if ((nValue & temp) == 0)
                            szTemp = (byte)(szTemp & ~(1 << nPos + i));
                    }
                }
            }
        }
        #endregion
        #region Public_Method

        /// <summary>
        /// If PELRAVEL Lighting device connect to PC, return ture, else return false. 
        /// </summary>
        public static bool Is7B10Connected()
        {
            int Return;
            // Looks up only the normal-mode IDs, not VID_7B10_Boot/PID_7B10_Boot. A return of 1 is
            // the only value treated as connected.
            Return = PelravelHid.HID_Basic.IsDeviceConnect(VID_7B10, PID_7B10, 0, 0);
            if (Return == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }//End of Is7B10Connect


        /// <summary>
        /// Init device
        /// </summary>
        /// <returns></returns>
        public bool Init()
        {
            // Every other instance method sends through this handle, so call Init first and check
            // that it returned true.
            device = PelravelHid.HID_Basic.openMyDevice_Read(VID_7B10, PID_7B10, 0, 0, 1);

            if (device != null && device != IntPtr.Zero)
            {
                return true;
            }
            return false;
        }//End of Init method

        /// <summary>
        /// Close device
        /// </summary>
        /// <returns></returns>
        public bool CloseDevice()
        {
            //Close API device
            int Return;
            Return = PelravelHid.HID_Basic.CloseDevice(device);
            if (Return == 1)
            {
                // The handle is cleared only when the close succeeds. On failure it is kept, so
                // the close can be retried.
                device = IntPtr.Zero;
                return true;
            }
            else
            {
                return false;
            }
        }//End of CloseDevice

        /// <summary>
        /// Get AP FW version
        /// </summary>
        /// <param name="highVersion"></param>
        /// <param name="lowVersion"></param>
        /// <returns></returns>
        public bool Get_FwVersion_APROM(ref byte highVersion, ref byte lowVersion)
        {
            int Return = 1;
            byte[] outBuff = new byte[OLEDDataLength];
            byte[] inBuff = new byte[OLEDDataLength];

            // Unused request bytes are padded with 0xCC. Byte 0 is 0x01 and byte 1 is the command
            // code.
            for (int i = 0; i < outBuff.Length; i++)
            {
                outBuff[i] = 0xCC;
            }
            outBuff[0] = 0x01;
            outBuff[1] = 0xB0;

            // Return &= keeps 1 only if both the write and the read returned 1.
            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);
            System.Threading.Thread.Sleep(1);
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, inBuff, (ulong)inBuff.Length);

            // The outputs are filled from the reply even when a call failed, so callers must check
            // the returned bool. The version byte splits into nibbles: 0x15 gives high 1 and low
            // 5.
            highVersion = (byte)(inBuff[2]>>4);
            lowVersion = (byte)(inBuff[2] & 0x0F);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_FwVersion_APROM

        /// <summary>
        /// Get ISP FW version
        /// </summary>
        /// <param name="highVersion"></param>
        /// <param name="lowVersion"></param>
        /// <returns></returns>
        public bool Get_FwVersion_LDROM(ref byte highVersion, ref byte lowVersion)
        {
            int Return = 1;
            byte[] outBuff = new byte[OLEDDataLength];
            byte[] inBuff = new byte[OLEDDataLength];

            for (int i = 0; i < outBuff.Length; i++)
            {
                outBuff[i] = 0xCC;
            }
            outBuff[0] = 0x01;
            outBuff[1] = 0xB6;

            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);
            System.Threading.Thread.Sleep(1);
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, inBuff, (ulong)inBuff.Length);

            // Same nibble split as the APROM reply.
            highVersion = (byte)(inBuff[2] >> 4);
            lowVersion = (byte)(inBuff[2] & 0x0F);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_FwVersion_LDROM

        /// <summary>
        /// Get AP checksum
        /// </summary>
        /// <param name="highCheckSum"></param>
        /// <param name="lowCheckSum"></param>
        /// <returns></returns>
        public bool Get_FwCheckSum_APROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int Return = 1;
            byte[] outBuff = new byte[OLEDDataLength];
            byte[] inBuff = new byte[OLEDDataLength];

            for (int i = 0; i < outBuff.Length; i++)
            {
                outBuff[i] = 0xCC;
            }
            outBuff[0] = 0x01;
            outBuff[1] = 0xB4;

            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);
            System.Threading.Thread.Sleep(1);
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, inBuff, (ulong)inBuff.Length);
            // The checksum comes back high byte first, in reply bytes 8 and 9.
            highCheckSum = inBuff[8];
            lowCheckSum = inBuff[9];
            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_FwCheckSum_APROM

        /// <summary>
        /// Get ISP checksum
        /// </summary>
        /// <param name="highCheckSum"></param>
        /// <param name="lowCheckSum"></param>
        /// <returns></returns>
        public bool Get_FwCheckSum_LDROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int Return = 1;
            byte[] outBuff = new byte[OLEDDataLength];
            byte[] inBuff = new byte[OLEDDataLength];

            for (int i = 0; i < outBuff.Length; i++)
            {
                outBuff[i] = 0xCC;
            }
            outBuff[0] = 0x01;
            outBuff[1] = 0xB8;

            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);
            System.Threading.Thread.Sleep(1);
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, inBuff, (ulong)inBuff.Length);
            // Same reply layout as the APROM checksum.
            highCheckSum = inBuff[8];
            lowCheckSum = inBuff[9];
            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_FwCheckSum_LDROM

        /// <summary>
        /// Get MCU Temperature & voltage
        /// </summary>
        /// <returns></returns>
        public bool Get_TemperatureAndVoltage(byte ChipID, ref byte[] data)
        {
            int Return = 1;
            byte[] outReport = new byte[OLEDDataLength];
            byte[] inReport = new byte[OLEDDataLength];

            // A buffer shorter than 14 bytes fails before anything is sent, and a null one throws
            // on Length.
            if (data.Length < 14)
            {
                return false;
            }

            outReport[0] = 0xFA;   //Command ID
            outReport[1] = ChipID;   //Sub command -- Chip ID

            outReport[9] = 0x01;   //1: Read from sensor
            outReport[10] = 0xFE;  //Report ID

            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outReport, (ulong)outReport.Length);
            System.Threading.Thread.Sleep(1);
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, inReport, (ulong)inReport.Length);

            // Copies reply bytes 9-22 into data[0..13]. Any further elements of data are left
            // unchanged.
            for (int i = 0; i < 14; i++)
            {
                data[i] = inReport[i + 9];
            }

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_TemperatureAndVoltage

        /// <summary>
        /// Reset MCU(1462.7b10)
        /// </summary>
        /// <returns></returns>
        public bool Set_ResetMCU()
        {
            int Return = 1;
            byte[] outBuff = new byte[OLEDDataLength];

            for (int i = 0; i < outBuff.Length; i++)
            {
                outBuff[i] = 0xCC;
            }
            outBuff[0] = 0x01;
            outBuff[1] = 0xD0;

            // This is only a write; no reply is read for the reset.
            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_ResetMCU

        /// <summary>
        /// Return to default
        /// </summary>
        /// <returns></returns>
        public bool Set_ReturnToDefault()
        {
            // Overwrites the staged FeatureData with the defaults, so later Get_*Setting calls
            // return the defaults too. The save flag is then set to 1 before sending.
            Array.Copy(DefaultFeatureData, 0, FeatureData, 0, MaxDataLength);
            FeatureData[184] = 1;

            return Set_AllBoard(FeatureData);
        }//End of Set_ReturnToDefault

        /// <summary>
        /// Set Device setting
        /// </summary>
        /// <param name="StripeOrFan"></param>
        /// <param name="FanType"></param>
        /// <param name="CorsairDeviceQuantity"></param>
        /// <param name="LL120OuterIndividual"></param>
        /// <param name="CycleNum_JRAINBOW1"></param>
        /// <param name="CycleNum_JRAINBOW2"></param>
        /// <param name="CycleNum_JCORSAIR"></param>
        public void Set_DeviceSetting(byte StripeOrFan, byte FanType, byte CorsairDeviceQuantity, byte LL120OuterIndividual, byte CycleNum_JRAINBOW1, byte CycleNum_JRAINBOW2, byte CycleNum_JCORSAIR)
        {
            //range Stripe[0:1] FanType[0:2]  CorsairDeviceQuantity[0:24]
            byte mTemp = 0;

            byte mStripeOrFan = (byte)StripeOrFan;
            byte mFanType = (byte)FanType;
            byte mCorsairDeviceQuantity = (byte)CorsairDeviceQuantity;
            byte mLL120OuterIndividual = (byte)LL120OuterIndividual;

            // Byte 61 is shared. Bit 7 is JCORSAIR's colour-selection flag (53 + 8), so it is
            // masked in, and bits 3-6 are cleared. Example: Fan (1) with LL (2) gives (2 << 1) | 1
            // = 0x05, or 0x85 when bit 7 was set.
            mTemp = (byte)((FeatureData[61] & 0x80) | (mFanType << 1) | mStripeOrFan);
            FeatureData[61] = mTemp;

            // Byte 62 is rewritten whole, and its bits 0-1 always end up 0. The range 0-24 gives
            // at most 24 << 2 = 0x60. The cast drops anything shifted past bit 7.
            FeatureData[62] = (byte)(mCorsairDeviceQuantity << 2);

            // Byte 72 is JCORSAIR_OuterLL120's +8 byte, so only bit 0 is touched and the
            // colour-selection bit 7 stays.
            SetBitValue(ref FeatureData[72], 0, mLL120OuterIndividual);

            // Each cycle number sits at +10 of the JRAINBOW1 (31), JRAINBOW2 (42) and JCORSAIR
            // (53) blocks. That is the byte just before the next area starts.
            FeatureData[41] = CycleNum_JRAINBOW1;
            FeatureData[52] = CycleNum_JRAINBOW2;
            FeatureData[63] = CycleNum_JCORSAIR;
        }

        /// <summary>
        /// Set Board Sync Setting
        /// </summary>
        /// <param name="CombineJRGB"></param>
        public void Set_BoardSyncSetting(bool OnboardSync, bool CombineJRGB, bool CombineJPIPE1, bool CombineJPIPE2, bool CombineJRAINBOW1, bool CombineJRAINBOW2, bool CombineJCORSAIR)
        {
            byte OnboardSyncJRAINBOW0 = (OnboardSync == true) ? (byte)1 : (byte)0;
            byte OnboardSyncJRGB1 = (CombineJRGB == true) ? (byte)1 : (byte)0;
            byte OnboardSyncJPIPE1 = (CombineJPIPE1 == true) ? (byte)1 : (byte)0;
            byte OnboardSyncJPIPE2 = (CombineJPIPE2 == true) ? (byte)1 : (byte)0;
            byte OnboardSyncJRAINBOW1 = (CombineJRAINBOW1 == true) ? (byte)1 : (byte)0;
            byte OnboardSyncJRAINBOW2 = (CombineJRAINBOW2 == true) ? (byte)1 : (byte)0;
            byte OnboardSyncJCORSAIR = (CombineJCORSAIR == true) ? (byte)1 : (byte)0;
            // Byte 82 is OnboardLED's +8 byte. Bits 0-5 hold these sync flags and bit 7 holds its
            // colour selection, so each flag is set on its own instead of writing the whole byte.
            // The JRGB combine flag lives apart, in bit 7 of byte 78.
            SetBitValue(ref FeatureData[82], 0, OnboardSyncJRAINBOW0);
            SetBitValue(ref FeatureData[78], 7, OnboardSyncJRGB1);
            SetBitValue(ref FeatureData[82], 4, OnboardSyncJPIPE1);
            SetBitValue(ref FeatureData[82], 5, OnboardSyncJPIPE2);
            SetBitValue(ref FeatureData[82], 1, OnboardSyncJRAINBOW1);
            SetBitValue(ref FeatureData[82], 2, OnboardSyncJRAINBOW2);
            SetBitValue(ref FeatureData[82], 3, OnboardSyncJCORSAIR);
        }

        /// <summary>
        /// Set LED style setting
        /// </summary>
        public void Set_StyleSetting(byte LEDArea, byte LightingMode, byte Speed, byte Brightness, byte ColorSelection)
        {
            //range LightingMode[0:32]  Speed[0:2]  Brightness[0:100]  ColorSelection[0:1]
            byte mTemp = 0;

            byte mLEDArea = LEDArea;
            byte mLightingMode = LightingMode;
            byte mSpeed = Speed;
            byte mBrightness = Brightness;
            byte mColorSelection = ColorSelection;
            if (mLEDArea > (int)Enum_LEDArea.SYS_FAN8)
            {
                mLEDArea = (int)Enum_LEDArea.SYS_FAN8;
            }
            // Values above the enum maxima are capped: LightingMode above 32 becomes FANControl,
            // Speed above 2 becomes High, and ColorSelection above 1 becomes UserDefined.
            if (LightingMode > (int)Enum_LightingMode.FANControl)
            {
                mLightingMode = (int)Enum_LightingMode.FANControl;
            }
            if (Speed > (int)Enum_Speed.High)
            {
                mSpeed = (int)Enum_Speed.High;
            }
            if (Brightness >= (int)Enum_Brightness.Level_100)
            {
                mBrightness = (int)Enum_Brightness.Level_90 + 1;
            }
            else if (Brightness > 0x1F)
            {
                mBrightness = 0x1F;
            }
            if (ColorSelection > (int)Enum_ColorSelection.UserDefined)
            {
                mColorSelection = (int)Enum_ColorSelection.UserDefined;
            }

            FeatureData[mLEDArea] = (byte)mLightingMode;
            // Bit 7 of the style byte is kept because for OnboardLED (74) this is byte 78, whose
            // bit 7 is the Combine JRGB flag. Worked: brightness 5 with speed High (2) gives (5 <<
            // 2) | 2 = 0x16, plus whatever bit 7 already held.
            mTemp = (byte)((FeatureData[mLEDArea + 4] & 0x80) | (mBrightness << 2) | mSpeed);
            FeatureData[mLEDArea + 4] = mTemp;

            SetBitValue(ref FeatureData[mLEDArea + 8], 7, mColorSelection);
        }

        /// <summary>
        /// Set LED color setting
        /// </summary>
        public void Set_ColorSetting(byte LEDArea, byte Color1_R, byte Color1_G, byte Color1_B, byte Color2_R, byte Color2_G, byte Color2_B)
        {
            //range Color[0:255]
            byte mLEDArea = LEDArea;
            byte mColor1_R = Color1_R;
            byte mColor1_G = Color1_G;
            byte mColor1_B = Color1_B;
            byte mColor2_R = Color2_R;
            byte mColor2_G = Color2_G;
            byte mColor2_B = Color2_B;

            // The area is capped at SYS_FAN8 (174), so the highest byte written is 181. Byte +4 is
            // the style byte and is left alone.
            if (mLEDArea > (int)Enum_LEDArea.SYS_FAN8)
            {
                mLEDArea = (int)Enum_LEDArea.SYS_FAN8;
            }
            if (mColor1_R > byte.MaxValue)
            {
                mColor1_R = byte.MaxValue;
            }
            if (mColor1_G > byte.MaxValue)
            {
                mColor1_G = byte.MaxValue;
            }
            if (mColor1_B > byte.MaxValue)
            {
                mColor1_B = byte.MaxValue;
            }
            if (mColor2_R > byte.MaxValue)
            {
                mColor2_R = byte.MaxValue;
            }
            if (mColor2_G > byte.MaxValue)
            {
                mColor2_G = byte.MaxValue;
            }
            if (mColor2_B > byte.MaxValue)
            {
                mColor2_B = byte.MaxValue;
            }

            FeatureData[mLEDArea + 1] = (byte)mColor1_R;
            FeatureData[mLEDArea + 2] = (byte)mColor1_G;
            FeatureData[mLEDArea + 3] = (byte)mColor1_B;
            FeatureData[mLEDArea + 5] = (byte)mColor2_R;
            FeatureData[mLEDArea + 6] = (byte)mColor2_G;
            FeatureData[mLEDArea + 7] = (byte)mColor2_B;
        }

        /// <summary>
        /// Set FeatureData[184] as True or False
        /// </summary>
        /// <param name="Save"></param>
        /// <returns></returns>
        public bool Set_SendLedSetting(bool Save)
        {
            if (Save)
            {
                // Byte 184 travels with the whole block: 1 when Save is true, 0 otherwise.
                FeatureData[184] = 1;
            }
            else
            {
                FeatureData[184] = 0;
            }

            return Set_AllBoard(FeatureData);
        }//End of Set_SendLedSetting

        /// <summary>
        /// Get LED Device setting
        /// </summary>
        public void Get_DeviceSetting(ref byte StripeOrFan, ref byte FanType, ref byte CorsairDeviceQuantity, ref byte LL120OuterIndividual, ref byte LEDNum_JRAINBOW1, ref byte LEDNum_JRAINBOW2, ref byte LEDNum_JCORSAIR)
        {
            // Reads the staged copy only, from the same bytes Set_DeviceSetting writes. Fan type
            // is taken from bits 1-3.
            StripeOrFan = (byte)(FeatureData[61] & 0x01);
            FanType = (byte)((FeatureData[61] & 0x0E) >> 1);      //0x0E = 0b00001110
            CorsairDeviceQuantity = (byte)((FeatureData[62] & 0xFC) >> 2);     //0xFC = 0b11111100
            LL120OuterIndividual = (byte)(FeatureData[72] & 0x01);

            LEDNum_JRAINBOW1 = FeatureData[41];
            LEDNum_JRAINBOW2 = FeatureData[52];
            LEDNum_JCORSAIR = FeatureData[63];
        }

        /// <summary>
        /// Get Board Sync Setting
        /// </summary>
        /// <param name="CombineJRGB"></param>
        public void Get_BoardSyncSetting(ref bool OnboardSync, ref bool CombineJRGB, ref bool CombineJPIPE1, ref bool CombineJPIPE2, ref bool CombineJRAINBOW1, ref bool CombineJRAINBOW2, ref bool CombineJCORSAIR)
        {
            // The bit positions match Set_BoardSyncSetting: byte 82 bits 0-5 and byte 78 bit 7.
            OnboardSync = ((FeatureData[82] & 0x01) == 1) ? true : false;
            CombineJRGB = ((FeatureData[78] & 0x80) >> 7 == 1) ? true : false;
            CombineJPIPE1 = ((FeatureData[82] >> 4) & 0x01) == 1 ? true : false;
            CombineJPIPE2 = ((FeatureData[82] >> 5) & 0x01) == 1 ? true : false;
            CombineJRAINBOW1 = ((FeatureData[82] >> 1) & 0x01) == 1 ? true : false;
            CombineJRAINBOW2 = ((FeatureData[82] >> 2) & 0x01) == 1 ? true : false;
            CombineJCORSAIR = ((FeatureData[82] >> 3) & 0x01) == 1 ? true : false;
        }

        /// <summary>
        /// Get LED style setting
        /// </summary>
        public void Get_StyleSetting(byte LEDArea, ref byte LightingMode, ref byte Speed, ref byte Brightness, ref byte ColorSelection)
        {
            // Reads back what Set_StyleSetting writes: speed from bits 0-1 and brightness from
            // bits 2-6 of +4, and colour selection from bit 7 of +8.
            LightingMode = FeatureData[LEDArea];
            Speed = (byte)(FeatureData[LEDArea + 4] & 0x03);
            Brightness = (byte)((FeatureData[LEDArea + 4] >> 2) & 0x1F);
            ColorSelection = (byte)((FeatureData[LEDArea + 8] & 0x80) >> 7);
        }

        /// <summary>
        /// Get LED color setting
        /// </summary>
        public void Get_ColorSetting(byte LEDArea, ref byte Color1_R, ref byte Color1_G, ref byte Color1_B, ref byte Color2_R, ref byte Color2_G, ref byte Color2_B)
        {
            // Colour 1 is at +1..+3 and colour 2 at +5..+7. Byte +4 is the style byte.
            Color1_R = FeatureData[LEDArea + 1];
            Color1_G = FeatureData[LEDArea + 2];
            Color1_B = FeatureData[LEDArea + 3];
            Color2_R = FeatureData[LEDArea + 5];
            Color2_G = FeatureData[LEDArea + 6];
            Color2_B = FeatureData[LEDArea + 7];
        }

        /// <summary>
        /// Get FeatureReport 0x01
        /// </summary>
        /// <returns></returns>
        public bool Get_CurrentLedSetting()
        {
            // Fills FeatureData directly, so any staged changes not yet sent are lost.
            int Return = PelravelHid.HID_Basic.GetFeature(device, FeatureData, MaxDataLength);
            // Byte 62 holds the Corsair device quantity in bits 2-7, so subtracting 4 lowers that
            // quantity by one: 0x0C (3) becomes 0x08 (2). This runs whether or not the read
            // succeeded. It changes FeatureData itself, so a later Set_SendLedSetting sends the
            // lowered value.
            FeatureData[62] -= 4;
            if (Return == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Send FeatureReport 0x01
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Set_AllBoard(byte[] data)
        {
            // Only the first MaxDataLength bytes are sent, and byte 0 must be the report ID 0x52.
            // A null array throws on Length.
            if (data.Length < MaxDataLength)
            {
                return false;
            }
            if (data[0] != 0x52 || data.Length < MaxDataLength)
            {
                return false;
            }

            int Return = PelravelHid.HID_Basic.SetFeature(device, data, MaxDataLength);
            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_AllBoard

        /// <summary>
        /// Get FeatureReport 0x01
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Get_AllBoard(byte[] data)
        {
            if (data.Length < MaxDataLength)
            {
                return false;
            }
            // The same 0x52 check applies before a read, so the caller must put the report ID in
            // data[0] first.
            if (data[0] != 0x52 || data.Length < MaxDataLength)
            {
                return false;
            }
            int Return = PelravelHid.HID_Basic.GetFeature(device, data, MaxDataLength);
            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_AllBoard

        /// <summary>
        /// Set Multi-Color bar Volume level
        /// </summary>
        /// <returns></returns>
        public bool Set_Volume(byte main, byte left, byte right)
        {
            int Return = 1;
            byte[] outBuff = new byte[OLEDDataLength];

            for (int i = 0; i < outBuff.Length; i++)
            {
                outBuff[i] = 0xCC;
            }
            byte mMain = main;
            byte mLeft = left;
            byte mRight = right;
            // Each level is capped at 100. Byte 2 is left at the 0xCC padding.
            if (mMain > 100) { mMain = 100; }
            if (mLeft > 100) { mLeft = 100; }
            if (mRight > 100) { mRight = 100; }

            outBuff[0] = 0x01;
            outBuff[1] = 0xC0;
            outBuff[3] = mMain;
            outBuff[4] = mLeft;
            outBuff[5] = mRight;

            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//END of Set_Volume

        /// <summary>
        /// OLED CPU load message. It will exit after 2 seconds if not refresh data.
        /// </summary>
        /// <param name="Message">OLED message</param>
        /// <returns></returns>
        public bool Set_OLED_CPU_Message(string Message)
        {
            //AP F/W  1.04: support the message length of OLED about 30 characters
            //AP F/W >1.05: support the message length for OLED about 60 characters
            if (Message.Length > 60)
            {
                return false;
            }

            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            // A null Message throws on Length. The text starts at byte 2, so 60 characters end at
            // byte 61 of the 64-byte report, and the rest stays zero. ASCII gives one byte per
            // character, so Message.Length is also the byte count; characters outside ASCII go out
            // as '?'.
            outBuff[0] = 0xD0;
            outBuff[1] = 0x90;
            Encoding.ASCII.GetBytes(Message);
            Array.Copy(Encoding.ASCII.GetBytes(Message), 0, outBuff, 2, Message.Length);
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_CPU_Message

        /// <summary>
        /// OLED Memory load message. It will exit after 2 seconds if not refresh data.
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public bool Set_OLED_Memory_Message(string Message)
        {
            //AP F/W  1.04: support the message length of OLED about 30 characters
            //AP F/W >1.05: support the message length for OLED about 60 characters
            if (Message.Length > 60)
            {
                return false;
            }

            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            // Same layout as the CPU message, with sub-command 0x91.
            outBuff[0] = 0xD0;
            outBuff[1] = 0x91;
            Encoding.ASCII.GetBytes(Message);
            Array.Copy(Encoding.ASCII.GetBytes(Message), 0, outBuff, 2, Message.Length );

            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_Memory_Message

        /// <summary>
        /// OLED VGA load message. It will exit after 2 seconds if not refresh data.
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public bool Set_OLED_VGA_Message(string Message)
        {
            //AP F/W  1.04: support the message length of OLED about 30 characters
            //AP F/W >1.05: support the message length for OLED about 60 characters
            if (Message.Length > 60)
            {
                return false;
            }

            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            // Same layout as the CPU message, with sub-command 0x92.
            outBuff[0] = 0xD0;
            outBuff[1] = 0x92;
            Encoding.ASCII.GetBytes(Message);
            Array.Copy(Encoding.ASCII.GetBytes(Message), 0, outBuff, 2, Message.Length);
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_VGA_Message

        /// <summary>
        /// Select Display items of OLED   
        /// </summary>
        /// <param name="showArea"></param>
        /// <returns></returns>
        public bool Set_OLED_ShowHWMonitor(bool[] showArea)
        {
            // Needs at least 22 flags, one per Enum_OLED_HWMonitorOffset member. Extra entries are
            // ignored, and a false flag leaves its byte at 0.
            if (showArea.Length < 22)
            {
                return false;
            }

            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            outBuff[0] = 0xD0;
            outBuff[1] = 0x71;
            if (showArea[(int)Enum_OLED_HWMonitorOffset.CPUFAN]) { outBuff[0 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.PUMPFAN]) { outBuff[1 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN1]) { outBuff[2 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN2]) { outBuff[3 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN3]) { outBuff[4 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN4]) { outBuff[5 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN5]) { outBuff[6 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN6]) { outBuff[7 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN7]) { outBuff[8 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYSFAN8]) { outBuff[9 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.CPU1]) { outBuff[10 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.CPU2]) { outBuff[11 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.SYS]) { outBuff[12 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.MOS]) { outBuff[13 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.PCH]) { outBuff[14 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.PCIE_1]) { outBuff[15 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.PCIE_4]) { outBuff[16 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.N2]) { outBuff[17 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.Sensors1]) { outBuff[18 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.Sensors2]) { outBuff[19 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.CPU]) { outBuff[20 + 2] = 0x01; }
            if (showArea[(int)Enum_OLED_HWMonitorOffset.DDR]) { outBuff[21 + 2] = 0x01; }

            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_ShowHWMonitor

        /// <summary>
        /// Set Method : Select Gmae Boot Logo of OLED
        /// </summary>
        /// <returns></returns>
        public bool Set_OLED_ShowGAMEBOOT(byte Selection, string Message)
        {
            //AP F/W  1.04: support the message length of OLED about 30 characters
            //AP F/W >1.05: support the message length for OLED about 60 characters
            if (Message.Length > 60)
            {
                return false;
            }

            int Return;
            byte mSelection = Selection;
            // Selection is capped at 16. The text starts one byte later than in the load messages,
            // at byte 3, so 60 characters end at byte 62.
            if (Selection > 16)
            {
                mSelection = 16;
            }
            byte[] outBuff = new byte[OLEDDataLength];

            outBuff[0] = 0xD0;
            outBuff[1] = 0x73;
            outBuff[2] = mSelection;
            Encoding.ASCII.GetBytes(Message);
            Array.Copy(Encoding.ASCII.GetBytes(Message), 0, outBuff, 3, Message.Length);
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_ShowGAMEBOOT

        /// <summary>
        /// Show Profile
        /// </summary>
        /// <returns></returns>
        public bool Set_OLED_ShowProfile()
        {
            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            outBuff[0] = 0xD0;
            outBuff[1] = 0x70;
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_ShowProfile

        /// <summary>
        /// Show System Message
        /// </summary>
        /// <returns></returns>
        public bool Set_OLED_ShowSystemMessage()
        {
            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            outBuff[0] = 0xD0;
            outBuff[1] = 0x72;
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_ShowSystemMessage

        /// <summary>
        /// Set 'OLED Enable and DEMO Misc' to MCU
        /// </summary>
        /// <returns></returns>
        public bool Set_OLED_ShowDEMOMode()
        {
            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            outBuff[0] = 0xD0;
            outBuff[1] = 0x77;
            outBuff[2] = 0xFF;
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_ShowDEMOMode

        /// <summary>
        /// Set 'OLED Disable' to MCU
        /// </summary>
        /// <returns></returns>
        public bool Set_OLED_ShowDisable() //set OLED disable
        {
            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            outBuff[0] = 0xD0;
            outBuff[1] = 0x7F;
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_ShowDisable

        /// <summary>
        /// Change to Boot loader state for upgrading FW
        /// </summary>
        /// <returns></returns>
        public bool Set_OLED_StartISPProcess()
        {
            int Return;
            byte[] outBuff = new byte[OLEDDataLength];

            outBuff[0] = 0xD0;
            outBuff[1] = 0xFA;
            Return = PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Set_OLED_StartISPProcess

        /// <summary>
        /// Get ISP version of MCU
        /// </summary>
        /// <param name="version">ISP version</param>
        /// <returns></returns>
        public bool Get_OLED_FwVersion(ref byte version)
        {
            int Return = 1;
            byte[] Buff = new byte[OLEDDataLength];
            Buff[0] = 0xD0;
            Buff[1] = 0xF0;

            // The request buffer is reused for the reply, so byte 2 holds whatever the read put
            // there.
            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, Buff, 64);
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, Buff, 64);
            version = Buff[2];

            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_OLED_FwVersion

        /// <summary>
        /// Get Gif file checksum from device
        /// </summary>
        /// <param name="highCheckSum"></param>
        /// <param name="lowCheckSum"></param>
        /// <returns></returns>
        public bool Get_OLED_GIFChecksum(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int Return = 1;
            byte[] Buff = new byte[OLEDDataLength];
            Buff[0] = 0xD0;
            Buff[1] = 0xC2;
            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, Buff, 64);

            // A fresh zeroed buffer takes the reply. The checksum comes back low byte first (bytes
            // 2 and 3), the reverse of the firmware checksum replies.
            Buff = new byte[OLEDDataLength];
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, Buff, 64);
            highCheckSum = Buff[3];
            lowCheckSum = Buff[2];
            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_OLED_GIFChecksum

        /// <summary>
        /// Get Gif file checksum after uploaded to ISP
        /// </summary>
        /// <param name="highCheckSum"></param>
        /// <param name="lowCheckSum"></param>
        /// <returns></returns>
        public bool Get_OLED_M481Checksum(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int Return = 1;
            byte[] Buff = new byte[OLEDDataLength];
            Buff[0] = 0xD0;
            Buff[1] = 0xF1;

            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, Buff, 64);
            Return &= PelravelHid.HID_Basic.ReadDeviceInput(device, Buff, 64);
            // This uses the same low-byte-first layout as Get_OLED_GIFChecksum, but reuses the
            // request buffer for the reply.
            highCheckSum = Buff[3];
            lowCheckSum = Buff[2];
            if (Return == 1)
            {
                return true;
            }
            return false;
        }//End of Get_OLED_M481Checksum

        /// <summary>
        /// Upload a GIF file to the OLED and verify its checksum
        /// </summary>
        /// <param name="fileName">GIF file name with full path</param>
        /// <returns></returns>
        public bool Set_OLED_UploadGIF(string fileName)
        {
            int Return = 1;
            int iSize = 0;
            int fileChecksum = 0;
            byte[] outBuff = new byte[OLEDDataLength];
            byte[] buffer = new byte[0x20000];

            try
            {
                FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read);
                BinaryReader FileIn = new BinaryReader(fs);
                iSize = Convert.ToInt32(fs.Length);
                // Files of 0x20000 bytes (128 KiB) or more are refused.
                if (iSize >= 0X20000)
                {
                    FileIn.Close();
                    fs.Close();
                    return false;
                }
                // ReadBytes can return fewer bytes than asked if the stream ends early, and the
                // length check after the try catches that.
                buffer = FileIn.ReadBytes(Convert.ToInt32(fs.Length));
                for (int i = 0; i < buffer.Length; i++)
                {
                    // This is a plain byte sum. The largest file, 0x1FFFF bytes of 0xFF, sums to
                    // 33,423,105, well inside int. Only the low 16 bits are compared later.
                    fileChecksum += buffer[i];
                }
                FileIn.Close();
                fs.Close();
            }
            catch
            {
                // Any open or read error ends the upload before anything is sent.
                return false;
            }

            if ((buffer.Length) != iSize)
            {
                return false;
            }
            GIFLenth = iSize;
            UpdateIndex = 0;
            outBuff[0] = 0xD0;
            outBuff[1] = 0xC0;
            // The size goes out little-endian in bytes 2-5: 10000 bytes (0x2710) is sent as 10 27
            // 00 00.
            outBuff[2] = (byte)(iSize & 0xFF);
            outBuff[3] = (byte)((iSize >> 8) & 0xFF);
            outBuff[4] = (byte)((iSize >> 16) & 0xFF);
            outBuff[5] = (byte)((iSize >> 24) & 0xFF);
            Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, 64);
            if (Return != 1)
            {
                return false;
            }
            // The wait grows with the size: 100 ms per full 4 KiB plus 300 ms. For example, 10000
            // bytes waits (2 + 3) * 100 = 500 ms, and the largest allowed file waits 3400 ms.
            System.Threading.Thread.Sleep(((iSize / 0x1000) + 3) * 100);
            int index = 0;
            int writeSize;
            // An empty file sends the size header with 0 and no data packets, then expects a
            // checksum of 0.
            while (index < iSize)
            {
                // Clearing each packet keeps the last, shorter chunk from carrying bytes of the
                // previous one, so its tail stays zero.
                Array.Clear(outBuff, 0, outBuff.Length);
                writeSize = iSize - index;
                // 60 data bytes fit after the two command bytes in the 64-byte report. 10000 bytes
                // take 167 packets, and the last one holds 40.
                if (writeSize > 60)
                {
                    writeSize = 60;
                }

                outBuff[0] = 0xD0;
                outBuff[1] = 0xC1;

                Array.Copy(buffer, index, outBuff, 2, writeSize);

                index += writeSize;
                UpdateIndex = index;
                Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);
                if (Return != 1)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(1);
            }
            System.Threading.Thread.Sleep(100);

            byte CheckSumH = 0;
            byte CheckSumL = 0;
            // The 16-bit sum is compared as two bytes. A sum of 0x12345 is expected as low 0x45
            // and high 0x23.
            Get_OLED_GIFChecksum(ref CheckSumH, ref CheckSumL);
            if (CheckSumL != (byte)(fileChecksum & 0xFF))
            {
                return false;
            }
            if (CheckSumH != (byte)((fileChecksum >> 8) & 0xFF))
            {
                return false;
            }

            return true;
        }//End of Set_OLED_UploadGIF

        /// <summary>
        /// Whether the board's lights can be set one by one: it has a layout of them.
        /// </summary>
        public bool IsPerLEDSupport()
        {
            return DeviceData.LedAreaCount > 0;
        }

        /// <summary>
        /// Puts every area into direct control, where the lights show what Set_PerLed_Index sends.
        /// </summary>
        public bool Set_SwitchToPerLEDMode()
        {
            foreach (Enum_LEDArea area in Enum.GetValues(typeof(Enum_LEDArea)))
                FeatureData[(int)area] = (byte)Enum_LightingMode.JRainbow;
            return Set_SendLedSetting(false);
        }

        /// <summary>
        /// Sends lights one by one: each row of leds is index, R, G, B. One 64-byte output report
        /// carries the button (area kind), the device on it, the count and up to 15 lights.
        /// </summary>
        public bool Set_PerLed_Index(byte button, byte deviceIndex, byte[,] leds)
        {
            int Return = 1;
            for (int first = 0; first < leds.GetLength(0); first += 15)
            {
                byte[] outBuff = new byte[OLEDDataLength];
                int count = Math.Min(15, leds.GetLength(0) - first);
                outBuff[0] = (byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED;
                outBuff[1] = button;
                outBuff[2] = deviceIndex;
                outBuff[3] = (byte)count;
                for (int i = 0; i < count * 4; i++)
                    outBuff[4 + i] = leds[first + i / 4, i % 4];
                Return &= PelravelHid.HID_Basic.WriteDeviceOutput(device, outBuff, (ulong)outBuff.Length);
            }
            return Return == 1;
        }

        #endregion
    }
}
