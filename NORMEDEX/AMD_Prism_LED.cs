/*
 * Drives a USB HID lighting device, found by the VID_FAN/PID_FAN pair, through the
 * MsiHid.HID_Basic helpers. It sends fixed 65-byte packets that set all LEDs to a static colour, a
 * colour cycle, breathing, random breathing or off. Init must run first: it stores the handle in
 * device and sets the static flag AMDDevice, which every effect method except AMD_Prism_AllLED_OFF
 * checks before sending. Each packet goes out through Set_SendData and is followed by
 * Get_ReceiveData, which reads the reply into the same buffer. The static InitOffFilter flag makes
 * the first effect after Init run the off sequence once, and both static flags are shared by all
 * instances.
 */
using System;

namespace NORMEDEX
{
	class AMD_Prism_LED
	{
		public const int VID_FAN = 0x2516;
		public const int PID_FAN = 0x51;
		/// <summary>
		/// Used both as the size of every packet buffer and as the minimum length that Set_SendData
		/// and Get_ReceiveData accept.
		/// </summary>
		public const int MaxDataLength = 65; // reportID(1byte) + 64 bytes

		/// <summary>
		/// Static and shared across instances: Init resets it to false, and the first effect method
		/// that runs afterwards sets it to true, so the off sequence runs once per Init.
		/// </summary>
		private static bool InitOffFilter = false;
		/// <summary>
		/// Static gate for the four effect methods; Init and IsDeviceConnect write it, and
		/// AMD_Prism_AllLED_OFF ignores it.
		/// </summary>
		private static bool AMDDevice = false;

		/// <summary>
		/// Zero before Init, after a failed open, and after a CloseDevice that returns true.
		/// </summary>
		private IntPtr device = IntPtr.Zero;

		private struct cColor
		{
			private byte r;
			private byte g;
			private byte b;
		}

		public AMD_Prism_LED()
		{
			
		}

		public bool Init()
		{
			// A non-zero handle counts as success; on failure device stays zero and AMDDevice is
			// cleared, so the effect methods return false without sending.
			device = MsiHid.HID_Basic.openMyDevice_Read(VID_FAN, PID_FAN, 1, 0, 1);

			if (device != IntPtr.Zero)
			{
				AMDDevice = true;
				// Clearing the filter here means the next effect after a reopen sends the off
				// sequence again.
				InitOffFilter = false;
				return true;
			}
			else
			{
				AMDDevice = false;
				return false;
			}
		}

		public bool CloseDevice()
		{
			int ret;
			// Only a return of 1 counts as closed; on any other value device keeps its handle, so
			// the close can be called again.
			ret = MsiHid.HID_Basic.CloseDevice(device);
			if (ret == 1)
			{
				device = IntPtr.Zero;
				return true;
			}
			else return false;
		}


		/// <summary>
		/// Static and does not open anything: it only probes by VID/PID and sets AMDDevice. A true
		/// result therefore enables the effect methods even when no handle has been opened through
		/// Init.
		/// </summary>
		public static bool IsDeviceConnect()
		{
			int ret;

			ret = MsiHid.HID_Basic.IsDeviceConnect(VID_FAN, PID_FAN, 1, 0);
			if (ret == 1)
			{
				AMDDevice = true;
				return true;
			}
			else
			{
				AMDDevice = false;
				return false;
			}
		}

		public bool Set_SendData(byte[] data)
		{
			int ret;

			// Shorter buffers are rejected, while longer ones pass and are written at full length.
			// Byte 0 must be the zero report ID, and a null array throws on data.Length.
			if (data.Length < MaxDataLength)
				return false;
			if (data[0] != 0x00)
				return false;

			// The whole array length is passed as the size, and the helper's return of 1 is mapped
			// to true.
			ret = MsiHid.HID_Basic.WriteDeviceOutput(device, data, (UInt64)data.Length);
			if (ret == 1)
				return true;
			else return false;
		}

		public bool Get_ReceiveData(byte[] data)
		{
			int ret;

			if (data.Length < MaxDataLength)
				return false;
			// The same checks apply before a read. When a caller reuses the buffer without
			// clearing it, byte 0 is whatever the previous reply left there.
			if (data[0] != 0x00)
				return false;

			ret = MsiHid.HID_Basic.ReadDeviceInput(device, data, (UInt64)data.Length);
			if (ret == 1)
				return true;
			else return false;
		}

