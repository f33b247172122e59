/*
 * Runs a request and reply channel for LED control through the registry. A WMI watcher on the
 * SettingInfo value under the project's SDK key calls RegEvent_SDKWatcher_EventArrived. That
 * handler reads a request made of a hex function code, '|', and comma-separated arguments, then
 * sends it to a Get or Set method. It writes a reply of status code, '|' and payload back into
 * SettingInfo, then resets SettingFlag to "0". Each method finds one item in
 * CLEDParser.List_PartItem by device type and a per-type index. Set methods report failure through
 * the shared WriteBakcValue field, and only a Set that succeeds applies, saves and resets the
 * changed item.
 */
using System;
using System.Collections.Generic;
using System.Management;
using MLModule;


namespace NORMEDEX
{
    /// <summary>
    /// Holds the SDK request dispatcher and the static WMI watcher that feeds it. Constructing an
    /// instance makes sure the SDK key exists and starts the watcher with this instance's handler.
    /// </summary>
    class CSDK_Handler
    { 
        /// <summary>
        /// 註冊表寫入類型宣告
        /// </summary>
        public enum EnumSDK_Function
        {
            NULL = 0,   //null

            Get_Device_Info = 0x10,     //GetDeviceInfo
            Get_LED_Info = 0x11,     //GetLEDInfo
            Get_LED_Color = 0x12,     //GetLEDColor
            Get_LED_Style = 0x13,     //GetLEDStyle
            Get_LED_Max_Bright = 0x14,     //GetMaxLEDBrightness
            Get_LED_Bright = 0x15,     //GetLEDBrightness     
            Get_LED_Max_Speed = 0x16,     //GetMaxLEDSpeed
            Get_LED_Speed = 0x17,    //GetLEDSpeed
            Get_Device_Name = 0x18,    //GetDeviceName

            Set_Device_Color = 0x20,     //SetLEDColor
            Set_Device_Style = 0x21,     //SetLEDStyle
            Set_Device_Bright = 0x22,    //SetLEDBrightness
            Set_Device_Speed = 0x23,     //SetLEDSpeed         

            Get_LED_Name = 0x30,  //GetLEDName
            Set_LED_Colors = 0x31       //SetLEDColors
        }

        /// <summary>
        /// Has the same signature as EventArrivedEventHandler, so StartWatcher can wrap the
        /// callback in that handler type and attach it to the watcher.
        /// </summary>
        public delegate void Delegate_EventWatcher(object sender, EventArrivedEventArgs e);

        /// <summary>
        /// The one watcher shared by all instances; StopWatcher stops and disposes it and sets it
        /// back to null.
        /// </summary>
        private static ManagementEventWatcher RegEvent_SDK_Watcher = null;

        /// <summary>
        /// Every MSI key lookup in this class is relative to HKEY_LOCAL_MACHINE, which is also the
        /// hive named in the WMI query.
        /// </summary>
        private static Microsoft.Win32.RegistryKey Registry_Base = Microsoft.Win32.Registry.LocalMachine;

        private static string Project_Name = "MysticLight2";
        /// <summary>
        /// On a 64-bit OS the path goes through Wow6432Node, the 32-bit view of HKLM\SOFTWARE, so
        /// the key stays the same for 32- and 64-bit processes. StartWatcher builds its query from
        /// this path.
        /// </summary>
        public static string MSI_Project_Path
        {
            get
            {
                if (System.Environment.Is64BitOperatingSystem)
                    return "SOFTWARE\\Wow6432Node\\MSI\\" + Project_Name;
                else
                    return "SOFTWARE\\MSI\\" + Project_Name;
            }
        }

        public static string MSI_Path
        {
            get
            {
                if (System.Environment.Is64BitOperatingSystem)
                    return "SOFTWARE\\Wow6432Node\\MSI";
                else
                    return "SOFTWARE\\MSI";
            }
        }

        /// <summary>
        /// Reply for the request in progress. The dispatcher clears it to "" for each request,
        /// getters assign their reply to it, and Set methods fill it only with an error code, so an
        /// empty value after a Set means success.
        /// </summary>
        string WriteBakcValue = "";
        /// <summary>
        /// Static so it holds across all instances and callbacks. It is true while a "1" request is
        /// handled, so events raised by the handler's own writes to SettingInfo are ignored.
        /// </summary>
        static bool bWritting = false;


        internal CSDK_Handler()
        {
            // The SDK key has to exist before the watcher starts, because the WMI query names that
            // key path.
            if (!CRegistry.IsKeyExist("SDK"))
                CRegistry.CreateSubKey("", "SDK");    // 建立對應rg key

            StartWatcher(new Delegate_EventWatcher(RegEvent_SDKWatcher_EventArrived));
        }

