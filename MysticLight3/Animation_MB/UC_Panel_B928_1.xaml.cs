/*
 * Shows a lighting effect on a one-shape panel in one of two ways. Names starting with
 * "Animations" begin a storyboard and make the Animation element visible. Other names apply a
 * Style and a fill to the All shape. Each call first stops the storyboard begun last and hides
 * Animation, so the storyboard mode shows only when chosen again.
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
    /// UC_Panel_B928_1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_B928_1 : UserControl
    {
        private Style StyleResource = null;
        /// <summary>
        /// Holds the storyboard begun last, so the next call can stop it before switching effects.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 10;
        /// <summary>
        /// Indices 3, 6 and 7 start with "Animations" and take the storyboard branch, with 3 and 7
        /// naming the same resource. Valid indices are 0 to 7.
        /// </summary>
        private string[] ItemStylesName = new string[8]
                { "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animations_Rainbow",
                 "Animation_MusicColor", "Animation_Flashing", "Animations_Random", "Animations_Rainbow"};

        public UC_Panel_B928_1()
        {
            InitializeComponent();
        }
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            int i;
            for (i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }
            // All-black input yields alpha 0, i.e. a transparent fill; any non-zero channel keeps
            // alpha 255.
            byte Temp_Alpa = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                Temp_Alpa = 0;
            }
            Animation.Visibility = Visibility.Hidden;
            // IndexOf returning 0 means the name starts with "Animations". "Animation_Off" does
            // not contain that text, so it takes the else branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                System.Threading.Thread.Sleep(SleepTime);
                Animation.Visibility = Visibility.Visible;
                Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                if (Array_Storyboard[0] != null)
                {
                    Array_Storyboard[0].Begin();
                }
            }
            else
            {
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                All.Tag = "Stop";
                System.Threading.Thread.Sleep(SleepTime);
                // Breathing always fills red, whatever colour is passed, though black input still
                // makes it transparent. MusicColor leaves the current fill untouched.
                if (ItemStylesName[In_StyleIndex] == "Animation_Breathing")
                {
                    All.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, 255, 0, 0));
                }
                else if (ItemStylesName[In_StyleIndex] == "Animation_MusicColor")
                {

                }
                else
                {
                    All.Fill = new SolidColorBrush(Color.FromArgb(Temp_Alpa, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }
                if (StyleResource != null)
                {
                    All.Style = StyleResource;
                    All.Tag = "Start";
                }
            }
        }
    }
}
