/*
 * Closable panel whose constructor only loads the XAML layout; the close button uses
 * Visibility.Hidden, so the control keeps its layout space and can be shown again.
 */
using System.Windows;
using System.Windows.Controls;

namespace MysticLight3
{
    /// <summary>
    /// UserControl_AIControlBlock.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_AIControlBlock : UserControl
    {
        public UserControl_AIControlBlock()
        {
            InitializeComponent();
        }

        void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
        }
    }
}
