/*
 * Sends the lighting settings chosen for each zone of one detected device to the on-screen panel
 * that draws it, and holds references to those panels and to an area combo box. SetAnimationOn
 * reads the control's bParse, tempList and bAllSync fields. It returns at once if bParse is set.
 * Otherwise it loops over tempList and picks a panel from the first entry's ItemType or
 * MainDevice, with a second lookup on App.mb_control.MB_Info.Market for boards matched by an MS-
 * code. For some graphics cards outside sync mode, ComboBox_Aera's item text picks front or back
 * per zone, so its items must line up with tempList.
 */
using MysticLight3;
using MysticLight3.Animation_3rd;
using MysticLight3.Animation_MB;
using MysticLight3.Animation_VGA;
namespace MysticLight2
{
/// <summary>
/// Interaction logic for UserControl_Device.xaml
/// </summary>
public partial class UserControl_Device : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector
{

	/// <summary>
	/// Per-zone panel reached by one full board name. It gets the four-argument call (sync flag,
	/// zone index, style index, colour) once for each tempList entry. SetAnimationOn only reads
	/// this field, so if it is null when its board is routed, the call throws
	/// NullReferenceException. The same holds for every panel field below.
	/// </summary>
	public UC_Panel_7A90_1 Panel_7A90_1;

	/// <summary>
	/// Reached by one board name only, with the same per-zone call as Panel_7A90_1.
	/// </summary>
	public UC_Panel_7A91_1 Panel_7A91_1;

	/// <summary>
	/// Reached by one board name, per zone, with no second lookup on Market.
	/// </summary>
	public UC_Panel_7A93_1 Panel_7A93_1;

	/// <summary>
	/// Shared by two board names stacked on one case label, so both boards get the same drawing and
	/// the call cannot tell them apart.
	/// </summary>
	public UC_Panel_7A94_1 Panel_7A94_1;

	/// <summary>
	/// Shared by a board name and its AC-suffixed twin. Both get identical per-zone calls.
	/// </summary>
	public UC_Panel_7A95_1 Panel_7A95_1;

	/// <summary>
	/// Shared by two board names from different chipset lines, both sent the same per-zone
	/// arguments.
	/// </summary>
	public UC_Panel_7A98_1 Panel_7A98_1;

	/// <summary>
	/// Drawn for the plain and AC names of one board. The arctic names go to Panel_7B05_2, so the
	/// two layouts never receive each other's zones.
	/// </summary>
	public UC_Panel_7B05_1 Panel_7B05_1;

	/// <summary>
	/// Second layout under the same number as Panel_7B05_1. It is reached only by the arctic plain
	/// and AC names.
	/// </summary>
	public UC_Panel_7B05_2 Panel_7B05_2;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B06_1 Panel_7B06_1;

	/// <summary>
	/// One of two panels under the 7B09 number. The full board name in MainDevice decides which of
	/// the pair draws.
	/// </summary>
	public UC_Panel_7B09_1 Panel_7B09_1;

	/// <summary>
	/// Sibling of Panel_7B09_1, reached by the other board name under that number.
	/// </summary>
	public UC_Panel_7B09_2 Panel_7B09_2;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B40_1 Panel_7B40_1;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B58_1 Panel_7B58_1;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B61_1 Panel_7B61_1;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B44_1 Panel_7B44_1;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B49_1 Panel_7B49_1;

	/// <summary>
	/// Base panel of three under the 7B48 number. Each of the three board names has its own case,
	/// so each variant gets its own drawing.
	/// </summary>
	public UC_Panel_7B48_1 Panel_7B48_1;

	/// <summary>
	/// Reached by the board name ending in -S01. That name is compared against MainDevice, not
	/// ItemType, so it never takes the Panel_SLI route.
	/// </summary>
	public UC_Panel_7B48_1S Panel_7B48_1S;

	/// <summary>
	/// OC variant under the 7B48 number, reached by its own board name.
	/// </summary>
	public UC_Panel_7B48_1OC Panel_7B48_1OC;

	/// <summary>
	/// One of two panels under the 7B46 number, picked by full board name.
	/// </summary>
	public UC_Panel_7B46_1 Panel_7B46_1;

	/// <summary>
	/// Sibling of Panel_7B46_1 for the other board name.
	/// </summary>
	public UC_Panel_7B46_2 Panel_7B46_2;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B47_1 Panel_7B47_1;

