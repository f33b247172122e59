namespace SyncData
{
    /// <summary>
    /// The high nibble groups families: 0x2_ Renesas, 0x3_ NV and ENE, 0x4_ SIO, ITE and F7550,
    /// 0x6_ NUC126. NULL (0) is the default.
    /// </summary>
    public enum EnumChipest
    {
        NULL = 0x00,

        BT = 0x11,

        Renesas1 = 0x21,
        Renesas2 = 0x22,
        Renesas3 = 0x23,
        Renesas4 = 0x24,
        Renesas5 = 0x25,
        Renesas6 = 0x26,

        NV = 0x30,

        ENE1 = 0x31,
        ENE2 = 0x32,
        ENE3 = 0x33,
        ENE4 = 0x34,
        NV2 = 0x35,
        NV3 = 0x36,

        SIO = 0x40,
        SIO6795 = 0x41,
        SIO5565 = 0x42,

        ITE1 = 0x43,
        F7550 = 0x44,
        ITE2 = 0x45,
        SIO6685 = 0x46,
        SIO6685_10 = 0x47,
        ITE3 = 0x48,
        ITE4 = 0x49,
        ITE5 = 0x4A,
        ITE6 = 0x4B,

        NUC126 = 0x60,
        NUC126_1 = 0x61,
        NUC126_7B10 = 0x62,
        NUC126_B926 = 0x63,
    }
}
