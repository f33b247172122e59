namespace MysticLight3
{
    /// <summary>
    /// What Multimedia reads from the GM20 mouse: the two buffers it sends and reads back as
    /// feature report 4 (161 asks for a block of the mouse's memory, 162 reads it), the active
    /// profile, and the address of that profile's lighting block.
    /// </summary>
    public class GM20
    {
        public byte[] GK50_profile_data = new byte[256];
        public byte[] LED_Data = new byte[256];
        public int ProfileIndex;
        public int LED_StartIndex;
        public byte LEDData_StartIndex_Low;
        public byte LEDData_StartIndex_High;
    }
}
