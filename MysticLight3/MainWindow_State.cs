using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using MLModule;
using SyncData;
using Path = System.Windows.Shapes.Path;

namespace MysticLight3
{
    /// <summary>
    /// The main window's state, its start and the handlers its other parts name: the sync row and
    /// the device zone are built from the part list, the preview panel of the selected device is
    /// shown, and Apply hands the settings to the device side (the part list file and the SDK
    /// value for one device; ML3.cfg and the StartAllSync value for all sync).
    /// </summary>
    public partial class MainWindow
    {
        #region State
        /// <summary>
        /// Milliseconds the device side gets to take a new ML3.cfg before the preview threads start
        /// again.
        /// </summary>
        private int AllDelayTime = 500;

        /// <summary>
        /// The parts of the device shown in the device zone, in part-list order.
        /// </summary>
        private List<PartItem> tempList = new List<PartItem>();

        /// <summary>
        /// The parts (positions in CLEDParser.List_PartItem) that follow each all-sync style; list_All
        /// holds them in the AllSyncStyle order 0 Off, 1 Rainbow, 2 ColorShift, 3 Lapped, 4 Sequence,
        /// 5 Music, 6 Marquee, 7 Breathing, 8 Flashing, 9 NoAnimation (ChangeAllLists).
        /// </summary>
        private List<int> list_Off = new List<int>();
        private List<int> list_Rainbow = new List<int>();
        private List<int> list_ColorShift = new List<int>();
        private List<int> list_Lapped = new List<int>();
        private List<int> list_Sequence = new List<int>();
        private List<int> list_Music = new List<int>();
        private List<int> list_Marquee = new List<int>();
        private List<int> list_Breathing = new List<int>();
        private List<int> list_Flashing = new List<int>();
        private List<int> list_NoAnimation = new List<int>();
        private List<List<int>> list_All = new List<List<int>>();
        /// <summary>
        /// The names of the all-sync styles, in the same order.
        /// </summary>
        private List<string> listAllSyncStyles = new List<string> { "Off", "Rainbow", "ColorShift", "Lapped", "Sequence", "Music", "Marquee", "Breathing", "Flashing", "NoAnimation" };

        /// <summary>
        /// The colour of each all-sync style that has one; the loaded default is red.
        /// </summary>
        private byte NoAnimation_R = 255, NoAnimation_G, NoAnimation_B;
        private byte Breathing_R = 255, Breathing_G, Breathing_B;
        private byte Flashing_R = 255, Flashing_G, Flashing_B;
        private byte Marquee_R = 255, Marquee_G, Marquee_B;
        private byte Music_R = 255, Music_G, Music_B;

        private int CurrentAllSyncStyleIndex;
        private byte CurrentAllSyncR = 255, CurrentAllSyncG, CurrentAllSyncB;
        private string List_SwitchIndex = "";
        /// <summary>
        /// The colour slot picked on the older version's device page (MysticLight2.UserControl_Device).
        /// </summary>
        public int iColorSelect;

        /// <summary>
        /// The sync row: a button per device, its name "MainDevice|start|count" and its style.
        /// </summary>
        private UserControl_SyncBTN[] StackButtonArray = new UserControl_SyncBTN[0];
        private List<string> StackButtonNameArray = new List<string>();
        private List<string> StringStyleArray = new List<string>();
        private int IconCount;

        private const int DeviceButtonArraySize = 10;
        private const int StyleButtonArraySize = 6;
        private UserControl_DeviceBTN[] DeviceButtonArray = new UserControl_DeviceBTN[DeviceButtonArraySize];
        private UserControl_StyleBTN[] StyleButtonArray = new UserControl_StyleBTN[StyleButtonArraySize];
        private int TotalDevicePages, CurrentDevicePage, TotalStylePages, CurrentStylePage;
        /// <summary>
        /// The part being edited (a position in CLEDParser.List_PartItem), the first part of the
        /// device shown, the stack button's tag, and the style picked.
        /// </summary>
        private int CurrentPartIndex, CurrentPartStartIndex, CurrentStyleIndex;
        private string CurrentPartTag = "";
        /// <summary>
        /// The level checked last, counted from 0.
        /// </summary>
        private int CurrentSpeed, CurrentBright;

        /// <summary>
        /// Which sync panel (Panel_Sync0 to Panel_Sync8) shows all sync.
        /// </summary>
        private int MainStyle;

        /// <summary>
        /// The multi colours (MultiColor0 to MultiColor11) and the four zone colours of the B926
        /// desktop, one R, G, B triple each.
        /// </summary>
        internal byte[][] Array_MultiColorValue = new byte[12][];
        internal byte[][] Array_B926MultiColorValue = new byte[4][];
        private byte[][] Array_ColorBlock = new byte[4][];
        private int CurrentMultiColorsIndex, CurrentB926PartIndex;

        private List<CheckBox> listSpeedLevel = new List<CheckBox>();
        private List<CheckBox> listBrightLevel = new List<CheckBox>();
        private List<Path> listMultiColors = new List<Path>();
        private List<UserControl_ProfileItem> listProfiles = new List<UserControl_ProfileItem>();
        private string tempCurrentProfileName = "";

        /// <summary>
        /// Select-all boxes of the device zone and of the B926 zone colours; the control has no
        /// parameterless constructor, so they are made here rather than in the XAML.
        /// </summary>
        internal UserControl_DeviceSelectAll CheckBox_SelectAll;
        internal UserControl_DeviceSelectAll CheckBox_B926_SelectAll;

        /// <summary>
        /// Guards: set while code changes a selection whose handler would otherwise react.
        /// </summary>
        private bool bInited, IsBtnChangeCombo, IsStackBtn, bSelectParty, bStyleEvent;
        private bool IsPartEvent = true;
        private bool bSpeedChecked, bSpeedUnChecked, bBrightChecked, bBrightUnChecked;

        private CoreAudioApi.MMDevice SelectedDevice;
        private int iMusicVolume, iMusicVolumeCount;

