/*
 * Checks how DrawChart draws a Nyquist plot in two modes. In the Pa mode, real parts run across
 * and imaginary parts up. In the dB mode, the level is the radius and the phase is the angle
 * around the centre. Chart builds either chart with its offsets and its translate and scale
 * matrices. Series packs bins into the four-row point array that DataSeries takes. Each test draws
 * onto a white bitmap through TestUi.Draw and probes pixels near points worked out by hand.
 */
using System;
using System.Drawing;
using polarTools;
using Xunit;

namespace tests
{
    public class DrawChartNyquistTests
    {
        static readonly Rectangle rect = new Rectangle(0, 0, 500, 500);

        /// <summary>
        /// The two charts as Nyquist sets them up, with updateNyquistMatrix's arithmetic.
        /// </summary>
        static DrawChart Chart(bool pascal)
        {
            // Equal offsets on all four sides keep the plot square: 500 - 2 * 20 = 460 px for Pa,
            // 500 - 2 * 40 = 420 px for dB.
            float off = pascal ? 20 : 40;
            var dc = new DrawChart
            {
                rect = rect, XOffsetL = off, XOffsetR = off, YOffsetT = off, YOffsetB = off,
                XMin = -1.1f, XMax = 1.1f, Y1Min = pascal ? -1.1f : 60, Y1Max = pascal ? 1.1f : 90,
                XGrid = 8, YGrid = pascal ? 8 : 4, Y1Color = Color.Red
            };
            // Span is 2.2 Pa for the Pa chart and 30 dB for the dB chart.
            float w = rect.Width - 2 * off, span = dc.Y1Max - dc.Y1Min;
            if (pascal)
            {
                // The translate moves (XMin, Y1Min) to zero before scaling at 460 / 2.2 ≈ 209 px
                // per Pa, so the origin lands at 1.1 * 209 + 20 = 250, the bitmap's centre.
                dc.mScale1 = Matrix3.Scale3(w / (dc.XMax - dc.XMin), w / span, 1);
                dc.mTrans1 = Matrix3.Translate3(-dc.XMin, -dc.Y1Min, 0);
            }
            else
            {
                // 420 / 30 / 2 gives 7 px per dB, and shifting by the 30 dB span before scaling
                // puts a zero radius at 30 * 7 + 40 = 250, the centre.
                dc.mScale1 = Matrix3.Scale3(w / span / 2, w / span / 2, 1);
                dc.mTrans1 = Matrix3.Translate3(span, span, 0);
            }
            return dc;
        }

        /// <summary>
        /// Bins of (dB, phase in degrees, real, imaginary), in the frequency chart's rows.
        /// </summary>
        static DataSeries Series(params double[][] bins)
        {
            // Row 0 holds the level, rows 1 and 2 both hold the phase, and row 3 holds the real
            // and imaginary parts.
            var pa = new Point3[4, bins.Length];
            for (int i = 0; i < bins.Length; i++)
            {
                // Bin i sits at log10 of 10, 20, 30 … Hz.
                float x = (float)Math.Log10(10 * (i + 1));
                pa[0, i] = new Point3(x, (float)bins[i][0], 0);
                pa[1, i] = new Point3(x, (float)bins[i][1], 0);
                pa[2, i] = new Point3(x, (float)bins[i][1], 0);
                pa[3, i] = new Point3((float)bins[i][2], (float)bins[i][3], 0);
            }
            return new DataSeries(pa);
        }

