/*
 * Drives the main window Form1 from start to end. Started shows it. SendResponse enters rows in
 * the Manual Input dialog, converts them and sends them. WithResponse does both with the three
 * Rows. The tests then read the form's data series (dss), charts (dcs) and picture boxes (pbs):
 * index 0 holds the impulse response over time and index 1 the frequency response. They check
 * values, redrawn pixels, the Min. Phase switch and the enlarged window opened by a double-click.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using complexTool;
using filterHose;
using readMrmtFileTool;
using Xunit;

namespace tests
{
    public class Form1Tests
    {
        public static Form1 Started()
        {
            var f = new Form1();
            f.Show();
            return f;
        }

        /// <summary>
        /// Rows at bins 4, 40 and 400 of 2048 at 48 kHz, with zero phase.
        /// </summary>
        public static readonly double[][] Rows = { new[] { 93.75, 60, 0 }, new[] { 937.5, 80, 0 }, new[] { 9375, 70, 0.0 } };

        /// <summary>
        /// Manual Input opened by its button: rows typed in, Convert, then Send.
        /// </summary>
        internal static void SendResponse(Form1 f, params double[][] rows)
        {
            // The click blocks while the modal ManualInput is open, so the timer in WithDialogs
            // hands the dialog to this lambda, which fills it and sends.
            TestUi.WithDialogs(() => TestUi.Click(f, "btn_manualInput"), d =>
            {
                var mi = (ManualInput)d;
                // Clearing first keeps rows already in the grid out of the response.
                mi.dgv1.Rows.Clear();
                for (int i = 0; i < rows.Length; i++)
                    mi.dgv1.Rows.Add(new object[] { i + 1 }.Concat(rows[i].Select(v => (object)v.ToString())).ToArray());
                TestUi.Click(mi, "btn_preview");
                TestUi.Click(mi, "btn_send");
            });
        }

        public static Form1 WithResponse()
        {
            Form1 f = Started();
            SendResponse(f, Rows);
            return f;
        }

        /// <summary>
        /// Same 5 × 5 exact-colour search as in the chart tests, over the picture box's image.
        /// </summary>
        static bool Near(Image img, Color c, double x, double y)
        {
            var bmp = (Bitmap)img;
            for (int i = -2; i <= 2; i++)
                for (int j = -2; j <= 2; j++)
                    if (bmp.GetPixel((int)Math.Round(x) + i, (int)Math.Round(y) + j).ToArgb() == c.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void WindowStartsWithEmptyChartsDrawn()
        {
            using (Form1 f = Started())
            {
                foreach (int id in new[] { 0, 1 })
                {
                    // No response has been loaded yet, so both series are empty.
                    Assert.Empty(f.dss[id].PointArray);
                    var bmp = (Bitmap)f.pbs[id].Image;
                    Assert.Equal(f.pbs[id].Size, bmp.Size);
                    // A bitwise AND of three white pixels stays white, so the check passes when at
                    // least one of them is a frame or grid pixel.
                    Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(300, 150).ToArgb() & bmp.GetPixel(301, 151).ToArgb() & bmp.GetPixel(300, 20).ToArgb());
                }
                // With no data, the time chart's level range is ±1.
                Assert.Equal(-1, f.dcs[0].Y1Min);
                Assert.Equal(1, f.dcs[0].Y1Max);
            }
        }

        [Fact]
        public void ManualInputResponseIsDrawnOnBothCharts()
        {
            using (Form1 f = WithResponse())
            {
                Assert.Equal(48000, f.fs);
                Assert.Equal(2048, f.N);
                var fr = f.dss[1].PointArray;
                // 2048 samples give 2048 / 2 + 1 = 1025 bins.
                Assert.Equal(1025, fr.GetLength(1));
                Assert.Equal(80, fr[0, 40].Y, 3);
                Assert.Equal(60, fr[0, 4].Y, 3);
                Assert.Equal(70, fr[0, 400].Y, 3);
                // X holds log10 of the frequency: bin 40 is 40 * 23.4375 = 937.5 Hz.
                Assert.Equal(Math.Log10(937.5), fr[0, 40].X, 5);
                // 80 dB re 20 µPa is 20e-6 * 10^4 = 0.2 Pa, and with zero phase all of it is real.
                Assert.Equal(0.2, fr[3, 40].X, 5);
                // The chart's level range follows the lowest and highest rows, 60 and 80 dB.
                Assert.Equal(60, f.dcs[1].Y1Min);
                Assert.Equal(80, f.dcs[1].Y1Max);

                // The level at bin 100 stands where the matrices put it: 3 decades across, 20 dB up.
                Rectangle r = f.dcs[1].rect;
                // The x scale spans the three decades from 20 Hz over the width less 120 px; the y
                // scale spans the 60 to 80 dB range over the height less 60 px, measured up from
                // 40 px above the bottom edge.
                double x = 60 + (fr[0, 100].X - Math.Log10(20)) * (r.Width - 120) / 3, y = r.Height - 40 - (fr[0, 100].Y - 60) * (r.Height - 60) / 20;
                Assert.True(Near(f.pbs[1].Image, f.dcs[1].Y1Color, x, y));

                // The impulse response, on n / fs, transforms back into the response in Pa.
                var ir = f.dss[0].PointArray;
                Assert.Equal(2048, ir.GetLength(1));
                // Sample 100 sits at 100 / 48000 s.
                Assert.Equal(100.0 / 48000, ir[0, 100].X, 7);
                // The same FFT that the application uses turns the samples back into bins, and
                // their parts must match row 3 to four decimals.
                freqRealImg[] back = cplxN.FFT(Enumerable.Range(0, 2048).Select(i => (double)ir[0, i].Y).ToArray(), 48000, 1);
                foreach (int k in new[] { 4, 40, 100, 400 })
                {
                    Assert.Equal(fr[3, k].X, back[k].amp.real, 4);
                    Assert.Equal(fr[3, k].Y, back[k].amp.img, 4);
                }
                // The time chart's top is the largest absolute sample.
                Assert.Equal(ir.Cast<polarTools.Point3>().Max(p => Math.Abs(p.Y)), f.dcs[0].Y1Max, 5);
            }
        }

        [Fact]
        public void MinPhaseSwitchesThePhaseAndBack()
        {
            using (Form1 f = WithResponse())
            {
                var fr = f.dss[1].PointArray;
                // Levels become linear magnitudes with zero phase, so getMinimumPhase sees only
                // the magnitude.
                var mags = Enumerable.Range(0, 1025).Select(k => new freqRealImg(0, new cplxN(Math.Pow(10, fr[0, k].Y / 20), 0))).ToArray();
                double[] minPhase = cplxN.getMinimumPhase(mags, 2048, 48000);

                // Setting Checked rebuilds dss[1] at once.
                f.cb_minPhase.Checked = true;
                var mp = f.dss[1].PointArray;
                foreach (int k in new[] { 10, 40, 100, 400 })
                {
                    // Only the phase changes; the levels stay.
                    Assert.Equal(fr[0, k].Y, mp[0, k].Y, 3);
                    // The expected phase is in radians and the chart's phase is in degrees; the
                    // remainder by 360 ignores whole turns.
                    Assert.Equal(0, Math.IEEERemainder(minPhase[k] * 180 / Math.PI - mp[1, k].Y, 360), 2);
                }
                Assert.NotEqual(0, mp[1, 40].Y);

                f.cb_minPhase.Checked = false;
                // Unchecking brings back the zero phase of the typed rows.
                Assert.Equal(0, f.dss[1].PointArray[1, 40].Y);
            }
        }

        /// <summary>
        /// Halfway across is 1024 / 48000 s ≈ 21.3 ms on the time chart, and √(20 * 20000) ≈ 632.5
        /// Hz on the logarithmic 20 Hz to 20 kHz chart.
        /// </summary>
        [Theory]
        [InlineData(0, "Cursor: 21.3ms")]
        [InlineData(1, "Cursor: 632.5Hz")]
        public void PeekWindowReadsTheCursor(int id, string reading)
        {
            using (Form1 f = WithResponse())
            {
                // The protected OnDoubleClick raises the picture box's DoubleClick without a real
                // mouse.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f.pbs[id], new object[] { EventArgs.Empty });
                var peek = Application.OpenForms.OfType<phase_filter.largeWindow>().Single();
                try
                {
                    // Twice the chart, with equal offsets left and right: the middle is half way.
                    Size size = TestUi.Get<Panel>(peek, "plotPanel").Size;
                    Assert.Equal(f.pbs[id].Width * 2, size.Width);
                    // The handler is called directly with a null sender and a mouse position at
                    // the panel's centre.
                    typeof(phase_filter.largeWindow).GetMethod("plotPanel_MouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(peek, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, size.Width / 2, size.Height / 2, 0) });
                    Assert.StartsWith(reading, TestUi.Get<ToolStripStatusLabel>(peek, "lsb_mouse").Text);
                }
                finally { peek.Close(); }
            }
        }
    }
}
