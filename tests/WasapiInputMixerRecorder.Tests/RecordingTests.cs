/*
 * Records through FormDriver with devices that play constant samples, then decodes the saved file
 * with ffmpeg to check the mix, the append mode and MP3 output, and checks the messages for a
 * start with nothing attached and for a file that cannot be written. Each driver starts from a
 * Home without SimpleRecord.* entries, so every file read back was written by the same test.
 */
namespace WasapiInputMixerRecorder.Tests
{
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class RecordingTests
    {
        private static readonly string Wav = Path.Combine(FormDriver.Home, "SimpleRecord.wav");

        [Fact]
        public void RecordingWritesTheClippedSumOfTheAttachedDevices()
        {
            using (var driver = new FormDriver(("record/Mic", 30000, -2000), ("loopback/Speakers", 5000, 400)))
            {
                driver.Record(500);

                // The expected path joins Home and the file name with a backslash.
                Assert.Equal("Recording session saved into " + FormDriver.Home + "\\SimpleRecord.wav", driver.Messages.Single());
                short[] samples = FormDriver.Decode(Wav);
                // 500 ms of recording must give more than a fifth of a second of stereo samples,
                // that is more than 2 * 44100 / 5 = 17640.
                Assert.True(samples.Length > 2 * 44100 / 5);
                for (int i = 0; i < samples.Length; i += 2)
                    Assert.True(samples[i] == short.MaxValue && samples[i + 1] == -1600, "frame " + i / 2);
                // Every decoded sample is two bytes, so the size label must equal the whole data
                // length of the WAV file.
                Assert.Equal("Recording size in bytes: " + samples.Length * 2, driver.Get<Label>("labelSize").Text);
                Assert.NotEqual("Recording duration: 00:00.000", driver.Get<Label>("labelDuration").Text);
            }
        }

        [Fact]
        public void AppendModeAddsTheNewRecordingAfterTheFile()
        {
            using (var driver = new FormDriver(("record/Mic", 100, 100), ("loopback/Speakers", 0, 0)))
            {
                driver.Record(300);
                int nFirst = FormDriver.Decode(Wav).Length;
                driver.Get<RadioButton>("radioButtonAppendRec").Checked = true;
                driver.Record(300);

                string strSize = driver.Get<Label>("labelSize").Text.Split(' ').Last();
                // After the second recording the size label gives only the new part in bytes;
                // halving turns it into samples, which must add to the first file's count.
                Assert.Equal(nFirst + int.Parse(strSize) / 2, FormDriver.Decode(Wav).Length);
            }
        }

        [Fact]
        public void Mp3RecordingGoesThroughLame()
        {
            using (var driver = new FormDriver(("record/Mic", 8000, 8000), ("loopback/Speakers", 0, 0)))
            {
                // Index 1 is the format whose output is SimpleRecord.mp3.
                driver.Get<ComboBox>("comboBoxOutputFormats").SelectedIndex = 1;
                driver.Record(500);

                string strMp3 = Path.Combine(FormDriver.Home, "SimpleRecord.mp3");
                // MP3 coding is lossy, so the test looks for samples above half the input level
                // instead of an exact 8000.
                Assert.Contains(FormDriver.Decode(strMp3), s => s > 4000);
                var probe = new ProcessStartInfo("ffprobe", "-v error -select_streams a:0 -show_entries stream=codec_name -of default=nw=1:nk=1 \"" + strMp3 + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process process = Process.Start(probe))
                    Assert.Equal("mp3", process.StandardOutput.ReadToEnd().Trim());
            }
        }

        [Fact]
        public void StartingWithNoDeviceAttachedWritesNoFile()
        {
            using (var driver = new FormDriver(("record/Mic", 100, 100), ("loopback/Speakers", 0, 0)))
            {
                // Starting with nothing attached must fail with a message instead of recording.
                driver.Click("buttonStartRecording");
                driver.PumpUntil(() => driver.Messages.Count > 0);

                Assert.Equal("Cannot start recording because no device has been attached to the mixer", driver.Messages.Single());
                // The driver cleared Home, so the missing file shows that nothing was written.
                Assert.False(File.Exists(Wav));
                Assert.True(driver.Get<Button>("buttonStartRecording").Enabled);
            }
        }

        [Fact]
        public void AFileThatCannotBeWrittenReportsTheError()
        {
            using (var driver = new FormDriver(("record/Mic", 100, 100), ("loopback/Speakers", 0, 0)))
            {
                // A directory at the output path keeps the file from being created.
                Directory.CreateDirectory(Wav);
                driver.Click("buttonAttachCaptureDevice");
                driver.Click("buttonStartRecording");
                driver.Pump(200);
                driver.Click("buttonStopRecording");
                driver.PumpUntil(() => driver.Messages.Count > 0);

                // No other message is expected, so the error takes the place of the saved message.
                Assert.Equal("Recording session failed due to error ERR_ENCODING_FAILED", driver.Messages.Single());
            }
        }
    }
}
