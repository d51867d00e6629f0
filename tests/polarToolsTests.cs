using System;
using System.Drawing;
using System.Linq;
using complexTool;
using polarTools;
using Xunit;

namespace tests
{
    public class polarToolsTests
    {
        static readonly Rectangle rect = new Rectangle(0, 0, 400, 300);

        /// <summary>
        /// A chart with 300 × 240 px of plot area: 20 Hz..20 kHz (or 0..40 ms) by 0..120 (or -1..1).
        /// </summary>
        static DrawChart Chart(bool freq)
        {
            var dc = new DrawChart
            {
                XOffsetL = 50, XOffsetR = 50, YOffsetT = 20, YOffsetB = 40,
                XMin = freq ? 20 : 0, XMax = freq ? 20000 : 0.04f, XTick = 0.004f,
                Y1Min = freq ? 0 : -1, Y1Max = freq ? 120 : 1, Y1Color = Color.Red, showY2 = false,
                ShadeColor = Color.Lime
            };
            dc.Y1Tick = (dc.Y1Max - dc.Y1Min) / dc.YGrid;
            float x0 = freq ? (float)Math.Log10(dc.XMin) : dc.XMin, x1 = freq ? (float)Math.Log10(dc.XMax) : dc.XMax;
            dc.mTrans1 = Matrix3.Translate3(-x0, -dc.Y1Min, 0);
            dc.mScale1 = Matrix3.Scale3(300 / (x1 - x0), 240 / (dc.Y1Max - dc.Y1Min), 1);
            return dc;
        }

        static DataSeries Series(int rows, Func<int, Point3> point)
        {
            var pa = new Point3[rows, 50];
            for (int r = 0; r < rows; r++)
                for (int i = 0; i < 50; i++)
                    pa[r, i] = point(i);
            return new DataSeries(pa);
        }

