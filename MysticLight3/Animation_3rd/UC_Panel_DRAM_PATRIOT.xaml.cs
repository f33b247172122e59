/*
 * Drives the control's lighting preview through SetStyleEffect, which picks one of three routes by
 * style. Breathing, FlashingLight, ShootingStar, SimplePlayback and RotatingRainbow get a Style
 * applied to Path. Marquee, Meteor and MarqueeX each colour one element (Stack, Meteor or Marquee)
 * and run a Storyboard. Every other style runs a Storyboard alone. Each call starts by stopping
 * the storyboard kept from the previous call, hiding Animation and setting Path's Tag to "Stop",
 * so Array_Storyboard is the only state carried from call to call.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using SyncData;
using System.Resources;
using System.Collections;

namespace MysticLight3.Animation_3rd
{
    /// <summary>
    /// UC_Panel_DRAM_PATRIOT.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_DRAM_PATRIOT : UserControl
    {
        /// <summary>
        /// Only slot 0 is used; it keeps the last storyboard looked up, or null if that lookup
        /// failed, so after a failed lookup there is nothing to stop next time.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private Style StyleResource;

        private int SleepTime = 10;
        
        public UC_Panel_DRAM_PATRIOT()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
        {
            byte A = 255;
            string In_ObjectName = "Animation";

            for (int i = 0; i < this.Array_Storyboard.Length; i++)
                if (this.Array_Storyboard[i] != null)
                    this.Array_Storyboard[i].Stop();

            // A colour of 0,0,0 gets alpha 0, so black paints the element transparent; any other
            // colour is opaque.
            if ((In_ColorValue[0] == 0) && (In_ColorValue[1] == 0) && (In_ColorValue[2] == 0))
                A = 0;

            Animation.Visibility = Visibility.Hidden;
            this.Path.Tag = "Stop";
            System.Threading.Thread.Sleep(SleepTime);

            switch (style)
            {
                case EnumStyle.Breathing:
                case EnumStyle.FlashingLight:
                case EnumStyle.ShootingStar:
                case EnumStyle.SimplePlayback:
                case EnumStyle.RotatingRainbow:
                    // The key is "Animation_" plus the enum name, e.g. Breathing looks up
                    // "Animation_Breathing"; if no Style is found, the fill still changes but Path
                    // keeps its current style and its Tag stays "Stop".
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + style.ToString()) as Style;
                    Path.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (this.StyleResource != null)
                    {
                        Path.Style = StyleResource;
                        Path.Tag = "Start";
                    }
                    break;
                case EnumStyle.Marquee:
                    Stack.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    Animation.Visibility = Visibility.Visible;
                    // Storyboard keys carry an extra "s", e.g. Marquee looks up
                    // "Animations_Marquee"; a missing key leaves Animation shown and the coloured
                    // element not animated.
                    this.Array_Storyboard[0] = this.TryFindResource(In_ObjectName + "s_" + style.ToString()) as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                    break;
                case EnumStyle.Meteor:
                    Meteor.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    Animation.Visibility = Visibility.Visible;
                    this.Array_Storyboard[0] = this.TryFindResource(In_ObjectName + "s_" + style.ToString()) as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                    break;
                case EnumStyle.MarqueeX:
                    Marquee.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    Animation.Visibility = Visibility.Visible;
                    this.Array_Storyboard[0] = this.TryFindResource(In_ObjectName + "s_" + style.ToString()) as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                    break;
                // Styles reaching this branch get no colour; only the storyboard under their name
                // runs.
                default:
                    Animation.Visibility = Visibility.Visible;
                    this.Array_Storyboard[0] = this.TryFindResource(In_ObjectName + "s_" + style.ToString()) as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                    break;
            }
        }
    }
}
