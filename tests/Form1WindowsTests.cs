/*
 * Opens the target dialog, the time graph window and the Nyquist window from a main window with a
 * response. Each test checks that the main window's state and pictures change to match. Picture
 * renders the Nyquist window into a 500 × 500 bitmap through its private Draw2Metafile. Near
 * matches colours loosely because the smoothed lines blend into the background. At maps a
 * frequency-chart bin onto a Nyquist chart through that chart's translate and scale matrices and
 * offsets, which gives the pixel where the bin should appear.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using filterHose;
using polarTools;
using Xunit;

namespace tests
{
    /// <summary>
    /// The target, time graph and Nyquist windows, each opened from the main window with a
    /// response loaded.
    /// </summary>
    public class Form1WindowsTests
    {

        [Fact]
        public void TargetDialogSetsTheBandAndRedraws()
        {
            using (Form1 f = Form1Tests.WithResponse())
            {
                // Before the dialog, the phase curve (Y2) is drawn.
                Assert.True(TestUi.Count(f.pbs[1].Image, f.dcs[1].Y2Color) > 0);
                // The result is read inside the answer, while the dialog object is still in hand.
                bool closedByOk = false;
                TestUi.WithDialogs(() => TestUi.Click(f, "btn_target"), d =>
                {
                    var tc = (targetControl)d;
                    TestUi.Get<CheckBox>(tc, "cbx_show").Checked = true;
                    tc.nud_level.Value = 70;
                    // The assertions show the value typed in nud_f1 ending up in targetf0 and the
                    // value in nud_f0 ending up in targetf1.
                    tc.nud_f1.Value = 1000;
                    tc.nud_f0.Value = 2000;
                    // Hiding the phase turns showY2 off and removes every Y2-coloured pixel.
                    TestUi.Get<CheckBox>(tc, "cbx_showPhase").Checked = false;
                    tc.nud_range.Value = 3;
                    TestUi.Click(tc, "btn_OK");
                    closedByOk = tc.DialogResult == DialogResult.OK;
                });
                Assert.True(closedByOk);
                Assert.True(f.showTargetRange);
                Assert.Equal(70, f.targetLevel);
                Assert.Equal(1000, f.targetf0);
                Assert.Equal(2000, f.targetf1);
                // A range of 3 around the 70 dB level gives the band from 67 to 73 dB.
                Assert.Equal(3, f.targetRange);
                Assert.False(f.dcs[1].showY2);
                Assert.Equal(0, TestUi.Count(f.pbs[1].Image, f.dcs[1].Y2Color));

                // The band 67..73 dB over 1..2 kHz is shaded; 72 dB at 1.4 kHz lies inside, 1.4 kHz at 76 dB outside.
                DrawChart dc = f.dcs[1];
                // The helper applies translate then scale, adds the left offset and flips y from
                // the bottom offset, as the chart draws.
                Func<double, double, Color> at = (hz, dB) =>
                {
                    Point3 p = new Point3((float)Math.Log10(hz), (float)dB, 0) * dc.mTrans1 * dc.mScale1;
                    return ((Bitmap)f.pbs[1].Image).GetPixel((int)(p.X + dc.XOffsetL), (int)(dc.rect.Height - p.Y - dc.YOffsetB));
                };
                Color inside = at(1400, 72), outside = at(1400, 76);
                // The shading is bluish: blue exceeds red by more than 10.
                Assert.True(inside.B > inside.R + 10);
                // A point above the band stays pure white.
                Assert.Equal(Color.White.ToArgb(), outside.ToArgb());
            }
        }
        [Fact]
        public void TimeGraphSetsTheTimeChartsRangesAndColour()
        {
            using (Form1 f = Form1Tests.WithResponse())
            {
                // These defaults are kept to compare against after btn_default.
                float maxTime = f.dcs[0].XMax, maxAmp = f.dcs[0].Y1Max;
                TestUi.Click(f, "btn_timeGraph");
                var tg = Application.OpenForms.OfType<tmGraphicControl>().Single();
                // The upper time box is in ms, so its maximum is the chart's end time times 1000.
                Assert.Equal((decimal)maxTime * 1000, tg.nud_t1.Maximum);

                TestUi.Get<ColorDialog>(tg, "colorDialog1").Color = Color.Green;
                // Answering OK makes the dialog's preset green the time chart's colour, and the
                // chart is redrawn at once.
                TestUi.WithDialogs(() => TestUi.Click(tg, "btn_Color"), d => d.DialogResult = DialogResult.OK);
                Assert.Equal(Color.Green.ToArgb(), f.dcs[0].Y1Color.ToArgb());
                Assert.True(TestUi.Count(f.pbs[0].Image, Color.Green) > 0);

                tg.nud_t1.Value = 10;
                tg.nud_t0.Value = 5;
                tg.nudMaxAmp.Value = (decimal)maxAmp / 2;
                // The 5 ms lower bound becomes 0.005 s.
                Assert.Equal(0.005f, f.dcs[0].XMin, 6);
                Assert.Equal(0.010f, f.dcs[0].XMax, 6);
                Assert.Equal(maxAmp / 2, f.dcs[0].Y1Max, 5);
                // 5 px a ms over the chart's 580-less-offsets width: the scale follows the range.
                Assert.Equal((f.dcs[0].rect.Width - 120) / 0.005f, f.dcs[0].mScale1.M[0, 0], 0);

                // Equal bounds are ignored.
                tg.nud_t1.Value = 5;
                // Setting t1 equal to t0 leaves the 10 ms end in place.
                Assert.Equal(0.010f, f.dcs[0].XMax, 6);

                // Default restores 0 to the end time, ±the largest amplitude and a blue line.
                TestUi.Click(tg, "btn_default");
                Assert.Equal(0, f.dcs[0].XMin);
                Assert.Equal(maxTime, f.dcs[0].XMax, 6);
                Assert.Equal(maxAmp, f.dcs[0].Y1Max, 5);
                Assert.Equal(-maxAmp, f.dcs[0].Y1Min, 5);
                Assert.Equal(Color.Blue, f.dcs[0].Y1Color);

                TestUi.Click(tg, "btn_close");
                // Closing removes the time graph window from the open forms.
                Assert.Empty(Application.OpenForms.OfType<tmGraphicControl>());
            }
        }
        /// <summary>
        /// Draw2Metafile is private, so it is called through reflection with the bitmap as its
        /// target.
        /// </summary>
        static Bitmap Picture(Nyquist nq)
        {
            var bmp = new Bitmap(500, 500);
            typeof(Nyquist).GetMethod("Draw2Metafile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(nq, new object[] { bmp });
            return bmp;
        }

        /// <summary>
        /// A pixel of about colour c near p; the Nyquist window draws smoothed lines.
        /// </summary>
        static bool Near(Bitmap bmp, Color c, PointF p)
        {
            for (int i = -2; i <= 2; i++)
                for (int j = -2; j <= 2; j++)
                {
                    Color q = bmp.GetPixel((int)Math.Round(p.X) + i, (int)Math.Round(p.Y) + j);
                    // A summed channel difference under 200 accepts anti-aliased blends of the
                    // colour.
                    if (Math.Abs(q.R - c.R) + Math.Abs(q.G - c.G) + Math.Abs(q.B - c.B) < 200) return true;
                }
            return false;
        }

        /// <summary>
        /// Bin i of the main window's frequency chart on the Nyquist chart dc.
        /// </summary>
        static PointF At(Form1 f, DrawChart dc, int i, bool pascal)
        {
            // On the Pa chart, row 3 gives the point directly.
            Point3 p = f.dss[1].PointArray[3, i];
            if (!pascal)
            {
                // On the dB chart, the radius is the level above Y1Min and the angle is the phase
                // turned from degrees to radians.
                double r = f.dss[1].PointArray[0, i].Y - dc.Y1Min, a = f.dss[1].PointArray[1, i].Y * Math.PI / 180;
                p = new Point3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), 0);
            }
            p = p * dc.mTrans1 * dc.mScale1;
            // Screen y runs down, so the chart's y is subtracted from the height less the bottom
            // offset.
            return new PointF(p.X + dc.XOffsetL, dc.rect.Height - p.Y - dc.YOffsetB);
        }

        [Fact]
        public void NyquistPlotsTheFrequencyChartAndFollowsTheMainWindow()
        {
            using (Form1 f = Form1Tests.Started())
            {
                // The rows put 40 dB at 0 Hz, 80 dB at 937.5 Hz with a 90° phase, and 70 dB at
                // 9375 Hz with a 180° phase.
                Form1Tests.SendResponse(f, new[] { 0.0, 40, 0 }, new[] { 937.5, 80, 90 }, new[] { 9375, 70, 180.0 });
                TestUi.Click(f, "btn_nyquist");
                Nyquist nq = f.nyqs[0];
                Assert.NotNull(nq);
                // Opening the Nyquist window turns on the marker on the main frequency chart.
                Assert.True(f.dcs[1].ShowTrigonometric);
                var pascal = TestUi.Get<DrawChart>(nq, "dcPascal");
                var dB = TestUi.Get<DrawChart>(nq, "dcdB");
                // Auto scaled: ± the largest part, 0.2 Pa at 80 dB; 40..80 dB.
                Assert.Equal(0.2f, pascal.XMax, 4);
                Assert.Equal(-0.2f, pascal.Y1Min, 4);
                Assert.Equal(40, dB.Y1Min);
                Assert.Equal(80, dB.Y1Max);
                Color line = pascal.Y1Color;

                Bitmap pic = Picture(nq);
                Assert.True(Near(pic, line, At(f, pascal, 100, true)));
                // The marker snaps to bin 43 and its arrow ends there.
                Assert.Equal(1007.8m, nq.nud_trigonometricFreq.Value);
                // The arrow is drawn in the main frequency chart's line colour.
                Assert.True(Near(pic, f.dcs[1].Y1Color, At(f, pascal, 43, true)));

                // Show All Freq: bin 0 (40 dB at 11.7 Hz) lies below the chart's 20 Hz.
                PointF first = At(f, pascal, 0, true), second = At(f, pascal, 1, true);
                PointF between = new PointF((first.X + second.X) / 2, (first.Y + second.Y) / 2);
                Assert.True(Near(pic, line, between));
                Image shown = TestUi.Get<PictureBox>(nq, "pb_Nyq").Image;
                TestUi.Get<CheckBox>(nq, "cb_displayAllNyquist").Checked = false;
                Assert.False(Near(Picture(nq), line, between));
                // The redraw disposes the picture that it replaces.
                Assert.Throws<ArgumentException>(() => shown.Width);

                // Moving the marker box moves the main window's marker and, snapped, the arrow.
                nq.nud_trigonometricFreq.Focus();
                nq.nud_trigonometricFreq.Value = 2000;
                // The window keeps the 2000 Hz that was typed, while its box snaps to bin 85: 85 *
                // 23.4375 = 1992.1875 Hz.
                Assert.Equal(2000, nq.trigonometricFreq);
                Assert.Equal(1992.2m, nq.nud_trigonometricFreq.Value);
                Assert.True(Near(Picture(nq), f.dcs[1].Y1Color, At(f, pascal, 85, true)));
                DrawChart fc = f.dcs[1];
                // The main window's marker line stands at log10(2000), checked at the chart's
                // middle level.
                Point3 m = new Point3((float)Math.Log10(2000), (fc.Y1Min + fc.Y1Max) / 2, 0) * fc.mTrans1 * fc.mScale1;
                Assert.True(Near((Bitmap)f.pbs[1].Image, Color.Green, new PointF(m.X + fc.XOffsetL, fc.rect.Height - m.Y - fc.YOffsetB)));

                // The dB chart, with its own scale; Auto Scale and double-click restore it.
                TestUi.Get<RadioButton>(nq, "rb_dB").Checked = true;
                Assert.True(TestUi.Get<Panel>(nq, "panel_dB").Visible);
                Assert.False(TestUi.Get<Panel>(nq, "panel_pascal").Visible);
                Assert.True(Near(Picture(nq), line, At(f, dB, 100, false)));
                nq.nudMaxMag.Focus();
                nq.nudMaxMag.Value = 100;
                Assert.Equal(100, dB.Y1Max);
                TestUi.Click(nq, "btn_autoScale");
                // Auto Scale brings the top back to the highest level, 80 dB.
                Assert.Equal(80, dB.Y1Max);
                nq.nudMaxMag.Focus();
                nq.nudMaxMag.Value = 100;
                // The protected OnMouseDoubleClick raises a left double-click on the picture box,
                // which also restores the auto scale.
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(TestUi.Get<PictureBox>(nq, "pb_Nyq"), new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0) });
                Assert.Equal(80, dB.Y1Max);

                TestUi.Get<CheckBox>(nq, "cb_smoothLine").Checked = true;
                // The smoothing box sets both charts.
                Assert.True(pascal.UseSmoothLine && dB.UseSmoothLine);

                TestUi.Get<ColorDialog>(nq, "colorDialog1").Color = Color.Green;
                TestUi.WithDialogs(() => TestUi.Click(nq, "btn_nyqColor"), d => d.DialogResult = DialogResult.OK);
                // The colour dialog changes the dB chart's line colour.
                Assert.Equal(Color.Green.ToArgb(), dB.Y1Color.ToArgb());
                Assert.True(Near(Picture(nq), Color.Green, At(f, dB, 100, false)));

                // Min. Phase here sets the main window's box; the plot follows the new data.
                nq.cb_minPhase.Checked = true;
                Assert.True(f.cb_minPhase.Checked);
                // The window draws from the same DataSeries object that the main window rebuilt.
                Assert.Same(f.dss[1], TestUi.Get<DataSeries>(nq, "ds"));

                // Export, as the button's handler does once its file dialog is answered: the EMF
                // file is made (libgdiplus records nothing into it).
                string emf = Path.Combine(Path.GetTempPath(), "nyquist.emf");
                File.Delete(emf);
                // SaveEMF is called through reflection with a path, as the button's handler would
                // pass after its file dialog.
                typeof(Nyquist).GetMethod("SaveEMF", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(nq, new object[] { emf });
                Assert.True(File.Exists(emf));

                nq.Close();
                // Closing clears the main window's slot for the Nyquist window, turns its marker
                // off and removes the green marker from the main chart.
                Assert.Null(f.nyqs[0]);
                Assert.False(f.dcs[1].ShowTrigonometric);
                Assert.Equal(0, TestUi.Count(f.pbs[1].Image, Color.Green));
            }
        }
    }
}
