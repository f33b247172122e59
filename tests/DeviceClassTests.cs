/*
 * Drives each lighting device class through its public calls against one simulated HID device and
 * checks the bytes that reached it. Feature reports are read back by report id, output reports in
 * the order they were sent, and queued input reports answer the reads a class makes. Each test
 * first lets DeviceSide.Prepare start the shared device side and then empties the bus, so the only
 * device present is the one the test attaches. Dispose empties the bus again. The expected offsets
 * and values pin down the report layout of every class, so any change to a layout fails here.
 */
using System;
using System.IO;
using System.Linq;
using MysticLight3;
using NORMEDEX;
using Stubs.Hid;
using Xunit;

namespace MysticLight.Tests
{
    /// <summary>
    /// Each device class driven through its public calls against a device attached to the
    /// simulated HID bus; the tests read the reports that reached the device.
    /// </summary>
    public class DeviceClassTests : IDisposable
    {
        public DeviceClassTests()
        {
            // The device side starts first (see DeviceSide); its controllers go.
            DeviceSide.Prepare();
            // With the bus empty, Init finds only the device the test attaches, which is why the
            // last test can see the 7B10 as missing.
            SimulatedHidBus.DetachAll();
        }

        public void Dispose()
        {
            // The DeviceSide tests that may run next attach their own controllers in Prepare, so
            // no device attached here should stay.
            SimulatedHidBus.DetachAll();
        }

        [Fact]
        public void Board7B10SendsStyleAndColourInOneFeatureReportAndCapsAreasPastSysFan8()
        {
            var device = SimulatedHidBus.Attach(PELRAVEL_7B10Led.VID_7B10, PELRAVEL_7B10Led.PID_7B10);
            var board = new PELRAVEL_7B10Led();
            Assert.True(board.Init());

            board.Set_StyleSetting((byte)PELRAVEL_7B10Led.Enum_LEDArea.OnboardLED, (byte)PELRAVEL_7B10Led.Enum_LightingMode.Breathing,
                (byte)PELRAVEL_7B10Led.Enum_Speed.High, (byte)PELRAVEL_7B10Led.Enum_Brightness.Level_50, (byte)PELRAVEL_7B10Led.Enum_ColorSelection.UserDefined);
            board.Set_ColorSetting((byte)PELRAVEL_7B10Led.Enum_LEDArea.OnboardLED, 10, 20, 30, 40, 50, 60);
            // An area past SYS_FAN8 is capped to SYS_FAN8 (174) by both setters.
            board.Set_StyleSetting(200, (byte)PELRAVEL_7B10Led.Enum_LightingMode.Rainbow, (byte)PELRAVEL_7B10Led.Enum_Speed.Low,
                (byte)PELRAVEL_7B10Led.Enum_Brightness.Level_10, (byte)PELRAVEL_7B10Led.Enum_ColorSelection.RainbowColor);
            board.Set_ColorSetting(200, 1, 2, 3, 4, 5, 6);
            // The four setter calls go out together here, as one feature report of id 0x52 and
            // MaxDataLength bytes.
            Assert.True(board.Set_SendLedSetting(true));

            byte[] report = device.FeatureReports[0x52];
            Assert.Equal(PELRAVEL_7B10Led.MaxDataLength, report.Length);
            // Byte 78 keeps its bit 7 (Combine JRGB, set in the defaults) beside brightness 5 and speed High.
            Assert.Equal(new byte[] { 2, 10, 20, 30, 0x80 | 0x16, 40, 50, 60 }, report.Skip(74).Take(8));
            // Area 200 became SYS_FAN8's block at 174: mode 25 for Rainbow, colour 1, 2, 3, style
            // byte 0x04 = (1 << 2) | 0 for Level_10 and speed Low, the second colour 4, 5, 6, then
            // a zero.
            Assert.Equal(new byte[] { 25, 1, 2, 3, 0x04, 4, 5, 6, 0x00 }, report.Skip(174).Take(9));
            // Byte 184 is 1 after a send with true; the B926 test sends false and finds its byte
            // 161 at 0.
            Assert.Equal(1, report[184]);

            // Full brightness is level 10 in the five bits above the speed, and leaves bit 7 alone.
            board.Set_StyleSetting((byte)PELRAVEL_7B10Led.Enum_LEDArea.JRGB1, (byte)PELRAVEL_7B10Led.Enum_LightingMode.Breathing,
                (byte)PELRAVEL_7B10Led.Enum_Speed.High, (byte)PELRAVEL_7B10Led.Enum_Brightness.Level_100, (byte)PELRAVEL_7B10Led.Enum_ColorSelection.UserDefined);
            Assert.True(board.Set_SendLedSetting(true));
            // JRGB1's style byte is at offset 5, four past the block start at 1, as the onboard
            // style byte is four past 74; the exact match with 42 also shows that bit 7 there is
            // clear.
            Assert.Equal((10 << 2) | 2, device.FeatureReports[0x52][5] & 0xFF);
        }

