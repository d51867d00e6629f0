/*
 * Represents complex numbers as a mutable real/imaginary pair with operators, and builds spectral
 * tools on them. A radix-2 FFT works in two ping-pong buffers, reads its output in bit-reversed
 * order through flipBinarySeq, and pairs each value with its bin frequency in a freqRealImg. The
 * inverse reuses the forward FFT through conjugation. hilbertTF and getMinimumPhase chain these
 * transforms, with a direct DFT as the alternative path. Small helpers clamp values, convert
 * between Q and octave bandwidth, and pick step sizes.
 */
using System;

namespace complexTool
{
    public partial class cplxN
    {
        public double real = 0, img = 0;

        public cplxN() { }

        /// <summary>
        /// Builds the unit phasor e^(iw), so w = π gives (-1, 0) up to rounding.
        /// </summary>
        public cplxN(double w)
        {
            real = Math.Cos(w);
            img = Math.Sin(w);
        }

        public cplxN(double r, double i)
        {
            real = r;
            img = i;
        }

        /// <summary>
        /// Every operator returns a new instance and leaves its operands unchanged.
        /// </summary>
        public static cplxN operator *(cplxN c1, cplxN c2)
        {
            return new cplxN(c1.real * c2.real - c1.img * c2.img, c1.real * c2.img + c1.img * c2.real);
        }

        public static cplxN operator *(double x, cplxN c2)
        {
            return new cplxN(x * c2.real, x * c2.img);
        }

        public static cplxN operator *(cplxN c2, double x)
        {
            return new cplxN(x * c2.real, x * c2.img);
        }

        public static cplxN operator /(cplxN c1, double x)
        {
            return new cplxN(c1.real / x, c1.img / x);
        }

        /// <summary>
        /// Complex quotient (A+Bi)/(C+Di).
        /// </summary>
        public static cplxN operator /(cplxN c1, cplxN c2)
        {
            double real = 0, img = 0;
            double A = c1.real, B = c1.img, C = c2.real, D = c2.img;
            real = (A * C + B * D) / (C * C + D * D);
            img = (B * C - A * D) / (C * C + D * D);
            // Division by zero would leave NaN or infinity from the lines above, so the result is
            // replaced with 0 + 0i.
            if (C == 0 && D == 0)
                real = img = 0;
            return new cplxN(real, img);
        }

        public static cplxN operator +(cplxN c1, cplxN c2)
        {
            return new cplxN(c1.real + c2.real, c1.img + c2.img);
        }

        public static cplxN operator +(double x, cplxN c2)
        {
            return new cplxN(x + c2.real, c2.img);
        }

        public static cplxN operator -(cplxN c1, cplxN c2)
        {
            return new cplxN(c1.real - c2.real, c1.img - c2.img);
        }

        public static double Mag(cplxN complexN)
        {
            return Math.Sqrt(complexN.real * complexN.real + complexN.img * complexN.img);
        }

        public static cplxN conjugate(cplxN complexN)
        {
            return new cplxN(complexN.real, -complexN.img);
        }

        public static double Phs(cplxN complexN)
        {
            // Angle in radians, from -π to π, via Atan2.
            return Math.Atan2(complexN.img, complexN.real);
        }

        /// <summary>
        /// Real-input FFT that returns only bins 0..N/2, so 8 samples give 5 bins.
        /// </summary>
        public static freqRealImg[] FFT(double[] IR, double fs, double r)
        {
            int N = IR.Length;

            cplxN[] complexIR = new cplxN[N];
            for (int i = 0; i < N; i++)
            {
                complexIR[i] = new cplxN(IR[i], 0);
            }
            return cut2Half(FFT(complexIR, fs, r));
        }

