namespace MysticLight3.Animation_VGA
{
    /// <summary>
    /// UC_Panel_1080Ti_Gaming_Back2.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_1080Ti_Gaming_Back2 : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public UC_Panel_1080Ti_Gaming_Back2()
        {
            // Only loads the XAML view holding the vga_back1 canvas; nothing else runs here.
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
