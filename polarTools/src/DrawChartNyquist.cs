using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace polarTools
{
    /// <summary>
    /// The Nyquist charts: real against imaginary part in Pa (Pascal) and a polar chart of dB
    /// over phase. They read the frequency chart's series: row 0 (log10 Hz, dB), row 1 (log10 Hz,
    /// wrapped phase in degrees), row 3 (real Pa, imaginary Pa).
    /// </summary>
    public partial class DrawChart
    {
        /// <summary>
        /// The chart's picture; the Nyquist charts take their size from it.
        /// </summary>
        public Rectangle rect;
        /// <summary>
        /// The lowest frequency in Hz that auto scaling and "Show All Freq" use.
        /// </summary>
        public float XLowerLimit = 10;
        public bool ShowTrigonometric = false;
        public bool UseSmoothLine = false;
        public string XTickFormat = "0.0";

        /// <summary>
        /// The response as one line over bins lowerLimitIndex..last with showAll, else
        /// minIndex..maxIndex, held within the series.
        /// </summary>
        public void DrawNyquist(Graphics g, DataSeries ds, int lowerLimitIndex, int minIndex, int maxIndex, bool showAll, bool pascal)
        {
            if (ds == null || ds.PointArray == null || ds.PointArray.GetLength(1) < 2)
                return;
            int last = ds.PointArray.GetLength(1) - 1;
            int from = Math.Max(0, Math.Min(last, showAll ? lowerLimitIndex : minIndex));
            int to = Math.Max(0, Math.Min(last, showAll ? last : maxIndex));
            if (to - from < 1)
                return;

            PointF[] pf = new PointF[to - from + 1];
            for (int i = from; i <= to; i++)
                pf[i - from] = NyquistPoint(ds, i, pascal);

            using (Pen p = new Pen(Y1Color))
            {
                if (UseSmoothLine)
                    g.DrawCurve(p, pf);
                else
                    g.DrawLines(p, pf);
            }
        }

        /// <summary>
        /// Bin i in device coordinates: row 3 as it stands (Pascal), or polar with the radius
        /// dB - Y1Min held within 0..(Y1Max - Y1Min) and the angle of row 1 (dB).
        /// </summary>
        private PointF NyquistPoint(DataSeries ds, int i, bool pascal)
        {
            Point3 pt = ds.PointArray[3, i];
            if (!pascal)
            {
                float r = Math.Max(0, Math.Min(Y1Max - Y1Min, ds.PointArray[0, i].Y - Y1Min));
                double a = ds.PointArray[1, i].Y * Math.PI / 180;
                pt = new Point3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), 0);
            }
            return ToDevice(pt.X, pt.Y);
        }

        private PointF ToDevice(float x, float y)
        {
            return setOrigin4Graph(new Point3(x, y, 0) * mTrans1 * mScale1, rect);
        }

        /// <summary>
        /// The Pascal chart's frame: an XGrid × YGrid grid, the axes through the origin with their
        /// tick labels, the titles, the margins and the watermark.
        /// </summary>
        public void DrawLinearChartNyquist(Graphics g)
        {
            drawBGMRect(g, rect);
            Brush brush = new SolidBrush(LabelColor);
            float x0 = Math.Max(XMin, Math.Min(XMax, 0)), y0 = Math.Max(Y1Min, Math.Min(Y1Max, 0));
            using (Pen p = new Pen(GridStyle.lineColor, GridStyle.lineThickness))
            {
                for (int i = 0; i <= XGrid; i++)
                {
                    float x = XMin + (XMax - XMin) * i / XGrid;
                    g.DrawLine(p, ToDevice(x, Y1Min), ToDevice(x, Y1Max));
                    string str = x.ToString(XTickFormat);
                    SizeF size = g.MeasureString(str, LabelFont);
                    PointF at = ToDevice(x, y0);
                    if (i > 0 && i < XGrid)
                        g.DrawString(str, LabelFont, brush, at.X - size.Width / 2, at.Y + 2);
                }
                for (int i = 0; i <= YGrid; i++)
                {
                    float y = Y1Min + (Y1Max - Y1Min) * i / YGrid;
                    g.DrawLine(p, ToDevice(XMin, y), ToDevice(XMax, y));
                    string str = y.ToString(Y1TickFormat);
                    SizeF size = g.MeasureString(str, LabelFont);
                    PointF at = ToDevice(x0, y);
                    if (i > 0 && i < YGrid && y != y0)
                        g.DrawString(str, LabelFont, brush, at.X - size.Width - 2, at.Y - size.Height / 2);
                }
            }
            g.DrawLine(Pens.DarkGray, ToDevice(XMin, y0), ToDevice(XMax, y0));
            g.DrawLine(Pens.DarkGray, ToDevice(x0, Y1Min), ToDevice(x0, Y1Max));

            PointF origin = ToDevice(x0, y0);
            SizeF sz = g.MeasureString(XTitle, LabelFont);
            g.DrawString(XTitle, LabelFont, brush, rect.Width - XOffsetR - sz.Width, origin.Y - sz.Height - 2);
            g.DrawString(Y1Title, LabelFont, brush, origin.X + 2, YOffsetT);
            brush.Dispose();
            drawLogoWatermark(g, rect);
        }

        /// <summary>
        /// The dB chart's frame: YGrid rings from Y1Min at the centre to Y1Max outside, labelled
        /// in magColor, spokes every 30° labelled in degrees in phsColor, the titles and the
        /// watermark.
        /// </summary>
        public void Draw2DPolarChartNyquist(Graphics g, Color magColor, Color phsColor)
        {
            float span = Y1Max - Y1Min;
            PointF c = ToDevice(0, 0);
            Brush magBrush = new SolidBrush(magColor), phsBrush = new SolidBrush(phsColor);
            using (Pen p = new Pen(GridStyle.lineColor, GridStyle.lineThickness))
            {
                for (int i = 1; i <= YGrid; i++)
                {
                    float r = span * i / YGrid;
                    PointF e = ToDevice(r, r);
                    float rx = e.X - c.X, ry = c.Y - e.Y;
                    g.DrawEllipse(p, c.X - rx, c.Y - ry, 2 * rx, 2 * ry);
                    string str = (Y1Min + r).ToString(Y1TickFormat);
                    g.DrawString(str, LabelFont, magBrush, c.X + rx + 1, c.Y);
                }
                for (int deg = 0; deg < 360; deg += 30)
                {
                    double a = deg * Math.PI / 180;
                    PointF e = ToDevice((float)(span * Math.Cos(a)), (float)(span * Math.Sin(a)));
                    g.DrawLine(p, c, e);
                    string str = (deg > 180 ? deg - 360 : deg).ToString() + "°";
                    SizeF size = g.MeasureString(str, LabelFont);
                    g.DrawString(str, LabelFont, phsBrush,
                        e.X + (float)Math.Cos(a) * size.Width * 0.7f - size.Width / 2,
                        e.Y - (float)Math.Sin(a) * size.Height * 1.2f - size.Height / 2);
                }
            }
            g.DrawString(Y1Title, LabelFont, magBrush, 0, 0);
            SizeF sz = g.MeasureString(XTitle, LabelFont);
            g.DrawString(XTitle, LabelFont, phsBrush, rect.Width - sz.Width, 0);
            magBrush.Dispose();
            phsBrush.Dispose();
            drawLogoWatermark(g, rect);
        }

        /// <summary>
        /// The marker of one bin: an arrow from the origin (Pascal) or the centre (dB) to the
        /// bin's point in magColor, and its angle from the positive real axis as an arc in
        /// phsColor.
        /// </summary>
        public void DrawNyquistTrigono(Graphics g, DataSeries ds, int index, Color magColor, Color phsColor, bool pascal)
        {
            if (ds == null || ds.PointArray == null || ds.PointArray.GetLength(1) == 0)
                return;
            index = Math.Max(0, Math.Min(ds.PointArray.GetLength(1) - 1, index));
            PointF c = ToDevice(0, 0);
            PointF end = NyquistPoint(ds, index, pascal);
            using (Pen p = new Pen(magColor, 2))
            {
                p.CustomEndCap = new AdjustableArrowCap(4, 4);
                g.DrawLine(p, c, end);
            }

            Point3 re = ds.PointArray[3, index];
            double deg = pascal ? Math.Atan2(re.Y, re.X) * 180 / Math.PI : ds.PointArray[1, index].Y;
            float radius = (float)Math.Min(30, Math.Sqrt(Math.Pow(end.X - c.X, 2) + Math.Pow(end.Y - c.Y, 2)) / 2);
            if (radius < 1 || deg == 0)
                return;
            using (Pen p = new Pen(phsColor))
                // Screen y grows downward, so a counter-clockwise angle sweeps negative.
                g.DrawArc(p, c.X - radius, c.Y - radius, 2 * radius, 2 * radius, 0, (float)-deg);
        }
    }
}
