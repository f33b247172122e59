/*
 * Selectable list entry that draws a background image and a wrapped name label on main_canvas,
 * keeps a zone and list index, and swaps image and text color for its default, hover and checked
 * looks. Mouse enter, mouse leave and left-button-up each set the look, store iListIndex in a
 * matching App static field, then invoke the matching parameterless callback, which can read that
 * field to tell entries apart. Checked entries show the "down" image with red text (237, 28, 36).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.Security.Principal;
using Microsoft.Win32;//Registry

namespace MysticLight3
{
    /// <summary>
    /// UserControl_DeviceBTN.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_DeviceBTN : UserControl
    {
        /// <summary>
        /// -1 until the constructor stores the indices passed in.
        /// </summary>
        public int iListIndex = -1;
        public int iZoneIndex = -1;
        /// <summary>
        /// Read only in the Loaded handler, where an unchecked entry gets gray text (90, 90, 90)
        /// instead of white.
        /// </summary>
        public bool bSelectAll;
        Image bg = new Image();
        public TextBlock lblName = new TextBlock();
        #region call back

        /// <summary>
        /// Optional handlers set through the properties below; each call sits in a try block that
        /// discards exceptions, so an unset (null) handler has no visible effect.
        /// </summary>
        Func<Object> mouse_enter_Callback;

        private Func<Object> mouse_leave_Callback;

        private Func<Object> checked_Callback;
        #endregion
        /// <summary>
        /// check sets PartName's initial IsChecked, which the Loaded handler uses to pick the
        /// starting look; Tag gets the list index as a string, for example "3" for list_index 3.
        /// </summary>
        public UserControl_DeviceBTN(int zone_index, int list_index, string name, bool check = false)
        {
            InitializeComponent();
             bg.Width = 300;
            bg.Height = 60;
            // Starts with the default image; the Loaded handler replaces it according to the check
            // state.
            ImageSource bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
            bg.Source = bgsource;
            main_canvas.Children.Add(bg);
            Canvas.SetLeft(bg, 0);
            Canvas.SetTop(bg, 0);

            //貼label
            lblName.Width = 350;
            lblName.Height = 52;
            lblName.Text = name;
            lblName.FontFamily = new FontFamily("Arial");
            lblName.FontSize = 20;
            lblName.Foreground = Brushes.White;
            lblName.TextWrapping = TextWrapping.Wrap;
            // BlockLineHeight with LineHeight 19 fixes the spacing of wrapped lines regardless of
            // the font size of 20.
            lblName.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
            lblName.LineHeight = 19;
            main_canvas.Children.Add(lblName);
            Canvas.SetLeft(lblName, 80);
            Canvas.SetTop(lblName, 20);

            iZoneIndex = zone_index;
            iListIndex = list_index;

            PartName.Content = name;
            PartName.IsChecked = check;
            PartName.Tag = iListIndex.ToString();
        }

        /// <summary>
        /// Checked gives the down image and red text; unchecked gives the default image with gray
        /// text if bSelectAll is set and white otherwise.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            ImageSource bgsource;
            if (PartName.IsChecked.Value)
            {
                bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_down.png"));
                lblName.Foreground = new SolidColorBrush(Color.FromRgb((byte)237, (byte)28, (byte)36));
            }
            else
            {
                bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
                if (bSelectAll)
                {
                    lblName.Foreground = new SolidColorBrush(Color.FromRgb((byte)90, (byte)90, (byte)90));
                }
                else
                {
                    lblName.Foreground = Brushes.White;
                }
            }
            bg.Source = bgsource;
        }
        private void UserControl_MouseEnter_1(object sender, MouseEventArgs e)
        {
            SetMouseEnterStyle();
            // Set before the callback so it can tell which entry raised it; any exception from the
            // callback is discarded.
            App.iEnterCallBackIndex = iListIndex;
            try
            {
                MouseEnterCallback();
            }
            catch { }
        }

        private void UserControl_MouseLeave_1(object sender, MouseEventArgs e)
        {
            SetMouseLeaveStyle();
            App.iLeaveCallBackIndex = iListIndex;
            try
            {
                MouseLeaveCallback();
            }
            catch { }
        }

        /// <summary>
        /// Only ever checks this entry, never unchecks it.
        /// </summary>
        public void UserControl_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            SetCheckedStyle();
            App.iCheckedCallBackIndex = iListIndex;
            try
            {
                CheckedCallback();
            }
            catch { }
        }
        public void SetMouseEnterStyle()
        {
            ImageSource bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_over.png"));
            bg.Source = bgsource;
            // Hover always shows the over image; only the text color follows the check state (red
            // when checked, white otherwise).
            lblName.Foreground = PartName.IsChecked.Value == true ? new SolidColorBrush(Color.FromRgb((byte)237, (byte)28, (byte)36)) : Brushes.White;
        }
        /// <summary>
        /// Rebuilds the look from PartName.IsChecked but ignores bSelectAll, so an unchecked entry
        /// goes back to white text, not gray.
        /// </summary>
        public void SetMouseLeaveStyle()
        {
            if (PartName.IsChecked.Value)
            {
                ImageSource bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_down.png"));
                bg.Source = bgsource;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb((byte)237, (byte)28, (byte)36));
            }
            else
            {
                ImageSource bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
                bg.Source = bgsource;
                lblName.Foreground = Brushes.White;
            }
        }
        public void SetCheckedStyle()
        {
            PartName.IsChecked = true;
            ImageSource bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_down.png"));
            bg.Source = bgsource;
            lblName.Foreground = new SolidColorBrush(Color.FromRgb((byte)237, (byte)28, (byte)36));
        }

        public Func<Object> MouseEnterCallback
        {
            get { return mouse_enter_Callback; }
            set { mouse_enter_Callback = value; }
        }
        public Func<Object> MouseLeaveCallback
        {
            get { return mouse_leave_Callback; }
            set { mouse_leave_Callback = value; }
        }
        public Func<Object> CheckedCallback
        {
            get { return checked_Callback; }
            set { checked_Callback = value; }
        }
        /// <summary>
        /// Changes the look only; unlike SetCheckedStyle it leaves PartName.IsChecked untouched, so
        /// the next mouse leave redraws from the check box state.
        /// </summary>
        public void SetState(bool state)
        {
            if (state)
            {
                ImageSource bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_down.png"));
                bg.Source = bgsource;
                lblName.Foreground = new SolidColorBrush(Color.FromRgb((byte)237, (byte)28, (byte)36));
            }
            else
            {
                ImageSource bgsource = new BitmapImage(new Uri("pack://application:,,,/Images/MiddleZone/ledname_default.png"));
                bg.Source = bgsource;
                lblName.Foreground = Brushes.White;
            }
        }
    }
}
