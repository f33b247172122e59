using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using CoreAudioApi;
using Microsoft.Win32;
using MLModule;
using NORMEDEX;
using Stubs;
using Stubs.Hid;
using SyncData;
using Xunit;

namespace MysticLight.Tests
{
    /// <summary>
    /// The device side as the program starts it (NORMEDEX.App.Start), once for all tests, in a
    /// temporary data folder, with the devices of the shipped SimulatedHidDevices.txt (the 7B10
    /// board among them) and the 7B12, 7B16 and B926 lighting controllers on the HID bus, two
    /// graphics cards of one model in WMI and a known board (so its embedded controller counts as
    /// found). The data folder holds the shipped part list and one part driven through the
    /// embedded controller. Each test that uses the bus calls Prepare first, so the start is the
    /// bus's first use.
    /// </summary>
    internal static class DeviceSide
    {
        internal const string Card = "10DE1B0636641462";
        internal static readonly string Folder = Path.Combine(Path.GetTempPath(), "MysticLight.Tests." + Process.GetCurrentProcess().Id) + Path.DirectorySeparatorChar;
        internal static SimulatedHidDevice Board, Mcu7B12, Mcu7B16, B926;
        /// <summary>The parts the start kept.</summary>
        internal static List<PartItem> Kept;
        private static List<string> lines = null;

        /// <summary>
        /// Starts the device side on the first call; every call gives the tests the stored parts
        /// again and freshly attached controllers.
        /// </summary>
        internal static void Prepare()
        {
            if (lines == null)
            {
                string shipped = Class_INI.DirPath;
                Directory.CreateDirectory(Folder);
                lines = File.ReadAllLines(Path.Combine(shipped, "PartList.txt")).ToList();
                lines.Add("M01|MS-7B10_1|SIO|MB_IO_Cover||_ENE500|Off,NoAnimation,Breathing|1|0,0,255|False|0,0|0,0|True||0||6|0");
                File.WriteAllLines(Path.Combine(Folder, "PartList.txt"), lines);
                for (int i = 0; i < 2; i++)
                    SimulatedHardware.Add("Win32_VideoController", new Dictionary<string, object> { { "Name", "NVIDIA GeForce GTX 1080 Ti" }, { "PNPDeviceID", @"PCI\VEN_10DE&DEV_1B06&SUBSYS_36641462&REV_A1\4&" + i } });
                MB_Control.BoardMarket = "Z390";
                Class_INI.DirPath = Folder;
                CLEDParser.Reload();
                AttachControllers();
                NORMEDEX.App.Start();
                Kept = CLEDParser.List_PartItem;
            }
            Class_INI.DirPath = Folder;
            Store();
            // Parts that the last test left synced run their own style again: the device side
            // sends them before the controllers are attached afresh.
            Thread.Sleep(200);
            SimulatedHidBus.DetachAll();
            Board = SimulatedHidBus.Attach(0x1462, 0x7B10);
            AttachControllers();
            NORMEDEX.App.Device_7B10.Init();
            NORMEDEX.App.Device_7B12.Init();
            NORMEDEX.App.Device_7B16.Init();
            NORMEDEX.App.Device_B926.Init();
            Sent.Clear();
        }

        /// <summary>Stores the parts the tests start from, and more after them, and loads them.</summary>
        internal static void Store(params string[] more)
        {
            File.WriteAllLines(Path.Combine(Folder, "PartList.txt"), lines.Concat(more));
            CLEDParser.Reload();
        }

        /// <summary>The controllers beside the 7B10 (which the shipped device list gives the start).</summary>
        private static void AttachControllers()
        {
            Mcu7B12 = SimulatedHidBus.Attach(0x1462, 0x7B12);
            Mcu7B16 = SimulatedHidBus.Attach(0x1462, 0x7B16);
            B926 = SimulatedHidBus.Attach(0x1462, 0xB926);
        }

        /// <summary>Ten bytes of the LED report (id 0x52) the device last took, from offset on.</summary>
        internal static byte[] Block(SimulatedHidDevice device, int offset)
        {
            return device.FeatureReports.ContainsKey(0x52) ? device.FeatureReports[0x52].Skip(offset).Take(10).ToArray() : new byte[0];
        }

        internal static int Part(string mainDevice, string showName, int adapter = 0)
        {
            return CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == mainDevice && x.ShowName == showName && (x.ExtendParameter1.Count == 0 || x.ExtendParameter1[1] == adapter));
        }

