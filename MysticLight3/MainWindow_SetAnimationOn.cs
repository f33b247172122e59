/*
 * Pushes the lighting style chosen for each entry in tempList to the on-screen panel that matches
 * the current device, with one pass of the loop per entry. SetAnimationOn reads the item kind and
 * the device string from the first entry only. For each index i it then targets either the SLI
 * panel, when that kind is "S01", or the single panel field that the switch on MainDevice selects.
 * A few device strings are split further by the exact text of App.mb_control.MB_Info.Market. Each
 * call is guarded by a null test on its panel field, so a device whose panel was never created is
 * skipped silently. Most calls pass the select-all check state, i, and entry i's StyleSelectIndex
 * and RGBValue; some also pass RGBMode, and some pass only values read from the first entry.
 */
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using MysticLight3.Animation_MB;

namespace MysticLight3
{
	public partial class MainWindow : Window
    {

        /// <summary>
        /// Reads the IsChecked state of WPF check boxes, so it has to run on the UI thread, and the
        /// panels and tempList must be filled in before the call. An empty tempList never enters
        /// the loop, so tempList[0] is never read and nothing happens. The method returns nothing;
        /// its only effect is the SetStyleEffect calls on the chosen panels.
        /// </summary>
        public void SetAnimationOn()
        {

            // Count is read again before every pass. Each pass hands index i to one branch, and
            // that branch forwards entry i's values to its panel or panels.
            for (int i = 0; i < tempList.Count; i++)
            {
                // The kind test reads entry 0, not entry i, so within one call every entry goes to
                // the SLI panel or every entry goes through the device switch. The two are never
                // mixed.
                if (tempList[0].ItemType == "S01")
                {
                    // A null panel field means that panel was not built for this session, and the
                    // entry is skipped without error.
                    if (Panel_SLI != null)
                    {
                        // IsChecked is a nullable bool, and .Value throws
                        // InvalidOperationException if the box is in its indeterminate (null)
                        // state. The same holds for every call below that reads IsChecked.Value.
                        Panel_SLI.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                    }
                }
                else
                {
                // The switch also keys on entry 0, so one device string picks the target panel for
                // all entries. String cases use exact, case-sensitive matching. There is no
                // default section, so a null or unlisted MainDevice matches nothing, and the pass
                // ends without any call.
                switch (tempList[0].MainDevice)
                {

                    // Both labels in this group share one section and therefore drive the same
                    // panel.
                    case "Z370 GAMING PRO CARBON":
                    case "Z370 GAMING PRO CARBON AC":
                        if (Panel_7B45_2 != null)
                        {
                            // Passes the shared select-all state, the entry index and entry i's
                            // style index and RGB value. This is the four-argument form that most
                            // board panels below also use.
                            Panel_7B45_2.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Two labels again map to one panel, so a change to this section affects both
                    // devices.
                    case "Z370 Gaming Infinite X":
                    case "Z390 Gaming Infinite X Plus 9":
                        if (Panel_B916_1 != null)
                        {
                            Panel_B916_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Grouped labels: either string reaches Panel_B915_1.
                    case "B360 Gaming Infinite A":
                    case "H310 Gaming Infinite":
                        if (Panel_B915_1 != null)
                        {
                            Panel_B915_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Grouped labels: both strings are routed to Panel_B917_1.
                    case "Z370 Gaming Aegis Ti3":
                    case "Z270 Gaming Aegis Ti3":
                        if (Panel_B917_1 != null)
                        {
                            Panel_B917_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;
                    // This single-label section and the two after it each map one device string to
                    // one panel.
                    case "B360 Gaming Aegis 3 8":
                        if (Panel_B918_1 != null)
                        {
                            Panel_B918_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);

                        }
                        break;

                    // Routes one device string to Panel_B919_1 with the usual four arguments.
                    case "H310 Gaming Nightblade MI3 8":
                        if (Panel_B919_1 != null)
                        {
                            Panel_B919_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Same pattern: one string, one panel, guarded by a null check.
                    case "H310 Gaming Trident3":
                        if (Panel_B920_1 != null)
                        {
                            Panel_B920_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Both labels route to Panel_B926_1.
                    case "Trident X":
                    case "Trident X Plus":
                        if (Panel_B926_1 != null)
                        {
                            // Unlike the other sections, this call reads its select-all state from
                            // CheckBox_B926_SelectAll rather than CheckBox_SelectAll. Ticking the
                            // shared box therefore has no effect on what this panel receives.
                            Panel_B926_1.SetStyleEffect(CheckBox_B926_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Goes to Panel_B926_1_B360, which reads the shared CheckBox_SelectAll like
                    // most other sections.
                    case "Trident A":
                        if (Panel_B926_1_B360 != null)
                        {
                            Panel_B926_1_B360.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // One device string, one panel, four-argument form.
                    case "H310 Gaming Infinite S":
                        if (Panel_B928_1 != null)
                        {
                            Panel_B928_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Device strings of the "MS-xxxx_n" form below each map to their own panel
                    // field. The trailing comments on the labels are kept as they are in the code.
                    case "MS-7B22_2":   //H370
                        if (Panel_7B22_2_H370 != null)
                        {
                            Panel_7B22_2_H370.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;
                    // A separate suffix of the same prefix is routed to a different panel field,
                    // Panel_7B22_3_B360.
                    case "MS-7B22_3":   //B360
                        if (Panel_7B22_3_B360 != null)
                        {
                            Panel_7B22_3_B360.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The device string alone does not decide this section; the market name is
                    // checked first.
                    case "MS-7B53_1":   //B360M
                        // Each comparison is an exact, case-sensitive string equality, so a market
                        // name that differs even in spacing or case fails the test and falls
                        // through to the panel call.
                        if (App.mb_control.MB_Info.Market == "B360M PRO-VH" || App.mb_control.MB_Info.Market == "B360M FIRE" ||
                            App.mb_control.MB_Info.Market == "B360M WIND")
                        {
                            // This break leaves the switch, not the for loop. For the three listed
                            // market names Panel_7B53_1_B360M is never called, and the loop simply
                            // moves on to the next i. For example, with Market equal to the second
                            // listed name, every entry is skipped for this device.
                            break;
                        }

                        // Reached only when the market name is none of the three excluded values.
                        if (Panel_7B53_1_B360M != null)
                        {
                            Panel_7B53_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The two suffixes _1 and _3 of this prefix go to two different panel fields.
                    case "MS-7B28_1":
                        if (Panel_7B28_1_H310 != null)
                        {
                            Panel_7B28_1_H310.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B28_3":
                        if (Panel_7B28_3_H310 != null)
                        {
                            Panel_7B28_3_H310.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // This section and the next three follow the plain pattern of one label, one
                    // null-guarded panel call.
                    case "MS-7B23_1":   //B360M
                        if (Panel_7B23_1_B360M != null)
                        {
                            Panel_7B23_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B23_2":   //B360M
                        if (Panel_7B23_2_B360M != null)
                        {
                            Panel_7B23_2_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B24_1":   //B360M
                        if (Panel_7B24_1_B360M != null)
                        {
                            Panel_7B24_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B19_1":   //B360M
                        if (Panel_7B19_1_B360M != null)
                        {
                            Panel_7B19_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;

                    // One label, one panel, with the shared check box state and entry i's values.
                    case "MS-7B31_1":   //B360I
                        if (Panel_7B31_1_B360I != null)
                        {
                            Panel_7B31_1_B360I.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The next sections each route a single "MS-" device string to its own panel
                    // field with no further market test.
                    case "MS-7B51_1":   //Z390
                        if (Panel_7B51_1_Z390 != null)
                        {
                            Panel_7B51_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B98_1":   //Z390
                        if (Panel_7B98_1_Z390 != null)
                        {
                            Panel_7B98_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Same pattern as the sections above.
                    case "MS-7C00_1":   //Z390M
                        if (Panel_7C00_1_Z390M != null)
                        {
                            Panel_7C00_1_Z390M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Same pattern as the sections above.
                    case "MS-7C04_1":   //Z390I
                        if (Panel_7C04_1_Z390I != null)
                        {
                            Panel_7C04_1_Z390I.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The market name picks between two panel fields for the same device string.
                    case "MS-7C13_1":   //H310M
                        // Exact match only. Market "H310M PRO-VLH PLUS" goes to
                        // Panel_7C13_1_H310M_VH; any other value, including a null Market, goes to
                        // Panel_7C13_1_H310M in the else branch.
                        if (App.mb_control.MB_Info.Market == "H310M PRO-VLH PLUS")
                        {
                            if (Panel_7C13_1_H310M_VH != null)
                            {
                                Panel_7C13_1_H310M_VH.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }
                        }
                        else
                        {
                            // The else branch gives every market name other than the one tested
                            // above a panel.
                            if (Panel_7C13_1_H310M != null)
                            {
                                Panel_7C13_1_H310M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }
                        }
                        break;

                    // Same two-way split as the section above, keyed on a different market string.
                    case "MS-7C10_1":   //H310M
                        // When the test fails, Panel_7C10_1_H310M_D is used, so an unexpected
                        // market name still lights that panel rather than being skipped.
                        if (App.mb_control.MB_Info.Market == "H310M PRO-V PLUS")
                        {
                            if (Panel_7C10_1_H310M_V != null)
                            {
                                Panel_7C10_1_H310M_V.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }
                        }
                        else
                        {
                            if (Panel_7C10_1_H310M_D != null)
                            {
                                Panel_7C10_1_H310M_D.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }
                        }

                        break;

                    // From here the sections return to one label per panel with no market test.
                    case "MS-7C01_1":   //H310M
                        if (Panel_7C01_1_H310M != null)
                        {
                            Panel_7C01_1_H310M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // One label, one panel.
                    case "MS-7C06_1":   //X299
                        if (Panel_7C06_1_X299 != null)
                        {
                            Panel_7C06_1_X299.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The label suffix and the panel name differ here: "MS-7C05_1" drives
                    // Panel_7C05_1_X299M.
                    case "MS-7C05_1":   //X299
                        if (Panel_7C05_1_X299M != null)
                        {
                            Panel_7C05_1_X299M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The following sections each map one device string to one panel field,
                    // following the shared four-argument form.
                    case "MS-7B16_1":   //B360
                        if (Panel_7B16_1_B360 != null)
                        {
                            Panel_7B16_1_B360.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B10_1":   //Z390
                        if (Panel_7B10_1_Z390 != null)
                        {
                            Panel_7B10_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B12_1":   //Z390
                        if (Panel_7B12_1_Z390 != null)
                        {
                            Panel_7B12_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B17_1":   //Z390
                        if (Panel_7B17_1_Z390 != null)
                        {
                            Panel_7B17_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B17_2":   //Z390
                        if (Panel_7B17_2_Z390 != null)
                        {
                            Panel_7B17_2_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B18_1":   //Z390
                        if (Panel_7B18_1_Z390 != null)
                        {
                            Panel_7B18_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B50_1":   //Z390M
                        if (Panel_7B50_1_Z390M != null)
                        {
                            Panel_7B50_1_Z390M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Two suffixes of one prefix go to two separate panel fields.
                    case "MS-7B79_1":   //X470
                        if (Panel_7B79_1_X470 != null)
                        {
                            Panel_7B79_1_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B79_2":   //X470
                        if (Panel_7B79_2_X470 != null)
                        {
                            Panel_7B79_2_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Single label to Panel_7B77_1_X470.
                    case "MS-7B77_1":   //X470
                        if (Panel_7B77_1_X470 != null)
                        {
                            Panel_7B77_1_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B78_1":   //X470
                        if (Panel_7B78_1_X470 != null)
                        {
                            Panel_7B78_1_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Single label to Panel_7B85_1_B450.
                    case "MS-7B85_1":   //B450
                        if (Panel_7B85_1_B450 != null)
                        {
                            Panel_7B85_1_B450.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Single label to Panel_7B92_1_X399.
                    case "MS-7B92_1":   //X399
                        if (Panel_7B92_1_X399 != null)
                        {
                            Panel_7B92_1_X399.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Suffix _1 goes to Panel_7B86_1_B450 and suffix _2, in the next section, to
                    // Panel_7B86_1_B450_APRO.
                    case "MS-7B86_1":   //B450
                        if (Panel_7B86_1_B450 != null)
                        {
                            Panel_7B86_1_B450.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B86_2"://B450
                        if (Panel_7B86_1_B450_APRO != null)
                        {
                            Panel_7B86_1_B450_APRO.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Single label to Panel_7B87_1_B450M.
                    case "MS-7B87_1":   //B450M
                        if (Panel_7B87_1_B450M != null)
                        {
                            Panel_7B87_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;

                    // Single label to Panel_7A39_1_A320M.
                    case "MS-7A39_1":   //A320
                        if (Panel_7A39_1_A320M != null)
                        {
                            Panel_7A39_1_A320M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // Single label to Panel_7A40_2_B450I.
                    case "MS-7A40_2":
                        if (Panel_7A40_2_B450I != null)
                        {
                            Panel_7A40_2_B450I.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The sections from here through "MS-7B90_2" keep the one-string, one-panel
                    // pattern.
                    case "MS-7C02_1":   //B450M
                        if (Panel_7C02_1_B450 != null)
                        {
                            Panel_7C02_1_B450.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B89_1"://B450M
                        if (Panel_7B89_1_B450M != null)
                        {
                            Panel_7B89_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B89_2"://B450M
                        if (Panel_7B89_2_B450M != null)
                        {
                            Panel_7B89_2_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B90_1"://B450M
                        if (Panel_7B90_1_B450M != null)
                        {
                            Panel_7B90_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    case "MS-7B90_2"://B450M
                        if (Panel_7B90_2_B450M != null)
                        {
                            Panel_7B90_2_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The five suffixes _3 to _7 of this prefix each have their own panel field,
                    // and each uses the same four-argument call.
                    case "MS-7A38_3":
                        if (Panel_7A38_3_B450M != null)
                        {
                            Panel_7A38_3_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;

                    case "MS-7A38_4":
                        if (Panel_7A38_4_B450M != null)
                        {
                            Panel_7A38_4_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;

                    case "MS-7A38_5":
                        if (Panel_7A38_5_B450M != null)
                        {
                            Panel_7A38_5_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;

                    case "MS-7A38_6":
                        if (Panel_7A38_6_B450M != null)
                        {
                            Panel_7A38_6_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;

                    case "MS-7A38_7":
                        if (Panel_7A38_7_B450M != null)
                        {
                            Panel_7A38_7_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;

                    // The two "MS-7B84" strings share the same pair of panel fields, and the
                    // market name chooses between them.
                    case "MS-7B84_1":   //A320M
                        // Market must equal "A320M PRO-M2" exactly to reach Panel_7B84_1_A320M.
                        // Any other value goes to Panel_7B84_1_B450M.
                        if (App.mb_control.MB_Info.Market == "A320M PRO-M2")
                        {
                            if (Panel_7B84_1_A320M != null)
                            {
                                Panel_7B84_1_A320M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }

                        }

                        else
                        {
                            // Both "MS-7B84" sections fall back to this same panel field.
                            if (Panel_7B84_1_B450M != null)
                            {
                                Panel_7B84_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }
                        }

                        break;

                    // Same two panels as the section above, but the market test uses a different
                    // string.
                    case "MS-7B84_2":   //A320M
                        // Worked case: device "MS-7B84_2" with Market "A320M PRO-M2" does not
                        // equal "A320M PRO-M2 V2", so it takes the else branch and drives
                        // Panel_7B84_1_B450M.
                        if (App.mb_control.MB_Info.Market == "A320M PRO-M2 V2")
                        {
                            if (Panel_7B84_1_A320M != null)
                            {
                                Panel_7B84_1_A320M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }

                        }

                        else
                        {
                            if (Panel_7B84_1_B450M != null)
                            {
                                Panel_7B84_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                            }
                        }

                        break;

                    // The four device strings here share one section that drives two panels in
                    // turn, front first and then back. Both calls pass entry i's RGBMode as an
                    // extra fifth argument.
                    case "10DE1B0636601462":
                    case "10DE1B0636611462":
                    case "10DE1B0636621462":
                    case "10DE1B0636641462":
                        if (Panel_1080Ti_Lightning_Front != null)
                        {
                            Panel_1080Ti_Lightning_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        // The back panel is tested separately, so one panel can be driven while
                        // the other is missing.
                        if (Panel_1080Ti_Lightning_Back != null)
                        {
                            Panel_1080Ti_Lightning_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Three labels share this front/back pair.
                    case "10DE1B06360B1462":
                    case "10DE1B06360C1462":
                    case "10DE1B06360D1462":
                        // The front call here uses the four-argument form without RGBMode, while
                        // the back call below adds RGBMode.
                        if (Panel_1080Ti_TRIO_Front != null)
                        {
                            Panel_1080Ti_TRIO_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        // Checked independently of the front panel, so a null front field does not
                        // stop the back call.
                        if (Panel_1080Ti_TRIO_Back != null)
                        {
                            Panel_1080Ti_TRIO_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Four labels share this pair. Here the back panel is called before the front
                    // panel.
                    case "10DE1E0737151462":
                    case "10DE1E0737161462":
                    case "10DE1E8737261462":
                    case "10DE1E8737271462":
                        if (Panel_2080Ti_TRIO_Back != null)
                        {
                            Panel_2080Ti_TRIO_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        // Front call, independent of whether the back panel was present.
                        if (Panel_2080Ti_TRIO_Front != null)
                        {
                            Panel_2080Ti_TRIO_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Three labels share one panel, called with RGBMode.
                    case "10DE1E0737701462":
                    case "10DE1E0737711462":
                    case "10DE1E0737721462":
                        if (Panel_2080Ti_LIGNTNING != null)
                        {
                            Panel_2080Ti_LIGNTNING.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Three labels share one panel, called with RGBMode.
                    case "10DE1E0737101462":
                    case "10DE1E8737211462":
                    case "10DE1F0737301462":
                        if (Panel_2080Ti_DUKE != null)
                        {
                            Panel_2080Ti_DUKE.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Two labels share one panel, called with RGBMode.
                    case "10DE1E0737171462":
                    case "10DE1E0737191462":
                        if (Panel_2080Ti_SEA != null)
                        {
                            Panel_2080Ti_SEA.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Two labels share one panel, called with RGBMode.
                    case "10DE1E8737281462":
                    case "10DE1E87372A1462":
                        if (Panel_2080_SEA != null)
                        {
                            Panel_2080_SEA.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Five labels share a back and front pair, each called with RGBMode, back
                    // first.
                    case "10DE1F0737321462":
                    case "10DE1F0737331462":
                    case "10DE1F0237331462":
                    case "10DE1F0837381462":
                    case "10DE1F0837391462":
                        if (Panel_2080Ti_GAMING_Back != null)
                        {
                            Panel_2080Ti_GAMING_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value,
                                i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        if (Panel_2080Ti_GAMING_Front != null)
                        {
                            Panel_2080Ti_GAMING_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value,
                                i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Both labels drive only the back panel of this pair; no front panel is called
                    // in this section.
                    case "10DE1F0737341462":
                    case "10DE1F0237341462":
                        if (Panel_2080Ti_ARMOR_Back != null)
                        {
                            Panel_2080Ti_ARMOR_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value,
                                i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // Six labels with two different prefixes all reach the same single panel.
                    case "10DE1F0837521462":
                    case "10DE1F0837531462":
                    case "10DE1F0837541462":
                    case "10DE2182375A1462":
                    case "10DE2182375B1462":
                    case "10DE2182375C1462":
                        if (Panel_2060_GAMING != null)
                        {
                            Panel_2060_GAMING.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value,
                                i, tempList[i].StyleSelectIndex, tempList[i].RGBValue, tempList[i].RGBMode);
                        }

                        break;

                    // These two labels use the four-argument form without RGBMode.
                    case "10DE1E0712A410DE":
                    case "10DE1E8712A610DE":
                        if (Panel_NV_Public != null)
                        {
                            Panel_NV_Public.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i,
                                tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }

                        break;


                    // This call form takes no check state and no index. It passes entry 0's device
                    // string, the element of entry 0's Style list at its StyleSelectIndex, and
                    // entry 0's RGBValue. Every pass of the loop therefore makes the same call,
                    // once per entry in tempList, and StyleSelectIndex must lie within Style's
                    // bounds or the indexer throws.
                    case "VID_0D22&PID_0B80":
                        if (Panel_GK80 != null)
                        {
                            Panel_GK80.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Same entry-0 form as the section above, for a different panel field.
                    case "VID_0DB0&PID_0B60":
                        if (Panel_GK60 != null)
                        {
                            Panel_GK60.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Five labels share Panel_GM. Unlike the neighbouring sections, this one uses
                    // the per-entry form with the check state and index i.
                    case "VID_0D22&PID_0D60":
                    case "VID_0D22&PID_0D7A":
                    case "VID_0D22&PID_0D7B":
                    case "VID_0D22&PID_0D7C":
                    case "VID_0D22&PID_0D70":
                        if (Panel_GM != null)
                        {
                            Panel_GM.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, i,
                                tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                        }
                        break;

                    // The remaining sections return to the entry-0 form, so each pass repeats the
                    // same arguments.
                    case "VID_0DB0&PID_0D50":
                        if (Panel_GM50 != null)
                        {
                            Panel_GM50.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Entry-0 form, one panel.
                    case "HyperX Predator DDR4 RGB":
                        if (Panel_DRAM_Predator != null)
                        {
                            Panel_DRAM_Predator.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Entry-0 form, one panel.
                    case "GAMER Aurora Vision":
                        if (Panel_DRAM_GAMER_Aurora != null)
                        {
                            Panel_DRAM_GAMER_Aurora.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Entry-0 form, one panel.
                    case "PATRIOT VIPER RGB":
                        if (Panel_DRAM_PATRIOT != null)
                        {
                            Panel_DRAM_PATRIOT.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Entry-0 form, one panel.
                    case "VID_0D22&PID_2871":
                        if (Panel_GH != null)
                        {
                            Panel_GH.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;
                    // Entry-0 form, one panel.
                    case "VID_1FC9&PID_000B":
                        if (Panel_FrozrXL != null)
                        {
                            Panel_FrozrXL.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Entry-0 form, one panel.
                    case "VID_0DB0&PID_0537":
                        if (Panel_TORX_Fan != null)
                        {
                            Panel_TORX_Fan.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Two panels receive identical entry-0 arguments, back first and then front,
                    // each behind its own null check.
                    case "VID_1038&PID_1126":
                        if (Panel_MPG27CQ_Back != null)
                        {
                            Panel_MPG27CQ_Back.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        if (Panel_MPG27CQ_Front != null)
                        {
                            Panel_MPG27CQ_Front.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;

                    // Only the back panel field is driven for this device string.
                    case "VID_1462&PID_3FA4":
                        if (Panel_MAG27CQ_Back != null)
                        {
                            Panel_MAG27CQ_Back.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[tempList[0].StyleSelectIndex], tempList[0].RGBValue);
                        }
                        break;
                }
                }
            }
        }
    }
}
