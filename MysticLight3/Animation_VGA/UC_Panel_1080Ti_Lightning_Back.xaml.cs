/*
 * Drives one selectable lighting-preview region: a single radio button (Back) paired with one
 * highlight rectangle (Rect1), and six paths (Path1 to Path6) that SetStyleEffect colours and
 * animates. Mouse enter, leave and check events write the button's position into shared App index
 * fields and then invoke host-supplied callbacks. SetMouseEnterStyle, SetMouseLeaveStyle and
 * SetCheckedStyle read those same App fields back, so they only make sense after the matching
 * event has stored its index. This panel answers to index 0 in those fields and to area 0 in
 * SetStyleEffect.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MysticLight3.Animation_VGA
{
    /// <summary>
    /// UC_Panel_1080Ti_Lightning_Back.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_1080Ti_Lightning_Back : UserControl
    {
        #region 變數區
        /// <summary>
        /// Holds the storyboard started by the last SetStyleEffect call in its only slot, so the
        /// next call can stop it before starting another.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Style found by the last lookup in SetStyleEffect's non-storyboard branch; it is null
        /// when that name has no Style resource.
        /// </summary>
        private Style StyleResource = null;

        /// <summary>
        /// Assigned through the public properties below; the event handlers invoke them without a
        /// null check, so they must be set before the user can hover over or check the button.
        /// </summary>
        private Func<object> mouse_enter_Callback;
        private Func<object> mouse_leave_Callback;
        private Func<object> checked_Callback;

        /// <summary>
        /// Parallel lists: the rectangle at position i is the highlight for the radio button at
        /// position i, and the constructor gives each exactly one entry.
        /// </summary>
        private List<Rectangle> listRest = new List<Rectangle>();
        private List<RadioButton> listRadio = new List<RadioButton>();

        /// <summary>
        /// Milliseconds the calling thread is blocked after the paths are tagged Stop and before
        /// their fills or styles change.
        /// </summary>
        private int SleepTime = 10;

        /// <summary>
        /// Indexed by In_StyleIndex, valid 0 to 14. Names starting with "Animations" are looked up
        /// as Storyboard resources and the rest as Style resources; positions 1 and 14 hold the
        /// same name.
        /// </summary>
        private String[] ItemStylesName = new String[]{ "Animation_Off", "Animations_Rainbow", "Animations_RainDrop", "Animations_Magic", 
            "Animations_Dance", "Animations_Extending", "Animations_Laminating", "Animations_Rhythm", "Animations_Wriggling",
            "Animation_Lasting", "Animation_Breathing", "Animation_Heartbeat", "Animation_Doubleflashing",
            "Animations_Jumping", "Animations_Rainbow"
        };
        #endregion

        #region 介面事件&方法
        public UC_Panel_1080Ti_Lightning_Back()
        {
            this.InitializeComponent();

            listRest.Add(Rect1);
            
            listRadio.Add(Back);

            // The Tag string is the button's list position; the handlers parse it back with
            // Convert.ToInt32 to find the matching rectangle.
            for (int i = 0; i < listRadio.Count; i++)
            {
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += new MouseEventHandler(UC_Panel_1080Ti_Lightning_Back_MouseEnter);
                listRadio[i].MouseLeave += new MouseEventHandler(UC_Panel_1080Ti_Lightning_Back_MouseLeave);
                listRadio[i].Checked += new RoutedEventHandler(UC_Panel_1080Ti_Lightning_Back_Checked);
            }
        }

        private void UC_Panel_1080Ti_Lightning_Back_Checked(object sender, RoutedEventArgs e)
        {
            // Stores the position unshifted, so this panel is index 0 in the shared App field.
            App.iCheckedCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            CheckedCallback();
        }

        private void UC_Panel_1080Ti_Lightning_Back_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback();
        }

        private void UC_Panel_1080Ti_Lightning_Back_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback();
        }

        public void SetMouseEnterStyle()
        {
            // Returns for any index above 0, so only index 0 reaches the single rectangle; a hover
            // highlight is 0.2 opacity.
            if (App.iEnterCallBackIndex > 0)
                return;

            listRest[App.iEnterCallBackIndex].Opacity = 0.2;
        }

        public void SetMouseLeaveStyle()
        {
            if (App.iLeaveCallBackIndex > 0)
                return;

            // On leave, a checked button keeps a faint 0.1 highlight; an unchecked one goes fully
            // transparent.
            if (listRadio[App.iLeaveCallBackIndex].IsChecked == true)
                listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
            else
                listRest[App.iLeaveCallBackIndex].Opacity = 0;
        }

        public void SetCheckedStyle()
        {
            if (App.iCheckedCallBackIndex > 0)
                return;

            //先把其他的都關掉
            listRadio[App.iCheckedCallBackIndex].IsChecked = true;

            // Clears every rectangle, the checked one included. If the button was not yet checked,
            // setting IsChecked above raises Checked, which re-runs the handler and
            // CheckedCallback before this loop runs.
            foreach (var var in listRest)
                var.Opacity = 0;
        }

        /// <summary>
        /// Unchecks the buttons but leaves rectangle opacity as it is; ClearAllRect resets both.
        /// </summary>
        public void SetAllCheckedFalse()
        {
            for (int iCnt = 0; iCnt < listRadio.Count; iCnt++)
                listRadio[iCnt].IsChecked = false;
        }

        /// <summary>
        /// Unchecks and clears every button and rectangle except the one at position index; e.g.
        /// index 0 leaves Back untouched, while any other value clears it as well.
        /// </summary>
        public void CheckSelectState(int index)
        {
            for (int iCnt = 0; iCnt < listRadio.Count; iCnt++)
            {
                if (iCnt != index)
                {
                    listRadio[iCnt].IsChecked = false;
                    listRest[iCnt].Opacity = 0;
                }
            }
        }

        public Func<object> MouseEnterCallback
        {
            get
            {
                return mouse_enter_Callback;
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
                return mouse_leave_Callback;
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
                return checked_Callback;
            }
            set
            {
                checked_Callback = value;
            }
        }

        #endregion

        public void ClearAllRect()
        {
            foreach (var var in listRest)
            {
                var.Opacity = 0;
            }

            foreach (var var in listRadio)
            {
                var.IsChecked = false;
            }
        }

        /// <summary>
        /// Returns unless In_AllArea is true or In_Area is 0. In_ColorValue must hold at least
        /// three bytes, read as red, green and blue, and In_StyleIndex must lie within
        /// ItemStylesName, or the array access throws.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode = false)
        {
            if (!In_AllArea)
            {
                if (In_Area != 0)
                    return;
            }

            int iCnt;

            // Stops the previously started storyboard before a new effect is chosen.
            for (iCnt = 0; iCnt < Array_Storyboard.Length; iCnt++)
            {
                if (Array_Storyboard[iCnt] != null)
                    Array_Storyboard[iCnt].Stop();
            }

            byte alpha_Channel = 0xFF;
            
            // Pure black (0,0,0) is drawn fully transparent, with alpha 0 instead of 255.
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
                alpha_Channel = 0x00;

            // Storyboard branch, taken when the name starts with "Animations" (IndexOf returns 0).
            // E.g. index 7, "Animations_Rhythm", comes here; index 10, "Animation_Breathing", does
            // not, because "Animation_" lacks the "s".
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Path1.Tag = "Stop";
                Path2.Tag = "Stop";
                Path3.Tag = "Stop";
                Path4.Tag = "Stop";
                Path5.Tag = "Stop";
                Path6.Tag = "Stop";

                System.Threading.Thread.Sleep(SleepTime);

                // A fixed fill colour is applied only outside rainbow mode and only for effects
                // other than Rainbow, RainDrop and Magic; otherwise the paths keep their current
                // fill.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_RainDrop") && !ItemStylesName[In_StyleIndex].Equals("Animations_Magic")
                    && !bRainbowMode)
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }


                // In rainbow mode these five effects load a "_rainbow" variant; e.g. index 4 with
                // bRainbowMode looks up "Animations_Dance_rainbow". Every other case, including
                // rainbow mode with Jumping, uses the plain name.
                if (bRainbowMode && (ItemStylesName[In_StyleIndex].Equals("Animations_Rhythm") || ItemStylesName[In_StyleIndex].Equals("Animations_Dance")
                    || ItemStylesName[In_StyleIndex].Equals("Animations_Extending") || ItemStylesName[In_StyleIndex].Equals("Animations_Laminating")
                    || ItemStylesName[In_StyleIndex].Equals("Animations_Wriggling")))
                {
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow") as Storyboard;
                }
                else
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;

                // A missing resource leaves the slot null, so nothing starts and the next call has
                // nothing to stop.
                if (Array_Storyboard[0] != null)
                {
                    Array_Storyboard[0].Begin();
                }
            }
            else
            {
                // Style branch: "Animation_Off", "Animation_Lasting" and the other "Animation_"
                // names are applied as a Style to all six paths.
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                if (In_AllArea || In_Area == 0)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    System.Threading.Thread.Sleep(SleepTime);

                    Path1.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(alpha_Channel, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    
                    // With no Style resource the new fill is still set, but the paths keep their
                    // previous Style and stay tagged Stop.
                    if (StyleResource != null)
                    {
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path4.Style = StyleResource;
                        Path5.Style = StyleResource;
                        Path6.Style = StyleResource;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                    }
                }
            }
        }
    }
}
