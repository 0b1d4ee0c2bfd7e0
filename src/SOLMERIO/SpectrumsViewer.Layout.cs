/*
 * Computes the plot-area geometry of the spectrum view, converts between wavelength/value units
 * and screen pixels, and picks tick spacing and the first tick position. It also hit-tests the
 * mouse against the drawn curves, builds the per-spectrum context menu and shows the helper
 * windows. InitConfigs must run first because it measures the label font and fixes the margins.
 * UpdateConfigs then only recomputes the plot rectangle from those stored sizes. Every conversion
 * reads the shared SpectrumsWindowConfig fields X0, Y0, Width, Height, XMin, XMax, YMin and YMax,
 * so they give stale results until the geometry is refreshed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SOLMERIO
{
    public partial class SpectrumsViewer : UserControl
    {
        /// <summary>
        /// One-time setup: measures label text, derives the plot rectangle from the window size,
        /// and sets the default ranges of 180–1080 on X and 0–100 on Y along with the panel
        /// defaults.
        /// </summary>
        private void InitConfigs()
        {
            // This Graphics is used only to measure the label text and is disposed right after.
            Graphics g = SpectrumsWindow.CreateGraphics();
            SpectrumsWindowConfig.Margin = 5;
            SpectrumsWindowConfig.FontFamily = "Tahoma";
            SpectrumsWindowConfig.FontSize = 10;
            Font MeasureFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Regular);
            // The sample label "100.000" sets how much room is reserved for axis labels; the size
            // is rounded away from zero to whole pixels.
            SizeF textSize = g.MeasureString("100.000", MeasureFont);
            MeasureFont.Dispose();
            g.Dispose();
            SpectrumsWindowConfig.TextWidth = (float)Math.Round(textSize.Width, MidpointRounding.AwayFromZero);
            SpectrumsWindowConfig.TextHeight = (float)Math.Round(textSize.Height, MidpointRounding.AwayFromZero);
            SpectrumsWindowConfig.TickSize = 10;
            // Vertical budget is the top margin, then half a label (the top Y label is centred on
            // Y0 and sticks up), then the plot, then the tick, an X label row and the bottom
            // margin.
            SpectrumsWindowConfig.Height = SpectrumsWindow.Height - SpectrumsWindowConfig.Margin - 0.5f * SpectrumsWindowConfig.TextHeight - SpectrumsWindowConfig.TickSize - SpectrumsWindowConfig.TextHeight - SpectrumsWindowConfig.Margin;
            // For example, a 600 px window with TextWidth 50 gives 600-5-50-10-25-5 = 505 px of
            // plot width. The trailing half label leaves room for the last X label, which is
            // centred on X1.
            SpectrumsWindowConfig.Width = SpectrumsWindow.Width - SpectrumsWindowConfig.Margin - SpectrumsWindowConfig.TextWidth - SpectrumsWindowConfig.TickSize - 0.5f * SpectrumsWindowConfig.TextWidth - SpectrumsWindowConfig.Margin;
            // For the same example, X0 = 5+50+10 = 65 and X1 = 65+505 = 570.
            SpectrumsWindowConfig.X0 = SpectrumsWindowConfig.Margin + SpectrumsWindowConfig.TextWidth + SpectrumsWindowConfig.TickSize;
            SpectrumsWindowConfig.Y0 = SpectrumsWindowConfig.Margin + SpectrumsWindowConfig.TextHeight / 2;
            SpectrumsWindowConfig.X1 = SpectrumsWindowConfig.X0 + SpectrumsWindowConfig.Width;
            SpectrumsWindowConfig.Y1 = SpectrumsWindowConfig.Y0 + SpectrumsWindowConfig.Height;
            SpectrumsWindowConfig.YMin = 0;
            SpectrumsWindowConfig.YMax = 100;
            SpectrumsWindowConfig.XMinROI = 180;
            SpectrumsWindowConfig.XMaxROI = 1080;
            SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMinROI;
            SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMaxROI;
            SpectrumsManagerConfig.Visibility = false;
            SpectrumsManagerConfig.Height = 100;
            CalibrationPanelConfig.Visibility = false;
            CalibrationPanelConfig.Margin = 8;
            CalibrationPanelConfig.Height = 25;
            SpectralsLineConfig.Count = 0;
            SpectralsLineConfig.LineHeight = 10;
            SpectralsLineConfig.Margin = 5;
        }
        /// <summary>
        /// Recomputes only the rectangle after a resize, reusing the TextWidth, TextHeight,
        /// TickSize and Margin stored by InitConfigs, so the font is not re-measured.
        /// </summary>
        private void UpdateConfigs()
        {
            SpectrumsWindowConfig.Height = SpectrumsWindow.Height - SpectrumsWindowConfig.Margin - 0.5f * SpectrumsWindowConfig.TextHeight - SpectrumsWindowConfig.TickSize - SpectrumsWindowConfig.TextHeight - SpectrumsWindowConfig.Margin;
            SpectrumsWindowConfig.Width = SpectrumsWindow.Width - SpectrumsWindowConfig.Margin - SpectrumsWindowConfig.TextWidth - SpectrumsWindowConfig.TickSize - 0.5f * SpectrumsWindowConfig.TextWidth - SpectrumsWindowConfig.Margin;
            SpectrumsWindowConfig.X0 = SpectrumsWindowConfig.Margin + SpectrumsWindowConfig.TextWidth + SpectrumsWindowConfig.TickSize;
            SpectrumsWindowConfig.Y0 = SpectrumsWindowConfig.Margin + SpectrumsWindowConfig.TextHeight / 2;
            SpectrumsWindowConfig.X1 = SpectrumsWindowConfig.X0 + SpectrumsWindowConfig.Width;
            SpectrumsWindowConfig.Y1 = SpectrumsWindowConfig.Y0 + SpectrumsWindowConfig.Height;
        }
        /// <summary>
        /// Repositions calibration sliders horizontally after the X range or size changes. Each
        /// slider keeps its Y and is hidden when its wavelength falls outside [XMin, XMax], bounds
        /// inclusive.
        /// </summary>
        private void MoveCalibrationSliders()
        {
            if (CalibrationPanelConfig.Visibility && Calibration.Controls.Count != 0)
            {
                // foreach casts each child to SliderH, so any other control type in
                // Calibration.Controls throws InvalidCastException.
                foreach (SliderH s in Calibration.Controls)
                {
                    if (s.WaveLength >= SpectrumsWindowConfig.XMin && s.WaveLength <= SpectrumsWindowConfig.XMax)
                    {
                        s.Visible = true;
                        // Subtracting half the slider width centres it on the wavelength's pixel.
                        s.Location = new Point((int)ConvertWaveLengthToPixel(s.WaveLength) - s.Width / 2, s.Location.Y);
                    }
                    else
                        s.Visible = false;
                }
            }
        }
        #region Conversion
        /// <summary>
        /// Index grid with a 0.1 step starting at 180: index 0 gives 180.0, and index 9000 gives
        /// (9000+1800)/10 = 1080.0.
        /// </summary>
        private float ConvertIndexToWaveLength(int Index)
        {
            return (float)(Index + 1800) / 10;
        }
        /// <summary>
        /// Inverse of the index mapping; the int cast truncates toward zero, so 180.05 gives
        /// (0.05*10) = 0.5, which becomes 0.
        /// </summary>
        private int ConvertWaveLengthToIndex(float WaveLength)
        {
            return (int)((WaveLength - 180) * 10);
        }
        /// <summary>
        /// Linear map from XMin to X0 and from XMax to X1. With X0 65, Width 900 and a range of
        /// 180–1080, a wavelength of 630 gives 65 + 450/900*900 = 515.
        /// </summary>
        private float ConvertWaveLengthToPixel(float WaveLength)
        {
            return SpectrumsWindowConfig.X0 + (WaveLength - SpectrumsWindowConfig.XMin) / (SpectrumsWindowConfig.XMax - SpectrumsWindowConfig.XMin) * SpectrumsWindowConfig.Width;
        }
        private float ConvertPixelToWaveLength(int px)
        {
            // Exact inverse of ConvertWaveLengthToPixel; px is promoted to float, so the result is
            // fractional.
            return SpectrumsWindowConfig.XMin + (SpectrumsWindowConfig.XMax - SpectrumsWindowConfig.XMin) * (px - SpectrumsWindowConfig.X0) / SpectrumsWindowConfig.Width;
        }
        /// <summary>
        /// Rescales the 0.1-step index ((WaveLength-180)*10) from RealPoints positions onto
        /// CCDPixels positions, truncating the result. For instance, with 9001 real points and 2001
        /// CCD pixels, 630 (index 4500) maps to 2000*4500/9000 = 1000.
        /// </summary>
        private int ConvertWaveToCCDPx(float WaveLength)
        {
            return (int)((Spectrum.CCDPixels - 1) * ((WaveLength - 180) * 10) / (Spectrum.RealPoints - 1));
        }
        /// <summary>
        /// Screen Y grows downward, so YMin maps to the bottom edge Y1 and YMax to Y0. With Y1 420,
        /// Height 400 and a range of 0–100, y = 25 gives 420 - 100 = 320.
        /// </summary>
        private float ConvertYToPixel(float y)
        {
            return SpectrumsWindowConfig.Y1 - (y - SpectrumsWindowConfig.YMin) / (SpectrumsWindowConfig.YMax - SpectrumsWindowConfig.YMin) * SpectrumsWindowConfig.Height;
        }
        private float ConvertPixelToY(int px)
        {
            // Inverse of ConvertYToPixel: px = Y0 returns YMax, and px = Y1 returns YMin.
            return SpectrumsWindowConfig.YMin + ((SpectrumsWindowConfig.YMax - SpectrumsWindowConfig.YMin) * (SpectrumsWindowConfig.Height - (px - SpectrumsWindowConfig.Y0))) / SpectrumsWindowConfig.Height;
        }
        private float ConvertDeltaWaveToDeltaPixel(float dw)
        {
            // Scale only, with no X0 offset, so it is used for widths and offsets rather than
            // positions.
            return SpectrumsWindowConfig.Width * dw / (SpectrumsWindowConfig.XMax - SpectrumsWindowConfig.XMin);
        }
        private float ConvertDeltaYToDeltaPixel(float dy)
        {
            // The 0.1 factor makes this one tenth of the plain scale: with Height 400 and a range
            // of 100, dy 10 gives 4 px.
            return 0.1f * SpectrumsWindowConfig.Height * dy / (SpectrumsWindowConfig.YMax - SpectrumsWindowConfig.YMin);
        }
        private float ConvertDeltaPixelToDeltaX(int dpx)
        {
            // Width is a float, so dpx / Width is float division and small pixel deltas do not
            // truncate to zero.
            return (dpx / SpectrumsWindowConfig.Width) * (SpectrumsWindowConfig.XMax - SpectrumsWindowConfig.XMin);
        }
        private float ConvertDeltaPixelToDeltaY(int dpx)
        {
            return (dpx / SpectrumsWindowConfig.Height) * (SpectrumsWindowConfig.YMax - SpectrumsWindowConfig.YMin);
        }
        #endregion
        /// <summary>
        /// Returns the pixel gaps between the X range edges and the nearest 0.1 grid points inside
        /// the range. On the left, the gap runs from XMin up to the next grid point; on the right,
        /// it runs from the grid point below XMax up to XMax.
        /// </summary>
        private void CalculateOffset(out float offsetx_l, out float offsetx_r)
        {
            // For example, XMin 180.23 gives 1802.3, which truncates to 1802. The values differ,
            // so the next grid point is 1803/10 = 180.3, and the gap of 0.07 is converted to
            // pixels. An XMin already on the grid gives 0.
            offsetx_l = (float)Math.Truncate(SpectrumsWindowConfig.XMin * 10);
            if (SpectrumsWindowConfig.XMin * 10 != offsetx_l)
                offsetx_l = (offsetx_l + 1) / 10;
            else
                offsetx_l = SpectrumsWindowConfig.XMin;
            offsetx_l = ConvertDeltaWaveToDeltaPixel(offsetx_l - SpectrumsWindowConfig.XMin);

            offsetx_r = (float)Math.Truncate(SpectrumsWindowConfig.XMax * 10);
            // For example, XMax 1079.87 truncates to 10798, so the grid point is 1079.8 and the
            // 0.07 gap is converted to pixels.
            offsetx_r = ConvertDeltaWaveToDeltaPixel(SpectrumsWindowConfig.XMax - offsetx_r / 10);
        }
        /// <summary>
        /// Picks tick steps so that each axis range splits into 10–25 divisions, bounds inclusive.
        /// Each pass tries every Deltas entry scaled up by Factor, then scaled down by Factor, and
        /// Factor grows ×10 per pass. The first fit in array order wins.
        /// </summary>
        private void CalculateDelta()
        {
            bool StepFound = false;
            float Factor = 1;
            float DeltaCount = 0;
            float deltax = SpectrumsWindowConfig.XMax - SpectrumsWindowConfig.XMin;
            float deltay = SpectrumsWindowConfig.YMax - SpectrumsWindowConfig.YMin;
            // Both loops end only when some candidate gives 10–25 divisions, so the range must
            // allow such a step. For example, with a range of 900 and a Deltas entry of 5, the
            // first pass gives 180, and the Factor 10 pass gives 900/50 = 18, so DeltaX becomes
            // 50.
            while (!StepFound)
            {
                for (int i = 0; i < Deltas.Length; i++)
                {
                    DeltaCount = deltax / (Deltas[i] * Factor);
                    if (DeltaCount >= 10 && DeltaCount <= 25)
                    {
                        SpectrumsWindowConfig.DeltaX = Deltas[i] * Factor;
                        StepFound = true;
                        break;
                    }
                }
                // Upward scaling is tried before downward at each Factor, so a larger step found
                // this pass is preferred.
                if (StepFound)
                    break;

                for (int i = 0; i < Deltas.Length; i++)
                {
                    DeltaCount = deltax / (Deltas[i] / Factor);
                    if (DeltaCount >= 10 && DeltaCount <= 25)
                    {
                        SpectrumsWindowConfig.DeltaX = Deltas[i] / Factor;
                        StepFound = true;
                        break;
                    }
                }
                Factor *= 10;
            }
            // The Y search restarts from Factor 1 and repeats the same search on the value range.
            StepFound = false;
            Factor = 1;
            while (!StepFound)
            {
                for (int i = 0; i < Deltas.Length; i++)
                {
                    DeltaCount = deltay / (Deltas[i] * Factor);
                    if (DeltaCount >= 10 && DeltaCount <= 25)
                    {
                        SpectrumsWindowConfig.DeltaY = Deltas[i] * Factor;
                        StepFound = true;
                        break;
                    }
                }
                if (StepFound)
                    break;

                for (int i = 0; i < Deltas.Length; i++)
                {
                    DeltaCount = deltay / (Deltas[i] / Factor);
                    if (DeltaCount >= 10 && DeltaCount <= 25)
                    {
                        SpectrumsWindowConfig.DeltaY = Deltas[i] / Factor;
                        StepFound = true;
                        break;
                    }
                }
                Factor *= 10;
            }
        }
        /// <summary>
        /// Finds the first tick position at or above XMin and YMin as a multiple of DeltaX and
        /// DeltaY, so it must run after CalculateDelta. For example, XMin 183 with DeltaX 50 gives
        /// 3.66, which truncates to 3, and the tick lands at 4*50 = 200. An exact multiple is kept
        /// as is.
        /// </summary>
        private void CalculateReferencePoint()
        {
            double rpx = SpectrumsWindowConfig.XMin / SpectrumsWindowConfig.DeltaX;
            double rpxi = Math.Truncate(rpx);
            if (rpx != rpxi)
                SpectrumsWindowConfig.ReferencePoint.X = ((float)rpxi + 1) * SpectrumsWindowConfig.DeltaX;
            else
                SpectrumsWindowConfig.ReferencePoint.X = SpectrumsWindowConfig.XMin;

            double rpy = SpectrumsWindowConfig.YMin / SpectrumsWindowConfig.DeltaY;
            double rpyi = Math.Truncate(rpy);
            if (rpy != rpyi)
                SpectrumsWindowConfig.ReferencePoint.Y = ((float)rpyi + 1) * SpectrumsWindowConfig.DeltaY;
            else
                SpectrumsWindowConfig.ReferencePoint.Y = SpectrumsWindowConfig.YMin;
        }
        /// <summary>
        /// Hit-tests the cursor (x, y) against each visible spectrum's DecimatedSpectrum, which
        /// holds pixel coordinates, using a tolerance of df = 4 px. It clears the flag on visible
        /// spectra and flags at most one; a later spectrum that also matches replaces an earlier
        /// one.
        /// </summary>
        private void HighlightSpectrum(int x, int y)
        {
            float dx = 0;
            int df = 4;
            int s = 0, f = 0;
            int si = 0, fi = 0;
            float tmp;
            int px = 0;
            float ax = 0f, bx = 0;
            float ay = 0f, by = 0f, Cy = 0f;
            float c = 0f;
            Spectrum activeSpectrum = null;

            foreach (Spectrum s1 in AP.Spectrums)
            {
                if (s1.SpectrumVisibility)
                {
                    s1.IsHighlighted = false;
                    // Equal length and width means one point per pixel column, so a pixel column
                    // maps directly to an array index.
                    if (SpectrumsWindowConfig.Width == s1.DecimatedSpectrum.Length)//=== powiększenie 1:1
                    {
                        // Scans the 2*df+1 = 9 points centred on the cursor column.
                        fi = x - (int)SpectrumsWindowConfig.X0 - df;
                        f = 0;
                        for (int i = 0; i < 2 * df + 1; i++)
                        {
                            if (fi + i >= 0 && fi + i < s1.DecimatedSpectrum.Length)
                            {
                                // A point within 9 px vertically counts as a direct hit.
                                if (Math.Abs(y - s1.DecimatedSpectrum[fi+i].Y) < df * 2 + 1)
                                {
                                    //active spectrum
                                    activeSpectrum = s1;
                                    break;
                                }
                                else if (y - s1.DecimatedSpectrum[fi + i].Y >= 0)
                                    f++;
                            }
                        }
                        // f counts points lying at or above the cursor row. When some are above
                        // and some are not, the curve crosses the cursor's row inside the window,
                        // which also counts as a hit.
                        if (f != df * 2 + 1 && f != 0) //jesli nie jestem powyzej lub ponizej (aka na ciaglosc widma) 
                            activeSpectrum = s1;
                    }
                    else // widmo wzgledem ekranu > 100% || ewentualnie widmo dokladnie na ekranie
                    {
                        // Otherwise it interpolates fractional indices from the X span. For
                        // example, with 101 points spanning X 65–565 and x = 315, si = 100*246/500
                        // → 49 and tmp = 50.8, which rounds up to px = 51, so segments 49 and 50
                        // are examined.
                        dx = s1.DecimatedSpectrum[s1.DecimatedSpectrum.Length - 1].X - s1.DecimatedSpectrum[0].X;
                        fi = (int)((s1.DecimatedSpectrum.Length - 1) * (x - s1.DecimatedSpectrum[0].X) / dx);
                        si = (int)((s1.DecimatedSpectrum.Length - 1) * (x - s1.DecimatedSpectrum[0].X - df) / dx);
                        tmp = (s1.DecimatedSpectrum.Length - 1) * (x - s1.DecimatedSpectrum[0].X + df) / dx;
                        px = (int)tmp;
                        // This rounds tmp up to the next whole index when it has a fraction.
                        if (px - tmp != 0)
                            px++;
                        f = 0;
                        s = 0;
                        // The window is skipped entirely if it reaches before the first point or
                        // past the last segment.
                        if (si >= 0 && px < s1.DecimatedSpectrum.Length)
                        {
                            for (int i = si; i < px; i++)
                            {
                                ax = s1.DecimatedSpectrum[i].X;//aktualny x
                                bx = ax;// bx == kolejne px
                                by = s1.DecimatedSpectrum[i].Y;//aktualny y
                                Cy = s1.DecimatedSpectrum[i + 1].Y;//nastepny y
                                // ay is the segment's slope, used to interpolate the curve height
                                // at each whole-pixel bx.
                                ay = (Cy - by) / (s1.DecimatedSpectrum[i + 1].X - ax);
                                for (; bx < s1.DecimatedSpectrum[i + 1].X; bx++)
                                {
                                    // Only pixel columns within ±df of the cursor are tested.
                                    if (bx >= x - df && bx <= x + df)
                                    {
                                        c = ay * (bx - ax) + by;
                                        if (Math.Abs(c - y) < df)//= trafienie <=dokladnosc wsk
                                        {
                                            //active spectrum
                                            activeSpectrum = s1;
                                            // This exits only the pixel loop; the segment loop
                                            // keeps running.
                                            break;
                                        }
                                        else
                                        {
                                            // In screen coordinates c > y means the curve lies
                                            // below the cursor. f and s accumulate across all
                                            // segments rather than resetting per segment.
                                            if (c - y >= 0)//if my > than w widmie
                                                f++;
                                            else
                                                s++;
                                        }
                                    }
                                }
                                // Tested points on both sides of the cursor row mean the curve
                                // passes through it, so this is a hit and no further segments are
                                // examined.
                                if (f != 0 && s != 0)//if F i S != 0 to znajduje sie wsrod punktow
                                {
                                    activeSpectrum = s1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            if (activeSpectrum != null)
                activeSpectrum.IsHighlighted = true;
        }

        internal void ShowElementsTable()
        {
            // A window that is already open is raised rather than shown a second time.
            if (ET.Visible)
                ET.BringToFront();
            else
                ET.Show();
        }
        internal void ShowColorMeter()
        {
            // There is nothing to measure without a spectrum; the most recently added spectrum's
            // RealSpectrum is sent to the colour meter.
            if (AP.Spectrums.Count == 0)
                return;
            CM.DrawSpectralPoint(AP.Spectrums[AP.Spectrums.Count - 1].RealSpectrum);
            // In the minimalistic view the full window is hidden and the mini meter flag is set
            // instead.
            if (!Config.ColorMeterUnitConfig.IsMinimalisticView)
            {
                if (CM.Visible)
                    CM.BringToFront();
                else
                    CM.Show();
                ShowMiniColorMeter = false;
            }
            else
            {
                CM.Hide();
                ShowMiniColorMeter = true;
            }
        }
        internal void ShowSpectrumCalculator()
        {
            // Buttons are refreshed before showing so they match the current spectra.
            SC.UpdateButtons();
            if (SC.Visible)
                SC.BringToFront();
            else
                SC.Show();
        }
        internal void ShowCalibrationPanel()
        {
            // Toggles visibility, then raises the event so listeners redraw or relayout the panel.
            CalibrationPanelConfig.Visibility = !CalibrationPanelConfig.Visibility;
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnCalibrationPanelEvent);
        }

        /// <summary>
        /// Builds the menu fresh on each call. The target spectrum is the one flagged by
        /// HighlightSpectrum (the last flagged one if several are set). Every item shares
        /// SpectrumContextMenuItem_Click, which can tell items apart by Name and by the spectrum in
        /// Tag.
        /// </summary>
        private void ShowSpectrumContextMenu(int x, int y)
        {
            Spectrum curSpectrum = null;
            int HidedSpectrumsCount = 0;
            foreach (Spectrum s in AP.Spectrums)
            {
                if (!s.SpectrumVisibility)
                    HidedSpectrumsCount++;
                if (s.IsHighlighted)
                    curSpectrum = s;
            }
            if (curSpectrum != null)//= jesli wskazano widmo (HIGH)
            {
                // Clearing first prevents items from earlier openings from piling up.
                SpectrumContextMenu.Items.Clear();
                ToolStripMenuItem tsmHide = new ToolStripMenuItem();
                tsmHide.Name = "tsmiHide";
                tsmHide.Text = strHide;
                tsmHide.Tag = curSpectrum;
                tsmHide.Click += new EventHandler(SpectrumContextMenuItem_Click);

                SpectrumContextMenu.Items.Add(tsmHide);

                ToolStripMenuItem tsmShowHidden;
                if (HidedSpectrumsCount != 0)
                {
                    tsmShowHidden = new ToolStripMenuItem();
                    tsmShowHidden.Name = "tsmiShowHidden";
                    tsmShowHidden.Text = strShowHidden;
                    ToolStripMenuItem tsmtmp;
                    foreach (Spectrum s in AP.Spectrums)
                    {
                        if (!s.SpectrumVisibility)
                        {
                            tsmtmp = new ToolStripMenuItem();
                            tsmtmp.Name = "tsmiShowHidden";
                            // Show-hidden entries carry the hidden spectrum itself in Tag, not the
                            // highlighted one.
                            tsmtmp.Tag = s;
                            tsmtmp.Text = s.SpectrumName;
                            tsmtmp.Click += new EventHandler(SpectrumContextMenuItem_Click);
                            tsmShowHidden.DropDownItems.Add(tsmtmp);
                        }
                    }
                    SpectrumContextMenu.Items.Add(tsmShowHidden);
                }

                ToolStripMenuItem tsmColor = new ToolStripMenuItem();
                tsmColor.Name = "tsmiColor";
                tsmColor.Text = strColor;
                for (int i = 0; i < SpectrumColor.Length; i++)
                {
                    ToolStripMenuItem tsmtmp = new ToolStripMenuItem();
                    tsmtmp.Name = "tsmiColor";
                    tsmtmp.Tag = curSpectrum;
                    // Colour entries have no text; FromArgb(255, ...) forces full opacity on the
                    // swatch colour.
                    tsmtmp.BackColor = Color.FromArgb(255, SpectrumColor[i]);
                    tsmtmp.Click += new EventHandler(SpectrumContextMenuItem_Click);
                    tsmColor.DropDownItems.Add(tsmtmp);
                }
                SpectrumContextMenu.Items.Add(tsmColor);

                ToolStripMenuItem tsmWid = new ToolStripMenuItem();
                tsmWid.Name = "tsmiWidth";
                tsmWid.Text = strWid;
                for (int i = 1; i <= 10; i++)
                {
                    ToolStripMenuItem tsmtmp = new ToolStripMenuItem();
                    tsmtmp.Name = "tsmiWidth";
                    tsmtmp.Tag = curSpectrum;
                    tsmtmp.Text = i.ToString();
                    tsmtmp.Click += new EventHandler(SpectrumContextMenuItem_Click);
                    // The entry matching the pen's current width, from 1 to 10, is shown checked.
                    if (curSpectrum.pen.Width == i)
                        tsmtmp.Checked = true;
                    tsmWid.DropDownItems.Add(tsmtmp);
                }
                SpectrumContextMenu.Items.Add(tsmWid);

                ToolStripMenuItem tsmStyle = new ToolStripMenuItem();
                tsmStyle.Name = "tsmiStyle";
                tsmStyle.Text = strStyle;
                // Unboxing to int works because DashStyle's underlying type is int; every defined
                // style is offered, and the current one is checked.
                foreach (int i in Enum.GetValues(typeof(DashStyle)))//=== pobieramy wszystkie dostepne style
                {
                    ToolStripMenuItem tsmtmp = new ToolStripMenuItem();
                    tsmtmp.Name = "tsmiStyle";
                    tsmtmp.Tag = curSpectrum;
                    tsmtmp.Text = Enum.GetName(typeof(DashStyle), i);
                    tsmtmp.Click += new EventHandler(SpectrumContextMenuItem_Click);
                    if (curSpectrum.pen.DashStyle == (DashStyle)Enum.ToObject(typeof(DashStyle), i))
                        tsmtmp.Checked = true;
                    tsmStyle.DropDownItems.Add(tsmtmp);
                }
                SpectrumContextMenu.Items.Add(tsmStyle);

                ToolStripMenuItem tsmDelete = new ToolStripMenuItem();
                tsmDelete.Name = "tsmiDelete";
                tsmDelete.Text = strDelete;
                tsmDelete.Tag = curSpectrum;
                tsmDelete.Click += new EventHandler(SpectrumContextMenuItem_Click);
                SpectrumContextMenu.Items.Add(tsmDelete);

                ToolStripMenuItem tsmName = new ToolStripMenuItem();
                tsmName.Name = "tsmiName";
                tsmName.Text = strChangeName;
                tsmName.Tag = curSpectrum;
                tsmName.Click += new EventHandler(SpectrumContextMenuItem_Click);
                SpectrumContextMenu.Items.Add(tsmName);

                SpectrumContextMenu.Show(SpectrumsWindow, new Point(x, y));
            }
            else
            {
                // With no spectrum under the cursor, the menu opens only when hidden spectra
                // exist; otherwise nothing is shown.
                SpectrumContextMenu.Items.Clear();
                if (HidedSpectrumsCount != 0)
                {
                    ToolStripMenuItem tsmShowHidden = new ToolStripMenuItem();
                    tsmShowHidden.Name = "tsmiShowHidden";
                    tsmShowHidden.Text = strShowHidden;
                    ToolStripMenuItem tsmtmp;
                    foreach (Spectrum s in AP.Spectrums)
                    {
                        if (!s.SpectrumVisibility)
                        {
                            tsmtmp = new ToolStripMenuItem();
                            tsmtmp.Name = "tsmiShowHidden";
                            tsmtmp.Tag = s;
                            tsmtmp.Text = s.SpectrumName;
                            tsmtmp.Click += new EventHandler(SpectrumContextMenuItem_Click);
                            tsmShowHidden.DropDownItems.Add(tsmtmp);
                        }
                    }
                    SpectrumContextMenu.Items.Add(tsmShowHidden);
                    SpectrumContextMenu.Show(SpectrumsWindow, new Point(x, y));
                }
            }
        }
        /// <summary>
        /// Wipes the whole surface to the dark background, then fills only the plot rectangle with
        /// the light colour, so it must run before curves and grid are drawn.
        /// </summary>
        private void Clear(Graphics g)
        {
            g.Clear(System.Drawing.Color.FromArgb(62, 69, 79));
            using (SolidBrush sb = new SolidBrush(System.Drawing.Color.FromArgb(241, 245, 250)))
                g.FillRectangle(sb, SpectrumsWindowConfig.X0, SpectrumsWindowConfig.Y0, SpectrumsWindowConfig.Width, SpectrumsWindowConfig.Height);
        }
    }
}
