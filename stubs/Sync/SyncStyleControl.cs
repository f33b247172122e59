// Stand-in for the sync-style library (NORMEDEX.SyncStyleControl), which puts one synced style's
// colours on the parts. No device can be reached here: it keeps the colour last set per part and LED
// (SetDeviceRGB; each call is also kept in Stubs.Sent), the parts set to rainbow, the stop list and
// the rainbow table the effects read.
using System;
using System.Collections.Generic;
using Stubs;

namespace NORMEDEX
{
    public static class SyncStyleControl
    {
        /// <summary>Twelve colours round the colour wheel, 30 degrees apart, starting at red.</summary>
        public static readonly byte[,] RainbowColor = Wheel();

        /// <summary>The colour last set per (part, LED), as R, G, B.</summary>
        public static readonly Dictionary<KeyValuePair<int, int>, byte[]> Colors = new Dictionary<KeyValuePair<int, int>, byte[]>();
        public static readonly List<int> RainbowParts = new List<int>();
        public static List<int> StopList = new List<int>();

        public static void SetDeviceRGB(int part, int r, int g, int b, int led, int level)
        {
            lock (Colors)
                Colors[new KeyValuePair<int, int>(part, led)] = new byte[] { (byte)r, (byte)g, (byte)b };
            Sent.Add("SyncStyleControl.SetDeviceRGB", part, r, g, b, led, level);
        }

        public static void SetDeviceRainbow(int part)
        {
            lock (RainbowParts)
                RainbowParts.Add(part);
        }

        public static void StopForNew(List<int> parts)
        {
            StopList = new List<int>(parts);
            lock (RainbowParts)
                RainbowParts.RemoveAll(parts.Contains);
        }

        public static void Close()
        {
            lock (RainbowParts)
                RainbowParts.Clear();
            Sent.Add("SyncStyleControl.Close");
        }

        public static void SetStyle(int style, byte r, byte g, byte b) { Sent.Add("SyncStyleControl.SetStyle", style, r, g, b); }
        public static void SetMBFuncLED(bool on) { Sent.Add("SyncStyleControl.SetMBFuncLED", on); }
        public static void StartENE2_Rainbow() { Sent.Add("SyncStyleControl.StartENE2_Rainbow"); }
        public static void StartENE3_Rainbow() { Sent.Add("SyncStyleControl.StartENE3_Rainbow"); }
        public static void StartDRAM_Rainbow() { Sent.Add("SyncStyleControl.StartDRAM_Rainbow"); }
        public static void StartNV2SLI_Rainbow() { Sent.Add("SyncStyleControl.StartNV2SLI_Rainbow"); }

        private static byte[,] Wheel()
        {
            byte[,] wheel = new byte[12, 3];
            for (int i = 0; i < 12; i++)
            {
                for (int c = 0; c < 3; c++)
                {
                    // Each channel is full for 120 degrees of hue, ramps for 60 on each side.
                    double h = ((i * 30 - c * 120) % 360 + 360) % 360;
                    double d = Math.Min(h, 360 - h);
                    wheel[i, c] = (byte)(d <= 60 ? 255 : d >= 120 ? 0 : (120 - d) * 255 / 60);
                }
            }
            return wheel;
        }
    }
}
