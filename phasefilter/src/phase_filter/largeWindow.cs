/*
 * Shows a prebuilt plot bitmap in a fixed-size tool window and reports the data value under the
 * mouse cursor in a status strip. The constructor keeps a chart index, a sampling rate, the bitmap
 * and the chart array, then sizes the panel to the bitmap and the form to the panel plus the
 * status strip. Each mouse move maps the pixel back to chart coordinates using that chart's
 * margins and axis ranges. Odd indices are read as log-frequency charts with dB and degree axes,
 * even ones as linear time charts. A left click copies the current status text into a tooltip, and
 * leaving the panel clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace phase_filter
{
    using System.Drawing.Drawing2D;
    using polarTools;

    public partial class largeWindow : Form
    {
        private int id;
        private DrawChart[] dcs;
        private int fs; // samplingrate for impulse
        private Bitmap plotGraph;

        public largeWindow(int _id, int _fs, Bitmap _plotGraph, DrawChart[] _dcs)
        {
            id = _id;
            fs = _fs;
            plotGraph = _plotGraph;
            dcs = _dcs;

            InitializeComponent();
            plotPanel.BackColor = Color.White;
            plotPanel.BorderStyle = BorderStyle.None;
            // The panel matches the bitmap exactly, so painting at 0,0 shows the whole plot
            // unscaled.
            plotPanel.ClientSize = new Size(plotGraph.Width, plotGraph.Height);
            plotPanel.Paint += new PaintEventHandler(plotPanel_Paint);
            plotPanel.MouseMove += new MouseEventHandler(plotPanel_MouseMove);
            plotPanel.MouseDown += new MouseEventHandler(plotPanel_MouseDown);
            plotPanel.MouseLeave += new EventHandler(plotPanel_MouseLeave);

            this.Controls.Add(this.plotPanel);

            // The form's client height adds the status strip's height to the panel's, so the
            // status strip does not take space from the plot.
            this.ClientSize = new System.Drawing.Size(
                    this.plotPanel.Size.Width, this.plotPanel.Size.Height + this.statusStrip1.Height
            );
        } // largeWindow(int, int, Bitmap, DrawChart[])
        
        private void plotPanel_MouseLeave(object sender, System.EventArgs e)
        {
            // An empty string clears the tooltip so stale cursor values do not linger.
            toolTip2.SetToolTip(plotPanel, "");
        } // plotPanel_MouseLeave()

        private void plotPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // This is the text from the last mouse move, which is empty if the cursor was
                // outside the graph box.
                toolTip2.SetToolTip(plotPanel, lsb_mouse.Text);
            }
        } // plotPanel_MouseDown()

        private void plotPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            g.DrawImage(plotGraph, 0, 0);
        } // plotPanel_Paint()
    
        private void plotPanel_MouseMove(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;

            // マウス位置に値を表示

            // dimension of the drawing area
            float width = plotPanel.Width;
            float height = plotPanel.Height;
            // offset of the graph
            float left_offset = dcs[id].XOffsetL * 2;
            float right_offset = dcs[id].XOffsetR * 2;
            float top_offset = dcs[id].YOffsetT * 2;
            float bottom_offset = dcs[id].YOffsetB * 2;
            // dimension of the graph box (remove graph offset)
            float G_width = width - left_offset - right_offset;
            float G_height = height - top_offset - bottom_offset;

            // out of graph area
            if (x < left_offset || x > width - right_offset || y < top_offset || y > height - bottom_offset)
            {
                lsb_mouse.Text = "";
                return;
            }

            // The Y axis is flipped so the point is measured from the graph box's bottom-left
            // corner, growing upward. For example, with height 400, bottom_offset 40 and y 360,
            // the point's Y is 0.
            Point3 p = new Point3(x - left_offset, (height - y) - bottom_offset, 0, 1);
            // display cursor coordinates
            if (id % 2 == 1)
            {
                // The X scale converts pixels to decades. With XMin 10 and XMax 10000 there are 3
                // decades across G_width; adding log10(XMin)=1 maps the left edge to 10 Hz and the
                // right edge to 10^4 Hz.
                Matrix3 m = Matrix3.Scale3(
                    (float)(Math.Log10(dcs[id].XMax / dcs[id].XMin) / G_width),
                    (float)((dcs[id].Y1Max - dcs[id].Y1Min) / (double)G_height),
                    1
                );

                // This uses the same X mapping as above but takes its vertical scale from the Y2
                // range, which is shown in degrees.
                Matrix3 m2 = Matrix3.Scale3(
                    (float)(Math.Log10(dcs[id].XMax / dcs[id].XMin) / G_width),
                    (float)((dcs[id].Y2Max - dcs[id].Y2Min) / (double)G_height),
                    1
                );

                Matrix3 mm = Matrix3.Translate3(
                    (float)(Math.Log10(dcs[id].XMin)),
                    dcs[id].Y1Min,
                    0
                );

                Matrix3 mm2 = Matrix3.Translate3(
                    (float)Math.Log10(dcs[id].XMin),
                    dcs[id].Y2Min,
                    0
                );

                Point3 p1 = p * m * mm;
                Point3 p2 = p * m2 * mm2;
                // Pow(10, x) undoes the log axis to give the frequency in Hz.
                lsb_mouse.Text = "Cursor: " +
                    Math.Pow(10, p1.X).ToString("0.0") + "Hz, " +
                    p1.Y.ToString("0.0") + "dB, " + p2.Y.ToString("0.0deg.");
            }
            else
            {
                // Time charts use a linear X axis from XMin to XMax in seconds.
                Matrix3 m = Matrix3.Scale3(
                    (float)((dcs[id].XMax - dcs[id].XMin) / (double)G_width),
                    (float)((dcs[id].Y1Max - dcs[id].Y1Min) / (double)G_height),
                    1
                );

                Matrix3 mm = Matrix3.Translate3(
                    dcs[id].XMin,
                    dcs[id].Y1Min,
                    0
                );

                Point3 p1 = p * m * mm;

                double seconds = p1.X;
                // The time is shown in ms. Sample numbers start at 1. For example, with
                // fs=48000, 0.001 s gives sample 49.
                int smp_cnt = (int)(seconds * fs) + 1;
                // The level is printed with four decimals.
                lsb_mouse.Text = "Cursor: " +
                    (seconds * 1000).ToString("0.0") + "ms " + "(Sample #=" + smp_cnt + "), " +
                    "Level=" + p1.Y.ToString("f4");
            }
        } // plotPanel_MouseMove(object, MouseEventArgs)
    }
}
