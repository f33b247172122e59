using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SyncData;
using System.Resources;

namespace MysticLight3.Animation_3rd
{
    /// <summary>
    /// UC_Panel_Earphone.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Earphone : UserControl
    {
        public UC_Panel_Earphone()
        {
            // Its SetStyleEffect changes nothing, so callers cannot set its effect or
            // colour.
            InitializeComponent();
        }

        /// <summary>
        /// Takes the older version's call (MysticLight2.UserControl_Device): the outline has no
        /// lighting parts, so nothing changes.
        /// </summary>
        public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
        {
        }
    }
}
