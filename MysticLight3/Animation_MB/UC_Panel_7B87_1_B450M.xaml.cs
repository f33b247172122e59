/*
 * Applies one lighting effect to the panel's two shapes, Path_jrgb1 and Path_jrgb2, which always
 * get the same fill and style. SetStyleEffect tags both "Stop", waits, and replaces their Fill
 * brushes. It assigns the Style found for In_StyleIndex and tags both "Start" only when that
 * lookup succeeds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;

namespace MysticLight3.Animation_MB
{
    /// <summary>
    /// UC_Panel_7B87_1_B450M.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B87_1_B450M : UserControl
    {
        private Style StyleResource;
        private int SleepTime = 10;
        /// <summary>
        /// Looked up by In_StyleIndex, which must be 0 to 11; index 11 is redirected to entry 7.
        /// </summary>
        private string[] ItemStylesName = { "Animation_Off",
            "Animation_Rainbow",
            "Animation_Breathing_cycle",
            "Animation_Flashing_cycle",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animation_NoAnimation",
            "Animation_CPUTemp",
            "Animation_Random",
            "Animation_MusicColor",
            "Animations_Default"};

        public UC_Panel_7B87_1_B450M()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            //Set style.
            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

            // For example, colour {0,0,0} gives alpha 0 and hides both shapes, even under the red
            // default fill; any non-zero byte gives 255.
            byte AlphaValue = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0) {
                AlphaValue = 0;
            }

            Path_jrgb1.Tag = "Stop";
            Path_jrgb2.Tag = "Stop";
            // Pauses the calling UI thread for 10 ms while the Tags read "Stop".
            Thread.Sleep(SleepTime);

            if (ItemStylesName[In_StyleIndex].Equals("Animations_Default")) {
                StyleResource = TryFindResource(ItemStylesName[7]) as Style;

                //All area need to set fill.
                Path_jrgb1.Fill = new SolidColorBrush(Color.FromArgb(AlphaValue, 255, 0, 0));
                Path_jrgb2.Fill = new SolidColorBrush(Color.FromArgb(AlphaValue, 255, 0, 0));
            } else {
                //All area need to set fill.
                Path_jrgb1.Fill = new SolidColorBrush(Color.FromArgb(AlphaValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path_jrgb2.Fill = new SolidColorBrush(Color.FromArgb(AlphaValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            }

            // A key that is missing or not a Style leaves the old styles and both "Stop" Tags in
            // place.
            if (StyleResource != null)
            {

                Path_jrgb1.Style = StyleResource;
                Path_jrgb2.Style = StyleResource;
                Path_jrgb1.Tag = "Start";
                Path_jrgb2.Tag = "Start";

            }
        }
    }
}
