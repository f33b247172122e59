/*
 * Drives a WPF panel that previews a lighting style on eleven Path shapes and lets the user pick
 * one of seven areas, each shown as a RadioButton with a highlight Rectangle. The hover and check
 * handlers only store an index in static App fields and invoke a callback supplied by the host.
 * SetMouseEnterStyle, SetMouseLeaveStyle and SetCheckedStyle read those same App fields back to
 * set rectangle opacity and radio state, so the index a handler writes is the input those methods
 * later use. SetStyleEffect turns a style index into a resource key through ItemStylesName, then
 * either starts Storyboard resources or applies a Style to all paths or to one of five path
 * groups. The Animations flag and Array_Storyboard keep state between SetStyleEffect calls, so a
 * later call can stop and reset what an earlier one started.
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
using System.Threading;

namespace MysticLight3.Animation_MB {
    /// <summary>
    /// UC_Panel_7B45_2.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B45_2 : UserControl {
        #region 變數宣告

        /// <summary>
        /// Five slots, one per area index 0 to 4 for the Animations_Lighting storyboards; slot 0
        /// also holds the single whole-panel storyboard of the other Animations styles.
        /// SetStyleEffect stops every non-null slot before doing anything else, so whatever an
        /// earlier call began is halted before the next effect is applied.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[5];
        /// <summary>
        /// Highlight rectangles in the same order as listRadio, so index i in one list pairs with
        /// index i in the other. The hover and check methods rely on both lists holding seven
        /// items, with slot 6 shared by every App index from 6 to 9.
        /// </summary>
        List<Rectangle> listRest = new List<Rectangle>();
        List<RadioButton> listRadio = new List<RadioButton>();
        /// <summary>
        /// Milliseconds passed to Thread.Sleep in SetStyleEffect. Each sleep blocks the calling
        /// thread for this long, between setting a path's Tag to Stop and applying the new fill or
        /// style.
        /// </summary>
        int SleepTime = 10;
        //StyleResource樣式
        Style StyleResource;
        //是否有在使用Animation動畫Style
        bool Animations = false;

        /// <summary>
        /// Invoked directly by the hover handler right after it stores App.iEnterCallBackIndex, so
        /// it must be assigned before the pointer first enters a radio button. Its return value is
        /// ignored. MouseLeaveCallback and CheckedCallback follow the same pattern with their own
        /// App index.
        /// </summary>
        public Func<object> MouseEnterCallback
        {
            get { return mouse_enter_Callback; }
            set { mouse_enter_Callback = value; }
        }
        public Func<object> MouseLeaveCallback
        {
            get { return mouse_leave_Callback; }
            set { mouse_leave_Callback = value; }
        }
        public Func<object> CheckedCallback
        {
            get { return checked_Callback; }
            set { checked_Callback = value; }
        }
        private Func<object> mouse_enter_Callback;
        private Func<object> mouse_leave_Callback;
        private Func<object> checked_Callback;

        /// <summary>
        /// 項目使用的Style Name
        /// </summary>
        string[] ItemStylesName =
        {
            "Animation_Off",
            "Animations_Rainbow",
            "Animations_Marquee",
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
            "Animations_Rainbow"
        };
        #endregion

        #region UC_Panel_7B45_2
        /// <summary>
        /// The order of the Add calls below, not the control names, decides each button's Tag index
        /// and which rectangle it pairs with. Reordering them changes which rectangle a hover
        /// lights up.
        /// </summary>
        public UC_Panel_7B45_2() {
            InitializeComponent();
            listRest.Add(Rect1);
            listRest.Add(Rect2);
            listRest.Add(Rect3);
            listRest.Add(Rect4);
            listRest.Add(Rect5);
            listRest.Add(Rect6);
            listRest.Add(Rect7);
            listRadio.Add(LOGO);
            listRadio.Add(IOCover);
            listRadio.Add(Right);
            listRadio.Add(Left);
            listRadio.Add(Extend);
            listRadio.Add(JRAINBOW);
            listRadio.Add(JCORSAIR_STRIP);

            // The Tag is stored as the string "0" to "6" and parsed back by the hover handlers.
            // Every button gets all three handlers, so hover and check events from any area reach
            // the same callbacks.
            for (Int32 index = 0; index < listRadio.Count; index++) {
                listRadio[index].Tag = index.ToString();
                listRadio[index].MouseEnter += new MouseEventHandler(UC_Panel_7B45_2_MouseEnter);
                listRadio[index].MouseLeave += new MouseEventHandler(UC_Panel_7B45_2_MouseLeave);
                listRadio[index].Checked += new RoutedEventHandler(UC_Panel_7B45_2_Checked);
            }
        }
        /// <summary>
        /// 當RadioButton選中時呼叫此callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_Panel_7B45_2_Checked(object sender, RoutedEventArgs e) {
            // Maps the button name to App.iCheckedCallBackIndex 0 to 6, in the same order as
            // listRadio, and then calls CheckedCallback. A name outside the list falls to default,
            // which stores 6 but invokes no callback.
            RadioButton item = sender as RadioButton;
            switch (item.Name) {
                case "LOGO":
                App.iCheckedCallBackIndex = 0;
                CheckedCallback();
                break;
                case "IOCover":
                App.iCheckedCallBackIndex = 1;
                CheckedCallback();
                break;
                case "Right":
                App.iCheckedCallBackIndex = 2;
                CheckedCallback();
                break;
                case "Left":
                App.iCheckedCallBackIndex = 3;
                CheckedCallback();
                break;
                case "Extend":
                App.iCheckedCallBackIndex = 4;
                CheckedCallback();
                break;
                case "JRAINBOW":
                App.iCheckedCallBackIndex = 5;
                CheckedCallback();
                break;
                case "JCORSAIR_STRIP":
                // SetCheckedStyle sets listRadio[6].IsChecked, which raises this event again. When
                // the stored index is 7 to 9, this guard keeps that value and skips the callback,
                // so an index from 7 to 9 survives the round trip.
                if (App.iCheckedCallBackIndex > 6 && App.iCheckedCallBackIndex <= 9)
                    break;
                App.iCheckedCallBackIndex = 6;
                CheckedCallback();
                break;
                default:
                // Unlike the named cases, this path leaves the host uninformed: only the App index
                // changes.
                App.iCheckedCallBackIndex = 6;
                break;
            }
        }
        /// <summary>
        /// 當滑鼠離開矩形時做的bgColor變更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_Panel_7B45_2_MouseLeave(object sender, MouseEventArgs e) {
            // Convert.ToInt32 on the Tag written in the constructor yields 0 to 6. For example,
            // leaving the Right button stores 2 before MouseLeaveCallback runs.
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseLeaveCallback();
        }
        /// <summary>
        /// 當滑鼠在矩形上面時做的bgColor變更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_Panel_7B45_2_MouseEnter(object sender, MouseEventArgs e) {
            // Same mapping as the leave handler. Entering JRAINBOW stores 5, which
            // SetMouseEnterStyle later turns into listRest[5].
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
            MouseEnterCallback();
        }
        /// <summary>
        /// 設定滑鼠在矩形上面時bgColor
        /// </summary>
        public void SetMouseEnterStyle() {
            // Reads App.iEnterCallBackIndex rather than a parameter, so it acts on the last value
            // stored there. Values above 9 change nothing. Values 6 to 9 all fold onto rectangle
            // 6, and 0 to 5 use their own rectangle. For example, index 8 sets listRest[6] to 0.2.
            if (App.iEnterCallBackIndex > 9)
                return;
            if (App.iEnterCallBackIndex >= 6)
            {
                listRest[6].Opacity = 0.2;
            }
            else
            {
                listRest[App.iEnterCallBackIndex].Opacity = 0.2;
            }
        }
        /// <summary>
        /// 設定滑鼠離開矩形時bgColor 
        /// </summary>
        public void SetMouseLeaveStyle() {
            // On leave, a checked area keeps a faint 0.1 tint and an unchecked one goes back to 0.
            // As on enter, indices 6 to 9 share slot 6, and anything above 9 is ignored.
            if (App.iLeaveCallBackIndex > 9)
                return;
            if(App.iLeaveCallBackIndex >= 6)
            {
                // IsChecked is a nullable bool, and .Value reads its stored state. For slot 6, the
                // check is on listRadio[6] whichever of 6 to 9 was stored.
                if (listRadio[6].IsChecked.Value)
                {
                    listRest[6].Opacity = 0.1;
                }
                else
                {
                    listRest[6].Opacity = 0;
                }
            }
            else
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
        }
        /// <summary>
        /// 設定選中RadioButton時bgColor 
        /// </summary>
        public void SetCheckedStyle() {
            // An index above 9 means no area is selected. Every rectangle is cleared and every
            // radio button unchecked, and the method returns.
            if (App.iCheckedCallBackIndex > 9){
                ClearAllRect();
                return;
            }
            if(App.iCheckedCallBackIndex >= 6)
            {
                // Setting IsChecked to true raises Checked when the button was not already
                // checked, which re-enters the handler above. For 0 to 5 this writes the same
                // index back and calls CheckedCallback again. For example, index 3 checks Left,
                // and the handler stores 3 once more.
                listRadio[6].IsChecked = true;
            }
            else
            {
                listRadio[App.iCheckedCallBackIndex].IsChecked = true;
            }
            // After the check, every rectangle goes to opacity 0, including the one under the
            // pointer. The 0.1 tint of a checked area only returns through SetMouseLeaveStyle.
            foreach (Rectangle re in listRest) {
                re.Opacity = 0;
            }
        }
        /// <summary>
        /// 清除所有的選中的class
        /// </summary>
        public void ClearAllRect() {
            // Resets both lists in full: all seven rectangles become transparent and all seven
            // buttons are unchecked.
            foreach (Rectangle re in listRest) {
                re.Opacity = 0;
            }
            foreach (RadioButton re in listRadio) {
                re.IsChecked = false;
            }
        }
        #endregion

        #region 設置特效
        /// <summary>
        /// 設置7B45的顏色與風格
        /// </summary>
        /// <param name="In_AllArea">全部區域一起做特效?</param>
        /// <param name="In_Area">哪個區域</param>
        /// <param name="In_StyleIndex">StyleResource的index</param>
        /// <param name="In_ColorValue">顏色參數</param>
        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, Byte[] In_ColorValue) {

            // Area indices run from 0 to 4. Anything larger returns before any storyboard is
            // stopped. With In_AllArea false, a negative area selects nothing, so only the stop
            // and reset steps run. In_ColorValue must hold at least three bytes (red, green,
            // blue), and In_StyleIndex must be 0 to 17 to index ItemStylesName.
            if (In_Area > 4)
                return;

            // Halts every storyboard an earlier call started, whatever branch follows. Slots never
            // filled stay null and are skipped.
            for (int i = 0; i < Array_Storyboard.Length; i++) {
                if (Array_Storyboard[i] != null)
                    Array_Storyboard[i].Stop();
            }
            // Pure black stands for off. For example, {0,0,0} gives alpha 0, a transparent fill,
            // while {0,0,1} gives alpha 255, an opaque near-black fill.
            Byte In_Alpha = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
                In_Alpha = 0;
            // Only keys that start with the plural "Animations" take this branch; in the table
            // these are indices 1, 2, 3, 4, 9 and 17. Keys starting with "Animation_" have no s at
            // that position, so they go to the static branch below.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0) //動畫選項，全體同一個動畫
            {
                Thread.Sleep(SleepTime);
                // Of the keys that reach this point, Marquee, Meteor and Stack paint all eleven
                // paths in the requested colour before their storyboard starts. Rainbow and
                // Lighting leave the current fills untouched.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }
                // Lighting uses one storyboard per area, looked up as the key plus "_" plus the
                // area digit. For example, area 2 looks up "Animations_Lighting_2".
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")) {
                    // A whole-panel animation or a CPUTemp/Music style left the flag set. This
                    // block returns every path to an opaque red fill under the
                    // Animation_NoAnimation style, with Tags moving from Stop to Start around the
                    // swap, and then clears the flag. The static branch repeats the same reset.
                    if (Animations) {
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path6.Tag = "Stop";
                        Path7.Tag = "Stop";
                        Path8.Tag = "Stop";
                        Path9.Tag = "Stop";
                        Path10.Tag = "Stop";
                        Path_extend.Tag = "Stop";

                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                        Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path4.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path5.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path6.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path7.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path8.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path9.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path10.Style = TryFindResource("Animation_NoAnimation") as Style;
                        Path_extend.Style = TryFindResource("Animation_NoAnimation") as Style;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path7.Tag = "Start";
                        Path8.Tag = "Start";
                        Path9.Tag = "Start";
                        Path10.Tag = "Start";
                        Path_extend.Tag = "Start";
                        Animations = false;
                    }
                    if (In_AllArea) {
                        // Looks up all five keys, _0 to _4, into their matching slots and begins
                        // each one found. A missing key leaves its slot null, so the stop loop at
                        // the top of the next call skips it.
                        for (int i = 0; i < Array_Storyboard.Length; i++) {
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Begin();
                        }
                    }
                    else if (In_Area > -1) {
                        // Only the chosen area's paths get the Stop Tag before its storyboard
                        // begins; the other areas' Tags keep whatever they held. For example,
                        // In_StyleIndex 9 with In_Area 3 stops Path2 to Path5 and begins
                        // "Animations_Lighting_3" in slot 3.
                        switch (In_Area) {
                            case 0:
                            Path6.Tag = "Stop";
                            break;
                            case 1:
                            Path1.Tag = "Stop";
                            break;
                            case 2:
                            Path7.Tag = "Stop";
                            Path8.Tag = "Stop";
                            Path9.Tag = "Stop";
                            Path10.Tag = "Stop";
                            break;
                            case 3:
                            Path2.Tag = "Stop";
                            Path3.Tag = "Stop";
                            Path4.Tag = "Stop";
                            Path5.Tag = "Stop";
                            break;
                            case 4:
                            Path_extend.Tag = "Stop";
                            break;
                        }
                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                        if (Array_Storyboard[In_Area] != null) {
                            Array_Storyboard[In_Area].Begin();
                            return;
                        }
                    }
                }
                else {
                    // Rainbow, Marquee, Meteor and Stack run as one storyboard for the whole
                    // panel, looked up by the bare key into slot 0. Indices 1 and 17 both resolve
                    // to "Animations_Rainbow". The flag is set so that the next Lighting or static
                    // call resets the paths.
                    Animations = true;
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null) {
                        Array_Storyboard[0].Begin();
                        return;
                    }
                }
            }
            else {
                //使用一般靜態效果
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // StyleResource has just been looked up by key. TryFindResource returns null for a
                // missing key, and in that case the steps below still change fills but skip every
                // style and Start assignment.
                if (Animations) {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";
                    Path8.Tag = "Stop";
                    Path9.Tag = "Stop";
                    Path10.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                    Path1.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path2.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path3.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path4.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path5.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path6.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path7.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path8.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path9.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path10.Style = TryFindResource("Animation_NoAnimation") as Style;
                    Path_extend.Style = TryFindResource("Animation_NoAnimation") as Style;

                    Path1.Tag = "Start";
                    Path2.Tag = "Start";
                    Path3.Tag = "Start";
                    Path4.Tag = "Start";
                    Path5.Tag = "Start";
                    Path6.Tag = "Start";
                    Path7.Tag = "Start";
                    Path8.Tag = "Start";
                    Path9.Tag = "Start";
                    Path10.Tag = "Start";
                    Path_extend.Tag = "Start";
                    Animations = false;
                }
                // CPUTemp and Music (indices 10, 14 and 16) always style the whole panel, whatever
                // In_AllArea was. They also set the flag, so the next call resets the paths.
                // Because the reset block above has just cleared the flag, this must come after
                // it. For example, Animation_Music with In_Area 2 styles all eleven paths, not
                // only Path7 to Path10.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || ItemStylesName[In_StyleIndex].Equals("Animation_Music")) {
                    Animations = true;
                    In_AllArea = true;
                }

                if (In_AllArea) //全區統一風格
                {
                    // All eleven Tags go to Stop, then the thread sleeps before the new fill and
                    // style are applied. If StyleResource is null, the Tags stay at Stop, because
                    // Start is only set inside the null check.
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";
                    Path8.Tag = "Stop";
                    Path9.Tag = "Stop";
                    Path10.Tag = "Stop";
                    Path_extend.Tag = "Stop";
                    Thread.Sleep(SleepTime);

                    // Each path gets its own new brush built from the same ARGB value, so later
                    // per-area changes to one path's Fill do not touch the others.
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    // The same Style instance is shared by every path. Tags return to Start only
                    // after all eleven styles are assigned.
                    if (StyleResource != null) {
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path4.Style = StyleResource;
                        Path5.Style = StyleResource;
                        Path6.Style = StyleResource;
                        Path7.Style = StyleResource;
                        Path8.Style = StyleResource;
                        Path9.Style = StyleResource;
                        Path10.Style = StyleResource;
                        Path_extend.Style = StyleResource;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path7.Tag = "Start";
                        Path8.Tag = "Start";
                        Path9.Tag = "Start";
                        Path10.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                }
                else if (In_Area > -1) //某些區域獨立設置風格
                {

                    //0 : Path6
                    //1 : Path1
                    //2 : Path7 : Path8 : Path9 : Path10
                    //3 : Path2 : Path3 : Path4 : Path5
                    //4 : Path_extend
                    if (Array_Storyboard[In_Area] != null) {
                        Array_Storyboard[In_Area].Stop();
                    }
                    // Each area case always applies the colour, even when the style key was not
                    // found; the Style and the Stop/Start Tag cycle only run when StyleResource
                    // exists. For example, area 0 touches Path6 alone and leaves the other ten
                    // paths as they were.
                    switch (In_Area) {
                        case 0:
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null) {
                            Path6.Tag = "Stop";
                            Thread.Sleep(SleepTime);
                            Path6.Style = StyleResource;
                            Path6.Tag = "Start";
                        }
                        break;
                        case 1:
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null) {
                            Path1.Tag = "Stop";
                            Thread.Sleep(SleepTime);
                            Path1.Style = StyleResource;
                            Path1.Tag = "Start";
                        }
                        break;
                        case 2:
                        // Area 2 is a group of four paths that always change together, both in
                        // fill and in style.
                        Path7.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path8.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path9.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path10.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null) {
                            Path7.Tag = "Stop";
                            Path8.Tag = "Stop";
                            Path9.Tag = "Stop";
                            Path10.Tag = "Stop";
                            Thread.Sleep(SleepTime);
                            Path7.Style = StyleResource;
                            Path8.Style = StyleResource;
                            Path9.Style = StyleResource;
                            Path10.Style = StyleResource;
                            Path7.Tag = "Start";
                            Path8.Tag = "Start";
                            Path9.Tag = "Start";
                            Path10.Tag = "Start";
                        }
                        break;
                        case 3:
                        // Area 3 works like area 2 but on Path2 to Path5.
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null) {
                            Path2.Tag = "Stop";
                            Path3.Tag = "Stop";
                            Path4.Tag = "Stop";
                            Path5.Tag = "Stop";
                            Thread.Sleep(SleepTime);
                            Path2.Style = StyleResource;
                            Path3.Style = StyleResource;
                            Path4.Style = StyleResource;
                            Path5.Style = StyleResource;
                            Path2.Tag = "Start";
                            Path3.Tag = "Start";
                            Path4.Tag = "Start";
                            Path5.Tag = "Start";
                        }
                        break;
                        case 4:
                        // Area 4 covers only Path_extend, which the whole-panel steps above also
                        // include as the eleventh path.
                        Path_extend.Fill = new SolidColorBrush(Color.FromArgb(In_Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null) {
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
        #endregion
    }
}
