namespace MysticLight3.Animation_3rd
{
    // Keyboard, mouse and fan preview panels whose art is missing: blank placeholders (see UC_Panel_Blank).
    public class UC_Panel_GK60 : UC_Panel_Blank { }
    public class UC_Panel_GK80 : UC_Panel_Blank { }
    public class UC_Panel_GM : UC_Panel_Blank { }
    public class UC_Panel_GM50 : UC_Panel_Blank { }
    public class UC_Panel_TORX_Fan : UC_Panel_Blank { }
}
