/*
 * Drives the rainbow storyboards of a second sync preview panel with a smaller set of device
 * codes. A start call sleeps briefly, then begins the storyboard for the given code and keeps it
 * in a slot. A stop call halts every slot. Per-LED colour requests are passed to the SyncPanelLed
 * helper along with this panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.CodeDom.Compiler;

namespace MysticLight3.Animation_Sync
{
    /// <summary>
    /// UC_Panel_Sync1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Sync1 : UserControl
    {
        /// <summary>
        /// Eight slots. Codes not listed below, such as "M01" or "T09", fall through the switch and
        /// only sleep.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[8];
        /// <summary>
        /// Milliseconds the calling thread sleeps before each start, matched or not.
        /// </summary>
        int SleepTime = 10;
        public UC_Panel_Sync1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Colours the device of ItemType; the panel draws a device as one, so the part (index,
        /// DeviceIndex, ItemIndex) takes the colour of its whole device.
        /// </summary>
        public void SetStyleLed(string ItemType, int index, sbyte DeviceIndex, sbyte ItemIndex, byte r, byte g, byte b, byte alpha)
        {
            SyncPanelLed.SetStyleLed(this, ItemType, r, g, b, alpha);
        }

        /// <summary>
        /// bStart true begins the storyboard for device; false ignores device and stops all of
        /// them.
        /// </summary>
        public void SetStyleEffect(string device, bool bStart)
        {
            int i;
            // Every filled slot is stopped but kept, so a later start for the same code can begin
            // its storyboard again.
            if (bStart == false)
            {
                for (i = 0; i < Array_Storyboard.Length; i++)
                {
                    if (Array_Storyboard[i] != null)
                    {
                        Array_Storyboard[i].Stop();
                    }
                }
                return;
            }
            System.Threading.Thread.Sleep(SleepTime);
            switch (device)
            {
                case ("M02"):
                    // The spb path's fill is set to Transparent before its rainbow storyboard
                    // begins. This is the only code here that also changes an element directly.
                    Path_spb_rainbow.Fill = Brushes.Transparent;
                    Array_Storyboard[0] = TryFindResource("Animations_Rainbow_spb") as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                case ("V01"):
                // V01 and V02 share slot 1 and one storyboard, so either code begins the same
                // animation.
                case ("V02"):
                    Array_Storyboard[1] = TryFindResource("Animations_Rainbow_vga") as Storyboard;
                    if (Array_Storyboard[1] != null)
                    {
                        Array_Storyboard[1].Begin();
                    }
                    break;
                case ("T06"):
                    // T06 takes slot 7, the last one, while the other codes fill slots 0 to 6. The
                    // slot numbers here differ from those in UC_Panel_Sync0.
                    Array_Storyboard[7] = TryFindResource("Animations_Rainbow_keyboard") as Storyboard;
                    if (Array_Storyboard[7] != null)
                    {
                        Array_Storyboard[7].Begin();
                    }
                    break;
                case ("T07"):
                    Array_Storyboard[2] = TryFindResource("Animations_Rainbow_mouse") as Storyboard;
                    if (Array_Storyboard[2] != null)
                    {
                        Array_Storyboard[2].Begin();
                    }
                    break;
                case ("T08"):
                    Array_Storyboard[3] = TryFindResource("Animations_Rainbow_headset") as Storyboard;
                    if (Array_Storyboard[3] != null)
                    {
                        Array_Storyboard[3].Begin();
                    }
                    break;
                case ("T0A"):
                    Array_Storyboard[4] = TryFindResource("Animations_Rainbow_mousepad") as Storyboard;
                    if (Array_Storyboard[4] != null)
                    {
                        Array_Storyboard[4].Begin();
                    }
                    break;
                case ("T0B"):
                    Array_Storyboard[5] = TryFindResource("Animations_Rainbow_heaset_stand") as Storyboard;
                    if (Array_Storyboard[5] != null)
                    {
                        Array_Storyboard[5].Begin();
                    }
                    break;
                case ("T0C"):
                    // Begin is skipped when the lookup finds no Storyboard, and the slot then
                    // stays null for the next stop call.
                    Array_Storyboard[6] = TryFindResource("Animations_Rainbow_monitor") as Storyboard;
                    if (Array_Storyboard[6] != null)
                    {
                        Array_Storyboard[6].Begin();
                    }
                    break;
            }
        }
    }
}
