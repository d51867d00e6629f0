using System;
using System.Windows.Forms;

namespace complexTool
{
    public partial class cplxN
    {
        /// <summary>
        /// Each box steps by getIncrement of its own value.
        /// </summary>
        public static void SetNudIncrement(params NumericUpDown[] nuds)
        {
            foreach (NumericUpDown nud in nuds)
                nud.Increment = getIncrement(nud.Value);
        }

        /// <summary>
        /// Value throws outside Minimum..Maximum, so the value is held within them first.
        /// </summary>
        public static void SetNudValueWithinRange(NumericUpDown nud, double value)
        {
            decimal d = (decimal)value;
            nud.Value = Math.Min(Math.Max(d, nud.Minimum), nud.Maximum);
        }

        /// <summary>
        /// Direct O(N^2) inverse DFT over all fullFR.Length bins. Multiplying by rf undoes Dft's
        /// division, as iFFT undoes FFT's.
        /// </summary>
        public static cplxN[] iDft(freqRealImg[] fullFR, double rf)
        {
            int N = fullFR.Length;
            cplxN[] result = new cplxN[N];
            for (int n = 0; n < N; n++)
            {
                result[n] = new cplxN();
                for (int k = 0; k < N; k++)
                {
                    result[n] += fullFR[k].amp * new cplxN(2 * Math.PI * k * n / N);
                }
                result[n] = result[n] * rf / N;
            }
            return result;
        }
    }
}
