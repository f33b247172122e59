namespace SyncData
{
    /// <summary>
    /// Bounds in these block comments are hex, unlike EnumDeviceName. Every value lies in 0x00 to
    /// 0xFF and no two members share one, so each number maps back to one name. EnumStyleCycle
    /// reuses these names but not these numbers.
    /// </summary>
    public enum EnumStyle
    {
        NULL = 0x00,

        // Normal - 01 ~ 1F
        Default = 0x01,
        /// <summary>
        /// Nothing uses 0x02 to 0x12 or 0x14, so Off sits at 0x13 and NoAnimation at 0x15.
        /// </summary>
        Off = 0x13,
        NoAnimation = 0x15,
        Breathing = 0x1B,
        Flashing = 0x1C,
        Marquee = 0x1D,
        Doubleflashing = 0x1E,
        Random = 0x1F,
        // Normal expend - 20 ~ 3F
        Viper = 0x20,
        RainbowFlashing = 0x21,
        RainbowDoubleflashing = 0x22,

        // MB style - 40 ~ 5F
        GAMING = 0x40,
        Stack = 0x41,
        Wave = 0x42,
        Rainbow = 0x43,
        Meteor = 0x44,
        Lightning = 0x45,
        // CPUTemp + ColorCycle
        CPUTemp = 0x46,
        Music = 0x47,
        Shining = 0x48,
        Heartbeat = 0x49,
        Jumping = 0x4A,
        Magic = 0x4B,
        Dance = 0x4C,
        Extending = 0x4D,
        Laminating = 0x4E,
        Rhythm = 0x4F,
        Wriggling = 0x50,
        Lasting = 0x51,
        REACTOR = 0x52,
        YOYO = 0x53,        // SP120 RGBFAN
        FIREWHEEL = 0x54,    // SP120 RGBFAN
        HEARTOFSTEEL = 0x55,  //FanPan Style (NCT6796_SMBus)
        ADDRESSABLE = 0x56,

        // Jrainbow header
        JRAINBOW_Marquee = 0x57,
        JRAINBOW_Meteor = 0x58,
        JRAINBOW_Stack = 0x59,
        JRAINBOW_Rainbow = 0x5A,    // JRAINBOW is 1, 2 or 3 colors, Not effect it.

        Patrolling = 0x60,  //DD,
        Streaming = 0x61,   //DD,
        FadeIn = 0x62,      //DD,
        Flowing = 0x63,     // DD.
        Whirling = 0x64,    // DD.
        Twisting = 0x65,    // DD.
        Crossing = 0x66,    // DD.
        ColourFusion = 0x67,
        SingleOverlay = 0x68,   // DD.
        ColourOverlay = 0x69,   // DD.
        LightningStrike = 0x6A,

        // Case style - 70 ~ 8F
        ColorCycle = 0x70,
        Spiral = 0x71,
        Ripple = 0x72,
        CrossMode = 0x73,
        RainDrop = 0x74,
        StarEffect = 0x75,
        GameSnake = 0x76,
        ColorShift = 0x77,
        FastMeteor = 0x78,
        SlowMeteor = 0x79,
        MarqueeForward = 0x7A,
        MarqueeBackward = 0x7B,
        MarqueeLtoR = 0x7C,
        MarqueeRtoL = 0x7D,
        MarqueeRepeat = 0x7E,
        Sidetrack = 0x7F,
        // Advnaced efect - 80 ~ 9F
        Dimming = 0x80,
        Snake = 0x81,
        Word = 0x82,
        Backandforth = 0x83,
        Meteorshower = 0x84,
        Pulsating = 0x85,
        Flash = 0x86,
        Spectrum = 0x87,
        Static = 0x88,
        Dominoeffect = 0x89,
        Twinkling = 0x8A,
        Close = 0x8B,
        Aurora = 0x8C,
        Kaleidoscope = 0x8D,
        Bricks = 0x8E,
        Waterfall = 0x8F,
        Pendulum = 0x90,
        Gradient = 0x91,
        Audio = 0x92,
        ColorRing = 0x93,
        Planetary = 0x94,
        DoubleMeteor = 0x95,
        Energy = 0x96,
        Adagio = 0x97,
        Explosion = 0x98,
        Shrink = 0x99,
        Floating = 0x9A,
        Crossrange = 0x9B,
        FadingFootprints = 0x9C,
        BreathingCycle = 0x9D,
        FlashingCycle = 0x9E,
        Touch = 0x9F,
        MusicPOP = 0xA0,
        MusicRAP = 0xA1,
        MusicJAZZ = 0xA2,
        MusicPlay = 0xA3,
        MusicMovie = 0xA4,

        /// <summary>
        /// JCORSAIR styles take 0xC0 to 0xC8, between the music styles ending at 0xA4 and the
        /// effect block starting at 0xD0.
        /// </summary>
        JCORSAIR_Blink = 0xC0,
        JCORSAIR_Clock = 0xC1,
        JCORSAIR_ColorPulse = 0xC2,
        JCORSAIR_ColorShift = 0xC3,
        JCORSAIR_ColorWave = 0xC4,
        JCORSAIR_Marquee = 0xC5,
        JCORSAIR_Rainbow = 0xC6,
        JCORSAIR_RainbowWave = 0xC7,
        JCORSAIR_Visor = 0xC8,

        // Effect case - D0 ~ FF
        Effect1 = 0xFF,
        /// <summary>
        /// Effects count down from Effect1 = 0xFF, so EffectN = 0x100 - N. Effect2 is 0xFE and
        /// Effect48 is 0xD0, the floor of the D0 ~ FF block. One more would land at 0xCF, outside
        /// that block.
        /// </summary>
        Effect2 = 0xFE,
        Effect3 = 0xFD,
        Effect4 = 0xFC,
        Effect5 = 0xFB,
        Effect6 = 0xFA,
        Effect7 = 0xF9,
        Effect8 = 0xF8,
        Effect9 = 0xF7,
        Effect10 = 0xF6,
        Effect11 = 0xF5,
        Effect12 = 0xF4,
        Effect13 = 0xF3,
        Effect14 = 0xF2,
        Effect15 = 0xF1,
        Effect16 = 0xF0,
        Effect17 = 0xEF,
        Effect18 = 0xEE,
        Effect19 = 0xED,
        Effect20 = 0xEC,
        Effect21 = 0xEB,
        Effect22 = 0xEA,
        Effect23 = 0xE9,
        Effect24 = 0xE8,
        Effect25 = 0xE7,
        Effect26 = 0xE6,
        Effect27 = 0xE5,
        Effect28 = 0xE4,
        Effect29 = 0xE3,
        Effect30 = 0xE2,
        Effect31 = 0xE1,
        Effect32 = 0xE0,
        Effect33 = 0xDF,
        Effect34 = 0xDE,
        Effect35 = 0xDD,
        Effect36 = 0xDC,
        Effect37 = 0xDB,
        Effect38 = 0xDA,
        Effect39 = 0xD9,
        Effect40 = 0xD8,
        Effect41 = 0xD7,
        Effect42 = 0xD6,
        Effect43 = 0xD5,
        Effect44 = 0xD4,
        Effect45 = 0xD3,
        Effect46 = 0xD2,
        Effect47 = 0xD1,
        Effect48 = 0xD0
    }
}
