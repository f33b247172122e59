/*
 * Saves the window's lighting setup to an INI-style file through Class_INI. When bProfile is true
 * it first stores the palette's current color and four block colors, and saves the style index at
 * the end. It always writes one section per effect list: off, no animation, breathing, flashing,
 * marquee, rainbow, color shift, lapped, sequence and music. Each section holds the list's parts
 * joined by commas, and four of the lists also store an RGB color. The registry flag
 * LED/StartAllSync is cleared first and set to "1" only when the file name is exactly "ML3.cfg".
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Timers;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Xaml;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Management;
using System.Windows.Forms;
using MLModule;

using btnDo = System.Windows.Controls.Button;

namespace MysticLight3
{
    public partial class MainWindow : Window
    {

        #region SaveProfile
        /// <summary>
        /// 藉由此method保存cfg、ini
        /// </summary>
        /// <param name="filename">cfg/ini檔</param>
        /// <param name="bProfile">是否為cfg檔</param>
        public void SaveProfile(string filename, bool bProfile=true)
        {
            // Every IniWriteValue call below goes to this one file object, with the section name
            // first and the key second.
            Class_INI ini = new Class_INI(filename);
            // The flag is cleared before any write, so it ends up as "1" only if the method runs
            // through to the ML3.cfg check at the end. An exception partway through leaves it
            // empty.
            CRegistry.SetKeyValue("LED", "StartAllSync", "", RegistryValueKind.String);
            #region Profile
            // With bProfile false the palette block and the AllSync style index are skipped, and
            // only the effect-list sections are written.
            if (bProfile)
            {
                // This enabled state is taken before the palette is reinitialized and is written
                // back to ColorPalette.IsEnabled afterwards.
                bool bColorPalette = ColorPalette.Array_PathBlock[0].IsEnabled;
                // The loop below moves ColorBlockFocus through 0 to 3, so the user's focused block
                // is saved here and restored after the loop.
                int iColorBlockFocus = ColorPalette.ColorBlockFocus;

                // The typed R, G and B values are read before the loop so they can be passed to
                // InitBlockColor and put back into the text boxes. Convert.ToByte throws if a box
                // is not a whole number from 0 to 255, for example "256" or an empty box. By then
                // the file object exists and the registry flag is already cleared.
                byte[] tmp_RGB = new byte[3] { Convert.ToByte(ColorPalette.Text_ColorR.Text),
                                               Convert.ToByte(ColorPalette.Text_ColorG.Text),
                                               Convert.ToByte(ColorPalette.Text_ColorB.Text) };

                // The Current_* keys are written before the loop changes focus, so they hold the
                // color of the block the user had focused.
                ini.IniWriteValue("ColorPalette", "Current_R", ColorPalette.GetCurrentRGB[0].ToString());//保存現飾最後顏色
                ini.IniWriteValue("ColorPalette", "Current_G", ColorPalette.GetCurrentRGB[1].ToString());//保存現飾最後顏色
                ini.IniWriteValue("ColorPalette", "Current_B", ColorPalette.GetCurrentRGB[2].ToString());//保存現飾最後顏色
                
                // A new 4 by 3 array replaces the field each time; the loop fills it one block per
                // row.
                Array_ColorBlock = new byte[4][];

                for (int i = 0; i < 4; i++)
                {
                    // Focusing block i makes GetCurrentRGB return that block's color. This
                    // produces the keys Block0_R through Block3_B; for example i = 2 writes
                    // Block2_R, Block2_G and Block2_B.
                    ColorPalette.ColorBlockFocus = i;

                    ini.IniWriteValue("ColorPalette", "Block" + i.ToString() + "_R", ColorPalette.GetCurrentRGB[0].ToString());
                    ini.IniWriteValue("ColorPalette", "Block" + i.ToString() + "_G", ColorPalette.GetCurrentRGB[1].ToString());
                    ini.IniWriteValue("ColorPalette", "Block" + i.ToString() + "_B", ColorPalette.GetCurrentRGB[2].ToString());

                    // The same three bytes just written to the file are kept here for
                    // InitBlockColor.
                    Array_ColorBlock[i] = new byte[] { ColorPalette.GetCurrentRGB[0], ColorPalette.GetCurrentRGB[1], ColorPalette.GetCurrentRGB[2] };
                }

                // The palette is rebuilt from the four block colors just read and the RGB saved
                // from the text boxes.
                ColorPalette.InitBlockColor(Array_ColorBlock, tmp_RGB);
                ColorPalette.IsEnabled = bColorPalette;
                ColorPalette.SetSelectionEnable(4, false);

                // Focus is restored before the text boxes are set, so the saved typed values are
                // the last thing written to the palette.
                ColorPalette.ColorBlockFocus = iColorBlockFocus;
                ColorPalette.Text_ColorR.Text = tmp_RGB[0].ToString();
                ColorPalette.Text_ColorG.Text = tmp_RGB[1].ToString();
                ColorPalette.Text_ColorB.Text = tmp_RGB[2].ToString();
            }
            #endregion Profile
            #region 定義list_Off,list_NoAnimation, ~~~,list_Music,
            // ListString is reused by every effect section below and reset to empty at the start
            // of each one.
            string ListString = "";

            #region [off]
            // Each element of list_Off is an index into CLEDParser.List_PartItem. An item whose
            // ItemType contains "V" is written as MainDevice|ExtendParameter1[1], one containing
            // "S01" as the literal SLI, and any other as MainDevice. The "V" test runs first, so a
            // type containing both goes down the "V" branch. Example: devices A (a V type with
            // parameter 2), an S01 item and B give "A|2,SLI,B,".
            for (int i = 0; i < list_Off.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Off[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Off[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Off[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Off[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Off[i]].MainDevice + ",";
                }
            }
            // Drops the trailing comma, so "A|2,SLI,B," becomes "A|2,SLI,B". An empty list stays
            // "" and is written as an empty value.
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }
            ini.IniWriteValue("list_Off", "ListString", ListString);
            #endregion [off]
            #region [NoAnimation]
            // Same item encoding as list_Off. Unlike list_Off, this section also stores its effect
            // color.
            ListString = "";
            for (int i = 0; i < list_NoAnimation.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_NoAnimation[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_NoAnimation[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_NoAnimation[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_NoAnimation[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_NoAnimation[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_NoAnimation", "ListString", ListString);
            // The colors are stored as the decimal text of NoAnimation_R, _G and _B under the keys
            // ColorR, ColorG and ColorB.
            ini.IniWriteValue("list_NoAnimation", "ColorR", NoAnimation_R.ToString());
            ini.IniWriteValue("list_NoAnimation", "ColorG", NoAnimation_G.ToString());
            ini.IniWriteValue("list_NoAnimation", "ColorB", NoAnimation_B.ToString());
            #endregion [NoAnimation]
            #region [Breathing]
            // Breathing uses the same encoding and, like NoAnimation, adds its three color keys.
            ListString = "";
            for (int i = 0; i < list_Breathing.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Breathing[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Breathing[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Breathing[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Breathing[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Breathing[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_Breathing", "ListString", ListString);
            // Breathing_R, _G and _B go under the same key names used by the other colored
            // sections.
            ini.IniWriteValue("list_Breathing", "ColorR", Breathing_R.ToString());
            ini.IniWriteValue("list_Breathing", "ColorG", Breathing_G.ToString());
            ini.IniWriteValue("list_Breathing", "ColorB", Breathing_B.ToString());
            #endregion [Breathing]
            #region [Flashing]
            // Flashing follows the same pattern, with a part list plus color keys.
            ListString = "";
            for (int i = 0; i < list_Flashing.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Flashing[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Flashing[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Flashing[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Flashing[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Flashing[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_Flashing", "ListString", ListString);
            ini.IniWriteValue("list_Flashing", "ColorR", Flashing_R.ToString());
            ini.IniWriteValue("list_Flashing", "ColorG", Flashing_G.ToString());
            ini.IniWriteValue("list_Flashing", "ColorB", Flashing_B.ToString());
            #endregion [Flashing]
            #region [Marquee]
            // Marquee follows the same pattern, with a part list plus color keys.
            ListString = "";
            for (int i = 0; i < list_Marquee.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Marquee[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Marquee[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Marquee[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Marquee[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Marquee[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_Marquee", "ListString", ListString);
            ini.IniWriteValue("list_Marquee", "ColorR", Marquee_R.ToString());
            ini.IniWriteValue("list_Marquee", "ColorG", Marquee_G.ToString());
            ini.IniWriteValue("list_Marquee", "ColorB", Marquee_B.ToString());
            #endregion [Marquee]
            #region [Rainbow]
            // Rainbow writes only its part list; no ColorR, ColorG or ColorB keys are stored for
            // it.
            ListString = "";
            for (int i = 0; i < list_Rainbow.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Rainbow[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Rainbow[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Rainbow[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Rainbow[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Rainbow[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_Rainbow", "ListString", ListString);
            #endregion [Rainbow]
            #region [ColorShift]
            // ColorShift, like Rainbow, stores only ListString.
            ListString = "";
            for (int i = 0; i < list_ColorShift.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_ColorShift[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_ColorShift[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_ColorShift[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_ColorShift[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_ColorShift[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_ColorShift", "ListString", ListString);
            #endregion [ColorShift]
            #region [Lapped]
            // Lapped stores only ListString, with the same item encoding.
            ListString = "";
            for (int i = 0; i < list_Lapped.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Lapped[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Lapped[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Lapped[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Lapped[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Lapped[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_Lapped", "ListString", ListString);
            #endregion [Lapped]
            #region [Sequence]
            // Sequence stores only ListString, with the same item encoding.
            ListString = "";
            for (int i = 0; i < list_Sequence.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Sequence[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Sequence[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Sequence[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Sequence[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Sequence[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_Sequence", "ListString", ListString);
            #endregion [Sequence]
            #region [Music]
            // Music is the last list; along with its part list it stores Music_R, _G and _B.
            ListString = "";
            for (int i = 0; i < list_Music.Count; i++)
            {
                if (CLEDParser.List_PartItem[list_Music[i]].ItemType.IndexOf("V") > -1)
                {
                    ListString += CLEDParser.List_PartItem[list_Music[i]].MainDevice + "|" +
                                        CLEDParser.List_PartItem[list_Music[i]].ExtendParameter1[1].ToString() + ",";
                }
                else if (CLEDParser.List_PartItem[list_Music[i]].ItemType.IndexOf("S01") > -1)
                {
                    ListString += "SLI" + ",";
                }
                else
                {
                    ListString += CLEDParser.List_PartItem[list_Music[i]].MainDevice + ",";
                }
            }
            if (ListString != "")
            {
                ListString = ListString.Substring(0, ListString.Length - 1);
            }

            ini.IniWriteValue("list_Music", "ListString", ListString);
            ini.IniWriteValue("list_Music", "ColorR", Music_R.ToString());
            ini.IniWriteValue("list_Music", "ColorG", Music_G.ToString());
            ini.IniWriteValue("list_Music", "ColorB", Music_B.ToString());
            #endregion [Music]
            #region [AllSync]
            // The style index is written only for profile files, matching the palette block at the
            // top.
            if (bProfile)
            {
                ini.IniWriteValue("AllSyncStyleIndex", "CurrentStyleIndex", CurrentStyleIndex.ToString());
            }
            #endregion [AllSync]
            #endregion 定義list_Off,list_NoAnimation, ~~~,list_Music,

            // for auto start all sync.
            if (filename == "ML3.cfg")
            {
                // The check compares the whole filename string exactly and with case, so a full
                // path ending in ML3.cfg or "ml3.cfg" leaves the flag empty. The method sets the
                // flag to "1" only after every section has been written.
                MLModule.CRegistry.SetKeyValue("LED", "StartAllSync", "1", Microsoft.Win32.RegistryValueKind.String);

                // Thread.Sleep blocks the calling thread for AllDelayTime milliseconds. If
                // SaveProfile is called from the window's own thread, the UI stops responding for
                // that time.
                Thread.Sleep(AllDelayTime);
            }
        }
        #endregion SaveProfile

    }
}
