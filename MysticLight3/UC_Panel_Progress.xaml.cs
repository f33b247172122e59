/*
 * Shows upload progress. A background thread polls PROGRESS_BASE (the total) and PROGRESS_VALUE
 * (the amount done) under the LED registry key once a second and updates the bar on the UI thread.
 * initial resets the counters and restarts the poll, and Close resets them and aborts it.
 */
using System;
using System.Windows.Controls;
using System.Threading;
using MLModule;
using System.Windows;
using Microsoft.Win32;

namespace MysticLight3
{
    /// <summary>
    /// UC_Panel_Progress.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Progress : UserControl
    {
        ThreadStart ThreadStart_UPLOAD;
        Thread Thread_UPLOAD;

        int UpdateIndex = 0;
        int BinFileLenth = 0;

        public UC_Panel_Progress()
        {
            InitializeComponent();
        }

        public void initial()
        {
            pbState.Value = 0;
            BinFileLenth = 0;
            UpdateIndex = 0;

            if (Thread_UPLOAD != null)
            {
                // Aborts any earlier poll, so only one thread writes the shared counters.
                Thread_UPLOAD.Abort();
            }

            ThreadStart_UPLOAD = new ThreadStart(TimerUpload);
            Thread_UPLOAD = new Thread(ThreadStart_UPLOAD);
            Thread_UPLOAD.IsBackground = true;
            Thread_UPLOAD.Start();
        }

        public void Close()
        {
            pbState.Value = 0;
            BinFileLenth = 0;
            UpdateIndex = 0;

            if (Thread_UPLOAD != null)
            {
                Thread_UPLOAD.Abort();
            }
        }

        private delegate void RunProgress();

        private void TimerUpload()
        {
            try
            {
                while (true)
                {
                    // A value that Convert.ToInt32 cannot parse ends the loop through the catch.
                    BinFileLenth = Convert.ToInt32(CRegistry.GetKeyValue("LED", "PROGRESS_BASE"));
                    UpdateIndex = Convert.ToInt32(CRegistry.GetKeyValue("LED", "PROGRESS_VALUE"));
                    if (BinFileLenth > 0)
                    {
                        this.Dispatcher.Invoke(new RunProgress(Update_Progress));
                    }
                    // Stops once the value reaches the base. While the base is zero, polling
                    // continues and the bar is left alone.
                    if (BinFileLenth > 0 && UpdateIndex >= BinFileLenth)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch
            {

            }
        }

        private void Update_Progress()
        {
            int Percentage = 0;
            try
            {
                // Integer percentage: for example, 300 of 1200 gives 25. If the division throws,
                // the catch leaves the value at 0.
                Percentage = UpdateIndex * 100 / BinFileLenth;
            }
            catch
            {

            }
            pbState.Value = Percentage;
        }
    }

}