	/// <summary>
	/// One of two panels under the 7B45 number, reached by a single name.
	/// </summary>
	public UC_Panel_7B45_1 Panel_7B45_1;

	/// <summary>
	/// Second 7B45 panel, shared by a board name and its AC twin.
	/// </summary>
	public UC_Panel_7B45_2 Panel_7B45_2;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B43_1 Panel_7B43_1;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B54_1 Panel_7B54_1;

	/// <summary>
	/// Reached by one board name, per zone.
	/// </summary>
	public UC_Panel_7B73_1 Panel_7B73_1;

	/// <summary>
	/// Reached only when MainDevice equals its MS- code. The inner switch on MB_Info.Market has
	/// only a default, so any Market string lands here, null included, because a C# string switch
	/// sends null to default.
	/// </summary>
	public UC_Panel_7B16_1_B360 Panel_7B16_1_B360;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B19_1_B360M Panel_7B19_1_B360M;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B22_2_H370 Panel_7B22_2_H370;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B22_3_B360 Panel_7B22_3_B360;

	/// <summary>
	/// One of three panels under the 7B23 number. The suffix on the MS- code, not Market, picks
	/// which one draws.
	/// </summary>
	public UC_Panel_7B23_1_B360M Panel_7B23_1_B360M;

	/// <summary>
	/// Second 7B23 panel, picked by its code suffix.
	/// </summary>
	public UC_Panel_7B23_2_B360M Panel_7B23_2_B360M;

	/// <summary>
	/// Third 7B23 panel, picked by its code suffix.
	/// </summary>
	public UC_Panel_7B23_3_B360M Panel_7B23_3_B360M;

	/// <summary>
	/// One of two 7B24 panels, picked by code suffix.
	/// </summary>
	public UC_Panel_7B24_1_B360M Panel_7B24_1_B360M;

	/// <summary>
	/// Second 7B24 panel, picked by code suffix.
	/// </summary>
	public UC_Panel_7B24_2_B360M Panel_7B24_2_B360M;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B27_1_H310M Panel_7B27_1_H310M;

	/// <summary>
	/// One of two 7B28 panels. The suffix on the code decides.
	/// </summary>
	public UC_Panel_7B28_1_H310 Panel_7B28_1_H310;

	/// <summary>
	/// Second 7B28 panel, picked by code suffix.
	/// </summary>
	public UC_Panel_7B28_3_H310 Panel_7B28_3_H310;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B30_1_B360M Panel_7B30_1_B360M;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B31_1_B360I Panel_7B31_1_B360I;

	/// <summary>
	/// Fallback for its code. It draws whenever Market matches none of the four named variants
	/// under that code.
	/// </summary>
	public UC_Panel_7B33_1_H310M Panel_7B33_1_H310M;

	/// <summary>
	/// Variant panel reached only when Market equals its one exact name.
	/// </summary>
	public UC_Panel_7B33_1_H310M_VD Panel_7B33_1_H310M_VD;

	/// <summary>
	/// Variant panel reached only when Market equals its one exact name.
	/// </summary>
	public UC_Panel_7B33_1_H310M_D Panel_7B33_1_H310M_D;

	/// <summary>
	/// Variant panel shared by two exact Market names.
	/// </summary>
	public UC_Panel_7B33_1_H310M_NANO Panel_7B33_1_H310M_NANO;

	/// <summary>
	/// Fallback for its code, drawn when Market matches none of the three named variants.
	/// </summary>
	public UC_Panel_7B53_1_B360M Panel_7B53_1_B360M;

	/// <summary>
	/// Variant shared by two exact Market names under one code.
	/// </summary>
	public UC_Panel_7B53_1_B360M_VH Panel_7B53_1_B360M_VH;

	/// <summary>
	/// Variant reached by a single exact Market name.
	/// </summary>
	public UC_Panel_7B53_1_B360M_WIND Panel_7B53_1_B360M_WIND;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B75_1_H310M Panel_7B75_1_H310M;

	/// <summary>
	/// One of two 7B79 panels, picked by code suffix.
	/// </summary>
	public UC_Panel_7B79_1_X470 Panel_7B79_1_X470;

	/// <summary>
	/// Second 7B79 panel, picked by code suffix.
	/// </summary>
	public UC_Panel_7B79_2_X470 Panel_7B79_2_X470;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B77_1_X470 Panel_7B77_1_X470;

