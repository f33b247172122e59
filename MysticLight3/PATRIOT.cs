/*
 * Drives lighting through native SMBus/I2C calls in MsIo32.dll, with all state held in static
 * fields. Initial must run first: it opens the bus and builds the thread delegate that SetStyle
 * later reuses. SetStyle ends the current animation and then does one of three things: sends a
 * one-shot hardware pattern, writes registers directly, or stores the style and color in the keep_
 * fields and starts a thread running IlluminationMonitorLED. That thread loops while bRunning
 * stays true. Release aborts the worker and then shuts the bus down, swallowing any exception from
 * the shutdown call.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace MysticLight3
{
    internal class PATRIOT
    {
        [DllImport("MsIo32.dll")]
        public static extern bool InitializeSMB(IntPtr handle);

        [DllImport("MsIo32.dll")]
        public static extern void ShutdownSMB();

        [DllImport("MsIo32.dll")]
        public static extern void SetPattern(int style, int intelval);

        [DllImport("MsIo32.dll")]
        public static extern void SetRGB(int channel, byte valueR, byte valueG, byte valueB);

        [DllImport("MsIo32.dll")]
        public static extern bool RGBI2CMode(byte para1, byte para2, byte para3, byte para4);

        /// <summary>
        /// These numbers match the case labels in SetStyle and IlluminationMonitorLED, which switch
        /// on raw ints rather than reading these fields. The fields are mutable statics, not
        /// constants.
        /// </summary>
        public struct Styles
        {
            public static int Off = 0;
            public static int Breathing = 1;
            public static int Viper = 2;
            public static int Heartbeat = 3;
            public static int Stack = 4;
            public static int Star = 5;
            public static int Rainbow = 6;
            public static int Static = 7;
            public static int ColorCycle = 8;
            public static int Flashing = 9;
            public static int DoubleFlashing = 10;
            public static int Marquee = 11;
            public static int Meteor = 12;
        }

        /// <summary>
        /// These fields hand the chosen style and color to the worker thread. SetStyle writes them
        /// before starting the thread, and the thread only reads them.
        /// </summary>
        static int keep_style;
        static byte keep_R, keep_G, keep_B;
        /// <summary>
        /// Loop condition for every animation. Clearing it ends a loop at its next check; the
        /// Marquee and Meteor inner loops also check it on every step.
        /// </summary>
        static bool bRunning;

        /// <summary>
        /// Created once in Initial. SetStyle builds a new Thread from it for each animation because
        /// a started thread cannot be restarted, so styles 9 to 12 depend on Initial having run.
        /// </summary>
        static ThreadStart ThreadStart_TimerLED;
        static Thread Thread_TimerLED;

        public static void Initial()
        {
            InitializeSMB(IntPtr.Zero);
            ThreadStart_TimerLED = new ThreadStart(IlluminationMonitorLED);
            // This thread is not started here. SetStyle replaces it before starting one.
            Thread_TimerLED = new Thread(ThreadStart_TimerLED);
        }

        public static void Release()
        {
            if (Thread_TimerLED != null)
            {
                // Aborting before ShutdownSMB keeps the worker from issuing bus calls after the
                // bus is shut down.
                Thread_TimerLED.Abort();
            }

            try
            {
                ShutdownSMB();
            }
            catch { }
        }

        public static void SetStyle(int style, byte valueR, byte valueG, byte valueB)
        {
            // Cleared first, so the old animation's loop condition is false before a new style can
            // set it true again.
            bRunning = false;

            // Stop the thread
            if (Thread_TimerLED != null)
            {
                Thread_TimerLED.Abort();
            }

            switch (style)
            {
                case 0:   //Styles.Off:
                    SetPattern(0, 0);
                    break;
                case 1:   //Styles.Breathing:
                case 4:   //Styles.Stack:
                case 7:   //Styles.Static:
                    // Writes the color to registers 48 through 52 (i=0 gives 48, i=4 gives 52),
                    // then writes register 53 with 1. Breathing, Stack and Static all send exactly
                    // these same writes.
                    for (int i = 0; i < 5; i++)
                        RGBI2CMode((byte)(48 + i), valueR, valueG, valueB);
                    RGBI2CMode(53, 1, 0, 0);
                    break;
                case 2:   //Styles.Viper:
                case 3:   //Styles.Heartbeat:               
                case 5:   //Styles.Star:
                case 6:   //Styles.Rainbow:                
                case 8:     //Styles.ColorCycle:
                    // Every style in this group uses the same fixed interval of 7.
                    SetPattern(style, 7);
                    break;
                case 9:   //Styles.Flashing
                case 10:  //Styles.DoubleFlashing                  
                    // No pattern is sent for these two styles; the worker thread drives them
                    // entirely through RGBI2CMode.
                    keep_style = style;
                    keep_R = valueR;
                    keep_G = valueG;
                    keep_B = valueB;
                    bRunning = true;
                    Thread_TimerLED = new Thread(ThreadStart_TimerLED);
                    Thread_TimerLED.Start();
                    break;
                case 11:  //Styles.Marquee
                case 12:  //Styles.Meteor
                    keep_style = style;
                    keep_R = valueR;
                    keep_G = valueG;
                    keep_B = valueB;
                    // Selects pattern 7, the value Styles names Static, before the worker starts
                    // setting channels one at a time with SetRGB.
                    SetPattern(7, 0);
                    bRunning = true;
                    Thread_TimerLED = new Thread(ThreadStart_TimerLED);
                    Thread_TimerLED.Start();
                    break;
                // For an unknown style nothing is sent, but the previous animation has already
                // been stopped above.
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads keep_style only once, so changing the style needs a
        /// new thread.
        /// </summary>
        private static void IlluminationMonitorLED()
        {
            switch (keep_style)
            {
                // Each cycle writes the color, waits 100 ms, sends RGBI2CMode(1, 4, 0, 0), then
                // waits 800 ms, about 900 ms per cycle.
                case 9:    //Styles.Flashing
                    while (bRunning)
                    {
                        for (int i = 0; i < 5; i++)
                            RGBI2CMode((byte)(48 + i), keep_R, keep_G, keep_B);
                        RGBI2CMode(53, 1, 0, 0);
                        Thread.Sleep(100);
                        RGBI2CMode(1, 4, 0, 0);
                        Thread.Sleep(800);
                    }
                    break;
                // Two 100 ms pulses 50 ms apart, then a 1000 ms pause: 100 + 50 + 100 + 1000 =
                // 1250 ms per cycle.
                case 10:    //Styles.DoubleFlashing
                    while (bRunning)
                    {
                        for (int i = 0; i < 5; i++)
                            RGBI2CMode((byte)(48 + i), keep_R, keep_G, keep_B);
                        RGBI2CMode(53, 1, 0, 0);
                        Thread.Sleep(100);
                        RGBI2CMode(1, 4, 0, 0);
                        Thread.Sleep(50);
                        for (int i = 0; i < 5; i++)
                            RGBI2CMode((byte)(48 + i), keep_R, keep_G, keep_B);
                        RGBI2CMode(53, 1, 0, 0);
                        Thread.Sleep(100);
                        RGBI2CMode(1, 4, 0, 0);
                        Thread.Sleep(1000);
                    }
                    break;
                // The forward pass lights channels 0 to 4 one at a time and clears the previous
                // one; i=5 only clears channel 4. Six steps of 50 ms make 300 ms per pass.
                case 11:    //Styles.Marquee
                    while (bRunning)
                    {
                        for (int i = 0; i <= 5 && bRunning; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    SetRGB(i, keep_R, keep_G, keep_B);
                                    break;
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    SetRGB(i, keep_R, keep_G, keep_B);
                                    SetRGB(i - 1, 0, 0, 0);
                                    break;
                                case 5:
                                    SetRGB(i - 1, 0, 0, 0);
                                    break;
                            }
                            Thread.Sleep(50);
                        }

                        // Mirrors the forward pass: i=5 relights channel 4, each later step lights
                        // i-1 and clears i, and i=0 clears channel 0.
                        for (int i = 5; i >= 0 && bRunning; i--)
                        {
                            switch (i)
                            {
                                case 5:
                                    SetRGB(i - 1, keep_R, keep_G, keep_B);
                                    break;
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    SetRGB(i - 1, keep_R, keep_G, keep_B);
                                    SetRGB(i, 0, 0, 0);
                                    break;
                                case 0:
                                    SetRGB(i, 0, 0, 0);
                                    break;
                            }
                            Thread.Sleep(50);
                        }
                    }
                    break;
                // Meteor runs only the forward sweep and then clears channels 0 to 4 in 50 ms
                // steps.
                case 12:    //Styles.Meteor
                    while (bRunning)
                    {
                        for (int i = 0; i <= 5 && bRunning; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    SetRGB(i, keep_R, keep_G, keep_B);
                                    break;
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    SetRGB(i, keep_R, keep_G, keep_B);
                                    SetRGB(i - 1, 0, 0, 0);
                                    break;
                                case 5:
                                    SetRGB(i - 1, 0, 0, 0);
                                    break;
                            }
                            Thread.Sleep(50);
                        }

                        //Reset to LED non-lit
                        for (int i = 0; i <= 4; i++)
                        {
                            SetRGB(i, 0, 0, 0);
                            Thread.Sleep(50);
                        }
                    }
                    break;
            }
        }
    }
}
