// Stand-in for the recorder component: the enums, settings structs and event arguments
// that the form uses.
namespace AudioSoundRecorder
{
    public enum enumErrorCodes
    {
        ERR_NOERROR = 0,
        ERR_INVALID_DEVICE_INDEX = -1,
        ERR_WASAPI_DEVICE_NOT_STARTED = -2,
        ERR_WASAPI_NOINPUTDEVATTACHED = -3,
        ERR_WASAPI_ALREADYSTARTED_EXCL = -4,
        ERR_WASAPI_NEED_VISTA_OR_HIGHER = -5,
        ERR_ENCODING_FAILED = -6,
        ERR_DECODING_FAILED = -7,
    }

    public enum enumDriverTypes { DRVTYPE_WASAPI }

    public enum enumWasapiDeviceTypes { ASWAPIDEVTP_RECORD, ASWAPIDEVTP_LOOPBACK, ASWAPIDEVTP_PLAYBACK }

    public enum enumWasapiChannelModes { ASWAPICHAMODE_STANDARDPRO }

    public enum enumRecorderStates { RECORDER_STOPPED, RECORDER_RECORDING }

    public enum enumRecordingModes { RECMODE_NEWFILE, RECMODE_APPENDTOFILE }

    public enum enumResampleModes { RESAMPLEMD_FIXEDFREQUENCY }

    public enum enumEncodingFormats { ENCFMT_WAV, ENCFMT_MP3, ENCFMT_WMA, ENCFMT_AIFF, ENCFMT_RAW, ENCFMT_FLAC }

    // The order of each list of encode modes is the order of the modes shown by GetEncodeModeDesc.
    public enum enumWavEncodeModes { WAV_PCM_16BIT, WAV_PCM_8BIT, WAV_PCM_24BIT, WAV_FLOAT_32BIT }

    public enum enumMp3EncodeModes { MP3MODE_CBR, MP3MODE_ABR, MP3MODE_CUSTOM }

    public enum enumMp3EncodePresets { MP3PRESET_NONE }

    public enum enumWmaEncodeModes { WMAMODE_QUALITYVBR, WMAMODE_CBR }

    public enum enumAIFFEncodeModes { AIFF_PCM_16BIT, AIFF_PCM_8BIT, AIFF_PCM_24BIT }

    public enum enumRAWEncodeModes { RAW_PCM_16BIT, RAW_PCM_8BIT, RAW_ALAW, RAW_MULAW }

    public enum enumFLACEncodeModes { FLAC_16BIT, FLAC_24BIT }

    public enum enumAacEncodeModes { AACMODE_CBRHIGH }

    public enum enumOggEncodeModes { OGGMODE_QUALITYVBR }

    public enum enumGraphicBarOrientations { GRBAROR_VERTICAL_BOTTOMTOTOP }

    public enum enumWaveformSelectionMode { WAWS_SELECTIONMODE_SELECTIONBAR_HORIZ }

    public enum enumTranspGlassType { TRANSPGLASS_VERTICAL }

    public enum enumWaveformStereoModes { WAVEFORM_SEPARATEVERTICAL }

    public struct GRAPHIC_BAR_SETTINGS
    {
        public enumGraphicBarOrientations nOrientation;
    }

    public struct WANALYZER_GENERAL_SETTINGS
    {
        public bool bAutoRefresh;
    }

    public struct WANALYZER_SCROLLBARS_SETTINGS
    {
        public bool bVisibleBottom;
    }

    public struct WANALYZER_WAVEFORM_SETTINGS
    {
        public enumWaveformSelectionMode nSelectionMode;
        public enumTranspGlassType nTransparentGlassType;
        public enumWaveformStereoModes nStereoVisualizationMode;
    }

    public class RecordingSizeEventArgs : System.EventArgs
    {
        /// <summary>Bytes of data recorded so far.</summary>
        public readonly long nDataSize;

        internal RecordingSizeEventArgs(long nDataSize) { this.nDataSize = nDataSize; }
    }

    public class RecordingDurationEventArgs : System.EventArgs
    {
        /// <summary>Milliseconds recorded so far.</summary>
        public readonly int nDuration;

        internal RecordingDurationEventArgs(int nDuration) { this.nDuration = nDuration; }
    }

    public class VUMeterValueChangeEventArgs : System.EventArgs
    {
        /// <summary>Peaks of the last stretch, 0..32767.</summary>
        public readonly short nPeakLeft;
        public readonly short nPeakRight;

        internal VUMeterValueChangeEventArgs(short nPeakLeft, short nPeakRight)
        {
            this.nPeakLeft = nPeakLeft;
            this.nPeakRight = nPeakRight;
        }
    }

    public class RecordingFinalizationDoneEventArgs : System.EventArgs
    {
    }
}