		/// <summary>
		/// Sends three template packets that differ only in byte 5 (0x06, 0x05, 0x00). Each carries
		/// bright at byte 10 and r, g, b at bytes 11 to 13. Two commands built on a cleared buffer
		/// follow, and the first failed exchange returns false.
		/// </summary>
		public bool AMD_Prism_AllLED_Static(byte r, byte g, byte b, byte bright)
		{
			byte[] control_packet = new byte[MaxDataLength]; //First byte is Report ID which is always 0x00. Followed by 64 byte data frame
			bool isSucceeds = true;

			//Only continue if AMD Prism LEDs detected
			if (AMDDevice)
			{
			    if(!InitOffFilter) //Cannot send command too frequently. we need to turn off everything then turn back on
			    {
				// The return value is ignored, and the flag is set either way, so a failed off
				// sequence is not retried until Init runs again.
				AMD_Prism_AllLED_OFF(0x00, 0x00, 0x00, 0x00);
				InitOffFilter = true;
			    }			
			}
			else
			{
				return false;
			}

			#region we use AMD original data format for 1170 version of BIOS
			//**************************** Start of AMD special packet (1170 BIOS 1170UFC0 data format) **************************

			for (int i = 0; i < control_packet.Length; i++)
			{
				// The 0xff prefill leaves bytes 17 to 64 at 0xff, because the template only covers
				// bytes 0 to 16.
				control_packet[i] = 0xff;
			}


			byte[] c0 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x06, 0xff, 0x00, 0x01, 0xff, 0x4c, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			// Overwrites bytes 0 to 16, then bytes 10 to 13 are replaced by the parameters, so the
			// template's values there are only placeholders. PID_FAN supplies byte 1 (0x51).
			Array.Copy(c0, control_packet, 17);
			control_packet[10] = bright;//Brightness
			control_packet[11] = r;
			control_packet[12] = g;
			control_packet[13] = b;

			// The &= operator does not short-circuit, so the read still runs after a failed write;
			// the check below covers both.
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false; 

			// From this packet on, bytes 17 to 64 hold whatever the previous read returned, not
			// the 0xff prefill, because only bytes 0 to 16 are recopied.
			byte[] c1 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x05, 0xff, 0x00, 0x01, 0xff, 0x4c, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			Array.Copy(c1, control_packet, 17);
			control_packet[10] = bright;//Brightness
			control_packet[11] = r;
			control_packet[12] = g;
			control_packet[13] = b;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c2 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x00, 0xff, 0x00, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			Array.Copy(c2, control_packet, 17);
			control_packet[10] = bright;//Brightness
			control_packet[11] = r;
			control_packet[12] = g;
			control_packet[13] = b;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			
			// Clearing drops both the reply and the 0xff fill, so only the bytes set next are
			// non-zero.
			Array.Clear(control_packet, 0, MaxDataLength);

			control_packet[1] = 0x51;
			control_packet[2] = 0xa0;
			control_packet[3] = 0x01;
			control_packet[6] = 0x03;// enable
			control_packet[9] = 0x05; // number of LEDs
			control_packet[10] = 0x06;
			
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			// Only bytes 2, 5, 6, 9 and 10 are rewritten; every other byte, byte 1 included, comes
			// from the reply read into the buffer at the step above.
			control_packet[2] = 0x28;
			control_packet[5] = 0xe0;
			control_packet[6] = 0x00;// disable
			control_packet[9] = 0x00;
			control_packet[10] = 0x00;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;
			
			#endregion -------------
			return true;
		}

