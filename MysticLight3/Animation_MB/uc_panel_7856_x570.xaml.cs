/*
 * Drives a WPF panel with two separate jobs. Ten radio buttons, each paired by index with a
 * highlight rectangle, store a hover or selection index on App and then run a host-supplied
 * callback. SetMouseEnterStyle, SetMouseLeaveStyle and SetCheckedStyle read the index stored by
 * the last event and set rectangle opacity or the checked button. SetStyleEffect separately paints
 * eight Path shapes: it stops every stored storyboard, takes a resource key from ItemStylesName,
 * and either starts named storyboards or applies a named Style and color to all paths or to one
 * area. The shared Animations flag records that a whole-panel effect ran, so a later Lighting or
 * Style call first resets every path.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Threading;

namespace MysticLight3.Animation_MB
{
    public partial class UC_Panel_7B78_1_X470 : System.Windows.Controls.UserControl
    {
#pragma warning disable 649
        /// <summary>
        /// Set true when a whole-panel effect starts: any "Animations" key other than Lighting, or
        /// Animation_CPUTemp / Animation_Music. While it is true, the next Lighting or Style call
        /// resets every path to opaque red with the Animation_NoAnimation style and clears the
        /// flag.
        /// </summary>
        private bool Animations;
        /// <summary>
        /// Style resolved from the last non-"Animations" key. It is null when that key is missing
        /// or is not a Style, and then paths get the color but no new style.
        /// </summary>
        private Style StyleResource;
        /// <summary>
        /// Host callbacks are run directly by the event handlers after they store an index on App.
        /// Each must be assigned before its event can fire. The returned object is ignored.
        /// </summary>
        private Func<object> mouse_enter_Callback;
        private Func<object> mouse_leave_Callback;
        private Func<object> checked_Callback;
        /// <summary>
        /// One storyboard slot per area 0–7. Every SetStyleEffect call stops all eight before
        /// starting anything new. Whole-panel storyboards other than Lighting use only slot 0.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[8];
        /// <summary>
        /// Highlight rectangles, aligned by index with listRadio so that button i pairs with
        /// rectangle i.
        /// </summary>
        List<Rectangle> listRest = new List<Rectangle>();
        List<RadioButton> listRadio = new List<RadioButton>();
        /// <summary>
        /// Milliseconds that SetStyleEffect blocks its calling thread with Thread.Sleep before
        /// repainting paths.
        /// </summary>
        private int SleepTime = 10;

        /// <summary>
        /// Maps a style index to a resource key. Keys beginning with "Animations" are looked up as
        /// Storyboards and the rest as Styles, so that prefix decides the branch taken in
        /// SetStyleEffect. Some indexes share a key and behave identically: 12, 13 and 15 are
        /// Animation_MusicPOP, 14 and 16 are Animation_Music, and 17 repeats index 1. Valid indexes
        /// are 0 to 17.
        /// </summary>
        private String[] ItemStylesName = { "Animation_Off", "Animations_Rainbow",
        "Animations_Marquee", "Animations_Meteor", "Animations_Stack", "Animation_Breathing",
        "Animation_Flashing", "Animation_Doubleflashing", "Animation_NoAnimation", "Animations_Lighting"
            ,"Animation_CPUTemp", "Animation_Random", "Animation_MusicPOP", "Animation_MusicPOP", "Animation_Music", "Animation_MusicPOP", "Animation_Music", "Animations_Rainbow" };
#pragma warning restore 649

        public UC_Panel_7B78_1_X470()
        {
            InitializeComponent();

            // The insertion order fixes the index shared by both lists and by App's index fields.
            // InitializeComponent must run first because it creates these named elements.
            listRest.Add(this.Rect1);
            listRest.Add(this.Rect2);
            listRest.Add(this.Rect3);
            listRest.Add(this.Rect4);
            listRest.Add(this.Rect5);
            listRest.Add(this.Rect6);
            listRest.Add(this.Rect7);
            listRest.Add(this.Rect8);
            listRest.Add(this.Rect9);
            listRest.Add(this.Rect10);

            listRadio.Add(this.IOCover);
            listRadio.Add(this.MysticLight1);
            listRadio.Add(this.MysticLight2);
            listRadio.Add(this.MysticLight3);
            listRadio.Add(this.MysticLight4);
            listRadio.Add(this.LOGO1);
            listRadio.Add(this.LOGO2);
            listRadio.Add(this.Extend);
            listRadio.Add(this.JRAINBOW);
            listRadio.Add(this.JCORSAIR_STRIP);

            // Each button's Tag holds its list position as text, which the hover handlers parse
            // back. Reordering listRadio therefore changes which rectangle a button highlights.
            for (int i = 0; i < listRadio.Count; i++)
            {
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += new MouseEventHandler(this.myRadioButton_MouseEnter);
                listRadio[i].MouseLeave += new MouseEventHandler(this.myRadioButton_MouseLeave);
                listRadio[i].Checked += new RoutedEventHandler(this.myRadioButton_Checked);
            }
        }

        /// <summary>
        /// Maps the button's Name, not its Tag, to a selection index 0–9 on App and then runs
        /// CheckedCallback. A name not listed falls to the default case, which stores 9 without
        /// running the callback.
        /// </summary>
        private void myRadioButton_Checked(Object sender, RoutedEventArgs e)
        {
            RadioButton temp = (RadioButton)sender;

            switch (temp.Name)
            {
                case "IOCover":
                    App.iCheckedCallBackIndex = 0;
                    this.CheckedCallback();
                    break;
                case "MysticLight1":
                    App.iCheckedCallBackIndex = 1;
                    this.CheckedCallback();
                    break;
                case "MysticLight2":
                    App.iCheckedCallBackIndex = 2;
                    this.CheckedCallback();
                    break;
                case "MysticLight3":
                    App.iCheckedCallBackIndex = 3;
                    this.CheckedCallback();
                    break;
                case "MysticLight4":
                    App.iCheckedCallBackIndex = 4;
                    this.CheckedCallback();
                    break;
                case "LOGO1":
                    App.iCheckedCallBackIndex = 5;
                    this.CheckedCallback();
                    break;
                case "LOGO2":
                    App.iCheckedCallBackIndex = 6;
                    this.CheckedCallback();
                    break;
                case "Extend":
                    App.iCheckedCallBackIndex = 7;
                    this.CheckedCallback();
                    break;
                case "JRAINBOW":
                    App.iCheckedCallBackIndex = 8;
                    this.CheckedCallback();
                    break;
                case "JCORSAIR_STRIP":
                    // Indexes 10–12 are also shown on this button, because SetCheckedStyle checks
                    // button 9 for them. If that check raises Checked, this guard keeps the stored
                    // index and skips the callback instead of overwriting the index with 9. For
                    // example, with index 11, SetCheckedStyle checks JCORSAIR_STRIP and this case
                    // breaks with the index still 11.
                    if (App.iCheckedCallBackIndex > 9 && App.iCheckedCallBackIndex <= 12)
                    {
                        break;
                    }
                    App.iCheckedCallBackIndex = 9;
                    this.CheckedCallback();
                    break;
                default:
                    App.iCheckedCallBackIndex = 9;
                    break;
            }
        }

        /// <summary>
        /// Stores the Tag index of the button the pointer just left, which SetMouseLeaveStyle reads
        /// to pick the rectangle to restore, then notifies the host.
        /// </summary>
        private void myRadioButton_MouseLeave(Object sender, MouseEventArgs e)
        {
            App.iLeaveCallBackIndex = Convert.ToInt32(((RadioButton)sender).Tag);
            this.MouseLeaveCallback();
        }

        /// <summary>
        /// Stores the hovered button's Tag index for SetMouseEnterStyle, then notifies the host.
        /// </summary>
        private void myRadioButton_MouseEnter(Object sender, MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32(((RadioButton)sender).Tag);
            this.MouseEnterCallback();
        }

        /// <summary>
        /// Dims the hovered rectangle to 0.2 opacity. Indexes 9–12 all map to the tenth rectangle,
        /// and anything above 12 changes nothing. For example, index 10 sets listRest[9] to 0.2,
        /// while index 3 sets listRest[3].
        /// </summary>
        public void SetMouseEnterStyle()
        {
            if (App.iEnterCallBackIndex > 12)
            { return; }

            if (App.iEnterCallBackIndex >= 9)
            {
                listRest[9].Opacity = 0.2;
                return;
            }
            listRest[App.iEnterCallBackIndex].Opacity = 0.2;
        }

        /// <summary>
        /// Restores the rectangle the pointer left: 0.1 if its paired button is checked and 0
        /// otherwise, so the selected item keeps a faint highlight. Indexes fold as in
        /// SetMouseEnterStyle: 9–12 use pair 9, and anything above 12 is ignored.
        /// </summary>
        public void SetMouseLeaveStyle()
        {
            if (App.iLeaveCallBackIndex > 12)
            { return; }

            if (App.iLeaveCallBackIndex >= 9)
            {
                if (listRadio[9].IsChecked == true)
                {
                    listRest[9].Opacity = 0.1;
                }
                else
                {
                    listRest[9].Opacity = 0;
                }
                return;
            }

            if ((bool)listRadio[App.iLeaveCallBackIndex].IsChecked)
            {
                listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
            }
            else
            {
                listRest[App.iLeaveCallBackIndex].Opacity = 0;
            }
        }

        /// <summary>
        /// Checks the button for the stored selection, then sets every rectangle to 0, which also
        /// removes any hover dim. An index above 12 means no selection, so everything is cleared
        /// instead. Indexes 9–12 check button 9.
        /// </summary>
        public void SetCheckedStyle()
        {
            if (App.iCheckedCallBackIndex > 12)
            {
                ClearAllRect();
                return;
            }

            if (App.iCheckedCallBackIndex >= 9)
            {
                // If button 9 was not already checked, this raises Checked. For indexes 10–12 the
                // handler's guard keeps the index and skips the callback.
                listRadio[9].IsChecked = true;
            }
            else
            {
                // If the button was not already checked, the resulting Checked event stores the
                // same index and runs CheckedCallback once more.
                listRadio[App.iCheckedCallBackIndex].IsChecked = true;
            }

            foreach (var item in listRest)
            {
                item.Opacity = 0;
            }
        }

        /// <summary>
        /// Plain accessor; assigning a callback raises nothing and runs nothing.
        /// </summary>
        public Func<object> MouseEnterCallback
        {
            get
            {
                return
                    mouse_enter_Callback;
            }
            set
            {
                mouse_enter_Callback = value;
            }
        }

        public Func<object> MouseLeaveCallback
        {
            get
            {
                return
                    mouse_leave_Callback;
            }
            set
            {
                mouse_leave_Callback = value;
            }
        }

        public Func<object> CheckedCallback
        {
            get
            {
                return
                    checked_Callback;
            }
            set
            {
                checked_Callback = value;
            }
        }

        /// <summary>
        /// Resets the panel to no selection. Unchecking raises Unchecked, not Checked, so no
        /// callback runs and App's indexes keep their values.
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
        /// Paints the eight paths. In_Area 0–7 picks one path, In_AllArea picks all of them,
        /// In_StyleIndex picks the key, and the first three bytes of In_ColorValue give red, green
        /// and blue. An area above 7 returns before anything is stopped. A negative area with
        /// In_AllArea false selects no single path.
        /// </summary>
        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            if (In_Area > 7)
            {
                return;
            }

            int Index = 0;

            // Every slot is stopped first, whichever branch follows, so no earlier storyboard
            // keeps running under the new effect.
            for (Index = 0; Index < Array_Storyboard.Length; Index++)
            {
                if (Array_Storyboard[Index] != null)
                {
                    Array_Storyboard[Index].Stop();
                }
            }

            // Pure black means off: alpha drops to 0 and the paths become transparent instead of
            // black. For example, {0,0,0} gives alpha 0, while {0,0,1} gives alpha 255 with a
            // near-black color.
            byte TempFill = 255;

            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                TempFill = (byte)0;
            }

            // A match at position 0 means the key starts with "Animations": indexes 1, 2, 3, 4, 9
            // and 17. "Animation_" keys such as Animation_Off go to the Style branch because the
            // character after "Animation" differs.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // Blocks the calling thread for SleepTime milliseconds before anything is
                // repainted.
                System.Threading.Thread.Sleep(SleepTime);

                // Rainbow and Lighting keys skip this fill and keep the paths' current brushes.
                // The other storyboard keys color all eight paths before their storyboard starts.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // A previous whole-panel effect may have left styles or colors, so every path
                    // is reset to opaque red with the Animation_NoAnimation style. Each Tag goes
                    // to "Stop" before the change and to "Start" after it. Every style swap in
                    // this method uses that order.
                    if (Animations == true)
                    {
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path6.Tag = "Stop";
                        Path7.Tag = "Stop";
                        Path_extend.Tag = "Stop";

                        this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                        this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                        this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                        this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                        this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                        this.Path6.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                        this.Path7.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                        this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));

                        Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path4.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path5.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path6.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path7.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_extend.Style = TryFindResource("Animation_NoAnimation") as Style;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path7.Tag = "Start";
                        Path_extend.Tag = "Start";

                        Animations = false;
                    }

                    int i = 0;

                    if (In_AllArea == true)
                    {
                        // Each area has its own storyboard keyed by name plus index; for example,
                        // slot 3 loads "Animations_Lighting_3". A slot whose key is missing stays
                        // null and is skipped by both Begin and the next stop pass.
                        for (i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" +
                            (i).ToString()) as Storyboard;

                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Begin();
                            }
                        }
                    }
                    else if (In_Area > -1)
                    {
                        // Areas map to paths in reverse: 0 is Path7, 1 is Path6, and so on to 6 as
                        // Path1, while 7 is Path_extend. This branch sets only the chosen Tag to
                        // "Stop". The storyboard slot and key suffix use In_Area itself, not the
                        // path number.
                        switch (In_Area)
                        {
                            case 0:
                                Path7.Tag = "Stop";
                                break;
                            case 1:
                                Path6.Tag = "Stop";
                                break;
                            case 2:
                                Path5.Tag = "Stop";
                                break;
                            case 3:
                                Path4.Tag = "Stop";
                                break;
                            case 4:
                                Path3.Tag = "Stop";
                                break;
                            case 5:
                                Path2.Tag = "Stop";
                                break;
                            case 6:
                                Path1.Tag = "Stop";
                                break;
                            case 7:
                                Path_extend.Tag = "Stop";
                                break;
                        }

                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" +
                        (In_Area).ToString()) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                        {
                            Array_Storyboard[In_Area].Begin();
                        }
                    }
                    // Lighting always leaves with the Animations flag false: it was cleared by the
                    // reset above or was already false.
                    return;
                }
                else
                {
                    // Other storyboard keys start one whole-panel storyboard named exactly like
                    // the key, in slot 0, and ignore In_AllArea and In_Area. Setting the flag
                    // makes the next Lighting or Style call reset the paths first.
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
                // Resolved once and reused for every path it is applied to; null if the key is
                // absent or is not a Style.
                this.StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // Same reset as the Lighting path, undoing a previous whole-panel effect before
                // the new style is applied.
                if (Animations == true)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                    this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                    this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                    this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                    this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                    this.Path6.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                    this.Path7.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));
                    this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, 0, 0));

                    Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path4.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path5.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path6.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path7.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_extend.Style = TryFindResource("Animation_NoAnimation") as Style;

                    Path1.Tag = "Start";
                    Path2.Tag = "Start";
                    Path3.Tag = "Start";
                    Path4.Tag = "Start";
                    Path5.Tag = "Start";
                    Path6.Tag = "Start";
                    Path7.Tag = "Start";
                    Path_extend.Tag = "Start";

                    Animations = false;
                }

                // These two keys always apply to the whole panel, whatever In_AllArea says. They
                // also set the flag, so the next Lighting or Style call resets the paths first.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") ||
                    ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }

                // Every Tag goes to "Stop" before the fill and style change. If no Style was
                // found, the paths still take the new color but their Tags stay "Stop".
                if (In_AllArea == true)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    // Pauses SleepTime milliseconds between the "Stop" tags and the repaint.
                    System.Threading.Thread.Sleep(SleepTime);

                    Path1.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (StyleResource != null)
                    {
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path4.Style = StyleResource;
                        Path5.Style = StyleResource;
                        Path6.Style = StyleResource;
                        Path7.Style = StyleResource;
                        Path_extend.Style = StyleResource;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path7.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                    return;
                }
                else if (In_Area > -1)
                {
                    if (Array_Storyboard[In_Area] != null)
                    {
                        Array_Storyboard[In_Area].Stop();
                    }

                    // Uses the same reverse mapping as the Lighting branch: area 0 paints Path7, 6
                    // paints Path1, and 7 paints Path_extend. Only the chosen path changes; the
                    // others keep their fill, style and Tag. With no Style found, only the fill
                    // changes and the Tag is left as it was.
                    switch (In_Area)
                    {
                        case 0:
                            Path7.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path7.Tag = "Stop";
                                // Pauses between this path's "Stop" tag and its style swap,
                                // matching the whole-panel sequence above.
                                System.Threading.Thread.Sleep(SleepTime);
                                Path7.Style = StyleResource;
                                Path7.Tag = "Start";
                            }
                            break;
                        case 1:
                            Path6.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path6.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path6.Style = StyleResource;
                                Path6.Tag = "Start";
                            }
                            break;
                        case 2:
                            Path5.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path5.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path5.Style = StyleResource;
                                Path5.Tag = "Start";
                            }
                            break;
                        case 3:
                            Path4.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path4.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path4.Style = StyleResource;
                                Path4.Tag = "Start";
                            }
                            break;
                        case 4:
                            Path3.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path3.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path3.Style = StyleResource;
                                Path3.Tag = "Start";
                            }
                            break;
                        case 5:
                            Path2.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path2.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path2.Style = StyleResource;
                                Path2.Tag = "Start";
                            }
                            break;
                        case 6:
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path1.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;
                        case 7:
                            Path_extend.Fill = new SolidColorBrush(Color.FromArgb(TempFill, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_extend.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_extend.Style = StyleResource;
                                Path_extend.Tag = "Start";
                            }
                            break;
                    }
                    return;
                }
            }
        }
    }
}
