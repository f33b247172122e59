/*
 * Loads a saved device profile string into this control's widgets and the shared App color lists,
 * or resets them to defaults. ParseProfile splits the buffer on ';' into five fields: field 0 is
 * "area+switch", then the effect index, the selected color slot, '|'-separated "r,g,b" colors, and
 * '|'-separated style records. Colors go into App.listSevenColorPart or App.listColorPart,
 * depending on bSevenColor and bRainbowColor. The swatches in listColor mirror those colors, and
 * the selected slot gets a black outline. bParse stays true for the whole parse and is cleared
 * just before SetAnimationOn runs, while ParseToDefault ends with SetAnimation instead.
 */
using MLModule;
using MysticLight3;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MysticLight2
{
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// Turns the palette, the three RGB text boxes and every swatch on or off together.
        /// </summary>
        public void ColorPaletteEnable(bool state)
        {
            ColorPalette.IsEnabled = state;
            TextBox_ColorR.IsEnabled = state;
            TextBox_ColorG.IsEnabled = state;
            TextBox_ColorB.IsEnabled = state;

            for (int i = 0; i < listColor.Count; i++)
                listColor[i].IsEnabled = state;
        }

        /// <summary>
        /// Only the area and effect indexes have fallbacks. A missing field, fewer color or style
        /// entries than the lists hold, non-numeric text, or a byte value over 255 throws out of
        /// the method with bParse still true.
        /// </summary>
        public void ParseProfile(string Settings_Buffer)
        {
            bParse = true;

            string[] splited = Settings_Buffer.Split(';');

            // The text after the first '+' must be exactly "True", so "2+True" checks the box.
            // With no '+', IndexOf gives -1, so Substring(0) compares the whole field.
            CheckBox_AllSwitch.IsChecked = (splited[0].Substring(splited[0].IndexOf("+") + 1) == "True");
            // This slot index is used below to read the lists and to outline a swatch, so it must
            // lie within their counts.
            App.main_window.iColorSelect = Convert.ToInt32(splited[2]);
            string[] strColor = splited[3].Split('|');

            if (bSevenColor)
            {
                for (int i = 0; i < App.listSevenColorPart.Count; i++)
                {
                    string[] arrColor = strColor[i].Split(',');

                    App.listSevenColorPart[i].Color[0] = Convert.ToByte(arrColor[0]);
                    App.listSevenColorPart[i].Color[1] = Convert.ToByte(arrColor[1]);
                    App.listSevenColorPart[i].Color[2] = Convert.ToByte(arrColor[2]);
                    listColor[i].Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(arrColor[0]), Convert.ToByte(arrColor[1]), Convert.ToByte(arrColor[2])));
                }

                for (int j = 0; j < listColor.Count; j++)
                {
                    if (j == App.main_window.iColorSelect)
                        listColor[j].Stroke = Brushes.Black;
                    else
                        listColor[j].Stroke = Brushes.Transparent;
                }

                TextBox_ColorR.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }
            else if (bRainbowColor)
            {
                // In rainbow mode slot 0 shows the rainbow image, so the loop starts at 1 and
                // strColor[0] is never read.
                listColor[0].Fill = imgRainbow;

                for (int i = 1; i < App.listColorPart.Count; i++)
                {
                    string[] arrColor = strColor[i].Split(',');

                    App.listColorPart[i].Color[0] = Convert.ToByte(arrColor[0]);
                    App.listColorPart[i].Color[1] = Convert.ToByte(arrColor[1]);
                    App.listColorPart[i].Color[2] = Convert.ToByte(arrColor[2]);
                    listColor[i].Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(arrColor[0]), Convert.ToByte(arrColor[1]), Convert.ToByte(arrColor[2])));
                }

                for (int j = 0; j < listColor.Count; j++)
                {
                    if (j == App.main_window.iColorSelect)
                        listColor[j].Stroke = Brushes.Black;
                    else
                        listColor[j].Stroke = Brushes.Transparent;
                }

                TextBox_ColorR.Text = App.listColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }
            else
            {
                for (int i = 0; i < App.listColorPart.Count; i++)
                {
                    string[] arrColor = strColor[i].Split(',');

                    App.listColorPart[i].Color[0] = Convert.ToByte(arrColor[0]);
                    App.listColorPart[i].Color[1] = Convert.ToByte(arrColor[1]);
                    App.listColorPart[i].Color[2] = Convert.ToByte(arrColor[2]);
                    listColor[i].Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(arrColor[0]), Convert.ToByte(arrColor[1]), Convert.ToByte(arrColor[2])));
                }

                for (int j = 0; j < listColor.Count; j++)
                {
                    if (j == App.main_window.iColorSelect)
                        listColor[j].Stroke = Brushes.Black;
                    else
                        listColor[j].Stroke = Brushes.Transparent;
                }

                TextBox_ColorR.Text = App.listColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }

            // Each style record needs at least seven comma values: style index, R, G, B, RGB-mode
            // flag, brightness and speed.
            string[] strStyle = splited[4].Split('|');

            for (int i = 0; i < tempList.Count; i++)
            {
                string[] arrStyle = strStyle[i].Split(',');

                tempList[i].StyleSelectIndex = Convert.ToInt32(arrStyle[0]);
                // Only "1" enables RGB mode, and in that case the stored R, G and B are zeroed and
                // values 1 to 3 are ignored.
                tempList[i].RGBMode = (arrStyle[4] == "1") ? true : false;

                if (tempList[i].RGBMode)
                {
                    tempList[i].RGBValue[0] = 0;
                    tempList[i].RGBValue[1] = 0;
                    tempList[i].RGBValue[2] = 0;
                }
                else
                {
                    tempList[i].RGBValue[0] = Convert.ToByte(arrStyle[1]);
                    tempList[i].RGBValue[1] = Convert.ToByte(arrStyle[2]);
                    tempList[i].RGBValue[2] = Convert.ToByte(arrStyle[3]);
                }

                tempList[i].Brightness[1] = Convert.ToInt32(arrStyle[5]);
                tempList[i].Speed[1] = Convert.ToInt32(arrStyle[6]);

                // The level buttons are rewritten on every pass of the loop, so the last entry in
                // tempList decides which one stays checked. Brightness 0 checks button 4, and
                // level n checks n-1; for example, 3 checks button 2.
                if (listBrightLevel[0].IsEnabled)
                {
                    for (int j = 0; j < listBrightLevel.Count; j++)
                        listBrightLevel[j].IsChecked = false;

                    if (tempList[i].Brightness[1] == 0)
                        listBrightLevel[4].IsChecked = true;
                    else
                        listBrightLevel[tempList[i].Brightness[1] - 1].IsChecked = true;
                }

                if (listSpeedLevel[0].IsEnabled)
                {
                    // Only speed buttons 0 to 2 are cleared, and the loop bound comes from the
                    // brightness list's count.
                    for (int j = 0; j < listBrightLevel.Count; j++)
                    {
                        if (j <= 2)
                            listSpeedLevel[j].IsChecked = false;
                    }

                    // Speed 0 checks button 1, and speed n checks n-1; for example, 3 checks
                    // button 2.
                    if (tempList[i].Speed[1] == 0)
                        listSpeedLevel[1].IsChecked = true;
                    else
                        listSpeedLevel[tempList[i].Speed[1] - 1].IsChecked = true;
                }
            }

            try
            {
                // The area index is the text before '+'. With no '+', Substring(0, -1) throws, and
                // non-numeric text throws too; both cases fall back to area 0.
                ComboBox_Aera.SelectedIndex = Convert.ToInt32(splited[0].Substring(0, splited[0].IndexOf("+")));
            }
            catch
            {
                ComboBox_Aera.SelectedIndex = 0;
            }

            // The chosen area must index tempList, because App.CurrentIndex comes from that entry.
            App.CurrentIndex = tempList[ComboBox_Aera.SelectedIndex].Index;

            try
            {
                // A missing or non-numeric effect field falls back to effect 1.
                ComboBox_Effect.SelectedIndex = Convert.ToInt32(splited[1]);
            }
            catch
            {
                ComboBox_Effect.SelectedIndex = 1;
            }

            // bParse is cleared before SetAnimationOn so that call runs with parsing finished.
            bParse = false;
            SetAnimationOn();
        }

        /// <summary>
        /// Resets the switch and the color slots but leaves tempList styles, bParse and the combo
        /// boxes untouched.
        /// </summary>
        public void ParseToDefault()
        {
            CheckBox_AllSwitch.IsChecked = false;
            // Rainbow slot 0 holds the image, so it is disabled and selection starts at slot 1;
            // otherwise slot 0 is enabled and selected.
            if (bRainbowColor)
            {
                listColor[0].IsEnabled = false;
                App.main_window.iColorSelect = 1;
            }
            else
            {
                listColor[0].IsEnabled = true;
                App.main_window.iColorSelect = 0;
            }

            // In seven-color mode the color lists, swatches and text boxes keep their current
            // values.
            if (!bSevenColor)
            {
                for (int i = 0; i < App.listColorPart.Count; i++)
                {
                    // Every slot in App.listColorPart becomes pure red (255, 0, 0).
                    App.listColorPart[i].Color[0] = 255;
                    App.listColorPart[i].Color[1] = 0;
                    App.listColorPart[i].Color[2] = 0;
                    // Swatch brushes are repainted for every solid slot; in rainbow mode slot 0
                    // keeps the rainbow image.
                    if(!bRainbowColor || i != 0)
                        listColor[i].Fill = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                }

                // Only the selected slot gets the black outline; every other swatch gets a
                // transparent stroke.
                for (int j = 0; j < listColor.Count; j++)
                {
                    if (j == App.main_window.iColorSelect)
                        listColor[j].Stroke = Brushes.Black;
                    else
                        listColor[j].Stroke = Brushes.Transparent;
                }

                // The text boxes show the selected slot, which is always red (255, 0, 0) at this
                // point.
                TextBox_ColorR.Text = App.listColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }

            // Defaults end with SetAnimation, where a parsed profile ends with SetAnimationOn.
            SetAnimation();
        }
    }
}
