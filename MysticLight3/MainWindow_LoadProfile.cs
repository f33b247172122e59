/*
 * Loads LED settings from an INI profile, applies them to the parts and the registry, and routes
 * mouse-enter highlighting to a device panel. When bProfile is true, LoadProfile first reads four
 * block colours and a current colour into ColorPalette. It then stops the all-sync thread and
 * rebuilds each per-effect list of part positions, plus that effect's optional RGB colour, from
 * the INI section of the same name. With bProfile true it also restores the all-sync style index
 * and page. It ends in ApplyProfile, which switches off LEDEffect on the listed parts, writes
 * their indices and the all-sync state to the registry once bInited is set, waits, and restarts
 * the all-sync thread. DeviceMouseEnter picks one or two panels from the first item of tempList.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;

using MLModule;


using System.Resources;
using System.Windows.Controls.Primitives;

namespace MysticLight3
{
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// With bProfile false the palette and style are kept, and only the effect lists and their
        /// colours are reloaded before ApplyProfile runs. Each value is taken only when its key
        /// reads back non-empty, so a missing key leaves that field as it was. A present value that
        /// is not a whole number from 0 to 255 makes Convert.ToByte throw FormatException or
        /// OverflowException, and the load stops at that point.
        /// </summary>
        public void LoadProfile(string filename, bool bProfile = true)
        {
            Class_INI ini = new Class_INI(filename);

            // Only a full profile reads the ColorPalette section and hands it to the palette
            // control.
            if (bProfile)
            {
                /* BlockColor */
                byte[][] bBlockColor = new byte[4][];

                // Reads keys Block0_R through Block3_B. A missing channel stays 0, so a block with
                // no keys at all becomes {0,0,0}.
                for (int i = 0; i < 4; i++)
                {
                    Byte r = 0, g = 0, b = 0;
                    // Each key is read twice. The empty default tells whether the key exists, and
                    // the second read supplies the text to convert.
                    if (ini.IniReadValue("ColorPalette", "Block" + i.ToString() + "_R", "") != "") r = Convert.ToByte(ini.IniReadValue("ColorPalette", "Block" + i.ToString() + "_R", "0"));
                    if (ini.IniReadValue("ColorPalette", "Block" + i.ToString() + "_G", "") != "") g = Convert.ToByte(ini.IniReadValue("ColorPalette", "Block" + i.ToString() + "_G", "0"));
                    if (ini.IniReadValue("ColorPalette", "Block" + i.ToString() + "_B", "") != "") b = Convert.ToByte(ini.IniReadValue("ColorPalette", "Block" + i.ToString() + "_B", "0"));

                    bBlockColor[i] = new byte[3] { r, g, b };
                }

                byte[] bRainbow = new byte[3] { 0xFF, 0x00, 0x00 };

                Byte r1 = 0, g1 = 0, b1 = 0;
                if (ini.IniReadValue("ColorPalette", "Current_R", "") != "") r1 = Convert.ToByte(ini.IniReadValue("ColorPalette", "Current_R", "0"));
                if (ini.IniReadValue("ColorPalette", "Current_G", "") != "") g1 = Convert.ToByte(ini.IniReadValue("ColorPalette", "Current_G", "0"));
                if (ini.IniReadValue("ColorPalette", "Current_B", "") != "") b1 = Convert.ToByte(ini.IniReadValue("ColorPalette", "Current_B", "0"));

                // The Current_R/G/B colour replaces the starting value, and missing channels are
                // 0; for example, a file holding only Current_G=128 gives {0,128,0}.
                bRainbow = new byte[3] { r1, g1, b1 };

                // The palette receives the four block colours as 3-byte RGB arrays at positions 0
                // to 3, and the current colour as one RGB array.
                ColorPalette.InitBlockColor(bBlockColor, bRainbow);
                ColorPalette.SetSelectionEnable(4, false);
            }

            // The sync thread is stopped before any effect list is cleared and is started again
            // only at the end of ApplyProfile, so no sync thread started here runs while the lists
            // are empty or partly refilled.
            StopAllSyncThread();

            // These scratch variables are shared by every list section below, and sListValue is
            // reset to empty before each one.
            string sListValue = "";
            string[] itemArray;
            int iIndex;
            string[] item_temp;
            
            /* list_Off */
            sListValue = "";
            // An absent or empty ListString leaves list_Off cleared and empty.
            if (ini.IniReadValue("list_Off", "ListString", "") != "") sListValue = ini.IniReadValue("list_Off", "ListString", "");
            list_Off.Clear();
            if (sListValue != "")
            {
                list_Off.Clear();
                // Tokens are split on commas with no trimming, so a space after a comma stays part
                // of the next token when it is compared.
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        // Only the first two pieces are used. For example, "A|3" matches the part
                        // whose MainDevice is "A" and whose ExtendParameter1[1] prints as "3"; a
                        // third piece is ignored.
                        item_temp = itemArray[i].Split('|');
                        // Tokens are in the form SaveProfile writes: a token containing '|' is
                        // read as MainDevice|ExtendParameter1[1] (a graphics card), "SLI" stands
                        // for ItemType "S01", and any other token is matched as a MainDevice.
                        // FindIndex returns the first matching part. A token with no match is
                        // dropped without error.
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);

                    // The stored value is the position of the part in CLEDParser.List_PartItem,
                    // not its Index property. ApplyProfile later indexes List_PartItem with it
                    // directly.
                    if (iIndex > -1) list_Off.Add(iIndex);
                }
                
            }

            /* list_NoAnimation */
            sListValue = "";
            if (ini.IniReadValue("list_NoAnimation", "ListString", "") != "") sListValue = ini.IniReadValue("list_NoAnimation", "ListString", "");
            // This section and every later one follow the same token rules as list_Off, each
            // filling only its own list.
            list_NoAnimation.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);

                    if (iIndex > -1) list_NoAnimation.Add(iIndex);
                }
            }
            // A colour channel is set only when its key exists. Without the key, NoAnimation_R/G/B
            // keep whatever they held before this load, including values left over from an earlier
            // profile.
            if (ini.IniReadValue("list_NoAnimation", "ColorR", "") != "") NoAnimation_R = Convert.ToByte(ini.IniReadValue("list_NoAnimation", "ColorR", "255"));
            if (ini.IniReadValue("list_NoAnimation", "ColorG", "") != "") NoAnimation_G = Convert.ToByte(ini.IniReadValue("list_NoAnimation", "ColorG", "0"));
            if (ini.IniReadValue("list_NoAnimation", "ColorB", "") != "") NoAnimation_B = Convert.ToByte(ini.IniReadValue("list_NoAnimation", "ColorB", "0"));

            /* list_Breathing */
            sListValue = "";
            if (ini.IniReadValue("list_Breathing", "ListString", "") != "") sListValue = ini.IniReadValue("list_Breathing", "ListString", "");
            list_Breathing.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);
                    
                    if (iIndex > -1) list_Breathing.Add(iIndex);
                }
            }
            // This follows the same pattern for the breathing colour. For example, ColorR=0,
            // ColorG=255 and no ColorB key give Breathing_R 0 and Breathing_G 255, and leave
            // Breathing_B unchanged.
            if (ini.IniReadValue("list_Breathing", "ColorR", "") != "") Breathing_R = Convert.ToByte(ini.IniReadValue("list_Breathing", "ColorR", "255"));
            if (ini.IniReadValue("list_Breathing", "ColorG", "") != "") Breathing_G = Convert.ToByte(ini.IniReadValue("list_Breathing", "ColorG", "0"));
            if (ini.IniReadValue("list_Breathing", "ColorB", "") != "") Breathing_B = Convert.ToByte(ini.IniReadValue("list_Breathing", "ColorB", "0"));

            /* list_Flashing */
            sListValue = "";
            if (ini.IniReadValue("list_Flashing", "ListString", "") != "") sListValue = ini.IniReadValue("list_Flashing", "ListString", "");
            list_Flashing.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);
                    
                    if (iIndex > -1) list_Flashing.Add(iIndex);
                }

            }
            // The flashing colour is read the same way, each channel on its own, so a profile may
            // override just one channel.
            if (ini.IniReadValue("list_Flashing", "ColorR", "") != "") Flashing_R = Convert.ToByte(ini.IniReadValue("list_Flashing", "ColorR", "255"));
            if (ini.IniReadValue("list_Flashing", "ColorG", "") != "") Flashing_G = Convert.ToByte(ini.IniReadValue("list_Flashing", "ColorG", "0"));
            if (ini.IniReadValue("list_Flashing", "ColorB", "") != "") Flashing_B = Convert.ToByte(ini.IniReadValue("list_Flashing", "ColorB", "0"));

            /* list_Marquee */
            sListValue = "";
            if (ini.IniReadValue("list_Marquee", "ListString", "") != "") sListValue = ini.IniReadValue("list_Marquee", "ListString", "");
            list_Marquee.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);
                    
                    if (iIndex > -1) list_Marquee.Add(iIndex);
                }
            }
            // The marquee colour channels follow the same present-key rule.
            if (ini.IniReadValue("list_Marquee", "ColorR", "") != "") Marquee_R = Convert.ToByte(ini.IniReadValue("list_Marquee", "ColorR", "255"));
            if (ini.IniReadValue("list_Marquee", "ColorG", "") != "") Marquee_G = Convert.ToByte(ini.IniReadValue("list_Marquee", "ColorG", "0"));
            if (ini.IniReadValue("list_Marquee", "ColorB", "") != "") Marquee_B = Convert.ToByte(ini.IniReadValue("list_Marquee", "ColorB", "0"));

            /* list_Rainbow */
            sListValue = "";
            // The rainbow, colour shift, lapped and sequence sections read only ListString; no
            // colour keys are read for them here.
            if (ini.IniReadValue("list_Rainbow", "ListString", "") != "") sListValue = ini.IniReadValue("list_Rainbow", "ListString", "");
            list_Rainbow.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);
                    
                    if (iIndex > -1) list_Rainbow.Add(iIndex);
                }
            }

            /* list_ColorShift */
            sListValue = "";
            if (ini.IniReadValue("list_ColorShift", "ListString", "") != "") sListValue = ini.IniReadValue("list_ColorShift", "ListString", "");
            // Clearing happens even when the section is missing, so a profile without
            // list_ColorShift leaves that effect with no parts.
            list_ColorShift.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);
                    
                    if (iIndex > -1) list_ColorShift.Add(iIndex);
                }

            }

            /* list_Lapped */
            sListValue = "";
            if (ini.IniReadValue("list_Lapped", "ListString", "") != "") sListValue = ini.IniReadValue("list_Lapped", "ListString", "");
            list_Lapped.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);

                    if (iIndex > -1) list_Lapped.Add(iIndex);
                }
            }
            
            /* list_Sequence */
            sListValue = "";
            if (ini.IniReadValue("list_Sequence", "ListString", "") != "") sListValue = ini.IniReadValue("list_Sequence", "ListString", "");
            // The sequence list is rebuilt from scratch in the same way as the others.
            list_Sequence.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);
                    
                    if (iIndex > -1) list_Sequence.Add(iIndex);
                }
            }

            /* list_Music */
            sListValue = "";
            // list_Music reads its list and then its own ColorR/G/B keys, as the breathing and
            // flashing sections do.
            if (ini.IniReadValue("list_Music", "ListString", "") != "") sListValue = ini.IniReadValue("list_Music", "ListString", "");
            list_Music.Clear();
            if (sListValue != "")
            {
                itemArray = sListValue.Split(',');
                for (int i = 0; i < itemArray.Length; i++)
                {
                    iIndex = -1;
                    if (itemArray[i].IndexOf("|") > -1)
                    {
                        item_temp = itemArray[i].Split('|');
                        iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == item_temp[0] && x.ExtendParameter1[1].ToString() == item_temp[1]);
                    }
                    else if (itemArray[i] == "SLI") iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType == "S01");
                    else iIndex = CLEDParser.List_PartItem.FindIndex(x => x.MainDevice == itemArray[i]);
                    if (iIndex > -1) list_Music.Add(iIndex);
                }
            }
            if (ini.IniReadValue("list_Music", "ColorR", "") != "") Music_R = Convert.ToByte(ini.IniReadValue("list_Music", "ColorR", "255"));
            if (ini.IniReadValue("list_Music", "ColorG", "") != "") Music_G = Convert.ToByte(ini.IniReadValue("list_Music", "ColorG", "0"));
            if (ini.IniReadValue("list_Music", "ColorB", "") != "") Music_B = Convert.ToByte(ini.IniReadValue("list_Music", "ColorB", "0"));

            // When the AllSyncStyleIndex key is present, CurrentStyleIndex and
            // CurrentAllSyncStyleIndex both receive the same value; otherwise both keep theirs.
            // Either way, the page and zone below are set from CurrentStyleIndex.
            if (bProfile)
            {
                /* AllSyncStyle */
                if (ini.IniReadValue("AllSyncStyleIndex", "CurrentStyleIndex", "") != "") CurrentAllSyncStyleIndex = CurrentStyleIndex = Convert.ToInt32(ini.IniReadValue("AllSyncStyleIndex", "CurrentStyleIndex", "1"));

                // IsBtnChangeCombo is true only while the combo box selection and ChangeStyleZone
                // run, and it is set back to false after them, so any code reading it during those
                // calls sees true.
                IsBtnChangeCombo = true;
                // Style indices up to 5 are on page 0 and higher ones on page 1; for example,
                // index 3 gives page 0 and index 7 gives page 1. The field and the combo box are
                // given the same page.
                CurrentStylePage = CurrentStyleIndex <= 5 ? 0 : 1;
                ComboBox_StylePages.SelectedIndex = CurrentStyleIndex <= 5 ? 0 : 1;
                ChangeStyleZone();
                IsBtnChangeCombo = false;
            }

            // ApplyProfile runs for both kinds of load, only after every list has been rebuilt.
            ApplyProfile();
        }

        /// <summary>
        /// Walks every index list in list_All and sets LEDEffect to false on the parts each entry
        /// names. It gathers their Index values into List_SwitchIndex, which is rebuilt from empty
        /// on each call as a comma-terminated string. Every entry is used as a position in
        /// CLEDParser.List_PartItem.
        /// </summary>
        public void ApplyProfile()
        {
            int loopindex = 0;
            List_SwitchIndex = "";
            foreach (var item in list_All)
            {
                for (int count = 0; count < item.Count; count++)
                {
                    // An ItemType containing "M0" anywhere switches off every M0 part in the whole
                    // list, not only this one. Two listed M0 parts therefore append each M0 Index
                    // twice.
                    if (CLEDParser.List_PartItem[item[count]].ItemType.IndexOf("M0") > -1)
                    {
                        foreach (PartItem subitem in CLEDParser.List_PartItem)
                        {
                            if (subitem.ItemType.IndexOf("M0") > -1)
                            {
                                subitem.LEDEffect = false;
                                List_SwitchIndex = List_SwitchIndex + subitem.Index.ToString() + ",";
                            }
                        }
                    }
                    else if (CLEDParser.List_PartItem[item[count]].ItemType.IndexOf("V0") > -1)
                    {
                        CLEDParser.List_PartItem[item[count]].LEDEffect = false;
                        List_SwitchIndex = List_SwitchIndex + CLEDParser.List_PartItem[item[count]].Index.ToString() + ",";

                        // When the part has more than one DeviceName, the parts that follow it in
                        // List_PartItem are switched off too. For example, a part at position 10
                        // with DeviceName.Count 3 also turns off positions 11, 12 and 13.
                        if (CLEDParser.List_PartItem[item[count]].DeviceName.Count > 1)
                        {
                            for (int index = 1; index <= CLEDParser.List_PartItem[item[count]].DeviceName.Count; index++)
                            {
                                CLEDParser.List_PartItem[item[count] + index].LEDEffect = false;
                                List_SwitchIndex = List_SwitchIndex + CLEDParser.List_PartItem[item[count] + index].Index.ToString() + ",";
                            }
                        }
                    }
                    else
                    {
                        // Any other type turns off only the listed part itself.
                        CLEDParser.List_PartItem[item[count]].LEDEffect = false;
                        List_SwitchIndex = List_SwitchIndex + CLEDParser.List_PartItem[item[count]].Index.ToString() + ",";
                    }
                }
                loopindex++;
            }

            // Nothing is written to the registry until bInited is true, but the LEDEffect changes
            // above are made either way.
            if (bInited)
            {
                // A length above 1 means at least one index was appended. The trailing comma is
                // cut, so "3,5," becomes "3,5", and only then are ML_UI_Switch stored and
                // CLEDParser.SaveData(true) called.
                if (List_SwitchIndex.Length > 1)
                {
                    List_SwitchIndex = List_SwitchIndex.Substring(0, List_SwitchIndex.Length - 1);

                    CRegistry.SetKeyValue(@"LED", @"ML_UI_Switch", List_SwitchIndex, Microsoft.Win32.RegistryValueKind.String);
                    CLEDParser.SaveData(true);
                }

                // The all-sync style index, the colour channels and the page "ALL" are written as
                // strings whenever bInited is true, even when no part was switched off.
                CRegistry.SetKeyValue(@"LED", @"CurrentAllSyncStyleIndex", CurrentAllSyncStyleIndex.ToString(), Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue(@"LED", @"CurrentAllSyncR", CurrentAllSyncR.ToString(), Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue(@"LED", @"CurrentAllSyncG", CurrentAllSyncG.ToString(), Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue(@"LED", @"CurrentAllSyncB", CurrentAllSyncB.ToString(), Microsoft.Win32.RegistryValueKind.String);
                CRegistry.SetKeyValue(@"LED", @"CurrentPartPage", "ALL", Microsoft.Win32.RegistryValueKind.String);
            }

            // The calling thread blocks for AllDelayTime before the all-sync thread is started
            // again, which is the matching step for the stop in LoadProfile.
            Thread.Sleep(AllDelayTime);

            StartAllSyncThread();
        }

        /// <summary>
        /// Chooses highlight panels by tempList[0].MainDevice, so tempList must hold at least one
        /// item. In most cases the panel is used only when it exists, and App.iEnterCallBackIndex
        /// is first lowered by that item's Index; for example, 12 minus Index 5 leaves 7. An
        /// unmatched MainDevice does nothing, and null is returned in every case.
        /// </summary>
        public Func<object> DeviceMouseEnter()
        {
            switch (tempList[0].MainDevice)
            {
                case "MS-7C06_1":

                    if (Panel_7C06_1_X299 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7C06_1_X299.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7C05_1":

                    if (Panel_7C05_1_X299M != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7C05_1_X299M.SetMouseEnterStyle();
                    }
                    break;

                // This name and the next one share Panel_7B45_2 and make the same index
                // adjustment.
                case "Z370 GAMING PRO CARBON":

                    if (Panel_7B45_2 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B45_2.SetMouseEnterStyle();
                    }
                    break;
                case "Z370 GAMING PRO CARBON AC":
                    if (Panel_7B45_2 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B45_2.SetMouseEnterStyle();
                    }
                    break;
                // Both Trident cases use Panel_B926_1 and leave App.iEnterCallBackIndex unchanged.
                case "Trident X":

                    if (Panel_B926_1 != null)
                    {
                        Panel_B926_1.SetMouseEnterStyle();
                    }
                    break;
                case "Trident X Plus":
                    if (Panel_B926_1 != null)
                    {
                        Panel_B926_1.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7B16_1":
                    if (Panel_7B16_1_B360 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B16_1_B360.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7B10_1":
                    if (Panel_7B10_1_Z390 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B10_1_Z390.SetMouseEnterStyle();
                    }
                    break;
                case "MS-7B12_1":
                    if (Panel_7B12_1_Z390 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B12_1_Z390.SetMouseEnterStyle();
                    }
                    break;
                case "MS-7B17_1":
                    if (Panel_7B17_1_Z390 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B17_1_Z390.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7B17_2":

                    if (Panel_7B17_2_Z390 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B17_2_Z390.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7B18_1":
                    if (Panel_7B18_1_Z390 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B18_1_Z390.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7B50_1":

                    if (Panel_7B50_1_Z390M != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B50_1_Z390M.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7B77_1":
                    if (Panel_7B77_1_X470 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B77_1_X470.SetMouseEnterStyle();
                    }
                    break;
                case "MS-7B78_1":
                    if (Panel_7B78_1_X470 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B78_1_X470.SetMouseEnterStyle();
                    }
                    break;

                case "MS-7B85_1":
                    if (Panel_7B85_1_B450 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B85_1_B450.SetMouseEnterStyle();
                    }
                    break;
                case "MS-7B92_1":
                    if (Panel_7B92_1_X399 != null)
                    {
                        App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                        Panel_7B92_1_X399.SetMouseEnterStyle();
                    }
                    break;

                // These four values lower App.iEnterCallBackIndex once and then style both the
                // front and back Lightning panels. Neither panel is tested before use, so both
                // must exist.
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                    App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                    Panel_1080Ti_Lightning_Front.SetMouseEnterStyle();
                    Panel_1080Ti_Lightning_Back.SetMouseEnterStyle();
                    break;

                // These three values do the same with the front and back TRIO panels.
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    App.iEnterCallBackIndex = App.iEnterCallBackIndex - tempList[0].Index;
                    Panel_1080Ti_TRIO_Front.SetMouseEnterStyle();
                    Panel_1080Ti_TRIO_Back.SetMouseEnterStyle();
                    break;
                default:
                    break;
            }

            // The method has no other result; the caller gets null after the styling above.
            return null;
        }

    }
}
