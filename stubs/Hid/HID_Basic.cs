// Stand-ins for the outside USB HID libraries PelravelHid and MsiHid: each HID_Basic is the one
// simulated bus (Stubs.Hid.HidBasic, over SimulatedHidBus) under the name its callers use.

namespace PelravelHid
{
    public abstract class HID_Basic : Stubs.Hid.HidBasic
    {
        /// <summary>
        /// Report ids of the lighting controllers. The LED feature report starts with 0x52, the
        /// value the classes that do not name it write in byte 0.
        /// </summary>
        public enum ReportId
        {
            RPT_ID_LED = 0x52
        }
    }
}

namespace MsiHid
{
    public abstract class HID_Basic : Stubs.Hid.HidBasic
    {
    }
}
