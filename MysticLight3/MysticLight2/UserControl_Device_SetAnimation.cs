/*
 * Sends the effect chosen in this control to the lighting panel that matches the device being
 * edited. The route is set by the first entry of tempList. An ItemType of S01 goes straight to
 * Panel_SLI. Any other entry has its MainDevice key matched against fixed labels, and for a few
 * keys the board's market name from App.mb_control.MB_Info.Market picks between panels. A panel
 * receives either the area form (sync flag, area index, effect index, colors, sometimes a rainbow
 * flag) or the key form (device key, the Style entry at the effect index, colors). Nothing is sent
 * while bParse is set.
 */
namespace MysticLight2
{
    using MLModule;
    using SyncData;
    using MysticLight3;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// The method takes no arguments and returns nothing. It reads only fields and controls:
        /// bParse, bAllSync, bRainbowColor, tempList, the selected indexes of ComboBox_Aera and
        /// ComboBox_Effect, and uc_color.Array_ColorValue. Its result is whatever the chosen panel
        /// does with those values. Once bParse is false, tempList must hold at least one entry,
        /// because tempList[0] is read without a check and an empty list makes the indexer throw. A
        /// MainDevice value that matches no label below, null included, changes nothing, because
        /// the switch has no default branch.
        /// </summary>
        public void SetAnimation()
        {
            // This guard comes first, so while bParse is true nothing else runs, not even the
            // tempList lookup. A call made in that state is dropped, not queued. A panel therefore
            // shows the current selection only if SetAnimation is called again after the flag is
            // cleared.
            if (this.bParse)
            {
                return;
            }
            // The item type is tested before the device key, so an entry whose ItemType is S01
            // goes to Panel_SLI whatever its MainDevice holds. String == in C# is ordinal and
            // case-sensitive, so a differently cased type would miss this branch and fall into the
            // key switch.
            if (tempList[0].ItemType == "S01")
            {
                // Panel_SLI gets the four-argument area form, the same shape most of the board
                // panels below receive.
                Panel_SLI.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
            }
            else
            {
                // Only tempList[0] is read, so any further entries in the list play no part in
                // choosing the panel. A switch on a string matches exactly, with case and spaces
                // counting. A key with a trailing space or different casing lands in no case, and
                // nothing is sent.
                string x = this.tempList[0].MainDevice;
                switch (x)
                {
                    // Labels in this first group end in return, and the later ones end in break.
                    // Both leave SetAnimation at once, because no statement follows the switch in
                    // the else branch. Each call in this group uses the four-argument area form,
                    // with no rainbow flag.
                    case "X299 GAMING M7 ACK":
                        this.Panel_7A90_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X299 XPOWER GAMING AC":
                        this.Panel_7A91_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X299 SLI PLUS":
                        this.Panel_7A93_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    // Labels stacked on one body share it, so either key here drives Panel_7A94_1.
                    // To make a new key reuse an existing panel, another label in front of its
                    // body is enough.
                    case "X299-S01":
                    case "X299 RAIDER":
                        this.Panel_7A94_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X299M-A PRO":
                        this.Panel_7B40_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 PC PRO":
                        this.Panel_7B49_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 GAMING PLUS":
                        this.Panel_7B61_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370M MORTAR":
                        this.Panel_7B54_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370M GAMING PRO AC":
                        this.Panel_7B44_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370-S01":
                        this.Panel_7B48_1S.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370-A PRO":
                        this.Panel_7B48_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370-OC PRO":
                        this.Panel_7B48_1OC.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 OC GAMING":
                        this.Panel_7B73_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    // Pairs of labels that differ only by a suffix share one panel here and in
                    // several cases below. Each member of a pair must still be listed, because
                    // there is no prefix or partial matching.
                    case "X299 GAMING PRO CARBON":
                    case "X299 GAMING PRO CARBON AC":
                        this.Panel_7A95_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z270 GODLIKE GAMING PRO CARBON":
                    case "Z370 GODLIKE GAMING":
                        this.Panel_7A98_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X299 TOMAHAWK":
                    case "X299 TOMAHAWK AC":
                        this.Panel_7B05_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X299M GAMING PRO CARBON AC":
                        this.Panel_7B06_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X399 GAMING PRO CARBON AC":
                        this.Panel_7B09_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X399 SLI PLUS":
                        this.Panel_7B09_2.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "X299 TOMAHAWK ARCTIC":
                    case "X299 TOMAHAWK ARCTIC AC":
                        this.Panel_7B05_2.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 GAMING M5":
                        this.Panel_7B58_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 KRAIT GAMING":
                        this.Panel_7B46_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 SLI PLUS":
                        this.Panel_7B46_2.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 TOMAHAWK":
                        this.Panel_7B47_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 GAMING CARBON":
                        this.Panel_7B45_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 GAMING PRO CARBON":
                    case "Z370 GAMING PRO CARBON AC":
                        this.Panel_7B45_2.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370I GAMING PRO CARBON AC":
                        this.Panel_7B43_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    // These labels mix upper and lower case. Because matching is ordinal, a key
                    // must carry exactly this casing to reach Panel_B916_1 or the panels that
                    // follow.
                    case "Z370 Gaming Infinite X":
                    case "B360 Gaming Infinite A":
                        this.Panel_B916_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "Z370 Gaming Aegis Ti3":
                        this.Panel_B917_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "B360 Gaming Aegis 3 8":
                        this.Panel_B918_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "H310 Gaming Nightblade MI3 8":
                        this.Panel_B919_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    case "H310 Gaming Trident3":
                        this.Panel_B920_1.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        return;
                    // Each block in this group reads the board's market name into a local before
                    // calling its panel. Only the blocks for MS-7B53_1, MS-7B33_1 and MS-7B78_1
                    // branch on that name. Each of the others sends to its single panel.
                    case "MS-7B22_2":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B22_2_H370.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            // Here break leaves the outer switch, which ends the method in the
                            // same way as the returns above.
                            break;
                        }
                    case "MS-7B22_3":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B22_3_B360.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B53_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            // The market name chooses among three panels under one key. A market
                            // equal to the label above the WIND call goes to
                            // Panel_7B53_1_B360M_WIND. The two stacked labels share the VH panel.
                            // Any other value, including null or a different casing, reaches
                            // default and Panel_7B53_1_B360M, since a switch on a null string goes
                            // to default.
                            switch (market)
                            {
                                case "B360M PRO-VH":
                                case "B360M FIRE":
                                    this.Panel_7B53_1_B360M_VH.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                    break;
                                case "B360M WIND":
                                    this.Panel_7B53_1_B360M_WIND.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                    break;
                                default:
                                    this.Panel_7B53_1_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                    break;
                            }
                            // The breaks inside the market switch end only that inner switch. This
                            // break is still needed to leave the outer one, because C# does not
                            // allow control to fall through into the next case.
                            break;
                        }
                    case "MS-7B75_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B75_1_H310M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B28_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B28_1_H310.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B28_3":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B28_3_H310.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B23_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B23_1_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B23_2":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B23_2_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B23_3":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B23_3_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B24_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B24_1_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B24_2":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B24_2_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B33_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            // One key has four possible panels. Each of the two single labels gets
                            // its own panel, and the two stacked labels share
                            // Panel_7B33_1_H310M_NANO. Any other market value, null or different
                            // casing included, goes to Panel_7B33_1_H310M through default.
                            switch (market)
                            {
                                case "H310M PRO-VD":
                                    this.Panel_7B33_1_H310M_VD.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                    break;
                                case "H310M PRO-D":
                                    this.Panel_7B33_1_H310M_D.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                    break;
                                case "H310M NANO":
                                case "H310M WIND":
                                    this.Panel_7B33_1_H310M_NANO.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                    break;
                                default:
                                    this.Panel_7B33_1_H310M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                    break;
                            }
                            // Like the block above, the inner breaks end only the market switch,
                            // and this break leaves the key switch.
                            break;
                        }
                    case "MS-7B19_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B19_1_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B30_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B30_1_B360M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B27_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B27_1_H310M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B31_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B31_1_B360I.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B16_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B16_1_B360.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B79_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B79_1_X470.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B79_2":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B79_2_X470.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B77_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B77_1_X470.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B78_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            // Only an exact, case-sensitive match on this one market name selects
                            // Panel_7B78_1_X470. Because the null test comes first, a null market
                            // goes straight to the AC variant below.
                            if (market != null && market == "X470 GAMING PRO CARBON")
                            {
                                this.Panel_7B78_1_X470.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                                break;
                            }
                            // This line runs for every market other than the one tested above, so
                            // the AC panel is the fallback for this key.
                            this.Panel_7B78_1_X470_AC.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B84_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B84_1_B450M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B85_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B85_1_B450.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    // Both keys map to the same panel, in the same way as the stacked labels
                    // above.
                    case "MS-7A38_3":
                    case "MS-7A38_4":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7A38_3_B450M.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    case "MS-7B92_1":
                        {
                            string market = App.mb_control.MB_Info.Market;
                            this.Panel_7B92_1_X399.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                    // These hex-style keys all share the Gaming front and back pair. Under sync,
                    // both panels get the effect. Otherwise the text of the selected area item
                    // decides which single side receives it on this call.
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
                        // When bAllSync is set, the area choice plays no part in routing. Both
                        // panels receive the call, front first, and the method ends without
                        // reaching the area test.
                        if (this.bAllSync)
                        {
                            this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            // Only the back panel takes the fifth argument. It is true only when
                            // bRainbowColor is set and App.main_window.iColorSelect is 0. Worked
                            // case: bRainbowColor true with iColorSelect 0 passes true, and true
                            // with 2 passes false. When bRainbowColor is false, false is passed
                            // and iColorSelect is never read, because the conditional evaluates
                            // one branch only.
                            this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                            break;
                        }
                        // Without sync, the text of the selected area item is searched for Front
                        // with a case-sensitive search. A hit anywhere in that text routes to the
                        // front panel, and any other item goes to the back panel. The Items lookup
                        // uses SelectedIndex directly, so this path relies on an area being
                        // selected.
                        if (this.ComboBox_Aera.Items[this.ComboBox_Aera.SelectedIndex].ToString().IndexOf("Front") > -1)
                        {
                            this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                        // Every non-sync area whose text lacks Front ends up here. An area item
                        // added later without that word is therefore treated as the back side.
                        this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // These keys update both panels on every call, whatever bAllSync or the area
                    // choice. Both values are still passed to the panels. The back call takes the
                    // rainbow argument worked out above, and the front call does not.
                    case "10DE1C8233501462":
                    case "10DE1C8233511462":
                    case "10DE1C8233521462":
                    case "10DE1C8133531462":
                    case "10DE1C8133541462":
                    case "10DE1C8133551462":
                    case "10DE1B0636051462":
                        this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // This group has a single panel. It takes the rainbow argument computed in the
                    // same way as for the back panels above.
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
                        this.Panel_Duke_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // Only the back panel is driven for these two keys, and the front panel is
                    // left as it was.
                    case "100267DF341C1462":
                    case "100267DF341D1462":
                        this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // Routing here is the same as in the earlier front-and-back group, but the
                    // back side is Panel_1080Ti_Gaming_Back2 instead of Panel_1080Ti_Gaming_Back.
                    case "10DE1B8033611462":
                    case "10DE1B80336A1462":
                    case "10DE1B8133031462":
                    case "10DE1B8133051462":
                    case "10DE1B81330C1462":
                    case "10DE1B81330D1462":
                        if (this.bAllSync)
                        {
                            this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                            break;
                        }
                        // As in the earlier group, when sync is off the area text is searched for
                        // Front to choose the side.
                        if (this.ComboBox_Aera.Items[this.ComboBox_Aera.SelectedIndex].ToString().IndexOf("Front") > -1)
                        {
                            this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                            break;
                        }
                        this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // This single key drives only Back2, with the same rainbow argument.
                    case "10DE1B0636041462":
                        this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // Both Lightning panels are updated on every call. Unlike the Gaming front
                    // panel, the front panel here also takes the rainbow argument, so both sides
                    // receive the same flag.
                    case "10DE1B0636601462":
                    case "10DE1B0636611462":
                    case "10DE1B0636621462":
                    case "10DE1B0636641462":
                    case "10DE1B06120F10DE":
                        this.Panel_1080Ti_Lightning_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        this.Panel_1080Ti_Lightning_Back.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // Both TRIO panels are updated on each call, front first, and only the back
                    // panel receives the rainbow argument.
                    case "10DE1B06360B1462":
                    case "10DE1B06360C1462":
                    case "10DE1B06360D1462":
                        this.Panel_1080Ti_TRIO_Front.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        this.Panel_1080Ti_TRIO_Back.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue, this.bRainbowColor ? (App.main_window.iColorSelect == 0) : false);
                        break;
                    // From here, keys in VID and PID form mostly use the key form of
                    // SetStyleEffect. That form takes the device key itself, the Style entry at
                    // the selected effect index, and the colors. Neither the sync flag nor the
                    // area index is passed, so the area combo has no effect on these devices.
                    case "VID_2516&PID_003B":
                    case "VID_28DA&PID_1101":
                    case "VID_1B1C&PID_1B20":
                    case "VID_1532&PID_0221":
                    case "VID_1B1C&PID_1B2D":
                        // tempList[0].Style is indexed directly by SelectedIndex of the effect
                        // combo. The order of Style must therefore match the order of the combo
                        // items. An index of -1 or one past the end of Style throws rather than
                        // being skipped.
                        this.Panel_KeyBoard.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    case "VID_0D22&PID_0B70":
                        this.Panel_GK70.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    case "VID_0D22&PID_0B80":
                        this.Panel_GK80.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    case "VID_0DB0&PID_0B40":
                        this.Panel_GK40.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    case "VID_0DB0&PID_0B50":
                        this.Panel_GK50.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    case "VID_0DB0&PID_0D20":
                        // Like the keyboard panels above, this panel gets its own key back, the
                        // selected Style entry and the colors.
                        this.Panel_GM20.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    case "VID_28DA&PID_3101":
                    case "VID_1B1C&PID_1B1E":
                    case "VID_1532&PID_0060":
                    case "VID_1B1C&PID_1B34":
                        // These mouse keys share Panel_Mouse, which receives the key and can
                        // therefore see which of them is active.
                        this.Panel_Mouse.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    // Unlike the key-form devices around it, this group uses the area form and
                    // passes the sync flag and the area index, like the board panels above.
                    case "VID_0D22&PID_0D60":
                    case "VID_0D22&PID_0D7A":
                    case "VID_0D22&PID_0D7B":
                    case "VID_0D22&PID_0D7C":
                    case "VID_0D22&PID_0D70":
                        this.Panel_GM.SetStyleEffect(this.bAllSync, this.ComboBox_Aera.SelectedIndex, this.ComboBox_Effect.SelectedIndex, this.uc_color.Array_ColorValue);
                        break;
                    // These name-form module keys, including the generic DRAM label, all share
                    // Panel_DRAM through the key form. The key itself is passed, so the panel
                    // receives which module it is.
                    case "ZADAK511 SHIELD RGB DDR4":
                    case "HyperX DIMM":
                    case "HyperX Predator DDR4 RGB":
                    case "CORSAIR VENGEANCE RGB":
                    case "CORSAIR VENGEANCE RGB PRO":
                    case "GALAX GAMER III Aurora RGB":
                    case "Ballistix Tracer":
                    case "DRAM":
                    case "PATRIOT VIPER RGB":
                        this.Panel_DRAM.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    case "VID_0D22&PID_2871":
                        // The headset on this ID uses the ID-taking form, with the part's selected
                        // style.
                        this.Panel_GH.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    // Both keys share Panel_Fan in the key form.
                    case "VID_2516&PID_0053":
                    case "VID_1FC9&PID_000B":
                        this.Panel_Fan.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    // A single name-form key drives Panel_SSD, again with the selected Style
                    // entry.
                    case "ZADAK511 SHIELD RGB Dual Interface SSD":
                        this.Panel_SSD.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    // Three keys share Panel_Mousemat in the key form.
                    case "VID_1B1C&PID_1B3B":
                    case "VID_1038&PID_1507":
                    case "VID_1532&PID_0C00":
                        this.Panel_Mousemat.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    // Two keys share Panel_Earphone, and each passes its own key.
                    case "VID_1532&PID_0510":
                    case "VID_1B1C&PID_0A17":
                        this.Panel_Earphone.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    // This single key drives Panel_EarphoneStand in the key form.
                    case "VID_1B1C&PID_0A34":
                        this.Panel_EarphoneStand.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                    // One key drives two panels, back first and then front. Each gets the same
                    // key, the same Style entry and the same color array, so both sides show the
                    // one chosen effect.
                    case "VID_1038&PID_1126":
                        this.Panel_MPG27CQ_Back.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        this.Panel_MPG27CQ_Front.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.ComboBox_Effect.SelectedIndex], this.uc_color.Array_ColorValue);
                        break;
                }
            }
        }
    }
}
