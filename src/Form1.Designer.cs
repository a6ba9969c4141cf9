using System;
using System.Drawing;
using System.Windows.Forms;

namespace WasapiInputMixerRecorder
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.buttonAttachCaptureDevice = new System.Windows.Forms.Button();
            this.buttonDetachCaptureDevice = new System.Windows.Forms.Button();
            this.comboCaptureDevices = new System.Windows.Forms.ComboBox();
            this.buttonAttachLoopbackDevice = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonDetachLoopbackDevice = new System.Windows.Forms.Button();
            this.comboLoopbackDevices = new System.Windows.Forms.ComboBox();
            this.labelVuMeterRight = new System.Windows.Forms.Label();
            this.labelVuMeterLeft = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEncodeModes = new System.Windows.Forms.ComboBox();
            this.comboBoxOutputFormats = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelPlaybackPosition = new System.Windows.Forms.Label();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.audioSoundRecorder1 = new AudioSoundRecorder.AudioSoundRecorder();
            this.pictureBoxPosHelper = new System.Windows.Forms.PictureBox();
            this.buttonStopRecording = new System.Windows.Forms.Button();
            this.buttonStartRecording = new System.Windows.Forms.Button();
            this.timerFinal = new System.Windows.Forms.Timer(this.components);
            this.listBoxAttachedDevices = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButtonAppendRec = new System.Windows.Forms.RadioButton();
            this.radioButtonNewRec = new System.Windows.Forms.RadioButton();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPosHelper)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAttachCaptureDevice
            // 
            this.buttonAttachCaptureDevice.Location = new System.Drawing.Point(51, 53);
            this.buttonAttachCaptureDevice.Name = "buttonAttachCaptureDevice";
            this.buttonAttachCaptureDevice.Size = new System.Drawing.Size(170, 21);
            this.buttonAttachCaptureDevice.TabIndex = 73;
            this.buttonAttachCaptureDevice.Text = "Attach device to mixer";
            this.buttonAttachCaptureDevice.Click += new System.EventHandler(this.buttonAttachCaptureDevice_Click);
            // 
            // buttonDetachCaptureDevice
            // 
            this.buttonDetachCaptureDevice.Location = new System.Drawing.Point(51, 79);
            this.buttonDetachCaptureDevice.Name = "buttonDetachCaptureDevice";
            this.buttonDetachCaptureDevice.Size = new System.Drawing.Size(170, 21);
            this.buttonDetachCaptureDevice.TabIndex = 72;
            this.buttonDetachCaptureDevice.Text = "Detach device from mixer";
            this.buttonDetachCaptureDevice.Click += new System.EventHandler(this.buttonDetachCaptureDevice_Click);
            // 
            // comboCaptureDevices
            // 
            this.comboCaptureDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCaptureDevices.Location = new System.Drawing.Point(12, 20);
            this.comboCaptureDevices.Name = "comboCaptureDevices";
            this.comboCaptureDevices.Size = new System.Drawing.Size(248, 21);
            this.comboCaptureDevices.TabIndex = 2;
            // 
            // buttonAttachLoopbackDevice
            // 
            this.buttonAttachLoopbackDevice.Location = new System.Drawing.Point(51, 54);
            this.buttonAttachLoopbackDevice.Name = "buttonAttachLoopbackDevice";
            this.buttonAttachLoopbackDevice.Size = new System.Drawing.Size(170, 21);
            this.buttonAttachLoopbackDevice.TabIndex = 73;
            this.buttonAttachLoopbackDevice.Text = "Attach device to mixer";
            this.buttonAttachLoopbackDevice.Click += new System.EventHandler(this.buttonAttachLoopbackDevice_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonAttachLoopbackDevice);
            this.groupBox4.Controls.Add(this.buttonDetachLoopbackDevice);
            this.groupBox4.Controls.Add(this.comboLoopbackDevices);
            this.groupBox4.Location = new System.Drawing.Point(289, 56);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(272, 111);
            this.groupBox4.TabIndex = 91;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Loopback devices";
            // 
            // buttonDetachLoopbackDevice
            // 
            this.buttonDetachLoopbackDevice.Location = new System.Drawing.Point(51, 81);
            this.buttonDetachLoopbackDevice.Name = "buttonDetachLoopbackDevice";
            this.buttonDetachLoopbackDevice.Size = new System.Drawing.Size(170, 21);
            this.buttonDetachLoopbackDevice.TabIndex = 72;
            this.buttonDetachLoopbackDevice.Text = "Detach device from mixer";
            this.buttonDetachLoopbackDevice.Click += new System.EventHandler(this.buttonDetachLoopbackDevice_Click);
            // 
            // comboLoopbackDevices
            // 
            this.comboLoopbackDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLoopbackDevices.Location = new System.Drawing.Point(12, 21);
            this.comboLoopbackDevices.Name = "comboLoopbackDevices";
            this.comboLoopbackDevices.Size = new System.Drawing.Size(248, 21);
            this.comboLoopbackDevices.TabIndex = 2;
            // 
            // labelVuMeterRight
            // 
            this.labelVuMeterRight.BackColor = System.Drawing.Color.Black;
            this.labelVuMeterRight.Location = new System.Drawing.Point(8, 325);
            this.labelVuMeterRight.Name = "labelVuMeterRight";
            this.labelVuMeterRight.Size = new System.Drawing.Size(553, 12);
            this.labelVuMeterRight.TabIndex = 90;
            this.labelVuMeterRight.Visible = false;
            // 
            // labelVuMeterLeft
            // 
            this.labelVuMeterLeft.BackColor = System.Drawing.Color.Black;
            this.labelVuMeterLeft.Location = new System.Drawing.Point(8, 313);
            this.labelVuMeterLeft.Name = "labelVuMeterLeft";
            this.labelVuMeterLeft.Size = new System.Drawing.Size(553, 12);
            this.labelVuMeterLeft.TabIndex = 89;
            this.labelVuMeterLeft.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.comboBoxEncodeModes);
            this.groupBox3.Controls.Add(this.comboBoxOutputFormats);
            this.groupBox3.Location = new System.Drawing.Point(567, 56);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(272, 111);
            this.groupBox3.TabIndex = 88;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Output format settings";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 16);
            this.label2.TabIndex = 74;
            this.label2.Text = "Encode mode";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 16);
            this.label1.TabIndex = 73;
            this.label1.Text = "Sound format";
            // 
            // comboBoxEncodeModes
            // 
            this.comboBoxEncodeModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncodeModes.Location = new System.Drawing.Point(16, 81);
            this.comboBoxEncodeModes.Name = "comboBoxEncodeModes";
            this.comboBoxEncodeModes.Size = new System.Drawing.Size(248, 21);
            this.comboBoxEncodeModes.TabIndex = 72;
            // 
            // comboBoxOutputFormats
            // 
            this.comboBoxOutputFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputFormats.Location = new System.Drawing.Point(16, 33);
            this.comboBoxOutputFormats.Name = "comboBoxOutputFormats";
            this.comboBoxOutputFormats.Size = new System.Drawing.Size(248, 21);
            this.comboBoxOutputFormats.TabIndex = 71;
            this.comboBoxOutputFormats.SelectedIndexChanged += new System.EventHandler(this.comboBoxOutputFormats_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelPlaybackPosition);
            this.groupBox2.Controls.Add(this.labelDuration);
            this.groupBox2.Controls.Add(this.labelSize);
            this.groupBox2.Controls.Add(this.buttonStop);
            this.groupBox2.Controls.Add(this.buttonPause);
            this.groupBox2.Controls.Add(this.buttonPlay);
            this.groupBox2.Location = new System.Drawing.Point(567, 313);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(272, 161);
            this.groupBox2.TabIndex = 87;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Recorded sound";
            // 
            // labelPlaybackPosition
            // 
            this.labelPlaybackPosition.Location = new System.Drawing.Point(57, 79);
            this.labelPlaybackPosition.Name = "labelPlaybackPosition";
            this.labelPlaybackPosition.Size = new System.Drawing.Size(160, 16);
            this.labelPlaybackPosition.TabIndex = 73;
            this.labelPlaybackPosition.Text = "Playback position: 00:00.000";
            this.labelPlaybackPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDuration
            // 
            this.labelDuration.Location = new System.Drawing.Point(57, 49);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(160, 16);
            this.labelDuration.TabIndex = 72;
            this.labelDuration.Text = "Recording duration: 00:00.000";
            this.labelDuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSize
            // 
            this.labelSize.Location = new System.Drawing.Point(17, 23);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(240, 12);
            this.labelSize.TabIndex = 71;
            this.labelSize.Text = "Recording size in bytes: 0";
            this.labelSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonStop
            // 
            this.buttonStop.Enabled = false;
            this.buttonStop.Location = new System.Drawing.Point(184, 109);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(80, 24);
            this.buttonStop.TabIndex = 67;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.Enabled = false;
            this.buttonPause.Location = new System.Drawing.Point(97, 109);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(80, 24);
            this.buttonPause.TabIndex = 66;
            this.buttonPause.Text = "Pause";
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.Enabled = false;
            this.buttonPlay.Location = new System.Drawing.Point(10, 109);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(80, 24);
            this.buttonPlay.TabIndex = 65;
            this.buttonPlay.Text = "Play";
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonAttachCaptureDevice);
            this.groupBox1.Controls.Add(this.buttonDetachCaptureDevice);
            this.groupBox1.Controls.Add(this.comboCaptureDevices);
            this.groupBox1.Location = new System.Drawing.Point(11, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 111);
            this.groupBox1.TabIndex = 86;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Capture devices";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(51, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(732, 44);
            this.label10.TabIndex = 85;
            this.label10.Text = resources.GetString("label10.Text");
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // audioSoundRecorder1
            // 
            this.audioSoundRecorder1.EncodeAacCustomString = null;
            this.audioSoundRecorder1.EncodeAacMode = AudioSoundRecorder.enumAacEncodeModes.AACMODE_CBRHIGH;
            this.audioSoundRecorder1.EncodeAacQuality = 0;
            this.audioSoundRecorder1.EncodeAacWrapInMP4 = false;
            this.audioSoundRecorder1.EncodeFormatForCdRipping = AudioSoundRecorder.enumEncodingFormats.ENCFMT_WAV;
            this.audioSoundRecorder1.EncodeFormatForExporting = AudioSoundRecorder.enumEncodingFormats.ENCFMT_WAV;
            this.audioSoundRecorder1.EncodeFormatForRecording = AudioSoundRecorder.enumEncodingFormats.ENCFMT_WAV;
            this.audioSoundRecorder1.EncodeMp3ABR = 0;
            this.audioSoundRecorder1.EncodeMp3CBR = 0;
            this.audioSoundRecorder1.EncodeMp3CustomString = null;
            this.audioSoundRecorder1.EncodeMp3Downmix = false;
            this.audioSoundRecorder1.EncodeMp3Mode = AudioSoundRecorder.enumMp3EncodeModes.MP3MODE_CBR;
            this.audioSoundRecorder1.EncodeMp3Presets = AudioSoundRecorder.enumMp3EncodePresets.MP3PRESET_NONE;
            this.audioSoundRecorder1.EncodeOggBitrate = 0;
            this.audioSoundRecorder1.EncodeOggCustomString = null;
            this.audioSoundRecorder1.EncodeOggDownmix = false;
            this.audioSoundRecorder1.EncodeOggMode = AudioSoundRecorder.enumOggEncodeModes.OGGMODE_QUALITYVBR;
            this.audioSoundRecorder1.EncodeOggQuality = 0;
            this.audioSoundRecorder1.EncodeOggResampleFreq = 0;
            this.audioSoundRecorder1.EncodeWmaCBR = -1;
            this.audioSoundRecorder1.EncodeWmaMode = AudioSoundRecorder.enumWmaEncodeModes.WMAMODE_QUALITYVBR;
            this.audioSoundRecorder1.EncodeWmaVBRQuality = 100;
            this.audioSoundRecorder1.Location = new System.Drawing.Point(789, 2);
            this.audioSoundRecorder1.Name = "audioSoundRecorder1";
            this.audioSoundRecorder1.SilenceThreshold = ((short)(0));
            this.audioSoundRecorder1.Size = new System.Drawing.Size(48, 48);
            this.audioSoundRecorder1.TabIndex = 93;
            this.audioSoundRecorder1.RecordingSize += new AudioSoundRecorder.AudioSoundRecorder.RecordingSizeEventHandler(this.audioSoundRecorder1_RecordingSize);
            this.audioSoundRecorder1.RecordingFinalizationDone += new AudioSoundRecorder.AudioSoundRecorder.RecordingFinalizationDoneEventHandler(this.audioSoundRecorder1_RecordingFinalizationDone);
            this.audioSoundRecorder1.RecordingDuration += new AudioSoundRecorder.AudioSoundRecorder.RecordingDurationEventHandler(this.audioSoundRecorder1_RecordingDuration);
            this.audioSoundRecorder1.VUMeterValueChange += new AudioSoundRecorder.AudioSoundRecorder.VUMeterValueChangeEventHandler(this.audioSoundRecorder1_VUMeterValueChange);
            this.audioSoundRecorder1.SoundPlaybackPlaying += new AudioSoundRecorder.AudioSoundRecorder.EventHandler(this.audioSoundRecorder1_SoundPlaybackPlaying);
            this.audioSoundRecorder1.RecordingStarted += new AudioSoundRecorder.AudioSoundRecorder.EventHandler(this.audioSoundRecorder1_RecordingStarted);
            this.audioSoundRecorder1.SoundPlaybackDone += new AudioSoundRecorder.AudioSoundRecorder.EventHandler(this.audioSoundRecorder1_SoundPlaybackDone);
            this.audioSoundRecorder1.SoundPlaybackStopped += new AudioSoundRecorder.AudioSoundRecorder.EventHandler(this.audioSoundRecorder1_SoundPlaybackStopped);
            // 
            // pictureBoxPosHelper
            // 
            this.pictureBoxPosHelper.BackColor = System.Drawing.Color.Black;
            this.pictureBoxPosHelper.Location = new System.Drawing.Point(8, 343);
            this.pictureBoxPosHelper.Name = "pictureBoxPosHelper";
            this.pictureBoxPosHelper.Size = new System.Drawing.Size(553, 133);
            this.pictureBoxPosHelper.TabIndex = 92;
            this.pictureBoxPosHelper.TabStop = false;
            this.pictureBoxPosHelper.Visible = false;
            // 
            // buttonStopRecording
            // 
            this.buttonStopRecording.Enabled = false;
            this.buttonStopRecording.Location = new System.Drawing.Point(301, 269);
            this.buttonStopRecording.Name = "buttonStopRecording";
            this.buttonStopRecording.Size = new System.Drawing.Size(123, 35);
            this.buttonStopRecording.TabIndex = 95;
            this.buttonStopRecording.Text = "Stop recording";
            this.buttonStopRecording.Click += new System.EventHandler(this.buttonStopRecording_Click);
            // 
            // buttonStartRecording
            // 
            this.buttonStartRecording.Location = new System.Drawing.Point(148, 269);
            this.buttonStartRecording.Name = "buttonStartRecording";
            this.buttonStartRecording.Size = new System.Drawing.Size(123, 35);
            this.buttonStartRecording.TabIndex = 94;
            this.buttonStartRecording.Text = "Start recording";
            this.buttonStartRecording.Click += new System.EventHandler(this.buttonStartRecording_Click);
            // 
            // timerFinal
            // 
            this.timerFinal.Tick += new System.EventHandler(this.timerFinal_Tick);
            // 
            // listBoxAttachedDevices
            // 
            this.listBoxAttachedDevices.FormattingEnabled = true;
            this.listBoxAttachedDevices.Location = new System.Drawing.Point(8, 192);
            this.listBoxAttachedDevices.Name = "listBoxAttachedDevices";
            this.listBoxAttachedDevices.Size = new System.Drawing.Size(553, 69);
            this.listBoxAttachedDevices.TabIndex = 96;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(255, 13);
            this.label3.TabIndex = 97;
            this.label3.Text = "Input devices currently attached to the Wasapi mixer";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButtonAppendRec);
            this.groupBox5.Controls.Add(this.radioButtonNewRec);
            this.groupBox5.Location = new System.Drawing.Point(567, 175);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(272, 125);
            this.groupBox5.TabIndex = 98;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Recording mode";
            // 
            // radioButtonAppendRec
            // 
            this.radioButtonAppendRec.AutoSize = true;
            this.radioButtonAppendRec.Location = new System.Drawing.Point(57, 60);
            this.radioButtonAppendRec.Name = "radioButtonAppendRec";
            this.radioButtonAppendRec.Size = new System.Drawing.Size(109, 17);
            this.radioButtonAppendRec.TabIndex = 77;
            this.radioButtonAppendRec.Text = "Append recording";
            this.radioButtonAppendRec.UseVisualStyleBackColor = true;
            this.radioButtonAppendRec.CheckedChanged += new System.EventHandler(this.radioButtonAppendRec_CheckedChanged);
            // 
            // radioButtonNewRec
            // 
            this.radioButtonNewRec.AutoSize = true;
            this.radioButtonNewRec.Checked = true;
            this.radioButtonNewRec.Location = new System.Drawing.Point(57, 32);
            this.radioButtonNewRec.Name = "radioButtonNewRec";
            this.radioButtonNewRec.Size = new System.Drawing.Size(94, 17);
            this.radioButtonNewRec.TabIndex = 76;
            this.radioButtonNewRec.TabStop = true;
            this.radioButtonNewRec.Text = "New recording";
            this.radioButtonNewRec.UseVisualStyleBackColor = true;
            this.radioButtonNewRec.CheckedChanged += new System.EventHandler(this.radioButtonNewRec_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 484);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.listBoxAttachedDevices);
            this.Controls.Add(this.buttonStopRecording);
            this.Controls.Add(this.buttonStartRecording);
            this.Controls.Add(this.audioSoundRecorder1);
            this.Controls.Add(this.pictureBoxPosHelper);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.labelVuMeterRight);
            this.Controls.Add(this.labelVuMeterLeft);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label10);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wasapi input mixer recorder";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPosHelper)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
        #endregion

        private System.Windows.Forms.Button buttonAttachCaptureDevice;
        private System.Windows.Forms.Button buttonDetachCaptureDevice;
        private System.Windows.Forms.ComboBox comboCaptureDevices;
        private System.Windows.Forms.Button buttonAttachLoopbackDevice;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonDetachLoopbackDevice;
        private System.Windows.Forms.ComboBox comboLoopbackDevices;
        private System.Windows.Forms.Label labelVuMeterRight;
        private System.Windows.Forms.Label labelVuMeterLeft;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxEncodeModes;
        private System.Windows.Forms.ComboBox comboBoxOutputFormats;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelPlaybackPosition;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label10;
        private AudioSoundRecorder.AudioSoundRecorder audioSoundRecorder1;
        private System.Windows.Forms.PictureBox pictureBoxPosHelper;
        private System.Windows.Forms.Button buttonStopRecording;
        private System.Windows.Forms.Button buttonStartRecording;
        private System.Windows.Forms.Timer timerFinal;
        private System.Windows.Forms.ListBox listBoxAttachedDevices;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButtonAppendRec;
        private System.Windows.Forms.RadioButton radioButtonNewRec;
    }
}
