/*
 * A WPF control for device lighting settings. The constructor fills the profile box with three
 * entries, gathers the five speed and five brightness check boxes (all disabled at first) and the
 * seven colour paths, and loads a rainbow image brush. On Loaded, the colour palette control is
 * placed in the ColorPalette panel and linked to the preview rectangle and RGB text boxes.
 * Clicking a colour path stores its index on App.main_window and shows that slot's colour, read
 * from one of two App lists chosen by bSevenColor.
 */
using MLModule;
using MysticLight3;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.IO;
using Microsoft.Win32;
using System.Windows.Media.Effects;
namespace MysticLight2
{
    /// <summary>
    /// UserControl_Device.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_Device : UserControl
    {
        #region UI
        /// <summary>
        /// Filled in the constructor with SpeedLevel0 to SpeedLevel4 in order, so a list index
        /// matches the level shown.
        /// </summary>
        public  List<CheckBox> listSpeedLevel = new List <CheckBox>();
        public List<CheckBox> listBrightLevel = new List<CheckBox>();
        private List<System.Windows.Shapes.Path> listColor = new List<System.Windows.Shapes.Path>();
        public List<PartItem> tempList = new List<PartItem>();
        /// <summary>
        /// Created once with the control, but only added to the visual tree in the Loaded handler.
        /// </summary>
        private UC_7ColorPalette uc_color = new UC_7ColorPalette();
        /// <summary>
        /// G and B default to zero, so the starting colour is 255, 0, 0.
        /// </summary>
        public byte iColorR = 255;
        public byte iColorG;
        public byte iColorB;
        private ImageBrush imgRainbow = new ImageBrush();
        public bool bAllSync = false;
        public bool bSevenColor = false;
        public bool bRainbowColor = false;

        #endregion
        private bool bInited;
        private bool bParse;
        private bool bInitialProfile;
        private int iAllSwitchIndex;
        private bool bSpeedChecked;
        private bool bBrightChecked;
        private bool bSpeedUnChecked;
        private bool bBrightUnChecked;
        public UserControl_Device()
        {
            InitializeComponent();
            ComboBox_Profile.Items.Add("Profile 01");
            ComboBox_Profile.Items.Add("Profile 02");
            ComboBox_Profile.Items.Add("Profile 03");
            ComboBox_Profile.SelectedIndex = 0;
            //Speed
            listSpeedLevel.Add(SpeedLevel0);
            listSpeedLevel.Add(SpeedLevel1);
            listSpeedLevel.Add(SpeedLevel2);
            listSpeedLevel.Add(SpeedLevel3);
            listSpeedLevel.Add(SpeedLevel4);
            //Bright
            listBrightLevel.Add(BrightLevel0);
            listBrightLevel.Add(BrightLevel1);
            listBrightLevel.Add(BrightLevel2);
            listBrightLevel.Add(BrightLevel3);
            listBrightLevel.Add(BrightLevel4);
            // Counts by listBrightLevel but indexes both lists, so both must hold the same number
            // of entries, five here.
            for (int i = 0; i < listBrightLevel.Count; i++)
            {
                listSpeedLevel[i].IsEnabled = false;
                listBrightLevel[i].IsEnabled = false;
            }
            // Color
            listColor.Add(pathColor0);
            listColor.Add(pathColor1);
            listColor.Add(pathColor2);
            listColor.Add(pathColor3);
            listColor.Add(pathColor4);
            listColor.Add(pathColor5);
            listColor.Add(pathColor6);

            imgRainbow.ImageSource = new BitmapImage(
            new Uri("pack://application:,,,/Images/RainbowColor.png"));
            // Set last, so it is true only once every list above is filled.
            bInited = true;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-shown, and adding uc_color to a second
            // parent throws; the empty catch drops that and any other error here.
            try
            {
                ColorPalette.Children.Add(uc_color);
                uc_color.SetFeedBackUI(Rectangle_Original, TextBox_ColorR, TextBox_ColorG, TextBox_ColorB);
            }
            catch { }

        }

        /// <summary>
        /// Picks the colour slot clicked (one of pathColor0-6): it gets the black outline and its
        /// stored colour goes to the R, G and B boxes, as ParseProfile shows the selected slot.
        /// </summary>
        private void pathColor_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Stores the clicked slot's position in listColor on the main window, so code using
            // App.main_window sees the selection.
            App.main_window.iColorSelect = listColor.IndexOf(sender as System.Windows.Shapes.Path);
            for (int j = 0; j < listColor.Count; j++)
                listColor[j].Stroke = (j == App.main_window.iColorSelect) ? Brushes.Black : Brushes.Transparent;

            // For example, slot 3 with bSevenColor true reads App.listSevenColorPart[3]; otherwise
            // it reads App.listColorPart[3].
            App.CColorPart part = bSevenColor ? App.listSevenColorPart[App.main_window.iColorSelect] : App.listColorPart[App.main_window.iColorSelect];
            // Color holds red, green and blue at indexes 0, 1 and 2.
            TextBox_ColorR.Text = part.Color[0].ToString();
            TextBox_ColorG.Text = part.Color[1].ToString();
            TextBox_ColorB.Text = part.Color[2].ToString();
        }
    }
}
