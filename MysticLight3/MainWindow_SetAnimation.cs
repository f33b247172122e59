/*
 * Applies the current style choice to one device panel of the main window. SetAnimation looks only
 * at the first entry of tempList. An entry whose ItemType is S01 goes to Panel_SLI; any other
 * entry is matched by its MainDevice string against a fixed set of labels, and each label picks
 * one or two panel fields. Every call passes state kept on the window (the select-all checkbox,
 * CurrentPartIndex, CurrentStyleIndex and the ColorPalette colour), so that state must be set
 * before this runs. A panel field that is still null is skipped without error, and a device that
 * matches no label leaves every panel unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Management;
using System.Windows.Resources;
using System.Windows.Threading;

namespace MysticLight3
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns nothing; its only effect is the SetStyleEffect call or calls it makes. It reads
        /// tempList[0] several times, so tempList must hold at least one entry when this is called.
        /// Indexing an empty list or array throws before any panel is touched. Only the first entry
        /// decides the target, so later entries in tempList play no part here.
        /// </summary>
        public void SetAnimation()
        {
            // The ItemType test comes before the device switch. An S01 entry therefore never
            // reaches the MainDevice labels, even if its MainDevice would match one of them.
            // String == is ordinal and case-sensitive, so a value that differs only in casing
            // takes the else branch.
            if (tempList[0].ItemType == "S01")
            {
                // Each panel field is checked for null before use. If the panel has not been
                // created, the call is skipped and the method ends with nothing changed and no
                // exception.
                if (Panel_SLI != null)
                {
                    // The second argument turns the window's part index into one relative to the
                    // first entry: with CurrentPartIndex 7 and tempList[0].Index 5, the panel
                    // receives 2. If CurrentPartIndex is below tempList[0].Index, the negative
                    // result is passed on unchanged. If SelectAll is a WPF CheckBox, IsChecked is
                    // a bool?, and .Value throws when it holds null, as it does in the
                    // indeterminate state.
                    Panel_SLI.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                }
            }
            else
            {
                // A C# switch on a string uses ordinal, case-sensitive equality, so MainDevice
                // must equal a label exactly, spaces and casing included. A null MainDevice
                // matches no label and goes to default rather than throwing. Labels stacked with
                // no code between them share one section, so several device strings can drive the
                // same panel.
                switch (tempList[0].MainDevice)
                {
                    // These two labels share the Panel_7B45_2 section. The panel is not told which
                    // string matched, because the index-based call form does not pass MainDevice.
                    case "Z370 GAMING PRO CARBON":
                    case "Z370 GAMING PRO CARBON AC":
                        if (Panel_7B45_2 != null)
                        {
                            Panel_7B45_2.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        // C# forbids falling from one section into the next, so each section ends
                        // with break; removing it fails to compile rather than running the next
                        // label's code.
                        break;
                    // Two more labels share one field, Panel_B916_1, and it receives the same
                    // select-all value, relative part index, style index and colour as the section
                    // above.
                    case "Z370 Gaming Infinite X": 
                    case "Z390 Gaming Infinite X Plus 9":
                        if (Panel_B916_1 != null)
                        {
                            Panel_B916_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // As with the previous pairs, either label reaches the same panel,
                    // Panel_B915_1, and the call cannot tell them apart.
                    case "B360 Gaming Infinite A":
                    case "H310 Gaming Infinite":
                        if (Panel_B915_1 != null)
                        {
                            Panel_B915_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Both labels here drive Panel_B917_1 with the index-based call form.
                    case "Z370 Gaming Aegis Ti3":
                    case "Z270 Gaming Aegis Ti3":
                        if (Panel_B917_1 != null)
                        {
                            Panel_B917_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // From here most sections carry a single label, so each string gets its own
                    // panel field.
                    case "B360 Gaming Aegis 3 8":
                        if (Panel_B918_1 != null)
                        {
                            Panel_B918_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Same null check and four-argument call, aimed at Panel_B919_1.
                    case "H310 Gaming Nightblade MI3 8":
                        if (Panel_B919_1 != null)
                        {
                            Panel_B919_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Single label, single field: Panel_B920_1 is updated only when MainDevice
                    // equals this exact string.
                    case "H310 Gaming Trident3":
                        if (Panel_B920_1 != null)
                        {
                            Panel_B920_1.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // This is the only section that reads the select-all flag from
                    // CheckBox_B926_SelectAll instead of CheckBox_SelectAll. Toggling the shared
                    // select-all box therefore has no effect on what Panel_B926_1 receives.
                    case "Trident X":
                    case "Trident X Plus":
                        if (Panel_B926_1 != null)
                        {
                            Panel_B926_1.SetStyleEffect(this.CheckBox_B926_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // This label maps to Panel_B926_1_B360, a different field from the section
                    // above, and it reads the shared CheckBox_SelectAll rather than the B926
                    // checkbox.
                    case "Trident A":
                        if (Panel_B926_1_B360 != null)
                        {
                            Panel_B926_1_B360.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // The this. prefix in this section names the same CheckBox_SelectAll field
                    // that other sections use unqualified, so the value passed is identical.
                    case "H310 Gaming Infinite S":
                        if (Panel_B928_1 != null)
                        {
                            Panel_B928_1.SetStyleEffect(this.CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Labels from here on follow a code, underscore, number pattern. The number
                    // after the underscore can select a different panel, as the MS-7B22_2 and
                    // MS-7B22_3 sections show with their two separate fields.
                    case "MS-7B22_2":
                        if (Panel_7B22_2_H370 != null)
                        {
                            Panel_7B22_2_H370.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B22_3":
                        if (Panel_7B22_3_B360 != null)
                        {
                            Panel_7B22_3_B360.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Market is read from App.mb_control.MB_Info each time this runs. When Market
                    // equals any of the three excluded strings, the section does nothing, even if
                    // Panel_7B53_1_B360M exists. Every other value passes, including null, because
                    // != against a non-null literal is true for null.
                    case "MS-7B53_1":
                        if (App.mb_control.MB_Info.Market != "B360M PRO-VH" && App.mb_control.MB_Info.Market != "B360M FIRE" && App.mb_control.MB_Info.Market != "B360M WIND")
                        {
                            if (Panel_7B53_1_B360M != null)
                            {
                                Panel_7B53_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        break;
                    // The MS-7B28 labels with _1 and _3 reach separate fields, so a change aimed
                    // at one never reaches the other.
                    case "MS-7B28_1":
                        if (Panel_7B28_1_H310 != null)
                        {
                            Panel_7B28_1_H310.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B28_3":
                        if (Panel_7B28_3_H310 != null)
                        {
                            Panel_7B28_3_H310.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Each MS-7B23 label reaches its own panel field, with the same null check and
                    // four-argument call.
                    case "MS-7B23_1":
                        if (Panel_7B23_1_B360M != null)
                        {
                            Panel_7B23_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B23_2":
                        if (Panel_7B23_2_B360M != null)
                        {
                            Panel_7B23_2_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B24_1":
                        if (Panel_7B24_1_B360M != null)
                        {
                            Panel_7B24_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Single-label sections continue; a MainDevice string must match one of them
                    // exactly, or it falls through to default.
                    case "MS-7B19_1":
                        if (Panel_7B19_1_B360M != null)
                        {
                            Panel_7B19_1_B360M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B31_1":
                        if (Panel_7B31_1_B360I != null)
                        {
                            Panel_7B31_1_B360I.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B51_1":
                        if (Panel_7B51_1_Z390 != null)
                        {
                            Panel_7B51_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B98_1":
                        if (Panel_7B98_1_Z390 != null)
                        {
                            Panel_7B98_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7C00_1":
                        if (Panel_7C00_1_Z390M != null)
                        {
                            Panel_7C00_1_Z390M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7C04_1":
                        if (Panel_7C04_1_Z390I != null)
                        {
                            Panel_7C04_1_Z390I.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Market decides between two panel layouts for this one label. An exact match
                    // on the tested string picks Panel_7C13_1_H310M_VH; any other value, null
                    // included, picks Panel_7C13_1_H310M. Each branch null-checks only its own
                    // field, so the panel not chosen is never called, even if it exists.
                    case "MS-7C13_1":
                        if (App.mb_control.MB_Info.Market == "H310M PRO-VLH PLUS")
                        {
                            if (Panel_7C13_1_H310M_VH != null)
                            {
                                Panel_7C13_1_H310M_VH.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        else
                        {
                            if (Panel_7C13_1_H310M != null)
                            {
                                Panel_7C13_1_H310M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        break;
                    // Same two-way choice by Market as the section above, with its own string and
                    // panel pair. A Market that matches neither string still lands in the else
                    // branch and updates Panel_7C10_1_H310M_D.
                    case "MS-7C10_1":
                        if (App.mb_control.MB_Info.Market == "H310M PRO-V PLUS")
                        {
                            if (Panel_7C10_1_H310M_V != null)
                            {
                                Panel_7C10_1_H310M_V.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        else
                        {
                            if (Panel_7C10_1_H310M_D != null)
                            {
                                Panel_7C10_1_H310M_D.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        break;
                    case "MS-7C01_1":
                        if (Panel_7C01_1_H310M != null)
                        {
                            Panel_7C01_1_H310M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Panel_7C06_1_X299 and the Panel_7C05_1_X299M field in the next section are
                    // distinct, each bound to its own exact label.
                    case "MS-7C06_1":
                        if (Panel_7C06_1_X299 != null)
                        {
                            Panel_7C06_1_X299.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7C05_1":
                        if (Panel_7C05_1_X299M != null)
                        {
                            Panel_7C05_1_X299M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Index-based form again: the panel receives the select-all flag and the part
                    // index relative to tempList[0].Index.
                    case "MS-7B16_1":
                        if (Panel_7B16_1_B360 != null)
                        {
                            Panel_7B16_1_B360.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B10_1":
                        if (Panel_7B10_1_Z390 != null)
                        {
                            Panel_7B10_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B12_1":
                        if (Panel_7B12_1_Z390 != null)
                        {
                            Panel_7B12_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B17_1":
                        if (Panel_7B17_1_Z390 != null)
                        {
                            Panel_7B17_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // MS-7B17_1 and MS-7B17_2 map to separate fields, so MainDevice's suffix alone
                    // decides which of the two panels is updated.
                    case "MS-7B17_2":
                        if (Panel_7B17_2_Z390 != null)
                        {
                            Panel_7B17_2_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B18_1":
                        if (Panel_7B18_1_Z390 != null)
                        {
                            Panel_7B18_1_Z390.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B50_1":
                        if (Panel_7B50_1_Z390M != null)
                        {
                            Panel_7B50_1_Z390M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // The _1 and _2 labels for this code reach separate panel fields; a MainDevice
                    // ending in _2 never updates Panel_7B79_1_X470.
                    case "MS-7B79_1":
                        if (Panel_7B79_1_X470 != null)
                        {
                            Panel_7B79_1_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B79_2":
                        if (Panel_7B79_2_X470 != null)
                        {
                            Panel_7B79_2_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B77_1":
                        if (Panel_7B77_1_X470 != null)
                        {
                            Panel_7B77_1_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B78_1":
                        if (Panel_7B78_1_X470 != null)
                        {
                            Panel_7B78_1_X470.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Single-label sections continue with the same null check and four-argument
                    // call for each field.
                    case "MS-7B85_1":
                        if (Panel_7B85_1_B450 != null)
                        {
                            Panel_7B85_1_B450.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B92_1":
                        if (Panel_7B92_1_X399 != null)
                        {
                            Panel_7B92_1_X399.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B86_1":
                        if (Panel_7B86_1_B450 != null)
                        {
                            Panel_7B86_1_B450.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // This _2 label is bound to the field Panel_7B86_1_B450_APRO, which is
                    // distinct from Panel_7B86_1_B450 used in the section above.
                    case "MS-7B86_2":
                        if (Panel_7B86_1_B450_APRO != null)
                        {
                            Panel_7B86_1_B450_APRO.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B87_1":
                        if (Panel_7B87_1_B450M != null)
                        {
                            Panel_7B87_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Panel_7A39_1_A320M receives the index-based call only when MainDevice equals
                    // this label exactly.
                    case "MS-7A39_1":
                        if (Panel_7A39_1_A320M != null)
                        {
                            Panel_7A39_1_A320M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7A40_2":
                        if (Panel_7A40_2_B450I != null)
                        {
                            Panel_7A40_2_B450I.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7C02_1":
                        if (Panel_7C02_1_B450 != null)
                        {
                            Panel_7C02_1_B450.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B89_1":
                        if (Panel_7B89_1_B450M != null)
                        {
                            Panel_7B89_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B89_2":
                        if (Panel_7B89_2_B450M != null)
                        {
                            Panel_7B89_2_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B90_1":
                        if (Panel_7B90_1_B450M != null)
                        {
                            Panel_7B90_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B90_2":
                        if (Panel_7B90_2_B450M != null)
                        {
                            Panel_7B90_2_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Each of the five MS-7A38 suffixes from _3 to _7 has its own panel field;
                    // none of them shares a panel with another.
                    case "MS-7A38_3":
                        if (Panel_7A38_3_B450M != null)
                        {
                            Panel_7A38_3_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7A38_4":
                        if (Panel_7A38_4_B450M != null)
                        {
                            Panel_7A38_4_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7A38_5":
                        if (Panel_7A38_5_B450M != null)
                        {
                            Panel_7A38_5_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7A38_6":
                        if (Panel_7A38_6_B450M != null)
                        {
                            Panel_7A38_6_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7A38_7":
                        if (Panel_7A38_7_B450M != null)
                        {
                            Panel_7A38_7_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // MS-7B84_1 and MS-7B84_2 use the same two panels and differ only in the
                    // Market string that selects the first. Here only an exact match on this
                    // section's string picks Panel_7B84_1_A320M. The longer string tested under
                    // MS-7B84_2 is not equal to it, because string equality is whole-string and
                    // not a prefix test, so it goes to Panel_7B84_1_B450M.
                    case "MS-7B84_1":
                        if (App.mb_control.MB_Info.Market == "A320M PRO-M2")
                        {
                            if (Panel_7B84_1_A320M != null)
                            {
                                Panel_7B84_1_A320M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        else
                        {
                            if (Panel_7B84_1_B450M != null)
                            {
                                Panel_7B84_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        break;
                    // Mirror of the section above: only this section's Market string picks
                    // Panel_7B84_1_A320M. The shorter string tested under MS-7B84_1 does not match
                    // here and so leads to Panel_7B84_1_B450M.
                    case "MS-7B84_2":
                        if (App.mb_control.MB_Info.Market == "A320M PRO-M2 V2")
                        {
                            if (Panel_7B84_1_A320M != null)
                            {
                                Panel_7B84_1_A320M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        else
                        {
                            if (Panel_7B84_1_B450M != null)
                            {
                                Panel_7B84_1_B450M.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                            }
                        }
                        break;
                    // These four sixteen-character labels drive a front panel and a back panel,
                    // each null-checked on its own, so one can be updated while the other is
                    // missing. Both calls take a fifth argument that is true only when
                    // ColorPalette.ColorBlockFocus equals 4 and false for any other value.
                    case "10DE1B0636601462":
                    case "10DE1B0636611462":
                    case "10DE1B0636621462":
                    case "10DE1B0636641462":
                        if (Panel_1080Ti_Lightning_Front != null)
                        {
                            Panel_1080Ti_Lightning_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        // The back call comes after the front one and builds its own arguments,
                        // re-reading the window state rather than reusing values from the front
                        // call.
                        if (Panel_1080Ti_Lightning_Back != null)
                        {
                            Panel_1080Ti_Lightning_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    case "10DE1B06360B1462":
                    case "10DE1B06360C1462":
                    case "10DE1B06360D1462":
                        // In this group the front panel gets the four-argument call with no
                        // ColorBlockFocus flag, while the back panel receives the flag, so
                        // whatever depends on that flag reaches only the back panel here.
                        if (Panel_1080Ti_TRIO_Front != null)
                        {
                            Panel_1080Ti_TRIO_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        if (Panel_1080Ti_TRIO_Back != null)
                        {
                            Panel_1080Ti_TRIO_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    case "10DE1E0737151462":
                    case "10DE1E0737161462":
                    case "10DE1E8737261462":
                    case "10DE1E8737271462":
                        // The order here is back first, then front, the reverse of the two
                        // sections above, and both calls carry the ColorBlockFocus flag.
                        if (Panel_2080Ti_TRIO_Back != null)
                        {
                            Panel_2080Ti_TRIO_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        if (Panel_2080Ti_TRIO_Front != null)
                        {
                            Panel_2080Ti_TRIO_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    case "10DE1E0737701462":
                    case "10DE1E0737711462":
                    case "10DE1E0737721462":
                        // One panel, Panel_2080Ti_LIGNTNING, serves all three labels, and it
                        // receives the flag as the fifth argument.
                        if (Panel_2080Ti_LIGNTNING != null)
                        {
                            Panel_2080Ti_LIGNTNING.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    // The three labels differ in their middle characters but share
                    // Panel_2080Ti_DUKE, so the panel cannot tell them apart from its arguments.
                    case "10DE1E0737101462":
                    case "10DE1E8737211462":
                    case "10DE1F0737301462":
                        if (Panel_2080Ti_DUKE != null)
                        {
                            Panel_2080Ti_DUKE.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    // The two labels here reach Panel_2080Ti_SEA, and the next section's two
                    // labels reach the separate field Panel_2080_SEA.
                    case "10DE1E0737171462":
                    case "10DE1E0737191462":
                        if (Panel_2080Ti_SEA != null)
                        {
                            Panel_2080Ti_SEA.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    case "10DE1E8737281462":
                    case "10DE1E87372A1462":
                        if (Panel_2080_SEA != null)
                        {
                            Panel_2080_SEA.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    // Five labels share a back and front pair, called back first. Each is called
                    // only if its own field is not null.
                    case "10DE1F0737321462":
                    case "10DE1F0737331462":
                    case "10DE1F0237331462":
                    case "10DE1F0837381462":
                    case "10DE1F0837391462":
                        if (Panel_2080Ti_GAMING_Back != null)
                        {
                            Panel_2080Ti_GAMING_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        if (Panel_2080Ti_GAMING_Front != null)
                        {
                            Panel_2080Ti_GAMING_Front.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    // Only a back panel is wired for these two labels; no front panel is called in
                    // this section.
                    case "10DE1F0737341462":
                    case "10DE1F0237341462":
                        if (Panel_2080Ti_ARMOR_Back != null)
                        {
                            Panel_2080Ti_ARMOR_Back.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    // Six labels with two different leading patterns all map to the single
                    // Panel_2060_GAMING field and its five-argument call.
                    case "10DE1F0837521462":
                    case "10DE1F0837531462":
                    case "10DE1F0837541462":
                    case "10DE2182375A1462":
                    case "10DE2182375B1462":
                    case "10DE2182375C1462":
                        if (Panel_2060_GAMING != null)
                        {
                            Panel_2060_GAMING.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB, ColorPalette.ColorBlockFocus == 4);
                        }
                        break;
                    // These two labels use Panel_NV_Public with the four-argument form, without
                    // the ColorBlockFocus flag that the sections just above pass.
                    case "10DE1E0712A410DE":
                    case "10DE1E8712A610DE":
                        if (Panel_NV_Public != null)
                        {
                            Panel_NV_Public.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // From here the sections mostly use a second call form. Instead of the
                    // select-all flag and part index, the panel receives MainDevice and the style
                    // entry tempList[0].Style[CurrentStyleIndex]. That lookup needs
                    // CurrentStyleIndex within the bounds of Style; an index outside them throws,
                    // because the null check guards only the panel field.
                    case "VID_0D22&PID_0B80":
                        if (Panel_GK80 != null)
                        {
                            Panel_GK80.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Name-based form; since the section is reached only on an exact match, the
                    // MainDevice string forwarded to Panel_GK60 always equals this label.
                    case "VID_0DB0&PID_0B60":
                        if (Panel_GK60 != null)
                        {
                            Panel_GK60.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // These five labels go back to the index-based form with Panel_GM, so
                    // CurrentPartIndex and the select-all box matter here, unlike in the
                    // name-based sections around it.
                    case "VID_0D22&PID_0D60":
                    case "VID_0D22&PID_0D7A":
                    case "VID_0D22&PID_0D7B":
                    case "VID_0D22&PID_0D7C":
                    case "VID_0D22&PID_0D70":
                        if (Panel_GM != null)
                        {
                            Panel_GM.SetStyleEffect(CheckBox_SelectAll.SelectAll.IsChecked.Value, CurrentPartIndex - tempList[0].Index, CurrentStyleIndex, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Name-based form again. Because MainDevice is forwarded, Panel_GM50 receives
                    // the matched label, which the index-based sections never pass on.
                    case "VID_0DB0&PID_0D50":
                        if (Panel_GM50 != null)
                        {
                            Panel_GM50.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // The three Panel_DRAM_ sections that start here use the name-based form. None
                    // of them reads CurrentPartIndex or the select-all box, so part selection has
                    // no effect on what they receive.
                    case "HyperX Predator DDR4 RGB":
                        if (Panel_DRAM_Predator != null)
                        {
                            Panel_DRAM_Predator.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "GAMER Aurora Vision":
                        if (Panel_DRAM_GAMER_Aurora != null)
                        {
                            Panel_DRAM_GAMER_Aurora.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "PATRIOT VIPER RGB":
                        if (Panel_DRAM_PATRIOT != null)
                        {
                            Panel_DRAM_PATRIOT.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Panel_GH gets the matched label, the selected style entry and the colour,
                    // with the same bounds requirement on CurrentStyleIndex.
                    case "VID_0D22&PID_2871":
                        if (Panel_GH != null)
                        {
                            Panel_GH.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Same name-based call for Panel_FrozrXL; a null field skips the call and the
                    // style lookup alike, since both sit inside the check.
                    case "VID_1FC9&PID_000B":
                        if (Panel_FrozrXL != null)
                        {
                            Panel_FrozrXL.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Panel_TORX_Fan follows the same pattern of one label, one field and the
                    // name-based call.
                    case "VID_0DB0&PID_0537":
                        if (Panel_TORX_Fan != null)
                        {
                            Panel_TORX_Fan.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Two panels, back then front, both in the name-based form, so each receives
                    // the same MainDevice, style entry and colour. The style entry is looked up
                    // once per call, so an out-of-range CurrentStyleIndex throws at the first call
                    // that runs.
                    case "VID_1038&PID_1126":
                        if (Panel_MPG27CQ_Back != null)
                        {
                            Panel_MPG27CQ_Back.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        if (Panel_MPG27CQ_Front != null)
                        {
                            Panel_MPG27CQ_Front.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Only a back panel is called for this label.
                    case "VID_1462&PID_3FA4":
                        if (Panel_MAG27CQ_Back != null)
                        {
                            Panel_MAG27CQ_Back.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[CurrentStyleIndex], ColorPalette.GetCurrentRGB);
                        }
                        break;
                    // Any MainDevice not listed above, including null, ends here with no panel
                    // updated and no error. A new device therefore needs its own label and section
                    // above this one before SetAnimation will reach it.
                    default:
                        break;
                }
            }
        }
    }

}
