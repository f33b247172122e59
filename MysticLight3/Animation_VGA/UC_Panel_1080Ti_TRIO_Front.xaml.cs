/*
 * Shows a two-area front-panel lighting preview: radio buttons Front1 and Front2 with highlight
 * rectangles Rect1 and Rect2, and two Path shapes for the effect. Event handlers put a 1-based
 * area number (1 or 2) into shared App fields and then invoke the matching caller-supplied
 * callback. The Set*Style methods read those fields back and subtract 1 to index the lists.
 * SetStyleEffect looks up a Style by name and applies it with an opaque fill to both Paths or to
 * one chosen area.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;

namespace MysticLight3.Animation_VGA
{
    /// <summary>
    /// UC_Panel_1080Ti_TRIO_Front.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_1080Ti_TRIO_Front : UserControl
    {
        //MouseEnter Callback
        Func<Object> mouse_enter_Callback;
        //MouseLeave Callback
        Func<Object> mouse_leave_Callback;
        //Checked Callback
        Func<Object> checked_Callback;

        /// <summary>
        /// Last Style found. It is only replaced when In_StyleIndex is in range, so an out-of-range
        /// index reuses the previous style.
        /// </summary>
        Style StyleResource;

        List<Rectangle> listRest = new List<Rectangle>();
        List<RadioButton> listRadio = new List<RadioButton>();

        /// <summary>
        /// Milliseconds the calling thread blocks between tagging a Path "Stop" and applying its
        /// new style.
        /// </summary>
        int SleepTime = 10;

        // Animation setting
        string[] ItemStylesName = new string[]
        {
            "Animation_Off",        //0
            "Animation_NoAnimation",//1 
            "Animation_Breathing",  //2 
            "Animation_Flashing",   //3
            "Animation_Doubleflashing",   //4
            "Animation_Random",     //5
            "Animation_NoAnimation",//6
        };

        /// <summary>
        /// Lists are filled in matching order, so position 0 is Front1/Rect1 and position 1 is
        /// Front2/Rect2.
        /// </summary>
        public UC_Panel_1080Ti_TRIO_Front()
        {
            this.InitializeComponent();

            listRest.Add(this.Rect1);
            listRest.Add(this.Rect2);

            listRadio.Add(this.Front1);
            listRadio.Add(this.Front2);

            for (int i = 0; i < listRadio.Count; i++)
            {
                listRadio[i].Tag = i.ToString();
                listRadio[i].MouseEnter += UC_Panel_1080Ti_TRIO_Front_MouseEnter;
                listRadio[i].MouseLeave += UC_Panel_1080Ti_TRIO_Front_MouseLeave;
                listRadio[i].Checked += UC_Panel_1080Ti_TRIO_Front_Checked;
            }
        }

        private void UC_Panel_1080Ti_TRIO_Front_Checked(object sender, EventArgs e)
        {
            // The shared index is 1-based for this panel. For example, Front2 has Tag "1" and
            // stores 2.
            App.iCheckedCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag) + 1;
            CheckedCallback(); 
        }

        private void UC_Panel_1080Ti_TRIO_Front_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag) + 1;
            MouseLeaveCallback(); 
        }

        private void UC_Panel_1080Ti_TRIO_Front_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag) + 1;
            MouseEnterCallback(); 
        }

        public void SetMouseEnterStyle()
        {
            // Only area numbers 1 and 2 are accepted. Subtracting 1 maps them to list positions 0
            // and 1.
            if ((App.iEnterCallBackIndex < 1) || (App.iEnterCallBackIndex > 2))
                return;

            listRest[App.iEnterCallBackIndex - 1].Opacity = 0.2;
        }

        public void SetMouseLeaveStyle()
        {
            if ((App.iLeaveCallBackIndex < 1) || (App.iLeaveCallBackIndex > 2))
                return;

            // Leaving an area puts its highlight back to 0.1 if the area is checked, or to 0.0 if
            // it is not.
            if (listRadio[App.iLeaveCallBackIndex - 1].IsChecked.Value)
                listRest[App.iLeaveCallBackIndex - 1].Opacity = 0.1;
            else
                listRest[App.iLeaveCallBackIndex - 1].Opacity = 0.0;
        }

        public void SetCheckedStyle()
        {
            if ((App.iCheckedCallBackIndex < 1) || (App.iCheckedCallBackIndex > 2))
                return;

            // Checks the chosen button, then clears both highlights.
            listRadio[App.iCheckedCallBackIndex - 1].IsChecked = true;

            foreach (var o in listRest)
                o.Opacity = 0.0;
        }

        public void SetAllCheckedFalse()
        {
            for (int i = 0; i < listRadio.Count; i++)
                listRadio[i].IsChecked = false;
        }

        /// <summary>
        /// Takes a 1-based area number. Index 2 clears only Front1. Index 0, or any value outside
        /// 1..2, clears both areas.
        /// </summary>
        public void CheckSelectState(int index)
        {
            for (int i = 0; i < listRadio.Count; i++)
            {
                if (i != index - 1)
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
        /// Full reset: both highlights go to 0.0 and both radio buttons are unchecked.
        /// </summary>
        public void ClearAllRect()
        {
            foreach (var o in listRest)
                o.Opacity = 0.0;

            foreach (var o in listRadio)
                o.IsChecked = false;
        }

        /// <summary>
        /// In_ColorValue is read as R, G, B. Area 1 is Path1 and area 2 is Path2, and In_AllArea
        /// paints both. Alpha is fixed at 255, so black is drawn opaque.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            if (In_Area < 1 && !In_AllArea)
                return;

            if (In_StyleIndex > -1 && In_StyleIndex < ItemStylesName.Length)
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

            if (In_AllArea)
            {
                Path1.Tag = "Stop";
                Path2.Tag = "Stop";

                // Blocks the calling thread for SleepTime ms after both Paths are tagged "Stop"
                // and before the new fill and style are set.
                Thread.Sleep(SleepTime);

                Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                // If no style was ever found, both Paths take the new colour but their Tags stay
                // "Stop".
                if (StyleResource != null)
                {
                    Path1.Style = StyleResource;
                    Path2.Style = StyleResource;

                    Path1.Tag = "Start";
                    Path2.Tag = "Start";
                }
            }
            else
            {
                // Any area number other than 1 or 2 reaches no case, so nothing changes.
                switch (In_Area)
                {
                    case 1:
                        // In single-area mode the fill is set before the Stop/sleep/Start
                        // sequence, which runs only when a style exists.
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null)
                        {
                            Path1.Tag = "Stop";
                            Thread.Sleep(SleepTime);
                            Path1.Style = StyleResource;
                            Path1.Tag = "Start";
                        }
                        break;
                    case 2:
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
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
