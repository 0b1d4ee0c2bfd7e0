using System.Windows.Forms;

namespace SOLMERIO
{
    // поверхность рисования спектров: с двойной буферизацией, принимает фокус (клавиши и колесо мыши)
    public class SpectrumsWindow : Control
    {
        public SpectrumsWindow()
        {
            // ResizeRedraw repaints the whole control after a resize, not only the newly uncovered
            // strip.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }
    }
}
