/*
 * Drives an interactive preview panel in which seven radio buttons pick an area and a set of Path
 * shapes are coloured, styled or animated to show a lighting effect. The mouse and Checked
 * handlers only write the button's index into static App fields and invoke callbacks supplied by
 * the host. The public Set*Style methods read those same App fields to update the overlay
 * rectangles and check state. SetStyleEffect works on its own: it turns a style index into a
 * resource key through ItemStylesName, then either starts storyboards or applies a Style and
 * colour to the paths. Its Animations flag records that a whole-panel storyboard or the Music
 * style is active, so the next plain style or Lighting effect first resets every path. Each
 * restyle sets a path's Tag to "Stop", changes Fill or Style, then sets it back to "Start", in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MysticLight3.Animation_MB
{
    /// <summary>
    /// UC_Panel_7B92_1_X399.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B92_1_X399 : UserControl
    {
        /// <summary>
        /// Set to true when a single storyboard starts in slot 0 or the Music style is applied.
        /// While it is true, the next Lighting or non-"Animations" style first stops all
        /// storyboards and resets all seven paths to opaque red with the "Animation_NoAnimation"
        /// style, then clears the flag.
        /// </summary>
        bool Animations;

        /// <summary>
        /// Overlay rectangles that run parallel to listRadio, so entry i belongs to radio button i.
        /// Opacity is 0.2 while hovered, 0.1 when its button is checked after the mouse leaves, and
        /// 0 otherwise.
        /// </summary>
        List<Rectangle> listRest = new List<Rectangle>();
        /// <summary>
        /// The order of this list defines each button's index, which is stored in its Tag and in
        /// the App callback fields.
        /// </summary>
        List<RadioButton> listRadio = new List<RadioButton>();

        /// <summary>
        /// Style found for the current non-"Animations" style name. It is null when no resource has
        /// that key; fills still change then, but styles and Tags are left alone.
        /// </summary>
        Style StyleResource;

        /// <summary>
        /// One slot for each area index 0 to 4, matching the area switches below: 0 bottomright, 1
        /// pch, 2 the three iocover paths, 3 jrgb1, 4 jrgb2. Slot 0 also holds the single
        /// storyboard used by the other "Animations" styles.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[5];

        /// <summary>
        /// Milliseconds that Thread.Sleep blocks the calling thread between setting a Tag to "Stop"
        /// and applying the new style or fill.
        /// </summary>
        int SleepTime = 10;

        /// <summary>
        /// Indexed by In_StyleIndex, so valid indices are 0 to 27; a higher index throws. A name
        /// starting with "Animations" takes the storyboard path, and every other name is looked up
        /// as a Style. Several indices share one key: 11, 12 and 14 are MusicPOP, 13 and 15 are
        /// Music, and 1 and 27 are ColorRing.
        /// </summary>
        string[] ItemStylesName = new string[]{"Animation_Off","Animations_ColorRing", "Animations_Meteor", "Animations_Stack", "Animation_Breathing",
            "Animation_Flashing", "Animation_Doubleflashing", "Animation_NoAnimation", "Animations_Lighting", "Animation_CPUTemp", "Animation_Random",
        "Animation_MusicPOP", "Animation_MusicPOP", "Animation_Music", "Animation_MusicPOP", "Animation_Music","Animations_Planetary", "Animations_DoubleMeteor",
        "Animations_Energy", "Animations_JCORSAIR_Blink", "Animations_JCORSAIR_Clock", "Animations_JCORSAIR_ColorPulse","Animations_JCORSAIR_ColorShift",
        "Animations_JCORSAIR_ColorWave", "Animations_JCORSAIR_Marquee", "Animations_JCORSAIR_RainbowWave", "Animations_JCORSAIR_Visor","Animations_ColorRing",
        };

        public UC_Panel_7B92_1_X399()
        {
            // Must run before the lists are filled, because the named elements are only assigned
            // by InitializeComponent.
            InitializeComponent();

            // Rect1 to Rect7 are added in the same order as the radio buttons below, so index i in
            // both lists refers to the same area.
            listRest.Add(Rect1);
            listRest.Add(Rect2);
            listRest.Add(Rect3);
            listRest.Add(Rect4);
            listRest.Add(Rect5);
            listRest.Add(Rect6);
            listRest.Add(Rect7);

            listRadio.Add(BOTTOMRIGHT);
            listRadio.Add(PCH);
            listRadio.Add(IOCover);
            listRadio.Add(JRGB1);
            listRadio.Add(JRGB2);
            listRadio.Add(JRAINBOW);
            listRadio.Add(JCORSAIR_STRIP);

            // The Tag holds the index as a string, which the mouse handlers turn back into a
            // number with Convert.ToInt32. All seven buttons share the same three handlers.
            for(int i = 0 ; i < listRadio.Count ; i ++)
            {
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += UC_Panel_7B92_1_X399_MouseEnter;
                listRadio[i].MouseLeave += UC_Panel_7B92_1_X399_MouseLeave;
                listRadio[i].Checked += UC_Panel_7B92_1_X399_Checked;
            }

        }

        /// <summary>
        /// Maps the button name to an index from 0 to 6, stores it in App.iCheckedCallBackIndex and
        /// invokes CheckedCallback. The callback has to be assigned before any button can be
        /// checked, because it is called without a null check.
        /// </summary>
        private void UC_Panel_7B92_1_X399_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton Radio = sender as RadioButton;

            switch(Radio.Name)
            {
                case "BOTTOMRIGHT":
                    App.iCheckedCallBackIndex = 0;
                    CheckedCallback();
                    break;

                case "PCH":
                    App.iCheckedCallBackIndex = 1;
                    CheckedCallback();
                    break;

                case "IOCover":
                    App.iCheckedCallBackIndex = 2;
                    CheckedCallback();
                    break;

                case "JRGB1":
                    App.iCheckedCallBackIndex = 3;
                    CheckedCallback();
                    break;

                case "JRGB2":
                    App.iCheckedCallBackIndex = 4;
                    CheckedCallback();
                    break;
                    
                case "JRAINBOW":
                    App.iCheckedCallBackIndex = 5;
                    CheckedCallback();
                    break;
                    
                case "JCORSAIR_STRIP":
                    // SetCheckedStyle checks this button for indices 6 to 9, which raises Checked
                    // again. This guard keeps an index of 7 to 9 as it is and skips a second
                    // CheckedCallback. Any other index becomes 6 and is reported.
                    if(App.iCheckedCallBackIndex <= 6 || App.iCheckedCallBackIndex > 9)
                    {
                        App.iCheckedCallBackIndex = 6;
                        CheckedCallback();
                    }
                    break;

                default:
                    App.iCheckedCallBackIndex = 6;
                    break;
            }
        }

        /// <summary>
        /// Stores the button's index in App.iLeaveCallBackIndex and lets the host react through
        /// MouseLeaveCallback, which may call SetMouseLeaveStyle.
        /// </summary>
        private void UC_Panel_7B92_1_X399_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback();
        }

        /// <summary>
        /// Stores the button's index in App.iEnterCallBackIndex and lets the host react through
        /// MouseEnterCallback.
        /// </summary>
        private void UC_Panel_7B92_1_X399_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback();
        }

        /// <summary>
        /// Highlights the rectangle for App.iEnterCallBackIndex. Indices 0 to 5 have their own
        /// rectangle, indices 6 to 9 all share rectangle 6, and anything above 9 is ignored. For
        /// example, index 8 sets Rect7 to 0.2.
        /// </summary>
        public void SetMouseEnterStyle()
        {
            if(App.iEnterCallBackIndex > 9)
                return;

            if (App.iEnterCallBackIndex < 6)
            {
                listRest[App.iEnterCallBackIndex].Opacity = 0.2;
            }
            else
            {
                listRest[6].Opacity = 0.2;
            }
        }

        /// <summary>
        /// Undoes the hover highlight for App.iLeaveCallBackIndex using the same 0–5, 6–9 and
        /// above-9 mapping. The rectangle keeps a faint 0.1 if its button is checked. For example,
        /// index 3 with JRGB1 checked gives Rect4 an opacity of 0.1, and with JRGB1 unchecked gives
        /// 0.
        /// </summary>
        public void SetMouseLeaveStyle()
        {
            if (App.iLeaveCallBackIndex > 9)
                return;

            if (App.iLeaveCallBackIndex < 6)
            {
                if (listRadio[App.iLeaveCallBackIndex].IsChecked.Value)
                {
                    listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
                }
                else
                {
                    listRest[App.iLeaveCallBackIndex].Opacity = 0;
                }
            }
            else
            {
                if (listRadio[6].IsChecked.Value)
                {
                    listRest[6].Opacity = 0.1;
                }
                else
                {
                    listRest[6].Opacity = 0;
                }
            }
        }

        /// <summary>
        /// Applies App.iCheckedCallBackIndex to the panel. An index above 9 clears all checks and
        /// overlays. Indices 0 to 5 check their own button, and indices 6 to 9 check
        /// JCORSAIR_STRIP.
        /// </summary>
        public void SetCheckedStyle()
        {
            if (App.iCheckedCallBackIndex > 9)
            {
                ClearAllRect();
                return;
            }

            if (App.iCheckedCallBackIndex < 6)
            {
                // If the button was unchecked, this raises Checked. The handler then writes the
                // same index back and calls CheckedCallback again.
                listRadio[App.iCheckedCallBackIndex].IsChecked = true;
            }
            else
            {
                listRadio[6].IsChecked = true;
            }

            // Every overlay is zeroed, including the one for the button just checked. That overlay
            // only shows 0.1 again after SetMouseLeaveStyle runs for it.
            foreach(Rectangle rect in listRest)
            {

                rect.Opacity = 0;
            }
        }

        /// <summary>
        /// The three callbacks take no arguments. The handlers ignore their return value, and the
        /// index is passed through the App fields.
        /// </summary>
        public Func<Object> MouseEnterCallback
        {
            get; set;
        }

        public Func<Object> MouseLeaveCallback
        {
            get; set;
        }

        public Func<Object> CheckedCallback
        {
            get; set;
        }

        /// <summary>
        /// Unchecking raises Unchecked, not Checked, so this does not trigger CheckedCallback.
        /// </summary>
        public void ClearAllRect()
        {
            foreach (Rectangle rect in listRest)
            {
                rect.Opacity = 0;
            }

            foreach (RadioButton Radio in listRadio )
            {
                Radio.IsChecked = false;
            }
        }

        /// <summary>
        /// In_AllArea applies the effect to every area. Otherwise In_Area picks one area from 0 to
        /// 4. In_ColorValue must hold at least three bytes, read as red, green and blue.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, Byte[] In_ColorValue)
        {
            // Area 8 with style 14 is turned into style 27, "Animations_ColorRing", which is the
            // only combination that gets past the next check for an area above 4.
            if (In_Area == 8 && In_StyleIndex == 14)
                In_StyleIndex = 27;

            // After this check, any area above 4 carries style 27, which takes the storyboard path
            // without indexing Array_Storyboard by area. Wherever In_Area indexes that array, it
            // is between 0 and 4.
            if (In_Area > 4 && In_StyleIndex != 27)
                return;

            // Pure black makes the colour fully transparent. For example, {0,0,0} gives
            // ARGB(0,0,0,0), while {0,0,1} stays opaque with alpha 255.
            byte alpha = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
                alpha = 0;

            // Only Marquee, index 24, paints the five marquee paths. Every other style sets them
            // to Transparent, so switching away hides them.
            if (ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Marquee") == true)
            {
                Path_marquee1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path_marquee2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path_marquee3.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path_marquee4.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path_marquee5.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            }
            else
            {
                Path_marquee1.Fill = Brushes.Transparent;
                Path_marquee2.Fill = Brushes.Transparent;
                Path_marquee3.Fill = Brushes.Transparent;
                Path_marquee4.Fill = Brushes.Transparent;
                Path_marquee5.Fill = Brushes.Transparent;
            }

            // True only when the name starts with "Animations". Names such as
            // "Animation_Breathing" return -1, because "_" follows "Animation" instead of "s".
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Thread.Sleep(this.SleepTime);

                // Styles that are not listed here paint the chosen colour on all seven area paths,
                // whatever In_Area is. Meteor, Stack, Energy and Marquee are repainted this way.
                // ColorRing, Lighting and Planetary keep their current fills.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_ColorRing")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_Planetary")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_DoubleMeteor")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Blink")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Clock")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorPulse")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorShift")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorWave")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_RainbowWave")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Visor"))
                {
                    Path_pch.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_iocover1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_iocover2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_iocover3.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_bottomright.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_jrgb1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_jrgb2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                // Lighting runs one storyboard per area, with keys named "<name>_<i>".
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")
                    || ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow"))
                {

                    // Resets the panel after a whole-panel animation. Storyboards are stopped
                    // first, then each path gets Tag "Stop", a red fill and the no-animation
                    // style, then Tag "Start".
                    if (Animations)
                    {
                        foreach (Storyboard sbd in Array_Storyboard)
                        {
                            if (sbd != null)
                                sbd.Stop();
                        }

                        Path_pch.Tag = "Stop";
                        Path_iocover1.Tag = "Stop";
                        Path_iocover2.Tag = "Stop";
                        Path_iocover3.Tag = "Stop";
                        Path_bottomright.Tag = "Stop";
                        Path_jrgb1.Tag = "Stop";
                        Path_jrgb2.Tag = "Stop";

                        Path_pch.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_iocover1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_iocover2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_iocover3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_bottomright.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_jrgb1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_jrgb2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                        Path_pch.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_iocover1.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_iocover2.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_iocover3.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_bottomright.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_jrgb1.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_jrgb2.Style = TryFindResource("Animation_NoAnimation") as Style;

                        Path_pch.Tag = "Start";
                        Path_iocover1.Tag = "Start";
                        Path_iocover2.Tag = "Start";
                        Path_iocover3.Tag = "Start";
                        Path_bottomright.Tag = "Start";
                        Path_jrgb1.Tag = "Start";
                        Path_jrgb2.Tag = "Start";

                        Animations = false;

                    }


                    // Fills slots 0 to 4 with "Animations_Lighting_0" to "_4" and starts each one.
                    // A missing key leaves its slot null, and that slot is skipped.
                    if (In_AllArea)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i) as Storyboard;
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Begin();
                        }

                    }
                    else if (In_Area > -1)
                    {
                        // Only the chosen area's paths get Tag "Stop", and this branch does not
                        // set them back to "Start". For example, area 2 marks the three iocover
                        // paths and starts "Animations_Lighting_2" in slot 2.
                        switch (In_Area)
                        {
                            case 0:
                                Path_bottomright.Tag = "Stop";
                                break;
                            case 1:
                                Path_pch.Tag = "Stop";
                                break;
                            case 2:
                                Path_iocover1.Tag = "Stop";
                                Path_iocover2.Tag = "Stop";
                                Path_iocover3.Tag = "Stop";
                                break;
                            case 3:
                                Path_jrgb1.Tag = "Stop";
                                break;
                            case 4:
                                Path_jrgb2.Tag = "Stop";
                                break;
                        }

                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                            Array_Storyboard[In_Area].Begin();
                    }
                }
                else
                {
                    if (ItemStylesName[In_StyleIndex].Equals("Animations_Default"))
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = TryFindResource("Animations_Rainbow" + "_" + i) as Storyboard;
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Begin();
                        }
                    }
                    else
                    {
                        // Any other "Animations" style runs one storyboard whose key is the style
                        // name itself, held in slot 0, and In_Area is not used here. For example,
                        // Meteor stops the old slot-0 storyboard and begins "Animations_Meteor".
                        // The flag makes the next plain style or Lighting effect reset the panel.
                        Animations = true;
                        if (Array_Storyboard[0] != null)
                            Array_Storyboard[0].Stop();
                        Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                        if (Array_Storyboard[0] != null)
                            Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {

                // Looked up before the reset below, so the reset's "Animation_NoAnimation" style
                // does not replace it.
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // The same reset as in the Lighting branch, so that a plain style starts from
                // stopped storyboards and uniform red paths.
                if (Animations)
                {
                    foreach (Storyboard sbd in Array_Storyboard)
                    {
                        if (sbd != null)
                            sbd.Stop();
                    }

                    Path_pch.Tag = "Stop";
                    Path_iocover1.Tag = "Stop";
                    Path_iocover2.Tag = "Stop";
                    Path_iocover3.Tag = "Stop";
                    Path_bottomright.Tag = "Stop";
                    Path_jrgb1.Tag = "Stop";
                    Path_jrgb2.Tag = "Stop";

                    Path_pch.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_iocover1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_iocover2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_iocover3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_bottomright.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_jrgb1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_jrgb2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                    Path_pch.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_iocover1.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_iocover2.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_iocover3.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_bottomright.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_jrgb1.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_jrgb2.Style = TryFindResource("Animation_NoAnimation") as Style;

                    Path_pch.Tag = "Start";
                    Path_iocover1.Tag = "Start";
                    Path_iocover2.Tag = "Start";
                    Path_iocover3.Tag = "Start";
                    Path_bottomright.Tag = "Start";
                    Path_jrgb1.Tag = "Start";
                    Path_jrgb2.Tag = "Start";

                    Animations = false;

                }

                // Music (indices 13 and 15) always applies to the whole panel and sets the flag,
                // so the next style resets the panel first. MusicPOP does not match and keeps the
                // area it was given.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }

                // Stops all storyboards, marks every path "Stop", pauses, paints the colour, then
                // applies the style. The Tags only go back to "Start" when the style was found;
                // otherwise they stay "Stop" and the old styles remain.
                if (In_AllArea)
                {
                    foreach (Storyboard sbd in Array_Storyboard)
                    {
                        if (sbd != null)
                            sbd.Stop();
                    }
                    Path_pch.Tag = "Stop";
                    Path_iocover1.Tag = "Stop";
                    Path_iocover2.Tag = "Stop";
                    Path_iocover3.Tag = "Stop";
                    Path_bottomright.Tag = "Stop";
                    Path_jrgb1.Tag = "Stop";
                    Path_jrgb2.Tag = "Stop";

                    Thread.Sleep(this.SleepTime);

                    Path_pch.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_iocover1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_iocover2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_iocover3.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_bottomright.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_jrgb1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_jrgb2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (StyleResource != null)
                    {
                        Path_pch.Style = StyleResource;
                        Path_iocover1.Style = StyleResource;
                        Path_iocover2.Style = StyleResource;
                        Path_iocover3.Style = StyleResource;
                        Path_bottomright.Style = StyleResource;
                        Path_jrgb1.Style = StyleResource;
                        Path_jrgb2.Style = StyleResource;

                        Path_pch.Tag = "Start";
                        Path_iocover1.Tag = "Start";
                        Path_iocover2.Tag = "Start";
                        Path_iocover3.Tag = "Start";
                        Path_bottomright.Tag = "Start";
                        Path_jrgb1.Tag = "Start";
                        Path_jrgb2.Tag = "Start";
                    }
                }
                else if (In_Area > -1)
                {
                    // Only this area's storyboard is stopped, and the others keep running. Its
                    // paths are then painted and, if a style exists, restyled through the Stop,
                    // pause, Style, Start sequence. For example, area 2 with Breathing colours and
                    // restyles the three iocover paths.
                    if (Array_Storyboard[In_Area] != null)
                        Array_Storyboard[In_Area].Stop();
                    switch (In_Area)
                    {
                        case 0:
                            Path_bottomright.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_bottomright.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_bottomright.Style = StyleResource;
                                Path_bottomright.Tag = "Start";
                            }
                            break;

                        case 1:
                            Path_pch.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_pch.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_pch.Style = StyleResource;
                                Path_pch.Tag = "Start";
                            }
                            break;

                        case 2:
                            Path_iocover1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path_iocover2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path_iocover3.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_iocover1.Tag = "Stop";
                                Path_iocover2.Tag = "Stop";
                                Path_iocover3.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_iocover1.Style = StyleResource;
                                Path_iocover2.Style = StyleResource;
                                Path_iocover3.Style = StyleResource;

                                Path_iocover1.Tag = "Start";
                                Path_iocover2.Tag = "Start";
                                Path_iocover3.Tag = "Start";
                            }
                            break;

                        case 3:
                            Path_jrgb1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_jrgb1.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_jrgb1.Style = StyleResource;

                                Path_jrgb1.Tag = "Start";
                            }
                            break;

                        case 4:
                            Path_jrgb2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_jrgb2.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_jrgb2.Style = StyleResource;

                                Path_jrgb2.Tag = "Start";
                            }
                            break;
                    }
                }
            }
        }

    }
}
