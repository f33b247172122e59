namespace NORMEDEX
{
    /// <summary>
    /// The device side's shared objects. This piece holds main_control, which WindowToGetHandle
    /// reads; the start that creates it is the device side's start.
    /// </summary>
    internal static partial class App
    {
        internal static CControl main_control;
    }
}
