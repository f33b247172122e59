using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MysticLight3
{
    public partial class UC_7ColorPalette : UserControl
    {
        public UC_7ColorPalette()
        {
            // Children is only filled after InitializeComponent, so the brushes are set after it.
            InitializeComponent();
            // EachColor Check
            Canvas_Main.Children[0].SetCurrentValue(Control.BackgroundProperty, FindResource("Red"));
            Canvas_Main.Children[1].SetCurrentValue(Control.BackgroundProperty, FindResource("Yellow"));
            Canvas_Main.Children[2].SetCurrentValue(Control.BackgroundProperty, FindResource("Green"));
            Canvas_Main.Children[3].SetCurrentValue(Control.BackgroundProperty, FindResource("LightBlue"));
            Canvas_Main.Children[4].SetCurrentValue(Control.BackgroundProperty, FindResource("Blue"));
            Canvas_Main.Children[5].SetCurrentValue(Control.BackgroundProperty, FindResource("Purple"));
            Canvas_Main.Children[6].SetCurrentValue(Control.BackgroundProperty, FindResource("White"));
        }

        // ----- Variable Start ------------------------------------------------ //

        private int IsGridViewSelectIndex;   // RadioButton Default Select Index(Canvas_Main Order)

        /// <summary>
        /// Starts as red, matching preset 0, until a preset is checked.
        /// </summary>
        public byte[] Array_CurrentRGB = new byte[3] { 255, 0, 0 };   // R, G, B
        public System.Windows.Media.SolidColorBrush SolidColorBrush_Current = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

        /// <summary>
        /// Where the colour is shown when the palette serves the older version's device page
        /// (SetFeedBackUI); null on the main window, whose palette shows it.
        /// </summary>
        private System.Windows.Shapes.Rectangle Rectangle_FeedBack;
        private TextBox TextBox_FeedBackR, TextBox_FeedBackG, TextBox_FeedBackB;

        // ----- Variable End -------------------------------------------------- //

        // ----- Property Start ------------------------------------------------ //

        public int GridViewSelectIndex
        {
            get { return IsGridViewSelectIndex; }
            set
            {
                if (value >= 0)
                {
                    // A disabled preset falls back to index 0. A negative value keeps the current
                    // index and only re-applies it.
                    if (!Canvas_Main.Children[value].IsEnabled)
                    {
                        value = 0;
                    }

                    IsGridViewSelectIndex = value;
                }
                // Setting IsChecked to true on a button that is already checked raises no Checked
                // event, so the event is raised by hand to run UpdateColorView again.
                if (((Canvas_Main.Children[IsGridViewSelectIndex] as RadioButton)).IsChecked.Value)
                {
                    ((Canvas_Main.Children[IsGridViewSelectIndex] as RadioButton)).RaiseEvent(new RoutedEventArgs(ToggleButton.CheckedEvent));
                }
                else
                {
                    ((Canvas_Main.Children[IsGridViewSelectIndex] as RadioButton)).IsChecked = true;
                }
            }
        }

        /// <summary>
        /// The current colour (R, G, B) by the name the older version's device page reads.
        /// </summary>
        public byte[] Array_ColorValue
        {
            get { return Array_CurrentRGB; }
        }

        // ----- Property End -------------------------------------------------- //

        // ----- Update(Method) Start --------------------------------------------------  //

        public void UpdateColorView()
        {
            (SolidColorBrush_Current) = (Canvas_Main.Children[GridViewSelectIndex].GetValue(Control.BackgroundProperty) as System.Windows.Media.SolidColorBrush);
            // The channels are copied out of the preset brush, e.g. Red gives 255, 0, 0.
            Array_CurrentRGB[0] = (SolidColorBrush_Current).Color.R;
            Array_CurrentRGB[1] = (SolidColorBrush_Current).Color.G;
            Array_CurrentRGB[2] = (SolidColorBrush_Current).Color.B;

            if (TextBox_FeedBackR != null)
            {
                Rectangle_FeedBack.Fill = SolidColorBrush_Current;
                TextBox_FeedBackR.Text = Array_CurrentRGB[0].ToString();
                TextBox_FeedBackG.Text = Array_CurrentRGB[1].ToString();
                TextBox_FeedBackB.Text = Array_CurrentRGB[2].ToString();
                return;
            }
            // App.main_window and its ColorPalette must exist before any preset is checked.
            App.main_window.ColorPalette.Text_ColorR.Text = Array_CurrentRGB[0].ToString();
            App.main_window.ColorPalette.Text_ColorG.Text = Array_CurrentRGB[1].ToString();
            App.main_window.ColorPalette.Text_ColorB.Text = Array_CurrentRGB[2].ToString();
        }

        /// <summary>
        /// Shows the colour picked from now on in Rectangle_Original and its R, G and B values in
        /// the three boxes instead of the main window's palette, starting with the current one.
        /// </summary>
        public void SetFeedBackUI(System.Windows.Shapes.Rectangle Rectangle_Original, TextBox TextBox_ColorR, TextBox TextBox_ColorG, TextBox TextBox_ColorB)
        {
            Rectangle_FeedBack = Rectangle_Original;
            TextBox_FeedBackR = TextBox_ColorR;
            TextBox_FeedBackG = TextBox_ColorG;
            TextBox_FeedBackB = TextBox_ColorB;
            UpdateColorView();
        }

        // ----- Update(Method) End   --------------------------------------------------  //

        private void RadioButton_GridColor_Checked(object sender, RoutedEventArgs e)
        {
            // Each Tag holds the button's position in Canvas_Main, so the Tags and the child order
            // must stay in step.
            IsGridViewSelectIndex = int.Parse((sender as RadioButton).Tag.ToString());
            UpdateColorView();  //  Color View Change
        }
    }
}
