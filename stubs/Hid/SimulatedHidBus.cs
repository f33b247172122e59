// Stand-in for the USB HID bus that the outside libraries PelravelHid and MsiHid (HID_Basic) reach.
// No device can be reached here, so the bus is simulated: a device is present once attached with its
// vendor id, product id and instance; it keeps the feature reports set on it under their report ids
// and the output reports written to it in order, and gives back the input reports queued on it and,
// for a device that answers requests, the feature reports queued on it.
// The two selector arguments that callers pass between the ids and the instance are not modelled.
// At its first use the bus attaches the devices listed in SimulatedHidDevices.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Stubs.Hid
{
    /// <summary>
    /// One simulated HID device: what the program has sent it and what it has to answer.
    /// </summary>
    public class SimulatedHidDevice
    {
        public readonly int VendorId;
        public readonly int ProductId;
        public readonly int Instance;
        /// <summary>The last feature report set for each report id (byte 0 of the report).</summary>
        public readonly Dictionary<byte, byte[]> FeatureReports = new Dictionary<byte, byte[]>();
        /// <summary>Every output report written, in order.</summary>
        public readonly List<byte[]> OutputReports = new List<byte[]>();
        /// <summary>The input reports the device has to send, read one per ReadDeviceInput.</summary>
        public readonly Queue<byte[]> InputReports = new Queue<byte[]>();
        /// <summary>
        /// The answers of a device that answers the requests set on it: read one per GetFeature,
        /// before the feature report it holds.
        /// </summary>
        public readonly Queue<byte[]> FeatureAnswers = new Queue<byte[]>();

        internal SimulatedHidDevice(int vendorId, int productId, int instance)
        {
            VendorId = vendorId;
            ProductId = productId;
            Instance = instance;
        }
    }

    /// <summary>
    /// The devices plugged into the simulated bus. The device list beside the program and tests attach
    /// them; HidBasic opens them.
    /// </summary>
    public static class SimulatedHidBus
    {
        internal static readonly List<SimulatedHidDevice> Devices = new List<SimulatedHidDevice>();
        internal static readonly Dictionary<IntPtr, SimulatedHidDevice> Handles = new Dictionary<IntPtr, SimulatedHidDevice>();
        internal static int LastHandle;

        /// <summary>
        /// At the first use of the bus, plugs in the devices listed in SimulatedHidDevices.txt beside
        /// the program, one a line: vendor id and product id in hex (e.g. "1462 7B10"). No file, no devices.
        /// </summary>
        static SimulatedHidBus()
        {
            string list = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimulatedHidDevices.txt");
            if (File.Exists(list))
            {
                foreach (string line in File.ReadAllLines(list))
                {
                    string[] ids = line.Split(' ');
                    Attach(Convert.ToInt32(ids[0], 16), Convert.ToInt32(ids[1], 16));
                }
            }
        }

        /// <summary>Plugs in a device; instance is the 1-based number that opening asks for.</summary>
        public static SimulatedHidDevice Attach(int vendorId, int productId, int instance = 1)
        {
            lock (Devices)
            {
                var device = new SimulatedHidDevice(vendorId, productId, instance);
                Devices.Add(device);
                return device;
            }
        }

        /// <summary>Unplugs every device; handles opened on them stop working.</summary>
        public static void DetachAll()
        {
            lock (Devices)
            {
                Devices.Clear();
                Handles.Clear();
            }
        }
    }

    /// <summary>
    /// HID_Basic's members as their callers use them, over the simulated bus. Calls return 1 on
    /// success and 0 on failure (callers combine them with &amp;=); an unknown or closed handle fails.
    /// </summary>
    public abstract class HidBasic
    {
        public static int IsDeviceConnect(int vid, int pid, int selector1, int selector2)
        {
            return IsDeviceConnect_Number(vid, pid, selector1, selector2) > 0 ? 1 : 0;
        }

        /// <summary>The number of attached devices with these ids.</summary>
        public static int IsDeviceConnect_Number(int vid, int pid, int selector1, int selector2)
        {
            lock (SimulatedHidBus.Devices)
            {
                return SimulatedHidBus.Devices.Count(d => d.VendorId == vid && d.ProductId == pid);
            }
        }

        /// <summary>A handle to the attached device with these ids and instance, or IntPtr.Zero.</summary>
        public static IntPtr openMyDevice(int vid, int pid, int selector1, int selector2, int instance)
        {
            lock (SimulatedHidBus.Devices)
            {
                SimulatedHidDevice device = SimulatedHidBus.Devices.FirstOrDefault(d => d.VendorId == vid && d.ProductId == pid && d.Instance == instance);
                if (device == null)
                {
                    return IntPtr.Zero;
                }
                IntPtr handle = new IntPtr(++SimulatedHidBus.LastHandle);
                SimulatedHidBus.Handles[handle] = device;
                return handle;
            }
        }

        public static IntPtr openMyDevice_Read(int vid, int pid, int selector1, int selector2, int instance)
        {
            return openMyDevice(vid, pid, selector1, selector2, instance);
        }

        public static int CloseDevice(IntPtr handle)
        {
            lock (SimulatedHidBus.Devices)
            {
                return SimulatedHidBus.Handles.Remove(handle) ? 1 : 0;
            }
        }

        /// <summary>Keeps the first length bytes under the report id in byte 0.</summary>
        public static int SetFeature(IntPtr handle, byte[] data, long length)
        {
            lock (SimulatedHidBus.Devices)
            {
                SimulatedHidDevice device = Find(handle);
                if (device == null)
                {
                    return 0;
                }
                device.FeatureReports[data[0]] = data.Take((int)length).ToArray();
                return 1;
            }
        }

        public static int SetFeature(IntPtr handle, byte[] data, ulong length)
        {
            return SetFeature(handle, data, (long)length);
        }

        /// <summary>
        /// Fills data with the device's next queued answer, else with what it holds for the report
        /// id in data[0]; fails when it has neither.
        /// </summary>
        public static int GetFeature(IntPtr handle, byte[] data, long length)
        {
            lock (SimulatedHidBus.Devices)
            {
                SimulatedHidDevice device = Find(handle);
                byte[] report;
                if (device != null && device.FeatureAnswers.Count > 0)
                {
                    report = device.FeatureAnswers.Dequeue();
                }
                else if (device == null || !device.FeatureReports.TryGetValue(data[0], out report))
                {
                    return 0;
                }
                Array.Copy(report, data, Math.Min(Math.Min(report.Length, data.Length), length));
                return 1;
            }
        }

        public static int GetFeature(IntPtr handle, byte[] data, ulong length)
        {
            return GetFeature(handle, data, (long)length);
        }

        /// <summary>Adds the first length bytes to the device's output reports.</summary>
        public static int WriteDeviceOutput(IntPtr handle, byte[] data, long length)
        {
            lock (SimulatedHidBus.Devices)
            {
                SimulatedHidDevice device = Find(handle);
                if (device == null)
                {
                    return 0;
                }
                device.OutputReports.Add(data.Take((int)length).ToArray());
                return 1;
            }
        }

        public static int WriteDeviceOutput(IntPtr handle, byte[] data, ulong length)
        {
            return WriteDeviceOutput(handle, data, (long)length);
        }

        /// <summary>Fills data with the next queued input report; fails when none is queued.</summary>
        public static int ReadDeviceInput(IntPtr handle, byte[] data, long length)
        {
            lock (SimulatedHidBus.Devices)
            {
                SimulatedHidDevice device = Find(handle);
                if (device == null || device.InputReports.Count == 0)
                {
                    return 0;
                }
                byte[] report = device.InputReports.Dequeue();
                Array.Copy(report, data, Math.Min(Math.Min(report.Length, data.Length), length));
                return 1;
            }
        }

        public static int ReadDeviceInput(IntPtr handle, byte[] data, ulong length)
        {
            return ReadDeviceInput(handle, data, (long)length);
        }

        /// <summary>The device behind an open handle, while it is still attached.</summary>
        static SimulatedHidDevice Find(IntPtr handle)
        {
            SimulatedHidDevice device;
            if (!SimulatedHidBus.Handles.TryGetValue(handle, out device) || !SimulatedHidBus.Devices.Contains(device))
            {
                return null;
            }
            return device;
        }
    }
}
