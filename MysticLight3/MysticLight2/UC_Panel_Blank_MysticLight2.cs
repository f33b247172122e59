/*
 * Declares a set of panel classes that each derive from UC_Panel_Blank and add no members. Each
 * one takes its parameterless constructor and all its behaviour from that base class, so a change
 * made there reaches every panel listed here. Giving one panel its own content means adding
 * members to that class alone.
 */
using MysticLight3;

namespace MysticLight2
{
    // Preview panels of the older version whose art is missing: blank placeholders (see UC_Panel_Blank).
    public class UC_Panel_7A90_1 : UC_Panel_Blank { }
    public class UC_Panel_7A91_1 : UC_Panel_Blank { }
    public class UC_Panel_7A93_1 : UC_Panel_Blank { }
    public class UC_Panel_7A94_1 : UC_Panel_Blank { }
    public class UC_Panel_7A95_1 : UC_Panel_Blank { }
    public class UC_Panel_7A98_1 : UC_Panel_Blank { }
    public class UC_Panel_7B05_1 : UC_Panel_Blank { }
    public class UC_Panel_7B05_2 : UC_Panel_Blank { }
    public class UC_Panel_7B06_1 : UC_Panel_Blank { }
    public class UC_Panel_7B09_1 : UC_Panel_Blank { }
    public class UC_Panel_7B09_2 : UC_Panel_Blank { }
    public class UC_Panel_7B40_1 : UC_Panel_Blank { }
    public class UC_Panel_7B43_1 : UC_Panel_Blank { }
    public class UC_Panel_7B44_1 : UC_Panel_Blank { }
    public class UC_Panel_7B45_1 : UC_Panel_Blank { }
    public class UC_Panel_7B46_2 : UC_Panel_Blank { }
    public class UC_Panel_7B47_1 : UC_Panel_Blank { }
    public class UC_Panel_7B48_1 : UC_Panel_Blank { }
    public class UC_Panel_7B48_1OC : UC_Panel_Blank { }
    public class UC_Panel_7B48_1S : UC_Panel_Blank { }
    public class UC_Panel_7B49_1 : UC_Panel_Blank { }
    public class UC_Panel_7B54_1 : UC_Panel_Blank { }
    public class UC_Panel_7B58_1 : UC_Panel_Blank { }
    public class UC_Panel_7B61_1 : UC_Panel_Blank { }
    public class UC_Panel_7B73_1 : UC_Panel_Blank { }
    /// <summary>
    /// The classes from here down have an extra part after the number. They are still separate
    /// types with the same empty body, so they have no link to the plainer classes above beyond the
    /// shared base class.
    /// </summary>
    public class UC_Panel_7B23_3_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B24_2_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B27_1_H310M : UC_Panel_Blank { }
    public class UC_Panel_7B30_1_B360M : UC_Panel_Blank { }
    public class UC_Panel_7B33_1_H310M : UC_Panel_Blank { }
    public class UC_Panel_7B33_1_H310M_D : UC_Panel_Blank { }
    public class UC_Panel_7B33_1_H310M_NANO : UC_Panel_Blank { }
    public class UC_Panel_7B33_1_H310M_VD : UC_Panel_Blank { }
    public class UC_Panel_7B53_1_B360M_VH : UC_Panel_Blank { }
    public class UC_Panel_7B53_1_B360M_WIND : UC_Panel_Blank { }
    public class UC_Panel_7B75_1_H310M : UC_Panel_Blank { }
    public class UC_Panel_7B78_1_X470_AC : UC_Panel_Blank { }
    public class UC_Panel_Duke_Front : UC_Panel_Blank { }
    public class UC_Panel_GK40 : UC_Panel_Blank { }
    public class UC_Panel_GK50 : UC_Panel_Blank { }
    public class UC_Panel_GK70 : UC_Panel_Blank { }
    public class UC_Panel_GM20 : UC_Panel_Blank { }
    public class UC_Panel_KeyBoard : UC_Panel_Blank { }
}
