/*
 * Keeps the two corners of a zoom selection in spectrum-window pixels and returns them ordered per
 * axis, so GetRectangle is the same whichever way the drag went.
 */
using System;
using System.Drawing;

namespace SOLMERIO
{
    // прямоугольник увеличения: углы в пикселях окна спектров, в любом порядке
    public class ZoomWindow
    {
        public PointF TopLeftPoint;
        public PointF BottomRightPoint;

        /// <summary>
        /// Each getter picks the smaller or larger coordinate first, then truncates: corners
        /// (120.8, 40) and (30.2, 90) give X0 30 and X1 120.
        /// </summary>
        public int GetX0() { return (int)Math.Min(TopLeftPoint.X, BottomRightPoint.X); }
        public int GetX1() { return (int)Math.Max(TopLeftPoint.X, BottomRightPoint.X); }
        public int GetY0() { return (int)Math.Min(TopLeftPoint.Y, BottomRightPoint.Y); }
        public int GetY1() { return (int)Math.Max(TopLeftPoint.Y, BottomRightPoint.Y); }

        public Rectangle GetRectangle()
        {
            return Rectangle.FromLTRB(GetX0(), GetY0(), GetX1(), GetY1());
        }
    }
}
