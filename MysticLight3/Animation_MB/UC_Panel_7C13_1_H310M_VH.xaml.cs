/*
 * Sets the look of one shape, Path. SetStyleEffect finds a style by name, marks the shape "Stop",
 * blocks 10 ms, and paints it opaque white. When the name resolves to a Style, it applies that
 * style and marks the shape "Start".
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;

namespace MysticLight3.Animation_MB {
    public partial class UC_Panel_7C13_1_H310M_VH : UserControl, IComponentConnector {
        Style StyleResource = null;

        int SleepTime = 10;

        /// <summary>
        /// Out-of-range indices (below 0 or above 6) throw before any shape is touched.
        /// </summary>
        string[] ItemStylesName = new string[]{ "Animation_Off", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_NoAnimation", "Animation_Random", "Animation_NoAnimation" };

        public UC_Panel_7C13_1_H310M_VH() {
            this.InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue) {
            this.StyleResource = (this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style);
            this.Path.Tag = "Stop";
            Thread.Sleep(SleepTime);
            this.Path.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)255, (byte)255));
            // A missing or non-Style resource leaves the shape white and tagged "Stop".
            if (this.StyleResource != null) {
                this.Path.Style = this.StyleResource;
                this.Path.Tag = "Start";
                return;
            }

        }
    }
}
