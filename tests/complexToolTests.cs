/*
 * Checks the numeric helpers on cplxN. The FFT must agree with the DFT and invert through iFFT,
 * and both Hilbert transform flags must agree. The tests also cover minimum phase from magnitude,
 * the nominal level, Q and bandwidth, the steps for number boxes and clamping values to a range.
 * Signal gives the same pseudo-random samples on every run, and Tolerance lets whole arrays be
 * compared within an epsilon. The assembly attribute runs tests one at a time, so forms that scan
 * Application.OpenForms never see another test's windows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using complexTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    public class complexToolTests
    {
        static double[] Signal(int n)
        {
            // The fixed seed 7 makes the samples, each in −0.5 to 0.5, the same on every run.
            var rnd = new Random(7);
            return Enumerable.Range(0, n).Select(i => rnd.NextDouble() - 0.5).ToArray();
        }

        [Fact]
        public void FftAndDftGiveTheSameHalfSpectrumAndIfftGivesTheSignalBack()
        {
            double[] x = Signal(32);
            freqRealImg[] f = cplxN.FFT(x, 48000, 2);
            freqRealImg[] d = cplxN.Dft(x, 48000, 2);
            // 32 samples give 32 / 2 + 1 = 17 bins, from 0 Hz to the Nyquist frequency.
            Assert.Equal(17, f.Length);
            Assert.Equal(17, d.Length);
            for (int k = 0; k < f.Length; k++)
            {
                Assert.Equal(d[k].amp.real, f[k].amp.real, 9);
                Assert.Equal(d[k].amp.img, f[k].amp.img, 9);
                Assert.Equal(d[k].freq, f[k].freq, 9);
            }

            // The complex-input FFT of the same samples, passed to iFFT with the same sample rate
            // and flag, must return them to nine decimals.
            freqRealImg[] full = cplxN.FFT(x.Select(v => new cplxN(v, 0)).ToArray(), 48000, 2);
            double[] back = cplxN.iFFT(full, 48000, 2, 0);
            for (int i = 0; i < x.Length; i++)
                Assert.Equal(x[i], back[i], 9);
        }

        [Fact]
        public void HilbertTransformAgreesByBothFlagsAndTurnsCosineIntoSine()
        {
            int n = 32;
            // Three whole cycles over 32 samples leave no leakage, so the Hilbert transform of the
            // cosine is exactly the matching sine.
            double[] cos = Enumerable.Range(0, n).Select(i => Math.Cos(2 * Math.PI * 3 * i / n)).ToArray();
            double[] byFft = cplxN.hilbertTF(cos, 48000, 0);
            double[] byDft = cplxN.hilbertTF(cos, 48000, 1);
            for (int i = 0; i < n; i++)
            {
                Assert.Equal(Math.Sin(2 * Math.PI * 3 * i / n), byFft[i], 9);
                Assert.Equal(byFft[i], byDft[i], 9);
            }
            double[] x = Signal(n);
            // Flags 0 and 1 must also agree, sample by sample within 1e-9, on a random signal.
            Assert.Equal(cplxN.hilbertTF(x, 48000, 0), cplxN.hilbertTF(x, 48000, 1), new Tolerance(1e-9));
        }

        [Fact]
        public void MinimumPhaseOfAMinimumPhaseResponseIsItsOwnPhase()
        {
            // H(z) = 10000 (1 - 0.5 z^-1): the zero lies inside the unit circle. The gain, like a
            // level of 80 dB re 20 µPa, only adds a constant to ln|H| and leaves the phase alone.
            int n = 256;
            var h = new freqRealImg[n / 2 + 1];
            for (int k = 0; k < h.Length; k++)
                h[k] = new freqRealImg(48000.0 / n * k, 10000 * (new cplxN(1, 0) - 0.5 * new cplxN(-2 * Math.PI * k / n)));
            double[] expected = h.Select(b => cplxN.Phs(b.amp)).ToArray();
            // Given only the bins' magnitudes through their minimum phase, the result must match
            // the true phase to six decimals.
            double[] phase = cplxN.getMinimumPhase(h, n, 48000);
            for (int k = 0; k < h.Length; k++)
                Assert.Equal(expected[k], phase[k], 6);
        }

        [Fact]
        public void NominalLevelAveragesTheBinsNear500To4000Hz()
        {
            var fri = new freqRealImg[1025];
            for (int k = 0; k < fri.Length; k++)
                fri[k] = new freqRealImg(k * 23.4375, new cplxN(k == 21 || k == 42 || k == 85 || k == 170 ? 10 : 1, 0));
            // Bins 21, 42, 85 and 170 of 2048 at 48 kHz lie at or just below 500, 1000, 2000 and 4000 Hz.
            Assert.Equal(20, cplxN.getNominalLevel(fri, 48000));
            // A null spectrum gives 0 rather than an error.
            Assert.Equal(0, cplxN.getNominalLevel(null, 48000));
        }

        [Fact]
        public void QAndBandwidthAreInverses()
        {
            // A one-octave bandwidth gives Q = √2 ≈ 1.414.
            Assert.Equal(Math.Sqrt(2), cplxN.calculateQ(1), 9);
            // Q and bandwidth round-trip for a third of an octave.
            Assert.Equal(1.0 / 3, cplxN.calculateBW(cplxN.calculateQ(1.0 / 3)), 9);
        }

        /// <summary>
        /// The step jumps from 10 to 20 at 200; at each listed value it is a tenth of that value.
        /// </summary>
        [Theory]
        [InlineData(199, 10)]
        [InlineData(200, 20)]
        [InlineData(500, 50)]
        [InlineData(1000, 100)]
        [InlineData(2000, 200)]
        [InlineData(5000, 500)]
        [InlineData(10000, 1000)]
        [InlineData(20000, 2000)]
        public void IncrementGrowsWithTheValue(int value, int step)
        {
            Assert.Equal(step, cplxN.getIncrement(value));
        }

        [Fact]
        public void RangeLimitHoldsWithinMinAndMax()
        {
            // Values are held at the bounds: 12 → 10 and −3 → 1, while 5.5 passes through.
            Assert.Equal(10f, cplxN.rangeLimit(12f, 1, 10));
            Assert.Equal(1f, cplxN.rangeLimit(-3.0, 1, 10));
            Assert.Equal(5.5f, cplxN.rangeLimit(5.5f, 1, 10));
        }

        [Fact]
        public void NumberBoxesStepByTheirValueAndTakeValuesHeldInRange()
        {
            var nud = new NumericUpDown { Minimum = 20, Maximum = 24000 };
            // Out-of-range values are held at the box's Minimum or Maximum instead of throwing.
            cplxN.SetNudValueWithinRange(nud, 30000.0);
            Assert.Equal(24000m, nud.Value);
            cplxN.SetNudValueWithinRange(nud, 5f);
            Assert.Equal(20m, nud.Value);
            var other = new NumericUpDown { Maximum = 24000, Value = 1500 };
            // Each box's step follows its own value: 20 gives 10 and 1500 gives 100.
            cplxN.SetNudIncrement(nud, other);
            Assert.Equal(10m, nud.Increment);
            Assert.Equal(100m, other.Increment);
        }

        class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            readonly double eps;
            public Tolerance(double e) { eps = e; }
            public bool Equals(double a, double b) { return Math.Abs(a - b) < eps; }
            /// <summary>
            /// Every value hashes alike, so only Equals, with its epsilon, decides equality.
            /// </summary>
            public int GetHashCode(double d) { return 0; }
        }
    }
}
