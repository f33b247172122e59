/*
 * A user control that only builds its markup-defined content through InitializeComponent, with no
 * further logic here.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace MysticLight3.Animation_MB {
    public partial class UC_Panel_7C24_1_Z390M : UserControl, IComponentConnector {

        public UC_Panel_7C24_1_Z390M() {
            this.InitializeComponent();
        }
    }
}
