using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MysticLight3.Animation_Sync
{
    /// <summary>
    /// The one colour of a device on a sync panel. Each panel draws a device kind as one path,
    /// named "Path_" plus the kind, so the colour of any part of that device fills that path; a
    /// kind the panel does not draw is left out.
    /// </summary>
    internal static class SyncPanelLed
    {
        internal static void SetStyleLed(FrameworkElement panel, string ItemType, byte r, byte g, byte b, byte alpha)
        {
            Shape path = panel.FindName("Path_" + Kind(ItemType)) as Shape;
            if (path != null)
                path.Fill = new SolidColorBrush(Color.FromArgb(alpha, r, g, b));
        }

        /// <summary>
        /// The path name of an ItemType: "M01" board, "M02" the desktop's own board, "V0x" and its
        /// zones "SVx" graphics card, "S01" SLI bridge, "T0x" the peripherals.
        /// </summary>
        private static string Kind(string ItemType)
        {
            if (ItemType.IndexOf("V") > -1)
                return "vga";
            switch (ItemType)
            {
                case "M01": return "mb";
                case "M02": return "spb";
                case "S01": return "bridge";
                case "T01": return "dram";
                case "T03": return "ssd";
                case "T06": return "keyboard";
                case "T07": return "mouse";
                case "T08": return "headset";
                case "T09": return "fan";
                case "T0A": return "mousepad";
                case "T0B": return "headset_stand";
                case "T0C": return "monitor";
                default: return ItemType;
            }
        }
    }
}
