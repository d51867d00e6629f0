/*
 * Tests drive the Manual Input window through its controls. Rows of frequency, magnitude and phase
 * are typed into dgv1, and a preview click turns them into fRITarget bins and a second grid. The
 * send, paste and input-box dialogs are also exercised. TestUi finds controls by name, clicks them
 * and collects the texts of any dialogs that open, so each test reads its results from the form's
 * public state and from those texts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using complexTool;
using readMrmtFileTool;
using Xunit;

namespace tests
{
    public class readMrmtFileToolTests
    {
        /// <summary>
        /// A shown Manual Input window (fs 48000, N 2048) with the given rows of Freq, Magnitude, Phase.
        /// </summary>
        public static ManualInput Entered(params double[][] rows)
        {
            var mi = new ManualInput();
            mi.Show();
            // Clearing first leaves only the given rows. Column 0 holds the 1-based row number,
            // and values go in as strings, as typed text would.
            mi.dgv1.Rows.Clear();
            for (int i = 0; i < rows.Length; i++)
                mi.dgv1.Rows.Add(new object[] { i + 1 }.Concat(rows[i].Select(v => (object)v.ToString())).ToArray());
            return mi;
        }

        /// <summary>
        /// Decibels from the complex amplitude's magnitude: a magnitude of 1000 gives 60 dB.
        /// </summary>
        static double dB(freqRealImg b) { return 20 * Math.Log10(cplxN.Mag(b.amp)); }

        /// <summary>
        /// Phase comes back in radians and is turned into degrees.
        /// </summary>
        static double Degrees(freqRealImg b) { return cplxN.Phs(b.amp) * 180 / Math.PI; }

        [Fact]
        public void ConvertInterpolatesTheRowsOntoTheBins()
        {
            using (ManualInput mi = Entered(new[] { 100.0, 60, 0 }, new[] { 1000.0, 80, 90 }, new[] { 10000.0, 70, 0 }))
            {
                TestUi.Get<RadioButton>(mi, "rb_linear").Checked = true;
                TestUi.Click(mi, "btn_preview");
                // 1025 bins is N / 2 + 1 for N 2048.
                Assert.Equal(1025, mi.fRITarget.Length);
                Assert.Equal(1025, TestUi.Get<DataGridView>(mi, "dgv2").Rows.Count);
                // Bin 13 (304.7 Hz) lies log10(3.047) = 0.484 of the way from 100 to 1000 Hz.
                double p = Math.Log10(13 * 23.4375 / 100);
                // Log-frequency linear interpolation: 13 × 23.4375 = 304.6875 Hz, p ≈ 0.4839, so
                // 60 + 20 × 0.4839 ≈ 69.677 dB, and the phase is about 43.5°.
                Assert.Equal(60 + 20 * p, dB(mi.fRITarget[13]), 6);
                Assert.Equal(90 * p, Degrees(mi.fRITarget[13]), 6);
                // Column 2 of dgv2 shows the magnitude to three decimals, "69.677" here.
                Assert.Equal((60 + 20 * p).ToString("0.000"), TestUi.Get<DataGridView>(mi, "dgv2")[2, 13].Value);
                // Falling from 80 dB at 1 kHz to 70 dB at 10 kHz; bin 128 is 3000 Hz.
                Assert.Equal(70 + 10 * Math.Log10(10000 / 3000.0), dB(mi.fRITarget[128]), 6);
                // Below the first row and above the last the end values hold.
                Assert.Equal(60, dB(mi.fRITarget[2]), 6);
                // Bin 1024 is 24000 Hz, past the last row at 10 kHz.
                Assert.Equal(70, dB(mi.fRITarget[1024]), 6);
                // Bin 0 is placed at half a bin width, 11.71875 Hz, not at 0 Hz.
                Assert.Equal(23.4375 / 2, mi.fRITarget[0].freq);

                TestUi.Get<RadioButton>(mi, "rb_quadratic").Checked = true;
                TestUi.Click(mi, "btn_preview");
                // Quadratic takes the square root of the fraction: √0.4839 ≈ 0.696 gives about
                // 73.91 dB. Cubic's cube root, about 0.785, gives about 75.70 dB.
                Assert.Equal(60 + 20 * Math.Sqrt(p), dB(mi.fRITarget[13]), 6);
                TestUi.Get<RadioButton>(mi, "rb_cubic").Checked = true;
                TestUi.Click(mi, "btn_preview");
                Assert.Equal(60 + 20 * Math.Pow(p, 1 / 3.0), dB(mi.fRITarget[13]), 6);
            }
        }

        [Fact]
        public void PhaseZeroOrMinimumWhenTheInputPhaseIsOff()
        {
            using (ManualInput mi = Entered(new[] { 100.0, 60, 45 }, new[] { 1000.0, 80, 90 }))
            {
                TestUi.Get<CheckBox>(mi, "cb_inputPhase").Checked = false;
                TestUi.Click(mi, "btn_preview");
                Assert.All(mi.fRITarget, b => Assert.Equal(0, Degrees(b), 9));
                var mags = mi.fRITarget.Select(b => new freqRealImg(b.freq, b.amp)).ToArray();
                // The minimum phase is worked out here from the zero-phase bins, to compare with
                // what the form produces.
                double[] minPhase = cplxN.getMinimumPhase(mags, 2048, 48000);

                TestUi.Get<RadioButton>(mi, "rb_phsMin").Checked = true;
                TestUi.Click(mi, "btn_preview");
                for (int k = 0; k < mags.Length; k++)
                {
                    Assert.Equal(dB(mags[k]), dB(mi.fRITarget[k]), 6);
                    // IEEERemainder folds the difference into ±π, so phases equal modulo 2π pass.
                    Assert.Equal(0, Math.IEEERemainder(minPhase[k] - cplxN.Phs(mi.fRITarget[k].amp), 2 * Math.PI), 6);
                }
            }
        }

        [Fact]
        public void AMagnitudeBeyond200dBNamesItsRow()
        {
            using (ManualInput mi = Entered(new[] { 100.0, 60, 0 }, new[] { 1000.0, 250, 0 }))
            {
                // Row 2's 250 dB is over the limit, and the message names that row.
                var texts = TestUi.WithDialogs(() => TestUi.Click(mi, "btn_preview"));
                Assert.Contains(texts, t => t.Contains("Please check input data at Row 2"));
                Assert.Null(mi.fRITarget);

                // A frequency that is no number fails the conversion, which leaves no data to send.
                mi.dgv1[2, 1].Value = "80";
                TestUi.Click(mi, "btn_preview");
                mi.dgv1[1, 1].Value = "abc";
                TestUi.WithDialogs(() => TestUi.Click(mi, "btn_preview"));
                Assert.Null(mi.fRITarget);
            }
        }

        [Fact]
        public void SendWithNoDataSaysNoData()
        {
            using (var mi = new ManualInput())
            {
                mi.Show();
                var texts = TestUi.WithDialogs(() => TestUi.Click(mi, "btn_send"));
                Assert.Contains(texts, t => t.Contains("No Data"));
                Assert.NotEqual(DialogResult.OK, mi.DialogResult);
            }
        }

        [Fact]
        public void PasteFillsRowsFromTheCurrentCell()
        {
            using (var mi = new ManualInput())
            {
                mi.Show();
                mi.dgv1.CurrentCell = mi.dgv1[1, 0];
                // A tab separates columns and a newline separates rows. Pasting starts at the
                // current cell, row 0 column 1, filling Freq, Magnitude and Phase.
                Clipboard.SetText("100\t60\t0\n1000\t80\t90\n");
                TestUi.Get<ToolStripMenuItem>(mi, "tsmi_paste").PerformClick();
                Assert.Equal("1000", mi.dgv1[1, 1].Value);
                Assert.Equal("90", mi.dgv1[3, 1].Value);
                Assert.Equal("60", mi.dgv1[2, 0].Value);
                // The added row gets the integer row number 2 in column 0.
                Assert.Equal(2, mi.dgv1[0, 1].Value);
            }
        }

        [Fact]
        public void InputBoxReturnsTheChosenValue()
        {
            string s = null;
            Assert.Equal(DialogResult.OK, PressOk(() => inputBox.InputBox("Sample rate", new[] { "44100", "48000", "96000" }, ref s)));
            Assert.Equal("48000", s);
            PressOk(() => inputBox.InputBox("N", new[] { "1024", "2048" }, ref s), f => f.Controls.OfType<ComboBox>().Single().SelectedIndex = 1);
            Assert.Equal("2048", s);

            decimal d = 12;
            Assert.Equal(DialogResult.OK, PressOk(() => inputBox.InputBox("Level", 1, 10, ref d)));
            // The starting value 12 lies outside 1..10, and OK returns 10.
            Assert.Equal(10, d);
            PressOk(() => inputBox.InputBox("Level", 1, 10, ref d), f => f.Controls.OfType<NumericUpDown>().Single().Value = 3.5m);
            Assert.Equal(3.5m, d);
        }

        /// <summary>
        /// For each dialog shown while show runs, choose is applied first and then the OK button is
        /// clicked. The result show returned is passed back.
        /// </summary>
        static DialogResult PressOk(Func<DialogResult> show, Action<Form> choose = null)
        {
            DialogResult r = DialogResult.None;
            TestUi.WithDialogs(() => r = show(), f =>
            {
                choose?.Invoke(f);
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            return r;
        }
    }
}
