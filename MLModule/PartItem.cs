using System.Collections.Generic;
using SyncData;

namespace MLModule
{
    /// <summary>
    /// One lighting part, a zone of a device, in CLEDParser.List_PartItem. ItemType gives its
    /// kind: "M0x" board, "V0x" graphics card with its zones "SVx", "S01" SLI bridge, "T01"
    /// memory, "T03" SSD, "T06" keyboard, "T07" mouse, "T08" headset, "T09" fan, "T0A" mouse pad,
    /// "T0B" headset stand, "T0C" monitor. The parts of one device follow each other in the list.
    /// </summary>
    public class PartItem
    {
        public string ItemType;
        /// <summary>
        /// The device the part belongs to, e.g. a board ("MS-7B10_1") or a USB id
        /// ("VID_0DB0&amp;PID_0D50"); profiles name parts by it.
        /// </summary>
        public string MainDevice;
        public string ShowName;
        public List<EnumDeviceName> DeviceName;
        /// <summary>
        /// The part's position in CLEDParser.List_PartItem.
        /// </summary>
        public int Index;
        /// <summary>
        /// The zone's number within its device, and the device's number among the devices of its
        /// kind.
        /// </summary>
        public int ItemIndex;
        public int DeviceIndex;
        public string Position;
        public List<EnumChipest> Chipest;
        /// <summary>
        /// True while the part runs its own effect; false while a synced group or profile list
        /// drives it.
        /// </summary>
        public bool LEDEffect;
        /// <summary>
        /// The effects the part offers, and their names in the same order. StyleSelectIndex picks
        /// the current one.
        /// </summary>
        public List<EnumStyle> Style;
        public List<string> StyleText;
        public int StyleSelectIndex;
        public byte[] RGBValue;
        public bool RGBMode;
        /// <summary>
        /// [0] is the number of levels (0: none), [1] the current level, counted from 1.
        /// </summary>
        public int[] Speed;
        public int[] Brightness;
        /// <summary>
        /// For a graphics card: [0] the card's number, [1] its adapter index.
        /// </summary>
        public List<int> ExtendParameter1;
        /// <summary>
        /// 2 marks a part whose colour cannot be set; Filter_Style lists the effects (as numbers)
        /// during which its colour cannot be set.
        /// </summary>
        public int Filter_Device;
        public List<int> Filter_Style;
    }
}
