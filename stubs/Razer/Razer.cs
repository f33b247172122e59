// Stand-in for the Razer lighting library the game-sense sync reads: no game can send colours
// here, so each zone (1 to 5) gives the colour its setting holds (ZoneColors, set by a test), and
// only while the library is initialised.
public static class Razer
{
    /// <summary>The colour of zones 1 to 5, as R, G, B per row (row 0 is zone 1).</summary>
    public static readonly byte[,] ZoneColors = new byte[5, 3];
    private static bool initialised = false;

    public static void PELRAVEL_RZ_Initial() { initialised = true; }

    public static void PELRAVEL_RZ_UnInitial() { initialised = false; }

    public static void PELRAVEL_RZ_GetColor(int zone, out byte r, out byte g, out byte b)
    {
        r = initialised ? ZoneColors[zone - 1, 0] : (byte)0;
        g = initialised ? ZoneColors[zone - 1, 1] : (byte)0;
        b = initialised ? ZoneColors[zone - 1, 2] : (byte)0;
    }
}
