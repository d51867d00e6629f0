/*
 * Renders frequency and time charts, their grids, axis labels and shaded overlays onto a GDI+
 * Graphics surface. Each point is multiplied by a translation matrix and then a scale matrix
 * (mTrans1 and mScale1 for the first axis, mTrans2 and mScale2 for the second). setOrigin4Graph
 * then shifts the result past the left margin and flips Y so values grow upward from the bottom
 * margin. The matrices and axis ranges are public fields that must be set before any Add method is
 * called. Both graph methods draw the series first, then paint the margins white, then draw grids,
 * labels and the watermark on top.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace polarTools
{
    public partial class DrawChart
    {
        /// <summary>
        /// Main Case public variabls used for setting up graph parameters
        /// </summary>
        public string mainTitle = "Filter Hose";
        public bool showWarmingLogo = false;
        public string graphName = "";
        public LineStyle GridStyle = new LineStyle();
        public Font LabelFont = new Font("Lucida Console", 9);
        public Color LabelColor = Color.Black;
        public Font LogoFont = new Font("Lucida Console", 9);
        public Color LogoColor = Color.FromArgb(200, Color.Black);
        public Color ShadeColor = Color.FromArgb(150, Color.LightBlue);

        /// <summary>
        /// Axis Range Settings
        /// </summary>
        public string Y1Title = "";
        public string Y1TickFormat = "0.0";
        /// <summary>
        /// Y1 grid line i sits at Y1Min + Y1Tick * i for i from 0 to YGrid, so the default YGrid of
        /// 12 gives 13 lines; Y1Max is the top end of vertical lines and shaded strips.
        /// </summary>
        public float Y1Max, Y1Min, Y1Tick;
        public string Y2Title = "";
        public string Y2TickFormat = "0";
        /// <summary>
        /// Y2 label i is at Y2Min + Y2Tick * i, using the same YGrid count as Y1.
        /// </summary>
        public float Y2Max, Y2Min, Y2Tick;
        public float YGrid = 12;
        /// <summary>
        /// Margins in pixels around the plot area: the left and bottom offsets place the data
        /// origin, and all four size the white bands that mask the margins.
        /// </summary>
        public float XOffsetL, XOffsetR, YOffsetB, YOffsetT;
        public Color Y1Color = Color.Black;
        public Color Y2Color = Color.Black;
        public string XTitle = "";
        /// <summary>
        /// In the frequency graph these are linear values whose base-10 logarithm is taken before
        /// transforming; in the time graph they are used directly.
        /// </summary>
        public float XMax, XMin;

        public bool showY1 = true;
        public bool autoRY1 = true;
        public bool showY2 = true;
        public bool autoRY2 = true;
        /// <summary>
        /// When true the frequency graph draws phase from row 1 of the series and pads Y2 labels to
        /// 5 characters; when false it uses row 2 and pads to 8.
        /// </summary>
        public bool phsWrapped = true;
        /// <summary>
        /// In the time graph, the spacing between vertical grid lines and labels, which start at
        /// XMin and number XGrid + 1.
        /// </summary>
        public float XTick = 0.25f;
        public float XGrid = 10;

        /// <summary>
        /// Set by the caller before drawing; points are multiplied by the translation first and the
        /// scale second.
        /// </summary>
        public Matrix3 mScale1, mScale2, mTrans1, mTrans2;

        public DrawChart()
        {
            // Grid lines are drawn in translucent light gray, alpha 150.
            GridStyle.lineColor = Color.FromArgb(150, Color.LightGray);
        }

        /// <summary>
        /// Draws a log-frequency chart: row 0 of the series as amplitude on the Y1 axis and, when
        /// showY2 is set, row 1 or 2 as phase on the Y2 axis, followed by grids, labels at fixed
        /// frequencies, titles and the watermark. A null series skips only the data lines.
        /// </summary>
        public void AddFreqGraph(Graphics ggg, DataSeries ds, Rectangle rect)
        {
            Pen p;
            Point3[] tp;
            PointF[] pf;
            int i;

            /// draw base lines
            if (ds != null)
            {
                #region Draw baseline
                // One PointF per column; the Y2 pass fills it and the Y1 pass then overwrites it,
                // so the phase line lies underneath the amplitude line.
                pf = new PointF[ds.PointArray.GetLength(1)];
                /// for phase, y2
                if (showY2)
                {
                    p = new Pen(Y2Color);
                    for (i = 0; i < ds.PointArray.GetLength(1); i++)
                    {
                        if (phsWrapped)
                        {
                            pf[i] = setOrigin4Graph(ds.PointArray[1, i] * mTrans2 * mScale2, rect);
                        }
                        else
                        {
                            pf[i] = setOrigin4Graph(ds.PointArray[2, i] * mTrans2 * mScale2, rect);
                        }
                    }

                    ggg.DrawLines(p, pf);
                    p.Dispose();
                }

                /// for amp, y1
                if (showY1)
                {
                    p = new Pen(Y1Color);
                    for (i = 0; i < pf.Length; i++)
                    {
                        pf[i] = setOrigin4Graph(ds.PointArray[0, i] * mTrans1 * mScale1, rect);
                    }

                    ggg.DrawLines(p, pf);
                    p.Dispose();
                }
                #endregion
            }

            // Painting the margins white after the data lines hides any part of a series that runs
            // outside the plot area, while grids and labels drawn afterwards stay visible on top.
            drawBGMRect(ggg, rect);

            p = new Pen(GridStyle.lineColor, GridStyle.lineThickness);
            tp = new Point3[2];
            pf = new PointF[2];
            //  draw y1 grids
            for (int i1 = 0; i1 < YGrid + 1; i1++)
            {
                float dy = Y1Min + Y1Tick * i1;
                // Horizontal grid lines span log10(XMin) to log10(XMax), the same x units the data
                // points use.
                tp[0] = new Point3((float)Math.Log10(XMin), dy, 0);
                tp[1] = new Point3((float)Math.Log10(XMax), dy, 0);
                pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);
                pf[1] = setOrigin4Graph(tp[1] * mTrans1 * mScale1, rect);
                ggg.DrawLine(p, pf[0], pf[1]);
            }

            // draw x-axis grid
            //log x axis
            float minTick = XMin;
            // Rounds up, by band, to the next multiple of 10, 100 or 1000 strictly above XMin:
            // XMin 20 gives 30, XMin 100 gives 110 and XMin 450 gives 500.
            if (XMin < 200)
                minTick = ((int)(minTick / 10) + 1) * 10;
            else if (XMin < 2000)
                minTick = ((int)(minTick / 100) + 1) * 100;
            else
                minTick = ((int)(minTick / 1000) + 1) * 1000;

            // The step is local, so the public XTick that a time graph steps by is left as it was.
            float xStep = XTick;
            // The body sets the step for the next line from the current position, giving lines
            // every 10 below 200, every 100 below 2000 and every 1000 above. For XMin 20 and XMax
            // 500 they fall at 30, 40, ... 190, 200, 300, 400, 500.
            for (float i1 = minTick; i1 <= XMax; i1 += xStep)
            {
                tp[0] = new Point3((float)Math.Log10(i1), Y1Min, 0);
                tp[1] = new Point3((float)Math.Log10(i1), Y1Max, 0);
                pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);
                pf[1] = setOrigin4Graph(tp[1] * mTrans1 * mScale1, rect);
                ggg.DrawLine(p, pf[0], pf[1]);

                if (i1 < 200)
                    xStep = 10;
                else if (i1 >= 200 && i1 < 2000)
                    xStep = 100;
                else if (i1 >= 2000)
                    xStep = 1000;
            }
            p.Dispose();

            #region Writing text
            tp = new Point3[2];
            pf = new PointF[2];

            //draw x-axis labels
            float[] ruler = new float[] { 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 40000 };
            string str = "";
            for (int i1 = 0; i1 < ruler.Length; i1++)
            {
                // Only ruler values within [XMin, XMax] get a darker line and a label; the label
                // is the value divided by 1000, so 2000 prints as 2 and 500 as 0.5.
                if (ruler[i1] >= XMin && ruler[i1] <= XMax)
                {
                    tp[0] = new Point3((float)Math.Log10(ruler[i1]), Y1Min, 0);
                    tp[1] = new Point3((float)Math.Log10(ruler[i1]), Y1Max, 0);
                    pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);
                    pf[1] = setOrigin4Graph(tp[1] * mTrans1 * mScale1, rect);

                    str = (ruler[i1] / 1000).ToString();
                    SizeF sz1 = ggg.MeasureString(str, LabelFont);
                    ggg.DrawLine(Pens.DarkGray, pf[0], pf[1]);
                    // Labels are centred on their line and placed 10 pixels below the bottom edge
                    // of the plot area.
                    ggg.DrawString(str, LabelFont, new SolidBrush(LabelColor), pf[0].X - sz1.Width / 2, rect.Height - YOffsetB + 10);
                }
            }

            // draw x axis title
            str = XTitle;
            SizeF size = ggg.MeasureString(str, LabelFont);
            // The axis title is centred horizontally and sits on the bottom edge of rect.
            ggg.DrawString(str, LabelFont, new SolidBrush(LabelColor), (rect.Width - size.Width) / 2, rect.Height - size.Height);

            //draw y1-axis labels
            for (int i1 = 0; i1 < YGrid + 1; i1++)
            {
                float dy = Y1Min + Y1Tick * i1;
                // Only the Y of the transformed point is used, to centre each label vertically on
                // its grid line; the labels end at the left margin's inner edge.
                tp[0] = new Point3(0, dy, 0);
                pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);

                str = dy.ToString(Y1TickFormat).PadLeft(6);
                size = ggg.MeasureString(str, LabelFont);
                ggg.DrawString(str, LabelFont, new SolidBrush(LabelColor), XOffsetL - size.Width, pf[0].Y - size.Height / 2);
            }

            // write y1 axis title
            str = Y1Title;
            size = ggg.MeasureString(str, LabelFont);
            // Saving and restoring the state keeps the translate and rotate from affecting later
            // drawing.
            GraphicsState transState = ggg.Save();
            // Translating to half of the rect height plus the text width and then turning 270
            // degrees, so the text reads bottom to top, centres the title vertically at one eighth
            // of the left margin.
            ggg.TranslateTransform(XOffsetL / 8, (rect.Height + size.Width) / 2);
            ggg.RotateTransform(270);
            ggg.DrawString(str, LabelFont, new SolidBrush(Y1Color), 0, 0);
            ggg.Restore(transState);

            // Only labels are drawn for Y2, with values placed through mTrans2 and mScale2; the
            // horizontal grid lines come from Y1 alone.
            if (showY2)
            {
                //  draw y2 grids
                for (int i1 = 0; i1 < YGrid + 1; i1++)
                {
                    float dy = Y2Min + Y2Tick * i1;
                    tp[0] = new Point3(0, dy, 0);
                    pf[0] = setOrigin4Graph(tp[0] * mTrans2 * mScale2, rect);

                    if (phsWrapped)
                        str = dy.ToString(Y2TickFormat).PadLeft(5);
                    else
                        str = dy.ToString(Y2TickFormat).PadLeft(8);

                    size = ggg.MeasureString(str, LabelFont);
                    // Y2 labels start at the right margin's inner edge.
                    ggg.DrawString(str, LabelFont, new SolidBrush(LabelColor), rect.Width - XOffsetR, pf[0].Y - size.Height / 2);
                }

                // write y2 axis title
                str = Y2Title;
                size = ggg.MeasureString(str, LabelFont);
                transState = ggg.Save();
                ggg.TranslateTransform(XOffsetL / 8, (rect.Height + size.Width) / 2);
                ggg.RotateTransform(270);
                // In the rotated frame the y argument runs rightward, so this offset carries the
                // title from the left margin across to the right side of the chart.
                ggg.DrawString(str, LabelFont, new SolidBrush(Y2Color), 0, rect.Width - XOffsetL + size.Height + 22);
                ggg.Restore(transState);
            }

            #endregion

            // The watermark is drawn last so it sits on top of everything else.
            drawLogoWatermark(ggg, rect);
        }

        /// <summary>
        /// Fills four white bands: left XOffsetL wide, top YOffsetT tall, right XOffsetR wide and
        /// bottom YOffsetB tall. The plot area between them is left untouched.
        /// </summary>
        private void drawBGMRect(Graphics ggg, Rectangle rect)
        {
            ggg.FillRectangle(Brushes.White, 0, 0, XOffsetL, rect.Height);
            ggg.FillRectangle(Brushes.White, 0, 0, rect.Width, YOffsetT);
            ggg.FillRectangle(Brushes.White, rect.Width - XOffsetR, 0, XOffsetR, rect.Height);
            ggg.FillRectangle(Brushes.White, 0, rect.Height - YOffsetB, rect.Width, YOffsetB);
        }

        /// <summary>
        /// Maps a transformed point to pixels by shifting x right by the left margin and flipping y
        /// about the bottom margin; with rect height 400, YOffsetB 40 and pt.Y 100, y is 260. Only
        /// rect.Height is read, so rect's X and Y do not move the result.
        /// </summary>
        private PointF setOrigin4Graph(Point3 pt, Rectangle rect)
        {
            float x = pt.X + XOffsetL;
            float y = rect.Height - pt.Y - YOffsetB;
            return new PointF(x, y);
        }

        /// <summary>
        /// Writes the main title at the bottom-left corner and the graph name right-aligned at the
        /// bottom-right corner, both in LogoFont.
        /// </summary>
        private void drawLogoWatermark(Graphics ggg, Rectangle rect)
        {
            string str = mainTitle;
            SizeF size = ggg.MeasureString(str, LogoFont);
            SolidBrush brush = new SolidBrush(LogoColor);

            ggg.DrawString(str, LogoFont, brush, 0, rect.Height - size.Height);

            str = graphName;
            size = ggg.MeasureString(str, LogoFont);

            // A graph name containing "Coefficient" is written in red, with the main title's
            // brush disposed before it is replaced.
            if (graphName.Contains("Coefficient"))
            {
                brush.Dispose();
                brush = new SolidBrush(Color.Red);
            }

            ggg.DrawString(str, LogoFont, brush, rect.Width - size.Width, rect.Height - size.Height);
            brush.Dispose();
        }

        private void drawWarmingLogo(Graphics ggg, Rectangle rect)
        {
        }

        /// <summary>
        /// Draws a linear time chart from row 0 of the series on the Y1 axis, with XGrid + 1
        /// vertical lines spaced XTick apart and labels scaled by powers of ten. Unlike the
        /// frequency graph it has no second axis and takes no logarithm.
        /// </summary>
        public void AddTimeGraph(Graphics ggg, DataSeries ds, Rectangle rect)
        {
            Pen p;
            Point3[] tp;
            PointF[] pf;
            int i;

            /// draw base lines
            if (ds != null)
            {
                p = new Pen(Y1Color);
                pf = new PointF[ds.PointArray.GetLength(1)];
                for (i = 0; i < pf.Length; i++)
                {
                    pf[i] = setOrigin4Graph(ds.PointArray[0, i] * mTrans1 * mScale1, rect);
                }

                ggg.DrawLines(p, pf);
                p.Dispose();
            }

            // As in the frequency graph, this masks overflowing data before the grids and labels
            // are drawn on top.
            drawBGMRect(ggg, rect);

            // Draw Gridding
            p = new Pen(GridStyle.lineColor, GridStyle.lineThickness);
            tp = new Point3[2];
            pf = new PointF[2];
            // draw y1 grids
            for (int i1 = 0; i1 < YGrid + 1; i1++)
            {
                float dy = Y1Min + Y1Tick * i1;
                tp[0] = new Point3(XMin, dy, 0);
                tp[1] = new Point3(XMax, dy, 0);
                pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);
                pf[1] = setOrigin4Graph(tp[1] * mTrans1 * mScale1, rect);
                ggg.DrawLine(p, pf[0], pf[1]);
            }

            // draw x-axis grid
            for (int i1 = 0; i1 < XGrid + 1; i1++)
            {
                float dx = XMin + XTick * i1;
                tp[0] = new Point3(dx, Y1Min, 0);
                tp[1] = new Point3(dx, Y1Max, 0);
                pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);
                pf[1] = setOrigin4Graph(tp[1] * mTrans1 * mScale1, rect);
                ggg.DrawLine(p, pf[0], pf[1]);
            }
            p.Dispose();

            #region Writing text
            tp = new Point3[2];
            pf = new PointF[2];

            //draw x-axis labels
            string str = "";
            double mulFactor = 1;

            // deal with exp notation
            float max = XMax * 1000;
            // Finds a power of ten that brings XMax in milliseconds into about [10, 101]. For
            // example, XMax 2 s gives 2000 ms, which becomes 20 with mulFactor 100. A zero or
            // negative XMax leaves the factor at 1.
            while (max > 101)
            {
                max = max / 10;
                mulFactor = mulFactor * 10;
            }
            while (max > 0 && max < 10)
            {
                max = max * 10;
                mulFactor = mulFactor / 10;
            }

            for (int i1 = 0; i1 < XGrid + 1; i1++)
            {
                float dx = XMin + XTick * i1;
                tp[0] = new Point3(dx, 0, 0);
                pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);

                // Each label is the position in milliseconds divided by the factor, so with
                // mulFactor 100 a dx of 1.5 prints as 15.0.
                str = (dx * 1000 / mulFactor).ToString("0.0");
                SizeF sz1 = ggg.MeasureString(str, LabelFont);
                ggg.DrawString(str, LabelFont, new SolidBrush(LabelColor), pf[0].X - sz1.Width / 2, rect.Height - YOffsetB + 10);
            }

            // draw x axis title
            if (mulFactor == 1)
                str = XTitle + " (ms)";
            else
                str = XTitle + " x " + mulFactor.ToString() + " (ms)";
            // The title built above carries the factor, for example " x 100 (ms)", which turns the
            // scaled labels back into true values.
            SizeF size = ggg.MeasureString(str, LabelFont);
            ggg.DrawString(str, LabelFont, new SolidBrush(LabelColor), (rect.Width - size.Width) / 2, rect.Height - size.Height);

            //draw y1-axis labels
            mulFactor = 1;
            // Brings the largest absolute Y value into about (0.99, 9.99). For example, 250 gives
            // 2.5 with ×100. If Y1Max and Y1Min are both 0, the factor stays 1.
            max = Math.Max(Math.Abs(Y1Max), Math.Abs(Y1Min));
            while (max >= 9.99)
            {
                max = max / 10;
                mulFactor = mulFactor * 10;
            }
            while (max > 0 && max <= 0.99)
            {
                max = max * 10;
                mulFactor = mulFactor / 10;
            }

            for (int i1 = 0; i1 < YGrid + 1; i1++)
            {
                float dy = Y1Min + Y1Tick * i1;
                tp[0] = new Point3(0, dy, 0);
                pf[0] = setOrigin4Graph(tp[0] * mTrans1 * mScale1, rect);

                // Y values are divided by the factor found above: with Y1Max 250 and factor 100, a
                // tick of 200 prints as 2.0.
                str = (dy / mulFactor).ToString("0.0").PadLeft(5);
                size = ggg.MeasureString(str, LabelFont);
                ggg.DrawString(str, LabelFont, new SolidBrush(LabelColor), XOffsetL - size.Width, pf[0].Y - size.Height / 2);
            }

            // write y1 axis title
            if (mulFactor == 1)
                str = Y1Title;
            else
                str = Y1Title + " x " + mulFactor.ToString();
            // The title appends " x " and the factor only when the labels were scaled.
            size = ggg.MeasureString(str, LabelFont);
            GraphicsState transState = ggg.Save();
            ggg.TranslateTransform(XOffsetL / 8, (rect.Height + size.Width) / 2);

            ggg.RotateTransform(270);
            ggg.DrawString(str, LabelFont, new SolidBrush(Y1Color), 0, 0);
            ggg.Restore(transState);

            #endregion

            drawLogoWatermark(ggg, rect);
        }

        /// <summary>
        /// Fills one polygon per row of the series. Each row is closed by dropping from its last
        /// point to Y 0 and running back to Y 0 under its first point, so the shade reaches down to
        /// the zero line. The caller passes the matrices, so the shade can follow either axis.
        /// </summary>
        public void AddWindowShade(Graphics ggg, DataSeries ws, Rectangle rect, Matrix3 mScale, Matrix3 mTrans)
        {
            if (ws == null)
                return;

            PointF[] pf;
            for (int i = 0; i < ws.PointArray.GetLength(0); i++)
            {
                // The two extra slots hold the closing points on the zero line.
                pf = new PointF[ws.PointArray.GetLength(1) + 2];
                int i1;
                for (i1 = 0; i1 < ws.PointArray.GetLength(1); i1++)
                {
                    pf[i1] = setOrigin4Graph(ws.PointArray[i, i1] * mTrans * mScale, rect);
                }

                // complete a loop at 0 horizontal line
                Point3 pts = ws.PointArray[i, ws.PointArray.GetLength(1) - 1];
                Point3 pte = ws.PointArray[i, 0];
                pts.Y = 0; pte.Y = 0;
                pf[pf.Length - 2] = setOrigin4Graph(pts * mTrans * mScale, rect);
                pf[pf.Length - 1] = setOrigin4Graph(pte * mTrans * mScale, rect);

                ggg.FillPolygon(new SolidBrush(ShadeColor), pf);
            }
        }

        /// <summary>
        /// Shades a band from log10(f0) to log10(f1) between level - range and level + range on the
        /// Y1 axis, and can also draw a black line across it.
        /// </summary>
        public void AddTargetLine(Graphics ggg, float level, bool showTargetLine, float f0, float f1, float range, Rectangle rect)
        {
            Point3[] pt3 = new Point3[4];
            PointF[] pt = new PointF[4];

            pt3[0] = new Point3((float)Math.Log10(f0), level - range, 0);
            pt3[1] = new Point3((float)Math.Log10(f0), level + range, 0);
            pt3[2] = new Point3((float)Math.Log10(f1), level + range, 0);
            pt3[3] = new Point3((float)Math.Log10(f1), level - range, 0);

            for (int i = 0; i < pt3.Length; i++)
            {
                pt[i] = setOrigin4Graph(pt3[i] * mTrans1 * mScale1, rect);
            }

            // The fill must come before the points are changed below, because that change moves
            // the top corners down to the middle.
            ggg.FillPolygon(new SolidBrush(ShadeColor), pt);

            if (showTargetLine)
            {
                // Moves the top corners halfway between the band's bottom and top on screen, so
                // the line runs through the middle of the band.
                pt[1].Y = pt[2].Y = (pt[0].Y + pt[1].Y) / 2;
                ggg.DrawLine(Pens.Black, pt[1], pt[2]);
            }
        }

        /// <summary>
        /// Shades a full-height strip over the Y1 range between startX and endX, which are passed
        /// through mTrans1 and mScale1 directly, with no logarithm applied.
        /// </summary>
        public void AddZoomRange(Graphics ggg, float startX, float endX, Rectangle rect)
        {
            Point3[] pt3 = new Point3[4];
            PointF[] pt = new PointF[4];

            pt3[0] = new Point3(startX, Y1Min, 0);
            pt3[1] = new Point3(startX, Y1Max, 0);
            pt3[2] = new Point3(endX, Y1Max, 0);
            pt3[3] = new Point3(endX, Y1Min, 0);

            for (int i = 0; i < pt3.Length; i++)
            {
                pt[i] = setOrigin4Graph(pt3[i] * mTrans1 * mScale1, rect);
            }

            ggg.FillPolygon(new SolidBrush(ShadeColor), pt);
        }
    }
}
