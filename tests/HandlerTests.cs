using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using MLModule;
using Stubs;
using Xunit;

namespace MysticLight.Tests
{
    /// <summary>
    /// The handlers the screens and other programs talk to, through the device side's start and
    /// the registry values they watch, written as a client or the screen writes them.
    /// </summary>
    public class HandlerTests
    {
        public HandlerTests()
        {
            DeviceSide.Prepare();
        }

        private static void Set(string key, string name, string value)
        {
            CRegistry.SetKeyValue(key, name, value, RegistryValueKind.String);
        }

        /// <summary>An SDK client's request: the flag first, then the request the handler watches.</summary>
        private static string Sdk(string request)
        {
            Set("SDK", "SettingFlag", "1");
            Set("SDK", "SettingInfo", request);
            Assert.True(DeviceSide.WaitFor(() => CRegistry.GetKeyValue("SDK", "SettingInfo") != request && CRegistry.GetKeyValue("SDK", "SettingFlag") == "0"));
            // The watcher (polling every 20 ms) takes the answer as a change too: the next request's
            // flag must not be there when it does, or the answer is handled as that request.
            Thread.Sleep(200);
            return CRegistry.GetKeyValue("SDK", "SettingInfo");
        }

        [Fact]
        public void SdkSetsAPartsColourAppliesItAndAnswers()
        {
            Assert.Equal("0|", Sdk("20|MSI_MB,0,0,0,255"));
            Assert.Equal(new byte[] { 0, 0, 255 }, CLEDParser.List_PartItem[0].RGBValue);
            // The board's onboard area (74) gets the part's style and the new colour.
            Assert.True(DeviceSide.WaitFor(() => DeviceSide.Board.FeatureReports.ContainsKey(0x52)));
            Assert.Equal(new byte[] { 1, 0, 0, 255 }, DeviceSide.Board.FeatureReports[0x52].Skip(74).Take(4));
            Assert.Equal(new byte[] { 0, 0, 255 }, CLEDParser.Load()[0].RGBValue);

            Assert.Equal("0|0,0,255", Sdk("12|MSI_MB,0"));
            // The device index counts within its type: graphics item 1 is the first card's back zone (LED 2).
            Sent.Clear();
            Assert.Equal("0|", Sdk("20|MSI_VGA,1,9,8,7"));
            Assert.Contains("0,2,9,8,7", Sent.Of("Class_NDA.NDA_SetIlluminationParmColor_RGB").Select(a => string.Join(",", a[0], a[2], a[9], a[10], a[11])));
            // A graphics card has no speed to set: an error, not a success.
            Assert.Equal("103|", Sdk("16|MSI_VGA,0"));
            Assert.Equal("102|", Sdk("20|MSI_FAN,0,1,2,3"));
            Assert.Equal("101|", Sdk("20|MSI_MB"));
        }

        /// <summary>What the main window's Apply does to a part: its style and colour, and its own effect.</summary>
        private static void Edit(int part, SyncData.EnumStyle style, byte r, byte g, byte b)
        {
            PartItem item = CLEDParser.List_PartItem[part];
            item.StyleSelectIndex = item.Style.IndexOf(style);
            item.RGBValue = new byte[] { r, g, b };
            item.LEDEffect = true;
        }

        /// <summary>Then the window saves the shared parts and sets flag "2".</summary>
        private static void Apply()
        {
            CLEDParser.SaveData(true);
            Set("SDK", "SettingFlag", "2");
            Set("SDK", "SettingInfo", "2|");
        }

        [Fact]
        public void ApplyWithSelectAllReachesEveryChangedPart()
        {
            Edit(DeviceSide.Part("MS-7B10_1", "JRGB"), SyncData.EnumStyle.Flashing, 9, 8, 7);
            Edit(DeviceSide.Part("MS-7B10_1", "JCORSAIR"), SyncData.EnumStyle.Breathing, 6, 5, 4);
            Apply();

            // JRGB is area 1, JCORSAIR area 53: Flashing (3) and Breathing (2) in the parts' colours.
            Assert.True(DeviceSide.WaitFor(() => DeviceSide.Block(DeviceSide.Board, 1).Take(4).SequenceEqual(new byte[] { 3, 9, 8, 7 })
                && DeviceSide.Block(DeviceSide.Board, 53).Take(4).SequenceEqual(new byte[] { 2, 6, 5, 4 })));
            Assert.True(DeviceSide.WaitFor(() => CRegistry.GetKeyValue("SDK", "SettingInfo") == "0|"));
        }

