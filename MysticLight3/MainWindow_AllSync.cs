/*
 * Tracks which LED items (indexes into CLEDParser.List_PartItem) use each lighting style, runs the
 * background threads that push each style's colors or effects to the preview panel, and manages
 * the row of stack buttons in SYNCZone. ChangeAllLists keeps the ten per-style index lists apart
 * and renumbers them. StopAllSyncThread and StartAllSyncThread abort and recreate one thread per
 * style plus a volume-sampling thread; the threads share those lists and the registry values under
 * "LED". Every panel update goes through SetDevicePathLED or SetDevicePathRainbow, which hand the
 * work to the UI dispatcher and draw on the Panel_Sync control chosen by MainStyle when the work
 * runs. The button half builds UserControl_SyncBTN slots from "x|y|z" name strings, adds or
 * removes slots, lays them out in SYNCZone and scrolls them in 150-pixel steps.
 */
using MLModule;
using SyncData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MysticLight3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Gives the items in indexs to the style style_index: that style's list is cleared and
        /// refilled with exactly indexs, and each value of indexs is removed from every other list.
        /// The mapping is 0 Off, 1 Rainbow, 2 ColorShift, 3 Lapped, 4 Sequence, 5 Music, 6 Marquee,
        /// 7 Breathing, 8 Flashing, 9 NoAnimation. Example: indexs [2,5] with style 7 makes
        /// list_Breathing [2,5] and turns list_Off [1,2,5] into [1]. Items that were in the target
        /// list but are not in indexs leave it and are not added anywhere else. A style_index
        /// outside 0–9 only removes the indexes from all lists.
        /// </summary>
        private void ChangeAllLists(List<int> indexs, int style_index)
        {
            // Each of the ten blocks handles one list on its own, so their order does not change
            // the result.
            if (style_index == 7)
            {
                list_Breathing.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Breathing.Add(indexs[i]);
                }
            }
            else
            {
                // The indexes are removed one at a time, so an index that is not in this list is
                // skipped without error.
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Breathing.Count; i++)
                    {
                        if (temp == list_Breathing[i])
                        {
                            list_Breathing.RemoveAt(i);
                            // Only the first matching entry is removed. If a list holds an index
                            // twice, one copy remains. Breaking out also stops the scan before the
                            // shifted positions left by RemoveAt can be misread.
                            break;
                        }
                    }
                }
            }

            if (style_index == 8)
            {
                list_Flashing.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Flashing.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Flashing.Count; i++)
                    {
                        if (temp == list_Flashing[i])
                        {
                            list_Flashing.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (style_index == 6)
            {
                list_Marquee.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Marquee.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Marquee.Count; i++)
                    {
                        if (temp == list_Marquee[i])
                        {
                            list_Marquee.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (style_index == 2)
            {
                list_ColorShift.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_ColorShift.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_ColorShift.Count; i++)
                    {
                        if (temp == list_ColorShift[i])
                        {
                            list_ColorShift.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (style_index == 3)
            {
                list_Lapped.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Lapped.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Lapped.Count; i++)
                    {
                        if (temp == list_Lapped[i])
                        {
                            list_Lapped.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (style_index == 4)
            {
                list_Sequence.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Sequence.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Sequence.Count; i++)
                    {
                        if (temp == list_Sequence[i])
                        {
                            list_Sequence.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            // Style 0 (Off) uses the same replace-or-remove pattern. Its items are later painted
            // black by IlluminationMonitor_StyleOff.
            if (style_index == 0)
            {
                list_Off.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Off.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Off.Count; i++)
                    {
                        if (temp == list_Off[i])
                        {
                            list_Off.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            // Style 9 feeds IlluminationMonitor_StyleNoAnimation, which paints these items with
            // the NoAnimation_R/G/B color.
            if (style_index == 9)
            {
                list_NoAnimation.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_NoAnimation.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_NoAnimation.Count; i++)
                    {
                        if (temp == list_NoAnimation[i])
                        {
                            list_NoAnimation.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (style_index == 1)
            {
                list_Rainbow.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Rainbow.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Rainbow.Count; i++)
                    {
                        if (temp == list_Rainbow[i])
                        {
                            list_Rainbow.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (style_index == 5)
            {
                list_Music.Clear();
                for (int i = 0; i < indexs.Count; i++)
                {
                    list_Music.Add(indexs[i]);
                }
            }
            else
            {
                foreach (int temp in indexs)
                {
                    for (int i = 0; i < list_Music.Count; i++)
                    {
                        if (temp == list_Music[i])
                        {
                            list_Music.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers the stored indexes in all ten lists by lowering every value greater than index
        /// by one. An entry equal to index is left unchanged. Example: with index 3, a list
        /// [1,3,4,7] becomes [1,3,3,6]. Values at or below index never move, so the relative order
        /// within each list is kept.
        /// </summary>
        private void ChangeAllLists(int index)
        {
            // The comparison is strict, so the value equal to index stays in its list unless it is
            // removed separately.
            for (int i = 0; i < list_Breathing.Count; i++)
            {
                if (index < list_Breathing[i])
                {
                    list_Breathing[i] = list_Breathing[i] - 1;
                }
            }
            for (int i = 0; i < list_Flashing.Count; i++)
            {
                if (index < list_Flashing[i])
                {
                    list_Flashing[i] = list_Flashing[i] - 1;
                }
            }
            for (int i = 0; i < list_Marquee.Count; i++)
            {
                if (index < list_Marquee[i])
                {
                    list_Marquee[i] = list_Marquee[i] - 1;
                }
            }
            for (int i = 0; i < list_ColorShift.Count; i++)
            {
                if (index < list_ColorShift[i])
                {
                    list_ColorShift[i] = list_ColorShift[i] - 1;
                }
            }
            for (int i = 0; i < list_Lapped.Count; i++)
            {
                if (index < list_Lapped[i])
                {
                    list_Lapped[i] = list_Lapped[i] - 1;
                }
            }
            for (int i = 0; i < list_Sequence.Count; i++)
            {
                if (index < list_Sequence[i])
                {
                    list_Sequence[i] = list_Sequence[i] - 1;
                }
            }
            for (int i = 0; i < list_Off.Count; i++)
            {
                if (index < list_Off[i])
                {
                    list_Off[i] = list_Off[i] - 1;
                }
            }
            for (int i = 0; i < list_NoAnimation.Count; i++)
            {
                if (index < list_NoAnimation[i])
                {
                    list_NoAnimation[i] = list_NoAnimation[i] - 1;
                }
            }
            for (int i = 0; i < list_Rainbow.Count; i++)
            {
                if (index < list_Rainbow[i])
                {
                    list_Rainbow[i] = list_Rainbow[i] - 1;
                }
            }
            for (int i = 0; i < list_Music.Count; i++)
            {
                if (index < list_Music[i])
                {
                    list_Music[i] = list_Music[i] - 1;
                }
            }
        }

        //==================================== Thread(byTest)==========================================//
        private void StopAllSyncThread()
        {
            // Queues a request on the UI thread that switches off the effect for the item type of
            // entry 0. It runs after the caller returns, not before the aborts below.
            SetDevicePathRainbow(0, false);
            // Each thread field is checked for null because a thread field stays null until
            // StartAllSyncThread has assigned it at least once.
            if (Thread_TimerSync != null)
                Thread_TimerSync.Abort();//關閉計時器同步執行緒（舊）
            if (Thread_TimerSyncNoAnimation != null)
                Thread_TimerSyncNoAnimation.Abort();
            if (Thread_TimerSyncOff != null)
                Thread_TimerSyncOff.Abort();
            if (Thread_TimerSyncRainbow != null)
                Thread_TimerSyncRainbow.Abort();
            if (Thread_TimerSyncBreathing != null)
                Thread_TimerSyncBreathing.Abort();
            if (Thread_TimerSyncFlashing != null)
                Thread_TimerSyncFlashing.Abort();
            if (Thread_TimerSyncMarquee != null)
                Thread_TimerSyncMarquee.Abort();
            if (Thread_TimerSyncColorShift != null)
                Thread_TimerSyncColorShift.Abort();
            if (Thread_TimerSyncLapped != null)
                Thread_TimerSyncLapped.Abort();
            if (Thread_TimerSyncSequence != null)
                Thread_TimerSyncSequence.Abort();
            if (Thread_TimerSyncMusic != null)
                Thread_TimerSyncMusic.Abort();
            if (Thread_TimerSyncMusicVolume != null)
                Thread_TimerSyncMusicVolume.Abort();
        }

        /// <summary>
        /// Starts eleven threads: one per style monitor plus the volume sampler. A new Thread
        /// object is made on every call, while each ThreadStart delegate is built only once and
        /// reused afterwards.
        /// </summary>
        private void StartAllSyncThread()
        {
            // The delegate is created lazily on the first call and kept in its field for later
            // restarts.
            if (ThreadStart_TimerSyncNoAnimation == null)
                ThreadStart_TimerSyncNoAnimation = new ThreadStart(IlluminationMonitor_StyleNoAnimation);
            // A Thread instance can be started only once, so a fresh one is built each time,
            // replacing the reference in the field.
            Thread_TimerSyncNoAnimation = new Thread(ThreadStart_TimerSyncNoAnimation);
            Thread_TimerSyncNoAnimation.Start();

            if (ThreadStart_TimerSyncOff == null)
                ThreadStart_TimerSyncOff = new ThreadStart(IlluminationMonitor_StyleOff);
            Thread_TimerSyncOff = new Thread(ThreadStart_TimerSyncOff);
            Thread_TimerSyncOff.Start();

            if (ThreadStart_TimerSyncRainbow == null)
                ThreadStart_TimerSyncRainbow = new ThreadStart(IlluminationMonitor_StyleRainbow);
            Thread_TimerSyncRainbow = new Thread(ThreadStart_TimerSyncRainbow);
            Thread_TimerSyncRainbow.Start();

            if (ThreadStart_TimerSyncBreathing == null)
                ThreadStart_TimerSyncBreathing = new ThreadStart(IlluminationMonitor_StyleBreathing);
            Thread_TimerSyncBreathing = new Thread(ThreadStart_TimerSyncBreathing);
            Thread_TimerSyncBreathing.Start();

            if (ThreadStart_TimerSyncFlashing == null)
                ThreadStart_TimerSyncFlashing = new ThreadStart(IlluminationMonitor_StyleFlashing);
            Thread_TimerSyncFlashing = new Thread(ThreadStart_TimerSyncFlashing);
            Thread_TimerSyncFlashing.Start();

            if (ThreadStart_TimerSyncMarquee == null)
                ThreadStart_TimerSyncMarquee = new ThreadStart(IlluminationMonitor_StyleMarquee);
            Thread_TimerSyncMarquee = new Thread(ThreadStart_TimerSyncMarquee);
            Thread_TimerSyncMarquee.Start();

            if (ThreadStart_TimerSyncColorShift == null)
                ThreadStart_TimerSyncColorShift = new ThreadStart(IlluminationMonitor_StyleColorShift);
            Thread_TimerSyncColorShift = new Thread(ThreadStart_TimerSyncColorShift);
            Thread_TimerSyncColorShift.Start();

            if (ThreadStart_TimerSyncLapped == null)
                ThreadStart_TimerSyncLapped = new ThreadStart(IlluminationMonitor_StyleLapped);
            Thread_TimerSyncLapped = new Thread(ThreadStart_TimerSyncLapped);
            Thread_TimerSyncLapped.Start();

            if (ThreadStart_TimerSyncSequence == null)
                ThreadStart_TimerSyncSequence = new ThreadStart(IlluminationMonitor_StyleSequence);
            Thread_TimerSyncSequence = new Thread(ThreadStart_TimerSyncSequence);
            Thread_TimerSyncSequence.Start();

            if (ThreadStart_TimerSyncMusic == null)
                ThreadStart_TimerSyncMusic = new ThreadStart(IlluminationMonitor_StyleMusic);
            Thread_TimerSyncMusic = new Thread(ThreadStart_TimerSyncMusic);
            Thread_TimerSyncMusic.Start();

            // The volume sampler runs an endless loop, unlike the style monitors, which return
            // once their list is empty or their single pass is done.
            if (ThreadStart_TimerSyncMusicVolume == null)
                ThreadStart_TimerSyncMusicVolume = new ThreadStart(TimerObtainMusicVolumn);
            Thread_TimerSyncMusicVolume = new Thread(ThreadStart_TimerSyncMusicVolume);
            Thread_TimerSyncMusicVolume.Start();
        }

        /// <summary>
        /// Sets one LED item to a color on the preview panel. The work is posted with
        /// Dispatcher.BeginInvoke, so this returns at once and may be called from the monitor
        /// threads. MainStyle and CLEDParser.List_PartItem are read when the delegate runs on the
        /// UI thread, not when it is queued.
        /// </summary>
        private void SetDevicePathLED(int index, byte r, byte g, byte b)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                // Any non-black color is drawn fully opaque.
                byte alpha = 255;

                // An all-zero color gets alpha 0, so black means transparent on the panel.
                // Example: (0,0,0) gives alpha 0, while (0,0,1) gives alpha 255.
                if (r == 0 && g == 0 && b == 0)
                {
                    alpha = 0;
                }


                // MainStyle 0–8 picks Panel_Sync0 to Panel_Sync8. Any other value reaches default
                // and nothing is drawn. A panel that has not been created yet (null) is skipped.
                switch (MainStyle)
                {
                    case 0:
                        if (Panel_Sync0 != null)
                        {
                            // The device and item indexes are cast to sbyte, which keeps values
                            // 0–127 unchanged. The item type and indexes all come from the entry
                            // at index in List_PartItem.
                            Panel_Sync0.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    case 1:
                        if (Panel_Sync1 != null)
                        {
                            Panel_Sync1.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    case 2:
                        if (Panel_Sync2 != null)
                        {
                            Panel_Sync2.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    case 3:
                        if (Panel_Sync3 != null)
                        {
                            Panel_Sync3.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    case 4:
                        if (Panel_Sync4 != null)
                        {
                            Panel_Sync4.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    case 5:
                        if (Panel_Sync5 != null)
                        {
                            Panel_Sync5.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;

                    case 6:
                        if (Panel_Sync6 != null)
                        {
                            Panel_Sync6.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    case 7:
                        if (Panel_Sync7 != null)
                        {
                            Panel_Sync7.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    case 8:
                        if (Panel_Sync8 != null)
                        {
                            Panel_Sync8.SetStyleLed(CLEDParser.List_PartItem[index].ItemType, index, (sbyte)CLEDParser.List_PartItem[index].DeviceIndex, (sbyte)CLEDParser.List_PartItem[index].ItemIndex, r, g, b, alpha);
                        }
                        break;
                    default:
                        break;
                }

            }));
        }

        /// <summary>
        /// Starts or stops the running effect for the item type of List_PartItem[index] on the
        /// panel chosen by MainStyle. Like SetDevicePathLED, it is posted to the dispatcher and
        /// returns before the panel changes.
        /// </summary>
        private void SetDevicePathRainbow(int index, bool bStart)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                // Any exception inside the dispatched work, such as an index outside
                // List_PartItem, is caught and discarded, so the request simply has no effect.
                try
                {
                    // Same MainStyle-to-panel mapping as in SetDevicePathLED: values 0–8 with a
                    // null check, anything else ignored.
                    switch (MainStyle)
                    {
                        case 0:
                            if (Panel_Sync0 != null)
                            {
                                Panel_Sync0.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        case 1:
                            if (Panel_Sync1 != null)
                            {
                                Panel_Sync1.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        case 2:
                            if (Panel_Sync2 != null)
                            {
                                Panel_Sync2.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        case 3:
                            if (Panel_Sync3 != null)
                            {
                                Panel_Sync3.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        case 4:
                            if (Panel_Sync4 != null)
                            {
                                Panel_Sync4.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        case 5:
                            if (Panel_Sync5 != null)
                            {
                                Panel_Sync5.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;

                        case 6:
                            if (Panel_Sync6 != null)
                            {
                                Panel_Sync6.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        case 7:
                            if (Panel_Sync7 != null)
                            {
                                Panel_Sync7.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        case 8:
                            if (Panel_Sync8 != null)
                            {
                                Panel_Sync8.SetStyleEffect(CLEDParser.List_PartItem[index].ItemType, bStart);
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }

            }));
        }

        /// <summary>
        /// Waits, polling every 50 ms, until the registry value LED/StyleNoAnimation is non-empty.
        /// It then paints each item in list_NoAnimation once with the NoAnimation_R/G/B color and
        /// returns. Only whether the value is empty matters here; its content is not read. If it
        /// never fills, the thread keeps polling until it is aborted.
        /// </summary>
        public void IlluminationMonitor_StyleNoAnimation()
        {
            int time = 50;
            //取得事件狀態
            while (MLModule.CRegistry.GetKeyValue("LED", "StyleNoAnimation") == "")
                Thread.Sleep(time);
            // foreach over a List<T> throws InvalidOperationException if the list changes during
            // the loop, so ChangeAllLists must not modify list_NoAnimation while this loop runs.
            foreach (int i in list_NoAnimation)
            {
                SetDevicePathLED(i, NoAnimation_R, NoAnimation_G, NoAnimation_B);
            }
        }

        /// <summary>
        /// Same wait-then-paint-once pattern, keyed on LED/StyleOff, for the items in list_Off.
        /// </summary>
        public void IlluminationMonitor_StyleOff()
        {
            int time = 50;
            //取得事件狀態
            while (MLModule.CRegistry.GetKeyValue("LED", "StyleOff") == "")
                Thread.Sleep(time);
            foreach (int i in list_Off)
            {
                // Black leads SetDevicePathLED to use alpha 0, so these items appear transparent
                // rather than painted.
                SetDevicePathLED(i, 0, 0, 0);
            }
        }

        /// <summary>
        /// Waits for LED/StyleRainbow to become non-empty, then switches the panel effect off once
        /// and back on for each rainbow item, and returns.
        /// </summary>
        public void IlluminationMonitor_StyleRainbow()
        {
            int time = 50;
            //取得事件狀態
            while (MLModule.CRegistry.GetKeyValue("LED", "StyleRainbow") == "")
                Thread.Sleep(time);
            // The stop request is queued before the start requests. Dispatcher work of equal
            // priority runs in queue order, so the reset always runs before the effects are
            // switched back on.
            SetDevicePathRainbow(0, false);
            // Each index only selects an item type through List_PartItem, so several items of one
            // type queue the same start request several times.
            foreach (int i in list_Rainbow)
            {
                SetDevicePathRainbow(i, true);
            }
        }

        /// <summary>
        /// Streams LED/StyleBreathing frames to the panel for as long as list_Breathing has
        /// entries. Each non-empty value must read "index,r,g,b"; for example "3,255,0,128" becomes
        /// SetDevicePathLED(3, 255, 0, 128).
        /// </summary>
        public void IlluminationMonitor_StyleBreathing()
        {
            // The 1 ms pause follows each applied frame, so frames can be queued far faster than
            // the 50 ms idle poll below.
            int time = 1;
            // The count is checked again on every pass, so emptying the list through
            // ChangeAllLists ends this thread after its current frame.
            while (list_Breathing.Count > 0)
            {
                string strTemp = MLModule.CRegistry.GetKeyValue("LED", "StyleBreathing");
                // An empty value means no frame is ready yet; the loop waits 50 ms and reads again
                // without drawing.
                if (strTemp == "")
                {
                    Thread.Sleep(50);
                    continue;
                }
                // At least four comma-separated fields are required. Any extra fields are ignored.
                string[] temp = strTemp.Split(',');
                // The first field must parse as an int and the other three as bytes (0–255), or
                // Convert throws. The index is used as given and is not checked against
                // list_Breathing.
                SetDevicePathLED(Convert.ToInt32(temp[0]), Convert.ToByte(temp[1]), Convert.ToByte(temp[2]), Convert.ToByte(temp[3]));
                // A frame stays in the registry value until something else changes it, so the same
                // frame may be sent again every millisecond.
                Thread.Sleep(time);
            }
        }

        /// <summary>
        /// Same frame loop as breathing, reading LED/StyleFlashing and running while list_Flashing
        /// is non-empty.
        /// </summary>
        public void IlluminationMonitor_StyleFlashing()
        {
            int time = 1;
            while (list_Flashing.Count > 0)
            {
                string strTemp = MLModule.CRegistry.GetKeyValue("LED", "StyleFlashing");
                if (strTemp == "")
                {
                    Thread.Sleep(50);
                    continue;
                }
                string[] temp = strTemp.Split(',');
                SetDevicePathLED(Convert.ToInt32(temp[0]), Convert.ToByte(temp[1]), Convert.ToByte(temp[2]), Convert.ToByte(temp[3]));
                Thread.Sleep(time);
            }
        }

        /// <summary>
        /// Same frame loop, driven by LED/StyleMarquee and stopping when list_Marquee empties.
        /// </summary>
        public void IlluminationMonitor_StyleMarquee()
        {
            int time = 1;
            while (list_Marquee.Count > 0)
            {
                string strTemp = MLModule.CRegistry.GetKeyValue("LED", "StyleMarquee");
                if (strTemp == "")
                {
                    Thread.Sleep(50);
                    continue;
                }
                string[] temp = strTemp.Split(',');
                SetDevicePathLED(Convert.ToInt32(temp[0]), Convert.ToByte(temp[1]), Convert.ToByte(temp[2]), Convert.ToByte(temp[3]));
                Thread.Sleep(time);
            }
        }

        /// <summary>
        /// Same frame loop for color shift: it reads LED/StyleColorShift as "index,r,g,b" and keeps
        /// going while list_ColorShift has items.
        /// </summary>
        public void IlluminationMonitor_StyleColorShift()
        {
            int time = 1;

            while (list_ColorShift.Count > 0)
            {
                string strTemp = MLModule.CRegistry.GetKeyValue("LED", "StyleColorShift");
                if (strTemp == "")
                {
                    Thread.Sleep(50);
                    continue;
                }

                string[] temp = strTemp.Split(',');
                SetDevicePathLED(Convert.ToInt32(temp[0]), Convert.ToByte(temp[1]), Convert.ToByte(temp[2]), Convert.ToByte(temp[3]));

                Thread.Sleep(time);
            }
        }

        /// <summary>
        /// Same frame loop, keyed on LED/StyleLapped and list_Lapped.
        /// </summary>
        public void IlluminationMonitor_StyleLapped()
        {
            int time = 1;
            while (list_Lapped.Count > 0)
            {
                string strTemp = MLModule.CRegistry.GetKeyValue("LED", "StyleLapped");
                if (strTemp == "")
                {
                    Thread.Sleep(50);
                    continue;
                }

                string[] temp = strTemp.Split(',');
                SetDevicePathLED(Convert.ToInt32(temp[0]), Convert.ToByte(temp[1]), Convert.ToByte(temp[2]), Convert.ToByte(temp[3]));
                Thread.Sleep(time);
            }
        }

        /// <summary>
        /// Same frame loop, keyed on LED/StyleSequence and list_Sequence.
        /// </summary>
        public void IlluminationMonitor_StyleSequence()
        {
            int time = 1;
            while (list_Sequence.Count > 0)
            {
                string strTemp = MLModule.CRegistry.GetKeyValue("LED", "StyleSequence");
                if (strTemp == "")
                {
                    Thread.Sleep(50);
                    continue;
                }

                string[] temp = strTemp.Split(',');
                SetDevicePathLED(Convert.ToInt32(temp[0]), Convert.ToByte(temp[1]), Convert.ToByte(temp[2]), Convert.ToByte(temp[3]));
                Thread.Sleep(time);
            }
        }

        /// <summary>
        /// Same frame loop for music, using LED/StyleMusic and list_Music. Colors come from the
        /// registry value, not directly from iMusicVolume.
        /// </summary>
        public void IlluminationMonitor_StyleMusic()
        {
            int time = 1;
            while (list_Music.Count > 0)
            {
                string strTemp = MLModule.CRegistry.GetKeyValue("LED", "StyleMusic");
                if (strTemp == "")
                {
                    Thread.Sleep(50);
                    continue;
                }

                string[] temp = strTemp.Split(',');
                SetDevicePathLED(Convert.ToInt32(temp[0]), Convert.ToByte(temp[1]), Convert.ToByte(temp[2]), Convert.ToByte(temp[3]));
                Thread.Sleep(time);
            }
        }

        /// <summary>
        /// Samples the output level every 30 ms into iMusicVolume as a 0–100 integer. It picks the
        /// default multimedia render endpoint when none is selected and drops it again after a long
        /// run of silent readings. Any exception ends the loop and the thread silently, because the
        /// catch is empty.
        /// </summary>
        private void TimerObtainMusicVolumn()
        {
            try
            {
                // This first enumerator is replaced whenever a device has to be looked up again.
                CoreAudioApi.MMDeviceEnumerator deviceEnumerator = new CoreAudioApi.MMDeviceEnumerator();


                while (true)
                {
                    // While SelectedDevice is null, no sample is taken on that pass, so
                    // iMusicVolume keeps its previous value.
                    if (SelectedDevice == null)
                    {
                        // A new enumerator on each lookup lets a changed default output device be
                        // found after the old one was dropped.
                        deviceEnumerator = new CoreAudioApi.MMDeviceEnumerator();
                        if (deviceEnumerator.EnumerateAudioEndPoints(CoreAudioApi.EDataFlow.eRender, CoreAudioApi.EDeviceState.DEVICE_STATE_ACTIVE).Count > 0)
                        {
                            SelectedDevice = deviceEnumerator.GetDefaultAudioEndpoint(
                                CoreAudioApi.EDataFlow.eRender, CoreAudioApi.ERole.eMultimedia);
                        }
                    }
                    else if (!SelectedDevice.AudioEndpointVolume.Mute)
                    {
                        // MasterPeakValue is a fraction from 0 to 1, so a peak of 0.37 becomes 37.
                        // While the endpoint is muted this branch is skipped, and both
                        // iMusicVolume and the silence counter stay as they were.
                        iMusicVolume = Convert.ToInt32(SelectedDevice.AudioMeterInformation.MasterPeakValue * 100);

                        // Only readings that round to exactly 0 count as silence. Any non-zero
                        // reading resets the run.
                        if (iMusicVolume == 0)
                        {
                            iMusicVolumeCount += 1;
                        }
                        else
                        {
                            iMusicVolumeCount = 0;
                        }

                        // On the 100th silent reading in a row (about 3 seconds at 30 ms per
                        // pass), the device is released so the next pass looks up the current
                        // default endpoint again.
                        if (iMusicVolumeCount > 99)
                        {
                            iMusicVolumeCount = 0;
                            SelectedDevice = null;
                        }
                    }

                    // The 30 ms pause runs on every path, including while no device is available.
                    Thread.Sleep(30);
                }
            }
            catch
            {
            }
        }
        //====================================ㄧFormTab 2.0ㄧ==========================================//
        public void InitialFunctionStackBtnArray(int index)
        {
            // Rebuilds the button control for every slot whose name is non-empty, then blanks the
            // names of all slots after position index. StackButtonNameArray is indexed before its
            // size is checked, so it must already hold at least StackButtonArray.Length entries.
            string EffectString = "";

            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                // Empty names mark free slots and get no control.
                if (StackButtonNameArray[i] != "")
                {
                    // Names have the form "a|b|c". This takes everything after the first '|', so
                    // "Board|3|5" gives "3|5".
                    EffectString = StackButtonNameArray[i].Substring(StackButtonNameArray[i].IndexOf("|") + 1);
                    StackButtonArray[i] = new UserControl_SyncBTN(StringStyleArray[i], StackButtonNameArray[i]);
                    // A width of 144 plus the 6-pixel left margin set in ChangeZone gives each
                    // button 150 pixels. That matches the scroll step and the SYNCZone width
                    // formula.
                    StackButtonArray[i].Width = 144;
                    StackButtonArray[i].stack_button.Click += new RoutedEventHandler(stack_button_Click);
                    StackButtonArray[i].stack_button.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(stack_button_PreviewMouseLeftButtonDown);
                    // The control name is the style plus the second field. For example, style
                    // "Rainbow" with name "Board|3|5" gives "Rainbow3". A name with fewer than two
                    // '|' makes Substring throw.
                    StackButtonArray[i].Name = StringStyleArray[i] + EffectString.Substring(0, EffectString.IndexOf("|"));
                }

                // Slots above index have their names cleared even if a control was just built for
                // them in this pass, so later calls treat them as free.
                if (i > index)
                {
                    if (i >= StackButtonNameArray.Count)
                    {
                        StackButtonNameArray.Add("");
                    }
                    else
                    {
                        StackButtonNameArray[i] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Edits the stack-button slots in place; StackButtonArray keeps its length. EditType 0
        /// adds a button; EditType 1 removes the button named btnName. Any other value does
        /// nothing.
        /// </summary>
        public void ModifyButtonArray(int EditType, string btnName, string btnStyle)
        {
            string EffectString = "";

            switch (EditType)
            {
                // Add: fills the first slot whose name is empty with btnName and btnStyle and
                // builds its control the same way InitialFunctionStackBtnArray does. If no slot is
                // free, nothing changes.
                case 0:
                    for (int i = 0; i < StackButtonArray.Length; i++)
                    {
                        if (StackButtonNameArray[i] == "")
                        {
                            StackButtonNameArray[i] = btnName; StringStyleArray[i] = btnStyle;
                            EffectString = StackButtonNameArray[i].Substring(StackButtonNameArray[i].IndexOf("|") + 1);
                            StackButtonArray[i] = new UserControl_SyncBTN(StringStyleArray[i], StackButtonNameArray[i]);
                            StackButtonArray[i].Width = 144;
                            StackButtonArray[i].stack_button.Click += new RoutedEventHandler(stack_button_Click);
                            StackButtonArray[i].stack_button.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(stack_button_PreviewMouseLeftButtonDown);
                            StackButtonArray[i].Name = StringStyleArray[i] + EffectString.Substring(0, EffectString.IndexOf("|"));
                            break;
                        }
                    }
                    break;
                // Remove: finds the first slot whose name equals btnName and shifts the later
                // slots left by one. If no name matches, nothing changes.
                case 1:
                    for (int i = 0; i < StackButtonArray.Length; i++)
                    {
                        if (StackButtonNameArray[i] == btnName)
                        {
                            // Example: names [A,B,C,""] with B removed. At k=1, C's name, style
                            // and control move into slot 1. At k=2 the next name is empty, so slot
                            // 2 is blanked, giving [A,C,"",""].
                            for (int k = i; k < StackButtonArray.Length; k++)
                            {
                                if ((k) != StackButtonArray.Length - 1)
                                {
                                    // A non-empty next name means the next slot is in use and must
                                    // move down into slot k.
                                    if (StackButtonNameArray[k + 1] != "")
                                    {
                                        StackButtonNameArray[k] = StackButtonNameArray[k + 1]; StringStyleArray[k] = StringStyleArray[k + 1]; StackButtonArray[k] = StackButtonArray[k + 1];
                                        StackButtonArray[k].ModifyTag();
                                        // The moved slot's name is rebuilt from its control's
                                        // sMainDevice, iStartIndex and iCount after ModifyTag, so
                                        // it keeps the "a|b|c" shape that later parsing expects.
                                        StackButtonNameArray[k] = StackButtonArray[k].sMainDevice + "|" + StackButtonArray[k].iStartIndex.ToString() + "|" + StackButtonArray[k].iCount.ToString();
                                    }
                                    else if (StackButtonNameArray[k + 1] == "")
                                    {
                                        StackButtonNameArray[k] = ""; StringStyleArray[k] = "";
                                        List<UserControl_SyncBTN> list = new List<UserControl_SyncBTN>(StackButtonArray);
                                        list.RemoveAt(k);
                                        list.Add(null);
                                        StackButtonArray = list.ToArray();
                                        break;
                                    }
                                }
                                else if ((k) == StackButtonArray.Length - 1)
                                {
                                    StackButtonNameArray[k] = ""; StringStyleArray[k] = "";
                                    List<UserControl_SyncBTN> list = new List<UserControl_SyncBTN>(StackButtonArray);
                                    list.RemoveAt(k);
                                    list.Add(null);
                                    StackButtonArray = list.ToArray();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the buttons of NewButtonArray in SYNCZone and sets the visibility of the related
        /// controls from iShow. The loops run to StackButtonArray.Length, so NewButtonArray needs
        /// at least that many entries.
        /// </summary>
        public void ChangeZone(int iShow, UserControl_SyncBTN[] NewButtonArray)
        {
            // The zone is emptied first so each call shows only the buttons passed in this time.
            SYNCZone.Children.Clear();
            int iMargin = 6;
            // Null slots and buttons with an empty ButtonStyle are skipped. The others are added
            // in array order, each with a 6-pixel left gap.
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (NewButtonArray[i] != null)
                {
                    if (NewButtonArray[i].ButtonStyle != "")
                    {
                        NewButtonArray[i].Margin = new Thickness(iMargin, 0, 0, 0);
                        SYNCZone.Children.Add(NewButtonArray[i]);
                    }
                }
            }
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (NewButtonArray[i] != null)
                {
                    if (NewButtonArray[i].ButtonStyle != "")
                    {
                        // iShow == 1 hides each button's SyncCheck as well as AllSync and ImgLine
                        // below. Any other value shows them.
                        NewButtonArray[i].SyncCheck.Visibility = (iShow == 1) ? Visibility.Hidden : Visibility.Visible;
                    }
                }
            }

            AllSync.Visibility = (iShow == 1) ? Visibility.Hidden : Visibility.Visible;
            ImgLine.Visibility = (iShow == 1) ? Visibility.Hidden : Visibility.Visible;

            // The scroll buttons appear only when iShow is above 5.
            Button_SyncLeft.Visibility = (iShow > 5) ? Visibility.Visible : Visibility.Hidden;
            Button_SyncRight.Visibility = (iShow > 5) ? Visibility.Visible : Visibility.Hidden;

            // Each button takes 150 pixels, so IconCount 4 gives a zone width of 5 × 150 − 35 =
            // 715.
            SYNCZone.Width = (IconCount + 1) * 150 - 35;

            // The horizontal offset is reset to 0, which brings the first button back into view;
            // the top margin is kept.
            SYNCZone.Margin = new Thickness(0, SYNCZone.Margin.Top, 0, 0);
        }

        /// <summary>
        /// Scrolls the button row back by one 150-pixel button width.
        /// </summary>
        private void Button_SyncLeft_Click(object sender, RoutedEventArgs e)
        {
            Thickness tempThick = SYNCZone.Margin;

            // The left margin is only ever 0 or a negative multiple of 150, and this check keeps
            // it from rising above 0. From −150 it goes to 0; at 0 the click does nothing.
            if (tempThick.Left + 150 <= 0)
            {
                SYNCZone.Margin = new Thickness(SYNCZone.Margin.Left + 150, SYNCZone.Margin.Top, 0, 0);
            }
        }

        /// <summary>
        /// Scrolls the button row forward by one button width.
        /// </summary>
        private void Button_SyncRight_Click(object sender, RoutedEventArgs e)
        {
            Thickness tempThick = SYNCZone.Margin;

            // The lowest allowed margin is (IconCount − 5) × −150. For example, IconCount 8 allows
            // −450, which is three steps. With IconCount 5 or fewer, no step is allowed.
            if (tempThick.Left - 150 >= (IconCount - 5) * (-150))
            {
                SYNCZone.Margin = new Thickness(SYNCZone.Margin.Left - 150, SYNCZone.Margin.Top, 0, 0);
            }
        }
        //=========================================================================================//

        //===================================ㄧDragandDropㄧ========================================//
        //=========================================================================================//
        private void stack_button_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Loads the profile stored in a clicked stack button's Tag and applies its sync state.
        /// IsStackBtn is true while this runs and is reset only if every step returns normally.
        /// </summary>
        private void stack_button_Click(object sender, RoutedEventArgs e)
        {
            IsStackBtn = true;

            // Existing animation is switched off first, but only when tempList has entries.
            if (tempList.Count > 0)
            {
                SetAnimationOff();
            }

            System.Windows.Controls.Primitives.ToggleButton tempStackbtn = sender as System.Windows.Controls.Primitives.ToggleButton;
            // The sender is expected to be a ToggleButton whose Tag holds '|'-separated fields.
            // These fields are split and passed to Multimedia.LoadProfile as a string array.
            Multimedia.LoadProfile(tempStackbtn.Tag.ToString().Split('|'));

            // Sync state is applied after the profile has loaded, using the same toggle button.
            SetSyncState(tempStackbtn);

            IsStackBtn = false;
        }
    }
}
