/*
 * Runs a sync panel's rainbow animations. With bStart true, SetStyleEffect maps a device code to a
 * named Storyboard resource, stores it in a slot of Array_Storyboard and begins it. With bStart
 * false, it stops whatever the slots hold. SetStyleLed passes the colour straight to
 * SyncPanelLed.SetStyleLed. The slots are the only state shared between calls, so a stop reaches
 * only storyboards that earlier starts found and stored.
 */
namespace MysticLight3.Animation_Sync
{
    #region UC_Panel_Sync6

    /// <summary>
    /// UC_Panel_Sync6.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Sync6 : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// The switch below indexes these slots: 0 for M02, 1 for V01, V02 and T06, and 2 to 6 for
        /// T07, T08, T0A, T0B and T0C. A slot stays null until a start finds its resource.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[7];
        /// <summary>
        /// This is the number of milliseconds each start call blocks the calling thread; stop calls
        /// return before the wait.
        /// </summary>
        private int SleepTime = 10;

        /// <summary>
        /// 類別建構子
        /// </summary>
        public UC_Panel_Sync6()
        {
            this.InitializeComponent();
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
        /// 設定動畫樣式
        /// </summary>
        /// <param name="device">裝置</param>
        /// <param name="bStart">開始/停止</param>
        public void SetStyleEffect(string device, bool bStart)
        {
            if (!bStart)
            {
                for (int index = 0; index < this.Array_Storyboard.Length; index++)
                {
                    if (this.Array_Storyboard[index] != null)
                    {
                        this.Array_Storyboard[index].Stop();
                    }
                }
                return;
            }

            // The wait comes before the switch, so it is spent even for a code no case matches,
            // and that code then begins nothing.
            System.Threading.Thread.Sleep(this.SleepTime);

            switch (device)
            {
                case "M02":
                    // The M02 shape is cleared before its storyboard begins, and the stop branch
                    // never restores this Fill.
                    this.Path_spb_rainbow.Fill = System.Windows.Media.Brushes.Transparent;

                    // If the key is missing, TryFindResource gives null; if the resource is not a
                    // Storyboard, the as cast gives null. Either way the slot becomes null,
                    // nothing begins, and the stop loop skips it.
                    this.Array_Storyboard[0] = TryFindResource("Animations_Rainbow_spb") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }

                    break;
                case "V01":
                case "V02":
                    // V01, V02 and T06 share slot 1, so each start overwrites the last reference.
                    // For example, start V01 and then T06: slot 1 holds the keyboard storyboard,
                    // and a stop calls Stop on that one only.
                    this.Array_Storyboard[1] = TryFindResource("Animations_Rainbow_vga") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[1] != null)
                    {
                        this.Array_Storyboard[1].Begin();
                    }

                    break;
                case "T06":
                    this.Array_Storyboard[1] = TryFindResource("Animations_Rainbow_keyboard") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[1] != null)
                    {
                        this.Array_Storyboard[1].Begin();
                    }
                    break;
                case "T07":
                    this.Array_Storyboard[2] = TryFindResource("Animations_Rainbow_mouse") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[2] != null)
                    {
                        this.Array_Storyboard[2].Begin();
                    }
                    break;
                case "T08":
                    this.Array_Storyboard[3] = TryFindResource("Animations_Rainbow_headset") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[3] != null)
                    {
                        this.Array_Storyboard[3].Begin();
                    }
                    break;
                case "T0A":
                    this.Array_Storyboard[4] = TryFindResource("Animations_Rainbow_mousepad") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[4] != null)
                    {
                        this.Array_Storyboard[4].Begin();
                    }
                    break;
                case "T0B":
                    this.Array_Storyboard[5] = TryFindResource("Animations_Rainbow_heaset_stand") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[5] != null)
                    {
                        this.Array_Storyboard[5].Begin();
                    }
                    break;
                case "T0C":
                    this.Array_Storyboard[6] = TryFindResource("Animations_Rainbow_monitor") as System.Windows.Media.Animation.Storyboard;
                    if (this.Array_Storyboard[6] != null)
                    {
                        this.Array_Storyboard[6].Begin();
                    }
                    break;
            }
        }
    }

    #endregion UC_Panel_Sync6
}
