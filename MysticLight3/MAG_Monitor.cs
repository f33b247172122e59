/*
 * Finds monitor lighting controllers over HID and drives them. Init counts the devices that match
 * the fixed vendor and product pair and opens each one. It reads each device's 32-bit ID and a
 * model byte, and keeps only devices that report model 50 to 54 in Devices_Array. The Sort_*
 * methods fill the TOPUP and TOPDOWN blocks of the shared 78-byte FeatureData report, and
 * Set_Apply adds the save flag and passes the report to Set_AllBoard, which sends it as a feature
 * report. Version, ID and volume requests go instead through the shared 64-byte OutputData and
 * InputData buffers. Init must run first, because every device method checks its index against
 * DeviceCount.
 */
using System;
using PelravelHid;

namespace MysticLight3
{
    public class MAG_Monitor
    {
        //MAGIC, Monitor Light Control
        public const Int32 VID_PELRAVEL_MLC = 0x1462;
        public const Int32 PID_PELRAVEL_MLC = 0x3FA4;

       
        /// <summary>
        /// Sets the size of Devices_Array, so a scan can hold up to 20 accepted devices.
        /// </summary>
        const byte MaxDeviceSupportNum = 20;
        /// <summary>
        /// The length of every feature report: TOPUP data runs from index 1 to 49, TOPDOWN data
        /// from 12 to 21 and 50 to 76, and index 77 holds the save flag.
        /// </summary>
        const int MaxDataLength = 78;

        /// <summary>
        /// One accepted device: Handle comes from openMyDevice_Read, DeviceNumber is its 0-based
        /// enumeration index, and ID is taken from its reply to command 0xB4.
        /// </summary>
        public class OneDevice
        {
            public IntPtr Handle = IntPtr.Zero;

            public int DeviceNumber;

            public int ID;
        }

        /// <summary>
        /// Filled from slot 0 up to DeviceCount - 1, and later slots stay null; every method checks
        /// deviceNumber against DeviceCount before it indexes this array.
        /// </summary>
        public OneDevice[] Devices_Array = new OneDevice[MaxDeviceSupportNum];
        public int DeviceCount = 0;


        /// <summary>
        /// OutputData and InputData are scratch buffers shared by every request, so each exchange
        /// overwrites the previous command and reply.
        /// </summary>
        byte[] OutputData = new byte[64];
        byte[] InputData = new byte[64];
        /// <summary>
        /// FeatureData builds up the Sort_* writes until Set_Apply sends it.
        /// </summary>
        byte[] FeatureData = new byte[MaxDataLength];

        /// <summary>
        /// Zeroes OutputData and InputData, and the first OutputData.Length bytes of FeatureData,
        /// so leftover bytes from an earlier command are not sent and a failed read leaves zeros.
        /// </summary>
        void ClearData()
        {
            Array.Clear(FeatureData, 0, OutputData.Length);
            Array.Clear(OutputData, 0, OutputData.Length);
            Array.Clear(InputData, 0, InputData.Length);
        }

        public bool Init()
        {

            // res starts at 1 and is ANDed with each HID result, so it stays 1 only while every
            // result has its lowest bit set; a single 0 clears it for the rest of the scan.
            int res = 1;
            int num_Handle = 0;
            bool Result = false;
            byte model = 0;

            // Reallocating the array and resetting DeviceCount means the other methods see no
            // devices until this scan adds them back.
            Devices_Array = new OneDevice[MaxDeviceSupportNum];

            ClearData();

            OneDevice deviceData = new OneDevice();
            DeviceCount = 0;

            // If no device matches, the loop does not run and Init returns false.
            num_Handle = HID_Basic.IsDeviceConnect_Number(VID_PELRAVEL_MLC, PID_PELRAVEL_MLC, 0, 0);
            if (num_Handle == 0)
                Result = false;

            for (int i = 0; i < num_Handle; i++)
            {
                deviceData = new OneDevice();
                deviceData.DeviceNumber = i;
                // The open call takes a 1-based index, so enumeration index 0 opens device 1.
                deviceData.Handle = HID_Basic.openMyDevice_Read(VID_PELRAVEL_MLC, PID_PELRAVEL_MLC, 0, 0, (ushort)(i + 1));
                if (deviceData.Handle != IntPtr.Zero)
                {
                    // Report ID 1 with command 0xB4, the same request GetID sends.
                    OutputData[0] = 0x01;
                    OutputData[1] = 0xb4;

                    res &= (int)HID_Basic.WriteDeviceOutput(deviceData.Handle, OutputData, (ushort)OutputData.Length);

                    InputData[0] = 0x01;

                    res &= (int)HID_Basic.ReadDeviceInput(deviceData.Handle, InputData, (ushort)InputData.Length);
                    // The ID must be taken before GetCurrentModelIndex runs, because that call
                    // clears InputData. Bytes 2 to 5 are read least significant first: 0x78, 0x56,
                    // 0x34, 0x12 give 0x12345678.
                    deviceData.ID = ((int)InputData[5] << 24) | ((int)InputData[4] << 16) | ((int)InputData[3] << 8) | (int)InputData[2];

                    model = GetCurrentModelIndex(deviceData.Handle);
                    // A model of 0, which GetCurrentModelIndex returns when an exchange fails,
                    // falls outside 50 to 54 and is rejected.
                    if (res == 1 && model >= 50 && model <= 54)
                    {
                        DeviceCount++;
                        // Accepted devices are packed from slot 0, so a slot index can differ from
                        // DeviceNumber: if device 0 is rejected, device 1 goes into slot 0 with
                        // DeviceNumber 1.
                        Devices_Array[DeviceCount - 1] = deviceData;
                        Result = true;
                    }
                }
            }


            // True when at least one device was accepted.
            if (Result)
                return true;
            else
                return false;
        }


