// Stand-in for the recorder component's WASAPI devices and mixer. These machines have no sound
// devices: each audio file in the folder named by WASAPI_DEVICES (record/ for capture devices,
// loopback/ for loopback devices) is one device, and playback device 0 outputs nothing.
namespace AudioSoundRecorder
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    internal class WasapiDevice
    {
        public readonly string Pathname;

        /// <summary>Interleaved 16-bit stereo samples at 44100 Hz; null while the device is stopped.</summary>
        public short[] Samples;

        private int m_nCursor;

        public WasapiDevice(string strPathname) { Pathname = strPathname; }

        /// <summary>Adds the next frames of the device to the mix, repeating from the start when the audio runs out.</summary>
        public void AddTo(int[] mix)
        {
            if (Samples == null || Samples.Length == 0)
                return;
            for (int i = 0; i < mix.Length; i++)
            {
                mix[i] += Samples[m_nCursor];
                m_nCursor = (m_nCursor + 1) % Samples.Length;
            }
        }
    }

    public class WasapiManager
    {
        private readonly Dictionary<enumWasapiDeviceTypes, List<WasapiDevice>> m_devices = new Dictionary<enumWasapiDeviceTypes, List<WasapiDevice>>();
        private readonly List<KeyValuePair<int, enumWasapiDeviceTypes>> m_attached = new List<KeyValuePair<int, enumWasapiDeviceTypes>>();

        internal void Enumerate()
        {
            string strRoot = Environment.GetEnvironmentVariable("WASAPI_DEVICES") ?? "";
            m_devices[enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD] = ListFiles(Path.Combine(strRoot, "record"));
            m_devices[enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK] = ListFiles(Path.Combine(strRoot, "loopback"));
            m_devices[enumWasapiDeviceTypes.ASWAPIDEVTP_PLAYBACK] = new List<WasapiDevice> { new WasapiDevice(null) };
        }

        private static List<WasapiDevice> ListFiles(string strFolder)
        {
            if (!Directory.Exists(strFolder))
                return new List<WasapiDevice>();
            return Directory.GetFiles(strFolder).OrderBy(s => s, StringComparer.Ordinal).Select(s => new WasapiDevice(s)).ToList();
        }

        private WasapiDevice Get(int nIndex, enumWasapiDeviceTypes nType)
        {
            List<WasapiDevice> list;
            if (!m_devices.TryGetValue(nType, out list) || nIndex < 0 || nIndex >= list.Count)
                return null;
            return list[nIndex];
        }

        /// <summary>The devices attached to the mixer, in attach order; a stopped one adds nothing.</summary>
        internal IEnumerable<WasapiDevice> AttachedDevices
        {
            get { return m_attached.Select(a => Get(a.Key, a.Value)); }
        }

        public void DeviceGetCount(enumWasapiDeviceTypes nType, ref int nCount)
        {
            List<WasapiDevice> list;
            if (m_devices.TryGetValue(nType, out list))
                nCount = list.Count;
        }

        public string DeviceGetDesc(int nIndex, enumWasapiDeviceTypes nType)
        {
            WasapiDevice device = Get(nIndex, nType);
            return device == null ? "" : Path.GetFileNameWithoutExtension(device.Pathname);
        }

        public enumErrorCodes DeviceStartShared(int nIndex, enumWasapiDeviceTypes nType, enumWasapiChannelModes nMode, int nBufferMs, int nPeriodMs)
        {
            WasapiDevice device = Get(nIndex, nType);
            if (device == null)
                return enumErrorCodes.ERR_INVALID_DEVICE_INDEX;
            if (device.Samples == null)
                device.Samples = device.Pathname == null ? new short[0] : Tools.Decode(device.Pathname, "");
            return device.Samples == null ? enumErrorCodes.ERR_DECODING_FAILED : enumErrorCodes.ERR_NOERROR;
        }

        public bool DeviceIsStarted(int nIndex, enumWasapiDeviceTypes nType)
        {
            WasapiDevice device = Get(nIndex, nType);
            return device != null && device.Samples != null;
        }

        public void DeviceStop(int nIndex, enumWasapiDeviceTypes nType, bool bWaitForStop)
        {
            WasapiDevice device = Get(nIndex, nType);
            if (device != null)
                device.Samples = null;
        }

        public enumErrorCodes MixerInputDeviceAttach(int nIndex, enumWasapiDeviceTypes nType)
        {
            if (!DeviceIsStarted(nIndex, nType))
                return enumErrorCodes.ERR_WASAPI_DEVICE_NOT_STARTED;
            var entry = new KeyValuePair<int, enumWasapiDeviceTypes>(nIndex, nType);
            if (!m_attached.Contains(entry))
                m_attached.Add(entry);
            return enumErrorCodes.ERR_NOERROR;
        }

        public void MixerInputDeviceDetach(int nIndex, enumWasapiDeviceTypes nType)
        {
            m_attached.Remove(new KeyValuePair<int, enumWasapiDeviceTypes>(nIndex, nType));
        }

        public void MixerInputDeviceAttachedCountGet(ref int nCount)
        {
            nCount = m_attached.Count;
        }

        public void MixerInputDeviceAttachedInfoGet(int nIx, ref int nDeviceIndex, ref enumWasapiDeviceTypes nType)
        {
            nDeviceIndex = m_attached[nIx].Key;
            nType = m_attached[nIx].Value;
        }
    }
}