        private ThreadStart ThreadStart_TimerSyncNoAnimation, ThreadStart_TimerSyncOff, ThreadStart_TimerSyncRainbow, ThreadStart_TimerSyncBreathing,
            ThreadStart_TimerSyncFlashing, ThreadStart_TimerSyncMarquee, ThreadStart_TimerSyncColorShift, ThreadStart_TimerSyncLapped,
            ThreadStart_TimerSyncSequence, ThreadStart_TimerSyncMusic, ThreadStart_TimerSyncMusicVolume, ThreadStart_TimerRazerSwitchCheck;
        private Thread Thread_TimerSync, Thread_TimerSyncNoAnimation, Thread_TimerSyncOff, Thread_TimerSyncRainbow, Thread_TimerSyncBreathing,
            Thread_TimerSyncFlashing, Thread_TimerSyncMarquee, Thread_TimerSyncColorShift, Thread_TimerSyncLapped,
            Thread_TimerSyncSequence, Thread_TimerSyncMusic, Thread_TimerSyncMusicVolume, Thread_TimerRazerSwitchCheck;

        private PipeServer pipe_server;
        private Window_Information window_Information;
        private UC_Panel_OLED Panel_OLED;
        private UC_Panel_VGA_OLED Panel_VGA_OLED;
        private UC_Panel_VGA_Persistence Panel_VGA_Persistence;
        #endregion State

        public MainWindow()
        {
            InitializeComponent();

            list_All.Add(list_Off);
            list_All.Add(list_Rainbow);
            list_All.Add(list_ColorShift);
            list_All.Add(list_Lapped);
            list_All.Add(list_Sequence);
            list_All.Add(list_Music);
            list_All.Add(list_Marquee);
            list_All.Add(list_Breathing);
            list_All.Add(list_Flashing);
            list_All.Add(list_NoAnimation);

            listSpeedLevel.AddRange(new CheckBox[] { SpeedLevel0, SpeedLevel1, SpeedLevel2, SpeedLevel3, SpeedLevel4 });
            listBrightLevel.AddRange(new CheckBox[] { BrightLevel0, BrightLevel1, BrightLevel2, BrightLevel3, BrightLevel4 });
            listMultiColors.AddRange(new Path[] { MultiColor0, MultiColor1, MultiColor2, MultiColor3, MultiColor4, MultiColor5,
                MultiColor6, MultiColor7, MultiColor8, MultiColor9, MultiColor10, MultiColor11 });
            for (int i = 0; i < Array_MultiColorValue.Length; i++)
                Array_MultiColorValue[i] = new byte[] { 255, 0, 0 };
            for (int i = 0; i < 4; i++)
                Array_B926MultiColorValue[i] = new byte[] { 255, 0, 0 };

            // The preview panels are put in their canvas one at a time by SetMiddleImage.
            Canvas_DevicePanel.Children.Clear();
            Canvas_SyncPanel.Children.Clear();

            CheckBox_SelectAll = new UserControl_DeviceSelectAll("Select All");
            CheckBox_SelectAll.Visibility = Visibility.Collapsed;
            CheckBox_SelectAll.SelectAll.Checked += CheckBox_SelectAll_Checked;
            CheckBox_SelectAll.SelectAll.Unchecked += CheckBox_SelectAll_Unchecked;
            CanvasMain.Children.Add(CheckBox_SelectAll);
            Canvas.SetLeft(CheckBox_SelectAll, 820);
            Canvas.SetTop(CheckBox_SelectAll, 225);

            // The B926 desktop's four zone colours: each button keeps its applied colour as
            // "R,G,B" in PartName.Tag (B926_PartName_Checked reads it back); the select-all box
            // follows them in canB926MultiColors.
            for (int i = 0; i < 4; i++)
            {
                UserControl_DeviceBTN zone = new UserControl_DeviceBTN(0, i, "Color " + (i + 1).ToString());
                zone.Height = 60.0;
                zone.PartName.Tag = string.Join(",", Array_B926MultiColorValue[i]);
                zone.PartName.Checked += B926_PartName_Checked;
                zone.MouseEnterCallback += DeviceMouseEnter;
                zone.MouseLeaveCallback += DeviceMouseLeave;
                zone.CheckedCallback += DeviceChecked;
                canB926MultiColors.Children.Add(zone);
                Canvas.SetLeft(zone, (i % 2) * 300);
                Canvas.SetTop(zone, (i / 2) * 60);
            }
            CheckBox_B926_SelectAll = new UserControl_DeviceSelectAll("Select All");
            CheckBox_B926_SelectAll.SelectAll.Checked += CheckBox_B926_SelectAll_Checked;
            CheckBox_B926_SelectAll.SelectAll.Unchecked += CheckBox_B926_SelectAll_Unchecked;
            canB926MultiColors.Children.Add(CheckBox_B926_SelectAll);
            Canvas.SetTop(CheckBox_B926_SelectAll, 120);

            // A preview panel reports the part hovered or checked on it back to the device zone.
            Panel_7B10_1_Z390.MouseEnterCallback = ImageMouseEnter;
            Panel_7B10_1_Z390.MouseLeaveCallback = ImageMouseLeave;
            Panel_7B10_1_Z390.CheckedCallback = ImageChecked;
            Panel_7B16_1_B360.MouseEnterCallback = ImageMouseEnter;
            Panel_7B16_1_B360.MouseLeaveCallback = ImageMouseLeave;
            Panel_7B16_1_B360.CheckedCallback = ImageChecked;
            Panel_7B17_2_Z390.MouseEnterCallback = ImageMouseEnter;
            Panel_7B17_2_Z390.MouseLeaveCallback = ImageMouseLeave;
            Panel_7B17_2_Z390.CheckedCallback = ImageChecked;
            Panel_7B45_2.MouseEnterCallback = ImageMouseEnter;
            Panel_7B45_2.MouseLeaveCallback = ImageMouseLeave;
            Panel_7B45_2.CheckedCallback = ImageChecked;
            Panel_7B78_1_X470.MouseEnterCallback = ImageMouseEnter;
            Panel_7B78_1_X470.MouseLeaveCallback = ImageMouseLeave;
            Panel_7B78_1_X470.CheckedCallback = ImageChecked;
            Panel_7B92_1_X399.MouseEnterCallback = ImageMouseEnter;
            Panel_7B92_1_X399.MouseLeaveCallback = ImageMouseLeave;
            Panel_7B92_1_X399.CheckedCallback = ImageChecked;
            Panel_7C06_1_X299.MouseEnterCallback = ImageMouseEnter;
            Panel_7C06_1_X299.MouseLeaveCallback = ImageMouseLeave;
            Panel_7C06_1_X299.CheckedCallback = ImageChecked;
            Panel_1080Ti_Lightning_Front.MouseEnterCallback = ImageMouseEnter;
            Panel_1080Ti_Lightning_Front.MouseLeaveCallback = ImageMouseLeave;
            Panel_1080Ti_Lightning_Front.CheckedCallback = ImageChecked;
            Panel_1080Ti_Lightning_Back.MouseEnterCallback = ImageMouseEnter;
            Panel_1080Ti_Lightning_Back.MouseLeaveCallback = ImageMouseLeave;
            Panel_1080Ti_Lightning_Back.CheckedCallback = ImageChecked;
            Panel_1080Ti_TRIO_Front.MouseEnterCallback = ImageMouseEnter;
            Panel_1080Ti_TRIO_Front.MouseLeaveCallback = ImageMouseLeave;
            Panel_1080Ti_TRIO_Front.CheckedCallback = ImageChecked;
            Panel_1080Ti_TRIO_Back.MouseEnterCallback = ImageMouseEnter;
            Panel_1080Ti_TRIO_Back.MouseLeaveCallback = ImageMouseLeave;
            Panel_1080Ti_TRIO_Back.CheckedCallback = ImageChecked;
            Panel_B926_1.MouseEnterCallback = ImageMouseEnterB926;
            Panel_B926_1.MouseLeaveCallback = ImageMouseLeaveB926;
            Panel_B926_1.CheckedCallback = ImageCheckedB926;
        }

