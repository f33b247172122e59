/*
 * Drives the lighting preview for one motherboard panel: five radio buttons, each with an overlay
 * rectangle, and Path shapes that show the chosen effect. Hover and check events on the radios
 * store an index in static fields on App, then invoke delegate properties that the owner assigns.
 * SetMouseEnterStyle, SetMouseLeaveStyle and SetCheckedStyle read those same App indexes to set
 * overlay opacity and radio state. SetStyleEffect maps a style index to a name in ItemStylesName.
 * It then either starts storyboards found by that name, or applies a Style and fill of that name
 * to Path1 to Path3. The Animations flag records whether a whole-board storyboard must be torn
 * down before the next effect is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;
using System.Management;
using System.Runtime.InteropServices;

namespace MysticLight3.Animation_MB
{
    public partial class UC_Panel_7B17_2_Z390 : UserControl
    {
        /// <summary>
        /// Set true after a whole-board storyboard or Animation_Music starts. The Lighting and
        /// Style branches of SetStyleEffect check it to stop storyboards and reset Path1 to Path3
        /// before applying their own effect.
        /// </summary>
        bool Animations = false;
        /// <summary>
        /// Style found by name for the current non-storyboard effect. It is null when no resource
        /// has that name; the Path styles are then left unchanged, though their fills still change.
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// Slot i holds the storyboard for area i (resource Name_i) in the per-area branches. The
        /// whole-board storyboard branch uses only slot 0.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[3];//宣告變形動畫儲存空間大小

        /// <summary>
        /// Overlay rectangles, in the same order as listRadio. Index 4 is shared by callback
        /// indexes 4 to 7.
        /// </summary>
        List<Rectangle> listRest = new List<Rectangle>();
        List<RadioButton> listRadio = new List<RadioButton>();

        /// <summary>
        /// Milliseconds SetStyleEffect blocks the calling thread, at the start of the storyboard
        /// branch and between stopping an effect and applying the next.
        /// </summary>
        int SleepTime = 10;

        /// <summary>
        /// Indexed by In_StyleIndex in SetStyleEffect, so valid indexes are 0 to 29. Names
        /// beginning with "Animations" start storyboards; the rest, every "Animation_" name, are
        /// looked up as Styles. Index 29 repeats the ColorRing name and is the only style accepted
        /// for areas above 2.
        /// </summary>
        string[] ItemStylesName = new string[] {    "Animation_Off", 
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
                                                    "Animations_RainbowFlashing",
                                                    "Animations_RainbowDoubleflashing",
                                                    "Animations_ColorRing"
                                             };

        /// <summary>
        /// Gathers the XAML elements into the two parallel lists. Each radio's Tag is set to its
        /// list position as a string, which the mouse handlers parse back into an index.
        /// </summary>
        public UC_Panel_7B17_2_Z390()
        {
            InitializeComponent();

            listRest.Add(Rect1);
            listRest.Add(Rect2);
            listRest.Add(Rect3);
            listRest.Add(Rect4);
            listRest.Add(Rect5);

            listRadio.Add(MysticLight);
            listRadio.Add(JRGB1);
            listRadio.Add(JRGB2);
            listRadio.Add(JRAINBOW);
            listRadio.Add(JCORSAIR);

            for (int i = 0; i < listRadio.Count; i++)
            {
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += UC_Panel_7B17_2_Z390_MouseEnter;
                listRadio[i].MouseLeave += UC_Panel_7B17_2_Z390_MouseLeave;
                listRadio[i].Checked += UC_Panel_7B17_2_Z390_Checked;
            }
        }

        /// <summary>
        /// Maps the checked radio's name to index 0 to 4 in App.iCheckedCallBackIndex and invokes
        /// CheckedCallback. That delegate must be assigned before any radio is checked, because
        /// invoking a null delegate throws.
        /// </summary>
        private void UC_Panel_7B17_2_Z390_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            switch (rb.Name)
            {
                case "MysticLight":
                    App.iCheckedCallBackIndex = 0;
                    CheckedCallback();
                    break;
                case "JRGB1":
                    App.iCheckedCallBackIndex = 1;
                    CheckedCallback();
                    break;
                case "JRGB2":
                    App.iCheckedCallBackIndex = 2;
                    CheckedCallback();
                    break;
                case "JRAINBOW":
                    App.iCheckedCallBackIndex = 3;
                    CheckedCallback();
                    break;
                case "JCORSAIR":
                    // An index from 5 to 7 that is already set is kept. CheckedCallback then runs only
                    // when the index is 4 or lower, or above 7.
                    if (App.iCheckedCallBackIndex <= 4 || App.iCheckedCallBackIndex > 7)
                    {
                        App.iCheckedCallBackIndex = 4;
                        CheckedCallback();
                    }
                    break;
                // A name not listed sets index 4 without calling back.
                default:
                    App.iCheckedCallBackIndex = 4;
                    break;
            }
        }

        /// <summary>
        /// Tag holds the index set in the constructor, e.g. "3" for JRAINBOW. MouseLeaveCallback
        /// must be assigned before the pointer can leave a radio.
        /// </summary>
        private void UC_Panel_7B17_2_Z390_MouseLeave(object sender, MouseEventArgs e)
        {
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback();
        }

        /// <summary>
        /// Same as the leave handler, with the index stored in App.iEnterCallBackIndex.
        /// </summary>
        private void UC_Panel_7B17_2_Z390_MouseEnter(object sender, MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback();
        }

        /// <summary>
        /// Sets the hovered radio's overlay to 0.2 opacity. Indexes 4 to 7 all map to the fifth
        /// rectangle, and indexes above 7 change nothing.
        /// </summary>
        public void SetMouseEnterStyle()
        {
            if (App.iEnterCallBackIndex <= 7)
            {
                if (App.iEnterCallBackIndex >= 4)
                {
                    listRest[4].Opacity = 0.2;
                }
                else
                {
                    listRest[App.iEnterCallBackIndex].Opacity = 0.2;
                }
            }
        }
        /// <summary>
        /// Restores an overlay after hover: 0.1 if its radio is checked, otherwise 0. It uses the
        /// same mapping as SetMouseEnterStyle; e.g. index 6 reads listRadio[4] and sets
        /// listRest[4].
        /// </summary>
        public void SetMouseLeaveStyle()
        {
            if (App.iLeaveCallBackIndex <= 7)
            {
                if (App.iLeaveCallBackIndex >= 4)
                {
                    if(listRadio[4].IsChecked == true)
                    {
                        listRest[4].Opacity = 0.1;
                    }
                    else
                    {
                        listRest[4].Opacity = 0;
                    }
                }
                else
                {
                    if (listRadio[App.iLeaveCallBackIndex].IsChecked == true)
                    {
                        listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
                    }
                    else
                    {
                        listRest[App.iLeaveCallBackIndex].Opacity = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the radio for App.iCheckedCallBackIndex (4 to 7 all select JCORSAIR) and zeroes
        /// every overlay. An index above 7 unchecks every radio instead.
        /// </summary>
        public void SetCheckedStyle()
        {
            if (App.iCheckedCallBackIndex <= 7)
            {
                if (App.iCheckedCallBackIndex >= 4)
                {
                    // Checking a radio that was unchecked raises its Checked event, which
                    // re-enters the handler above. For JCORSAIR with an index of 5 to 7, the
                    // handler keeps that index and skips CheckedCallback.
                    listRadio[4].IsChecked = true;
                }
                else
                {
                    listRadio[App.iCheckedCallBackIndex].IsChecked = true;
                }

                foreach (var item in listRest)
                {
                    item.Opacity = 0;
                }
            }
            else
            {
                ClearAllRect();
            }
        }

        /// <summary>
        /// Supplied by the owner. The event handlers invoke them after storing the index in App and
        /// ignore the returned value.
        /// </summary>
        public Func<Object> MouseEnterCallback { get; set; }
        public Func<Object> MouseLeaveCallback { get; set; }
        public Func<Object> CheckedCallback { get; set; }

        /// <summary>
        /// Clearing IsChecked raises Unchecked rather than Checked, so the Checked handler does not
        /// run here.
        /// </summary>
        public void ClearAllRect()
        {
            foreach (var item in listRest)
            {
                item.Opacity = 0;
            }
            foreach (var item in listRadio)
            {
                item.IsChecked = false;
            }
        }

        /// <summary>
        /// Applies effect In_StyleIndex to the whole board or to area In_Area (0 to 2), in the
        /// color given by the first three bytes of In_ColorValue, read as R, G, B. It sets WPF
        /// element properties, so it must run on the UI thread.
        /// </summary>
        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // Area 6 with style 14 (a MusicPOP entry) becomes style 29, Animations_ColorRing.
            if (In_Area == 6 && In_StyleIndex == 14)
            {
                In_StyleIndex = 29;
            }
            // Every other area above 2 returns here. Later code therefore indexes Paths and
            // storyboard slots only for areas up to 2, and larger areas reach only the whole-board
            // ColorRing storyboard.
            if (In_Area > 2 && In_StyleIndex != 29)//zone
            {
                return;
            }
            // An all-zero color such as {0,0,0} is drawn fully transparent rather than opaque
            // black.
            byte byAlpha = 0xFF;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                byAlpha = 0x00;
            }

            Animation.Visibility = Visibility.Visible;

            // Only names that begin with "Animations" (plural) take this branch;
            // "Animation_Flashing" and similar names go to the Style branch below.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Thread.Sleep(SleepTime);
                // The listed effects skip recoloring. Of the remaining names, only the four cases
                // in the switch below take the caller's color; the rainbow flashing entries match
                // no case.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_ColorRing") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_Planetary") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_DoubleMeteor") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Blink") || 
                    ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Clock") || 
                    ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorPulse") || 
                    ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorShift") || 
                    ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorWave") || 
                    ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_RainbowWave") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Visor")
                    )
                {
                }
                else
                {
                    // Meteor and Stack both tint Path7 to Path9, Energy tints Energy1, and Marquee
                    // tints Path20 to Path22.
                    switch (ItemStylesName[In_StyleIndex])
                    {
                        case "Animations_Meteor":
                            Path7.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path8.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path9.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                        case "Animations_Stack":
                            Path7.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path8.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path9.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                        case "Animations_Energy":
                            Energy1.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                        case "Animations_JCORSAIR_Marquee":
                            Path20.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path21.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path22.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;
                    }
                }


                // Lighting runs per area, with one storyboard per slot named like
                // Animations_Lighting_0.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow")
                    )
                {
                    // A whole-board storyboard is torn down first. Every slot is stopped, and
                    // Path1 to Path3 are filled red and given Animation_NoAnimation, with Tag set
                    // to "Stop" before the change and "Start" after it.
                    if (Animations)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)//清除動畫
                        {
                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Stop();
                            }
                        }
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));


                        Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Animations = false;
                    }

                    if (In_AllArea)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            // Loads Name_0 to Name_2 into slots 0 to 2. A resource that isn't
                            // found leaves a null slot, which later stop loops skip.
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;
                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Begin();
                            }
                        }
                    }
                    else
                    {
                        // Area 0 drives Path3, area 1 drives Path1 and area 2 drives Path2, the
                        // same mapping the Style branch uses.
                        switch (In_Area)
                        {
                            case 0:
                                Path3.Tag = "Stop";
                                break;
                            case 1:
                                Path1.Tag = "Stop";
                                break;
                            case 2:
                                Path2.Tag = "Stop";
                                break;
                        }
                        if (In_Area > -1)
                        {
                            // Only this area's slot is replaced, and the other slots are not
                            // stopped. Example: area 1 loads Animations_Lighting_1 into slot 1 and
                            // begins it.
                            Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                            if (Array_Storyboard[In_Area] != null)
                            {
                                Array_Storyboard[In_Area].Begin();
                            }
                        }
                    }
                }
                else if (ItemStylesName[In_StyleIndex].Equals("Animations_Default"))
                {
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        Array_Storyboard[i] = TryFindResource("Animations_Rainbow_" + i.ToString()) as Storyboard;
                        if (Array_Storyboard[i] != null)
                        {
                            Array_Storyboard[i].Begin();
                        }
                    }
                }
                else
                {
                    // Whole-board storyboard effects, such as Meteor or ColorRing, stop every slot
                    // first.
                    for (int i = 0; i < Array_Storyboard.Length; i++)
                    {
                        if (Array_Storyboard[i] != null)
                        {
                            Array_Storyboard[i].Stop();
                        }
                    }
                    // The flag makes the next Lighting or Style effect reset Path1 to Path3. The
                    // Animation element made visible above is collapsed again, and a single
                    // storyboard named exactly like the style goes into slot 0.
                    Animations = true;
                    Animation.Visibility = Visibility.Collapsed;
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {
                // Style branch. A failed lookup leaves StyleResource null, but the fills below
                // still change.
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                if (Animations)
                {
                    for (int i = 0; i < Array_Storyboard.Length; i++)//清除動畫
                    {
                        if (Array_Storyboard[i] != null)
                        {
                            Array_Storyboard[i].Stop();
                        }
                    }
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));


                    Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path1.Tag = "Start";
                    Path2.Tag = "Start";
                    Path3.Tag = "Start";
                    Animations = false;
                }
                // Animation_Music always acts on the whole board and sets the flag, so the next
                // Lighting or Style effect resets the paths first.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }

                //清除動畫
                if (In_AllArea)//All Area
                {

                    // Stops every slot, including per-area Lighting storyboards, before repainting
                    // Path1 to Path3 in the caller's color.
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
                    Thread.Sleep(SleepTime);
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (StyleResource != null)//這個效果有做
                    {
                        // All three paths share the one Style instance.
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                    }
                }
                else//Zone
                {
                    // In_Area is at most 2 here, so it is a valid slot; -1 or lower changes
                    // nothing. Only this area's storyboard is stopped.
                    if (In_Area > -1)
                    {
                        if (Array_Storyboard[In_Area] != null)
                        {
                            Array_Storyboard[In_Area].Stop();
                        }
                        switch (In_Area)
                        {
                            case 0:
                                // The fill changes even when no style was found. The Tag swap, the
                                // pause and the style change happen only when one was found.
                                Path3.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path3.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path3.Style = StyleResource;
                                    Path3.Tag = "Start";
                                }
                                break;
                            case 1:
                                Path1.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path1.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path1.Style = StyleResource;
                                    Path1.Tag = "Start";
                                }
                                break;
                            case 2:
                                Path2.Fill = new SolidColorBrush(Color.FromArgb(byAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path2.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path2.Style = StyleResource;
                                    Path2.Tag = "Start";
                                }
                                break;
                        }

                    }
                }
            }
        }

    }
}