        public static freqRealImg[] FFT(cplxN[] IR, double fs, double r)
        {
            int N = IR.Length;
            freqRealImg[] result = new freqRealImg[N];


            // Number of butterfly stages. N is expected to be a power of two.
            int level = (int)Math.Log(N, 2);
            // The two rows are ping-pong buffers: stage cur_l writes row cur_l % 2 and reads the
            // other row.
            cplxN[,] bufferFly = new cplxN[2, N];
            cplxN[] w = new cplxN[N];
            int[] flip = new int[N];

            for (int i = 0; i < N; i++)
            {
                // Twiddle factors e^(-2πi·k/N).
                w[i] = new cplxN(-2 * Math.PI * i / N);
                // flip[i] is 2i with its level bits reversed, which gives the twiddle index for
                // group i. For N = 8 and i = 3, 6 is 110, and reversed it is 011, or 3.
                flip[i] = flipBinarySeq(i * 2, level);
            }

            // The first stage pairs each sample with the one half the array away. Sums go to the
            // lower half and differences to the upper half, with no twiddle.
            for (int i = 0; i < N / 2; i++)
            {
                bufferFly[0, i] = IR[i] + IR[i + N / 2];
                bufferFly[0, N / 2 + i] = IR[i] - IR[i + N / 2];
            }

            for (int cur_l = 1; cur_l < level; cur_l++)
            {
                int cur = cur_l % 2;
                int pre = (cur_l + 1) % 2;
                // Stage cur_l has 2^cur_l groups of 2·parPartition entries each. For N = 16 and
                // cur_l = 1, that is 2 groups of 8 entries, 4 pairs each.
                int parGrp = (int)Math.Pow(2, cur_l);
                int parPartition = N / 2 / parGrp;
                for (int i = 0; i < parGrp; i++)
                {
                    int t = i * parPartition * 2;
                    for (int j = 0; j < parPartition; j++)
                    {
                        // The second entry of each pair is rotated by the group's twiddle, then
                        // added to and subtracted from the first entry.
                        cplxN tempM = (bufferFly[pre, t + j + parPartition] * w[flip[i]]);
                        bufferFly[cur, t + j] = bufferFly[pre, t + j] + tempM;
                        bufferFly[cur, t + j + parPartition] = bufferFly[pre, t + j] - tempM;
                    }
                }
            }


            // This is the row written by the last stage, level - 1. With a single stage (N = 2) it
            // is row 0, which the first stage fills.
            int final = (level + 1) % 2;

            for (int i = 0; i < result.Length; i++)
            {
                // The output sits in bit-reversed order, so bin i is read at its reversed index.
                // Its frequency is fs/N·i, and its value is divided by r.
                result[i] = new freqRealImg(1.0 * fs / N * i, bufferFly[final, flipBinarySeq(i, level)]);
                result[i].amp = result[i].amp / r;
            }
            // Bin 0 reports frequency 1 instead of 0.
            result[0].freq = 1;
            return result;
        }

        /// <summary>
        /// Computes the inverse as conj(FFT(conj(X)))/N, so fri must hold all N bins. Passing 1/r
        /// multiplies each bin by r, undoing the forward scaling. The frequencies from the inner
        /// FFT are discarded.
        /// </summary>
        static cplxN[] iFFT(freqRealImg[] fri, double fs, double r)
        {
            int N = fri.Length;
            cplxN[] temp = new cplxN[N];
            for (int i = 0; i < N; i++)
            {
                temp[i] = conjugate(fri[i].amp);
            }

            freqRealImg[] fri2 = FFT(temp, fs, 1 / r);

            cplxN[] result = new cplxN[N];
            for (int i = 0; i < N; i++)
            {
                result[i] = conjugate(fri2[i].amp);
                result[i] = result[i] / N;
            }

            return result;

        }

        /// <summary>
        /// flag 0 returns the real parts and 1 the imaginary parts; any other value leaves zeros.
        /// </summary>
        public static double[] iFFT(freqRealImg[] fri, double fs, double r, int flag)
        {
            int N = fri.Length;
            cplxN[] c = iFFT(fri, fs, r);
            double[] result = new double[N];
            for (int i = 0; i < N; i++)
            {
                if (flag == 0)
                    result[i] = c[i].real;
                else if (flag == 1)
                    result[i] = c[i].img;
            }
            return result;
        }

