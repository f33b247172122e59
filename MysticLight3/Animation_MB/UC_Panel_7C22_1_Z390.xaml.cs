/*
 * A user control whose only behaviour is to load its markup through InitializeComponent.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace MysticLight3.Animation_MB {
    public partial class UC_Panel_7C22_1_Z390 : UserControl, IComponentConnector {

        public UC_Panel_7C22_1_Z390() {
            this.InitializeComponent();
        }
    }
}
