/*
 * Gives symbolic names to numeric device and lighting-zone IDs, grouped by region blocks and range
 * comments into mainboard, thermal-sensor, AMD, case, reserved and appended sets. Every value is
 * written explicitly and lies between 0x00 and 0xD1, so each fits in one byte. No two members
 * share a value, so turning an ID back into a name always gives one answer.
 */
namespace SyncData
{
    public enum EnumDeviceName
    {
        /// <summary>
        /// NULL is zero, which is the value a default-initialized field or array element of this
        /// enum holds.
        /// </summary>
        NULL = 0x00,
        #region Mainboard
        // Mainboard - 05 ~ 15
        MB_OnBoardLED1 = 0x05,
        MB_OnBoardLED2 = 0x06,
        MB_OnBoardLED3 = 0x07,
        MB_OnBoardLED4 = 0x08,
        MB_OnBoardLED5 = 0x09,
        MB_OnBoardLED6 = 0x0A,
        MB_JPIPE1 = 0x0B,
        MB_JPIPE2 = 0x0C,
        MB_JPIPE3 = 0x0D,
        MB_JPIPE4 = 0x0E,
        MB_JRGB2 = 0x0F,
        // Mainboard - 16 ~ 31
        MB_Audio_Light = 0x10,
        MB_BOT_Light = 0x11,
        MB_Mystic_Light = 0x12,
        MB_GAMING_Light = 0x13,
        MB_LOGO = 0x14,
        MB_MOS = 0x15,
        MB_Audio = 0x16,
        MB_PCIE = 0x17,
        MB_Extend_LED = 0x18,
        MB_Gaming_LED = 0x19,
        MB_IO_Cover = 0x1A,
        MB_Right_Track = 0x1B,
        MB_Left_Track = 0x1C,
        MB_Function_LED = 0x1D,
        MB_Mystic_Light_LED = 0x1E,
        MB_LAN_LED = 0x1F,
        MB_FAN_LED = 0x20,
        MB_Mystic_Light_NoIcon = 0x21,
        MB_JRAINBOW = 0x22,
        MB_JCORSAIR_STRIP = 0x23,
        MB_JCORSAIR_FAN = 0x24,
        MB_JCORSAIR_FAN_SP120 = 0x25,
        MB_JCORSAIR_FAN_LL = 0x26,
        // Thermal sensor - 48 ~ 95
        MB_PCH_LEFT = 0x30,
        MB_PCH_RIGHT = 0x31,
        MB_TOP_LEFT = 0x32,
        MB_TOP_RIGHT = 0x33,
        MB_BOTTOM_LEFT = 0x34,
        MB_BOTTOM_RIGHT = 0x35,
        #endregion

        #region AMD
        SLI = 0x60,
        #endregion

        #region Case
        Back = 0x70,
        Side = 0x71,
        Front = 0x72,
        Front2 = 0x73,
        #endregion Case

        #region Third party reserved
        /// <summary>
        /// Values here run consecutively from 0x90 to 0x9D, one per member, whatever digit or
        /// letter ends each name.
        /// </summary>
        ThirdParty1 = 0x90,
        ThirdParty2 = 0x91,
        ThirdParty3 = 0x92,
        ThirdParty5 = 0x93,
        ThirdParty6 = 0x94,
        ThirdParty7 = 0x95,
        ThirdParty8 = 0x96,
        ThirdParty9 = 0x97,
        ThirdPartyA = 0x98,
        ThirdPartyB = 0x99,
        ThirdPartyC = 0x9A,
        ThirdPartyD = 0x9B,
        ThirdPartyE = 0x9C,
        ThirdPartyF = 0x9D,
        #endregion

        // Used by the program's files; appended after the values above, so those keep their numbers.
        _7B10_GTX960 = 0x9E,
        _7B10_LIGHTING_1 = 0x9F,
        _7B10_LIGHTING_2 = 0xA0,
        _7B10_RADEON = 0xA1,
        _7B10_RGB1 = 0xA2,
        _7B10_RX560 = 0xA3,
        _7B10_RX560XT = 0xA4,
        _7B10_RX580XT = 0xA5,
        _7B12_GTX1650S = 0xA6,
        _7B12_LIGHTING_1 = 0xA7,
        _7B12_LIGHTING_2 = 0xA8,
        _7B12_LIGHTING_3 = 0xA9,
        _7B12_LIGHTING_4 = 0xAA,
        _7B12_RX480 = 0xAB,
        _7B12_RX5500XT = 0xAC,
        _7B12_RX5600XT = 0xAD,
        _7B12_RX5700XT = 0xAE,
        _7B12_WATER = 0xAF,
        _7B16_COROSAIR = 0xB0,
        _7B16_JRGB2 = 0xB1,
        _7B16_LIGHTING_1 = 0xB2,
        _7B16_LIGHTING_2 = 0xB3,
        _7B16_RAINBOW = 0xB4,
        _7B16_WATER = 0xB5,
        /// <summary>
        /// DRAM and Dram are separate members because C# names are case-sensitive, so a
        /// case-insensitive lookup by name cannot tell them apart.
        /// </summary>
        DRAM = 0xB6,
        Dram = 0xB7,
        Ext = 0xB8,
        JCorsair0 = 0xB9,
        JCorsair1 = 0xBA,
        JCorsair2 = 0xBB,
        JCorsair3 = 0xBC,
        JRainbow1 = 0xBD,
        /// <summary>
        /// M1 to M6 (0xBE to 0xC3) and M_1 to M_6 (0xC4 to 0xC9) are separate members with
        /// different values.
        /// </summary>
        M1 = 0xBE,
        M2 = 0xBF,
        M3 = 0xC0,
        M4 = 0xC1,
        M5 = 0xC2,
        M6 = 0xC3,
        M_1 = 0xC4,
        M_2 = 0xC5,
        M_3 = 0xC6,
        M_4 = 0xC7,
        M_5 = 0xC8,
        M_6 = 0xC9,
        P1 = 0xCA,
        P2 = 0xCB,
        P3 = 0xCC,
        P4 = 0xCD,
        RainbowEarphone = 0xCE,
        VGA_LED1 = 0xCF,
        VGA_LED2 = 0xD0,
        VGA_LED3 = 0xD1,
    }
}
