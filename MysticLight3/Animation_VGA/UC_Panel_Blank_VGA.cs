/*
 * Declares graphics-card and SLI bridge preview panel types with no members of their own, each
 * inheriting UC_Panel_Blank unchanged.
 */
namespace MysticLight3.Animation_VGA
{
    // Graphics-card and SLI bridge preview panels whose art is missing: blank placeholders (see UC_Panel_Blank).
    public class UC_Panel_2060_GAMING : UC_Panel_Blank { }
    public class UC_Panel_2080Ti_ARMOR_Back : UC_Panel_Blank { }
    public class UC_Panel_2080Ti_DUKE : UC_Panel_Blank { }
    public class UC_Panel_2080Ti_GAMING_Back : UC_Panel_Blank { }
    public class UC_Panel_2080Ti_GAMING_Front : UC_Panel_Blank { }
    public class UC_Panel_2080Ti_LIGNTNING : UC_Panel_Blank { }
    public class UC_Panel_2080Ti_SEA : UC_Panel_Blank { }
    public class UC_Panel_2080Ti_TRIO_Back : UC_Panel_Blank { }
    public class UC_Panel_NV_Public : UC_Panel_Blank { }
    public class UC_Panel_SLI : UC_Panel_Blank { }
    /// <summary>
    /// A separate type from UC_Panel_2080Ti_LIGNTNING despite the shared name stem, so either can
    /// gain members without changing the other.
    /// </summary>
    public class UC_Panel_2080Ti_LIGNTNING_Persistence : UC_Panel_Blank { }
}
