using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using complexTool;
using polarTools;

namespace filterHose
{
    /// <summary>
    /// The main window: the time chart (id 0, the impulse response) above the frequency chart
    /// (id 1, level and phase) of the response entered in Manual Input.
    /// </summary>
    public partial class Form1 : Form
    {
        public int fs = 48000;
        public int N = 2048;
        /// <summary>
        /// The reference pressure in Pa; the response is r0 times the values Manual Input sends.
        /// </summary>
        public double r0 = 2e-5;
        public string regAdd = @"HKEY_CURRENT_USER\Software\filterHose";

        /// <summary>
        /// Even ids are time charts and odd ids frequency charts; nyqs[id / 2] is the Nyquist
        /// window of that pair.
        /// </summary>
        public DataSeries[] dss = new DataSeries[2];
        public DrawChart[] dcs = new DrawChart[2];
        public PictureBox[] pbs;
        public Nyquist[] nyqs = new Nyquist[1];

        public bool showTargetRange = false;
        public float targetLevel = 90, targetf0 = 20, targetf1 = 20000, targetRange = 6;

        /// <summary>
        /// The response as Manual Input sent it, N/2+1 bins; null until one is sent.
        /// </summary>
        freqRealImg[] fRI;

        public Form1()
        {
            InitializeComponent();
            pbs = new PictureBox[] { pb_time, pb_freq };
            for (int id = 0; id < dcs.Length; id++)
            {
                dcs[id] = new DrawChart()
                {
                    rect = new Rectangle(0, 0, pbs[id].Width, pbs[id].Height),
                    XOffsetL = 60, XOffsetR = 60, YOffsetT = 20, YOffsetB = 40,
                    Y1Color = Color.Blue, Y2Color = Color.Red
                };
            }
            dcs[0].graphName = "Impulse Response";
            dcs[0].XTitle = "Time";
            dcs[0].Y1Title = "Amplitude (Pa)";
            dcs[0].XGrid = dcs[0].YGrid = 10;
            dcs[1].graphName = "Frequency Response";
            dcs[1].XTitle = "Frequency (kHz)";
            dcs[1].Y1Title = "Level (dB)";
            dcs[1].Y2Title = "Phase (deg.)";
            dcs[1].XMin = 20;
            dcs[1].XMax = 20000;
            dcs[1].Y2Min = -180;
            dcs[1].Y2Max = 180;
            prepareGraphData(new int[] { 0, 1 });
        }

        /// <summary>
        /// The response shown: as sent, or with Min. Phase its minimum-phase version (magnitude
        /// kept), both in Pa.
        /// </summary>
        freqRealImg[] shownResponse()
        {
            if (fRI == null) return null;
            double[] phase = null;
            if (cb_minPhase.Checked)
                phase = cplxN.getMinimumPhase(fRI, N, fs);
            return fRI.Select((f, i) => new freqRealImg(f.freq,
                r0 * (phase == null ? f.amp : cplxN.Mag(f.amp) * new cplxN(phase[i])))).ToArray();
        }

        /// <summary>
        /// Rebuilds the series of each chart from the response, sets its ranges and matrices
        /// and draws it.
        /// </summary>
        public void prepareGraphData(int[] ids)
        {
            freqRealImg[] h = shownResponse();
            foreach (int id in ids)
            {
                if (id % 2 == 1)
                    prepareFreqData(id, h);
                else
                    prepareTimeData(id, h);
                Draw2Screen(id);
            }
        }

