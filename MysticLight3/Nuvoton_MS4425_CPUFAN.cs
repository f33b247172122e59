namespace MysticLight3
{
    using System;

    /// <summary>
    /// Drives the controller through one 70-byte settings buffer. The Set_JRGB and Set_JFAN methods
    /// only edit that buffer, and Set_Apply sends it. The device handle is usable only after Init
    /// has returned true.
    /// </summary>
    public class Nuvoton_MS4425_CPUFAN
    {
        public const int VID_MS4425 = 0xDB0;     // 3504
        public const int PID_MS4425 = 0x48D1;    // 18641

        /// <summary>
        /// Buffer layout: byte 0 is the header 0x52, four 7-byte channel blocks start at 1, 11, 21
        /// and 31, and byte 69 is the save flag. 70 is also the length passed to SetFeature.
        /// </summary>
        private const byte MaxDataLength = 70;
        public const int MaxStyleNumber_JRGB = 11;
        public const int MaxStyleNumber_JFAN = 43;

        /// <summary>
        /// Each block holds mode, R, G, B, brightness, speed low byte and speed high byte. Offsets
        /// 10 apart leave three bytes between blocks that no setter writes.
        /// </summary>
        private const int OFFSET_JRGB1 = 1;
        private const int OFFSET_JRGB2 = 11;
        private const int OFFSET_JFAN1 = 21;
        private const int OFFSET_JFAN2 = 31;

        private IntPtr device = IntPtr.Zero;

        private byte[] Data = new byte[MaxDataLength];

        /// <summary>
        /// The row is the mode and the column is the speed index 0 to 2. Mode must be below 11
        /// here, or the lookup throws IndexOutOfRangeException.
        /// </summary>
        private readonly int[,] SpeedArray_JRGB = new int[11, 3]
        {
            { 0, 0, 0 },       // 0x00 Off
            { 5, 14, 23 },     // 0x01 Breathing
            { 250, 375, 500 }, // 0x02 Viper
            { 40, 60, 80 },    // 0x03 Heartbeat
            { 32, 48, 64 },    // 0x04 Stack
            { 15, 23, 30 },    // 0x05 Star
            { 10, 30, 50 },    // 0x06 Flashing
            { 10, 35, 60 },    // 0x07 Double flashing
            { 32, 48, 64 },    // 0x08 ColorCycle
            { 32, 48, 64 },    // 0x09 Meteor
            { 250, 375, 500 }  // 0x0A CPU Temperature warning
        };

        /// <summary>
        /// The same kind of table for the JFAN channels, so their mode must be below 43.
        /// </summary>
        private readonly int[,] SpeedArray_JFAN = new int[43, 3]
        {
            { 0, 0, 0 },       // 0x00 Off
            { 5, 14, 23 },     // 0x01 Breathing
            { 250, 375, 500 }, // 0x02 Viper
            { 40, 60, 80 },    // 0x03 Heartbeat
            { 32, 48, 64 },    // 0x04 Stack
            { 15, 23, 30 },    // 0x05 Star
            { 80, 115, 150 },  // 0x06 Rainbow
            { 50, 85, 120 },   // 0x07 Marquee/Chase
            { 50, 85, 120 },   // 0x08 Marquee
            { 10, 30, 50 },    // 0x09 ColorCycle
            { 50, 85, 120 },   // 0x0A ShootingStar
            { 50, 85, 120 },   // 0x0B ShootingStar
            { 50, 85, 120 },   // 0x0C ShootingStar
            { 50, 85, 120 },   // 0x0D ShootingStar
            { 50, 85, 120 },   // 0x0E ShootingStar
            { 50, 85, 120 },   // 0x0F ShootingStar
            { 50, 85, 120 },   // 0x10 ShootingStar
            { 40, 80, 120 },   // 0x11 ShootingStar
            { 40, 80, 120 },   // 0x12 ShootingStar
            { 10, 35, 60 },    // 0x13 ShootingStar
            { 10, 35, 60 },    // 0x14 ShootingStar
            { 30, 40, 50 },    // 0x15 Flashing
            { 30, 40, 50 },    // 0x16 Flashing
            { 50, 85, 120 },   // 0x17 Meteor
            { 10, 35, 60 },    // 0x18 Meteor
            { 50, 85, 120 },   // 0x19 Meteor
            { 50, 85, 120 },   // 0x1A Meteor
            { 10, 35, 60 },    // 0x1B Meteor
            { 50, 85, 120 },   // 0x1C Meteor
            { 50, 85, 120 },   // 0x1D Meteor
            { 10, 35, 60 },    // 0x1E Meteor
            { 10, 35, 60 },    // 0x1F Meteor
            { 10, 35, 60 },    // 0x20 Meteor
            { 32, 48, 64 },    // 0x21 Meteor
            { 32, 48, 64 },    // 0x22 Meteor
            { 32, 48, 64 },    // 0x23 Meteor
            { 5, 14, 23 },     // 0x24 Breathing
            { 250, 375, 500 }, // 0x25 Viper
            { 50, 85, 120 },   // 0x26 BacktoForth
            { 50, 85, 120 },   // 0x27 BacktoForth
            { 50, 85, 120 },   // 0x28 BacktoForth
            { 40, 60, 80 },    // 0x29 Heartbeat
            { 250, 375, 500 }  // 0x2A CPU Temperature warning
        };


        public Nuvoton_MS4425_CPUFAN()
        {
        }



        /// <summary>
        /// Initialize the HID.
        /// </summary>
        /// <returns>true if success, otherwise false.</returns>
        public bool Init()
        {
            // Reset runs before opening, so the buffer holds a valid header and defaults even when
            // opening fails.
            this.ResetDataToDefault();

            this.device = PelravelHid.HID_Basic.openMyDevice_Read(VID_MS4425, PID_MS4425, 0, 0, 1);

            if (this.device != System.IntPtr.Zero)
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Close the HID.
        /// </summary>
        /// <returns>true if success, otherwise false.</returns>
        public bool CloseDevice()
        {
            // The handle is cleared only when close reports 1. On any other result it is kept.
            int ret = PelravelHid.HID_Basic.CloseDevice(this.device);

            if (ret == 1)
            {
                this.device = System.IntPtr.Zero;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Is the device connect or not.
        /// </summary>
        /// <returns>true if device connected, otherwise false.</returns>
        public static bool IsDeviceConnect()
        {
            // Static and needs no handle, so it can run before Init.
            int ret = PelravelHid.HID_Basic.IsDeviceConnect(VID_MS4425, PID_MS4425, 0, 0);

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set the Lighting styles, color and brightness for JRGB1.
        /// </summary>
        /// <param name="mode">JRGB1 mode, please refer MODE order in document.</param>
        /// <param name="R">R value, 0 ~ 255.</param>
        /// <param name="G">G value, 0 ~ 255.</param>
        /// <param name="B">B value, 0 ~ 255.</param>
        /// <param name="brightness">Brigntness of color, 0 ~ 10, 10 = 100%, 9 = 90%, ... 1 = 10%, 0 = 0%. default = 10.</param>
        public void Set_JRGB1(byte mode, byte R, byte G, byte B, byte brightness = 10, byte speed = 1)
        {
            byte brightnessLocal = brightness;
            byte speedLocal = speed;

            // Out-of-range values are clamped, not rejected: brightness 15 becomes 10 and speed 7
            // becomes 2. Speed is a table column, not a rate.
            if (brightnessLocal > 10)
            {
                brightnessLocal = 10;
            }
            if (speedLocal > 2)
            {
                speedLocal = 2;
            }

            // Every setter writes the header, so one setter call is enough for Set_AllBoard to
            // accept the buffer.
            this.Data[0] = 0x52;

            this.Data[OFFSET_JRGB1] = mode;
            this.Data[OFFSET_JRGB1 + 1] = R;
            this.Data[OFFSET_JRGB1 + 2] = G;
            this.Data[OFFSET_JRGB1 + 3] = B;
            this.Data[OFFSET_JRGB1 + 4] = brightnessLocal;
            // The 16-bit table value is split low byte first, so 375 = 0x0177 is stored as 0x77
            // then 0x01.
            this.Data[OFFSET_JRGB1 + 5] = (byte)(SpeedArray_JRGB[mode, speedLocal] & 0xFF);
            this.Data[OFFSET_JRGB1 + 6] = (byte)(SpeedArray_JRGB[mode, speedLocal] >> 8);
        }

        /// <summary>
        /// Set the Lighting styles, color and brightness for JRGB2.
        /// </summary>
        /// <param name="mode">JRGB2 mode, please refer MODE order in document.</param>
        /// <param name="R">R value, 0 ~ 255.</param>
        /// <param name="G">G value, 0 ~ 255.</param>
        /// <param name="B">B value, 0 ~ 255.</param>
        /// <param name="brightness">Brigntness of color, 0 ~ 10, 10 = 100%, 9 = 90%, ... 1 = 10%, 0 = 0%. default = 10.</param>
        public void Set_JRGB2(byte mode, byte R, byte G, byte B, byte brightness = 10, byte speed = 1)
        {
            // Same clamping and byte order as Set_JRGB1; only the block offset differs.
            byte brightnessLocal = brightness;
            byte speedLocal = speed;

            if (brightnessLocal > 10)
            {
                brightnessLocal = 10;
            }
            if (speedLocal > 2)
            {
                speedLocal = 2;
            }

            this.Data[0] = 0x52;

            this.Data[OFFSET_JRGB2] = mode;
            this.Data[OFFSET_JRGB2 + 1] = R;
            this.Data[OFFSET_JRGB2 + 2] = G;
            this.Data[OFFSET_JRGB2 + 3] = B;
            this.Data[OFFSET_JRGB2 + 4] = brightnessLocal;
            this.Data[OFFSET_JRGB2 + 5] = (byte)(SpeedArray_JRGB[mode, speedLocal] & 0xFF);
            this.Data[OFFSET_JRGB2 + 6] = (byte)(SpeedArray_JRGB[mode, speedLocal] >> 8);
        }

        /// <summary>
        /// Set the Lighting styles, color and brightness for JFAN1.
        /// </summary>
        /// <param name="mode">JFAN1 mode, please refer MODE order in document.</param>
        /// <param name="R">R value, 0 ~ 255.</param>
        /// <param name="G">G value, 0 ~ 255.</param>
        /// <param name="B">B value, 0 ~ 255.</param>
        /// <param name="brightness">Brigntness of color, 0 ~ 10, 10 = 100%, 9 = 90%, ... 1 = 10%, 0 = 0%. default = 10.</param>
        public void Set_JFAN1(byte mode, byte R, byte G, byte B, byte brightness = 10, byte speed = 1)
        {
            // Uses SpeedArray_JFAN, so modes up to 0x2A are accepted here.
            byte brightnessLocal = brightness;
            byte speedLocal = speed;

            if (brightnessLocal > 10)
            {
                brightnessLocal = 10;
            }
            if (speedLocal > 2)
            {
                speedLocal = 2;
            }

            this.Data[0] = 0x52;

            this.Data[OFFSET_JFAN1] = mode;
            this.Data[OFFSET_JFAN1 + 1] = R;
            this.Data[OFFSET_JFAN1 + 2] = G;
            this.Data[OFFSET_JFAN1 + 3] = B;
            this.Data[OFFSET_JFAN1 + 4] = brightnessLocal;
            this.Data[OFFSET_JFAN1 + 5] = (byte)(SpeedArray_JFAN[mode, speedLocal] & 0xFF);
            this.Data[OFFSET_JFAN1 + 6] = (byte)(SpeedArray_JFAN[mode, speedLocal] >> 8);
        }

        /// <summary>
        /// Set the Lighting styles, color and brightness for JFAN2.
        /// </summary>
        /// <param name="mode">JFAN2 mode, please refer MODE order in document.</param>
        /// <param name="R">R value, 0 ~ 255.</param>
        /// <param name="G">G value, 0 ~ 255.</param>
        /// <param name="B">B value, 0 ~ 255.</param>
        /// <param name="brightness">Brigntness of color, 0 ~ 10, 10 = 100%, 9 = 90%, ... 1 = 10%, 0 = 0%. default = 10.</param>
        public void Set_JFAN2(byte mode, byte R, byte G, byte B, byte brightness = 10, byte speed = 1)
        {
            // Same as Set_JFAN1 with the block at offset 31.
            byte brightnessLocal = brightness;
            byte speedLocal = speed;

            if (brightnessLocal > 10)
            {
                brightnessLocal = 10;
            }
            if (speedLocal > 2)
            {
                speedLocal = 2;
            }

            this.Data[0] = 0x52;

            this.Data[OFFSET_JFAN2] = mode;
            this.Data[OFFSET_JFAN2 + 1] = R;
            this.Data[OFFSET_JFAN2 + 2] = G;
            this.Data[OFFSET_JFAN2 + 3] = B;
            this.Data[OFFSET_JFAN2 + 4] = brightnessLocal;
            this.Data[OFFSET_JFAN2 + 5] = (byte)(SpeedArray_JFAN[mode, speedLocal] & 0xFF);
            this.Data[OFFSET_JFAN2 + 6] = (byte)(SpeedArray_JFAN[mode, speedLocal] >> 8);
        }

        /// <summary>
        /// Apply the settings to device.
        /// </summary>
        /// <param name="saveToDevice">true : save the setting to eeprom in device, false : keep the setting in SRAM</param>
        /// <returns></returns>
        public bool Set_Apply(bool saveToDevice)
        {
            if (saveToDevice)
            {
                // Written on every apply, so a save request never carries over into a later call.
                this.Data[69] = 0x1;
            }
            else
            {
                this.Data[69] = 0x0;
            }

            return this.Set_AllBoard(this.Data);
        }


        /// <summary>
        /// Set the device to static and keep alive, and will block the medium change effect.
        /// </summary>
        /// <param name="R">R value, 0 ~ 255.</param>
        /// <param name="G">G value, 0 ~ 255.</param>
        /// <param name="B">B value, 0 ~ 255.</param>
        /// <param name="brightness"></param>
        /// <returns></returns>
        public bool Set_SyncStatic(byte R, byte G, byte B, byte brightness = 10)
        {
            // A fresh zeroed buffer drops all earlier settings and the save flag. Mode 0x01 with
            // speed index 0 reads table value 5, stored as 0x05, 0x00.
            this.Data = new byte[MaxDataLength];

            this.Set_JRGB1(0x01, R, G, B, brightness, 0);
            this.Set_JRGB2(0x01, R, G, B, brightness, 0);
            this.Set_JFAN1(0x01, R, G, B, brightness, 0);
            this.Set_JFAN2(0x01, R, G, B, brightness, 0);

            // false leaves the save byte at 0, so these settings are not written to eeprom.
            return this.Set_Apply(false);
        }

        /// <summary>
        /// Reset and clear the lighting data to default.
        /// </summary>
        public void ResetDataToDefault()
        {
            // Mode 0x00 with speed index 1 reads table value 0, so both speed bytes are 0. The
            // colour is stored as pure red.
            this.Data = new byte[MaxDataLength];

            this.Set_JRGB1(0x00, 0xFF, 0x00, 0x00, 10, 1);
            this.Set_JRGB2(0x00, 0xFF, 0x00, 0x00, 10, 1);
            this.Set_JFAN1(0x00, 0xFF, 0x00, 0x00, 10, 1);
            this.Set_JFAN2(0x00, 0xFF, 0x00, 0x00, 10, 1);
        }

        /// <summary>
        /// To set RGB colors, brightness, speed, and rainbow color gap,
        /// and bWriteToFlash to set writes cfg to flash before applying.
        /// </summary>
        /// <param name="data">Configuration of LED, must >= 70 bytes.</param>
        /// <returns>true if success, otherwise false.</returns>
        public bool Set_AllBoard(byte[] data)
        {
            // Length is checked before data[0] is read, so an empty array returns false instead of
            // throwing. A null array throws NullReferenceException.
            if (data.Length < MaxDataLength)
                return false;

            // The 0x52 header check rejects any buffer not prepared by the setters.
            if(data[0] != 0x52 || data.Length < MaxDataLength)
            {
                return false;
            }

            // The length argument is always 70, whatever data.Length is.
            int set = PelravelHid.HID_Basic.SetFeature(this.device, data, MaxDataLength);            
            
            if (set == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// To set main volume and enable dsp to control the fan.
        /// </summary>
        /// <param name="main">Main volume, 0 ~ 100.</param>
        /// <param name="left">Left volume, 0 ~ 100.</param>
        /// <param name="right">Right volume, 0 ~ 100.</param>
        /// <returns>true if success, otherwise false.</returns>
        public bool Set_Volume(byte main, byte left, byte right)
        {
            int ret = 1;
            // Output packets are 64 bytes padded with 0xCC, with byte 0 = 0x01 and byte 1 = the
            // command. Byte 2 keeps the padding value here.
            byte[] DataPacket = new byte[64];

            for (int i = 0; i < DataPacket.Length; ++i)
                DataPacket[i] = 0xCC;

            byte mainVal = main;
            byte leftVal = left;
            byte rightVal = right;

            // Each volume is clamped separately, so 150 becomes 100.
            if (mainVal > 100)
            {
                mainVal = 100;
            }
            if (leftVal > 100)
            {
                leftVal = 100;
            }
            if (rightVal > 100)
            {
                rightVal = 100;
            }

            DataPacket[0x00] = 0x01;
            DataPacket[0x01] = 0xC0;
            DataPacket[0x03] = mainVal;
            DataPacket[0x04] = leftVal;
            DataPacket[0x05] = rightVal;

            // ret starts at 1 and is ANDed with the call result, so it stays 1 only if that result
            // has bit 0 set.
            ret &= PelravelHid.HID_Basic.WriteDeviceOutput(this.device, DataPacket, (ulong)DataPacket.Length);

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// To get version from APROM.
        /// </summary>
        /// <returns>true if success, otherwise false.</returns>
        public bool Get_FwVersion_APROM(ref byte highVersion, ref byte lowVersion)
        {
            int ret = 1;
            byte[] DataPacket = new byte[64];
            byte[] ReceiveDataPacket = new byte[64];

            for (int i = 0; i < DataPacket.Length; ++i)
                DataPacket[i] = 0xCC;

            DataPacket[0x00] = 0x01;
            DataPacket[0x01] = 0xB0;

            ret &= PelravelHid.HID_Basic.WriteDeviceOutput(this.device, DataPacket, (ulong)DataPacket.Length);

            // The 1 ms pause between request and read gives the device a moment to prepare its
            // reply.
            System.Threading.Thread.Sleep(1);

            ret &= PelravelHid.HID_Basic.ReadDeviceInput(this.device, ReceiveDataPacket, (ulong)ReceiveDataPacket.Length);

            // Byte 2 packs both version parts as nibbles: 0x23 gives high 2 and low 3. The refs
            // are assigned even when ret ends below 1, so check the return value before using
            // them.
            highVersion = (byte)(ReceiveDataPacket[0x02] >> 4);
            lowVersion = (byte)(ReceiveDataPacket[0x02] & 0x0F);


            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// To get version from LDROM.
        /// </summary>
        /// <returns>true if success, otherwise false.</returns>
        public bool Get_FwVersion_LDROM(ref byte highVersion, ref byte lowVersion)
        {
            int ret = 1;
            byte[] DataPacket = new byte[64];
            byte[] ReceiveDataPacket = new byte[64];

            for (int i = 0; i < DataPacket.Length; ++i)
                DataPacket[i] = 0xCC;

            DataPacket[0x00] = 0x01;
            DataPacket[0x01] = 0xB6;

            ret &= PelravelHid.HID_Basic.WriteDeviceOutput(this.device, DataPacket, (ulong)DataPacket.Length);

            System.Threading.Thread.Sleep(1);

            ret &= PelravelHid.HID_Basic.ReadDeviceInput(this.device, ReceiveDataPacket, (ulong)ReceiveDataPacket.Length);

            // Same nibble split as the APROM version, for command 0xB6.
            highVersion = (byte)(ReceiveDataPacket[0x02] >> 4);
            lowVersion = (byte)(ReceiveDataPacket[0x02] & 0x0F);

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// To get checksum from APROM.
        /// </summary>
        /// <returns>true if success, otherwise false.</returns>
        public bool Get_FwCheckSum_APROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int ret = 1;
            byte[] DataPacket = new byte[64];
            byte[] ReceiveDataPacket = new byte[64];

            for (int i = 0; i < DataPacket.Length; ++i)
                DataPacket[i] = 0xCC;

            DataPacket[0x00] = 0x01;
            DataPacket[0x01] = 0xB4;

            ret &= PelravelHid.HID_Basic.WriteDeviceOutput(this.device, DataPacket, (ulong)DataPacket.Length);

            System.Threading.Thread.Sleep(1);

            ret &= PelravelHid.HID_Basic.ReadDeviceInput(this.device, ReceiveDataPacket, (ulong)ReceiveDataPacket.Length);

            // Checksum parts are whole bytes at 8 and 9, not nibbles. They are assigned whatever
            // the return value.
            highCheckSum = ReceiveDataPacket[0x08];
            lowCheckSum = ReceiveDataPacket[0x09];

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// To get checksum from LDROM.
        /// </summary>
        /// <returns>true if success, otherwise false.</returns>
        public bool Get_FwCheckSum_LDROM(ref byte highCheckSum, ref byte lowCheckSum)
        {
            int ret = 1;
            byte[] DataPacket = new byte[64];
            byte[] ReceiveDataPacket = new byte[64];

            for (int i = 0; i < DataPacket.Length; ++i)
                DataPacket[i] = 0xCC;

            DataPacket[0x00] = 0x01;
            DataPacket[0x01] = 0xB8;

            ret &= PelravelHid.HID_Basic.WriteDeviceOutput(this.device, DataPacket, (ulong)DataPacket.Length);

            System.Threading.Thread.Sleep(1);

            ret &= PelravelHid.HID_Basic.ReadDeviceInput(this.device, ReceiveDataPacket, (ulong)ReceiveDataPacket.Length);

            // Same byte positions as the APROM checksum, for command 0xB8.
            highCheckSum = ReceiveDataPacket[0x08];
            lowCheckSum = ReceiveDataPacket[0x09];

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reset embedded controller.
        /// </summary>
        /// <returns></returns>
        public bool Set_ResetMCU()
        {
            int ret = 1;
            byte[] DataPacket = new byte[64];

            for (int i = 0; i < DataPacket.Length; ++i)
                DataPacket[i] = 0xCC;

            DataPacket[0x00] = 0x01;
            DataPacket[0x01] = 0xD0;

            // No read follows, so the result reflects only the write.
            ret &= PelravelHid.HID_Basic.WriteDeviceOutput(this.device, DataPacket, (ulong)DataPacket.Length);


            if (ret == 1)
            {
                return true;
            }
            return false;
        }
    }
}
