/*
 * Switches the control's lighting preview between Path and the Animation element on each
 * SetStyleEffect call. Breathing, FlashingLight and Music keep Path visible and apply a Style to
 * it. Meteor, ColorfulWave and any other style hide Path, show Animation and begin a Storyboard,
 * with Meteor and ColorfulWave also colouring WaveUpDown. Each call first stops the previous
 * storyboard, hides Animation, shows Path and sets its Tag to "Stop", so a style branch never
 * leaves Animation on screen.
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



namespace MysticLight3.Animation_3rd {
    /// <summary>
    /// UC_Panel_GH.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_GH : UserControl {
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private Style StyleResource;

        private int SleepTime = 10;

        public UC_Panel_GH()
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

            // All-zero RGB gives alpha 0, so black draws transparent; In_ColorValue must hold
            // three bytes.
            if ((In_ColorValue[0] == 0) && (In_ColorValue[1] == 0) && (In_ColorValue[2] == 0))
                A = 0;

            Animation.Visibility = Visibility.Hidden;
            // Path is reset to visible here because the storyboard branches hide it; without this,
            // a later style effect would stay invisible.
            this.Path.Visibility = Visibility.Visible;
            this.Path.Tag = "Stop";
            System.Threading.Thread.Sleep(SleepTime);

            switch (style)
            {
                case EnumStyle.Breathing:
                case EnumStyle.FlashingLight:
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + style.ToString()) as Style;
                    Path.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (this.StyleResource != null)
                    {
                        Path.Style = StyleResource;
                        Path.Tag = "Start";
                    }
                    break;
                case EnumStyle.Meteor:
                // Both styles colour WaveUpDown but load their own storyboard, e.g. ColorfulWave
                // looks up "Animations_ColorfulWave".
                case EnumStyle.ColorfulWave:
                    WaveUpDown.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    Animation.Visibility = Visibility.Visible;
                    this.Path.Visibility = Visibility.Hidden;
                    this.Array_Storyboard[0] = this.TryFindResource(In_ObjectName + "s_" + style.ToString()) as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                    break;
                case EnumStyle.Music:
                    // The key is built from a literal, giving the same "Animation_Music" that
                    // style.ToString() would.
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + "Music") as Style;
                    Path.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (this.StyleResource != null)
                    {
                        Path.Style = StyleResource;
                        Path.Tag = "Start";
                    }
                    break;
                // Other styles run an uncoloured storyboard with Path hidden; a missing key leaves
                // Animation shown but still.
                default:
                    Animation.Visibility = Visibility.Visible;
                    this.Path.Visibility = Visibility.Hidden;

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
