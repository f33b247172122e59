/*
 * A WPF control that previews board lighting: nine radio buttons pick an area, and nine
 * rectangles, paired with them by list index, mark hover and selection through their opacity. The
 * mouse and Checked handlers only write an index into static App fields and then call a callback
 * assigned from outside. The public Set...Style methods read those same fields back, so they act
 * on whatever index the last event stored. SetStyleEffect maps a style index to a named Style or
 * Storyboard resource and applies it with a color to seven area paths plus one extra path. The
 * Animations flag and the storyboard array carry state from one SetStyleEffect call to the next,
 * so a running storyboard effect is stopped and the paths are reset before a later effect takes
 * over.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace MysticLight3.Animation_MB
{
    /// <summary>
    /// UC_Panel_7B16_1_B360.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B16_1_B360 : UserControl
    {
        /// <summary>
        /// Set while a whole-panel storyboard effect or Animation_Music is active. The next
        /// Lighting or Style-based call sees it, stops all storyboards, resets the paths and then
        /// clears it.
        /// </summary>
        bool Animations = false;
        /// <summary>
        /// Style found for the last non-"Animations" name. It is null when no resource has that
        /// name, and then the paths get the new color while their styles stay as they were.
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// One slot per area 0..6 for the per-area storyboards. Whole-panel animations use slot 0
        /// only. Slots keep their last storyboard after Stop, so later calls may stop them again.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[7];
        /// <summary>
        /// Rectangles whose opacity marks hover and selection, in the same order as listRadio, so
        /// index i in one list belongs to index i in the other.
        /// </summary>
        List<Rectangle> listRest = new List<Rectangle>();
        /// <summary>
        /// Radio buttons whose position in this list becomes their Tag, and so the index reported
        /// on hover.
        /// </summary>
        List<RadioButton> listRadio = new List<RadioButton>();
        /// <summary>
        /// Milliseconds the calling thread is blocked before path changes in SetStyleEffect.
        /// </summary>
        int SleepTime = 10;

        /// <summary>
        /// Maps a style index to a resource name, with 28 entries (0..27). Names that start with
        /// "Animations" are run as Storyboards, and the rest are applied as path Styles. Some names
        /// repeat: MusicPOP at 11, 12 and 14, Music at 13 and 15, and ColorRing at 1 and 27.
        /// Different indices can therefore give the same effect.
        /// </summary>
        string[] ItemStylesName = new string[] { "Animation_Off",
                                                      "Animations_ColorRing",
                                                      "Animations_Meteor",
                                                      "Animations_Stack",
                                                      "Animation_Breathing",
                                                      "Animation_Flashing",
                                                      "Animation_Doubleflashing",
                                                      "Animation_NoAnimation",
                                                      "Animations_Lighting",
                                                      "Animation_CPUTemp",
                                                      "Animation_Random",
                                                      "Animation_MusicPOP",
                                                      "Animation_MusicPOP",
                                                      "Animation_Music",
                                                      "Animation_MusicPOP",
                                                      "Animation_Music",
                                                      "Animations_Planetary",
                                                      "Animations_DoubleMeteor",
                                                      "Animations_Energy",
                                                      "Animations_JCORSAIR_Blink",
                                                      "Animations_JCORSAIR_Clock",
                                                      "Animations_JCORSAIR_ColorPulse",
                                                      "Animations_JCORSAIR_ColorShift",
                                                      "Animations_JCORSAIR_ColorWave",
                                                      "Animations_JCORSAIR_Marquee",
                                                      "Animations_JCORSAIR_RainbowWave",
                                                      "Animations_JCORSAIR_Visor",
                                                      "Animations_ColorRing"};
        /// <summary>
        /// Builds the paired rectangle and radio lists and wires each radio's hover and Checked
        /// events. The order of the Add calls matters, because the Set...Style methods index both
        /// lists with the same number.
        /// </summary>
        public UC_Panel_7B16_1_B360()
        {
            InitializeComponent();
            listRest.Add(Rect1);
            listRest.Add(Rect2);
            listRest.Add(Rect3);
            listRest.Add(Rect4);
            listRest.Add(Rect5);
            listRest.Add(Rect6);
            listRest.Add(Rect7);
            listRest.Add(Rect8);
            listRest.Add(Rect9);
            listRadio.Add(PCHLEFT);
            listRadio.Add(PCHRIGHT);
            listRadio.Add(BOTTOMRIGHT);
            listRadio.Add(TOPRIGHT);
            listRadio.Add(BOTTOMLEFT);
            listRadio.Add(TOPLEFT);
            listRadio.Add(JRGB1);
            listRadio.Add(JRAINBOW);
            listRadio.Add(JCORSAIR_STRIP);
            for (int i = 0; i < listRadio.Count; i++)
            {
                // Tag holds the list index as text, and the hover handlers parse it back. For
                // example, TOPRIGHT gets "3".
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += new MouseEventHandler(UC_Panel_7B16_1_B360_MouseEnter);
                listRadio[i].MouseLeave += new MouseEventHandler(UC_Panel_7B16_1_B360_MouseLeave);
                listRadio[i].Checked += new RoutedEventHandler(UC_Panel_7B16_1_B360_Checked);
            }
        }

        /// <summary>
        /// Turns the checked radio into an index 0..8 in App.iCheckedCallBackIndex and then calls
        /// CheckedCallback. That callback must be assigned beforehand, or the call throws.
        /// </summary>
        void UC_Panel_7B16_1_B360_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            switch (rb.Name)
            {
                case "PCHLEFT":
                    App.iCheckedCallBackIndex = 0;
                    CheckedCallback();
                    break;
                case "PCHRIGHT":
                    App.iCheckedCallBackIndex = 1;
                    CheckedCallback();
                    break;
                case "BOTTOMRIGHT":
                    App.iCheckedCallBackIndex = 2;
                    CheckedCallback();
                    break;
                case "TOPRIGHT":
                    App.iCheckedCallBackIndex = 3;
                    CheckedCallback();
                    break;
                case "BOTTOMLEFT":
                    App.iCheckedCallBackIndex = 4;
                    CheckedCallback();
                    break;
                case "TOPLEFT":
                    App.iCheckedCallBackIndex = 5;
                    CheckedCallback();
                    break;
                case "JRGB1":
                    App.iCheckedCallBackIndex = 6;
                    CheckedCallback();
                    break;
                case "JRAINBOW":
                    App.iCheckedCallBackIndex = 7;
                    CheckedCallback();
                    break;
                case "JCORSAIR_STRIP":
                    // Indices 9..11 all share the ninth radio and rectangle. If that radio becomes
                    // checked while the index is already 9..11, for instance when SetCheckedStyle
                    // checks it, the index is kept and the callback is not called again, so the
                    // finer value is not overwritten by 8.
                    if (App.iCheckedCallBackIndex > 8 && App.iCheckedCallBackIndex <= 11) break;
                    App.iCheckedCallBackIndex = 8;
                    CheckedCallback();
                    break;
                // Records 8 without calling back.
                default:
                    App.iCheckedCallBackIndex = 8;
                    break;
            }
        }

        /// <summary>
        /// Stores the index of the radio the pointer left, parsed from its Tag, and then calls
        /// MouseLeaveCallback.
        /// </summary>
        private void UC_Panel_7B16_1_B360_MouseLeave(object sender, MouseEventArgs e)
        {
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback();
            
        }

        /// <summary>
        /// Stores the index of the radio the pointer entered, parsed from its Tag, and then calls
        /// MouseEnterCallback.
        /// </summary>
        private void UC_Panel_7B16_1_B360_MouseEnter(object sender, MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback();
            
        }
        /// <summary>
        /// Marks hover by setting opacity 0.2 on the rectangle for App.iEnterCallBackIndex. Values
        /// 8..11 all map to the ninth rectangle, and values above 11 change nothing. For example,
        /// 10 sets listRest[8] to 0.2.
        /// </summary>
        public void SetMouseEnterStyle()
        {
            if (App.iEnterCallBackIndex > 11) { return; }
            if (App.iEnterCallBackIndex >= 8)
            {
                listRest[8].Opacity = 0.2;
                return;
            }
            listRest[App.iEnterCallBackIndex].Opacity = 0.2;
        }
        /// <summary>
        /// Removes the hover mark. The rectangle drops to 0.1 if its radio is checked, so a
        /// selection stays faintly marked, and to 0 otherwise. Indices 8..11 again use the ninth
        /// radio and rectangle: 9 with JCORSAIR_STRIP checked gives 0.1.
        /// </summary>
        public void SetMouseLeaveStyle()
        {
            if (App.iLeaveCallBackIndex > 11) { return; }
            if (App.iLeaveCallBackIndex >= 8)
            {
                if (listRadio[8].IsChecked == true)
                {
                    listRest[8].Opacity = 0.1;
                    return;
                }
                listRest[8].Opacity = 0;
                return;
            }
            if (listRadio[App.iLeaveCallBackIndex].IsChecked == true)
            {
                listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
                return;
            }
            listRest[App.iLeaveCallBackIndex].Opacity = 0;
        }
        /// <summary>
        /// Shows the selection from App.iCheckedCallBackIndex. Above 11 it clears every rectangle
        /// and radio. Otherwise it checks the matching radio (8..11 use the ninth) and then sets
        /// every rectangle to 0, removing any leftover hover or selection tint.
        /// </summary>
        public void SetCheckedStyle()
        {
            if (App.iCheckedCallBackIndex > 11)
            {
                ClearAllRect();
                return;
            }
            
            if (App.iCheckedCallBackIndex >= 8)
            {
                // If this radio was not checked yet, WPF raises Checked here and the handler above
                // runs again. Its guard keeps an index of 9..11 from being reset to 8.
                listRadio[8].IsChecked = true;
            }
            else
            {
                // If this radio was not checked yet, the Checked handler writes the same index
                // back and calls CheckedCallback once more.
                listRadio[App.iCheckedCallBackIndex].IsChecked = true;
            }
            foreach (Rectangle item in listRest)
            {
                item.Opacity = 0;
            }
        }

        /// <summary>
        /// Callbacks run by the hover and Checked handlers after they store their index in App. The
        /// returned object is ignored here.
        /// </summary>
        private Func<object> mouse_enter_Callback;
        public Func<object> MouseEnterCallback
        {
            get { return mouse_enter_Callback; }
            set { mouse_enter_Callback = value; }
        }
        private Func<object> mouse_leave_Callback;
        public Func<object> MouseLeaveCallback
        {
            get { return mouse_leave_Callback; }
            set { mouse_leave_Callback = value; }
        }
        private Func<object> checked_Callback;
        public Func<object> CheckedCallback
        {
            get { return checked_Callback; }
            set { checked_Callback = value; }
        }
        /// <summary>
        /// Resets the panel so no rectangle is tinted and no radio is checked. Unchecking raises no
        /// Checked event, so no callback runs.
        /// </summary>
        public void ClearAllRect()
        {
            foreach (Rectangle item in listRest)
            {
                item.Opacity = 0;
            }
            foreach (RadioButton item in listRadio)
            {
                item.IsChecked = false;
            }
        }

        /// <summary>
        /// Previews one effect. In_Area picks one area 0..6 (Path1..Path6, with 6 for Path_extend),
        /// In_AllArea applies the effect to all seven, and an In_Area of -1 or lower skips the
        /// per-area steps. In_StyleIndex must be in 0..27, and In_ColorValue must hold at least the
        /// three RGB bytes read here.
        /// </summary>
        public void SetStyleEffect(Boolean In_AllArea, Int32 In_Area, Int32 In_StyleIndex, Byte[] In_ColorValue)
        {
            // Area 10 with style 14 is remapped to 27, Animations_ColorRing, so that pair takes
            // the storyboard branch below.
            if (In_Area == 10 && In_StyleIndex == 14) In_StyleIndex = 27;
            // Areas above 6 have no path or storyboard slot. Only style 27 gets past this check,
            // and it runs the whole-panel storyboard in slot 0, which never indexes by area. For
            // example, area 8 with style 4 returns here, while area 10 with style 14 continues.
            if (In_Area > 6 && In_StyleIndex != 27)
            {
                return;
            }
            // Black (0,0,0) is drawn fully transparent rather than black. Any other color is
            // opaque; (0,0,1) gives alpha 255.
            Byte Int_Alpha = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0) Int_Alpha = 0;

            // Only names starting with the plural "Animations" take this storyboard branch.
            // Singular "Animation_" names fall through to the Style branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Thread.Sleep(SleepTime);
                // Of the names in the array, only Meteor, Stack, Energy and JCORSAIR_Marquee reach
                // this fill. It colors all eight paths, including the extra marquee path that no
                // other branch touches.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_ColorRing") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_Planetary") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_DoubleMeteor") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Blink") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Clock") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorPulse") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorShift") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorWave") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_RainbowWave") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Visor") &&
                !ItemStylesName[In_StyleIndex].Equals("Animations_Default"))
                {
                    Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_marquee_colorwave_visor_doublemeteor_planetary.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }
                // Lighting runs one storyboard per area, named "<name>_<area>". For example, slot
                // 3 gets "Animations_Lighting_3".
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") || ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow"))
                {
                    // Leaving a whole-panel animation: stop every storyboard, then put the seven
                    // area paths back to opaque red with the Animation_NoAnimation style before
                    // the per-area storyboards start. Tag is set to Stop before the style swap and
                    // to Start after it.
                    if (Animations)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Stop();
                            }
                        }
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path6.Tag = "Stop";
                        Path_extend.Tag = "Stop";
                        Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path6.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path4.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path5.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path6.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_extend.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path_extend.Tag = "Start";
                        Animations = false;
                    }
                    // Loads and begins each per-area storyboard that exists. A missing one leaves
                    // its slot null.
                    if (In_AllArea)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;
                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Begin();
                            }
                        }
                        return;
                    }
                    else if (In_Area > -1)
                    {
                        // Only the chosen area's Tag is set to Stop, and this branch does not set
                        // it back to Start. Area n maps to Path(n+1), and 6 maps to Path_extend.
                        switch (In_Area)
                        {
                            case 0:
                                Path1.Tag = "Stop";
                                break;
                            case 1:
                                Path2.Tag = "Stop";
                                break;
                            case 3:
                                Path4.Tag = "Stop";
                                break;
                            case 2:
                                Path3.Tag = "Stop";
                                break;
                            case 4:
                                Path5.Tag = "Stop";
                                break;
                            case 5:
                                Path6.Tag = "Stop";
                                break;
                            case 6:
                                Path_extend.Tag = "Stop";
                                break;
                        }
                        // In_Area is 0..6 here, because larger areas returned earlier unless the
                        // style was 27, which is not Lighting.
                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                        {
                            Array_Storyboard[In_Area].Begin();
                            return;
                        }
                    }
                    

                }
                else if (ItemStylesName[In_StyleIndex].Equals("Animations_Default"))
                {

                    // Fills each slot with the "Animations_Rainbow_<i>" storyboard and starts the
                    // ones that exist.
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        Array_Storyboard[i] = TryFindResource("Animations_Rainbow_" + i.ToString()) as Storyboard;
                        if (Array_Storyboard[i] != null)
                        {
                            Array_Storyboard[i].Begin();
                        }
                    }
                }
                else//animations
                {
                    // Whole-panel storyboard effects: every running storyboard is stopped, the
                    // flag notes that a reset is due on the next change, and the storyboard named
                    // exactly like the style goes into slot 0. Area 8 with style 27 loads
                    // "Animations_ColorRing" this way.
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        if (Array_Storyboard[i] != null)
                            Array_Storyboard[i].Stop();
                    }
                    Animations = true;
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {
                // Style branch: the named Style is looked up first. TryFindResource yields null
                // when none exists, and that later skips the style assignment.
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // Same reset as in the Lighting branch, so a previous storyboard effect no longer
                // drives the paths once a Style is applied.
                if (Animations)
                {
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        if (Array_Storyboard[i] != null)
                        {
                            Array_Storyboard[i].Stop();
                        }
                    }
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path_extend.Tag = "Stop";
                    Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path6.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path4.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path5.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path6.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_extend.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path1.Tag = "Start";
                    Path2.Tag = "Start";
                    Path3.Tag = "Start";
                    Path4.Tag = "Start";
                    Path5.Tag = "Start";
                    Path6.Tag = "Start";
                    Path_extend.Tag = "Start";
                    Animations = false;
                }
                // Animation_Music (indices 13 and 15) always applies to all areas and sets the
                // flag, so the next style change resets the paths first. MusicPOP does not do
                // this.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }

                // All areas: stop every storyboard, set the Tags to Stop, pause, and recolor the
                // seven area paths. Only if the Style exists is it applied and the Tags set back
                // to Start. Without it, the paths keep the new color and a Stop Tag.
                if (In_AllArea)
                {
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        if (Array_Storyboard[i] != null)
                        {
                            Array_Storyboard[i].Stop();
                        }
                    }
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path_extend.Tag = "Stop";
                    Thread.Sleep(SleepTime);
                    Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (StyleResource != null)
                    {
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path4.Style = StyleResource;
                        Path5.Style = StyleResource;
                        Path6.Style = StyleResource;
                        Path_extend.Style = StyleResource;
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                    return;
                }
                // Single area 0..6: stop only that slot's storyboard and recolor its path. If the
                // Style exists, swap it in between Stop and Start after a pause. For example, area
                // 2 with style 4 and color (0,0,0) gives Path3 a transparent fill and the
                // Animation_Breathing style.
                if (In_Area > -1)
                {
                    if (Array_Storyboard[In_Area] != null)
                    {
                        Array_Storyboard[In_Area].Stop();
                    }
                    // The case order has no effect. Area n always maps to Path(n+1), and 6 maps to
                    // Path_extend.
                    switch (In_Area)
                    {
                        case 0:
                            Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path1.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;
                        case 1:
                            Path2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path2.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path2.Style = StyleResource;
                                Path2.Tag = "Start";
                            }
                            break;
                        case 3:
                            Path4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path4.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path4.Style = StyleResource;
                                Path4.Tag = "Start";
                            }
                            break;
                        case 2:
                            Path3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path3.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path3.Style = StyleResource;
                                Path3.Tag = "Start";
                            }
                            break;
                        case 4:
                            Path5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path5.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path5.Style = StyleResource;
                                Path5.Tag = "Start";
                            }
                            break;
                        case 5:
                            Path6.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path6.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path6.Style = StyleResource;
                                Path6.Tag = "Start";
                            }
                            break;
                        case 6:
                            Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Int_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_extend.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path_extend.Style = StyleResource;
                                Path_extend.Tag = "Start";
                            }
                            break;
                    }
                }
            }
        }
    }
}