        /// <summary>
        /// Returns true only when MSI_Path\KeyPath can be opened for reading; OpenSubKey returns
        /// null for a missing key.
        /// </summary>
        public bool IsMSIKeyExist(string KeyPath)
        {
            using (Microsoft.Win32.RegistryKey RK = Registry_Base.OpenSubKey(MSI_Path + "\\" + KeyPath))
            {
                if (RK != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the parent key under MSI_Path with write access. CreateSubKey creates the subkey
        /// or opens it if it already exists, so an existing subkey also returns true. The method
        /// returns false when the parent key is missing.
        /// </summary>
        public bool CreateMSISubKey(string KeyPath, string SubKeyPath)
        {
            using (Microsoft.Win32.RegistryKey RK = Registry_Base.OpenSubKey(MSI_Path + "\\" + KeyPath, true))
            {
                if (RK != null)
                {
                    if (RK.CreateSubKey(SubKeyPath) != null)
                        return true;
                }
            }
            return false;
        }

        public void CSDK_Handler_Close()
        {
            
        }


        #region SDK相關操作

        /// <summary>
        /// 取得裝置數量
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetSupportDeviceCount(string type)
        {
            // Counts the items of one device type with the same filters GetTStart uses to find the
            // first item. Getters and setters use this count as the upper bound for the caller's
            // index. An unknown type leaves it at 0, which every caller rejects with "102|".
            int count = 0;
            switch (type)
            {
                case "MSI_MB":
                    // Motherboard items are those whose ItemType contains "M0". Graphics card
                    // items contain "V0" or "SV".
                    count = CLEDParser.List_PartItem.FindAll(x => x.ItemType.IndexOf("M0") > -1).Count; //計算個數               
                    break;
                case "MSI_VGA":
                    count = CLEDParser.List_PartItem.FindAll(x => x.ItemType.IndexOf("V0") > -1 || x.ItemType.IndexOf("SV") > -1).Count;  //計算個數               
                    break;
                case "MSI_KEYBOARD":
                    // Keyboard, mouse and headset items are counted only when the type code
                    // matches exactly and ShowName contains "msi" in any letter case.
                    count = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "T06" && x.ShowName.ToLower().IndexOf("msi") > -1).Count;  //計算個數               
                    break;
                case "MSI_MOUSE":
                    count = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "T07" && x.ShowName.ToLower().IndexOf("msi") > -1).Count;  //計算個數               
                    break;
                case "MSI_HEADSET":
                    count = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "T08" && x.ShowName.ToLower().IndexOf("msi") > -1).Count;  //計算個數               
                    break;
            }
            return count;
        }

