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

        /// <summary>
        /// Takes the older version's call (MysticLight2.UserControl_Device): the outline has no
        /// lighting parts, so nothing changes.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode)
        {
        }
    }
}
