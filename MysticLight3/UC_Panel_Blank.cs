using System.Windows.Controls;
using SyncData;

namespace MysticLight3
{
    /// <summary>
    /// A device preview panel whose art is missing: a blank drawing. It takes the calls the main
    /// window makes on a preview panel and, as a drawn panel does for parts it has no path or
    /// highlight rectangle for, leaves them without effect. The callers keep their own index
    /// bookkeeping (App.iEnterCallBackIndex and the like), so nothing is needed here for it.
    /// </summary>
    public class UC_Panel_Blank : UserControl
    {
        /// <summary>
        /// Board and graphics-card form: the style In_StyleIndex in In_ColorValue on part In_Area,
        /// or on every part with In_AllArea.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
        }

        /// <summary>
        /// Graphics-card form; bRainbowMode marks the palette's rainbow block.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode)
        {
        }

        /// <summary>
        /// Peripheral form: the style of the device MainDevice.
        /// </summary>
        public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
        {
        }

        public void SetMouseEnterStyle()
        {
        }

        public void SetMouseLeaveStyle()
        {
        }

        public void SetCheckedStyle()
        {
        }

        public void SetAllCheckedFalse()
        {
        }

        public void ClearAllRect()
        {
        }
    }
}
