/*
 * Shows a lighting style on three paths of a panel preview. SetStyleEffect looks up a Style by
 * index, fills Path1, Path2 and Path3 with one colour, and then applies the style to each of them.
 * In_AllArea and In_Area are never read, so every call restyles all three paths alike.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.CodeDom.Compiler;

namespace MysticLight3.Animation_MB
{
    /// <summary>
    /// UC_Panel_B926_1_B360.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_B926_1_B360 : UserControl
    {
        private Style StyleResource = null;
        private int SleepTime = 10;
        /// <summary>
        /// In_StyleIndex indexes this table, so valid values are 0 to 6. Any other value throws
        /// before anything on the panel changes.
        /// </summary>
        private string[] ItemStylesName = new string[7]
                { "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Rainbow",
                 "Animation_MusicColor", "Animation_Flashing", "Animation_Random"};

        public UC_Panel_B926_1_B360()
        {
            InitializeComponent();
        }
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
            // Pure black is drawn fully transparent. For example, (0,0,0) gives alpha 0, while
            // (0,0,1) keeps alpha 255.
            byte Temp_Alpa = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                Temp_Alpa = 0;
            }

            // The tags go to "Stop" before the brush and style change. They return to "Start" only
            // when a style was found, so a missing resource leaves all three at "Stop".
            Path1.Tag = "Stop";
            Path2.Tag = "Stop";
            Path3.Tag = "Stop";
            // The calling thread pauses 10 ms between the stop tags and the new fills.
            System.Threading.Thread.Sleep(SleepTime);
            if (ItemStylesName[In_StyleIndex].Equals("Animations_Default"))
            {
                StyleResource = TryFindResource("Animation_NoAnimation") as Style;
                Path1.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, 255, 0, 0));
                Path2.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, 255, 0, 0));
                Path3.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, 255, 0, 0));
            }
            else
            {
                Path1.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path2.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                Path3.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            }
            // TryFindResource with "as Style" yields null for a missing or non-Style resource. In
            // that case the paths keep their old style but still get the new fill.
            if (StyleResource != null)
            {
                Path1.Style = StyleResource;
                Path2.Style = StyleResource;
                Path3.Style = StyleResource;
                Path1.Tag = "Start";
                Path2.Tag = "Start";
                Path3.Tag = "Start";
            }
        }
    }
}
