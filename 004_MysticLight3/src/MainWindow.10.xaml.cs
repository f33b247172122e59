using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Management;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Win32;
using MysticLight_SDK;
using SyncData;



namespace MysticLight3
{
    /// <summary>
    /// MainWindow.xaml 의 상호 작용 논리
    /// </summary>
    /// 
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        public void StopWatcher(string MethodName)
        {

            if (MethodName.IndexOf("RegEvent_CorsairSDKWatcher") == 0 && RegEvent_Corsair_SDK_Watcher != null)
            {

                RegEvent_Corsair_SDK_Watcher.Stop();
                RegEvent_Corsair_SDK_Watcher.Dispose();
                RegEvent_Corsair_SDK_Watcher = null;
            }
            else if (MethodName.IndexOf("RegEvent_MultiDeviceWatcher") == 0 && RegEvent_MultiDevice_Watcher != null)
            {

                RegEvent_MultiDevice_Watcher.Stop();
                RegEvent_MultiDevice_Watcher.Dispose();
                RegEvent_MultiDevice_Watcher = null;


            }
            else if (MethodName.IndexOf("RegEvent_LED_PreSync_Watcher") == 0 && RegEvent_LED_PreSync_Watcher != null)
            {

                RegEvent_LED_PreSync_Watcher.Stop();
                RegEvent_LED_PreSync_Watcher.Dispose();
                RegEvent_LED_PreSync_Watcher = null;
            }
            else if (MethodName.IndexOf("RegEvent_AIControlWatcher") == 0 && RegEvent_AIControl_Watcher != null)
            {

                RegEvent_AIControl_Watcher.Stop();
                RegEvent_AIControl_Watcher.Dispose();
                RegEvent_AIControl_Watcher = null;
            }
        }



