/*
 * Menu handlers on the main form drive the multi-spectrum modes: a timed autosave that captures a
 * spectrum and saves the project under a timestamped name, averaging over helper spectra of type
 * OnlyRead, threshold updating, transmittance parameters and a temperature fit of a radiation
 * spectrum. Each mode pairs a start handler with a stop handler, and every flag is set both on the
 * form and on SpectrumsViewerUnit so the viewer sees the same mode. The averaging start and stop
 * handlers share the project's Spectrums list, and the threshold start handler also adds an
 * OnlyRead spectrum to it. Settings dialogs write into ASpectAppSettingsInstance and save it
 * before the viewer copy is refreshed.
 */
using SOLMERIO.Properties;
using System;
using System.IO.Ports;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.XPath;
using Microsoft.Win32;

namespace SOLMERIO
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Counts ticks while autosave is on; after SaveTimeInterval ticks it captures one
        /// spectrum, then saves the whole project as MultiSaveLocation followed by
        /// "_year_month_day_hour_minute_second.aspect". Every part but the year is padded to two
        /// digits, so month 3 gives "03" and hour 9 gives "09". Two saves within the same second
        /// would share one name. Turning autosave off resets the counter, so a restart waits a full
        /// interval.
        /// </summary>
        void SaveMultiTimer_Tick(object sender, EventArgs e)
        {
            if (SaveTimeEnable == true)
            {
                SaveTimerNumber++;
                if (SaveTimerNumber >= SaveTimeInterval)
                {
                    SaveTimerNumber = 0;
                    // The capture comes before the save so that the saved project includes the
                    // spectrum just taken.
                    GetSingleSpectrum();
                    string fileName;
                    string separator = "_";
                    string datePart;
                    DateTime now = DateTime.Now;
                    fileName = MultiSaveLocation;
                    fileName = fileName + separator;
                    datePart = now.Year.ToString();
                    fileName = fileName + datePart;
                    fileName = fileName + separator;
                    datePart = now.Month.ToString();
                    if (datePart.Length < 2) datePart = "0" + datePart;
                    fileName = fileName + datePart;
                    fileName = fileName + separator;
                    datePart = now.Day.ToString();
                    if (datePart.Length < 2) datePart = "0" + datePart;
                    fileName = fileName + datePart;
                    fileName = fileName + separator;
                    datePart = now.Hour.ToString();
                    if (datePart.Length < 2) datePart = "0" + datePart;
                    fileName = fileName + datePart;
                    fileName = fileName + separator;
                    datePart = now.Minute.ToString();
                    if (datePart.Length < 2) datePart = "0" + datePart;
                    fileName = fileName + datePart;
                    fileName = fileName + separator;
                    datePart = now.Second.ToString();
                    if (datePart.Length < 2) datePart = "0" + datePart;
                    fileName = fileName + datePart;
                    fileName = fileName + ".aspect";
                    FileParser.SaveProjectAs(fileName, ASpectProjectInstance);
                    // The saved file goes into the recent list and the project is flagged as
                    // saved, as for a manual save.
                    ModifyRecentProjectList(fileName);
                    IsProjectSaved = true;
                }
            }
            else
                SaveTimerNumber = 0;
        }

        /// <summary>
        /// Flips the check mark by hand and mirrors the new state into the form field and the
        /// viewer, which then draws spectra normalized or raw.
        /// </summary>
        private void normalizedSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (normalizedSpectrumToolStripMenuItem.Checked == true)
                normalizedSpectrumToolStripMenuItem.Checked = false;
            else normalizedSpectrumToolStripMenuItem.Checked = true;
            SpectNormalization = normalizedSpectrumToolStripMenuItem.Checked;
            SpectrumsViewerUnit.SpecNormalize = SpectNormalization;
        }

        /// <summary>
        /// Starts averaging mode and makes sure OnlyRead accumulator spectra exist, then asks the
        /// viewer to redraw.
        /// </summary>
        private void startToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startToolStripMenuItem2.Enabled = false;
            stopToolStripMenuItem2.Enabled = true;
            MultiWithAverage = true;
            SpectrumsViewerUnit.MultiWithAverage = true;
            int onlyReadCount = 0;

            foreach (Spectrum sp in ASpectProjectInstance.Spectrums)
            {
                if (sp.Type == SpectrumType.OnlyRead)
                    onlyReadCount++;
            }
            // With fewer than four OnlyRead spectra, the loop adds spectra until there are five: 0
            // existing adds 5, 3 existing adds 2. With four or more, no spectra are added and
            // every existing OnlyRead spectrum has its RealSpectrum zeroed, so a new run starts
            // from zero.
            if (onlyReadCount < 4)
            {
                for (int j = onlyReadCount; j < 5; j++)
                {
                    Spectrum sp = new Spectrum();
                    sp.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
                    for (int i = 0; i < Spectrum.CCDPixels; i++)
                    {
                        sp.VirtualSpectrum[i] = 0;
                    }
                    // Alpha 64 draws these "Last Average" traces as faint red lines beneath the
                    // real spectra.
                    sp.pen = new System.Drawing.Pen(Color.FromArgb(64, Color.Red));
                    sp.pen.Width = 1.0F;
                    sp.SpectrumVisibility = true;
                    sp.Type = SpectrumType.OnlyRead;
                    sp.DateCreated = DateTime.Now;
                    sp.SpectrumName = "Last Average";
                    // Calibration runs against the current calibration lines, so the new spectrum
                    // gets wavelength values like a captured one.
                    sp.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
                    ASpectProjectInstance.Spectrums.Add(sp);
                }
            }
            else
            {
                foreach (Spectrum sp in ASpectProjectInstance.Spectrums)
                {
                    if (sp.Type == SpectrumType.OnlyRead)
                        for (int i = 0; i < sp.RealSpectrum.Length; i++)
                        {
                            sp.RealSpectrum[i] = 0;
                        }
                }
            }
            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
        }

        /// <summary>
        /// Stops averaging and writes the mean of all OnlyRead spectra into a normal spectrum.
        /// </summary>
        private void stopToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startToolStripMenuItem2.Enabled = true;
            stopToolStripMenuItem2.Enabled = false;
            MultiWithAverage = false;
            SpectrumsViewerUnit.MultiWithAverage = false;
            int targetIndex = -1, sumIndex = 0, onlyReadCount = 0;
            // Setting j to Count ends the loop at the first OnlyRead spectrum, so sumIndex is that
            // spectrum's index; if there is none, sumIndex stays 0.
            for (int j = 0; j < ASpectProjectInstance.Spectrums.Count; j++)
            {
                if (ASpectProjectInstance.Spectrums[j].Type == SpectrumType.OnlyRead)
                {
                    sumIndex = j; j = ASpectProjectInstance.Spectrums.Count;
                }
            }

            // Counts OnlyRead spectra from sumIndex to the end; this count is the divisor of the
            // mean.
            for (int j = sumIndex; j < ASpectProjectInstance.Spectrums.Count; j++)
            {
                if (ASpectProjectInstance.Spectrums[j].Type == SpectrumType.OnlyRead)
                    onlyReadCount++;
            }
            // the average goes to the spectrum that the capture replaces (see DeviceManagerOnDeviceReceive)
            for (int j = ASpectProjectInstance.Spectrums.Count - 1; j >= 0 && targetIndex == -1; j--)
            {
                if (ASpectProjectInstance.Spectrums[j].Type != SpectrumType.Dark && ASpectProjectInstance.Spectrums[j].Type != SpectrumType.OnlyRead)
                    targetIndex = j;
            }

            // Sums in place: every later OnlyRead spectrum is added into the first one, so after
            // this loop the first OnlyRead buffer holds the total and no longer its own data. For
            // three spectra with 10, 20 and 30 at one pixel, that pixel becomes 60 and the target
            // below gets 60 / 3 = 20.
            for (int j = sumIndex + 1; j < ASpectProjectInstance.Spectrums.Count; j++)
            {
                if (ASpectProjectInstance.Spectrums[j].Type == SpectrumType.OnlyRead)
                    for (int i = 0; i < ASpectProjectInstance.Spectrums[sumIndex].RealSpectrum.Length; i++)
                    {
                        ASpectProjectInstance.Spectrums[sumIndex].RealSpectrum[i] += ASpectProjectInstance.Spectrums[j].RealSpectrum[i];
                    }
            }
            // The targetIndex test skips the copy entirely when the project has only Dark and
            // OnlyRead spectra.
            for (int i = 0; targetIndex != -1 && i < ASpectProjectInstance.Spectrums[sumIndex].RealSpectrum.Length; i++)
            {
                ASpectProjectInstance.Spectrums[targetIndex].RealSpectrum[i] = ASpectProjectInstance.Spectrums[sumIndex].RealSpectrum[i] / onlyReadCount;
            }

            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
        }

        /// <summary>
        /// Starts threshold mode with the level set in the threshold dialog.
        /// </summary>
        private void startToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startToolStripMenuItem1.Enabled = false;
            stopToolStripMenuItem1.Enabled = true;
            MultiWithThreshold = true;
            SpectrumsViewerUnit.ThresholdUpdateEnable = true;
            SpectrumsViewerUnit.ThresholdLevel = MultiThreshold;
            // ThresholdTMPReady makes this run only once, so repeated starts do not add more "Last
            // Real" spectra. That spectrum is hidden, but as an OnlyRead spectrum it is counted
            // and summed by the averaging handlers.
            if (ThresholdTMPReady == false)
            {
                ThresholdTMPReady = true;
                Spectrum thresholdSpectrumTMP = new Spectrum();
                thresholdSpectrumTMP.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
                for (int i = 0; i < Spectrum.CCDPixels; i++)
                {
                    thresholdSpectrumTMP.VirtualSpectrum[i] = 0;
                }
                thresholdSpectrumTMP.pen = new System.Drawing.Pen(Color.FromArgb(64, Color.Red));
                thresholdSpectrumTMP.pen.Width = 1.0F;
                thresholdSpectrumTMP.SpectrumVisibility = false;
                thresholdSpectrumTMP.Type = SpectrumType.OnlyRead;
                thresholdSpectrumTMP.DateCreated = DateTime.Now;
                thresholdSpectrumTMP.SpectrumName = "Last Real";
                thresholdSpectrumTMP.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
                ASpectProjectInstance.Spectrums.Add(thresholdSpectrumTMP);
                SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
            }
        }

        /// <summary>
        /// Stops threshold updating in the viewer; the "Last Real" spectrum stays in the project.
        /// </summary>
        private void stopToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startToolStripMenuItem1.Enabled = true;
            stopToolStripMenuItem1.Enabled = false;
            SpectrumsViewerUnit.ThresholdUpdateEnable = false;
            MultiWithThreshold = false;
        }

        /// <summary>
        /// The dialog is filled from the viewer's config, but the accepted value goes into the
        /// application settings, which are saved to file and then announced through
        /// OnSettingsChanged.
        /// </summary>
        private void setThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MultiThresholdDialogInstance.tbThresholdLevel.Text = SpectrumsViewerUnit.Config.SpectrumsViewerUnitConfig.ThLevel.ToString();
            if (MultiThresholdDialogInstance.ShowDialog() == DialogResult.OK)
            {
                startToolStripMenuItem1.Enabled = true;
                // Convert.ToInt16 throws on text that is not a number or lies outside -32768 to
                // 32767.
                MultiThreshold = Convert.ToInt16(MultiThresholdDialogInstance.tbThresholdLevel.Text);
                ASpectAppSettingsInstance.Config.SpectrumsViewerUnitConfig.ThLevel = MultiThreshold;
                Parser parser = new Parser();
                parser.SaveAppSettingsFile(ASpectAppSettingsInstance);
                OnSettingsChangedEventArgs evnt = new OnSettingsChangedEventArgs();
                evnt.cfg = ASpectAppSettingsInstance.Config;
                OnSettingsChanged(ASpectAppSettingsInstance, evnt);
            }
        } 

        /// <summary>
        /// Only arms the autosave counter; the saving itself happens in SaveMultiTimer_Tick.
        /// </summary>
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTimeEnable = true;
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTimeEnable = false;
            // Resetting here means the next start waits a full interval before the first save.
            SaveTimerNumber = 0;
        }

        /// <summary>
        /// On OK, the interval and folder come from the dialog's properties, not from the text box
        /// set above, and the start item is enabled so autosave can begin.
        /// </summary>
        private void parametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MultiSaveDlgInstance.tbSaveTime.Text = SaveTimeInterval.ToString();
            if (MultiSaveDlgInstance.ShowDialog() == DialogResult.OK)
            {
                SaveTimeInterval = MultiSaveDlgInstance.SaveTimeInterval;
                MultiSaveLocation = MultiSaveDlgInstance.SaveMultiLocation;
                startToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Only raises the shared GlobVar flag; this handler does no measurement itself.
        /// </summary>
        private void restartMeasurementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GlobVar.TransmittanceMeasurementRestart = true;
        }

        private void radiationMeasurementOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RMOptionsDlgInstance.ShowDialog();
        }

        private void showMeasurementResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first, and the global show flag then follows its new
            // state.
            showMeasurementResultsToolStripMenuItem.Checked = !showMeasurementResultsToolStripMenuItem.Checked;
            if (showMeasurementResultsToolStripMenuItem.Checked)
                GlobVar.TransmittanceMeasurementShow = true;
            else GlobVar.TransmittanceMeasurementShow = false;
        }

        /// <summary>
        /// The dialog is filled from the viewer's current transmittance values. On OK, the settings
        /// are changed and saved to file first, then pushed to the viewer by updateTransmittance.
        /// </summary>
        private void setParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TransmitParamDlgInstance.TransmValue.Text = SpectrumsViewerUnit.SpectrumsWindowConfig.TransmValue.ToString();
            TransmitParamDlgInstance.TransmLim.Text = SpectrumsViewerUnit.SpectrumsWindowConfig.TransmLimit.ToString();
            TransmitParamDlgInstance.WaveL.Text = SpectrumsViewerUnit.SpectrumsWindowConfig.TransmWaveL.ToString();
            TransmitParamDlgInstance.WaveR.Text = SpectrumsViewerUnit.SpectrumsWindowConfig.TransmWaveR.ToString();
            if (TransmitParamDlgInstance.ShowDialog() == DialogResult.OK)
            {
                ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmValue = (float)TransmitParamDlgInstance.TrVal;
                ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmLimit = (float)TransmitParamDlgInstance.TrLim;
                ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmWaveL = (float)TransmitParamDlgInstance.WavL;
                ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmWaveR = (float)TransmitParamDlgInstance.WavR;
                FileParser.SaveAppSettingsFile(ASpectAppSettingsInstance);
                updateTransmittance();
            }
        }

        /// <summary>
        /// Copies the four transmittance values from the application settings into the viewer's
        /// window config; call it after those settings change, or the viewer keeps the old values.
        /// </summary>
        private void updateTransmittance()
        {
            SpectrumsViewerUnit.SpectrumsWindowConfig.TransmValue = ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmValue;
            SpectrumsViewerUnit.SpectrumsWindowConfig.TransmLimit = ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmLimit;
            SpectrumsViewerUnit.SpectrumsWindowConfig.TransmWaveL = ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmWaveL;
            SpectrumsViewerUnit.SpectrumsWindowConfig.TransmWaveR = ASpectAppSettingsInstance.Config.TransmittanceConfig.TransmWaveR;
        }

        /// <summary>
        /// Fits a temperature to a spectrum and shows it in a message box. The data come either
        /// from the extracted envelope or from the spectrum the user selects, and are cut to the
        /// wavelength range and minimum intensity set in the options dialog.
        /// </summary>
        private void calculateTemperatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool useExtractedSpectrum = RMOptionsDlgInstance.calc_check_extract.Checked;
            bool showBlackBodySpectrum = RMOptionsDlgInstance.calc_check_draw.Checked;
            bool isAsk = RMOptionsDlgInstance.calc_check_ask.Checked;
            bool isVinn = RMOptionsDlgInstance.calc_radio_vinn.Checked;
            float val_L_from = (float)RMOptionsDlgInstance.calc_numeric_from.Value;
            float val_L_to = (float)RMOptionsDlgInstance.calc_numeric_to.Value;
            float val_I_min = (float)RMOptionsDlgInstance.calc_numeric_minI.Value;

            // With the ask option on, the range is confirmed in a separate dialog; Cancel ends the
            // method. The accepted range is written back to the options so it becomes the next
            // default.
            if (isAsk)
            {
                CalcTemperatureDlgInstance.numeric_Lfrom.Value = (decimal)val_L_from;
                CalcTemperatureDlgInstance.numeric_Lto.Value = (decimal)val_L_to;

                if (CalcTemperatureDlgInstance.ShowDialog() != DialogResult.OK)
                    return;
                val_L_from = (float)CalcTemperatureDlgInstance.numeric_Lfrom.Value;
                val_L_to = (float)CalcTemperatureDlgInstance.numeric_Lto.Value;

                RMOptionsDlgInstance.calc_numeric_from.Value = (decimal)val_L_from;
                RMOptionsDlgInstance.calc_numeric_to.Value = (decimal)val_L_to;
            }

            float val_Tinit = (float)RMOptionsDlgInstance.fit_numeric_initT.Value; // ̊ C
            float val_Minit = (float)RMOptionsDlgInstance.fit_numeric_initM.Value;
            int val_maxIter = (int)RMOptionsDlgInstance.fit_numeric_iterations.Value;
            float val_minErr = (float)RMOptionsDlgInstance.fit_numeric_minErr.Value;
            bool isContinuous = RMOptionsDlgInstance.fit_check_continue.Checked;
            bool isAsym = RMOptionsDlgInstance.fit_check_asym.Checked;
            float val_asymCoeff = (float)RMOptionsDlgInstance.fit_numeric_asym.Value;


            float[] dataX;
            float[] dataY;

            if (useExtractedSpectrum)
            {
                // A null dataY from the extraction means no envelope is available, and the method
                // ends quietly.
                ExtractRadSpectrum(out dataY, out dataX);
                if (dataY == null)
                    return;
            }
            else
            {
                Spectrum currentSpectrum = GetSelectedSpectrumInteractive();
                if (currentSpectrum == null)
                    return;
                Calculation.spectrumToData(out dataY, out dataX, currentSpectrum);
            }

            // windowData receives the wavelength bounds, the minimum intensity and a fixed upper
            // intensity of 99999, and replaces both arrays with the kept points.
            Calculation.windowData(out dataY, out dataX, dataY, dataX, val_L_from, val_L_to, val_I_min, 99999f);
            // At least two points are needed for a line fit or a fit of two parameters; the
            // message names the data source that came up empty.
            if (dataX.Length < 2)
            {
                if (useExtractedSpectrum)
                    MessageBox.Show("В огибающей, выделенной из спектра, подходящих точек не оказалось.");
                else
                    MessageBox.Show("В выбранном спектре подходящих точек не оказалось");

                return;
            }
			
			float outputK;
			float outputM;
			float[] fccoefs;
            // In the isVinn branch, the points are converted with toVinnCoords and a line is
            // fitted; the temperature is minus the reciprocal of the first coefficient. A slope of
            // -0.0005 gives 2000.
            if (isVinn)
            {
                Calculation.toVinnCoords(out dataY, out dataX, dataY, dataX);
                fccoefs = Calculation.LinearFit(dataY, dataX);
                outputK = -1 / fccoefs[0];
                outputM = fccoefs[1];
            }
            else
            {  
                //Searching for the best approxymation:
                //by optimiser            
                float[] initParams = new float[2] { val_Tinit, val_Minit };
                // The parameter array is ordered temperature, M, while BBintensity takes them as M
                // first and temperature second. The lambdas capture dataX and dataY after
                // windowing, so they fit only the kept points.
                Func<float[], float> optiFunc;
                if (isAsym)
                {
                    optiFunc = delegate (float[] args)
                    {
                        float[] sampleY = Calculation.BBintensity(dataX, args[1], args[0]);
                        return Calculation.AsymmetricNormedSumOfSquares(dataY, sampleY, val_asymCoeff, 1f);
                    };
                }
                else
                {
                    optiFunc = delegate (float[] args)
                    {
                        float[] sampleY = Calculation.BBintensity(dataX, args[1], args[0]);
                        return Calculation.NormedSumOfSquares(dataY, sampleY);
                    };
                }

                // The optimizer stops at the iteration limit or once the objective falls below
                // val_minErr. simplexSize 25 sets how far the starting simplex spreads around the
                // initial temperature and M.
                Calculation.NelderMeadOptimizer op = new Calculation.NelderMeadOptimizer(initParams, optiFunc);
                op.minF = val_minErr;
                op.maxIterations = val_maxIter;
                op.simplexSize = 25;
                op.run();
                fccoefs = op.result();
                outputK = fccoefs[0];
                outputM = fccoefs[1];
            }

            // The black-body curve is drawn before the message box appears, so the fit can be seen
            // while the result is shown.
            if (showBlackBodySpectrum)
                drawBlackBodySpectrum(outputK, outputM);

            MessageBox.Show("T = " + outputK.ToString() + " K");
            // Continuous mode seeds the next fit with this result. Setting a NumericUpDown Value
            // outside its Minimum and Maximum throws ArgumentOutOfRangeException.
            if (isContinuous)
            {
                RMOptionsDlgInstance.fit_numeric_initT.Value = (decimal)outputK;
                RMOptionsDlgInstance.fit_numeric_initM.Value = (decimal)outputM;
            }
        }

        /// <summary>
        /// Follows the Windows Forms pattern: only on an explicit dispose are the designer
        /// components released, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