	/// <summary>
	/// Default for its code. Every Market value except the one exact non-AC name draws here.
	/// </summary>
	public UC_Panel_7B78_1_X470_AC Panel_7B78_1_X470_AC;

	/// <summary>
	/// Reached only by an exact Market match on the non-AC name.
	/// </summary>
	public UC_Panel_7B78_1_X470 Panel_7B78_1_X470;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B84_1_B450M Panel_7B84_1_B450M;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B85_1_B450 Panel_7B85_1_B450;

	/// <summary>
	/// Reached by two MS- codes, one ending _3 and one ending _4, through one default-only Market
	/// switch.
	/// </summary>
	public UC_Panel_7A38_3_B450M Panel_7A38_3_B450M;

	/// <summary>
	/// Reached through its MS- code, with a default-only Market switch.
	/// </summary>
	public UC_Panel_7B92_1_X399 Panel_7B92_1_X399;

	/// <summary>
	/// Shared by two board names spelled in mixed case. MainDevice must match that casing exactly
	/// or nothing draws.
	/// </summary>
	public UC_Panel_B916_1 Panel_B916_1;

	/// <summary>
	/// Reached by one mixed-case board name, per zone.
	/// </summary>
	public UC_Panel_B917_1 Panel_B917_1;

	/// <summary>
	/// Reached by one mixed-case board name, per zone.
	/// </summary>
	public UC_Panel_B918_1 Panel_B918_1;

	/// <summary>
	/// Reached by one mixed-case board name, per zone.
	/// </summary>
	public UC_Panel_B919_1 Panel_B919_1;

	/// <summary>
	/// Reached by one mixed-case board name, per zone.
	/// </summary>
	public UC_Panel_B920_1 Panel_B920_1;

	/// <summary>
	/// Back drawing used by three card groups: split with the Gaming front by sync or combo box,
	/// always paired with it, and alone. Every call to it passes the five-argument form that adds
	/// RGBMode.
	/// </summary>
	public UC_Panel_1080Ti_Gaming_Back Panel_1080Ti_Gaming_Back;

	/// <summary>
	/// Second back layout. It pairs with the Gaming front for one split group and is drawn alone
	/// for one card. It is always called with RGBMode.
	/// </summary>
	public UC_Panel_1080Ti_Gaming_Back2 Panel_1080Ti_Gaming_Back2;

	/// <summary>
	/// Front drawing shared by both split groups and the always-paired group. Every call uses the
	/// four-argument form without RGBMode, whichever back panel it is paired with.
	/// </summary>
	public UC_Panel_1080Ti_Gaming_Front Panel_1080Ti_Gaming_Front;

	/// <summary>
	/// Lightning back. It gets exactly the same five arguments as the Lightning front, for every
	/// zone.
	/// </summary>
	public UC_Panel_1080Ti_Lightning_Back Panel_1080Ti_Lightning_Back;

	/// <summary>
	/// Lightning front. It takes RGBMode, unlike the Gaming and TRIO fronts.
	/// </summary>
	public UC_Panel_1080Ti_Lightning_Front Panel_1080Ti_Lightning_Front;

	/// <summary>
	/// TRIO back, always drawn together with the TRIO front and given RGBMode.
	/// </summary>
	public UC_Panel_1080Ti_TRIO_Back Panel_1080Ti_TRIO_Back;

	/// <summary>
	/// TRIO front, called without RGBMode.
	/// </summary>
	public UC_Panel_1080Ti_TRIO_Front Panel_1080Ti_TRIO_Front;

	/// <summary>
	/// Sole drawing for its card group, called per zone with RGBMode. No back panel is drawn for
	/// those cards.
	/// </summary>
	public UC_Panel_Duke_Front Panel_Duke_Front;

	/// <summary>
	/// Reached only through the ItemType check, never through MainDevice, and called per zone
	/// without RGBMode.
	/// </summary>
	public UC_Panel_SLI Panel_SLI;

	/// <summary>
	/// One panel for every listed memory module name. It gets the whole-device form from
	/// tempList[0], whose name is the only thing that tells the modules apart.
	/// </summary>
	public UC_Panel_DRAM Panel_DRAM;

	/// <summary>
	/// Whole-device panel shared by several keyboard strings. It gets the name, the style object
	/// and the colour from tempList[0].
	/// </summary>
	public UC_Panel_KeyBoard Panel_KeyBoard;

