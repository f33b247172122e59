// Stand-ins for the gaming-peripheral libraries through which the program reads the lighting stored
// in keyboards and mice: GM70 (with GM70_Setting) for the GM60/GM70 mice, GK7080 for the GK70/GK80
// keyboards, Class_GK60 for the GK60 keyboard and Class_GM50 for the GM50 mouse. No device can be
// reached here: each talks to its device on the simulated HID bus (stubs/Hid). GK7080 writes its
// command as an output report and reads the answer from the device's input reports; the others set
// a request as a feature report and read the device's answer back (SimulatedHidDevice.FeatureAnswers).
// The report ids, the commands and where the values sit in the answers are this stand-in's own.
using System;
using System.Runtime.InteropServices;
using Stubs;
using Stubs.Hid;
using Stubs.Peripherals;

namespace Stubs.Peripherals
{
    internal static class Request
    {
        private const byte ReportId = 0x01;

        /// <summary>
        /// Sets the request (report id, command, arguments) on an open device and reads its answer,
        /// which holds the values from byte 2 on; null when the device does not answer.
        /// </summary>
        internal static byte[] Ask(IntPtr handle, params byte[] command)
        {
            byte[] data = new byte[256];
            data[0] = ReportId;
            command.CopyTo(data, 1);
            if (HidBasic.SetFeature(handle, data, data.Length) == 0 || HidBasic.GetFeature(handle, data, data.Length) == 0)
            {
                return null;
            }
            return data;
        }
    }
}

/// <summary>
/// The GM60/GM70 mouse library: finds the mice of the family, opens the one chosen, reads its
/// current profile and passes on its info reports (the profile hot key).
/// </summary>
public static class GM70
{
    private const int VendorId = 0x0D22;
    /// <summary>The mice the library drives, in the order it counts them: GM70, GM70 wireless, GM60 and two more of the family.</summary>
    private static readonly int[] ProductIds = { 0x0D7A, 0x0D70, 0x0D60, 0x0D7B, 0x0D7C };
    private static int chosen;
    internal static IntPtr Handle = IntPtr.Zero;
    private static IntPtr infoWindow = IntPtr.Zero;
    private static readonly IntPtr infoReport = Marshal.AllocHGlobal(64);

    public static bool activatingGM70() { return HidBasic.IsDeviceConnect(VendorId, 0x0D7A, 0, 0) == 1; }

    public static bool activatingGM70Wireless() { return HidBasic.IsDeviceConnect(VendorId, 0x0D70, 0, 0) == 1; }

    public static bool activatingGM60() { return HidBasic.IsDeviceConnect(VendorId, 0x0D60, 0, 0) == 1; }

    /// <summary>Chooses the index-th attached mouse of the family; it is opened when its arrival is processed.</summary>
    public static void activatingDevice(int index)
    {
        chosen = index;
    }

    /// <summary>A device-change message: 0x8000 (arrived) opens the chosen mouse, 0x8004 (removed) closes it.</summary>
    public static void processDeviceConnectionChanged(IntPtr wParam, int lParam)
    {
        if (wParam == (IntPtr)0x8000 || wParam == (IntPtr)0x8004)
        {
            HidBasic.CloseDevice(Handle);
            Handle = (wParam == (IntPtr)0x8000) ? Open(chosen) : IntPtr.Zero;
        }
    }

    /// <summary>The profile the open mouse runs; 0 when it does not answer.</summary>
    public static byte getCurrentProfile()
    {
        byte[] answer = Request.Ask(Handle, 0x01);
        return (answer != null) ? answer[2] : (byte)0;
    }

    /// <summary>Has the window's raw-input messages carry the mice's info reports, or stops it.</summary>
    public static bool monitorInfoReport(IntPtr window, bool on)
    {
        infoWindow = on ? window : IntPtr.Zero;
        return true;
    }

    public static void monitorDeviceConnectionStatus(IntPtr window, bool on)
    {
        Sent.Add("GM70.monitorDeviceConnectionStatus", window, on);
    }

    /// <summary>
    /// The info report behind a raw-input message, which here is the next input report the index-th
    /// mouse sent (the message's lParam cannot be resolved here). It stays in the library's memory
    /// until the next call; IntPtr.Zero when no window is monitoring or no report came.
    /// </summary>
    public static IntPtr processInfoReport(int index, IntPtr lParam)
    {
        byte[] report = new byte[64];
        IntPtr handle = Open(index);
        bool read = infoWindow != IntPtr.Zero && HidBasic.ReadDeviceInput(handle, report, report.Length) == 1;
        HidBasic.CloseDevice(handle);
        if (!read)
        {
            return IntPtr.Zero;
        }
        Marshal.Copy(report, 0, infoReport, report.Length);
        return infoReport;
    }

