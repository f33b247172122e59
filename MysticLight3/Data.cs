/*
 * Plain public-field structs grouping per-adapter values for the OC, Gaming and Silent modes, a
 * fan table of temperature and percent pairs, and a separate voltage triple, with no logic.
 */
namespace MysticLight3
{
    public struct VGA_AdapterSettings
    {
        public string AdapterName;
        public string PNPString;
        public int Clock_OC;
        public int Clock_Gaming;
        public int Clock_Silent;
        public string BIOSNumber;
        public string AdapterType;
        /// <summary>
        /// As an array field, it stays null in a default-initialized struct until assigned.
        /// </summary>
        public VGA_FanSetting[] VGA_FanSetting;

        public bool Support_OC;
        public bool Support_Gaming;
        public bool Support_Silent;
        public bool bControlFan;
        public bool bControlLED;
        public bool bNewClockSetting;
        public bool bNewVoltageGet;
        public bool bZero_Fan;
        /// <summary>
        /// Bits combine, so 0b011 marks both normal and standard color.
        /// </summary>
        public int iControlColorLED; // Flag : 0b001 Normal Color 0b010 Standard Color 0b100 Extend Color
        public int Voltage_OC;       // Unit : mV
        public int Voltage_Gaming;   // Unit : mV
        public int Voltage_Silent;   // Unit : mV
        public int Memory_OC;
        public int Memory_Gaming;
        public int Memory_Silent;
        public float iPower_Limit;
    };

    public struct VGA_FanSetting
    {
        public int Temperature;
        public int RPM_Percent;
    };

    /// <summary>
    /// Mirrors the adapter struct's three voltage fields as a standalone group.
    /// </summary>
    public struct VoltageSetting
    {
        public int Voltage_OC;
        public int Voltage_Gaming;
        public int Voltage_Silent;
    };
}
