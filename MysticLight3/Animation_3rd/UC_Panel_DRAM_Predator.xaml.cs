/*
 * Updates the control's lighting preview on each SetStyleEffect call. Breathing, FlashingLight,
 * ShootingStar, SimplePlayback and RotatingRainbow apply a Style to Path. MarqueeX and Meteor
 * colour the Meteor element and run a Storyboard, and any other style runs a Storyboard only.
 * Every call first stops the storyboard left by the previous call, hides Animation and sets Path's
 * Tag to "Stop", so the chosen branch starts from a cleared state.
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
    /// UC_Panel_DRAM_Predator.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_DRAM_Predator : UserControl
    {
        /// <summary>
        /// Slot 0 keeps the last storyboard looked up so the next call can stop it before starting
        /// another.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private Style StyleResource;

        private int SleepTime = 10;
        
        public UC_Panel_DRAM_Predator()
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

            // Black (all three bytes zero) becomes alpha 0, i.e. transparent; the array must hold
            // at least three bytes.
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
                    // For example, RotatingRainbow looks up "Animation_RotatingRainbow"; Tag
                    // becomes "Start" only when that Style exists.
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + style.ToString()) as Style;
                    Path.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (this.StyleResource != null)
                    {
                        Path.Style = StyleResource;
                        Path.Tag = "Start";
                    }
                    break;
                // MarqueeX shares the Meteor branch, so both colour the Meteor element, yet each
                // loads its own storyboard: "Animations_MarqueeX" or "Animations_Meteor".
                case EnumStyle.MarqueeX:
                case EnumStyle.Meteor:
                    Meteor.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    Animation.Visibility = Visibility.Visible;

                    this.Array_Storyboard[0] = this.TryFindResource(In_ObjectName + "s_" + style.ToString()) as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                    break;
                // Styles in this branch get no colour; only the storyboard under "Animations_"
                // plus the style name runs, and a missing key leaves Animation shown but still.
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
