/*
 * Turns lighting animation off for the first item in tempList. It finds the UI panel field for
 * that item and calls its SetStyleEffect with the colour read from ColorPalette.GetCurrentRGB.
 * Items whose ItemType is "S01" go to Panel_SLI. Every other item is routed by an exact,
 * case-sensitive match on its MainDevice string, and a few keys branch again on
 * App.mb_control.MB_Info.Market to choose between two panel fields. A key with no case, or a panel
 * field that is null, leads to no call at all. Panels are called with one of three argument
 * shapes, and each panel keeps its own shape.
 */
namespace MysticLight3
{
    public partial class MainWindow
    {
        /// <summary>
        /// Reads only tempList[0], so tempList must hold at least one entry before this is called,
        /// and later entries are ignored. Nothing is returned and nothing is caught, so an
        /// exception thrown inside a panel's SetStyleEffect reaches the caller.
        /// </summary>
        public void SetAnimationOff()
        {
            // The ItemType test runs before MainDevice is read, so an "S01" item is handled by
            // Panel_SLI whatever its MainDevice holds. String == is an ordinal, case-sensitive
            // comparison, and a null ItemType is simply unequal, so it falls to the switch below.
            if (tempList[0].ItemType == "S01")
            {
                // Every panel call in this method is guarded like this. A null field skips that
                // panel silently, with no error and no fallback. The arguments true, 0, 0 followed
                // by the current colour are the shape most panels below use.
                if (Panel_SLI != null)
                    Panel_SLI.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
            }
            else
            {
                // The switch value is taken once from this local. Several bodies near the end pass
                // tempList[0].MainDevice again as an argument, which is the same expression this
                // local was read from.
                string MainDevice = tempList[0].MainDevice;
                // A null MainDevice, or any string with no matching label, selects no section.
                // There is no default section, so the method then ends without touching any panel.
                // Labels must match exactly, so a difference in letter case or spacing also
                // misses.
                switch (MainDevice)
                {
                    // Stacked labels share one body. Both keys here drive the same panel field, so
                    // a further variant of a key needs only another label, not another body.
                    case "Z370 GAMING PRO CARBON":
                    case "Z370 GAMING PRO CARBON AC":
                        if (Panel_7B45_2 != null)
                            Panel_7B45_2.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "Z370 Gaming Infinite X":
                    case "Z390 Gaming Infinite X Plus 9":
                        if (Panel_B916_1 != null)
                            Panel_B916_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "B360 Gaming Infinite A":
                    case "H310 Gaming Infinite":
                        if (Panel_B915_1 != null)
                            Panel_B915_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "Z370 Gaming Aegis Ti3":
                    case "Z270 Gaming Aegis Ti3":
                        if (Panel_B917_1 != null)
                            Panel_B917_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "B360 Gaming Aegis 3 8":
                        if (Panel_B918_1 != null)
                            Panel_B918_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "H310 Gaming Nightblade MI3 8":
                        if (Panel_B919_1 != null)
                            Panel_B919_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "H310 Gaming Trident3":
                        if (Panel_B920_1 != null)
                            Panel_B920_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    // Both labels here share one field. The key on the next case uses a separately
                    // named field, so changing one panel does not affect the other.
                    case "Trident X":
                    case "Trident X Plus":
                        if (Panel_B926_1 != null)
                            Panel_B926_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "Trident A":
                        if (Panel_B926_1_B360 != null)
                            Panel_B926_1_B360.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "H310 Gaming Infinite S":
                        if (Panel_B928_1 != null)
                            Panel_B928_1.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    // Keys of this form end in an underscore and a suffix. Keys that differ only
                    // in that suffix map to different panel fields, so each suffix needs a case of
                    // its own.
                    case "MS-7B22_2":
                        if (Panel_7B22_2_H370 != null)
                            Panel_7B22_2_H370.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B22_3":
                        if (Panel_7B22_3_B360 != null)
                            Panel_7B22_3_B360.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B53_1":
                        // Market is read into a local only for this key. The tests below use ==,
                        // so a null Market equals none of the three names and the panel is still
                        // updated.
                        string Market = App.mb_control.MB_Info.Market;
                        // When Market equals any of the three names, the inner test is true and
                        // its negation false, so this key updates nothing. Any other value,
                        // including null or an empty string, reaches the panel call below.
                        if (!((Market == "B360M PRO-VH") || (Market == "B360M FIRE") || (Market == "B360M WIND")))
                        {
                            if (Panel_7B53_1_B360M != null)
                                Panel_7B53_1_B360M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        }
                        break;
                    case "MS-7B28_1":
                        if (Panel_7B28_1_H310 != null)
                            Panel_7B28_1_H310.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B28_3":
                        if (Panel_7B28_3_H310 != null)
                            Panel_7B28_3_H310.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B23_1":
                        if (Panel_7B23_1_B360M != null)
                            Panel_7B23_1_B360M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B23_2":
                        if (Panel_7B23_2_B360M != null)
                            Panel_7B23_2_B360M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B24_1":
                        if (Panel_7B24_1_B360M != null)
                            Panel_7B24_1_B360M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B19_1":
                        if (Panel_7B19_1_B360M != null)
                            Panel_7B19_1_B360M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B31_1":
                        if (Panel_7B31_1_B360I != null)
                            Panel_7B31_1_B360I.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    // Each key in this run maps one to one onto a field. A field's name does not
                    // always repeat its key, so check the field a case actually uses rather than
                    // inferring it from the label.
                    case "MS-7B51_1":
                        if (Panel_7B51_1_Z390 != null)
                            Panel_7B51_1_Z390.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B98_1":
                        if (Panel_7B98_1_Z390 != null)
                            Panel_7B98_1_Z390.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7C00_1":
                        if (Panel_7C00_1_Z390M != null)
                            Panel_7C00_1_Z390M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7C04_1":
                        if (Panel_7C04_1_Z390I != null)
                            Panel_7C04_1_Z390I.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7C13_1":
                        // The ?? replaces a null Market with an empty string before the nested
                        // switch. No label here is empty, so a missing Market ends up in the
                        // default section, the same place any unlisted Market goes.
                        switch (App.mb_control.MB_Info.Market ?? "")
                        {
                            // Only this exact Market string selects the alternate panel field for
                            // this key. Every other Market, including an empty one, takes the
                            // default section.
                            case "H310M PRO-VLH PLUS":
                                if (Panel_7C13_1_H310M_VH != null)
                                    Panel_7C13_1_H310M_VH.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                break;
                            default:
                                {
                                    if (Panel_7C13_1_H310M != null)
                                        Panel_7C13_1_H310M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                    break;
                                }
                        }

                        // This break leaves the outer switch. The breaks inside the nested switch
                        // only leave that inner switch, and C# does not allow control to run on
                        // into the next case label.
                        break;
                    // Same two-way split as the key above, with its own Market string and its own
                    // pair of panel fields.
                    case "MS-7C10_1":
                        switch (App.mb_control.MB_Info.Market ?? "")
                        {
                            case "H310M PRO-V PLUS":
                                if (Panel_7C10_1_H310M_V != null)
                                    Panel_7C10_1_H310M_V.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                break;
                            // The default here picks the field ending in _D, so for this key any
                            // Market other than the one listed lands on that panel.
                            default:
                                {
                                    if (Panel_7C10_1_H310M_D != null)
                                        Panel_7C10_1_H310M_D.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                    break;
                                }
                        }

                        break;
                    case "MS-7C01_1":
                        if (Panel_7C01_1_H310M != null)
                            Panel_7C01_1_H310M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7C06_1":
                        if (Panel_7C06_1_X299 != null)
                            Panel_7C06_1_X299.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7C05_1":
                        if (Panel_7C05_1_X299M != null)
                            Panel_7C05_1_X299M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B16_1":
                        if (Panel_7B16_1_B360 != null)
                            Panel_7B16_1_B360.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B10_1":
                        if (Panel_7B10_1_Z390 != null)
                            Panel_7B10_1_Z390.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B12_1":
                        if (Panel_7B12_1_Z390 != null)
                            Panel_7B12_1_Z390.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B17_1":
                        if (Panel_7B17_1_Z390 != null)
                            Panel_7B17_1_Z390.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B17_2":
                        if (Panel_7B17_2_Z390 != null)
                            Panel_7B17_2_Z390.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B18_1":
                        if (Panel_7B18_1_Z390 != null)
                            Panel_7B18_1_Z390.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B50_1":
                        if (Panel_7B50_1_Z390M != null)
                            Panel_7B50_1_Z390M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B79_1":
                        if (Panel_7B79_1_X470 != null)
                            Panel_7B79_1_X470.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B79_2":
                        if (Panel_7B79_2_X470 != null)
                            Panel_7B79_2_X470.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B77_1":
                        if (Panel_7B77_1_X470 != null)
                            Panel_7B77_1_X470.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B78_1":
                        if (Panel_7B78_1_X470 != null)
                            Panel_7B78_1_X470.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B85_1":
                        if (Panel_7B85_1_B450 != null)
                            Panel_7B85_1_B450.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B92_1":
                        if (Panel_7B92_1_X399 != null)
                            Panel_7B92_1_X399.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B86_1":
                        if (Panel_7B86_1_B450 != null)
                            Panel_7B86_1_B450.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    // This key ends in _2, yet it drives a field whose name carries _1 plus an
                    // extra suffix. That field is separate from the one used for the key just
                    // above, so the two keys light different panels.
                    case "MS-7B86_2":
                        if (Panel_7B86_1_B450_APRO != null)
                            Panel_7B86_1_B450_APRO.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B87_1":
                        if (Panel_7B87_1_B450M != null)
                            Panel_7B87_1_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7A39_1":
                        if (Panel_7A39_1_A320M != null)
                            Panel_7A39_1_A320M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7A40_2":
                        if (Panel_7A40_2_B450I != null)
                            Panel_7A40_2_B450I.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7C02_1":
                        if (Panel_7C02_1_B450 != null)
                            Panel_7C02_1_B450.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B89_1":
                        if (Panel_7B89_1_B450M != null)
                            Panel_7B89_1_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B89_2":
                        if (Panel_7B89_2_B450M != null)
                            Panel_7B89_2_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B90_1":
                        if (Panel_7B90_1_B450M != null)
                            Panel_7B90_1_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7B90_2":
                        if (Panel_7B90_2_B450M != null)
                            Panel_7B90_2_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    // These five keys share a prefix and differ only in the last digit. None are
                    // stacked; each has its own panel field and its own body.
                    case "MS-7A38_3":
                        if (Panel_7A38_3_B450M != null)
                            Panel_7A38_3_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7A38_4":
                        if (Panel_7A38_4_B450M != null)
                            Panel_7A38_4_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7A38_5":
                        if (Panel_7A38_5_B450M != null)
                            Panel_7A38_5_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7A38_6":
                        if (Panel_7A38_6_B450M != null)
                            Panel_7A38_6_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "MS-7A38_7":
                        if (Panel_7A38_7_B450M != null)
                            Panel_7A38_7_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    // This key and the next one choose between the same two panel fields. They
                    // differ only in which Market string selects the first field.
                    case "MS-7B84_1":
                        switch (App.mb_control.MB_Info.Market ?? "")
                        {
                            case "A320M PRO-M2":
                                if (Panel_7B84_1_A320M != null)
                                    Panel_7B84_1_A320M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                break;
                            default:
                                {
                                    if (Panel_7B84_1_B450M != null)
                                        Panel_7B84_1_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                    break;
                                }
                        }

                        break;
                    case "MS-7B84_2":
                        switch (App.mb_control.MB_Info.Market ?? "")
                        {
                            // The Market string tested here differs from the one tested for the
                            // key above. A Market that selects the first field for one key
                            // therefore falls to the default field for the other.
                            case "A320M PRO-M2 V2":
                                if (Panel_7B84_1_A320M != null)
                                    Panel_7B84_1_A320M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                break;
                            default:
                                {
                                    if (Panel_7B84_1_B450M != null)
                                        Panel_7B84_1_B450M.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                                    break;
                                }
                        }

                        break;
                    // From here the keys are long alphanumeric strings, several stacked per body.
                    // Most of these bodies pass a fifth argument, false, after the colour.
                    case "10DE1B0636601462":
                    case "10DE1B0636611462":
                    case "10DE1B0636621462":
                    case "10DE1B0636641462":
                        {
                            // This body updates two panels, front then back, each with its own
                            // null check, so one can be updated while the other is skipped. The
                            // colour property is read separately for each call.
                            if (Panel_1080Ti_Lightning_Front != null)
                                Panel_1080Ti_Lightning_Front.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                            if (Panel_1080Ti_Lightning_Back != null)
                                Panel_1080Ti_Lightning_Back.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                            break;
                        }

                    case "10DE1B06360B1462":
                    case "10DE1B06360C1462":
                    case "10DE1B06360D1462":
                        {
                            // Unlike its back panel below, this front panel is called with four
                            // arguments and no trailing false. Keep each panel's shape as it is
                            // when editing this body.
                            if (Panel_1080Ti_TRIO_Front != null)
                                Panel_1080Ti_TRIO_Front.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                            if (Panel_1080Ti_TRIO_Back != null)
                                Panel_1080Ti_TRIO_Back.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                            break;
                        }

                    case "10DE1E0737151462":
                    case "10DE1E0737161462":
                    case "10DE1E8737261462":
                    case "10DE1E8737271462":
                        {
                            // Here the back panel is updated before the front, the reverse of the
                            // two-panel bodies above. Both calls pass the trailing false.
                            if (Panel_2080Ti_TRIO_Back != null)
                                Panel_2080Ti_TRIO_Back.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                            if (Panel_2080Ti_TRIO_Front != null)
                                Panel_2080Ti_TRIO_Front.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                            break;
                        }

                    // Single-panel bodies with the trailing false follow, each covering its own
                    // set of stacked keys.
                    case "10DE1E0737701462":
                    case "10DE1E0737711462":
                    case "10DE1E0737721462":
                        if (Panel_2080Ti_LIGNTNING != null)
                            Panel_2080Ti_LIGNTNING.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                        break;
                    case "10DE1E0737101462":
                    case "10DE1E8737211462":
                    case "10DE1F0737301462":
                        if (Panel_2080Ti_DUKE != null)
                            Panel_2080Ti_DUKE.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                        break;
                    case "10DE1E0737171462":
                    case "10DE1E0737191462":
                        if (Panel_2080Ti_SEA != null)
                            Panel_2080Ti_SEA.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                        break;
                    case "10DE1E8737281462":
                    case "10DE1E87372A1462":
                        if (Panel_2080_SEA != null)
                            Panel_2080_SEA.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                        break;
                    case "10DE1F0737321462":
                    case "10DE1F0737331462":
                    case "10DE1F0237331462":
                    case "10DE1F0837381462":
                    case "10DE1F0837391462":
                        {
                            if (Panel_2080Ti_GAMING_Back != null)
                                Panel_2080Ti_GAMING_Back.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                            if (Panel_2080Ti_GAMING_Front != null)
                                Panel_2080Ti_GAMING_Front.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                            break;
                        }

                    // These two keys touch only a back panel field; there is no front call in this
                    // body.
                    case "10DE1F0737341462":
                    case "10DE1F0237341462":
                        if (Panel_2080Ti_ARMOR_Back != null)
                            Panel_2080Ti_ARMOR_Back.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                        break;
                    // These keys use the four-argument shape without the trailing false, unlike
                    // the neighbouring keys of the same form.
                    case "10DE1E0712A410DE":
                    case "10DE1E8712A610DE":
                        if (Panel_NV_Public != null)
                            Panel_NV_Public.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    // Six stacked labels all drive one panel field through the five-argument
                    // shape.
                    case "10DE1F0837521462":
                    case "10DE1F0837531462":
                    case "10DE1F0837541462":
                    case "10DE2182375A1462":
                    case "10DE2182375B1462":
                    case "10DE2182375C1462":
                        if (Panel_2060_GAMING != null)
                            Panel_2060_GAMING.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB, false);
                        break;
                    // Most bodies from here use a different overload: the device key,
                    // SyncData.EnumStyle.NoAnimation and the colour, in place of true, 0, 0.
                    case "VID_0D22&PID_0B80":
                        if (Panel_GK80 != null)
                            Panel_GK80.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    case "VID_0DB0&PID_0B60":
                        if (Panel_GK60 != null)
                            Panel_GK60.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    // These five keys go to Panel_GM using the true, 0, 0 shape with no device
                    // key, unlike the keys of the same form around them.
                    case "VID_0D22&PID_0D60":
                    case "VID_0D22&PID_0D7A":
                    case "VID_0D22&PID_0D7B":
                    case "VID_0D22&PID_0D7C":
                    case "VID_0D22&PID_0D70":
                        if (Panel_GM != null)
                            Panel_GM.SetStyleEffect(true, 0, 0, ColorPalette.GetCurrentRGB);
                        break;
                    case "VID_0DB0&PID_0D50":
                        if (Panel_GM50 != null)
                            Panel_GM50.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    // These keys are plain names rather than the VID_ form, but they take the same
                    // NoAnimation overload as the keys above.
                    case "HyperX Predator DDR4 RGB":
                        if (Panel_DRAM_Predator != null)
                            Panel_DRAM_Predator.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    case "GAMER Aurora Vision":
                        if (Panel_DRAM_GAMER_Aurora != null)
                            Panel_DRAM_GAMER_Aurora.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    case "PATRIOT VIPER RGB":
                        if (Panel_DRAM_PATRIOT != null)
                            Panel_DRAM_PATRIOT.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    case "VID_0D22&PID_2871":
                        if (Panel_GH != null)
                            Panel_GH.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    case "VID_1FC9&PID_000B":
                        if (Panel_FrozrXL != null)
                            Panel_FrozrXL.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    case "VID_0DB0&PID_0537":
                        if (Panel_TORX_Fan != null)
                            Panel_TORX_Fan.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                        break;
                    // Two panels, back then front, each get the same device key and the
                    // NoAnimation style, each behind its own null check.
                    case "VID_1038&PID_1126":
                        {
                            if (Panel_MPG27CQ_Back != null)
                                Panel_MPG27CQ_Back.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                            if (Panel_MPG27CQ_Front != null)
                                Panel_MPG27CQ_Front.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                            break;
                        }

                    // This last key has only a back panel field. Any MainDevice not matched by
                    // here or by an earlier label leaves every panel unchanged.
                    case "VID_1462&PID_3FA4":
                        {
                            if (Panel_MAG27CQ_Back != null)
                                Panel_MAG27CQ_Back.SetStyleEffect(tempList[0].MainDevice, SyncData.EnumStyle.NoAnimation, ColorPalette.GetCurrentRGB);
                            break;
                        }
                }
            }
        }
    }
}
