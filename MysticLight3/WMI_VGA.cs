/*
 * A plain value struct holding six settable strings for one device record, with no logic or
 * validation.
 */
namespace MysticLight3
{
    public struct WMI_VGA
    {
        public string Name { get; set; }
        public string PNPDeviceID { get; set; }
        public string VID { get; set; }
        public string DID { get; set; }
        public string SSID { get; set; }
        public string SVID { get; set; }
    }
}
