/*
 * Draws a 300×60 device "select all" button by layering a background image and a white name label
 * on the markup's main_canvas. The markup toggle SelectAll holds the checked state, and every
 * visual method reads it. Loaded, hover, leave and click handlers swap the background among
 * default, over and down images and set the label red when checked or white when not. SetState
 * lets outside code set the look directly without touching SelectAll.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Input;


/*    Device Select All Button    */
namespace MysticLight3
{
    /// <summary>
    /// UserControl_DeviceSelectAll.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_DeviceSelectAll : UserControl
    {
        //Image = Background image Name border
        private Image bg = new Image();
        //Label = Button Device Color Name
        private Label lblName = new Label();
        //Construct
        public UserControl_DeviceSelectAll(string name, bool check = false)
        {
            // InitializeComponent must run before anything else because main_canvas and SelectAll
            // come from the markup and are null until it runs.
            InitializeComponent();
            bg.Width = 300;
            bg.Height = 60;

            //ImageSource  background = Default status
            ImageSource _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
            bg.Source = _bg;
            // The image is added before the label, so at equal z-index the label is drawn on top
            // of it.
            main_canvas.Children.Add(bg);
            Canvas.SetLeft(bg, 0); Canvas.SetTop(bg, 0);

            //Set Device button style and position
            lblName.Width = 300;    lblName.Height = 32;
            lblName.Content = name;
            lblName.FontFamily = new FontFamily("Arial");
            lblName.FontSize = 20;
            lblName.Foreground = Brushes.White;
            main_canvas.Children.Add(lblName);
            // The label sits 80 units in and 15 down inside the 300×60 background.
            Canvas.SetLeft(lblName, 80);    Canvas.SetTop(lblName, 15);


            // The toggle gets the same name and the starting check state; the visual methods read
            // only SelectAll.IsChecked, not lblName.
            SelectAll.Content = name;
            SelectAll.IsChecked = check;
        }





        //Event---------------------------------------------------
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            ImageSource _bg;

            // Status change by the selected initialize
            if (SelectAll.IsChecked.Value == true)
            {
                _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_down.png"));
                // Red (ED,1C,24) marks the checked state here and in every other method of this
                // class.
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            }
            else 
            {
                _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
                lblName.Foreground = Brushes.White;
            }

            bg.Source = _bg;

        }

        private void UserControl_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            SetMouseEnterStyle();
        }

        private void UserControl_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            SetMouseLeaveStyle();
        }

        public void UserControl_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            SetCheckedStyle();
        }


        //Method--------------------------------------------------
        public void SetMouseEnterStyle()
        {
            ImageSource _bg;

            // While hovered, the background is always the "over" image; only the text colour shows
            // the check state.
            _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_over.png"));
            bg.Source = _bg;

            if (SelectAll.IsChecked.Value == true)
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            else
                lblName.Foreground = Brushes.White;
        }

        public void SetMouseLeaveStyle()
        {
            ImageSource _bg;

            // When the pointer leaves, the check state picks the down or default image again.
            if (SelectAll.IsChecked.Value == true)
            {
                _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_down.png"));
                bg.Source = _bg;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            }
            else
            {
                _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
                bg.Source = _bg;
                lblName.Foreground = Brushes.White;
            }
        }

        
        public void SetCheckedStyle()
        {
            ImageSource _bg;

            // This toggles rather than sets the state, so each left-button release flips it; the
            // "over" image stays because the pointer is still on the control.
            SelectAll.IsChecked = !SelectAll.IsChecked;

            _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_over.png"));
            bg.Source = _bg;

            if (SelectAll.IsChecked == true)
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            else
                lblName.Foreground = Brushes.White;
        }

        /// <summary>
        /// Only the visuals change here, not SelectAll.IsChecked, so a later leave event redraws
        /// from IsChecked: SetState(true) on an unchecked button, then a mouse leave, brings back
        /// the default image and white text.
        /// </summary>
        public void SetState(bool state)
        {
            ImageSource _bg;

            if (state == true)
            {
                _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_down.png"));
                bg.Source = _bg;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb(0xED, 0x1C, 0x24));
            }
            else
            {
                _bg = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
                bg.Source = _bg;
                lblName.Foreground = Brushes.White;
            }
        }

    }
}
