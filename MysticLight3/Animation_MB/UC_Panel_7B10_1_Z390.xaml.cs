/*
 * Drives a preview panel of a board's lighting areas, with six radio buttons and six highlight
 * rectangles. Each hover or check event writes an index into shared App fields and then invokes a
 * host-supplied callback. The public Set...Style methods read those same App fields back, so a
 * field must be written before the method that reads it runs. SetStyleEffect looks up a XAML
 * resource by effect name: names starting with "Animations" are played as Storyboards kept in a
 * three-slot array, and the rest are applied as a Style to the three Andy shapes. The Animations
 * flag records that an overlay or music effect is active, so the next change first stops the
 * storyboards and resets those shapes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Threading;

namespace MysticLight3.Animation_MB
{
    public partial class UC_Panel_7B10_1_Z390 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set when an overlay storyboard or a music style has been started. The next call to
        /// SetStyleEffect that sees it stops all storyboards and puts Andy1–Andy3 back to opaque
        /// red with the Animation_NoAnimation style before applying anything new.
        /// </summary>
        private bool Animations = false;
        /// <summary>
        /// Style found for the current non-storyboard effect. When the resource lookup fails it is
        /// null, and then fills change but the shapes keep their old style.
        /// </summary>
        private Style StyleResource;

        /// <summary>
        /// One storyboard per area 0–2. Slot 0 also holds the single whole-panel storyboard, and
        /// any slot may be null when a resource name is not found.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[3];
        /// <summary>
        /// Highlight rectangles, parallel to listRadio by index. Opacity 0.2 marks hover, 0.1 a
        /// checked area and 0 nothing.
        /// </summary>
        private List<Rectangle> listRest = new List<Rectangle>();
        private List<RadioButton> listRadio = new List<RadioButton>();
        /// <summary>
        /// Milliseconds passed to Thread.Sleep, which blocks the calling thread between stopping
        /// and restarting shapes.
        /// </summary>
        private int SleepTime = 10;

        /// <summary>
        /// Maps the caller's style index to a resource key. Keys starting with "Animations" are
        /// looked up as Storyboards, the rest as Styles. Several indices share a key: 1 and 29 both
        /// give ColorRing, 11, 12 and 14 give MusicPOP, and 13 and 15 give Music. An index outside
        /// 0–29 throws IndexOutOfRangeException in SetStyleEffect.
        /// </summary>
        private String[] ItemStylesName = new String[]
        {
            "Animation_Off",                     /*0*/
            "Animations_ColorRing",              /*1*/
            "Animations_Meteor",                 /*2*/
            "Animations_Stack",                  /*3*/
            "Animation_Breathing",               /*4*/
            "Animation_Flashing",                /*5*/
            "Animation_Doubleflashing",          /*6*/
            "Animation_NoAnimation",             /*7*/
            "Animations_Lighting",               /*8*/
            "Animation_CPUTemp",                 /*9*/
            "Animation_Random",                  /*10*/
            "Animation_MusicPOP",                /*11*/
            "Animation_MusicPOP",                /*12*/
            "Animation_Music",                   /*13*/
            "Animation_MusicPOP",                /*14*/
            "Animation_Music",                   /*15*/
            "Animations_Planetary",              /*16*/
            "Animations_DoubleMeteor",           /*17*/
            "Animations_Energy",                 /*18*/
            "Animations_JCORSAIR_Blink",         /*19*/
            "Animations_JCORSAIR_Clock",         /*20*/
            "Animations_JCORSAIR_ColorPulse",    /*21*/
            "Animations_JCORSAIR_ColorShift",    /*22*/
            "Animations_JCORSAIR_ColorWave",     /*23*/
            "Animations_JCORSAIR_Marquee",       /*24*/
            "Animations_JCORSAIR_RainbowWave",   /*25*/
            "Animations_JCORSAIR_Visor",         /*26*/
            "Animations_RainbowFlashing",        /*27*/
            "Animations_RainbowDoubleflashing",  /*28*/
            "Animations_ColorRing"               /*29*/
        };

        /// <summary>
        /// Fills both lists in the same order, so index i names the same area in each. Each radio
        /// is then tagged with its index as a string, so the mouse handlers can recover it without
        /// a lookup by name.
        /// </summary>
        public UC_Panel_7B10_1_Z390()
        {
            this.InitializeComponent();

            listRest.Add(this.Rect1);
            listRest.Add(this.Rect2);
            listRest.Add(this.Rect3);
            listRest.Add(this.Rect4);
            listRest.Add(this.Rect5);
            listRest.Add(this.Rect6);

            listRadio.Add(this.IOCover);
            listRadio.Add(this.PCH);
            listRadio.Add(this.JRGB);
            listRadio.Add(this.JRAINBOW1);
            listRadio.Add(this.JRAINBOW2);
            listRadio.Add(this.JCORSAIR_STRIP);

            for (int i = 0; i < listRadio.Count; i++)
            {
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += UC_Panel_7B10_1_Z390_MouseEnter;
                listRadio[i].MouseLeave += UC_Panel_7B10_1_Z390_MouseLeave;
                // Checked fires only when a radio becomes checked. The unchecking done in
                // ClearAllRect raises Unchecked, which is not handled here.
                listRadio[i].Checked += UC_Panel_7B10_1_Z390_Checked;
            }
        }


        /// <summary>
        /// Maps the radio's Name to an index 0–5 in App.iCheckedCallBackIndex and invokes
        /// CheckedCallback. That callback must have been set, or the call throws
        /// NullReferenceException.
        /// </summary>
        private void UC_Panel_7B10_1_Z390_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            switch (radioButton.Name)
            {
                case "IOCover":
                    App.iCheckedCallBackIndex = 0;
                    CheckedCallback();
                    break;
                case "PCH":
                    App.iCheckedCallBackIndex = 1;
                    CheckedCallback();
                    break;
                case "JRGB":
                    App.iCheckedCallBackIndex = 2;
                    CheckedCallback();
                    break;
                case "JRAINBOW1":
                    App.iCheckedCallBackIndex = 3;
                    CheckedCallback();
                    break;
                case "JRAINBOW2":
                    App.iCheckedCallBackIndex = 4;
                    CheckedCallback();
                    break;
                // Indices 6–8 also map to this sixth radio. When one of them is current, checking
                // the radio (for instance from SetCheckedStyle) keeps that index and skips the
                // callback, so the index is not collapsed to 5.
                case "JCORSAIR_STRIP":
                    if (App.iCheckedCallBackIndex > 5 && App.iCheckedCallBackIndex <= 8)
                        break;
                    App.iCheckedCallBackIndex = 5;
                    CheckedCallback();
                    break;
                default:
                    App.iCheckedCallBackIndex = 5;
                    break;
            }
        }

        private void UC_Panel_7B10_1_Z390_MouseLeave(object sender, MouseEventArgs e)
        {
            // The Tag set in the constructor yields 0–5, so these handlers only ever store indices
            // in that range before invoking their callbacks.
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback();
        }

        private void UC_Panel_7B10_1_Z390_MouseEnter(object sender, MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback();
        }

        /// <summary>
        /// Hover highlight: indices 5–8 all light the sixth rectangle, and anything above 8 is
        /// ignored. A negative index would throw ArgumentOutOfRangeException from the list.
        /// </summary>
        public void SetMouseEnterStyle()
        {
            if (App.iEnterCallBackIndex > 8)
                return;
            if (App.iEnterCallBackIndex >= 5)
            {
                listRest[5].Opacity = 0.2;
                return;
            }

            listRest[App.iEnterCallBackIndex].Opacity = 0.2;
            return;
        }

        /// <summary>
        /// Restores a rectangle after hover: 0.1 if its radio is still checked, otherwise 0, using
        /// the same 5–8 folding as SetMouseEnterStyle. Example: index 7 with JCORSAIR_STRIP checked
        /// leaves Rect6 at 0.1.
        /// </summary>
        public void SetMouseLeaveStyle()
        {
            if (App.iLeaveCallBackIndex > 8)
                return;
            if (App.iLeaveCallBackIndex >= 5)
            {
                if (listRadio[5].IsChecked == true)
                    listRest[5].Opacity = 0.1;
                else
                    listRest[5].Opacity = 0;

                return;
            }

            if (listRadio[App.iLeaveCallBackIndex].IsChecked == true)
                listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
            else
                listRest[App.iLeaveCallBackIndex].Opacity = 0;
            return;
        }

        /// <summary>
        /// Indices above 8 clear every selection. Otherwise the matching radio is checked (5–8 fold
        /// to the sixth) and all highlights, including any hover highlight, are reset to 0.
        /// Checking a radio raises the Checked handler above, which writes the index back and may
        /// invoke CheckedCallback again.
        /// </summary>
        public void SetCheckedStyle()
        {
            if (App.iCheckedCallBackIndex > 8)
            {
                ClearAllRect();
                return;
            }

            if (App.iCheckedCallBackIndex >= 5)
                listRadio[5].IsChecked = true;
            else
                listRadio[App.iCheckedCallBackIndex].IsChecked = true;

            foreach (var rect in listRest)
                rect.Opacity = 0;
        }

        /// <summary>
        /// Host hooks invoked with no arguments; the handlers ignore their return values.
        /// </summary>
        System.Func<object> mouse_enter_Callback;
        public System.Func<object> MouseEnterCallback
        {
            set => mouse_enter_Callback = value;
            get => mouse_enter_Callback;
        }

        System.Func<object> mouse_leave_Callback;
        public System.Func<object> MouseLeaveCallback
        {
            set => mouse_leave_Callback = value;
            get => mouse_leave_Callback;
        }

        System.Func<object> checked_Callback;
        public System.Func<object> CheckedCallback
        {
            set => checked_Callback = value;
            get => checked_Callback;
        }

        /// <summary>
        /// Resets all highlights and selections. Setting IsChecked to false does not raise Checked,
        /// so no callback runs.
        /// </summary>
        public void ClearAllRect()
        {
            foreach (var rect in listRest)
                rect.Opacity = 0;

            foreach (var raido in listRadio)
                raido.IsChecked = false;
        }

        /// <summary>
        /// Applies effect In_StyleIndex to every area when In_AllArea is set, otherwise to area
        /// In_Area. The colour comes from In_ColorValue as red, green and blue in elements 0–2, so
        /// the array needs at least three bytes.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // Area 7 with style 14 is remapped to index 29, ColorRing, which is the only style let
            // past the next check for areas above 2. Example: (area 7, style 14) becomes ColorRing
            // and reaches the final storyboard branch, which ignores In_Area. Example: (area 3,
            // style 4) returns at once.
            if(In_Area == 7 && In_StyleIndex == 14)
            {
                In_StyleIndex = 29;
            }

            if (In_Area > 2 && In_StyleIndex != 29)
                return;

            // Pure black is treated as off: alpha 0 makes the fill fully transparent. Example:
            // {0,0,0} gives #00000000, while {0,0,1} stays opaque.
            byte Alpha = 0xff;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
                Alpha = 0x00;

            // The overlay shapes are hidden on every call; only the generic storyboard branch
            // below shows them again.
            Animation1.Visibility = Visibility.Hidden;
            Animation2.Visibility = Visibility.Hidden;
            Animation3.Visibility = Visibility.Hidden;

            // IndexOf returning 0 means the key starts with "Animations", so the effect is played
            // as a Storyboard rather than applied as a Style.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Thread.Sleep(SleepTime);
                // Only Meteor, Stack, Energy and JCORSAIR_Marquee get the chosen colour on their
                // own shapes. The other storyboard effects keep the colours defined in their
                // resources.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")
                  && !ItemStylesName[In_StyleIndex].Equals("Animations_ColorRing")
                  && !ItemStylesName[In_StyleIndex].Equals("Animations_Planetary") && !ItemStylesName[In_StyleIndex].Equals("Animations_DoubleMeteor")
                  && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Blink") && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Clock")
                  && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorPulse") && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorShift")
                  && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorWave") && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_RainbowWave")
                  && !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Visor"))
                {
                    switch (ItemStylesName[In_StyleIndex])
                    {
                        case "Animations_Meteor":
                            Meteor1.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Meteor2.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Meteor3.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Meteor4.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                        case "Animations_Stack":
                            Stack1.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Stack2.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Stack3.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Stack4.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                        case "Animations_Energy":
                            Energy_all.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Energy5.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                        case "Animations_JCORSAIR_Marquee":
                            MQ1.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            MQ2.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            MQ3.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            MQ4.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                    }
                }

                // Lighting runs per area. Its storyboards are keyed by the style name plus _0, _1
                // or _2, e.g. Animations_Lighting_1 for area 1.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") || ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow"))
                {
                    // Leaving an overlay or music effect: stop every storyboard and return the
                    // area shapes to opaque red with the no-animation style. Each Tag is set to
                    // Stop during the swap and back to Start afterwards.
                    if (Animations)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Stop();
                        }

                        Andy1.Tag = "Stop";
                        Andy2.Tag = "Stop";
                        Andy3.Tag = "Stop";

                        Andy1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Andy2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Andy3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Andy1.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Andy2.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Andy3.Style = TryFindResource("Animation_NoAnimation") as Style;

                        Andy1.Tag = "Start";
                        Andy2.Tag = "Start";
                        Andy3.Tag = "Start";
                        Animations = false;
                    }

                    if (In_AllArea)
                    {
                        // Every slot is replaced, and a missing resource leaves that slot null.
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Begin();
                        }
                    }
                    else if (In_Area > -1)
                    {
                        // In_Area is 0–2 here, because larger areas returned earlier unless the
                        // style was ColorRing. The chosen area's Tag is left at Stop after its
                        // storyboard begins.
                        switch (In_Area)
                        {
                            case 0:
                                Andy1.Tag = "Stop";
                                break;
                            case 1:
                                Andy2.Tag = "Stop";
                                break;
                            case 2:
                                Andy3.Tag = "Stop";
                                break;
                        }

                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                            Array_Storyboard[In_Area].Begin();
                    }
                }
                else if (ItemStylesName[In_StyleIndex].Equals("Animations_Default"))
                {
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        Array_Storyboard[i] = TryFindResource("Animations_Rainbow_" + i.ToString()) as Storyboard;
                        if (Array_Storyboard[i] != null)
                            Array_Storyboard[i].Begin();
                    }
                }
                else
                {
                    // The remaining storyboard effects (ColorRing, Meteor, Stack, Energy,
                    // Planetary, the JCORSAIR ones and others) play one whole-panel storyboard on
                    // the visible overlay shapes. It is keyed by the bare style name and stored in
                    // slot 0. Animations is set so that the next effect change resets the area
                    // shapes.
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        if (Array_Storyboard[i] != null)
                            Array_Storyboard[i].Stop();
                    }
                    Animations = true;
                    Animation1.Visibility = Visibility.Visible;
                    Animation2.Visibility = Visibility.Visible;
                    Animation3.Visibility = Visibility.Visible;
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                        Array_Storyboard[0].Begin();
                }

            }
            else
            {
                // Non-storyboard effect: the key names a Style that is applied to Andy1–Andy3.
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                if (Animations)
                {
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        if (Array_Storyboard[i] != null)
                            Array_Storyboard[i].Stop();
                    }
                    Andy1.Tag = "Stop";
                    Andy2.Tag = "Stop";
                    Andy3.Tag = "Stop";

                    Andy1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Andy2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Andy3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Andy1.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Andy2.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Andy3.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Andy1.Tag = "Start";
                    Andy2.Tag = "Start";
                    Andy3.Tag = "Start";
                    Animations = false;
                }

                // Music (indices 13 and 15) is always applied to all areas and sets Animations, so
                // switching away later triggers the reset block above.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }

                // Storyboards are stopped and Tags set to Stop before the sleep and the new fill.
                // Tags return to Start only when the style was found.
                if (In_AllArea)
                {
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        if (Array_Storyboard[i] != null)
                            Array_Storyboard[i].Stop();
                    }
                    Andy1.Tag = "Stop";
                    Andy2.Tag = "Stop";
                    Andy3.Tag = "Stop";

                    Thread.Sleep(SleepTime);
                    Andy1.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Andy2.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Andy3.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (StyleResource != null)
                    {
                        Andy1.Style = StyleResource;
                        Andy2.Style = StyleResource;
                        Andy3.Style = StyleResource;
                        Andy1.Tag = "Start";
                        Andy2.Tag = "Start";
                        Andy3.Tag = "Start";
                    }
                }
                else if (In_Area > -1)
                {
                    // In_Area is 0–2 here. Only this area's storyboard is stopped, and the others
                    // keep running.
                    if (Array_Storyboard[In_Area] != null)
                        Array_Storyboard[In_Area].Stop();

                    // Each case sets the fill even when no style was found. It then swaps the
                    // style between a Stop and a Start Tag, with a short sleep in between.
                    switch (In_Area)
                    {
                        case 0:
                            Andy1.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Andy1.Tag = "Stop";

                                Thread.Sleep(SleepTime);
                                Andy1.Style = StyleResource;
                                Andy1.Tag = "Start";
                            }
                            break;
                        case 1:
                            Andy2.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Andy2.Tag = "Stop";

                                Thread.Sleep(SleepTime);
                                Andy2.Style = StyleResource;
                                Andy2.Tag = "Start";
                            }
                            break;
                        case 2:
                            Andy3.Fill = new SolidColorBrush(Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Andy3.Tag = "Stop";

                                Thread.Sleep(SleepTime);
                                Andy3.Style = StyleResource;
                                Andy3.Tag = "Start";
                            }
                            break;
                    }
                }
            }
        }
    }
}