        /// <summary>Waits up to fifteen seconds for the condition.</summary>
        internal static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 15000)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Writes ML3.cfg and asks for the all-sync as the screen's SaveProfile does.</summary>
        internal static void StartAllSync(params string[] keyValues)
        {
            CRegistry.SetKeyValue("LED", "StartAllSync", "", RegistryValueKind.String);
            Thread.Sleep(100);
            File.Delete(Path.Combine(Folder, "ML3.cfg"));
            Class_INI cfg = new Class_INI("ML3.cfg");
            for (int i = 0; i < keyValues.Length; i += 3)
                cfg.IniWriteValue(keyValues[i], keyValues[i + 1], keyValues[i + 2]);
            CRegistry.SetKeyValue("LED", "StartAllSync", "1", RegistryValueKind.String);
        }

        /// <summary>The red channel of each colour SyncStyleControl was given for a part.</summary>
        internal static List<int> RedSteps(int part)
        {
            return Sent.Of("SyncStyleControl.SetDeviceRGB").Where(a => (int)a[0] == part).Select(a => (int)a[1]).ToList();
        }
    }

    public class DeviceSideTests
    {
        public DeviceSideTests()
        {
            DeviceSide.Prepare();
        }

        [Fact]
        public void StartKeepsThePartsOfTheShippedDevicesAndStartsTheBoardOled()
        {
            // The 7B10 and the GK70 of the shipped device list; the other keyboards, mice and the headset are absent.
            Assert.Equal(new[] { "MS-7B10_1", DeviceSide.Card, "VID_0D22&PID_0B70" }, DeviceSide.Kept.Select(x => x.MainDevice).Distinct());
            Assert.NotNull(NORMEDEX.App.oled_handler);
        }

        [Fact]
        public void AllSyncBreathesTheListedPartsFromTheProfile()
        {
            int board = DeviceSide.Part("MS-7B10_1", "IOCover");
            int firstCard = DeviceSide.Part(DeviceSide.Card, "1080Ti Lightning", 0);
            int secondCard = DeviceSide.Part(DeviceSide.Card, "1080Ti Lightning", 1);
            try
            {
                // The second card is named by its adapter; the unknown device is dropped.
                DeviceSide.StartAllSync("list_Breathing", "ListString", "MS-7B10_1," + DeviceSide.Card + "|1,VID_FFFF&PID_FFFF",
                    "list_Breathing", "ColorR", "200", "list_Breathing", "ColorG", "0", "list_Breathing", "ColorB", "0");

                foreach (int part in new[] { board, secondCard })
                {
                    Assert.True(DeviceSide.WaitFor(() =>
                    {
                        List<int> red = DeviceSide.RedSteps(part);
                        int peak = red.IndexOf(red.DefaultIfEmpty(0).Max());
                        return peak > 0 && red.Last() < red[peak];
                    }));
                    List<int> steps = DeviceSide.RedSteps(part);
                    int top = steps.IndexOf(steps.Max());
                    Assert.True(steps.Take(top + 1).SequenceEqual(steps.Take(top + 1).OrderBy(v => v)));
                    Assert.InRange(steps.Max(), 180, 200);
                }
                Assert.Empty(DeviceSide.RedSteps(firstCard));
                Assert.Equal(new[] { board, secondCard }, Sent.Of("SyncStyleControl.SetDeviceRGB").Select(a => (int)a[0]).Distinct().OrderBy(i => i));
                Assert.Matches("^(" + board + "|" + secondCard + "),[0-9]+,0,0$", CRegistry.GetKeyValue("LED", "StyleBreathing"));
                Assert.False(CLEDParser.List_PartItem[board].LEDEffect);
            }
            finally
            {
                NORMEDEX.App.allsync_handler.StopAllSyncThread();
            }
        }

        [Fact]
        public void MusicFollowsThePeakOfThePlaybackDevice()
        {
            int board = DeviceSide.Part("MS-7B10_1", "IOCover");
            try
            {
                SimulatedAudio.PeakValue = 0.5f;
                DeviceSide.StartAllSync("list_Music", "ListString", "MS-7B10_1", "list_Music", "ColorR", "200", "list_Music", "ColorG", "0", "list_Music", "ColorB", "0");
                Assert.True(DeviceSide.WaitFor(() => DeviceSide.RedSteps(board).Contains(100)));
                SimulatedAudio.PeakValue = 0.25f;
                Assert.True(DeviceSide.WaitFor(() => DeviceSide.RedSteps(board).LastOrDefault() == 50));
            }
            finally
            {
                NORMEDEX.App.allsync_handler.StopAllSyncThread();
                SimulatedAudio.PeakValue = 0;
            }
        }

        [Fact]
        public void ResetItemSendsThePartsStyleAndColourToThe7B10Board()
        {
            int part = DeviceSide.Part("MS-7B10_1", "IOCover");
            PartItem item = CLEDParser.List_PartItem[part];
            item.LEDEffect = true;
            item.StyleSelectIndex = item.Style.IndexOf(EnumStyle.Breathing);
            item.RGBValue = new byte[] { 0, 255, 0 };
            item.Speed[1] = 3;

            NORMEDEX.App.main_control.ResetItem(part);

            Assert.True(DeviceSide.WaitFor(() => DeviceSide.Board.FeatureReports.ContainsKey(0x52)));
            byte[] report = DeviceSide.Board.FeatureReports[0x52];
            Assert.Equal(new byte[] { (byte)MysticLight3.PELRAVEL_7B10Led.Enum_LightingMode.Breathing, 0, 255, 0 }, report.Skip(74).Take(4));
            // Brightness 5 of 5 is level 10, speed 3 of 3 is High: (10 << 2) | 2.
            Assert.Equal(0x2A, report[78] & 0x7F);
        }

        [Fact]
        public void AnEmbeddedControllerPartKeepsTheBitsItDoesNotOwn()
        {
            int part = DeviceSide.Part("MS-7B10_1", "SIO");
            PartItem item = CLEDParser.List_PartItem[part];
            int value;
            MB.SetECSpace(8, 0, 0x2D);

            item.StyleSelectIndex = item.Style.IndexOf(EnumStyle.Breathing);
            NORMEDEX.App.main_control.ResetItem(part);
            // Breathing sets mode 2 in bits 0 to 2 and keeps the rest of what the controller held.
            Assert.True(DeviceSide.WaitFor(() => { MB.GetECSpace(8, 0, out value); return value == 0x2A; }));

            item.StyleSelectIndex = item.Style.IndexOf(EnumStyle.NoAnimation);
            item.RGBValue = new byte[] { 1, 2, 3 };
            NORMEDEX.App.main_control.ResetItem(part);
            Assert.True(DeviceSide.WaitFor(() => Enumerable.Range(2, 3).All(o => { MB.GetECSpace(8, o, out value); return value == o - 1; })));
        }
    }
}
