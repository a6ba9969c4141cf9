/*
 * A Windows Forms front end that records the WASAPI input mixer to a file and plays the result
 * back. Form1_Load selects WASAPI drivers, initializes recording, and fills the capture and
 * loopback combo boxes in device-enumeration order, so a combo's SelectedIndex is used directly as
 * a device index everywhere else. Attach handlers start a device in shared mode and attach it to
 * the mixer, and Start recording writes the mixer output to a fixed path in the Personal folder.
 * Recorder events drive the UI: RecordingStarted locks buttons, and RecordingFinalizationDone arms
 * timerFinal, whose single tick unlocks them, reports the result and analyzes the waveform. Output
 * format, encode mode and file extension are shared state kept in sync by UpdateEncodeModes and
 * SetOutputFormatAndEncodeMode.
 */
namespace WasapiInputMixerRecorder
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>Main form.</summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        /************************* BEGIN of startup/shutdown methods *************************/
        public Form1()
        {
            // Besides building the controls, this wires every event handler below, including Load
            // and FormClosing, so none of them fire before it returns.
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the driver type must be chosen before InitRecordingSystem and before
        /// any WASAPI device query. Both early exits close the form and return at once, so the VU
        /// meters and waveform analyzer are then never created.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            AudioSoundRecorder.enumErrorCodes nRes;
            int nCount;
            string strItem;
            int nIx;

            // Only the Vista-or-higher error stops startup; any other result code continues to
            // InitRecordingSystem.
            nRes = audioSoundRecorder1.InitDriversType(AudioSoundRecorder.enumDriverTypes.DRVTYPE_WASAPI);
            if (nRes == AudioSoundRecorder.enumErrorCodes.ERR_WASAPI_NEED_VISTA_OR_HIGHER)
            {
                MessageBox.Show("This sample can only work on Windows Vista or higher versions. The program will now close.");
                this.Close();
                return;
            }
            audioSoundRecorder1.InitRecordingSystem();

            //to keep this sample simple then it will work in this sync mode, but on a real project then you should use the async mode
            audioSoundRecorder1.UseThreadsInSyncMode(true);


            //gets the list of capture devices and display to internal user
            nCount = 0;
            // nCount is reset to 0 before each query, so if the call does not write it the loop
            // below runs zero times and the list stays empty.
            audioSoundRecorder1.WASAPI.DeviceGetCount(AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD, ref nCount);
            for (nIx = 0; nIx < nCount; nIx++)
            {
                // Combo item i is device i of this type; later handlers pass SelectedIndex
                // straight back as the device index, so this list must keep enumeration order and
                // must never be sorted or filtered.
                strItem = audioSoundRecorder1.WASAPI.DeviceGetDesc(nIx, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD);

                comboCaptureDevices.Items.Add(strItem);
            }


            //gets the list of loopback devices and display to internal user
            nCount = 0;
            // Same pattern for loopback devices: item position in comboLoopbackDevices equals the
            // loopback device index.
            audioSoundRecorder1.WASAPI.DeviceGetCount(AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK, ref nCount);
            for (nIx = 0; nIx < nCount; nIx++)
            {
                strItem = audioSoundRecorder1.WASAPI.DeviceGetDesc(nIx, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK);

                comboLoopbackDevices.Items.Add(strItem);
            }


            //if there is no capture device in the computer then the sample will not work and so we will close it
            if ((comboCaptureDevices.Items.Count == 0) && (comboLoopbackDevices.Items.Count == 0))
            {
                // The program only closes when both lists are empty; a machine with only loopback
                // or only capture devices continues.
                MessageBox.Show("No capture device detected and/or connected: the program will now close. Jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a microphone into the sound card before launching again this program.");
                this.Close();
                return;
            }


            //selects the first capture device on the capture devices list
            if (comboCaptureDevices.Items.Count > 0)
                comboCaptureDevices.SelectedIndex = 0;
            // A non-empty list always gets a selection here, so SelectedIndex is -1 only for an
            // empty list, and an attach or detach click on that list passes -1 as the device
            // index.
            if (comboLoopbackDevices.Items.Count > 0)
                comboLoopbackDevices.SelectedIndex = 0;



            //sets the list of output formats
            comboBoxOutputFormats.Items.Add("Microsoft WAV (WAV)");
            // Item order is the contract with GetSelectedOutputFormat: index 0 is WAV through
            // index 5 FLAC, so adding or reordering entries must be mirrored in that switch.
            comboBoxOutputFormats.Items.Add("MP3 (MP3)");
            comboBoxOutputFormats.Items.Add("Windows Media Audio (WMA)");
            comboBoxOutputFormats.Items.Add("Apple/SGI AIFF (AIF)");
            comboBoxOutputFormats.Items.Add("Raw file (RAW/VOX)");
            comboBoxOutputFormats.Items.Add("FLAC (FLAC)");

            //selects the first output format, which is Microsoft WAV, and update the encode modes list accordingly
            comboBoxOutputFormats.SelectedIndex = 0;
            // Moving SelectedIndex from -1 to 0 also raises SelectedIndexChanged, which already
            // calls UpdateEncodeModes; this explicit call repeats the work, and since each run
            // clears and rebuilds the list the result is the same.
            UpdateEncodeModes();            //updates the list of encode modes



            audioSoundRecorder1.DisplayVUMeter.Create(IntPtr.Zero);

            //create the cool graphic bars for VU meters
            m_hWndVuMeterLeft = CreateVuMeter(labelVuMeterLeft);
            // The returned handles are kept in fields because the VU meter event handler needs
            // them to route left and right peaks to the right bar.
            m_hWndVuMeterRight = CreateVuMeter(labelVuMeterRight);

            //create the cool waveform analyzer
            CreateWaveformAnalyzer(pictureBoxPosHelper);
        }

        /// <summary>
        /// components owns the two timers, timer1 and timerFinal, which the designer created with
        /// this container, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /************************* END of startup/shutdown methods *************************/





        /************************* Other form methods *************************/
        string m_strOutputPathname = "";
        /// <summary>
        /// Set by UpdateEncodeModes whenever the format changes and appended to the base path in
        /// buttonStartRecording_Click; the full pathname is kept so timerFinal_Tick can report
        /// where the session was saved.
        /// </summary>
        string m_strOutputExtension = "";

        /// <summary>
        /// Zero until Form1_Load creates the bars; the VU meter handler writes to whatever handle
        /// is stored here.
        /// </summary>
        private IntPtr m_hWndVuMeterLeft = IntPtr.Zero;
        private IntPtr m_hWndVuMeterRight = IntPtr.Zero;

        /// <summary>
        /// The label is used only for its bounds: the designer keeps it hidden, and the bar is
        /// created as a child of the form's own handle at the label's left, top, width and height.
        /// Settings follow a read-modify-write pattern so only the orientation changes and every
        /// other bar setting keeps the value GetGraphicalSettings returned.
        /// </summary>
        private IntPtr CreateVuMeter(System.Windows.Forms.Label ctrlPosition)
        {
            IntPtr hWnd;
            AudioSoundRecorder.GRAPHIC_BAR_SETTINGS oGraphicBarSettings;

            //create the graphic bar
            hWnd = audioSoundRecorder1.GraphicBarsManager.Create(this.Handle, ctrlPosition.Left, ctrlPosition.Top, ctrlPosition.Width, ctrlPosition.Height);

            //set the range of the graphic bar
            audioSoundRecorder1.GraphicBarsManager.SetRange(hWnd, 0, 32767);

            //gets the graphic bar settings and refresh its orientation on the screen
            oGraphicBarSettings = new AudioSoundRecorder.GRAPHIC_BAR_SETTINGS();
            audioSoundRecorder1.GraphicBarsManager.GetGraphicalSettings(hWnd, ref oGraphicBarSettings);
            oGraphicBarSettings.nOrientation = AudioSoundRecorder.enumGraphicBarOrientations.GRBAROR_VERTICAL_BOTTOMTOTOP;
            audioSoundRecorder1.GraphicBarsManager.SetGraphicalSettings(hWnd, oGraphicBarSettings);

            return hWnd;
        }

        /// <summary>
        /// Like the VU bars, the analyzer is placed over a hidden control, here the picture box,
        /// using its bounds on the form's handle. Each settings struct is first filled by its Get
        /// call, then one or a few fields are changed and the whole struct is written back, so
        /// untouched settings keep their current values.
        /// </summary>
        private void CreateWaveformAnalyzer(System.Windows.Forms.PictureBox ctrlPosition)
        {
            AudioSoundRecorder.WANALYZER_GENERAL_SETTINGS oGA;
            AudioSoundRecorder.WANALYZER_SCROLLBARS_SETTINGS oScrollbars;
            AudioSoundRecorder.WANALYZER_WAVEFORM_SETTINGS oWaveformSettings;



            //create the cool waveform analyzer
            audioSoundRecorder1.DisplayWaveformAnalyzer.Create(this.Handle, ctrlPosition.Left, ctrlPosition.Top, ctrlPosition.Width, ctrlPosition.Height);

            //configure the cool waveform analyzer

            //enable the automatic control of the horizontal scollbar during playback
            audioSoundRecorder1.DisplayWaveformAnalyzer.EnableScrollbarsDuringPlayback(true);

            //change settings at runtime, we want the WA to redraw immediately after the Refresh/RefreshBuffer method called
            oGA = new AudioSoundRecorder.WANALYZER_GENERAL_SETTINGS();
            audioSoundRecorder1.DisplayWaveformAnalyzer.SettingsGeneralGet(ref oGA);
            oGA.bAutoRefresh = true;
            audioSoundRecorder1.DisplayWaveformAnalyzer.SettingsGeneralSet(oGA);

            //hides the bottom scrollbars which can be used at run-time to zoom the waveform image
            oScrollbars = new AudioSoundRecorder.WANALYZER_SCROLLBARS_SETTINGS();
            audioSoundRecorder1.DisplayWaveformAnalyzer.SettingsScrollbarsGet(ref oScrollbars);
            oScrollbars.bVisibleBottom = false;
            audioSoundRecorder1.DisplayWaveformAnalyzer.SettingsScrollbarsSet(oScrollbars);

            //change waveform settings
            oWaveformSettings = new AudioSoundRecorder.WANALYZER_WAVEFORM_SETTINGS();
            audioSoundRecorder1.DisplayWaveformAnalyzer.SettingsWaveGet(ref oWaveformSettings);
            // These three fields choose how a selection is drawn, the glass overlay direction and
            // how stereo channels are laid out; the rest of the waveform settings keep the values
            // SettingsWaveGet returned.
            oWaveformSettings.nSelectionMode = AudioSoundRecorder.enumWaveformSelectionMode.WAWS_SELECTIONMODE_SELECTIONBAR_HORIZ;
            oWaveformSettings.nTransparentGlassType = AudioSoundRecorder.enumTranspGlassType.TRANSPGLASS_VERTICAL;
            oWaveformSettings.nStereoVisualizationMode = AudioSoundRecorder.enumWaveformStereoModes.WAVEFORM_SEPARATEVERTICAL;

            audioSoundRecorder1.DisplayWaveformAnalyzer.SettingsWaveSet(oWaveformSettings);
        }

        /// <summary>
        /// Maps the position in comboBoxOutputFormats to the library's format enum. For example
        /// index 3 yields ENCFMT_AIFF, while -1 (no selection) or any index past 5 falls into
        /// default and yields WAV.
        /// </summary>
        private AudioSoundRecorder.enumEncodingFormats GetSelectedOutputFormat()
        {
            AudioSoundRecorder.enumEncodingFormats nFormat;

            switch (comboBoxOutputFormats.SelectedIndex)
            {
                case 0:
                    nFormat = AudioSoundRecorder.enumEncodingFormats.ENCFMT_WAV;
                    break;

                case 1:
                    nFormat = AudioSoundRecorder.enumEncodingFormats.ENCFMT_MP3;
                    break;

                case 2:
                    nFormat = AudioSoundRecorder.enumEncodingFormats.ENCFMT_WMA;
                    break;

                case 3:
                    nFormat = AudioSoundRecorder.enumEncodingFormats.ENCFMT_AIFF;
                    break;

                case 4:
                    nFormat = AudioSoundRecorder.enumEncodingFormats.ENCFMT_RAW;
                    break;

                case 5:
                    nFormat = AudioSoundRecorder.enumEncodingFormats.ENCFMT_FLAC;
                    break;

                default:
                    nFormat = AudioSoundRecorder.enumEncodingFormats.ENCFMT_WAV;
                    break;
            }

            return nFormat;
        }

        /// <summary>
        /// Sets the recording format immediately, then rebuilds the encode-mode list from the
        /// chosen format's own mode descriptions and records the matching file extension. Entry i
        /// of comboBoxEncodeModes is mode i of that format, which SetOutputFormatAndEncodeMode
        /// later relies on when it casts SelectedIndex back to the mode enum.
        /// </summary>
        private void UpdateEncodeModes()
        {
            AudioSoundRecorder.enumEncodingFormats nFormat;

            nFormat = GetSelectedOutputFormat();
            audioSoundRecorder1.EncodeFormats.ForRecording = nFormat;

            // Clearing first keeps modes of the previous format from mixing with the new ones.
            comboBoxEncodeModes.Items.Clear();

            switch (nFormat)
            {
                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_WAV:
                    for (int i = 0; i < audioSoundRecorder1.EncodeFormats.WAV.GetEncodeModesCount(); i++)
                        comboBoxEncodeModes.Items.Add(audioSoundRecorder1.EncodeFormats.WAV.GetEncodeModeDesc((short)i));
                    m_strOutputExtension = ".wav";
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_MP3:
                    for (int i = 0; i < audioSoundRecorder1.EncodeFormats.MP3.GetEncodeModesCount(); i++)
                        comboBoxEncodeModes.Items.Add(audioSoundRecorder1.EncodeFormats.MP3.GetEncodeModeDesc((short)i));
                    m_strOutputExtension = ".mp3";
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_WMA:
                    for (int i = 0; i < audioSoundRecorder1.EncodeFormats.WMA.GetEncodeModesCount(); i++)
                        comboBoxEncodeModes.Items.Add(audioSoundRecorder1.EncodeFormats.WMA.GetEncodeModeDesc((short)i));
                    m_strOutputExtension = ".wma";
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_AIFF:
                    for (int i = 0; i < audioSoundRecorder1.EncodeFormats.AIFF.GetEncodeModesCount(); i++)
                        comboBoxEncodeModes.Items.Add(audioSoundRecorder1.EncodeFormats.AIFF.GetEncodeModeDesc((short)i));
                    m_strOutputExtension = ".aiff";
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_RAW:
                    for (int i = 0; i < audioSoundRecorder1.EncodeFormats.RAW.GetEncodeModesCount(); i++)
                        comboBoxEncodeModes.Items.Add(audioSoundRecorder1.EncodeFormats.RAW.GetEncodeModeDesc((short)i));
                    m_strOutputExtension = ".raw";
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_FLAC:
                    for (int i = 0; i < audioSoundRecorder1.EncodeFormats.FLAC.GetEncodeModesCount(); i++)
                        comboBoxEncodeModes.Items.Add(audioSoundRecorder1.EncodeFormats.FLAC.GetEncodeModeDesc((short)i));
                    m_strOutputExtension = ".flac";
                    break;
            }

            // Assumes the format reports at least one mode; on an empty list, setting index 0
            // throws ArgumentOutOfRangeException.
            comboBoxEncodeModes.SelectedIndex = 0;
        }

        /// <summary>
        /// Called at the start of each recording, so the settings pushed to the library always
        /// reflect the combos at that moment, even if no change event ran. Each branch casts the
        /// encode-mode index to that format's mode enum, which holds only while the combo is filled
        /// in GetEncodeModeDesc order.
        /// </summary>
        private void SetOutputFormatAndEncodeMode()
        {
            AudioSoundRecorder.enumEncodingFormats nFormat;

            nFormat = GetSelectedOutputFormat();
            audioSoundRecorder1.EncodeFormats.ForRecording = nFormat;

            switch (nFormat)
            {
                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_WAV:
                    audioSoundRecorder1.EncodeFormats.WAV.EncodeMode = (AudioSoundRecorder.enumWavEncodeModes)comboBoxEncodeModes.SelectedIndex;
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_MP3:
                    audioSoundRecorder1.EncodeFormats.MP3.EncodeMode = (AudioSoundRecorder.enumMp3EncodeModes)comboBoxEncodeModes.SelectedIndex;
                    // ABR, CBR and the custom string are all assigned whatever mode was picked;
                    // the 44100 passed here matches the fixed resampling frequency set in
                    // buttonStartRecording_Click.
                    audioSoundRecorder1.EncodeFormats.MP3.Preset = AudioSoundRecorder.enumMp3EncodePresets.MP3PRESET_NONE;
                    audioSoundRecorder1.EncodeFormats.MP3.ABR = 128000;
                    audioSoundRecorder1.EncodeFormats.MP3.CBR = audioSoundRecorder1.EncodeFormats.MP3.GetLameEncodingBitrateEx(44100, 4);
                    audioSoundRecorder1.EncodeFormats.MP3.CustomString = "-b 160 --cbr";
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_WMA:
                    audioSoundRecorder1.EncodeFormats.WMA.EncodeMode = (AudioSoundRecorder.enumWmaEncodeModes)comboBoxEncodeModes.SelectedIndex;
                    // The 44100 and 2 arguments match the resampling frequency and channel count
                    // fixed when recording starts, and the CBR lookup uses the same mode index as
                    // EncodeMode.
                    audioSoundRecorder1.EncodeFormats.WMA.Quality = audioSoundRecorder1.EncodeFormats.WMA.GetEncodingVBRQualityEx(44100, 2, 0);
                    audioSoundRecorder1.EncodeFormats.WMA.CBR = audioSoundRecorder1.EncodeFormats.WMA.GetEncodingCBR(44100, 2, (AudioSoundRecorder.enumWmaEncodeModes)comboBoxEncodeModes.SelectedIndex, 0);
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_AIFF:
                    audioSoundRecorder1.EncodeFormats.AIFF.EncodeMode = (AudioSoundRecorder.enumAIFFEncodeModes)comboBoxEncodeModes.SelectedIndex;
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_RAW:
                    audioSoundRecorder1.EncodeFormats.RAW.EncodeMode = (AudioSoundRecorder.enumRAWEncodeModes)comboBoxEncodeModes.SelectedIndex;
                    break;

                case AudioSoundRecorder.enumEncodingFormats.ENCFMT_FLAC:
                    audioSoundRecorder1.EncodeFormats.FLAC.EncodeMode = (AudioSoundRecorder.enumFLACEncodeModes)comboBoxEncodeModes.SelectedIndex;
                    break;
            }
        }

        /// <summary>
        /// Returns true at once for a device that is already running, so a second attach of the
        /// same device does not restart it. On a start failure it shows a message and returns
        /// false, which makes the attach handlers return without attaching.
        /// </summary>
        private bool StartWasapiDevice(int nDeviceIndex, AudioSoundRecorder.enumWasapiDeviceTypes nDeviceType)
        {
            AudioSoundRecorder.enumErrorCodes nRes;
            string strDevice = "";
            string strDescError;

            //is this device already running ?
            if (audioSoundRecorder1.WASAPI.DeviceIsStarted(nDeviceIndex, nDeviceType))
                return true;

            //start this device in shared mode
            nRes = audioSoundRecorder1.WASAPI.DeviceStartShared(nDeviceIndex, nDeviceType, AudioSoundRecorder.enumWasapiChannelModes.ASWAPICHAMODE_STANDARDPRO, 0, 0);
            if (nRes != AudioSoundRecorder.enumErrorCodes.ERR_NOERROR)
            {
                if (nDeviceType == AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD)
                    strDevice = audioSoundRecorder1.WASAPI.DeviceGetDesc(comboCaptureDevices.SelectedIndex, nDeviceType);
                else
                    strDevice = audioSoundRecorder1.WASAPI.DeviceGetDesc(comboLoopbackDevices.SelectedIndex, nDeviceType);

                // The exclusive-mode conflict gets its own text; any other failure is shown by its
                // enum name.
                if (nRes == AudioSoundRecorder.enumErrorCodes.ERR_WASAPI_ALREADYSTARTED_EXCL)
                    strDescError = "Device " + strDevice + " failed to start because already started in exclusive mode by another process - Do you want to continue?";
                else
                    strDescError = "Device " + strDevice + " failed to start due to error " + nRes.ToString() + " - Do you want to continue?";
                MessageBox.Show(strDescError);

                //cannot start the device
                return false;
            }
            return true;
        }

        /// <summary>
        /// The list is rebuilt entirely from what the mixer reports rather than tracked locally.
        /// For example, with capture device 1 and loopback device 0 attached it shows two rows,
        /// "[CAPTURE] " and "[LOOPBACK] " each followed by that device's description.
        /// </summary>
        private void UpdateListOfAttachedDevices()
        {
            string strItem;
            int nDeviceIndex;
            int nCount;
            int nIx;
            AudioSoundRecorder.enumWasapiDeviceTypes nDeviceType;

            listBoxAttachedDevices.Items.Clear();

            //gets the list of capture devices currently attached to the Wasapi mixer
            nCount =0;
            audioSoundRecorder1.WASAPI.MixerInputDeviceAttachedCountGet(ref nCount);
            for (nIx = 0; nIx < nCount; nIx++)
            {
                // Both out values are reset before each call so a previous iteration's device
                // cannot leak into this row.
                nDeviceIndex = 0;
                nDeviceType = 0;
                audioSoundRecorder1.WASAPI.MixerInputDeviceAttachedInfoGet(nIx, ref nDeviceIndex, ref nDeviceType);

                strItem = "";
                // Any type other than RECORD is labelled as loopback.
                if (nDeviceType == AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD)
                    strItem = "[CAPTURE] ";
                else
                    strItem = "[LOOPBACK] ";
                strItem = strItem + audioSoundRecorder1.WASAPI.DeviceGetDesc(nDeviceIndex, nDeviceType);
                
                listBoxAttachedDevices.Items.Add(strItem);
            }
        }

        /// <summary>
        /// Shutdown order: stop an active recording first, then every started capture and loopback
        /// device found by index, and finally playback device 0, the only playback device
        /// buttonPlay_Click starts. This also runs when Form1_Load calls Close on its error paths.
        /// </summary>
        private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (audioSoundRecorder1.Status == AudioSoundRecorder.enumRecorderStates.RECORDER_RECORDING)
                audioSoundRecorder1.Stop();

            int nCount;
            int nIx;

            nCount = 0;
            audioSoundRecorder1.WASAPI.DeviceGetCount(AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD, ref nCount);
            for (nIx = 0; nIx < nCount; nIx++)
            {
                if (audioSoundRecorder1.WASAPI.DeviceIsStarted(nIx, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD))
                    audioSoundRecorder1.WASAPI.DeviceStop(nIx, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD, true);
            }

            nCount = 0;
            audioSoundRecorder1.WASAPI.DeviceGetCount(AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK, ref nCount);
            for (nIx = 0; nIx < nCount; nIx++)
            {
                if (audioSoundRecorder1.WASAPI.DeviceIsStarted(nIx, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK))
                    audioSoundRecorder1.WASAPI.DeviceStop(nIx, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK, true);
            }

            if (audioSoundRecorder1.WASAPI.DeviceIsStarted(0, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_PLAYBACK))
                audioSoundRecorder1.WASAPI.DeviceStop(0, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_PLAYBACK, true);
        }
        /************************* End of other form methods *************************/





        /************************* Buttons actions *************************/
        private void buttonStartRecording_Click(object sender, System.EventArgs e)
        {
            // Order of steps: the format and encode mode are applied first, then resampling to a
            // fixed 44100 Hz stereo, then the output path is built. Buttons are not toggled here;
            // the RecordingStarted event does that, so a failed start leaves the UI unchanged.
            AudioSoundRecorder.enumErrorCodes nRes;
            string strPath;
            
            SetOutputFormatAndEncodeMode();

            //set the resampling mode
            audioSoundRecorder1.EncodeFormats.ResampleMode = AudioSoundRecorder.enumResampleModes.RESAMPLEMD_FIXEDFREQUENCY;
            audioSoundRecorder1.EncodeFormats.ResampleCustomFrequency = 44100;
            audioSoundRecorder1.EncodeFormats.ResampleCustomChannels = 2;

            // The base name is fixed, so for a given format every session targets the same file,
            // for example Documents\SimpleRecord.mp3; the recording-mode radio buttons decide
            // whether the library starts a new file there or appends to it.
            strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\SimpleRecord";

            m_strOutputPathname = strPath + this.m_strOutputExtension;
            nRes = audioSoundRecorder1.StartFromWasapiMixer(m_strOutputPathname);
            if (nRes != AudioSoundRecorder.enumErrorCodes.ERR_NOERROR)
            {
                // A mixer with no attached input gets a specific message; other codes are shown by
                // name.
                if (nRes == AudioSoundRecorder.enumErrorCodes.ERR_WASAPI_NOINPUTDEVATTACHED)
                    MessageBox.Show("Cannot start recording because no device has been attached to the mixer");
                else
                    MessageBox.Show("Cannot start recording due to error " + nRes.ToString());
                return;
            }
        }

        private void buttonStopRecording_Click(object sender, System.EventArgs e)
        {
            // Completion is not handled here: the library raises RecordingFinalizationDone, which
            // arms timerFinal to restore the UI.
            audioSoundRecorder1.Stop();
        }

        /// <summary>
        /// A device is attached only after StartWasapiDevice succeeds; if either step fails the
        /// combo text and attached list stay as they were.
        /// </summary>
        private void buttonAttachCaptureDevice_Click(object sender, System.EventArgs e)
        {
            AudioSoundRecorder.enumErrorCodes nRes;
            string strItem;

            //start the device
            if (StartWasapiDevice(comboCaptureDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD) == false)
                return;


            //attach the device to the Wasapi mixer
            nRes = audioSoundRecorder1.WASAPI.MixerInputDeviceAttach(comboCaptureDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD);
            if (nRes != AudioSoundRecorder.enumErrorCodes.ERR_NOERROR)
            {
                MessageBox.Show("Cannot attach the selected device to the recording mixer due to error " + nRes.ToString());
                return;
            }

            //updates the name of the attached capture device in the capture devices list
            strItem = "(*) " + audioSoundRecorder1.WASAPI.DeviceGetDesc(comboCaptureDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD);
            // The text is replaced at the same index, so the combo still maps position to device
            // index; building it from a fresh description means repeated attaches never stack "(*)
            // " prefixes.
            comboCaptureDevices.Items[comboCaptureDevices.SelectedIndex] = strItem;



            //updates the list of devices attached to the Wasapi mixer
            UpdateListOfAttachedDevices();
        }

        /// <summary>
        /// Stops the device if it is running, then detaches it and restores its plain description;
        /// the detach result is not checked, so the attached list is refreshed from the mixer
        /// either way.
        /// </summary>
        private void buttonDetachCaptureDevice_Click(object sender, System.EventArgs e)
        {
            string strItem;

            //detach the device from the Wasapi mixer
            if (audioSoundRecorder1.WASAPI.DeviceIsStarted(comboCaptureDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD))
                audioSoundRecorder1.WASAPI.DeviceStop(comboCaptureDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD, true);

            audioSoundRecorder1.WASAPI.MixerInputDeviceDetach(comboCaptureDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD);


            //updates the name of the detached capture device in the capture devices list
            strItem = audioSoundRecorder1.WASAPI.DeviceGetDesc(comboCaptureDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_RECORD);
            // Only the combo write is guarded; the library calls above still receive -1 when
            // nothing is selected.
            if (comboCaptureDevices.SelectedIndex >= 0)
                comboCaptureDevices.Items[comboCaptureDevices.SelectedIndex] = strItem;


            //updates the list of devices attached to the Wasapi mixer
            UpdateListOfAttachedDevices();
        }

        /// <summary>
        /// Same sequence as the capture attach, using the loopback list and device type.
        /// </summary>
        private void buttonAttachLoopbackDevice_Click(object sender, System.EventArgs e)
        {
            AudioSoundRecorder.enumErrorCodes nRes;
            string strItem;

            //start the device
            if (StartWasapiDevice(comboLoopbackDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK) == false)
                return;

            //attach the device to the Wasapi mixer
            nRes = audioSoundRecorder1.WASAPI.MixerInputDeviceAttach(comboLoopbackDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK);
            if (nRes != AudioSoundRecorder.enumErrorCodes.ERR_NOERROR)
            {
                MessageBox.Show("Cannot attach the selected device to the recording mixer due to error " + nRes.ToString());
                return;
            }

            //updates the name of the attached loopback device in the loopback devices list
            strItem = "(*) " + audioSoundRecorder1.WASAPI.DeviceGetDesc(comboLoopbackDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK);
            comboLoopbackDevices.Items[comboLoopbackDevices.SelectedIndex] = strItem;


            //updates the list of devices attached to the Wasapi mixer
            UpdateListOfAttachedDevices();
        }

        /// <summary>
        /// Mirror of the capture detach for loopback devices: stop if running, detach, restore the
        /// unmarked description, refresh the attached list.
        /// </summary>
        private void buttonDetachLoopbackDevice_Click(object sender, System.EventArgs e)
        {
            string strItem;

            //detach the device from the Wasapi mixer
            if (audioSoundRecorder1.WASAPI.DeviceIsStarted(comboLoopbackDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK))
                audioSoundRecorder1.WASAPI.DeviceStop(comboLoopbackDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK, true);
            audioSoundRecorder1.WASAPI.MixerInputDeviceDetach(comboLoopbackDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK);

            //updates the name of the detached loopback device in the loopback devices list
            strItem = audioSoundRecorder1.WASAPI.DeviceGetDesc(comboLoopbackDevices.SelectedIndex, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_LOOPBACK);
            if (comboLoopbackDevices.SelectedIndex >= 0)
                comboLoopbackDevices.Items[comboLoopbackDevices.SelectedIndex] = strItem;


            //updates the list of devices attached to the Wasapi mixer
            UpdateListOfAttachedDevices();
        }

        /// <summary>
        /// Besides refreshing the mode list, UpdateEncodeModes sets the recording format and
        /// extension right away.
        /// </summary>
        private void comboBoxOutputFormats_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateEncodeModes();
        }

        /// <summary>
        /// Playback device 0 is started in shared mode on first use and left running until
        /// FormClosing stops it. The Pause button's caption doubles as the pause state: "Pause"
        /// means not paused, so Play starts playback, while "Resume" means paused, so Play resumes
        /// and resets the caption.
        /// </summary>
        private void buttonPlay_Click(object sender, System.EventArgs e)
        {
            if (audioSoundRecorder1.WASAPI.DeviceIsStarted(0, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_PLAYBACK) == false)
                audioSoundRecorder1.WASAPI.DeviceStartShared(0, AudioSoundRecorder.enumWasapiDeviceTypes.ASWAPIDEVTP_PLAYBACK, AudioSoundRecorder.enumWasapiChannelModes.ASWAPICHAMODE_STANDARDPRO, 50, 10);

            if (buttonPause.Text == "Pause")
                audioSoundRecorder1.RecordedSound.Play();
            else
            {
                audioSoundRecorder1.RecordedSound.Resume();
                buttonPause.Text = "Pause";
            }
        }

        private void buttonPause_Click(object sender, System.EventArgs e)
        {
            // Toggles between pausing and resuming, flipping the caption that buttonPlay_Click
            // also reads as state.
            if (buttonPause.Text == "Pause")
            {
                audioSoundRecorder1.RecordedSound.Pause();
                buttonPause.Text = "Resume";
            }
            else
            {
                audioSoundRecorder1.RecordedSound.Resume();
                buttonPause.Text = "Pause";
            }
        }

        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            audioSoundRecorder1.RecordedSound.Stop();
            // Resetting the caption makes the next Play call Play rather than Resume.
            buttonPause.Text = "Pause";
        }

        /// <summary>
        /// Both radio buttons handle CheckedChanged and both fire when the choice moves. Switching
        /// from New to Append, this one turns unchecked and sets APPENDTOFILE, then the other turns
        /// checked and sets APPENDTOFILE again, so the final mode always matches the checked
        /// button.
        /// </summary>
        private void radioButtonNewRec_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonNewRec.Checked)
                audioSoundRecorder1.SetRecordingMode(AudioSoundRecorder.enumRecordingModes.RECMODE_NEWFILE);
            else
                audioSoundRecorder1.SetRecordingMode(AudioSoundRecorder.enumRecordingModes.RECMODE_APPENDTOFILE);
        }

        private void radioButtonAppendRec_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAppendRec.Checked)
                audioSoundRecorder1.SetRecordingMode(AudioSoundRecorder.enumRecordingModes.RECMODE_APPENDTOFILE);
            else
                audioSoundRecorder1.SetRecordingMode(AudioSoundRecorder.enumRecordingModes.RECMODE_NEWFILE);
        }

        /************************* End of buttons actions *************************/





        /************************* Timers *************************/
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // timer1 runs only between SoundPlaybackPlaying and a stop or done event, at the
            // default Timer interval since the designer sets none. The arguments give ":" and "."
            // separators with 3 decimal digits, the same shape as the "00:00.000" reset text.
            this.labelPlaybackPosition.Text = "Playback position: " + audioSoundRecorder1.RecordedSound.PositionStringGet(false, true, ":", ".", 3);
        }

        private void timerFinal_Tick(object sender, System.EventArgs e)
        {
            // Disabling first makes this tick run once per finalization; the work runs from the
            // form's message loop rather than inside the RecordingFinalizationDone callback.
            timerFinal.Enabled = false;

            this.buttonAttachCaptureDevice.Enabled = true;
            this.buttonAttachLoopbackDevice.Enabled = true;
            this.buttonDetachCaptureDevice.Enabled = true;
            this.buttonDetachLoopbackDevice.Enabled = true;

            this.buttonStartRecording.Enabled = true;
            this.buttonStopRecording.Enabled = false;

            this.buttonPlay.Enabled = true;
            this.buttonPause.Enabled = true;
            this.buttonStop.Enabled = true;
            

            //check for errors
            if (audioSoundRecorder1.LastError == AudioSoundRecorder.enumErrorCodes.ERR_NOERROR)
                MessageBox.Show("Recording session saved into " + m_strOutputPathname);
            else
                MessageBox.Show("Recording session failed due to error " + audioSoundRecorder1.LastError.ToString());

            //start analysis
            audioSoundRecorder1.DisplayWaveformAnalyzer.AnalyzeFullSound();
        }
        /************************* End of timers *************************/





        /************************* Recorder events *************************/
        private void audioSoundRecorder1_VUMeterValueChange(object sender, AudioSoundRecorder.VUMeterValueChangeEventArgs e)
        {
            // The bars clip the peaks to the 0..32767 range set in CreateVuMeter.
            audioSoundRecorder1.GraphicBarsManager.SetValue(m_hWndVuMeterLeft, e.nPeakLeft);
            // Each channel's peak goes to its own bar handle created in Form1_Load.
            audioSoundRecorder1.GraphicBarsManager.SetValue(m_hWndVuMeterRight, e.nPeakRight);
        }

        private void audioSoundRecorder1_RecordingDuration(object sender, AudioSoundRecorder.RecordingDurationEventArgs e)
        {
            // e.nDuration is in milliseconds and is formatted like the playback position label.
            this.labelDuration.Text = "Recording duration: " + audioSoundRecorder1.FromMsToFormattedTime(e.nDuration, false, true, ":", ".", 3);
        }

        private void audioSoundRecorder1_RecordingSize(object sender, AudioSoundRecorder.RecordingSizeEventArgs e)
        {
            // e.nDataSize is shown as a raw byte count.
            this.labelSize.Text = "Recording size in bytes: " + e.nDataSize;
        }

        private void audioSoundRecorder1_RecordingStarted(object sender, System.EventArgs e)
        {
            // Locks recording, playback and attach buttons while recording; detach buttons are
            // left enabled. timerFinal_Tick reverses these states once finalization completes.
            this.buttonStartRecording.Enabled = false;
            this.buttonStopRecording.Enabled = true;

            this.buttonPlay.Enabled = false;
            this.buttonPause.Enabled = false;
            this.buttonStop.Enabled = false;

            this.buttonAttachCaptureDevice.Enabled = false;
            this.buttonAttachLoopbackDevice.Enabled = false;
        }

        private void audioSoundRecorder1_RecordingFinalizationDone(object sender, AudioSoundRecorder.RecordingFinalizationDoneEventArgs e)
        {
            // Only arms the timer; all UI restoration happens in timerFinal_Tick.
            timerFinal.Enabled = true;
        }

        private void audioSoundRecorder1_SoundPlaybackPlaying(object sender, System.EventArgs e)
        {
            // Starts the position updates done by timer1_Tick.
            this.timer1.Enabled = true;
        }

        private void audioSoundRecorder1_SoundPlaybackStopped(object sender, System.EventArgs e)
        {
            // Stops position updates and resets the label, the same as when playback finishes on
            // its own.
            this.timer1.Enabled = false;
            this.labelPlaybackPosition.Text = "Playback position: 00:00.000";
        }

        private void audioSoundRecorder1_SoundPlaybackDone(object sender, System.EventArgs e)
        {
            this.timer1.Enabled = false;
            // Same reset as a manual stop, so the label never keeps a stale position after
            // playback ends.
            this.labelPlaybackPosition.Text = "Playback position: 00:00.000";
        }
        /************************* End of recorder events *************************/
    }
}