	/// <summary>
	/// Whole-device panel shared by four mouse strings, driven from tempList[0].
	/// </summary>
	public UC_Panel_Mouse Panel_Mouse;

	/// <summary>
	/// Per-zone mouse panel. It gets the sync flag, the zone index and each entry's own style index
	/// and colour.
	/// </summary>
	public UC_Panel_GM Panel_GM;

	/// <summary>
	/// Shares a name prefix with Panel_GM but takes the whole-device form from the first entry, not
	/// per-zone calls.
	/// </summary>
	public UC_Panel_GM20 Panel_GM20;

	/// <summary>
	/// Takes the whole-device signature but is called with the current zone's entry, so each
	/// entry's name, style and colour reach it in turn.
	/// </summary>
	public UC_Panel_GH Panel_GH;

	/// <summary>
	/// Whole-device panel for one device string, driven from tempList[0].
	/// </summary>
	public UC_Panel_GK70 Panel_GK70;

	/// <summary>
	/// Whole-device panel for one device string, driven from tempList[0].
	/// </summary>
	public UC_Panel_GK80 Panel_GK80;

	/// <summary>
	/// Whole-device panel for one device string, driven from tempList[0].
	/// </summary>
	public UC_Panel_GK40 Panel_GK40;

	/// <summary>
	/// Whole-device panel for one device string, driven from tempList[0].
	/// </summary>
	public UC_Panel_GK50 Panel_GK50;

	/// <summary>
	/// Whole-device panel for one drive name, driven from tempList[0].
	/// </summary>
	public UC_Panel_SSD Panel_SSD;

	/// <summary>
	/// Whole-device panel shared by two device strings.
	/// </summary>
	public UC_Panel_Fan Panel_Fan;

	/// <summary>
	/// Reached by three device strings across two case blocks, each passing the same first-entry
	/// arguments.
	/// </summary>
	public UC_Panel_Mousemat Panel_Mousemat;

	/// <summary>
	/// Whole-device panel shared by two headset strings.
	/// </summary>
	public UC_Panel_Earphone Panel_Earphone;

	/// <summary>
	/// Whole-device panel for one stand string, driven from tempList[0].
	/// </summary>
	public UC_Panel_EarphoneStand Panel_EarphoneStand;

	/// <summary>
	/// Monitor back drawing. It is called just before the front with identical arguments.
	/// </summary>
	public UC_Panel_MPG27CQ_Back Panel_MPG27CQ_Back;

	/// <summary>
	/// Monitor front drawing, given the same arguments as the back right after it.
	/// </summary>
	public UC_Panel_MPG27CQ_Front Panel_MPG27CQ_Front;

	/// <summary>
	/// Its items are read only by index and by their ToString text, which is searched for the
	/// substring "Front". Item i is taken to describe tempList[i].
	/// </summary>
	internal global::System.Windows.Controls.ComboBox ComboBox_Aera;