        /// <summary>
        /// Row 0 (log10 Hz, dB re r0), row 1 (log10 Hz, wrapped phase in degrees), row 2
        /// (log10 Hz, unwrapped phase), row 3 (real Pa, imaginary Pa); one column a bin.
        /// </summary>
        void prepareFreqData(int id, freqRealImg[] h)
        {
            DrawChart dc = dcs[id];
            int n = h == null ? 0 : h.Length;
            Point3[,] pa = new Point3[4, n];
            double unwrapped = 0, last = 0;
            float min = float.MaxValue, max = float.MinValue;
            for (int i = 0; i < n; i++)
            {
                float x = (float)Math.Log10(h[i].freq);
                float dB = (float)(20 * Math.Log10(cplxN.Mag(h[i].amp) / r0));
                double phase = cplxN.Phs(h[i].amp) * 180 / Math.PI;
                unwrapped = i == 0 ? phase : unwrapped + Math.IEEERemainder(phase - last, 360);
                last = phase;
                pa[0, i] = new Point3(x, dB, 0);
                pa[1, i] = new Point3(x, (float)phase, 0);
                pa[2, i] = new Point3(x, (float)unwrapped, 0);
                pa[3, i] = new Point3((float)h[i].amp.real, (float)h[i].amp.img, 0);
                if (h[i].freq >= dc.XMin && h[i].freq <= dc.XMax)
                {
                    min = Math.Min(min, dB);
                    max = Math.Max(max, dB);
                }
            }
            dss[id] = new DataSeries(pa);

            // The level range is fitted to the band and rounded outward to 10 dB.
            dc.Y1Min = min > max ? 0 : (float)Math.Floor(min / 10) * 10;
            dc.Y1Max = min > max ? 120 : (float)Math.Ceiling(max / 10) * 10;
            if (dc.Y1Max == dc.Y1Min)
            {
                dc.Y1Max += 10;
                dc.Y1Min -= 10;
            }
            updateMatrix_Freq(id);
        }

        /// <summary>
        /// Row 0 (seconds, Pa): the inverse FFT of the spectrum made whole by its conjugate
        /// mirror.
        /// </summary>
        void prepareTimeData(int id, freqRealImg[] h)
        {
            DrawChart dc = dcs[id];
            double[] ir = new double[0];
            if (h != null)
            {
                freqRealImg[] full = new freqRealImg[N];
                for (int k = 0; k < N; k++)
                    full[k] = k < h.Length ? h[k] : new freqRealImg(1.0 * fs / N * k, cplxN.conjugate(h[N - k].amp));
                ir = cplxN.iFFT(full, fs, 1, 0);
            }
            Point3[,] pa = new Point3[1, ir.Length];
            for (int i = 0; i < ir.Length; i++)
                pa[0, i] = new Point3((float)i / fs, (float)ir[i], 0);
            dss[id] = new DataSeries(pa);

            float amp = ir.Length == 0 ? 0 : (float)ir.Max(v => Math.Abs(v));
            if (amp == 0) amp = 1;
            dc.XMin = 0;
            dc.XMax = (float)N / fs;
            dc.Y1Max = amp;
            dc.Y1Min = -amp;
            updateMatrix_Time(id);
        }

        /// <summary>
        /// Ticks and matrices of a time chart from its ranges over rect less the offsets.
        /// </summary>
        public void updateMatrix_Time(int id)
        {
            DrawChart dc = dcs[id];
            dc.XTick = (dc.XMax - dc.XMin) / dc.XGrid;
            dc.Y1Tick = (dc.Y1Max - dc.Y1Min) / dc.YGrid;
            dc.mScale1 = Matrix3.Scale3(plotWidth(dc) / (dc.XMax - dc.XMin), plotHeight(dc) / (dc.Y1Max - dc.Y1Min), 1);
            dc.mTrans1 = Matrix3.Translate3(-dc.XMin, -dc.Y1Min, 0);
        }

        /// <summary>
        /// A frequency chart's x axis is log10 of Hz; set 1 maps the level, set 2 the phase.
        /// </summary>
        void updateMatrix_Freq(int id)
        {
            DrawChart dc = dcs[id];
            float x0 = (float)Math.Log10(dc.XMin), x1 = (float)Math.Log10(dc.XMax);
            dc.Y1Tick = (dc.Y1Max - dc.Y1Min) / dc.YGrid;
            dc.Y2Tick = (dc.Y2Max - dc.Y2Min) / dc.YGrid;
            dc.mScale1 = Matrix3.Scale3(plotWidth(dc) / (x1 - x0), plotHeight(dc) / (dc.Y1Max - dc.Y1Min), 1);
            dc.mTrans1 = Matrix3.Translate3(-x0, -dc.Y1Min, 0);
            dc.mScale2 = Matrix3.Scale3(plotWidth(dc) / (x1 - x0), plotHeight(dc) / (dc.Y2Max - dc.Y2Min), 1);
            dc.mTrans2 = Matrix3.Translate3(-x0, -dc.Y2Min, 0);
        }