        static bool Has(Bitmap bmp, Color c, int x, int y)
        {
            for (int dy = -1; dy <= 1; dy++)
                if (bmp.GetPixel(x, y + dy).ToArgb() == c.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void FrequencyGraphDrawsTheCurveWhereTheMatricesPutIt()
        {
            DrawChart dc = Chart(true);
            // 65 dB from 20 Hz to 20 kHz; 35 Hz lies at x = 50 + 100 * log10(35 / 20) ≈ 74, 65 dB at y = 300 - 40 - 130.
            DataSeries ds = Series(3, i => new Point3((float)(Math.Log10(20) + 3.0 * i / 49), 65, 0));
            Bitmap bmp = TestUi.Draw(rect, g => dc.AddFreqGraph(g, ds, rect));
            Assert.True(Has(bmp, Color.Red, 74, 130));
            Assert.False(Has(bmp, Color.Red, 74, 200));
            // The log grid's own steps leave XTick, which a time graph steps by, as it was.
            Assert.Equal(0.004f, dc.XTick);
        }

        [Fact]
        public void TimeGraphDrawsTheCurveWhereTheMatricesPutIt()
        {
            DrawChart dc = Chart(false);
            // 0.6 over 0..40 ms: 6 ms lies at x = 50 + 45, 0.6 at y = 300 - 40 - 1.6 * 120.
            DataSeries ds = Series(1, i => new Point3(0.04f * i / 49, 0.6f, 0));
            Bitmap bmp = TestUi.Draw(rect, g => dc.AddTimeGraph(g, ds, rect));
            Assert.True(Has(bmp, Color.Red, 95, 68));
            Assert.False(Has(bmp, Color.Red, 95, 150));

            // A range of zero, as of a silent signal, still draws.
            dc.Y1Max = dc.Y1Min = 0;
            Assert.True(System.Threading.Tasks.Task.Run(() => TestUi.Draw(rect, g => dc.AddTimeGraph(g, ds, rect))).Wait(10000));
        }

        [Fact]
        public void TargetZoomAndWindowShadesFillTheirAreas()
        {
            DrawChart dc = Chart(true);
            // Target band 100..1000 Hz at 60 ± 6 dB: 300 Hz at x ≈ 168, 60 dB at y = 140.
            Bitmap target = TestUi.Draw(rect, g => dc.AddTargetLine(g, 60, false, 100, 1000, 6, rect));
            Assert.True(Has(target, Color.Lime, 168, 140));
            Assert.False(Has(target, Color.Lime, 250, 140));
            Assert.False(Has(target, Color.Lime, 168, 100));

            // log10 of 100..1000 Hz: x ≈ 120..220.
            Bitmap zoom = TestUi.Draw(rect, g => dc.AddZoomRange(g, 2, 3, rect));
            Assert.True(Has(zoom, Color.Lime, 170, 100));
            Assert.False(Has(zoom, Color.Lime, 250, 100));

            DrawChart tc = Chart(false);
            DataSeries ws = Series(1, i => new Point3(0.02f * i / 49, 0.5f, 0));
            Bitmap shade = TestUi.Draw(rect, g => tc.AddWindowShade(g, ws, rect, tc.mScale1, tc.mTrans1));
            // 0..20 ms from 0 up to 0.5: between y = 140 and y = 80 left of x = 200.
            Assert.True(Has(shade, Color.Lime, 100, 110));
            Assert.False(Has(shade, Color.Lime, 100, 170));
            Assert.False(Has(shade, Color.Lime, 250, 110));
            Assert.True(Enumerable.Range(0, 50).All(i => ws.PointArray[0, i].Y == 0.5f));
        }

        [Fact]
        public void BalloonDataIsNormalisedPerRowFlooredAndPutOnTheSphere()
        {
            // Four meridian rows by three parallel columns, spectra of five bins; bin 2 is read.
            var mag = new double[4, 3][];
            for (int i = 0; i < 4; i++)
            {
                mag[i, 0] = new double[] { 0, 0, 2 * (i + 1), 0, 0 };
                mag[i, 1] = new double[] { 0, 0, i + 1, 0, 0 };
                mag[i, 2] = new double[] { 0, 0, 0.002 * (i + 1), 0, 0 };
            }
            Point3[,] pts = dataPrepareTool.prepareBaloonData(2, 0, mag, new[] { 1, 1, 1, 1 }, -40, 90, 45);
            Assert.Equal(3, pts.GetLength(0));
            Assert.Equal(4, pts.GetLength(1));
            double half = (-40 - 20 * Math.Log10(0.5)) / -40;
            for (int i = 0; i < 4; i++)
            {
                AssertPoint(Matrix3.Spherical(1, i * 90, 0), pts[0, i]);
                AssertPoint(Matrix3.Spherical((float)half, i * 90, 45), pts[1, i]);
                AssertPoint(new Point3(0, 0, 0), pts[2, i]);
            }
            // Theta turns about the z axis and phi leans away from it, in degrees.
            AssertPoint(new Point3(0, (float)Math.Sqrt(0.5), (float)Math.Sqrt(0.5)), Matrix3.Spherical(1, 90, 45));
        }

        static void AssertPoint(Point3 expected, Point3 actual)
        {
            Assert.Equal(expected.X, actual.X, 4);
            Assert.Equal(expected.Y, actual.Y, 4);
            Assert.Equal(expected.Z, actual.Z, 4);
        }

        static double[] Mirror(int[] flags, double[,] m, double[,][] spectra)
        {
            var r = (double[,])dataPrepareTool.copyMirrorData(flags, m, spectra, 0);
            return Enumerable.Range(0, r.GetLength(0)).Select(i => r[i, 0]).ToArray();
        }

        [Fact]
        public void MirroringCopiesFlaggedQuartersIntoTheOthers()
        {
            // Eight rows, two to a quarter; measured rows hold 10 + their index.
            Func<int, double[,]> rows = n =>
            {
                var m = new double[8, 1];
                for (int i = 0; i < n; i++) m[i, 0] = 10 + i;
                return m;
            };
            var spectra = new double[8, 1][];
            Assert.Equal(new double[] { 10, 11, 12, 11, 10, 11, 12, 11 }, Mirror(new[] { 1, 0, 0, 0 }, rows(3), spectra));
            Assert.Equal(new double[] { 10, 11, 12, 13, 14, 13, 12, 11 }, Mirror(new[] { 1, 1, 0, 0 }, rows(5), spectra));
            Assert.Equal(new double[] { 10, 11, 12, 13, 14, 15, 16, 17 }, Mirror(new[] { 1, 1, 1, 1 }, rows(8), spectra));

            // With no quarter flagged the last measured row is copied to every row, in both matrices.
            spectra[5, 0] = new double[] { 1 };
            Assert.Equal(Enumerable.Repeat(15.0, 8), Mirror(new[] { 0, 0, 0, 0 }, rows(8), spectra));
            var copied = (double[,][])dataPrepareTool.copyMirrorData(new[] { 0, 0, 0, 0 }, null, spectra, 1);
            Assert.All(Enumerable.Range(0, 8), i => Assert.Same(spectra[5, 0], copied[i, 0]));
        }

        [Fact]
        public void SpectrumIsAveragedInto24thOctaveBands()
        {
            double[][] bands = dataPrepareTool.bandsSetup();
            Assert.Equal(5, bands.Length);
            Assert.Equal(new double[] { 31.5, 63, 125, 250, 500, 1000, 2000, 4000, 8000, 16000 }, bands[4]);
            Assert.True(bands[0].Zip(bands[0].Skip(1), (a, b) => a < b).All(x => x));

            // Magnitude equals frequency, 2048 bins of 23.4375 Hz at 48 kHz.
            var fri = Enumerable.Range(0, 1025).Select(k => new freqRealImg(k * 23.4375, new cplxN(k * 23.4375, 0))).ToArray();
            double[] avg = dataPrepareTool.averageTo24thOct(fri, 48000, 2048, bands);
            int i1000 = Array.IndexOf(bands[0], 1000.0);
            // The 1000 Hz band reaches from 975 * 2^(1/48) to 1000 * 2^(1/48) and holds bin 43 alone.
            Assert.Equal(43 * 23.4375, avg[i1000], 6);
            // Band 0 holds bin 0; band 1 (23 Hz) holds none and takes band 2's bin 1.
            Assert.Equal(0, avg[0]);
            Assert.Equal(23.4375, avg[1], 6);
            Assert.Equal(23.4375, avg[2], 6);

            // At 44.1 kHz the top bin, 22050 Hz, lies below the upper edges of the top bands, which stay 0.
            fri = Enumerable.Range(0, 1025).Select(k => new freqRealImg(k * 22050.0 / 1024, new cplxN(1, 0))).ToArray();
            avg = dataPrepareTool.averageTo24thOct(fri, 44100, 2048, bands);
            Assert.Equal(1, avg[avg.Length - 2], 6);
            Assert.Equal(0, avg[avg.Length - 1]);
        }

        [Fact]
        public void JetRunsFromBlueToRed()
        {
            int[,] c = new colorMap().Jet();
            Assert.Equal(64, c.GetLength(0));
            Assert.Equal(4, c.GetLength(1));
            Assert.All(Enumerable.Range(0, 64), i => Assert.Equal(255, c[i, 0]));
            Assert.Equal(new[] { 0, 0 }, new[] { c[0, 1], c[0, 2] });
            Assert.True(c[0, 3] > 100);
            Assert.Equal(new[] { 0, 0 }, new[] { c[63, 2], c[63, 3] });
            Assert.True(c[63, 1] > 100);
            Assert.Equal(255, c[31, 2]);
        }
    }
}
