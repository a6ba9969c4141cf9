// Stand-in for the recorder component's output formats: each format lists the encode modes that
// the recording really writes, and Encode hands the mixed sound to ffmpeg or lame.
namespace AudioSoundRecorder
{
    using System;
    using System.Globalization;
    using System.IO;

    public class EncodeFormat<TMode> where TMode : struct
    {
        private readonly string[] m_descs;
        private readonly string[] m_ffmpegArgs;

        /// <param name="descsAndArgs">For each mode, in the enum's order, its description and its ffmpeg output options.</param>
        internal EncodeFormat(params string[] descsAndArgs)
        {
            m_descs = new string[descsAndArgs.Length / 2];
            m_ffmpegArgs = new string[descsAndArgs.Length / 2];
            for (int i = 0; i < m_descs.Length; i++)
            {
                m_descs[i] = descsAndArgs[2 * i];
                m_ffmpegArgs[i] = descsAndArgs[2 * i + 1];
            }
        }

        public TMode EncodeMode { get; set; }

        public short GetEncodeModesCount() { return (short)m_descs.Length; }

        public string GetEncodeModeDesc(short nMode) { return m_descs[nMode]; }

        internal virtual string FfmpegArgs { get { return m_ffmpegArgs[Convert.ToInt32(EncodeMode)]; } }
    }

    public class Mp3Format : EncodeFormat<enumMp3EncodeModes>
    {
        private static readonly int[] Mpeg1Kbps = { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };
        private static readonly int[] Mpeg2Kbps = { 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
        private static readonly int[] Mpeg25Kbps = { 8, 16, 24, 32, 40, 48, 56, 64 };

        internal Mp3Format() : base("Constant bitrate (CBR)", null, "Average bitrate (ABR)", null, "Custom LAME options", null) { }

        public enumMp3EncodePresets Preset { get; set; }

        /// <summary>Bits per second.</summary>
        public int CBR { get; set; }

        /// <summary>Bits per second.</summary>
        public int ABR { get; set; }

        /// <summary>LAME command-line options, for MP3MODE_CUSTOM.</summary>
        public string CustomString { get; set; }

        /// <summary>The index-th MP3 bitrate, in bits per second, valid at the given sample rate.</summary>
        public int GetLameEncodingBitrateEx(int nFrequency, int nIndex)
        {
            int[] table = nFrequency >= 32000 ? Mpeg1Kbps : (nFrequency >= 16000 ? Mpeg2Kbps : Mpeg25Kbps);
            return table[nIndex] * 1000;
        }

        internal string LameOptions
        {
            get
            {
                switch (EncodeMode)
                {
                    case enumMp3EncodeModes.MP3MODE_CBR: return "-b " + CBR / 1000;
                    case enumMp3EncodeModes.MP3MODE_ABR: return "--abr " + ABR / 1000;
                    default: return CustomString;
                }
            }
        }
    }

    public class WmaFormat : EncodeFormat<enumWmaEncodeModes>
    {
        private static readonly int[] VbrQualities = { 25, 50, 75, 90, 98 };
        private static readonly int[] CbrBitrates = { 128000, 96000, 64000, 48000 };

        internal WmaFormat() : base("Quality based variable bitrate", null, "Constant bitrate (CBR)", null) { }

        /// <summary>0..100, for WMAMODE_QUALITYVBR.</summary>
        public int Quality { get; set; }

        /// <summary>Bits per second, for WMAMODE_CBR.</summary>
        public int CBR { get; set; }

        public int GetEncodingVBRQualityEx(int nFrequency, int nChannels, int nIndex) { return VbrQualities[nIndex]; }

        public int GetEncodingCBR(int nFrequency, int nChannels, enumWmaEncodeModes nMode, int nIndex) { return CbrBitrates[nIndex]; }

        internal override string FfmpegArgs
        {
            get
            {
                int nBitrate = EncodeMode == enumWmaEncodeModes.WMAMODE_CBR ? CBR : 48000 + 1440 * Quality;
                return "-c:a wmav2 -b:a " + nBitrate + " -f asf";
            }
        }
    }