        float plotWidth(DrawChart dc)
        {
            return dc.rect.Width - dc.XOffsetL - dc.XOffsetR;
        }

        float plotHeight(DrawChart dc)
        {
            return dc.rect.Height - dc.YOffsetT - dc.YOffsetB;
        }

        /// <summary>
        /// Draws chart id into its picture box; the Nyquist window of a frequency chart follows,
        /// so that its arrow moves with the marker.
        /// </summary>
        public void Draw2Screen(int id)
        {
            Image old = pbs[id].Image;
            pbs[id].Image = drawChart(id, 1);
            old?.Dispose();
            if (id % 2 == 1)
                nyqs[id / 2]?.SyncWithFR();
        }

        /// <summary>
        /// Chart id drawn at scale times its size.
        /// </summary>
        Bitmap drawChart(int id, int scale)
        {
            DrawChart dc = dcs[id];
            Bitmap bmp = new Bitmap(dc.rect.Width * scale, dc.rect.Height * scale);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.ScaleTransform(scale, scale);
                g.Clear(Color.White);
                // DrawLines needs two points, so a chart with no response gets no series.
                DataSeries ds = dss[id].PointArray.GetLength(1) < 2 ? null : dss[id];
                if (id % 2 == 0)
                {
                    dc.AddTimeGraph(g, ds, dc.rect);
                    return bmp;
                }
                if (showTargetRange)
                    dc.AddTargetLine(g, targetLevel, true, targetf0, targetf1, targetRange, dc.rect);
                dc.AddFreqGraph(g, ds, dc.rect);
                if (dc.ShowTrigonometric && nyqs[id / 2] != null)
                {
                    // From Y1Min, which the matrices put on the bottom edge, to Y1Max.
                    Point3 top = new Point3((float)Math.Log10(nyqs[id / 2].trigonometricFreq), dc.Y1Max, 0) * dc.mTrans1 * dc.mScale1;
                    float x = top.X + dc.XOffsetL, bottom = dc.rect.Height - dc.YOffsetB;
                    g.DrawLine(Pens.Green, x, bottom - top.Y, x, bottom);
                }
            }
            return bmp;
        }

        private void btn_manualInput_Click(object sender, EventArgs e)
        {
            using (readMrmtFileTool.ManualInput mi = new readMrmtFileTool.ManualInput())
            {
                if (mi.ShowDialog(this) != DialogResult.OK) return;
                fs = mi.fs;
                N = mi.N;
                fRI = mi.fRITarget;
            }
            prepareGraphData(new int[] { 0, 1 });
        }

        private void btn_target_Click(object sender, EventArgs e)
        {
            using (targetControl tc = new targetControl(this))
                tc.ShowDialog(this);
        }

        /// <summary>
        /// The time graph's spinners throw on a value outside their range, so the amplitude
        /// range is the larger of the time chart's two bounds.
        /// </summary>
        private void btn_timeGraph_Click(object sender, EventArgs e)
        {
            float maxAmp = Math.Max(Math.Abs(dcs[0].Y1Max), Math.Abs(dcs[0].Y1Min));
            new tmGraphicControl(this, 0, (float)N / fs, maxAmp).Show(this);
        }

        private void btn_nyquist_Click(object sender, EventArgs e)
        {
            if (nyqs[0] == null)
            {
                nyqs[0] = new Nyquist(this, 1);
                nyqs[0].Show(this);
            }
            nyqs[0].BringToFront();
            dcs[1].ShowTrigonometric = true;
            Draw2Screen(1);
        }

        private void cb_minPhase_CheckedChanged(object sender, EventArgs e)
        {
            prepareGraphData(new int[] { 0, 1 });
        }

        /// <summary>
        /// The peek window shows the chart at twice its size; its cursor readout doubles the
        /// offsets to match.
        /// </summary>
        private void pb_DoubleClick(object sender, EventArgs e)
        {
            int id = Array.IndexOf(pbs, sender);
            new phase_filter.largeWindow(id, fs, drawChart(id, 2), dcs).Show(this);
        }
    }
}
