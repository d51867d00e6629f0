/*
 * Pairs one spectral bin's frequency with its complex value; both default to zero.
 */
namespace complexTool
{
    public class freqRealImg
    {
        public double freq = 0;
        public cplxN amp = new cplxN();
        public freqRealImg() { }

        public freqRealImg(double f, cplxN a)
        {
            freq = f; amp = a;
        }
    }
}
