/*
 * Runs a persistent-lighting settings panel in which six style buttons, a fan-number combo box and
 * a color palette drive a preview panel in Canvas_DevicePanel. Apply saves the choice to the
 * registry value "PersistenceInfo" and sends it out through Class_NDA.NDA_SetI2C. The constructor
 * builds the buttons, restores any saved settings and wires the palette; initial() must be called
 * afterwards to start the background poll and draw the first preview. Every UI handler rereads the
 * registry value "GPU_fanRPM" into bZero and then calls SetAnimation, which forwards bZero, the
 * style, the fan count and the current RGB to the preview panel. The poll thread refreshes through
 * the Dispatcher only when that value's zero-ness changes, and Back stops the thread and switches
 * the preview to style 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using Microsoft.Win32;//Registry
using System.Windows.Interop;
using System.Net.NetworkInformation;
using System.Timers;
using System.IO.Ports;
using System.Management;
using MLModule;
using MysticLight3.Animation_VGA;

namespace MysticLight3
{
    /// <summary>
    /// UC_Panel_VGA_Persistence.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_VGA_Persistence : UserControl
    {
        /// <summary>
        /// Parameterless delegate used to marshal ShowAnimation onto the UI thread with
        /// Dispatcher.Invoke.
        /// </summary>
        delegate void Show_Animation();
        /// <summary>
        /// Selected style, 0 to 5, equal to the position of the chosen button in StyleZone; it
        /// starts at 1 to match the "Default" button that the constructor checks.
        /// </summary>
        int iStyleIndex = 1;
        private ThreadStart ThreadStart_Monitor;
        private Thread Thread_Monitor;
        public UC_Panel_2080Ti_LIGNTNING_Persistence Panel_2080Ti_LIGNTNING_Persistence;
        /// <summary>
        /// Four RGB triples, one per palette block, restored from the registry in the constructor
        /// and rebuilt from the palette on Apply.
        /// </summary>
        byte[][] Array_ColorBlock;
        bool bEvent;//事件觸發後的flag，如果cs程式正在設值，不要再觸發，
        /// <summary>
        /// True when the registry value "GPU_fanRPM" is 0 or cannot be parsed as an int; the UI
        /// handlers and the poll thread both write it, and the poll thread compares against it to
        /// spot changes.
        /// </summary>
        bool bZero = true;

        public UC_Panel_VGA_Persistence()
        {
            InitializeComponent();

            // Buttons are added in order 0 to 5, so a button's position in StyleZone equals the
            // number passed to its constructor; the restore code indexes StyleZone by the saved
            // style on that basis.
            UserControl_StyleBTN mUC = new UserControl_StyleBTN("Off", 0);
            mUC.Height = 80;
            mUC.Margin = new Thickness(0, 0, 0, 0);
            mUC.StyleName.Checked += StyleName_Checked;
            mUC.main_canvas.MouseDown += main_canvas_MouseDown;
            StyleZone.Children.Add(mUC);

            mUC = new UserControl_StyleBTN("Default", 1);
            mUC.Height = 80;
            mUC.Margin = new Thickness(0, 0, 0, 0);
            // Checked before the handler is attached on the next line, so marking the default
            // raises no StyleName_Checked.
            mUC.StyleName.IsChecked = true;
            mUC.StyleName.Checked += StyleName_Checked;
            mUC.main_canvas.MouseDown += main_canvas_MouseDown;
            StyleZone.Children.Add(mUC);

            mUC = new UserControl_StyleBTN("Breathing", 2);
            mUC.Height = 80;
            mUC.Margin = new Thickness(0, 0, 0, 0);
            mUC.StyleName.Checked += StyleName_Checked;
            mUC.main_canvas.MouseDown += main_canvas_MouseDown;
            StyleZone.Children.Add(mUC);

            mUC = new UserControl_StyleBTN("Flashing", 3);
            mUC.Height = 80;
            mUC.Margin = new Thickness(0, 0, 0, 0);
            mUC.StyleName.Checked += StyleName_Checked;
            mUC.main_canvas.MouseDown += main_canvas_MouseDown;
            StyleZone.Children.Add(mUC);

            mUC = new UserControl_StyleBTN("NoAnimation", 4);
            mUC.Height = 80;
            mUC.Margin = new Thickness(0, 0, 0, 0);
            mUC.StyleName.Checked += StyleName_Checked;
            mUC.main_canvas.MouseDown += main_canvas_MouseDown;
            StyleZone.Children.Add(mUC);

            mUC = new UserControl_StyleBTN("Rainbow", 5);
            mUC.Height = 80;
            mUC.Margin = new Thickness(0, 0, 0, 0);
            mUC.StyleName.Checked += StyleName_Checked;
            mUC.main_canvas.MouseDown += main_canvas_MouseDown;
            StyleZone.Children.Add(mUC);

            Canvas_DevicePanel.Children.Clear();
            // Created before the combo box setup and style restore below, both of which can lead
            // into SetAnimation; SetAnimation skips its call while this field is null.
            Panel_2080Ti_LIGNTNING_Persistence = new UC_Panel_2080Ti_LIGNTNING_Persistence();
            Canvas_DevicePanel.Children.Add(Panel_2080Ti_LIGNTNING_Persistence);

            // A non-numeric value throws inside the try and leaves iCount at 0, so bZero starts
            // true.
            string strRegScanCount = CRegistry.GetKeyValue("LED", "GPU_fanRPM");
            int iCount = 0;
            try
            {
                iCount = Convert.ToInt32(strRegScanCount);
            }
            catch { }

            bZero = iCount == 0;
            // The three items have indices 0, 1 and 2, and SetAnimation multiplies the index by 7,
            // so the preview gets 0, 7 or 14, the same as the item text. The box stays disabled
            // until style 3, 4 or 5 is checked.
            ComboBox_FanNumbers.Items.Add("0");
            ComboBox_FanNumbers.Items.Add("7");
            ComboBox_FanNumbers.Items.Add("14");
            ComboBox_FanNumbers.SelectedIndex = 0;
            ComboBox_FanNumbers.IsEnabled = false;

            // Default colors for the four blocks plus red for the custom color; these apply when
            // nothing is saved or a saved field fails to parse.
            Array_ColorBlock = new byte[4][];
            Array_ColorBlock[0] = new byte[] { 244, 161, 121 };
            Array_ColorBlock[1] = new byte[] { 244, 196, 120 };
            Array_ColorBlock[2] = new byte[] { 253, 250, 107 };
            Array_ColorBlock[3] = new byte[] { 29, 191, 255 };
            byte[] aryCustomColor = new byte[] { 255, 0, 0 };

            // Saved layout is "style|fanIndex|r,g,b,r,g,b,r,g,b,r,g,b,|r,g,b" as written by
            // Button_Apply_Click; for example "3|1|...|255,0,0" restores Flashing, the "7" fan
            // item and a red custom color.
            string sRGBInfo = CRegistry.GetKeyValue("LED", "PersistenceInfo");
            if (sRGBInfo != "")
            {
                string[] strBuf = sRGBInfo.Split(new char[] { '|' });
                // This local shadows the field, and an unparseable style stays 0 (Off); the
                // assignment to this.iStyleIndex below copies the result into the field.
                int iStyleIndex = 0;
                try
                {
                    iStyleIndex = Convert.ToInt32(strBuf[0]);
                }
                catch { }

                UserControl_StyleBTN ustyle = StyleZone.Children[iStyleIndex] as UserControl_StyleBTN;
                // For any index other than 1, this change raises StyleName_Checked, which unchecks
                // the other buttons including "Default", stores the style and sets the palette and
                // combo box enabled states.
                ustyle.StyleName.IsChecked = true;
                ustyle.SetState(true);
                this.iStyleIndex = iStyleIndex;

                iCount = 0;
                try
                {
                    iCount = Convert.ToInt32(strBuf[1]);
                }
                catch { }
                // The saved value is the combo box index (0, 1 or 2), not the 0/7/14 text.
                ComboBox_FanNumbers.SelectedIndex = iCount;

                // The saved block list ends with a comma, so the split yields a thirteenth empty
                // entry that is never read. If any of the first twelve entries is missing or not a
                // byte, blocks assigned before the failure keep their new values and the rest keep
                // the defaults.
                string[] strBuf2 = strBuf[2].Split(new char[] { ',' });
                try
                {
                    Array_ColorBlock[0] = new byte[] { Convert.ToByte(strBuf2[0]), Convert.ToByte(strBuf2[1]), Convert.ToByte(strBuf2[2]) };
                    Array_ColorBlock[1] = new byte[] { Convert.ToByte(strBuf2[3]), Convert.ToByte(strBuf2[4]), Convert.ToByte(strBuf2[5]) };
                    Array_ColorBlock[2] = new byte[] { Convert.ToByte(strBuf2[6]), Convert.ToByte(strBuf2[7]), Convert.ToByte(strBuf2[8]) };
                    Array_ColorBlock[3] = new byte[] { Convert.ToByte(strBuf2[9]), Convert.ToByte(strBuf2[10]), Convert.ToByte(strBuf2[11]) };
                }
                catch { }

                // Same partial rule: custom channels parsed before a failure keep their new
                // values.
                strBuf2 = strBuf[3].Split(new char[] { ',' });
                try
                {
                    aryCustomColor[0] = Convert.ToByte(strBuf2[0]);
                    aryCustomColor[1] = Convert.ToByte(strBuf2[1]);
                    aryCustomColor[2] = Convert.ToByte(strBuf2[2]);
                }
                catch { }
            }

            // Runs whether or not settings were saved, so the palette always starts with four
            // block colors and a custom color.
            ColorPalette.InitBlockColor(Array_ColorBlock, aryCustomColor);
            ColorPalette.SetSelectionEnable(4, false);
           
            // Same rule as StyleName_Checked, where Off, Default and Rainbow disable the palette.
            // It is applied again after InitBlockColor and reads the field, which is 1 unless a
            // saved style was restored.
            if (iStyleIndex <= 1 || iStyleIndex == 5)
            {
                ColorPalette.IsEnabled = false;
            }
            // ColorChangeCallBack returns Func<object>, which fits the delegate's object result;
            // the palette runs it whenever it invokes SetColorCallback.
            ColorPalette.SetColorCallback += new Func<object>(ColorChangeCallBack);
        }
        /// <summary>
        /// Must run after construction: starts the 2-second poll on a background thread, which does
        /// not keep the process alive, then draws the first preview.
        /// </summary>
        public void initial()
        {
            ThreadStart_Monitor = new ThreadStart(TimerMonitor);
            Thread_Monitor = new Thread(ThreadStart_Monitor);
            Thread_Monitor.IsBackground = true;
            Thread_Monitor.Start();
            SetAnimation();
        }
        /// <summary>
        /// Stops the poll thread, switches the preview to style 0 with fan count 0, calls
        /// App.main_window.OLED_Close and collapses the panel; a later initial() call starts a
        /// fresh thread.
        /// </summary>
        void Button_Back_Click(object sender, RoutedEventArgs e)
        {
            if (Thread_Monitor != null)
            {
                Thread_Monitor.Abort();
            }
            SetAnimationOff();
            App.main_window.OLED_Close();
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds the settings string, saves it, sends the style through NDA_SetI2C, then refreshes
        /// the preview. The palette's enabled state, focused block and custom R/G/B text are
        /// captured first and written back after InitBlockColor, so the user's editing state
        /// survives the rebuild.
        /// </summary>
        void Button_Apply_Click(object sender, RoutedEventArgs e)
        {
            string strRGBInfo = "";
            strRGBInfo += iStyleIndex.ToString() + "|";
            strRGBInfo += ComboBox_FanNumbers.SelectedIndex.ToString() + "|";

            bool bPaletteState = ColorPalette.Array_PathBlock[0].IsEnabled;
            int iBlockIndex = ColorPalette.ColorBlockFocus;
            byte[] aryTempCustomColor = new byte[3];
            aryTempCustomColor[0] = Convert.ToByte(ColorPalette.Text_ColorR.Text);
            aryTempCustomColor[1] = Convert.ToByte(ColorPalette.Text_ColorG.Text);
            aryTempCustomColor[2] = Convert.ToByte(ColorPalette.Text_ColorB.Text);

            string ColorInfo = "";
            Array_ColorBlock = new byte[4][];
            // GetCurrentRGB is read after moving ColorBlockFocus to each block in turn; for blocks
            // (244,161,121) and (244,196,120), ColorInfo grows to "244,161,121,244,196,120," with
            // a trailing comma.
            for (int i = 0; i < 4; i++)
            {
                ColorPalette.ColorBlockFocus = i;
                Array_ColorBlock[i] = new byte[] { ColorPalette.GetCurrentRGB[0], ColorPalette.GetCurrentRGB[1], ColorPalette.GetCurrentRGB[2] };
                ColorInfo += ColorPalette.GetCurrentRGB[0].ToString()
                 + "," + ColorPalette.GetCurrentRGB[1].ToString()
                 + "," + ColorPalette.GetCurrentRGB[2].ToString() + ",";
            }

            ColorPalette.InitBlockColor(Array_ColorBlock, aryTempCustomColor);
            ColorPalette.IsEnabled = bPaletteState;
            ColorPalette.SetSelectionEnable(4, false);
            // Focus returns to the user's block before the switch below, so the GetCurrentRGB
            // reads there happen with that block focused.
            ColorPalette.ColorBlockFocus = iBlockIndex;
            ColorPalette.Text_ColorR.Text = aryTempCustomColor[0].ToString();
            ColorPalette.Text_ColorG.Text = aryTempCustomColor[1].ToString();
            ColorPalette.Text_ColorB.Text = aryTempCustomColor[2].ToString();

            strRGBInfo += ColorInfo + "|";
            strRGBInfo += aryTempCustomColor[0].ToString()
                + "," + aryTempCustomColor[1].ToString()
                + "," + aryTempCustomColor[2].ToString();


            // Saved before any device call, so the registry holds the new settings even if a later
            // call fails.
            CRegistry.SetKeyValue("LED", "PersistenceInfo", strRGBInfo, RegistryValueKind.String);

            // Every apply starts with NDA_SetI2C(0, 0x72, 0x50, 0x00), and style 0 adds nothing
            // more. Each call is followed by a 20 ms sleep on the UI thread, so applying style 3
            // (seven calls) blocks for about 140 ms.
            Class_NDA.NDA_SetI2C(0, 0x72, 0x50, 0x00);
            Thread.Sleep(20);
            switch (iStyleIndex)
            {
                case 1:
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x50, 0x02);
                    Thread.Sleep(20);
                    break;
                case 2:
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x50, 0x03);
                    Thread.Sleep(20);
                    // Styles 2 to 4 pass the red, green and blue bytes of GetCurrentRGB as three
                    // separate calls.
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x51, ColorPalette.GetCurrentRGB[0]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x52, ColorPalette.GetCurrentRGB[1]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x53, ColorPalette.GetCurrentRGB[2]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x55, 0x14);
                    Thread.Sleep(20);
                    break;
                case 3:
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x50, 0x03);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x51, ColorPalette.GetCurrentRGB[0]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x52, ColorPalette.GetCurrentRGB[1]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x53, ColorPalette.GetCurrentRGB[2]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x56, 0x14);
                    Thread.Sleep(20);
                    // Styles 3, 4 and 5 pass the raw combo box index (0, 1 or 2), not the count
                    // times 7 that the preview uses.
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x57, ComboBox_FanNumbers.SelectedIndex);
                    Thread.Sleep(20);
                    break;
                case 4:
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x50, 0x03);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x51, ColorPalette.GetCurrentRGB[0]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x52, ColorPalette.GetCurrentRGB[1]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x53, ColorPalette.GetCurrentRGB[2]);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x57, ComboBox_FanNumbers.SelectedIndex);
                    Thread.Sleep(20);
                    break;
                case 5:
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x50, 0x01);
                    Thread.Sleep(20);
                    Class_NDA.NDA_SetI2C(0, 0x72, 0x57, ComboBox_FanNumbers.SelectedIndex);
                    Thread.Sleep(20);
                    break;
            }

            // Reread so the preview drawn after apply matches the current registry value.
            string strRegScanCount = CRegistry.GetKeyValue("LED", "GPU_fanRPM");
            int iCount = 0;
            try
            {
                iCount = Convert.ToInt32(strRegScanCount);
            }
            catch { }
            bZero = iCount == 0;

            SetAnimation();
        }
        /// <summary>
        /// Acts as a radio group: unchecks and resets every style button, re-checks the sender,
        /// takes the style from its Tag, enables the controls that style uses, then refreshes the
        /// preview. bEvent stays set for the whole body, so Checked events raised by these changes
        /// return at once.
        /// </summary>
        void StyleName_Checked(object sender, RoutedEventArgs e)
        {
            if (bEvent == false)
            {
                bEvent = true;
                for (int i = 0; i < StyleZone.Children.Count; i++)
                {
                    if (StyleZone.Children[i] != null)
                    {
                        UserControl_StyleBTN ustyle = StyleZone.Children[i] as UserControl_StyleBTN;
                        ustyle.StyleName.IsChecked = false;
                        ustyle.SetState(false);
                    }
                }

                var StyleNameBox = sender as CheckBox;
                StyleNameBox.IsChecked = true;
                iStyleIndex = Convert.ToInt32(StyleNameBox.Tag);

                // The palette is used by styles 2, 3 and 4, the fan combo box by 3, 4 and 5, and
                // styles 0 and 1 use neither.
                switch (iStyleIndex)
                {
                    case 0:
                        ColorPaletteEnable(false);
                        ComboBox_FanNumbers.IsEnabled = false;
                        break;
                    case 1:
                        ColorPaletteEnable(false);
                        ComboBox_FanNumbers.IsEnabled = false;
                        break;
                    case 2:
                        ColorPaletteEnable(true);
                        ComboBox_FanNumbers.IsEnabled = false;
                        break;
                    case 3:
                        ColorPaletteEnable(true);
                        ComboBox_FanNumbers.IsEnabled = true;
                        break;
                    case 4:
                        ColorPaletteEnable(true);
                        ComboBox_FanNumbers.IsEnabled = true;
                        break;
                    case 5:
                        ColorPaletteEnable(false);
                        ComboBox_FanNumbers.IsEnabled = true;
                        break;
                }

                string strRegScanCount = CRegistry.GetKeyValue("LED", "GPU_fanRPM");
                int iCount = 0;
                try
                {
                    iCount = Convert.ToInt32(strRegScanCount);
                }
                catch { }
                bZero = iCount == 0;

                SetAnimation();
                bEvent = false;
            }
        }
        /// <summary>
        /// Refreshes the preview on any click on a style canvas, even when no Checked event
        /// follows, such as re-clicking the button already checked.
        /// </summary>
        void main_canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRegScanCount = CRegistry.GetKeyValue("LED", "GPU_fanRPM");
            int iCount = 0;
            try
            {
                iCount = Convert.ToInt32(strRegScanCount);
            }
            catch { }
            bZero = iCount == 0;

            SetAnimation();
        }
        /// <summary>
        /// Reads ColorBlockFocus before changing IsEnabled and restores it afterwards, so the
        /// focused block survives the change; SetSelectionEnable(4, false) is reapplied each time.
        /// </summary>
        public void ColorPaletteEnable(bool state)
        {
            int c = ColorPalette.ColorBlockFocus;
            ColorPalette.IsEnabled = state;
            ColorPalette.SetSelectionEnable(4, false);
            ColorPalette.ColorBlockFocus = c;
        }
        /// <summary>
        /// A new fan count changes the value SetAnimation passes (index times 7), so the preview is
        /// redrawn.
        /// </summary>
        private void ComboBox_FanNumbers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string strRegScanCount = CRegistry.GetKeyValue("LED", "GPU_fanRPM");
            int iCount = 0;
            try
            {
                iCount = Convert.ToInt32(strRegScanCount);
            }
            catch { }
            bZero = iCount == 0;

            SetAnimation();
        }
        /// <summary>
        /// Registered as the palette's SetColorCallback in the constructor; it refreshes bZero and
        /// the preview and returns null.
        /// </summary>
        public Func<object> ColorChangeCallBack()
        {
            string strRegScanCount = CRegistry.GetKeyValue("LED", "GPU_fanRPM");
            int iCount = 0;
            try
            {
                iCount = Convert.ToInt32(strRegScanCount);
            }
            catch { }
            bZero = iCount == 0;

            SetAnimation();
            return null;
        }
        /// <summary>
        /// Loops on the background thread started by initial(), rereading "GPU_fanRPM" every 2
        /// seconds. Only when the value's zero-ness differs from bZero does it update bZero and run
        /// SetAnimation on the UI thread through Dispatcher.Invoke, since SetAnimation reads the
        /// combo box and palette. For example, readings 0, 0, 1200 cause a single refresh on the
        /// third poll.
        /// </summary>
        void TimerMonitor()
        {
            while (true)
            {
                string strRegScanCount = CRegistry.GetKeyValue("LED", "GPU_fanRPM");
                int iCount = 0;
                try
                {
                    iCount = Convert.ToInt32(strRegScanCount);
                }
                catch { }
               
                bool bCheckZero = iCount == 0;
                if (bZero != bCheckZero)
                {
                    bZero = bCheckZero;
                    this.Dispatcher.Invoke(new Show_Animation(ShowAnimation));
                }
                Thread.Sleep(2000);
            }
        }
        void ShowAnimation()
        {
            SetAnimation();
        }
        /// <summary>
        /// Pushes the current state to the preview: bZero, the style, the fan count as index times
        /// 7 (index 2 gives 14) and the palette's current RGB; does nothing while the preview panel
        /// is null.
        /// </summary>
        void SetAnimation()
        {
            if (Panel_2080Ti_LIGNTNING_Persistence != null)
            {
                Panel_2080Ti_LIGNTNING_Persistence.SetStyleEffect(bZero, iStyleIndex, ComboBox_FanNumbers.SelectedIndex * 7, ColorPalette.GetCurrentRGB);
            }
        }
        /// <summary>
        /// Same call with style 0 and fan count 0, keeping bZero and the current RGB.
        /// </summary>
        void SetAnimationOff()
        {
            if (Panel_2080Ti_LIGNTNING_Persistence != null)
            {
                Panel_2080Ti_LIGNTNING_Persistence.SetStyleEffect(bZero, 0, 0, ColorPalette.GetCurrentRGB);
            }
        }
    }
}
