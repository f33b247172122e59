/*
 * Covers the program's registry values, its INI file and the saved part list. RegistryTests works
 * under a fresh random key and deletes that key's tree when done. PartListTests points
 * Class_INI.DirPath at a temporary folder holding a copy of PartList.txt and reloads the shared
 * parts before each test. Dispose restores the folder and reloads again, so saves made by a test
 * land only in the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using MLModule;
using Xunit;

namespace MysticLight.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void ValuesAreStoredUnderTheProgramKey()
        {
            // A new random name means the key cannot exist before the test starts.
            string key = "Test_" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.False(CRegistry.IsKeyExist(key));
                // A missing key or value reads as an empty string rather than null.
                Assert.Equal("", CRegistry.GetKeyValue(key, "SettingFlag"));

                CRegistry.SetKeyValue(key, "SettingFlag", "2", RegistryValueKind.String);
                Assert.Equal("2", CRegistry.GetKeyValue(key, "SettingFlag"));
                Assert.Equal("", CRegistry.GetKeyValue(key, "SettingInfo"));

                CRegistry.CreateSubKey(key, "SDK");
                Assert.True(CRegistry.IsKeyExist(key + "\\SDK"));
            }
            finally
            {
                // Passing false means no error is raised if the key was never created.
                Registry.LocalMachine.DeleteSubKeyTree(CRegistry.MSI_Project_Path + "\\" + key, false);
            }
        }
    }

    /// <summary>
    /// Runs with the data folder in a temporary folder that holds a copy of the shipped part list.
    /// </summary>
    public class PartListTests : IDisposable
    {
        private readonly string shipped = Class_INI.DirPath;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public PartListTests()
        {
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(shipped, "PartList.txt"), Path.Combine(folder, "PartList.txt"));
            Class_INI.DirPath = folder;
            // The reload is what makes List_PartItem come from the copy; changing DirPath alone
            // would leave the parts loaded from the shipped folder.
            CLEDParser.Reload();
        }

        public void Dispose()
        {
            Class_INI.DirPath = shipped;
            // Reloading after restoring the folder gives later tests the shipped parts again.
            CLEDParser.Reload();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void IniValuesAreReadBackAndMissingOnesGiveTheDefault()
        {
            Class_INI ini = new Class_INI("ML3.cfg");
            Assert.Equal("0", ini.IniReadValue("list_Off", "ListString", "0"));

            ini.IniWriteValue("list_Off", "ListString", "MS-7B10_1");
            ini.IniWriteValue("ColorPalette", "Current_R", "255");
            // Section and key names match regardless of case, so this replaces the value written
            // above and "list_off" reads back "SLI".
            ini.IniWriteValue("LIST_OFF", "listString", "SLI");
            ini.IniWriteValue("list_Off", "Color", "1,2,3");

            // Opening by full path reads the same file that the bare name wrote to in the data
            // folder.
            Class_INI again = new Class_INI(Path.Combine(folder, "ML3.cfg"));
            Assert.Equal("SLI", again.IniReadValue("list_off", "ListString", ""));
            Assert.Equal("1,2,3", again.IniReadValue("list_Off", "Color", ""));
            Assert.Equal("255", again.IniReadValue("ColorPalette", "Current_R", ""));
            Assert.Equal("", again.IniReadValue("ColorPalette", "Current_G", ""));
            Assert.Equal("x", again.IniReadValue("list_Music", "ListString", "x"));
        }

        [Fact]
        public void SavedPartsAreWhatAFreshLoadReads()
        {
            PartItem part = CLEDParser.List_PartItem[3];
            part.StyleSelectIndex = 4;
            part.RGBValue[1] = 128;
            part.Speed[1] = 1;
            part.LEDEffect = false;
            CLEDParser.SaveData(true);

            List<PartItem> loaded = CLEDParser.Load();
            Assert.Equal(CLEDParser.List_PartItem.Count, loaded.Count);
            for (int i = 0; i < loaded.Count; i++)
            {
                // Comparing every public field means a field dropped by either the save or the
                // load fails the test.
                foreach (FieldInfo field in typeof(PartItem).GetFields())
                    Assert.Equal(field.GetValue(CLEDParser.List_PartItem[i]), field.GetValue(loaded[i]));
            }
        }

        [Fact]
        public void FocusIsThePartsTheOtherSideChanged()
        {
            PartItem part = CLEDParser.List_PartItem[1];
            int style = part.StyleSelectIndex;
            part.StyleSelectIndex = style + 1;
            CLEDParser.SaveData(false);
            part.StyleSelectIndex = style;

            // Reading GetFocusIndex returns the parts changed by SaveData(false), copies their
            // saved values back (style + 1 again) and clears itself, so a second read is empty.
            Assert.Equal(new List<int> { 1 }, CLEDParser.GetFocusIndex);
            Assert.Equal(style + 1, part.StyleSelectIndex);
            Assert.Empty(CLEDParser.GetFocusIndex);
        }

        [Fact]
        public void SupportedDevicesGiveTheirItemType()
        {
            Assert.Equal("M01", CLEDParser.CheckSupportDevice("MS-7B10_1"));
            // A device that is not supported gives an empty item type.
            Assert.Equal("", CLEDParser.CheckSupportDevice("VID_0000&PID_0000"));
        }
    }
}
