/*
 * Sets the look of four shapes, Path1 to Path4, from the control's markup. SetStyleEffect turns a
 * style index into a resource name and looks that name up with TryFindResource. It then puts all
 * four shapes into a reset state: Tag becomes "Stop", the calling thread pauses briefly, and each
 * fill becomes opaque white. Only when the lookup yields a Style is that style applied to all four
 * shapes and Tag switched to "Start". Otherwise the shapes keep their previous Style and stay
 * white with Tag "Stop".
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using System.Windows.Shell;
using System.Threading;

namespace MysticLight3.Animation_MB {
    public partial class UC_Panel_7C10_1_H310M_D: UserControl, IComponentConnector {
        /// <summary>
        /// Holds the last lookup result; it is null when the name was not found or the resource is
        /// not a Style.
        /// </summary>
        Style StyleResource = null;

        int SleepTime = 10;

        /// <summary>
        /// Indexed by In_StyleIndex, so valid indices are 0 to 6 and anything else throws
        /// IndexOutOfRangeException. Indices 4 and 6 name the same resource.
        /// </summary>
        string[] ItemStylesName = new string[]{ "Animation_Off", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_NoAnimation", "Animation_Random", "Animation_NoAnimation" };

        public UC_Panel_7C10_1_H310M_D() {
            this.InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue) {
            this.StyleResource = (this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style);
            this.Path1.Tag = "Stop";
            this.Path2.Tag = "Stop";
            this.Path3.Tag = "Stop";
            this.Path4.Tag = "Stop";
            // Blocks the calling thread for SleepTime milliseconds (10), so the "Stop" tag is in
            // place for that time before any "Start".
            Thread.Sleep(SleepTime);
            this.Path1.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)255, (byte)255));
            this.Path2.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)255, (byte)255));
            this.Path3.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)255, (byte)255));
            this.Path4.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)255, (byte)255));
            // On a failed lookup no shape is restyled, and the earlier Style stays in force under
            // the white fill.
            if (this.StyleResource != null) {
                this.Path1.Style = this.StyleResource;
                this.Path2.Style = this.StyleResource;
                this.Path3.Style = this.StyleResource;
                this.Path4.Style = this.StyleResource;
                this.Path1.Tag = "Start";
                this.Path2.Tag = "Start";
                this.Path3.Tag = "Start";
                this.Path4.Tag = "Start";
                return;
            }

        }
    }
}
