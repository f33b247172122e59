using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace MysticLight3.Animation_MB {
    public class UC_Panel_7C24_1_Z390M : UserControl, IComponentConnector {
        private bool _contentLoaded;

        public UC_Panel_7C24_1_Z390M() {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            bool contentLoaded = this._contentLoaded;
            if (!contentLoaded) {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/MysticLight;component/animation_mb/uc_panel_7c24_1_z390m.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target) {
            this._contentLoaded = true;
        }
    }
}
