/*
 * Records a short session through FormDriver and then checks playback by the text of the position
 * label: it must move while playing, hold while paused, move again after resuming, and return to
 * zero on stop or at the end of the file. The last test instead closes the form while recording
 * and checks that the WAV file is still written.
 */
namespace WasapiInputMixerRecorder.Tests
{
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    public class PlaybackTests
    {
        /// <summary>
        /// The label text at position zero, used to see both that playback has moved and that it
        /// has come back.
        /// </summary>
        private const string Start = "Playback position: 00:00.000";

        [Fact]
        public void PlayPauseResumeAndStop()
        {
            using (var driver = new FormDriver(("record/Mic", 100, 100), ("loopback/Speakers", 0, 0)))
            {
                var position = driver.Get<Label>("labelPlaybackPosition");
                driver.Record(2000);
                driver.Click("buttonPlay");
                driver.Pump(300);
                Assert.NotEqual(Start, position.Text);

                driver.Click("buttonPause");
                Assert.Equal("Resume", driver.Get<Button>("buttonPause").Text);
                // The first pause lets the label settle after pausing, so the held value is read
                // only once it should stop changing.
                driver.Pump(200);
                string strHeld = position.Text;
                driver.Pump(300);
                Assert.Equal(strHeld, position.Text);

                driver.Click("buttonPause");
                driver.Pump(300);
                Assert.NotEqual(strHeld, position.Text);

                driver.Click("buttonStop");
                driver.Pump(200);
                Assert.Equal(Start, position.Text);
            }
        }

        [Fact]
        public void PlaybackStopsByItselfAtTheEnd()
        {
            using (var driver = new FormDriver(("record/Mic", 100, 100), ("loopback/Speakers", 0, 0)))
            {
                var position = driver.Get<Label>("labelPlaybackPosition");
                driver.Record(400);
                driver.Click("buttonPlay");
                // The first wait lets playback start; the second waits for the label to fall back
                // to zero once the 400 ms recording has run out.
                driver.PumpUntil(() => position.Text != Start, 1000);
                driver.PumpUntil(() => position.Text == Start, 3000);
                driver.Pump(200);
                Assert.Equal(Start, position.Text);
                // timer1 is a non-public field read by reflection; the Timer type here is the
                // Windows Forms one brought in by the using directive.
                var timer1 = (Timer)typeof(Form1).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(driver.Form);
                Assert.False(timer1.Enabled);
            }
        }

        [Fact]
        public void ClosingWhileRecordingWritesTheFile()
        {
            using (var driver = new FormDriver(("record/Mic", 100, 100), ("loopback/Speakers", 0, 0)))
            {
                driver.Click("buttonAttachCaptureDevice");
                driver.Click("buttonStartRecording");
                driver.Pump(300);
                // Only the capture device is attached; the form was shown modeless, so Close
                // disposes it at once.
                driver.Form.Close();

                Assert.True(driver.Form.IsDisposed);
                // The file holds samples of 100 only if the recording taken up to the close was
                // saved.
                Assert.Contains(FormDriver.Decode(Path.Combine(FormDriver.Home, "SimpleRecord.wav")), s => s == 100);
            }
        }
    }
}
