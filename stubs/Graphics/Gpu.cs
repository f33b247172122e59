// Stand-in for the graphics-card libraries: Class_NDA and Class_ADL (calls to NVIDIA and AMD
// cards), and Class_NDA_FN /
// Class_ADL_FN (the NVIDIA and AMD backends of Class_Fun_VGA). No card can be reached here: the
// cards are simulated in SimulatedGpu.Cards (none unless a test adds some), the calls give back
// their readings, and every setting sent is kept in Stubs.Sent.
using System.Collections.Generic;
using System.IO;
using Stubs;

/// <summary>The readings of one card; its adapter index is its place in SimulatedGpu.Cards.</summary>
public class NDA_GraphicsInfo
{
    public bool AMD;
    public int GPU_Clock_Current;
    public int GPU_Temperature_Current;
    public int VRAM_Clock_Current;
    public int Memory_Clock;
    public int GPU_Usage;
    public int FanRPM;
    public int FanSpeed;
    public float Voltage;
    public int Performance;
    public int VRAM_Performance;
    public int Noise_Level;
}

public static class SimulatedGpu
{
    public static readonly List<NDA_GraphicsInfo> Cards = new List<NDA_GraphicsInfo>();

    internal static NDA_GraphicsInfo Card(int index)
    {
        return index >= 0 && index < Cards.Count ? Cards[index] : new NDA_GraphicsInfo();
    }
}

public static class Class_NDA
{
    private static int uploadBase, uploadValue;

    public static void NDA_GetGraphicsInfo(int adapter, out NDA_GraphicsInfo info) { info = SimulatedGpu.Card(adapter); }
    public static void NDA_GetFanRPM(int adapter, int fan, out int rpm) { rpm = SimulatedGpu.Card(adapter).FanRPM; }
    public static void NDA_Nu_SetShowPage(int adapter, byte enable, int pages) { Sent.Add("Class_NDA.NDA_Nu_SetShowPage", adapter, enable, pages); }
    /// <summary>The readings last sent to each card's OLED (fan RPM, temperature, GPU and memory clock).</summary>
    public static readonly Dictionary<int, int[]> ShownInfo = new Dictionary<int, int[]>();

    public static void NDA_Nu_SetAllShowInfo(int adapter, int fanRPM, int temperature, int gpuClock, int memoryClock)
    {
        lock (ShownInfo)
            ShownInfo[adapter] = new[] { fanRPM, temperature, gpuClock, memoryClock };
    }

    /// <summary>Sends the file; the progress counts its bytes.</summary>
    public static void NDA_Nu_UploadGif(int adapter, string file)
    {
        uploadValue = 0;
        uploadBase = (int)new FileInfo(file).Length;
        Sent.Add("Class_NDA.NDA_Nu_UploadGif", adapter, file);
        uploadValue = uploadBase;
    }

    public static void NDA_Nu_GetUploadInfo(out int progressBase, out int progressValue)
    {
        progressBase = uploadBase;
        progressValue = uploadValue;
    }

    public static void NDA_SetI2C(int adapter, int address, int register, int value) { Sent.Add("Class_NDA.NDA_SetI2C", adapter, address, register, value); }
    public static void NDA_SetIlluminationControl(string control) { Sent.Add("Class_NDA.NDA_SetIlluminationControl", control); }
    public static void NDA_SetIlluminationParm(int led, int parm, int value) { Sent.Add("Class_NDA.NDA_SetIlluminationParm", led, parm, value); }

    public static void NDA_SetIlluminationParmColor_RGB(int adapter, int cmd, int led, int ontime, int offtime, int time, int darktime, int bright, int duty, int r, int g, int b, bool one)
    {
        Sent.Add("Class_NDA.NDA_SetIlluminationParmColor_RGB", adapter, cmd, led, ontime, offtime, time, darktime, bright, duty, r, g, b, one);
    }
}

/// <summary>
/// Calls to AMD cards.
/// </summary>
public static class Class_ADL
{
    public static void ADL_SetIlluminationParm_RGB(int adapter, int cmd, int led, int ontime, int offtime, int time, int darktime, int bright, int duty, int r, int g, int b, bool one)
    {
        Sent.Add("Class_ADL.ADL_SetIlluminationParm_RGB", adapter, cmd, led, ontime, offtime, time, darktime, bright, duty, r, g, b, one);
    }
}

/// <summary>
/// What the two backends share: the cards of their vendor, their readings and the settings sent.
/// </summary>
public abstract class GpuBackend
{
    private readonly bool amd;
    private readonly string name;
    public List<int> List_Support_Index = new List<int>();
    public int MainAdapterIndex = -1;
    public NDA_GraphicsInfo[] Array_GraphicsInfo = new NDA_GraphicsInfo[0];

    protected GpuBackend(bool amd, string name)
    {
        this.amd = amd;
        this.name = name;
    }

    /// <summary>Finds the cards of this vendor; false when there is none.</summary>
    protected bool Init()
    {
        Monitor();
        List_Support_Index.Clear();
        for (int i = 0; i < Array_GraphicsInfo.Length; i++)
            if (Array_GraphicsInfo[i].AMD == amd)
                List_Support_Index.Add(i);
        MainAdapterIndex = List_Support_Index.Count > 0 ? List_Support_Index[0] : -1;
        return MainAdapterIndex > -1;
    }

