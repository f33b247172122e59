/*
 * Drives the part-selection, style and profile panels of the main window. SetSyncState takes a
 * stack button whose Tag holds a '|'-separated style name, device key, start index and item count.
 * It copies that slice of CLEDParser.List_PartItem into tempList and builds up to ten device
 * buttons. Checking one of those buttons runs PartName_Checked, which calls SetStyleZone to
 * rebuild the style page, speed and brightness levels and palette text for that part;
 * SetZoneAllSync fills the same style panel from the all-sync lists instead. The profile handlers
 * keep listProfiles, StackPanel_Profile_Child and the .ML3 files under App.DirPath in step,
 * reading each sender's Tag as its position in listProfiles.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MLModule;
using SyncData;

namespace MysticLight3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Makes tBtn the only selected stack button and rebuilds the device panel for its items.
        /// The Tag must split into at least four '|' parts, and the item count in tags[3] must be
        /// at least one (at least two when the second-button branch below is taken), because
        /// tempList[0] and DeviceButtonArray[1] are read unconditionally.
        /// </summary>
        public void SetSyncState(ToggleButton tBtn)
        {
            // Selecting a single part clears the all-sync and party modes, so only this button
            // stays checked.
            tBtn.IsChecked = true;
            AllSync.IsChecked = false;
            Party.IsChecked = false;
            bSelectParty = false;
            int currentIndex = 0;
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (StackButtonArray[i] != null)
                {
                    // Tag is typed object, so this != compares references rather than string
                    // contents.
                    if (StackButtonArray[i].stack_button.Tag != tBtn.Tag)
                    {
                        StackButtonArray[i].stack_button.IsChecked = false;
                    }
                    else
                    {
                        // Restores the select-all choice remembered on the matching stack button,
                        // and records its position for the iKeepPartIndex write further down.
                        CheckBox_SelectAll.SelectAll.IsChecked = StackButtonArray[i].bSelectAll;
                        CheckBox_SelectAll.SetState(StackButtonArray[i].bSelectAll);
                        currentIndex = i;
                    }

                    // SyncCheck is disabled on every stack button, including the one just
                    // selected.
                    StackButtonArray[i].SyncCheck.IsEnabled = false;
                }
            }

            var tags = tBtn.Tag.ToString().Split('|');

            var iItemIndex = Convert.ToInt32(tags[2]);

            CurrentPartStartIndex = Convert.ToInt32(tags[2]);

            // tags[3] is the number of consecutive List_PartItem entries this button covers; it
            // drives the select-all visibility and the tempList copy below.
            var sItemType = Convert.ToInt32(tags[3]);

            CurrentPartTag = tBtn.Tag.ToString();
            // Picks the heading text from the style name in tags[0].
            switch (tags[0].ToString())
            {
                case "Style_Button_VGA":
                case "Style_Button_KeyBoard":
                case "Style_Button_Mouse":
                case "Style_Button_Earphone":
                case "Style_Button_Fan":
                case "Style_Button_Mousemat":
                case "Style_Button_EarphoneStand":
                case "Style_Button_Monitor":
                    // Expects a List_PartItem entry whose MainDevice equals tags[1]; its ShowName
                    // becomes the heading.
                    ShowDeviceName.Content = CLEDParser.List_PartItem.Find(x => x.MainDevice == tags[1]).ShowName;
                    break;
                case "Style_Button_SLI":
                    ShowDeviceName.Content = "SLI";
                    break;
                case "Style_Button_MB":
                    ShowDeviceName.Content = App.mb_control.MB_Info.Market;
                    break;
                default:
                    // A DRAM button gets a fixed heading when App.ApacerPart contains "MOD". Every
                    // other unlisted style shows tags[1] as it stands.
                    if (tags[0].ToString() == "Style_Button_DRAM" && App.ApacerPart.IndexOf("MOD") > -1)
                    {
                        ShowDeviceName.Content = "ZADAK MOAB RGB DDR4";
                    }
                    else
                    {
                        ShowDeviceName.Content = tags[1].ToString();
                    }

                    break;
            }

            // A failure while setting the middle image is only logged, so the device list is still
            // built.
            try
            {
                SetMiddleImage(tags[0].ToString(), tags[1].ToString());
            }
            catch (Exception ex)
            {
                App.LogMessage.WriteErrLog("Sync State SetMiddleImage catch : " + ex.Message);
            }


            // The select-all box appears only when the button covers more than one item.
            if (sItemType > 1)
            {
                CheckBox_SelectAll.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                CheckBox_SelectAll.Visibility = System.Windows.Visibility.Collapsed;
            }

            // A new array means no button from the previous part stays reachable through
            // DeviceButtonArray.
            DeviceButtonArray = new UserControl_DeviceBTN[DeviceButtonArraySize];

            tempList.Clear();

            // Copies items start..start+count-1, e.g. start 12 and count 3 gives entries 12, 13
            // and 14.
            int jStartIndex = Convert.ToInt32(tags[2]);

            for (int j = 0; j < sItemType; j++)
            {
                tempList.Add(CLEDParser.List_PartItem[jStartIndex + j]);
            }

            // For VGA entries with more than one item, the first is dropped and the start index is
            // moved past it. Continuing the example, the list becomes 13 and 14 and
            // CurrentPartStartIndex becomes 13.
            if (tags[0].ToString().IndexOf("VGA") > -1 && tempList.Count > 1)
            {
                tempList.RemoveAt(0);
                CurrentPartStartIndex++;
            }

            // Ten device buttons fit on a page, so 23 items give 23/10 = 2 with a remainder, hence
            // 3 pages; 20 items give exactly 2.
            if (tempList.Count % 10 == 0)
                TotalDevicePages = tempList.Count / 10;
            else
                TotalDevicePages = tempList.Count / 10 + 1;

            CurrentDevicePage = 0;

            ComboBox_DevicePages.Items.Clear();

            for (int i = 0; i < TotalDevicePages; i++)
            {
                ComboBox_DevicePages.Items.Add("     " + (i + 1).ToString() + " / " + TotalDevicePages.ToString());
            }

            // IsBtnChangeCombo is true only while SelectedIndex is assigned here, which marks the
            // change as made by code rather than by the user.
            IsBtnChangeCombo = true;
            ComboBox_DevicePages.SelectedIndex = CurrentDevicePage;
            IsBtnChangeCombo = false;
            ShowDevicePageBtn(TotalDevicePages > 1);

            DeviceZone1.Children.Clear();

            DeviceZone2.Children.Clear();

            // Only the first page (items 0 to 9) is built here; buttons 0 to 4 go into DeviceZone1
            // and 5 to 9 into DeviceZone2, and the first constructor argument tells the two halves
            // apart.
            for (int j = 0; j < 10; j++)
            {
                if (j < tempList.Count)
                {
                    UserControl_DeviceBTN device = new UserControl_DeviceBTN(j >= 5 ? 1 : 0,
                        tempList[j].Index, tempList[j].ShowName, false);
                    device.bSelectAll = false;
                    device.Height = 60.0;
                    device.PartName.Checked += PartName_Checked;
                    device.MouseEnterCallback += DeviceMouseEnter;
                    device.MouseLeaveCallback += DeviceMouseLeave;
                    device.CheckedCallback += DeviceChecked;
                    device.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                    if (j < 5)
                    {
                        DeviceZone1.Children.Add(device);
                    }
                    else
                    {
                        DeviceZone2.Children.Add(device);
                    }

                    DeviceButtonArray[j] = device;
                }
            }

            SetAnimationOn();

            // For this chip and item-type combination the second item is preselected, its list
            // index is kept on the stack button, and select-all is forced on. Otherwise the first
            // item is checked, which runs PartName_Checked.
            if (tempList[0].Chipest[0] == EnumChipest.newType &&
                tempList[0].ItemType.IndexOf("SV") > -1)
            {
                DeviceButtonArray[1].PartName.IsChecked = true;

                StackButtonArray[currentIndex].iKeepPartIndex = DeviceButtonArray[1].iListIndex;

                CheckBox_SelectAll.SelectAll.IsChecked = true;
                CheckBox_SelectAll.SetState(true);
            }
            else
            {
                DeviceButtonArray[0].PartName.IsChecked = true;
            }

            // In select-all mode no single device stays checked; each button is unchecked and
            // flagged bSelectAll, then the highlight rectangles are cleared.
            if (CheckBox_SelectAll.SelectAll.IsChecked == true)
            {
                for (int j = 0; j < DeviceButtonArray.Length; j++)
                {
                    if (DeviceButtonArray[j] != null)
                    {
                        DeviceButtonArray[j].PartName.IsChecked = false;
                        DeviceButtonArray[j].SetState(false);
                        DeviceButtonArray[j].bSelectAll = true;
                    }
                }

                ClearAllRect();
            }

            // For "SV" items the direction radio buttons come from the registry value named "LED
            // DIRECTION" plus the first character of ExtendParameter1. "7" selects right and any
            // other result selects left.
            if (tempList[0].ItemType.IndexOf("SV") > -1)
            {
                if (CRegistry.GetKeyValue("LED",
                        "LED DIRECTION" + (tempList[0].ExtendParameter1)[0].ToString()) ==
                    "7")
                {
                    rdbRight.IsChecked = true;
                }
                else
                {
                    rdbLeft.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Makes the checked device the only selected one and loads its style page, palette values
        /// and flip side.
        /// </summary>
        private void PartName_Checked(object sender, RoutedEventArgs e)
        {
            // IsPartEvent is cleared while the handler runs, because setting IsChecked on other
            // device buttons raises Checked again. Without it the handler would re-enter itself;
            // it is set back to true at the end.
            if (IsPartEvent)
            {
                IsPartEvent = false;

                // Unchecks every device button. The one whose iListIndex equals the sender's Tag
                // also receives a simulated mouse-up.
                for (int i = 0; i < DeviceButtonArray.Length; i++)
                {
                    if (DeviceButtonArray[i] != null)
                    {
                        DeviceButtonArray[i].PartName.IsChecked = false;
                        DeviceButtonArray[i].SetState(false);
                        if (DeviceButtonArray[i].iListIndex ==
                            Convert.ToInt32((sender as System.Windows.Controls.CheckBox).Tag))
                        {
                            DeviceButtonArray[i].UserControl_MouseLeftButtonUp_1(null, null);
                        }
                    }
                }

                // The sender is rechecked after the loop above has cleared it.
                var cb = sender as System.Windows.Controls.CheckBox;
                cb.IsChecked = true;

                // SetStyleZone sets CurrentPartIndex, so every CurrentPartIndex read below refers
                // to the part just selected.
                SetStyleZone(Convert.ToInt32(cb.Tag));


                // For RGB-mode parts the colour palette focus moves to block 4.
                if (CLEDParser.List_PartItem[CurrentPartIndex].RGBMode)
                {
                    ColorPalette.ColorBlockFocus = 4;
                }

                ColorPalette.Text_ColorR.Text = CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[0].ToString();
                ColorPalette.Text_ColorG.Text = CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[1].ToString();
                ColorPalette.Text_ColorB.Text = CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[2].ToString();

                // For these devices the RGB value is mapped onto seven palette cells. A channel
                // counts as on only when it is exactly 0xff, so 254 counts as off.
                if (tempList.Count > 0 && ((tempList[0].Chipest[0] == EnumChipest.B550M_VISION &&
                                            tempList[0].DeviceName[0] == EnumDeviceName.RainbowEarphone) ||
                                           tempList[0].MainDevice == "VID_0DB0&PID_0D50"))
                {
                    // Mapping: (ff,ff,ff) gives 6, (ff,ff,off) 1, (ff,off,ff) 5, (ff,off,off) 0,
                    // (off,ff,ff) 3, (off,ff,off) 2, (off,off,ff) 4, and all channels off also
                    // gives 0.
                    if (CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[0] == 0xff)
                    {
                        if (CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[1] == 0xff)
                        {
                            if (CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[2] == 0xff)
                            {
                                ColorPalette2.GridViewSelectIndex = 6;
                            }
                            else
                            {
                                ColorPalette2.GridViewSelectIndex = 1;
                            }
                        }
                        else
                        {
                            if (CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[2] == 0xff)
                            {
                                ColorPalette2.GridViewSelectIndex = 5;
                            }
                            else
                            {
                                ColorPalette2.GridViewSelectIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        if (CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[1] == 0xff)
                        {
                            if (CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[2] == 0xff)
                            {
                                ColorPalette2.GridViewSelectIndex = 3;
                            }
                            else
                            {
                                ColorPalette2.GridViewSelectIndex = 2;
                            }
                        }
                        else
                        {
                            if (CLEDParser.List_PartItem[CurrentPartIndex].RGBValue[2] == 0xff)
                            {
                                ColorPalette2.GridViewSelectIndex = 4;
                            }
                            else
                            {
                                ColorPalette2.GridViewSelectIndex = 0;
                            }
                        }
                    }
                }

                SetFlipSide(Convert.ToInt32(cb.Tag));

                SetAnimation();
                IsPartEvent = true;
            }
        }

        /// <summary>
        /// Switches between the four colour slots of canB926MultiColors. Each slot's Tag is an
        /// "R,G,B" string such as "255,0,128".
        /// </summary>
        private void B926_PartName_Checked(object sender, RoutedEventArgs e)
        {
            // Uses the same IsPartEvent guard as PartName_Checked, since the IsChecked changes
            // below raise this handler again.
            if (IsPartEvent)
            {
                IsPartEvent = false;
                for (int i = 0; i < 4; i++)
                {
                    // Before switching, the slot still checked has its Tag parsed into
                    // Array_B926MultiColorValue[i]. Convert.ToByte throws for any part outside 0
                    // to 255.
                    if ((canB926MultiColors.Children[i] as UserControl_DeviceBTN).PartName.IsChecked == true)
                    {
                        string[] RGBStr = (canB926MultiColors.Children[i] as UserControl_DeviceBTN).PartName.Tag
                            .ToString().Split(',');
                        Array_B926MultiColorValue[i][0] = Convert.ToByte(RGBStr[0]);
                        Array_B926MultiColorValue[i][1] = Convert.ToByte(RGBStr[1]);
                        Array_B926MultiColorValue[i][2] = Convert.ToByte(RGBStr[2]);
                    }
                }

                // Assumes the canvas holds at least four children, each a UserControl_DeviceBTN.
                for (int i = 0; i < 4; i++)
                {
                    (canB926MultiColors.Children[i] as UserControl_DeviceBTN).PartName.IsChecked = false;
                    (canB926MultiColors.Children[i] as UserControl_DeviceBTN).SetState(false);
                }

                var cb = sender as System.Windows.Controls.CheckBox;
                cb.IsChecked = true;

                // The palette text shows the newly chosen slot's Tag values.
                var RGBStrA = cb.Tag.ToString().Split(',');
                ColorPalette.Text_ColorR.Text = RGBStrA[0].ToString();
                ColorPalette.Text_ColorG.Text = RGBStrA[1].ToString();
                ColorPalette.Text_ColorB.Text = RGBStrA[2].ToString();
                IsPartEvent = true;
            }
        }

        /// <summary>
        /// Rebuilds the style panel, page selector and speed/brightness levels for
        /// List_PartItem[index], and records that index as CurrentPartIndex.
        /// </summary>
        public void SetStyleZone(int index)
        {
            CurrentPartIndex = index;
            StyleZone.Children.Clear();

            // Six style buttons fit on a page, so 14 styles give 14/6 = 2 with a remainder, hence
            // 3 pages.
            if (CLEDParser.List_PartItem[index].Style.Count % 6 == 0)
                TotalStylePages = CLEDParser.List_PartItem[index].Style.Count / 6;
            else
                TotalStylePages = CLEDParser.List_PartItem[index].Style.Count / 6 + 1;

            // Opens on the page holding the saved style; StyleSelectIndex 8 gives page 8/6 = 1,
            // whose buttons cover styles 6 to 11.
            CurrentStylePage = CLEDParser.List_PartItem[index].StyleSelectIndex / 6;

            CurrentStyleIndex = CLEDParser.List_PartItem[index].StyleSelectIndex;

            ComboBox_StylePages.Items.Clear();

            for (int i = 0; i < TotalStylePages; i++)
            {
                ComboBox_StylePages.Items.Add("     " + (i + 1).ToString() + " / " + TotalStylePages.ToString());
            }

            IsBtnChangeCombo = true;
            ComboBox_StylePages.SelectedIndex = CurrentStylePage;
            IsBtnChangeCombo = false;
            ShowStylePageBtn(TotalStylePages > 1);

            // Speed[0] and Brightness[0] are the number of available levels, and 0 hides the label
            // and disables all five level buttons.
            lblSpeed.Visibility = CLEDParser.List_PartItem[index].Speed[0] == 0
                ? Visibility.Collapsed
                : Visibility.Visible;
            lblBright.Visibility = CLEDParser.List_PartItem[index].Brightness[0] == 0
                ? Visibility.Collapsed
                : Visibility.Visible;
            for (int i = 0; i < 5; i++)
            {
                listSpeedLevel[i].IsEnabled = (CLEDParser.List_PartItem[index].Speed[0] == 0 ? false : true);
                listBrightLevel[i].IsEnabled = (CLEDParser.List_PartItem[index].Brightness[0] == 0 ? false : true);

                // Level i is visible only when i is below the level count, e.g. Speed[0] = 3 shows
                // levels 0, 1 and 2.
                listSpeedLevel[i].Visibility = (CLEDParser.List_PartItem[index].Speed[0] <= i)
                    ? Visibility.Collapsed
                    : Visibility.Visible;
                listBrightLevel[i].Visibility = (CLEDParser.List_PartItem[index].Brightness[0] <= i)
                    ? Visibility.Collapsed
                    : Visibility.Visible;

                listSpeedLevel[i].IsChecked = false;
                listBrightLevel[i].IsChecked = false;
            }


            // Speed[1] and Brightness[1] give how many levels are lit. With Speed[1] = 3, levels 0
            // to 2 are checked and CurrentSpeed ends at 2; with 0, CurrentSpeed keeps its old
            // value.
            for (int i = 0; i < 5; i++)
            {
                listSpeedLevel[i].IsChecked = (i < CLEDParser.List_PartItem[index].Speed[1]) ? true : false;
                listBrightLevel[i].IsChecked = (i < CLEDParser.List_PartItem[index].Brightness[1]) ? true : false;
                if (listSpeedLevel[i].IsChecked == true)
                    CurrentSpeed = i;
                if (listBrightLevel[i].IsChecked == true)
                    CurrentBright = i;
            }

            // Both multi-colour canvases start hidden for each part.
            canMultiColors.Visibility = Visibility.Hidden;
            canB926MultiColors.Visibility = Visibility.Hidden;

            StyleButtonArray = new UserControl_StyleBTN[StyleButtonArraySize];

            // jIndex runs through the style positions on the current page, so each button carries
            // its index in the part's full style list.
            int jIndex = CurrentStylePage * 6;

            for (int j = 0; j < 6; j++)
            {
                if (jIndex < CLEDParser.List_PartItem[index].Style.Count)
                {
                    var iStyleName =
                        (CLEDParser.List_PartItem[index].Style[jIndex]).ToString();

                    UserControl_StyleBTN ds = new UserControl_StyleBTN(iStyleName, jIndex);
                    ds.Height = 80.0;
                    ds.Margin = new Thickness(0.0, 0, 0, 0);
                    ds.StyleName.Checked += StyleName_Checked;
                    // Unlike SetZoneAllSync, part styles also get a canvas MouseDown handler.
                    ds.main_canvas.MouseDown += main_canvas_MouseDown;
                    if (jIndex == CurrentStyleIndex)
                    {
                        ds.StyleName.IsChecked = true;
                    }

                    StyleZone.Children.Add(ds);
                    StyleButtonArray[j] = ds;
                }

                jIndex++;
            }
        }

        /// <summary>
        /// Fills the style panel from listAllSyncStyles, with the page and checked style taken from
        /// CurrentAllSyncStyleIndex and the palette text from CurrentAllSyncR/G/B.
        /// </summary>
        public void SetZoneAllSync()
        {
            StyleZone.Children.Clear();

            // Uses the same six-per-page paging as SetStyleZone.
            if (listAllSyncStyles.Count % 6 == 0)
                TotalStylePages = listAllSyncStyles.Count / 6;
            else
                TotalStylePages = listAllSyncStyles.Count / 6 + 1;

            CurrentStylePage = CurrentAllSyncStyleIndex / 6;

            CurrentStyleIndex = CurrentAllSyncStyleIndex;

            ComboBox_StylePages.Items.Clear();

            for (int i = 0; i < TotalStylePages; i++)
            {
                ComboBox_StylePages.Items.Add("     " + (i + 1).ToString() + " / " + TotalStylePages.ToString());
            }

            IsBtnChangeCombo = true;
            ComboBox_StylePages.SelectedIndex = CurrentStylePage;
            IsBtnChangeCombo = false;
            ShowStylePageBtn(TotalStylePages > 1);

            // Style buttons here carry their index in listAllSyncStyles.
            StyleButtonArray = new UserControl_StyleBTN[StyleButtonArraySize];

            int jIndex = CurrentStylePage * 6;

            UserControl_StyleBTN ds;
            for (int j = 0; j < 6; j++)
            {
                if (jIndex < listAllSyncStyles.Count)
                {
                    ds = new UserControl_StyleBTN(listAllSyncStyles[jIndex], jIndex);
                    ds.Height = 80.0;
                    ds.Margin = new Thickness(0.0, 0, 0, 0);
                    ds.StyleName.Checked += StyleName_Checked;
                    if (jIndex == CurrentStyleIndex)
                    {
                        ds.StyleName.IsChecked = true;
                    }

                    StyleZone.Children.Add(ds);
                    StyleButtonArray[j] = ds;
                }

                jIndex++;
            }

            ColorPalette.Text_ColorR.Text = CurrentAllSyncR.ToString();
            ColorPalette.Text_ColorG.Text = CurrentAllSyncG.ToString();
            ColorPalette.Text_ColorB.Text = CurrentAllSyncB.ToString();

            // All-sync mode shows no speed, brightness, direction or multi-colour controls.
            for (int i = 0; i < 5; i++)
            {
                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                listBrightLevel[i].Visibility = Visibility.Collapsed;
            }

            lblSpeed.Visibility = Visibility.Hidden;
            lblBright.Visibility = Visibility.Hidden;
            canDire.Visibility = Visibility.Hidden;
            canMultiColors.Visibility = Visibility.Hidden;
            canB926MultiColors.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// EditType 0 appends a new profile row named FileName; EditType 1 removes the row at
        /// index. Any other EditType, or a remove with index -1, leaves the list unchanged.
        /// </summary>
        public void ModifyProfileList(int EditType, string FileName, int index = -1)
        {
            UserControl_ProfileItem item;
            switch (EditType)
            {
                case 0:
                    item = new UserControl_ProfileItem();
                    // The new item's index equals its position at the end of listProfiles.
                    item.SetIndex(listProfiles.Count);
                    item.ProfileName.Text = FileName;
                    // Every profile row shares these handlers, which find their row through the
                    // sender's Tag.
                    item.Button_Save.Click += Button_Save_Click;
                    item.Button_Load.Click += Button_Load_Click;
                    item.Button_Delete.Click += Button_Delete_Click;
                    item.ProfileName.KeyDown += ProfileName_KeyDown;
                    item.ProfileName.GotFocus += ProfileName_GotFocus;
                    item.ProfileName.LostFocus += ProfileName_LostFocus;
                    item.ProfileName.TextChanged += ProfileName_TextChanged;
                    listProfiles.Add(item);
                    StackPanel_Profile_Child.Children.Add(item);

                    break;
                case 1:
                    if (index > -1)
                    {
                        listProfiles.RemoveAt(index);
                        StackPanel_Profile_Child.Children.Clear();
                        // After a removal, the panel is refilled and each remaining item is
                        // renumbered with its new position. This keeps the indices the handlers
                        // read in step with listProfiles.
                        for (int i = 0; i < listProfiles.Count; i++)
                        {
                            listProfiles[i].SetIndex(i);
                            StackPanel_Profile_Child.Children.Add(listProfiles[i]);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Removes each character Windows rejects in file names, so the text can be used as a
        /// profile file name.
        /// </summary>
        private void ProfileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            // Assigning Text raises this handler again, and that nested pass finds nothing more to
            // strip.
            tb.Text = tb.Text.Replace(@"\", "");
            tb.Text = tb.Text.Replace(@"/", "");
            tb.Text = tb.Text.Replace(@":", "");
            tb.Text = tb.Text.Replace(@"*", "");
            tb.Text = tb.Text.Replace(@"?", "");
            tb.Text = tb.Text.Replace(@"<", "");
            tb.Text = tb.Text.Replace(@">", "");
            tb.Text = tb.Text.Replace(@"|", "");
            tb.Text = tb.Text.Replace(@"""", "");
        }

        /// <summary>
        /// Keeps the name as it was before editing, so the rename below knows the old file and a
        /// rejected edit can be undone.
        /// </summary>
        private void ProfileName_GotFocus(object sender, RoutedEventArgs e)
        {
            var item = sender as TextBox;
            tempCurrentProfileName = item.Text;
        }

        /// <summary>
        /// Commits a profile rename when the box loses focus. The edited row is found through the
        /// TextBox Tag.
        /// </summary>
        private void ProfileName_LostFocus(object sender, RoutedEventArgs e)
        {
            var item = sender as TextBox;
            try
            {
                // Spaces are removed only for this emptiness test, so a name of spaces alone is
                // rejected while inner spaces are kept.
                string newStr = item.Text.Replace(" ", "");
                if (string.IsNullOrEmpty(newStr))
                {
                    System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileIncor"));
                    item.Text = tempCurrentProfileName;
                }
                else
                {
                    int Index = Convert.ToInt32(item.Tag);
                    bool bAlready = false;
                    for (int i = 0; i < listProfiles.Count; i++)
                    {
                        // Checks the edited row's name against every other row. A duplicate
                        // restores the old name.
                        if (i != Index && listProfiles[i].ProfileName.Text == listProfiles[Index].ProfileName.Text)
                        {
                            bAlready = true;
                            break;
                        }
                    }

                    if (bAlready)
                    {
                        System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileAlready"));
                        item.Text = tempCurrentProfileName;
                    }
                    else
                    {
                        // The .ML3 file is renamed only if one exists under the old name.
                        // File.Move throws when the new name is already taken, and the catch then
                        // restores the old text.
                        if (File.Exists(App.DirPath + tempCurrentProfileName + ".ML3"))
                        {
                            File.Move(App.DirPath + tempCurrentProfileName + ".ML3",
                                App.DirPath + item.Text + ".ML3");
                        }

                        tempCurrentProfileName = item.Text;
                    }
                }
            }
            catch
            {
                System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileIncor"));
                item.Text = tempCurrentProfileName;
            }
        }

        /// <summary>
        /// Same commit as ProfileName_LostFocus but triggered by Enter. A duplicate name only shows
        /// the message and leaves the typed text in place.
        /// </summary>
        private void ProfileName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                var item = sender as TextBox;
                try
                {
                    string newStr = item.Text.Replace(" ", "");
                    if (string.IsNullOrEmpty(newStr))
                    {
                        System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileIncor"));
                        item.Text = tempCurrentProfileName;
                    }
                    else
                    {
                        int Index = Convert.ToInt32(item.Tag);
                        bool bAlready = false;
                        for (int i = 0; i < listProfiles.Count; i++)
                        {
                            if (i != Index && listProfiles[i].ProfileName.Text == listProfiles[Index].ProfileName.Text)
                            {
                                bAlready = true;
                                break;
                            }
                        }

                        if (bAlready)
                        {
                            System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileAlready"));
                        }
                        else
                        {
                            // Once the rename succeeds, tempCurrentProfileName holds the new name,
                            // so a later focus loss renames from this name.
                            if (File.Exists(App.DirPath + tempCurrentProfileName + ".ML3"))
                            {
                                File.Move(App.DirPath + tempCurrentProfileName + ".ML3",
                                    App.DirPath + item.Text + ".ML3");
                            }

                            tempCurrentProfileName = item.Text;
                        }
                    }
                }
                catch
                {
                    System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileIncor"));
                    item.Text = tempCurrentProfileName;
                }
            }
        }


        /// <summary>
        /// Adds a profile named MyProfile plus the smallest number from 1 not already used. With
        /// MyProfile1 and MyProfile2 present, it adds MyProfile3.
        /// </summary>
        private void Button_New_Click(object sender, RoutedEventArgs e)
        {
            bool bAlready = false;
            int count = 1;
            while (true)
            {
                bAlready = false;
                for (int i = 0; i < listProfiles.Count; i++)
                {
                    if (listProfiles[i].ProfileName.Text == "MyProfile" + count.ToString())
                    {
                        bAlready = true;
                        break;
                    }
                }

                if (bAlready == false)
                {
                    break;
                }

                count++;
            }

            ModifyProfileList(0, "MyProfile" + count.ToString());
            // Scrolls to an offset equal to the viewer's visible height so the appended row comes
            // into view.
            ScrollViewer_Profile_Parent.ScrollToVerticalOffset(ScrollViewer_Profile_Parent.ActualHeight);
        }

        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            Button cb = sender as Button;
            // Any exception while saving is swallowed without a message.
            try
            {
                int Index = Convert.ToInt32(cb.Tag);
                // An empty name gives the blank-name message, a duplicate gives the already-exists
                // message, and only a unique name is saved as name + ".ML3".
                if (listProfiles[Index].ProfileName.Text != "")
                {
                    bool bAlready = false;
                    for (int i = 0; i < listProfiles.Count; i++)
                    {
                        if (i != Index &&
                            listProfiles[i].ProfileName.Text == listProfiles[Index].ProfileName.Text)
                        {
                            bAlready = true;
                            break;
                        }
                    }

                    if (bAlready)
                    {
                        System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileAlready"));
                    }
                    else
                    {
                        SaveProfile(listProfiles[Index].ProfileName.Text + ".ML3", true);
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileBlank"));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the profile file after a Yes/No confirmation and removes its row. If the file is
        /// missing, the row is removed after a not-found message.
        /// </summary>
        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            Button item = sender as Button;
            try
            {
                int Index = Convert.ToInt32(item.Tag);
                if (File.Exists(App.DirPath + listProfiles[Index].ProfileName.Text + ".ML3"))
                {
                    // Answering No keeps both the file and the row.
                    if (System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileDeleteCheck"),
                            "", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        File.Delete(App.DirPath + listProfiles[Index].ProfileName.Text + ".ML3");
                        ModifyProfileList(1, listProfiles[Index].ProfileName.Text, Index);
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileNotExists"));
                    ModifyProfileList(1, listProfiles[Index].ProfileName.Text, Index);
                }
            }
            catch
            {
                System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileNotExists"));
            }
        }

        /// <summary>
        /// Loads the row's .ML3 file and then saves the resulting state to "ML3.cfg". A missing
        /// file or any exception shows the not-found message.
        /// </summary>
        private void Button_Load_Click(object sender, RoutedEventArgs e)
        {
            Button item = sender as Button;
            try
            {
                int Index = Convert.ToInt32(item.Tag);
                if (File.Exists(App.DirPath + listProfiles[Index].ProfileName.Text + ".ML3"))
                {
                    LoadProfile(listProfiles[Index].ProfileName.Text + ".ML3", true);
                    SaveProfile("ML3.cfg", false);
                }
                else
                {
                    System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileNotExists"));
                }
            }
            catch
            {
                System.Windows.MessageBox.Show((string) this.TryFindResource("StringSentenceFileNotExists"));
            }
        }
    }
}
