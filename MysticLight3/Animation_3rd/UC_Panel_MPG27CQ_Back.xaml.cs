/*
 * Previews a lighting effect on Path1 for one device string. Each SetStyleEffect call stops the
 * storyboard it last started, marks Path1 "Stop" and waits SleepTime milliseconds. It then applies
 * a Style keyed "Animation_" plus the style name or starts a Storyboard keyed "Animations_" plus
 * the name, colouring Path1 from the first three bytes of In_ColorValue.
 */
using SyncData;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight3.Animation_3rd
{
    /// <summary>
    /// UC_Panel_MPG27CQ_Back.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_MPG27CQ_Back : UserControl
    {
        private Style StyleResource;
        /// <summary>
        /// One slot: the storyboard started by the latest call, stopped at the start of the next
        /// call.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 10;

        public UC_Panel_MPG27CQ_Back()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
        {
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }

            byte byteAlpha = 255;

            // Black {0,0,0} gives alpha 0, so the fill is fully transparent; any non-zero channel
            // gives alpha 255.
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                byteAlpha = 0;
            }

            // Only a Style that is found and applied sets this back to "Start".
            Path1.Tag = "Stop";
            Thread.Sleep(SleepTime);

            string Animations = "Animation" + "s_";
            switch (MainDevice)
            {
                // Any other MainDevice only stops the old storyboard, sets the Tag and sleeps.
                case "VID_1038&PID_1126":
                    switch (style)
                    {
                        case EnumStyle.Color_Ring:
                        case EnumStyle.Double_Meteor:
                        case EnumStyle.Pulse:
                        case EnumStyle.Rainbow_Wave:
                        case EnumStyle.Static:

                            StyleResource = this.TryFindResource("Animation" + "_" + style.ToString()) as Style;
                            // Fill is set before the null check, so it changes even if no Style is
                            // found.
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(byteAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                this.Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;

                        case EnumStyle.ColorChange:
                            // ColorChange colours Path1 and then starts "Animations_ColorChange";
                            // the default branch starts its storyboard without touching the fill.
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(byteAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Array_Storyboard[0] = this.TryFindResource(Animations + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
                            break;


                        default:
                            Array_Storyboard[0] = this.TryFindResource(Animations + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
