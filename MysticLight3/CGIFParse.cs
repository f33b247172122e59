using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace MysticLight3
{
    /// <summary>
    /// Plays the frames of a GIF on a Canvas, the way the OLED screens will show it. Each frame is
    /// drawn at its place over the frames before it, so frames that hold only the changed area
    /// show as whole pictures.
    /// </summary>
    public class CGIFParse
    {
        private List<BitmapSource> listFrame = new List<BitmapSource>();
        /// <summary>
        /// Each frame's time on screen, in milliseconds.
        /// </summary>
        private List<int> listDelay = new List<int>();
        private Image image = new Image();
        private DispatcherTimer timer = new DispatcherTimer();
        private int iFrame;
        private bool bRepeat;

        public CGIFParse()
        {
            timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// A GIF built into the program (pack URI). iDelay is each frame's time in hundredths of a
        /// second, as a GIF counts it.
        /// </summary>
        public void SetGIFAnimation(string uri, Canvas canvas, bool bStretch, bool bRepeat, int iDelay)
        {
            using (Stream stream = Application.GetResourceStream(new Uri(uri)).Stream)
                Load(stream, canvas, bStretch, bRepeat, iDelay);
        }

        /// <summary>
        /// A GIF file on disk, played with the frame times it holds.
        /// </summary>
        public void SetGIFAnimation_out(string filename, Canvas canvas, bool bStretch, bool bRepeat)
        {
            using (Stream stream = File.OpenRead(filename))
                Load(stream, canvas, bStretch, bRepeat, 0);
        }

        public void Start()
        {
            if (listFrame.Count == 0)
                return;
            iFrame = 0;
            image.Source = listFrame[0];
            timer.Interval = TimeSpan.FromMilliseconds(listDelay[0]);
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        /// <summary>
        /// iDelay 0 takes each frame's own time (a frame without one shows for a tenth of a
        /// second). bStretch fills the canvas with the picture; otherwise it keeps its size.
        /// </summary>
        private void Load(Stream stream, Canvas canvas, bool bStretch, bool bRepeat, int iDelay)
        {
            this.bRepeat = bRepeat;
            listFrame.Clear();
            listDelay.Clear();

            GifBitmapDecoder decoder = new GifBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
            int width = decoder.Frames[0].PixelWidth, height = decoder.Frames[0].PixelHeight;
            BitmapMetadata screen = decoder.Metadata;
            if (screen != null && screen.ContainsQuery("/logscrdesc/Width"))
            {
                width = Convert.ToInt32(screen.GetQuery("/logscrdesc/Width"));
                height = Convert.ToInt32(screen.GetQuery("/logscrdesc/Height"));
            }

            RenderTargetBitmap previous = null;
            foreach (BitmapFrame frame in decoder.Frames)
            {
                BitmapMetadata data = frame.Metadata as BitmapMetadata;
                int left = Query(data, "/imgdesc/Left", 0), top = Query(data, "/imgdesc/Top", 0);
                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext dc = visual.RenderOpen())
                {
                    if (previous != null)
                        dc.DrawImage(previous, new Rect(0, 0, width, height));
                    dc.DrawImage(frame, new Rect(left, top, frame.PixelWidth, frame.PixelHeight));
                }
                RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(visual);
                bitmap.Freeze();
                listFrame.Add(bitmap);
                int delay = (iDelay > 0) ? iDelay : Query(data, "/grctlext/Delay", 10);
                listDelay.Add(Math.Max(1, delay) * 10);
                previous = bitmap;
            }

            image.Stretch = bStretch ? Stretch.Fill : Stretch.None;
            if (bStretch)
            {
                image.Width = canvas.Width;
                image.Height = canvas.Height;
            }
            image.Source = listFrame[0];
            if (image.Parent == null)
                canvas.Children.Add(image);
        }

        private static int Query(BitmapMetadata data, string query, int missing)
        {
            if (data == null || !data.ContainsQuery(query))
                return missing;
            return Convert.ToInt32(data.GetQuery(query));
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            iFrame++;
            if (iFrame >= listFrame.Count)
            {
                if (!bRepeat)
                {
                    timer.Stop();
                    return;
                }
                iFrame = 0;
            }
            image.Source = listFrame[iFrame];
            timer.Interval = TimeSpan.FromMilliseconds(listDelay[iFrame]);
        }
    }
}
