/*
 * Drives the lighting of HID devices that match VID_MSI_MLC and PID_MSI_MLC through HID_Basic.
 * Init counts and opens those devices, and every other public method builds a report in one of two
 * shared buffers and sends it to a stored handle. Data carries feature reports: either records
 * that tie LED indexes to a group (optionally with a solid colour), or an effect written as a list
 * of timed colour steps. Data2 carries a short output report that the methods send after a change,
 * including the one used by Set_SaveToDevice. Most public methods read a deviceNumber of 20 or
 * more as "each opened device" and a groupNumber of 7 as "groups 0 to 6", and recurse into
 * themselves for both. Every call reuses the same buffers, so calls on one instance must not
 * overlap, and Init must run first so that DeviceCount and the handles are set.
 */
namespace MysticLight3
{
    using MsiHid;
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class MSI_MLC
    {
        /// <summary>
        /// Feature-report buffer of 525 bytes, reused by every setter. Group reports put 12-byte
        /// LED records from index 5 onward, with the record count at index 3. Effect reports put
        /// 8-byte steps from index 4 onward, plus settings near 0x85 to 0x9b.
        /// </summary>
        private readonly byte[] Data = new byte[0x20d];
        /// <summary>
        /// Output-report buffer of 65 bytes. The methods use it for a short report: byte 1 set to
        /// 13 with byte 3 set to 2 after a change, or byte 1 set to 9 in Set_SaveToDevice.
        /// </summary>
        private readonly byte[] Data2 = new byte[0x41];
        /// <summary>
        /// Set by Init to the number of matching devices, and used as the loop bound whenever a
        /// method targets every device.
        /// </summary>
        public int DeviceCount;
        /// <summary>
        /// Handles from HID_Basic.openMyDevice, filled by Init at indexes 0 to DeviceCount-1.
        /// CloseDevice sets a slot back to IntPtr.Zero.
        /// </summary>
        private readonly IntPtr[] Devices_Array = new IntPtr[20];
        /// <summary>
        /// LED index values for group 5, one per record, 23 in all. They run from 40 to 62, which
        /// continues straight after the 0 to 39 used by groups 0 to 4 and stops before the 63 where
        /// group 6 starts.
        /// </summary>
        private readonly byte[] Group6_Offset = new byte[] { 
            40, 0x29, 0x2a, 0x2b, 0x2c, 0x2d, 0x2e, 0x2f, 0x30, 0x31, 50, 0x33, 0x34, 0x35, 0x36, 0x37, 
            0x38, 0x39, 0x3a, 0x3b, 60, 0x3d, 0x3e
         };
        /// <summary>
        /// Device limit that matches the length of Devices_Array. The methods compare against the
        /// literal 20 instead of this constant.
        /// </summary>
        private const byte MaxDeviceSupportNum = 20;
        public const int PID_MSI_MLC = 0x1126;
        public const int VID_MSI_MLC = 0x1038;

        /// <summary>
        /// With a deviceNumber of 20 or more (the default is 0xff), closes each counted device and
        /// ANDs the results, so one failure makes the whole call return false. A single close
        /// counts as success only when HID_Basic.CloseDevice returns 1, and then the slot is
        /// cleared so the stale handle is not kept.
        /// </summary>
        public bool CloseDevice(int deviceNumber = 0xff)
        {
            if (deviceNumber >= 20)
            {
                bool flag = true;
                for (int i = 0; i < this.DeviceCount; i++)
                {
                    flag &= this.CloseDevice(i);
                }
                return flag;
            }
            if (HID_Basic.CloseDevice(this.Devices_Array[deviceNumber]) == 1)
            {
                this.Devices_Array[deviceNumber] = IntPtr.Zero;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks HID_Basic how many matching devices are connected, without opening any. Init uses
        /// the same call to fill DeviceCount.
        /// </summary>
        public static int IsDeviceConnect()
        {
            return HID_Basic.IsDeviceConnect_Number(VID_MSI_MLC, PID_MSI_MLC, 0, 0);
        }

        /// <summary>
        /// Gives every LED of a group one solid colour. Groups 0 to 4 hold 8 LEDs each, group 5
        /// holds 23 and group 6 holds 40, and each group goes out as one feature report followed by
        /// the Data2 report. Group 7 runs groups 0 to 6 in turn. Any other group value skips the
        /// switch and sends only the Data2 report.
        /// </summary>
        public bool Set_Color(byte R, byte G, byte B, byte groupNumber = 7, int deviceNumber = 0xff)
        {
                int num3;
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                // Starts at false so that a DeviceCount of 0 returns false. In the loop, each
                // iteration resets the flag before ANDing in that device's result.
                flag = false;
                for (num3 = 0; num3 < this.DeviceCount; num3++)
                {
                    flag = true;
                    flag &= this.Set_Color(R, G, B, groupNumber, num3);
                }
                return flag;
            }
            // Report type 14 is the LED-record layout that Set_GroupNumber and Style_Wave also
            // use.
            this.Data[1] = 14;
            switch (groupNumber)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                {
                    // First LED index of the group: each of groups 0 to 4 owns 8 consecutive
                    // indexes. For example, group 3 gives indexes 24 to 31.
                    int num = 8 * groupNumber;
                    this.Data[3] = 8;
                    int index = 0;
                    while (index < 8)
                    {
                        // Each record is 12 bytes wide. RGB goes at offsets 5 to 7, the group at
                        // 13, a mode byte of 1 at 14 (Set_GroupNumber writes 0 there instead), and
                        // the LED index at 16. Record 7 ends at index 100, well inside Data.
                        this.Data[5 + (12 * index)] = R;
                        this.Data[6 + (12 * index)] = G;
                        this.Data[7 + (12 * index)] = B;
                        this.Data[13 + (12 * index)] = groupNumber;
                        this.Data[14 + (12 * index)] = 1;
                        this.Data[16 + (12 * index)] = (byte)num++;
                        index++;
                    }
                    // HID_Basic results are combined with a bitwise AND, and only a final value of
                    // 1 counts as success. The 40 ms pause comes after the report is written and
                    // before the next one.
                    ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
                    Thread.Sleep(40);
                    break;
                }
                case 5:
                {
                    this.Data[3] = 0x17;
                    int num4 = 0;
                    while (num4 < 0x17)
                    {
                        this.Data[5 + (12 * num4)] = R;
                        this.Data[6 + (12 * num4)] = G;
                        this.Data[7 + (12 * num4)] = B;
                        this.Data[13 + (12 * num4)] = groupNumber;
                        this.Data[14 + (12 * num4)] = 1;
                        // Group 5 takes its LED indexes from Group6_Offset instead of a counter,
                        // which gives indexes 40 to 62.
                        this.Data[16 + (12 * num4)] = this.Group6_Offset[num4];
                        num4++;
                    }
                    ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
                    Thread.Sleep(40);
                    break;
                }
                case 6:
                {
                    // Forty records are the most any group uses. The last one puts its index at 16
                    // + 12*39 = 484, so it still fits inside the 525-byte Data.
                    this.Data[3] = 40;
                    int num2 = 0;
                    while (num2 < 40)
                    {
                        this.Data[5 + (12 * num2)] = R;
                        this.Data[6 + (12 * num2)] = G;
                        this.Data[7 + (12 * num2)] = B;
                        this.Data[13 + (12 * num2)] = groupNumber;
                        this.Data[14 + (12 * num2)] = 1;
                        // Group 6 LED indexes run from 0x3f upward, so record 0 gets 63 and record
                        // 39 gets 102.
                        this.Data[16 + (12 * num2)] = (byte)(0x3f + num2);
                        num2++;
                    }
                    ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
                    Thread.Sleep(40);
                    break;
                }
                case 7:
                    // Each call below runs the full single-group path, including its own Data2
                    // write, so group 7 sends seven feature reports and seven output reports. The
                    // Data2 lines after the switch do not run for this case, because it returns
                    // here.
                    flag &= this.Set_Color(R, G, B, 0, deviceNumber);
                    flag &= this.Set_Color(R, G, B, 1, deviceNumber);
                    flag &= this.Set_Color(R, G, B, 2, deviceNumber);
                    flag &= this.Set_Color(R, G, B, 3, deviceNumber);
                    flag &= this.Set_Color(R, G, B, 4, deviceNumber);
                    flag &= this.Set_Color(R, G, B, 5, deviceNumber);
                    flag &= this.Set_Color(R, G, B, 6, deviceNumber);
                    if (flag)
                    {
                        return true;
                    }
                    return false;
            }
            // Byte 1 = 13 and byte 3 = 2 form the report that every setter and style sends after
            // its feature report. It goes out only after the colour report for this device has
            // been sent.
            this.Data2[1] = 13;
            this.Data2[3] = 2;
            ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shorthand for Set_Color with group 7, which colours groups 0 to 6 one after another.
        /// </summary>
        public bool Set_Color_All(byte R, byte G, byte B, int deviceNumber = 0xff)
        {
            return this.Set_Color(R, G, B, 7, deviceNumber);
        }

        /// <summary>
        /// Sends the same LED records as Set_Color but with mode byte 0 and no colour bytes
        /// written, so each LED is tied to its group before a style programs that group. It returns
        /// an int result (1 on success) instead of a bool, and returns 0 for a group above 7.
        /// </summary>
        private int Set_GroupNumber(byte groupNumber, int deviceNumber)
        {
            int num2;
            int num4;
            int ret = 1;
            if (deviceNumber >= 20)
            {
                // Starts at 0 so that having no devices reports failure. Each loop pass sets it
                // back to 1 before ANDing in that device's result.
                ret = 0;
                for (num2 = 0; num2 < this.DeviceCount; num2++)
                {
                    ret = 1;
                    ret &= this.Set_GroupNumber(groupNumber, num2);
                }
                return ret;
            }
            // Data is not cleared here. The Style_* methods clear Data again after this call
            // returns, so these records do not leak into the effect report that follows.
            this.Data[1] = 14;
            if ((groupNumber < 0) || (groupNumber > 7))
            {
                return 0;
            }
            switch (groupNumber)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                {
                    int num = 8 * groupNumber;
                    this.Data[3] = 8;
                    int index = 0;
                    while (index < 8)
                    {
                        this.Data[13 + (12 * index)] = groupNumber;
                        // Mode byte 0 is where this method differs from Set_Color, which writes 1
                        // at the same offset together with RGB.
                        this.Data[14 + (12 * index)] = 0;
                        this.Data[16 + (12 * index)] = (byte)num++;
                        index++;
                    }
                    ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
                    // The pause here is 10 ms, while Set_Color waits 40 ms after the same kind of
                    // report.
                    Thread.Sleep(10);
                    break;
                }
                case 5:
                {
                    this.Data[3] = 0x17;
                    num4 = 0;
                    while (num4 < 0x17)
                    {
                        this.Data[13 + (12 * num4)] = groupNumber;
                        this.Data[14 + (12 * num4)] = 0;
                        this.Data[16 + (12 * num4)] = this.Group6_Offset[num4];
                        num4++;
                    }
                    ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
                    Thread.Sleep(10);
                    break;
                }
                case 6:
                {
                    this.Data[3] = 40;
                    int num3 = 0;
                    while (num3 < 40)
                    {
                        this.Data[13 + (12 * num3)] = groupNumber;
                        this.Data[14 + (12 * num3)] = 0;
                        this.Data[16 + (12 * num3)] = (byte)(0x3f + num3);
                        num3++;
                    }
                    ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
                    Thread.Sleep(10);
                    break;
                }
                case 7:
                {
                    // Group 7 expands into groups 0 to 6. Each result is ANDed in, so one failed
                    // group makes the whole call return something other than 1.
                    ret &= this.Set_GroupNumber(0, deviceNumber);
                    ret &= this.Set_GroupNumber(1, deviceNumber);
                    ret &= this.Set_GroupNumber(2, deviceNumber);
                    ret &= this.Set_GroupNumber(3, deviceNumber);
                    ret &= this.Set_GroupNumber(4, deviceNumber);
                    ret &= this.Set_GroupNumber(5, deviceNumber);
                    ret &= this.Set_GroupNumber(6, deviceNumber);
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends the Data2 report with byte 1 = 9, after zeroing all 65 bytes so that bytes left
        /// from an earlier call are not sent. As the name says, this is used to save the current
        /// settings to the device.
        /// </summary>
        public bool Set_SaveToDevice(int deviceNumber = 0xff)
        {
            int num = 0;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (int i = 0; i < this.DeviceCount; i++)
                {
                    flag = true;
                    flag &= this.Set_SaveToDevice(i);
                }
                return flag;
            }
            Array.Clear(this.Data2, 0, 0x41);
            this.Data2[1] = 9;
            // Success means HID_Basic.WriteDeviceOutput returned exactly 1. The local num only
            // holds that value for the comparison.
            if ((num = HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length)) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Programs a two-step fade effect for one group. speed 0 to 2 picks the cycle length from
        /// numArray, and each step lasts half of that cycle. The method validates its input,
        /// expands group 7, maps the group's LEDs with Set_GroupNumber, writes the effect report,
        /// and sends the Data2 report only when show is true.
        /// </summary>
        public bool Style_Breathe(byte R, byte G, byte B, byte speed, byte groupNumber = 7, bool show = true, int deviceNumber = 0xff)
        {
            // Cycle lengths for speeds 0, 1 and 2: 358, 204 and 110. They are written as 16-bit
            // little-endian values.
            int[] numArray = new int[] { 0x166, 0xcc, 110 };
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (int i = 0; i < this.DeviceCount; i++)
                {
                    flag = true;
                    flag &= this.Style_Breathe(R, G, B, speed, groupNumber, show, i);
                }
                return flag;
            }
            // Both buffers are cleared before validation, so even a rejected call leaves them
            // zeroed.
            Array.Clear(this.Data, 0, 0x20d);
            Array.Clear(this.Data2, 0, 0x41);
            // Any speed above 2 would index past numArray, and any group above 7 has no mapping,
            // so both return false before anything is sent.
            if ((speed < 0) || (speed > 2))
            {
                return false;
            }
            if ((groupNumber < 0) || (groupNumber > 7))
            {
                return false;
            }
            if (groupNumber == 7)
            {
                // Only the last group call passes show=true, so groups 0 to 5 are programmed
                // silently and one Data2 report follows group 6.
                flag &= this.Style_Breathe(R, G, B, speed, 0, false, deviceNumber);
                flag &= this.Style_Breathe(R, G, B, speed, 1, false, deviceNumber);
                flag &= this.Style_Breathe(R, G, B, speed, 2, false, deviceNumber);
                flag &= this.Style_Breathe(R, G, B, speed, 3, false, deviceNumber);
                flag &= this.Style_Breathe(R, G, B, speed, 4, false, deviceNumber);
                flag &= this.Style_Breathe(R, G, B, speed, 5, false, deviceNumber);
                flag &= this.Style_Breathe(R, G, B, speed, 6, true, deviceNumber);
                return flag;
            }

            ret &= this.Set_GroupNumber(groupNumber, deviceNumber);
            // Clears the LED records that Set_GroupNumber left in Data, then writes the effect
            // report, type 11, for this group.
            Array.Clear(this.Data, 0, 0x20d);
            this.Data[1] = 11;
            this.Data[3] = groupNumber;
            // The first step's colour is the input divided by cycle/16. For speed 0: 358/16 = 22,
            // so R = 255 becomes 11, and step two at index 13 becomes 255 - 11 = 244.
            this.Data[5] = (byte)(R / (numArray[(int)speed] / 0x10));
            this.Data[6] = (byte)(G / (numArray[(int)speed] / 0x10));
            this.Data[7] = (byte)(B / (numArray[(int)speed] / 0x10));
            // The step duration is half the cycle, stored low byte then high byte. For speed 0,
            // 358/2 = 179 gives 0xB3 and 0x00.
            this.Data[9] = (byte)((numArray[(int)speed] / 2) & 0xff);
            this.Data[10] = (byte)(numArray[(int)speed] / 2 >> 8);
            // Step one occupies bytes 4 to 11 and ends with a 1 at index 11. Step two occupies
            // bytes 12 to 19, with its RGB at 13 to 15 and its duration at 17 to 18.
            this.Data[11] = 1;
            this.Data[13] = (byte)(0xff - (R / (numArray[(int)speed] / 0x10)));
            this.Data[14] = (byte)(0xff - (G / (numArray[(int)speed] / 0x10)));
            this.Data[15] = (byte)(0xff - (B / (numArray[(int)speed] / 0x10)));
            this.Data[17] = (byte)((numArray[(int)speed] / 2) & 0xff);
            this.Data[18] = (byte)(numArray[(int)speed] / 2 >> 8);
            this.Data[0x8b] = 0xff;
            // Index 0x97 holds 2, which matches the two steps written here. The full cycle length
            // goes at 0x99 and 0x9a in little-endian order: 358 becomes 0x66 and 0x01.
            this.Data[0x97] = 2;
            this.Data[0x99] = (byte)(numArray[(int)speed] & 0xff);
            this.Data[0x9a] = (byte)(numArray[(int)speed] >> 8);
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            // Group 7 expansion passes show=false to every call except the last, so the Data2
            // report goes out once per device instead of once per group.
            if (show)
            {
                this.Data2[1] = 13;
                this.Data2[3] = 2;
                ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            }
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Programs a three-step flash: half of the colour for 16 units, its complement for 16
        /// units, then black for the rest of the cycle. The control flow (validate, expand group 7,
        /// map the group, clear, build, send, optionally show) matches Style_Breathe.
        /// </summary>
        public bool Style_Flashing(byte R, byte G, byte B, byte speed, byte groupNumber = 7, bool show = true, int deviceNumber = 0xff)
        {
            // Cycle lengths for speeds 0, 1 and 2: 224, 128 and 64.
            int[] numArray = new int[] { 0xe0, 0x80, 0x40 };
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (int i = 0; i < this.DeviceCount; i++)
                {
                    flag = true;
                    flag &= this.Style_Flashing(R, G, B, speed, groupNumber, show, i);
                }
                return flag;
            }
            Array.Clear(this.Data, 0, 0x20d);
            Array.Clear(this.Data2, 0, 0x41);
            if ((speed < 0) || (speed > 2))
            {
                return false;
            }
            if ((groupNumber < 0) || (groupNumber > 7))
            {
                return false;
            }
            if (groupNumber == 7)
            {
                flag &= this.Style_Flashing(R, G, B, speed, 0, false, deviceNumber);
                flag &= this.Style_Flashing(R, G, B, speed, 1, false, deviceNumber);
                flag &= this.Style_Flashing(R, G, B, speed, 2, false, deviceNumber);
                flag &= this.Style_Flashing(R, G, B, speed, 3, false, deviceNumber);
                flag &= this.Style_Flashing(R, G, B, speed, 4, false, deviceNumber);
                flag &= this.Style_Flashing(R, G, B, speed, 5, false, deviceNumber);
                flag &= this.Style_Flashing(R, G, B, speed, 6, true, deviceNumber);
                return flag;
            }

            ret &= this.Set_GroupNumber(groupNumber, deviceNumber);
            Array.Clear(this.Data, 0, 0x20d);
            this.Data[1] = 11;
            this.Data[3] = groupNumber;
            this.Data[4] = 0;
            // The flash colours are the input halved, and the second step is 255 minus that half.
            // For example, R = 200 gives 100, then 155.
            this.Data[5] = (byte)(R / 2);
            this.Data[6] = (byte)(G / 2);
            this.Data[7] = (byte)(B / 2);
            this.Data[8] = 0;
            this.Data[9] = 0x10;
            this.Data[10] = 0;
            this.Data[11] = 1;
            this.Data[12] = 0;
            this.Data[13] = (byte)(0xff - (R / 2));
            this.Data[14] = (byte)(0xff - (G / 2));
            this.Data[15] = (byte)(0xff - (B / 2));
            this.Data[0x10] = 0;
            this.Data[0x11] = 0x10;
            this.Data[0x12] = 0;
            // Step three starts here. Its colour bytes stay 0, so it is the dark part of the
            // flash.
            this.Data[0x13] = 2;
            this.Data[20] = 0;
            this.Data[0x15] = 0;
            this.Data[0x16] = 0;
            this.Data[0x17] = 0;
            this.Data[0x18] = 0;
            // Step three lasts the cycle minus the two 16-unit steps, so the steps add up to the
            // whole cycle. For speed 0: 224 - 32 = 192, and 16 + 16 + 192 = 224. For speed 2 the
            // result is 64 - 32 = 32.
            this.Data[0x19] = (byte)((numArray[(int)speed] - 0x20) & 0xff);
            this.Data[0x1a] = (byte)(numArray[(int)speed] - 0x20 >> 8);
            this.Data[0x8b] = 0xff;
            // 3 matches the three steps written. The cycle length follows in little-endian order
            // at 0x99 and 0x9a.
            this.Data[0x97] = 3;
            this.Data[0x99] = (byte)(numArray[(int)speed] & 0xff);
            this.Data[0x9a] = (byte)(numArray[(int)speed] >> 8);
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            if (show)
            {
                this.Data2[1] = 13;
                this.Data2[3] = 2;
                ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            }
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Programs a five-step double flash: colour, complement, colour, complement, each for 16
        /// units, then black for the rest of the cycle. The call flow matches Style_Flashing.
        /// </summary>
        public bool Style_DoubleFlashing(byte R, byte G, byte B, byte speed, byte groupNumber = 7, bool show = true, int deviceNumber = 0xff)
        {
            // Cycle lengths for speeds 0, 1 and 2: 240, 160 and 96.
            int[] numArray = new int[] { 240, 160, 0x60 };
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (int i = 0; i < this.DeviceCount; i++)
                {
                    flag = true;
                    flag &= this.Style_DoubleFlashing(R, G, B, speed, groupNumber, show, i);
                }
                return flag;
            }
            Array.Clear(this.Data, 0, 0x20d);
            Array.Clear(this.Data2, 0, 0x41);
            if ((speed < 0) || (speed > 2))
            {
                return false;
            }
            if ((groupNumber < 0) || (groupNumber > 7))
            {
                return false;
            }
            if (groupNumber == 7)
            {
                flag &= this.Style_DoubleFlashing(R, G, B, speed, 0, false, deviceNumber);
                flag &= this.Style_DoubleFlashing(R, G, B, speed, 1, false, deviceNumber);
                flag &= this.Style_DoubleFlashing(R, G, B, speed, 2, false, deviceNumber);
                flag &= this.Style_DoubleFlashing(R, G, B, speed, 3, false, deviceNumber);
                flag &= this.Style_DoubleFlashing(R, G, B, speed, 4, false, deviceNumber);
                flag &= this.Style_DoubleFlashing(R, G, B, speed, 5, false, deviceNumber);
                flag &= this.Style_DoubleFlashing(R, G, B, speed, 6, true, deviceNumber);
                return flag;
            }

            ret &= this.Set_GroupNumber(groupNumber, deviceNumber);
            Array.Clear(this.Data, 0, 0x20d);
            this.Data[1] = 11;
            this.Data[3] = groupNumber;
            this.Data[4] = 0;
            this.Data[5] = (byte)(R / 2);
            this.Data[6] = (byte)(G / 2);
            this.Data[7] = (byte)(B / 2);
            this.Data[8] = 0;
            this.Data[9] = 0x10;
            this.Data[10] = 0;
            this.Data[11] = 1;
            this.Data[12] = 0;
            this.Data[13] = (byte)(0xff - (R / 2));
            this.Data[14] = (byte)(0xff - (G / 2));
            this.Data[15] = (byte)(0xff - (B / 2));
            this.Data[0x10] = 0;
            this.Data[0x11] = 0x10;
            this.Data[0x12] = 0;
            this.Data[0x13] = 2;
            this.Data[20] = 0;
            // Steps three and four repeat steps one and two, which produces the second flash.
            // Their step markers are 3 and 4.
            this.Data[0x15] = (byte)(R / 2);
            this.Data[0x16] = (byte)(G / 2);
            this.Data[0x17] = (byte)(B / 2);
            this.Data[0x18] = 0;
            this.Data[0x19] = 0x10;
            this.Data[0x1a] = 0;
            this.Data[0x1b] = 3;
            this.Data[0x1c] = 0;
            this.Data[0x1d] = (byte)(0xff - (R / 2));
            this.Data[30] = (byte)(0xff - (G / 2));
            this.Data[0x1f] = (byte)(0xff - (B / 2));
            this.Data[0x20] = 0;
            this.Data[0x21] = 0x10;
            this.Data[0x22] = 0;
            this.Data[0x23] = 4;
            this.Data[0x24] = 0;
            this.Data[0x25] = 0;
            this.Data[0x26] = 0;
            this.Data[0x27] = 0;
            this.Data[40] = 0;
            // The final dark step fills what is left after four 16-unit steps. For speed 0: 240 -
            // 64 = 176, and 4*16 + 176 = 240. For speed 2: 96 - 64 = 32.
            this.Data[0x29] = (byte)((numArray[(int)speed] - 0x40) & 0xff);
            this.Data[0x2a] = (byte)(numArray[(int)speed] - 0x40 >> 8);
            this.Data[0x8b] = 0xff;
            // 5 matches the five steps written, including the dark one.
            this.Data[0x97] = 5;
            this.Data[0x99] = (byte)(numArray[(int)speed] & 0xff);
            this.Data[0x9a] = (byte)(numArray[(int)speed] >> 8);
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            if (show)
            {
                this.Data2[1] = 13;
                this.Data2[3] = 2;
                ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            }
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Programs the same three-step sequence as Style_Flashing, with the extra bytes at 0x91,
        /// 0x95 and 0x9b set. direction 0 writes 0 to 0x9b, and any other value writes 1. It uses
        /// the same speed table and the same group-7 and multi-device expansion.
        /// </summary>
        public bool Style_Meteor(byte R, byte G, byte B, byte speed, byte direction = 1, byte groupNumber = 7, bool show = true, int deviceNumber = 0xff)
        {
                // Loop counter for the each-device branch below.
                int num2;
            int[] numArray = new int[] { 0xe0, 0x80, 0x40 };
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (num2 = 0; num2 < this.DeviceCount; num2++)
                {
                    flag = true;
                    flag &= this.Style_Meteor(R, G, B, speed, direction, groupNumber, show, num2);
                }
                return flag;
            }
            Array.Clear(this.Data, 0, 0x20d);
            Array.Clear(this.Data2, 0, 0x41);
            if ((speed < 0) || (speed > 2))
            {
                return false;
            }
            if ((groupNumber < 0) || (groupNumber > 7))
            {
                return false;
            }
            if (groupNumber == 7)
            {
                flag &= this.Style_Meteor(R, G, B, speed, direction, 0, false, deviceNumber);
                flag &= this.Style_Meteor(R, G, B, speed, direction, 1, false, deviceNumber);
                flag &= this.Style_Meteor(R, G, B, speed, direction, 2, false, deviceNumber);
                flag &= this.Style_Meteor(R, G, B, speed, direction, 3, false, deviceNumber);
                flag &= this.Style_Meteor(R, G, B, speed, direction, 4, false, deviceNumber);
                flag &= this.Style_Meteor(R, G, B, speed, direction, 5, false, deviceNumber);
                flag &= this.Style_Meteor(R, G, B, speed, direction, 6, true, deviceNumber);
                return flag;
            }
            ret &= this.Set_GroupNumber(groupNumber, deviceNumber);
            Array.Clear(this.Data, 0, 0x20d);
            this.Data[1] = 11;
            this.Data[3] = groupNumber;
            this.Data[4] = 0;
            this.Data[5] = (byte)(R / 2);
            this.Data[6] = (byte)(G / 2);
            this.Data[7] = (byte)(B / 2);
            this.Data[8] = 0;
            this.Data[9] = 0x10;
            this.Data[10] = 0;
            this.Data[11] = 1;
            this.Data[12] = 0;
            this.Data[13] = (byte)(0xff - (R / 2));
            this.Data[14] = (byte)(0xff - (G / 2));
            this.Data[15] = (byte)(0xff - (B / 2));
            this.Data[0x10] = 0;
            this.Data[0x11] = 0x10;
            this.Data[0x12] = 0;
            this.Data[0x13] = 2;
            this.Data[20] = 0;
            this.Data[0x15] = 0;
            this.Data[0x16] = 0;
            this.Data[0x17] = 0;
            this.Data[0x18] = 0;
            this.Data[0x19] = (byte)((numArray[(int)speed] - 0x20) & 0xff);
            this.Data[0x1a] = (byte)(numArray[(int)speed] - 0x20 >> 8);
            this.Data[0x8b] = 0xff;
            // These settings are set only by the Meteor and RainbowWave paths (Style_Wave also
            // writes them, with fixed values). Here 0x95 always gets 0x80, whatever the speed.
            this.Data[0x91] = 1;
            this.Data[0x95] = 0x80;
            this.Data[0x97] = 3;
            this.Data[0x99] = (byte)(numArray[(int)speed] & 0xff);
            this.Data[0x9a] = (byte)(numArray[(int)speed] >> 8);
            // The switch collapses direction to 0 or 1. For example, direction = 5 is stored as 1,
            // the same as the default.
            byte num = direction;
            switch (num)
            {
                case 0:
                    this.Data[0x9b] = 0;
                    break;

                case 1:
                    this.Data[0x9b] = 1;
                    break;

                default:
                    this.Data[0x9b] = 1;
                    break;
            }
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            if (show)
            {
                this.Data2[1] = 13;
                this.Data2[3] = 2;
                ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            }
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Programs a six-step colour cycle in which each step moves one RGB channel by a
        /// speed-dependent amount, and every step lasts one sixth of the cycle. Unlike the other
        /// styles, it calls Set_GroupNumber before checking for group 7. With group 7 it therefore
        /// maps all groups once, and then each recursive call maps its own group again. R, G and B
        /// are accepted but not read on this path.
        /// </summary>
        public bool Style_Rainbow(byte R, byte G, byte B, byte speed, byte groupNumber = 7, bool show = true, int deviceNumber = 0xff)
        {
            // Cycle lengths for speeds 0, 1 and 2: 1792, 896 and 448.
            int[] numArray = new int[] { 0x700, 0x380, 0x1c0 };
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (int i = 0; i < this.DeviceCount; i++)
                {
                    flag = true;
                    flag &= this.Style_Rainbow(R, G, B, speed, groupNumber, show, i);
                }
                return flag;
            }
            Array.Clear(this.Data, 0, 0x20d);
            Array.Clear(this.Data2, 0, 0x41);
            if ((speed < 0) || (speed > 2))
            {
                return false;
            }
            if ((groupNumber < 0) || (groupNumber > 7))
            {
                return false;
            }
            // Failures from this mapping step are recorded in ret, but the group-7 branch returns
            // flag and never reads ret.
            ret &= this.Set_GroupNumber(groupNumber, deviceNumber);
            if (groupNumber == 7)
            {
                flag &= this.Style_Rainbow(R, G, B, speed, 0, false, deviceNumber);
                flag &= this.Style_Rainbow(R, G, B, speed, 1, false, deviceNumber);
                flag &= this.Style_Rainbow(R, G, B, speed, 2, false, deviceNumber);
                flag &= this.Style_Rainbow(R, G, B, speed, 3, false, deviceNumber);
                flag &= this.Style_Rainbow(R, G, B, speed, 4, false, deviceNumber);
                flag &= this.Style_Rainbow(R, G, B, speed, 5, false, deviceNumber);
                flag &= this.Style_Rainbow(R, G, B, speed, 6, true, deviceNumber);
                return flag;
            }
            // Clears the records that Set_GroupNumber wrote before the rainbow steps are built.
            Array.Clear(this.Data, 0, 0x20d);
            this.Data[1] = 11;
            this.Data[3] = groupNumber;
            this.Data[4] = 0;
            this.Data[5] = 0;
            // The channel value is 255 / ((cycle/16)/5). For speed 0: 1792/16 = 112, 112/5 = 22,
            // and 255/22 = 11. For speed 2: 448/16 = 28, 28/5 = 5, and 255/5 = 51.
            this.Data[6] = (byte)(0xff / ((numArray[(int)speed] / 0x10) / 5));
            this.Data[7] = 0;
            this.Data[8] = 0;
            // Each step lasts the cycle divided by 6, split into low and high bytes. For speed 0:
            // 1792/6 = 298, stored as 0x2A and 0x01, and six steps total 1788 because integer
            // division drops the remainder.
            this.Data[9] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[10] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[11] = 1;
            this.Data[12] = 0;
            // The six steps alternate which channel takes the value or its complement: G, then R
            // complement, B, G complement, R, and finally B complement at index 0x2f.
            this.Data[13] = (byte)(0xff - (0xff / ((numArray[(int)speed] / 0x10) / 5)));
            this.Data[14] = 0;
            this.Data[15] = 0;
            this.Data[0x10] = 0;
            this.Data[0x11] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x12] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x13] = 2;
            this.Data[20] = 0;
            this.Data[0x15] = 0;
            this.Data[0x16] = 0;
            this.Data[0x17] = (byte)(0xff / ((numArray[(int)speed] / 0x10) / 5));
            this.Data[0x18] = 0;
            this.Data[0x19] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x1a] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x1b] = 3;
            this.Data[0x1c] = 0;
            this.Data[0x1d] = 0;
            this.Data[0x1e] = (byte)(0xff - (0xff / ((numArray[(int)speed] / 0x10) / 5)));
            this.Data[0x1f] = 0;
            this.Data[0x20] = 0;
            this.Data[0x21] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x22] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x23] = 4;
            this.Data[0x24] = 0;
            this.Data[0x25] = (byte)(0xff / ((numArray[(int)speed] / 0x10) / 5));
            this.Data[0x26] = 0;
            this.Data[0x27] = 0;
            this.Data[40] = 0;
            this.Data[0x29] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x2a] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x2b] = 5;
            this.Data[0x2c] = 0;
            this.Data[0x2d] = 0;
            this.Data[0x2e] = 0;
            this.Data[0x2f] = (byte)(0xff - (0xff / ((numArray[(int)speed] / 0x10) / 5)));
            this.Data[0x30] = 0;
            this.Data[0x31] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[50] = (byte)((numArray[(int)speed] / 6) >> 8);
            // Bytes 0x85 and 0x86 are set only in the rainbow paths. Style_Wave writes 240 at 0x85
            // where both rainbow methods write 15.
            this.Data[0x85] = 15;
            this.Data[0x86] = 15;
            this.Data[0x8b] = 0xff;
            this.Data[0x91] = 0;
            this.Data[0x95] = 0;
            // 6 matches the six steps. 0x91, 0x95 and 0x9b are written as 0 explicitly; these are
            // the bytes that Style_RainbowWave sets differently.
            this.Data[0x97] = 6;
            this.Data[0x99] = (byte)(numArray[(int)speed] & 0xff);
            this.Data[0x9a] = (byte)(numArray[(int)speed] >> 8);
            this.Data[0x9b] = 0;
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            if (show)
            {
                this.Data2[1] = 13;
                this.Data2[3] = 2;
                ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            }
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same six-step channel pattern as Style_Rainbow, with shorter cycles. It sets
        /// 0x91 to 1, stores the low byte of the cycle at 0x95, and takes a direction like
        /// Style_Meteor. Unlike Style_Rainbow, it maps the group only after the group-7 check, so
        /// each group is mapped once.
        /// </summary>
        public bool Style_RainbowWave(byte R, byte G, byte B, byte speed, byte direction = 1, byte groupNumber = 7, bool show = true, int deviceNumber = 0xff)
        {
                // Loop counter for the each-device branch below.
                int num2;
            // Cycle lengths for speeds 0, 1 and 2: 576, 384 and 192.
            int[] numArray = new int[] { 0x240, 0x180, 0xc0 };
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (num2 = 0; num2 < this.DeviceCount; num2++)
                {
                    flag = true;
                    flag &= this.Style_RainbowWave(R, G, B, speed, direction, groupNumber, show, num2);
                }
                return flag;
            }
            Array.Clear(this.Data, 0, 0x20d);
            Array.Clear(this.Data2, 0, 0x41);
            if ((speed < 0) || (speed > 2))
            {
                return false;
            }
            if ((groupNumber < 0) || (groupNumber > 7))
            {
                return false;
            }
            if (groupNumber == 7)
            {
                flag &= this.Style_RainbowWave(R, G, B, speed, direction, 0, false, deviceNumber);
                flag &= this.Style_RainbowWave(R, G, B, speed, direction, 1, false, deviceNumber);
                flag &= this.Style_RainbowWave(R, G, B, speed, direction, 2, false, deviceNumber);
                flag &= this.Style_RainbowWave(R, G, B, speed, direction, 3, false, deviceNumber);
                flag &= this.Style_RainbowWave(R, G, B, speed, direction, 4, false, deviceNumber);
                flag &= this.Style_RainbowWave(R, G, B, speed, direction, 5, false, deviceNumber);
                flag &= this.Style_RainbowWave(R, G, B, speed, direction, 6, true, deviceNumber);
                return flag;
            }
            ret &= this.Set_GroupNumber(groupNumber, deviceNumber);
            Array.Clear(this.Data, 0, 0x20d);
            this.Data[1] = 11;
            this.Data[3] = groupNumber;
            this.Data[4] = 0;
            this.Data[5] = 0;
            // For speed 0: 576/16 = 36, 36/5 = 7, and 255/7 = 36, so the complement steps get 255
            // - 36 = 219. Each step lasts 576/6 = 96.
            this.Data[6] = (byte)(0xff / ((numArray[(int)speed] / 0x10) / 5));
            this.Data[7] = 0;
            this.Data[8] = 0;
            this.Data[9] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[10] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[11] = 1;
            this.Data[12] = 0;
            this.Data[13] = (byte)(0xff - (0xff / ((numArray[(int)speed] / 0x10) / 5)));
            this.Data[14] = 0;
            this.Data[15] = 0;
            this.Data[0x10] = 0;
            this.Data[0x11] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x12] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x13] = 2;
            this.Data[20] = 0;
            this.Data[0x15] = 0;
            this.Data[0x16] = 0;
            this.Data[0x17] = (byte)(0xff / ((numArray[(int)speed] / 0x10) / 5));
            this.Data[0x18] = 0;
            this.Data[0x19] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x1a] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x1b] = 3;
            this.Data[0x1c] = 0;
            this.Data[0x1d] = 0;
            this.Data[0x1e] = (byte)(0xff - (0xff / ((numArray[(int)speed] / 0x10) / 5)));
            this.Data[0x1f] = 0;
            this.Data[0x20] = 0;
            this.Data[0x21] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x22] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x23] = 4;
            this.Data[0x24] = 0;
            this.Data[0x25] = (byte)(0xff / ((numArray[(int)speed] / 0x10) / 5));
            this.Data[0x26] = 0;
            this.Data[0x27] = 0;
            this.Data[40] = 0;
            this.Data[0x29] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[0x2a] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x2b] = 5;
            this.Data[0x2c] = 0;
            this.Data[0x2d] = 0;
            this.Data[0x2e] = 0;
            this.Data[0x2f] = (byte)(0xff - (0xff / ((numArray[(int)speed] / 0x10) / 5)));
            this.Data[0x30] = 0;
            this.Data[0x31] = (byte)((numArray[(int)speed] / 6) & 0xff);
            this.Data[50] = (byte)((numArray[(int)speed] / 6) >> 8);
            this.Data[0x85] = 15;
            this.Data[0x86] = 15;
            this.Data[0x8b] = 0xff;
            this.Data[0x91] = 1;
            // Only the low byte of the cycle fits here. For speed 0, 576 is truncated to 64, while
            // speeds 1 and 2 give 128 and 192.
            this.Data[0x95] = (byte)numArray[(int)speed];
            this.Data[0x97] = 6;
            this.Data[0x99] = (byte)(numArray[(int)speed] & 0xff);
            this.Data[0x9a] = (byte)(numArray[(int)speed] >> 8);
            // As in Style_Meteor, direction 0 stores 0, and every other value stores 1.
            byte num = direction;
            switch (num)
            {
                case 0:
                    this.Data[0x9b] = 0;
                    break;

                case 1:
                    this.Data[0x9b] = 1;
                    break;

                default:
                    this.Data[0x9b] = 1;
                    break;
            }
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            if (show)
            {
                this.Data2[1] = 13;
                this.Data2[3] = 2;
                ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            }
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a fixed wave effect and then resets the LED-to-group records for all 103 LED
        /// indexes. It takes no colour, speed or group. The effect report is sent and shown first,
        /// then five 8-record reports, one 23-record report and one 40-record report are sent, and
        /// a final Data2 report follows.
        /// </summary>
        public bool Style_Wave(int deviceNumber = 0xff)
        {
            int ret = 1;
            bool flag = true;
            if (deviceNumber >= 20)
            {
                flag = false;
                for (int i = 0; i < this.DeviceCount; i++)
                {
                    flag = true;
                    flag &= this.Style_Wave(i);
                }
                return flag;
            }
            Array.Clear(this.Data, 0, 0x20d);
            Array.Clear(this.Data2, 0, 0x41);
            this.Data[1] = 11;
            // These fixed values match Style_RainbowWave's six-step layout: channel value 0x7b,
            // complement 0x85 (0x7b + 0x85 = 255), and a step duration of 0x21. Data[3] stays 0
            // from the clear.
            this.Data[6] = 0x7b;
            this.Data[9] = 0x21;
            this.Data[11] = 1;
            this.Data[13] = 0x85;
            this.Data[0x11] = 0x21;
            this.Data[0x13] = 2;
            this.Data[0x17] = 0x7b;
            this.Data[0x19] = 0x21;
            this.Data[0x1b] = 3;
            this.Data[30] = 0x85;
            this.Data[0x21] = 0x21;
            this.Data[0x23] = 4;
            this.Data[0x25] = 0x7b;
            this.Data[0x29] = 0x21;
            this.Data[0x2b] = 5;
            this.Data[0x2f] = 0x85;
            this.Data[0x31] = 0x21;
            this.Data[0x85] = 240;
            this.Data[0x86] = 15;
            this.Data[0x8b] = 0xff;
            this.Data[0x91] = 1;
            this.Data[0x95] = 0x6c;
            this.Data[0x97] = 6;
            this.Data[0x99] = 0xc6;
            this.Data[0x9b] = 1;
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            this.Data2[1] = 13;
            this.Data2[3] = 2;
            // This first Data2 write shows the effect before any LED records are sent.
            ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            byte num2 = 0;
            // Only the first 65 bytes are cleared. That is enough to drop the report type and step
            // bytes, but the settings at 0x85 and above are still set when the record reports
            // below are sent.
            Array.Clear(this.Data, 0, 0x41);
            this.Data[1] = 14;
            this.Data[3] = 8;
            // Five passes of 8 records cover LED indexes 0 to 39, because num2 keeps counting
            // across passes. Every record gets group 0 and mode 0, unlike Set_GroupNumber, which
            // writes the real group number.
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 8; k++)
                {
                    this.Data[13 + (12 * k)] = 0;
                    this.Data[14 + (12 * k)] = 0;
                    this.Data[0x10 + (12 * k)] = num2++;
                }
                ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
                Thread.Sleep(10);
            }
            // The 23-record report reuses Group6_Offset (indexes 40 to 62), and the 40-record
            // report that follows covers 63 to 102. Together with the loop above, every LED index
            // from 0 to 102 is covered.
            this.Data[3] = 0x17;
            for (int m = 0; m < 0x17; m++)
            {
                this.Data[13 + (12 * m)] = 0;
                this.Data[14 + (12 * m)] = 0;
                this.Data[0x10 + (12 * m)] = this.Group6_Offset[m];
            }
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            this.Data[3] = 40;
            for (int n = 0; n < 40; n++)
            {
                this.Data[13 + (12 * n)] = 0;
                this.Data[14 + (12 * n)] = 0;
                this.Data[0x10 + (12 * n)] = (byte)(0x3f + n);
            }
            ret &= HID_Basic.SetFeature(this.Devices_Array[deviceNumber], this.Data, (ulong) this.Data.Length);
            Thread.Sleep(10);
            this.Data2[1] = 13;
            this.Data2[3] = 2;
            // A second Data2 report follows once all of the record reports have been sent.
            ret &= HID_Basic.WriteDeviceOutput(this.Devices_Array[deviceNumber], this.Data2, (ulong) this.Data2.Length);
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Must run before any other instance method. It sets DeviceCount, opens each device and
        /// stores its handle. It returns false if any open returns IntPtr.Zero, and the handles
        /// that did open stay stored either way.
        /// </summary>
        public bool Init()
        {
            bool flag = true;
            this.DeviceCount = HID_Basic.IsDeviceConnect_Number(VID_MSI_MLC, PID_MSI_MLC, 0, 0);
            for (int i = 0; i < this.DeviceCount; i++)
            {
                // openMyDevice takes a 1-based device number, so slot i holds the device numbered
                // i + 1.
                this.Devices_Array[i] = HID_Basic.openMyDevice(VID_MSI_MLC, PID_MSI_MLC, 0, 0, (ushort) (i + 1));
                flag &= this.Devices_Array[i] != IntPtr.Zero;
            }
            // On success both buffers start zeroed. Set_Color relies on bytes it does not write
            // itself, because it never clears Data.
            if (flag)
            {
                Array.Clear(this.Data, 0, 0x20d);
                Array.Clear(this.Data2, 0, 0x41);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Names the seven effects in the order Static through Rainbow, with ordinal values 0 to 6.
        /// </summary>
        private enum style
        {
            Static,
            Breathe,
            Flashing,
            DoubleFlashing,
            Meteor,
            RainbowWave,
            Rainbow
        }
    }
}
