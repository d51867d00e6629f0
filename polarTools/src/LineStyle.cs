/*
 * Holds the dash pattern, colour, thickness and visibility of a drawn line, which starts hidden.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace polarTools
{
    public class LineStyle
    {
        public DashStyle lineDashStyle = DashStyle.Solid;
        public Color lineColor = Color.Black;
        public float lineThickness = 1;
        public bool lineIsVisible = false;

    }
}
