/*
 * Finds serial-attached LED controllers through WMI, opens them and drives them with short ASCII
 * command frames. Init rescans Win32_SerialPort for ports whose PNPDeviceID contains VIDPID and
 * keeps their names in DeviceID_List in scan order. It then opens one or all of them into
 * SerialPort_DCFAN at the same index, and every command method takes that index. Effect methods
 * send a two-digit decimal code followed by one-character fields, with out-of-range arguments
 * clamped, then '\r'. SetLEDsColor and SetLEDsBreath instead send a letter, a 16-character LED
 * mask and fixed-width decimal fields, and the _All variants repeat a call for slots 0 to
 * DeviceCount-1. Most methods report ErrorCode values that are also stored in the shared LastError
 * field, which GetErrorString turns into text.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;

namespace MysticLight3
{
    /// <summary>
    /// Apart from the constants, VIDPID and the static IsDeviceConnect, every field belongs to the
    /// instance. Each object keeps its own scan lists, DeviceCount, port slots and LastError, and
    /// the methods pass results to each other through these fields rather than through return
    /// values alone.
    /// </summary>
    public class Renesas_Fan
    {
        /// <summary>
        /// Turns a code into a fixed English message, and the default argument makes a plain
        /// GetErrorString() describe the last stored result. Only the local parameter is
        /// reassigned, so LastError itself is left as it was.
        /// </summary>
        public string GetErrorString(int error = 7)
        {
            // The default argument 7 means "describe LastError" instead of an explicit code.
            if (error == (int)ErrorCode.GetLastError) error = LastError;
            // Casting an int that has no named ErrorCode member does not throw in C#. The cast
            // simply yields an unnamed value, which is how codes such as -1 or 42 reach the
            // default branch.
            switch ((ErrorCode)error)
            {
                // Code 0 and an out-of-range code give messages that differ only in the capital E,
                // so a caller that matches on the text must allow for both.
                case ErrorCode.UnknowError: return "Unknow error.";
                case ErrorCode.Success: return "Success.";
                case ErrorCode.NoDeviceConnected: return "No device connected.";
                case ErrorCode.OpenDeviceFail: return "Open device fail.";
                case ErrorCode.CloseDeviceFail: return "Close device fail.";
                case ErrorCode.DeviceIsNotOpen: return "Device is not open.";
                case ErrorCode.SearchDeviceError: return "Search device error.";
                // Any value outside 0..7 ends up here, as does a LastError that holds such a
                // value.
                default: return "Unknow Error.";
            }
        }

        /// <summary>
        /// Success is 1, not 0, so callers must compare results against Success and not test for
        /// zero. GetLastError is only a request value for GetErrorString and is never stored in
        /// LastError.
        /// </summary>
        public enum ErrorCode
        {
            UnknowError = 0,
            Success = 1,
            NoDeviceConnected = 2,
            OpenDeviceFail = 3,
            CloseDeviceFail = 4,
            DeviceIsNotOpen = 5,
            SearchDeviceError = 6,
            GetLastError = 7
        };

        /// <summary>
        /// Used only as the length of SerialPort_DCFAN, so it decides which slot indexes exist, 0
        /// to 11.
        /// </summary>
        private const byte MaxDeviceSupportNum = 12;

        /// <summary>
        /// Slots are indexed by device number, so every deviceNumber passed in must be 0..11. A
        /// larger number throws IndexOutOfRangeException before any check runs.
        /// </summary>
        public SerialPort[] SerialPort_DCFAN = new SerialPort[MaxDeviceSupportNum];
        /// <summary>
        /// Holds the full PNP device IDs of the matching ports, in the order WMI returned them.
        /// Every successful scan rewrites it, and being public, it lets a caller see which hardware
        /// each index refers to.
        /// </summary>
        public List<string> PNPDeviceID_List = new List<string>();
        /// <summary>
        /// Holds the WMI DeviceID of each matching port, which for Win32_SerialPort is the port
        /// name, such as COM3. Init passes entries straight to the SerialPort constructor, so index
        /// i here becomes slot i in SerialPort_DCFAN.
        /// </summary>
        public List<string> DeviceID_List = new List<string>();
        /// <summary>
        /// Every scan sets this to the number of matching ports, even when some of them later fail
        /// to open. CloseDevice(255) and all _All methods loop from 0 to DeviceCount-1, so this
        /// value, not the count of open ports, decides how many slots they touch.
        /// </summary>
        public int DeviceCount = 0;
        /// <summary>
        /// Starts as Success, so GetErrorString() called before any other method returns
        /// "Success.". Most methods both store their code here and return it, so the field and the
        /// return value normally agree. IsDeviceConnect never writes it.
        /// </summary>
        public int LastError = (int)ErrorCode.Success;
        /// <summary>
        /// Both scans keep a Win32_SerialPort entry only when its PNPDeviceID contains this text,
        /// so editing it changes which ports are counted, listed and opened.
        /// </summary>
        public static readonly string VIDPID = "VID_0DB0&PID_0537";
        /// <summary>
        /// Every port opened by Init uses this baud rate and the SerialPort defaults for the other
        /// settings.
        /// </summary>
        public const int BaudRate = 9600;

        /// <summary>
        /// 16 matches the sixteen mask characters that SetLEDsColor and SetLEDsBreath send.
        /// </summary>
        public const int MaxLed = 16;


        /// <summary>
        /// Opens nothing and scans nothing. All twelve slots start null, so every command returns
        /// DeviceIsNotOpen until Init has opened the matching slot.
        /// </summary>
        public Renesas_Fan()
        {

        }

        /// <summary>
        /// Rescans, then opens either a single port (deviceNumber 0 to 254) or every listed port
        /// (255, the default), and returns the resulting code. Ports that an earlier Init left in
        /// slots are not closed or cleared here, and a slot number only means something relative to
        /// the scan made by the Init that opened it.
        /// </summary>
        public int Init(int deviceNumber = 255)
        {
            // Every Init rescans WMI and rebuilds both ID lists. Indexes used here therefore
            // follow the order of the current scan, not of any earlier one.
            TestConnectAndSetArray();
            // A single device is opened only when its number is from 0 to 254 and smaller than the
            // number of matching ports found by the scan just above. Any other number, except 255,
            // ends in OpenDeviceFail.
            if ((DeviceCount > 0) && (DeviceID_List.Count > deviceNumber) && ((deviceNumber >= 0) && deviceNumber < 255))
            {
                // The port name is looked up at deviceNumber, and the open port is stored in
                // slot deviceNumber.
                SerialPort serialPort = new SerialPort(DeviceID_List[deviceNumber], BaudRate);

                // SerialPort.Open throws when the port name does not exist, the port is already in
                // use or access is refused. Any such exception is swallowed, the slot is left as
                // it was, and OpenDeviceFail is returned at once.
                try
                {
                    serialPort.Open();
                }
                catch
                {
                    LastError = (int)ErrorCode.OpenDeviceFail;
                    return LastError;
                }
                // If Open returns without an exception but the port still reports closed, neither
                // return runs. Control then falls to the final return, which hands back whatever
                // LastError held before this call.
                if (serialPort.IsOpen == true)
                {
                    SerialPort_DCFAN[deviceNumber] = serialPort;
                    LastError = (int)ErrorCode.Success;
                    return LastError;
                }
            }
            else if ((DeviceCount > 0) && (DeviceID_List.Count > 0) && deviceNumber == 255)
            {
                // In open-all mode a port that throws on Open leaves its slot untouched and sets
                // OpenDeviceFail. A later port that opens resets LastError to Success, so the
                // returned code is only that of the last port tried.
                for (int i = 0; i < DeviceID_List.Count; i++)
                {
                    // Each listed port is tried in order and stored at its own index. For example,
                    // with two matches where another program holds the first port, the first Open
                    // throws and slot 0 keeps its old content. Slot 1 then receives the second
                    // port, and Init returns Success.
                    SerialPort serialPort = new SerialPort(DeviceID_List[i], BaudRate);
                    try
                    {
                        serialPort.Open();
                    }
                    catch
                    {
                        LastError = (int)ErrorCode.OpenDeviceFail;
                    }
                    // Control also reaches this check after a caught exception. A port whose Open
                    // threw reports IsOpen false, so it is not stored.
                    if (serialPort.IsOpen == true)
                    {
                        SerialPort_DCFAN[i] = serialPort;
                        LastError = (int)ErrorCode.Success;
                    }
                }
            }
            else
            {
                // Reached when the scan found nothing or deviceNumber is out of range. For
                // example, with two matches, Init(2) or Init(-1) returns OpenDeviceFail without
                // touching any port, and with no matches even Init() does.
                LastError = (int)ErrorCode.OpenDeviceFail;
            }
            return LastError;
        }

        /// <summary>
        /// Closes one slot, or with 255 every slot from 0 to DeviceCount-1. With 255 and
        /// DeviceCount 0 nothing runs, and LastError is returned as it was.
        /// </summary>
        public int CloseDevice(int deviceNumber = 255)
        {
            // 255 means all devices. Slots 0..DeviceCount-1 are closed in turn, and the returned
            // code is that of the last one.
            if (deviceNumber == 255)
            {
                // For example, suppose the scan found three ports but only slots 0 and 2 were
                // opened. Slot 0 closes with Success, slot 1 sets DeviceIsNotOpen, and slot 2 sets
                // Success again, which is what the call returns.
                for (int i = 0; i < DeviceCount; i++)
                {
                    CloseDevice(i);
                }
            }
            else
            {
                // A null slot means no Init has stored a port there.
                if (SerialPort_DCFAN[deviceNumber] == null)
                {
                    LastError = (int)ErrorCode.DeviceIsNotOpen;
                    return LastError;
                }
                if (SerialPort_DCFAN[deviceNumber].IsOpen)
                {
                    // A port is disposed only when Close really left it closed. The slot keeps the
                    // disposed object, so later commands and closes on that slot find IsOpen false
                    // and report DeviceIsNotOpen.
                    SerialPort_DCFAN[deviceNumber].Close();
                    // IsOpen is read again after Close rather than assuming that Close worked.
                    // Only when the port still reports open is CloseDeviceFail stored, and the
                    // port then stays in its slot without being disposed.
                    if (SerialPort_DCFAN[deviceNumber].IsOpen)
                    {
                        LastError = (int)ErrorCode.CloseDeviceFail;
                    }
                    else
                    {
                        SerialPort_DCFAN[deviceNumber].Dispose();
                        LastError = (int)ErrorCode.Success;
                    }
                }
                else
                {
                    LastError = (int)ErrorCode.DeviceIsNotOpen;
                }

            }
            return LastError;
        }

        /// <summary>
        /// Counts matching ports without changing any field or LastError. A WMI failure, or a port
        /// with no PNPDeviceID, ends the scan and returns the count reached so far.
        /// </summary>
        public static int IsDeviceConnect()
        {
            // If the WMI query throws before the first instance is read, the count is 0, the same
            // result as on a machine with no matching ports.
            int count = 0;
            try
            {
                // Runs the same Win32_SerialPort query as TestConnectAndSetArray, but only
                // PNPDeviceID is read and nothing is kept. A port with no DeviceID therefore does
                // not stop this count, although it does stop that scan.
                ManagementClass vManagementClass = new ManagementClass("Win32_SerialPort");
                ManagementObjectCollection vMOC = vManagementClass.GetInstances();
                foreach (ManagementObject vManagementObject in vMOC)
                {
                    string PNPDeviceID = vManagementObject["PNPDeviceID"].ToString();
                    // The VID/PID text is matched as a substring anywhere in the PNP device ID,
                    // and the match is case sensitive.
                    if (PNPDeviceID.IndexOf(VIDPID) >= 0)
                    {
                        count++;
                    }
                }
            }
            catch
            {
                // The exception is discarded. The method has no error code to report, only the
                // count reached so far.
                return count;
            }
            return count;
        }

        /// <summary>
        /// Refills the ID lists and DeviceCount from a fresh WMI query of serial ports. It leaves
        /// the open port array as it is.
        /// </summary>
        private int TestConnectAndSetArray()
        {
            // The count is built in a local and copied to DeviceCount only after the loop ends or
            // in the catch, so DeviceCount changes once per scan.
            int deviceCount = 0;
            try
            {
                // GetInstances returns every serial port WMI knows about. The VID/PID filter is
                // applied in the loop below, not in the query.
                ManagementClass vManagementClass = new ManagementClass("Win32_SerialPort");
                ManagementObjectCollection vMOC = vManagementClass.GetInstances();
                // Both lists are cleared together and filled together, so PNPDeviceID_List[i] and
                // DeviceID_List[i] always describe the same port.
                PNPDeviceID_List.Clear();
                DeviceID_List.Clear();
                foreach (ManagementObject vManagementObject in vMOC)
                {
                    // Both properties are read before the match test. A port whose DeviceID is
                    // null therefore throws even if it would not have matched, and the catch ends
                    // the whole scan there.
                    string PNPDeviceID = vManagementObject["PNPDeviceID"].ToString();
                    string DeviceID = vManagementObject["DeviceID"].ToString();
                    // Uses the same case-sensitive substring test as IsDeviceConnect. Ports are
                    // added in WMI's enumeration order, and that order fixes the slot index each
                    // port gets in Init.
                    if (PNPDeviceID.IndexOf(VIDPID) >= 0)
                    {
                        PNPDeviceID_List.Add(PNPDeviceID);
                        DeviceID_List.Add(DeviceID);
                        deviceCount++;
                    }
                }
            }
            catch
            {
                // If enumeration fails partway, the lists keep the ports found so far, and
                // DeviceCount is set to match them.
                DeviceCount = deviceCount;
                // Init does not look at this return value. This SearchDeviceError survives into
                // Init's result only when no later step overwrites it, as when Open returns
                // without opening the port.
                LastError = (int)ErrorCode.SearchDeviceError;
                return LastError;
            }
            DeviceCount = deviceCount;
            // On success LastError is left as it was, so after Init it still holds the outcome of
            // the open step.
            return ((int)ErrorCode.Success);
        }

        /// <summary>
        /// Sends the fixed demo frame. Like every single-device GE_ and SetLEDs method, it checks
        /// the slot for null and then for IsOpen before writing. Write failures are not caught, so
        /// they reach the caller as exceptions and LastError keeps its earlier value.
        /// </summary>
        public int GE_Demo(int deviceNumber = 0)
        {
            // The null check has to come before the IsOpen check, because reading IsOpen on an
            // empty slot would throw NullReferenceException.
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // Every command is written one character per Write call and ends with '\r'. This one
            // is the three characters "99\r".
            SerialPort_DCFAN[deviceNumber].Write("9");
            SerialPort_DCFAN[deviceNumber].Write("9");
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Runs the same checks as GE_Demo. Its frame begins with code 00 and carries no field the
        /// caller chooses, and GE_Stop_All sends it to each slot below DeviceCount.
        /// </summary>
        public int GE_Stop(int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // The fixed frame "00F0000\r".
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("F");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// The frame is code 01, a speed letter, a literal '0', a colour-source digit, a brightness
        /// letter and '\r', seven characters in all. The defaults (1, 0, 0) send "01N00L\r".
        /// </summary>
        public int GE_FillColor(byte speed = 1, byte colorsSource = 0, byte brightness = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // These copies are the values actually encoded. Each is clamped to 0..2 just before
            // its field is written, so none of the switches needs a default branch.
            byte speedTemp = speed;
            byte colorsSourceTemp = colorsSource;
            byte brightnessTemp = brightness;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("1");
            // Speed 0, 1 and 2 map to 'F', 'N' and 'S', and any larger value is treated as 2. For
            // example, GE_FillColor(5, 0, 1) sends "01S00M\r".
            if (speed > 2)
                speedTemp = 2;
            // After the clamp, speedTemp is 0, 1 or 2, so exactly one case writes a character and
            // the frame always keeps its length. Speed 200 is sent as 'S'.
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            // The colour source is sent as the digit itself after the same clamp, so 0, 1 and 2
            // send '0', '1' and '2', and 7 sends '2'.
            if (colorsSource > 2)
                colorsSourceTemp = 2;
            switch (colorsSourceTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("0"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("1"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("2"); break;
            }
            // Brightness 0, 1 and 2 map to 'L', 'M' and 'D', and larger values map to 'D'. Every
            // method with a brightness field uses this same mapping.
            if (brightness > 2)
                brightnessTemp = 2;
            switch (brightnessTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("L"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("M"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("D"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("\r");
            // Both buffers are emptied after the frame has been handed to the port.
            SerialPort_DCFAN[deviceNumber].DiscardInBuffer();
            // No other GE_ method discards buffers; the others leave both buffers as they are
            // after writing.
            SerialPort_DCFAN[deviceNumber].DiscardOutBuffer();
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// The frame is code 02, a speed letter, a direction letter, "00", one hex repeat digit and
        /// '\r'. The defaults (1, 0, 0) send "02NF000\r".
        /// </summary>
        public int GE_Risen(byte speed = 1, byte direction = 0, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte directionTemp = direction;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // For example, GE_Risen(1, 2, 10) sends "02NB00A\r", where 'B' is direction 2 and 'A'
            // is repeat 10.
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("2");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            // Direction 0, 1 and 2 map to 'F', 'R' and 'B' with the same clamp, so direction 9 is
            // sent as 'B'. GE_MeteroShower uses the same mapping.
            if (direction > 2)
                directionTemp = 2;
            switch (directionTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("R"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("B"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            // The repeat count is sent as a single hexadecimal digit, so it is capped at 15. For
            // example, 10 sends "A" and 20 is capped to 15 and sends "F".
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// The frame is code 03, a speed letter, "000", a hex repeat digit and '\r'. For example,
        /// speed 2 with repeat 11 sends "03S000B\r".
        /// </summary>
        public int GE_Laminating(byte speed = 1, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("3");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Uses the same layout as GE_Laminating under code 04. The defaults (1, 0) send
        /// "04N0000\r".
        /// </summary>
        public int GE_Extending(byte speed = 1, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("4");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Uses the same layout again under code 05. Speed 0 with repeat 15 sends "05F000F\r".
        /// </summary>
        public int GE_Dancing(byte speed = 1, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("5");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// There is no speed field: the frame is code 06, "0000", a hex repeat digit and '\r'.
        /// Repeat 3 sends "0600003\r", and repeat 255 is capped and sends "060000F\r".
        /// </summary>
        public int GE_DancingRandom(byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("6");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// The defaults (1, 0, 0, 0, 0) send "07NF0L0\r", which is eight characters, as most effect
        /// frames are.
        /// </summary>
        public int GE_MeteroShower(byte speed = 1, byte direction = 0, byte colorsSource = 0, byte brightness = 0, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte directionTemp = direction;
            byte colorsSourceTemp = colorsSource;
            byte brightnessTemp = brightness;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // This effect has no fixed filler characters: speed, direction, colour source,
            // brightness and repeat follow the code directly. For example, GE_MeteroShower(2, 1,
            // 0, 0, 20) sends "07SR0LF\r".
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("7");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            if (direction > 2)
                directionTemp = 2;
            switch (directionTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("R"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("B"); break;
            }
            if (colorsSource > 2)
                colorsSourceTemp = 2;
            switch (colorsSourceTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("0"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("1"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("2"); break;
            }
            if (brightness > 2)
                brightnessTemp = 2;
            switch (brightnessTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("L"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("M"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("D"); break;
            }
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Sends the same speed, colour-source and brightness fields as GE_FillColor under code 08,
        /// followed by a hex repeat digit. Unlike GE_FillColor, it does not discard the port
        /// buffers.
        /// </summary>
        public int GE_Breath(byte speed = 1, byte colorsSource = 0, byte brightness = 0, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte colorsSourceTemp = colorsSource;
            byte brightnessTemp = brightness;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // For example, GE_Breath(0, 1, 2, 3) sends "08F01D3\r".
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("8");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (colorsSource > 2)
                colorsSourceTemp = 2;
            switch (colorsSourceTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("0"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("1"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("2"); break;
            }
            if (brightness > 2)
                brightnessTemp = 2;
            switch (brightnessTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("L"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("M"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("D"); break;
            }
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// The frame is code 09, "000", a brightness letter, a hex repeat digit and '\r'.
        /// Brightness 2 with repeat 7 sends "09000D7\r".
        /// </summary>
        public int GE_BreathRandom(byte brightness = 0, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte brightnessTemp = brightness;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("9");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (brightness > 2)
                brightnessTemp = 2;
            switch (brightnessTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("L"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("M"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("D"); break;
            }
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Codes after 09 continue in decimal as two characters, so this effect is "10" and not a
        /// single hex digit. The rest of the frame is a speed letter, '0', a colour-source digit,
        /// '0' and a hex repeat digit.
        /// </summary>
        public int GE_Blink(byte speed = 1, byte colorsSource = 0, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte colorsSourceTemp = colorsSource;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // For example, GE_Blink(0, 2, 4) sends "10F0204\r".
            SerialPort_DCFAN[deviceNumber].Write("1");
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (colorsSource > 2)
                colorsSourceTemp = 2;
            switch (colorsSourceTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("0"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("1"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("2"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Uses the same layout as GE_Blink under code 11. With speed 2, colour source 5 and repeat
        /// 20, both clamps apply and "11S020F\r" is sent.
        /// </summary>
        public int GE_BlinkDouble(byte speed = 1, byte colorsSource = 0, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte colorsSourceTemp = colorsSource;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("1");
            SerialPort_DCFAN[deviceNumber].Write("1");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (colorsSource > 2)
                colorsSourceTemp = 2;
            switch (colorsSourceTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("0"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("1"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("2"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (repeatCount > 15)
                repeatCountTemp = 15;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Takes only the slot number, and runs the same null and IsOpen checks before it writes
        /// its four-character frame.
        /// </summary>
        public int GE_MultiBlinkRandom(int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // The fixed frame "12F\r", which takes no parameters.
            SerialPort_DCFAN[deviceNumber].Write("1");
            SerialPort_DCFAN[deviceNumber].Write("2");
            SerialPort_DCFAN[deviceNumber].Write("F");
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Uses the same layout as GE_Laminating under code 13, but with a lower cap on the repeat
        /// digit.
        /// </summary>
        public int GE_FlashLight(byte speed = 1, byte repeatCount = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte speedTemp = speed;
            byte repeatCountTemp = repeatCount;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("1");
            SerialPort_DCFAN[deviceNumber].Write("3");
            if (speed > 2)
                speedTemp = 2;
            switch (speedTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("F"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("N"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("S"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            // This effect caps the repeat count at 9, so the hex digit is always one of '0'..'9'.
            // For example, GE_FlashLight(1, 12) sends "13N0009\r".
            if (repeatCount > 9)
                repeatCountTemp = 9;
            SerialPort_DCFAN[deviceNumber].Write(repeatCountTemp.ToString("X"));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Code 14 is followed by "000" and a brightness letter. With the default brightness 0 the
        /// frame is "14000L\r".
        /// </summary>
        public int GE_RainbowFlashLight(byte brightness = 0, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            byte brightnessTemp = brightness;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // No repeat field is sent; brightness comes last before '\r'. For example, brightness
            // 1 sends "14000M\r".
            SerialPort_DCFAN[deviceNumber].Write("1");
            SerialPort_DCFAN[deviceNumber].Write("4");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            SerialPort_DCFAN[deviceNumber].Write("0");
            if (brightness > 2)
                brightnessTemp = 2;
            switch (brightnessTemp)
            {
                case 0: SerialPort_DCFAN[deviceNumber].Write("L"); break;
                case 1: SerialPort_DCFAN[deviceNumber].Write("M"); break;
                case 2: SerialPort_DCFAN[deviceNumber].Write("D"); break;
            }
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Each _All method loops over slots 0..DeviceCount-1 and keeps only the last device's
        /// code, so an earlier DeviceIsNotOpen is hidden by a later Success. With DeviceCount 0 the
        /// previous LastError is returned unchanged.
        /// </summary>
        public int GE_Demo_All()
        {
            // The loop bound is DeviceCount, so a slot at or beyond the latest scan's match count
            // is skipped, even if an older Init left a port open there.
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Demo(i);
            }
            return LastError;
        }

        public int GE_Stop_All()
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Stop(i);
            }
            return LastError;
        }

        /// <summary>
        /// Each slot gets the same clamped frame, and through GE_FillColor each one also has its
        /// buffers discarded after the write.
        /// </summary>
        public int GE_FillColor_All(byte speed = 1, byte colorsSource = 0, byte brightness = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_FillColor(speed, colorsSource, brightness, i);
            }
            return LastError;
        }

        public int GE_Risen_All(byte speed = 1, byte direction = 0, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Risen(speed, direction, repeatCount, i);
            }
            return LastError;
        }

        public int GE_Laminating_All(byte speed = 1, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Laminating(speed, repeatCount, i);
            }
            return LastError;
        }

        public int GE_Extending_All(byte speed = 1, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Extending(speed, repeatCount, i);
            }
            return LastError;
        }

        public int GE_Dancing_All(byte speed = 1, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Dancing(speed, repeatCount, i);
            }
            return LastError;
        }

        public int GE_DancingRandom_All(byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_DancingRandom(repeatCount, i);
            }
            return LastError;
        }

        public int GE_MeteroShower_All(byte speed = 1, byte direction = 0, byte colorsSource = 0, byte brightness = 0, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_MeteroShower(speed, direction, colorsSource, brightness, repeatCount, i);
            }
            return LastError;
        }

        public int GE_Breath_All(byte speed = 1, byte colorsSource = 0, byte brightness = 0, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Breath(speed, colorsSource, brightness, repeatCount, i);
            }
            return LastError;
        }

        public int GE_BreathRandom_All(byte brightness = 0, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_BreathRandom(brightness, repeatCount, i);
            }
            return LastError;
        }

        public int GE_Blink_All(byte speed = 1, byte colorsSource = 0, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_Blink(speed, colorsSource, repeatCount, i);
            }
            return LastError;
        }

        public int GE_BlinkDouble_All(byte speed = 1, byte colorsSource = 0, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_BlinkDouble(speed, colorsSource, repeatCount, i);
            }
            return LastError;
        }

        public int GE_MultiBlinkRandom_All()
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_MultiBlinkRandom(i);
            }
            return LastError;
        }

        public int GE_FlashLight_All(byte speed = 1, byte repeatCount = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_FlashLight(speed, repeatCount, i);
            }
            return LastError;
        }

        public int GE_RainbowFlashLight_All(byte brightness = 0)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = GE_RainbowFlashLight(brightness, i);
            }
            return LastError;
        }

        /// <summary>
        /// The frame is 'C', 16 mask characters, R, G and B as three digits each, brightness as two
        /// digits and '\r', 29 characters in all. Bright 100 to 255 formats to three digits and
        /// only the first two are written, so 150 goes out as "15".
        /// </summary>
        public int SetLEDsColor(ushort ActiveLED, byte R, byte G, byte B, byte Bright = 32, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // The mask is widened with 0x10000 before the bits are read, but the loop below only
            // reads bits 15 down to 0, so that extra bit is never sent. The controller gets
            // exactly the 16 bits of ActiveLED.
            int ActiveLEDHeader = 0x10000 + ActiveLED;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            // The colour and breath frames start with a letter, 'C' here and 'B' in SetLEDsBreath,
            // instead of the two-digit codes that the GE_ effects use.
            SerialPort_DCFAN[deviceNumber].Write("C");
            // The LED mask goes out most significant bit first as sixteen '0'/'1' characters. For
            // example, ActiveLED 0x0005 sends "0000000000000101", which selects bits 0 and 2.
            for (int i = 15; i >= 0; i--)
            {
                // ActiveLED 0xFFFF sends sixteen '1' characters and 0 sends sixteen '0'
                // characters. With an all-zero mask the colour fields are still written.
                if (GetBitState(ActiveLEDHeader, i))
                {
                    SerialPort_DCFAN[deviceNumber].Write("1");
                }
                else
                {
                    SerialPort_DCFAN[deviceNumber].Write("0");
                }
            }
            // Each colour channel is sent as three zero-padded decimal digits, one character per
            // Write. A byte always fits in three digits, so R 7, G 128, B 255 sends "007128255".
            // The whole frame is 'C', the 16 mask characters, 9 colour digits, 2 brightness digits
            // and '\r'.
            SerialPort_DCFAN[deviceNumber].Write(R.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(R.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write(R.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN[deviceNumber].Write(G.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(G.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write(G.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN[deviceNumber].Write(B.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(B.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write(B.ToString("D3").Substring(2, 1));
            // Brightness is sent as two zero-padded decimal digits. The default 32 sends "32", and
            // 5 sends "05".
            SerialPort_DCFAN[deviceNumber].Write(Bright.ToString("D2").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(Bright.ToString("D2").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Every device gets the same mask, colour and brightness. There is no per-device value
        /// here.
        /// </summary>
        public int SetLEDsColor_All(ushort ActiveLED, byte R, byte G, byte B, byte Bright = 32)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = SetLEDsColor(ActiveLED, R, G, B, Bright, i);
            }
            return LastError;
        }

        /// <summary>
        /// Uses the same checks and mask encoding as SetLEDsColor under the letter 'B'. None of the
        /// four timing bytes is clamped, because any value 0 to 255 fits its three digits. Repeat
        /// 255 is therefore sent as "255", unlike the one-hex-digit repeat of the GE_ effects.
        /// </summary>
        public int SetLEDsBreath(ushort ActiveLED, byte RisingTime, byte FallingTime, byte PauseTime, byte Repeat, int deviceNumber = 0)
        {
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            int ActiveLEDHeader = 0x10000 + ActiveLED;
            if (SerialPort_DCFAN[deviceNumber].IsOpen == false)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            SerialPort_DCFAN[deviceNumber].Write("B");
            for (int i = 15; i >= 0; i--)
            {
                if (GetBitState(ActiveLEDHeader, i))
                {
                    SerialPort_DCFAN[deviceNumber].Write("1");
                }
                else
                {
                    SerialPort_DCFAN[deviceNumber].Write("0");
                }
            }
            // Each timing field is three zero-padded decimal digits, in the order rising, falling,
            // pause, repeat. For example, 20, 20, 5, 3 sends "020020005003". With 'B', the 16 mask
            // characters and '\r', the frame is 30 characters.
            SerialPort_DCFAN[deviceNumber].Write(RisingTime.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(RisingTime.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write(RisingTime.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN[deviceNumber].Write(FallingTime.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(FallingTime.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write(FallingTime.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN[deviceNumber].Write(PauseTime.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(PauseTime.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write(PauseTime.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN[deviceNumber].Write(Repeat.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN[deviceNumber].Write(Repeat.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN[deviceNumber].Write(Repeat.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN[deviceNumber].Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
        }

        /// <summary>
        /// Like the other _All methods, it gives every slot below DeviceCount the same arguments
        /// and returns only the last slot's code.
        /// </summary>
        public int SetLEDsBreath_All(ushort ActiveLED, byte RisingTime, byte FallingTime, byte PauseTime, byte Repeat)
        {
            for (int i = 0; i < DeviceCount; i++)
            {
                LastError = SetLEDsBreath(ActiveLED, RisingTime, FallingTime, PauseTime, Repeat, i);
            }
            return LastError;
        }

        /// <summary>
        /// Returns whether bit idx of value is 1.
        /// </summary>
        private bool GetBitState(int value, int idx)
        {
            // idx must stay within 0..15, because Convert.ToUInt16 throws OverflowException for 1
            // << 16 and above. Callers only pass 15 down to 0. The mask is promoted to int for the
            // AND, so bit 16 of value never affects the result.
            ushort mask = Convert.ToUInt16(1 << idx);
            // For example, value 0x10005 with idx 2 gives mask 4, and 4 & 0x10005 is 4, so the
            // result is true. With idx 1 the mask is 2, the AND is 0, and the result is false.
            return mask == (mask & value);
        }

        /// <summary>
        /// The same int carries either the DeviceIsNotOpen code (5) for an empty slot or the port's
        /// WriteBufferSize.
        /// </summary>
        private int GetWriteBufferSize(int deviceNumber = 0)
        {
            // Only the null check is made here, not the IsOpen check that the command methods use.
            // A slot that holds a closed port therefore still reaches the WriteBufferSize read.
            if (SerialPort_DCFAN[deviceNumber] == null)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }
            return SerialPort_DCFAN[deviceNumber].WriteBufferSize;
        }

    }
}
