// Stand-in for the recorder component's displays, made of plain Windows Forms controls: graphic
// bars for the VU meters and a waveform view of the recorded sound.
namespace AudioSoundRecorder
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class DisplayVUMeter
    {
        /// <summary>VUMeterValueChange is raised only once Create was called.</summary>
        internal bool Created;

        public void Create(IntPtr hWndParent) { Created = true; }
    }

    internal class GraphicBar : Control
    {
        public int Min, Max, Value;
        public GRAPHIC_BAR_SETTINGS Settings;

        public GraphicBar() { BackColor = Color.Black; }

        protected override void OnPaint(PaintEventArgs e)
        {
            // GRBAROR_VERTICAL_BOTTOMTOTOP: the bar fills from the bottom edge.
            int nHeight = Max > Min ? (int)((long)(Value - Min) * Height / (Max - Min)) : 0;
            e.Graphics.FillRectangle(Brushes.Lime, 0, Height - nHeight, Width, nHeight);
        }
    }

    public class GraphicBarsManager
    {
        private readonly Dictionary<IntPtr, GraphicBar> m_bars = new Dictionary<IntPtr, GraphicBar>();

        /// <summary>Adds a bar at that rectangle of the parent window and gives its handle.</summary>
        public IntPtr Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            var bar = new GraphicBar { Bounds = new Rectangle(nLeft, nTop, nWidth, nHeight) };
            Control.FromHandle(hWndParent).Controls.Add(bar);
            m_bars[bar.Handle] = bar;
            return bar.Handle;
        }

        public void SetRange(IntPtr hWnd, int nMin, int nMax)
        {
            m_bars[hWnd].Min = nMin;
            m_bars[hWnd].Max = nMax;
        }

        public void SetValue(IntPtr hWnd, int nValue)
        {
            GraphicBar bar = m_bars[hWnd];
            bar.Value = Math.Max(bar.Min, Math.Min(bar.Max, nValue));
            bar.Invalidate();
        }

        public void GetGraphicalSettings(IntPtr hWnd, ref GRAPHIC_BAR_SETTINGS settings) { settings = m_bars[hWnd].Settings; }

        public void SetGraphicalSettings(IntPtr hWnd, GRAPHIC_BAR_SETTINGS settings) { m_bars[hWnd].Settings = settings; }
    }

    internal class WaveformView : Control
    {
        /// <summary>For each pixel column: the lowest and highest left sample, then the lowest and highest right sample.</summary>
        public short[] Peaks = new short[0];

        public WaveformView() { BackColor = Color.Black; }

        protected override void OnPaint(PaintEventArgs e)
        {
            // WAVEFORM_SEPARATEVERTICAL: the left channel above, the right channel below.
            int nHalf = Height / 2;
            for (int x = 0; x < Peaks.Length / 4; x++)
                for (int ch = 0; ch < 2; ch++)
                {
                    int nMid = ch * nHalf + nHalf / 2;
                    e.Graphics.DrawLine(Pens.Lime, x, nMid - Peaks[4 * x + 2 * ch + 1] * nHalf / 65536,
                        x, nMid - Peaks[4 * x + 2 * ch] * nHalf / 65536);
                }
        }
    }

    public class DisplayWaveformAnalyzer
    {
        private readonly AudioSoundRecorder m_recorder;
        private WaveformView m_view;
        private bool m_bScrollbarsDuringPlayback;
        private WANALYZER_GENERAL_SETTINGS m_general;
        private WANALYZER_SCROLLBARS_SETTINGS m_scrollbars;
        private WANALYZER_WAVEFORM_SETTINGS m_wave;

        internal DisplayWaveformAnalyzer(AudioSoundRecorder recorder) { m_recorder = recorder; }

        public void Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_view = new WaveformView { Bounds = new Rectangle(nLeft, nTop, nWidth, nHeight) };
            Control.FromHandle(hWndParent).Controls.Add(m_view);
        }

        public void EnableScrollbarsDuringPlayback(bool bEnable) { m_bScrollbarsDuringPlayback = bEnable; }

        public void SettingsGeneralGet(ref WANALYZER_GENERAL_SETTINGS settings) { settings = m_general; }
        public void SettingsGeneralSet(WANALYZER_GENERAL_SETTINGS settings) { m_general = settings; }
        public void SettingsScrollbarsGet(ref WANALYZER_SCROLLBARS_SETTINGS settings) { settings = m_scrollbars; }
        public void SettingsScrollbarsSet(WANALYZER_SCROLLBARS_SETTINGS settings) { m_scrollbars = settings; }
        public void SettingsWaveGet(ref WANALYZER_WAVEFORM_SETTINGS settings) { settings = m_wave; }
        public void SettingsWaveSet(WANALYZER_WAVEFORM_SETTINGS settings) { m_wave = settings; }

        /// <summary>Draws the recorded sound: for each pixel column, the peaks of the samples that fall in it.</summary>
        public void AnalyzeFullSound()
        {
            short[] samples = m_recorder.RecordedSound.Samples;
            int nColumns = m_view.Width;
            int nFrames = samples.Length / 2;
            var peaks = new short[4 * nColumns];
            for (int x = 0; x < nColumns && nFrames > 0; x++)
            {
                int nFirst = (int)((long)x * nFrames / nColumns);
                int nEnd = Math.Max(nFirst + 1, (int)((long)(x + 1) * nFrames / nColumns));
                for (int ch = 0; ch < 2; ch++)
                {
                    short nMin = short.MaxValue, nMax = short.MinValue;
                    for (int f = nFirst; f < nEnd; f++)
                    {
                        nMin = Math.Min(nMin, samples[2 * f + ch]);
                        nMax = Math.Max(nMax, samples[2 * f + ch]);
                    }
                    peaks[4 * x + 2 * ch] = nMin;
                    peaks[4 * x + 2 * ch + 1] = nMax;
                }
            }
            m_view.Peaks = peaks;
            m_view.Invalidate();
        }
    }
}
