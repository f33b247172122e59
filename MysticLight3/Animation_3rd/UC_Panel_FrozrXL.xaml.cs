/*
 * Applies a lighting preview to path from SetStyleEffect, through a Style for most effects and
 * through a Storyboard for Static and ColorCycle. Each call stops the storyboard kept from the
 * previous call and sets path's Tag to "Stop". Unlike the DRAM panels, it toggles no Animation
 * element. Style keys are "Animation_" plus the effect name, and storyboard keys are "Animations_"
 * plus the name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SyncData;
using System.Resources;

namespace MysticLight3.Animation_3rd
{
    /// <summary>
    /// UC_Panel_FrozrXL.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_FrozrXL : UserControl
    {
        /// <summary>
        /// Only index 0 is used, holding the storyboard from the last Static or ColorCycle call.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private Style StyleResource;

        private int SleepTime = 10;

        public UC_Panel_FrozrXL()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
        {
            byte A = 255;
            string In_ObjectName = "Animation";

            for (int i = 0; i < this.Array_Storyboard.Length; i++)
                if (this.Array_Storyboard[i] != null)
                    this.Array_Storyboard[i].Stop();

            // All-zero RGB gives alpha 0, so black draws transparent; In_ColorValue must hold
            // three bytes.
            if ((In_ColorValue[0] == 0) && (In_ColorValue[1] == 0) && (In_ColorValue[2] == 0))
                A = 0;

            this.path.Tag = "Stop";
            System.Threading.Thread.Sleep(SleepTime);

            switch (style)
            {
                // RandomColor applies its style without touching Fill, so the given colour is
                // ignored.
                case EnumStyle.RandomColor:
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + "RandomColor") as Style;
                    if (this.StyleResource != null)
                    {
                        path.Style = StyleResource;
                        path.Tag = "Start";
                    }
                    break;
                case EnumStyle.Music:
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + "Music") as Style;
                    path.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (this.StyleResource != null)
                    {
                        path.Style = StyleResource;
                        path.Tag = "Start";
                    }
                    break;
                // Static and ColorCycle load a storyboard, e.g. "Animations_Static", and set no
                // Fill; a Style applied to path by an earlier call stays in place, and only its
                // Tag becomes "Stop".
                case EnumStyle.Static:
                case EnumStyle.ColorCycle:
                    this.Array_Storyboard[0] = this.TryFindResource(In_ObjectName + "s_" + style.ToString()) as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                    break;
                // Handled like Music but keyed by the effect's own name: path is coloured and the
                // matching Style applied, and if none is found the Tag stays "Stop".
                default:
                    this.StyleResource = this.TryFindResource(In_ObjectName + "_" + style.ToString()) as Style;
                    path.Fill = new SolidColorBrush(Color.FromArgb(A, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (this.StyleResource != null)
                    {
                        path.Style = StyleResource;
                        path.Tag = "Start";
                    }
                    break;
            }

        }
    }
}