        /// <summary>
        /// A hit needs an exact ARGB match anywhere in the (2d + 1)-pixel square around the rounded
        /// point, 5 × 5 by default.
        /// </summary>
        static bool Near(Bitmap bmp, Color c, float x, float y, int d = 2)
        {
            for (int i = -d; i <= d; i++)
                for (int j = -d; j <= d; j++)
                    if (bmp.GetPixel((int)Math.Round(x) + i, (int)Math.Round(y) + j).ToArgb() == c.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void PascalChartPutsRealAndImaginaryPartsOnItsAxes()
        {
            DrawChart dc = Chart(true);
            // (0.55, 0.55) Pa: 20 + 1.65 * 460 / 2.2 = 365 across, 500 - 20 - 345 = 135 down.
            DataSeries ds = Series(new double[] { 0, 0, 0, 0 }, new double[] { 0, 45, 0.55, 0.55 }, new double[] { 0, 0, 0.55, 0 });
            Bitmap line = TestUi.Draw(rect, g => dc.DrawNyquist(g, ds, 0, 0, 2, true, true));
            // This is the midpoint of the segment from bin 0 at the centre (250, 250) to bin 1 at
            // (365, 135).
            Assert.True(Near(line, Color.Red, 250 + 57.5f, 250 - 57.5f));
            // Bin 2 (0.55, 0) maps to (365, 250), so the segment from bin 1 is vertical at x = 365
            // and passes through y = 182.
            Assert.True(Near(line, Color.Red, 365, 182));
            // No segment passes near (150, 150), so the check shows that lines are drawn only
            // between bins.
            Assert.False(Near(line, Color.Red, 150, 150));

            Bitmap marker = TestUi.Draw(rect, g => dc.DrawNyquistTrigono(g, ds, 1, Color.Blue, Color.Lime, true));
            // The marker's arrow ends on bin 1.
            Assert.True(Near(marker, Color.Blue, 365, 135));
            // Nothing blue lies past bin 1 on the same ray.
            Assert.False(Near(marker, Color.Blue, 380, 100));
            // The 45° arc, 30 px round the origin.
            Assert.True(Near(marker, Color.Lime, 250 + 30 * (float)Math.Cos(Math.PI / 8), 250 - 30 * (float)Math.Sin(Math.PI / 8), 1));
            // A point 72° below the real axis shows that the arc spans only the bin's 45°, not the
            // other side.
            Assert.False(Near(marker, Color.Lime, 250 + 30 * (float)Math.Cos(Math.PI * 0.4), 250 + 30 * (float)Math.Sin(Math.PI * 0.4), 1));
        }

        [Fact]
        public void DecibelChartPutsLevelAsRadiusAndPhaseAsAngle()
        {
            DrawChart dc = Chart(false);
            // 7 px a dB round the centre (250, 250): 80 dB at 90° is 140 px up; 100 dB is held on
            // the 90 dB ring and 50 dB at the centre.
            DataSeries ds = Series(new double[] { 80, 90, 0, 1 }, new double[] { 100, 0, 1, 0 }, new double[] { 50, 0, 1, 0 });
            Bitmap line = TestUi.Draw(rect, g => dc.DrawNyquist(g, ds, 0, 0, 2, true, false));
            // Bin 0 (80 dB, 90°) lands at (250, 110), and the 100 dB bin held at 90 dB lands at
            // 250 + 30 * 7 = 460 on the axis; their midpoint is (355, 180).
            Assert.True(Near(line, Color.Red, 250 + 105, 250 - 70));
            // This is the midpoint between the 90 dB ring point (460, 250) and the 50 dB bin held
            // at the centre.
            Assert.True(Near(line, Color.Red, 250 + 105, 250));
            // Nothing is drawn past the 90 dB ring at x = 460.
            Assert.False(Near(line, Color.Red, 470, 250));

            // Only bins 1..2 between minIndex and maxIndex without "show all".
            Bitmap part = TestUi.Draw(rect, g => dc.DrawNyquist(g, ds, 0, 1, 5, false, false));
            // The segment from bin 0 to bin 1 is left out.
            Assert.False(Near(part, Color.Red, 250 + 105, 250 - 70));
            // The segment from bin 1 to bin 2 is still drawn.
            Assert.True(Near(part, Color.Red, 250 + 105, 250));

            Bitmap marker = TestUi.Draw(rect, g => dc.DrawNyquistTrigono(g, ds, 0, Color.Blue, Color.Lime, false));
            // The marker for bin 0 points 140 px straight up, to the 80 dB point at 90°.
            Assert.True(Near(marker, Color.Blue, 250, 110));
            // The arc halfway along its 90° sweep lies at 45°, 30 px out from the centre.
            Assert.True(Near(marker, Color.Lime, 250 + 30 * (float)Math.Cos(Math.PI / 4), 250 - 30 * (float)Math.Sin(Math.PI / 4), 1));
        }

        [Fact]
        public void AnEmptySeriesDrawsTheFramesAlone()
        {
            // The series has four rows and no columns.
            var empty = new DataSeries(new Point3[4, 0]);
            foreach (bool pascal in new[] { true, false })
            {
                DrawChart dc = Chart(pascal);
                dc.Y1Color = Color.Red;
                Bitmap bmp = TestUi.Draw(rect, g =>
                {
                    // Index 0 and the marker index 3 both lie beyond an empty series, and none of
                    // these calls may draw in red.
                    dc.DrawNyquist(g, empty, 0, 0, 0, true, pascal);
                    if (pascal) dc.DrawLinearChartNyquist(g);
                    else dc.Draw2DPolarChartNyquist(g, Color.Blue, Color.Lime);
                    dc.DrawNyquistTrigono(g, empty, 3, Color.Red, Color.Red, pascal);
                });
                Assert.Equal(0, TestUi.Count(bmp, Color.Red));
                // The frames alone must still leave more than 1000 pixels that are not white.
                Assert.True(TestUi.Count(bmp, Color.White) < 500 * 500 - 1000);
                if (!pascal)
                {
                    // The polar frame draws with the two colours passed to
                    // Draw2DPolarChartNyquist.
                    Assert.True(TestUi.Count(bmp, Color.Blue) > 0);
                    Assert.True(TestUi.Count(bmp, Color.Lime) > 0);
                }
            }
        }
    }
}
