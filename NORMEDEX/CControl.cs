/*
 * Drives LED effects on several kinds of hardware, and resets or syncs the lighting state kept for
 * each entry of the shared MLModule.CLEDParser.List_PartItem list. Each Timer...LED method runs
 * one pass of a Breathing, Blink or Flicker pattern, chosen by a style field, for one target. It
 * writes brightness or color through Class_NDA, HID feature reports or MB embedded-controller
 * calls, and uses Thread.CurrentThread.Join as the pause between writes. ResetItem clears the
 * counters, cached color strings and music flags of one entry, picked by its chipset and device
 * name. SyncItem copies one style, color and volume onto every entry. Both methods index
 * Array_DeviceEffectCounts by list position, and ResetItem resizes it to the list count.
 */
namespace NORMEDEX
{
    using MLModule;
    using MsiHid;
    using SyncData;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    internal partial class CControl
    {
        /// <summary>
        /// Runs one pass of the NV_Style effect through Class_NDA.NDA_SetIlluminationParm, always
        /// passing 1 as the second argument and a brightness from 10 to 100 as the third. The empty
        /// catch swallows any exception from the device calls, so a failing write ends the pass and
        /// nothing is reported to the caller.
        /// </summary>
        private void TimerNVSLI_LED()
        {
            try
            {
                if (this.NV_Style == EnumStyle.Breathing)
                {
                    // The breathing cycle starts at the floor value 10 with a zero step counter.
                    // Both live on vga_control, so they must be reset here before the loop reads
                    // them.
                    this.vga_control.Breathing_Illumination_Run_SLI_Counts = 0;
                    this.vga_control.Breathing_Illumination_Run_SLI_Value = 10;
                    while (true)
                    {
                        this.vga_control.Breathing_Illumination_Run_SLI_Counts++;
                        // Steps 1 to 45 climb by 2 and later steps fall by 2. That gives 10 + 45×2
                        // = 100 at step 45 and 100 - 45×2 = 10 at step 90, which is where the loop
                        // ends.
                        if (this.vga_control.Breathing_Illumination_Run_SLI_Counts <= 45)
                        {
                            this.vga_control.Breathing_Illumination_Run_SLI_Value += 2;
                        }
                        else
                        {
                            this.vga_control.Breathing_Illumination_Run_SLI_Value -= 2;
                        }
                        // The breathing value goes only to indices 0 and 1, while the Blink and
                        // Flicker branches below write indices 0 through 7.
                        for (int i = 0; i < 2; i++)
                        {
                            Class_NDA.NDA_SetIlluminationParm(i, 1, this.vga_control.Breathing_Illumination_Run_SLI_Value);
                        }
                        // Reaching 10 again ends the cycle and clears the counter. The check comes
                        // after the write, so the floor value is sent before the loop exits. The
                        // start value of 10 never trips this check, because it is raised to 12
                        // before the first test.
                        if (this.vga_control.Breathing_Illumination_Run_SLI_Value == 10)
                        {
                            this.vga_control.Breathing_Illumination_Run_SLI_Counts = 0;
                            break;
                        }
                        // At the peak of 100 the pass holds for an extra 100 ms. One full cycle
                        // therefore takes about 90 steps × 25 ms + 100 ms ≈ 2.35 s, plus the time
                        // the device calls take.
                        if (this.vga_control.Breathing_Illumination_Run_SLI_Value == 100)
                        {
                            Thread.CurrentThread.Join(100);
                        }
                        // Join on the current thread with a timeout simply blocks for that many
                        // milliseconds. Here 0x19 is 25, and it serves as the delay between steps.
                        Thread.CurrentThread.Join(0x19);
                    }
                }
                else if (this.NV_Style == EnumStyle.Blink)
                {
                    // Blink ramps the value from 100 down to 10 in 91 steps across indices 0 to 7,
                    // with no delay between writes. The fade lasts only as long as the 728 calls
                    // take.
                    for (int i = 100; i >= 10; i--)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            Class_NDA.NDA_SetIlluminationParm(j, 1, i);
                        }
                    }
                }
                else if (this.NV_Style == EnumStyle.Flicker)
                {
                    // Flicker runs the same fast 100-to-10 ramp twice, with a 100 ms pause between
                    // the two ramps.
                    for (int i = 100; i >= 10; i--)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            Class_NDA.NDA_SetIlluminationParm(j, 1, i);
                        }
                    }
                    Thread.CurrentThread.Join(100);
                    for (int i = 100; i >= 10; i--)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            Class_NDA.NDA_SetIlluminationParm(j, 1, i);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends one pass of the NBKB_Style effect to the keyboard as 8-byte feature reports on
        /// NB_Keyboard_Handle, passing the buffer length as the report size. Within a style only
        /// byte 3 changes between reports. Exceptions are swallowed, so a failed report simply ends
        /// the pass.
        /// </summary>
        private void TimerNBKB_LED()
        {
            try
            {
                if (this.NBKB_Style == EnumStyle.Breathing)
                {
                    // Breathing sends a single report with byte 3 set to 3 and adds no delay, so
                    // the device handles the timing of the effect.
                    byte[] pInBuffer = new byte[] { 1, 2, 0x41, 0, 0, 0, 0, 0 };
                    pInBuffer[3] = 3;
                    HID_Basic.SetFeature(this.NB_Keyboard_Handle, pInBuffer, (ulong)pInBuffer.Length);
                }
                else if (this.NBKB_Style == EnumStyle.Blink)
                {
                    // Blink sends byte 3 = 1, waits 100 ms, then sends byte 3 = 0, giving one
                    // on-then-off pulse per call.
                    byte[] pInBuffer = new byte[] { 1, 2, 0x41, 0, 0, 0, 0, 0 };
                    pInBuffer[3] = 1;
                    HID_Basic.SetFeature(this.NB_Keyboard_Handle, pInBuffer, (ulong)pInBuffer.Length);
                    Thread.CurrentThread.Join(100);
                    pInBuffer[2] = 0x41;
                    pInBuffer[3] = 0;
                    HID_Basic.SetFeature(this.NB_Keyboard_Handle, pInBuffer, (ulong)pInBuffer.Length);
                }
                else if (this.NBKB_Style == EnumStyle.Flicker)
                {
                    // Flicker is two Blink pulses separated by a 200 ms gap: 1, 100 ms, 0, 200 ms,
                    // 1, 100 ms, 0. That is about 400 ms in all.
                    byte[] pInBuffer = new byte[] { 1, 2, 0x41, 0, 0, 0, 0, 0 };
                    pInBuffer[3] = 1;
                    HID_Basic.SetFeature(this.NB_Keyboard_Handle, pInBuffer, (ulong)pInBuffer.Length);
                    Thread.CurrentThread.Join(100);
                    pInBuffer[2] = 0x41;
                    pInBuffer[3] = 0;
                    HID_Basic.SetFeature(this.NB_Keyboard_Handle, pInBuffer, (ulong)pInBuffer.Length);
                    Thread.CurrentThread.Join(200);
                    pInBuffer[2] = 0x41;
                    pInBuffer[3] = 1;
                    HID_Basic.SetFeature(this.NB_Keyboard_Handle, pInBuffer, (ulong)pInBuffer.Length);
                    Thread.CurrentThread.Join(100);
                    pInBuffer[2] = 0x41;
                    pInBuffer[3] = 0;
                    HID_Basic.SetFeature(this.NB_Keyboard_Handle, pInBuffer, (ulong)pInBuffer.Length);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the same three styles through MB.SetECRAM_Mode, writing mode values instead of
        /// report bytes. It reads NBKB_Style, the same field the keyboard report method uses, so
        /// both follow one style setting.
        /// </summary>
        private void TimerNBECRAM_LED()
        {
            try
            {
                if (this.NBKB_Style == EnumStyle.Breathing)
                {
                    MB.SetECRAM_Mode(3);
                }
                else if (this.NBKB_Style == EnumStyle.Blink)
                {
                    // Blink writes mode 2, waits 100 ms and writes mode 7. Flicker repeats that
                    // pair with a 200 ms gap, matching the timing of the keyboard reports.
                    MB.SetECRAM_Mode(2);
                    Thread.CurrentThread.Join(100);
                    MB.SetECRAM_Mode(7);
                }
                else if (this.NBKB_Style == EnumStyle.Flicker)
                {
                    MB.SetECRAM_Mode(2);
                    Thread.CurrentThread.Join(100);
                    MB.SetECRAM_Mode(7);
                    Thread.CurrentThread.Join(200);
                    MB.SetECRAM_Mode(2);
                    Thread.CurrentThread.Join(100);
                    MB.SetECRAM_Mode(7);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drives an LED block in embedded-controller space 8. Offset 0 holds mode bits, and
        /// offsets 2, 3 and 4 take the SPBSIO_R, SPBSIO_G and SPBSIO_B values. The mode byte is
        /// read, masked and written back, so its upper bits are kept.
        /// </summary>
        private void TimerSPBSIO1_LED()
        {
            try
            {
                int dBValue = 0;
                if (this.SPB_SIO_Style == EnumStyle.Breathing)
                {
                    // Breathing clears the low three bits and puts the value 2 in them. For
                    // example, 0x2D & 0xf8 = 0x28, then 0x28 | 2 = 0x2A.
                    MB.GetECSpace(8, 0, out dBValue);
                    dBValue &= 0xf8;
                    dBValue |= 2;
                    MB.SetECSpace(8, 0, dBValue);
                }
                else if (this.SPB_SIO_Style == EnumStyle.Blink)
                {
                    // Blink clears only the low two mode bits before writing the color. After 100
                    // ms it zeros the three color offsets, so each call gives one pulse.
                    MB.GetECSpace(8, 0, out dBValue);
                    dBValue &= 0xfc;
                    MB.SetECSpace(8, 0, dBValue);
                    MB.SetECSpace(8, 2, this.SPBSIO_R);
                    MB.SetECSpace(8, 3, this.SPBSIO_G);
                    MB.SetECSpace(8, 4, this.SPBSIO_B);
                    Thread.CurrentThread.Join(100);
                    MB.SetECSpace(8, 2, 0);
                    MB.SetECSpace(8, 3, 0);
                    MB.SetECSpace(8, 4, 0);
                }
                else if (this.SPB_SIO_Style == EnumStyle.Flicker)
                {
                    // Flicker runs the color-on, 100 ms, color-off sequence twice with a 200 ms
                    // gap between them, and leaves the color at zero when it returns.
                    MB.GetECSpace(8, 0, out dBValue);
                    dBValue &= 0xfc;
                    MB.SetECSpace(8, 0, dBValue);
                    MB.SetECSpace(8, 2, this.SPBSIO_R);
                    MB.SetECSpace(8, 3, this.SPBSIO_G);
                    MB.SetECSpace(8, 4, this.SPBSIO_B);
                    Thread.CurrentThread.Join(100);
                    MB.SetECSpace(8, 2, 0);
                    MB.SetECSpace(8, 3, 0);
                    MB.SetECSpace(8, 4, 0);
                    Thread.CurrentThread.Join(200);
                    MB.SetECSpace(8, 2, this.SPBSIO_R);
                    MB.SetECSpace(8, 3, this.SPBSIO_G);
                    MB.SetECSpace(8, 4, this.SPBSIO_B);
                    Thread.CurrentThread.Join(100);
                    MB.SetECSpace(8, 2, 0);
                    MB.SetECSpace(8, 3, 0);
                    MB.SetECSpace(8, 4, 0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drives a second LED block in the same space 8, with its mode byte at offset 0x10.
        /// Breathing uses the same mask as TimerSPBSIO1_LED, but the color is written into two RGB
        /// triplets, at 0x12 to 0x14 and at 0x15 to 0x17.
        /// </summary>
        private void TimerSPBSIO2_LED()
        {
            try
            {
                int dBValue = 0;
                if (this.SPB_SIO_Style == EnumStyle.Breathing)
                {
                    MB.GetECSpace(8, 0x10, out dBValue);
                    dBValue &= 0xf8;
                    dBValue |= 2;
                    MB.SetECSpace(8, 0x10, dBValue);
                }
                else if (this.SPB_SIO_Style == EnumStyle.Blink)
                {
                    // Unlike the first block, Blink here sets the low two mode bits with | 3
                    // rather than clearing them. For example, 0x28 becomes 0x2B.
                    MB.GetECSpace(8, 0x10, out dBValue);
                    dBValue |= 3;
                    MB.SetECSpace(8, 0x10, dBValue);
                    MB.SetECSpace(8, 0x12, this.SPBSIO_R);
                    MB.SetECSpace(8, 0x13, this.SPBSIO_G);
                    // The offset 20 is the decimal form of 0x14. The six writes therefore fill
                    // 0x12 through 0x17 in order: R, G, B, R, G, B.
                    MB.SetECSpace(8, 20, this.SPBSIO_B);
                    MB.SetECSpace(8, 0x15, this.SPBSIO_R);
                    MB.SetECSpace(8, 0x16, this.SPBSIO_G);
                    MB.SetECSpace(8, 0x17, this.SPBSIO_B);
                    Thread.CurrentThread.Join(100);
                    MB.SetECSpace(8, 0x12, 0);
                    MB.SetECSpace(8, 0x13, 0);
                    MB.SetECSpace(8, 20, 0);
                    MB.SetECSpace(8, 0x15, 0);
                    MB.SetECSpace(8, 0x16, 0);
                    MB.SetECSpace(8, 0x17, 0);
                }
                else if (this.SPB_SIO_Style == EnumStyle.Flicker)
                {
                    // Flicker is the two-pulse version with a 200 ms gap, and every color offset
                    // is zero when it returns.
                    MB.GetECSpace(8, 0x10, out dBValue);
                    dBValue |= 3;
                    MB.SetECSpace(8, 0x10, dBValue);
                    MB.SetECSpace(8, 0x12, this.SPBSIO_R);
                    MB.SetECSpace(8, 0x13, this.SPBSIO_G);
                    MB.SetECSpace(8, 20, this.SPBSIO_B);
                    MB.SetECSpace(8, 0x15, this.SPBSIO_R);
                    MB.SetECSpace(8, 0x16, this.SPBSIO_G);
                    MB.SetECSpace(8, 0x17, this.SPBSIO_B);
                    Thread.CurrentThread.Join(100);
                    MB.SetECSpace(8, 0x12, 0);
                    MB.SetECSpace(8, 0x13, 0);
                    MB.SetECSpace(8, 20, 0);
                    MB.SetECSpace(8, 0x15, 0);
                    MB.SetECSpace(8, 0x16, 0);
                    MB.SetECSpace(8, 0x17, 0);
                    Thread.CurrentThread.Join(200);
                    MB.SetECSpace(8, 0x12, this.SPBSIO_R);
                    MB.SetECSpace(8, 0x13, this.SPBSIO_G);
                    MB.SetECSpace(8, 20, this.SPBSIO_B);
                    MB.SetECSpace(8, 0x15, this.SPBSIO_R);
                    MB.SetECSpace(8, 0x16, this.SPBSIO_G);
                    MB.SetECSpace(8, 0x17, this.SPBSIO_B);
                    Thread.CurrentThread.Join(100);
                    MB.SetECSpace(8, 0x12, 0);
                    MB.SetECSpace(8, 0x13, 0);
                    MB.SetECSpace(8, 20, 0);
                    MB.SetECSpace(8, 0x15, 0);
                    MB.SetECSpace(8, 0x16, 0);
                    MB.SetECSpace(8, 0x17, 0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the runtime state kept for one entry of MLModule.CLEDParser.List_PartItem so that
        /// its effect can start over. What gets cleared depends on the entry's first chipset, first
        /// device name, selected style and main device string. Nothing happens when the index is at
        /// or past the end of the list. Nothing happens either when the controller is not
        /// initialised and the entry has LEDEffect false.
        /// </summary>
        internal void ResetItem(int In_ItemIndex)
        {
            Console.WriteLine("ResetItem : " + In_ItemIndex.ToString());
            if (In_ItemIndex < MLModule.CLEDParser.List_PartItem.Count)
            {
                if (this.bIsInitialed || MLModule.CLEDParser.List_PartItem[In_ItemIndex].LEDEffect)
                {
                    // Array.Resize keeps existing counts and zero-fills new slots, or drops
                    // trailing slots when the list has shrunk. Both arrays thus line up with the
                    // list before In_ItemIndex is used on them, and SyncItem relies on this length
                    // too.
                    if (MLModule.CLEDParser.List_PartItem.Count != this.Array_DeviceEffectCounts.Length)
                    {
                        Array.Resize<int>(ref this.Array_DeviceEffectCounts, MLModule.CLEDParser.List_PartItem.Count);
                    }
                    if (MLModule.CLEDParser.List_PartItem.Count != this.Array_DeviceColorCounts.Length)
                    {
                        Array.Resize<int>(ref this.Array_DeviceColorCounts, MLModule.CLEDParser.List_PartItem.Count);
                    }
                    // Color counts are reset only for entries in RGB mode. Effect counts are reset
                    // for every entry further down.
                    if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBMode)
                    {
                        this.Array_DeviceColorCounts[In_ItemIndex] = 0;
                    }
                    // The selected style is Style[StyleSelectIndex], so StyleSelectIndex must be a
                    // valid index into that entry's Style list.
                    if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].Style[MLModule.CLEDParser.List_PartItem[In_ItemIndex].StyleSelectIndex] == EnumStyle.Windows)
                    {
                        this.sCurrentTempColor = "";
                    }
                    switch (MLModule.CLEDParser.List_PartItem[In_ItemIndex].Chipest[0])
                    {
                        case EnumChipest.Renesas:
                        case EnumChipest.RenesasNew:
                        case EnumChipest.RenesasNew1:
                        case EnumChipest.RenesasNew1_Logo:
                        case EnumChipest.RenesasNew2:
                            // For the Renesas chipset family, the two controller calls run only
                            // while App.bAllSyncSet is true. The first device name must also be
                            // neither JRainbow1 nor any of the four JCorsair names. The two calls
                            // differ only in the eighth argument, 0 and then 2.
                            if (((App.bAllSyncSet && (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0] != EnumDeviceName.JRainbow1)) && ((MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0] != EnumDeviceName.JCorsair0) && (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0] != EnumDeviceName.JCorsair1))) && ((MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0] != EnumDeviceName.JCorsair3) && (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0] != EnumDeviceName.JCorsair2)))
                            {
                                this.mb_control.RenesasLEDControlV3(0, 0, 0, 0, 0, 0, 0x9f, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                                this.mb_control.RenesasLEDControlV3(0, 0, 0, 0, 0, 0, 0x9f, 2, 0, 0, 0, 0, 0, 0, 0, 0);
                            }
                            break;

                        case EnumChipest.ENE:
                        case EnumChipest.ENE2:
                            // For ENE chips, each 0 to 255 color channel is shifted right by 4 to
                            // a level from 0 to 15 before SetColorMode. For example, 200 >> 4 = 12
                            // and 15 >> 4 = 0.
                            this.mb_control.LEDControl(19);
                            MB.SetColorMode(MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBValue[0] >> 4, MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBValue[1] >> 4, MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBValue[2] >> 4);
                            // A Rainbow style also restarts this entry's rainbow step count at 0.
                            if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].Style[MLModule.CLEDParser.List_PartItem[In_ItemIndex].StyleSelectIndex] == EnumStyle.Rainbow)
                            {
                                this.Array_DeviceRainbowCounts[In_ItemIndex] = 0;
                            }
                            break;

                        case EnumChipest.SPDPower:
                            // For SPDPower, each device name empties its own cached color string
                            // and clears a music flag. The M_1 to M_6 and Ext names all share
                            // bMusicSet_MysticLight, and the four JCorsair names share one string
                            // and one flag. A device name without a case here changes nothing.
                            switch (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0])
                            {
                                case EnumDeviceName.M_1:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM1 = "";
                                    break;

                                case EnumDeviceName.M_2:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM2 = "";
                                    break;

                                case EnumDeviceName.M_3:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM3 = "";
                                    break;

                                case EnumDeviceName.M_4:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM4 = "";
                                    break;

                                case EnumDeviceName.M_5:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM5 = "";
                                    break;

                                case EnumDeviceName.M_6:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM6 = "";
                                    break;

                                case EnumDeviceName.Ext:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorExt = "";
                                    break;

                                case EnumDeviceName.JRainbow1:
                                    this.bMusicSet_JRAINBOW = false;
                                    this.sCurrentTempColorJR = "";
                                    break;

                                case EnumDeviceName.JCorsair0:
                                case EnumDeviceName.JCorsair1:
                                case EnumDeviceName.JCorsair2:
                                case EnumDeviceName.JCorsair3:
                                    this.bMusicSet_JCORSAIR = false;
                                    this.sCurrentTempColorJC = "";
                                    break;
                            }
                            break;

                        case EnumChipest.GBXE0:
                            // GBXE0 uses the names M1 to M6 rather than M_1 to M_6, and adds P1 to
                            // P4. Each has its own string, and all of them clear
                            // bMusicSet_MysticLight.
                            switch (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0])
                            {
                                case EnumDeviceName.M1:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM1 = "";
                                    break;

                                case EnumDeviceName.M2:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM2 = "";
                                    break;

                                case EnumDeviceName.M3:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM3 = "";
                                    break;

                                case EnumDeviceName.M4:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM4 = "";
                                    break;

                                case EnumDeviceName.M5:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM5 = "";
                                    break;

                                case EnumDeviceName.M6:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorM6 = "";
                                    break;

                                case EnumDeviceName.Ext:
                                    this.bMusicSet_MysticLight = false;
                                    // Ext and JRainbow1 each have two slots, chosen by whether
                                    // ShowName contains the character 1 anywhere. A ShowName with
                                    // a 1 picks the first slot and one without picks the second,
                                    // so a ShowName of "Ext 2" empties sCurrentTempColorExt2.
                                    if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].ShowName.IndexOf("1") <= -1)
                                    {
                                        this.sCurrentTempColorExt2 = "";
                                    }
                                    else
                                    {
                                        this.sCurrentTempColorExt = "";
                                    }
                                    break;

                                case EnumDeviceName.P1:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorJP1 = "";
                                    break;

                                case EnumDeviceName.P2:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorJP2 = "";
                                    break;

                                case EnumDeviceName.P3:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorJP3 = "";
                                    break;

                                case EnumDeviceName.P4:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorJP4 = "";
                                    break;

                                case EnumDeviceName.JRainbow1:
                                    // A JRainbow1 entry whose ShowName has no 1 clears the second
                                    // pair, bMusicSet_JRAINBOW2 and sCurrentTempColorJR2.
                                    // Otherwise the first pair is cleared.
                                    if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].ShowName.IndexOf("1") <= -1)
                                    {
                                        this.bMusicSet_JRAINBOW2 = false;
                                        this.sCurrentTempColorJR2 = "";
                                    }
                                    else
                                    {
                                        this.bMusicSet_JRAINBOW = false;
                                        this.sCurrentTempColorJR = "";
                                    }
                                    break;

                                case EnumDeviceName.JCorsair0:
                                case EnumDeviceName.JCorsair1:
                                case EnumDeviceName.JCorsair2:
                                case EnumDeviceName.JCorsair3:
                                    this.bMusicSet_JCORSAIR = false;
                                    this.sCurrentTempColorJC = "";
                                    break;
                            }
                            break;

                        case EnumChipest.GBXE1:
                            // GBXE1 handles a smaller set of names: Ext always uses the first slot
                            // here, and only P1 and P2 are listed.
                            switch (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0])
                            {
                                case EnumDeviceName.Ext:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorExt = "";
                                    break;

                                case EnumDeviceName.P1:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorJP1 = "";
                                    break;

                                case EnumDeviceName.P2:
                                    this.bMusicSet_MysticLight = false;
                                    this.sCurrentTempColorJP2 = "";
                                    break;

                                case EnumDeviceName.JRainbow1:
                                    if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].ShowName.IndexOf("1") <= -1)
                                    {
                                        this.bMusicSet_JRAINBOW2 = false;
                                        this.sCurrentTempColorJR2 = "";
                                    }
                                    else
                                    {
                                        this.bMusicSet_JRAINBOW = false;
                                        this.sCurrentTempColorJR = "";
                                    }
                                    break;

                                case EnumDeviceName.JCorsair0:
                                case EnumDeviceName.JCorsair1:
                                case EnumDeviceName.JCorsair2:
                                case EnumDeviceName.JCorsair3:
                                    this.bMusicSet_JCORSAIR = false;
                                    this.sCurrentTempColorJC = "";
                                    break;
                            }
                            break;
                    }
                    // The general music flag is cleared for every entry that passed the checks
                    // above, whatever its chipset.
                    this.bMusicSet = false;
                    // This GSKilStealth and GSKilElipar branch runs only after initialisation,
                    // even when LEDEffect alone let the call in. ExtendParameter1 is cast to
                    // List<int>: item 0 indexes iGTXLEDSelect, and item 1 is the first argument of
                    // the color call. A negative item 0 skips the LED reset.
                    if (this.bIsInitialed && ((MLModule.CLEDParser.List_PartItem[In_ItemIndex].Chipest[0] == EnumChipest.GSKilStealth) || (MLModule.CLEDParser.List_PartItem[In_ItemIndex].Chipest[0] == EnumChipest.GSKilElipar)))
                    {
                        List<int> extendParameter1 = MLModule.CLEDParser.List_PartItem[In_ItemIndex].ExtendParameter1 as List<int>;
                        if (extendParameter1[0] > -1)
                        {
                            // With a single device name, one bit of the three-bit select mask is
                            // cleared, and that same bit value is passed to the color call.
                            // VGA_LED1 clears 2 (mask 5), VGA_LED2 clears 1 (mask 6) and VGA_LED3
                            // clears 4 (mask 3). For example, a select value of 7 becomes 5 for
                            // VGA_LED1.
                            if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName.Count == 1)
                            {
                                switch (MLModule.CLEDParser.List_PartItem[In_ItemIndex].DeviceName[0])
                                {
                                    case EnumDeviceName.VGA_LED1:
                                        this.iGTXLEDSelect[extendParameter1[0]] &= 5;
                                        Class_NDA.NDA_SetIlluminationParmColor_RGB(((List<int>)MLModule.CLEDParser.List_PartItem[In_ItemIndex].ExtendParameter1)[1], 0x18, 2, 0, 0, 0, 4, 0, 0, 0x20, 0x20, 0x20, true);
                                        break;

                                    case EnumDeviceName.VGA_LED2:
                                        this.iGTXLEDSelect[extendParameter1[0]] &= 6;
                                        Class_NDA.NDA_SetIlluminationParmColor_RGB(((List<int>)MLModule.CLEDParser.List_PartItem[In_ItemIndex].ExtendParameter1)[1], 0x18, 1, 0, 0, 0, 4, 0, 0, 0x20, 0x20, 0x20, true);
                                        break;

                                    case EnumDeviceName.VGA_LED3:
                                        this.iGTXLEDSelect[extendParameter1[0]] &= 3;
                                        Class_NDA.NDA_SetIlluminationParmColor_RGB(((List<int>)MLModule.CLEDParser.List_PartItem[In_ItemIndex].ExtendParameter1)[1], 0x18, 4, 0, 0, 0, 4, 0, 0, 0x20, 0x20, 0x20, true);
                                        break;
                                }
                            }
                            else
                            {
                                // An entry with several device names resets all three bits to 7
                                // and sends 7 as the bit argument, covering every LED at once.
                                this.iGTXLEDSelect[extendParameter1[0]] = 7;
                                Class_NDA.NDA_SetIlluminationParmColor_RGB(((List<int>)MLModule.CLEDParser.List_PartItem[In_ItemIndex].ExtendParameter1)[1], 0x18, 7, 0, 0, 0, 4, 0, 0, 0x20, 0x20, 0x20, true);
                            }
                        }
                        // For MusicChange, the rainbow count is seeded from iMusicChangeCount
                        // instead of 0.
                        if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].Style[MLModule.CLEDParser.List_PartItem[In_ItemIndex].StyleSelectIndex] == EnumStyle.MusicChange)
                        {
                            this.Array_DeviceRainbowCounts[In_ItemIndex] = this.iMusicChangeCount;
                        }
                    }
                    // The main device string picks further state to reset. The first case makes a
                    // DRAM control call and zeros galaxyLed and galaxycolorCount. "DRAM" makes a
                    // DRAM color call, and the USB vendor and product ID string clears
                    // bMusicSet_MAG. Any other string does nothing here.
                    switch (MLModule.CLEDParser.List_PartItem[In_ItemIndex].MainDevice)
                    {
                        case "GALAX GAMER III Aurora RGB":
                            MB.ControlGALAXDRAMLED_Byte(1, 4, 0, 0);
                            this.galaxyLed = 0;
                            this.galaxycolorCount = 0;
                            break;

                        case "DRAM":
                            DRAMEneLed.DRAM_SetColor(1, 0, 0, 0);
                            break;

                        case @"VID_1462&PID_3FA4":
                            this.bMusicSet_MAG = false;
                            break;
                    }
                    // The effect count restarts at 0 here, and the SV check below may change it to
                    // -1.
                    this.Array_DeviceEffectCounts[In_ItemIndex] = 0;
                    // Entries whose ItemType contains SV are grouped by item 0 of
                    // ExtendParameter1. FindIndex returns the first entry in the list with the
                    // same group value, and if it throws, index stays 0.
                    if (MLModule.CLEDParser.List_PartItem[In_ItemIndex].ItemType.IndexOf("SV") > -1)
                    {
                        int vgaIndex = ((List<int>)MLModule.CLEDParser.List_PartItem[In_ItemIndex].ExtendParameter1)[0];
                        int index = 0;
                        try
                        {
                            List<PartItem> list = MLModule.CLEDParser.List_PartItem;
                            index = list.FindIndex(a => a.ItemType.IndexOf("SV") > -1 && ((List<int>) a.ExtendParameter1)[0] == vgaIndex);
                        }
                        catch
                        {
                        }
                        // The two entries must agree on LEDEffect, StyleSelectIndex, all three RGB
                        // channels, RGBMode, Speed[1] and Brightness[1]. Only then is this entry's
                        // count set to -1, and only while the other entry's count is 0. When this
                        // entry is itself the first of its group, index equals In_ItemIndex and
                        // every field matches. The count just zeroed above then becomes -1.
                        if (((MLModule.CLEDParser.List_PartItem[In_ItemIndex].LEDEffect == MLModule.CLEDParser.List_PartItem[index].LEDEffect) && (MLModule.CLEDParser.List_PartItem[In_ItemIndex].StyleSelectIndex == MLModule.CLEDParser.List_PartItem[index].StyleSelectIndex)) && (((MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBValue[0] == MLModule.CLEDParser.List_PartItem[index].RGBValue[0]) && (MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBValue[1] == MLModule.CLEDParser.List_PartItem[index].RGBValue[1])) && ((MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBValue[2] == MLModule.CLEDParser.List_PartItem[index].RGBValue[2]) && (MLModule.CLEDParser.List_PartItem[In_ItemIndex].RGBMode == MLModule.CLEDParser.List_PartItem[index].RGBMode))) && ((MLModule.CLEDParser.List_PartItem[In_ItemIndex].Speed[1] == MLModule.CLEDParser.List_PartItem[index].Speed[1]) && (MLModule.CLEDParser.List_PartItem[In_ItemIndex].Brightness[1] == MLModule.CLEDParser.List_PartItem[index].Brightness[1])))
                        {
                            if (this.Array_DeviceEffectCounts[index] == 0)
                            {
                                this.Array_DeviceEffectCounts[In_ItemIndex] = -1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one shared setting onto every entry of MLModule.CLEDParser.List_PartItem and
        /// resets the related counters. settings needs at least five items: item 0 is the style
        /// index, item 1 the music volume, and items 2 to 4 the red, green and blue values.
        /// </summary>
        internal void SyncItem(string[] settings)
        {
            for (int i = 0; i < MLModule.CLEDParser.List_PartItem.Count; i++)
            {
                MLModule.CLEDParser.List_PartItem[i].StyleSelectIndex = Convert.ToInt32(settings[0]);
                // Convert.ToByte throws OverflowException for text outside 0 to 255, such as 256.
                // That stops the loop part way, leaving earlier entries updated and later ones
                // unchanged.
                MLModule.CLEDParser.List_PartItem[i].RGBValue[0] = Convert.ToByte(settings[2]);
                MLModule.CLEDParser.List_PartItem[i].RGBValue[1] = Convert.ToByte(settings[3]);
                MLModule.CLEDParser.List_PartItem[i].RGBValue[2] = Convert.ToByte(settings[4]);
                // Array_DeviceEffectCounts is indexed by list position, so it must be at least as
                // long as the list. ResetItem resizes it to match.
                this.Array_DeviceEffectCounts[i] = 0;
            }
            // The left and right values both come from the same volume passed through
            // RenesasMusicValumnTrans, while iMusicVolume keeps the untransformed number.
            this.ValueL = this.RenesasMusicValumnTrans(Convert.ToInt32(settings[1]));
            this.ValueR = this.RenesasMusicValumnTrans(Convert.ToInt32(settings[1]));
            this.iMusicVolume = Convert.ToInt32(settings[1]);
            // The rainbow walk restarts at step 0 from full red (255, 0, 0), and the DRAM loop
            // flag is cleared.
            this.NB_RainbowCount = 0;
            this.NB_RainbowR = 0xff;
            this.NB_RainbowG = 0;
            this.NB_RainbowB = 0;
            this.bGSK_DRAM_LOOP = false;
        }
    }
}
