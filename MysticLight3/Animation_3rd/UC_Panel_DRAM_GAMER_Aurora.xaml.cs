/*
 * Shows a lighting effect on the control by one of two routes chosen in SetStyleEffect. Breathing,
 * FlashingLight, ShootingStar, SimplePlayback and RotatingRainbow paint Path with the given colour
 * and apply the Style found under "Animation_" plus the style name. Any other style shows the
 * Animation element and begins the Storyboard found under "Animations_" plus the name. Each call
 * first stops the storyboard begun by the previous call and hides Animation, so only one route is
 * active after a call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using SyncData;
using System.Resources;

namespace MysticLight3.Animation_3rd
{
    /// <summary>
    /// UC_Panel_DRAM_GAMER_Aurora.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_DRAM_GAMER_Aurora : UserControl
    {
        /// <summary>
        /// Holds the storyboard begun by the last call so the next call can stop it; only index 0
        /// is ever filled.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private Style StyleResource;

        private int SleepTime = 10;

        public UC_Panel_DRAM_GAMER_Aurora()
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

            // Pure black (0,0,0) is drawn fully transparent rather than opaque black;
            // In_ColorValue needs at least three bytes or the indexing throws.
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
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + style.ToString()) as Style;
                    Path.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (this.StyleResource != null)
                    {
                        Path.Style = StyleResource;
                        Path.Tag = "Start";
                    }
                    break;
                default:
                    // The colour is not applied in this branch; only the named storyboard runs.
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