    /// <summary>
    /// Pushes each zone's chosen style and colour from tempList to the panel that draws the
    /// detected device. Call it only after tempList is set: a null list throws on the Count check,
    /// and an empty list draws nothing.
    /// </summary>
    public void SetAnimationOn()
    {
        {
            // While bParse is set, nothing is drawn and no panel is touched.
            if (this.bParse)
                return;
            // i runs over every entry, so the per-zone panels below get one call per zone, with i
            // as the zone index.
            for (int i = 0; i < this.tempList.Count; i++)
            {
                // Only the first entry's ItemType is checked, so it picks the route for the whole
                // list. If it is "S01", every zone goes to Panel_SLI and MainDevice is never read.
                if (tempList[0].ItemType == "S01")
                    Panel_SLI.SetStyleEffect(bAllSync, i, tempList[i].StyleSelectIndex, tempList[i].RGBValue);
                else
                {
                    // Routing is also taken from the first entry only, so every entry is assumed
                    // to belong to that one device. Matching is exact and case-sensitive. A
                    // MainDevice that matches no case draws nothing and raises no error.
                    switch (this.tempList[0].MainDevice)
                    {
                        // Motherboards matched by their full name send each zone's style index and
                        // colour to the panel for that board. The zone index i must be one the
                        // panel knows.
                        case "X299 GAMING M7 ACK":
                            // The sync flag is passed straight through for boards. This method
                            // never branches on it here, so what sync changes on screen is left to
                            // the panel.
                            this.Panel_7A90_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            // Each case ends in break because C# does not let a case with
                            // statements fall into the next one.
                            break;
                        case "X299 XPOWER GAMING AC":
                            this.Panel_7A91_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X299 SLI PLUS":
                            this.Panel_7A93_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        // Case labels stacked together share one panel, so those boards are drawn
                        // the same way.
                        case "X299-S01":
                        case "X299 RAIDER":
                            this.Panel_7A94_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X299M-A PRO":
                            this.Panel_7B40_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 PC PRO":
                            this.Panel_7B49_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 GAMING PLUS":
                            this.Panel_7B61_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370M MORTAR":
                            this.Panel_7B54_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370M GAMING PRO AC":
                            this.Panel_7B44_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        // This name contains the same three letters that route to Panel_SLI, but
                        // that check compares ItemType to the whole string "S01". So this board
                        // reaches here unless its ItemType is exactly that.
                        case "Z370-S01":
                            this.Panel_7B48_1S.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370-A PRO":
                            this.Panel_7B48_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370-OC PRO":
                            this.Panel_7B48_1OC.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 OC GAMING":
                            this.Panel_7B73_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X299 GAMING PRO CARBON":
                        case "X299 GAMING PRO CARBON AC":
                            this.Panel_7A95_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z270 GODLIKE GAMING PRO CARBON":
                        case "Z370 GODLIKE GAMING":
                            this.Panel_7A98_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X299 TOMAHAWK":
                        case "X299 TOMAHAWK AC":
                            this.Panel_7B05_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X299 TOMAHAWK ARCTIC":
                        case "X299 TOMAHAWK ARCTIC AC":
                            this.Panel_7B05_2.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X299M GAMING PRO CARBON AC":
                            this.Panel_7B06_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X399 GAMING PRO CARBON AC":
                            this.Panel_7B09_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "X399 SLI PLUS":
                            this.Panel_7B09_2.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 GAMING M5":
                            this.Panel_7B58_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 KRAIT GAMING":
                            this.Panel_7B46_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 SLI PLUS":
                            this.Panel_7B46_2.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 TOMAHAWK":
                            this.Panel_7B47_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 GAMING CARBON":
                            this.Panel_7B45_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 GAMING PRO CARBON":
                        case "Z370 GAMING PRO CARBON AC":
                            this.Panel_7B45_2.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370I GAMING PRO CARBON AC":
                            this.Panel_7B43_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        // The string switch is ordinal and case-sensitive, so these mixed-case
                        // names match only when MainDevice is spelled in exactly this casing.
                        case "Z370 Gaming Infinite X":
                        case "B360 Gaming Infinite A":
                            this.Panel_B916_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "Z370 Gaming Aegis Ti3":
                            this.Panel_B917_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "B360 Gaming Aegis 3 8":
                            this.Panel_B918_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "H310 Gaming Nightblade MI3 8":
                            this.Panel_B919_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        case "H310 Gaming Trident3":
                            this.Panel_B920_1.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        // Boards matched by an MS- code go through a second switch on
                        // MB_Info.Market. Where that switch has only a default, every market name
                        // for the board goes to the same panel. Add a case there to give one
                        // market name its own drawing.
                        case "MS-7B22_2":
                            // App.mb_control.MB_Info is read here and must already be filled in;
                            // it is read again for every zone.
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B22_2_H370.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            // The outer break is still needed: the break inside the Market switch
                            // only leaves the inner switch.
                            break;
                        case "MS-7B22_3":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B22_3_B360.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B53_1":
                            // For this board, the two market names listed share one variant panel
                            // and "B360M WIND" has its own. Any other name, including one not yet
                            // known, falls back to the plain B360M panel.
                            switch (App.mb_control.MB_Info.Market)
                            {
                                case "B360M PRO-VH":
                                case "B360M FIRE":
                                    this.Panel_7B53_1_B360M_VH.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                                case "B360M WIND":
                                    this.Panel_7B53_1_B360M_WIND.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                                default:
                                    // Example: the WIND name written in lower case fails the exact
                                    // match above and draws here on the plain panel.
                                    this.Panel_7B53_1_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B75_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B75_1_H310M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B28_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B28_1_H310.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B28_3":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B28_3_H310.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B23_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B23_1_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B23_2":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B23_2_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B23_3":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B23_3_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B24_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B24_1_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B24_2":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B24_2_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B33_1":
                            // Market names are compared exactly. The VD and D variants each get
                            // their own panel and NANO and WIND share one. Anything else uses the
                            // base H310M panel.
                            switch (App.mb_control.MB_Info.Market)
                            {
                                // Example: a Market equal to this name draws on the VD panel,
                                // while the same text with a trailing space matches no case and
                                // draws on the base panel.
                                case "H310M PRO-VD":
                                    this.Panel_7B33_1_H310M_VD.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                                case "H310M PRO-D":
                                    this.Panel_7B33_1_H310M_D.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                                case "H310M NANO":
                                case "H310M WIND":
                                    this.Panel_7B33_1_H310M_NANO.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                                default:
                                    this.Panel_7B33_1_H310M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B19_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B19_1_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B30_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B30_1_B360M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B27_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B27_1_H310M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B31_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B31_1_B360I.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B16_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B16_1_B360.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B79_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B79_1_X470.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B79_2":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B79_2_X470.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B77_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B77_1_X470.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B78_1":
                            // Only the exact name "X470 GAMING PRO CARBON" gets the non-AC panel.
                            // Every other market name for this board, an empty one included, gets
                            // the AC panel.
                            switch (App.mb_control.MB_Info.Market)
                            {
                                // A Market made of this name plus an AC suffix is not equal to it,
                                // so it takes the default and draws on the AC panel.
                                case "X470 GAMING PRO CARBON":
                                    this.Panel_7B78_1_X470.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                                default:
                                    this.Panel_7B78_1_X470_AC.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B84_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B84_1_B450M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B85_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B85_1_B450.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7A38_3":
                        // Both codes draw on the same B450M panel.
                        case "MS-7A38_4":
                            // Either code reaches this one inner switch, so both numbers are drawn
                            // alike for every Market value.
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7A38_3_B450M.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B92_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B92_1_X399.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                    break;
                            }
                            break;
                        // The graphics cards below are matched by their full identifier string, so
                        // a card reporting any other value reaches no panel.
                        case "10DE1B0636011462":
                        // Cards in this group follow bAllSync and the combo box. Several groups
                        // further down ignore both.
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
                        // The longer identifiers are also matched whole. A shared prefix is not
                        // enough, so each suffixed variant needs its own label.
                        case "100267DF34171462MSV34113F0":
                        case "100267DF34171462MSV34113F1":
                        case "100267DF34171462MSV34113F2":
                        case "100267DF34161462MSV34113F3":
                        case "100267DF34161462MSV34113F4":
                        case "100267DF34161462MSV34113F5":
                        case "100267DF34191462MSV34130F0":
                        case "100267DF34191462MSV34130F1":
                        case "100267DF34191462MSV34130F2":
                            // In sync mode every zone is drawn on both the front and back panels.
                            // Otherwise each zone goes to only one side.
                            if (bAllSync)
                            {
                                // Front is drawn before back. If the front call throws, the back
                                // call for this zone and every later zone is skipped, because
                                // nothing here catches it.
                                this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                // Back panels also take the zone's RGBMode and front panels do
                                // not, so a mode change shows only on the back drawing.
                                this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            }
                            else
                            {
                                // Outside sync mode the side is chosen from the text of the area
                                // combo box item at the same index as the zone. The combo box must
                                // hold at least as many items as tempList, or Items[i] throws. Its
                                // order must match tempList, or zones land on the wrong side. Any
                                // item text without "Front" (case-sensitive) is treated as a back
                                // zone.
                                if (this.ComboBox_Aera.Items[i].ToString().IndexOf("Front") > -1)
                                {
                                    // Example: with items "Front Logo" and "Back Plate", zone 0
                                    // finds "Front" at position 0, and the test is > -1 rather
                                    // than > 0, so it draws here. Zone 1 gets -1 and draws on the
                                    // back.
                                    this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                }
                                else
                                {
                                    // Any item whose text lacks the substring lands here,
                                    // including an item whose ToString gives only a type name.
                                    this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                                }
                            }
                            // Each zone reaches only one side here, so the side not chosen keeps
                            // whatever it showed before.
                            break;
                        // These cards always draw each zone on both sides, whatever bAllSync is
                        // and whatever the combo box says.
                        case "10DE1C8233501462":
                        case "10DE1C8233511462":
                        case "10DE1C8233521462":
                        case "10DE1C8133531462":
                        case "10DE1C8133541462":
                        case "10DE1C8133551462":
                        case "10DE1B0636051462":
                            // No bAllSync check and no combo box read, so for these cards
                            // ComboBox_Aera need not line up with tempList.
                            this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            break;
                        // These cards have only one drawing, a front panel that also takes
                        // RGBMode.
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
                            // The Duke front takes RGBMode, unlike the Gaming front.
                            this.Panel_Duke_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            break;
                        // These cards draw on the back panel only.
                        case "100267DF341C1462":
                        case "100267DF341D1462":
                            // Only the back is updated, always with RGBMode. bAllSync is forwarded
                            // but does not change the route.
                            this.Panel_1080Ti_Gaming_Back.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            break;
                        case "10DE1B8033611462":
                        case "10DE1B80336A1462":
                        case "10DE1B8133031462":
                        case "10DE1B8133051462":
                        case "10DE1B81330C1462":
                        case "10DE1B81330D1462":
                            // Same front/back split as the group above, but the back side uses the
                            // second back layout, Panel_1080Ti_Gaming_Back2. Its combo box needs
                            // the same alignment with tempList.
                            if (bAllSync)
                            {
                                // In sync mode this group pairs the Gaming front with Back2, not
                                // with the first Back panel.
                                Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                Panel_1080Ti_Gaming_Back2.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            }
                            else
                            {
                                // Same test as the earlier split: ComboBox_Aera needs an item at
                                // every zone index, and a match anywhere in the text counts as
                                // front.
                                if (ComboBox_Aera.Items[i].ToString().IndexOf("Front") > -1)
                                {
                                    this.Panel_1080Ti_Gaming_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                                }
                                else
                                {
                                    // Non-front zones go to Back2 here. Panel_1080Ti_Gaming_Back
                                    // is not touched for this group.
                                    this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                                }
                            }
                            break;
                        // This card draws on the second back layout only.
                        case "10DE1B0636041462":
                            // bAllSync is passed on but does not change the route. Every zone
                            // reaches Back2 alone.
                            this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            break;
                        // Both Lightning panels get the same arguments, including RGBMode, so the
                        // two sides always show the same effect.
                        case "10DE1B0636601462":
                        case "10DE1B0636611462":
                        case "10DE1B0636621462":
                        case "10DE1B0636641462":
                        case "10DE1B06120F10DE":
                            // Front and back both take RGBMode, so a mode change shows on both
                            // Lightning drawings.
                            this.Panel_1080Ti_Lightning_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            this.Panel_1080Ti_Lightning_Back.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            break;
                        // The TRIO front panel does not take RGBMode and the back panel does,
                        // matching the Gaming pair.
                        case "10DE1B06360B1462":
                        case "10DE1B06360C1462":
                        case "10DE1B06360D1462":
                            // Front is called first, then back. Both calls use the same zone index
                            // i.
                            this.Panel_1080Ti_TRIO_Front.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            this.Panel_1080Ti_TRIO_Back.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue, this.tempList[i].RGBMode);
                            break;
                        // Keyboards matched by USB vendor and product string get one whole-device
                        // effect. The device name, the style object picked by StyleSelectIndex and
                        // the colour are all taken from the first entry. StyleSelectIndex must be
                        // a valid index into Style or the lookup throws.
                        case "VID_2516&PID_003B":
                        // Each device string is matched whole, the ampersand and both halves
                        // included.
                        case "VID_28DA&PID_1101":
                        case "VID_1B1C&PID_1B20":
                        case "VID_1532&PID_0221":
                        case "VID_1B1C&PID_1B2D":
                            // Because this reads tempList[0] inside the loop, the same call is
                            // repeated once per entry with the same arguments. A list with several
                            // entries redraws the same effect several times.
                            this.Panel_KeyBoard.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            // Breaking here only leaves the switch. The loop still runs once per
                            // entry.
                            break;
                        // Each of these keyboards has its own panel but is driven the same way,
                        // from the first entry only.
                        case "VID_0D22&PID_0B70":
                            // Style must hold an element at the first entry's StyleSelectIndex, or
                            // the index lookup throws before the panel is called.
                            this.Panel_GK70.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0D22&PID_0B80":
                            // Same whole-device form as Panel_GK70, from the first entry.
                            this.Panel_GK80.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0DB0&PID_0B40":
                            // Same whole-device form, from the first entry.
                            this.Panel_GK40.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0DB0&PID_0B50":
                            // Same whole-device form, from the first entry.
                            this.Panel_GK50.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0DB0&PID_0D20":
                            // Whole-device form from the first entry, though its device string
                            // differs only slightly from the per-zone mice below.
                            this.Panel_GM20.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        // Mice share one panel and take the whole-device form, from the first
                        // entry.
                        case "VID_28DA&PID_3101":
                        case "VID_1B1C&PID_1B1E":
                        case "VID_1532&PID_0060":
                        case "VID_1B1C&PID_1B34":
                            // Example: three entries for one of these mice call the Mouse panel
                            // three times with tempList[0]'s values. Entries 1 and 2 are never
                            // read.
                            this.Panel_Mouse.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        // Unlike the other mice, these draw each zone separately, with the sync
                        // flag, the zone index and that zone's own style index.
                        case "VID_0D22&PID_0D60":
                        case "VID_0D22&PID_0D7A":
                        case "VID_0D22&PID_0D7B":
                        case "VID_0D22&PID_0D7C":
                        case "VID_0D22&PID_0D70":
                            // Example: two zones with style indexes 3 and 5 give the calls
                            // (bAllSync, 0, 3, colour0), then (bAllSync, 1, 5, colour1).
                            this.Panel_GM.SetStyleEffect(this.bAllSync, i, this.tempList[i].StyleSelectIndex, this.tempList[i].RGBValue);
                            break;
                        // All the listed memory modules share one panel, keyed by MainDevice. The
                        // first entry's name is passed on so the panel can tell the modules apart.
                        case "ZADAK511 SHIELD RGB DDR4":
                        case "HyperX DIMM":
                        case "HyperX Predator DDR4 RGB":
                        case "CORSAIR VENGEANCE RGB":
                        case "CORSAIR VENGEANCE RGB PRO":
                        case "GALAX GAMER III Aurora RGB":
                        case "Ballistix Tracer":
                        case "DRAM":
                        case "PATRIOT VIPER RGB":
                            // Style is indexed by the first entry's StyleSelectIndex, so that
                            // index must be valid for tempList[0].Style.
                            this.Panel_DRAM.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        // This headset is drawn per zone, like the GM mice, and not as a whole
                        // device.
                        case "VID_0D22&PID_2871":
                            // Every index here is i, so each entry must have a StyleSelectIndex
                            // that is valid for its own Style list.
                            this.Panel_GH.SetStyleEffect(this.tempList[i].MainDevice, this.tempList[i].Style[this.tempList[i].StyleSelectIndex], this.tempList[i].RGBValue);
                            break;
                        // Both fans share one panel and take the whole-device form.
                        case "VID_2516&PID_0053":
                        case "VID_1FC9&PID_000B":
                            // Both fan strings produce identical calls, repeated once per entry.
                            this.Panel_Fan.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "ZADAK511 SHIELD RGB Dual Interface SSD":
                            // The drive name is matched in full, and the call uses the first entry
                            // only.
                            this.Panel_SSD.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        // These three devices all reach the same mousemat panel with the same
                        // first-entry arguments.
                        case "VID_1B1C&PID_1B3B":
                            // Same panel and arguments as the two strings in the next case, so all
                            // three devices behave alike.
                            this.Panel_Mousemat.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_1038&PID_1507":
                        case "VID_1532&PID_0C00":
                            // Same mousemat call as the case just above.
                            this.Panel_Mousemat.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        // Both headsets share one panel, driven from the first entry.
                        case "VID_1532&PID_0510":
                        case "VID_1B1C&PID_0A17":
                            // Both headset strings produce the same first-entry call.
                            this.Panel_Earphone.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_1B1C&PID_0A34":
                            // Stand drawing, whole-device form from tempList[0].
                            this.Panel_EarphoneStand.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        // This monitor gets the same effect on its back and front panels, both
                        // from the first entry, so the two sides never differ.
                        case "VID_1038&PID_1126":
                            // Back is drawn first. If it throws, the front call that follows is
                            // skipped.
                            this.Panel_MPG27CQ_Back.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            // Front gets the same name, style object and colour as the back, so
                            // the two sides always match.
                            this.Panel_MPG27CQ_Front.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            // After this break the next entry runs. The switch reads tempList[0]
                            // again, so every pass takes the same route.
                            break;
                    }
                }
            }
        }
    }
}
}
