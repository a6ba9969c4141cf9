/*
 * Runs the real form in-process for the tests: the constructor writes one WAV file per fake device
 * into a fresh temporary folder, points WASAPI_DEVICES at it, clears SimpleRecord.* from Home and
 * shows Form1, while a 50 ms timer closes message boxes and keeps their texts. Tests then act
 * through Get, Click and Pump, each of which keeps the message loop running so that handlers,
 * timers and message boxes progress on this thread. Record and Decode build on these to make a
 * recording and read a saved file back as samples through ffmpeg. Dispose closes the form and
 * deletes the device folder.
 */
namespace WasapiInputMixerRecorder.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Runs Form1 as Program does, on the display that xvfb-run gives, with device files made by the
    /// test. Message boxes are closed as they open, and their texts kept in Messages.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        /// <summary>The folder where Form1 writes SimpleRecord.*: HOME, set by test.runsettings.</summary>
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public readonly Form1 Form;
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// A new Guid for each driver keeps the device folders of successive tests apart.
        /// </summary>
        private readonly string m_strDevices = Path.Combine(Path.GetTempPath(), "wimr-devices-" + Guid.NewGuid());
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread whenever messages are processed, including
        /// inside the modal loop of a message box, so it can close boxes that the form shows while
        /// the form is blocked in their Show call.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_messageBoxCloser = new System.Windows.Forms.Timer { Interval = 50 };

        /// <param name="devices">Each device: "record/NAME" or "loopback/NAME", and its constant left and right sample.</param>
        public FormDriver(params (string strDevice, short nLeft, short nRight)[] devices)
        {
            Directory.CreateDirectory(Path.Combine(m_strDevices, "record"));
            Directory.CreateDirectory(Path.Combine(m_strDevices, "loopback"));
            foreach (var device in devices)
                WriteWav(Path.Combine(m_strDevices, device.strDevice + ".wav"), device.nLeft, device.nRight);
            // Set before the form is created, so the value is in place whenever the form reads it.
            Environment.SetEnvironmentVariable("WASAPI_DEVICES", m_strDevices);

            Directory.CreateDirectory(Home);
            // Both files and directories are removed, because one test creates a directory named
            // SimpleRecord.wav.
            foreach (string strFile in Directory.GetFileSystemEntries(Home, "SimpleRecord.*"))
                if (Directory.Exists(strFile)) Directory.Delete(strFile); else File.Delete(strFile);

            m_messageBoxCloser.Tick += delegate
            {
                // OpenForms is copied first because closing a form removes it from that collection
                // during the loop.
                foreach (Form form in new ArrayList(Application.OpenForms))
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        // The text is read by reflection from a non-public field of the message
                        // box form; if the field is absent, GetField returns null and the tick
                        // throws.
                        Messages.Add((string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
            };
            m_messageBoxCloser.Start();
            Form = new Form1();
            Form.Show();
            // A short pump lets the shown form process its startup messages before a test touches
            // it.
            Pump(100);
        }

        /// <summary>One second of 16-bit, 44100 Hz stereo sound with the same sample throughout.</summary>
        private static void WriteWav(string strPathname, short nLeft, short nRight)
        {
            using (var writer = new BinaryWriter(File.Create(strPathname)))
            {
                const int nFrames = 44100;
                writer.Write(new[] { 'R', 'I', 'F', 'F' });
                // The RIFF size counts everything after this field: the 36 bytes of the WAVE tag,
                // fmt chunk and data header, plus 44100 frames of 4 bytes, which is 176400.
                writer.Write(36 + nFrames * 4);
                writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                // The fmt chunk is 16 bytes: format 1 (PCM), 2 channels, 44100 Hz, 176400 bytes
                // per second, 4-byte frames and 16 bits per sample.
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)2);
                writer.Write(44100);
                writer.Write(44100 * 4);
                writer.Write((short)4);
                writer.Write((short)16);
                writer.Write(new[] { 'd', 'a', 't', 'a' });
                writer.Write(nFrames * 4);
                for (int i = 0; i < nFrames; i++)
                {
                    // Left comes before right in each frame, as interleaved stereo PCM requires.
                    writer.Write(nLeft);
                    writer.Write(nRight);
                }
            }
        }

        public T Get<T>(string strName) where T : Control
        {
            // Find also searches nested controls; a missing name throws on [0], and a control of
            // another type throws on the cast.
            return (T)Form.Controls.Find(strName, true)[0];
        }

        public void Click(string strButton)
        {
            Get<Button>(strButton).PerformClick();
            // The pump after PerformClick lets messages posted by the click handler run before the
            // caller checks the outcome.
            Pump(20);
        }

        public void Pump(int nMilliseconds)
        {
            // A condition that is never true turns PumpUntil into a pump of fixed length.
            PumpUntil(() => false, nMilliseconds);
        }

        public void PumpUntil(Func<bool> done, int nTimeoutMilliseconds = 20000)
        {
            var watch = Stopwatch.StartNew();
            // Returns on timeout without failing, so callers must assert the awaited state
            // afterwards; done is checked before each round, so a condition that is already true
            // pumps nothing.
            while (!done() && watch.ElapsedMilliseconds < nTimeoutMilliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Attaches the first capture and the first loopback device, records for a while and waits for the saved message.</summary>
        public void Record(int nMilliseconds)
        {
            Click("buttonAttachCaptureDevice");
            Click("buttonAttachLoopbackDevice");
            // Counting messages before the start makes the wait below react only to a message
            // raised after this point. A repeated attach click adds no second capture entry, as
            // AttachAndDetachCaptureAndLoopbackDevices checks, so Record can be called twice on
            // one driver.
            int nMessages = Messages.Count;
            Click("buttonStartRecording");
            Pump(nMilliseconds);
            Click("buttonStopRecording");
            PumpUntil(() => Messages.Count > nMessages);
            Assert.StartsWith("Recording session saved into ", Messages[Messages.Count - 1]);
        }

        /// <summary>Decodes a file with ffmpeg into 16-bit, 44100 Hz stereo samples.</summary>
        public static short[] Decode(string strPathname)
        {
            // ffmpeg writes raw little-endian 16-bit stereo at 44100 Hz to standard output, so any
            // input format comes back as comparable interleaved samples.
            var info = new ProcessStartInfo("ffmpeg", "-nostdin -v error -i \"" + strPathname + "\" -f s16le -ar 44100 -ac 2 -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            using (var output = new MemoryStream())
            {
                // Standard output is read to the end before waiting for exit, so ffmpeg never
                // stalls on a full pipe.
                process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                // An odd trailing byte is dropped by the division; BlockCopy uses the machine byte
                // order, which matches s16le on little-endian hosts.
                var samples = new short[output.Length / 2];
                Buffer.BlockCopy(output.ToArray(), 0, samples, 0, samples.Length * 2);
                return samples;
            }
        }

        public void Dispose()
        {
            // Some tests have already closed the form, and then closing it again is skipped.
            if (!Form.IsDisposed)
                Form.Close();
            // Pumping after the close lets closing handlers and any last message box finish before
            // the timer that dismisses boxes is disposed.
            Pump(50);
            m_messageBoxCloser.Dispose();
            Directory.Delete(m_strDevices, true);
        }
    }
}
