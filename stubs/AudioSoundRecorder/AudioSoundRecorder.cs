// Stand-in for the recorder component that the form is written against: a UserControl that mixes
// the devices attached to its WASAPI mixer into a recording and writes it in the chosen format.
namespace AudioSoundRecorder
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    public class AudioSoundRecorder : UserControl
    {
        public delegate void EventHandler(object sender, System.EventArgs e);
        public delegate void RecordingSizeEventHandler(object sender, RecordingSizeEventArgs e);
        public delegate void RecordingDurationEventHandler(object sender, RecordingDurationEventArgs e);
        public delegate void VUMeterValueChangeEventHandler(object sender, VUMeterValueChangeEventArgs e);
        public delegate void RecordingFinalizationDoneEventHandler(object sender, RecordingFinalizationDoneEventArgs e);

        public event EventHandler RecordingStarted;
        public event RecordingSizeEventHandler RecordingSize;
        public event RecordingDurationEventHandler RecordingDuration;
        public event VUMeterValueChangeEventHandler VUMeterValueChange;
        public event RecordingFinalizationDoneEventHandler RecordingFinalizationDone;
        public event EventHandler SoundPlaybackPlaying;
        public event EventHandler SoundPlaybackStopped;
        public event EventHandler SoundPlaybackDone;

        private const int Frequency = 44100;
        private readonly Timer m_mixerTimer = new Timer { Interval = 50 };
        private readonly Stopwatch m_elapsed = new Stopwatch();
        private readonly List<short> m_recording = new List<short>();
        private enumRecordingModes m_nRecordingMode;
        private string m_strPathname;

        public AudioSoundRecorder()
        {
            WASAPI = new WasapiManager();
            EncodeFormats = new EncodeFormats();
            DisplayVUMeter = new DisplayVUMeter();
            GraphicBarsManager = new GraphicBarsManager();
            DisplayWaveformAnalyzer = new DisplayWaveformAnalyzer(this);
            RecordedSound = new RecordedSound(this);
            m_mixerTimer.Tick += delegate { MixElapsed(); };
        }

        public WasapiManager WASAPI { get; private set; }
        public EncodeFormats EncodeFormats { get; private set; }
        public DisplayVUMeter DisplayVUMeter { get; private set; }
        public GraphicBarsManager GraphicBarsManager { get; private set; }
        public DisplayWaveformAnalyzer DisplayWaveformAnalyzer { get; private set; }
        public RecordedSound RecordedSound { get; private set; }
        public enumRecorderStates Status { get; private set; }
        public enumErrorCodes LastError { get; private set; }

        public string EncodeAacCustomString { get; set; }
        public enumAacEncodeModes EncodeAacMode { get; set; }
        public int EncodeAacQuality { get; set; }
        public bool EncodeAacWrapInMP4 { get; set; }
        public enumEncodingFormats EncodeFormatForCdRipping { get; set; }
        public enumEncodingFormats EncodeFormatForExporting { get; set; }
        public enumEncodingFormats EncodeFormatForRecording { get; set; }
        public int EncodeMp3ABR { get; set; }
        public int EncodeMp3CBR { get; set; }
        public string EncodeMp3CustomString { get; set; }
        public bool EncodeMp3Downmix { get; set; }
        public enumMp3EncodeModes EncodeMp3Mode { get; set; }
        public enumMp3EncodePresets EncodeMp3Presets { get; set; }
        public int EncodeOggBitrate { get; set; }
        public string EncodeOggCustomString { get; set; }
        public bool EncodeOggDownmix { get; set; }
        public enumOggEncodeModes EncodeOggMode { get; set; }
        public int EncodeOggQuality { get; set; }
        public int EncodeOggResampleFreq { get; set; }
        public int EncodeWmaCBR { get; set; }
        public enumWmaEncodeModes EncodeWmaMode { get; set; }
        public int EncodeWmaVBRQuality { get; set; }
        public short SilenceThreshold { get; set; }

        public enumErrorCodes InitDriversType(enumDriverTypes nDriverType)
        {
            OperatingSystem os = Environment.OSVersion;
            bool bWindows = os.Platform == PlatformID.Win32NT || os.Platform == PlatformID.Win32Windows;
            return bWindows && os.Version.Major < 6 ? enumErrorCodes.ERR_WASAPI_NEED_VISTA_OR_HIGHER : enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes InitRecordingSystem()
        {
            WASAPI.Enumerate();
            return enumErrorCodes.ERR_NOERROR;
        }

        /// <summary>The stand-in always raises its events on the UI thread, from Windows Forms timers.</summary>
        public void UseThreadsInSyncMode(bool bSyncMode) { }

        public void SetRecordingMode(enumRecordingModes nMode) { m_nRecordingMode = nMode; }

        public enumErrorCodes StartFromWasapiMixer(string strPathname)
        {
            int nCount = 0;
            WASAPI.MixerInputDeviceAttachedCountGet(ref nCount);
            if (nCount == 0)
                return enumErrorCodes.ERR_WASAPI_NOINPUTDEVATTACHED;
            m_strPathname = strPathname;
            m_recording.Clear();
            m_elapsed.Restart();
            m_mixerTimer.Start();
            Status = enumRecorderStates.RECORDER_RECORDING;
            if (RecordingStarted != null)
                RecordingStarted(this, System.EventArgs.Empty);
            return enumErrorCodes.ERR_NOERROR;
        }

        /// <summary>Adds up the attached devices' samples of the time elapsed since the last call.</summary>
        private void MixElapsed()
        {
            int nFrames = (int)(m_elapsed.ElapsedMilliseconds * Frequency / 1000 - m_recording.Count / 2);
            if (nFrames <= 0)
                return;
            var mix = new int[2 * nFrames];
            foreach (WasapiDevice device in WASAPI.AttachedDevices)
                device.AddTo(mix);
            var peaks = new short[2];
            for (int i = 0; i < mix.Length; i++)
            {
                short nSample = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, mix[i]));
                m_recording.Add(nSample);
                peaks[i % 2] = (short)Math.Max(peaks[i % 2], Math.Min(short.MaxValue, Math.Abs((int)nSample)));
            }
            if (DisplayVUMeter.Created && VUMeterValueChange != null)
                VUMeterValueChange(this, new VUMeterValueChangeEventArgs(peaks[0], peaks[1]));
            if (RecordingDuration != null)
                RecordingDuration(this, new RecordingDurationEventArgs((int)(m_recording.Count / 2 * 1000L / Frequency)));
            if (RecordingSize != null)
                RecordingSize(this, new RecordingSizeEventArgs(m_recording.Count * 2L));
        }

        /// <summary>Ends the recording and writes its file, after the existing file's audio in append mode.</summary>
        public void Stop()
        {
            if (Status != enumRecorderStates.RECORDER_RECORDING)
                return;
            MixElapsed();
            m_mixerTimer.Stop();
            Status = enumRecorderStates.RECORDER_STOPPED;

            string strPathname = Path.GetFullPath(m_strPathname);
            short[] sound = m_recording.ToArray();
            if (m_nRecordingMode == enumRecordingModes.RECMODE_APPENDTOFILE && File.Exists(strPathname))
            {
                short[] existing = Tools.Decode(strPathname, EncodeFormats.InputOptions);
                if (existing == null)
                    sound = null;
                else
                {
                    Array.Resize(ref existing, existing.Length + sound.Length);
                    sound.CopyTo(existing, existing.Length - sound.Length);
                    sound = existing;
                }
            }
            if (sound == null)
                LastError = enumErrorCodes.ERR_DECODING_FAILED;
            else if (!EncodeFormats.Encode(sound, strPathname))
                LastError = enumErrorCodes.ERR_ENCODING_FAILED;
            else
            {
                LastError = enumErrorCodes.ERR_NOERROR;
                RecordedSound.Samples = sound;
            }
            if (RecordingFinalizationDone != null)
                RecordingFinalizationDone(this, new RecordingFinalizationDoneEventArgs());
        }

        /// <summary>Formats milliseconds as [hours:]minutes:seconds[.fraction], for example 01:05.250.</summary>
        public string FromMsToFormattedTime(int nMs, bool bShowHours, bool bShowMs, string strSeparator, string strMsSeparator, int nDecimals)
        {
            int nMinutes = nMs / 60000;
            string strTime = bShowHours ? (nMinutes / 60).ToString("00") + strSeparator + (nMinutes % 60).ToString("00") : nMinutes.ToString("00");
            strTime += strSeparator + (nMs / 1000 % 60).ToString("00");
            if (bShowMs && nDecimals > 0)
                strTime += strMsSeparator + (nMs % 1000).ToString("000").Substring(0, Math.Min(nDecimals, 3));
            return strTime;
        }

        internal void OnSoundPlaybackPlaying() { if (SoundPlaybackPlaying != null) SoundPlaybackPlaying(this, System.EventArgs.Empty); }
        internal void OnSoundPlaybackStopped() { if (SoundPlaybackStopped != null) SoundPlaybackStopped(this, System.EventArgs.Empty); }
        internal void OnSoundPlaybackDone() { if (SoundPlaybackDone != null) SoundPlaybackDone(this, System.EventArgs.Empty); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_mixerTimer.Dispose();
                RecordedSound.Timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
