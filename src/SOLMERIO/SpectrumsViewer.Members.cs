/*
 * Adds behaviour to the spectrum viewer control: mouse measurement mode, resetting the view,
 * showing the material windows, switching the UI language, editing the calibration, and drawing
 * two overlays. Calibration lines are SliderH controls held in the Calibration panel. Accepting
 * them sorts and checks the lines, copies them into CalibrationPanelConfig.CalibrationLineList,
 * and recalibrates the loaded spectra. Most actions end by raising a viewer event through
 * GenerateSpectrumsViewerEvent. The element analysis overlay keeps a rolling history in the Sigma,
 * Sigma1 and Sigma2 arrays, and SigmaPos, shared with DrawSigma, counts the filled entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public partial class SpectrumsViewer : UserControl
    {
        /// <summary>
        /// Switches the cursor function and replaces any previous measurement state with a fresh
        /// config. It also clears the mouse-down flag, so the new mode starts with no press
        /// pending.
        /// </summary>
        public void SetMeasurementMode(MouseCursorFunction mcf)
        {
            MouseCursorFunction = mcf;
            MeasurementsConfig = new MeasurementsConfig();
            MeasurementsConfig.IsHidden = true;     // до первого движения мыши показывать нечего
            MouseDownFlag = false;
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
        }

        /// <summary>
        /// Resets the horizontal range to the ROI bounds and the vertical range to 0..100. It
        /// raises OnActualSizeEvent rather than a plain refresh.
        /// </summary>
        public void ActualSize()
        {
            SpectrumsWindowConfig.XMin = SpectrumsWindowConfig.XMinROI;
            SpectrumsWindowConfig.XMax = SpectrumsWindowConfig.XMaxROI;
            SpectrumsWindowConfig.YMin = 0;
            SpectrumsWindowConfig.YMax = 100;
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnActualSizeEvent);
        }

        public void ShowFilmMaterialTheoretical() { ShowMaterials(TF); }
        public void ShowSubstrateMaterialTheoretical() { ShowMaterials(TS); }
        public void ShowFilmMaterialMeasured() { ShowMaterials(MF); }
        public void ShowSubstrateMaterialMeasured() { ShowMaterials(MS); }

        /// <summary>
        /// A material window that is already visible is only brought to the front, not shown again.
        /// </summary>
        private void ShowMaterials(Materials m)
        {
            if (m.Visible)
                m.BringToFront();
            else
                m.Show();
        }

        /// <summary>
        /// Stores the language and fills every UI string field used by the drawing code and the
        /// message boxes. A UILang value with no case here leaves all strings as they were. The two
        /// context-menu items are controls, so their Text is set directly.
        /// </summary>
        public void LocalizeModule(UILang lng)
        {
            ui_lng = lng;
            switch (lng)
            {
                case UILang.Eng:
                    strError = "Error";
                    strWarning = "Warning";
                    strQuestion = "Question";
                    strDelSpec = "Delete Spectrum?";
                    strCalibRewrite = "Current calibration will be rewritten! Continue?";
                    strAssignResol = "Assign values are out of device resolution!";
                    strMinInterval = "Minimum interval between nearest calibration line must be grater than 8 pix!";
                    strIncorrCalib = "Incorrect calibration lines positions!";
                    strCalibLinAssign = "Calibration Line must have assigned wave length in [180,0; 1079,9] nm";
                    strCalibLinQuan = "Calibration Lines quantity must be grater than 1!";
                    strUS = " us";
                    strDate = "Date:";
                    strTempr = "Temperature:";
                    strSens = "Sensitivity:";
                    strName = "Name:";
                    strType = "Type:";
                    strAmplitHigh = "Warning! Signal Level Is Too High. Results Could Be Incorrect.";
                    strAmplitLow = "Warning! Signal Level Is Too Low. Results Could Be Incorrect.";
                    strColorMeasRes = "The Results Of Color Measurements";
                    strZone2 = "Zone №2 ";
                    strZone1 = "Zone №1 ";
                    strNM = " nm";
                    strLCentr = "λ[centr] = ";
                    strLPeak = "λ[peak] = ";
                    strLDom = "λ[dom] = ";
                    strMaxWaveLength = "1079.9 nm";
                    strShowHidden = "Show Hidden Spectrum";
                    strChangeName = "Change Name";
                    strDelete = "Delete";
                    strStyle = "Style";
                    strWid = "Width";
                    strColor = "Color";
                    strHide = "Hide";
                    strCalib = "Calib.";
                    strRequ = "Required, nm";
                    strCur = "Current, nm";
                    strPix = "Pixel CCD";
                    strAnalys = "Elements Analisys";
                    strFilmHelp1 = "Film Thickness Increase/Decrease for 0.1 nm -   Alt + ↑/↓";
                    strFilmHelp2 = "Film Thickness Increase/Decrease for   1 nm -         ↑/↓";
                    strFilmHelp3 = "Film Thickness Increase/Decrease for  10 nm -  Ctrl + ↑/↓";
                    strFilmHelp4 = "Film Thickness Increase/Decrease for 100 nm - Shift + ↑/↓";
                    strFilmHelp5 = "Generate New Theoretical Spectrum for Calculated Thickness - Ctrl + N";
                    strFilmTheoreticalSpectrum = "Theoretical Spectrum";
                    strFilmMaterial = "Film Material";
                    strSubstrateMaterial = "Substrate Material";
                    strFilmN = "Film refractive index n =";
                    strSubstrateN = "Substrate refractive index n = ";
                    strFilmThickness = "Film Thickness d = ";
                    strFilmMeasurement = "Measurement";
                    strTransmCur = "Current";
                    strTransmTotal = "Total";
                    addCalibrationLineToolStripMenuItem.Text = "Add calibration line";
                    tsmiAcceptCalibration.Text = "Accept calibration";
                    break;
                case UILang.Rus:
                    strError = "Ошибка";
                    strWarning = "Предупреждение";
                    strQuestion = "Вопрос";
                    strDelSpec = "Удалить спектр?";
                    strCalibRewrite = "Текущая калибровка будет перезаписана! Продолжить?";
                    strAssignResol = "Заданные значения вне разрешения прибора!";
                    strMinInterval = "Расстояние между соседними калибровочными линиями должно быть больше 8 пикс!";
                    strIncorrCalib = "Неправильное положение калибровочных линий!";
                    strCalibLinAssign = "Калибровочной линии должна быть задана длина волны в [180,0; 1079,9] нм";
                    strCalibLinQuan = "Калибровочных линий должно быть больше одной!";
                    strUS = " мкс";
                    strDate = "Дата:";
                    strTempr = "Температура:";
                    strSens = "Чувствительность:";
                    strName = "Имя:";
                    strType = "Тип:";
                    strAmplitHigh = "Внимание! Слишком высокий уровень сигнала. Результаты могут быть неверны.";
                    strAmplitLow = "Внимание! Слишком низкий уровень сигнала. Результаты могут быть неверны.";
                    strColorMeasRes = "Результаты цветовых измерений";
                    strZone2 = "Зона №2 ";
                    strZone1 = "Зона №1 ";
                    strNM = " нм";
                    strLCentr = "λ[центр] = ";
                    strLPeak = "λ[пик] = ";
                    strLDom = "λ[дом] = ";
                    strMaxWaveLength = "1079.9 нм";
                    strShowHidden = "Показать скрытый спектр";
                    strChangeName = "Изменить имя";
                    strDelete = "Удалить";
                    strStyle = "Стиль";
                    strWid = "Толщина";
                    strColor = "Цвет";
                    strHide = "Скрыть";
                    strCalib = "Калиб.";
                    strRequ = "Требуемая, нм";
                    strCur = "Текущая, нм";
                    strPix = "Пиксель ПЗС";
                    strAnalys = "Анализ элементов";
                    strFilmHelp1 = "Толщина плёнки больше/меньше на 0.1 нм -   Alt + ↑/↓";
                    strFilmHelp2 = "Толщина плёнки больше/меньше на   1 нм -         ↑/↓";
                    strFilmHelp3 = "Толщина плёнки больше/меньше на  10 нм -  Ctrl + ↑/↓";
                    strFilmHelp4 = "Толщина плёнки больше/меньше на 100 нм - Shift + ↑/↓";
                    strFilmHelp5 = "Новый теоретический спектр для рассчитанной толщины - Ctrl + N";
                    strFilmTheoreticalSpectrum = "Теоретический спектр";
                    strFilmMaterial = "Материал плёнки";
                    strSubstrateMaterial = "Материал подложки";
                    strFilmN = "Показатель преломления плёнки n =";
                    strSubstrateN = "Показатель преломления подложки n = ";
                    strFilmThickness = "Толщина плёнки d = ";
                    strFilmMeasurement = "Измерение";
                    strTransmCur = "Текущее";
                    strTransmTotal = "Итого";
                    addCalibrationLineToolStripMenuItem.Text = "Добавить калибровочную линию";
                    tsmiAcceptCalibration.Text = "Принять калибровку";
                    break;
            }
        }

        #region Calibration

        /// <summary>
        /// Creates a slider at the given wavelength and computes its CCD pixel from that
        /// wavelength. The slider is then added to the panel and all sliders are repositioned.
        /// </summary>
        public void AddCalibrationLine(float WaveLength)
        {
            SliderH s = new SliderH();
            s.WaveLength = WaveLength;
            s.CCDPx = ConvertWaveToCCDPx(WaveLength);
            // Labels are staggered over four rows using the slider count before this one is added.
            // With 5 existing sliders, 5 % 4 = 1, so the label sits one row (line background
            // height + 4) below the first row, which begins 8 px under the info panel.
            s.YLable = SpectrumsWindowConfig.Y0 + pngSpectrumInfoBackGround.Height + 8 + Calibration.Controls.Count % 4 * (pngCalibrationLineBackGround.Height + 4);
            s.Top = CalibrationPanelConfig.Margin;
            s.OnChanged += new CalibrationLineEventHandler(CalibrationLine_OnChanged);
            Calibration.Controls.Add(s);
            MoveCalibrationSliders();
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
        }

        /// <summary>
        /// Handles slider notifications and turns each one into the matching viewer event.
        /// </summary>
        private void CalibrationLine_OnChanged(object sender, CalibrationLineEventArgs e)
        {
            SliderH s = (SliderH)sender;
            switch (e.EventType)
            {
                case CalibrationLineEventType.WaveLengthChanged:
                    // The wavelength is read from the slider's centre pixel, not its left edge.
                    float wl = ConvertPixelToWaveLength(s.Left + s.Width / 2);
                    // Clamps the wavelength to the visible range XMin..XMax and recomputes the CCD
                    // pixel from the clamped value.
                    s.WaveLength = Math.Max(SpectrumsWindowConfig.XMin, Math.Min(SpectrumsWindowConfig.XMax, wl));
                    s.CCDPx = ConvertWaveToCCDPx(s.WaveLength);
                    // Sliders are repositioned only when clamping changed the value, so the
                    // slider's position agrees with the stored wavelength.
                    if (s.WaveLength != wl)
                        MoveCalibrationSliders();
                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnCalibrationLineMove);
                    break;
                case CalibrationLineEventType.NewWaveLengthAssigned:
                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnCalibrationLineAssignValue);
                    break;
                case CalibrationLineEventType.Remove:
                    // Disposing the control also removes it from Calibration.Controls, so a later
                    // accept no longer sees it.
                    s.Dispose();
                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnCalibrationLineReMove);
                    break;
                case CalibrationLineEventType.LablePositionChanged:
                    GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                    break;
            }
        }

        private void addCalibrationLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu location is in screen coordinates; it is converted to panel coordinates so
            // the line is added at the wavelength where the menu was opened.
            AddCalibrationLine(ConvertPixelToWaveLength(Calibration.PointToClient(cmsCalibrationPanel.Location).X));
        }

        /// <summary>
        /// Checks the sliders, asks for confirmation, then replaces the stored calibration and
        /// recalibrates the spectra.
        /// </summary>
        private void tsmiAcceptCalibration_Click(object sender, EventArgs e)
        {
            List<SliderH> lines = new List<SliderH>();
            // Every control in the Calibration panel is cast to SliderH, so the panel must hold
            // only sliders.
            foreach (SliderH s in Calibration.Controls)
                lines.Add(s);
            // Sorting by CCD pixel makes each check below compare a line with its pixel neighbour.
            lines.Sort((a, b) => a.CCDPx.CompareTo(b.CCDPx));

            // Only the first failed check is reported, because the loop stops as soon as msg is
            // set. An empty panel fails the count check and the loop never runs.
            string msg = null;
            if (lines.Count < 2)
                msg = strCalibLinQuan;
            for (int i = 0; i < lines.Count && msg == null; i++)
            {
                // Each assigned wavelength must lie in [180, 1079.9]. Assigned wavelengths must
                // strictly increase with pixel, and neighbouring pixels must be at least 8 apart.
                // For example, lines at pixels 100 and 105 give 5 < 8 and report strMinInterval.
                if (lines[i].AssignWaveLength < 180.0f || lines[i].AssignWaveLength > 1079.9f)
                    msg = strCalibLinAssign;
                else if (i > 0 && lines[i].AssignWaveLength <= lines[i - 1].AssignWaveLength)
                    msg = strIncorrCalib;
                else if (i > 0 && lines[i].CCDPx - lines[i - 1].CCDPx < 8)
                    msg = strMinInterval;
            }
            if (msg != null)
            {
                MessageBox.Show(msg, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Any answer other than Yes leaves the existing calibration untouched.
            if (MessageBox.Show(strCalibRewrite, strQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // A new list is assigned instead of clearing the old one.
            CalibrationPanelConfig.CalibrationLineList = new List<CalibrationLine>();
            foreach (SliderH s in lines)
                CalibrationPanelConfig.CalibrationLineList.Add(new CalibrationLine(s.CCDPx, s.AssignWaveLength));
            // Only spectra that have a VirtualSpectrum are rebuilt with the new lines.
            foreach (Spectrum spc in AP.Spectrums)
            {
                if (spc.VirtualSpectrum != null)
                    spc.CreateCalibratedSpectrum(CalibrationPanelConfig.CalibrationLineList);
            }
            GenerateSpectrumsViewerEvent(SpectrumEventType.OnCalibrationAccept);
        }

        #endregion Calibration

        #region Draw

        /// <summary>
        /// Draws a name, type, date, temperature and sensitivity panel, anchored to the right edge
        /// X1 of the spectrum window.
        /// </summary>
        private void DrawSpectrumInfo(Graphics g)
        {
            if (!IsDrawSpectrumInfo || AP == null)
                return;
            // A highlighted spectrum takes precedence over a selected one; with neither, nothing
            // is drawn.
            Spectrum s = AP.Spectrums.Find(x => x.IsHighlighted) ?? AP.Spectrums.Find(x => x.Selected);
            if (s == null)
                return;

            float x0 = SpectrumsWindowConfig.X1 - pngSpectrumInfoBackGround.Width;
            float y0 = SpectrumsWindowConfig.Y0;
            g.DrawImage(pngSpectrumInfoBackGround, new RectangleF(x0, y0, pngSpectrumInfoBackGround.Width, pngSpectrumInfoBackGround.Height));
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // The fonts and brush are created on every draw and disposed at the end.
            Font infoFont = new Font("Tahoma", 8, FontStyle.Italic);
            Font nameFont = new Font("Tahoma", 10, FontStyle.Bold);
            Brush b = new SolidBrush(Color.SteelBlue);
            // A sensitivity of -1 is shown as "-" instead of a number with the microsecond unit.
            string sens = s.Sensitivity == -1 ? "-" : s.Sensitivity + strUS;
            g.DrawString(strName + " " + s.SpectrumName, nameFont, b, x0 + 10, y0 + 5);
            g.DrawString(strType + " " + s.Type, infoFont, b, x0 + 10, y0 + 25);
            g.DrawString(strDate + " " + s.DateCreated, infoFont, b, x0 + 10, y0 + 45);
            g.DrawString(strTempr + " " + string.Format("{0,4:f1}", s.CCDTemperature) + " °C", infoFont, b, x0 + 10, y0 + 65);
            g.DrawString(strSens + " " + sens, infoFont, b, x0 + 220, y0 + 65);
            infoFont.Dispose();
            nameFont.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// Draws the noise overlay for the last spectrum in the list, with the current σ values and
        /// their history traces.
        /// </summary>
        private void DrawElementAnalisys(Graphics g)
        {
            if (!ShowElementAnalisys || AP == null || AP.Spectrums.Count == 0)
                return;

            // белый шум: СКО спектра в зонах L1 и L2 и их отношение, 200 последних значений
            float[] rs = AP.Spectrums[AP.Spectrums.Count - 1].RealSpectrum;
            float s1 = ZoneSigma(rs, SpectrumsWindowConfig.L1Start, SpectrumsWindowConfig.L1Stop);
            float s2 = ZoneSigma(rs, SpectrumsWindowConfig.L2Start, SpectrumsWindowConfig.L2Stop);
            // The ratio is set to 0 when σ2 is zero, so there is no division by zero.
            float s = s2 != 0 ? s1 / s2 : 0;
            // History grows only when a σ value changes, so repainting the same data does not
            // refill it.
            if (s1 != sigma1_old || s2 != sigma2_old)
            {
                sigma1_old = s1;
                sigma2_old = s2;
                // Once the arrays are full, the oldest entry is dropped by shifting left by one.
                // With Length 200, SigmaPos goes from 200 to 199, elements 1..199 move to 0..198,
                // the new value goes to index 199, and SigmaPos returns to 200.
                if (SigmaPos == Sigma.Length)
                {
                    SigmaPos--;
                    Array.Copy(Sigma, 1, Sigma, 0, SigmaPos);
                    Array.Copy(Sigma1, 1, Sigma1, 0, SigmaPos);
                    Array.Copy(Sigma2, 1, Sigma2, 0, SigmaPos);
                }
                Sigma[SigmaPos] = s;
                Sigma1[SigmaPos] = s1;
                Sigma2[SigmaPos] = s2;
                SigmaPos++;
            }

            // The box is a 192×60 rectangle near the top-left of the plot, filled with
            // semi-transparent white.
            RectangleF r = new RectangleF(SpectrumsWindowConfig.X0 + 8, SpectrumsWindowConfig.Y0 + 40, 192, 60);
            using (SolidBrush sb = new SolidBrush(Color.FromArgb(200, 255, 255, 255)))
                g.FillRectangle(sb, r);
            g.DrawRectangle(Pens.SteelBlue, r.X, r.Y, r.Width, r.Height);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Font font = new Font("Tahoma", 8, FontStyle.Regular);
            using (Font bold = new Font("Tahoma", 8, FontStyle.Bold))
                g.DrawString(strAnalys, bold, Brushes.SteelBlue, r.X + 4, r.Y + 2);
            float[][] traces = { Sigma1, Sigma2, Sigma };
            float[] values = { s1, s2, s };
            string[] names = { "σ1={0:f2}", "σ2={0:f2}", "σ1/σ2={0:f2}" };
            Color[] colors = { Color.Blue, Color.Green, Color.Red };
            // The three value labels run left to right; each one advances x by its measured width
            // plus 6 px. Each trace is drawn in the same colour as its label.
            float x = r.X + 4;
            for (int i = 0; i < 3; i++)
            {
                string t = string.Format(names[i], values[i]);
                using (SolidBrush sb = new SolidBrush(colors[i]))
                    g.DrawString(t, font, sb, x, r.Y + 16);
                x += g.MeasureString(t, font).Width + 6;
                using (Pen p = new Pen(colors[i]))
                    DrawSigma(g, traces[i], p, r);
            }
            font.Dispose();
        }

        /// <summary>
        /// Returns the population standard deviation (dividing by N, not N−1) of the samples
        /// between the two wavelengths, with both ends included. Min/Max lets the bounds be given
        /// in either order. Both indices must be valid for rs, since nothing is bounds-checked. For
        /// example, the values 1, 2, 3 have mean 2 and squared deviations summing to 2, giving
        /// sqrt(2/3) ≈ 0.816.
        /// </summary>
        private float ZoneSigma(float[] rs, float l1, float l2)
        {
            int a = ConvertWaveLengthToIndex(Math.Min(l1, l2));
            int b = ConvertWaveLengthToIndex(Math.Max(l1, l2));
            float m = 0, d = 0;
            for (int i = a; i <= b; i++)
                m += rs[i];
            m /= b - a + 1;
            for (int i = a; i <= b; i++)
                d += (rs[i] - m) * (rs[i] - m);
            return (float)Math.Sqrt(d / (b - a + 1));
        }

        private void DrawSigma(Graphics g, float[] t, Pen p, RectangleF r)
        {
            // DrawLines needs at least two points.
            if (SigmaPos < 2)
                return;
            // Min and max come only from the filled entries, so the trace is scaled to the data
            // actually recorded.
            float min = t[0], max = t[0];
            for (int i = 0; i < SigmaPos; i++)
            {
                min = Math.Min(min, t[i]);
                max = Math.Max(max, t[i]);
            }
            PointF[] pts = new PointF[SigmaPos];
            // X spacing is r.Width divided by the array capacity, so a partial history fills only
            // the left part of the box. Y maps min..max onto r.Height − 32 px above Bottom − 2,
            // leaving room at the top for the title and value labels. With a height of 60, the
            // maximum is drawn at Bottom − 30 and the minimum at Bottom − 2. For a flat trace, the
            // float.Epsilon guard puts every point at Bottom − 2.
            for (int i = 0; i < SigmaPos; i++)
                pts[i] = new PointF(r.X + i * r.Width / t.Length, r.Bottom - 2 - (t[i] - min) / Math.Max(max - min, float.Epsilon) * (r.Height - 32));
            g.DrawLines(p, pts);
        }

        #endregion Draw
    }
}
