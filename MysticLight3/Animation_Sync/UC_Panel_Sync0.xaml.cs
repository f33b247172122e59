/*
 * Drives the rainbow storyboards of a sync preview panel. SetStyleEffect with bStart true looks up
 * and begins the storyboard for one device code; with false it stops every storyboard begun so
 * far. Storyboards stay in a fixed array with one slot per device kind, which is what lets the
 * stop call reach them later. Per-LED colour requests are passed to the SyncPanelLed helper along
 * with this panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;
using System.CodeDom.Compiler;

namespace MysticLight3.Animation_Sync
{
    /// <summary>
    /// UC_Panel_Sync0.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Sync0 : UserControl
    {
        /// <summary>
        /// Slot per device code: 0 M01, 1 V01/V02, 2 T01, 3 T03, 4 T06, 5 T07, 6 T08, 7 T09, 8 T0A,
        /// 9 T0B, 10 T0C, 11 S01.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[12];
        int SleepTime = 10;
        public UC_Panel_Sync0()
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
        /// device is matched by exact, case-sensitive string comparison. Any code not listed, or
        /// null, leaves every storyboard as it was.
        /// </summary>
        public void SetStyleEffect(string device, bool bStart)
        {
            int i;
            // Stopping ignores device and stops every filled slot. The slots keep their
            // references, and a later start for a code looks its resource up again and begins it.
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
            // The 10 ms pause runs on every start call, including codes the switch does not match,
            // which then do nothing else.
            System.Threading.Thread.Sleep(SleepTime);
            switch (device)
            {
                case ("M01"):
                    // Begin is skipped when the resource is missing or is not a Storyboard, so
                    // nothing on the panel moves for that code.
                    Array_Storyboard[0] = TryFindResource("Animations_Rainbow_mb") as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                case ("V01"):
                // V01 and V02 share slot 1 and the same resource. Starting either one begins that
                // single storyboard again.
                case ("V02"):
                    Array_Storyboard[1] = TryFindResource("Animations_Rainbow_vga") as Storyboard;
                    if (Array_Storyboard[1] != null)
                    {
                        Array_Storyboard[1].Begin();
                    }
                    break;
                case ("S01"):
                    // S01 takes the last slot, 11, out of step with the order of the other codes.
                    Array_Storyboard[11] = TryFindResource("Animations_Rainbow_bridge") as Storyboard;
                    if (Array_Storyboard[11] != null)
                    {
                        Array_Storyboard[11].Begin();
                    }
                    break;
                case ("T01"):
                    Array_Storyboard[2] = TryFindResource("Animations_Rainbow_dram") as Storyboard;
                    if (Array_Storyboard[2] != null)
                    {
                        Array_Storyboard[2].Begin();
                    }
                    break;
                case ("T03"):
                    Array_Storyboard[3] = TryFindResource("Animations_Rainbow_ssd") as Storyboard;
                    if (Array_Storyboard[3] != null)
                    {
                        Array_Storyboard[3].Begin();
                    }
                    break;
                case ("T06"):
                    Array_Storyboard[4] = TryFindResource("Animations_Rainbow_keyboard") as Storyboard;
                    if (Array_Storyboard[4] != null)
                    {
                        Array_Storyboard[4].Begin();
                    }
                    break;
                case ("T07"):
                    Array_Storyboard[5] = TryFindResource("Animations_Rainbow_mouse") as Storyboard;
                    if (Array_Storyboard[5] != null)
                    {
                        Array_Storyboard[5].Begin();
                    }
                    break;
                case ("T08"):
                    Array_Storyboard[6] = TryFindResource("Animations_Rainbow_headset") as Storyboard;
                    if (Array_Storyboard[6] != null)
                    {
                        Array_Storyboard[6].Begin();
                    }
                    break;
                case ("T09"):
                    Array_Storyboard[7] = TryFindResource("Animations_Rainbow_fan") as Storyboard;
                    if (Array_Storyboard[7] != null)
                    {
                        Array_Storyboard[7].Begin();
                    }
                    break;
                case ("T0A"):
                    Array_Storyboard[8] = TryFindResource("Animations_Rainbow_mousepad") as Storyboard;
                    if (Array_Storyboard[8] != null)
                    {
                        Array_Storyboard[8].Begin();
                    }
                    break;
                case ("T0B"):
                    Array_Storyboard[9] = TryFindResource("Animations_Rainbow_headset_stand") as Storyboard;
                    if (Array_Storyboard[9] != null)
                    {
                        Array_Storyboard[9].Begin();
                    }
                    break;
                case ("T0C"):
                    Array_Storyboard[10] = TryFindResource("Animations_Rainbow_monitor") as Storyboard;
                    if (Array_Storyboard[10] != null)
                    {
                        Array_Storyboard[10].Begin();
                    }
                    break;
            }
        }
    }
}