        [Fact]
        public void Board7B10UploadsAGifInSixtyByteChunksAndComparesTheChecksum()
        {
            var device = SimulatedHidBus.Attach(PELRAVEL_7B10Led.VID_7B10, PELRAVEL_7B10Led.PID_7B10);
            var board = new PELRAVEL_7B10Led();
            Assert.True(board.Init());
            // These 130 bytes need 60 + 60 + 10 in three chunks; i * 7 wraps past 255 from i = 37
            // on.
            byte[] gif = Enumerable.Range(0, 130).Select(i => (byte)(i * 7)).ToArray();
            // The checksum is the plain sum of the bytes as an int; the queued answers carry it
            // little-endian in the two bytes after D0 C2.
            int sum = gif.Sum(b => b);
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, gif);
            try
            {
                // Queued before the call, this is read after the class's D0 C2 request; the second
                // upload, whose low byte is one off, returns false.
                device.InputReports.Enqueue(new byte[] { 0xD0, 0xC2, (byte)sum, (byte)(sum >> 8) });
                Assert.True(board.Set_OLED_UploadGIF(file));
                device.InputReports.Enqueue(new byte[] { 0xD0, 0xC2, (byte)(sum + 1), (byte)(sum >> 8) });
                Assert.False(board.Set_OLED_UploadGIF(file));
            }
            finally
            {
                File.Delete(file);
            }

            // Only the first upload's reports are checked: header, three chunks and the checksum
            // request.
            var sent = device.OutputReports.Take(5).ToList();
            // The header gives the length 130 in four little-endian bytes after D0 C0.
            Assert.Equal(new byte[] { 0xD0, 0xC0, 130, 0, 0, 0 }, sent[0].Take(6));
            Assert.All(sent.Skip(1).Take(3), r => Assert.Equal(new byte[] { 0xD0, 0xC1 }, r.Take(2)));
            Assert.Equal(gif, sent[1].Skip(2).Take(60).Concat(sent[2].Skip(2).Take(60)).Concat(sent[3].Skip(2).Take(10)));
            // The last chunk holds 10 data bytes, and its report is zero after them.
            Assert.All(sent[3].Skip(12), b => Assert.Equal(0, b));
            Assert.Equal(new byte[] { 0xD0, 0xC2 }, sent[4].Take(2));
            // The failed upload sends the same five reports again, so there are 10 in all.
            Assert.Equal(10, device.OutputReports.Count);
        }

