/*
 * Passes the current colors in uc_color.Array_ColorValue to the preview panel or panels that match
 * the selected device, through each panel's SetStyleEffect. The first entry of tempList drives the
 * choice: an ItemType of "S01" goes straight to Panel_SLI, and otherwise its MainDevice string is
 * matched against board names, board model codes (refined by App.mb_control.MB_Info.Market), card
 * ID strings and peripheral ID strings. Boards, cards and Panel_GM use the SetStyleEffect(bool,
 * int, int, colors) form, sometimes with a trailing false, while the other peripherals use a form
 * that takes the device ID and SyncData.EnumStyle.Static. When bParse is set, or when no case
 * matches, no panel is changed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using SyncData;
using MysticLight3;

namespace MysticLight2
{
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// Only the first element of tempList is read, so tempList must hold at least one entry
        /// when this runs, or the indexing throws before any panel is touched. The method returns
        /// nothing and reports no result; the only effect is the SetStyleEffect call or calls on
        /// whichever panel fields the match selects.
        /// </summary>
        public void SetAnimationOff() {
            // While bParse is true the method exits at once, so calls made during that state leave
            // every panel as it was. Nothing is queued or retried, so a later call is needed to
            // apply the colors once bParse is cleared.
            if (bParse)
                return;
            // The ItemType check runs before the MainDevice switch and returns on its own, so an
            // "S01" item always goes to Panel_SLI whatever its MainDevice holds. The == comparison
            // is ordinal and case-sensitive, and a null ItemType simply fails it and falls through
            // to the switch.
            if (tempList[0].ItemType == "S01") {
                // Uses the same argument pattern (true, 0, 0, colors) as most board panels below.
                Panel_SLI.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                return;
            }
            // C# string switches compare exactly and case-sensitively, so "Z370 Gaming Infinite X"
            // and "Z370 GAMING INFINITE X" are different keys. There is no default branch: an
            // unknown or null MainDevice matches nothing, and the method ends without changing any
            // panel.
            switch (tempList[0].MainDevice) {
                // Board-name cases each map to one panel field, and every call passes true, 0 and
                // 0 before the color array. For example, MainDevice "X299 SLI PLUS" reaches only
                // Panel_7A93_1.
                case "X299 GAMING M7 ACK":
                    Panel_7A90_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "X299 XPOWER GAMING AC":
                    // This is the only board call in the method whose third argument is 5 instead
                    // of 0; all other arguments match the neighbouring cases.
                    Panel_7A91_1.SetStyleEffect(true, 0, 5, uc_color.Array_ColorValue);
                    break;
                case "X299 SLI PLUS":
                    Panel_7A93_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                // Stacked labels share one panel, so "X299-S01" and "X299 RAIDER" both drive
                // Panel_7A94_1. Adding another name for the same layout only needs one more label
                // here.
                case "X299-S01":
                case "X299 RAIDER":
                    Panel_7A94_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "X299M-A PRO":
                    Panel_7B40_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 PC PRO":
                    Panel_7B49_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 GAMING PLUS":
                    Panel_7B61_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370M MORTAR":
                    Panel_7B54_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370M GAMING PRO AC":
                    Panel_7B44_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                // The three 7B48 names each pick a different panel field (Panel_7B48_1S,
                // Panel_7B48_1 and Panel_7B48_1OC), so these labels must not be merged even though
                // the fields share a prefix.
                case "Z370-S01":
                    Panel_7B48_1S.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370-A PRO":
                    Panel_7B48_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370-OC PRO":
                    Panel_7B48_1OC.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 OC GAMING":
                    Panel_7B73_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "X299 GAMING PRO CARBON":
                case "X299 GAMING PRO CARBON AC":
                    Panel_7A95_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                // Both names reach Panel_7A98_1, even though one begins with Z270 and the other
                // with Z370.
                case "Z270 GODLIKE GAMING PRO CARBON":
                case "Z370 GODLIKE GAMING":
                    Panel_7A98_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "X299 TOMAHAWK":
                case "X299 TOMAHAWK AC":
                    Panel_7B05_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                // The ARCTIC names go to Panel_7B05_2, while the plain TOMAHAWK names above go to
                // Panel_7B05_1.
                case "X299 TOMAHAWK ARCTIC":
                case "X299 TOMAHAWK ARCTIC AC":
                    Panel_7B05_2.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "X299M GAMING PRO CARBON AC":
                    Panel_7B06_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "X399 GAMING PRO CARBON AC":
                    Panel_7B09_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "X399 SLI PLUS":
                    Panel_7B09_2.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 GAMING M5":
                    Panel_7B58_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 KRAIT GAMING":
                    Panel_7B46_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 SLI PLUS":
                    Panel_7B46_2.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 TOMAHAWK":
                    Panel_7B47_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 GAMING CARBON":
                    Panel_7B45_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 GAMING PRO CARBON":
                case "Z370 GAMING PRO CARBON AC":
                    Panel_7B45_2.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370I GAMING PRO CARBON AC":
                    Panel_7B43_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;


                // These mixed-case names must match the MainDevice text letter for letter, because
                // the switch does not ignore case. The two names on these labels share
                // Panel_B916_1.
                case "Z370 Gaming Infinite X":
                case "B360 Gaming Infinite A":
                    Panel_B916_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "Z370 Gaming Aegis Ti3":
                    Panel_B917_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "B360 Gaming Aegis 3 8":
                    Panel_B918_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "H310 Gaming Nightblade MI3 8":
                    Panel_B919_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                case "H310 Gaming Trident3":
                    Panel_B920_1.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                // Model-code cases switch a second time on App.mb_control.MB_Info.Market. Here the
                // named label is stacked with default, so every Market value, including null or an
                // unlisted one, selects the same panel. For example, Market "B450" still sends
                // MS-7B22_2 to Panel_7B22_2_H370.
                case "MS-7B22_2":
                    switch (App.mb_control.MB_Info.Market) {
                        case "H370":
                        default:
                            Panel_7B22_2_H370.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // As with MS-7B22_2, the "B360" label shares its body with default, so the Market
                // value has no effect on which panel is used.
                case "MS-7B22_3":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360":
                        default:
                            Panel_7B22_3_B360.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // This model code does make a real choice on Market. "B360M PRO-VH" or "B360M
                // FIRE" pick Panel_7B53_1_B360M_VH, "B360M WIND" picks Panel_7B53_1_B360M_WIND,
                // and any other value, null included, falls to Panel_7B53_1_B360M.
                case "MS-7B53_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M PRO-VH":
                        case "B360M FIRE":
                            Panel_7B53_1_B360M_VH.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                        case "B360M WIND":
                            Panel_7B53_1_B360M_WIND.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                        default:
                            Panel_7B53_1_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // The pattern repeats in the cases below: one Market label stacked with default
                // and one panel per model code. A new Market variant with its own panel needs a
                // separate case placed before default.
                case "MS-7B75_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "H310M":
                        default:
                            Panel_7B75_1_H310M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B28_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "H310":
                        default:
                            Panel_7B28_1_H310.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B28_3":
                    switch (App.mb_control.MB_Info.Market) {
                        case "H310":
                        default:
                            Panel_7B28_3_H310.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B23_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M":
                        default:
                            Panel_7B23_1_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B23_2":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M":
                        default:
                            Panel_7B23_2_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B23_3":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M":
                        default:
                            Panel_7B23_3_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B24_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M":
                        default:
                            Panel_7B24_1_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B24_2":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M":
                        default:
                            Panel_7B24_2_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // Four-way choice: "H310M PRO-VD" goes to the _VD panel, "H310M PRO-D" to the _D
                // panel, and "H310M NANO" or "H310M WIND" to the _NANO panel. Every other Market
                // value uses the plain Panel_7B33_1_H310M.
                case "MS-7B33_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "H310M PRO-VD":
                            Panel_7B33_1_H310M_VD.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                        case "H310M PRO-D":
                            Panel_7B33_1_H310M_D.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                        case "H310M NANO":
                        case "H310M WIND":
                            Panel_7B33_1_H310M_NANO.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                        default:
                            Panel_7B33_1_H310M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B19_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M":
                        default:
                            Panel_7B19_1_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B30_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360M":
                        default:
                            Panel_7B30_1_B360M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B27_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "H310M":
                        default:
                            Panel_7B27_1_H310M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B31_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360I":
                        default:
                            Panel_7B31_1_B360I.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B16_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B360":
                        default:
                            Panel_7B16_1_B360.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B79_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "X470":
                        default:
                            Panel_7B79_1_X470.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B79_2":
                    switch (App.mb_control.MB_Info.Market) {
                        case "X470":
                        default:
                            Panel_7B79_2_X470.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B77_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "X470":
                        default:
                            Panel_7B77_1_X470.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // The selection runs the opposite way from the other nested switches. Only the
                // exact Market "X470 GAMING PRO CARBON" picks Panel_7B78_1_X470, and every other
                // value, including null or a longer name, falls to Panel_7B78_1_X470_AC.
                case "MS-7B78_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "X470 GAMING PRO CARBON":
                            Panel_7B78_1_X470.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                        default:
                            Panel_7B78_1_X470_AC.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B84_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B450M":
                        default:
                            Panel_7B84_1_B450M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                case "MS-7B85_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B450":
                        default:
                            Panel_7B85_1_B450.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // Two model codes share one nested switch and one panel, Panel_7A38_3_B450M,
                // whatever the Market value.
                case "MS-7A38_3":
                case "MS-7A38_4":
                    switch (App.mb_control.MB_Info.Market) {
                        case "B450M":
                        default:
                            Panel_7A38_3_B450M.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // Same single-panel pattern: Market is switched on, but every value reaches
                // Panel_7B92_1_X399.
                case "MS-7B92_1":
                    switch (App.mb_control.MB_Info.Market) {
                        case "X399":
                        default:
                            Panel_7B92_1_X399.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                            break;
                    }
                    break;
                // Card ID strings. Both the shorter IDs and the longer ones with an extra suffix
                // are listed as separate labels, because the switch matches whole strings only and
                // a prefix alone never matches. Every ID in this group updates two panels.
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
                case "10DE1C8233501462":
                case "10DE1C8233511462":
                case "10DE1C8233521462":
                case "10DE1C8133531462":
                case "10DE1C8133541462":
                case "10DE1C8133551462":
                case "10DE1B0636051462":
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
                    // The front panel is called with the four-argument form, while its paired back
                    // panel adds a trailing false. Both receive the same color array.
                    Panel_1080Ti_Gaming_Front.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    // Second panel for the same card, called after the front panel.
                    Panel_1080Ti_Gaming_Back.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    break;
                // IDs in this group update only Panel_Duke_Front, and unlike the other front-panel
                // calls it passes the trailing false.
                case "10DE1C038C941462":
                case "10DE1C028C951462":
                case "10DE1C068C9A1462":
                case "10DE1C028C9B1462":
                case "10DE1C038C9B1462":
                case "10DE1C068C9B1462":
                case "10DE1B8033691462":
                case "10DE1B06360A1462":
                case "10DE1B8133091462":
                case "10DE1B82C3041462":
                    Panel_Duke_Front.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    break;
                // These two IDs update only the back panel. Panel_1080Ti_Gaming_Front is left
                // untouched.
                case "100267DF341C1462":
                case "100267DF341D1462":
                    Panel_1080Ti_Gaming_Back.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    break;
                // Same front call as the first card group, but the back half goes to
                // Panel_1080Ti_Gaming_Back2 instead of Panel_1080Ti_Gaming_Back.
                case "10DE1B8033611462":
                case "10DE1B80336A1462":
                case "10DE1B8133031462":
                case "10DE1B8133051462":
                case "10DE1B81330C1462":
                case "10DE1B81330D1462":
                    Panel_1080Ti_Gaming_Front.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    Panel_1080Ti_Gaming_Back2.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    break;
                // A single ID that updates only Panel_1080Ti_Gaming_Back2.
                case "10DE1B0636041462":
                    Panel_1080Ti_Gaming_Back2.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    break;
                // Both Lightning panels pass the trailing false, the front one included. This
                // group also holds one ID string whose ending differs from the others, and it is
                // still matched only as a whole string.
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                case "10DE1B06120F10DE":
                    Panel_1080Ti_Lightning_Front.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    Panel_1080Ti_Lightning_Back.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    break;
                // The TRIO pair follows the first card group's pattern: the front panel uses four
                // arguments and the back panel adds false.
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    Panel_1080Ti_TRIO_Front.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    Panel_1080Ti_TRIO_Back.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue, false);
                    break;
                // Peripherals use the ID-taking form. MainDevice is passed through unchanged with
                // SyncData.EnumStyle.Static, so one shared panel such as Panel_KeyBoard receives
                // which of its several IDs is selected.
                case "VID_2516&PID_003B":
                case "VID_28DA&PID_1101":
                case "VID_1B1C&PID_1B20":
                case "VID_1532&PID_0221":
                case "VID_1B1C&PID_1B2D":
                    Panel_KeyBoard.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // Each of the next few IDs has its own panel, and the same ID-taking call with the
                // Static style is used.
                case "VID_0D22&PID_0B70":
                    Panel_GK70.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                case "VID_0D22&PID_0B80":
                    Panel_GK80.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                case "VID_0DB0&PID_0B40":
                    Panel_GK40.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                case "VID_0DB0&PID_0B50":
                    Panel_GK50.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                case "VID_0DB0&PID_0D20":
                    Panel_GM20.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // Four mouse IDs share Panel_Mouse. The panel gets the exact MainDevice string,
                // not a fixed value.
                case "VID_28DA&PID_3101":
                case "VID_1B1C&PID_1B1E":
                case "VID_1532&PID_0060":
                case "VID_1B1C&PID_1B34":
                    Panel_Mouse.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // These ID strings look like the peripheral IDs above, yet Panel_GM is driven with
                // the (true, 0, 0, colors) form and receives no device ID or style value.
                case "VID_0D22&PID_0D60":
                case "VID_0D22&PID_0D7A":
                case "VID_0D22&PID_0D7B":
                case "VID_0D22&PID_0D7C":
                case "VID_0D22&PID_0D70":
                    Panel_GM.SetStyleEffect(true, 0, 0, uc_color.Array_ColorValue);
                    break;
                // Memory entries are matched by name, not by ID. The generic name "DRAM" is one of
                // the labels, and all of them share Panel_DRAM through the ID-taking form.
                case "ZADAK511 SHIELD RGB DDR4":
                case "HyperX DIMM":
                case "HyperX Predator DDR4 RGB":
                case "CORSAIR VENGEANCE RGB":
                case "CORSAIR VENGEANCE RGB PRO":
                case "GALAX GAMER III Aurora RGB":
                case "Ballistix Tracer":
                case "DRAM":
                case "PATRIOT VIPER RGB":
                    Panel_DRAM.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                case "VID_0D22&PID_2871":
                    // This headset ID uses the ID-taking form, as Panel_Earphone does, with the
                    // Static style.
                    Panel_GH.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // Two fan IDs share Panel_Fan, and each passes its own MainDevice string.
                case "VID_2516&PID_0053":
                case "VID_1FC9&PID_000B":
                    Panel_Fan.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // The SSD is matched by its full product-name string and has a single panel.
                case "ZADAK511 SHIELD RGB Dual Interface SSD":
                    Panel_SSD.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // Three IDs share Panel_Mousemat through the ID-taking form.
                case "VID_1B1C&PID_1B3B":
                case "VID_1038&PID_1507":
                case "VID_1532&PID_0C00":
                    Panel_Mousemat.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // Two IDs share Panel_Earphone, and the stand ID below has its own panel.
                case "VID_1532&PID_0510":
                case "VID_1B1C&PID_0A17":
                    Panel_Earphone.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                case "VID_1B1C&PID_0A34":
                    Panel_EarphoneStand.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
                // This one ID updates two panels with identical arguments, the back panel first
                // and then the front one.
                case "VID_1038&PID_1126":
                    Panel_MPG27CQ_Back.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    Panel_MPG27CQ_Front.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.Static, uc_color.Array_ColorValue);
                    break;
            }
        }
    }
}