		/// <summary>
		/// Same three-template pattern as the static method, with byte 5 set to 0x06, 0x05 and then
		/// 0x02. Here speed replaces byte 6 and bright replaces byte 10, and no colour is sent. It
		/// then sends a 26-byte command and a final command on cleared buffers.
		/// </summary>
		public bool AMD_Prism_AllLED_ColorCycle(byte bright, byte speed)
		{
			byte[] control_packet = new byte[MaxDataLength]; //First byte is Report ID which is always 0x00. Followed by 64 byte data frame
			bool isSucceeds = true;

			//Only continue if AMD Prism LEDs detected
			if (AMDDevice)
			{
			    if(!InitOffFilter) //Cannot send command too frequently. we need to turn off everything then turn back on
			    {
				AMD_Prism_AllLED_OFF(0x00, 0x00, 0x00, 0x00);
				InitOffFilter = true;
			    }			
			}
			else
			{
				return false;
			}

			#region we use AMD original data format for 1170 version of BIOS
			//**************************** Start of AMD special packet (1170 BIOS 1170UFC0 data format) **************************

			for (int i = 0; i < control_packet.Length; i++)
			{
				control_packet[i] = 0xff;
			}
			
			byte[] c0 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x06, 0x68, 0x00, 0x02, 0xff, 0x7f, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
			Array.Copy(c0, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c1 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x05, 0x68, 0x00, 0x02, 0xff, 0x7f, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
			Array.Copy(c1, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c2 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x02, 0x68, 0x00, 0xff, 0xff, 0x7f, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
			Array.Copy(c2, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;


			Array.Clear(control_packet, 0, MaxDataLength);

			byte[] c3 = new byte[] { 0x00, PID_FAN, 0xa0, 0x01, 0x00, 0x00, 0x03, 0x00, 0x00, 0x05, 0x06, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02 };
			// Copies 17 + 9 = 26 bytes: the header in bytes 0 to 10 and fifteen 0x02 values in
			// bytes 11 to 25, with the rest left zero by the clear.
			Array.Copy(c3, control_packet, 17 + 9);
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);

			// Cleared again so the reply just read does not leak into this packet; only bytes 1, 2
			// and 5 are set.
			Array.Clear(control_packet, 0, MaxDataLength);
			control_packet[1] = 0x51;
			control_packet[2] = 0x28;
			control_packet[5] = 0xe0;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);

			#endregion -------------
			// Returns true once the first three exchanges succeed. The results of the last two are
			// folded into isSucceeds but not tested.
			return true;
		}

		/// <summary>
		/// Starts with the same three-step sequence that opens AMD_Prism_AllLED_OFF. Then come
		/// three templates with byte 5 set to 0x06, 0x05 and 0x01, each carrying speed, bright and
		/// r, g, b. A 26-byte command whose bytes 11 to 25 are 0x01 and a closing 0x28 command
		/// follow, and any failed exchange returns false.
		/// </summary>
		public bool AMD_Prism_AllLED_Breathing(byte r, byte g, byte b, byte bright, byte speed)
		{
			byte[] control_packet = new byte[MaxDataLength]; //First byte is Report ID which is always 0x00. Followed by 64 byte data frame
			bool isSucceeds = true;

			//Only continue if AMD Prism LEDs detected
			if (AMDDevice)
			{
			    if(!InitOffFilter) //Cannot send command too frequently. we need to turn off everything then turn back on
			    {
				AMD_Prism_AllLED_OFF(0x00, 0x00, 0x00, 0x00);
				InitOffFilter = true;
			    }			
			}
			else
			{
				return false;
			}

			#region we use AMD original data format for 1170 version of BIOS
			//**************************** Start of AMD special packet (1170 BIOS 1170UFC0 data format) **************************

			Array.Clear(control_packet, 0, MaxDataLength);
			control_packet[1] = 0x41;
			control_packet[2] = 0x80;
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			// Only bytes 1 and 2 are rewritten, so the rest of this packet, byte 0 included, is
			// the reply from the previous read. Set_SendData rejects it if that reply's byte 0 is
			// non-zero.
			control_packet[1] = 0x51;
			control_packet[2] = 0x96;
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			// Byte 1 is written again because the read above replaced the buffer with the reply.
			control_packet[1] = 0x51;
			control_packet[2] = 0x28;
			control_packet[5] = 0xe0;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			// Refilled with 0xff so bytes 17 to 64 of the template packets do not carry over reply
			// data.
			for (int i = 0; i < control_packet.Length; i++)
			{
				control_packet[i] = 0xff;
			}

			//Breathing
			byte[] c0 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x06, 0x26, 0x20, 0x03, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			// Byte 7 of these templates is 0x20, while the random variant uses 0xa0; bytes 6 and
			// 10 to 13 are then overwritten with speed, bright and the colour.
			Array.Copy(c0, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness
			control_packet[11] = r;
			control_packet[12] = g;
			control_packet[13] = b;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c1 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x05, 0x26, 0x20, 0x03, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			Array.Copy(c1, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness
			control_packet[11] = r;
			control_packet[12] = g;
			control_packet[13] = b;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c2 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x01, 0x26, 0x20, 0x03, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			Array.Copy(c2, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness
			control_packet[11] = r;
			control_packet[12] = g;
			control_packet[13] = b;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;


			Array.Clear(control_packet, 0, MaxDataLength);
			// Same layout as the colour-cycle command, but bytes 11 to 25 are 0x01 instead of
			// 0x02.
			byte[] c3 = new byte[] { 0x00, PID_FAN, 0xa0, 0x01, 0x00, 0x00, 0x03, 0x00, 0x00, 0x05, 0x06, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01 };
			Array.Copy(c3, control_packet, 17 + 9);
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			Array.Clear(control_packet, 0, MaxDataLength);
			control_packet[1] = 0x51;
			control_packet[2] = 0x28;
			control_packet[5] = 0xe0;
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			#endregion -------------
			return true;
		}

		/// <summary>
		/// Follows the same sequence as AMD_Prism_AllLED_Breathing, with 0xa0 in byte 7 of the
		/// three templates. Only speed and bright are written, so bytes 11 to 13 keep the
		/// template's 0xff.
		/// </summary>
		public bool AMD_Prism_AllLED_BreathingRandom(byte bright, byte speed)
		{
			byte[] control_packet = new byte[MaxDataLength]; //First byte is Report ID which is always 0x00. Followed by 64 byte data frame
			bool isSucceeds = true;

			//Only continue if AMD Prism LEDs detected
			if (AMDDevice)
			{
			    if(!InitOffFilter) //Cannot send command too frequently. we need to turn off everything then turn back on
			    {
				AMD_Prism_AllLED_OFF(0x00, 0x00, 0x00, 0x00);
				InitOffFilter = true;
			    }			
			}
			else
			{
				return false;
			}

			#region we use AMD original data format for 1170 version of BIOS
			//**************************** Start of AMD special packet (1170 BIOS 1170UFC0 data format) **************************

			Array.Clear(control_packet, 0, MaxDataLength);
			control_packet[1] = 0x41;
			control_packet[2] = 0x80;
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			control_packet[1] = 0x51;
			control_packet[2] = 0x96;
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			control_packet[1] = 0x51;
			control_packet[2] = 0x28;
			control_packet[5] = 0xe0;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			for (int i = 0; i < control_packet.Length; i++)
			{
				control_packet[i] = 0xff;
			}

			//Breathing random
			byte[] c0 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x06, 0x26, 0xa0, 0x03, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			Array.Copy(c0, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c1 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x05, 0x26, 0xa0, 0x03, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			Array.Copy(c1, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c2 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x01, 0x26, 0xa0, 0x03, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00, 0x00 };
			Array.Copy(c2, control_packet, 17);
			control_packet[6] = speed;
			control_packet[10] = bright;//Brightness
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;


			Array.Clear(control_packet, 0, MaxDataLength);
			// Identical to the 26-byte command of the breathing method, fifteen 0x01 values in
			// bytes 11 to 25.
			byte[] c3 = new byte[] { 0x00, PID_FAN, 0xa0, 0x01, 0x00, 0x00, 0x03, 0x00, 0x00, 0x05, 0x06, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01 };
			Array.Copy(c3, control_packet, 17 + 9);
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			Array.Clear(control_packet, 0, MaxDataLength);
			control_packet[1] = 0x51;
			control_packet[2] = 0x28;
			control_packet[5] = 0xe0;
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			#endregion -------------
			return true;
		}

		/// <summary>
		/// Unlike the effect methods, this does not check AMDDevice and sends through whatever
		/// handle device holds. After the three-step prelude it sends two templates with byte 5 set
		/// to 0x06 and 0x05, then a 26-byte command whose bytes 11 to 25 are 0xfe. The effect
		/// methods call it once after Init.
		/// </summary>
		public bool AMD_Prism_AllLED_OFF(byte r, byte g, byte b, byte bright)
		{
			byte[] control_packet = new byte[MaxDataLength]; //First byte is Report ID which is always 0x00. Followed by 64 byte data frame
			bool isSucceeds;

			#region we use AMD original data format for 1170 version of BIOS
			//**************************** Start of AMD special packet (1170 BIOS 1170UFC0 data format) **************************

			isSucceeds = true;

			// The buffer is freshly allocated, so this clear only makes the all-zero starting
			// state explicit before bytes 1 and 2 are set.
			Array.Clear(control_packet, 0, MaxDataLength);
			control_packet[1] = 0x41;
			control_packet[2] = 0x80;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			control_packet[1] = 0x51;
			control_packet[2] = 0x96;
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			control_packet[1] = 0x51;
			control_packet[2] = 0x28;
			control_packet[5] = 0xe0;

			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			// The buffer holds the last reply here, so the 0xff fill resets bytes 17 to 64 before
			// the templates are copied in.
			for (int i = 0; i < control_packet.Length; i++)
			{
				control_packet[i] = 0xff;
			}
			
			// The template's byte 8 is 0x00 and bytes 11 to 13 are zero, and nothing overwrites
			// them after the copy.
			byte[] c2 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x06, 0xff, 0x00, 0x00, 0xff, 0xff, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
			Array.Copy(c2, control_packet, 17);
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			byte[] c3 = new byte[] { 0x00, PID_FAN, 0x2c, 0x01, 0x00, 0x05, 0xff, 0x00, 0x00, 0xff, 0xff, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
			Array.Copy(c3, control_packet, 17);
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			// Cleared so the command below carries only its 26 copied bytes and zeros after them.
			Array.Clear(control_packet, 0, MaxDataLength);
			byte[] c4 = new byte[] { 0x00, PID_FAN, 0xa0, 0x01, 0x00, 0x00, 0x03, 0x00, 0x00, 0x05, 0x06, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe };
			Array.Copy(c4, control_packet, 17 + 9);
			isSucceeds &= Set_SendData(control_packet);
			isSucceeds &= Get_ReceiveData(control_packet);
			if (!isSucceeds) return false;

			#endregion -------------
			// Reached only when all six exchanges succeed; any failed write or read returns false
			// before this.
			return true;
		}

	}
}
