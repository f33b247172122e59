/*
 * Builds a 360×80 style-effect button from a background image, a style icon and a wrapped,
 * localized name on main_canvas. The constructor loads every background and icon image once into
 * fields, and the handlers only swap those images and the text colour. StyleName, the markup
 * toggle, holds the selected state and carries the button's index in its Tag. A click always
 * selects, while SetState changes the look without touching StyleName.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Input;

/*    A Style(ex:Music) Button Object    */
namespace MysticLight3
{
    /// <summary>
    /// UserControl_StyleBTN.xaml 的互動邏輯
    /// </summary>

    public partial class UserControl_StyleBTN : UserControl
    {
        //Image = ToggleState_bg
        private ImageSource BG_SourceDefault;
        /// <summary>
        /// The default, over and down backgrounds are loaded once here and shared by every state
        /// change.
        /// </summary>
        private ImageSource BG_SourceOver;
        private ImageSource BG_SourceDown;



        //Image = ToggleState_icon
        private ImageSource Icon_SourceDefault;
        /// <summary>
        /// The icon has only two looks, default and down; hovering keeps whichever one matches the
        /// check state.
        /// </summary>
        private ImageSource Icon_SourceDown;


        //Image = Background image
        private Image bg = new Image();

        //Image = Icon_image
        private Image Icon = new Image();

        //Label = Button Style Name
        private TextBlock lblName = new TextBlock();


        //Construct
        public UserControl_StyleBTN(string style_name, int index)
        {
            // The markup must be loaded first so that main_canvas and StyleName exist.
            InitializeComponent();


            //Set Bg_default
            BG_SourceDefault = new BitmapImage(new Uri("pack://application:,,,/Images/StyleZone/ledeffect_default.png"));

            //Set Bg_over
            BG_SourceOver = new BitmapImage(new Uri("pack://application:,,,/Images/StyleZone/ledeffect_over.png"));

            //Set Bg_down
            BG_SourceDown = new BitmapImage(new Uri("pack://application:,,,/Images/StyleZone/ledeffect_down.png"));


            // The icon file names come from style_name, and any load error is swallowed. If the
            // first load fails, both icon fields stay null; if only the "_down" load fails, the
            // icon goes blank when the button is selected.
            try
            {
                //Set Icon_default and Icon_down
                Icon_SourceDefault = new BitmapImage(new Uri("pack://application:,,,/Images/StyleZone/" + style_name + ".png"));
                Icon_SourceDown = new BitmapImage(new Uri("pack://application:,,,/Images/StyleZone/" + style_name + "_down.png"));
            }
            catch
            {
                
            }


            //Icon Size
            Icon.Width = 80;
            Icon.Height = 80;
            //Icon Default
            Icon.Source = Icon_SourceDefault;
            //Style Position
            main_canvas.Children.Add(Icon);
            // The icon is placed 48 units in from the left, on top of the 360-wide background
            // area.
            Canvas.SetLeft(Icon, 48);
            Canvas.SetTop(Icon, 0);



            //Bg Size
            bg.Width = 360;
            bg.Height = 80;
            //Bg Default
            bg.Source = BG_SourceDefault;
            //Bg Position
            main_canvas.Children.Add(bg);
            // The background is added after the icon, so at equal z-index it is drawn above the
            // icon.
            Canvas.SetLeft(bg, 0);
            Canvas.SetTop(bg, 0);


            //Set Style name border
            lblName.Width = 210;
            lblName.Height = 80;
            // The resource key is "StringStyle" plus the style name, e.g. "Music" gives
            // "StringStyleMusic". A missing key makes FindResource throw, and a non-string
            // resource makes the cast throw.
            string cc = (string)this.FindResource("StringStyle" + style_name);
            lblName.Text = cc;
            lblName.FontFamily = new FontFamily("Arial");
            lblName.FontSize = 22;
            lblName.Foreground = Brushes.White;
            lblName.TextWrapping = TextWrapping.Wrap;
            // A block line height of 22, the same as the font size, gives each wrapped line
            // exactly 22 units, so two lines take 44 of the 80-unit height.
            lblName.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
            lblName.LineHeight = 22;
            main_canvas.Children.Add(lblName);
            Canvas.SetLeft(lblName, 150);
            Canvas.SetTop(lblName, 34);



            this.StyleName.Content = cc;
            // The index is stored as a string in the toggle's Tag.
            StyleName.Tag = index.ToString();
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            // On load, the visuals are set from the toggle's state, since the constructor always
            // starts in the default look.
            if (StyleName.IsChecked.Value == true)
            {
                bg.Source = BG_SourceDown;
                Icon.Source = Icon_SourceDown;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            }
            else
            {
                bg.Source = BG_SourceDefault;
                Icon.Source = Icon_SourceDefault;
                lblName.Foreground = Brushes.White;
            }
        }

        private void UserControl_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The "over" background appears whatever the state; the icon and colour still follow
            // the check state.
            bg.Source = BG_SourceOver;

            if (StyleName.IsChecked.Value == true)
            {
                Icon.Source = Icon_SourceDown;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            }
            else
            {
                Icon.Source = Icon_SourceDefault;
                lblName.Foreground = Brushes.White;
            }
        }

        private void UserControl_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (StyleName.IsChecked.Value == true)
            {
                bg.Source = BG_SourceDown;
                Icon.Source = Icon_SourceDown;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            }
            else
            {
                bg.Source = BG_SourceDefault;
                Icon.Source = Icon_SourceDefault;
                lblName.Foreground = Brushes.White;
            }
        }

        private void UserControl_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            // This sets the state rather than toggling it, so clicking a selected style leaves it
            // selected.
            StyleName.IsChecked = true;

            bg.Source = BG_SourceDown;
            Icon.Source = Icon_SourceDown;
            lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
        }


        /// <summary>
        /// This only restyles; StyleName.IsChecked keeps its old value, and the next leave event
        /// redraws from that value.
        /// </summary>
        public void SetState(bool state)
        {
            if (state == true)
            {
                bg.Source = BG_SourceDown;
                Icon.Source = Icon_SourceDown;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            }
            else
            {
                bg.Source = BG_SourceDefault;
                Icon.Source = Icon_SourceDefault;
                lblName.Foreground = Brushes.White;
            }
        }

    }
}
