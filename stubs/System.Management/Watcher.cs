// Stand-in for the WMI event part of System.Management: a watcher on a RegistryValueChangeEvent
// query polls the registry value named in its query (Hive, KeyPath, ValueName) and raises
// EventArrived each time that value changes.
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;

namespace System.Management
{
    public class WqlEventQuery
    {
        public WqlEventQuery(string queryOrEventClassName)
        {
            QueryString = queryOrEventClassName;
        }

        public string QueryString { get; set; }

        // The value of "<name> = '<value>'" in the WHERE clause, with WQL's doubled backslashes undone.
        internal string Condition(string name)
        {
            Match m = Regex.Match(QueryString, name + @"\s*=\s*'([^']*)'", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.Replace(@"\\", @"\") : null;
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementEventWatcher : IDisposable
    {
        private readonly WqlEventQuery query;
        private Thread poller;
        private volatile bool running;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
            this.query = query;
        }

        public void Start()
        {
            if (running)
                return;
            running = true;
            object last = ReadValue();
            poller = new Thread(() =>
            {
                while (running)
                {
                    Thread.Sleep(20);
                    object now = ReadValue();
                    if (!Equals(now, last))
                    {
                        last = now;
                        EventArrivedEventHandler handler = EventArrived;
                        if (running && handler != null)
                            handler(this, new EventArrivedEventArgs());
                    }
                }
            });
            poller.IsBackground = true;
            poller.Start();
        }

        public void Stop()
        {
            running = false;
            // A handler may stop its own watcher: only wait for the poller from another thread.
            if (poller != null && poller != Thread.CurrentThread)
                poller.Join();
            poller = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private object ReadValue()
        {
            RegistryKey hive = query.Condition("Hive") == "HKEY_CURRENT_USER" ? Registry.CurrentUser : Registry.LocalMachine;
            try
            {
                // The program's registry layer locks the same object: Mono's registry loses values
                // when two threads use one key at once.
                lock (Registry.LocalMachine)
                    using (RegistryKey key = hive.OpenSubKey(query.Condition("KeyPath")))
                    {
                        object value = key == null ? null : key.GetValue(query.Condition("ValueName"));
                        return value is string[] ? string.Join("\0", (string[])value) : value;
                    }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
