using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MysticLight3
{
    /// <summary>
    /// The main colour picker: four colour blocks (0 to 3) and the rainbow block (4), one of them
    /// in focus; a colour spectrum and the R, G, B text boxes set the colour of the block in focus.
    /// A colour picked by the user, or typed into (or set on) the text boxes, is reported through
    /// SetColorCallback.
    /// </summary>
    public partial class UC_ColorPalette3 : UserControl
    {
        /// <summary>
        /// The blocks in order; block 4 is the rainbow block.
        /// </summary>
        public Path[] Array_PathBlock;

        /// <summary>
        /// One R, G, B triple per block. Block 4 keeps the colour shown while it is in focus.
        /// </summary>
        private byte[][] Array_BlockColor = new byte[5][]
        {
            new byte[] { 255, 0, 0 },
            new byte[] { 0, 255, 0 },
            new byte[] { 0, 0, 255 },
            new byte[] { 255, 255, 255 },
            new byte[] { 255, 0, 0 }
        };
        private int iColorBlockFocus;
        /// <summary>
        /// Set while the palette writes its own text boxes, so that is not taken as a new colour.
        /// </summary>
        private bool bShowing;

        private Func<object> set_color_Callback;
        public Func<object> SetColorCallback
        {
            get { return set_color_Callback; }
            set { set_color_Callback = value; }
        }

        public UC_ColorPalette3()
        {
            InitializeComponent();
            Array_PathBlock = new Path[] { PathBlock0, PathBlock1, PathBlock2, PathBlock3, PathBlock4 };
            for (int i = 0; i < 4; i++)
                Array_PathBlock[i].Fill = new SolidColorBrush(Color.FromRgb(Array_BlockColor[i][0], Array_BlockColor[i][1], Array_BlockColor[i][2]));
            ColorBlockFocus = 0;
        }

        /// <summary>
        /// The block in focus; the text boxes show its colour.
        /// </summary>
        public int ColorBlockFocus
        {
            get { return iColorBlockFocus; }
            set
            {
                iColorBlockFocus = value;
                for (int i = 0; i < Array_PathBlock.Length; i++)
                    Array_PathBlock[i].StrokeThickness = (i == value) ? 4 : 1;
                ShowFocusColor();
            }
        }

        /// <summary>
        /// The colour of the block in focus, as a new R, G, B array.
        /// </summary>
        public byte[] GetCurrentRGB
        {
            get { return (byte[])Array_BlockColor[iColorBlockFocus].Clone(); }
        }

        /// <summary>
        /// Sets the four colour blocks from Array_Color and the rainbow block's colour from
        /// RainbowColor; the text boxes then show the block in focus.
        /// </summary>
        public void InitBlockColor(byte[][] Array_Color, byte[] RainbowColor)
        {
            for (int i = 0; i < 4; i++)
                SetBlockColor(i, Array_Color[i][0], Array_Color[i][1], Array_Color[i][2]);
            SetBlockColor(4, RainbowColor[0], RainbowColor[1], RainbowColor[2]);
            ShowFocusColor();
        }

        /// <summary>
        /// Lets a block be chosen or not. A block taken out of use while in focus hands the focus
        /// to block 0.
        /// </summary>
        public void SetSelectionEnable(int index, bool enable)
        {
            Array_PathBlock[index].IsEnabled = enable;
            Array_PathBlock[index].Opacity = enable ? 1.0 : 0.3;
            if (!enable && iColorBlockFocus == index)
                ColorBlockFocus = 0;
        }

        private void SetBlockColor(int index, byte r, byte g, byte b)
        {
            Array_BlockColor[index] = new byte[] { r, g, b };
            // The rainbow block keeps its spectrum fill.
            if (index < 4)
                Array_PathBlock[index].Fill = new SolidColorBrush(Color.FromRgb(r, g, b));
        }

        private void ShowFocusColor()
        {
            bShowing = true;
            Text_ColorR.Text = Array_BlockColor[iColorBlockFocus][0].ToString();
            Text_ColorG.Text = Array_BlockColor[iColorBlockFocus][1].ToString();
            Text_ColorB.Text = Array_BlockColor[iColorBlockFocus][2].ToString();
            bShowing = false;
        }

        private void ColorChanged()
        {
            if (SetColorCallback != null)
                SetColorCallback();
        }

        /// <summary>
        /// The spectrum runs through the hues from left to right at full saturation and
        /// brightness; a pick sets the block in focus (a colour block: the rainbow block hands the
        /// focus to block 0 first).
        /// </summary>
        private void Rectangle_Spectrum_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            double hue = Math.Max(0, Math.Min(1, e.GetPosition(Rectangle_Spectrum).X / Rectangle_Spectrum.ActualWidth)) * 6;
            int sector = (int)Math.Floor(hue) % 6;
            byte rise = (byte)Math.Round((hue - Math.Floor(hue)) * 255);
            byte fall = (byte)(255 - rise);
            byte[][] rgb = new byte[][]
            {
                new byte[] { 255, rise, 0 }, new byte[] { fall, 255, 0 }, new byte[] { 0, 255, rise },
                new byte[] { 0, fall, 255 }, new byte[] { rise, 0, 255 }, new byte[] { 255, 0, fall }
            };
            if (iColorBlockFocus == 4)
                ColorBlockFocus = 0;
            SetBlockColor(iColorBlockFocus, rgb[sector][0], rgb[sector][1], rgb[sector][2]);
            ShowFocusColor();
            ColorChanged();
        }

        private void PathBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ColorBlockFocus = Convert.ToInt32((sender as Path).Tag);
            ColorChanged();
        }

        /// <summary>
        /// Text that is not a number from 0 to 255 leaves the colour as it was.
        /// </summary>
        private void Text_Color_TextChanged(object sender, TextChangedEventArgs e)
        {
            byte r, g, b;
            if (bShowing || Text_ColorR == null || Text_ColorG == null || Text_ColorB == null)
                return;
            if (!byte.TryParse(Text_ColorR.Text, out r) || !byte.TryParse(Text_ColorG.Text, out g) || !byte.TryParse(Text_ColorB.Text, out b))
                return;
            SetBlockColor(iColorBlockFocus, r, g, b);
            ColorChanged();
        }
    }
}
