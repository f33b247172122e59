namespace SyncData
{
    /// <summary>
    /// The range comments below give decimal bounds: 05 ~ 15 is 0x05 to 0x0F, and 16 ~ 31 starts at
    /// 0x10. NULL (0) is the default value.
    /// </summary>
    public enum EnumDeviceName
    {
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
        /// <summary>
        /// The 48 ~ 95 bound is decimal, 0x30 to 0x5F, and only 0x30 to 0x35 are taken.
        /// </summary>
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
        ThirdParty1 = 0x90,
        ThirdParty2 = 0x91,
        ThirdParty3 = 0x92,
        /// <summary>
        /// The names skip 4 but the values stay consecutive, so ThirdParty5 is 0x93, right after
        /// ThirdParty3 at 0x92.
        /// </summary>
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
    }
}