        /// <summary>
        /// After NoAnimation = 1 each name counts up by one, so Breathing is 2 and Random is 31;
        /// the mode value 1 that Set_SyncStatic uses has the same number as NoAnimation.
        /// </summary>
        public enum LightingMode
        {
            Disable = 0,
            NoAnimation = 1,
            Breathing,
            Flashing,
            DoubleFlashing,
            Lighting,
            PELRAVELMarquee,
            Meteor,
            WaterDrop,
            PELRAVELRainbow,
            POP,
            RAP,
            JAZZ,
            Play,
            Movie,
            ColorRing,
            Planetary,
            DoubleMeteor,
            Energy,
            Blink,
            Clock,
            ColorPulse,
            ColorShift,
            ColorWave,
            Marquee,
            Rainbow,
            RainbowWave,
            Visor,
            JRainbow,
            RainbowFlahing,
            RainbowDoubleFlashing,
            Random,
        }


        /// <summary>
        /// Sends a fixed command and returns byte 10 of the reply, or 0 if the write or the read
        /// failed.
        /// </summary>
        byte GetCurrentModelIndex(IntPtr Handle)
        {

            int res = 1;

            ClearData();

            OutputData[0] = 0x01;
            OutputData[1] = (byte)'5';//SET
            OutputData[2] = (byte)'8';//mode
            // Bytes 3 to 7 and the closing 0x0D are fixed and do not depend on any argument.
            OutputData[3] = (byte)0x30;
            OutputData[4] = (byte)0x30;
            OutputData[5] = (byte)0x31;
            OutputData[6] = (byte)0x34;
            OutputData[7] = (byte)0x30;
            OutputData[8] = (byte)0xd;


            res &= (int)HID_Basic.WriteDeviceOutput(Handle, OutputData, (ushort)OutputData.Length);

            InputData[0] = 0x01;

            res &= (int)HID_Basic.ReadDeviceInput(Handle, InputData, (ushort)InputData.Length);

            if (res == 1)
                return InputData[10];
            else
                return 0;

        }

