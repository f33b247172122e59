// Stand-in for the WMI query part of System.Management: "SELECT * FROM <class>" searchers and
// ManagementClass.GetInstances answer from the simulated hardware in SimulatedHardware, which is
// empty unless a test adds instances.
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Management
{
    public static class SimulatedHardware
    {
        private static readonly List<KeyValuePair<string, ManagementObject>> instances = new List<KeyValuePair<string, ManagementObject>>();

        public static void Add(string className, IDictionary<string, object> properties)
        {
            lock (instances)
                instances.Add(new KeyValuePair<string, ManagementObject>(className, new ManagementObject(properties)));
        }

        public static void Clear()
        {
            lock (instances)
                instances.Clear();
        }

        internal static ManagementObjectCollection Of(string className)
        {
            lock (instances)
                return new ManagementObjectCollection(instances.FindAll(i => string.Equals(i.Key, className, StringComparison.OrdinalIgnoreCase)).ConvertAll(i => i.Value));
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(IDictionary<string, object> properties)
        {
            this.properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                // A property the instance lacks gives null in this stub, where the real
                // ManagementObject throws a ManagementException.
                properties.TryGetValue(propertyName, out value);
                return value;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        /// <summary>
        /// The scope argument is ignored here and, in Get, so is any WHERE clause: every simulated
        /// instance of the class after FROM is returned, unlike WMI, which filters by the
        /// condition.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            return SimulatedHardware.Of(Regex.Match(queryString, @"FROM\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value);
        }
    }

    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return SimulatedHardware.Of(className);
        }
    }
}
