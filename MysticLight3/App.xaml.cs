using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Windows;

namespace MysticLight3
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The running program listens on this pipe; a second start sends it "SHOWAPP".
        /// </summary>
        public const string PipeName = "MysticLight3";

        public static MainWindow main_window;
        /// <summary>
        /// The older version's combined view; its device page names its profiles after the area
        /// selected there (MysticLight2.UserControl_Device).
        /// </summary>
        public static MysticLight2.UC_Panel_Main uc_main;
        /// <summary>
        /// The board library's control object, shared with the device side.
        /// </summary>
        public static MB_Control mb_control;

        /// <summary>
        /// The part a preview panel or a device button last reported as checked, hovered and left.
        /// </summary>
        public static int iCheckedCallBackIndex;
        public static int iEnterCallBackIndex;
        public static int iLeaveCallBackIndex;

        /// <summary>
        /// The data folder (MLModule.Class_INI.DirPath), ending with a separator, so a file name is
        /// appended to it directly.
        /// </summary>
        public static string DirPath = MLModule.Class_INI.DirPath;
        public static CLogMessage LogMessage = new CLogMessage();
        public static CultureInfo CultureInfoUS = new CultureInfo("en-US");
        /// <summary>
        /// The part name of the Apacer memory modules ("" when there are none).
        /// </summary>
        public static string ApacerPart = "";
        public static bool bMB_SingleWhite;

        public static int CurrentIndex;
        public static CCurrentStatus CurrentStatus = new CCurrentStatus();
        public static List<CColorPart> listColorPart = new List<CColorPart>();
        public static List<CColorPart> listSevenColorPart = new List<CColorPart>();

        /// <summary>
        /// Kept for the program's lifetime: whoever holds it is the running program.
        /// </summary>
        private static Mutex mutex_Instance;

        public class CCurrentStatus
        {
            public string ItemType = "";
            public int StyleIndex;
        }

        public class CColorPart
        {
            public byte[] Color = new byte[3];
        }

        /// <summary>
        /// Appends errors, one timestamped line each, to ErrLog.txt in the data folder.
        /// </summary>
        public class CLogMessage
        {
            private readonly object locker = new object();

            public void WriteErrLog(string message)
            {
                try
                {
                    lock (locker)
                        File.AppendAllText(DirPath + "ErrLog.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Fits a window designed at width x height into the work area of the display (in
        /// device-independent pixels, so the DPI setting is taken into account), keeping its
        /// proportions and never enlarging it, and centres it there.
        /// </summary>
        public static void GetResolutionAndDpi(Window window, int width, int height)
        {
            Rect area = SystemParameters.WorkArea;
            double scale = Math.Min(1.0, Math.Min(area.Width / width, area.Height / height));
            window.Width = width * scale;
            window.Height = height * scale;
            window.Left = area.Left + (area.Width - window.Width) / 2;
            window.Top = area.Top + (area.Height - window.Height) / 2;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            bool bFirst;
            mutex_Instance = new Mutex(true, PipeName, out bFirst);
            if (!bFirst)
            {
                // The program already runs: its window is shown and this start ends.
                try
                {
                    using (NamedPipeClientStream client = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
                    {
                        client.Connect(3000);
                        // The server reads the bytes as UTF-8 and cuts them at the first '\0'.
                        byte[] message = Encoding.UTF8.GetBytes("SHOWAPP");
                        client.Write(message, 0, message.Length);
                        client.Flush();
                    }
                }
                catch (Exception ex)
                {
                    LogMessage.WriteErrLog("Second start SHOWAPP catch : " + ex.Message);
                }
                Shutdown();
                return;
            }

            // The device side starts first: it creates the controllers, finds the devices and
            // starts the handlers that watch the values this side writes.
            NORMEDEX.App.Start();
            App.mb_control = NORMEDEX.App.main_control.mb_control;
            // The hidden window follows the profile hot-key of a GM60/GM70 mouse.
            if (GM70.activatingGM70() || GM70.activatingGM70Wireless() || GM70.activatingGM60())
                new NORMEDEX.WindowToGetHandle();

            // The program ends when this window closes (ShutdownMode OnMainWindowClose).
            main_window = new MainWindow();
            MainWindow = main_window;
            main_window.Show();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // The device side's handlers run on foreground threads: the program ends with its window.
            Environment.Exit(e.ApplicationExitCode);
        }
    }
}
