// Stand-ins for the memory and peripheral lighting libraries the device side calls: DRAMEneLed
// (ENE memory lighting), the Ballistix memory controller, and the K95 keyboard and ST100 headset
// controllers. No device can be reached here: each call is kept in Stubs.Sent.
using Stubs;

public static class DRAMEneLed
{
    public static void DRAM_SetColor(int mode, int r, int g, int b) { Sent.Add("DRAMEneLed.DRAM_SetColor", mode, r, g, b); }
}

public class Ballistix_DRAM
{
    public void SetStyle(int style, byte r, byte g, byte b) { Sent.Add("Ballistix_DRAM.SetStyle", style, r, g, b); }
}

public class K95_Keyboard
{
    public void Set_Color_Off() { Sent.Add("K95_Keyboard.Set_Color_Off"); }
}

public class ST100_Headset
{
    public void Set_Color_Off() { Sent.Add("ST100_Headset.Set_Color_Off"); }
}
