/*
 * Declares board preview panel types that add nothing of their own: each inherits all of
 * UC_Panel_Blank unchanged, so any change made to UC_Panel_Blank reaches every one of them, and
 * only the type name tells them apart.
 */
namespace MysticLight3.Animation_MB
{
    // Board preview panels whose art is missing: blank placeholders (see UC_Panel_Blank).
    public class UC_Panel_7A38_3_B450M : UC_Panel_Blank { }
    /// <summary>
    /// UC_Panel_7A38_3_B450M through UC_Panel_7A38_7_B450M are five distinct types, so giving one
    /// of them its own members leaves the other four as they are.
    /// </summary>
    public class UC_Panel_7A38_4_B450M : UC_Panel_Blank { }
    public class UC_Panel_7A38_5_B450M : UC_Panel_Blank { }
    public class UC_Panel_7A38_6_B450M : UC_Panel_Blank { }
    public class UC_Panel_7A38_7_B450M : UC_Panel_Blank { }
    public class UC_Panel_7A39_1_A320M : UC_Panel_Blank { }
    public class UC_Panel_7A40_2_B450I : UC_Panel_Blank { }
    public class UC_Panel_7B12_1_Z390 : UC_Panel_Blank { }
    public class UC_Panel_7B17_1_Z390 : UC_Panel_Blank { }
    public class UC_Panel_7B18_1_Z390 : UC_Panel_Blank { }
    public class UC_Panel_7B19_1_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B22_2_H370 : UC_Panel_Blank { }
    public class UC_Panel_7B22_3_B360 : UC_Panel_Blank { }
    public class UC_Panel_7B23_1_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B23_2_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B24_1_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B28_1_H310 : UC_Panel_Blank { }
    public class UC_Panel_7B28_3_H310 : UC_Panel_Blank { }
    public class UC_Panel_7B31_1_B360I : UC_Panel_Blank { }
    public class UC_Panel_7B50_1_Z390M : UC_Panel_Blank { }
    public class UC_Panel_7B51_1_Z390 : UC_Panel_Blank { }
    public class UC_Panel_7B53_1_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B77_1_X470 : UC_Panel_Blank { }
    public class UC_Panel_7B79_1_X470 : UC_Panel_Blank { }
    public class UC_Panel_7B79_2_X470 : UC_Panel_Blank { }
    public class UC_Panel_7B84_1_A320M : UC_Panel_Blank { }
    /// <summary>
    /// Shares its 7B84_1 stem with UC_Panel_7B84_1_A320M but is a separate type, so the two can
    /// diverge without affecting each other.
    /// </summary>
    public class UC_Panel_7B84_1_B450M : UC_Panel_Blank { }
    public class UC_Panel_7B85_1_B450 : UC_Panel_Blank { }
    public class UC_Panel_7B98_1_Z390 : UC_Panel_Blank { }
    public class UC_Panel_7C00_1_Z390M : UC_Panel_Blank { }
    public class UC_Panel_7C01_1_H310M : UC_Panel_Blank { }
    public class UC_Panel_7C02_1_B450 : UC_Panel_Blank { }
    public class UC_Panel_7C04_1_Z390I : UC_Panel_Blank { }
    public class UC_Panel_7C05_1_X299M : UC_Panel_Blank { }
    /// <summary>
    /// These five names have nothing after the number, unlike the types above, but they are the
    /// same kind of empty UC_Panel_Blank subclass.
    /// </summary>
    public class UC_Panel_B916_1 : UC_Panel_Blank { }
    public class UC_Panel_B917_1 : UC_Panel_Blank { }
    public class UC_Panel_B918_1 : UC_Panel_Blank { }
    public class UC_Panel_B919_1 : UC_Panel_Blank { }
    public class UC_Panel_B920_1 : UC_Panel_Blank { }
}
