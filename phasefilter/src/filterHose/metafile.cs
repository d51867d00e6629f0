using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace filterHose
{
    public static class metafile
    {
        /// <summary>
        /// A metafile of rect on g's device context: in memory for an empty name, else recording
        /// to that file, which is complete once the metafile is disposed.
        /// </summary>
        public static Metafile NewFile(string fileName, Graphics g, Rectangle rect)
        {
            IntPtr hdc = g.GetHdc();
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    return new Metafile(hdc, rect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                return new Metafile(fileName, hdc, rect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
            }
            finally
            {
                g.ReleaseHdc(hdc);
            }
        }
    }
}