        /// <summary>
        /// Writes the bits least significant first, pads zeros on the right to length, and then
        /// parses the string as binary, which reverses the bits. For (1, 3), "1" becomes "100",
        /// which is 4.
        /// </summary>
        static int flipBinarySeq(int Decimal, int length)
        {
            int binary = 0;
            string binSeq = "";

            while (Decimal > 0)
            {
                binary = Decimal % 2;
                binSeq = binSeq + binary;
                Decimal /= 2;
            }


            while (binSeq.Length < length)
            {
                binSeq += "0";
            }

            return Convert.ToInt32(binSeq, 2);
        }

        /// <summary>
        /// Takes N/2+1 bins and a full length n. Returns the imaginary part of the analytic signal
        /// of -ln|H|.
        /// </summary>
        public static double[] getMinimumPhase(freqRealImg[] fRItemp, int n, int fs)
        {
            // Log magnitudes fill the first fRItemp.Length slots. A zero magnitude gives 0 rather
            // than infinity.
            double[] amps = new double[n];
            for (int i = 0; i < fRItemp.Length; i++)
            {
                double d = Mag(fRItemp[i].amp);
                if (d == 0)
                    amps[i] = 0;
                else
                    amps[i] = -Math.Log(d);
            }
            // The remaining slots mirror the spectrum so it is even. For n = 8 with 5 bins,
            // amps[5..7] take amps[3], amps[2] and amps[1].
            for (int i = fRItemp.Length; i < n; i++)
            {
                amps[i] = amps[n - i];
            }

            // Uses the FFT path, so n must be a power of two.
            return hilbertTF(amps, fs, 0);
        }

        public static freqRealImg[] cut2Half(freqRealImg[] input)
        {
            // Keeps the first Length/2 + 1 entries as the same objects, not copies; 8 entries give
            // 5.
            freqRealImg[] output = new freqRealImg[input.Length / 2 + 1];
            for (int i = 0; i < input.Length / 2 + 1; i++)
            {
                output[i] = input[i];
            }
            return output;
        }

        public static double[] hilbertTF(double[] input, int fs, int flag)
        {
            int N = input.Length;
            freqRealImg[] a = null;
            // flag 0 uses the FFT, which needs a power-of-two length; any other value uses the
            // direct DFT. Both return N/2 + 1 bins.
            if (flag == 0)
                a = FFT(input, fs, 1);
            else
                a = Dft(input, fs, 1);

            // Builds the analytic-signal spectrum: DC and bin N/2 are kept, positive bins doubled
            // and negative bins zeroed. The imaginary part of its inverse is the Hilbert transform
            // of input.
            freqRealImg[] b = new freqRealImg[N];
            b[0] = a[0];
            b[N / 2] = a[N / 2];
            for (int i = 1; i < N / 2; i++)
            {
                // b[i] shares its object with a, so doubling also changes a's entry. a is not read
                // afterward.
                b[i] = a[i];
                b[i].amp *= 2;
            }

            for (int i = N / 2 + 1; i < N; i++)
            {
                b[i] = new freqRealImg(1.0 * fs / N * i, new cplxN(0, 0));
            }
            double[] result = null;

            if (flag == 0)
                result = iFFT(b, fs, 1, 1);
            else
                result = iDft(b, 1, 1);

            return result;
        }

