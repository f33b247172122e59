/*
 * Previews a lighting effect on the control's paths. Each SetStyleEffect call stops the storyboard
 * the previous call started and marks Path1 "Stop". For one device string only, it then applies a
 * Style or starts a Storyboard, looked up by a key built from the EnumStyle name, and colours a
 * path from the RGB bytes. The single Storyboard slot is the only state carried from one call to
 * the next, and calls must come on the thread that owns the control.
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
    /// UC_Panel_MAG27CQ_Back.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_MAG27CQ_Back : UserControl
    {
        /// <summary>
        /// Last Style found by a lookup; it is reassigned before every read, so its value between
        /// calls is never used.
        /// </summary>
        private Style StyleResource;
        /// <summary>
        /// One slot holding the storyboard started by the latest call, so the next call can stop
        /// it; the Style branches leave the old, already stopped entry in place.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Milliseconds the calling thread is blocked after Path1 is marked "Stop".
        /// </summary>
        private int SleepTime = 10;

        public UC_Panel_MAG27CQ_Back()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue must hold at least three bytes (red, green, blue) or the alpha check
        /// throws; any MainDevice other than the exact string below only stops the old storyboard,
        /// sets the Tag and sleeps.
        /// </summary>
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

            // Pure black becomes fully transparent: {0,0,0} gives alpha 0, while {255,0,0} gives
            // opaque red.
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                byteAlpha = 0;
            }

            // Tag stays "Stop" unless a Style is applied below, which sets it to "Start"; the
            // Storyboard branches leave it at "Stop".
            Path1.Tag = "Stop";
            Thread.Sleep(SleepTime);

            // Storyboard keys use this "Animations_" prefix (Marquee looks up
            // "Animations_Marquee"), while Style keys use "Animation_" (Static looks up
            // "Animation_Static").
            string Animations = "Animation" + "s_";
            switch (MainDevice)
            {
                case "VID_1462&PID_3FA4":
                    switch (style)
                    {
                        case EnumStyle.Color_Ring:
                        case EnumStyle.Double_Meteor:
                        case EnumStyle.Pulse:
                        case EnumStyle.Rainbow_Wave:
                        case EnumStyle.Static:
                            StyleResource = this.TryFindResource("Animation_" + style.ToString()) as Style;
                            // The fill is set before the null check, so it changes even when no
                            // Style is found.
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(byteAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                this.Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;

                        case EnumStyle.Color_Cycle:
                        // Both styles share the fixed key "Animations_ColorRing" and leave every
                        // fill unchanged.
                        case EnumStyle.AI_Color_Ring:
                            Array_Storyboard[0] = this.TryFindResource("Animations_ColorRing") as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
                            break;

                        case EnumStyle.MusicPump_Random:
                        case EnumStyle.MusicPump_Forced:
                        case EnumStyle.MusicPump_Superman:
                            // All three music-pump styles share "Animation_MusicPOP" and leave
                            // Path1's fill as it was.
                            StyleResource = this.TryFindResource("Animation" + "_" + "MusicPOP") as Style;
                            if (StyleResource != null)
                            {
                                this.Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;
                        case EnumStyle.Music_Light:
                        case EnumStyle.Music_Light_Strobe:
                            // Both music styles share "Animation_Music" but, unlike the pump
                            // styles, also recolour Path1.
                            StyleResource = this.TryFindResource("Animation" + "_" + "Music") as Style;
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(byteAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                this.Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;

                        case EnumStyle.Marquee:
                        case EnumStyle.ColorChange:
                            // These colour a separate path, not Path1, before starting
                            // "Animations_Marquee" or "Animations_ColorChange".
                            Path_marquee_colorwave_visor_doublemeteor.Fill = new SolidColorBrush(Color.FromArgb(byteAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Array_Storyboard[0] = this.TryFindResource(Animations + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
                            break;

                        case EnumStyle.Visor:
                            Path_marquee_colorwave_visor_doublemeteor.Fill = new SolidColorBrush(Color.FromArgb(byteAlpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Array_Storyboard[0] = this.TryFindResource(Animations + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
                            break;

                        case EnumStyle.DoubleMeteor:
                            // The colour bytes only decide alpha here: the fill is always red, so
                            // {0,0,0} gives transparent red and {0,255,0} gives opaque red.
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(byteAlpha, 255, 0, 0));
                            // This key gets a "_0" suffix, giving "Animations_DoubleMeteor_0".
                            Array_Storyboard[0] = this.TryFindResource(Animations + style.ToString() + "_" + "0") as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
                            break;

                        default:
                            // Any other style starts "Animations_" plus its name without touching
                            // a fill; a missing or non-Storyboard resource leaves nothing running.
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
