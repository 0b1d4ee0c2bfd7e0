/*
 * Checks selected spectra against a transmittance target and draws a film-analysis info panel on
 * the spectrum chart. For every selected spectrum, DrawTransmittanceMeasurement takes the absolute
 * deviation from the target over a wavelength window. Each result goes into a 20-slot history
 * whose smoothed value becomes the current reading. The lowest readings since the last reset are
 * kept as running totals. Both readings are drawn with tolerance band lines and colour-coded
 * labels. The history arrays and totals are fields shared across calls: they are reset while the
 * display flag is off or when the restart flag is raised. DrawFilmAnalisys only reads state and
 * draws two stacked text panels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
	public partial class SpectrumsViewer : UserControl
	{
        private void DrawTransmittanceMeasurement(Graphics g)
        {
            // While the display is off, the state is reset on every call, so the next time it is
            // shown the history and totals start empty.
            if (!GlobVar.TransmittanceMeasurementShow)
            {
                totalDeltaMin = 100.0f;
                totalDeltaMax = 100.0f;
                totalDeltaAver = 100.0f;
                CurTrMeasNum = 0;
                CurTrMeasRdy = false;
                return;
            }
            // The restart flag is cleared here, so it causes exactly one reset, on the next paint
            // after it is set.
            if (GlobVar.TransmittanceMeasurementRestart)
            {
                GlobVar.TransmittanceMeasurementRestart = false;
                totalDeltaMin = 100.0f;
                totalDeltaMax = 100.0f;
                totalDeltaAver = 100.0f;
                CurTrMeasNum = 0;
                CurTrMeasRdy = false;
            }

            Pen lightGreenPen = new Pen(Color.LightGreen);
            Pen greenPen = new Pen(Color.Green);
            Pen yellowPen = new Pen(Color.Yellow);
            Pen orangePen = new Pen(Color.DarkOrange);
            float TransmValue = SpectrumsWindowConfig.TransmValue;
            float TransmLimit = SpectrumsWindowConfig.TransmLimit;
            float TransmWaveL = SpectrumsWindowConfig.TransmWaveL;
            float TransmWaveR = SpectrumsWindowConfig.TransmWaveR;
            float deviation, spectrValue;
            float deltamin = 100.0f;
            float deltamax = 0.0f;
            float deltaav = 0.0f;
            int deltatickcount = 0;
            bool resultExists = false;

            foreach (Spectrum spectrum in AP.Spectrums)
            {
                if (!spectrum.Selected)
                {
                    continue;
                }
                // Min, max, average and count restart for each selected spectrum. With several
                // spectra selected, each one adds a history entry, and the current values drawn
                // come from the last one processed.
                deltamin = 100.0f;
                deltamax = 0.0f;
                deltaav = 0.0f;
                deltatickcount = 0;
                // The window is the half-open integer range [(int)L, (int)R). For example, L =
                // 400.7 and R = 405.2 sample wavelengths 400 to 404, which is five points.
                for (int waveLength = (int)TransmWaveL; waveLength < (int)TransmWaveR; waveLength++)
                {
                    spectrValue = spectrum.GetSpectrumValue(waveLength);
                    // Absolute deviation from the target. For example, a value of 87.5 against a
                    // target of 90 gives 2.5.
                    if (spectrValue > TransmValue)
                    {
                        deviation = spectrValue - TransmValue;
                    }
                    else
                    {
                        deviation = TransmValue - spectrValue;
                    }
                    if (deviation > deltamax)
                    {
                        deltamax = deviation;
                    }
                    if (deviation < deltamin)
                    {
                        deltamin = deviation;
                    }
                    deltaav += deviation;
                    deltatickcount++;
                }
                // If the window holds no whole wavelength, the count stays 0 and this float
                // division gives NaN. Min then stays 100 and max stays 0.
                deltaav /= deltatickcount;

                // The arrays act as a ring buffer. CurTrMeasNum is the next slot to write, and
                // indexes up to 39 are used below, so each array must hold at least 40 elements.
                CurTrMeasAver[CurTrMeasNum] = deltaav;
                CurTrMeasMin[CurTrMeasNum] = deltamin;
                CurTrMeasMax[CurTrMeasNum] = deltamax;
                CurTrMeasNum++;
                // After the twentieth entry, writing wraps to slot 0. CurTrMeasRdy stays true
                // until a reset, so from then on every new entry is smoothed against the last 20.
                if (CurTrMeasNum >= 20)
                {
                    CurTrMeasNum = 0;
                    CurTrMeasRdy = true;
                }

                // Until 20 entries exist, the raw values of this spectrum are used unsmoothed.
                if (CurTrMeasRdy)
                {
                    // keep the unsorted history in the upper half while the lower half is sorted
                    for (int idx = 0; idx < 20; idx++)
                    {
                        CurTrMeasAver[idx + 20] = CurTrMeasAver[idx];
                        CurTrMeasMin[idx + 20] = CurTrMeasMin[idx];
                        CurTrMeasMax[idx + 20] = CurTrMeasMax[idx];
                    }

                    // Bubble sort by average, ascending. Each pass stops at the position of its
                    // last swap, and sorting ends when a pass makes no swap. Min and max are
                    // swapped alongside the average so each row stays one measurement.
                    int sortLength = 20;
                    do
                    {
                        int lastSwap = 0;
                        for (int idx = 1; idx < sortLength; idx++)
                        {
                            if (CurTrMeasAver[idx - 1] > CurTrMeasAver[idx])
                            {
                                float temp = CurTrMeasAver[idx - 1];
                                CurTrMeasAver[idx - 1] = CurTrMeasAver[idx];
                                CurTrMeasAver[idx] = temp;
                                temp = CurTrMeasMin[idx - 1];
                                CurTrMeasMin[idx - 1] = CurTrMeasMin[idx];
                                CurTrMeasMin[idx] = temp;
                                temp = CurTrMeasMax[idx - 1];
                                CurTrMeasMax[idx - 1] = CurTrMeasMax[idx];
                                CurTrMeasMax[idx] = temp;
                                lastSwap = idx;
                            }
                        }
                        sortLength = lastSwap;
                    } while (sortLength > 0);

                    // Ranks 1 to 3 are examined, which skips the smallest average. The closer of
                    // the two adjacent pairs is averaged, and a tie picks ranks 2 and 3. Example:
                    // sorted averages 1.0, 1.2, 1.3, 2.0 give gapLow 0.1 and gapHigh 0.7, so the
                    // average is (1.2+1.3)/2 = 1.25. Min and max are taken from the same two rows.
                    float gapLow = CurTrMeasAver[2] - CurTrMeasAver[1];
                    float gapHigh = CurTrMeasAver[3] - CurTrMeasAver[2];
                    if (gapLow < gapHigh)
                    {
                        deltaav = (CurTrMeasAver[2] + CurTrMeasAver[1]) / 2.0f;
                        deltamin = (CurTrMeasMin[2] + CurTrMeasMin[1]) / 2.0f;
                        deltamax = (CurTrMeasMax[2] + CurTrMeasMax[1]) / 2.0f;
                    }
                    else
                    {
                        deltaav = (CurTrMeasAver[3] + CurTrMeasAver[2]) / 2.0f;
                        deltamin = (CurTrMeasMin[3] + CurTrMeasMin[2]) / 2.0f;
                        deltamax = (CurTrMeasMax[3] + CurTrMeasMax[2]) / 2.0f;
                    }

                    // Restoring the unsorted copy keeps slot order matching CurTrMeasNum, so the
                    // next write replaces the oldest entry.
                    for (int idx = 0; idx < 20; idx++)
                    {
                        CurTrMeasAver[idx] = CurTrMeasAver[idx + 20];
                        CurTrMeasMin[idx] = CurTrMeasMin[idx + 20];
                        CurTrMeasMax[idx] = CurTrMeasMax[idx + 20];
                    }
                }

                // Each total keeps the lowest value seen since the last reset, independently of
                // the others. Total min, max and average can therefore come from different
                // measurements. They start at 100.
                if (deltamax < totalDeltaMax)
                {
                    totalDeltaMax = deltamax;
                }
                if (deltamin < totalDeltaMin)
                {
                    totalDeltaMin = deltamin;
                }
                if (deltaav < totalDeltaAver)
                {
                    totalDeltaAver = deltaav;
                }
                resultExists = true;
            }
            if (!resultExists)
            {
                deltamax = 100.0f;
                deltaav = 100.0f;
            }

            RectangleF RLabel = new RectangleF();
            RectangleF RCurrent = new RectangleF();

            RLabel.X = SpectrumsWindowConfig.X0;
            RLabel.Y = SpectrumsWindowConfig.Y0;
            RLabel.Width = SpectrumsWindowConfig.Width;
            RLabel.Height = SpectrumsWindowConfig.Height;

            // Drawing is clipped to the plot area. The clip is reset at the end so later drawing
            // is not affected.
            g.SetClip(new RectangleF(SpectrumsWindowConfig.X0, SpectrumsWindowConfig.Y0, SpectrumsWindowConfig.Width, SpectrumsWindowConfig.Height));
            // Full-width reference lines: light green at target ± limit and yellow at target ±
            // 2·limit, with data values converted to pixel Y.
            g.DrawLine(lightGreenPen, SpectrumsWindowConfig.X0, ConvertYToPixel(TransmValue - (TransmLimit)), SpectrumsWindowConfig.X1, ConvertYToPixel(TransmValue - (TransmLimit)));
            g.DrawLine(lightGreenPen, SpectrumsWindowConfig.X0, ConvertYToPixel(TransmValue + (TransmLimit)), SpectrumsWindowConfig.X1, ConvertYToPixel(TransmValue + (TransmLimit)));
            g.DrawLine(yellowPen, SpectrumsWindowConfig.X0, ConvertYToPixel(TransmValue - (2.0f * TransmLimit)), SpectrumsWindowConfig.X1, ConvertYToPixel(TransmValue - (2.0f * TransmLimit)));
            g.DrawLine(yellowPen, SpectrumsWindowConfig.X0, ConvertYToPixel(TransmValue + (2.0f * TransmLimit)), SpectrumsWindowConfig.X1, ConvertYToPixel(TransmValue + (2.0f * TransmLimit)));
            PointF p1 = new PointF();
            PointF p2 = new PointF();
            // The segments that follow span only the wavelength window, from TransmWaveL to
            // TransmWaveR in pixels.
            p1.X = ConvertWaveLengthToPixel(TransmWaveL);
            p1.Y = ConvertYToPixel(TransmValue - (TransmLimit));
            p2.X = ConvertWaveLengthToPixel(TransmWaveR);
            p2.Y = ConvertYToPixel(TransmValue - (TransmLimit));
            // The status rectangle sits inside the inner band, inset by 2 px on every side. Its
            // height is positive only when a larger value maps to a smaller pixel Y.
            RCurrent.X = p1.X + 2;
            RCurrent.Y = ConvertYToPixel(TransmValue + (TransmLimit)) + 2;
            RCurrent.Width = p2.X - p1.X - 4;
            RCurrent.Height = ConvertYToPixel(TransmValue - (TransmLimit)) - ConvertYToPixel(TransmValue + (TransmLimit)) - 4;
            // A green line is drawn 1 px above and another 1 px below each inner band line,
            // framing the light-green full-width line between them.
            p1.Y = p1.Y - 1;
            p2.Y = p2.Y - 1;
            g.DrawLine(greenPen, p1, p2);
            p1.Y = p1.Y + 2;
            p2.Y = p2.Y + 2;
            g.DrawLine(greenPen, p1, p2);
            p1.Y = ConvertYToPixel(TransmValue + (TransmLimit));
            p2.Y = ConvertYToPixel(TransmValue + (TransmLimit));
            p1.Y = p1.Y - 1;
            p2.Y = p2.Y - 1;
            g.DrawLine(greenPen, p1, p2);
            p1.Y = p1.Y + 2;
            p2.Y = p2.Y + 2;
            g.DrawLine(greenPen, p1, p2);
            // Orange segments over the window mark the outer band at target ± 2·limit.
            p1.Y = ConvertYToPixel(TransmValue - (2.0f * TransmLimit));
            p2.Y = ConvertYToPixel(TransmValue - (2.0f * TransmLimit));
            g.DrawLine(orangePen, p1, p2);
            p1.Y = ConvertYToPixel(TransmValue + (2.0f * TransmLimit));
            p2.Y = ConvertYToPixel(TransmValue + (2.0f * TransmLimit));
            g.DrawLine(orangePen, p1, p2);

            // Vertical green lines at the two window edges close the inner band into a box.
            p1.X = ConvertWaveLengthToPixel(TransmWaveL);
            p1.Y = ConvertYToPixel(TransmValue - (TransmLimit));
            p2.X = ConvertWaveLengthToPixel(TransmWaveL);
            p2.Y = ConvertYToPixel(TransmValue + (TransmLimit));
            g.DrawLine(greenPen, p1, p2);

            p1.X = ConvertWaveLengthToPixel(TransmWaveR);
            p2.X = ConvertWaveLengthToPixel(TransmWaveR);
            g.DrawLine(greenPen, p1, p2);

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Font captionFont = new Font("Tahoma", 18, FontStyle.Regular);
            Font valueFont = new Font("Tahoma", 18, FontStyle.Bold);
            string strMin = "Min = ";
            string strMax = "Max = ";
            string strSeparator = "; ";
            // The current-reading caption sits two label heights above the upper band line, and
            // its values sit one height above it.
            RLabel.Width = g.MeasureString(strTransmCur, captionFont).Width;
            RLabel.Height = g.MeasureString(strTransmCur, captionFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL);
            RLabel.Y = ConvertYToPixel(TransmValue + (TransmLimit)) - (2.0f * RLabel.Height);
            g.DrawString(strTransmCur, captionFont, Brushes.Black, RLabel, stringFormat);
            // "{0,4:f1}" gives one decimal, right-aligned to width 4. For example, 2.5 becomes "
            // 2.5".
            RLabel.Width = g.MeasureString(string.Format("{0,4:f1}", deltaav) + strSeparator, valueFont).Width;
            RLabel.Height = g.MeasureString(string.Format("{0,4:f1}", deltaav) + strSeparator, valueFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL);
            RLabel.Y = ConvertYToPixel(TransmValue + (TransmLimit)) - RLabel.Height;
            // Colour rule used for every value: below the limit is yellow-green, below twice the
            // limit is orange, otherwise red. For example, with limit 1.0, an average of 1.5 is
            // orange. The status rectangle is filled in the same band colour, using green for the
            // first band.
            if (deltaav < TransmLimit)
            {
                g.DrawString(string.Format("{0,4:f1}", deltaav) + strSeparator, valueFont, Brushes.YellowGreen, RLabel, stringFormat);
                g.FillRectangle(Brushes.Green, RCurrent);
            }
            else if (deltaav < (2.0f * TransmLimit))
            {
                g.DrawString(string.Format("{0,4:f1}", deltaav) + strSeparator, valueFont, Brushes.Orange, RLabel, stringFormat);
                g.FillRectangle(Brushes.Orange, RCurrent);
            }
            else
            {
                g.DrawString(string.Format("{0,4:f1}", deltaav) + strSeparator, valueFont, Brushes.Red, RLabel, stringFormat);
                g.FillRectangle(Brushes.Red, RCurrent);
            }
            // Average, Min and Max are laid out in one row. Each X is the window's left edge plus
            // the measured widths of the labels before it.
            float averWidth = RLabel.Width;
            RLabel.Width = g.MeasureString(strMin + string.Format("{0,4:f1}", deltamin) + strSeparator, valueFont).Width;
            RLabel.Height = g.MeasureString(strMin + string.Format("{0,4:f1}", deltamin) + strSeparator, valueFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL) + averWidth;
            RLabel.Y = ConvertYToPixel(TransmValue + (TransmLimit)) - RLabel.Height;
            if (deltamin < TransmLimit)
            {
                g.DrawString(strMin + string.Format("{0,4:f1}", deltamin) + strSeparator, valueFont, Brushes.YellowGreen, RLabel, stringFormat);
            }
            else if (deltamin < (2.0f * TransmLimit))
            {
                g.DrawString(strMin + string.Format("{0,4:f1}", deltamin) + strSeparator, valueFont, Brushes.Orange, RLabel, stringFormat);
            }
            else
            {
                g.DrawString(strMin + string.Format("{0,4:f1}", deltamin) + strSeparator, valueFont, Brushes.Red, RLabel, stringFormat);
            }
            float minWidth = RLabel.Width;
            RLabel.Width = g.MeasureString(strMax + string.Format("{0,4:f1}", deltamax), valueFont).Width;
            RLabel.Height = g.MeasureString(strMax + string.Format("{0,4:f1}", deltamax), valueFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL) + averWidth + minWidth;
            RLabel.Y = ConvertYToPixel(TransmValue + (TransmLimit)) - RLabel.Height;
            if (deltamax < TransmLimit)
            {
                g.DrawString(strMax + string.Format("{0,4:f1}", deltamax), valueFont, Brushes.YellowGreen, RLabel, stringFormat);
            }
            else if (deltamax < (2.0f * TransmLimit))
            {
                g.DrawString(strMax + string.Format("{0,4:f1}", deltamax), valueFont, Brushes.Orange, RLabel, stringFormat);
            }
            else
            {
                g.DrawString(strMax + string.Format("{0,4:f1}", deltamax), valueFont, Brushes.Red, RLabel, stringFormat);
            }
            // The totals block mirrors the current block, but below the lower band line: the
            // caption sits on that line and the values one label height lower.
            RLabel.Width = g.MeasureString(strTransmTotal, captionFont).Width;
            RLabel.Height = g.MeasureString(strTransmTotal, captionFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL);
            RLabel.Y = ConvertYToPixel(TransmValue - (TransmLimit));
            g.DrawString(strTransmTotal, captionFont, Brushes.Black, RLabel, stringFormat);
            RLabel.Width = g.MeasureString(string.Format("{0,4:f1}", totalDeltaAver) + strSeparator, valueFont).Width;
            RLabel.Height = g.MeasureString(string.Format("{0,4:f1}", totalDeltaAver) + strSeparator, valueFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL);
            RLabel.Y = ConvertYToPixel(TransmValue - (TransmLimit)) + RLabel.Height;
            if (totalDeltaAver < TransmLimit)
            {
                g.DrawString(string.Format("{0,4:f1}", totalDeltaAver) + strSeparator, valueFont, Brushes.YellowGreen, RLabel, stringFormat);
            }
            else if (totalDeltaAver < (2.0f * TransmLimit))
            {
                g.DrawString(string.Format("{0,4:f1}", totalDeltaAver) + strSeparator, valueFont, Brushes.Orange, RLabel, stringFormat);
            }
            else
            {
                g.DrawString(string.Format("{0,4:f1}", totalDeltaAver) + strSeparator, valueFont, Brushes.Red, RLabel, stringFormat);
            }
            averWidth = RLabel.Width;
            RLabel.Width = g.MeasureString(strMin + string.Format("{0,4:f1}", totalDeltaMin) + strSeparator, valueFont).Width;
            RLabel.Height = g.MeasureString(strMin + string.Format("{0,4:f1}", totalDeltaMin) + strSeparator, valueFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL) + averWidth;
            RLabel.Y = ConvertYToPixel(TransmValue - (TransmLimit)) + RLabel.Height;
            if (totalDeltaMin < TransmLimit)
            {
                g.DrawString(strMin + string.Format("{0,4:f1}", totalDeltaMin) + strSeparator, valueFont, Brushes.YellowGreen, RLabel, stringFormat);
            }
            else if (totalDeltaMin < (2.0f * TransmLimit))
            {
                g.DrawString(strMin + string.Format("{0,4:f1}", totalDeltaMin) + strSeparator, valueFont, Brushes.Orange, RLabel, stringFormat);
            }
            else
            {
                g.DrawString(strMin + string.Format("{0,4:f1}", totalDeltaMin) + strSeparator, valueFont, Brushes.Red, RLabel, stringFormat);
            }
            minWidth = RLabel.Width;
            RLabel.Width = g.MeasureString(strMax + string.Format("{0,4:f1}", totalDeltaMax), valueFont).Width;
            RLabel.Height = g.MeasureString(strMax + string.Format("{0,4:f1}", totalDeltaMax), valueFont).Height;
            RLabel.X = ConvertWaveLengthToPixel(TransmWaveL) + averWidth + minWidth;
            RLabel.Y = ConvertYToPixel(TransmValue - (TransmLimit)) + RLabel.Height;
            if (totalDeltaMax < TransmLimit)
            {
                g.DrawString(strMax + string.Format("{0,4:f1}", totalDeltaMax), valueFont, Brushes.YellowGreen, RLabel, stringFormat);
            }
            else if (totalDeltaMax < (2.0f * TransmLimit))
            {
                g.DrawString(strMax + string.Format("{0,4:f1}", totalDeltaMax), valueFont, Brushes.Orange, RLabel, stringFormat);
            }
            else
            {
                g.DrawString(strMax + string.Format("{0,4:f1}", totalDeltaMax), valueFont, Brushes.Red, RLabel, stringFormat);
            }
            // Clip reset, then disposal of the pens, format and fonts created on this call.
            g.ResetClip();
            lightGreenPen.Dispose();
            greenPen.Dispose();
            yellowPen.Dispose();
            orangePen.Dispose();
            stringFormat.Dispose();
            captionFont.Dispose();
            valueFont.Dispose();
        }

        private void DrawFilmAnalisys(Graphics g)
        {
            // Nothing is drawn unless film measurement display is on.
            if (!GlobVar.FilmMeasurementShow)
            {
                return;
            }

            // The background image is drawn twice, stacked vertically. The upper copy holds the
            // theoretical data and the lower copy, offset by the image height, holds the measured
            // data.
            g.DrawImage(pngSpectrumInfoBackGround, new RectangleF(SpectrumsWindowConfig.X0, SpectrumsWindowConfig.Y0, pngSpectrumInfoBackGround.Width, pngSpectrumInfoBackGround.Height));
            g.DrawImage(pngSpectrumInfoBackGround, new RectangleF(SpectrumsWindowConfig.X0, (SpectrumsWindowConfig.Y0 + pngSpectrumInfoBackGround.Height), pngSpectrumInfoBackGround.Width, pngSpectrumInfoBackGround.Height));
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;
            RectangleF rFilmInfo = new RectangleF();
            Font infoFont = new Font("Tahoma", 8, FontStyle.Italic);
            Font titleFont = new Font("Tahoma", 10, FontStyle.Bold);
            Font helpFont = new Font("Arial", 10, FontStyle.Regular);
            // Five gray help lines are drawn 20 px apart at X0+220. All of them use a rectangle
            // sized to the fifth help string.
            rFilmInfo.X = SpectrumsWindowConfig.X0 + 220;
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 5;
            rFilmInfo.Width = g.MeasureString(strFilmHelp5, helpFont).Width;
            rFilmInfo.Height = g.MeasureString(strFilmHelp5, helpFont).Height;
            g.DrawString(strFilmHelp1, helpFont, Brushes.Gray, rFilmInfo, stringFormat);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 25;
            g.DrawString(strFilmHelp2, helpFont, Brushes.Gray, rFilmInfo, stringFormat);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 45;
            g.DrawString(strFilmHelp3, helpFont, Brushes.Gray, rFilmInfo, stringFormat);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 65;
            g.DrawString(strFilmHelp4, helpFont, Brushes.Gray, rFilmInfo, stringFormat);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 85;
            g.DrawString(strFilmHelp5, helpFont, Brushes.Gray, rFilmInfo, stringFormat);
            rFilmInfo.X = SpectrumsWindowConfig.X0 + (10);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 5;
            rFilmInfo.Width = g.MeasureString(strFilmTheoreticalSpectrum, titleFont).Width;
            rFilmInfo.Height = g.MeasureString(strFilmTheoreticalSpectrum, titleFont).Height;
            g.DrawString(strFilmTheoreticalSpectrum, titleFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            string infoText = strFilmMaterial;
            // Source 1 shows the selected entry's name from TF.TFM, and source 2 shows n with two
            // decimals. Source 3, or any other value, leaves the plain material caption.
            switch (GlobVar.FilmTheoreticalNSource)
            {
                case 1:
                    infoText = strFilmMaterial + TF.TFM[TF.TFM_Selected_Number].Name;
                    break;
                case 2:
                    infoText = strFilmN + string.Format("{0,4:f2}", fmnT.n);
                    break;
                case 3:
                    infoText = strFilmMaterial;
                    break;
            }
            rFilmInfo.X = SpectrumsWindowConfig.X0 + (10);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 25;
            rFilmInfo.Width = pngSpectrumInfoBackGround.Width - 12;
            rFilmInfo.Height = g.MeasureString(infoText, infoFont).Height;
            g.DrawString(infoText, infoFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            // There is no default case. For a source outside 1 to 3, infoText keeps the text from
            // the film line above.
            switch (GlobVar.SubstrateTheoreticalNSource)
            {
                case 1:
                    infoText = strSubstrateMaterial + TS.TFM[TS.TFM_Selected_Number].Name;
                    break;
                case 2:
                    infoText = strSubstrateN + string.Format("{0,4:f2}", smnT.n);
                    break;
                case 3:
                    infoText = strSubstrateMaterial;
                    break;
            }
            rFilmInfo.X = SpectrumsWindowConfig.X0 + (10);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 45;
            rFilmInfo.Width = pngSpectrumInfoBackGround.Width - 12;
            rFilmInfo.Height = g.MeasureString(infoText, infoFont).Height;
            g.DrawString(infoText, infoFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            // The theoretical thickness row is at Y0+65, 20 px below the substrate row, and
            // carries an " nm" suffix.
            infoText = strFilmThickness + string.Format("{0,4:f1}", fthick.d) + " nm";
            rFilmInfo.X = SpectrumsWindowConfig.X0 + (10);
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + (15 + 5 + 45);
            rFilmInfo.Width = pngSpectrumInfoBackGround.Width - 10;
            rFilmInfo.Height = g.MeasureString(infoText, infoFont).Height;
            g.DrawString(infoText, infoFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            rFilmInfo.X = SpectrumsWindowConfig.X0 + (10);
            // The lower panel starts one background-image height below Y0, and its rows reuse the
            // upper panel's offsets.
            rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 5 + pngSpectrumInfoBackGround.Height;
            rFilmInfo.Width = g.MeasureString(strFilmMeasurement, titleFont).Width;
            rFilmInfo.Height = g.MeasureString(strFilmMeasurement, titleFont).Height;
            g.DrawString(strFilmMeasurement, titleFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            if (MF.Extrem1_Sel)
            {
                infoText = "λ1 = " + string.Format("{0,4:f1}", MF.Extrem1_L) + "  A1 = " + string.Format("{0,4:f1}", MF.Extrem1_A);
                rFilmInfo.X = SpectrumsWindowConfig.X0 + (15);
                rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 25 + pngSpectrumInfoBackGround.Height;
                rFilmInfo.Width = g.MeasureString(infoText, infoFont).Width;
                rFilmInfo.Height = g.MeasureString(infoText, infoFont).Height;
                g.DrawString(infoText, infoFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            }
            // X is not set here. It stays X0+15 when extremum 1 was drawn, and X0+10 from the
            // title otherwise.
            if (MF.Extrem2_Sel)
            {
                infoText = "λ2 = " + string.Format("{0,4:f1}", MF.Extrem2_L) + "  A2 = " + string.Format("{0,4:f1}", MF.Extrem2_A);
                rFilmInfo.Y = SpectrumsWindowConfig.Y0 + 45 + pngSpectrumInfoBackGround.Height;
                rFilmInfo.Width = g.MeasureString(infoText, infoFont).Width;
                rFilmInfo.Height = g.MeasureString(infoText, infoFont).Height;
                g.DrawString(infoText, infoFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            }
            // Measured thickness is shown only when both extrema are selected. It is shown without
            // a unit suffix.
            if (MF.Extrem1_Sel && MF.Extrem2_Sel)
            {
                infoText = strFilmThickness + string.Format("{0,4:f1}", MF.Film_d);
                rFilmInfo.Y = SpectrumsWindowConfig.Y0 + (15 + 5 + 45) + pngSpectrumInfoBackGround.Height;
                rFilmInfo.Width = g.MeasureString(infoText, infoFont).Width;
                rFilmInfo.Height = g.MeasureString(infoText, infoFont).Height;
                g.DrawString(infoText, infoFont, Brushes.SteelBlue, rFilmInfo, stringFormat);
            }
            // Disposes the format and fonts created on this call.
            stringFormat.Dispose();
            infoFont.Dispose();
            titleFont.Dispose();
            helpFont.Dispose();
        }
	}
}
