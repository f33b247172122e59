// Stand-in for the board library: MB (embedded controller and SMBus memory lighting) and the board
// control object (MB_Control). No board can be reached here: the EC space is memory that SetECSpace
// writes and GetECSpace reads back, the other calls are kept in Stubs.Sent, and the board's market
// name is the stand-in's setting MB_Control.BoardMarket (empty by default).
using System.Collections.Generic;
using Stubs;

public static class MB
{
    private static readonly Dictionary<int, int> ECSpace = new Dictionary<int, int>();

    /// <summary>What GetCPU_GameBoostSec and GetCPU_MaxRatio give back.</summary>
    public static int CPU_GameBoostSec;
    public static int CPU_MaxRatio;

    public static void SetECSpace(int bank, int offset, int value)
    {
        lock (ECSpace)
            ECSpace[(bank << 16) | offset] = value & 0xFF;
    }

    public static void GetECSpace(int bank, int offset, out int value)
    {
        lock (ECSpace)
            ECSpace.TryGetValue((bank << 16) | offset, out value);
    }

    public static void SetECRAM_Mode(int mode) { Sent.Add("MB.SetECRAM_Mode", mode); }
    public static void SetColorMode(int r, int g, int b) { Sent.Add("MB.SetColorMode", r, g, b); }
    public static void ControlCorsairDRAMLED(int a, int b, int c, byte r, byte g, byte bl, int d, int e) { Sent.Add("MB.ControlCorsairDRAMLED", a, b, c, r, g, bl, d, e); }
    public static void ControlCorsairProDRAMLED(int a, int b, int c, byte r, byte g, byte bl, int d, int e) { Sent.Add("MB.ControlCorsairProDRAMLED", a, b, c, r, g, bl, d, e); }
    public static void SetCorsairDRAMLED(int a) { Sent.Add("MB.SetCorsairDRAMLED", a); }
    public static void ControlGALAXDRAMLED(int a, int b, int c, int d) { Sent.Add("MB.ControlGALAXDRAMLED", a, b, c, d); }
    public static void ControlGALAXDRAMLED_Byte(int a, int b, int c, int d) { Sent.Add("MB.ControlGALAXDRAMLED_Byte", a, b, c, d); }
    public static void ControlKingStonDRAMLED(byte r, byte g, byte b, int a, int c) { Sent.Add("MB.ControlKingStonDRAMLED", r, g, b, a, c); }
    public static void IT8295QFN_OP(int a, byte r, byte g, byte b, int c) { Sent.Add("MB.IT8295QFN_OP", a, r, g, b, c); }
    public static void GetCPU_GameBoostSec(ref int sec) { sec = CPU_GameBoostSec; }
    public static void GetCPU_MaxRatio(ref int ratio) { ratio = CPU_MaxRatio; }
}

public class MB_Information
{
    public string Market = MB_Control.BoardMarket;
}

public class MB_Control
{
    /// <summary>The stand-in's setting: the board's market name, e.g. "Z390"; empty by default.</summary>
    public static string BoardMarket = "";

    public MB_Information MB_Info = new MB_Information();

    public void RenesasLEDControlV3(int a, int b, int c, int d, int e, int f, int g, int h, int i, int j, int k, int l, int m, int n, int o, int p)
    {
        Sent.Add("MB_Control.RenesasLEDControlV3", a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p);
    }

    public void LEDControl(int mode) { Sent.Add("MB_Control.LEDControl", mode); }

    public void SetMysticLEDColorV2(int a, int b, int c, int r, int g, int bl) { Sent.Add("MB_Control.SetMysticLEDColorV2", a, b, c, r, g, bl); }
}
