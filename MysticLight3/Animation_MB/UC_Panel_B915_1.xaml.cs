/*
 * Shows lighting effects on six shapes, Path1 to Path6, in two ways. SetStyleEffect first stops
 * any storyboard left from an earlier call. Names starting with "Animations" are then run as a
 * Storyboard resource; that storyboard is kept for the next call to stop. All other names are
 * applied as a Style to every shape, together with a fill colour and an opacity. In both paths Tag
 * changes from "Stop" to "Start" around a short pause. Only In_Area 0 reaches the style path, and
 * any positive area is ignored entirely.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;

namespace MysticLight3.Animation_MB {
    public partial class UC_Panel_B915_1 : UserControl, IComponentConnector {
        Style StyleResource = null;

        /// <summary>
        /// Holds one slot: the storyboard started by the last call, which is stopped when the
        /// method is next entered.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];

        int SleepTime = 10;

        /// <summary>
        /// Fourteen names, so In_StyleIndex must be 0 to 13. The "Animations_" prefix picks the
        /// storyboard path, and the "Animation_" names pick the style path.
        /// </summary>
        string[] ItemStylesName = new string[]{ "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animations_Marquee", "Animations_Meteor", "Animations_Lighting", "Animations_ColorShift", "Animations_Random", "Animation_Music", "Animations_Kaleidoscope", "Animations_Bricks", "Animations_Waterfall", "Animations_Pendulum", "Animations_Default" };

        public UC_Panel_B915_1() {
            this.InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue) {
            // A positive area returns at once with nothing stopped or changed.
            if (In_Area > 0) {
                return;
            }
            int i;
            for (i = 0; i < Array_Storyboard.Length; i++) {
                if (Array_Storyboard[i] != null) {
                    Array_Storyboard[i].Stop();
                }
            }
            // Input colour {0,0,0} gives alpha 0, so black is shown as fully transparent. Any
            // non-zero channel, for example {0,0,1}, keeps alpha 255. In_ColorValue needs at least
            // three bytes for every non-positive area, even on the style path.
            byte _alpha = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0) {
                _alpha = 0;
            }
            // IndexOf returns 0 only when "Animations" is a prefix. "Animation_Off" returns -1
            // because of the underscore, so it goes to the style path.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0) {
                this.Path1.Tag = "Stop";
                this.Path2.Tag = "Stop";
                this.Path3.Tag = "Stop";
                this.Path4.Tag = "Stop";
                this.Path5.Tag = "Stop";
                this.Path6.Tag = "Stop";
                Thread.Sleep(SleepTime);
                // Only these two storyboard effects repaint the shapes with the input colour. The
                // others keep whatever fill the shapes already had.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Random") || ItemStylesName[In_StyleIndex].Equals("Animations_Waterfall")) {
                    this.Path1.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path2.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path3.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path4.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path5.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path6.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }
                // The result is stored even when it is null, so the next call's stop loop has
                // nothing stale to stop.
                Array_Storyboard[0] = (this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard);
                if (Array_Storyboard[0] != null) {
                    Array_Storyboard[0].Begin();
                    return;
                }
                return;
            } else {
                this.StyleResource = (this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style);
                // After the guard above, only area 0 passes here; negative areas skip the style
                // path but still run storyboards.
                if (In_Area > -1) {
                    // Breathing ignores In_ColorValue and always uses opaque red (255, 0, 0).
                    if (ItemStylesName[In_StyleIndex].Equals("Animation_Breathing")) {
                        this.Path1.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)0));
                        this.Path2.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)0));
                        this.Path3.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)0));
                        this.Path4.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)0));
                        this.Path5.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)0));
                        this.Path6.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)0));
                    } else {
                        this.Path1.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path2.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path3.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path4.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path5.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path6.Fill = new SolidColorBrush(Color.FromArgb(_alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    }
                    // Fills are set before this check, so a failed lookup still recolours the
                    // shapes but leaves their opacity, Style and Tag as they were.
                    if (this.StyleResource != null) {
                        // "Animation_Off" hides each shape with opacity 0. Every other style makes
                        // it fully visible.
                        this.Path1.Opacity = (ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0.0 : 1.0);
                        this.Path2.Opacity = (ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0.0 : 1.0);
                        this.Path3.Opacity = (ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0.0 : 1.0);
                        this.Path4.Opacity = (ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0.0 : 1.0);
                        this.Path5.Opacity = (ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0.0 : 1.0);
                        this.Path6.Opacity = (ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0.0 : 1.0);
                        this.Path1.Tag = "Stop";
                        this.Path2.Tag = "Stop";
                        this.Path3.Tag = "Stop";
                        this.Path4.Tag = "Stop";
                        this.Path5.Tag = "Stop";
                        this.Path6.Tag = "Stop";
                        // Pauses 10 ms with every Tag at "Stop" before the new Style goes on and
                        // the tags turn to "Start".
                        Thread.Sleep(SleepTime);
                        this.Path1.Style = this.StyleResource;
                        this.Path2.Style = this.StyleResource;
                        this.Path3.Style = this.StyleResource;
                        this.Path4.Style = this.StyleResource;
                        this.Path5.Style = this.StyleResource;
                        this.Path6.Style = this.StyleResource;
                        this.Path1.Tag = "Start";
                        this.Path2.Tag = "Start";
                        this.Path3.Tag = "Start";
                        this.Path4.Tag = "Start";
                        this.Path5.Tag = "Start";
                        this.Path6.Tag = "Start";
                        return;
                    }
                }
            }
        }
    }
}
