// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class ZoomWindow { public PointF TopLeftPoint; public PointF BottomRightPoint; public int GetX0() { return 0; } public int GetX1() { return 0; } public int GetY0() { return 0; } public int GetY1() { return 0; } public Rectangle GetRectangle() { return Rectangle.Empty; } }
}
