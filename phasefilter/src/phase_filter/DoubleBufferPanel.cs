using System.Windows.Forms;

namespace dBPanel
{
    /// <summary>
    /// A Panel that paints through a back buffer, so the peek window does not flicker.
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            DoubleBuffered = true;
        }
    }
}