        [Fact]
        public void ApplyAfterAnAllSyncApplyTakesOnlyTheEditedPartOutOfTheGroups()
        {
            int board = DeviceSide.Part("MS-7B10_1", "IOCover");
            try
            {
                // The window's all-sync Apply: the groups to ML3.cfg, the synced parts saved without their own effect.
                DeviceSide.StartAllSync("list_NoAnimation", "ListString", "MS-7B10_1");
                Assert.True(DeviceSide.WaitFor(() => !CLEDParser.List_PartItem[board].LEDEffect));
                CLEDParser.SaveData(true);

                Edit(DeviceSide.Part("MS-7B10_1", "JRGB"), SyncData.EnumStyle.Flashing, 9, 8, 7);
                Apply();
                Assert.True(DeviceSide.WaitFor(() => DeviceSide.Block(DeviceSide.Board, 1).Take(4).SequenceEqual(new byte[] { 3, 9, 8, 7 })));
                Assert.True(DeviceSide.WaitFor(() => CRegistry.GetKeyValue("SDK", "SettingInfo") == "0|"));
                Assert.False(CLEDParser.List_PartItem[board].LEDEffect);
            }
            finally
            {
                NORMEDEX.App.allsync_handler.StopAllSyncThread();
            }
        }

        [Fact]
        public void APartThatLeavesAllSyncGetsItsOwnSettingSent()
        {
            int part = DeviceSide.Part("MS-7B10_1", "JRGB");
            try
            {
                DeviceSide.StartAllSync("list_NoAnimation", "ListString", "MS-7B10_1");
                Assert.True(DeviceSide.WaitFor(() => !CLEDParser.List_PartItem[part].LEDEffect));
                Thread.Sleep(200);

                // The window's all-sync Apply with the board unchecked: its parts run their own style.
                Edit(part, SyncData.EnumStyle.Flashing, 9, 8, 7);
                DeviceSide.StartAllSync("list_NoAnimation", "ListString", "");
                Assert.True(DeviceSide.WaitFor(() => DeviceSide.Block(DeviceSide.Board, 1).Take(4).SequenceEqual(new byte[] { 3, 9, 8, 7 })));
            }
            finally
            {
                NORMEDEX.App.allsync_handler.StopAllSyncThread();
            }
        }

        [Fact]
        public void ApplyOfOneZoneOfTheFirstCardReachesThatCardAndZoneOnly()
        {
            Edit(DeviceSide.Part(DeviceSide.Card, "Front", 0), SyncData.EnumStyle.Breathing, 9, 8, 7);
            Apply();

            // Adapter 0, the front zone's LED (VGA_LED2 is 1), Breathing (27) in its colour, and nothing else.
            Assert.True(DeviceSide.WaitFor(() => CRegistry.GetKeyValue("SDK", "SettingInfo") == "0|" && Sent.Of("Class_NDA.NDA_SetIlluminationParmColor_RGB").Count > 0));
            Thread.Sleep(200);
            Assert.Equal(new[] { "0,27,1,9,8,7" },
                Sent.Of("Class_NDA.NDA_SetIlluminationParmColor_RGB").Select(a => string.Join(",", a[0], a[1], a[2], a[9], a[10], a[11])).Distinct());
        }

        [Fact]
        public void ApplyReachesThe7B12The7B16AndTheB926()
        {
            DeviceSide.Store("M01|MS-7B12|JRGB1|_7B12_WATER||_7B12_LED|Off,NoAnimation,Breathing|1|255,0,0|False|3,2|5,5|True||0||0|0",
                "M01|MS-7B16|JRAINBOW|_7B16_RAINBOW||_7B16_LED|Off,NoAnimation,Breathing|1|255,0,0|False|3,2|5,5|True||0||0|0",
                "M01|Trident X|Onboard|MB_OnBoardLED1||_B926|Off,NoAnimation,Breathing|1|255,0,0|False|3,2|5,5|True||0||0|0");
            Edit(DeviceSide.Part("MS-7B12", "JRGB1"), SyncData.EnumStyle.Breathing, 9, 8, 7);
            Edit(DeviceSide.Part("MS-7B16", "JRAINBOW"), SyncData.EnumStyle.Breathing, 6, 5, 4);
            Edit(DeviceSide.Part("Trident X", "Onboard"), SyncData.EnumStyle.Breathing, 3, 2, 1);
            Apply();

            // Breathing (2), the colour, then speed 2 of 3 (1) with brightness 5 of 5 (10): the
            // 7B12's JRGB1 header at 1 packs both (10 << 2 | 1); the 7B16's JRAINBOW at 11 has the
            // speed there (1 << 2) and the brightness at 20; the B926's onboard areas start at 51.
            Assert.True(DeviceSide.WaitFor(() => DeviceSide.Block(DeviceSide.Mcu7B12, 1).Take(5).SequenceEqual(new byte[] { 2, 9, 8, 7, 41 })));
            Assert.True(DeviceSide.WaitFor(() => DeviceSide.Block(DeviceSide.Mcu7B16, 11).Take(5).SequenceEqual(new byte[] { 2, 6, 5, 4, 4 })));
            Assert.Equal(40, DeviceSide.Block(DeviceSide.Mcu7B16, 20)[0]);
            Assert.True(DeviceSide.WaitFor(() => DeviceSide.Block(DeviceSide.B926, 51).Take(5).SequenceEqual(new byte[] { 2, 3, 2, 1, 41 })));
        }

