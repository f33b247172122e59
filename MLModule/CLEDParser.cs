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
        /// The saved settings of each part as the device side last took them, by the part's
        /// identity, so GetFocusIndex finds what the UI or an SDK client has saved since.
        /// </summary>
        private static Dictionary<string, string> Applied = Snapshot(List_PartItem);

        /// <summary>
        /// Stores the list in the data file. The UI side passes true, the SDK handler false; both
        /// store the same list. The stored parts of devices not found at this start stay in the
        /// file after the list, for a later start that finds them.
        /// </summary>
        public static void SaveData(bool bUI)
        {
            List<string> lines = new List<string>();
            lines.Add(Columns);
            foreach (PartItem item in List_PartItem)
                lines.Add(Format(item));
            foreach (PartItem item in Load())
                if (!List_PartItem.Exists(x => x.MainDevice == item.MainDevice))
                    lines.Add(Format(item));
            File.WriteAllLines(DataFile, lines);
        }

        /// <summary>
        /// Reads the data file after the UI or an SDK client has saved it: each part whose stored
        /// settings (style, colour, RGB mode, speed, brightness) changed since the device side last
        /// took them takes them, and the indexes of those parts are returned in order. A part that
        /// only joined or left a synced group (LEDEffect) does not count.
        /// </summary>
        public static List<int> GetFocusIndex
        {
            get
            {
                List<PartItem> saved = Load();
                List<int> focus = new List<int>();
                for (int i = 0; i < List_PartItem.Count; i++)
                {
                    PartItem part = saved.Find(x => Key(x) == Key(List_PartItem[i]));
                    string last;
                    if (part == null || (Applied.TryGetValue(Key(part), out last) && last == Settings(part)))
                        continue;
                    Applied[Key(part)] = Settings(part);
                    // The fields are copied, so a part held elsewhere sees the new settings.
                    part.Index = i;
                    foreach (FieldInfo field in typeof(PartItem).GetFields())
                        field.SetValue(List_PartItem[i], field.GetValue(part));
                    focus.Add(i);
                }
                return focus;
            }
        }

        /// <summary>
        /// Reads the parts from the data file and takes them as applied.
        /// </summary>
        internal static void Reload()
        {
            List_PartItem = Load();
            Applied = Snapshot(List_PartItem);
        }

        private static string Key(PartItem item)
        {
            return item.MainDevice + "|" + item.ShowName + "|" + string.Join(",", item.ExtendParameter1);
        }

        private static Dictionary<string, string> Snapshot(List<PartItem> list)
        {
            Dictionary<string, string> lines = new Dictionary<string, string>();
            foreach (PartItem item in list)
                lines[Key(item)] = Settings(item);
            return lines;
        }

        private static string Settings(PartItem item)
        {
            return string.Join("|", item.StyleSelectIndex, string.Join(",", item.RGBValue), item.RGBMode, string.Join(",", item.Speed), string.Join(",", item.Brightness));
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
