// Stand-in for the recorder component's playback of the recorded sound, on playback device 0,
// which outputs nothing: the position advances in real time over the sound's length.
namespace AudioSoundRecorder
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    public class RecordedSound
    {
        private readonly AudioSoundRecorder m_recorder;
        private readonly Stopwatch m_position = new Stopwatch();
        internal readonly Timer Timer = new Timer { Interval = 50 };

        /// <summary>The sound that the last recording finalized: interleaved 16-bit stereo samples at 44100 Hz.</summary>
        internal short[] Samples = new short[0];

        internal RecordedSound(AudioSoundRecorder recorder)
        {
            m_recorder = recorder;
            Timer.Tick += delegate
            {
                if (m_position.ElapsedMilliseconds < LengthMs)
                    return;
                m_position.Reset();
                Timer.Stop();
                m_recorder.OnSoundPlaybackDone();
            };
        }

        private long LengthMs { get { return Samples.Length / 2 * 1000L / 44100; } }

        public void Play()
        {
            m_position.Restart();
            Timer.Start();
            m_recorder.OnSoundPlaybackPlaying();
        }

        public void Pause() { m_position.Stop(); }

        public void Resume() { m_position.Start(); }

        public void Stop()
        {
            m_position.Reset();
            Timer.Stop();
            m_recorder.OnSoundPlaybackStopped();
        }

        public string PositionStringGet(bool bShowHours, bool bShowMs, string strSeparator, string strMsSeparator, int nDecimals)
        {
            return m_recorder.FromMsToFormattedTime((int)Math.Min(m_position.ElapsedMilliseconds, LengthMs), bShowHours, bShowMs, strSeparator, strMsSeparator, nDecimals);
        }
    }
}
