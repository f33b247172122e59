/*
 * Drives the sync panel view for a fourth board layout. SetStyleLed forwards device colours to the
 * shared SyncPanelLed helper, and SetStyleEffect starts or stops the rainbow storyboard for a
 * device code. A storyboard that has been started is remembered in a fixed per-device array slot,
 * so that one stop call can halt them all. A stop call ignores the device code, while a start call
 * blocks the calling thread for SleepTime milliseconds before looking up its resource.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
using MLModule;

namespace MysticLight3.Animation_Sync
{
    /// <summary>
    /// Interaction logic for UC_Panel_Sync5.xaml
    /// </summary>
    public partial class UC_Panel_Sync5 : UserControl
    {
        /// <summary>
        /// The seven slots match the seven device codes in the switch, in order from M02 at 0 to
        /// T0C at 6, and each stays null until started.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[7];
        private int SleepTime = 10;   // 1000/100(upgrade effect time)=10

        public UC_Panel_Sync5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Colours the device of ItemType; the panel draws a device as one, so the part (index,
        /// DeviceIndex, ItemIndex) takes the colour of its whole device.
        /// </summary>
        public void SetStyleLed(string ItemType, int index, sbyte DeviceIndex, sbyte ItemIndex, byte r, byte g, byte b, byte alpha)
        {
            // The position arguments are dropped; SyncPanelLed receives only this panel, the type
            // and the colour channels.
            SyncPanelLed.SetStyleLed(this, ItemType, r, g, b, alpha);
        }

        public void SetStyleEffect(string device, bool bStart)
        {
            int i;

            // Stopping ignores device and goes through every slot, so one call halts every rainbow
            // the panel has started.
            if (!bStart)
            {
                for (i = 0; i < Array_Storyboard.Length; i++)
                {
                    // Slots left null by a device that never started or by a failed lookup are
                    // passed over.
                    if (Array_Storyboard[i] != null)
                        Array_Storyboard[i].Stop();
                }
            }
            else
            {
                //must add Thread.sleep,else storyboard.resource can not catch the newest resource
                System.Threading.Thread.Sleep(SleepTime);
                // A device code not listed here starts nothing, but the delay has already been
                // spent.
                switch (device)
                {
                    case "M02":
                        // The M02 rainbow path gets a transparent fill before its storyboard
                        // begins.
                        Path_spb_Trident_Rainbow.Fill = Brushes.Transparent;
                        // TryFindResource gives null, not an exception, when the key cannot be
                        // found, and that null replaces any earlier storyboard in the slot.
                        Array_Storyboard[0] = TryFindResource("Animations_Rainbow_spb") as Storyboard;
                        if (Array_Storyboard[0] != null)
                            Array_Storyboard[0].Begin();
                        break;
                    case "T06":
                        Array_Storyboard[1] = TryFindResource("Animations_Rainbow_keyboard") as Storyboard;
                        if (Array_Storyboard[1] != null)
                            Array_Storyboard[1].Begin();
                        break;
                    case "T07":
                        Array_Storyboard[2] = TryFindResource("Animations_Rainbow_mouse") as Storyboard;
                        if (Array_Storyboard[2] != null)
                            Array_Storyboard[2].Begin();
                        break;
                    case "T08":
                        Array_Storyboard[3] = TryFindResource("Animations_Rainbow_headset") as Storyboard;
                        if (Array_Storyboard[3] != null)
                            Array_Storyboard[3].Begin();
                        break;
                    case "T0A":
                        Array_Storyboard[4] = TryFindResource("Animations_Rainbow_mousepad") as Storyboard;
                        if (Array_Storyboard[4] != null)
                            Array_Storyboard[4].Begin();
                        break;
                    case "T0B":
                        Array_Storyboard[5] = TryFindResource("Animations_Rainbow_heaset_stand") as Storyboard;
                        if (Array_Storyboard[5] != null)
                            Array_Storyboard[5].Begin();
                        break;
                    case "T0C":
                        Array_Storyboard[6] = TryFindResource("Animations_Rainbow_monitor") as Storyboard;
                        if (Array_Storyboard[6] != null)
                            Array_Storyboard[6].Begin();
                        break;
                    default:
                        break;
                }
            }
        }

    }
}
