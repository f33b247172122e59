/*
 * Shows a preview of lighting effects on four board regions and passes hover and check events from
 * four radio buttons to callbacks that other code assigns. The constructor pairs each radio button
 * with a highlight rectangle by list index and stores that index in the button's Tag. The event
 * handlers write the index into static App fields and then invoke the matching callback property,
 * so each callback must be set before the user interacts, or invoking the null delegate throws.
 * SetMouseEnterStyle, SetMouseLeaveStyle and SetCheckedStyle read those same App fields back to
 * set rectangle opacity. SetStyleEffect stops running storyboards, then either starts a Storyboard
 * resource for effect names beginning with "Animations" or applies a Style resource to five path
 * shapes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MysticLight3.Animation_MB;

namespace MysticLight3.Animation_MB
{
    public partial class UC_Panel_B926_1 : UserControl
    {
        /// <summary>
        /// SetStyleEffect stores the storyboard it starts in slot 0, and it stops every non-null
        /// slot before applying a new effect.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[3];
        private bool Animations = false;
        /// <summary>
        /// Holds the Style found by the last non-storyboard SetStyleEffect call. If it is null, the
        /// paths keep their current Style and Tag.
        /// </summary>
        private Style StyleResource;
        /// <summary>
        /// Highlight rectangles parallel to listRadio: the rectangle at index i belongs to the
        /// radio button at index i, and the valid indexes are 0 to 3.
        /// </summary>
        private List<System.Windows.Shapes.Rectangle> listRest = new List<System.Windows.Shapes.Rectangle>();
        private List<RadioButton> listRadio = new List<RadioButton>();
        /// <summary>
        /// Milliseconds that SetStyleEffect blocks the calling thread before it starts an effect.
        /// </summary>
        private int SleepTime = 10;
        /// <summary>
        /// In_StyleIndex indexes this table, so valid values are 0 to 14 and others throw. Names
        /// that start with "Animations" take the storyboard branch. "Animation_Breathing" lacks the
        /// trailing 's', so it takes the Style branch.
        /// </summary>
        private string[] ItemStylesName =
        {
            "Animation_Off","Animations_Default","Animations_Rainbow",
            "Animations_JCORSAIR_RainbowWave","Animations_JCORSAIR_Clock","Animations_Random",
            "Animation_NoAnimation","Animation_Breathing","Animations_Lightning",
            "Animations_JCORSAIR_Visor","Animation_Flashing","Animations_RainbowFlashing",
            "Animations_Marquee","Animations_Meteor","Animation_Music"
        };

        public UC_Panel_B926_1()
        {
            InitializeComponent();

            // The order of adds fixes the index mapping: Rect1 and LED1 are index 0, and Rect4 and
            // LED4 are index 3.
            listRest.Add(Rect1);
            listRest.Add(Rect2);
            listRest.Add(Rect3);
            listRest.Add(Rect4);

            listRadio.Add(LED1);
            listRadio.Add(LED2);
            listRadio.Add(LED3);
            listRadio.Add(LED4);

            for (int i = 0; i < listRadio.Count; i++)
            {
                // The index is stored as a string. The mouse handlers turn it back into an int
                // with Convert.ToInt32.
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += UC_Panel_B926_1_MouseEnter;
                listRadio[i].MouseLeave += UC_Panel_B926_1_MouseLeave;
                listRadio[i].Checked += UC_Panel_B926_1_Checked;
            }
        }

        /// <summary>
        /// Maps the button name, not the Tag, to the index. A button with any other name returns
        /// before CheckedCallback runs.
        /// </summary>
        private void UC_Panel_B926_1_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            string name = rb.Name;

            if (name == "LED1") App.iCheckedCallBackIndex = 0;
            else if (name == "LED2") App.iCheckedCallBackIndex = 1;
            else if (name == "LED3") App.iCheckedCallBackIndex = 2;
            else if (name == "LED4") App.iCheckedCallBackIndex = 3;
            else return;

            CheckedCallback();
        }

        private void UC_Panel_B926_1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The cast assumes a RadioButton sender, which holds because the constructor attaches
            // this handler only to listRadio items.
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback();
        }
        private void UC_Panel_B926_1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback();
        }
        /// <summary>
        /// Uses the index written by the most recent MouseEnter, so the handler must have run
        /// before this call.
        /// </summary>
        public void SetMouseEnterStyle()
        {
            listRest[App.iEnterCallBackIndex].Opacity = 0.2;
        }
        public void SetMouseLeaveStyle()
        {
            // A checked button's rectangle stays faintly visible at 0.1, and an unchecked one
            // returns to 0. IsChecked.Value throws if IsChecked is null.
            if (listRadio[App.iLeaveCallBackIndex].IsChecked.Value)
            {
                listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
            }
            else
            {
                listRest[App.iLeaveCallBackIndex].Opacity = 0;
            }
        }
        public void SetCheckedStyle()
        {
            // If the button is not yet checked, this raises its Checked event, which runs
            // UC_Panel_B926_1_Checked and invokes CheckedCallback again. All rectangles, the
            // checked one included, are then cleared to 0.
            listRadio[App.iCheckedCallBackIndex].IsChecked = true;
            foreach (var item in listRest)
            {
                item.Opacity = 0;
            }
        }
        /// <summary>
        /// The returned object from all three callbacks is ignored by the handlers.
        /// </summary>
        public Func<object> MouseEnterCallback { get; set; }
        public Func<object> MouseLeaveCallback { get; set; }
        public Func<object> CheckedCallback { get; set; }
        public void ClearAllRect()
        {
            foreach (var item in listRest)
            {
                item.Opacity = 0;
            }
            // Setting IsChecked to false raises Unchecked, not Checked, so no callback runs here.
            foreach (var item in listRadio)
            {
                item.IsChecked = false;
            }
        }

        /// <summary>
        /// In_ColorValue must hold at least three bytes, read as red, green and blue at indexes 0,
        /// 1 and 2.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // Stopping first keeps an earlier effect's storyboard from running alongside the new
            // one.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }
            // The base alphas are 153 (60% of 255) and 204 (80%). For a color of {0,0,0}, both
            // drop to 0, so every shape painted below is fully transparent.
            byte A = 153;
            byte A2 = 204;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                A = 0;
                A2 = 0;
            }
            // Hidden here and made visible again only in the storyboard branch, so Style effects
            // leave it hidden.
            Animation.Visibility = System.Windows.Visibility.Hidden;
            // An index of 0 means the name starts with "Animations".
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Thread.Sleep(SleepTime);

                // Names not listed in the switch, such as Animations_Rainbow or the JCORSAIR ones,
                // change no fills and rely on the resource alone.
                switch (ItemStylesName[In_StyleIndex])
                {
                    case "Animations_Marquee":
                        // Each group paints its first shape with the lower alpha A and the rest
                        // with A2.
                        V_Marquee.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        V_Marquee1.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        V_Marquee2.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        V_Marquee3.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Marquee0.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Marquee1.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        break;
                    case "Animations_Meteor":
                        V_WaterDrop.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        V_WaterDrop1.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        V_WaterDrop2.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        V_WaterDrop3.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        WaterDrop0.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        WaterDrop1.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        break;
                    case "Animations_Lightning":
                        // Lightning ignores the RGB in In_ColorValue and always uses red, while
                        // black input still makes it transparent through A and A2.
                        V_Lightning.Fill = new SolidColorBrush(Color.FromArgb(A, 255, 0, 0));
                        V_Lightning1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Lightning2.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Lightning3.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        Lightning0.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        Lightning1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        break;
                    case "Animations_Random":
                        // Random paints all four shape groups red, whereas the other cases each
                        // paint only their own group.
                        V_Marquee.Fill = new SolidColorBrush(Color.FromArgb(A, 255, 0, 0));
                        V_Marquee1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Marquee2.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Marquee3.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        Marquee0.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        Marquee1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_WaterDrop.Fill = new SolidColorBrush(Color.FromArgb(A, 255, 0, 0));
                        V_WaterDrop1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_WaterDrop2.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_WaterDrop3.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        WaterDrop0.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        WaterDrop1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Lightning.Fill = new SolidColorBrush(Color.FromArgb(A, 255, 0, 0));
                        V_Lightning1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Lightning2.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Lightning3.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        Lightning0.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        Lightning1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Flashing_Breathing.Fill = new SolidColorBrush(Color.FromArgb(A, 255, 0, 0));
                        V_Flashing_Breathing1.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Flashing_Breathing2.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        V_Flashing_Breathing3.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        F_Flashing_Breathing.Fill = new SolidColorBrush(Color.FromArgb(A2, 255, 0, 0));
                        break;
                }

                Animation.Visibility = System.Windows.Visibility.Visible;
                // TryFindResource returns null when the key is missing or the resource is not a
                // Storyboard. Then nothing starts, though Animation is already visible.
                Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                if (Array_Storyboard[0] != null)
                {
                    Array_Storyboard[0].Begin();
                }
            }
            else
            {
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // Only these two effects honor In_AllArea. When it is false, each path takes its
                // own entry from App.main_window.Array_B926MultiColorValue, which needs at least
                // four entries of three bytes each.
                if (ItemStylesName[In_StyleIndex] == "Animation_NoAnimation" || ItemStylesName[In_StyleIndex] == "Animation_Breathing")
                {
                    if (In_AllArea)
                    {
                        A_Path.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        A_Path1.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        A_Path2.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        A_Path3.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        A_Path4.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    }
                    else
                    {
                        // The mapping is A_Path to entry 3, A_Path1 to entry 0, A_Path2 and
                        // A_Path3 to entry 1, and A_Path4 to entry 2.
                        A_Path.Fill = new SolidColorBrush(Color.FromArgb(A2, App.main_window.Array_B926MultiColorValue[3][0], App.main_window.Array_B926MultiColorValue[3][1], App.main_window.Array_B926MultiColorValue[3][2]));
                        A_Path1.Fill = new SolidColorBrush(Color.FromArgb(A2, App.main_window.Array_B926MultiColorValue[0][0], App.main_window.Array_B926MultiColorValue[0][1], App.main_window.Array_B926MultiColorValue[0][2]));
                        A_Path2.Fill = new SolidColorBrush(Color.FromArgb(A2, App.main_window.Array_B926MultiColorValue[1][0], App.main_window.Array_B926MultiColorValue[1][1], App.main_window.Array_B926MultiColorValue[1][2]));
                        // A_Path3 shares entry 1 with A_Path2 but uses the lower alpha A, as it
                        // does in the all-area branch.
                        A_Path3.Fill = new SolidColorBrush(Color.FromArgb(A, App.main_window.Array_B926MultiColorValue[1][0], App.main_window.Array_B926MultiColorValue[1][1], App.main_window.Array_B926MultiColorValue[1][2]));
                        A_Path4.Fill = new SolidColorBrush(Color.FromArgb(A2, App.main_window.Array_B926MultiColorValue[2][0], App.main_window.Array_B926MultiColorValue[2][1], App.main_window.Array_B926MultiColorValue[2][2]));
                    }
                }
                else
                {
                    // Every other Style effect paints all paths with In_ColorValue, whatever
                    // In_AllArea says.
                    A_Path.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    A_Path1.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    A_Path2.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    A_Path3.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    A_Path4.Fill = new SolidColorBrush(Color.FromArgb(A2, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                if (StyleResource != null)
                {
                    // All five paths get Tag "Stop" before the Style swap and "Start" after it, so
                    // each Tag changes value around the new Style.
                    A_Path.Tag = "Stop";
                    A_Path1.Tag = "Stop";
                    A_Path2.Tag = "Stop";
                    A_Path3.Tag = "Stop";
                    A_Path4.Tag = "Stop";
                    // Runs on the caller's thread. When called from the UI, it blocks input and
                    // rendering for SleepTime milliseconds.
                    Thread.Sleep(SleepTime);
                    A_Path.Style = StyleResource;
                    A_Path1.Style = StyleResource;
                    A_Path2.Style = StyleResource;
                    A_Path3.Style = StyleResource;
                    A_Path4.Style = StyleResource;
                    A_Path.Tag = "Start";
                    A_Path1.Tag = "Start";
                    A_Path2.Tag = "Start";
                    A_Path3.Tag = "Start";
                    A_Path4.Tag = "Start";
                }
            }
        }
    }
}