    public class EncodeFormats
    {
        public EncodeFormats()
        {
            ResampleCustomFrequency = 44100;
            ResampleCustomChannels = 2;
        }

        public enumEncodingFormats ForRecording { get; set; }
        public enumResampleModes ResampleMode { get; set; }
        public int ResampleCustomFrequency { get; set; }
        public int ResampleCustomChannels { get; set; }

        public EncodeFormat<enumWavEncodeModes> WAV { get; } = new EncodeFormat<enumWavEncodeModes>(
            "PCM 16 bit", "-c:a pcm_s16le -f wav", "PCM 8 bit", "-c:a pcm_u8 -f wav",
            "PCM 24 bit", "-c:a pcm_s24le -f wav", "IEEE float 32 bit", "-c:a pcm_f32le -f wav");

        public Mp3Format MP3 { get; } = new Mp3Format();

        public WmaFormat WMA { get; } = new WmaFormat();

        public EncodeFormat<enumAIFFEncodeModes> AIFF { get; } = new EncodeFormat<enumAIFFEncodeModes>(
            "PCM 16 bit", "-c:a pcm_s16be -f aiff", "PCM 8 bit", "-c:a pcm_s8 -f aiff", "PCM 24 bit", "-c:a pcm_s24be -f aiff");

        public EncodeFormat<enumRAWEncodeModes> RAW { get; } = new EncodeFormat<enumRAWEncodeModes>(
            "PCM 16 bit signed", "-f s16le", "PCM 8 bit unsigned", "-f u8", "A-law", "-f alaw", "\u00B5-law", "-f mulaw");

        public EncodeFormat<enumFLACEncodeModes> FLAC { get; } = new EncodeFormat<enumFLACEncodeModes>(
            "16 bit", "-c:a flac -sample_fmt s16 -f flac", "24 bit", "-c:a flac -sample_fmt s32 -bits_per_raw_sample 24 -f flac");

        private string Resample
        {
            get { return " -ar " + ResampleCustomFrequency + " -ac " + ResampleCustomChannels + " "; }
        }

        /// <summary>The ffmpeg input options that read back a file of this format: a raw file has no header to tell them.</summary>
        internal string InputOptions
        {
            get { return ForRecording == enumEncodingFormats.ENCFMT_RAW ? RAW.FfmpegArgs + Resample : ""; }
        }

        /// <summary>Writes interleaved 16-bit stereo samples at 44100 Hz into the file, in the format chosen for recording.</summary>
        internal bool Encode(short[] samples, string strPathname)
        {
            string strPcm = Path.GetTempFileName();
            string strWav = strPcm + ".wav";
            try
            {
                var data = new byte[samples.Length * 2];
                Buffer.BlockCopy(samples, 0, data, 0, data.Length);
                File.WriteAllBytes(strPcm, data);
                string strInput = "-nostdin -v error -y -f s16le -ar 44100 -ac 2 -i \"" + strPcm + "\"" + Resample;
                if (ForRecording != enumEncodingFormats.ENCFMT_MP3)
                    return Tools.Run("ffmpeg", strInput + FormatArgs + " \"" + strPathname + "\"") != null;
                string strKHz = (ResampleCustomFrequency / 1000.0).ToString(CultureInfo.InvariantCulture);
                return Tools.Run("ffmpeg", strInput + "-f wav \"" + strWav + "\"") != null
                    && Tools.Run("lame", "--quiet --resample " + strKHz + " " + MP3.LameOptions + " \"" + strWav + "\" \"" + strPathname + "\"") != null;
            }
            finally
            {
                File.Delete(strPcm);
                File.Delete(strWav);
            }
        }

        private string FormatArgs
        {
            get
            {
                switch (ForRecording)
                {
                    case enumEncodingFormats.ENCFMT_WMA: return WMA.FfmpegArgs;
                    case enumEncodingFormats.ENCFMT_AIFF: return AIFF.FfmpegArgs;
                    case enumEncodingFormats.ENCFMT_RAW: return RAW.FfmpegArgs;
                    case enumEncodingFormats.ENCFMT_FLAC: return FLAC.FfmpegArgs;
                    default: return WAV.FfmpegArgs;
                }
            }
        }
    }
}
