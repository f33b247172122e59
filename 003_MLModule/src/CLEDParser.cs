using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SyncData;

namespace MLModule
{
    /// <summary>
    /// The list of lighting parts. It is read from the data file PartList.txt in the data folder
    /// (Class_INI.DirPath) and written back there by SaveData, so the next start and the other
    /// side read the same parts. The file has a header line naming the columns and then one line
    /// per part, in list order: columns are separated by '|', list items by ','.
    /// </summary>
    public static class CLEDParser
    {
        private const string Columns = "ItemType|MainDevice|ShowName|DeviceName|Position|Chipest|Style|StyleSelectIndex|RGBValue|RGBMode|Speed|Brightness|LEDEffect|ExtendParameter1|Filter_Device|Filter_Style|ItemIndex|DeviceIndex";

        public static List<PartItem> List_PartItem = Load();

        private static string DataFile
        {
            get { return Path.Combine(Class_INI.DirPath, "PartList.txt"); }
        }

        /// <summary>
        /// Gives the item type code of a device from its first part, e.g. "M01" for a board or
        /// "V01" for a graphics card, and "" for a device that has no part in the list.
        /// </summary>
        public static string CheckSupportDevice(string MainDevice)
        {
            PartItem item = List_PartItem.Find(x => x.MainDevice == MainDevice);
            return (item != null) ? item.ItemType : "";
        }

        /// <summary>
        /// Stores the list in the data file. The UI side passes true, the SDK handler false; both
        /// store the same list.
        /// </summary>
        public static void SaveData(bool bUI)
        {
            List<string> lines = new List<string>();
            lines.Add(Columns);
            foreach (PartItem item in List_PartItem)
                lines.Add(Format(item));
            File.WriteAllLines(DataFile, lines);
        }

        /// <summary>
        /// Reads the data file after the other side has saved it: each part whose stored settings
        /// differ from the list takes them, and the indexes of those parts are returned in order.
        /// </summary>
        public static List<int> GetFocusIndex
        {
            get
            {
                List<PartItem> saved = Load();
                List<int> focus = new List<int>();
                for (int i = 0; i < saved.Count; i++)
                {
                    if (i >= List_PartItem.Count)
                        List_PartItem.Add(saved[i]);
                    else if (Format(saved[i]) != Format(List_PartItem[i]))
                    {
                        // The fields are copied, so a part held elsewhere sees the new settings.
                        foreach (FieldInfo field in typeof(PartItem).GetFields())
                            field.SetValue(List_PartItem[i], field.GetValue(saved[i]));
                    }
                    else
                        continue;
                    focus.Add(i);
                }
                if (List_PartItem.Count > saved.Count)
                    List_PartItem.RemoveRange(saved.Count, List_PartItem.Count - saved.Count);
                return focus;
            }
        }

        internal static List<PartItem> Load()
        {
            List<PartItem> list = new List<PartItem>();
            string[] lines = File.ReadAllLines(DataFile);
            // Line 0 names the columns.
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim() == "")
                    continue;
                string[] f = lines[i].Split('|');
                PartItem item = new PartItem();
                item.Index = list.Count;
                item.ItemType = f[0];
                item.MainDevice = f[1];
                item.ShowName = f[2];
                item.DeviceName = Items(f[3], s => (EnumDeviceName)Enum.Parse(typeof(EnumDeviceName), s));
                item.Position = f[4];
                item.Chipest = Items(f[5], s => (EnumChipest)Enum.Parse(typeof(EnumChipest), s));
                item.Style = Items(f[6], s => (EnumStyle)Enum.Parse(typeof(EnumStyle), s));
                item.StyleText = item.Style.ConvertAll(s => s.ToString());
                item.StyleSelectIndex = int.Parse(f[7]);
                item.RGBValue = Items(f[8], byte.Parse).ToArray();
                item.RGBMode = bool.Parse(f[9]);
                item.Speed = Items(f[10], int.Parse).ToArray();
                item.Brightness = Items(f[11], int.Parse).ToArray();
                item.LEDEffect = bool.Parse(f[12]);
                item.ExtendParameter1 = Items(f[13], int.Parse);
                item.Filter_Device = int.Parse(f[14]);
                item.Filter_Style = Items(f[15], int.Parse);
                item.ItemIndex = int.Parse(f[16]);
                item.DeviceIndex = int.Parse(f[17]);
                list.Add(item);
            }
            return list;
        }

        private static List<T> Items<T>(string text, Func<string, T> parse)
        {
            List<T> list = new List<T>();
            foreach (string s in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(parse(s.Trim()));
            return list;
        }

        private static string Format(PartItem item)
        {
            return string.Join("|", item.ItemType, item.MainDevice, item.ShowName, string.Join(",", item.DeviceName),
                item.Position, string.Join(",", item.Chipest), string.Join(",", item.Style), item.StyleSelectIndex,
                string.Join(",", item.RGBValue), item.RGBMode, string.Join(",", item.Speed), string.Join(",", item.Brightness),
                item.LEDEffect, string.Join(",", item.ExtendParameter1), item.Filter_Device, string.Join(",", item.Filter_Style),
                item.ItemIndex, item.DeviceIndex);
        }
    }
}