        [Fact]
        public void BoardB926SendsTheStyleToBothAreas()
        {
            var device = SimulatedHidBus.Attach(PELRAVEL_B926_LED.VID_B926, PELRAVEL_B926_LED.PID_B926);
            var board = new PELRAVEL_B926_LED();
            Assert.True(board.Init());

            // The 5 reappears in the style byte 0x15 = (5 << 2) | 1, with 1 in the low two bits
            // for speed Medium.
            board.Set_StyleSetting((byte)PELRAVEL_B926_LED.Enum_LightingMode.Breathing, 10, 20, 30, (byte)PELRAVEL_B926_LED.Enum_Speed.Medium, 5);
            Assert.True(board.Set_SendLedSetting(false));

            byte[] report = device.FeatureReports[(byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED];
            Assert.Equal(PELRAVEL_B926_LED.MaxDataLength, report.Length);
            // One call fills two areas, at 11 and at 41, 30 bytes apart; each block holds mode,
            // colour, style byte, colour again, and a last byte that is 0x80 in the first and 0x81
            // in the second.
            Assert.Equal(new byte[] { 2, 10, 20, 30, 0x15, 10, 20, 30, 0x80 }, report.Skip(11).Take(9));
            Assert.Equal(new byte[] { 2, 10, 20, 30, 0x15, 10, 20, 30, 0x81 }, report.Skip(41).Take(9));
            Assert.Equal(0, report[161]);
        }

        [Fact]
        public void Mcu7B12KeepsTheBoardReportAndRefusesOneWithoutTheLedReportId()
        {
            // Attached with VID_7B16 as vendor and product 0x7B12; IsDeviceConnect then finds the
            // board by the name MS-7B12.
            var device = SimulatedHidBus.Attach(Nuvoton_7B12_MCU.VID_7B16, 0x7B12);
            var mcu = new Nuvoton_7B12_MCU();
            Assert.True(Nuvoton_7B12_MCU.IsDeviceConnect("MS-7B12"));
            Assert.True(mcu.Init());
            byte[] data = Enumerable.Range(0, 162).Select(i => (byte)i).ToArray();
            // Byte 0 must be the LED report id: the all-zero buffer below is refused.
            data[0] = (byte)PelravelHid.HID_Basic.ReportId.RPT_ID_LED;

            Assert.True(mcu.Set_AllBoard(data));
            Assert.False(mcu.Set_AllBoard(new byte[162]));
            var read = new byte[162];
            // Get_AllBoard reads the report whose id the caller puts in byte 0, and fills the rest
            // of the buffer from it.
            read[0] = data[0];
            Assert.True(mcu.Get_AllBoard(read));

            Assert.Equal(data, read);
            // The device kept all 162 bytes, id included, as one feature report.
            Assert.Equal(data, device.FeatureReports[data[0]]);
        }

        [Fact]
        public void Mcu7B16KeepsTheBoardReportAndRefusesToReadWithoutTheLedReportId()
        {
            var device = SimulatedHidBus.Attach(Nuvoton_7B16_MCU.VID_7B16, Nuvoton_7B16_MCU.PID_7B16);
            var mcu = new Nuvoton_7B16_MCU();
            Assert.True(mcu.Init());
            byte[] data = Enumerable.Range(0, 112).Select(i => (byte)(255 - i)).ToArray();
            data[0] = 0x52;

            Assert.True(mcu.Set_AllBoard(data));
            var read = new byte[112];
            // With byte 0 still zero the read is refused; once it holds 0x52, the read returns
            // what Set_AllBoard stored.
            Assert.False(mcu.Get_AllBoard(read));
            read[0] = 0x52;
            Assert.True(mcu.Get_AllBoard(read));

            Assert.Equal(data, read);
            Assert.Equal(data, device.FeatureReports[0x52]);
        }

        [Fact]
        public void CpuFanMS4425AppliesItsChannelsInOneFeatureReport()
        {
            var device = SimulatedHidBus.Attach(Nuvoton_MS4425_CPUFAN.VID_MS4425, Nuvoton_MS4425_CPUFAN.PID_MS4425);
            var fan = new Nuvoton_MS4425_CPUFAN();
            Assert.True(fan.Init());

            fan.Set_JRGB1(0x02, 10, 20, 30, 15, 1);
            fan.Set_JFAN2(0x06, 40, 50, 60, 7, 2);
            Assert.True(fan.Set_Apply(true));

            byte[] report = device.FeatureReports[0x52];
            Assert.Equal(70, report.Length);
            // Viper at speed 1 is 375 = 0x0177, Rainbow at speed 2 is 150; brightness 15 is capped to 10.
            Assert.Equal(new byte[] { 0x02, 10, 20, 30, 10, 0x77, 0x01 }, report.Skip(1).Take(7));
            Assert.Equal(new byte[] { 0x06, 40, 50, 60, 7, 150, 0 }, report.Skip(31).Take(7));
            // The channel at 11, between JRGB1 at 1 and JFAN2 at 31 in 10-byte steps, was set by
            // neither call and keeps its starting bytes: mode 0, colour 255, 0, 0, brightness 10,
            // speed 0.
            Assert.Equal(new byte[] { 0x00, 0xFF, 0, 0, 10, 0, 0 }, report.Skip(11).Take(7));
            // The last of the 70 bytes is 1 after Set_Apply(true).
            Assert.Equal(1, report[69]);
        }

        [Fact]
        public void MagMonitorIsFoundByItsModelAndTakesTheStaticColour()
        {
            var device = SimulatedHidBus.Attach(MAG_Monitor.VID_PELRAVEL_MLC, MAG_Monitor.PID_PELRAVEL_MLC);
            // Init reads two answers in order: the first echoes 0x01 0xB4 and carries the ID
            // little-endian, so 78 56 34 12 gives 0x12345678, and the second has 50 at byte 10.
            device.InputReports.Enqueue(new byte[] { 0x01, 0xB4, 0x78, 0x56, 0x34, 0x12 });
            device.InputReports.Enqueue(new byte[] { 0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0, 50 });
            var monitor = new MAG_Monitor();
            Assert.True(monitor.Init());
            Assert.Equal(0x12345678, monitor.Devices_Array[0].ID);

            Assert.True(monitor.Set_SyncStatic(10, 20, 30, 80));

            // Init sent one output report before each answer, the first of them starting 0x01
            // 0xB4.
            Assert.Equal(new byte[] { 0x01, 0xB4 }, device.OutputReports[0].Take(2));
            Assert.Equal(new byte[] { 0x01, (byte)'5', (byte)'8', 0x30, 0x30, 0x31, 0x34, 0x30, 0x0D }, device.OutputReports[1].Take(9));
            byte[] report = device.FeatureReports[0x71];
            // The colour goes in a 78-byte feature report of id 0x71: two equal 10-byte blocks at
            // 1 and 12 (1, colour, 1, brightness 80, colour, 0), then 18 copies of the colour over
            // bytes 23 to 76, and a zero last byte.
            Assert.Equal(78, report.Length);
            Assert.Equal(new byte[] { 1, 10, 20, 30, 1, 80, 10, 20, 30, 0 }, report.Skip(1).Take(10));
            Assert.Equal(new byte[] { 1, 10, 20, 30, 1, 80, 10, 20, 30, 0 }, report.Skip(12).Take(10));
            Assert.Equal(Enumerable.Repeat(new byte[] { 10, 20, 30 }, 18).SelectMany(c => c), report.Skip(23).Take(54));
            Assert.Equal(0, report[77]);
        }

        [Fact]
        public void MagMonitorSkipsADeviceOfAnotherModelAndDrivesTheOneItKept()
        {
            // Two devices with the same IDs: this one answers 49 at byte 10 of its second reply,
            // and the next one answers 50.
            var other = SimulatedHidBus.Attach(MAG_Monitor.VID_PELRAVEL_MLC, MAG_Monitor.PID_PELRAVEL_MLC, 1);
            other.InputReports.Enqueue(new byte[] { 0x01, 0xB4, 1, 0, 0, 0 });
            other.InputReports.Enqueue(new byte[] { 0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0, 49 });
            var device = SimulatedHidBus.Attach(MAG_Monitor.VID_PELRAVEL_MLC, MAG_Monitor.PID_PELRAVEL_MLC, 2);
            device.InputReports.Enqueue(new byte[] { 0x01, 0xB4, 2, 0, 0, 0 });
            device.InputReports.Enqueue(new byte[] { 0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0, 50 });
            var monitor = new MAG_Monitor();
            Assert.True(monitor.Init());
            // Only the device that answered 50 is kept, with ID 2 taken from its first reply.
            Assert.Equal(1, monitor.DeviceCount);
            Assert.Equal(2, monitor.Devices_Array[0].ID);

            Assert.True(monitor.Set_SyncStatic(10, 20, 30, 80));
            Assert.True(device.FeatureReports.ContainsKey(0x71));
            // Set_SyncStatic reaches only the kept device.
            Assert.False(other.FeatureReports.ContainsKey(0x71));
        }

        [Fact]
        public void MlcSetsTheColourOfOneGroupAndAppliesIt()
        {
            var device = SimulatedHidBus.Attach(MSI_MLC.VID_MSI_MLC, MSI_MLC.PID_MSI_MLC);
            var mlc = new MSI_MLC();
            Assert.True(mlc.Init());

            Assert.True(mlc.Set_Color(10, 20, 30, 2));

            byte[] report = device.FeatureReports[0];
            // A 0x20d-byte feature report of id 0: byte 1 is 14 and byte 3 gives eight entries of
            // 12 bytes each from offset 5.
            Assert.Equal(0x20d, report.Length);
            Assert.Equal(14, report[1]);
            Assert.Equal(8, report[3]);
            for (int k = 0; k < 8; k++)
            {
                Assert.Equal(new byte[] { 10, 20, 30 }, report.Skip(5 + 12 * k).Take(3));
                // Entry k holds the colour at its start and 2, 1, 0, 16 + k eight bytes later, so
                // the entries are numbered 16 to 23.
                Assert.Equal(new byte[] { 2, 1, 0, (byte)(16 + k) }, report.Skip(13 + 12 * k).Take(4));
            }
            // The apply is one output report of 0x41 bytes, starting 0, 13, 0, 2.
            byte[] apply = Assert.Single(device.OutputReports);
            Assert.Equal(0x41, apply.Length);
            Assert.Equal(new byte[] { 0, 13, 0, 2 }, apply.Take(4));
        }

        [Fact]
        public void PrismCoolerTurnsOffFirstThenSendsTheStaticColour()
        {
            var device = SimulatedHidBus.Attach(AMD_Prism_LED.VID_FAN, AMD_Prism_LED.PID_FAN);
            // One zeroed answer is queued for each of the 11 packets the call sends.
            for (int i = 0; i < 11; i++)
            {
                device.InputReports.Enqueue(new byte[AMD_Prism_LED.MaxDataLength]);
            }
            var cooler = new AMD_Prism_LED();
            Assert.True(cooler.Init());

            Assert.True(cooler.AMD_Prism_AllLED_Static(10, 20, 30, 0x4C));

            // Six packets of the off sequence, then five of the static colour.
            Assert.Equal(11, device.OutputReports.Count);
            Assert.Equal(new byte[] { 0, 0x41, 0x80 }, device.OutputReports[0].Take(3));
            // Packets 6 to 8 carry 6, 5 and 0 at byte 5, and each carries 0x4C, the call's last
            // argument, just before the colour at bytes 10 to 13.
            Assert.Equal(new byte[] { 0x06, 0x05, 0x00 }, device.OutputReports.Skip(6).Take(3).Select(r => r[5]));
            Assert.All(device.OutputReports.Skip(6).Take(3), r => Assert.Equal(new byte[] { 0x4C, 10, 20, 30 }, r.Skip(10).Take(4)));
            Assert.Equal(new byte[] { 0, 0x51, 0xA0, 0x01, 0, 0, 0x03 }, device.OutputReports[9].Take(7));
        }

        [Fact]
        public void ADeviceNotAttachedIsNotFoundAndItsCallsFail()
        {
            SimulatedHidBus.Attach(PELRAVEL_B926_LED.VID_B926, PELRAVEL_B926_LED.PID_B926);
            var board = new PELRAVEL_7B10Led();

            // Only the B926 is on the bus, so neither the 7B10 nor the MLC is found.
            Assert.False(PELRAVEL_7B10Led.Is7B10Connected());
            Assert.False(board.Init());
            // Without a successful Init, the calls return false and do not throw.
            Assert.False(board.Set_SendLedSetting(false));
            Assert.False(board.Get_CurrentLedSetting());
            // IsDeviceConnect gives 0 when no MLC is attached.
            Assert.Equal(0, MSI_MLC.IsDeviceConnect());
        }
    }
}