    private static IntPtr Open(int index)
    {
        foreach (int productId in ProductIds)
        {
            if (HidBasic.IsDeviceConnect(VendorId, productId, 0, 0) == 1 && index-- == 0)
            {
                return HidBasic.openMyDevice(VendorId, productId, 0, 0, 1);
            }
        }
        return IntPtr.Zero;
    }
}

/// <summary>A stored profile of the mouse GM70 has open.</summary>
public class GM70_Setting
{
    public byte[] ProfileData = new byte[256];

    /// <summary>Asks the mouse for the profile; ProfileData takes its answer.</summary>
    public bool readDevice(byte profile)
    {
        byte[] answer = Request.Ask(GM70.Handle, 0x02, profile);
        if (answer == null)
        {
            return false;
        }
        ProfileData = answer;
        return true;
    }
}

/// <summary>The GK70/GK80 keyboard library: GK70 and GK80 are the keyboards' product ids.</summary>
public static class GK7080
{
    private const int VendorId = 0x0D22;
    public const int GK70 = 0x0B70;
    public const int GK80 = 0x0B80;
    private static IntPtr handle = IntPtr.Zero;

    /// <summary>Opens the keyboard with that product id, closing the one open before.</summary>
    public static bool HY_InitHID(int productId)
    {
        HidBasic.CloseDevice(handle);
        handle = HidBasic.openMyDevice(VendorId, productId, 0, 0, 1);
        return handle != IntPtr.Zero;
    }

    /// <summary>
    /// Writes the first length bytes of the command as an output report and reads the keyboard's
    /// answer, its next input report, into input; output takes the same answer.
    /// </summary>
    public static bool HY_HidCommunicate(byte[] command, byte length, byte[] output, byte[] input)
    {
        if (HidBasic.WriteDeviceOutput(handle, command, length) == 0 || HidBasic.ReadDeviceInput(handle, input, input.Length) == 0)
        {
            return false;
        }
        Array.Copy(input, output, Math.Min(input.Length, output.Length));
        return true;
    }
}

/// <summary>The GK60 keyboard library: reads the keyboard's lighting effect.</summary>
public class Class_GK60
{
    private IntPtr handle = IntPtr.Zero;
    public int CurrentStyle;
    public byte CurrentSpeed;
    public byte CurrentBrightness;

    public bool Init()
    {
        HidBasic.CloseDevice(handle);
        handle = HidBasic.openMyDevice(0x0DB0, 0x0B60, 0, 0, 1);
        return handle != IntPtr.Zero;
    }

    /// <summary>Asks the keyboard for its effect: style, speed and brightness.</summary>
    public bool Get_Device_Lighting_Effect()
    {
        byte[] answer = Request.Ask(handle, 0x01);
        if (answer == null)
        {
            return false;
        }
        CurrentStyle = answer[2];
        CurrentSpeed = answer[3];
        CurrentBrightness = answer[4];
        return true;
    }
}

/// <summary>The GM50 mouse library: reads the active profile, its style and that style's lighting.</summary>
public class Class_GM50
{
    private IntPtr handle = IntPtr.Zero;
    public byte CurrentProfileIndex;
    public int CurrentStyle;
    public int CurrentBrightness;
    public int CurrentSpeed;
    public int CurrentRGBMix;
    public int CurrentColor;

    /// <summary>Opens the mouse and asks for its active profile.</summary>
    public bool Get_Device_Data()
    {
        if (handle == IntPtr.Zero)
        {
            handle = HidBasic.openMyDevice(0x0DB0, 0x0D50, 0, 0, 1);
        }
        byte[] answer = Request.Ask(handle, 0x01);
        if (answer == null)
        {
            return false;
        }
        CurrentProfileIndex = answer[2];
        return true;
    }

    /// <summary>Asks for the style the profile runs.</summary>
    public bool Get_Profile_Data(byte profile)
    {
        byte[] answer = Request.Ask(handle, 0x02, profile);
        if (answer == null)
        {
            return false;
        }
        CurrentStyle = answer[2];
        return true;
    }

    /// <summary>Asks for the lighting of a style in a profile: brightness, speed, colour mix and colour.</summary>
    public bool Get_LED_Data(byte profile, byte style)
    {
        byte[] answer = Request.Ask(handle, 0x03, profile, style);
        if (answer == null)
        {
            return false;
        }
        CurrentBrightness = answer[2];
        CurrentSpeed = answer[3];
        CurrentRGBMix = answer[4];
        CurrentColor = answer[5];
        return true;
    }

    public void CloseDevice()
    {
        HidBasic.CloseDevice(handle);
        handle = IntPtr.Zero;
    }
}
