/*
 * Maps lighting-style names to numeric codes. Only Breathing, Flashing, Doubleflashing, CPUTemp,
 * Music and the five Music genre members have positive codes, and every other style except NULL is
 * set to -1. C# lets members share a value, so all the -1 members are equal to one another. Code
 * can tell them apart only by name text, not by value, and turning -1 back into a name may give
 * any of them.
 */
namespace SyncData
{
    public enum EnumStyleCycle
    {
        /// <summary>
        /// NULL is zero and so differs from the -1 members, which means a default value of this
        /// enum is not equal to Off.
        /// </summary>
        NULL = 0x00,

        // Normal - 01 ~ 1F
        Off = -1,
        NoAnimation = -1,
        /// <summary>
        /// Codes are set one by one rather than by position, so Breathing is 0xA3 and Flashing is
        /// 0x2B even though they are neighbours.
        /// </summary>
        Breathing = 0xA3,
        Flashing = 0x2B,
        Marquee = -1,
        Doubleflashing = 0x46,
        Random = -1,

        // Normal expend - 20 ~ 3F
        Viper = -1,
        RainbowFlashing = -1,
        RainbowDoubleflashing = -1,

        // MB style - 40 ~ 5F
        GAMING = -1,
        Stack = -1,
        Wave = -1,
        Rainbow = -1,
        Meteor = -1,
        Lightning = -1,
        /// <summary>
        /// CPUTemp (0x21) and Music (0x04) are the only codes in this group other than -1.
        /// </summary>
        CPUTemp = 0x21,
        Music = 0x04,        // (default:4)

        Shining = -1,
       Heartbeat = -1,
       Jumping = -1,
       Magic = -1,
       Dance = -1,
       Extending = -1,
       Laminating = -1,
       Rhythm = -1,
       Wriggling = -1,
       Lasting = -1,
        REACTOR = -1,
        YOYO = -1,
        FIREWHEEL = -1,
        HEARTOFSTEEL = -1,
        ADDRESSABLE = -1,
        JRAINBOW_Marquee = -1,
        JRAINBOW_Meteor = -1,
        JRAINBOW_Stack = -1,
        JRAINBOW_Rainbow = -1,

        Patrolling = -1,
        Streaming = -1,
        FadeIn = -1,
        Flowing = -1,
        Whirling = -1,
        Twisting = -1,
        Crossing = -1,

        ColorCycle = -1,
        Spiral = -1,
        Ripple = -1,
        CrossMode = -1,
        RainDrop = -1,
        StarEffect = -1,
        GameSnake = -1,
        ColorShift = -1,
        FastMeteor = -1,
        SlowMeteor = -1,
        MarqueeForward = -1,
        MarqueeBackward = -1,
        MarqueeLtoR = -1,
        MarqueeRtoL = -1,
        MarqueeRepeat = -1,
        Sidetrack = -1,

        // Advnaced efect - 80 ~ 9F
        Dimming = -1,
        Snake = -1,
        Word = -1,
        Backandforth = -1,
        Meteorshower = -1,
        Pulsating = -1,
        Flash = -1,
        Spectrum = -1,
        Static = -1,
        Dominoeffect = -1,
        Twinkling = -1,
        Close = -1,
        Aurora = -1,
        Kaleidoscope = -1,
        Bricks = -1,
        Waterfall = -1,
        Pendulum = -1,
        Gradient = -1,
        Audio = -1,

        ColorRing = -1,
        Planetary = -1,
        DoubleMeteor = -1,
        Energy = -1,

        Adagio = -1,
        Explosion = -1,
        Shrink = -1,
        Floating = -1,
        Crossrange = -1,
        FadingFootprints = -1,
        BreathingCycle = -1,
        FlashingCycle = -1,
        Touch = -1,

        /// <summary>
        /// The five Music genre members all hold 0x02, so they compare equal to each other but not
        /// to Music at 0x04.
        /// </summary>
        MusicPOP = 0x02,    // (default:2)
        MusicRAP = 0x02,    // (default:2)
        MusicJAZZ = 0x02,    // (default:2)
        MusicPlay = 0x02,    // (default:2)
        MusicMovie = 0x02,    // (default:2)

        JCORSAIR_Blink = -1,
        JCORSAIR_Clock = -1,
        JCORSAIR_ColorPulse = -1,
        JCORSAIR_ColorShift = -1,
        JCORSAIR_ColorWave = -1,
        JCORSAIR_Marquee = -1,
        JCORSAIR_Rainbow = -1,
        JCORSAIR_RainbowWave = -1,
        JCORSAIR_Visor = -1,

        // Effect case - D0 ~ FF
        Effect1 = -1,
        Effect2 = -1,
        Effect3 = -1,
        Effect4 = -1,
        Effect5 = -1,
        Effect6 = -1,
        Effect7 = -1,
        Effect8 = -1,
        Effect9 = -1,
        Effect10 = -1,
        Effect11 = -1,
        Effect12 = -1,
        Effect13 = -1,
        Effect14 = -1,
        Effect15 = -1,
        Effect16 = -1,
        Effect17 = -1,
        Effect18 = -1,
        Effect19 = -1,
        Effect20 = -1,
        Effect21 = -1,
        Effect22 = -1,
        Effect23 = -1,
        Effect24 = -1,
        Effect25 = -1,
        Effect26 = -1,
        Effect27 = -1,
        Effect28 = -1,
        Effect29 = -1,
        Effect30 = -1,
        Effect31 = -1,
        Effect32 = -1,
        Effect33 = -1,
        Effect34 = -1,
        Effect35 = -1,
        Effect36 = -1,
        Effect37 = -1,
        Effect38 = -1,
        Effect39 = -1,
        Effect40 = -1,
        Effect41 = -1,
        Effect42 = -1,
        Effect43 = -1,
        Effect44 = -1,
        Effect45 = -1,
        Effect46 = -1,
        Effect47 = -1,
        Effect48 = -1
    }
}
