/*
 * A WPF user control that previews lighting areas as coloured Path shapes and lets callers
 * recolour and restyle them one area at a time. The constructor fixes one of six layouts (0 to 5)
 * by making its canvas visible. For layout 1 it also shows or hides four port shapes, depending on
 * the first board name in MLModule.CLEDParser's part list. SetStyleEffect first turns a style name
 * into a resource Style and an alpha value. It then uses the layout and an area name to pick one
 * Path, gives that Path a new fill brush, and swaps its style inside a Tag "Stop"/"Start" bracket
 * with a blocking delay. MainStyle is the only state both members rely on, and it does not change
 * after construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MysticLight3;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_Main.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Main : UserControl
    {
        /// <summary>
        /// Layout index picked once in the constructor, from 0 to 5. It chooses both the visible
        /// canvas and which set of Paths SetStyleEffect paints. Any other value shows no canvas,
        /// and SetStyleEffect then changes nothing.
        /// </summary>
        int MainStyle;
        /// <summary>
        /// Milliseconds the calling thread is blocked before each style swap in SetStyleEffect.
        /// Every painted area costs this delay, so ten areas set in a row take about 1000 ms. If
        /// the caller is the UI thread, the panel cannot redraw during that time.
        /// </summary>
        private int SleepTime = 100;
        /// <summary>
        /// Kept as a field and overwritten on every SetStyleEffect call. Only the most recent
        /// lookup is ever applied, and nothing reads it between calls.
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// The area button selected in this view, by the name SetStyleEffect takes
        /// ("Style_Button_<area>"); the device page keeps its profiles under "<area>_Profile 0n".
        /// </summary>
        public string SyncSelectStyle;
        /// <summary>
        /// UC Conbine
        /// </summary>
        /// <param name="_MainStyle"></param>
        public UC_Panel_Main(int _MainStyle)
        {
            // The named canvases and Paths must exist before the switch below touches their
            // Visibility. So this call has to come first.
            this.InitializeComponent();

            // Every layout canvas starts Hidden in the XAML. Exactly one is made visible here, and
            // it is never switched later.
            MainStyle = _MainStyle;
            // MainStyle is read here and again in SetStyleEffect. If it were changed after
            // construction, SetStyleEffect would paint Paths on a canvas that this switch left
            // hidden.
            switch (MainStyle)
            {
                case 0:
                    // Layout 0 needs no extra setup beyond its canvas. It is the only layout whose
                    // Paths in SetStyleEffect include the MB, VGA, SLI, Fan, DRAM and SSD areas.
                    this.main_sOpacitye.Visibility = Visibility.Visible;
                    break;
                // Layout 1 is the only case that reads MLModule. Layouts 0 and 2 to 5 can be built
                // even when the part list is empty.
                case 1:
                    // This reads the first entry of the shared part list, so that list must hold
                    // at least one item by the time the panel is built. Otherwise the index
                    // throws. The board name must match exactly, including case and spacing.
                    if (MLModule.CLEDParser.List_PartItem[0].MainDevice == "Z370 Gaming Infinite X")
                    {
                        // On this board, all four HDMI port shapes of the layout are shown.
                        p916HDMI1.Visibility = Visibility.Visible;
                        p916HDMI2.Visibility = Visibility.Visible;
                        p916HDMI3.Visibility = Visibility.Visible;
                        p916HDMI4.Visibility = Visibility.Visible;
                    }
                    else if (MLModule.CLEDParser.List_PartItem[0].MainDevice == "B360 Gaming Infinite A")
                    {
                        // On this board, the same four shapes are hidden. Any other board name
                        // leaves them at whatever the XAML sets.
                        p916HDMI1.Visibility = Visibility.Hidden;
                        p916HDMI2.Visibility = Visibility.Hidden;
                        p916HDMI3.Visibility = Visibility.Hidden;
                        p916HDMI4.Visibility = Visibility.Hidden;
                    }
                    // The canvas is made visible after the port shapes are settled, whichever
                    // board branch matched, or if neither did.
                    this.spb_sOpacitye.Visibility = Visibility.Visible;
                    break;
                case 2:
                    // Layouts 2 to 5 only turn on their canvas. In SetStyleEffect their Paths
                    // differ by the suffixes SPB17, SPB18, SPB19 and SPB20.
                    this.spb17_sOpacitye.Visibility = Visibility.Visible;
                    break;
                case 3:
                    this.spb18_sOpacitye.Visibility = Visibility.Visible;
                    break;
                case 4:
                    this.spb19_sOpacitye.Visibility = Visibility.Visible;
                    break;
                case 5:
                    this.spb20_sOpacitye.Visibility = Visibility.Visible;
                    break;

                // Unknown layout values leave every canvas hidden, so the panel draws nothing.
                default:
                    break;
            }
         

        }
       
       
     
        /// <summary>
        /// Paints one area of the current layout and swaps in its animation style. Str_Area must be
        /// one of the "Style_Button_..." names handled below for the layout chosen at construction.
        /// Names not handled for that layout are ignored; for example, "Style_Button_MB" does
        /// nothing outside layout 0. In_ColorValue is read as red, green, blue at indexes 0, 1 and
        /// 2, so it needs at least three bytes whenever the chosen colour is used. In_Index only
        /// matters for "Style_Button_VGA".
        /// </summary>
        public void SetStyleEffect(string Str_Area,string Str_Style,byte[] In_ColorValue, int In_Index = 0)
        {
            // Alpha for the fill. It stays fully opaque (255) unless the style is "Off".
            byte ByteOpacity = 255;
            // C# string switches match exactly and are case-sensitive. For example, "off" is not
            // "Off": it falls to the default, gets the no-animation style and keeps alpha 255. A
            // null Str_Style also reaches the default without throwing.
            switch (Str_Style)
            {
                // "Off" keeps the colour but sets alpha to 0, so the shape becomes fully
                // transparent. It does not become black.
                case "Off":
                    // TryFindResource searches this control's resources, then its ancestors', then
                    // the application's. The as-cast gives null both when the key is missing and
                    // when the key holds something that is not a Style.
                    StyleResource = this.TryFindResource("Animation_Off") as Style;
                    // This alpha feeds every Fill built below, including the white MB fill and the
                    // forced red board fills, so "Off" makes those transparent too. The colour
                    // bytes are still read on most branches, so In_ColorValue still needs three
                    // entries there.
                    ByteOpacity = 0;
                    break;
                case "Breathing":
                    // Breathing keeps full alpha. On layouts 4 and 5 this name also decides the
                    // board area's colour, so renaming it here would change those branches as
                    // well.
                    StyleResource = this.TryFindResource("Animation_Breathing") as Style;

                    break;
                // "Heartbeat" falls through and uses the same flashing style as "Flashing".
                case "Heartbeat":                
                case "Flashing":
                    // Both names end here with alpha 255, and nothing later in the method tells
                    // them apart. Neither equals "Static" or "Breathing", which are the only names
                    // the board rules test.
                    StyleResource = this.TryFindResource("Animation_Flashing") as Style;
                    break;
                case "Doubleflashing":
                    // Doubleflashing has its own resource key. If that key is missing, the fill
                    // still changes but the Path keeps its previous style.
                    StyleResource = this.TryFindResource("Animation_Doubleflashing") as Style;
                    break;
                case "Random":
                    // Random still gets one fixed fill built from In_ColorValue below. Any change
                    // of colour over time can only come from what the looked-up style does.
                    StyleResource = this.TryFindResource("Animation_Random") as Style;
                    break;
                case "Rainbow":
                    // Rainbow is treated like Random here: one fixed fill from In_ColorValue, with
                    // all motion left to the style.
                    StyleResource = this.TryFindResource("Animation_Rainbow") as Style;
                    break;
                // Any other name, including "Static", gets the no-animation style. TryFindResource
                // returns null when a key is missing. In that case the fill below is still
                // changed, but the Path keeps its previous style.
                default:
                    // "Static" reaches this branch. That matters for the layout 1 board rule
                    // below, where "Static" is the only name that uses In_ColorValue.
                    StyleResource = this.TryFindResource("Animation_NoAnimation") as Style;
                    break;
            }
            // The area names are matched against the Paths of the layout chosen at construction
            // only. Painting a Path from another layout would change a canvas that stays hidden.
            switch (MainStyle)
            {
                // Layout 0 handles twelve area names, more than any other layout. The other five
                // layouts each handle seven.
                case 0:
                    // Area names are compared exactly. An unmatched or null name hits the inner
                    // default, so no Path is painted and no delay is spent, although the style
                    // lookup above has already run.
                    switch (Str_Area)
                    {
                        case "Style_Button_MB":
                            // When this flag is set, the board is drawn white at the chosen alpha,
                            // and In_ColorValue is not read.
                            if (App.bMB_SingleWhite)
                            {
                                // Example: with the flag set and style "Off", the fill is ARGB
                                // (00, FF, FF, FF), a fully transparent white. In_ColorValue may
                                // even be null on this path.
                                Path_mb.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, 0xFF, 0xFF, 0xFF));
                            }
                            else
                            {
                                // Example: In_ColorValue {0x00, 0x80, 0xFF} with "Breathing" gives
                                // ARGB (FF, 00, 80, FF). Bytes after index 2 are ignored. Fewer
                                // than three bytes throw IndexOutOfRangeException, and a null
                                // array throws NullReferenceException.
                                Path_mb.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }
                            // From here on, every area follows the same order: set Tag to "Stop",
                            // wait, assign the style, then set Tag to "Start". Any trigger in a
                            // style that watches Tag therefore sees a change from "Stop" to
                            // "Start" after the new style is in place. Keep this order the same
                            // across all branches.
                            if(StyleResource != null)
                            {
                                Path_mb.Tag = "Stop";
                                // This is the only wait in the method. Each painted area sleeps
                                // once, and only when a style was found, so a null lookup costs no
                                // delay.
                                System.Threading.Thread.Sleep(SleepTime);
                                // Fill was set above as a local value, and in WPF a local value
                                // outranks a Fill setter in a style. So the new style cannot
                                // replace the colour through a setter, although an animation it
                                // starts can still change what is drawn.
                                Path_mb.Style = StyleResource;
                                Path_mb.Tag = "Start";
                            }
                            break;
                        // VGA is the only area name that reads In_Index. For every other area the
                        // parameter is ignored.
                        case "Style_Button_VGA":
                            // Index 0 paints the first graphics card. Every other value, including
                            // negatives, paints the second.
                            if (In_Index == 0)
                            {
                                // Example: In_Index 0 paints Path_VGA1, while 1, 2 or -1 all paint
                                // Path_VGA2. There is no third card Path, so any further index
                                // reuses the second.
                                Path_VGA1.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if(StyleResource != null)
                                {
                                    // The same Style object can end up on several Paths across
                                    // calls. WPF seals a style once it is in use, so it cannot be
                                    // edited afterwards through any one Path.
                                    Path_VGA1.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path_VGA1.Style = StyleResource;
                                    Path_VGA1.Tag = "Start";
                                }
                            }
                            else
                            {
                                // This branch runs the same colour and style steps as the first
                                // card, but only on the second card's Path. The first card keeps
                                // whatever it had before.
                                Path_VGA2.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_VGA2.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path_VGA2.Style = StyleResource;
                                    Path_VGA2.Tag = "Start";
                                }
                            }
                            break;
                        // The SLI bridge has its own Path, separate from both graphics cards.
                        case "Style_Button_SLI":
                            // Painting SLI leaves both card Paths untouched. Lighting the two
                            // cards and the bridge takes three calls, and each call pays its own
                            // delay.
                            Path_sli.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if(StyleResource != null)
                            {
                                Path_sli.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_sli.Style = StyleResource;
                                Path_sli.Tag = "Start";
                            }
                            break;
                        // The keyboard area exists on every layout, but each layout keeps its own
                        // Path. Path_keyboard is the layout 0 one, so painting it has no effect on
                        // the other layouts' keyboards.
                        case "Style_Button_KeyBoard":
                            Path_keyboard.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_keyboard.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_keyboard.Style = StyleResource;
                                Path_keyboard.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Mouse":
                            // Each call builds a new SolidColorBrush and assigns it, so the Path's
                            // previous brush is replaced, not edited in place.
                            Path_mouse.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse.Style = StyleResource;
                                Path_mouse.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Fan":
                            // When StyleResource is null, Tag is left as it was. An earlier
                            // "Start" stays, and the old style keeps running over the new fill.
                            Path_fan.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_fan.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_fan.Style = StyleResource;
                                Path_fan.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Earphone":
                            // The alpha and the three colour bytes go into the brush as one ARGB
                            // value. "Off" on this area therefore still needs a full colour array.
                            Path_earphone.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_earphone.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_earphone.Style = StyleResource;
                                Path_earphone.Tag = "Start";
                            }
                            break;
                        // The area name and the Path name differ here: EarphoneStand paints
                        // Path_headset_stand. Renaming either side means updating this case on
                        // every layout.
                        case "Style_Button_EarphoneStand":
                            Path_headset_stand.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_headset_stand.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_headset_stand.Style = StyleResource;
                                Path_headset_stand.Tag = "Start";
                            }
                            break;
                        case "Style_Button_DRAM":
                            // DRAM is handled only on layout 0. The same name passed on another
                            // layout reaches that layout's default and paints nothing.
                            Path_DRAM.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_DRAM.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_DRAM.Style = StyleResource;
                                Path_DRAM.Tag = "Start";
                            }
                            break;

                        case "Style_Button_SSD":
                            // SSD, like DRAM, exists only on this layout, and it follows the same
                            // colour then style order as the other areas.
                            Path_SSD.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_SSD.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_SSD.Style = StyleResource;
                                Path_SSD.Tag = "Start";
                            }
                            break;

                        // Mousemat paints Path_mouse_pad, another case where the area name and the
                        // Path name differ.
                        case "Style_Button_Mousemat":
                            Path_mouse_pad.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_pad.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_pad.Style = StyleResource;
                                Path_mouse_pad.Tag = "Start";
                            }
                            break;
                        // Monitor paints Path_screen. The other layouts use Path_screen_SPB and
                        // the suffixed variants.
                        case "Style_Button_Monitor":
                            Path_screen.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_screen.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_screen.Style = StyleResource;
                                Path_screen.Tag = "Start";
                            }
                            break;

                        // Names not handled on layout 0, such as "Style_Button_SPB", land here.
                        // The style lookup has run, but no Path or Tag changes.
                        default:
                            break;
                    }
                    break;
                // Layouts 1 to 5 have no MB, VGA, SLI, fan, DRAM or SSD entries, so those area
                // names are ignored there.
                case 1:
                    // On layout 1 the seven names are SPB, KeyBoard, Mouse, Earphone,
                    // EarphoneStand, Mousemat and Monitor. Layouts 2 to 5 accept the same seven.
                    switch (Str_Area)
                    {
                        // SPB is the board area on layouts 1 to 5, and its colour rule differs
                        // between layouts. Compare all five SPB cases before changing one.
                        case "Style_Button_SPB":
                            // On this layout, the board area shows the chosen colour only for
                            // "Static". Every other style, including "Off", fills it with pure red
                            // (FF,00,00) at the computed alpha, and In_ColorValue is not read.
                            if(Str_Style == "Static")
                            {
                                // Example: "Static" with {0x10, 0x20, 0x30} gives ARGB (FF, 10,
                                // 20, 30).
                                Path_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            }
                            else
                            {
                                // Fixed red regardless of In_ColorValue. The alpha is still 0 for
                                // "Off".
                                Path_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, 0xFF, 0x00, 0x00));
                            }

                            // The style is applied after whichever fill was chosen, whether that
                            // was the caller's colour or the forced red.
                            if (StyleResource != null)
                            {
                                Path_SPB.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_SPB.Style = StyleResource;
                                Path_SPB.Tag = "Start";
                            }
                            break;

                        case "Style_Button_KeyBoard":
                            // Each layout has its own copy of the peripheral Paths, told apart by
                            // suffix: _SPB for layout 1, and _SPB17 to _SPB20 for layouts 2 to 5.
                            Path_keyboard_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_keyboard_SPB.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_keyboard_SPB.Style = StyleResource;
                                Path_keyboard_SPB.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Mouse":
                            // Painting all seven areas of this layout one after another sleeps
                            // seven times, about 700 ms with SleepTime at 100.
                            Path_mouse_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_SPB.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_SPB.Style = StyleResource;
                                Path_mouse_SPB.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Earphone":
                            // The earphone Path for layout 1 is separate from Path_earphone on
                            // layout 0. Only the Path on the visible canvas shows a change.
                            Path_earphone_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_earphone_SPB.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_earphone_SPB.Style = StyleResource;
                                Path_earphone_SPB.Tag = "Start";
                            }
                            break;

                        case "Style_Button_EarphoneStand":
                            // As on layout 0, the EarphoneStand name drives a headset_stand Path,
                            // here the _SPB one.
                            Path_headset_stand_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_headset_stand_SPB.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_headset_stand_SPB.Style = StyleResource;
                                Path_headset_stand_SPB.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Mousemat":
                            // Mousemat maps to the mouse_pad Path of this layout.
                            Path_mouse_pad_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_pad_SPB.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_pad_SPB.Style = StyleResource;
                                Path_mouse_pad_SPB.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Monitor":
                            // Monitor maps to the screen Path of this layout.
                            Path_screen_SPB.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_screen_SPB.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_screen_SPB.Style = StyleResource;
                                Path_screen_SPB.Tag = "Start";
                            }
                            break;
                        // Unknown names on layout 1, including "Style_Button_MB" and
                        // "Style_Button_VGA", stop here without any change.
                        default:
                            break;
                    }
                    break;
                // Layout 2 matches layout 1 except for the board rule. Its Paths carry the SPB17
                // suffix.
                case 2:
                    switch (Str_Area)
                    {
                        // Layouts 2 and 3 always use the chosen colour for the board area, for
                        // every style.
                        case "Style_Button_SPB":
                            // Example: "Off" with {0xFF, 0x00, 0x00} gives ARGB (00, FF, 00, 00),
                            // fully transparent. "Static" with the same bytes gives opaque red.
                            Path_SPB17.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_SPB17.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_SPB17.Style = StyleResource;
                                Path_SPB17.Tag = "Start";
                            }
                            break;

                        case "Style_Button_KeyBoard":
                            // Every SPB17 peripheral follows the same four steps: new brush, Tag
                            // "Stop", delay, style, then Tag "Start".
                            Path_keyboard_SPB17.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_keyboard_SPB17.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_keyboard_SPB17.Style = StyleResource;
                                Path_keyboard_SPB17.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Mouse":
                            // If a Path's Tag is used anywhere else, this method overwrites it
                            // with "Start" whenever a style is found.
                            Path_mouse_SPB17.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_SPB17.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_SPB17.Style = StyleResource;
                                Path_mouse_SPB17.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Earphone":
                            Path_earphone_SPB17.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_earphone_SPB17.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_earphone_SPB17.Style = StyleResource;
                                Path_earphone_SPB17.Tag = "Start";
                            }
                            break;

                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB17.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_headset_stand_SPB17.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_headset_stand_SPB17.Style = StyleResource;
                                Path_headset_stand_SPB17.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Mousemat":
                            // Mousemat maps to Path_mouse_pad_SPB17 on this layout.
                            Path_mouse_pad_SPB17.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_pad_SPB17.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_pad_SPB17.Style = StyleResource;
                                Path_mouse_pad_SPB17.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Monitor":
                            Path_screen_SPB17.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_screen_SPB17.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_screen_SPB17.Style = StyleResource;
                                Path_screen_SPB17.Tag = "Start";
                            }
                            break;
                        // Names this layout does not list are ignored; the same holds on every
                        // layout.
                        default:
                            break;
                    }
                    break;
                // Layout 3 behaves exactly like layout 2, using the SPB18 Paths.
                case 3:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            // The board area here always uses In_ColorValue, with alpha 0 for
                            // "Off" and 255 for every other style.
                            Path_SPB18.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_SPB18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_SPB18.Style = StyleResource;
                                Path_SPB18.Tag = "Start";
                            }
                            break;

                        case "Style_Button_KeyBoard":
                            Path_keyboard_SPB18.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_keyboard_SPB18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_keyboard_SPB18.Style = StyleResource;
                                Path_keyboard_SPB18.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Mouse":
                            // A null Str_Area never reaches this case. It matches no label and
                            // falls to this layout's default.
                            Path_mouse_SPB18.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_SPB18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_SPB18.Style = StyleResource;
                                Path_mouse_SPB18.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Earphone":
                            Path_earphone_SPB18.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_earphone_SPB18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_earphone_SPB18.Style = StyleResource;
                                Path_earphone_SPB18.Tag = "Start";
                            }
                            break;

                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB18.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_headset_stand_SPB18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_headset_stand_SPB18.Style = StyleResource;
                                Path_headset_stand_SPB18.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Mousemat":
                            // Mousemat maps to Path_mouse_pad_SPB18 on this layout.
                            Path_mouse_pad_SPB18.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_pad_SPB18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_pad_SPB18.Style = StyleResource;
                                Path_mouse_pad_SPB18.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Monitor":
                            Path_screen_SPB18.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_screen_SPB18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_screen_SPB18.Style = StyleResource;
                                Path_screen_SPB18.Tag = "Start";
                            }
                            break;
                        // Unknown names on layout 3 leave every Path untouched.
                        default:
                            break;
                    }
                    break;
                // Layout 4 uses the SPB19 Paths.
                case 4:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            // On layouts 4 and 5, the rule for the board area is the reverse of
                            // layout 1. Only "Breathing" forces pure red; all other styles use the
                            // chosen colour.
                            if (Str_Style == "Breathing")
                            {
                                // Example: "Breathing" with {0x00, 0xFF, 0x00} still gives ARGB
                                // (FF, FF, 00, 00). In_ColorValue is not read on this branch, so
                                // it may be null here.
                                Path_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, 0xFF, 0x00, 0x00));

                            }
                            else
                            {
                                // Example: "Off" reaches this branch and gives alpha 0 over the
                                // chosen colour, so it still reads three bytes. "Flashing" gives
                                // the chosen colour at full alpha.
                                Path_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }
                            if (StyleResource != null)
                            {
                                Path_SPB19.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_SPB19.Style = StyleResource;
                                Path_SPB19.Tag = "Start";
                            }
                            break;

                        case "Style_Button_KeyBoard":
                            // The keyboard Path for layout 4 is Path_keyboard_SPB19. The other
                            // layouts' keyboard Paths are untouched.
                            Path_keyboard_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_keyboard_SPB19.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_keyboard_SPB19.Style = StyleResource;
                                Path_keyboard_SPB19.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Mouse":
                            Path_mouse_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_SPB19.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_SPB19.Style = StyleResource;
                                Path_mouse_SPB19.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Earphone":
                            Path_earphone_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_earphone_SPB19.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_earphone_SPB19.Style = StyleResource;
                                Path_earphone_SPB19.Tag = "Start";
                            }
                            break;

                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_headset_stand_SPB19.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_headset_stand_SPB19.Style = StyleResource;
                                Path_headset_stand_SPB19.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Mousemat":
                            // Mousemat maps to Path_mouse_pad_SPB19 on this layout.
                            Path_mouse_pad_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_pad_SPB19.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_pad_SPB19.Style = StyleResource;
                                Path_mouse_pad_SPB19.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Monitor":
                            Path_screen_SPB19.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_screen_SPB19.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_screen_SPB19.Style = StyleResource;
                                Path_screen_SPB19.Tag = "Start";
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // Layout 5 uses the SPB20 Paths and repeats layout 4's area list.
                case 5:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            // Same rule as layout 4: "Breathing" forces red, and everything else
                            // takes In_ColorValue.
                            if (Str_Style == "Breathing")
                            {
                                Path_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, 0xFF, 0x00, 0x00));

                            }
                            else
                            {
                                // Example: "Static" with {0x00, 0x00, 0xFF} gives ARGB (FF, 00,
                                // 00, FF). Only "Breathing" overrides the colour here.
                                Path_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }
                            if (StyleResource != null)
                            {
                                Path_SPB20.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_SPB20.Style = StyleResource;
                                Path_SPB20.Tag = "Start";
                            }
                            break;

                        case "Style_Button_KeyBoard":
                            Path_keyboard_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_keyboard_SPB20.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_keyboard_SPB20.Style = StyleResource;
                                Path_keyboard_SPB20.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Mouse":
                            // Every area on this layout reads In_ColorValue, except the board area
                            // under "Breathing".
                            Path_mouse_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_SPB20.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_SPB20.Style = StyleResource;
                                Path_mouse_SPB20.Tag = "Start";
                            }
                            break;

                        case "Style_Button_Earphone":
                            Path_earphone_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_earphone_SPB20.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_earphone_SPB20.Style = StyleResource;
                                Path_earphone_SPB20.Tag = "Start";
                            }
                            break;

                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_headset_stand_SPB20.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_headset_stand_SPB20.Style = StyleResource;
                                Path_headset_stand_SPB20.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Mousemat":
                            // Mousemat maps to Path_mouse_pad_SPB20 on this layout.
                            Path_mouse_pad_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_mouse_pad_SPB20.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_mouse_pad_SPB20.Style = StyleResource;
                                Path_mouse_pad_SPB20.Tag = "Start";
                            }
                            break;
                        case "Style_Button_Monitor":
                            Path_screen_SPB20.Fill = new SolidColorBrush(Color.FromArgb(ByteOpacity, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_screen_SPB20.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_screen_SPB20.Style = StyleResource;
                                Path_screen_SPB20.Tag = "Start";
                            }
                            break;
                        // As on every layout, an unknown area name changes nothing here. The only
                        // lasting effect of such a call is the new StyleResource value.
                        default:
                            break;
                    }
                    // There is no outer default. A MainStyle outside 0 to 5 matches no case, so
                    // the method returns after the style lookup alone.
                    break;
        }
        }
    }
}
