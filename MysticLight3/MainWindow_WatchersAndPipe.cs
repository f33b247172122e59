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
        /// <summary>
        /// Stops and disposes the one watcher whose key MethodName starts with, since IndexOf == 0
        /// is a prefix test. A name matching no key, or a watcher that is already null, changes
        /// nothing, so repeated calls do nothing.
        /// </summary>
        public void StopWatcher(string MethodName)
        {

            if (MethodName.IndexOf("RegEvent_CorsairSDKWatcher") == 0 && RegEvent_Corsair_SDK_Watcher != null)
            {

                RegEvent_Corsair_SDK_Watcher.Stop();
                RegEvent_Corsair_SDK_Watcher.Dispose();
                // Nulling the field after Dispose is what makes a second call with the same key
                // skip this branch.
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



        /// <summary>
        /// The pipe callback runs on a thread-pool thread, so the window is touched only through
        /// the dispatcher. SystemIdle queues the work behind all other pending UI work. Any message
        /// other than the exact text SHOWAPP is ignored.
        /// </summary>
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

        /// <summary>
        /// Listens on a named pipe for one short message per client connection. It then replaces
        /// the server stream and waits for the next client.
        /// </summary>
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
                    // The pipe is inbound only and allows at most one server instance for this
                    // name. A second Listen on the same name while this stream exists fails.
                    pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

                    // Returns at once, and the connection is handled in WaitForConnectionCallBack.
                    // Any failure here is swallowed and leaves no listener.
                    pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, pipeServer);
                }
                catch { }

            }

            /// <summary>
            /// A second call finds the field null and does nothing. Disposing the stream also
            /// completes a pending wait, so the callback's EndWaitForConnection throws into its
            /// catch and no new server is started.
            /// </summary>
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

                    // ReadString decodes a full 255-byte buffer, so a shorter message ends in '\0'
                    // characters. Cutting at the first one leaves just the text: "SHOWAPP"
                    // followed by 248 zero bytes becomes "SHOWAPP".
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

                    // The previous stream was closed before the new one was created, because the
                    // name allows a single instance. Re-arming here makes the server take clients
                    // one after another.
                    pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, pipeServer);

                }
                catch { }

            }


        }


        private static string Project_Name = "MysticLight2";
        /// <summary>
        /// These fields are static, so every MainWindow instance shares them. StopWatcher nulls
        /// each one after disposal.
        /// </summary>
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

            /// <summary>
            /// Wraps a stream that the caller owns. Nothing in this class closes it.
            /// </summary>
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
                // A single Read of at most 255 bytes. Any part of the buffer the read does not
                // fill stays zero and decodes as '\0'.
                ioStream.Read(inBuffer, 0, 255);
                return Encoding.UTF8.GetString(inBuffer);
            }

            public int WriteString(string outString)
            {
                // UnicodeEncoding with default settings produces UTF-16 little-endian, two bytes
                // per character for BMP text. GetBytes adds no byte-order mark.
                byte[] outBuffer = streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;
                if (len > UInt16.MaxValue)
                {
                    // At most 65,535 bytes are written, but the full encoded length is returned.
                    // For example, 40,000 characters encode to 80,000 bytes: 65,535 are written
                    // and 80,000 is returned.
                    len = (int)UInt16.MaxValue;
                }
                ioStream.Write(outBuffer, 0, len);
                ioStream.Flush();

                return outBuffer.Length;
            }
        }
    }
}
