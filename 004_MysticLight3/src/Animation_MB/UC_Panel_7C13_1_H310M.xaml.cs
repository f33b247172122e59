using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.Windows.Markup;

namespace MysticLight3.Animation_MB {
    public class UC_Panel_7C13_1_H310M : UserControl, IComponentConnector {
        Style StyleResource = null;

        internal Grid LayoutRoot;
        internal System.Windows.Shapes.Path Path;

        private bool _contentLoaded;

        int SleepTime = 10;

        string[] ItemStylesName = new string[]{ "Animation_Off", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_NoAnimation", "Animation_Random", "Animation_NoAnimation" };

        public UC_Panel_7C13_1_H310M() {
            this.InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue) {
            this.StyleResource = (this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style);
            this.Path.Tag = "Stop";
            Thread.Sleep(SleepTime);
            this.Path.Fill = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)255, (byte)255));
            if (this.StyleResource != null) {
                this.Path.Style = this.StyleResource;
                this.Path.Tag = "Start";
                return;
            }

        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            bool contentLoaded = this._contentLoaded;
            if (!contentLoaded) {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/MysticLight;component/animation_mb/uc_panel_7c13_1_h310m.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId) {
                case 1:
                    this.LayoutRoot = (Grid)target;
                    break;
                case 2:
                    this.Path = (System.Windows.Shapes.Path)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