        /// <summary>
        /// Direct O(N²) transform of bins 0..N/2 only, for any length N. Each bin sums
        /// IR[n]·e^(-2πikn/N) and is then divided by rf.
        /// </summary>
        public static freqRealImg[] Dft(double[] IR, int fs, double rf)
        {
            int N = IR.Length;
            freqRealImg[] fullFR = new freqRealImg[N / 2 + 1];
            for (int k = 0; k < N / 2 + 1; k++)
            {
                fullFR[k] = new freqRealImg();
                fullFR[k].freq = 1.0 * fs / N * k;
                for (int n = 0; n < N; n++)
                {
                    fullFR[k].amp += IR[n] * new cplxN(-2 * Math.PI * k * n / N);
                }

                fullFR[k].amp = fullFR[k].amp / rf;
            }
            fullFR[0].freq = 1;
            return fullFR;
        }

        public static double[] iDft(freqRealImg[] fullFR, double rf, double flag)
        {
            // The two-argument overload performs the inverse. flag picks the part as in iFFT.
            cplxN[] c = iDft(fullFR, rf);
            double[] IR = new double[c.Length];
            for (int i = 0; i < c.Length; i++)
            {
                if (flag == 0)
                    IR[i] = c[i].real;
                else if (flag == 1)
                    IR[i] = c[i].img;
            }
            return IR;
        }

        public static int getNominalLevel(freqRealImg[] friTemp, int fs)
        {
            if (friTemp == null)
                return 0;
            // Recovers the full transform length from N/2 + 1 bins, so 513 bins give 1024.
            int n = (friTemp.Length - 1) * 2;

            int[] fs_i = new int[4];
            double sum = 0;

            for (int i = 0; i < fs_i.Length; i++)
            {
                // Takes the bins for 500, 1000, 2000 and 4000 Hz, truncated. For n = 1024 and fs =
                // 48000 these are 10, 21, 42 and 85.
                fs_i[i] = (int)(500 * Math.Pow(2, i) * n / fs);
                // A zero magnitude would give negative infinity here, so, as in getMinimumPhase,
                // it counts as 0 dB.
                double dB = 20 * Math.Log10(cplxN.Mag(friTemp[fs_i[i]].amp));
                if (double.IsNegativeInfinity(dB)) dB = 0;
                sum += dB;
            }
            // Mean of the four levels in dB, rounded half to even by Math.Round's default.
            sum = Math.Round(sum / fs_i.Length);
            return (int)sum;
        }

        /// <summary>
        /// Clamps to [min, max]. NaN passes through, because every comparison with it is false.
        /// </summary>
        public static float rangeLimit(float num, float min, float max)
        {
            if (num > max)
                num = max;
            else if (num < min)
                num = min;
            return num;
        }

        /// <summary>
        /// Narrows to float before clamping.
        /// </summary>
        public static float rangeLimit(double num, float min, float max)
        {
            return rangeLimit((float)num, min, max);
        }

        /// <summary>
        /// Octave bandwidth for a given Q. As a round trip with calculateQ, q ≈ 1.414 gives 1/q² =
        /// 0.5 and log2(1.25 + 0.75) = 1.
        /// </summary>
        public static double calculateBW(double q)
        {
            return Math.Log10(1 + 0.5 / q / q + Math.Sqrt(Math.Pow(2 + 1 / q / q, 2) / 4 - 1)) / Math.Log10(2);
        }

        public static double calculateQ(double bw)
        {
            // Q = √(2^bw)/(2^bw − 1), so bw = 1 gives √2 ≈ 1.414.
            double q = Math.Pow(2, bw);
            return Math.Sqrt(q) / (q - 1);
        }

        /// <summary>
        /// The step grows with the value. 750 falls in [500, 1000) and gets 50, and anything below
        /// 200, negatives included, gets 10.
        /// </summary>
        public static decimal getIncrement(decimal currentValue)
        {
            if (currentValue < 200)
                return 10;
            else if (currentValue < 500)
                return 20;
            else if (currentValue < 1000)
                return 50;
            else if (currentValue < 2000)
                return 100;
            else if (currentValue < 5000)
                return 200;
            else if (currentValue < 10000)
                return 500;
            else if (currentValue < 20000)
                return 1000;
            else
                return 2000;
        }
    }
}