        #region Start and close
        /// <summary>
        /// Builds the sync row from the part list that the device side's start has kept and read
        /// (a button per device: its parts follow each other in the part list; a graphics card is
        /// told apart by its adapter, ExtendParameter1[1]) and the profile
        /// list, takes the saved groups of ML3.cfg and the all-sync values, and shows the first
        /// device.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < CLEDParser.List_PartItem.Count;)
            {
                PartItem item = CLEDParser.List_PartItem[i];
                int count = 1;
                while (i + count < CLEDParser.List_PartItem.Count && CLEDParser.List_PartItem[i + count].MainDevice == item.MainDevice
                    && (item.ItemType.IndexOf("V") < 0 || CLEDParser.List_PartItem[i + count].ExtendParameter1[1] == item.ExtendParameter1[1]))
                    count++;
                StackButtonNameArray.Add(item.MainDevice + "|" + i.ToString() + "|" + count.ToString());
                StringStyleArray.Add(ButtonStyle(item.ItemType));
                i += count;
            }
            IconCount = StackButtonNameArray.Count;
            StackButtonArray = new UserControl_SyncBTN[IconCount];
            InitialFunctionStackBtnArray(IconCount - 1);
            ChangeZone(IconCount, StackButtonArray);

            foreach (string file in Directory.GetFiles(App.DirPath, "*.ML3"))
                ModifyProfileList(0, System.IO.Path.GetFileNameWithoutExtension(file));

            // A value missing (a first start) keeps the field's default.
            int iStyle;
            byte r, g, b;
            if (int.TryParse(CRegistry.GetKeyValue("LED", "CurrentAllSyncStyleIndex"), out iStyle)) CurrentAllSyncStyleIndex = iStyle;
            if (byte.TryParse(CRegistry.GetKeyValue("LED", "CurrentAllSyncR"), out r)) CurrentAllSyncR = r;
            if (byte.TryParse(CRegistry.GetKeyValue("LED", "CurrentAllSyncG"), out g)) CurrentAllSyncG = g;
            if (byte.TryParse(CRegistry.GetKeyValue("LED", "CurrentAllSyncB"), out b)) CurrentAllSyncB = b;
            if (File.Exists(App.DirPath + "ML3.cfg"))
                LoadProfile("ML3.cfg", false);

            // The Razer switch shows its stored state; the handlers are hooked before it is set,
            // so a stored ON is handed to the device side as a click on the box would.
            CheckBox_EnableSwitch.Checked += CheckBox_EnableSwitch_Checked;
            CheckBox_EnableSwitch.Unchecked += CheckBox_EnableSwitch_Unchecked;
            CheckBox_EnableSwitch.IsChecked = CRegistry.GetKeyValue("LED", "RazerSwitch") == "ON";

            // A second start of the program sends "SHOWAPP" on this pipe.
            pipe_server = new PipeServer();
            pipe_server.PipeMessage += PipesMessageHandler;
            pipe_server.Listen(App.PipeName);

            if (IconCount > 0)
            {
                IsStackBtn = true;
                SetSyncState(StackButtonArray[0].stack_button);
                IsStackBtn = false;
            }
            ColorPalette.SetColorCallback += ColorChangeCallBack;
            bInited = true;
        }

        /// <summary>
        /// The sync-row style of a device kind (App.xaml: Style_Button_...).
        /// </summary>
        private static string ButtonStyle(string ItemType)
        {
            if (ItemType.IndexOf("V") > -1)
                return "Style_Button_VGA";
            if (ItemType.IndexOf("M0") == 0)
                return "Style_Button_MB";
            switch (ItemType)
            {
                case "S01": return "Style_Button_SLI";
                case "T01": return "Style_Button_DRAM";
                case "T06": return "Style_Button_KeyBoard";
                case "T07": return "Style_Button_Mouse";
                case "T08": return "Style_Button_Earphone";
                case "T09": return "Style_Button_Fan";
                case "T0A": return "Style_Button_Mousemat";
                case "T0B": return "Style_Button_EarphoneStand";
                case "T0C": return "Style_Button_Monitor";
                default: return "Style_Button_SSD";
            }
        }

