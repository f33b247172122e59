/*
 * Handles the main lighting window's control events: the style and device page combo boxes, the
 * Razer switch checkbox, select-all for the device zone and for a four-part multicolor panel, the
 * all-sync and party toggles, the speed and brightness level rows, and the apply button. Many
 * handlers change other controls, which raises those controls' own events, so boolean guard fields
 * such as IsBtnChangeCombo, IsStackBtn, bSelectParty and bSpeedChecked mark a change made by code
 * and make the nested handler return early. The Razer switch handlers write registry values, then
 * either start the background thread that runs IlluminationMonitor_RazerSwitchCheck or signal the
 * shared AutoResetSwitch event when that thread already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Win32;
using MLModule;
using SyncData;

namespace MysticLight3
{
  /// <summary>
  /// MainWindow.xaml 的互動邏輯
  /// </summary>
  public partial class MainWindow : Window
  {
    /// <summary>
    /// Reacts only to the two page combo boxes, and only after bInited is set and while
    /// IsBtnChangeCombo is clear, so page changes made by code (for example during SetZoneAllSync)
    /// are ignored. A SelectedIndex of -1, a cleared selection, does nothing.
    /// </summary>
    private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if ((sender as ComboBox).SelectedIndex > -1)
      {
        string name;
        if ((name = (sender as ComboBox).Name) != null)
        {
          if (!(name == "ComboBox_StylePages"))
          {
            // Any other control name returns here; the device page box skips the else branch and
            // is handled after it.
            if (!(name == "ComboBox_DevicePages"))
              return;
          }
          else
          {
            if (this.IsBtnChangeCombo || !this.bInited)
              return;
            this.CurrentStylePage = (sender as ComboBox).SelectedIndex;
            this.ChangeStyleZone();
            return;
          }
          if (this.IsBtnChangeCombo || !this.bInited)
            return;
          this.CurrentDevicePage = (sender as ComboBox).SelectedIndex;
          this.ChangeDeviceZone();
        }
      }
    }
    private void CheckBox_EnableSwitch_Checked(object sender, RoutedEventArgs e)
    {
      // The checkbox is disabled and the registry is written before the check thread is started or
      // woken; this handler does not enable the checkbox again.
      this.CheckBox_EnableSwitch.IsEnabled = false;
      this.SwitchMask1.Visibility = Visibility.Visible;
      CRegistry.SetKeyValue("LED", "RazerGameSense", "ON", RegistryValueKind.String);
      CRegistry.SetKeyValue("LED", "RazerSwitch", "ON", RegistryValueKind.String);
      // The first toggle creates the event and starts the thread; each later toggle only sets the
      // event, so no more than one check thread is started from these handlers.
      if (this.ThreadStart_TimerRazerSwitchCheck == null)
      {
        // The static event is created unsignaled before the thread starts, so it already exists
        // when later toggles call Set.
        MainWindow.AutoResetSwitch = new AutoResetEvent(false);
        this.ThreadStart_TimerRazerSwitchCheck = new ThreadStart(this.IlluminationMonitor_RazerSwitchCheck);
        this.Thread_TimerRazerSwitchCheck = new Thread(this.ThreadStart_TimerRazerSwitchCheck);
        this.Thread_TimerRazerSwitchCheck.Start();
      }
      else
        MainWindow.AutoResetSwitch.Set();
    }
    /// <summary>
    /// Mirrors the checked handler, writing OFF to both values and hiding the mask instead of
    /// showing it.
    /// </summary>
    private void CheckBox_EnableSwitch_Unchecked(object sender, RoutedEventArgs e)
    {
      this.CheckBox_EnableSwitch.IsEnabled = false;
      this.SwitchMask1.Visibility = Visibility.Hidden;
      CRegistry.SetKeyValue("LED", "RazerGameSense", "OFF", RegistryValueKind.String);
      CRegistry.SetKeyValue("LED", "RazerSwitch", "OFF", RegistryValueKind.String);
      if (this.ThreadStart_TimerRazerSwitchCheck == null)
      {
        MainWindow.AutoResetSwitch = new AutoResetEvent(false);
        this.ThreadStart_TimerRazerSwitchCheck = new ThreadStart(this.IlluminationMonitor_RazerSwitchCheck);
        this.Thread_TimerRazerSwitchCheck = new Thread(this.ThreadStart_TimerRazerSwitchCheck);
        this.Thread_TimerRazerSwitchCheck.Start();
      }
      else
        MainWindow.AutoResetSwitch.Set();
    }
    /// <summary>
    /// Unless the change came from code with IsStackBtn set, finds the stack button whose Tag
    /// matches CurrentPartTag, clears its bSelectAll and restores the part index that the checked
    /// handler saved in iKeepPartIndex. The device navigation controls are re-enabled in every
    /// case.
    /// </summary>
    private void CheckBox_SelectAll_Unchecked(object sender, RoutedEventArgs e)
    {
      if (!this.IsStackBtn)
      {
        for (int index = 0; index < this.StackButtonArray.Length; ++index)
        {
          if (this.StackButtonArray[index] != null && this.StackButtonArray[index].stack_button.Tag.ToString() == this.CurrentPartTag)
          {
            this.StackButtonArray[index].bSelectAll = false;
            this.CurrentPartIndex = this.StackButtonArray[index].iKeepPartIndex;
            this.SetStyleZone(this.CurrentPartIndex);
            this.SetAnimationOn();
            break;
          }
        }
        for (int i = 0; i < this.DeviceButtonArray.Length; ++i)
        {
          if (this.DeviceButtonArray[i] != null)
          {
            this.DeviceButtonArray[i].PartName.IsChecked = new bool?(false);
            this.DeviceButtonArray[i].SetState(false);
            // The device button whose iListIndex matches the restored part gets a simulated click
            // with null arguments, so its click handler has to accept null.
            if (this.DeviceButtonArray[i].iListIndex == this.CurrentPartIndex)
              this.DeviceButtonArray[i].UserControl_MouseLeftButtonUp_1((object) null, (MouseButtonEventArgs) null);
          }
        }
      }
      this.DeviceZone1.IsEnabled = true;
      this.DeviceZone2.IsEnabled = true;
      this.Button_DeviceBack.IsEnabled = true;
      this.Button_DeviceNext.IsEnabled = true;
      this.Button_DeviceFirst.IsEnabled = true;
      this.Button_DeviceFinal.IsEnabled = true;
      this.ComboBox_DevicePages.IsEnabled = true;
      this.Canvas_DevicePanel.IsEnabled = true;
    }
    /// <summary>
    /// Saves CurrentPartIndex into the matching stack button's iKeepPartIndex so unchecking can
    /// restore it, then shows the style zone for the first tempList entry, which must exist. Device
    /// buttons are unchecked and their labels grayed to RGB 90,90,90, and the device navigation is
    /// disabled.
    /// </summary>
    private void CheckBox_SelectAll_Checked(object sender, RoutedEventArgs e)
    {
      if (!this.IsStackBtn)
      {
        for (int index = 0; index < this.StackButtonArray.Length; ++index)
        {
          if (this.StackButtonArray[index] != null && this.StackButtonArray[index].stack_button.Tag.ToString() == this.CurrentPartTag)
          {
            this.StackButtonArray[index].bSelectAll = true;
            this.StackButtonArray[index].iKeepPartIndex = this.CurrentPartIndex;
            this.SetStyleZone(this.tempList[0].Index);
            this.SetAnimation();
            break;
          }
        }
        for (int i = 0; i < this.DeviceButtonArray.Length; ++i)
        {
          if (this.DeviceButtonArray[i] != null)
          {
            this.DeviceButtonArray[i].PartName.IsChecked = new bool?(false);
            this.DeviceButtonArray[i].SetState(false);
            this.DeviceButtonArray[i].lblName.Foreground = (Brush) new SolidColorBrush(Color.FromRgb((byte) 90, (byte) 90, (byte) 90));
          }
        }
        this.ClearAllRect();
      }
      this.DeviceZone1.IsEnabled = false;
      this.DeviceZone2.IsEnabled = false;
      this.Button_DeviceBack.IsEnabled = false;
      this.Button_DeviceNext.IsEnabled = false;
      this.Button_DeviceFirst.IsEnabled = false;
      this.Button_DeviceFinal.IsEnabled = false;
      this.ComboBox_DevicePages.IsEnabled = false;
      this.Canvas_DevicePanel.IsEnabled = false;
    }
    /// <summary>
    /// Works on the first four children of canB926MultiColors, each cast to UserControl_DeviceBTN;
    /// fewer children would throw. Unchecking re-enables them and re-clicks the part remembered in
    /// CurrentB926PartIndex.
    /// </summary>
    private void CheckBox_B926_SelectAll_Unchecked(object sender, RoutedEventArgs e)
    {
      this.SetAnimation();
      for (int index = 0; index < 4; ++index)
      {
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).PartName.IsChecked = new bool?(false);
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).bSelectAll = false;
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).SetState(false);
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).IsEnabled = true;
        if (index == this.CurrentB926PartIndex)
          (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).UserControl_MouseLeftButtonUp_1((object) null, (MouseButtonEventArgs) null);
      }
      this.Canvas_DevicePanel.IsEnabled = true;
    }
    private void CheckBox_B926_SelectAll_Checked(object sender, RoutedEventArgs e)
    {
      this.SetAnimation();
      for (int index = 0; index < 4; ++index)
      {
        bool? isChecked = (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).PartName.IsChecked;
        // True only when IsChecked is exactly true. When no part is checked, CurrentB926PartIndex
        // keeps its earlier value.
        if (isChecked.GetValueOrDefault() && isChecked.HasValue)
          this.CurrentB926PartIndex = index;
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).PartName.IsChecked = new bool?(false);
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).bSelectAll = true;
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).SetState(false);
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).IsEnabled = false;
        (this.canB926MultiColors.Children[index] as UserControl_DeviceBTN).lblName.Foreground = (Brush) new SolidColorBrush(Color.FromRgb((byte) 90, (byte) 90, (byte) 90));
      }
      this.ClearAllRect();
      this.Canvas_DevicePanel.IsEnabled = false;
    }
    /// <summary>
    /// The user cannot clear AllSync directly: it checks itself again unless IsStackBtn marks a
    /// change made by code, as Party_Checked does.
    /// </summary>
    private void AllSync_Unchecked(object sender, RoutedEventArgs e)
    {
      if (this.IsStackBtn)
        return;
      this.AllSync.IsChecked = new bool?(true);
    }
    /// <summary>
    /// flag2 records whether any stack button is checked, and flag1 whether any SyncCheck is
    /// explicitly false; a null IsChecked counts for neither. With a stack button checked, every
    /// SyncCheck becomes true. Otherwise each becomes flag1: with SyncChecks true, true, false,
    /// flag1 is true and all three become true; with all three true, flag1 is false and all become
    /// false.
    /// </summary>
    private void AllSync_Checked(object sender, RoutedEventArgs e)
    {
      bool flag1 = false;
      bool flag2 = false;
      for (int index = 0; index < this.StackButtonArray.Length; ++index)
      {
        if (this.StackButtonArray[index] != null)
        {
          bool? isChecked = this.StackButtonArray[index].stack_button.IsChecked;
          if (isChecked.GetValueOrDefault() && isChecked.HasValue)
            flag2 = true;
          isChecked = this.StackButtonArray[index].SyncCheck.IsChecked;
          if (!isChecked.GetValueOrDefault() && isChecked.HasValue)
            flag1 = true;
        }
      }
      for (int index = 0; index < this.StackButtonArray.Length; ++index)
      {
        if (this.StackButtonArray[index] != null)
        {
          this.StackButtonArray[index].SyncCheck.Visibility = Visibility.Visible;
          if (!flag2)
            this.StackButtonArray[index].SyncCheck.IsChecked = new bool?(flag1);
          else
            this.StackButtonArray[index].SyncCheck.IsChecked = new bool?(true);
          this.StackButtonArray[index].SyncCheck.IsEnabled = true;
          this.StackButtonArray[index].stack_button.IsChecked = new bool?(false);
        }
      }
      // Keeps ComboBox_SelectionChanged from reacting to page changes that SetZoneAllSync makes.
      this.IsBtnChangeCombo = true;
      this.SetZoneAllSync();
      this.IsBtnChangeCombo = false;
      // A failure while setting the middle image is logged and the rest of the switch to sync mode
      // still runs.
      try
      {
        this.SetMiddleImage("Sync", "");
      }
      catch (Exception ex)
      {
        App.LogMessage.WriteErrLog("All sync SetMiddleImage catch : " + ex.Message);
      }
      this.ColorPalette.SetSelectionEnable(4, false);
      // IsStackBtn is raised while Party is cleared so Party_Unchecked does not check it again,
      // and bSelectParty is reset so a later party selection runs its setup again.
      this.IsStackBtn = true;
      this.Party.IsChecked = new bool?(false);
      this.bSelectParty = false;
      this.IsStackBtn = false;
    }
    /// <summary>
    /// Same rule as AllSync_Unchecked: only code that sets IsStackBtn can clear Party.
    /// </summary>
    private void Party_Unchecked(object sender, RoutedEventArgs e)
    {
      if (this.IsStackBtn)
        return;
      this.Party.IsChecked = new bool?(true);
    }
    /// <summary>
    /// bSelectParty stops the setup from running again while party mode is active. IsStackBtn is
    /// held while AllSync is cleared so AllSync_Unchecked does not check it again.
    /// </summary>
    private void Party_Checked(object sender, RoutedEventArgs e)
    {
      if (this.bSelectParty)
        return;
      this.bSelectParty = true;
      this.IsStackBtn = true;
      for (int index = 0; index < this.StackButtonArray.Length; ++index)
      {
        if (this.StackButtonArray[index] != null)
          this.StackButtonArray[index].stack_button.IsChecked = new bool?(false);
      }
      this.AllSync.IsChecked = new bool?(false);
      this.IsStackBtn = false;
      this.Canvas_DevicePanel.Children.Clear();
      this.Canvas_SyncPanel.Children.Clear();
      this.CheckBox_Flip.Visibility = Visibility.Collapsed;
      this.MiddleZoneState(true);
      // Expects at least five entries in each level list.
      for (int index = 0; index < 5; ++index)
      {
        this.listSpeedLevel[index].Visibility = Visibility.Collapsed;
        this.listBrightLevel[index].Visibility = Visibility.Collapsed;
      }
      this.lblSpeed.Visibility = Visibility.Hidden;
      this.lblBright.Visibility = Visibility.Hidden;
    }
    /// <summary>
    /// The level is the last character of the checkbox name read as a digit: a name ending in 3
    /// gives CurrentSpeed 3, boxes 0 to 3 are set checked and the higher ones unchecked.
    /// bSpeedChecked keeps the Checked events that this loop raises from running the loop again.
    /// </summary>
    private void SpeedLevel_Checked(object sender, RoutedEventArgs e)
    {
      if (!this.bInited || this.bSpeedChecked)
        return;
      this.bSpeedChecked = true;
      CheckBox checkBox = sender as CheckBox;
      this.CurrentSpeed = Convert.ToInt32(checkBox.Name.Substring(checkBox.Name.Length - 1));
      for (int index = 0; index < this.listSpeedLevel.Count; ++index)
      {
        if (index <= this.CurrentSpeed)
          this.listSpeedLevel[index].IsChecked = new bool?(true);
        else
          this.listSpeedLevel[index].IsChecked = new bool?(false);
      }
      this.bSpeedChecked = false;
    }
    /// <summary>
    /// Checks the box again so a level cannot be cleared by clicking it; bSpeedUnChecked is held
    /// around that change.
    /// </summary>
    private void SpeedLevel_Unchecked(object sender, RoutedEventArgs e)
    {
      if (!this.bInited || this.bSpeedUnChecked)
        return;
      this.bSpeedUnChecked = true;
      (sender as CheckBox).IsChecked = new bool?(true);
      this.bSpeedUnChecked = false;
    }
    private void BrightLevel_Checked(object sender, RoutedEventArgs e)
    {
      if (!this.bInited || this.bBrightChecked)
        return;
      this.bBrightChecked = true;
      CheckBox checkBox = sender as CheckBox;
      // Same rule as the speed row: the last digit of the name sets CurrentBright and boxes up to
      // that index are set checked.
      this.CurrentBright = Convert.ToInt32(checkBox.Name.Substring(checkBox.Name.Length - 1));
      for (int index = 0; index < this.listBrightLevel.Count; ++index)
      {
        if (index <= this.CurrentBright)
          this.listBrightLevel[index].IsChecked = new bool?(true);
        else
          this.listBrightLevel[index].IsChecked = new bool?(false);
      }
      this.bBrightChecked = false;
    }
    private void BrightLevel_Unchecked(object sender, RoutedEventArgs e)
    {
      if (!this.bInited || this.bBrightUnChecked)
        return;
      this.bBrightUnChecked = true;
      (sender as CheckBox).IsChecked = new bool?(true);
      this.bBrightUnChecked = false;
    }
    /// <summary>
    /// Applying is done entirely by SynchronizeApplyData.
    /// </summary>
    private void Button_Apply_Click(object sender, RoutedEventArgs e)
    {
      this.SynchronizeApplyData();
    }
  }
}
