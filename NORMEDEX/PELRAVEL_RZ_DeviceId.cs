/*
 * Numbers five device categories from one, so zero names none.
 */
namespace NORMEDEX
{
    internal enum PELRAVEL_RZ_DeviceId
    {
        Keyboard = 1,
        Mousemats = 2,
        Mouse = 3,
        Headsets = 4,
        Keypads = 5
    }
}
