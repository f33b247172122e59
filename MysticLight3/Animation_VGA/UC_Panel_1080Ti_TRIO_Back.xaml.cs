/*
 * Shows a lighting preview for a back panel: one radio button (Back) with a highlight rectangle
 * (Rect1), and six Path shapes that display the chosen effect. Hover and check events write the
 * button's index into shared App fields and then call a caller-supplied callback. The Set*Style
 * methods read those same fields back to set the highlight opacity, so each field is written
 * before its callback runs. SetStyleEffect picks an effect by its position in ItemStylesName, then
 * either starts a storyboard resource or gives the Paths a style and a solid fill.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;

namespace MysticLight3.Animation_VGA
{
    /// <summary>
    /// UC_Panel_1080Ti_TRIO_Back.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_1080Ti_TRIO_Back : UserControl
    {
        //MouseEnter Callback
        Func<Object> mouse_enter_Callback;
        //MouseLeave Callback
        Func<Object> mouse_leave_Callback;
        //Checked Callback
        Func<Object> checked_Callback;

        /// <summary>
        /// Holds at most one running storyboard. SetStyleEffect stops it before choosing the next
        /// one, so only one storyboard animation plays at a time.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Last Style found by name on the non-storyboard path. It is applied to all six Paths only
        /// when the lookup succeeds.
        /// </summary>
        Style StyleResource;

        /// <summary>
        /// Highlight rectangles, kept in the same order as listRadio. Entry i is the highlight of
        /// radio button i.
        /// </summary>
        List<Rectangle> listRest = new List<Rectangle>();
        List<RadioButton> listRadio = new List<RadioButton>();

        /// <summary>
        /// Milliseconds the calling thread blocks between tagging the Paths "Stop" and giving them
        /// a new fill or style.
        /// </summary>
        int SleepTime = 10;

        /// <summary>
        /// Effect resource names, indexed by In_StyleIndex (valid 0..14). A name beginning with
        /// "Animations" is looked up as a Storyboard. Any other name (the "Animation_" ones) is
        /// looked up as a Style. Index 14 repeats the name at index 1.
        /// </summary>
        string[] ItemStylesName = new string[]
        {
            "Animation_Off",             //0
            "Animations_Rainbow",        //1
            "Animations_RainDrop",       //2
            "Animations_Magic",          //3
            "Animations_Dance",          //4
            "Animations_Extending",      //5
            "Animations_Laminating",     //6
            "Animations_Rhythm",         //7
            "Animations_Wriggling",      //8
            "Animation_Lasting",         //9
            "Animation_Breathing",       //10
            "Animation_Heartbeat",       //11
            "Animation_Doubleflashing",  //12
            "Animations_Jumping",        //13
            "Animations_Rainbow",        //14
        };

        public UC_Panel_1080Ti_TRIO_Back()
        {
            this.InitializeComponent();
            
            // Only one area exists here, so listRest and listRadio each hold one entry and the
            // only valid index is 0.
            listRest.Add(this.Rect1);

            listRadio.Add(this.Back);

            for (int i = 0; i < listRadio.Count; i++)
            {
                // The Tag carries the list index as text. The handlers parse it back to find which
                // button raised the event.
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += UC_Panel_1080Ti_TRIO_Back_MouseEnter;
                listRadio[i].MouseLeave += UC_Panel_1080Ti_TRIO_Back_MouseLeave;
                listRadio[i].Checked += UC_Panel_1080Ti_TRIO_Back_Checked;
            }

        }

        private void UC_Panel_1080Ti_TRIO_Back_Checked(object sender, EventArgs e)
        {
            // The index goes into a shared App field before the callback runs, so the callback and
            // SetCheckedStyle both see this button.
            App.iCheckedCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            CheckedCallback(); 
        }

        private void UC_Panel_1080Ti_TRIO_Back_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback(); 
        }

        private void UC_Panel_1080Ti_TRIO_Back_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback(); 
        }

        /// <summary>
        /// Puts the hover highlight (opacity 0.2) on the rectangle named by
        /// App.iEnterCallBackIndex. Only index 0 gets past the guard.
        /// </summary>
        public void SetMouseEnterStyle()
        {
            if (App.iEnterCallBackIndex > 0)
                return;

            listRest[App.iEnterCallBackIndex].Opacity = 0.2;
        }

        /// <summary>
        /// Restores the highlight when the pointer leaves. A checked button keeps a faint 0.1
        /// opacity and an unchecked one goes back to 0.0.
        /// </summary>
        public void SetMouseLeaveStyle()
        {
            if (App.iLeaveCallBackIndex > 0)
                return;

            if (listRadio[App.iLeaveCallBackIndex].IsChecked.Value)
                listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
            else
                listRest[App.iLeaveCallBackIndex].Opacity = 0.0;
        }

        /// <summary>
        /// Checks the radio button named by the shared index, then clears every highlight. A
        /// checked area keeps no hover highlight until the next MouseLeave sets 0.1.
        /// </summary>
        public void SetCheckedStyle()
        {
            if (App.iCheckedCallBackIndex > 0)
                return;

            listRadio[App.iCheckedCallBackIndex].IsChecked = true;

            foreach (var o in listRest)
                o.Opacity = 0.0;
        }

        public void SetAllCheckedFalse()
        {
            for (int i = 0; i < listRadio.Count; i++)
                listRadio[i].IsChecked = false;
        }

        /// <summary>
        /// Unchecks and clears every area except the one at index, which stays as it is. Here index
        /// is 0-based, so index 0 leaves Back alone.
        /// </summary>
        public void CheckSelectState(int index)
        {
            for (int i = 0; i < listRadio.Count; i++)
            {
                if (i != index)
                {
                    listRadio[i].IsChecked = false;
                    listRest[i].Opacity = 0.0;
                }
            }
        }

        /// <summary>
        /// Invoked by the MouseEnter handler right after App.iEnterCallBackIndex is written.
        /// </summary>
        public Func<Object> MouseEnterCallback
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

        public Func<Object> MouseLeaveCallback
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

        public Func<Object> CheckedCallback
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

        /// <summary>
        /// Full reset: all highlights go to 0.0 and all radio buttons are unchecked.
        /// </summary>
        public void ClearAllRect()
        {
            foreach (var o in listRest)
                o.Opacity = 0.0;

            foreach (var o in listRadio)
                o.IsChecked = false;
        }

        /// <summary>
        /// In_ColorValue is read as R, G, B at positions 0 to 2. In_Area must be 0 unless
        /// In_AllArea is true, because this panel has a single area.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode = false)
        {
            if (In_AllArea == false && In_Area != 0)
                return;

            // Stops the current storyboard first, so it does not keep running alongside the new
            // effect.
            for (int i = 0; i < this.Array_Storyboard.Length; i++)
            {
                if (this.Array_Storyboard[i] != null)
                    this.Array_Storyboard[i].Stop();
            }

            // Pure black means "no colour". For example, {0,0,0} yields alpha 0, so the Paths
            // become fully transparent instead of painted black.
            byte alpha = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
                alpha = 0;

            #region
            // The match must start at position 0. For example, "Animations_Dance" (index 4) takes
            // this storyboard branch, while "Animation_Lasting" (index 9) has no "s" after
            // "Animation", returns -1, and takes the Style branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Path1.Tag = "Stop";
                Path2.Tag = "Stop";
                Path3.Tag = "Stop";
                Path4.Tag = "Stop";
                Path5.Tag = "Stop";
                Path6.Tag = "Stop";

                // Blocks the calling thread for SleepTime ms after the Stop tags are set and
                // before any new fill or storyboard is applied.
                Thread.Sleep(SleepTime);

                // Rainbow, RainDrop and Magic, and every effect in rainbow mode, keep their
                // current Fill. Only the other storyboard effects get the solid colour.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_RainDrop") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_Magic") ||
                    bRainbowMode)
                {

                }
                else
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                if (bRainbowMode)
                {
                    //只有5個動畫支援顏色模式
                    if (ItemStylesName[In_StyleIndex].Equals("Animations_Rhythm") ||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Dance") ||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Extending") ||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Laminating") ||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Wriggling") )
                    {
                        // These five effects use a variant resource named with a "_rainbow"
                        // suffix. For example, index 4 in rainbow mode looks up
                        // "Animations_Dance_rainbow".
                        Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow") as Storyboard;
                    }
                    else
                    {
                        Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    }
                }
                else
                {
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                }

                // A missing resource leaves the slot null, so nothing is started. The next call
                // then has nothing to stop.
                if (this.Array_Storyboard[0] != null)
                    this.Array_Storyboard[0].Begin();
            }
            else
            {
                //Led level animations

                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // Always true here, because the early return already rejected every other area.
                if (In_AllArea || In_Area == 0)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";

                    Thread.Sleep(SleepTime);

                    Path1.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    // When the style lookup fails, the Paths keep their new fill and old style,
                    // and their Tag stays "Stop".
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
            #endregion
        }
    }
}
