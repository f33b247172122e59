// Stand-in for the CoreAudioApi library (the Windows audio endpoints): the number of playback
// devices, and the mute state and peak level (0 to 1) of the default one, are the stand-in's
// settings in SimulatedAudio.
namespace CoreAudioApi
{
    public enum EDataFlow { eRender, eCapture, eAll }

    public enum ERole { eConsole, eMultimedia, eCommunications }

    public enum EDeviceState { DEVICE_STATE_ACTIVE = 1, Active = 1 }

    public static class SimulatedAudio
    {
        public static int PlaybackDevices = 1;
        public static bool Mute;
        public static float PeakValue;
    }

    public class MMDeviceEnumerator
    {
        public MMDeviceCollection EnumerateAudioEndPoints(EDataFlow dataFlow, EDeviceState state)
        {
            return new MMDeviceCollection();
        }

        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            return SimulatedAudio.PlaybackDevices > 0 ? new MMDevice() : null;
        }
    }

    public class MMDeviceCollection
    {
        public int Count
        {
            get { return SimulatedAudio.PlaybackDevices; }
        }
    }

    public class MMDevice
    {
        public AudioEndpointVolume AudioEndpointVolume = new AudioEndpointVolume();
        public AudioMeterInformation AudioMeterInformation = new AudioMeterInformation();
    }

    public class AudioEndpointVolume
    {
        public bool Mute
        {
            get { return SimulatedAudio.Mute; }
        }
    }

    public class AudioMeterInformation
    {
        public float MasterPeakValue
        {
            get { return SimulatedAudio.PeakValue; }
        }
    }
}
