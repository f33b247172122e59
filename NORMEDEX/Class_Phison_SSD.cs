/*
 * Wraps a native LED control library for an SSD through P/Invoke and exposes a small set of style
 * setters. Init should succeed first: it requires the native scan to report a positive result and
 * the firmware major version to be 1. Each color setter copies its color into the shared
 * CurrentColor field, then passes it with fixed timing values to one native style call. All native
 * return codes from the setters are discarded.
 */
using System;
using System.Runtime.InteropServices;

namespace NORMEDEX
{

    public class Class_Phison_SSD
    {
        /// <summary>
        /// Every import below names this file, which is loaded on the first call to any of them, so
        /// a missing file surfaces as DllNotFoundException at that first call.
        /// </summary>
        internal const String SSD_DLL_FileName = "Phison.dll";             //dll's file name

        /// <summary>
        /// The Cdecl convention on each import must match how the native functions were exported.
        /// </summary>
        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int scan_driver();                             //scan SSD

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int reset();                                   //reset device

        /// <summary>
        /// Versions come back through the two ref bytes.
        /// </summary>
        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_sdk_version(ref Byte major, ref Byte minor);    //get SDK version

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_fw_version(ref Byte major, ref Byte minor);    //get device's FW version

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_pelravel_marquee2(LED_RGB rgb, Byte bright, Byte switch_time);            //pelravel style; marquee, new version

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_pelravel_marquee(LED_RGB rgb, Byte bright, Byte switch_time, Byte stop_time);              //pelravel style; marquee

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_pelravel_meteor2(LED_RGB rgb, Byte bright, Byte switch_time, Byte down_time);             //pelravel style; meteor, new version

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_pelravel_meteor(LED_RGB rgb, Byte bright, Byte switch_time, Byte stop_time);               //pelravel style; meteor

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_pelravel_lightning(LED_RGB rgb, Byte bright, Byte frequency);              //pelravel style; lightning

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_pelravel_colorring(LED_RGB rgb, Byte bright, Byte switch_time);            //pelravel style; colorful ring

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_pelravel_rainbow(LED_RGB rgb, Byte bright, Byte switch_time);              //pelravel style; rainbow

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_giga_static(LED_RGB rgb, Byte bright);                                //gigabyte style; static

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_giga_blink(LED_RGB rgb, Byte bright, Byte on_time, Byte off_time);    //gigabyte style; blink on and off

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_giga_twoblink(LED_RGB rgb, Byte bright, Byte on_time, Byte off_time, Byte on2_time, Byte off2_time);    //gigabyte style; blink second time

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_giga_breath(LED_RGB rgb, Byte bright, Byte switch_time);              //gigabyte style; breath

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_giga_off();                                                            //gigabyte style; no LED on

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_giga_realtimecolor(LED_RGB rgb1, LED_RGB rgb2, LED_RGB rgb3, LED_RGB rgb4, LED_RGB rgb5, LED_RGB rgb6);    //real time

        [DllImport(SSD_DLL_FileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_giga_realtimebright(Byte bright1, Byte bright2, Byte bright3, Byte bright4, Byte bright5, Byte bright6);

        /// <summary>
        /// Field order R, G, B fixes the native layout, because C# structs default to sequential
        /// layout. Being a struct, it is passed by value, so each native call receives a copy.
        /// </summary>
        public struct LED_RGB
        {
            public Byte R;
            public Byte G;
            public Byte B;
        }




        //=========================== local data and function ================================
        private LED_RGB CurrentColor = new LED_RGB();

        public bool Init()
        {
            int iResult = -1;

            // A result of zero or less returns false without reading the firmware version.
            iResult = scan_driver();
            if (iResult > 0) //driver install
            {
                Byte major = 0;
                Byte minor = 0;
                // Both bytes start at 0, so a call that leaves them unchanged reads as version 0.0
                // and fails the check below.
                get_fw_version(ref major, ref minor);
                // Only firmware major 1 is accepted: for example, 1.5 passes and 2.0 fails,
                // whatever the minor value is.
                if (major == 1)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Every color setter writes all three channels before its call, so no channel from an
        /// earlier style carries into the next one.
        /// </summary>
        public void SetStyle_Marquee(byte r, byte g, byte b, byte bright)
        {
            CurrentColor.R = r;
            CurrentColor.G = g;
            CurrentColor.B = b;
            // The last two arguments are switch_time and stop_time, both 5. The return code is
            // dropped, so a failed call goes unreported.
            set_pelravel_marquee(CurrentColor, bright, 5, 5);
        }
        public void SetStyle_Meteor(byte r, byte g, byte b, byte bright)
        {
            CurrentColor.R = r;
            CurrentColor.G = g;
            CurrentColor.B = b;
            set_pelravel_meteor(CurrentColor, bright, 5, 5);
        }
        public void SetStyle_MeteorShower(byte r, byte g, byte b, byte bright)
        {
            CurrentColor.R = r;
            CurrentColor.G = g;
            CurrentColor.B = b;
            // Uses the meteor2 import, where the final 5 is down_time rather than stop_time.
            set_pelravel_meteor2(CurrentColor, bright, 5, 5);
        }
        public void SetStyle_Lightning(byte bright)
        {
            // Lightning, ColorRing and Rainbow take no color from the caller and each sends the
            // same fixed color; lightning also passes frequency 1.
            CurrentColor.R = 255; //red
            CurrentColor.G = 0;
            CurrentColor.B = 0;
            set_pelravel_lightning(CurrentColor, bright, 1);
        }
        public void SetStyle_ColorRing(byte bright)
        {
            CurrentColor.R = 255;
            CurrentColor.G = 0;
            CurrentColor.B = 0;
            // Passes switch_time 5.
            set_pelravel_colorring(CurrentColor, bright, 5);
        }
        public void SetStyle_Rainbow(byte bright)
        {
            CurrentColor.R = 255;
            CurrentColor.G = 0;
            CurrentColor.B = 0;
            // Same fixed color and switch_time 5 as ColorRing, sent through the rainbow import.
            set_pelravel_rainbow(CurrentColor, bright, 5);
        }
        public void SetStyle_Static(byte r, byte g, byte b, byte bright)
        {
            CurrentColor.R = r;
            CurrentColor.G = g;
            CurrentColor.B = b;
            set_giga_static(CurrentColor, bright);
        }
        public void SetStyle_Blink(byte r, byte g, byte b, byte bright)
        {
            CurrentColor.R = r;
            CurrentColor.G = g;
            CurrentColor.B = b;
            // The values after brightness are on_time 30 and off_time 50, in the native call's own
            // units.
            set_giga_blink(CurrentColor, bright, 30, 50); //flicker
        }
        public void SetStyle_TwoBlink(byte r, byte g, byte b, byte bright)
        {
            CurrentColor.R = r;
            CurrentColor.G = g;
            CurrentColor.B = b;
            // Two on/off pairs are passed: on 10, off 10, on 10 and off 50.
            set_giga_twoblink(CurrentColor, bright, 10, 10, 10, 50);
        }
        public void SetStyle_Breath(byte r, byte g, byte b, byte bright)
        {
            CurrentColor.R = r;
            CurrentColor.G = g;
            CurrentColor.B = b;
            // switch_time 15 sets the breath pacing in the native call's units.
            set_giga_breath(CurrentColor, bright, 15);
        }
        public void SetStyle_Off()
        {
            // Leaves CurrentColor unchanged; the next setter overwrites all three channels anyway.
            set_giga_off();
        }
    }
}
