// Stand-in for the SDK library's delegate (MysticLight_SDK.DelegateMessage) that carries a message
// string; the main window's pipe server hands each message it reads to one.
namespace MysticLight_SDK
{
    public delegate void DelegateMessage(string message);
}