        [Fact]
        public void BoardOledShowsTheChosenMonitorPagesAndUploadsAGif()
        {
            Set("LED", "OLED_Data", "0,21");
            Set("LED", "OLED_Cammand", "2");
            Set("LED", "OLED_Function", "1");
            Assert.True(DeviceSide.WaitFor(() => DeviceSide.Board.OutputReports.Any(r => r[1] == 0x71)));
            byte[] pages = DeviceSide.Board.OutputReports.First(r => r[1] == 0x71);
            Assert.Equal(new byte[] { 0xD0, 0x71, 1, 0 }, pages.Take(4));
            Assert.Equal(1, pages[21 + 2]);
            // The handler clears its trigger when done; the next one differs from the last.
            Assert.True(DeviceSide.WaitFor(() => CRegistry.GetKeyValue("LED", "OLED_Function") == ""));

            string gif = Path.Combine(DeviceSide.Folder, "upload.gif");
            File.WriteAllBytes(gif, new byte[] { 1, 2, 3, 4, 5 });
            DeviceSide.Board.InputReports.Enqueue(new byte[] { 0xD0, 0xC2, 15, 0 });
            Set("LED", "UPLOAD_GIF", "");
            Set("LED", "OLED_Data", gif);
            Set("LED", "OLED_Cammand", "5");
            Set("LED", "OLED_Function", "2");
            Assert.True(DeviceSide.WaitFor(() => CRegistry.GetKeyValue("LED", "UPLOAD_GIF") == "FINISH"));
            Assert.Equal(new byte[] { 0xD0, 0xC1, 1, 2, 3, 4, 5 }, DeviceSide.Board.OutputReports.First(r => r[1] == 0xC1).Take(7));
        }

        [Fact]
        public void GraphicsCardOledShowsTheChosenPagesOnTheChosenAdapter()
        {
            Set("LED", "VGA_OLED_Data3", "1");
            Set("LED", "VGA_OLED_Data2", "2,128");
            Set("LED", "VGA_OLED_Cammand", "2");
            Set("LED", "VGA_OLED_Function", "1");
            Assert.True(DeviceSide.WaitFor(() => Sent.Of("Class_NDA.NDA_Nu_SetShowPage").Count > 0));
            Assert.Equal(new object[] { 1, (byte)1, 1 + 2 + 128 }, Sent.Of("Class_NDA.NDA_Nu_SetShowPage").Last());
        }

        [Fact]
        public void GameSenseTakesTheGamesColoursAndGivesTheLightingBackToAllSync()
        {
            try
            {
                DeviceSide.StartAllSync("list_NoAnimation", "ListString", "MS-7B10_1", "list_NoAnimation", "ColorR", "0", "list_NoAnimation", "ColorG", "0", "list_NoAnimation", "ColorB", "200");
                // Zone 3 colours the board's rainbow and graphics-card headers, JRGB among them.
                Razer.ZoneColors[2, 0] = 10;
                Razer.ZoneColors[2, 1] = 20;
                Razer.ZoneColors[2, 2] = 30;
                Set("LED", "RazerGameSense", "ON");
                Assert.True(DeviceSide.WaitFor(() => DeviceSide.Board.FeatureReports.ContainsKey(0x52) && DeviceSide.Board.FeatureReports[0x52].Skip(2).Take(3).SequenceEqual(new byte[] { 10, 20, 30 })));
                Assert.False(NORMEDEX.App.main_control.Running);

                Assert.True(DeviceSide.WaitFor(() => CRegistry.GetKeyValue("LED", "RazerGameSense") == ""));
                Sent.Clear();
                Set("LED", "RazerGameSense", "OFF");
                Assert.True(DeviceSide.WaitFor(() => Sent.Of("SyncStyleControl.SetDeviceRGB").Any(a => (int)a[0] == 0 && (int)a[3] == 200)));
                Assert.True(NORMEDEX.App.main_control.Running);
            }
            finally
            {
                NORMEDEX.App.allsync_handler.StopAllSyncThread();
            }
        }
    }
}