        /// <summary>
        /// 取得該裝置陣列起始
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetTStart(string type)
        {
            // Returns the list position of the first item of a type, or -1 when there is none or
            // the type is unknown. Callers address item Start + index, so the items of one type
            // are expected to sit next to each other. With [M01, M02, V01], MSI_VGA index 0 gives
            // Start 2 and item 2.
            int Start = -1;
            switch (type)
            {
                case "MSI_MB":
                    Start = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("M0") > -1);            
                    break;
                case "MSI_VGA":
                    Start = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("V0") > -1 || x.ItemType.IndexOf("SV") > -1); 
                    break;
                case "MSI_KEYBOARD":
                    Start = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("T06") > -1 && x.ShowName.ToLower().IndexOf("msi") > -1);
                    break;
                case "MSI_MOUSE":
                    Start = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("T07") > -1 && x.ShowName.ToLower().IndexOf("msi") > -1);
                    break;
                case "MSI_HEADSET":
                    Start = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("T08") > -1 && x.ShowName.ToLower().IndexOf("msi") > -1);
                    break;
            }
            return Start;
        }

        /// <summary>
        /// Builds a summary of the detected devices in a fixed order and skips types with a count
        /// of 0. With two M0 items and one V0 item the reply is "0|MSI_MB:2,MSI_VGA:1". When
        /// nothing is found the reply is just "0|".
        /// </summary>
        private string GetDeviceInfo()
        {
            int count = 0;
            string Text = "";

            //偵測到裝置數量   
            count = CLEDParser.List_PartItem.FindAll(x => x.ItemType.IndexOf("M0") > -1).Count; //計算個數     
            if (count > 0)
                Text += "MSI_MB:" + count.ToString() + ",";

            count = CLEDParser.List_PartItem.FindAll(x => x.ItemType.IndexOf("V0") > -1 || x.ItemType.IndexOf("SV") > -1).Count; //計算個數               
            if (count > 0)
                Text += "MSI_VGA:" + count.ToString() + ",";

            count = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "T06" && x.ShowName.ToLower().IndexOf("msi") > -1).Count; //計算個數               
            if (count > 0)
                Text += "MSI_KEYBOARD:" + count.ToString() + ",";

            count = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "T07" && x.ShowName.ToLower().IndexOf("msi") > -1).Count; //計算個數               
            if (count > 0)
                Text += "MSI_MOUSE:" + count.ToString() + ",";

            count = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "T08" && x.ShowName.ToLower().IndexOf("msi") > -1).Count; //計算個數               
            if (count > 0)
                Text += "MSI_HEADSET:" + count.ToString() + ",";

            // Drops the trailing comma left by the last type that was appended.
            if (Text.Length > 0)
                Text = Text.Remove(Text.Length - 1, 1);

            return ("0|" + Text);
        }

        /// <summary>
        /// Replies "0|ShowName:Style1,Style2,..." for one item, with the effect names read from
        /// StyleText. It replies "102|" when the type is unknown or the index is outside
        /// 0..count-1.
        /// </summary>
        private string GetLEDInfo(string type, int index)
        {
            string Text = "";
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]回傳 LED Style列表, ex:Breathing,ColorCycle...

            #region 模板：來自TYPE_Display         
            count = GetSupportDeviceCount(type);

            // Rejects negative indexes and indexes at or past the type's count, and any type with
            // no items. This keeps Start + index inside the type's own items.
            if (index >= count || index < 0 || count <= 0)
            { Text = "102|"; return Text; }

            Start = GetTStart(type);
            if (Start > -1)
            {
                Text += CLEDParser.List_PartItem[Start + index].ShowName + ":";

                #region GetLEDStyle
                for (int style_index = 0; style_index < CLEDParser.List_PartItem[Start + index].Style.Count; style_index++)
                {
                    Text += CLEDParser.List_PartItem[Start + index].StyleText[style_index] + ",";
                }
                #endregion
                // A 7B10 board that supports per-LED control also lists the extra style "Direct
                // Lighting Control". SetDeviceStyle and the dispatcher treat that name specially.
                if (CLEDParser.List_PartItem[Start + index].Chipest[0] == SyncData.EnumChipest._7B10)
                {
                    if (App.Device_7B10.IsPerLEDSupport())
                        Text += "Direct Lighting Control,";

                }
                // Removes the trailing comma after the last style. For an item with no styles, it
                // removes the ':' instead.
                if (Text.Length > 0)
                    Text = Text.Remove(Text.Length - 1, 1);
            }
            else
            {
                return "102|";
            }

            return ("0|" + Text);
            #endregion
        }
        /// <summary>
        /// Replies with the stored RGB as decimal text, for example "0|255,0,128", or "102|" for a
        /// bad type or index.
        /// </summary>
        private string GetLEDColor(string type, int index)
        {
            string Text = "";
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]回傳 LED RGB, ex:0,0,0

            #region 模板：來自TYPE_Display            
            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { Text = "102|"; return Text; }

            Start = GetTStart(type);
            if (Start > -1)
                Text = CLEDParser.List_PartItem[Start + index].RGBValue[0].ToString() + "," + CLEDParser.List_PartItem[Start + index].RGBValue[1].ToString() + "," + CLEDParser.List_PartItem[Start + index].RGBValue[2].ToString();
            else
                return "102|";

            return ("0|" + Text);

            #endregion
        }
        /// <summary>
        /// Replies with the name of the selected effect, found as StyleText[StyleSelectIndex].
        /// </summary>
        private string GetLedStyle(string type, int index)
        {
            string Text = "";
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]回傳 LED目前效果名

            #region 模板：來自TYPE_Display            
            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { Text = "102|"; return Text; }

            Start = GetTStart(type);
            if (Start > -1)
                Text = CLEDParser.List_PartItem[Start + index].StyleText[CLEDParser.List_PartItem[Start + index].StyleSelectIndex];
            else
                return "102|";

            return ("0|" + Text);

            #endregion
        }
        /// <summary>
        /// Brightness[0] holds the maximum level. A maximum of 0 means brightness cannot be
        /// adjusted, and the reply is "103|".
        /// </summary>
        private string GetLedMaxBrightness(string type, int index)
        {
            string Text = "";
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]回傳 LED可調整亮度

            #region 模板：來自TYPE_Display           
            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { Text = "102|"; return Text; }

            Start = GetTStart(type);
            if (Start > -1)
            {
                if (CLEDParser.List_PartItem[Start + index].Brightness[0] == 0)
                    return "103|";
                else
                    Text = CLEDParser.List_PartItem[Start + index].Brightness[0].ToString();
            }
            else
                return "102|";

            return ("0|" + Text);

            #endregion
        }
        /// <summary>
        /// Brightness[1] holds the current level. A value of 0 here gives "103|".
        /// </summary>
        private string GetLedBrightness(string type, int index)
        {
            string Text = "";
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]回傳 LED亮度

            #region 模板：來自TYPE_Display      
            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { Text = "102|"; return Text; }

            Start = GetTStart(type);
            if (Start > -1)
            {
                if (CLEDParser.List_PartItem[Start + index].Brightness[1] == 0)
                    return "103|";
                else
                    Text = CLEDParser.List_PartItem[Start + index].Brightness[1].ToString();
            }
            else
                return "102|";

            return ("0|" + Text);

            #endregion
        }
        /// <summary>
        /// Speed[0] holds the maximum speed. A value of 0 means speed cannot be adjusted, and the
        /// reply is "103|".
        /// </summary>
        private string GetLedMaxSpeed(string type, int index)
        {
            string Text = "";
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]回傳 LED可調整速度

            #region 模板：來自TYPE_Display          
            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { Text = "102|"; return Text; }

            Start = GetTStart(type);
            if (Start > -1)
            {
                if (CLEDParser.List_PartItem[Start + index].Speed[0] == 0)
                    return "103|";
                else
                    Text = CLEDParser.List_PartItem[Start + index].Speed[0].ToString();
            }
            else
                return "102|";

            return ("0|" + Text);

            #endregion
        }
        /// <summary>
        /// Speed[1] holds the current speed. A value of 0 here gives "103|".
        /// </summary>
        private string GetLedSpeed(string type, int index)
        {
            string Text = "";
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]回傳 LED速度

            #region 模板：來自TYPE_Display          
            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { Text = "102|"; return Text; }

            Start = GetTStart(type);
            if (Start > -1)
            {
                if (CLEDParser.List_PartItem[Start + index].Speed[1] == 0)
                    return "103|";
                else
                    Text = CLEDParser.List_PartItem[Start + index].Speed[1].ToString();
            }
            else
                return "102|";

            return ("0|" + Text);

            #endregion
        }

        /// <summary>
        /// Returns a name only for MSI_MB when the first list item is a 7B10 board with per-LED
        /// support. Every other case replies "0|" with an empty name, not an error.
        /// </summary>
        private string GetDeviceName(string type)
        {
            string Text = "";

            //[0]裝置Type, ex:MSI_MB
            //回傳 裝置名稱

            switch (type)
            {
                case "MSI_MB":
                    if (CLEDParser.List_PartItem[0].Chipest[0] == SyncData.EnumChipest._7B10 && App.Device_7B10.IsPerLEDSupport())
                        Text = App.Device_7B10.DeviceData.DeviceName;
                    break;
                default:
                    break;
            }
            return ("0|" + Text);
        }

        /// <summary>
        /// Writes the colour only into the item's stored RGBValue. The dispatcher applies and saves
        /// it after this returns with WriteBakcValue still empty.
        /// </summary>
        private void SetDeviceColor(string type, int index, byte R, byte G, byte B)
        {
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index

            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { WriteBakcValue = "102|"; return; }

            if (R < 0 || R > 255 || G < 0 || G > 255 || B < 0 || B > 255)
            { WriteBakcValue = "101|"; return; }

            #region 模板：來自TYPE_Display            
            Start = GetTStart(type);
            if (Start > -1)
            {
                // An item whose Filter_Device is 2 does not accept colour changes, and the reply
                // is "103|".
                if (CLEDParser.List_PartItem[Start + index].Filter_Device == 2)
                {
                    WriteBakcValue = "103|"; return;
                }

                // The colour is refused when the numeric value of the selected effect appears in
                // the item's Filter_Style list.
                for (int style_index = 0; style_index < CLEDParser.List_PartItem[Start + index].Filter_Style.Count; style_index++)
                {
                    if ((int)CLEDParser.List_PartItem[Start + index].Style[CLEDParser.List_PartItem[Start + index].StyleSelectIndex] == CLEDParser.List_PartItem[Start + index].Filter_Style[style_index])
                    {
                        WriteBakcValue = "103|";
                        return;
                    }
                }

                switch (CLEDParser.List_PartItem[Start + index].DeviceName[0])
                {
                    // Dram items take each channel only as fully off or fully on: 0 and 255 are
                    // kept and any other value becomes 255. So (128, 0, 255) is stored as (255, 0,
                    // 255).
                    case SyncData.EnumDeviceName.Dram:
                        CLEDParser.List_PartItem[Start + index].RGBValue[0] = (R == 255 || R == 0) ? R : (byte)255;
                        CLEDParser.List_PartItem[Start + index].RGBValue[1] = (G == 255 || G == 0) ? G : (byte)255;
                        CLEDParser.List_PartItem[Start + index].RGBValue[2] = (B == 255 || B == 0) ? B : (byte)255;
                        break;
                    default:
                        CLEDParser.List_PartItem[Start + index].RGBValue[0] = R;
                        CLEDParser.List_PartItem[Start + index].RGBValue[1] = G;
                        CLEDParser.List_PartItem[Start + index].RGBValue[2] = B;
                        break;
                }
            }
            else
            {
                WriteBakcValue = "102|"; return;
            }
            #endregion
        }

        /// <summary>
        /// Selects an effect by its exact display name from StyleText. An unknown name replies
        /// "103|".
        /// </summary>
        private void SetDeviceStyle(string type, int index, string style)
        {
            int Start = -1;
            int count = 0;
            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]效果名設定, ex:Breathing,ColorCycle,...

            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { WriteBakcValue = "102|"; return; }

            #region 模板：來自TYPE_Display            
            Start = GetTStart(type);
            if (Start > -1)
            {
                int StyleIndex = -1;

                // This name is not an entry in StyleText. On a 7B10 board with per-LED support it
                // switches the board to per-LED mode. It gives "103|" without per-LED support and
                // "102|" for any other chipset. The dispatcher does not run the apply step for
                // this style.
                if (style == "Direct Lighting Control")
                {
                    if (CLEDParser.List_PartItem[Start + index].Chipest[0] == SyncData.EnumChipest._7B10)
                    {
                        if (App.Device_7B10.IsPerLEDSupport())
                            App.Device_7B10.Set_SwitchToPerLEDMode();
                        else
                            WriteBakcValue = "103|";
                    }
                    else
                        WriteBakcValue = "102|";
                }
                else
                {
                    StyleIndex = CLEDParser.List_PartItem[Start + index].StyleText.FindIndex(x => x == style);

                    if (StyleIndex > -1)
                        CLEDParser.List_PartItem[Start + index].StyleSelectIndex = StyleIndex;
                    else
                        WriteBakcValue = "103|";
                }
            }
            else
            {
                WriteBakcValue = "102|"; return;
            }
            #endregion
        }

        /// <summary>
        /// A valid level runs from 1 to the item's maximum in Brightness[0]. Only then is it stored
        /// in Brightness[1]. With a maximum of 5, level 6 gives "101|" and level 3 is stored.
        /// </summary>
        private void SetDeviceBright(string type, int index, int level)
        {
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]效果亮度設定

            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { WriteBakcValue = "102|"; return; }

            if (level < 1)
            { WriteBakcValue = "101|"; return; }

            #region 模板：來自TYPE_Display            
            Start = GetTStart(type);
            if (Start > -1)
            {
                if (CLEDParser.List_PartItem[Start + index].Brightness[0] == 0)
                    WriteBakcValue = "103|";
                else if (level > CLEDParser.List_PartItem[Start + index].Brightness[0])
                    WriteBakcValue = "101|";
                else
                {
                    CLEDParser.List_PartItem[Start + index].Brightness[1] = level;
                }
            }
            else
            {
                WriteBakcValue = "102|";
            }
            #endregion
        }
        /// <summary>
        /// Checks speed the same way as brightness: the level must be between 1 and Speed[0], and a
        /// valid level is stored in Speed[1].
        /// </summary>
        private void SetDeviceSpeed(string type, int index, int level)
        {
            int Start = -1;
            int count = 0;

            //[0]裝置Type, ex:MSI_MB,MSI_VGA...
            //[1]裝置Index
            //[2]效果速度設定

            count = GetSupportDeviceCount(type);

            if (index >= count || index < 0 || count <= 0)
            { WriteBakcValue = "102|"; return; }

            if (level < 1)
            { WriteBakcValue = "101|"; return; }

            #region 模板：來自TYPE_Display            
            Start = GetTStart(type);
            if (Start > -1)
            {
                if (CLEDParser.List_PartItem[Start + index].Speed[0] == 0)
                    WriteBakcValue = "103|";
                else if (level > CLEDParser.List_PartItem[Start + index].Speed[0])
                    WriteBakcValue = "101|";
                else
                {
                    CLEDParser.List_PartItem[Start + index].Speed[1] = level;
                }
            }
            else
            {
                WriteBakcValue = "102|"; return;
            }
            #endregion
        }


        /// <summary>
        /// Lists per-LED targets for a 7B10 board that supports per-LED control, using each area's
        /// position as the prefix. A JONBOARD area lists every LED by name, such as "0:name,".
        /// Other areas list their name and LED count, such as "1:JRAINBOW1_10,". The trailing comma
        /// is kept.
        /// </summary>
        private string GetLEDName(string type)
        {
            string Text = "";

            //[0]取得裝置LED名稱

            switch (type)
            {
                case "MSI_MB":
                    if (CLEDParser.List_PartItem[0].Chipest[0] == SyncData.EnumChipest._7B10 && App.Device_7B10.IsPerLEDSupport())
                    {
                        for (int i = 0; i < App.Device_7B10.DeviceData.LedAreaCount; i++)
                        {
                            if (App.Device_7B10.DeviceData.List_LedAreaData[i].LedAreaName.IndexOf("JONBOARD") > -1)
                            {
                                foreach (DeviceData.LedData led in App.Device_7B10.DeviceData.List_LedAreaData[i].List_LedData)
                                    Text += i.ToString() + ":" + led.LedName + ",";
                            }
                            else
                                Text += i.ToString() + ":" + App.Device_7B10.DeviceData.List_LedAreaData[i].LedAreaName + "_" + App.Device_7B10.DeviceData.List_LedAreaData[i].LedCount.ToString() + ",";
                        }
                    }
                    break;
                default:
                    break;
            }
            return ("0|" + Text);
        }

        /// <summary>
        /// Sets single LEDs in one area of a 7B10 board. Parameters are ';'-separated entries of
        /// "led,R,G,B". The area name picks the two numbers passed to Set_PerLed_Index: JONBOARD
        /// 5/0, JRAINBOW1 3/0, JRAINBOW2 3/1, JCORSAIR 4/0. Any other area keeps 0, so none of its
        /// entries are sent. An area index out of range throws, and the dispatcher's catch replies
        /// "101|".
        /// </summary>
        private void SetLEDColors(string type, int area_index, string parameters)
        {
            byte[,] LED_a;
            byte button_index;
            byte device_index;
            string[] text_ary;
            int led_index;

            switch (type)
            {
                case "MSI_MB":
                    if (CLEDParser.List_PartItem[0].Chipest[0] == SyncData.EnumChipest._7B10)
                    {
                        if (App.Device_7B10.IsPerLEDSupport())
                        {
                            button_index = 0;
                            device_index = 0;
                            switch (App.Device_7B10.DeviceData.List_LedAreaData[area_index].LedAreaName)
                            {
                                case "JONBOARD":
                                    button_index = 5;
                                    device_index = 0;
                                    break;
                                case "JRAINBOW1":
                                    button_index = 3;
                                    device_index = 0;
                                    break;
                                case "JRAINBOW2":
                                    button_index = 3;
                                    device_index = 1;
                                    break;
                                case "JCORSAIR":
                                    button_index = 4;
                                    device_index = 0;
                                    break;
                            }
                            foreach (string item in parameters.Split(';'))
                            {
                                led_index = -1;
                                text_ary = item.Split(',');
                                switch (button_index)
                                {
                                    case 3:
                                    case 4:
                                        // Rainbow and Corsair entries name an LED by a 1-based
                                        // number after '_'. "LED_3" becomes index 2.
                                        led_index = Convert.ToInt32(text_ary[0].Substring(text_ary[0].IndexOf("_") + 1)) - 1;
                                        break;
                                    case 5:
                                        // JONBOARD entries must match an LED name exactly. An
                                        // entry with no match leaves led_index at -1 and is
                                        // skipped.
                                        foreach (DeviceData.LedData led in App.Device_7B10.DeviceData.List_LedAreaData[area_index].List_LedData)
                                        {
                                            if (led.LedName == text_ary[0])
                                                led_index = led.Index;
                                        }
                                        break;
                                }
                                if (led_index > -1)
                                {
                                    // Each entry is sent as its own one-row array of [led index,
                                    // R, G, B]. A value outside 0..255 makes Convert.ToByte throw,
                                    // which ends the whole request in the catch.
                                    LED_a = new byte[1, 4]{{Convert.ToByte(led_index), 
                                                Convert.ToByte(text_ary[1]), 
                                                Convert.ToByte(text_ary[2]), 
                                                Convert.ToByte(text_ary[3])}};
                                    if (button_index > 0)
                                        App.Device_7B10.Set_PerLed_Index(button_index, device_index, LED_a);
                                }
                            }
                        }
                        else
                        {
                            WriteBakcValue = "103|";
                        }
                    }
                    else
                    {
                        WriteBakcValue = "103|";
                    }
                    break;
                default:
                    WriteBakcValue = "103|";
                    break;
            }
        }
        #endregion


        #region SDK Write Event
        //  For Get SettingFlag=SDKSETTING
        internal void RegEvent_SDKWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // SettingFlag "1" marks a request waiting in SettingInfo. While bWritting is set,
            // events raised by this handler's own SettingInfo writes are ignored, because the flag
            // can still read "1" until the final reset.
            if (CRegistry.GetKeyValue("SDK", "SettingFlag") == "1" && !bWritting)               //利用Flag等待sdk set value
            {
                try
                {
                    bWritting = true; //防止重複修改註冊表
                    string SDK_SettingInfo;
                    int ScriptIndex = -1;
                    bool setting = false;
                    SDK_SettingInfo = CRegistry.GetKeyValue("SDK", "SettingInfo");

                    // Splits "hexcode|args". For example "12|MSI_VGA,0" gives 0x12 (Get_LED_Color)
                    // and Value "MSI_VGA,0". A request without '|' or with a non-hex code throws
                    // and is answered with "101|".
                    EnumSDK_Function Func = (EnumSDK_Function)Convert.ToInt32(SDK_SettingInfo.Substring(0, SDK_SettingInfo.IndexOf("|")), 16);
                    string Value = SDK_SettingInfo.Substring(SDK_SettingInfo.IndexOf("|") + 1);
                    string[] text_ary = Value.Split(',');
                    WriteBakcValue = "";

                    // An unlisted code matches no case below. Its name holds no "Set", so an empty
                    // reply is written back.
                    setting = Func.ToString().IndexOf("Set") > -1;

                    switch (Func)
                    {
                        case EnumSDK_Function.Get_Device_Info:
                            WriteBakcValue = GetDeviceInfo();
                            break;
                        case EnumSDK_Function.Get_LED_Info:
                            // Getters read the type from the first argument and the per-type index
                            // from the second. A missing or non-numeric argument throws, and the
                            // catch replies "101|".
                            WriteBakcValue = GetLEDInfo(text_ary[0], Convert.ToInt32(text_ary[1]));
                            break;
                        case EnumSDK_Function.Get_LED_Color:
                            WriteBakcValue = GetLEDColor(text_ary[0], Convert.ToInt32(text_ary[1]));
                            break;
                        case EnumSDK_Function.Get_LED_Style:
                            WriteBakcValue = GetLedStyle(text_ary[0], Convert.ToInt32(text_ary[1]));
                            break;
                        case EnumSDK_Function.Get_LED_Max_Bright:
                            WriteBakcValue = GetLedMaxBrightness(text_ary[0], Convert.ToInt32(text_ary[1]));
                            break;
                        case EnumSDK_Function.Get_LED_Bright:
                            WriteBakcValue = GetLedBrightness(text_ary[0], Convert.ToInt32(text_ary[1]));
                            break;
                        case EnumSDK_Function.Get_LED_Max_Speed:
                            WriteBakcValue = GetLedMaxSpeed(text_ary[0], Convert.ToInt32(text_ary[1]));
                            break;
                        case EnumSDK_Function.Get_LED_Speed:
                            WriteBakcValue = GetLedSpeed(text_ary[0], Convert.ToInt32(text_ary[1]));
                            break;
                        case EnumSDK_Function.Get_Device_Name:
                            WriteBakcValue = GetDeviceName(text_ary[0]);
                            break;
                        case EnumSDK_Function.Set_Device_Color:
                            SetDeviceColor(text_ary[0], Convert.ToInt32(text_ary[1]), Convert.ToByte(text_ary[2]), Convert.ToByte(text_ary[3]), Convert.ToByte(text_ary[4]));
                            break;
                        case EnumSDK_Function.Set_Device_Style:
                            SetDeviceStyle(text_ary[0], Convert.ToInt32(text_ary[1]), text_ary[2]);
                            break;
                        case EnumSDK_Function.Set_Device_Bright:
                            SetDeviceBright(text_ary[0], Convert.ToInt32(text_ary[1]), Convert.ToInt32(text_ary[2]));
                            break;
                        case EnumSDK_Function.Set_Device_Speed:
                            SetDeviceSpeed(text_ary[0], Convert.ToInt32(text_ary[1]), Convert.ToInt32(text_ary[2]));
                            break;
                        case EnumSDK_Function.Get_LED_Name:
                            WriteBakcValue = GetLEDName(text_ary[0]);
                            break;
                        case EnumSDK_Function.Set_LED_Colors:
                            // This request uses ';' between its parts.
                            // "MSI_MB,0;LED_1,255,0,0;LED_2,0,255,0" gives type MSI_MB, area 0,
                            // and the rest after the first ';' as the LED entries.
                            text_ary = Value.Split(';');
                            string[] item = text_ary[0].Split(',');
                            string Function_type = item[0];
                            int Function_area_index = Convert.ToInt32(item[1]);
                            SetLEDColors(Function_type, Function_area_index, Value.Substring(Value.IndexOf(";") + 1));
                            break;
                    }

                    if (setting)
                    {
                        // A Set that filled WriteBakcValue failed. Its error code is returned, and
                        // nothing is applied or saved.
                        if (WriteBakcValue != "")
                        {
                            CRegistry.SetKeyValue("SDK", "SettingInfo", WriteBakcValue, Microsoft.Win32.RegistryValueKind.String);
                        }
                        else
                        {
                            if (Func != EnumSDK_Function.Set_LED_Colors)
                            {
                                // Colour, brightness, speed and ordinary style changes are applied
                                // to just the addressed item, saved, and that item is reset.
                                // Per-LED colours and the switch to direct lighting skip this
                                // step, because they went to the board directly.
                                if (!(Func == EnumSDK_Function.Set_Device_Style && text_ary[2] == "Direct Lighting Control"))
                                {
                                    // The device index from the request is offset by the start of
                                    // its type, so the focus index points into the same list the
                                    // app applies effects to.
                                    ScriptIndex = GetTStart(text_ary[0]) + Convert.ToInt32(text_ary[1]);

                                    App.List_FocusIndex.Clear();
                                    App.List_FocusIndex.Add(ScriptIndex);
                                    App.bAllSyncSet = false;
                                    App.SynchronizeApplyAllEffectData();
                                    CLEDParser.SaveData(false);
                                    App.main_control.Running = true;
                                    App.main_control.ResetItem(ScriptIndex);
                                }
                            }
                            // A successful Set always replies "0|" with no payload.
                            CRegistry.SetKeyValue("SDK", "SettingInfo", "0|", Microsoft.Win32.RegistryValueKind.String);
                        }
                    }
                    else
                        CRegistry.SetKeyValue("SDK", "SettingInfo", WriteBakcValue, Microsoft.Win32.RegistryValueKind.String);
                    // SettingFlag goes back to "0" only after SettingInfo holds the reply, so a
                    // reader that sees "0" finds the answer already in place.
                    CRegistry.SetKeyValue("SDK", "SettingFlag", "0", Microsoft.Win32.RegistryValueKind.String);
                    bWritting = false;
                }
                catch
                {
                    // Any exception during parsing or handling is answered with "101|". The flag
                    // and the guard are cleared so the next request can run.
                    CRegistry.SetKeyValue("SDK", "SettingInfo", "101|", Microsoft.Win32.RegistryValueKind.String);
                    CRegistry.SetKeyValue("SDK", "SettingFlag", "0", Microsoft.Win32.RegistryValueKind.String);
                    bWritting = false;
                }
            }
            else if (CRegistry.GetKeyValue("SDK", "SettingFlag") == "2")
            {
                try
                {
                    App.List_FocusIndex.Clear();
                    App.List_FocusIndex = CLEDParser.GetFocusIndex;
                    App.bAllSyncSet = false;
                    App.SynchronizeApplyAllEffectData();
                    CLEDParser.SaveData(false);
                    App.main_control.Running = true;
                    // Resets the item at the first focus index; an empty focus list throws and
                    // ends in the "201|" reply.
                    App.main_control.ResetItem(App.List_FocusIndex[0]);

                    CRegistry.SetKeyValue("SDK", "SettingInfo", "0|", Microsoft.Win32.RegistryValueKind.String);
                    CRegistry.SetKeyValue("SDK", "SettingFlag", "0", Microsoft.Win32.RegistryValueKind.String);
                }
                catch
                {
                    CRegistry.SetKeyValue("SDK", "SettingInfo", "201|", Microsoft.Win32.RegistryValueKind.String);
                    CRegistry.SetKeyValue("SDK", "SettingFlag", "0", Microsoft.Win32.RegistryValueKind.String);
                    bWritting = false;
                }
            }
        }
        #endregion


        /// <summary>
        /// Decides what to watch from the callback's MethodInfo text, such as "Void
        /// RegEvent_SDKWatcher_EventArrived(...)". It calls StopWatcher first so a running watcher
        /// is replaced, and creates a new watcher only when the name contains
        /// "RegEvent_SDKWatcher".
        /// </summary>
        public static void StartWatcher(Delegate_EventWatcher In_CallbackFun)
        {
            string Method_Name;
            Method_Name = Convert.ToString(In_CallbackFun.Method);

            StopWatcher(Method_Name);
            if (Method_Name.IndexOf("RegEvent_SDKWatcher") > -1)
            {
                // Watches HKLM RegistryValueChangeEvent for changes to SettingInfo only.
                // SettingFlag changes raise no event, so a request is picked up only when
                // SettingInfo is written. WQL string literals need each backslash doubled, so
                // "SOFTWARE\\MSI" is sent as "SOFTWARE\\\\MSI".
                RegEvent_SDK_Watcher = new ManagementEventWatcher(
                    new WqlEventQuery(
                            "SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" + (MSI_Project_Path + "\\SDK").Replace("\\", "\\\\") + "' AND ValueName = 'SettingInfo'"));
                RegEvent_SDK_Watcher.EventArrived += new EventArrivedEventHandler(In_CallbackFun);
                RegEvent_SDK_Watcher.Start();
            }
        }

        /// <summary>
        /// Stops and disposes the shared watcher when the given name starts with
        /// "RegEvent_SDKWatcher" and a watcher exists, then clears the field so StartWatcher can
        /// create a new one.
        /// </summary>
        public static void StopWatcher(string MethodName)
        {
            if (MethodName.IndexOf("RegEvent_SDKWatcher") == 0)
            {
                if (RegEvent_SDK_Watcher != null)
                {
                    RegEvent_SDK_Watcher.Stop();
                    RegEvent_SDK_Watcher.Dispose();
                    RegEvent_SDK_Watcher = null;
                }
            }
        }
    }
}
