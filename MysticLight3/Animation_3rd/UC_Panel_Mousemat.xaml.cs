using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MysticLight3.Animation_3rd
{
    /// <summary>
    /// UC_Panel_Mousemat.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Mousemat : UserControl
    {
        /// <summary>
        /// Outline-only panel: its effect method changes nothing.
        /// </summary>
        public UC_Panel_Mousemat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the older version's call (MysticLight2.UserControl_Device): the outline has no
        /// lighting parts, so nothing changes.
        /// </summary>
        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue)
        {
        }
    }
}
