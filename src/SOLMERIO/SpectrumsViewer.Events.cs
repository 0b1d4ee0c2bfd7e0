/*
 * Handles mouse, wheel and keyboard input on the spectrum plot, and events from other parts of the
 * program, by turning them into changes of the shared visible range in SpectrumsWindowConfig and
 * of the measurement state in MeasurementsConfig. The handlers then call
 * GenerateSpectrumsViewerEvent, which chooses how much work to do from the event type: relayout
 * plus recalculation and decimation of all spectra, recalculation and decimation without relayout,
 * or a bare repaint. Mouse handling depends on MouseDownFlag and on the last cursor position, both
 * kept between calls. ResizeContent stacks the plot, calibration panel and spectral-line strip
 * from top to bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SOLMERIO
{
    public partial class SpectrumsViewer : UserControl
    {
        #region Events

        /// <summary>
        /// Событие на передвижении мыши
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpectrumsWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor mode decides what a move means: panning the view, stretching the zoom
            // frame, tracking a measurement point, or looking for a peak under the cursor.
            switch (MouseCursorFunction)
            {
                #region Case MouseCursorFunction.Hand
                // Hand mode pans the view while the button is held. Without the button it only
                // updates highlighting and the stored cursor position.
                case MouseCursorFunction.Hand:
                    {
                        #region Блок кода
                        // рука перетаскиваем и показываем
                        if (MouseDownFlag)
                        {

                            // Deltas are measured from the position stored on a previous event,
                            // and that position is updated at once so the next move measures only
                            // its own step. X is last minus current while Y is current minus last,
                            // so the two axes use opposite sign conventions. For example, a drag
                            // from x=200 to x=210 gives xMouseDeltaPosition = -10.
                            int xMouseDeltaPosition = xMouseLastPosition - e.X;
                            int yMouseDeltaPosition = e.Y - yMouseLastPosition;
                            xMouseLastPosition = e.X;
                            yMouseLastPosition = e.Y;
                            // The pixel deltas are converted to axis units so they can be added
                            // directly to the min and max bounds.
                            float xDeltaX0X1 = ConvertDeltaPixelToDeltaX(xMouseDeltaPosition); // перетаскивание графика по X
                            float yDeltaY0Y1 = ConvertDeltaPixelToDeltaY(yMouseDeltaPosition); // перетаскивание графика по Y

                            // The Y window moves as a whole only if both new bounds stay within
                            // 0..100, which keeps its height. If the shift would cross a limit,
                            // only the bound at that limit is snapped to it and the other bound
                            // stays put. Example: with YMin=2, YMax=50 and delta -5, YMin+delta is
                            // -3, so YMin becomes 0 and YMax stays 50.
                            if ((SpectrumsWindowConfig.YMin + yDeltaY0Y1 >= 0) && (SpectrumsWindowConfig.YMax + yDeltaY0Y1 <= 100))
                            {
                                SpectrumsWindowConfig.YMin = SpectrumsWindowConfig.YMin + yDeltaY0Y1;
                                SpectrumsWindowConfig.YMax = SpectrumsWindowConfig.YMax + yDeltaY0Y1;
                            }
                            else if ((SpectrumsWindowConfig.YMin + yDeltaY0Y1) < 0)
                            {
                                SpectrumsWindowConfig.YMin = 0;
                            }
                            else
                            {
                                SpectrumsWindowConfig.YMax = 100;
                            }

                            // X follows the same rule with XMinROI and XMaxROI in place of 0 and
                            // 100. For example, XMin=185 with XMinROI=180 and delta -10 sets XMin
                            // to 180 and leaves XMax unchanged.
                            if ((SpectrumsWindowConfig.XMin + xDeltaX0X1 >= SpectrumsWindowConfig.XMinROI) && (SpectrumsWindowConfig.XMax + xDeltaX0X1 <= SpectrumsWindowConfig.XMaxROI))
                            {
                                SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMin + xDeltaX0X1;
                                SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMax + xDeltaX0X1;
                            }
                            else if ((SpectrumsWindowConfig.XMin + xDeltaX0X1) < SpectrumsWindowConfig.XMinROI)
                            {
                                SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMinROI;
                            }
                            else
                            {
                                SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMaxROI;
                            }
                            // OnMouseMoveEvent takes the range-change path, so indexes, offsets
                            // and decimated spectra are rebuilt for the new range; a plain repaint
                            // would not do this.
                            GenerateSpectrumsViewerEvent(SpectrumEventType.OnMouseMoveEvent);
                        }
                        else
                        {
                            // курсор внутри графислки
                            if (((e.X > SpectrumsWindowConfig.X0) && (e.X < SpectrumsWindowConfig.X1)) &&
                                 ((e.Y > SpectrumsWindowConfig.Y0) && (e.Y < SpectrumsWindowConfig.Y1)))
                            {
                                // запоминаем координаты курсора
                                xMouseLastPosition = e.X;
                                // The hover position is saved only while the cursor is strictly
                                // inside the plot rectangle; the frame lines X0, X1, Y0 and Y1
                                // themselves count as outside.
                                yMouseLastPosition = e.Y;


                                // подсвечиваем спектр, если курсор рядом со спектром
                                HighlightSpectrum(e.X, e.Y);
                                // Hovering changes no range, so OnRefresh, which only repaints, is
                                // enough here.
                                GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                                return;
                            }
                            else
                            {
                                // Outside the plot area the highlight is cleared from every
                                // spectrum, so no spectrum stays lit after the cursor leaves.
                                foreach (Spectrum spectrum in AP.Spectrums)
                                {
                                    spectrum.IsHighlighted = false;
                                }
                                GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                                return;
                            }
                        }
                        break;
                        #endregion
                    }
                #endregion
                #region Case MouseCursorFunction.Zoom
                // In zoom mode, while the button is held, the moving corner of the zoom frame ZW
                // follows the cursor and is clamped to the plot rectangle X0..X1, Y0..Y1. For
                // example, e.X = X1 + 30 puts the corner at X1.
                case MouseCursorFunction.Zoom:
                    {
                        #region Блок кода
                        if (MouseDownFlag) // проверка, что нажат Left на мыши 
                        {
                            ZW.BottomRightPoint = new PointF(e.X, e.Y);
                            // если мышь выходит за границу, то превращаем ее крайнюю точку
                            if (e.X < SpectrumsWindowConfig.X0)
                                ZW.BottomRightPoint.X = SpectrumsWindowConfig.X0;
                            if (e.X > SpectrumsWindowConfig.X1)
                                ZW.BottomRightPoint.X = SpectrumsWindowConfig.X1;
                            if (e.Y < SpectrumsWindowConfig.Y0)
                                ZW.BottomRightPoint.Y = SpectrumsWindowConfig.Y0;
                            if (e.Y > SpectrumsWindowConfig.Y1)
                                ZW.BottomRightPoint.Y = SpectrumsWindowConfig.Y1;
                            // OnZoomWindowMove only repaints: the frame is redrawn, and the
                            // visible range changes only on MouseUp.
                            GenerateSpectrumsViewerEvent(SpectrumEventType.OnZoomWindowMove);
                        }
                        break;
                        #endregion
                    }
                #endregion
                #region Case MouseCursorFunction.IndependentMeasurement
                // Both measurement modes share this code. On every move, pressed or not, they
                // record the point under the cursor in wavelength and intensity, plus its pixel
                // position.
                case MouseCursorFunction.IndependentMeasurement:
                case MouseCursorFunction.DependentMeasurement:
                    {
                        #region Блок кода
                        // узнаем длину волны и интенсивность
                        MeasurementsConfig.L1 = ConvertPixelToWaveLength(e.X);
                        MeasurementsConfig.I1 = ConvertPixelToY(e.Y);
                        MeasurementsConfig.PixelX1 = e.X;
                        MeasurementsConfig.PixelY1 = e.Y;

                        // узнаем координаты Y , если мы работаем в режиме зависимых измерений
                        if (MouseCursorFunction == MouseCursorFunction.DependentMeasurement)
                        {
                            // In dependent mode the intensity is replaced by the value of each
                            // visible, selected spectrum at the cursor wavelength, so the marker
                            // snaps onto that curve. If several spectra qualify, the last one in
                            // the list decides, because each one overwrites I1 and PixelY1.
                            if (AP.Spectrums != null)
                            {
                                foreach (var spectrum in AP.Spectrums)
                                {
                                    if (spectrum.SpectrumVisibility && spectrum.Selected)
                                    {
                                        MeasurementsConfig.I1 = spectrum.GetSpectrumValue(MeasurementsConfig.L1);
                                        MeasurementsConfig.PixelY1 = ConvertYToPixel(MeasurementsConfig.I1);
                                    }
                                }
                            }
                        }

                        // полка выпал за пределы окна
                        if ((MeasurementsConfig.PixelX1 < SpectrumsWindowConfig.X0)
                            || (MeasurementsConfig.PixelX1 > (SpectrumsWindowConfig.X0 + SpectrumsWindowConfig.Width))
                            || (MeasurementsConfig.PixelY1 < SpectrumsWindowConfig.Y0)
                            || (MeasurementsConfig.PixelY1 > (SpectrumsWindowConfig.Y0 + SpectrumsWindowConfig.Height)))
                            MeasurementsConfig.IsHidden = true;
                        else
                            MeasurementsConfig.IsHidden = false;

                        // The label beside the point is wider when a starting point is fixed. So
                        // the long background's width is used in that case and the short one's
                        // otherwise, and this width decides when the label must flip sides.
                        float backgroundWidth;
                        if (MeasurementsConfig.IsStartingPointFixed)
                            backgroundWidth = pngMeasurementBackGroundLong.Width;
                        else
                            backgroundWidth = pngMeasurementBackGroundShort.Width;

                        // проверяем флаги смены отображения полки измерений
                        if (MeasurementsConfig.PixelX1 > (SpectrumsWindowConfig.X0 + SpectrumsWindowConfig.Width - backgroundWidth))
                            MeasurementsConfig.IsReversHorizontal = true;
                        else
                            MeasurementsConfig.IsReversHorizontal = false;
                        // The horizontal flip above uses backgroundWidth: with X0=50, Width=600
                        // and a 120 px label, it flips once PixelX1 passes 530. The vertical flip
                        // always uses the long background's height, so the label moves below a
                        // point that lies near the top edge.
                        if (MeasurementsConfig.PixelY1 < (SpectrumsWindowConfig.Y0 + pngMeasurementBackGroundLong.Height))
                            MeasurementsConfig.IsReversVertical = true;
                        else
                            MeasurementsConfig.IsReversVertical = false;

                        // Measurement moves change no range, so only a repaint is requested.
                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                        break;
                        #endregion
                    }
                #endregion
                #region Case MouseCursorFunction.ManualPeakDetection
                // Peak mode tracks the cursor like the measurement modes. When a visible, selected
                // spectrum has a value at the cursor wavelength above the cursor intensity,
                // meaning the cursor lies below the curve, it asks that spectrum's GetPeakLevels
                // for the peak data at that point.
                case MouseCursorFunction.ManualPeakDetection:
                    {
                        #region Блок кода
                        // узнаем длину волны и интенсивность
                        MeasurementsConfig.L1 = ConvertPixelToWaveLength(e.X);
                        MeasurementsConfig.I1 = ConvertPixelToY(e.Y);
                        MeasurementsConfig.PixelX1 = e.X;
                        MeasurementsConfig.PixelY1 = e.Y;

                        // детектируем пик, если  мышь на линии спектра, и если это возможно
                        if (AP.Spectrums != null)
                            foreach (var spectrum in AP.Spectrums)
                            {
                                if (spectrum.SpectrumVisibility && spectrum.Selected)
                                {
                                    // A cursor above the curve clears IsPeakDetected and no peak
                                    // data is requested.
                                    if (spectrum.GetSpectrumValue(MeasurementsConfig.L1) > MeasurementsConfig.I1)
                                    {
                                        // The out values are copied into MeasurementsConfig
                                        // whether GetPeakLevels returns true or false.
                                        // IsPeakDetected records which of the two cases applies.
                                        float fRealLeftPeakLenght = 0;
                                        float fRealRightPeakLenght = 0;
                                        float fPeakCenterLenght = 0;
                                        float fPeakCenterValue = 0;
                                        float fPeakMax = 0;
                                        float fPeakMaxValue = 0;
                                        float fPeakRatio = 0;
                                        if (spectrum.GetPeakLevels(MeasurementsConfig.L1, MeasurementsConfig.I1, out fRealLeftPeakLenght,
                                            out fRealRightPeakLenght, out fPeakCenterLenght, out fPeakCenterValue,
                                             out fPeakMax, out fPeakMaxValue, out fPeakRatio))
                                            MeasurementsConfig.IsPeakDetected = true;
                                        else
                                            MeasurementsConfig.IsPeakDetected = false;
                                        // dL is the peak width in wavelength, right edge minus
                                        // left edge; for example, 552.5 - 547.0 = 5.5.
                                        MeasurementsConfig.dL = fRealRightPeakLenght - fRealLeftPeakLenght;

                                        // The edges, centre and maximum are stored as pixel
                                        // positions for drawing and also in axis units. Only the
                                        // centre gets a pixel Y; the edges and the maximum get a
                                        // pixel X only.
                                        MeasurementsConfig.PeakLeftPixel.X = ConvertWaveLengthToPixel(fRealLeftPeakLenght);
                                        MeasurementsConfig.PeakRightPixel.X = ConvertWaveLengthToPixel(fRealRightPeakLenght);
                                        MeasurementsConfig.PeakCenterPixel.X = ConvertWaveLengthToPixel(fPeakCenterLenght);
                                        MeasurementsConfig.PeakCenterPixel.Y = ConvertYToPixel(fPeakCenterValue);
                                        MeasurementsConfig.PeakCenter.X = fPeakCenterLenght;
                                        MeasurementsConfig.PeakCenter.Y = fPeakCenterValue;

                                        MeasurementsConfig.PeakMaxPixel.X = ConvertWaveLengthToPixel(fPeakMax);
                                        MeasurementsConfig.PeakMax.X = fPeakMax;
                                        MeasurementsConfig.PeakMax.Y = fPeakMaxValue;
                                        MeasurementsConfig.Ratio = fPeakRatio;
                                    }
                                    else
                                        MeasurementsConfig.IsPeakDetected = false;
                                    // Unlike dependent mode, I1 keeps the cursor intensity here,
                                    // so the marker's pixel Y is derived from the cursor height
                                    // and not from the curve value.
                                    MeasurementsConfig.PixelY1 = ConvertYToPixel(MeasurementsConfig.I1);
                                }
                            }

                        // полка выпал за пределы окна
                        if (MeasurementsConfig.IsPeakDetected)
                        {
                            // For a detected peak, visibility and label flips are judged by the
                            // peak centre and right edge rather than by the cursor. Fixed margins
                            // apply: 60 px from the right edge and 40 px from the top.
                            if ((MeasurementsConfig.PeakCenterPixel.X < SpectrumsWindowConfig.X0) ||
                                (MeasurementsConfig.PeakCenterPixel.X > (SpectrumsWindowConfig.X0 + SpectrumsWindowConfig.Width)) ||
                                (MeasurementsConfig.PeakCenterPixel.Y < SpectrumsWindowConfig.Y0) ||
                                (MeasurementsConfig.PeakCenterPixel.Y > ((SpectrumsWindowConfig.Y0 + SpectrumsWindowConfig.Height))))
                                MeasurementsConfig.IsHidden = true;
                            else
                                MeasurementsConfig.IsHidden = false;

                            // проверяем флаги смены отображения полки измерений
                            if (MeasurementsConfig.PeakRightPixel.X > (SpectrumsWindowConfig.X0 + SpectrumsWindowConfig.Width - 60))
                                MeasurementsConfig.IsReversHorizontal = true;
                            else
                                MeasurementsConfig.IsReversHorizontal = false;
                            if (MeasurementsConfig.PeakCenterPixel.Y < (SpectrumsWindowConfig.Y0 + 40))
                                MeasurementsConfig.IsReversVertical = true;
                            else
                                MeasurementsConfig.IsReversVertical = false;

                            // лайфхак урезаем результаты , если они вышли за пределы области
                            if (MeasurementsConfig.PeakRightPixel.X>(SpectrumsWindowConfig.X0 + SpectrumsWindowConfig.Width))
                                MeasurementsConfig.IsPeakDetected = false;

                            // A peak that reaches past either side of the plot is dropped by
                            // clearing IsPeakDetected. This happens after IsHidden and the flip
                            // flags have already been set.
                            if (MeasurementsConfig.PeakLeftPixel.X < (SpectrumsWindowConfig.X0))
                                MeasurementsConfig.IsPeakDetected = false;
                        }
                        // Peak detection changes no range, so only a repaint follows.
                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                        break;
                        #endregion
                    }
                #endregion
            }
        }

        /// <summary>
        /// Событие отпускание мыши на спектром
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SpectrumsWindow_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the right button only opens the spectrum context menu and returns early.
            // MouseDownFlag is left as it was, and no zoom is finished.
            if (e.Button == MouseButtons.Right)
            {
                ShowSpectrumContextMenu(e.X, e.Y);
                return;
            }

            switch(MouseCursorFunction)
            {
                // A zoom is finished only if a press started it. The frame corner is clamped to
                // the plot in the same way as during MouseMove before it is converted to axis
                // units.
                case MouseCursorFunction.Zoom:
                    if (MouseDownFlag)
                    {
                        MouseDownFlag = false;

                        // поставить правый нижний угол в поверхность графика
                        ZW.BottomRightPoint = new PointF(e.X, e.Y); 

                        #region Блок кода 1
                        // если мышь выходит за границу, то превращаем ее крайнюю точку
                        if (e.X < SpectrumsWindowConfig.X0)
                            ZW.BottomRightPoint.X = SpectrumsWindowConfig.X0;
                        if (e.X > SpectrumsWindowConfig.X1)
                            ZW.BottomRightPoint.X = SpectrumsWindowConfig.X1;
                        if (e.Y < SpectrumsWindowConfig.Y0)
                            ZW.BottomRightPoint.Y = SpectrumsWindowConfig.Y0;
                        if (e.Y > SpectrumsWindowConfig.Y1)
                            ZW.BottomRightPoint.Y = SpectrumsWindowConfig.Y1;
                        #endregion Блок кода 1 
                        
                        #region Блок кода 2
                        // The pixel frame is converted to axis bounds. Y is taken crosswise, with
                        // fY0 from GetY1 and fY1 from GetY0, because screen Y grows downward while
                        // intensity grows upward.
                        float fX0 = 0, fX1 = 0, fY0 = 0, fY1 = 0;

                        // локальные переменные координат отображаемого графика
                        fX0 = ConvertPixelToWaveLength(ZW.GetX0());
                        fX1 = ConvertPixelToWaveLength(ZW.GetX1());
                        fY0 = ConvertPixelToY(ZW.GetY1());
                        fY1 = ConvertPixelToY(ZW.GetY0());
                        #endregion Блок кода 2

                        #region Блок 3
                        // проверка на размер изображения
                        if ((fX1 - fX0 > 2) && (fY1 - fY0 > 0.02))
                        {
                            // This branch runs only when the frame spans more than 2 units in X
                            // and more than 0.02 in Y; a frame from 500 to 501.5, for example, is
                            // discarded. Both branches raise OnZoomWindowHide, which recomputes
                            // the view, so a rejected frame simply disappears and the old range
                            // stays.
                            SpectrumsWindowConfig.XMin = fX0;
                            SpectrumsWindowConfig.XMax = fX1;
                            SpectrumsWindowConfig.YMin = fY0;
                            SpectrumsWindowConfig.YMax = fY1;
                            GenerateSpectrumsViewerEvent(SpectrumEventType.OnZoomWindowHide);
                        }
                        else
                            GenerateSpectrumsViewerEvent(SpectrumEventType.OnZoomWindowHide);
                        #endregion Блок 3
                    }
                    break;

                // Releasing the button in either measurement mode or in peak mode releases the
                // fixed starting point.
                case MouseCursorFunction.DependentMeasurement:
                    MeasurementsConfig.IsStartingPointFixed = false;
                    break;
                case MouseCursorFunction.IndependentMeasurement:
                    MeasurementsConfig.IsStartingPointFixed = false;
                    break;
                case MouseCursorFunction.ManualPeakDetection:
                    MeasurementsConfig.IsStartingPointFixed = false;
                    break;

                case MouseCursorFunction.Hand:

                    break;
            }
            // MouseDownFlag is cleared for every mode that reaches this line; in Hand mode this
            // ends panning.
            MouseDownFlag = false;
        }

        /// <summary>
        /// Событие обработки поворота колесика мыши на спектром
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpectrumsWindow_MouseWheel(object sender, MouseEventArgs e)  // обработать событие поворота колесика мыши
        {
            // Each wheel step moves both bounds by a twentieth of the current span, so zooming
            // stays centred. For example, a 180..1080 view gives deltaX = 45, and one step in
            // narrows it to 225..1035.
            float deltaX =
                (SpectrumsWindowConfig.XMax - SpectrumsWindowConfig.XMin) / 20; //на сколько шагаем по мере прокрутки колесика
            float deltaY =
                (SpectrumsWindowConfig.YMax - SpectrumsWindowConfig.YMin) / 20; // dY - доля шага по оси Y

            if (e.Delta > 0)
            {
                // Zooming in is refused on X once DeltaX is 0.1 or less, and on Y once DeltaY is
                // 0.001 or less. Ctrl locks X and Shift locks Y, so holding one of them zooms only
                // the other axis.
                if ((SpectrumsWindowConfig.DeltaX > 0.1) && (IsCtrlPressed == false))
                {
                    SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMax - deltaX;
                    SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMin + deltaX;
                }

                if ((SpectrumsWindowConfig.DeltaY > 0.001) && (IsShiftPressed == false))
                {
                    SpectrumsWindowConfig.YMax = SpectrumsWindowConfig.YMax - deltaY;
                    SpectrumsWindowConfig.YMin = SpectrumsWindowConfig.YMin + deltaY;
                }
            }
            else
            {
                // Zooming out is clamped to the ROI on X and to 0..100 on Y, each bound
                // separately, so near a limit the range grows on one side only. For example,
                // XMax=1060 with deltaX=45 and XMaxROI=1080 stops at 1080.
                if (IsCtrlPressed == false)
                {
                    if ((SpectrumsWindowConfig.XMax + deltaX) <= SpectrumsWindowConfig.XMaxROI)
                        SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMax + deltaX;
                    else
                        SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMaxROI;

                    if ((SpectrumsWindowConfig.XMin - deltaX) >= SpectrumsWindowConfig.XMinROI)
                        SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMin - deltaX;
                    else
                        SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMinROI;
                }

                if (IsShiftPressed == false)
                {
                    if ((SpectrumsWindowConfig.YMax + deltaY) <= 100)
                        SpectrumsWindowConfig.YMax = SpectrumsWindowConfig.YMax + deltaY;
                    else
                        SpectrumsWindowConfig.YMax = 100;

                    if ((SpectrumsWindowConfig.YMin - deltaY) >= 0)
                        SpectrumsWindowConfig.YMin = SpectrumsWindowConfig.YMin - deltaY;
                    else
                        SpectrumsWindowConfig.YMin = 0;
                }
            }
            // OnMouseWheelEvent takes the range-change path, so indexes and decimated spectra are
            // rebuilt for the new range.
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnMouseWheelEvent);
        }

        /// <summary>
        /// Нажатие на кнопку на спектром
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpectrumsWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // The modifier state stored here is read by the wheel handler, so axis locking with
            // Ctrl or Shift depends on the plot control receiving key events.
            IsShiftPressed = e.Shift;
            IsCtrlPressed = e.Control;

            // Escape raises OnZoomWindowHide, the same event a finished zoom raises, without
            // changing any bound.
            if (e.KeyCode == Keys.Escape)
                GenerateSpectrumsViewerEvent(SpectrumEventType.OnZoomWindowHide);


        }

        /// <summary>
        /// Отпускание кнопки  на спектром
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpectrumsWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // The modifier state is also refreshed on key release, so a modifier that is let go
            // stops locking its axis.
            IsCtrlPressed = e.Control;
            IsShiftPressed = e.Shift;
        }

        /// <summary>
        /// обработка событий в меню спектрограммы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpectrumContextMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu item carries its target spectrum in Tag and is identified by its Name. The
            // colour, width and style items also carry their value, in BackColor or in Text.
            ToolStripMenuItem selectedItem = sender as ToolStripMenuItem;
            switch (selectedItem.Name)
            {
                case "tsmiHide":
                    {
                        Spectrum curSpectrum = selectedItem.Tag as Spectrum;
                        curSpectrum.SpectrumVisibility = false;
                        curSpectrum.IsHighlighted = false;
                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumPropertiesChanged);
                        break;
                    }
                case "tsmiColor":
                    {
                        Spectrum curSpectrum = selectedItem.Tag as Spectrum;
                        // The colour comes from the item's background with alpha forced to 64, so
                        // the spectrum line is drawn partly transparent.
                        curSpectrum.pen.Color = Color.FromArgb(64, selectedItem.BackColor);
                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumPropertiesChanged);
                        break;
                    }
                case "tsmiWidth":
                    {
                        Spectrum curSpectrum = selectedItem.Tag as Spectrum;
                        // The item text must parse as an integer here, and as a DashStyle member
                        // name in the style case; otherwise the parse call throws.
                        curSpectrum.pen.Width = int.Parse(selectedItem.Text);
                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumPropertiesChanged);
                        break;
                    }
                case "tsmiStyle":
                    {
                        Spectrum curSpectrum = selectedItem.Tag as Spectrum;
                        curSpectrum.pen.DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), selectedItem.Text);
                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumPropertiesChanged);
                        break;
                    }
                case "tsmiShowHidden":
                    {
                        Spectrum curSpectrum = selectedItem.Tag as Spectrum;
                        curSpectrum.SpectrumVisibility = true;
                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumPropertiesChanged);
                        break;
                    }
                case "tsmiDelete":
                    {
                        Spectrum curSpectrum = selectedItem.Tag as Spectrum;

                        // The spectrum is removed only if the user answers Yes; the
                        // properties-changed event is raised either way.
                        if (MessageBox.Show(strDelSpec, strQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            AP.Spectrums.Remove(curSpectrum);

                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumPropertiesChanged);
                        break;
                    }
                case "tsmiName":
                    {
                        Spectrum curSpectrum = selectedItem.Tag as Spectrum;
                        // The rename dialog ssnd is prefilled with the current name, and the name
                        // changes only when the dialog returns OK.
                        ssnd.Value = curSpectrum.SpectrumName;
                        if (ssnd.ShowDialog() == DialogResult.OK)
                            curSpectrum.SpectrumName = ssnd.Value;

                        GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumPropertiesChanged);
                        break;
                    }
            }
        }

        #endregion Event

        #region Methods
        /// <summary>
        /// объявление события передачи данных
        /// </summary>
        public void GenerateSpectrumsViewerEvent(SpectrumEventType um)
        {
            // Event types fall into three groups by how much work they need: relayout plus
            // recalculation, recalculation only, or a repaint only.
            switch (um)
            {
                #region Загрузка, основные  обновления графика, не во всех случаях - мышь
                // далеко не все события
                case SpectrumEventType.OnLoadEvent:
                case SpectrumEventType.OnResizeEvent:
                case SpectrumEventType.OnSpectralLineCachedFilledEvent:
                case SpectrumEventType.OnCalibrationPanelEvent:
                case SpectrumEventType.OnSpectrumManagerEvent:
                case SpectrumEventType.OnSpectrumCalculatorEvent:
                case SpectrumEventType.OnCalibrationAccept:
                    // The full path runs only when both XMin and XMax are positive; otherwise
                    // these events do nothing at all. ResizeContent runs first, so the steps after
                    // it work with the new control sizes. The visible wavelength range is then
                    // mapped to sample indexes, the event arguments are built, and every spectrum
                    // is asked for a decimated copy fitted to the index range, the Y range and the
                    // plot geometry.
                    if ((SpectrumsWindowConfig.XMin > 0) && (SpectrumsWindowConfig.XMax > 0))
                    {
                        #region Блок кода
                        // сначало рисуем
                        ResizeContent();

                        UpdateConfigs();

                        SpectrumsWindowConfig.IndexMin = ConvertWaveLengthToIndex(SpectrumsWindowConfig.XMin);
                        SpectrumsWindowConfig.IndexMax = ConvertWaveLengthToIndex(SpectrumsWindowConfig.XMax);

                        CalculateOffset(out SpectrumsWindowConfig.OffSetXLeft, out SpectrumsWindowConfig.OffSetXRight);

                        // The decimation below reads the geometry and ranges through
                        // ugdea.SpectrumsWindowConfig.
                        ugdea = new SpectrumViewerEventArgs(um, SpectrumsManagerConfig, SpectrumsWindowConfig, CalibrationPanelConfig, SpectralsLineConfig);

                        CalculateDelta();
                        CalculateReferencePoint();

                        if (AP != null)
                        {
                            // создаем все децимализированные графики
                            foreach (Spectrum spectrum in AP.Spectrums)
                            {
                                spectrum.CreateDecimatedSpectrum(
                                    ugdea.SpectrumsWindowConfig.IndexMin,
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

                        // The calibration sliders are moved to match the new range before the plot
                        // is invalidated.
                        MoveCalibrationSliders();
                        // Listeners are not notified for OnSpectralLineCachedFilledEvent, the
                        // event raised by ElementsTable_OnCacheFilled.
                        SpectrumsWindow.Invalidate();
                        // посылаем события, в при преземии кэша, так как кэшь не готов
                        if (um != SpectrumEventType.OnSpectralLineCachedFilledEvent)
                            SpectrumViewerEvent(ugdea);
                        #endregion
                    }
                    break;
                #endregion

                #region Обновление после мыши
                // обновление после мыши
                case SpectrumEventType.OnMouseMoveEvent:
                case SpectrumEventType.OnMouseWheelEvent:
                case SpectrumEventType.OnZoomWindowHide:
                case SpectrumEventType.OnActualSizeEvent:
                case SpectrumEventType.OnOpenProjectEvent:
                case SpectrumEventType.OnSpectrumCapture:
                case SpectrumEventType.OnSettingsChanged:

                    // The range-change path does the same recalculation and decimation as the full
                    // path, but without the positive-range guard and without ResizeContent.
                    SpectrumsWindowConfig.IndexMin = ConvertWaveLengthToIndex(SpectrumsWindowConfig.XMin);
                    SpectrumsWindowConfig.IndexMax = ConvertWaveLengthToIndex(SpectrumsWindowConfig.XMax);

                    CalculateOffset(out SpectrumsWindowConfig.OffSetXLeft, out SpectrumsWindowConfig.OffSetXRight);

                    ugdea = new SpectrumViewerEventArgs(um, SpectrumsManagerConfig, SpectrumsWindowConfig, CalibrationPanelConfig, SpectralsLineConfig);

                    CalculateDelta();
                    CalculateReferencePoint();

                    if (AP != null)
                    {
                        // создаем все децимализированные графики
                        foreach (Spectrum spectrum in AP.Spectrums)
                        {
                            spectrum.CreateDecimatedSpectrum(
                                ugdea.SpectrumsWindowConfig.IndexMin,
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
                    MoveCalibrationSliders();
                    SpectrumsWindow.Invalidate();
                    // Update paints any invalidated part of the calibration panel at once instead
                    // of waiting for the next paint message.
                    Calibration.Update();
                    // OnOpenProjectEvent redraws the view without notifying listeners.
                    if (um != SpectrumEventType.OnOpenProjectEvent)
                        SpectrumViewerEvent(ugdea);
                    break;
                #endregion
                #region Обновление спектра
                case SpectrumEventType.OnRefresh:
                case SpectrumEventType.OnZoomWindowMove:
                case SpectrumEventType.OnCalibrationLineAssignValue:
                case SpectrumEventType.OnCalibrationLineMove:
                case SpectrumEventType.OnCalibrationLineReMove:
                case SpectrumEventType.OnSpectrumPropertiesChanged:
                    // The repaint-only path changes no range and no decimation. Of its events,
                    // only OnSpectrumPropertiesChanged also rebuilds ugdea and notifies listeners.
                    SpectrumsWindow.Invalidate();
                    Calibration.Update();
                    if (um == SpectrumEventType.OnSpectrumPropertiesChanged)
                    {
                        ugdea = new SpectrumViewerEventArgs(um, SpectrumsManagerConfig, SpectrumsWindowConfig, CalibrationPanelConfig, SpectralsLineConfig);
                        SpectrumViewerEvent(ugdea);
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Метод, отслеживающий события при заполнения массива спектральных линий
        /// </summary>
        private void ElementsTable_OnCacheFilled()
        {
            // обновили кэш - и передаем в данный класс данные в спектральных линиях
            SpectralsLineConfig.Count = ET.ElementsCache.Count;
            // The line count is stored before the event, so the ResizeContent call in the full
            // path sizes the strip for the new number of lines. SpectralLines is then invalidated
            // so the lines are redrawn.
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectralLineCachedFilledEvent);
            SpectralLines.Invalidate();
        }

        /// <summary>
        /// Метод , обрабатывающий отслеживающий события расчетов.
        /// </summary>
        ///<param name="e">Класс события расчетов</param>
        private void SC_OnSpectrumsCalculatorEvent(object sender, SpectrumsCalculatorEventArgs e)
        {
            // For the create and update cases, sender carries the new data as a float array.
            switch (e.EventType)
            {
                #region Создание нового спектра
                case SpectrumsCalculatorEventType.CreateNewSpectrum:
                    Spectrum newSpectrum = new Spectrum();

                    newSpectrum.RealSpectrum = (float[])sender;
                    // Colours cycle through SpectrumColor by the current count; with 5 colours,
                    // the sixth spectrum (count 5) reuses the first one. The name also uses the
                    // count before the add, so the first spectrum is named Spectrum 0.
                    newSpectrum.pen = new Pen(SpectrumColor[AP.Spectrums.Count% SpectrumColor.Length]);
                    newSpectrum.pen.Width = 1;
                    newSpectrum.pen.DashStyle = DashStyle.Solid;
                    newSpectrum.SpectrumVisibility = true;

                    newSpectrum.Type = SpectrumType.Math;
                    newSpectrum.DateCreated = DateTime.Now;
                    newSpectrum.SpectrumName = "Spectrum " + AP.Spectrums.Count.ToString();
                    // Spectra built by the calculator get -1 for sensitivity and CCD temperature,
                    // both here and on update.
                    newSpectrum.Sensitivity = -1;
                    newSpectrum.CCDTemperature = -1;

                    // The spectrum is added before the event, so the full path decimates it
                    // together with the rest; SC.UpdateButtons runs afterwards.
                    AP.Spectrums.Add(newSpectrum);
                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCalculatorEvent);
                    SC.UpdateButtons();
                    break;

                #endregion
                #region Обновление существующего спектра
                case SpectrumsCalculatorEventType.UpdateExistingSpectrum:
                    // e.Index selects the spectrum to overwrite. Its VirtualSpectrum is set to
                    // null and its RealSpectrum replaced by the new data.
                    Spectrum updateSpectrum = AP.Spectrums[e.Index];
                    updateSpectrum.VirtualSpectrum = null;
                    updateSpectrum.RealSpectrum = (float[])sender;

                    updateSpectrum.Type = SpectrumType.Math;
                    updateSpectrum.Sensitivity = -1;
                    updateSpectrum.CCDTemperature = -1;

                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCalculatorEvent);
                    SC.UpdateButtons();
                    break;

                #endregion
                #region Выделить пик
                case SpectrumsCalculatorEventType.HighLightSpectrum:
                    // Index 0 turns the spectrum info off and any other index turns it on; only a
                    // repaint follows.
                    if (e.Index == 0)
                        IsDrawSpectrumInfo = false;
                    else
                        IsDrawSpectrumInfo = true;
                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Метод, обрабатывает события Цветометрического Анализатора
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ocmea"></param>
        private void CM_OnColorMeterEvent(object sender, OnColorMeterEventArgs ocmea)
        {
            // Colour meter results trigger a repaint only in minimalistic view; in any other view
            // the event is ignored.
            if (!Config.ColorMeterUnitConfig.IsMinimalisticView)
                return;

            switch (ocmea.ColorMeterEventType)
            {
                case ColorMeterEventType.MeausurementsCompleted:
                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                    break;
            }
        }

        /// <summary>
        /// Метод вызывается для входных данных, хранит параметры программы, 
        /// </summary>
        public void MainForm_OnSettingsChanged(object sender, OnSettingsChangedEventArgs e)
        {
            // Config is replaced as a whole before any of its sections are read.
            Config = e.cfg;

            // With ROI enabled, both the allowed and the visible X range are reset to the
            // configured ROI and Y is kept. Without it, X falls back to 180..1080 and Y to the
            // full 0..100.
            if (Config.SpectrumsViewerUnitConfig.IsROIEnabled)
            {
                SpectrumsWindowConfig.XMinROI = Config.SpectrumsViewerUnitConfig.XMinROI;
                SpectrumsWindowConfig.XMaxROI = Config.SpectrumsViewerUnitConfig.XMaxROI;
                SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMinROI;
                SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMaxROI;
            }
            else
            {
                SpectrumsWindowConfig.XMinROI = 180;
                SpectrumsWindowConfig.XMaxROI = 1080;
                SpectrumsWindowConfig.XMin = 180;
                SpectrumsWindowConfig.XMax = 1080;
                SpectrumsWindowConfig.YMin = 0;
                SpectrumsWindowConfig.YMax = 100;
            }

            // A zone mark-up file is passed to the colour meter only when its path is not empty.
            if (Config.ColorMeterUnitConfig.ZoneMarkUpFile != string.Empty)
                CM.SetZoneMarkUpFile(Config.ColorMeterUnitConfig.ZoneMarkUpFile);

            if (Config.ElementsAnalysisConfig.IsElAnEnabled)
                ShowElementAnalisys = true;
            else
                ShowElementAnalisys = false;

            // The two wavelength intervals used for element analysis are copied into the window
            // config.
            SpectrumsWindowConfig.L1Start = Config.ElementsAnalysisConfig.L1Start;
            SpectrumsWindowConfig.L1Stop = Config.ElementsAnalysisConfig.L1Stop;
            SpectrumsWindowConfig.L2Start = Config.ElementsAnalysisConfig.L2Start;
            SpectrumsWindowConfig.L2Stop = Config.ElementsAnalysisConfig.L2Stop;

            // OnSettingsChanged takes the range-change path, so the new range is decimated and
            // drawn.
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnSettingsChanged);
        }

        /// <summary>
        /// Lays out the three child controls from top to bottom across the full width; the plot
        /// takes whatever height remains. The strip holds Count lines, each LineHeight plus Margin
        /// tall, plus one more Margin: 3 lines of 12 px with a 4 px margin give 3*(12+4)+4 = 52 px.
        /// The panel is its Height plus a Margin above and below.
        /// </summary>
        public void ResizeContent()
        {
            if ((CalibrationPanelConfig.Visibility) && (SpectralsLineConfig.Count != 0))
            {
                int SpectralLinesHeight = SpectralsLineConfig.Count * (SpectralsLineConfig.LineHeight + SpectralsLineConfig.Margin) + SpectralsLineConfig.Margin;
                int SpectralCalibratorHeight = CalibrationPanelConfig.Height + 2 * CalibrationPanelConfig.Margin;

                SpectrumsWindow.Location = new Point(0, 0);
                SpectrumsWindow.Size = new Size(Width, Height - SpectralCalibratorHeight - SpectralLinesHeight);

                Calibration.Location = new Point(0, SpectrumsWindow.Bottom);
                Calibration.Size = new Size(Width, SpectralCalibratorHeight);

                SpectralLines.Location = new Point(0, Calibration.Bottom);
                SpectralLines.Size = new Size(Width, SpectralLinesHeight);

                Calibration.Visible = true;
                SpectralLines.Visible = true;
            }
            else if ((!CalibrationPanelConfig.Visibility) && (SpectralsLineConfig.Count != 0))
            {
                int SpectralLinesHeight = SpectralsLineConfig.Count * (SpectralsLineConfig.LineHeight + SpectralsLineConfig.Margin) + SpectralsLineConfig.Margin;

                SpectrumsWindow.Location = new Point(0, 0);
                SpectrumsWindow.Size = new Size(Width, Height - SpectralLinesHeight);
                SpectralLines.Location = new Point(0, SpectrumsWindow.Bottom);
                SpectralLines.Size = new Size(Width, SpectralLinesHeight);

                // A hidden child is only made invisible and is not resized, so it keeps its last
                // bounds.
                Calibration.Visible = false;
                SpectralLines.Visible = true;
            }
            else if ((CalibrationPanelConfig.Visibility) && (SpectralsLineConfig.Count == 0))
            {
                int SpectralCalibratorHeight = CalibrationPanelConfig.Height + 2 * CalibrationPanelConfig.Margin;

                SpectrumsWindow.Location = new Point(0, 0);
                SpectrumsWindow.Size = new Size(Width, Height - SpectralCalibratorHeight);
                Calibration.Location = new Point(0, SpectrumsWindow.Bottom);
                Calibration.Size = new Size(Width, SpectralCalibratorHeight);

                Calibration.Visible = true;
                SpectralLines.Visible = false;
            }
            else
            {
                // With neither the panel nor any lines, the plot fills the whole control.
                SpectrumsWindow.Location = new Point(0, 0);
                SpectrumsWindow.Size = new Size(Width, Height);

                Calibration.Visible = false;
                SpectralLines.Visible = false;
            }
        }
        #endregion Methods
    }
}
