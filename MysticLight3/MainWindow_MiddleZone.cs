/*
 * Hides or shows the window's middle zone as one unit: the device name, the select-all box, both
 * device zones and the page navigation controls.
 */
using System.Windows;

namespace MysticLight3
{
    public partial class MainWindow
    {
        /// <summary>
        /// True hides the controls and false shows them; both branches set the same nine controls,
        /// so a control added to one branch must also be added to the other.
        /// </summary>
        private void MiddleZoneState(bool state)
        {
            if (state)
            {
                // Hidden, unlike Collapsed, keeps each control's layout space, so nearby elements
                // do not shift while the zone is off.
                ShowDeviceName.Visibility = Visibility.Hidden;
                CheckBox_SelectAll.Visibility = Visibility.Hidden;
                DeviceZone1.Visibility = Visibility.Hidden;
                DeviceZone2.Visibility = Visibility.Hidden;
                Button_DeviceBack.Visibility = Visibility.Hidden;
                Button_DeviceNext.Visibility = Visibility.Hidden;
                Button_DeviceFirst.Visibility = Visibility.Hidden;
                Button_DeviceFinal.Visibility = Visibility.Hidden;
                ComboBox_DevicePages.Visibility = Visibility.Hidden;
            }
            else
            {
                // Every control becomes Visible here, whatever state each had before it was
                // hidden.
                ShowDeviceName.Visibility = Visibility.Visible;
                CheckBox_SelectAll.Visibility = Visibility.Visible;
                DeviceZone1.Visibility = Visibility.Visible;
                DeviceZone2.Visibility = Visibility.Visible;
                Button_DeviceBack.Visibility = Visibility.Visible;
                Button_DeviceNext.Visibility = Visibility.Visible;
                Button_DeviceFirst.Visibility = Visibility.Visible;
                Button_DeviceFinal.Visibility = Visibility.Visible;
                ComboBox_DevicePages.Visibility = Visibility.Visible;
            }
        }
    }
}
