/*
 * Draws the spectrum viewer's picture with GDI+: the measurement overlay under the mouse cursor,
 * the axis grid with ticks and labels, the spectrum polylines, a threshold line and element
 * spectral-line markers, each for the window and, for grid and spectra, also for a printed page.
 * Window drawing uses the pixel frame X0..X1, Y0..Y1 in SpectrumsWindowConfig, while printing maps
 * the same data ranges onto e.MarginBounds. Spectra are drawn from their precomputed
 * DecimatedSpectrum pixel points, so PrintSpectrums recomputes those points for the page, prints,
 * then recomputes them for the window again. DrawSpectrums also handles an OnlyRead spectrum slot
 * that, in threshold mode, takes a copy of each spectrum whose maximum exceeds the threshold
 * level.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
namespace SOLMERIO
{
    public partial class SpectrumsViewer : UserControl
    {
        // ________________________________________________________
        //  Private Methods:
        // ________________________________________________________
        private void DrawMeasurement(Graphics g)
        {
            if (this.MeasurementsConfig.IsHidden)
                return;

            switch (this.MouseCursorFunction)
            {
                // Both measurement modes go through one drawing path; which of the two is active
                // changes nothing that is drawn here.
                case MouseCursorFunction.IndependentMeasurement:
                case MouseCursorFunction.DependentMeasurement:
                    {
                        float BackGroundWidth;
                        // Left padding in pixels between the edge of the label background and the
                        // start of the text.
                        float StartLimit = 10.0f;

                        // The long background is chosen when the starting point is fixed, because
                        // each label row then also carries a delta value.
                        if (MeasurementsConfig.IsStartingPointFixed)
                            BackGroundWidth = pngMeasurementBackGroundLong.Width;
                        else
                            BackGroundWidth = pngMeasurementBackGroundShort.Width;

                        float BackGroundHeight = pngMeasurementBackGroundShort.Height;
                        // By default the label box has its bottom-left corner on the current
                        // point, so it sits above and to the right; for example PixelX1 = 200,
                        // PixelY1 = 150 and a height of 40 give a box starting at (200, 110).
                        RectangleF FrameText = new RectangleF(this.MeasurementsConfig.PixelX1, this.MeasurementsConfig.PixelY1 - BackGroundHeight, BackGroundWidth, BackGroundHeight);

                        // The vertical flip moves the box down by one height so its top edge lies
                        // on the point; the horizontal flip below puts its right edge on the
                        // point, so with width 120 the X of 200 becomes 80.
                        if (this.MeasurementsConfig.IsReversVertical)
                            FrameText.Y = FrameText.Y + BackGroundHeight;

                        if (this.MeasurementsConfig.IsReversHorizontal)
                            FrameText.X = FrameText.X - BackGroundWidth;

                        // The image frame repeats the text frame placement using the chosen
                        // image's own size, and like FrameText it uses the short image's height
                        // for the vertical flip.
                        RectangleF FrameImage;

                        if (MeasurementsConfig.IsStartingPointFixed)
                            FrameImage = new RectangleF(MeasurementsConfig.PixelX1, MeasurementsConfig.PixelY1 - pngMeasurementBackGroundLong.Height,
                                        pngMeasurementBackGroundLong.Width, pngMeasurementBackGroundLong.Height);
                        else
                            FrameImage = new RectangleF(MeasurementsConfig.PixelX1, MeasurementsConfig.PixelY1 - pngMeasurementBackGroundShort.Height,
                                        pngMeasurementBackGroundShort.Width, pngMeasurementBackGroundShort.Height);

                        if (this.MeasurementsConfig.IsReversVertical)
                            FrameImage.Y = FrameImage.Y + pngMeasurementBackGroundShort.Height;

                        if (this.MeasurementsConfig.IsReversHorizontal)
                            if (MeasurementsConfig.IsStartingPointFixed)
                                FrameImage.X = FrameImage.X - pngMeasurementBackGroundLong.Width;
                            else
                                FrameImage.X = FrameImage.X - pngMeasurementBackGroundShort.Width;

                        // The background is painted first so the crosshair, markers and text drawn
                        // afterwards appear on top of it.
                        if (MeasurementsConfig.IsStartingPointFixed)
                            g.DrawImage(pngMeasurementBackGroundLong, FrameImage);
                        else
                            g.DrawImage(pngMeasurementBackGroundShort, FrameImage);

                        // Crosshair of two 40-pixel strokes centred on the current point.
                        Pen MarkPen = new Pen(Brushes.SteelBlue);
                        MarkPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        g.DrawLine(MarkPen, this.MeasurementsConfig.PixelX1 - 20, this.MeasurementsConfig.PixelY1, this.MeasurementsConfig.PixelX1 + 20, this.MeasurementsConfig.PixelY1);
                        g.DrawLine(MarkPen, this.MeasurementsConfig.PixelX1, this.MeasurementsConfig.PixelY1 - 20, this.MeasurementsConfig.PixelX1, this.MeasurementsConfig.PixelY1 + 20);

                        // The point marker image is placed with its top-left corner 8 pixels up
                        // and left of the point.
                        RectangleF FrameMark = new RectangleF(this.MeasurementsConfig.PixelX1 - 8, this.MeasurementsConfig.PixelY1 - 8, pngMeasurementBackGroundPoint.Width, pngMeasurementBackGroundPoint.Height);
                        g.DrawImage(pngMeasurementBackGroundPoint, FrameMark);

                        // With a fixed starting point a second crosshair and marker are drawn at
                        // point 0, and a straight line joins point 0 to point 1 to show the
                        // measured span.
                        if (MeasurementsConfig.IsStartingPointFixed)
                        {
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PixelX0 - 20, this.MeasurementsConfig.PixelY0, this.MeasurementsConfig.PixelX0 + 20, this.MeasurementsConfig.PixelY0);
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PixelX0, this.MeasurementsConfig.PixelY0 - 20, this.MeasurementsConfig.PixelX0, this.MeasurementsConfig.PixelY0 + 20);

                            FrameMark = new RectangleF(this.MeasurementsConfig.PixelX0 - 8, this.MeasurementsConfig.PixelY0 - 8, pngMeasurementBackGroundPoint.Width, pngMeasurementBackGroundPoint.Height);
                            g.DrawImage(pngMeasurementBackGroundPoint, FrameMark);

                            g.DrawLine(MarkPen, this.MeasurementsConfig.PixelX0, this.MeasurementsConfig.PixelY0, this.MeasurementsConfig.PixelX1, this.MeasurementsConfig.PixelY1);
                        }

                        Font LabelFont = new Font("Tahoma", 8, FontStyle.Italic);

                        if (MeasurementsConfig.IsStartingPointFixed)
                        {
                            // Text is shifted right by the padding and up by half a font height;
                            // the second row is then placed one font height lower, so the two rows
                            // sit half a font height above and below where a single row would go.
                            FrameText.X = FrameText.X + StartLimit;
                            FrameText.Y = FrameText.Y - LabelFont.Height / 2;

                            // Deltas are current minus start values, wavelength with one decimal
                            // and A with two; for example L1 = 552.4 and L0 = 540.1 give "Δλ =
                            // 12.3", and I1 = 0.75 with I0 = 0.5 give "ΔA = 0.25".
                            g.DrawString(string.Format("λ = {0,1:f1} Δλ = {1,1:f1}", this.MeasurementsConfig.L1,
                                        this.MeasurementsConfig.L1 - this.MeasurementsConfig.L0), LabelFont, Brushes.Black, FrameText, this.sfVCenterHLeft);

                            FrameText.Y = FrameText.Y + LabelFont.Height;
                            g.DrawString(string.Format("A = {0,1:f2} ΔA = {1,1:f2}", this.MeasurementsConfig.I1,
                                        this.MeasurementsConfig.I1 - this.MeasurementsConfig.I0), LabelFont, Brushes.SteelBlue, FrameText, this.sfVCenterHLeft);
                        }
                        else
                        {
                            // Without a fixed start only the absolute values at point 1 are shown,
                            // using the same two-row spacing.
                            FrameText.X = FrameText.X + StartLimit;
                            FrameText.Y = FrameText.Y - LabelFont.Height / 2;
                            g.DrawString(string.Format("λ = {0,1:f1}", this.MeasurementsConfig.L1), LabelFont, Brushes.Black, FrameText, this.sfVCenterHLeft);
                            FrameText.Y = FrameText.Y + LabelFont.Height;
                            g.DrawString(string.Format("A = {0,1:f2}", this.MeasurementsConfig.I1), LabelFont, Brushes.SteelBlue, FrameText, this.sfVCenterHLeft);
                        }
                        // The pen and font are created on every paint and released here before
                        // leaving the case.
                        MarkPen.Dispose();
                        LabelFont.Dispose();
                    }
                    break;

                // Nothing is drawn in this mode until IsPeakDetected is set; all peak pixel
                // positions and values are read from MeasurementsConfig.
                case MouseCursorFunction.ManualPeakDetection:
                    {
                        if (this.MeasurementsConfig.IsPeakDetected)
                        {
                            Pen MarkPen = new Pen(Brushes.SteelBlue);
                            MarkPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                            // Left and right edge crosshairs use the edge X positions but both sit
                            // at PixelY1, so the two edges are marked on one common horizontal
                            // level rather than at their own heights.
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PeakLeftPixel.X - 20, this.MeasurementsConfig.PixelY1, this.MeasurementsConfig.PeakLeftPixel.X + 20, this.MeasurementsConfig.PixelY1);
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PeakLeftPixel.X, this.MeasurementsConfig.PixelY1 - 20, this.MeasurementsConfig.PeakLeftPixel.X, this.MeasurementsConfig.PixelY1 + 20);
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PeakRightPixel.X - 20, this.MeasurementsConfig.PixelY1, this.MeasurementsConfig.PeakRightPixel.X + 20, this.MeasurementsConfig.PixelY1);
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PeakRightPixel.X, this.MeasurementsConfig.PixelY1 - 20, this.MeasurementsConfig.PeakRightPixel.X, this.MeasurementsConfig.PixelY1 + 20);
                            if (!this.MeasurementsConfig.IsHidden)
                            {
                                g.DrawLine(MarkPen, this.MeasurementsConfig.PeakCenterPixel.X - 20, this.MeasurementsConfig.PeakCenterPixel.Y, this.MeasurementsConfig.PeakCenterPixel.X + 20, this.MeasurementsConfig.PeakCenterPixel.Y);
                                g.DrawLine(MarkPen, this.MeasurementsConfig.PeakCenterPixel.X, this.MeasurementsConfig.PeakCenterPixel.Y - 20, this.MeasurementsConfig.PeakCenterPixel.X, this.MeasurementsConfig.PeakCenterPixel.Y + 20);
                            }

                            // A horizontal line joins the two edges at PixelY1 and a vertical line
                            // rises from that level to the centre point, showing the peak's width
                            // and height.
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PeakLeftPixel.X, this.MeasurementsConfig.PixelY1, this.MeasurementsConfig.PeakRightPixel.X, this.MeasurementsConfig.PixelY1);
                            g.DrawLine(MarkPen, this.MeasurementsConfig.PeakCenterPixel.X, this.MeasurementsConfig.PixelY1, this.MeasurementsConfig.PeakCenterPixel.X, this.MeasurementsConfig.PeakCenterPixel.Y);

                            // Edge markers use the same 8-pixel offset as the measurement markers.
                            RectangleF FrameMark = new RectangleF(this.MeasurementsConfig.PeakLeftPixel.X - 8, this.MeasurementsConfig.PixelY1 - 8, pngMeasurementBackGroundPoint.Width, pngMeasurementBackGroundPoint.Height);
                            g.DrawImage(pngMeasurementBackGroundPoint, FrameMark);
                            FrameMark = new RectangleF(this.MeasurementsConfig.PeakRightPixel.X - 8, this.MeasurementsConfig.PixelY1 - 8, pngMeasurementBackGroundPoint.Width, pngMeasurementBackGroundPoint.Height);
                            g.DrawImage(pngMeasurementBackGroundPoint, FrameMark);
                            if (!this.MeasurementsConfig.IsHidden)
                            {
                                FrameMark = new RectangleF(this.MeasurementsConfig.PeakCenterPixel.X - 8, this.MeasurementsConfig.PeakCenterPixel.Y - 8, pngMeasurementBackGroundPoint.Width, pngMeasurementBackGroundPoint.Height);
                                g.DrawImage(pngMeasurementBackGroundPoint, FrameMark);
                            }

                            // The width box has its bottom-left corner at the right edge on the
                            // PixelY1 level; the centre box below uses the long background and
                            // starts 120 pixels left of the centre point, above it.
                            RectangleF FrameWidth = new RectangleF(this.MeasurementsConfig.PeakRightPixel.X,
                                this.MeasurementsConfig.PixelY1 - pngMeasurementBackGroundShort.Height,
                                pngMeasurementBackGroundShort.Width,
                                pngMeasurementBackGroundShort.Height);

                            RectangleF FrameCenter = new RectangleF(this.MeasurementsConfig.PeakCenterPixel.X - 120,
                                this.MeasurementsConfig.PeakCenterPixel.Y - pngMeasurementBackGroundLong.Height,
                                pngMeasurementBackGroundLong.Width,
                                pngMeasurementBackGroundLong.Height);

                            // A horizontal flip only moves the width box, by its own width, and a
                            // vertical flip only moves the centre box down by the short image's
                            // height; neither box is moved on the other axis.
                            if (this.MeasurementsConfig.IsReversHorizontal)
                                FrameWidth.X = FrameWidth.X - pngMeasurementBackGroundShort.Width;

                            if (this.MeasurementsConfig.IsReversVertical)
                                FrameCenter.Y = FrameCenter.Y + pngMeasurementBackGroundShort.Height;

                            g.DrawImage(pngMeasurementBackGroundShort, FrameWidth);
                            if (!this.MeasurementsConfig.IsHidden)
                            {
                                g.DrawImage(pngMeasurementBackGroundLong, FrameCenter);
                            }

                            // A top-left format makes the rectangle's corner the text origin, so
                            // the offsets below are plain pixel offsets from the box corner.
                            StringFormat sfVTopHLeft = new StringFormat();
                            sfVTopHLeft.Alignment = StringAlignment.Near;
                            sfVTopHLeft.LineAlignment = StringAlignment.Near;

                            // Text starts 10 pixels in from the box corner and rows are spaced 16
                            // pixels apart.
                            FrameWidth.X = FrameWidth.X + 10;
                            FrameWidth.Y = FrameWidth.Y + 10;
                            Font LabelFont = new Font("Tahoma", 8, FontStyle.Italic);

                            // dL is shown with one decimal and Ratio with two.
                            g.DrawString(string.Format("Δλ = {0,1:f1}", this.MeasurementsConfig.dL), LabelFont, Brushes.Black, FrameWidth, sfVTopHLeft);
                            FrameWidth.Y = FrameWidth.Y + 16;
                            g.DrawString(string.Format("A/M = {0,1:f2}", this.MeasurementsConfig.Ratio), LabelFont, Brushes.SteelBlue, FrameWidth, sfVTopHLeft);

                            FrameCenter.X = FrameCenter.X + 10;
                            FrameCenter.Y = FrameCenter.Y + 10;
                            g.DrawString(string.Format("λc = {0,1:f1}", this.MeasurementsConfig.PeakCenter.X), LabelFont, Brushes.Black, FrameCenter, sfVTopHLeft);
                            // The first row's Y is kept so the second column, 60 pixels to the
                            // right with the maximum's wavelength and value, starts level with the
                            // centre's first row.
                            float FirstRowY = FrameCenter.Y;
                            FrameCenter.Y = FrameCenter.Y + 16;
                            g.DrawString(string.Format("Ac = {0,1:f2}", this.MeasurementsConfig.PeakCenter.Y), LabelFont, Brushes.SteelBlue, FrameCenter, sfVTopHLeft);

                            FrameCenter.Y = FirstRowY;
                            FrameCenter.X = FrameCenter.X + 60;
                            g.DrawString(string.Format("λm = {0,1:f1}", this.MeasurementsConfig.PeakMax.X), LabelFont, Brushes.Black, FrameCenter, sfVTopHLeft);
                            FrameCenter.Y = FrameCenter.Y + 16;
                            g.DrawString(string.Format("Am = {0,1:f2}", this.MeasurementsConfig.PeakMax.Y), LabelFont, Brushes.SteelBlue, FrameCenter, sfVTopHLeft);
                            MarkPen.Dispose();
                            sfVTopHLeft.Dispose();
                            LabelFont.Dispose();
                        }

                    }
                    break;
            }
        }
        /// <summary>
        /// Page counterpart of DrawGrid: instead of the converter methods it maps data ranges
        /// linearly onto e.MarginBounds, draws in gray and frames the margin rectangle. DeltaX and
        /// DeltaY must be positive for the loops to advance.
        /// </summary>
        private void PrintGrid(Graphics g, PrintPageEventArgs e)
        {
            float top = e.MarginBounds.Top;
            float height = e.MarginBounds.Height;

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Pen PenDotted = new Pen(Brushes.LightGray);
            PenDotted.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            PointF p = new PointF();
            // Pixel X of the reference point; for example Left = 100, Width = 600, XMin = 400,
            // XMax = 700 and ReferencePoint.X = 500 give 100 + 100 / 300 × 600 = 300.
            p.X = e.MarginBounds.Left +
                        (this.SpectrumsWindowConfig.ReferencePoint.X - this.SpectrumsWindowConfig.XMin) / (this.SpectrumsWindowConfig.XMax - this.SpectrumsWindowConfig.XMin) * e.MarginBounds.Width;
            p.Y = e.MarginBounds.Top + e.MarginBounds.Height;

            // Both steps are one tenth of a labelled interval in pixels; continuing the example
            // with DeltaX = 50 gives 600 × 50 / 300 / 10 = 10 pixels, and with Height = 800,
            // DeltaY = 1 and a Y range of 4 gives 0.1 × 800 × 1 / 4 = 20 pixels.
            float DeltaWaveLenght2Pixel = e.MarginBounds.Width * this.SpectrumsWindowConfig.DeltaX / (this.SpectrumsWindowConfig.XMax - this.SpectrumsWindowConfig.XMin) / 10;
            float DeltaY2Pixel = 0.1f * e.MarginBounds.Height * this.SpectrumsWindowConfig.DeltaY / (this.SpectrumsWindowConfig.YMax - this.SpectrumsWindowConfig.YMin);

            // count numbers the minor ticks from the reference point: every 10th gets a 10-pixel
            // tick, a dotted line over the full height and a value label, every other 5th a
            // 6-pixel tick, the rest 3 pixels, all hanging below the bottom edge. In the example
            // count = 20 labels 500 + 2 × 50 = 600 at X = 500.
            float count = 0;
            while (p.X <= e.MarginBounds.Left + e.MarginBounds.Width)
            {
                if (count % 10 == 0)
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X, p.Y + 10);
                    g.DrawLine(PenDotted, p.X, e.MarginBounds.Top, p.X, e.MarginBounds.Top + e.MarginBounds.Height);
                    g.DrawString(String.Format("{0}", this.SpectrumsWindowConfig.ReferencePoint.X + count / 10 * this.SpectrumsWindowConfig.DeltaX),
                              new Font(this.SpectrumsWindowConfig.FontFamily, this.SpectrumsWindowConfig.FontSize, FontStyle.Bold),
                              Brushes.Gray,
                              new RectangleF(p.X - this.SpectrumsWindowConfig.TextWidth / 2,
                                             p.Y + 10,
                                             this.SpectrumsWindowConfig.TextWidth,
                                             this.SpectrumsWindowConfig.TextHeight),
                              sfVCenterHCenter);
                }
                else
                {
                    if (count % 5 == 0)
                    {
                        g.DrawLine(Pens.Gray, p.X, p.Y, p.X, p.Y + 6);
                    }
                    else
                    {
                        g.DrawLine(Pens.Gray, p.X, p.Y, p.X, p.Y + 3);
                    }
                }

                count = count + 1;
                p.X = p.X + DeltaWaveLenght2Pixel;
            }

            // The leftward pass restarts at the reference point and draws only 6- and 3-pixel
            // ticks, with no labels or dotted lines, so values are printed only at and right of
            // the reference point.
            count = 0;
            p.X = e.MarginBounds.Left +
                        (this.SpectrumsWindowConfig.ReferencePoint.X - this.SpectrumsWindowConfig.XMin) / (this.SpectrumsWindowConfig.XMax - this.SpectrumsWindowConfig.XMin) * e.MarginBounds.Width;
            while (p.X >= e.MarginBounds.Left)
            {
                if (count % 5 == 0)
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X, p.Y + 6);
                }
                else
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X, p.Y + 3);
                }

                count = count + 1;
                p.X = p.X - DeltaWaveLenght2Pixel;
            }

            count = 0;
            p.X = e.MarginBounds.Left;
            // Screen Y grows downward, so the value fraction is subtracted from the bottom edge;
            // with Top = 100, Height = 800, YMin = 0, YMax = 4 and ReferencePoint.Y = 1 this gives
            // 100 + 800 − 200 = 700.
            p.Y = top + height - (this.SpectrumsWindowConfig.ReferencePoint.Y - this.SpectrumsWindowConfig.YMin) / (this.SpectrumsWindowConfig.YMax - this.SpectrumsWindowConfig.YMin) * height;
            // Walking downward toward lower values, only 6- and 3-pixel ticks are drawn, pointing
            // left from the left edge.
            while (p.Y <= e.MarginBounds.Top + e.MarginBounds.Height)
            {
                if (count % 5 == 0)
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X - 6, p.Y);
                }
                else
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X - 3, p.Y);
                }

                count = count + 1;
                p.Y = p.Y + DeltaY2Pixel;
            }

            count = 0;
            p.Y = top + height - (this.SpectrumsWindowConfig.ReferencePoint.Y - this.SpectrumsWindowConfig.YMin) / (this.SpectrumsWindowConfig.YMax - this.SpectrumsWindowConfig.YMin) * height;
            // Walking upward, every 10th tick gets a 10-pixel tick, a dotted line across to the
            // right edge and a label whose box ends 10 pixels left of the axis and is centred
            // vertically on the tick; the 6-pixel tick below is drawn there too, under the longer
            // one.
            while (p.Y >= e.MarginBounds.Top)
            {
                if (count % 10 == 0)
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X - 10, p.Y);
                    g.DrawLine(PenDotted, p.X, p.Y, e.MarginBounds.Left + e.MarginBounds.Width, p.Y);
                    g.DrawString(String.Format("{0}", this.SpectrumsWindowConfig.ReferencePoint.Y + count / 10 * this.SpectrumsWindowConfig.DeltaY),
                              new Font(this.SpectrumsWindowConfig.FontFamily, this.SpectrumsWindowConfig.FontSize, FontStyle.Bold),
                              Brushes.Gray,
                              new RectangleF(p.X - this.SpectrumsWindowConfig.TextWidth - 10,
                                             p.Y - this.SpectrumsWindowConfig.TextHeight / 2,
                                             this.SpectrumsWindowConfig.TextWidth,
                                             this.SpectrumsWindowConfig.TextHeight),
                              sfVCenterHCenter);
                }

                if (count % 5 == 0)
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X - 6, p.Y);
                }
                else
                {
                    g.DrawLine(Pens.Gray, p.X, p.Y, p.X - 3, p.Y);
                }

                count = count + 1;
                p.Y = p.Y - DeltaY2Pixel;
            }

            // Frame around the page's margin rectangle, drawn last over the grid lines.
            g.DrawRectangle((new Pen(Brushes.Gray)), e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);
        }
        /// <summary>
        /// Window version of the grid: same tick and label scheme as PrintGrid, but positions come
        /// from ConvertWaveLengthToPixel, ConvertYToPixel and the delta converters, lines are white
        /// and the frame is X0..X1, Y0..Y1. The font is created once and shared by every label.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Pen PenDotted = new Pen(Brushes.LightGray);
            PenDotted.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Font GridFont = new Font(this.SpectrumsWindowConfig.FontFamily, this.SpectrumsWindowConfig.FontSize, FontStyle.Bold);

            PointF p = new PointF();
            p.X = ConvertWaveLengthToPixel(this.SpectrumsWindowConfig.ReferencePoint.X);
            p.Y = this.SpectrumsWindowConfig.Y1;
            // The X step is the converted DeltaX divided by 10, as in printing; the Y step is
            // ConvertDeltaYToDeltaPixel applied to DeltaY with no further division.
            float DeltaWaveLenght2Pixel = ConvertDeltaWaveToDeltaPixel(this.SpectrumsWindowConfig.DeltaX) / 10;
            float DeltaY2Pixel = ConvertDeltaYToDeltaPixel(this.SpectrumsWindowConfig.DeltaY);

            float count = 0;
            // Ticks hang below Y1 from the reference point rightward to X1, with labels and dotted
            // lines up to Y0 on every 10th tick.
            while (p.X <= this.SpectrumsWindowConfig.X1)
            {
                if (count % 10 == 0)
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X, p.Y + 10);
                    g.DrawLine(PenDotted, p.X, this.SpectrumsWindowConfig.Y0, p.X, this.SpectrumsWindowConfig.Y1);
                    g.DrawString(String.Format("{0}", this.SpectrumsWindowConfig.ReferencePoint.X + count / 10 * this.SpectrumsWindowConfig.DeltaX),
                              GridFont,
                              Brushes.White,
                              new RectangleF(p.X - this.SpectrumsWindowConfig.TextWidth / 2,
                                             p.Y + 10,
                                             this.SpectrumsWindowConfig.TextWidth,
                                             this.SpectrumsWindowConfig.TextHeight),
                              sfVCenterHCenter);
                }
                else
                {
                    if (count % 5 == 0)
                    {
                        g.DrawLine(Pens.White, p.X, p.Y, p.X, p.Y + 6);
                    }
                    else
                    {
                        g.DrawLine(Pens.White, p.X, p.Y, p.X, p.Y + 3);
                    }
                }

                count = count + 1;
                p.X = p.X + DeltaWaveLenght2Pixel;
            }

            count = 0;
            p.X = ConvertWaveLengthToPixel(this.SpectrumsWindowConfig.ReferencePoint.X);
            // Leftward pass back to X0, ticks only.
            while (p.X >= this.SpectrumsWindowConfig.X0)
            {
                if (count % 5 == 0)
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X, p.Y + 6);
                }
                else
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X, p.Y + 3);
                }

                count = count + 1;
                p.X = p.X - DeltaWaveLenght2Pixel;
            }

            count = 0;
            p.X = this.SpectrumsWindowConfig.X0;
            p.Y = ConvertYToPixel(this.SpectrumsWindowConfig.ReferencePoint.Y);
            // Downward pass to Y1 from the reference level, ticks only, pointing left from X0.
            while (p.Y <= this.SpectrumsWindowConfig.Y1)
            {
                if (count % 5 == 0)
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X - 6, p.Y);
                }
                else
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X - 3, p.Y);
                }

                count = count + 1;
                p.Y = p.Y + DeltaY2Pixel;
            }

            count = 0;
            p.Y = ConvertYToPixel(this.SpectrumsWindowConfig.ReferencePoint.Y);
            // Upward pass to Y0 with labels and dotted lines to X1 on every 10th tick, label boxes
            // ending 10 pixels left of X0.
            while (p.Y >= this.SpectrumsWindowConfig.Y0)
            {
                if (count % 10 == 0)
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X - 10, p.Y);
                    g.DrawLine(PenDotted, p.X, p.Y, this.SpectrumsWindowConfig.X1, p.Y);
                    g.DrawString(String.Format("{0}", this.SpectrumsWindowConfig.ReferencePoint.Y + count / 10 * this.SpectrumsWindowConfig.DeltaY),
                              GridFont,
                              Brushes.White,
                              new RectangleF(p.X - this.SpectrumsWindowConfig.TextWidth - 10,
                                             p.Y - this.SpectrumsWindowConfig.TextHeight / 2,
                                             this.SpectrumsWindowConfig.TextWidth,
                                             this.SpectrumsWindowConfig.TextHeight),
                              sfVCenterHCenter);
                }

                if (count % 5 == 0)
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X - 6, p.Y);
                }
                else
                {
                    g.DrawLine(Pens.White, p.X, p.Y, p.X - 3, p.Y);
                }

                count = count + 1;
                p.Y = p.Y - DeltaY2Pixel;
            }

            // Frame drawn last, then the pen and font created at the start are released.
            g.DrawRectangle(Pens.White, this.SpectrumsWindowConfig.X0, this.SpectrumsWindowConfig.Y0,
                                                      this.SpectrumsWindowConfig.Width, this.SpectrumsWindowConfig.Height);
            PenDotted.Dispose();
            GridFont.Dispose();
        }
        /// <summary>
        /// Draws DecimatedSpectrum exactly as stored, so those points must already be in window
        /// pixels from CreateDecimatedSpectrum; the pen is chosen from the Selected and
        /// IsHighlighted flags.
        /// </summary>
        private void DrawSpectrum(Graphics g, Spectrum s)
        {
            // Clipping to the plot frame cuts off any part of the polyline that falls outside it.
            g.SetClip(new RectangleF(this.SpectrumsWindowConfig.X0, this.SpectrumsWindowConfig.Y0, this.SpectrumsWindowConfig.Width, this.SpectrumsWindowConfig.Height));

            if (!s.Selected)
            {
                if (!s.IsHighlighted)
                {
                    g.DrawLines(s.pen, s.DecimatedSpectrum);
                }
                else
                {
                    // The spectrum's pen is cloned so widening it and forcing alpha to 255 (fully
                    // opaque) does not change the spectrum's own pen for later paints; highlighted
                    // lines are 2 pixels wider.
                    Pen EnLargedPen = (Pen)s.pen.Clone();   // Pens are references objects that needs to be cloned!
                    EnLargedPen.Width = EnLargedPen.Width + 2;
                    EnLargedPen.Color = Color.FromArgb(255, EnLargedPen.Color);
                    g.DrawLines(EnLargedPen, s.DecimatedSpectrum);
                    EnLargedPen.Dispose();
                }
            }
            else
            {
                // A selected spectrum is always drawn fully opaque, and 2 pixels wider only when
                // it is also highlighted.
                Pen EnLargedPen = (Pen)s.pen.Clone();           // Pens are references objects that needs to be cloned!
                if (s.IsHighlighted)
                {
                    EnLargedPen.Width = EnLargedPen.Width + 2;
                }
                EnLargedPen.Color = Color.FromArgb(255, EnLargedPen.Color);
                g.DrawLines(EnLargedPen, s.DecimatedSpectrum);
                EnLargedPen.Dispose();
            }

            // With 50 or fewer points each point also gets a filled dot of 6-pixel diameter
            // centred on it (offset 3 pixels), in the pen's original colour.
            if (s.DecimatedSpectrum.Length <= 50)
            {
                SolidBrush PointBrush = new SolidBrush(s.pen.Color);
                for (int i = 0; i < s.DecimatedSpectrum.Length; i++)
                {
                    g.FillEllipse(PointBrush, s.DecimatedSpectrum[i].X - 3, s.DecimatedSpectrum[i].Y - 3, 6, 6);
                }
                PointBrush.Dispose();
            }

            // The clip is cleared so drawing that follows is not limited to the plot frame.
            g.ResetClip();
        }
        /// <summary>
        /// Same pen rules and point dots as DrawSpectrum, but clipped to the page margins;
        /// DecimatedSpectrum must hold page coordinates, which PrintSpectrums arranges.
        /// </summary>
        private void PrintSpectrum(Graphics g, Spectrum s, PrintPageEventArgs e)
        {
            g.SetClip(new RectangleF(e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height));

            if (!s.Selected)
            {
                if (!s.IsHighlighted)
                {
                    g.DrawLines(s.pen, s.DecimatedSpectrum);
                }
                else
                {
                    Pen EnLargedPen = (Pen)s.pen.Clone();   // Pens are references objects that needs to be cloned!
                    EnLargedPen.Width = EnLargedPen.Width + 2;
                    EnLargedPen.Color = Color.FromArgb(255, EnLargedPen.Color);
                    g.DrawLines(EnLargedPen, s.DecimatedSpectrum);
                }
            }
            else
            {
                Pen EnLargedPen = (Pen)s.pen.Clone();           // Pens are references objects that needs to be cloned!
                if (s.IsHighlighted)
                {
                    EnLargedPen.Width = EnLargedPen.Width + 2;
                }
                EnLargedPen.Color = Color.FromArgb(255, EnLargedPen.Color);
                g.DrawLines(EnLargedPen, s.DecimatedSpectrum);
            }

            if (s.DecimatedSpectrum.Length <= 50)
            {
                for (int i = 0; i < s.DecimatedSpectrum.Length; i++)
                {
                    g.FillEllipse(new SolidBrush(s.pen.Color), s.DecimatedSpectrum[i].X - 3, s.DecimatedSpectrum[i].Y - 3, 6, 6);
                }
            }
            g.ResetClip();
        }
        private void PrintSpectrums(Graphics g, PrintPageEventArgs e)
        {
            if (AP == null)
                return;

            // Update lookups tables for the printed page dimensions and displayed region
            foreach (Spectrum s in AP.Spectrums)
            {
                // The index range, Y range and offsets are taken from the window settings, so the
                // page shows the same region as the screen, stretched over the margin rectangle.
                s.CreateDecimatedSpectrum(ugdea.SpectrumsWindowConfig.IndexMin,
                                          ugdea.SpectrumsWindowConfig.IndexMax,
                                          ugdea.SpectrumsWindowConfig.YMin,
                                          ugdea.SpectrumsWindowConfig.YMax,
                                          e.MarginBounds.Left,
                                          e.MarginBounds.Top,
                                          e.MarginBounds.Width,
                                          e.MarginBounds.Height,
                                          ugdea.SpectrumsWindowConfig.OffSetXLeft,
                                          ugdea.SpectrumsWindowConfig.OffSetXRight
                                          );
            }

            // Display all the light spectrums
            foreach (Spectrum s in AP.Spectrums)
            {
                // Only visible spectra are printed, and only after every spectrum has been
                // recomputed for the page.
                if (s.SpectrumVisibility)
                    PrintSpectrum(g, s, e);
            }

            // Restore the lookups tables for the window
            foreach (Spectrum s in AP.Spectrums)
            {
                // DrawSpectrum reads DecimatedSpectrum without recomputing it, so without this
                // pass the next window paint would use page coordinates.
                s.CreateDecimatedSpectrum(ugdea.SpectrumsWindowConfig.IndexMin,
                                          ugdea.SpectrumsWindowConfig.IndexMax,
                                          ugdea.SpectrumsWindowConfig.YMin,
                                          ugdea.SpectrumsWindowConfig.YMax,
                                          ugdea.SpectrumsWindowConfig.X0,
                                          ugdea.SpectrumsWindowConfig.Y0,
                                          ugdea.SpectrumsWindowConfig.Width,
                                          ugdea.SpectrumsWindowConfig.Height,
                                          ugdea.SpectrumsWindowConfig.OffSetXLeft,
                                          ugdea.SpectrumsWindowConfig.OffSetXRight);
            }
        }
        /// <summary>
        /// Draws each spectrum by its type and the threshold mode; OnlyRead spectra act as a
        /// holding slot that, in threshold mode, receives a copy of each spectrum whose maximum
        /// exceeds the threshold.
        /// </summary>
        private void DrawSpectrums(Graphics g)
        {
            if (AP == null)
                return;

            // Find references
            int ReadSpectrumIndex = 1;
            bool ReadSpectrumPresent = false;
            // After the loop ReadSpectrumIndex holds the last OnlyRead spectrum's index and
            // ReadSpectrumPresent records whether any was found.
            for (var i = 0; i < AP.Spectrums.Count; i++)
            {
                if (AP.Spectrums[i].Type == SpectrumType.OnlyRead)
                {
                    ReadSpectrumIndex = i;
                    ReadSpectrumPresent = true;
                    continue;
                }
            }

            // Display all spectrums
            foreach (Spectrum s in AP.Spectrums)
            {
                if (s.Type != SpectrumType.OnlyRead)
                {
                    // With threshold mode off, every visible non-OnlyRead spectrum is drawn
                    // plainly.
                    if (ThresholdUpdateEnable == false)
                    {
                        if (s.SpectrumVisibility)
                            DrawSpectrum(g, s);
                    }
                    else
                    {
                        // The level is refreshed from configuration and the threshold line drawn
                        // again for each non-OnlyRead spectrum.
                        ThresholdLevel = this.Config.SpectrumsViewerUnitConfig.ThLevel;
                        DrawThresholdlLine(g);

                        // The comparison is strict, so a maximum equal to the level counts as
                        // below it.
                        if (s.GetSpectrumMaxValue() > this.ThresholdLevel)
                        {
                            if (s.SpectrumVisibility)
                                DrawSpectrum(g, s);
                            if (SpecNormalize)
                            {
                                // Normalization happens after this spectrum was drawn for the
                                // current paint.
                                s.NormalizeSpectrum();
                            }
                            if (ReadSpectrumPresent)
                            {
                                AP.Spectrums[ReadSpectrumIndex].Copy(s);
                                // Type is set back to OnlyRead after Copy, whatever Copy assigns,
                                // so the slot is still found by the index search on the next
                                // paint.
                                AP.Spectrums[ReadSpectrumIndex].Type = SpectrumType.OnlyRead;
                            }
                        }
                        else if (ReadSpectrumPresent)
                        {
                            // When a spectrum stays under the threshold, the held OnlyRead copy is
                            // drawn instead, without checking its visibility flag.
                            DrawSpectrum(g, AP.Spectrums[ReadSpectrumIndex]);
                        }
                    }
                }
                else
                {
                    // OnlyRead spectra are drawn for themselves only when MultiWithAverage is set
                    // and they are visible.
                    if (MultiWithAverage == true)
                    {
                        if (s.SpectrumVisibility)
                            DrawSpectrum(g, s);
                    }
                }
            }
        }
        /// <summary>
        /// Draws a dark violet horizontal line across the whole plot width at ThresholdLevel,
        /// converted to a pixel Y and clipped to the plot frame.
        /// </summary>
        private void DrawThresholdlLine(Graphics g)
        {
            g.SetClip(new RectangleF(this.SpectrumsWindowConfig.X0, this.SpectrumsWindowConfig.Y0, this.SpectrumsWindowConfig.Width, this.SpectrumsWindowConfig.Height));

            Pen ThresholdPen = new Pen(Color.DarkViolet);
            g.DrawLine(ThresholdPen,
                        this.SpectrumsWindowConfig.X0,
                        ConvertYToPixel(this.ThresholdLevel),
                        this.SpectrumsWindowConfig.X1,
                        ConvertYToPixel(this.ThresholdLevel));
        }
        /// <summary>
        /// Draws vertical markers for each cached element: SpectralLines holds pixel positions and
        /// SpectralLinesWL the matching wavelengths at the same index.
        /// </summary>
        private void DrawSpectralLines(Graphics g)
        {
            g.SetClip(new RectangleF(this.SpectrumsWindowConfig.X0, this.SpectrumsWindowConfig.Y0, this.SpectrumsWindowConfig.Width, this.SpectrumsWindowConfig.Height));

            StringFormat sfVTopHLeft = new StringFormat();
            sfVTopHLeft.Alignment = StringAlignment.Near;
            sfVTopHLeft.LineAlignment = StringAlignment.Near;

            // With an empty cache nothing is drawn, but the clip is still cleared and the format
            // released.
            if (ET.ElementsCache.Count != 0)
            {
                foreach (DecimatedState c in ET.ElementsCache)
                {
                    // One pen per element in that element's colour, released after all its lines
                    // are drawn.
                    Pen LinePen = new Pen(c.clr);

                    for (int i = 0; i < c.SpectralLines.Length; i++)
                    {
                        // Each marker rises from the bottom edge Y1 up to the stored pixel Y at
                        // the line's X.
                        g.DrawLine(LinePen,
                                    c.SpectralLines[i].X,
                                    this.SpectrumsWindowConfig.Y1,
                                    c.SpectralLines[i].X,
                                    c.SpectralLines[i].Y);

                        // Only markers taller than 20 pixels get a wavelength label; with Y1 =
                        // 500, a top at 470 (30 pixels) is labelled and one at 490 (10 pixels) is
                        // not.
                        if ((this.SpectrumsWindowConfig.Y1 - c.SpectralLines[i].Y) > 20)
                        {
                            // The 60 × 12 label box starts at the marker's top, so the text reads
                            // to the right of the line, with one decimal.
                            RectangleF FrameLabel = new RectangleF(c.SpectralLines[i].X,
                                                                c.SpectralLines[i].Y,
                                                                60,
                                                                12);
                            Font LabelFont = new Font("Tahoma", 8, FontStyle.Regular);
                            g.DrawString(string.Format("{0,1:f1}", c.SpectralLinesWL[i]),
                                        LabelFont, Brushes.DarkGray, FrameLabel, sfVTopHLeft);
                            LabelFont.Dispose();
                        }
                    }
                    LinePen.Dispose();
                }
            }
            g.ResetClip();
            sfVTopHLeft.Dispose();
        }
    }
}
