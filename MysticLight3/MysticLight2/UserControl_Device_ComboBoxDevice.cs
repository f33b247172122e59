using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SyncData;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using MLModule;
using MysticLight3;

namespace MysticLight2
{
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// One handler serves several combo boxes; it tells them apart by control Name, not by
        /// reference, so a combo box wired here whose Name matches no case is silently ignored.
        /// </summary>
        private void ComboBoxDevice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A SelectedIndex of -1 is what a ComboBox reports after its items are cleared or its
            // selection is removed, and that event must not index tempList; bInited keeps the
            // handler from acting while the panel is still being filled.
            if ((sender as ComboBox).SelectedIndex > -1 && bInited)
            {
                // Renaming one of these controls in the markup would silently turn off its branch,
                // because the string in the matching case would no longer match.
                switch ((sender as ComboBox).Name)
                {
                    // tempList runs parallel to ComboBox_Aera's items, and each entry's Index
                    // field points into CLEDParser.List_PartItem, which holds the per-area style
                    // texts and saved style selection.
                    case "ComboBox_Aera":
                        // For example, picking the third area (SelectedIndex 2) whose tempList
                        // entry has Index 7 sets App.CurrentIndex to 7, and every List_PartItem
                        // lookup below then reads entry 7.
                        App.CurrentIndex = tempList[(sender as ComboBox).SelectedIndex].Index;
                        // A fresh status object replaces the previous one so nothing from the
                        // earlier area carries over; it must exist before ComboBox_Effect is
                        // reselected below, because the effect branch writes StyleIndex into it.
                        App.CurrentStatus = new App.CCurrentStatus();
                        // The item type and saved style index are copied from the parsed part
                        // item, so the current status starts out matching what was stored for this
                        // area.
                        App.CurrentStatus.ItemType = CLEDParser.List_PartItem[App.CurrentIndex].ItemType;
                        App.CurrentStatus.StyleIndex = CLEDParser.List_PartItem[App.CurrentIndex].StyleSelectIndex;

                        // Clearing the effect items drops that combo's selection to -1; when that
                        // change arrives at this handler, the guard at the top filters it out.
                        ComboBox_Effect.Items.Clear();
                        // The positions of these texts become effect indices, and the effect
                        // branch uses the same index into the area's Style array, so StyleText and
                        // Style have to list styles in the same order.
                        foreach (string str in CLEDParser.List_PartItem[App.CurrentIndex].StyleText)
                            ComboBox_Effect.Items.Add(str);
                        // Restoring the saved style changes the selection from -1 to a real index,
                        // which raises SelectionChanged on ComboBox_Effect; when that event is
                        // routed here, the effect branch runs with App.CurrentIndex already
                        // pointing at the new area.
                        ComboBox_Effect.SelectedIndex = CLEDParser.List_PartItem[App.CurrentIndex].StyleSelectIndex;

                        // Only areas whose item type contains "SV" (a case-sensitive match) get
                        // their show-back state set; for other item types CheckBox_ShowBack keeps
                        // whatever it had.
                        if (tempList[(sender as ComboBox).SelectedIndex].ItemType.IndexOf("SV") > -1)
                        {
                            // The key comes from the first tempList entry, not from the selected
                            // area, so all areas in the list are treated as one main device for
                            // this check.
                            string sKEY = tempList[0].MainDevice;
                            // The key decides which word in the area's ShowName marks the face
                            // that is shown by default; a key not listed here leaves
                            // CheckBox_ShowBack unchanged.
                            switch (sKEY)
                            {
                                case "10DE1B0636011462":
                                case "10DE1B0636021462":
                                case "10DE1B0636031462":
                                case "10DE1B8033621462":
                                case "10DE1B8033631462":
                                case "10DE1B8033651462":
                                case "10DE1B8133061462":
                                case "10DE1B8133021462":
                                case "10DE1B8133041462":
                                case "10DE1C0332801462":
                                case "10DE1C0332811462":
                                case "10DE1C0332821462":
                                case "10DE1C0232841462":
                                case "10DE1C0232851462":
                                case "10DE1C0232861462":
                                case "10DE1B8033611462":
                                case "10DE1B80336A1462":
                                case "10DE1B8133031462":
                                case "10DE1B8133051462":
                                case "10DE1B81330C1462":
                                case "10DE1B81330D1462":
                                case "10DE1B82C3011462":
                                case "10DE1B82C3021462":
                                case "10DE1B82C3031462":
                                case "10DE1B82330F1462":
                                case "10DE1B82C3001462":
                                case "10DE1B82C3051462":
                                case "10DE1B82C3061462":
                                case "10DE1C0632891462":
                                case "10DE1C06328A1462":
                                case "10DE1B83328D1462":
                                case "10DE1B83328E1462":
                                case "100267DF34171462MSV34113F0":
                                case "100267DF34171462MSV34113F1":
                                case "100267DF34171462MSV34113F2":
                                case "100267DF34161462MSV34113F3":
                                case "100267DF34161462MSV34113F4":
                                case "100267DF34161462MSV34113F5":
                                case "100267DF34191462MSV34130F0":
                                case "100267DF34191462MSV34130F1":
                                case "100267DF34191462MSV34130F2":
                        {
                                    // The box is checked unless ShowName contains "Front"; for
                                    // example, a name containing "Front" gives false, while a name
                                    // without that word gives true.
                                    CheckBox_ShowBack.IsChecked = tempList[(sender as ComboBox).SelectedIndex].ShowName.IndexOf("Front") > -1 ? false : true;
                                    break;
                                }
                                // For this group of keys the default face is the one whose
                                // ShowName contains "Side" rather than "Front".
                                case "10DE1B0636601462":
                                case "10DE1B0636611462":
                                case "10DE1B0636621462":
                                case "10DE1B0636641462":
                                case "10DE1B06120F10DE":
                                    {
                                        // A name containing "Side" leaves the box unchecked, and
                                        // any other area name checks it.
                                        CheckBox_ShowBack.IsChecked = tempList[(sender as ComboBox).SelectedIndex].ShowName.IndexOf("Side") > -1 ? false : true;
                                        break;
                                    }
                                // This group follows the same "Front" rule as the first group,
                                // kept as a separate case.
                                case "10DE1B06360B1462":
                                case "10DE1B06360C1462":
                                case "10DE1B06360D1462":
                                    {
                                        CheckBox_ShowBack.IsChecked = (tempList[(sender as ComboBox).SelectedIndex].ShowName.IndexOf("Front") > -1) ? false : true;
                                        break;
                                    }
                            }
                        }
                        // The first brightness control stands in for the whole group: if it is
                        // disabled, none of the brightness levels are touched for this area.
                        if (listBrightLevel[0].IsEnabled)
                        {
                            // Every level is unchecked first so that exactly one ends up checked
                            // after the stored level is applied.
                            for (int i = 0; i < listBrightLevel.Count; i++)
                            {
                                listBrightLevel[i].IsChecked = false;
                            }
                            // Brightness[1] holds a 1-based level, and 0 falls back to the fifth
                            // control; for example, a stored 3 checks listBrightLevel[2], and a
                            // stored 0 checks listBrightLevel[4]. A stored value larger than the
                            // list's count would throw an index error.
                            if (tempList[(sender as ComboBox).SelectedIndex].Brightness[1] == 0)
                                listBrightLevel[4].IsChecked = true;
                            else
                                listBrightLevel[tempList[(sender as ComboBox).SelectedIndex].Brightness[1] - 1].IsChecked = true;
                        }
                        // As with brightness, the first speed control decides whether the speed
                        // levels are refreshed at all.
                        if (listSpeedLevel[0].IsEnabled)
                        {
                            // Only indices 0 to 2 are cleared by the i <= 2 test, so this part of
                            // the code works with three speed levels.
                            for (int i = 0; i < listBrightLevel.Count; i++)
                            {
                                if (i <= 2)
                                {
                                    listSpeedLevel[i].IsChecked = false;
                                }
                            }

                            // Speed[1] is also 1-based, but 0 falls back to the middle control; a
                            // stored 0 checks listSpeedLevel[1], and a stored 3 checks
                            // listSpeedLevel[2].
                            if (tempList[(sender as ComboBox).SelectedIndex].Speed[1] == 0)
                                listSpeedLevel[1].IsChecked = true;
                            else
                                listSpeedLevel[tempList[(sender as ComboBox).SelectedIndex].Speed[1] - 1].IsChecked = true;

                        }
                        // Palette handling at area-selection time applies only in the plain
                        // palette mode; in seven-colour or rainbow mode, the effect branch decides
                        // swatch and palette state instead.
                        if (!bSevenColor && !bRainbowColor)
                        {
                            // Only the LEDGC40 chip set gets handled here, and only the first
                            // Chipest entry is checked; areas with any other chip set leave the
                            // palette as it was.
                            switch (tempList[(sender as ComboBox).SelectedIndex].Chipest[0])
                            {
                                case EnumChipest.LEDGC40:
                                    {
                                        // On an LEDGC40 chip, DRAM areas keep the palette in its
                                        // current state, and every other device name has it
                                        // disabled.
                                        switch (tempList[(sender as ComboBox).SelectedIndex].DeviceName[0])
                                        {
                                            case EnumDeviceName.DRAM:
                                                break;
                                            default:
                                                ColorPaletteEnable(false);
                                                break;
                                        }
                                        break;
                                    }
                            }
                        }
                        // RGBValue holds the area's stored red, green and blue components in
                        // positions 0, 1 and 2, and each one is shown as decimal text.
                        TextBox_ColorR.Text = tempList[(sender as ComboBox).SelectedIndex].RGBValue[0].ToString();
                        TextBox_ColorG.Text = tempList[(sender as ComboBox).SelectedIndex].RGBValue[1].ToString();
                        TextBox_ColorB.Text = tempList[(sender as ComboBox).SelectedIndex].RGBValue[2].ToString();
                        // The animation is refreshed last, after the effect list, levels, palette
                        // and colour fields all reflect the new area.
                        SetAnimation();
                        break;
                    // The effect combo's SelectedIndex is used both as the status style index and
                    // as the index into the selected area's Style array, so its items must match
                    // that array's order.
                    case "ComboBox_Effect":
                        // This writes into the CurrentStatus object that the area branch creates,
                        // so the stored style follows the user's latest effect choice.
                        App.CurrentStatus.StyleIndex = (sender as ComboBox).SelectedIndex;
                        // There are three exclusive modes: with seven colours only swatch enabling
                        // changes, rainbow mode uses per-chip index bands, and otherwise the
                        // palette is switched per device and style.
                        if (bSevenColor)
                        {
                            // The chosen effect index picks the EnumStyle from the selected area's
                            // Style array.
                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                            {

                                // Off and FlowingForce1 use no user colour, so every swatch is
                                // disabled for them.
                                case EnumStyle.Off:
                                case EnumStyle.FlowingForce1:
                                    {
                                        for (int i = 0; i < listColor.Count; i++)
                                        {
                                            listColor[i].IsEnabled = false;
                                        }
                                        break;
                                    }
                                // Every other style enables all the swatches again, undoing an
                                // earlier disable.
                                default:
                                    {
                                        for (int i = 0; i < listColor.Count; i++)
                                        {
                                            listColor[i].IsEnabled = true;

                                        }
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // In rainbow mode, the chip set of the selected area decides how
                            // swatches, the current colour and the palette react to the effect
                            // index.
                            if (bRainbowColor)
                            {
                                switch (tempList[ComboBox_Aera.SelectedIndex].Chipest[0])
                                {
                                    // LEDGC54 areas leave swatches, colour selection and palette
                                    // exactly as they were.
                                    case EnumChipest.LEDGC54:
                                        {
                                            break;
                                        }
                                    case EnumChipest.LEDGC50:
                                        {
                                            // LEDGC50 splits the effect indices into three bands:
                                            // 0 to 5, 6 to 8, and 9 and above. For example, index
                                            // 4 falls in the first band, index 7 in the second,
                                            // and index 10 in the third.
                                            if ((sender as ComboBox).SelectedIndex < 6)
                                            {
                                                // In the first band, swatch 0 is unavailable and
                                                // every other swatch can be picked.
                                                listColor[0].IsEnabled = false;
                                                for (int i = 1; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = true;
                                                }
                                                // If swatch 0 was the current colour, it has just
                                                // been disabled, so selection moves to swatch 1 by
                                                // calling the click handler directly with a null
                                                // event argument.
                                                if (App.main_window.iColorSelect == 0)
                                                    pathColor_MouseLeftButtonUp(listColor[1], null);

                                            }
                                            else if ((sender as ComboBox).SelectedIndex < 9)
                                            {
                                                // Swatch 0 is enabled before it is selected through
                                                // the click handler, and only after that are the
                                                // other swatches disabled, leaving swatch 0 as the
                                                // only choice.
                                                listColor[0].IsEnabled = true;
                                                pathColor_MouseLeftButtonUp(listColor[0], null);
                                                for (int i = 1; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = false;
                                                }
                                            }
                                            else
                                            {
                                                // For indices 9 and up, areas in RGB mode jump to
                                                // swatch 0; otherwise the current selection is kept,
                                                // except that 0 becomes 1. For example, iColorSelect
                                                // 3 reselects swatch 3, and iColorSelect 0 selects
                                                // swatch 1.
                                                if (tempList[ComboBox_Aera.SelectedIndex].RGBMode)
                                                    pathColor_MouseLeftButtonUp(listColor[0], null);
                                                else
                                                    pathColor_MouseLeftButtonUp(listColor[App.main_window.iColorSelect == 0 ? 1 : App.main_window.iColorSelect], null);
                                                // All swatches end up enabled in this band,
                                                // whichever one was just selected.
                                                for (int i = 0; i < listColor.Count; i++)
                                                    listColor[i].IsEnabled = true;
                                            }
                                            break;
                                        }
                                    case EnumChipest.LEDGC51:
                                        {
                                            // LEDGC51 uses the same index bands as LEDGC50, but
                                            // areas whose ShowName contains "Front" skip them;
                                            // they only have the palette disabled, and their
                                            // swatch enabling is left as it was.
                                            if (tempList[ComboBox_Aera.SelectedIndex].ShowName.IndexOf("Front") > -1)
                                            {
                                                ColorPaletteEnable(false);
                                            }
                                            else if ((sender as ComboBox).SelectedIndex < 6)
                                            {
                                                // For effect indices 0 to 5, swatch 0 is disabled
                                                // and swatches 1 onwards are enabled, the same as
                                                // LEDGC50's first band.
                                                listColor[0].IsEnabled = false;
                                                for (int i = 1; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = true;
                                                }
                                                // A current selection of swatch 0 would point at a
                                                // disabled swatch, so the selection moves to swatch
                                                // 1.
                                                if (App.main_window.iColorSelect == 0)
                                                    pathColor_MouseLeftButtonUp(listColor[1], null);
                                            }
                                            else if ((sender as ComboBox).SelectedIndex < 9)
                                            {
                                                // For indices 6 to 8, swatch 0 must be enabled
                                                // before the click handler selects it, and then
                                                // every other swatch is disabled.
                                                listColor[0].IsEnabled = true;
                                                pathColor_MouseLeftButtonUp(listColor[0], null);
                                                for (int i = 1; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = false;
                                                }
                                            }
                                            else
                                            {
                                                // Unlike the LEDGC50 branch, here the swatches are
                                                // enabled before the colour is reselected, so the
                                                // chosen swatch is already enabled when its click
                                                // handler runs.
                                                for (int i = 0; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = true;
                                                }
                                                // RGB-mode areas select swatch 0; other areas keep
                                                // the current swatch, with 0 mapped to 1, as in the
                                                // LEDGC50 case.
                                                if (tempList[ComboBox_Aera.SelectedIndex].RGBMode)
                                                    pathColor_MouseLeftButtonUp(listColor[0], null);
                                                else
                                                    pathColor_MouseLeftButtonUp(listColor[App.main_window.iColorSelect == 0 ? 1 : App.main_window.iColorSelect], null);
                                            }
                                            // This call runs after every branch of the LEDGC51
                                            // case and keeps the palette off for "Front" areas.
                                            ColorPaletteEnable(tempList[ComboBox_Aera.SelectedIndex].ShowName.IndexOf("Front") == -1);
                                            break;
                                        }
                                    // LEDGC32 uses the effect index itself: 0 turns the palette
                                    // off, 1 is a single-colour case, and 2 and above allow swatch
                                    // 0.
                                    case EnumChipest.LEDGC32:
                                        {
                                            // Front areas only get the palette disabled, but the
                                            // pathColor0 and swatch updates after this if-chain
                                            // still run for them.
                                            if (tempList[ComboBox_Aera.SelectedIndex].ShowName.IndexOf("Front") > -1)
                                            {
                                                ColorPaletteEnable(false);
                                            }
                                            else if ((sender as ComboBox).SelectedIndex == 0)
                                            {
                                                ColorPaletteEnable(false);
                                            }
                                            else
                                            {
                                                // In RGB mode, index 1 selects swatch 1 and keeps
                                                // the palette on, while index 2 and above select
                                                // swatch 0 and turn the palette off; for example,
                                                // index 1 gives swatch 1 with the palette on, and
                                                // index 3 gives swatch 0 with it off.
                                                if (tempList[ComboBox_Aera.SelectedIndex].RGBMode)
                                                {
                                                    if ((sender as ComboBox).SelectedIndex < 2)
                                                    {
                                                        pathColor_MouseLeftButtonUp(listColor[1], null);
                                                        ColorPaletteEnable(true);
                                                    }
                                                    else
                                                    {
                                                        pathColor_MouseLeftButtonUp(listColor[0], null);
                                                        ColorPaletteEnable(false);
                                                    }
                                                }
                                                else
                                                {
                                                    // Without RGB mode, the palette is on for every
                                                    // index above 0, and a current selection of swatch 0
                                                    // moves to swatch 1.
                                                    if (App.main_window.iColorSelect == 0)
                                                    {
                                                        pathColor_MouseLeftButtonUp(listColor[1], null);
                                                    }
                                                    ColorPaletteEnable(true);
                                                }
                                            }
                                            // This runs after every branch above, including Front
                                            // areas and index 0; pathColor0 is usable only from
                                            // index 2 on, so index 1 disables it and index 2
                                            // enables it.
                                            pathColor0.IsEnabled = ((sender as ComboBox).SelectedIndex >= 2) ? true : false;
                                            // Swatches from 1 onwards are enabled in every LEDGC32
                                            // case, whatever happened to the palette.
                                            for (int i = 1; i < listColor.Count; i++)
                                            {
                                                listColor[i].IsEnabled = true;
                                            }
                                            break;
                                        }
                                    // Rainbow-mode areas on any chip set not listed above keep
                                    // their current swatch and palette state.
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // In plain palette mode, the first Chipest entry is checked first;
                                // LEDGC52 and LEDGC30 areas never offer the palette, whatever the
                                // effect.
                                if (tempList[ComboBox_Aera.SelectedIndex].Chipest[0] == EnumChipest.LEDGC52 ||
                                    tempList[ComboBox_Aera.SelectedIndex].Chipest[0] == EnumChipest.LEDGC30)
                                {
                                    ColorPaletteEnable(false);
                                }
                                else if (tempList[ComboBox_Aera.SelectedIndex].Chipest[0] == EnumChipest.LEDGC40)
                                {
                                    // LEDGC40 decides by the area's first device name: DRAM is
                                    // handled per board key, and any other device name has the
                                    // palette disabled.
                                    switch (tempList[ComboBox_Aera.SelectedIndex].DeviceName[0])
                                    {
                                        case EnumDeviceName.DRAM:
                                            // This key is read from the selected area, unlike the
                                            // later switch, which reads the key of tempList[0].
                                            switch (tempList[ComboBox_Aera.SelectedIndex].MainDevice)
                                            {
                                                // For these two listed keys the DRAM palette stays
                                                // off for every effect.
                                                case "MS-7B24_2":
                                                case "MS-7B27_1":
                                                    {
                                                        this.ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    // For every other DRAM key the palette is on only
                                                    // for the six styles listed, and any other style
                                                    // turns it off.
                                                    switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                    {
                                                        case EnumStyle.WATERFALLS2:
                                                        case EnumStyle.RAINBOW3:
                                                        case EnumStyle.WAVE3:
                                                        case EnumStyle.Flash:
                                                        case EnumStyle.Breathing2:
                                                        case EnumStyle.SmartVoice:
                                                            {
                                                                ColorPaletteEnable(true);
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                ColorPaletteEnable(false);
                                                                break;
                                                            }
                                                    }
                                                    break;
                                            }
                                            break;
                                        // LEDGC40 areas that are not DRAM have no palette in this
                                        // mode, whatever the effect.
                                        default:
                                            {
                                                ColorPaletteEnable(false);
                                                break;
                                            }
                                    }
                                }

                                else if (tempList[ComboBox_Aera.SelectedIndex].Chipest[0] == EnumChipest.LEDGC41)
                                {
                                    // LEDGC41 follows the same pattern as LEDGC32's palette rule
                                    // without the swatch handling: Front areas and effect index 0
                                    // have the palette off, and every other index has it on.
                                    if (tempList[ComboBox_Aera.SelectedIndex].ShowName.IndexOf("Front") > -1)
                                    {
                                        ColorPaletteEnable(false);
                                    }
                                    else if ((sender as ComboBox).SelectedIndex == 0)
                                    {
                                        ColorPaletteEnable(false);
                                    }
                                    else
                                        ColorPaletteEnable(true);
                                }
                                else
                                {
                                    // All other chip sets are switched on the first area's
                                    // main-device key. Each case either lists the styles that
                                    // disable the palette, with enable as the default, or lists
                                    // the styles that enable it, with disable as the default. A
                                    // key not listed here leaves the palette unchanged.
                                    switch (tempList[0].MainDevice)
                                    {
                                        // These board keys share one table, in which the listed
                                        // styles (Off, FlowingForce1 and the multi-colour or
                                        // rainbow variants) disable the palette and any other
                                        // style enables it.
                                        case "X299 GAMING M7 ACK":
                                        case "X299 XPOWER GAMING AC":
                                        case "X299 SLI PLUS":
                                        case "X299 GAMING PRO CARBON":
                                        case "X299 GAMING PRO CARBON AC":
                                        case "Z270 GODLIKE GAMING PRO CARBON":
                                        case "Z370 GODLIKE GAMING":
                                        case "X299 TOMAHAWK":
                                        case "X299 TOMAHAWK AC":
                                        case "X299 TOMAHAWK ARCTIC":
                                        case "X299 TOMAHAWK ARCTIC AC":
                                        case "X299M GAMING PRO CARBON AC":
                                        case "X399 GAMING PRO CARBON AC":
                                        case "X399 SLI PLUS":
                                        case "Z370 GAMING CARBON":
                                        case "Z370 GAMING M5":
                                        case "Z370 KRAIT GAMING":
                                        case "Z370 SLI PLUS":
                                        case "Z370 TOMAHAWK":
                                        case "Z370 GAMING PRO CARBON":
                                        case "Z370 GAMING PRO CARBON AC":
                                        case "Z370I GAMING PRO CARBON AC":
                                        case "Z370 Gaming Aegis Ti3":
                                        case "B360 Gaming Aegis 3 8":
                                        case "MS-7B16_1":
                                        case "MS-7B77_1":
                                        case "MS-7B78_1":
                                        case "MS-7B85_1":
                                        case "MS-7B92_1":
                                            // The style comes from the selected area's Style array
                                            // at the effect index, so with ComboBox_Aera on area 2
                                            // and effect index 5, the lookup is
                                            // tempList[2].Style[5].
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.RAINBOW4:
                                                case EnumStyle.Off:
                                                case EnumStyle.CORLORFUL3:
                                                case EnumStyle.WATERFALL2:
                                                case EnumStyle.SPECTRUM1:
                                                case EnumStyle.SPECTRUM2:
                                                case EnumStyle.SPECTRUM3:
                                                case EnumStyle.RAINBOW8_0:
                                                case EnumStyle.RAINBOW8_1:
                                                case EnumStyle.RAINBOW8_3:
                                                case EnumStyle.RAINBOW9_0:
                                                case EnumStyle.RAINBOW9_1:
                                                case EnumStyle.RAINBOW9_2:
                                                case EnumStyle.RAINBOW9_3:
                                                case EnumStyle.RAINBOW9_4:
                                                case EnumStyle.RAINBOW9_6:
                                                case EnumStyle.RAINBOW9_7:
                                                case EnumStyle.RAINBOW9_8:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // For these two keys the default flips: only the four
                                        // listed styles enable the palette, and every other style
                                        // turns it off.
                                        case "Z370 Gaming Infinite X":
                                        case "B360 Gaming Infinite A":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.Breathing2:
                                                case EnumStyle.RAINBOW5:
                                                case EnumStyle.WAVE5:
                                                case EnumStyle.SmartVoice:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // For these two keys the palette is on only for
                                        // WATERFALLS2.
                                        case "H310 Gaming Nightblade MI3 8":
                                        case "H310 Gaming Trident3":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALLS2:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // This single key uses the same WATERFALLS2-only rule as
                                        // the previous case.
                                        case "VID_2516&PID_003B":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALLS2:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // For this key, FlowingForce1, WAVE4, WATERFALL3 and
                                        // WATERFALL5 disable the palette, and any other style
                                        // enables it.
                                        case "VID_28DA&PID_1101":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.WAVE4:
                                                case EnumStyle.WATERFALL3:
                                                case EnumStyle.WATERFALL5:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // These two keys disable the palette for the six listed
                                        // styles and enable it for the rest.
                                        case "VID_1B1C&PID_1B20":
                                        case "VID_1B1C&PID_1B2D":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.SYNCHRONAL3:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.Meteor:
                                                case EnumStyle.WATERFALL6:
                                                case EnumStyle.SYNCHRONAL1:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // For these two keys, FlowingForce1, COLORFUL6 and WAVE4
                                        // disable the palette, and any other style enables it.
                                        case "VID_0D22&PID_0B70":
                                        case "VID_0D22&PID_0B80":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.WAVE4:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // An enable-list case: only WATERFALLS2 and WATERFALL5
                                        // turn the palette on for this key.
                                        case "VID_0DB0&PID_0B40":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALLS2:
                                                case EnumStyle.WATERFALL5:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case: the five listed styles turn the
                                        // palette off, and every other style turns it on.
                                        case "VID_0DB0&PID_0B50":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.WATERFALL3:
                                                case EnumStyle.Telecentric:
                                                case EnumStyle.Twinkle:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // An enable-list case: only WATERFALLS2, RAINBOW3 and
                                        // WAVE3 allow the palette for this key.
                                        case "VID_0DB0&PID_0D20":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALLS2:
                                                case EnumStyle.RAINBOW3:
                                                case EnumStyle.WAVE3:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // These three keys share a disable list of FlowingForce1,
                                        // SYNCHRONAL3, WATERFALL3 and SYNCHRONAL1.
                                        case "VID_28DA&PID_3101":
                                        case "VID_1B1C&PID_1B1E":
                                        case "VID_1B1C&PID_1B34":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.SYNCHRONAL3:
                                                case EnumStyle.WATERFALL3:
                                                case EnumStyle.SYNCHRONAL1:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // These five keys share a disable list of FlowingForce1,
                                        // COLORFUL6 and WATERFALL3, and any other style enables
                                        // the palette.
                                        case "VID_0D22&PID_0D60":
                                        case "VID_0D22&PID_0D7A":
                                        case "VID_0D22&PID_0D7B":
                                        case "VID_0D22&PID_0D7C":
                                        case "VID_0D22&PID_0D70":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.WATERFALL3:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case: FlowingForce1, COLORFUL6 and
                                        // SYNCHRONAL1 turn the palette off, and other styles turn
                                        // it on.
                                        case "CORSAIR VENGEANCE RGB PRO":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.SYNCHRONAL1:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // These four keys share the longest disable list in this
                                        // switch, eleven styles; any style outside it enables the
                                        // palette.
                                        case "ZADAK511 SHIELD RGB DDR4":
                                        case "HyperX DIMM":
                                        case "CORSAIR VENGEANCE RGB":
                                        case "GALAX GAMER III Aurora RGB":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.SYNCHRONAL3:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.DoubleFlashing:
                                                case EnumStyle.WATERFALL3:
                                                case EnumStyle.SYNCHRONAL1:
                                                case EnumStyle.Marquee:
                                                case EnumStyle.Lightning:
                                                case EnumStyle.Stack:
                                                case EnumStyle.Planetary:
                                                case EnumStyle.Ripple:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case with nine styles, including the
                                        // WAVE4, Flowing5 and Rainbow5 variants.
                                        case "Ballistix Tracer":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.SYNCHRONAL3:
                                                case EnumStyle.WATERFALL4:
                                                case EnumStyle.WAVE4:
                                                case EnumStyle.Flowing5:
                                                case EnumStyle.Rainbow5:
                                                case EnumStyle.WATERFALL6:
                                                case EnumStyle.SYNCHRONAL1:
                                                case EnumStyle.Ripple:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case: FlowingForce1, COLORFUL6 and
                                        // SYNCHRONAL1 turn the palette off.
                                        case "HyperX Predator DDR4 RGB":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.SYNCHRONAL1:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // This case matches a main-device key equal to the text
                                        // "DRAM", which is separate from the EnumDeviceName.DRAM
                                        // check used for LEDGC40 above; WATERFALL3, FlowingForce1
                                        // and COLORFUL6 disable the palette.
                                        case "DRAM":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALL3:
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.COLORFUL6:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case with six styles, including
                                        // Streaming, Plane5V and Telecentric.
                                        case "PATRIOT VIPER RGB":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.Streaming:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.Plane5V:
                                                case EnumStyle.WATERFALL3:
                                                case EnumStyle.Telecentric:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case: FlowingForce1, WAVE4 and WATERFALL3
                                        // turn the palette off.
                                        case "VID_0D22&PID_2871":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.WAVE4:
                                                case EnumStyle.WATERFALL3:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case with only FlowingForce1 and
                                        // WATERFALL3.
                                        case "VID_2516&PID_0053":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.WATERFALL3:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case: FlowingForce1, Breathing2 and
                                        // COLORFUL6 turn the palette off.
                                        case "VID_1FC9&PID_000B":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.Breathing2:
                                                case EnumStyle.COLORFUL6:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // An enable-list case: five styles allow the palette for
                                        // this key, and every other style disables it.
                                        case "VID_0DB0&PID_0537":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALLS2:
                                                case EnumStyle.RAINBOW3:
                                                case EnumStyle.WAVE3:
                                                case EnumStyle.Flash:
                                                case EnumStyle.RAINBOW6:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // An enable-list case drawn from the RAINBOW10 family:
                                        // only the sixteen listed variants turn the palette on.
                                        case "VID_0DB0&PID_48D1":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.RAINBOW10_2:
                                                case EnumStyle.RAINBOW10_4:
                                                case EnumStyle.RAINBOW10_6:
                                                case EnumStyle.RAINBOW10_7:
                                                case EnumStyle.RAINBOW10_8:
                                                case EnumStyle.RAINBOW10_13:
                                                case EnumStyle.RAINBOW10_15:
                                                case EnumStyle.RAINBOW10_19:
                                                case EnumStyle.RAINBOW10_21:
                                                case EnumStyle.RAINBOW10_25:
                                                case EnumStyle.RAINBOW10_26:
                                                case EnumStyle.RAINBOW10_27:
                                                case EnumStyle.RAINBOW10_28:
                                                case EnumStyle.RAINBOW10_29:
                                                case EnumStyle.RAINBOW10_30:
                                                case EnumStyle.RAINBOW10_31:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A second RAINBOW10 enable list with a different set of
                                        // twelve variants; for example, RAINBOW10_10 enables the
                                        // palette here but disables it in the previous case.
                                        case "10DE1B80119E10DE":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.RAINBOW10_8:
                                                case EnumStyle.RAINBOW10_10:
                                                case EnumStyle.RAINBOW10_13:
                                                case EnumStyle.RAINBOW10_15:
                                                case EnumStyle.RAINBOW10_17:
                                                case EnumStyle.RAINBOW10_19:
                                                case EnumStyle.RAINBOW10_21:
                                                case EnumStyle.RAINBOW10_23:
                                                case EnumStyle.RAINBOW10_27:
                                                case EnumStyle.RAINBOW10_28:
                                                case EnumStyle.RAINBOW10_29:
                                                case EnumStyle.RAINBOW10_30:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case with only FlowingForce1 and
                                        // WATERFALL3.
                                        case "ZADAK511 SHIELD RGB Dual Interface SSD":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.WATERFALL3:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // These six keys share the same FlowingForce1 and
                                        // WATERFALL3 disable list.
                                        case "VID_1532&PID_0221":
                                        case "VID_1532&PID_0060":
                                        case "VID_1532&PID_0C00":
                                        case "VID_1532&PID_0510":
                                        case "VID_1B1C&PID_0A17":
                                        case "VID_1B1C&PID_0A34":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.WATERFALL3:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // A disable-list case with five styles, including Meteor.
                                        case "VID_1B1C&PID_1B3B":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.FlowingForce1:
                                                case EnumStyle.SYNCHRONAL3:
                                                case EnumStyle.COLORFUL6:
                                                case EnumStyle.Meteor:
                                                case EnumStyle.SYNCHRONAL1:
                                                {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // An enable-list case in which only WATERFALLS2 turns the
                                        // palette on.
                                        case "VID_1038&PID_1507":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALLS2:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                        // An enable-list case with five styles, adding Flash and
                                        // DoubleFlashing to the WATERFALLS2, RAINBOW3 and WAVE3
                                        // group.
                                        case "VID_1038&PID_1126":
                                            switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                            {
                                                case EnumStyle.WATERFALLS2:
                                                case EnumStyle.RAINBOW3:
                                                case EnumStyle.WAVE3:
                                                case EnumStyle.Flash:
                                                case EnumStyle.DoubleFlashing:
                                                    {
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The animation is refreshed after swatch, colour and palette state all
                        // match the new effect, in every mode.
                        SetAnimation();
                        break;
                    // Choosing a profile reads a stored profile string and applies it, unless the
                    // combo is still being filled in.
                    case "ComboBox_Profile":
                        // bInitialProfile being true marks a selection made while the profile list
                        // is set up, so no stored profile is loaded then.
                        if (bInitialProfile == false)
                        {
                            // Substring(13) drops the first 13 characters of SyncSelectStyle,
                            // which must be at least that long or the call throws; for a value
                            // with those 13 characters followed by "X", this gives "X_Profile 0".
                            string strSince = App.uc_main.SyncSelectStyle.Substring(13) + "_Profile 0";
                            // The 1-based profile number is appended after the literal "0"; for
                            // example, SelectedIndex 0 gives "X_Profile 01", and SelectedIndex 9
                            // gives "X_Profile 010".
                            strSince += ((sender as ComboBox).SelectedIndex + 1).ToString();
                            // The value name is looked up under the "LED" key, and the result
                            // replaces the name in the same variable.
                            strSince = CRegistry.GetKeyValue("LED", strSince);
                            // An empty result leaves the current lighting as it is, with nothing
                            // parsed and nothing applied.
                            if (strSince != "")
                            {
                                // The string is parsed before ApplyProfile runs, so that the main
                                // window applies the values from this profile rather than from the
                                // previous one.
                                ParseProfile(strSince);
                                App.main_window.ApplyProfile();
                            }
                        }
                        break;
                }
            }
        }
    }
}
