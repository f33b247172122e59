using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;



/*    Profile Items Control    */
namespace MysticLight3
{
    /// <summary>
    /// UserControl_ProfileItem.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_ProfileItem : UserControl
    {
        //Profile item index.
        public int index = -1;

        public UserControl_ProfileItem()
        {
            InitializeComponent();

            // index stays -1 until SetIndex is called.
            ProfileName.CaretBrush = new SolidColorBrush(Color.FromRgb(0xA0, 0xA0, 0xA0));
        }



        public void SetIndex(int ind)
        {
            //SetIndex = Set Index
            index = ind;

            //Tag = Tag of buttons.
            Button_Delete.Tag = index.ToString();
            // All four controls carry the same index as a string, so a handler can find the row
            // from its sender.
            Button_Save.Tag = index.ToString();
            Button_Load.Tag = index.ToString();
            ProfileName.Tag = index.ToString();
        }
    }
}
