using System.Windows.Forms;

namespace SOLMERIO
{
    // панель калибровки: все дочерние элементы - SliderH
    public class CalibrationPanel : Panel
    {
        public CalibrationPanel()
        {
            // Paints off-screen and repaints fully on resize, so the sliders neither flicker nor
            // leave stale areas.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }
}
