using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MLModule;
using MysticLight3;
using Stubs.Hid;
using Xunit;

namespace MysticLight.Tests
{
    /// <summary>
    /// Multimedia reads the lighting stored in keyboards and mice attached to the simulated HID
    /// bus into their parts. Runs on a fresh load of a copy of the shipped part list in a
    /// temporary data folder.
    /// </summary>
    public class MultimediaTests : IDisposable
    {
        private readonly string shipped = Class_INI.DirPath;
        private readonly List<PartItem> list = CLEDParser.List_PartItem;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public MultimediaTests()
        {
            // The device side starts first (see DeviceSide).
            DeviceSide.Prepare();
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(shipped, "PartList.txt"), Path.Combine(folder, "PartList.txt"));
            Class_INI.DirPath = folder;
            CLEDParser.List_PartItem = CLEDParser.Load();
        }

        public void Dispose()
        {
            SimulatedHidBus.DetachAll();
            CLEDParser.List_PartItem = list;
            Class_INI.DirPath = shipped;
            Directory.Delete(folder, true);
        }

        private static PartItem Part(string mainDevice)
        {
            return CLEDParser.List_PartItem.Find(x => x.MainDevice == mainDevice);
        }

        /// <summary>Style, colour, speed and brightness of a part.</summary>
        private static object[] Lighting(PartItem part)
        {
            return new object[] { part.StyleSelectIndex, part.RGBValue.ToArray(), part.Speed[1], part.Brightness[1] };
        }

        [Fact]
        public void GM20ProfileIsReadFromTheActiveProfilesBlockAndSaved()
        {
            var mouse = SimulatedHidBus.Attach(3504, 3360);
            // Byte 52 of the first block read names the active profile, 2: its lighting block is
            // at 1096 + 2 * 8 = 1112. There bytes 9 to 15 hold colour, mode 1 with bit 1 (style
            // 3), speed byte 1 (speed 5), the bit and brightness 4.
            byte[] settings = new byte[256];
            settings[52] = 2;
            byte[] block = new byte[256];
            new byte[] { 10, 20, 30, 1, 1, 1, 4 }.CopyTo(block, 9);
            mouse.FeatureAnswers.Enqueue(settings);
            mouse.FeatureAnswers.Enqueue(block);

            Multimedia.LoadProfile();

            Assert.Equal(new byte[] { 4, 161, 1112 % 256, 1112 / 256, 48 }, mouse.FeatureReports[4].Take(5));
            Assert.Equal(new object[] { 3, new byte[] { 10, 20, 30 }, 5, 4 }, Lighting(Part("VID_0DB0&PID_0D20")));
            Assert.Equal(new object[] { 3, new byte[] { 10, 20, 30 }, 5, 4 }, Lighting(CLEDParser.Load().Find(x => x.MainDevice == "VID_0DB0&PID_0D20")));
        }

        [Fact]
        public void GK70ProfileComesBackForTheCheckedCommand()
        {
            var keyboard = SimulatedHidBus.Attach(3362, 2928);
            // Style minus one, colour, brightness plus 5, speed 1 with bit 7 set.
            keyboard.InputReports.Enqueue(new byte[] { 4, 10, 20, 30, 9, 129 });

            Multimedia.LoadProfile();

            Assert.Equal(new byte[] { 0xEA, 0x02, 0x4B, 0xA3 }, keyboard.OutputReports.Single());
            Assert.Equal(new object[] { 5, new byte[] { 10, 20, 30 }, 2, 4 }, Lighting(Part("VID_0D22&PID_0B70")));
        }

        [Fact]
        public void ChosenGM70ButtonReadsTheMousesCurrentProfile()
        {
            var mouse = SimulatedHidBus.Attach(3362, 3450);
            int index = CLEDParser.List_PartItem.IndexOf(Part("VID_0D22&PID_0D7A"));
            // The mouse runs profile 3; in it mode 7 at brightness 0xA0 (4) takes its colour from
            // bytes 13 to 15, byte 130 0x49 gives style 6 and byte 128 3 gives speed 2.
            byte[] current = new byte[256];
            current[2] = 3;
            byte[] profile = new byte[256];
            profile[12] = 0xA7;
            new byte[] { 10, 20, 30 }.CopyTo(profile, 13);
            profile[128] = 3;
            profile[130] = 0x49;
            mouse.FeatureAnswers.Enqueue(current);
            mouse.FeatureAnswers.Enqueue(profile);

            Multimedia.LoadProfile(new string[] { "Style_Button_Mouse", "VID_0D22&PID_0D7A", index.ToString(), "1" });

            Assert.Equal(new byte[] { 1, 2, 3 }, mouse.FeatureReports[1].Take(3));
            Assert.Equal(new object[] { 6, new byte[] { 10, 20, 30 }, 2, 4 }, Lighting(CLEDParser.List_PartItem[index]));
        }

        [Fact]
        public void DevicesNotAttachedKeepTheirParts()
        {
            List<object[]> before = CLEDParser.List_PartItem.ConvertAll(Lighting);

            Multimedia.LoadProfile();

            Assert.Equal(before, CLEDParser.List_PartItem.ConvertAll(Lighting));
        }
    }
}