        /// <summary>
        /// The program ends with its window (App.xaml: ShutdownMode OnMainWindowClose): the pipe is
        /// released and the preview and switch threads stop.
        /// </summary>
        private void Window_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pipe_server != null)
                pipe_server.Relese();
            StopAllSyncThread();
            if (Thread_TimerRazerSwitchCheck != null)
                Thread_TimerRazerSwitchCheck.Abort();
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Minimising hides the window while the program keeps running; a second start of the
        /// program shows it again (PipesMessageHandler).
        /// </summary>
        private void Button_Min_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Button_Setting_Click(object sender, RoutedEventArgs e)
        {
            if (window_Information == null)
                window_Information = new Window_Information();
            window_Information.Show();
            window_Information.Activate();
        }
        #endregion Start and close

        #region OLED and persistence panels
        /// <summary>
        /// The OLED, graphics-card OLED and persistence panels open over the main window, one at a
        /// time; their Back button hides them and calls OLED_Close.
        /// </summary>
        private void ShowPanel(UserControl panel)
        {
            if (panel.Parent == null)
            {
                panel.Background = Brushes.Black;
                panel.Width = CanvasMain.Width;
                panel.Height = CanvasMain.Height - 50;
                CanvasMain.Children.Add(panel);
                Canvas.SetTop(panel, 50);
            }
            panel.Visibility = Visibility.Visible;
            Button_OLED.IsEnabled = false;
            Button_VGA_OLED.IsEnabled = false;
            Button_VGA_Persistence.IsEnabled = false;
        }

        private void Button_OLED_Click(object sender, RoutedEventArgs e)
        {
            if (Panel_OLED == null)
                Panel_OLED = new UC_Panel_OLED();
            ShowPanel(Panel_OLED);
        }

        /// <summary>
        /// The panel drives the graphics card shown, or else the first one in the part list: its
        /// number among the cards (ExtendParameter1[0]).
        /// </summary>
        private void Button_VGA_OLED_Click(object sender, RoutedEventArgs e)
        {
            if (Panel_VGA_OLED == null)
            {
                PartItem card = (tempList.Count > 0 && tempList[0].ItemType.IndexOf("V") > -1) ? tempList[0] : CLEDParser.List_PartItem.Find(x => x.ItemType.IndexOf("V") > -1);
                Panel_VGA_OLED = new UC_Panel_VGA_OLED((card != null && card.ExtendParameter1.Count > 0) ? card.ExtendParameter1[0] : 0);
            }
            ShowPanel(Panel_VGA_OLED);
        }

        private void Button_VGA_Persistence_Click(object sender, RoutedEventArgs e)
        {
            if (Panel_VGA_Persistence == null)
                Panel_VGA_Persistence = new UC_Panel_VGA_Persistence();
            ShowPanel(Panel_VGA_Persistence);
            // Starts the fan polling that Back stops, and draws the preview.
            Panel_VGA_Persistence.initial();
        }

        /// <summary>
        /// A panel's Back: the buttons that open the panels are enabled again.
        /// </summary>
        public void OLED_Close()
        {
            Button_OLED.IsEnabled = true;
            Button_VGA_OLED.IsEnabled = true;
            Button_VGA_Persistence.IsEnabled = true;
        }
        #endregion OLED and persistence panels

        #region Pages
        private void Button_DeviceFirst_Click(object sender, RoutedEventArgs e)
        {
            SetDevicePage(0);
        }

        private void Button_DeviceBack_Click(object sender, RoutedEventArgs e)
        {
            SetDevicePage(CurrentDevicePage - 1);
        }

        private void Button_DeviceNext_Click(object sender, RoutedEventArgs e)
        {
            SetDevicePage(CurrentDevicePage + 1);
        }

        private void Button_DeviceFinal_Click(object sender, RoutedEventArgs e)
        {
            SetDevicePage(TotalDevicePages - 1);
        }

        private void Button_StyleBack_Click(object sender, RoutedEventArgs e)
        {
            SetStylePage(CurrentStylePage - 1);
        }

        private void Button_StyleNext_Click(object sender, RoutedEventArgs e)
        {
            SetStylePage(CurrentStylePage + 1);
        }

        /// <summary>
        /// A page outside 0 to TotalDevicePages - 1 changes nothing.
        /// </summary>
        private void SetDevicePage(int page)
        {
            if (page < 0 || page >= TotalDevicePages || page == CurrentDevicePage)
                return;
            CurrentDevicePage = page;
            IsBtnChangeCombo = true;
            ComboBox_DevicePages.SelectedIndex = CurrentDevicePage;
            IsBtnChangeCombo = false;
            ChangeDeviceZone();
        }

        private void SetStylePage(int page)
        {
            if (page < 0 || page >= TotalStylePages || page == CurrentStylePage)
                return;
            CurrentStylePage = page;
            IsBtnChangeCombo = true;
            ComboBox_StylePages.SelectedIndex = CurrentStylePage;
            IsBtnChangeCombo = false;
            ChangeStyleZone();
        }

        public void ShowDevicePageBtn(bool show)
        {
            Visibility state = show ? Visibility.Visible : Visibility.Hidden;
            Button_DeviceFirst.Visibility = state;
            Button_DeviceBack.Visibility = state;
            Button_DeviceNext.Visibility = state;
            Button_DeviceFinal.Visibility = state;
            ComboBox_DevicePages.Visibility = state;
        }

        public void ShowStylePageBtn(bool show)
        {
            Visibility state = show ? Visibility.Visible : Visibility.Hidden;
            Button_StyleBack.Visibility = state;
            Button_StyleNext.Visibility = state;
            ComboBox_StylePages.Visibility = state;
        }

        /// <summary>
        /// Builds the device buttons of CurrentDevicePage (ten to a page, five in each zone), as
        /// SetSyncState does for the first page; the part being edited is shown checked unless
        /// select-all is on.
        /// </summary>
        public void ChangeDeviceZone()
        {
            bool bSelectAll = CheckBox_SelectAll.SelectAll.IsChecked == true;
            DeviceZone1.Children.Clear();
            DeviceZone2.Children.Clear();
            DeviceButtonArray = new UserControl_DeviceBTN[DeviceButtonArraySize];
            int jIndex = CurrentDevicePage * 10;
            for (int j = 0; j < 10; j++, jIndex++)
            {
                if (jIndex < tempList.Count)
                {
                    UserControl_DeviceBTN device = new UserControl_DeviceBTN(j >= 5 ? 1 : 0, tempList[jIndex].Index, tempList[jIndex].ShowName,
                        !bSelectAll && tempList[jIndex].Index == CurrentPartIndex);
                    device.bSelectAll = bSelectAll;
                    device.Height = 60.0;
                    device.PartName.Checked += PartName_Checked;
                    device.MouseEnterCallback += DeviceMouseEnter;
                    device.MouseLeaveCallback += DeviceMouseLeave;
                    device.CheckedCallback += DeviceChecked;
                    if (j < 5)
                        DeviceZone1.Children.Add(device);
                    else
                        DeviceZone2.Children.Add(device);
                    DeviceButtonArray[j] = device;
                }
            }
        }

        /// <summary>
        /// Builds the style buttons of CurrentStylePage, six to a page: the all-sync styles while
        /// all sync is on, else the styles of the part being edited. The button of
        /// CurrentStyleIndex is checked, which runs StyleName_Checked.
        /// </summary>
        public void ChangeStyleZone()
        {
            bool bAllSync = AllSync.IsChecked == true;
            List<string> styles = new List<string>();
            if (bAllSync)
                styles.AddRange(listAllSyncStyles);
            else if (CurrentPartIndex < CLEDParser.List_PartItem.Count)
                styles.AddRange(CLEDParser.List_PartItem[CurrentPartIndex].Style.ConvertAll(x => x.ToString()));

            StyleZone.Children.Clear();
            StyleButtonArray = new UserControl_StyleBTN[StyleButtonArraySize];
            int jIndex = CurrentStylePage * 6;
            for (int j = 0; j < 6; j++, jIndex++)
            {
                if (jIndex < styles.Count)
                {
                    UserControl_StyleBTN ds = new UserControl_StyleBTN(styles[jIndex], jIndex);
                    ds.Height = 80.0;
                    ds.StyleName.Checked += StyleName_Checked;
                    if (!bAllSync)
                        ds.main_canvas.MouseDown += main_canvas_MouseDown;
                    if (jIndex == CurrentStyleIndex)
                        ds.StyleName.IsChecked = true;
                    StyleZone.Children.Add(ds);
                    StyleButtonArray[j] = ds;
                }
            }
        }
        #endregion Pages

        #region Styles, colours and controls
        /// <summary>
        /// One style is checked at a time. For a part, the controls follow the style: the palette
        /// is off for a part whose colour cannot be set (Filter_Device 2) or during a style listed
        /// in its Filter_Style; a graphics card may take the rainbow block; its zones (SV) have a
        /// direction; a style with a default cycle count (EnumStyleCycle) shows it; the multi
        /// colours show for the graphics-card styles that read them, and the B926 zone colours for
        /// its steady and breathing styles. Then the preview is redrawn.
        /// </summary>
        private void StyleName_Checked(object sender, RoutedEventArgs e)
        {
            if (bStyleEvent)
                return;
            bStyleEvent = true;
            CheckBox StyleNameBox = sender as CheckBox;
            foreach (UserControl_StyleBTN ustyle in StyleButtonArray)
            {
                if (ustyle != null && ustyle.StyleName != StyleNameBox)
                {
                    ustyle.StyleName.IsChecked = false;
                    ustyle.SetState(false);
                }
            }
            StyleNameBox.IsChecked = true;
            CurrentStyleIndex = Convert.ToInt32(StyleNameBox.Tag);

            if (AllSync.IsChecked == true)
            {
                // Off, Rainbow, ColorShift, Lapped and Sequence carry no colour.
                ColorPalette.IsEnabled = CurrentStyleIndex >= 5;
                canCycleNumber.Visibility = Visibility.Hidden;
            }
            else if (tempList.Count > 0)
            {
                PartItem item = CLEDParser.List_PartItem[CurrentPartIndex];
                EnumStyle style = item.Style[CurrentStyleIndex];
                string name = style.ToString();
                int iFocus = ColorPalette.ColorBlockFocus;
                ColorPalette.IsEnabled = item.Filter_Device != 2 && !item.Filter_Style.Contains((int)style);
                ColorPalette.SetSelectionEnable(4, item.ItemType.IndexOf("V") > -1);
                ColorPalette.ColorBlockFocus = (iFocus == 4 && item.ItemType.IndexOf("V") < 0) ? 0 : iFocus;

                canDire.Visibility = (item.ItemType.IndexOf("SV") > -1) ? Visibility.Visible : Visibility.Hidden;

                EnumStyleCycle cycle;
                if (Enum.TryParse(name, out cycle) && cycle != EnumStyleCycle.NULL && (int)cycle > 0)
                {
                    tbxCycleNumber.Text = ((int)cycle).ToString();
                    canCycleNumber.Visibility = Visibility.Visible;
                }
                else
                    canCycleNumber.Visibility = Visibility.Hidden;

                canMultiColors.Visibility = (item.ItemType.IndexOf("V") > -1 && (style == EnumStyle.FadeIn || style == EnumStyle.Breathing || style == EnumStyle.Doubleflashing))
                    ? Visibility.Visible : Visibility.Hidden;
                canB926MultiColors.Visibility = ((tempList[0].MainDevice == "Trident X" || tempList[0].MainDevice == "Trident X Plus") && (style == EnumStyle.NoAnimation || style == EnumStyle.Breathing))
                    ? Visibility.Visible : Visibility.Hidden;
                SetAnimation();
            }
            bStyleEvent = false;
        }

        /// <summary>
        /// A click on a style redraws the preview, also when the style was already checked.
        /// </summary>
        private void main_canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (AllSync.IsChecked != true && tempList.Count > 0)
                SetAnimation();
        }

        /// <summary>
        /// Picks the multi colour to edit: the palette shows it and the colour picked next is
        /// stored in it (ColorChangeCallBack).
        /// </summary>
        private void MultiColors_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            CurrentMultiColorsIndex = Convert.ToInt32((sender as Path).Tag);
            for (int i = 0; i < listMultiColors.Count; i++)
                listMultiColors[i].StrokeThickness = (i == CurrentMultiColorsIndex) ? 3 : 1;
            if (ColorPalette.ColorBlockFocus == 4)
                ColorPalette.ColorBlockFocus = 0;
            ColorPalette.Text_ColorR.Text = Array_MultiColorValue[CurrentMultiColorsIndex][0].ToString();
            ColorPalette.Text_ColorG.Text = Array_MultiColorValue[CurrentMultiColorsIndex][1].ToString();
            ColorPalette.Text_ColorB.Text = Array_MultiColorValue[CurrentMultiColorsIndex][2].ToString();
        }

        /// <summary>
        /// The cycle count takes digits only.
        /// </summary>
        private void tbxCycleNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool digit = (e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9);
            bool edit = e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Tab || e.Key == Key.Enter;
            if (!digit && !edit)
                e.Handled = true;
        }

        /// <summary>
        /// Text pasted in keeps its digits only.
        /// </summary>
        private void tbxCycleNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            string digits = "";
            foreach (char c in tbxCycleNumber.Text)
            {
                if (char.IsDigit(c))
                    digits += c;
            }
            if (digits != tbxCycleNumber.Text)
                tbxCycleNumber.Text = digits;
        }

        /// <summary>
        /// A count left empty or 0 goes back to the style's default.
        /// </summary>
        private void tbxCycleNumber_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            int count;
            EnumStyleCycle cycle;
            if ((!int.TryParse(tbxCycleNumber.Text, out count) || count <= 0) && tempList.Count > 0
                && Enum.TryParse(CLEDParser.List_PartItem[CurrentPartIndex].Style[CurrentStyleIndex].ToString(), out cycle))
                tbxCycleNumber.Text = ((int)cycle).ToString();
        }
        #endregion Styles, colours and controls

        #region Preview panels
        /// <summary>
        /// The preview panel of a device, by its MainDevice as SetAnimation picks it: one panel, or
        /// front and back; none for a device without one. (The SLI bridge goes by its button.)
        /// </summary>
        private UserControl[] DevicePanels(string MainDevice)
        {
            string Market = App.mb_control.MB_Info.Market;
            switch (MainDevice)
            {
                case "Z370 GAMING PRO CARBON":
                case "Z370 GAMING PRO CARBON AC":
                    return new UserControl[] { Panel_7B45_2 };
                case "Z370 Gaming Infinite X":
                case "Z390 Gaming Infinite X Plus 9":
                    return new UserControl[] { Panel_B916_1 };
                case "B360 Gaming Infinite A":
                case "H310 Gaming Infinite":
                    return new UserControl[] { Panel_B915_1 };
                case "Z370 Gaming Aegis Ti3":
                case "Z270 Gaming Aegis Ti3":
                    return new UserControl[] { Panel_B917_1 };
                case "B360 Gaming Aegis 3 8":
                    return new UserControl[] { Panel_B918_1 };
                case "H310 Gaming Nightblade MI3 8":
                    return new UserControl[] { Panel_B919_1 };
                case "H310 Gaming Trident3":
                    return new UserControl[] { Panel_B920_1 };
                case "Trident X":
                case "Trident X Plus":
                    return new UserControl[] { Panel_B926_1 };
                case "Trident A":
                    return new UserControl[] { Panel_B926_1_B360 };
                case "H310 Gaming Infinite S":
                    return new UserControl[] { Panel_B928_1 };
                case "MS-7B22_2":
                    return new UserControl[] { Panel_7B22_2_H370 };
                case "MS-7B22_3":
                    return new UserControl[] { Panel_7B22_3_B360 };
                case "MS-7B53_1":
                    return (Market == "B360M PRO-VH" || Market == "B360M FIRE" || Market == "B360M WIND") ? new UserControl[0] : new UserControl[] { Panel_7B53_1_B360M };
                case "MS-7B28_1":
                    return new UserControl[] { Panel_7B28_1_H310 };
                case "MS-7B28_3":
                    return new UserControl[] { Panel_7B28_3_H310 };
                case "MS-7B23_1":
                    return new UserControl[] { Panel_7B23_1_B360M };
                case "MS-7B23_2":
                    return new UserControl[] { Panel_7B23_2_B360M };
                case "MS-7B24_1":
                    return new UserControl[] { Panel_7B24_1_B360M };
                case "MS-7B19_1":
                    return new UserControl[] { Panel_7B19_1_B360M };
                case "MS-7B31_1":
                    return new UserControl[] { Panel_7B31_1_B360I };
                case "MS-7B51_1":
                    return new UserControl[] { Panel_7B51_1_Z390 };
                case "MS-7B98_1":
                    return new UserControl[] { Panel_7B98_1_Z390 };
                case "MS-7C00_1":
                    return new UserControl[] { Panel_7C00_1_Z390M };
                case "MS-7C04_1":
                    return new UserControl[] { Panel_7C04_1_Z390I };
                case "MS-7C13_1":
                    return new UserControl[] { (Market == "H310M PRO-VLH PLUS") ? (UserControl)Panel_7C13_1_H310M_VH : Panel_7C13_1_H310M };
                case "MS-7C10_1":
                    return new UserControl[] { (Market == "H310M PRO-V PLUS") ? (UserControl)Panel_7C10_1_H310M_V : Panel_7C10_1_H310M_D };
                case "MS-7C01_1":
                    return new UserControl[] { Panel_7C01_1_H310M };
                case "MS-7C06_1":
                    return new UserControl[] { Panel_7C06_1_X299 };
                case "MS-7C05_1":
                    return new UserControl[] { Panel_7C05_1_X299M };
                case "MS-7B16_1":
                    return new UserControl[] { Panel_7B16_1_B360 };
                case "MS-7B10_1":
                    return new UserControl[] { Panel_7B10_1_Z390 };
                case "MS-7B12_1":
                    return new UserControl[] { Panel_7B12_1_Z390 };
                case "MS-7B17_1":
                    return new UserControl[] { Panel_7B17_1_Z390 };
                case "MS-7B17_2":
                    return new UserControl[] { Panel_7B17_2_Z390 };
                case "MS-7B18_1":
                    return new UserControl[] { Panel_7B18_1_Z390 };
                case "MS-7B50_1":
                    return new UserControl[] { Panel_7B50_1_Z390M };
                case "MS-7B79_1":
                    return new UserControl[] { Panel_7B79_1_X470 };
                case "MS-7B79_2":
                    return new UserControl[] { Panel_7B79_2_X470 };
                case "MS-7B77_1":
                    return new UserControl[] { Panel_7B77_1_X470 };
                case "MS-7B78_1":
                    return new UserControl[] { Panel_7B78_1_X470 };
                case "MS-7B85_1":
                    return new UserControl[] { Panel_7B85_1_B450 };
                case "MS-7B92_1":
                    return new UserControl[] { Panel_7B92_1_X399 };
                case "MS-7B86_1":
                    return new UserControl[] { Panel_7B86_1_B450 };
                case "MS-7B86_2":
                    return new UserControl[] { Panel_7B86_1_B450_APRO };
                case "MS-7B87_1":
                    return new UserControl[] { Panel_7B87_1_B450M };
                case "MS-7A39_1":
                    return new UserControl[] { Panel_7A39_1_A320M };
                case "MS-7A40_2":
                    return new UserControl[] { Panel_7A40_2_B450I };
                case "MS-7C02_1":
                    return new UserControl[] { Panel_7C02_1_B450 };
                case "MS-7B89_1":
                    return new UserControl[] { Panel_7B89_1_B450M };
                case "MS-7B89_2":
                    return new UserControl[] { Panel_7B89_2_B450M };
                case "MS-7B90_1":
                    return new UserControl[] { Panel_7B90_1_B450M };
                case "MS-7B90_2":
                    return new UserControl[] { Panel_7B90_2_B450M };
                case "MS-7A38_3":
                    return new UserControl[] { Panel_7A38_3_B450M };
                case "MS-7A38_4":
                    return new UserControl[] { Panel_7A38_4_B450M };
                case "MS-7A38_5":
                    return new UserControl[] { Panel_7A38_5_B450M };
                case "MS-7A38_6":
                    return new UserControl[] { Panel_7A38_6_B450M };
                case "MS-7A38_7":
                    return new UserControl[] { Panel_7A38_7_B450M };
                case "MS-7B84_1":
                    return new UserControl[] { (Market == "A320M PRO-M2") ? (UserControl)Panel_7B84_1_A320M : Panel_7B84_1_B450M };
                case "MS-7B84_2":
                    return new UserControl[] { (Market == "A320M PRO-M2 V2") ? (UserControl)Panel_7B84_1_A320M : Panel_7B84_1_B450M };
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                    return new UserControl[] { Panel_1080Ti_Lightning_Front, Panel_1080Ti_Lightning_Back };
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    return new UserControl[] { Panel_1080Ti_TRIO_Front, Panel_1080Ti_TRIO_Back };
                case "10DE1E0737151462":
                case "10DE1E0737161462":
                case "10DE1E8737261462":
                case "10DE1E8737271462":
                    return new UserControl[] { Panel_2080Ti_TRIO_Front, Panel_2080Ti_TRIO_Back };
                case "10DE1E0737701462":
                case "10DE1E0737711462":
                case "10DE1E0737721462":
                    return new UserControl[] { Panel_2080Ti_LIGNTNING };
                case "10DE1E0737101462":
                case "10DE1E8737211462":
                case "10DE1F0737301462":
                    return new UserControl[] { Panel_2080Ti_DUKE };
                case "10DE1E0737171462":
                case "10DE1E0737191462":
                    return new UserControl[] { Panel_2080Ti_SEA };
                case "10DE1E8737281462":
                case "10DE1E87372A1462":
                    return new UserControl[] { Panel_2080_SEA };
                case "10DE1F0737321462":
                case "10DE1F0737331462":
                case "10DE1F0237331462":
                case "10DE1F0837381462":
                case "10DE1F0837391462":
                    return new UserControl[] { Panel_2080Ti_GAMING_Front, Panel_2080Ti_GAMING_Back };
                case "10DE1F0737341462":
                case "10DE1F0237341462":
                    return new UserControl[] { Panel_2080Ti_ARMOR_Back };
                case "10DE1F0837521462":
                case "10DE1F0837531462":
                case "10DE1F0837541462":
                case "10DE2182375A1462":
                case "10DE2182375B1462":
                case "10DE2182375C1462":
                    return new UserControl[] { Panel_2060_GAMING };
                case "10DE1E0712A410DE":
                case "10DE1E8712A610DE":
                    return new UserControl[] { Panel_NV_Public };
                case "VID_0D22&PID_0B80":
                    return new UserControl[] { Panel_GK80 };
                case "VID_0DB0&PID_0B60":
                    return new UserControl[] { Panel_GK60 };
                case "VID_0D22&PID_0D60":
                case "VID_0D22&PID_0D7A":
                case "VID_0D22&PID_0D7B":
                case "VID_0D22&PID_0D7C":
                case "VID_0D22&PID_0D70":
                    return new UserControl[] { Panel_GM };
                case "VID_0DB0&PID_0D50":
                    return new UserControl[] { Panel_GM50 };
                case "HyperX Predator DDR4 RGB":
                    return new UserControl[] { Panel_DRAM_Predator };
                case "GAMER Aurora Vision":
                    return new UserControl[] { Panel_DRAM_GAMER_Aurora };
                case "PATRIOT VIPER RGB":
                    return new UserControl[] { Panel_DRAM_PATRIOT };
                case "VID_0D22&PID_2871":
                    return new UserControl[] { Panel_GH };
                case "VID_1FC9&PID_000B":
                    return new UserControl[] { Panel_FrozrXL };
                case "VID_0DB0&PID_0537":
                    return new UserControl[] { Panel_TORX_Fan };
                case "VID_1038&PID_1126":
                    return new UserControl[] { Panel_MPG27CQ_Front, Panel_MPG27CQ_Back };
                case "VID_1462&PID_3FA4":
                    return new UserControl[] { Panel_MAG27CQ_Back };
                default:
                    return new UserControl[0];
            }
        }

        /// <summary>
        /// The sync panel that shows all sync: the board of the part list picks it (Panel_Sync0
        /// for a board "M01", the desktops' own boards "M02" by model).
        /// </summary>
        private int SyncPanelIndex()
        {
            PartItem board = CLEDParser.List_PartItem.Find(x => x.ItemType.IndexOf("M0") == 0);
            if (board == null || board.ItemType == "M01")
                return 0;
            switch (board.MainDevice)
            {
                case "Z370 Gaming Aegis Ti3":
                case "Z270 Gaming Aegis Ti3":
                    return 2;
                case "B360 Gaming Aegis 3 8":
                    return 3;
                case "H310 Gaming Nightblade MI3 8":
                    return 4;
                case "H310 Gaming Trident3":
                    return 5;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Shows the preview of a device (ButtonStyle and MainDevice of its sync button), or with
        /// "Sync" the sync panel of all sync. A device with front and back shows the side
        /// CheckBox_Flip picks.
        /// </summary>
        public void SetMiddleImage(string ButtonStyle, string MainDevice)
        {
            Canvas_DevicePanel.Children.Clear();
            Canvas_SyncPanel.Children.Clear();
            if (ButtonStyle == "Sync")
            {
                UserControl[] sync = { Panel_Sync0, Panel_Sync1, Panel_Sync2, Panel_Sync3, Panel_Sync4, Panel_Sync5, Panel_Sync6, Panel_Sync7, Panel_Sync8 };
                MainStyle = SyncPanelIndex();
                Canvas_SyncPanel.Children.Add(sync[MainStyle]);
                CheckBox_Flip.Visibility = Visibility.Collapsed;
                return;
            }
            UserControl[] sides = (ButtonStyle == "Style_Button_SLI") ? new UserControl[] { Panel_SLI } : DevicePanels(MainDevice);
            CheckBox_Flip.Visibility = (sides.Length > 1) ? Visibility.Visible : Visibility.Collapsed;
            if (sides.Length > 0)
                Canvas_DevicePanel.Children.Add(sides[(sides.Length > 1 && CheckBox_Flip.IsChecked == true) ? 1 : 0]);
        }

        /// <summary>
        /// A part placed on the back (Position "Back") of a device with two sides turns the
        /// preview to that side; others turn it to the front.
        /// </summary>
        public void SetFlipSide(int index)
        {
            if (CheckBox_Flip.Visibility == Visibility.Visible)
                CheckBox_Flip.IsChecked = CLEDParser.List_PartItem[index].Position == "Back";
        }

        private void CheckBox_Flip_Checked(object sender, RoutedEventArgs e)
        {
            FlipPreview();
        }

        private void CheckBox_Flip_Unchecked(object sender, RoutedEventArgs e)
        {
            FlipPreview();
        }

        private void FlipPreview()
        {
            if (tempList.Count > 0 && AllSync.IsChecked != true)
                SetMiddleImage(CurrentPartTag.Split('|')[0], tempList[0].MainDevice);
        }
        #endregion Preview panels

        #region Apply
        /// <summary>
        /// Hands the settings to the device side. With all sync on, the parts of every sync button
        /// whose sync box is checked move into the list of the style picked, with its colour; the
        /// parts that leave the groups take their own effect again; the groups go to ML3.cfg, whose
        /// save sets StartAllSync for the device side to load it. Otherwise the part being edited
        /// (every part of the device with select-all) takes the style, colour, rainbow block,
        /// speed and brightness and leaves the groups: the part list file is saved with them and
        /// SDK SettingFlag "2" tells the device side to apply the parts whose saved settings
        /// changed.
        /// </summary>
        public void SynchronizeApplyData()
        {
            byte[] rgb = ColorPalette.GetCurrentRGB;
            List<int> indexs = new List<int>();
            List<int> before = new List<int>();
            foreach (List<int> list in list_All)
                before.AddRange(list);

            if (AllSync.IsChecked == true)
            {
                foreach (UserControl_SyncBTN button in StackButtonArray)
                {
                    if (button != null && button.SyncCheck.IsChecked == true)
                    {
                        for (int i = button.iStartIndex; i < button.iStartIndex + button.iCount; i++)
                            indexs.Add(i);
                    }
                }
                CurrentAllSyncStyleIndex = CurrentStyleIndex;
                CurrentAllSyncR = rgb[0];
                CurrentAllSyncG = rgb[1];
                CurrentAllSyncB = rgb[2];
                switch (CurrentAllSyncStyleIndex)
                {
                    case 5: Music_R = rgb[0]; Music_G = rgb[1]; Music_B = rgb[2]; break;
                    case 6: Marquee_R = rgb[0]; Marquee_G = rgb[1]; Marquee_B = rgb[2]; break;
                    case 7: Breathing_R = rgb[0]; Breathing_G = rgb[1]; Breathing_B = rgb[2]; break;
                    case 8: Flashing_R = rgb[0]; Flashing_G = rgb[1]; Flashing_B = rgb[2]; break;
                    case 9: NoAnimation_R = rgb[0]; NoAnimation_G = rgb[1]; NoAnimation_B = rgb[2]; break;
                }
                StopAllSyncThread();
                // Every part that was synced is taken out first, so the unchecked devices leave.
                ChangeAllLists(before, -1);
                ChangeAllLists(indexs, CurrentAllSyncStyleIndex);
                bool bLeave = false;
                foreach (int i in before)
                {
                    if (!indexs.Contains(i))
                    {
                        CLEDParser.List_PartItem[i].LEDEffect = true;
                        bLeave = true;
                    }
                }
                // ApplyProfile saves the part list only when some part is synced.
                if (bLeave)
                    CLEDParser.SaveData(true);
                ApplyProfile();
                SaveProfile("ML3.cfg", false);
                return;
            }

            bool bSelectAll = (tempList.Count > 0 && (tempList[0].MainDevice == "Trident X" || tempList[0].MainDevice == "Trident X Plus"))
                ? CheckBox_B926_SelectAll.SelectAll.IsChecked == true : CheckBox_SelectAll.SelectAll.IsChecked == true;
            if (bSelectAll)
                indexs.AddRange(tempList.ConvertAll(x => x.Index));
            else
                indexs.Add(CurrentPartIndex);
            // The new settings go into the part list both sides share and into its file; SDK
            // SettingFlag "2" (SettingInfo written after it, as an SDK client does, wakes the
            // handler) has the device side take each part saved since it last looked
            // (CLEDParser.GetFocusIndex) out of the synced groups (ML3.cfg) and send it to its device.
            foreach (int i in indexs)
            {
                PartItem item = CLEDParser.List_PartItem[i];
                item.StyleSelectIndex = CurrentStyleIndex;
                item.RGBValue = (byte[])rgb.Clone();
                item.RGBMode = ColorPalette.ColorBlockFocus == 4;
                if (item.Speed[0] > 0)
                    item.Speed[1] = CurrentSpeed + 1;
                if (item.Brightness[0] > 0)
                    item.Brightness[1] = CurrentBright + 1;
                item.LEDEffect = true;
            }
            CLEDParser.SaveData(true);

            // The B926 zone colours keep what was applied (B926_PartName_Checked reads them back).
            for (int i = 0; i < 4; i++)
                (canB926MultiColors.Children[i] as UserControl_DeviceBTN).PartName.Tag = string.Join(",", Array_B926MultiColorValue[i]);
            if (tempList.Count > 0 && tempList[0].ItemType.IndexOf("SV") > -1)
                CRegistry.SetKeyValue("LED", "LED DIRECTION" + tempList[0].ExtendParameter1[0].ToString(), rdbRight.IsChecked == true ? "7" : "0", RegistryValueKind.String);

            CRegistry.SetKeyValue("SDK", "SettingFlag", "2", RegistryValueKind.String);
            CRegistry.SetKeyValue("SDK", "SettingInfo", "2|", RegistryValueKind.String);

            // The preview of the synced groups leaves the parts out as well.
            bool bLeft = false;
            foreach (int i in indexs)
                bLeft |= before.Contains(i);
            if (bLeft)
            {
                StopAllSyncThread();
                ChangeAllLists(indexs, -1);
                StartAllSyncThread();
            }
        }
        #endregion Apply

        #region Razer switch
        /// <summary>
        /// Waits until the device side has taken the switch (it clears RazerGameSense when done),
        /// enables the box again, and sleeps until the next toggle signals AutoResetSwitch.
        /// </summary>
        private void IlluminationMonitor_RazerSwitchCheck()
        {
            while (true)
            {
                while (CRegistry.GetKeyValue("LED", "RazerGameSense") != "")
                    Thread.Sleep(100);
                Dispatcher.BeginInvoke(new Action(delegate { CheckBox_EnableSwitch.IsEnabled = true; }));
                AutoResetSwitch.WaitOne();
            }
        }
        #endregion Razer switch
    }
}
