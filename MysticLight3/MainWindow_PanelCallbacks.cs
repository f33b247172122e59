/*
 * Routes pointer and selection feedback between the device-button list and the per-device layout
 * panels, and feeds palette colours into the multi-colour editors. DeviceMouseLeave, DeviceChecked
 * and ClearAllRect pick a panel by matching tempList[0].MainDevice against fixed name or ID
 * strings. ImageMouseEnter, ImageMouseLeave and ImageChecked search DeviceButtonArray for the
 * button whose iListIndex equals a shared App callback index plus tempList[0].Index. The Device
 * methods subtract tempList[0].Index from those shared indexes before touching a board panel,
 * which is the same offset the Image methods add back. The B926 variants index canB926MultiColors
 * directly, and ColorChangeCallBack writes the palette's RGB into the visible editor before
 * calling SetAnimation.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MLModule;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Management;
using System.Timers;
using MysticLight3.Animation_MB;
using MysticLight3.Animation_VGA;

namespace MysticLight3
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Clears the hover look on the panel of the device named by tempList[0].MainDevice. For
        /// matched boards it first turns App.iLeaveCallBackIndex into an offset from
        /// tempList[0].Index, the offset that ImageMouseLeave adds back: a value of 12 with
        /// tempList[0].Index 10 is stored as 2, and if ImageMouseLeave then runs it looks for
        /// iListIndex 12. Returns null on every path.
        /// </summary>
        public Func<object> DeviceMouseLeave()
        {
            // tempList must hold at least one entry; a MainDevice string not listed here falls to
            // default and nothing changes.
            switch (tempList[0].MainDevice)
            {
                case "MS-7C06_1":
                    // Every Market label in this inner switch shares one block with default, so
                    // the Market value never changes the outcome; the same holds for each inner
                    // Market switch in this file.
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X299":
                        default:
                            // When the panel field is null, neither the shared index nor any style
                            // is touched.
                            if (Panel_7C06_1_X299 != null)
                            {
                                // The subtraction comes before SetMouseLeaveStyle, so if the panel
                                // reads the shared index it already sees the offset rather than
                                // the unadjusted value.
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7C06_1_X299.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7C05_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X299":
                        default:
                            if (Panel_7C05_1_X299M != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7C05_1_X299M.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "Z370 GAMING PRO CARBON":
                case "Z370 GAMING PRO CARBON AC":
                    if (Panel_7B45_2 != null)
                    {
                        App.iLeaveCallBackIndex -= tempList[0].Index;
                        Panel_7B45_2.SetMouseLeaveStyle();
                    }
                    break;
                // Unlike the other matched boards, the Trident X names leave
                // App.iLeaveCallBackIndex unchanged; the B926 helpers below use the index on
                // canB926MultiColors as it stands, with no tempList offset.
                case "Trident X":
                case "Trident X Plus":
                    if (Panel_B926_1 != null)
                    {
                        Panel_B926_1.SetMouseLeaveStyle();
                    }
                    break;
                case "MS-7B16_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z370":
                        case "B360":
                        default:
                            if (Panel_7B16_1_B360 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B16_1_B360.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B10_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B10_1_Z390 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B10_1_Z390.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B12_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B12_1_Z390 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B12_1_Z390.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B17_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B17_1_Z390 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B17_1_Z390.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B17_2":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B17_2_Z390 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B17_2_Z390.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B18_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B18_1_Z390 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B18_1_Z390.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B50_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B50_1_Z390M != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B50_1_Z390M.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B77_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X470":
                        default:
                            if (Panel_7B77_1_X470 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B77_1_X470.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B78_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X470":
                        default:
                            if (Panel_7B78_1_X470 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B78_1_X470.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B85_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "B450":
                        default:
                            if (Panel_7B85_1_B450 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B85_1_B450.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B92_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X399":
                        default:
                            if (Panel_7B92_1_X399 != null)
                            {
                                App.iLeaveCallBackIndex -= tempList[0].Index;
                                Panel_7B92_1_X399.SetMouseLeaveStyle();
                            }
                            break;
                    }
                    break;
                // These ID strings select the Lightning front and back panels, and both faces get
                // the leave style. These branches call the panels without a null check, so both
                // panel fields must be set whenever one of these IDs is the main device.
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                    App.iLeaveCallBackIndex -= tempList[0].Index;
                    Panel_1080Ti_Lightning_Front.SetMouseLeaveStyle();
                    Panel_1080Ti_Lightning_Back.SetMouseLeaveStyle();
                    break;
                // Same pattern for the TRIO front and back panels under their own ID list, with
                // the same need for both panel fields to be set.
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    App.iLeaveCallBackIndex -= tempList[0].Index;
                    Panel_1080Ti_TRIO_Front.SetMouseLeaveStyle();
                    Panel_1080Ti_TRIO_Back.SetMouseLeaveStyle();
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Applies the selected look on the current device's panel, mirroring DeviceMouseLeave but
        /// adjusting App.iCheckedCallBackIndex, which ImageChecked reads back with
        /// tempList[0].Index added. Returns null on every path.
        /// </summary>
        public Func<object> DeviceChecked()
        {
            switch (tempList[0].MainDevice)
            {
                case "MS-7C06_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X299":
                        default:
                            if (Panel_7C06_1_X299 != null)
                            {
                                // As in the leave case, the index becomes an offset from
                                // tempList[0].Index only when the panel exists.
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7C06_1_X299.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7C05_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X299":
                        default:
                            if (Panel_7C05_1_X299M != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7C05_1_X299M.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "Z370 GAMING PRO CARBON":
                case "Z370 GAMING PRO CARBON AC":
                    if (Panel_7B45_2 != null)
                    {
                        App.iCheckedCallBackIndex -= tempList[0].Index;
                        Panel_7B45_2.SetCheckedStyle();
                    }
                    break;
                // The Trident X names skip the index adjustment here too.
                case "Trident X":
                case "Trident X Plus":
                    if (Panel_B926_1 != null)
                    {
                        // IsChecked is a bool?, so comparing with false applies the checked style
                        // only when Select All is plainly unchecked; a true or null
                        // (indeterminate) state leaves the panel as it is.
                        if (CheckBox_B926_SelectAll.SelectAll.IsChecked == false)
                        {
                            Panel_B926_1.SetCheckedStyle();
                        }
                    }
                    break;
                case "MS-7B16_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z370":
                        case "B360":
                        default:
                            if (Panel_7B16_1_B360 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B16_1_B360.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B10_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B10_1_Z390 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B10_1_Z390.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B12_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B12_1_Z390 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B12_1_Z390.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B17_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B17_1_Z390 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B17_1_Z390.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B17_2":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B17_2_Z390 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B17_2_Z390.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B18_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B18_1_Z390 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B18_1_Z390.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B50_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B50_1_Z390M != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B50_1_Z390M.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B77_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X470":
                        default:
                            if (Panel_7B77_1_X470 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B77_1_X470.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B78_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X470":
                        default:
                            if (Panel_7B78_1_X470 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B78_1_X470.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B85_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "B450":
                        default:
                            if (Panel_7B85_1_B450 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B85_1_B450.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                case "MS-7B92_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X399":
                        default:
                            if (Panel_7B92_1_X399 != null)
                            {
                                App.iCheckedCallBackIndex -= tempList[0].Index;
                                Panel_7B92_1_X399.SetCheckedStyle();
                            }
                            break;
                    }
                    break;
                // Both Lightning faces are reset with SetAllCheckedFalse before the index is
                // adjusted and before either face gets the checked style, so the reset runs first
                // and the new style last. As in DeviceMouseLeave, both panel fields must be set
                // for these IDs.
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                    Panel_1080Ti_Lightning_Front.SetAllCheckedFalse();
                    Panel_1080Ti_Lightning_Back.SetAllCheckedFalse();
                    App.iCheckedCallBackIndex -= tempList[0].Index;
                    Panel_1080Ti_Lightning_Front.SetCheckedStyle();
                    Panel_1080Ti_Lightning_Back.SetCheckedStyle();
                    break;
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    // Same reset-then-check order for the TRIO pair.
                    Panel_1080Ti_TRIO_Front.SetAllCheckedFalse();
                    Panel_1080Ti_TRIO_Back.SetAllCheckedFalse();
                    App.iCheckedCallBackIndex -= tempList[0].Index;
                    Panel_1080Ti_TRIO_Front.SetCheckedStyle();
                    Panel_1080Ti_TRIO_Back.SetCheckedStyle();
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Highlights the device button under the pointer by scanning DeviceButtonArray for the
        /// first button whose iListIndex equals App.iEnterCallBackIndex plus tempList[0].Index;
        /// with 3 and 10 it looks for 13. If no button matches, nothing changes. Returns null.
        /// </summary>
        public Func<object> ImageMouseEnter()
        {
            foreach (UserControl_DeviceBTN BTN in DeviceButtonArray)
            {
                if (BTN.iListIndex == App.iEnterCallBackIndex + tempList[0].Index)
                {
                    BTN.SetMouseEnterStyle();
                    // Stopping at the first match means that if two buttons share an iListIndex,
                    // only the earlier one is styled.
                    break;
                }
            }
            return null;
        }
        /// <summary>
        /// Removes the hover look the same way, matching on App.iLeaveCallBackIndex plus
        /// tempList[0].Index, which reverses the subtraction DeviceMouseLeave makes. Returns null.
        /// </summary>
        public Func<object> ImageMouseLeave()
        {
            foreach (UserControl_DeviceBTN BTN in DeviceButtonArray)
            {
                // If DeviceMouseLeave stored an offset of 2 while tempList[0].Index is 10, this
                // compares each button against 12.
                if (BTN.iListIndex == App.iLeaveCallBackIndex + tempList[0].Index)
                {
                    BTN.SetMouseLeaveStyle();
                    break;
                }
            }
            return null;
        }
        /// <summary>
        /// Marks the matching button as selected, then records the selected part and moves the page
        /// picker to the page holding it. Returns null.
        /// </summary>
        public Func<object> ImageChecked()
        {
            foreach (UserControl_DeviceBTN BTN in DeviceButtonArray)
            {
                // The loop stops at the first match; the bookkeeping below runs whether or not a
                // button was found.
                if (BTN.iListIndex == App.iCheckedCallBackIndex + tempList[0].Index)
                {
                    BTN.SetCheckedStyle();
                    break;
                }
            }
            // CurrentPartIndex is set even when no button in the loop above matched.
            CurrentPartIndex = App.iCheckedCallBackIndex + tempList[0].Index;
            // The page number is the callback index divided by 10 with integer division, so 0 to 9
            // give page 0 and 23 gives page 2. The page uses the index without the tempList offset
            // while CurrentPartIndex includes it: with 23 and an offset of 10 the part is 33 but
            // the page is 2.
            CurrentDevicePage = App.iCheckedCallBackIndex / 10;
            // Assigning SelectedIndex keeps the page combo box in step with CurrentDevicePage, and
            // WPF raises SelectionChanged when the index actually changes.
            ComboBox_DevicePages.SelectedIndex = CurrentDevicePage;
            return null;
        }
        
        /// <summary>
        /// Hover style for the B926 colour buttons. App.iEnterCallBackIndex indexes
        /// canB926MultiColors.Children directly, with no tempList offset, so it must be within the
        /// child count and point at a UserControl_DeviceBTN; otherwise the as-cast gives null and
        /// the call raises NullReferenceException. Returns null.
        /// </summary>
        public Func<object> ImageMouseEnterB926()
        {
            (canB926MultiColors.Children[App.iEnterCallBackIndex] as UserControl_DeviceBTN).SetMouseEnterStyle();
            return null;
        }
        /// <summary>
        /// Same direct indexing for the leave style, using App.iLeaveCallBackIndex. The Trident X
        /// branch of DeviceMouseLeave leaves this index unadjusted, which matches its direct use
        /// here. Returns null.
        /// </summary>
        public Func<object> ImageMouseLeaveB926()
        {
            (canB926MultiColors.Children[App.iLeaveCallBackIndex] as UserControl_DeviceBTN).SetMouseLeaveStyle();
            return null;
        }
        /// <summary>
        /// Same direct indexing for the checked style, using App.iCheckedCallBackIndex, with the
        /// same bounds and type requirement on the child. Returns null.
        /// </summary>
        public Func<object> ImageCheckedB926()
        {
            (canB926MultiColors.Children[App.iCheckedCallBackIndex] as UserControl_DeviceBTN).SetCheckedStyle();
            return null;
        }

        /// <summary>
        /// Pushes the palette's current colour into whichever multi-colour editor is visible, then
        /// refreshes the preview through SetAnimation. When AllSync is checked the whole body is
        /// skipped, SetAnimation included. Returns null.
        /// </summary>
        public Func<object> ColorChangeCallBack()
        {
            // IsChecked.Value throws InvalidOperationException if the checkbox is in the
            // indeterminate (null) state.
            if (AllSync.IsChecked.Value == false)
            {
                // Set MultiColor
                if (canMultiColors.Visibility == Visibility.Visible)
                {
                    // A ColorBlockFocus of 4 disables the multi-colour canvas and skips the colour
                    // write, so the stored colours keep their previous values; any other value
                    // re-enables the canvas before writing.
                    if (ColorPalette.ColorBlockFocus == 4)
                    {
                        // With IsEnabled false, WPF blocks input to the canvas and every swatch
                        // inside it.
                        canMultiColors.IsEnabled = false;
                    }
                    else
                    {
                        canMultiColors.IsEnabled = true;
                        // CurrentMultiColorsIndex picks the swatch. Both its rectangle fill and
                        // its entry in Array_MultiColorValue are updated, so the shown colour and
                        // the stored bytes stay equal.
                        listMultiColors[CurrentMultiColorsIndex].Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(ColorPalette.GetCurrentRGB[0], ColorPalette.GetCurrentRGB[1], ColorPalette.GetCurrentRGB[2]));
                        // These writes need Array_MultiColorValue[CurrentMultiColorsIndex] to hold
                        // at least three bytes, kept in red, green, blue order to match the
                        // FromRgb call above.
                        Array_MultiColorValue[CurrentMultiColorsIndex][0] = (byte)ColorPalette.GetCurrentRGB[0];
                        Array_MultiColorValue[CurrentMultiColorsIndex][1] = (byte)ColorPalette.GetCurrentRGB[1];
                        Array_MultiColorValue[CurrentMultiColorsIndex][2] = (byte)ColorPalette.GetCurrentRGB[2];
                    }
                }

                // Set B926 MultiColor
                if (canB926MultiColors.Visibility == Visibility.Visible)
                {
                    // The two editors are handled independently, so if both canvases are visible
                    // both are updated. Only the first four children are examined; the first one
                    // whose PartName is checked takes the colour and the loop stops, so at most
                    // one B926 slot changes per call.
                    for (int i = 0; i < 4; i++)
                    {
                        // Comparing with true treats both an unchecked and a null state as not
                        // selected. If no slot is selected, nothing is written, but SetAnimation
                        // still runs.
                        if ((canB926MultiColors.Children[i] as UserControl_DeviceBTN).PartName.IsChecked == true)
                        {
                            Array_B926MultiColorValue[i][0] = (byte)ColorPalette.GetCurrentRGB[0];
                            Array_B926MultiColorValue[i][1] = (byte)ColorPalette.GetCurrentRGB[1];
                            Array_B926MultiColorValue[i][2] = (byte)ColorPalette.GetCurrentRGB[2];
                            break;
                        }
                    }
                }
                // SetAnimation runs whenever AllSync is unchecked, even if neither canvas is
                // visible or nothing was written.
                SetAnimation();
            }
            return null;
        }
    
        /// <summary>
        /// Asks the current device's panel to clear its rectangles. It dispatches on
        /// tempList[0].MainDevice like the methods above but never touches any App callback index.
        /// Unlisted devices and null board panels are skipped.
        /// </summary>
        public void ClearAllRect()
        {
            switch (tempList[0].MainDevice)
            {
                case "MS-7C06_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X299":
                        default:
                            if (Panel_7C06_1_X299 != null)
                            {
                                Panel_7C06_1_X299.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7C05_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X299":
                        default:
                            if (Panel_7C05_1_X299M != null)
                            {
                                Panel_7C05_1_X299M.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "Z370 GAMING PRO CARBON":
                case "Z370 GAMING PRO CARBON AC":
                    if (Panel_7B45_2 != null)
                    {
                        Panel_7B45_2.ClearAllRect();
                    }
                    break;
                // Here the Trident X panel is cleared in the same way as the other boards, guarded
                // by the same null check.
                case "Trident X":
                case "Trident X Plus":
                    if (Panel_B926_1 != null)
                    {
                        Panel_B926_1.ClearAllRect();
                    }
                    break;
                case "MS-7B16_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z370":
                        case "B360":
                        default:
                            if (Panel_7B16_1_B360 != null)
                            {
                                Panel_7B16_1_B360.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B10_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B10_1_Z390 != null)
                            {
                                Panel_7B10_1_Z390.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B12_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B12_1_Z390 != null)
                            {
                                Panel_7B12_1_Z390.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B17_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B17_1_Z390 != null)
                            {
                                Panel_7B17_1_Z390.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B17_2":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B17_2_Z390 != null)
                            {
                                Panel_7B17_2_Z390.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B18_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B18_1_Z390 != null)
                            {
                                Panel_7B18_1_Z390.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B50_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "Z390":
                        default:
                            if (Panel_7B50_1_Z390M != null)
                            {
                                Panel_7B50_1_Z390M.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B77_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X470":
                        default:
                            if (Panel_7B77_1_X470 != null)
                            {
                                Panel_7B77_1_X470.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B78_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X470":
                        default:
                            if (Panel_7B78_1_X470 != null)
                            {
                                Panel_7B78_1_X470.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B85_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "B450":
                        default:
                            if (Panel_7B85_1_B450 != null)
                            {
                                Panel_7B85_1_B450.ClearAllRect();
                            }
                            break;
                    }
                    break;
                case "MS-7B92_1":
                    switch (App.mb_control.MB_Info.Market)
                    {
                        case "X399":
                        default:
                            if (Panel_7B92_1_X399 != null)
                            {
                                Panel_7B92_1_X399.ClearAllRect();
                            }
                            break;
                    }
                    break;
                // This list includes one ID that DeviceMouseLeave and DeviceChecked do not match,
                // so for that device only ClearAllRect acts, on the Lightning panels. As in those
                // methods, the GPU panels are called without a null check.
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                case "10DE1B06120F10DE":
                    Panel_1080Ti_Lightning_Front.ClearAllRect();
                    Panel_1080Ti_Lightning_Back.ClearAllRect();
                    break;
                // The TRIO IDs clear both TRIO faces, so a front and back pair is always cleared
                // together.
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    Panel_1080Ti_TRIO_Front.ClearAllRect();
                    Panel_1080Ti_TRIO_Back.ClearAllRect();
                    break;
                default:
                    break;
            }
        }
    }
}