        void PipesMessageHandler(string message)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, (Action)(() =>
            {
                if (message.Equals("SHOWAPP"))
                {
                    this.Visibility = Visibility.Visible;
                }
            }));

        }

        private static AutoResetEvent AutoResetSwitch = null;

        public class PipeServer
        {
            public event DelegateMessage PipeMessage;
            private NamedPipeServerStream pipeServer;
            private string _pipeName;

            public void Listen(string PipeName)
            {
                try
                {
                    _pipeName = PipeName;
                    pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

                    pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, pipeServer);
                }
                catch { }

            }

            public void Relese()
            {
                if (pipeServer != null)
                {
                    pipeServer.Dispose();
                    pipeServer.Close();
                    pipeServer = null;
                }
            }

            private void WaitForConnectionCallBack(IAsyncResult iar)
            {

                try
                {
                    NamedPipeServerStream pipeServer = (NamedPipeServerStream)iar.AsyncState;

                    pipeServer.EndWaitForConnection(iar);

                    StreamString _streamString = new StreamString(pipeServer);
                    string filename = _streamString.ReadString();

                    if (filename.IndexOf("\0") > -1)
                        filename = filename.Remove(filename.IndexOf("\0"));

                    //메세지가 있을때.
                    PipeMessage(filename);

                    //기존 핸들링은 닫고.
                    pipeServer.Close();
                    pipeServer = null;

                    //새로 만들어서 다시 대기 한다.
                    pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

                    pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, pipeServer);

                }
                catch { }

            }


        }


        private static string Project_Name = "MysticLight2";
        private static ManagementEventWatcher RegEvent_AIControl_Watcher = null;
        private static ManagementEventWatcher RegEvent_Corsair_SDK_Watcher = null;
        private static ManagementEventWatcher RegEvent_MultiDevice_Watcher = null;
        private static ManagementEventWatcher RegEvent_LED_PreSync_Watcher = null;
        /// <summary>
        /// 읽고 쓰기에 사용할 문자열을 스트림으로 감싸주는 클래스 입니다.  
        /// </summary>
        public class StreamString
        {
            private Stream ioStream;
            private UnicodeEncoding streamEncoding;

            public StreamString(Stream ioStream)
            {
                this.ioStream = ioStream;
                streamEncoding = new UnicodeEncoding();
            }

            public string ReadString()
            {
                int len;

                len = 255;
                byte[] inBuffer = new byte[len];
                ioStream.Read(inBuffer, 0, 255);
                return Encoding.UTF8.GetString(inBuffer);
            }

            public int WriteString(string outString)
            {
                byte[] outBuffer = streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;
                if (len > UInt16.MaxValue)
                {
                    len = (int)UInt16.MaxValue;
                }
                ioStream.Write(outBuffer, 0, len);
                ioStream.Flush();

                return outBuffer.Length;
            }
        }


        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/MysticLight;component/mainwindow.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((MysticLight3.MainWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing_1);
                    ((MysticLight3.MainWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded_1);
                    return;
                case 2:
                    this.MainViewBox = ((System.Windows.Controls.Viewbox)(target));
                    return;
                case 3:
                    this.CanvasMain = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 4:
                    this.ImgLine = ((System.Windows.Controls.Image)(target));
                    return;
                case 5:
                    this.ThumbTop = ((System.Windows.Controls.Primitives.Thumb)(target));
                    this.ThumbTop.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ThumbTop_Move);
                    return;
                case 6:
                    this.Button_Setting = ((System.Windows.Controls.Button)(target));
                    this.Button_Setting.Click += new System.Windows.RoutedEventHandler(this.Button_Setting_Click);
                    return;
                case 7:
                    this.Button_Min = ((System.Windows.Controls.Button)(target));
                    this.Button_Min.Click += new System.Windows.RoutedEventHandler(this.Button_Min_Click);
                    return;
                case 8:
                    this.Button_Close = ((System.Windows.Controls.Button)(target));
                    this.Button_Close.Click += new System.Windows.RoutedEventHandler(this.Button_Close_Click);
                    return;
                case 9:
                    this.AllSync = ((System.Windows.Controls.CheckBox)(target));
                    this.AllSync.Checked += new System.Windows.RoutedEventHandler(this.AllSync_Checked);
                    this.AllSync.Unchecked += new System.Windows.RoutedEventHandler(this.AllSync_Unchecked);
                    return;
                case 10:
                    this.SYNCZone = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 11:
                    this.Button_SyncLeft = ((System.Windows.Controls.Button)(target));
                    this.Button_SyncLeft.Click += new System.Windows.RoutedEventHandler(this.Button_SyncLeft_Click);
                    return;
                case 12:
                    this.Button_SyncRight = ((System.Windows.Controls.Button)(target));
                    this.Button_SyncRight.Click += new System.Windows.RoutedEventHandler(this.Button_SyncRight_Click);
                    return;
                case 13:
                    this.Canvas_DevicePanel = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 14:
                    this.Canvas_SyncPanel = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 15:
                    this.Canvas_ProfilePanel = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 16:
                    this.Button_New = ((System.Windows.Controls.Button)(target));
                    this.Button_New.Click += new System.Windows.RoutedEventHandler(this.Button_New_Click);
                    return;
                case 17:
                    this.ScrollViewer_Profile_Parent = ((System.Windows.Controls.ScrollViewer)(target));
                    return;
                case 18:
                    this.StackPanel_Profile_Child = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 19:
                    this.CheckBox_Flip = ((System.Windows.Controls.CheckBox)(target));
                    this.CheckBox_Flip.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Flip_Checked);
                    this.CheckBox_Flip.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Flip_Unchecked);
                    return;
                case 20:
                    this.Party = ((System.Windows.Controls.CheckBox)(target));
                    this.Party.Checked += new System.Windows.RoutedEventHandler(this.Party_Checked);
                    this.Party.Unchecked += new System.Windows.RoutedEventHandler(this.Party_Unchecked);
                    return;
                case 21:
                    this.ShowDeviceName = ((System.Windows.Controls.Label)(target));
                    return;
                case 22:
                    this.Button_OLED = ((System.Windows.Controls.Button)(target));
                    this.Button_OLED.Click += new System.Windows.RoutedEventHandler(this.Button_OLED_Click);
                    return;
                case 23:
                    this.Button_VGA_OLED = ((System.Windows.Controls.Button)(target));
                    this.Button_VGA_OLED.Click += new System.Windows.RoutedEventHandler(this.Button_VGA_OLED_Click);
                    return;
                case 24:
                    this.Button_VGA_Persistence = ((System.Windows.Controls.Button)(target));
                    this.Button_VGA_Persistence.Click += new System.Windows.RoutedEventHandler(this.Button_VGA_Persistence_Click);
                    return;
                case 25:
                    this.DeviceZone = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 26:
                    this.DeviceZone1 = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 27:
                    this.DeviceZone2 = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 28:
                    this.Button_DeviceBack = ((System.Windows.Controls.Button)(target));
                    this.Button_DeviceBack.Click += new System.Windows.RoutedEventHandler(this.Button_DeviceBack_Click);
                    return;
                case 29:
                    this.Button_DeviceNext = ((System.Windows.Controls.Button)(target));
                    this.Button_DeviceNext.Click += new System.Windows.RoutedEventHandler(this.Button_DeviceNext_Click);
                    return;
                case 30:
                    this.Button_DeviceFirst = ((System.Windows.Controls.Button)(target));
                    this.Button_DeviceFirst.Click += new System.Windows.RoutedEventHandler(this.Button_DeviceFirst_Click);
                    return;
                case 31:
                    this.Button_DeviceFinal = ((System.Windows.Controls.Button)(target));
                    this.Button_DeviceFinal.Click += new System.Windows.RoutedEventHandler(this.Button_DeviceFinal_Click);
                    return;
                case 32:
                    this.ComboBox_DevicePages = ((System.Windows.Controls.ComboBox)(target));
                    this.ComboBox_DevicePages.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
                    return;
                case 33:
                    this.StyleZone = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 34:
                    this.Button_StyleBack = ((System.Windows.Controls.Button)(target));
                    this.Button_StyleBack.Click += new System.Windows.RoutedEventHandler(this.Button_StyleBack_Click);
                    return;
                case 35:
                    this.Button_StyleNext = ((System.Windows.Controls.Button)(target));
                    this.Button_StyleNext.Click += new System.Windows.RoutedEventHandler(this.Button_StyleNext_Click);
                    return;
                case 36:
                    this.ComboBox_StylePages = ((System.Windows.Controls.ComboBox)(target));
                    this.ComboBox_StylePages.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
                    return;
                case 37:
                    this.ColorPalette = ((MysticLight3.UC_ColorPalette3)(target));
                    return;
                case 38:
                    this.ColorPalette2 = ((MysticLight3.UC_7ColorPalette)(target));
                    return;
                case 39:
                    this.lblSpeed = ((System.Windows.Controls.Label)(target));
                    return;
                case 40:
                    this.SpeedLevel0 = ((System.Windows.Controls.CheckBox)(target));
                    this.SpeedLevel0.Checked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Checked);
                    this.SpeedLevel0.Unchecked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Unchecked);
                    return;
                case 41:
                    this.SpeedLevel1 = ((System.Windows.Controls.CheckBox)(target));
                    this.SpeedLevel1.Checked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Checked);
                    this.SpeedLevel1.Unchecked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Unchecked);
                    return;
                case 42:
                    this.SpeedLevel2 = ((System.Windows.Controls.CheckBox)(target));
                    this.SpeedLevel2.Checked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Checked);
                    this.SpeedLevel2.Unchecked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Unchecked);
                    return;
                case 43:
                    this.SpeedLevel3 = ((System.Windows.Controls.CheckBox)(target));
                    this.SpeedLevel3.Checked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Checked);
                    this.SpeedLevel3.Unchecked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Unchecked);
                    return;
                case 44:
                    this.SpeedLevel4 = ((System.Windows.Controls.CheckBox)(target));
                    this.SpeedLevel4.Checked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Checked);
                    this.SpeedLevel4.Unchecked += new System.Windows.RoutedEventHandler(this.SpeedLevel_Unchecked);
                    return;
                case 45:
                    this.lblBright = ((System.Windows.Controls.Label)(target));
                    return;
                case 46:
                    this.BrightLevel0 = ((System.Windows.Controls.CheckBox)(target));
                    this.BrightLevel0.Checked += new System.Windows.RoutedEventHandler(this.BrightLevel_Checked);
                    this.BrightLevel0.Unchecked += new System.Windows.RoutedEventHandler(this.BrightLevel_Unchecked);
                    return;
                case 47:
                    this.BrightLevel1 = ((System.Windows.Controls.CheckBox)(target));
                    this.BrightLevel1.Checked += new System.Windows.RoutedEventHandler(this.BrightLevel_Checked);
                    this.BrightLevel1.Unchecked += new System.Windows.RoutedEventHandler(this.BrightLevel_Unchecked);
                    return;
                case 48:
                    this.BrightLevel2 = ((System.Windows.Controls.CheckBox)(target));
                    this.BrightLevel2.Checked += new System.Windows.RoutedEventHandler(this.BrightLevel_Checked);
                    this.BrightLevel2.Unchecked += new System.Windows.RoutedEventHandler(this.BrightLevel_Unchecked);
                    return;
                case 49:
                    this.BrightLevel3 = ((System.Windows.Controls.CheckBox)(target));
                    this.BrightLevel3.Checked += new System.Windows.RoutedEventHandler(this.BrightLevel_Checked);
                    this.BrightLevel3.Unchecked += new System.Windows.RoutedEventHandler(this.BrightLevel_Unchecked);
                    return;
                case 50:
                    this.BrightLevel4 = ((System.Windows.Controls.CheckBox)(target));
                    this.BrightLevel4.Checked += new System.Windows.RoutedEventHandler(this.BrightLevel_Checked);
                    this.BrightLevel4.Unchecked += new System.Windows.RoutedEventHandler(this.BrightLevel_Unchecked);
                    return;
                case 51:
                    this.canDire = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 52:
                    this.lblDirection = ((System.Windows.Controls.Label)(target));
                    return;
                case 53:
                    this.rdbLeft = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 54:
                    this.rdbRight = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 55:
                    this.canCycleNumber = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 56:
                    this.lblCycle = ((System.Windows.Controls.Label)(target));
                    return;
                case 57:
                    this.tbxCycleNumber = ((System.Windows.Controls.TextBox)(target));
                    this.tbxCycleNumber.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.tbxCycleNumber_PreviewKeyDown);
                    this.tbxCycleNumber.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.tbxCycleNumber_TextChanged);
                    this.tbxCycleNumber.PreviewLostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.tbxCycleNumber_PreviewLostKeyboardFocus);
                    return;
                case 58:
                    this.canMultiColors = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 59:
                    this.MultiColor0 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor0.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 60:
                    this.MultiColor1 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor1.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 61:
                    this.MultiColor2 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor2.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 62:
                    this.MultiColor3 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor3.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 63:
                    this.MultiColor4 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor4.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 64:
                    this.MultiColor5 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor5.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 65:
                    this.MultiColor6 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor6.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 66:
                    this.MultiColor7 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor7.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 67:
                    this.MultiColor8 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor8.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 68:
                    this.MultiColor9 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor9.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 69:
                    this.MultiColor10 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor10.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 70:
                    this.MultiColor11 = ((System.Windows.Shapes.Path)(target));
                    this.MultiColor11.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MultiColors_MouseLeftButtonUp);
                    return;
                case 71:
                    this.lblC0 = ((System.Windows.Controls.Label)(target));
                    return;
                case 72:
                    this.lblC1 = ((System.Windows.Controls.Label)(target));
                    return;
                case 73:
                    this.lblC2 = ((System.Windows.Controls.Label)(target));
                    return;
                case 74:
                    this.lblC3 = ((System.Windows.Controls.Label)(target));
                    return;
                case 75:
                    this.lblC4 = ((System.Windows.Controls.Label)(target));
                    return;
                case 76:
                    this.lblC5 = ((System.Windows.Controls.Label)(target));
                    return;
                case 77:
                    this.lblC6 = ((System.Windows.Controls.Label)(target));
                    return;
                case 78:
                    this.lblC7 = ((System.Windows.Controls.Label)(target));
                    return;
                case 79:
                    this.lblC8 = ((System.Windows.Controls.Label)(target));
                    return;
                case 80:
                    this.lblC9 = ((System.Windows.Controls.Label)(target));
                    return;
                case 81:
                    this.lblC10 = ((System.Windows.Controls.Label)(target));
                    return;
                case 82:
                    this.lblC11 = ((System.Windows.Controls.Label)(target));
                    return;
                case 83:
                    this.canB926MultiColors = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 84:
                    this.Button_Apply = ((System.Windows.Controls.Button)(target));
                    this.Button_Apply.Click += new System.Windows.RoutedEventHandler(this.Button_Apply_Click);
                    return;
                case 85:
                    this.SwitchMask1 = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 86:
                    this.SwitchMask2 = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 87:
                    this.RazerSwitch = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 88:
                    this.CheckBox_EnableSwitch = ((System.Windows.Controls.CheckBox)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