    protected void Keep(string call, params object[] args) { Sent.Add(name + "." + call, args); }

    public void Monitor() { Array_GraphicsInfo = SimulatedGpu.Cards.ToArray(); }
    public int Get_Performance(int adapter) { return SimulatedGpu.Card(adapter).Performance; }
    public int Get_Temperature(int adapter) { return SimulatedGpu.Card(adapter).GPU_Temperature_Current; }
    public int Get_GetFanSpeed(int adapter) { return SimulatedGpu.Card(adapter).FanSpeed; }
    public int Get_Noise_Level(int adapter) { return SimulatedGpu.Card(adapter).Noise_Level; }
    public int Get_VRAM_Performance(int adapter) { return SimulatedGpu.Card(adapter).VRAM_Performance; }
    public void Set_ZeroFrozr(bool state) { Keep("Set_ZeroFrozr", state); }
    public void Set_OC_Mode() { Keep("Set_OC_Mode"); }
    public void Set_Gaming_Mode() { Keep("Set_Gaming_Mode"); }
    public void Set_Silent_Mode() { Keep("Set_Silent_Mode"); }
    public void Set_IlluminationAllColor_RGB(int cmd, int led1, int led2, int ontime, int offtime, int time, int darktime, int bright, int r, int g, int b, bool one) { Keep("Set_IlluminationAllColor_RGB", cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, one); }
    public void Set_IlluminationAllColor_Music(int led, int bright, int r, int g, int b) { Keep("Set_IlluminationAllColor_Music", led, bright, r, g, b); }
    public void Set_IlluminationGTX1Color_RGB(int cmd, int led1, int led2, int ontime, int offtime, int time, int darktime, int bright, int r, int g, int b, bool one) { Keep("Set_IlluminationGTX1Color_RGB", cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, one); }
    public void Set_IlluminationGTX1Color_Music(int led, int bright, int r, int g, int b) { Keep("Set_IlluminationGTX1Color_Music", led, bright, r, g, b); }
    public void Set_IlluminationGTX2Color_Music(int led, int bright, int r, int g, int b) { Keep("Set_IlluminationGTX2Color_Music", led, bright, r, g, b); }
}

public class Class_NDA_FN : GpuBackend
{
    private bool gSync;
    private int illumination = 100;

    public Class_NDA_FN(object owner) : base(false, "Class_NDA_FN") { }

    public bool Init_NDA_Fn() { return Init(); }
    public void Destroy_NDA_Fn() { Keep("Destroy_NDA_Fn"); }
    public int Get_GPUClock(int adapter) { return SimulatedGpu.Card(adapter).GPU_Clock_Current; }
    public float Get_GetVoltage(int adapter) { return SimulatedGpu.Card(adapter).Voltage; }
    public bool Get_G_Sync_State() { return gSync; }
    public void Set_G_Sync_State(bool state) { gSync = state; }
    public int Get_Illumination() { return illumination; }
    public void Set_IlluminationAll(int value) { illumination = value; Keep("Set_IlluminationAll", value); }
    public void Set_IlluminationSLI(int value) { Keep("Set_IlluminationSLI", value); }
    public void Set_IlluminationGTX1(int value) { Keep("Set_IlluminationGTX1", value); }
    public void Set_IlluminationGTX2(int value) { Keep("Set_IlluminationGTX2", value); }
    public void Set_IlluminationGTX2Color_RGB(int cmd, int led1, int led2, int ontime, int offtime, int time, int darktime, int bright, int r, int g, int b, bool one) { Keep("Set_IlluminationGTX2Color_RGB", cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, one); }
}

public class Class_ADL_FN : GpuBackend
{
    private bool allSent, vga1Sent, vga2Sent;

    public Class_ADL_FN(object owner) : base(true, "Class_ADL_FN") { }

    public bool Init_ADL_Fn() { return Init(); }
    public void Destroy_ADL_Fn() { Keep("Destroy_ADL_Fn"); }
    public float Get_Current_Vol(int adapter) { return SimulatedGpu.Card(adapter).Voltage; }
    public void Set_IlluminationAll(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, bool one) { allSent = true; Keep("Set_IlluminationAll", cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, one); }
    public void Set_IlluminationGTX1(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, bool one) { vga1Sent = true; Keep("Set_IlluminationGTX1", cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, one); }
    public void Set_IlluminationGTX2(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, bool one) { vga2Sent = true; Keep("Set_IlluminationGTX2", cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, one); }
    public bool Set_IlluminationGTX2Color_RGB(int cmd, int led1, int led2, int ontime, int offtime, int time, int darktime, int bright, int r, int g, int b, bool one) { Keep("Set_IlluminationGTX2Color_RGB", cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, one); return true; }

    /// <summary>A one-shot effect is over once its setting has been sent.</summary>
    public bool CheckLEDOneShotOverAll() { return allSent; }
    public bool CheckLEDOneShotOverVGA1() { return vga1Sent; }
    public bool CheckLEDOneShotOverVGA2() { return vga2Sent; }
}
