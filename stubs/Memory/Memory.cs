// Stand-ins for the memory and peripheral lighting libraries the device side calls: DRAMEneLed
// (ENE memory lighting), the Ballistix memory controller, Apacer_DDR, GALAX and
// DRAM_HyperX_Pradator memory lighting, the F7550 board lighting (Class_DLL_F7550), and the K95
// keyboard and ST100 headset controllers. No device can be reached here: each call is kept in
// Stubs.Sent.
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

public static class Apacer_DDR
{
    public static void LEDctrl(int mode, int index, int a, byte r, byte g, byte b, int c, int d, int e, int f, int h, int i) { Sent.Add("Apacer_DDR.LEDctrl", mode, index, a, r, g, b, c, d, e, f, h, i); }
}

public static class GALAX
{
    public static void SetStyle(int style, byte r, byte g, byte b, int speed) { Sent.Add("GALAX.SetStyle", style, r, g, b, speed); }
}

public static class DRAM_HyperX_Pradator
{
    public static void SetCustomMode(int mode, int r, int g, int b) { Sent.Add("DRAM_HyperX_Pradator.SetCustomMode", mode, r, g, b); }
}

public static class Class_DLL_F7550
{
    public static void _SetType(int type, byte b, byte g, byte r) { Sent.Add("Class_DLL_F7550._SetType", type, b, g, r); }
}