        /// <summary>
        /// Sends command 0xB0 and reads the version bytes from the reply.
        /// </summary>
        public bool Get_FwVersion(ref byte highVersion, ref byte lowVersion, int deviceNumber)
        {
            int res = 1;

            if (deviceNumber >= DeviceCount)
                return false;

            Array.Clear(OutputData, 0, OutputData.Length);
            Array.Clear(InputData, 0, OutputData.Length);

            OutputData[0] = 1;
            OutputData[1] = 0xb0;


            res &= (int)HID_Basic.WriteDeviceOutput(Devices_Array[deviceNumber].Handle, OutputData, (ushort)OutputData.Length);
            res &= (int)HID_Basic.ReadDeviceInput(Devices_Array[deviceNumber].Handle, InputData, (ushort)InputData.Length);

            // Both version bytes are written even when an exchange failed, so callers should check
            // the return value before they use them.
            highVersion = InputData[3];
            lowVersion = InputData[2];
            if (res == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Writes the TOPDOWN style fields: mode at byte 12, speed at 16, brightness at 17, and the
        /// color-selection flag at 21.
        /// </summary>
        public void Sort_Style_TOPDOWN(byte mode, byte speed = 1, byte brightness = 100, byte ColorSelection = 0)
        {
            byte mbrightness = brightness;
            byte mspeed = speed;

            // Brightness is capped at 100 and speed at 2; values below the cap pass through
            // unchanged.
            if (mbrightness > 100)
                mbrightness = 100;
            if (mspeed > 2)
                mspeed = 2;

            FeatureData[0] = 0x71;
            FeatureData[12] = mode;
            FeatureData[16] = mspeed;
            FeatureData[17] = mbrightness;
            // Any nonzero ColorSelection sets the flag to 0x80, and zero clears it.
            if (ColorSelection >= 1)
                FeatureData[21] = 0x80;
            else
                FeatureData[21] = 0;
        }
        /// <summary>
        /// The same fields for the TOPUP block at bytes 1, 5, 6 and 10. The default speed of 100 is
        /// capped to 2 below.
        /// </summary>
        public void Sort_Style_TOPUP(byte mode, byte speed = 100, byte brightness = 100, byte ColorSelection = 0)
        {
            byte mbrightness = brightness;
            byte mspeed = speed;

            if (mbrightness > 100)
                mbrightness = 100;
            if (mspeed > 2)
                mspeed = 2;

            FeatureData[0] = 0x71;
            FeatureData[1] = mode;
            FeatureData[5] = (byte)(mspeed);
            FeatureData[6] = (byte)(mbrightness);
            if (ColorSelection >= 1)
                FeatureData[10] = 0x80;
            else
                FeatureData[10] = 0;
        }
        public void Sort_Color_TOPDOWN(byte[,] StaticColorAToI, byte StyleR1 = 0xff, byte StyleG1 = 0, byte StyleB1 = 0, byte StyleR2 = 0, byte StyleG2 = 0xff, byte StyleB2 = 0)
        {
            // The array needs at least 9 rows of exactly 3 bytes, otherwise nothing is written;
            // rows after the ninth are ignored.
            if (StaticColorAToI.GetLength(0) < 9 || StaticColorAToI.Rank != 2 || StaticColorAToI.GetLength(1) != 3)
                return;

            FeatureData[0] = 0x71;


            // The two style colors go to bytes 13–15 and 18–20, between the TOPDOWN mode, speed
            // and brightness bytes.
            FeatureData[13] = StyleR1;
            FeatureData[14] = StyleG1;
            FeatureData[15] = StyleB1;

            FeatureData[18] = StyleR2;
            FeatureData[19] = StyleG2;
            FeatureData[20] = StyleB2;

            // Row k goes to bytes 50+3k to 52+3k, so row 8 ends at 76, just before the save flag
            // at 77.
            FeatureData[50] = StaticColorAToI[0, 0];
            FeatureData[51] = StaticColorAToI[0, 1];
            FeatureData[52] = StaticColorAToI[0, 2];

            FeatureData[53] = StaticColorAToI[1, 0];
            FeatureData[54] = StaticColorAToI[1, 1];
            FeatureData[55] = StaticColorAToI[1, 2];

            FeatureData[56] = StaticColorAToI[2, 0];
            FeatureData[57] = StaticColorAToI[2, 1];
            FeatureData[58] = StaticColorAToI[2, 2];

            FeatureData[59] = StaticColorAToI[3, 0];
            FeatureData[60] = StaticColorAToI[3, 1];
            FeatureData[61] = StaticColorAToI[3, 2];

            FeatureData[62] = StaticColorAToI[4, 0];
            FeatureData[63] = StaticColorAToI[4, 1];
            FeatureData[64] = StaticColorAToI[4, 2];

            FeatureData[65] = StaticColorAToI[5, 0];
            FeatureData[66] = StaticColorAToI[5, 1];
            FeatureData[67] = StaticColorAToI[5, 2];

            FeatureData[68] = StaticColorAToI[6, 0];
            FeatureData[69] = StaticColorAToI[6, 1];
            FeatureData[70] = StaticColorAToI[6, 2];

            FeatureData[71] = StaticColorAToI[7, 0];
            FeatureData[72] = StaticColorAToI[7, 1];
            FeatureData[73] = StaticColorAToI[7, 2];

            FeatureData[74] = StaticColorAToI[8, 0];
            FeatureData[75] = StaticColorAToI[8, 1];
            FeatureData[76] = StaticColorAToI[8, 2];
        }
        public void Sort_Color_TOPUP(byte[,] StaticColorAToI, byte StyleR1 = 0xff, byte StyleG1 = 0, byte StyleB1 = 0, byte StyleR2 = 0, byte StyleG2 = 0xff, byte StyleB2 = 0)
        {
            if (StaticColorAToI.GetLength(0) < 9 || StaticColorAToI.Rank != 2 || StaticColorAToI.GetLength(1) != 3)
                return;

            FeatureData[0] = 0x71;


            // The two style colors go to bytes 2–4 and 7–9, between the TOPUP mode, speed and
            // brightness bytes.
            FeatureData[2] = StyleR1;
            FeatureData[3] = StyleG1;
            FeatureData[4] = StyleB1;

            FeatureData[7] = StyleR2;
            FeatureData[8] = StyleG2;
            FeatureData[9] = StyleB2;

            // Row k goes to bytes 23+3k to 25+3k, so row 8 ends at 49, right before the TOPDOWN
            // block starts at 50.
            FeatureData[23] = StaticColorAToI[0, 0];
            FeatureData[24] = StaticColorAToI[0, 1];
            FeatureData[25] = StaticColorAToI[0, 2];

            FeatureData[26] = StaticColorAToI[1, 0];
            FeatureData[27] = StaticColorAToI[1, 1];
            FeatureData[28] = StaticColorAToI[1, 2];

            FeatureData[29] = StaticColorAToI[2, 0];
            FeatureData[30] = StaticColorAToI[2, 1];
            FeatureData[31] = StaticColorAToI[2, 2];

            FeatureData[32] = StaticColorAToI[3, 0];
            FeatureData[33] = StaticColorAToI[3, 1];
            FeatureData[34] = StaticColorAToI[3, 2];

            FeatureData[35] = StaticColorAToI[4, 0];
            FeatureData[36] = StaticColorAToI[4, 1];
            FeatureData[37] = StaticColorAToI[4, 2];

            FeatureData[38] = StaticColorAToI[5, 0];
            FeatureData[39] = StaticColorAToI[5, 1];
            FeatureData[40] = StaticColorAToI[5, 2];

            FeatureData[41] = StaticColorAToI[6, 0];
            FeatureData[42] = StaticColorAToI[6, 1];
            FeatureData[43] = StaticColorAToI[6, 2];

            FeatureData[44] = StaticColorAToI[7, 0];
            FeatureData[45] = StaticColorAToI[7, 1];
            FeatureData[46] = StaticColorAToI[7, 2];

            FeatureData[47] = StaticColorAToI[8, 0];
            FeatureData[48] = StaticColorAToI[8, 1];
            FeatureData[49] = StaticColorAToI[8, 2];
        }

        /// <summary>
        /// Shows one color on every zone of both blocks, with no saving to the device. The default
        /// deviceNumber of 255 is at least DeviceCount, so every device receives it.
        /// </summary>
        public bool Set_SyncStatic(byte R, byte G, byte B, byte brightness = 100, int deviceNumber = 255)
        {
            byte[,] staticColorAToI = new byte[9, 3]
            {
                {R, G, B},
                {R, G, B},
                {R, G, B},
                {R, G, B},
                {R, G, B},
                {R, G, B},
                {R, G, B},
                {R, G, B},
                {R, G, B},

            };

            // A new zeroed report means no field from an earlier effect is carried into this one.
            FeatureData = new byte[MaxDataLength];

            // Mode 1 and speed 1, with the default ColorSelection of 0, which clears both flag
            // bytes.
            Sort_Style_TOPUP(1, 1, brightness);
            Sort_Style_TOPDOWN(1, 1, brightness);

            Sort_Color_TOPUP(staticColorAToI, R, G, B, R, G, B);
            Sort_Color_TOPDOWN(staticColorAToI, R, G, B, R, G, B);

            return Set_Apply(false, deviceNumber);
        }

        /// <summary>
        /// Sets byte 77 to 1 to ask the device to save the effect, or 0 to only apply it, then
        /// sends the report.
        /// </summary>
        public bool Set_Apply(bool saveToDevice, int deviceNumber = 255)
        {
            if (saveToDevice)
                FeatureData[77] = 1;
            else
                FeatureData[77] = 0;

            return Set_AllBoard(FeatureData, deviceNumber);

   
        }

        public bool Set_AllBoard(byte[] data, int deviceNumber = 255)
        {
            int result;

            bool res = true;

            // An index at or above DeviceCount calls this method again for each slot. With no
            // devices the loop does not run and the result is false.
            if (deviceNumber >= DeviceCount)
            {
                res = false;
                for (int i = 0; i < DeviceCount; i++)
                {
                    res = true;
                    res &= Set_AllBoard(data, i);
                }
                return res;
            }


            // Reached only with an index below DeviceCount.
            if (DeviceCount == 0)
                return false;


            // The data must be at least 78 bytes long and start with 0x71, the marker that every
            // Sort_* method writes.
            if (data.Length < FeatureData.Length)
                return false;

            if (data[0] != 0x71 || data.Length < FeatureData.Length)
                return false;

            // Sends exactly FeatureData.Length bytes even when data is longer; a result of 1
            // counts as success.
            result = (int)HID_Basic.SetFeature(Devices_Array[deviceNumber].Handle, data, (ulong)FeatureData.Length);
            if (result == 1)
                return true;

            return false;


        }

        /// <summary>
        /// Sets the volume on one device, or on every device when the index is at or above
        /// DeviceCount.
        /// </summary>
        public bool Set_Volume(byte main, int deviceNumber = 255)
        {
            int res = 1;
            bool result = true;


            if (DeviceCount == 0)
                return false;


            if (deviceNumber >= DeviceCount)
            {
                result = false;
                for (int i = 0; i < DeviceCount; i++)
                {
                    result = true;
                    result &= Set_Volume(main, i);
                }
                return result;
            }



            byte[] data = new byte[64];

            byte volume = main;
            // Values above 100 are capped at 100.
            if (volume > 100)
                volume = 100;

            data[0] = 1;
            // Command 0xC2, with the volume in byte 3 and byte 2 left at zero; no reply is read.
            data[1] = (byte)(0xc0 + (byte)0x02);
            data[3] = volume;

            res &= (int)HID_Basic.WriteDeviceOutput(Devices_Array[deviceNumber].Handle, data, (ulong)data.Length);

            if (res == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Sends command 0xB4, as Init does, and decodes bytes 2 to 5 of the reply least
        /// significant first.
        /// </summary>
        public bool GetID(ref int id, int deviceNumber)
        {
            int res = 1;

            if (deviceNumber >= DeviceCount)
                return false;

            Array.Clear(OutputData, 0, OutputData.Length);
            Array.Clear(InputData, 0, OutputData.Length);

            OutputData[0] = 1;
            OutputData[1] = 0xb4;


            res &= (int)HID_Basic.WriteDeviceOutput(Devices_Array[deviceNumber].Handle, OutputData, (ushort)OutputData.Length);
            res &= (int)HID_Basic.ReadDeviceInput(Devices_Array[deviceNumber].Handle, InputData, (ushort)InputData.Length);

           
            // id is assigned even when an exchange failed, so the return value says whether it can
            // be used.
            id = ((int)InputData[5] << 24) | ((int)InputData[4] << 16) | ((int)InputData[3] << 8) | (int)InputData[2];
            if (res == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Sends command 0xB6 with the new ID and reads the device's reply.
        /// </summary>
        public bool SetID(int id, int deviceNumber)
        {
            int res = 1;

            if (deviceNumber >= DeviceCount)
                return false;

            Array.Clear(OutputData, 0, OutputData.Length);
            Array.Clear(InputData, 0, OutputData.Length);

            OutputData[0] = 1;
            OutputData[1] = 0xb6;

            // The ID is split least significant byte first into bytes 2 to 5: 0x12345678 is sent
            // as 0x78, 0x56, 0x34, 0x12.
            OutputData[2] = (byte)((id) & 0xff);
            OutputData[3] = (byte)((id >> 8) & 0xff);
            OutputData[4] = (byte)((id >> 16) & 0xff);
            OutputData[5] = (byte)((id >> 24) & 0xff);

            res &= (int)HID_Basic.WriteDeviceOutput(Devices_Array[deviceNumber].Handle, OutputData, (ushort)OutputData.Length);
            res &= (int)HID_Basic.ReadDeviceInput(Devices_Array[deviceNumber].Handle, InputData, (ushort)InputData.Length);

            id = ((int)InputData[5] << 24) | ((int)InputData[4] << 16) | ((int)InputData[3] << 8) | (int)InputData[2];

            if (res == 1)
                return true;

            return false;

        }
    }
}
