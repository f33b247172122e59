namespace MysticLight3.Animation_VGA
{
    /// <summary>
    /// UC_Panel_1080Ti_Gaming_Back.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_1080Ti_Gaming_Back : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        public UC_Panel_1080Ti_Gaming_Back()
        {
            // Only loads the XAML back view; this panel has no other logic.
            this.InitializeComponent();
        }
    }
}
