/*
 * Builds a sync tile holding an 88×88 toggle button and a 54×54 sync checkbox below it, both
 * styled from resources. The constructor splits a "device|start|count" name into the main device,
 * start index and count. It then stores the style and that name in the toggle's Tag, which
 * ModifyTag later rewrites after lowering the start index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace MysticLight3
{
    /// <summary>
    /// UserControl_SyncBTN.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_SyncBTN : UserControl
    {
        public int iCount;
        public int iKeepPartIndex;
        public bool bSelectAll;

        //Construct
        public ToggleButton stack_button = new ToggleButton();
        public CheckBox SyncCheck = new CheckBox();
        public string ButtonStyle = "";
        public int iStartIndex = -1;
        public string sMainDevice = "";

        public UserControl_SyncBTN(string _ButtonStyle, string _ButtonName)
        {
            InitializeComponent();
            ButtonStyle = _ButtonStyle;

            // _ButtonName needs at least three '|' parts: fewer makes the indexing throw, and
            // non-numeric second or third parts make Convert.ToInt32 throw.
            string[] array = _ButtonName.Split('|');

            sMainDevice = array[0];

            iStartIndex = Convert.ToInt32(array[1]);
            iCount = Convert.ToInt32(array[2]);

            // Anything the markup put on the canvas is removed, so only the two controls added
            // below remain.
            main_canvas.Children.Clear();
            stack_button.MouseEnter += stack_button_MouseEnter;
            stack_button.MouseLeave += stack_button_MouseLeave;
            //8 button
            stack_button.Width = 88;
            stack_button.Height = 88;
            stack_button.Style = (Style)this.FindResource(_ButtonStyle);


            stack_button.Margin = new Thickness(0, 0, 0, 0);

            // The Tag has four parts, e.g. style "S" and name "Dev|5|3" give "S|Dev|5|3".
            stack_button.Tag = _ButtonStyle + "|" + _ButtonName;

            stack_button.IsChecked = false;

            main_canvas.Children.Add(stack_button);


            SyncCheck.Width = 54;
            SyncCheck.Height = 54;

            SyncCheck.Style = (Style)this.FindResource("Style_Button_Sync");
            // A top margin of 93 puts the checkbox just below the 88-high button, 18 units in.
            SyncCheck.Margin = new Thickness(18, 93, 0, 0);
            SyncCheck.IsChecked = false;
            main_canvas.Children.Add(SyncCheck);


        }

        public void ModifyTag()
        {
            string TempTag = stack_button.Tag.ToString();
            string[] array = TempTag.Split('|');

            // The start index drops by one and is written to the third Tag part: "S|Dev|5|3"
            // becomes "S|Dev|4|3". This assumes the Tag still has the four parts set in the
            // constructor.
            iStartIndex--;
            array[2] = iStartIndex.ToString();

            stack_button.Tag = (array[0] + "|" + array[1] + "|" + array[2] + "|" + array[3]);
        }

        private void stack_button_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        private void stack_button_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }


    }
}
