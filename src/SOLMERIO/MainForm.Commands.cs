/*
 * Menu and toolbar handlers for the spectrometer main window: they edit the shared project
 * (ASpectProjectInstance) and its spectrum list, the app settings (ASpectAppSettingsInstance) with
 * its calibration lines and recent-project list, and the viewer's mouse mode. Device requests are
 * sent through DeviceManager, and each request is counted with AnimationStackPush. EEPROM
 * calibration is written as a count followed by pixel/wavelength pairs and read back in the same
 * order from EEPROMDataMemory. UI text is switched per language by reloading designer resources
 * through reflection and then setting the message strings. After any change to the spectrum list,
 * handlers raise a viewer event and call UpdateASpectGUI so the displayed plots and enabled
 * commands match the project.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Resources;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public partial class MainForm : Form
    {

        #region Calibration
        /// <summary>
        /// Asks for confirmation, then replaces the calibration with the two-point default and
        /// opens the calibration panel; Cancel leaves everything untouched.
        /// </summary>
        private void Calibration_Start()
        {
            if (MessageBox.Show(strCalibrationDelete, strWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // The calibration lines must be reset before the loop below, because each spectrum
                // rebuilds its calibrated data from this list.
                CreateDefaultCalibrationFactors();
                foreach (Spectrum spc in ASpectProjectInstance.Spectrums)
                {
                    // Only spectra that carry raw pixel data are recalibrated; the rest are
                    // skipped.
                    if (spc.VirtualSpectrum != null)
                        spc.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
                }
                // Raising the capture event makes the viewer redraw with the recalibrated data
                // before the panel is shown.
                SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
                SpectrumsViewerUnit.ShowCalibrationPanel();
            }
        }
        #endregion Calibration

        /// <summary>
        /// Delegates to the viewer, which owns the color meter dialog.
        /// </summary>
        private void tsbColorMeter_Click(object sender, EventArgs e)
        {
            SpectrumsViewerUnit.ShowColorMeter();
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores the viewer to its unzoomed scale; the menu item handler below does the same.
        /// </summary>
        private void tsbActualSize_Click(object sender, EventArgs e)
        {
            SpectrumsViewerUnit.ActualSize();
        }

        /// <summary>
        /// Each mode handler follows one pattern: clear every mode button, check its own, then
        /// switch the viewer's mouse function. The zoom handlers do not call MeasUnchek, which the
        /// hand and measurement handlers do.
        /// </summary>
        private void tsbZoom_Click(object sender, EventArgs e)
        {
            UnCheckMeasurementButtons();
            tsbZoom.Checked = true;
            SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Zoom);
        }

        /// <summary>
        /// Menu counterpart of the Zoom toolbar button, with identical steps.
        /// </summary>
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UnCheckMeasurementButtons();
            tsbZoom.Checked = true;
            SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Zoom);
        }

        private void actualViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SpectrumsViewerUnit.ActualSize();
        }

        /// <summary>
        /// Same steps as the Hand button, so startup code can put the viewer into pan mode without
        /// a click event.
        /// </summary>
        private void MeasModeInit()
        {
            UnCheckMeasurementButtons();
            tsbHand.Checked = true;
            MeasUnchek();
            SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Hand);
         }

        private void tsbHand_Click(object sender, EventArgs e)
        {
            UnCheckMeasurementButtons();
            tsbHand.Checked = true;
            MeasUnchek();
            SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Hand);
        }

        /// <summary>
        /// Besides the toolbar button, the matching menu item is checked so the two controls show
        /// the same mode.
        /// </summary>
        private void tsbSpectrumIndependent_Click(object sender, EventArgs e)
        {
            UnCheckMeasurementButtons();
            tsbSpectrumIndependent.Checked = true;
            MeasUnchek();
            tsmiSpectrumIndependent.Checked = true;
            SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.IndependentMeasurement);
        }

        /// <summary>
        /// Checks the toolbar button and its menu item, then puts the viewer into dependent
        /// measurement mode.
        /// </summary>
        private void tsbSpectrumDependent_Click(object sender, EventArgs e)
        {
            UnCheckMeasurementButtons();
            tsbSpectrumDependent.Checked = true;
            MeasUnchek();
            tsmiSpectrumDependent.Checked = true;
            SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.DependentMeasurement);
        }

        /// <summary>
        /// Checks the toolbar button and its menu item, then switches the viewer's mouse to manual
        /// peak picking.
        /// </summary>
        private void tsbManualPeakDetected_Click(object sender, EventArgs e)
        {
            UnCheckMeasurementButtons();
            tsbManualPeakDetected.Checked = true;
            MeasUnchek();
            tsmiManualPeakDetection.Checked = true;
            SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.ManualPeakDetection);
        }

        #region GUI
        /// <summary>
        /// Enables or disables commands to match ASpectAppStateInstance. A state with no case here
        /// leaves every control as it was, so callers must set the state before calling.
        /// </summary>
        private void UpdateASpectGUI()
        {
            switch (ASpectAppStateInstance)
            {
                // An empty project has nothing to calibrate, color-measure or compute on, so those
                // commands are disabled.
                case ASpectAppState.ProjectEmpty:
                    tsmiCreateNewProject.Enabled = false;
                    tsbCalibrationPanel.Enabled = false;
                    tsbColorMeter.Enabled = false;
                    tsbCalculator.Enabled = false;
                    tsmiShowCalibrationPanel.Enabled = false;
                    startToolStripMenuItem.Enabled = false;
                    break;
                case ASpectAppState.ProjectContainsAtLeastOneSpectrum:
                    tsmiCreateNewProject.Enabled = true;
                    tsmiSaveProjectAs.Enabled = true;
                    tsbCalibrationPanel.Enabled = true;
                    tsbColorMeter.Enabled = true;
                    tsbCalculator.Enabled = true;
                    tsmiShowCalibrationPanel.Enabled = true;
                    break;

            }
        }
        #endregion GUI

        /// <summary>
        /// Builds a fresh project that has no file location yet. Because Location is empty, the
        /// next SaveProject call opens the Save As dialog. The project is marked saved so an empty
        /// project never triggers a save prompt.
        /// </summary>
        private void CreateEmptyProject()
        {
            ASpectProjectInstance = new ASpectProject();
            ASpectProjectInstance.ProjectName = "ASpectProject";
            ASpectProjectInstance.Location = string.Empty;
            // Project format version written with the project; the hardware and firmware revisions
            // come from the last device query.
            ASpectProjectInstance.Version = 210;
            ASpectProjectInstance.HardwareRevision = HWRev;
            ASpectProjectInstance.FirmWareRevision = FWRev;
            // The state is set before UpdateASpectGUI because that method reads it.
            IsProjectSaved = true;
            ASpectAppStateInstance = ASpectAppState.ProjectEmpty;
            UpdateASpectGUI();
            //open instances
            SpectrumsViewerUnit.AP = ASpectProjectInstance;
            // The viewer and the settings dialog are given the same project object, so edits made
            // through either are seen by both.
            ASpectAppSettingsInstance.AP = ASpectProjectInstance;
        }

        /// <summary>
        /// Adds three synthetic Gaussian spectra for testing without a device. Spectrum j has
        /// height 60000/(j+1) (60000, 30000, 20000), peaks at pixel (j+1)*CCDPixels/4 and has width
        /// parameter 100 pixels. For example, one hundred pixels from the first peak the value is
        /// 60000*e^-1, about 22072. Every value fits in a ushort.
        /// </summary>
        private void GenerateTestSpectrum()
        {
            //3648 data points
            for (int j = 0; j < 3; j++)
            {
                Spectrum spc = new Spectrum();
                spc.VirtualSpectrum = new UInt16[Spectrum.CCDPixels];
                for (int i = 0; i < spc.VirtualSpectrum.Length; i++)
                {
                    // The peak position (j+1)*CCDPixels/4 uses integer division; dividing by 100.0
                    // then switches the rest of the formula to floating point. The result is
                    // truncated by the ushort cast.
                    spc.VirtualSpectrum[i] = (ushort)((60000 / (j + 1)) * Math.Exp(-(Math.Pow((((j + 1) * Spectrum.CCDPixels / 4) - (i + 1)) / 100.0, 2))));
                }
                //init graphics parameters
                switch (j)
                {
                    case 0:
                        // Alpha 64 makes the thick pens translucent, so overlapping curves stay
                        // visible.
                        spc.pen = new Pen(Color.FromArgb(64, Color.Red));
                        break;
                    case 1:
                        spc.pen = new Pen(Color.FromArgb(64, Color.Blue));
                        break;
                    case 2:
                        spc.pen = new Pen(Color.FromArgb(64, Color.Green));
                        break;
                    case 3:
                        spc.pen = new Pen(Color.FromArgb(64, Color.Orange));
                        break;
                }
                spc.pen.Width = 3;
                spc.SpectrumVisibility = true;
                spc.Type = SpectrumType.Standart;
                spc.DateCreated = DateTime.Now;
                spc.SpectrumName = "Gaussian";
                // Each test spectrum is calibrated with the current calibration lines, the same as
                // a captured one.
                spc.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
                ASpectProjectInstance.Spectrums.Add(spc);
            }
            // Selects the first generated spectrum, as the measurement and export commands act on
            // the selected spectra.
            ASpectProjectInstance.Spectrums[0].Selected = true;
            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
            ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
            UpdateASpectGUI();
        }

        /// <summary>
        /// Returns false only when the user cancels the Save As dialog. An empty Location means the
        /// project was never saved, so a file name is asked for first; otherwise the project is
        /// written back to its known path. Either way a successful save moves the path to the top
        /// of the recent list.
        /// </summary>
        private bool SaveProject()
        {
            if (ASpectProjectInstance.Location == string.Empty)
            {
                if (sfdSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    FileParser.SaveProjectAs(sfdSaveFileDialog.FileName, ASpectProjectInstance);
                    ModifyRecentProjectList(sfdSaveFileDialog.FileName);
                    IsProjectSaved = true;
                    return true;
                }
                else
                    return false;
            }
            else
            {
                FileParser.SaveProject(ASpectProjectInstance);
                ModifyRecentProjectList(ASpectProjectInstance.Location);
                IsProjectSaved = true;
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the Recent Projects submenu from the settings list, creating the list if the
        /// settings file had none. The submenu is enabled only when at least one entry exists and
        /// is never disabled here.
        /// </summary>
        private void FillRecentProjectsMenu()
        {
            tsmiRecentProjects.DropDownItems.Clear();

            if (ASpectAppSettingsInstance.Config.RecentProjects == null)
            {
                ASpectAppSettingsInstance.Config.RecentProjects = new List<string>();
            }

            foreach (string projectPath in ASpectAppSettingsInstance.Config.RecentProjects)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem(projectPath);
                // Every entry shares one click handler, which is given the clicked item as sender.
                tsmi.Click += tsmiRecentProjectsClick;
                tsmiRecentProjects.DropDownItems.Add(tsmi);
                tsmiRecentProjects.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the link state with an image-list icon: index 0 for no connection, index 1 for
        /// established. Other values leave the icon unchanged.
        /// </summary>
        private void SetConnectionStatus(ConnectionStatus cs)
        {
            switch (cs)
            {
                case ConnectionStatus.NoConnection:
                    this.tsslStatusValue.BackgroundImage = ilStatus.Images[0];
                    break;
                case ConnectionStatus.Established:
                    this.tsslStatusValue.BackgroundImage = ilStatus.Images[1];
                    break;
            }
        }

        /// <summary>
        /// Queues hardware and firmware version requests; each request adds one to the animation
        /// counter.
        /// </summary>
        private void GetStatus()
        {
            DeviceManager.GetHardWareVersion();
            AnimationStackPush();
            DeviceManager.GetFirmWareVersion();
            AnimationStackPush();
        }

        #region EEPROM
        /// <summary>
        /// Requests the 32 EEPROM words from address 64 up to 126 in steps of 2, which covers the
        /// calibration block written below. Each read is counted with one push.
        /// </summary>
        private void ReadCalibrationFromEEPROM()
        {
            for (ushort i = 64; i < 128; i += 2)
            {
                DeviceManager.ReadWordFromEEPROM(i);
                AnimationStackPush();
            }
        }

        /// <summary>
        /// Writes the calibration to EEPROM: the line count at address 64, then for line k the
        /// pixel number at 66+4k and the wavelength times ten at 68+4k. The count is capped at 10,
        /// so the last pair ends at address 106, inside the block that ReadCalibrationFromEEPROM
        /// fetches.
        /// </summary>
        private void WriteCalibrationToEEPROM()
        {
            ushort cnt;
            cnt = (ushort)ASpectAppSettingsInstance.CalibrationLinesList.Count;
            if (cnt > 10)
                cnt = 10;
            DeviceManager.WriteWordToEEPROM(64, cnt);
            AnimationStackPush();
            ushort index = 0;
            foreach (CalibrationLine cl in ASpectAppSettingsInstance.CalibrationLinesList)
            {
                DeviceManager.WriteWordToEEPROM((ushort)(66 + index * 4), (ushort)(cl.PxNum));
                AnimationStackPush();
                // Storing wavelength*10 keeps one decimal as an integer; the cast truncates, so
                // 546.17 nm becomes 5461 and reads back as 546.1.
                DeviceManager.WriteWordToEEPROM((ushort)(66 + index * 4 + 2), (ushort)(cl.WaveLength * 10));
                AnimationStackPush();
                index++;
                // Stops after cnt pairs, so only the first 10 lines are written when the list is
                // longer.
                if (index >= cnt)
                    break;
            }

        }

        /// <summary>
        /// Rebuilds the calibration lines from EEPROMDataMemory, using the same layout the writer
        /// uses: a count, then pixel/wavelength-times-ten pairs. A count below 2 or above 10 is
        /// treated as invalid and the two-point default is used instead. Pairs whose pixel is
        /// outside the sensor are dropped, so the final list can hold fewer lines than the count.
        /// </summary>
        private void CreateCalibrationFactors()
        {
            ASpectAppSettingsInstance.CalibrationLinesList = new List<CalibrationLine>();
            ushort cnt = EEPROMDataMemory[32];
            if (cnt >= 2 && cnt <= 10)
            {
                for (ushort i = 0; i < cnt; i++)
                {
                    CalibrationLine cl = new CalibrationLine();
                    cl.PxNum = EEPROMDataMemory[33 + i * 2];
                    // Divides by 10 to undo the scaling used on write; for example, a stored 5461
                    // gives 546.1.
                    cl.WaveLength = Convert.ToSingle(EEPROMDataMemory[33 + i * 2 + 1]) / 10.0F;
                    if (cl.PxNum < Spectrum.CCDPixels)
                        ASpectAppSettingsInstance.CalibrationLinesList.Add(cl);
                }
            }
            else
                CreateDefaultCalibrationFactors();

        }

        /// <summary>
        /// Replaces the list with two points that map pixel 0 to 180 and the last pixel to 1079.9.
        /// This clears the existing list object in place instead of creating a new one.
        /// </summary>
        private void CreateDefaultCalibrationFactors()
        {
            ASpectAppSettingsInstance.CalibrationLinesList.Clear();
            CalibrationLine cl = new CalibrationLine(0, 180);
            ASpectAppSettingsInstance.CalibrationLinesList.Add(cl);
            cl = new CalibrationLine(Spectrum.CCDPixels - 1, 1079.9F);
            ASpectAppSettingsInstance.CalibrationLinesList.Add(cl);
        }
        #endregion EEPROM

        /// <summary>
        /// Moves projectPath to the front of the recent list and keeps at most 10 entries. For
        /// example, [A,B,C] given B becomes [A,C], then reversed [C,A], then [C,A,B], then reversed
        /// again [B,A,C]. The list must already exist; FillRecentProjectsMenu creates it when it is
        /// null.
        /// </summary>
        private void ModifyRecentProjectList(string projectPath)
        {
            int index = -1;
            // If the path appears more than once, only the last match is removed.
            for (int i = 0; i < ASpectAppSettingsInstance.Config.RecentProjects.Count; i++)
            {
                if (projectPath == ASpectAppSettingsInstance.Config.RecentProjects[i])
                    index = i;
            }
            if (index != -1)
                ASpectAppSettingsInstance.Config.RecentProjects.RemoveAt(index);

            ASpectAppSettingsInstance.Config.RecentProjects.Reverse();
            ASpectAppSettingsInstance.Config.RecentProjects.Add(projectPath);
            ASpectAppSettingsInstance.Config.RecentProjects.Reverse();
            // The list grows by at most one per call, so removing a single item at index 10 brings
            // it back to 10.
            if (ASpectAppSettingsInstance.Config.RecentProjects.Count > 10)
                ASpectAppSettingsInstance.Config.RecentProjects.RemoveAt(10);
            FillRecentProjectsMenu();
            // The refreshed list is saved to the settings file right away.
            FileParser.SaveAppSettingsFile(ASpectAppSettingsInstance);
        }

        /// <summary>
        /// Counts outstanding device requests; each DeviceManager call in this file is followed by
        /// exactly one push.
        /// </summary>
        private void AnimationStackPush()
        {
            AnimationStackDeep++;
        }

        /// <summary>
        /// Decrements the counter but never below zero, so extra pops leave it at zero.
        /// </summary>
        private void AnimationStackPop()
        {
            if (AnimationStackDeep > 0)
            {
                AnimationStackDeep--;
            }
        }

        /// <summary>
        /// Clears every mouse-mode toolbar button so the caller can check exactly one.
        /// </summary>
        private void UnCheckMeasurementButtons()
        {
            tsbZoom.Checked = false;
            tsbHand.Checked = false;
            tsbSpectrumIndependent.Checked = false;
            tsbSpectrumDependent.Checked = false;
            tsbManualPeakDetected.Checked = false;
        }

        #region SettingsMenu

        /// <summary>
        /// Runs UpdateData before showing the settings dialog. On OK the settings are saved to file
        /// and OnSettingsChanged is raised with the new config. On Cancel, UpdateData runs again
        /// and nothing is saved or raised.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ASpectAppSettingsInstance.UpdateData();
            if (ASpectAppSettingsInstance.ShowDialog() == DialogResult.OK)
            {
                Parser ps = new Parser();
                ps.SaveAppSettingsFile(ASpectAppSettingsInstance);
                OnSettingsChangedEventArgs e1 = new OnSettingsChangedEventArgs();
                e1.cfg = ASpectAppSettingsInstance.Config;
                OnSettingsChanged(this.ASpectAppSettingsInstance, e1);
            }
            else
            {
                ASpectAppSettingsInstance.UpdateData();
            }
        }

        /// <summary>
        /// Switches the UI to English, reapplies all texts and saves the choice to the settings
        /// file.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ASpectAppSettingsInstance.Config.Lang = UILang.Eng;
            LocalizeApp();
            Parser ps = new Parser();
            ps.SaveAppSettingsFile(ASpectAppSettingsInstance);
        }

        /// <summary>
        /// Switches the UI to Russian, reapplies all texts and saves the choice to the settings
        /// file.
        /// </summary>
        private void russianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ASpectAppSettingsInstance.Config.Lang = UILang.Rus;
            LocalizeApp();
            Parser ps = new Parser();
            ps.SaveAppSettingsFile(ASpectAppSettingsInstance);

        }

        /// <summary>
        /// First reloads designer texts for the new culture, then sets the message strings used in
        /// dialogs and message boxes, then lets each dialog and viewer module localize its own
        /// texts. A language with no case here keeps the current strings but still runs the
        /// per-dialog calls.
        /// </summary>
        private void LocalizeApp()
        {
            switch (ASpectAppSettingsInstance.Config.Lang)
            {
                case UILang.Eng:
                    toolStripDropDownButton1.Image = global::SOLMERIO.Properties.Resources.Eng1;
                    switchLanguge(ci_en);
                    strWarning = "Warning";
                    strError = "Error";
                    strCheckConnect = "Check Device Connection!";
                    strNoCommPorts = "Communication port not found";
                    strSaveProject = "Save Current Project?";
                    strTimeout = "Timeout! Try to execute command again!";
                    strInvalidCRC = "Invalid CRC! Try to execute command again!";
                    strConnFailed = "Connection Failed! Check Device Connection!";
                    strUnknownErr = "Unknown Error! Check Device Connection!";
                    strInvalidPrgFile = "Invalid Project File!";
                    strFileNotExist = "File does not exist!";
                    strGetSensFirst = "Get sensitivity and temperature at first!";
                    strCalibrationDelete = "Are you sure? Existing calibration will be deleted!";
                    // A SaveFileDialog filter string: the display text and the pattern alternate,
                    // separated by '|'.
                    strExportFilter = "Text Files |*.txt|All Files|*.*";
                    strAbout = "About";

                    break;
                case UILang.Rus:
                    toolStripDropDownButton1.Image = global::SOLMERIO.Properties.Resources.Rus1;
                    switchLanguge(ci_ru);
                    strWarning = "Предупреждение";
                    strError = "Ошибка";
                    strCheckConnect = "Проверьте подключение прибора!";
                    strNoCommPorts = "Не найдено ни одного коммуникационного порта!";
                    strSaveProject = "Сохранить текущий проект?";
                    strTimeout = "Таймаут! Попробуйте повторить команду!";
                    strInvalidCRC = "Неправильная контрольная сумма! Попробуйте повторить команду!";
                    strConnFailed = "Ошибка связи! Проверьте подключение прибора!";
                    strUnknownErr = "Неизвестная ошибка! Проверьте подключение прибора!";
                    strInvalidPrgFile = "Неправильный файл проекта!";
                    strFileNotExist = "Файл не существует!";
                    strGetSensFirst = "Сначала получите температуру и чувствительность!";
                    strCalibrationDelete = "Вы уверены? Существующая калибровка будет удалена!";
                    strExportFilter = "Текстовый файл |*.txt|Все файлы|*.*";
                    strAbout = "О программе";
                    break;
            }
            // Each LocalizeDlg call receives the language enum, separate from the culture-based
            // resource reload done in switchLanguge.
            SetSensetivityDlgInstance.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            SetTemperatureDlgInstance.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            SetBBTemperatureDlgInstance.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            ASpectAppSettingsInstance.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            SpectrumsViewerUnit.CM.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            SpectrumsViewerUnit.LocalizeModule(ASpectAppSettingsInstance.Config.Lang);
            SpectrumsViewerUnit.SC.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            SpectrumsViewerUnit.ET.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            SpectrumsViewerUnit.TF.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            SpectrumsViewerUnit.TS.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            TransmitParamDlgInstance.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            MultiSaveDlgInstance.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
            MultiThresholdDialogInstance.LocalizeDlg(ASpectAppSettingsInstance.Config.Lang);
        }


        /// <summary>
        /// Reloads resource texts and locations for the main form and each dialog it owns, using
        /// the given culture.
        /// </summary>
        internal void switchLanguge(CultureInfo cult)
        {
            localizeForm(this, cult);
            localizeForm(SetSensetivityDlgInstance, cult);
            localizeForm(SetTemperatureDlgInstance, cult);
            localizeForm(SetBBTemperatureDlgInstance, cult);

            localizeForm(ASpectAppSettingsInstance, cult);
            localizeForm(SpectrumsViewerUnit.CM, cult);
            localizeForm(SpectrumsViewerUnit.ssnd, cult);

            localizeForm(SpectrumsViewerUnit.SC, cult);
            localizeForm(SpectrumsViewerUnit.ET, cult);
            localizeForm(SpectrumsViewerUnit.TF, cult);
            localizeForm(SpectrumsViewerUnit.TS, cult);
            localizeForm(TransmitParamDlgInstance, cult);
            localizeForm(MultiSaveDlgInstance, cult);
            localizeForm(MultiThresholdDialogInstance, cult);
        }
        #endregion

        /// <summary>
        /// Reapplies the designer resources for one culture through reflection. For each private
        /// instance field declared on the form's own type whose type has a Text or Location
        /// property, it looks up the resource named "field.Property" and assigns it. It then does
        /// the same for the form itself through "$this.Property". Fields that are null, or that
        /// have no resource entry, are skipped.
        /// </summary>
        public void localizeForm(Form someForm, CultureInfo cultureInfo)
        {
            Type formType = someForm.GetType();
            ResourceManager resMgr = new ResourceManager(formType);
            string[] props = new string[] { "Text", "Location" };
            foreach (string propName in props)
            {
                // DeclaredOnly limits the search to controls declared by this form type, not by
                // its base classes.
                FieldInfo[] fields = formType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                foreach (FieldInfo field in fields)
                {
                    PropertyInfo propertyInfo = field.FieldType.GetProperty(propName);
                    if (propertyInfo != null)
                    {
                        // Resource keys follow the designer naming scheme of field name, a dot,
                        // and the property name; a missing key comes back as null.
                        object resValue = resMgr.GetObject(field.Name + "." + propertyInfo.Name, cultureInfo);
                        if (resValue != null)
                        {
                            object instance = field.GetValue(someForm);
                            if (instance != null)
                            {
                                propertyInfo.SetValue(instance, resValue, null);
                            }
                        }
                    }
                }
                PropertyInfo propInfo = formType.GetProperty(propName);
                if (propInfo != null)
                {
                    object resValue = resMgr.GetObject("$this." + propInfo.Name, cultureInfo);
                    if (resValue != null)
                    {
                        propInfo.SetValue(someForm, resValue, null);
                    }
                }
            }
        }

        /// <summary>
        /// Imports a spectrum from a text file. The parsed values are truncated into the ushort
        /// pixel array, so the file must provide at least CCDPixels values. The new spectrum
        /// becomes the only selected one, and the project is marked unsaved.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Spectrum is created before the dialog opens; if the user cancels it is simply
            // discarded.
            Spectrum spc = new Spectrum();
            if (ofdOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Parser ps = new Parser();
                spc.RealSpectrum = ps.ConvertLampTXTtoRealSpectrum(ofdOpenFileDialog.FileName);
                spc.VirtualSpectrum = new UInt16[Spectrum.CCDPixels];
                for (int i = 0; i < spc.VirtualSpectrum.Length; i++)
                {
                    spc.VirtualSpectrum[i] = (ushort)spc.RealSpectrum[i];
                }
                spc.Selected = true;
                spc.pen = new Pen(Color.CadetBlue);
                spc.SpectrumVisibility = true;
                spc.Type = SpectrumType.Standart;
                spc.DateCreated = DateTime.Now;
                spc.Sensitivity = 1;
                spc.CCDTemperature = 20;
                spc.SpectrumName = "NoName";
                ASpectProjectInstance.Spectrums.Add(spc);
                // Deselects every spectrum except the one just added, which is the last in the
                // list.
                for (int i = 0; i < ASpectProjectInstance.Spectrums.Count - 1; i++)
                    ASpectProjectInstance.Spectrums[i].Selected = false;
                ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
                IsProjectSaved = false;
            }
            // The viewer refresh and the GUI update also run when the dialog was cancelled.
            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnLoadEvent);
            UpdateASpectGUI();
        }

        /// <summary>
        /// Temporarily swaps in the text-export filter and restores the previous filter afterwards,
        /// because the same dialog is used for saving projects. Each selected spectrum is passed
        /// the same chosen file name.
        /// </summary>
        private void Export(object sender, EventArgs e)
        {

            String filter_bak = sfdSaveFileDialog.Filter;
            sfdSaveFileDialog.Filter = strExportFilter;
            if (sfdSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Parser ps = new Parser();
                foreach (Spectrum spc in ASpectProjectInstance.Spectrums)
                {
                    if (spc.Selected)
                        ps.ExportToTXT(sfdSaveFileDialog.FileName, spc);
                }
            }
            sfdSaveFileDialog.Filter = filter_bak;

        }		

        /// <summary>
        /// Same flow as Export, but writes each selected spectrum through the pixel-based text
        /// export.
        /// </summary>
        private void ExportPix(object sender, EventArgs e)
        {

            String filter_bak = sfdSaveFileDialog.Filter;
            sfdSaveFileDialog.Filter = strExportFilter;
            if (sfdSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Parser ps = new Parser();
                foreach (Spectrum spc in ASpectProjectInstance.Spectrums)
                {
                    if (spc.Selected)
                        ps.ExportToTXT_Pixel(sfdSaveFileDialog.FileName, spc);
                }
            }
            sfdSaveFileDialog.Filter = filter_bak;

        }
        /// <summary>
        /// Menu entry that reuses Export.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export(sender, e);
        }

        /// <summary>
        /// Toggles reference mode. Turning it off removes every Reference spectrum. Turning it on
        /// adds a hidden Reference copy of each selected spectrum and calls CreateReference once
        /// per copy. If nothing is selected, the menu item stays unchecked.
        /// </summary>
        private void referenceSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (referenceSpectrumToolStripMenuItem.Checked)
            {
                referenceSpectrumToolStripMenuItem.Checked = false;
                ASpectAppSettingsInstance.Config.Reference.IsEnabled = false;
                // Iterates backwards so that removing an item does not shift the entries still to
                // be checked.
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.Reference)
                    {
                        ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]);
                    }
                }
            }
            else
            {
                // Copies are appended after the starting index, so the backward loop never visits
                // them.
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Selected)
                    {
                        Spectrum spc = new Spectrum();
                        spc.Copy(ASpectProjectInstance.Spectrums[i]);
                        spc.Type = SpectrumType.Reference;
                        spc.SpectrumVisibility = false;
                        this.ASpectProjectInstance.Spectrums.Add(spc);
                        referenceSpectrumToolStripMenuItem.Checked = true;
                        ASpectAppSettingsInstance.Config.Reference.IsEnabled = true;
                        ASpectAppSettingsInstance.CreateReference();
                    }
                }
            }
        }

        /// <summary>
        /// Toggles statistics mode. Turning it off removes every spectrum of the six statistic
        /// types and resets StatNum. Turning it on replaces each selected spectrum with six
        /// statistic spectra followed by a copy of the original.
        /// </summary>
        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (statisticsToolStripMenuItem.Checked == true)
            {
                statisticsToolStripMenuItem.Checked = false;
                ASpectAppSettingsInstance.Config.Statistic = false;
                StatNum = 0;
                // One backward pass per statistic type; iterating backwards keeps removal from
                // skipping entries.
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatAver)
                    { ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]); }
                }
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatAverFull)
                    { ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]); }
                }
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatMax)
                    { ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]); }
                }
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatMin)
                    { ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]); }
                }
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatSDevMax)
                    { ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]); }
                }
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatSDevMin)
                    { ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]); }
                }
            }
            else
            {
                // The menu is checked even when no spectrum is selected, in which case nothing is
                // added.
                this.statisticsToolStripMenuItem.Checked = true;
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    if (ASpectProjectInstance.Spectrums[i].Selected)
                    {
                        // Both copies are taken before the original is removed; selectedCopy is
                        // added back last, so the original ends up after its statistic spectra.
                        Spectrum selectedCopy = new Spectrum();
                        selectedCopy.Copy(ASpectProjectInstance.Spectrums[i]);
                        Spectrum statSpectrum = new Spectrum();
                        statSpectrum.Copy(ASpectProjectInstance.Spectrums[i]);
                        ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]);
                        // Full average and low-deviation curves start hidden; average, max, min
                        // and high-deviation curves start visible. The colors group them: gray for
                        // averages, blue for max/min, green for deviations.
                        statSpectrum.Type = SpectrumType.StatAverFull;
                        statSpectrum.pen = new Pen(Color.LightGray);
                        statSpectrum.SpectrumVisibility = false;
                        statSpectrum.SpectrumName = "StatAverageFull";
                        ASpectProjectInstance.Spectrums.Add(statSpectrum);

                        statSpectrum = new Spectrum();
                        statSpectrum.Copy(selectedCopy);
                        statSpectrum.Type = SpectrumType.StatAver;
                        statSpectrum.pen = new Pen(Color.LightGray);
                        statSpectrum.SpectrumName = "StatAverage";
                        statSpectrum.SpectrumVisibility = true;
                        ASpectProjectInstance.Spectrums.Add(statSpectrum);

                        statSpectrum = new Spectrum();
                        statSpectrum.Copy(selectedCopy);
                        statSpectrum.Type = SpectrumType.StatMax;
                        statSpectrum.pen = new Pen(Color.LightBlue);
                        statSpectrum.SpectrumName = "StatMax";
                        statSpectrum.SpectrumVisibility = true;
                        ASpectProjectInstance.Spectrums.Add(statSpectrum);
                        statSpectrum = new Spectrum();
                        statSpectrum.Copy(selectedCopy);
                        statSpectrum.Type = SpectrumType.StatMin;
                        statSpectrum.pen = new Pen(Color.LightBlue);
                        statSpectrum.SpectrumVisibility = true;
                        statSpectrum.SpectrumName = "StatMin";
                        ASpectProjectInstance.Spectrums.Add(statSpectrum);
                        statSpectrum = new Spectrum();
                        statSpectrum.Copy(selectedCopy);
                        statSpectrum.Type = SpectrumType.StatSDevMax;
                        statSpectrum.pen = new Pen(Color.LightGreen);
                        statSpectrum.SpectrumVisibility = true;
                        statSpectrum.SpectrumName = "StatSDevMax";
                        ASpectProjectInstance.Spectrums.Add(statSpectrum);
                        statSpectrum = new Spectrum();
                        statSpectrum.Copy(selectedCopy);
                        statSpectrum.Type = SpectrumType.StatSDevMin;
                        statSpectrum.pen = new Pen(Color.LightGreen);
                        statSpectrum.SpectrumName = "StatSDevMin";
                        statSpectrum.SpectrumVisibility = false;
                        ASpectProjectInstance.Spectrums.Add(statSpectrum);
                        this.ASpectProjectInstance.Spectrums.Add(selectedCopy);
                        this.ASpectAppSettingsInstance.Config.Statistic = true;
                        StatNum = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the document to the chosen printer; Print raises PrintPage, which draws the viewer
        /// contents.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                printDocument.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                printDocument.Print();
            }
        }

        /// <summary>
        /// Delegates page drawing to the viewer.
        /// </summary>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            SpectrumsViewerUnit.SpectrumsWindow_Print(sender, e);
        }

        private void setToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void measurementToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads another project file and appends its spectra to the current project instead of
        /// replacing it. Afterwards only the last spectrum is selected, the project is marked
        /// unsaved, and the added file goes to the top of the recent list. A file that fails to
        /// load shows an error and changes nothing.
        /// </summary>
        private void addProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ofdOpenProject.ShowDialog() == DialogResult.OK)
            {
                if (FileParser.LoadProject(ofdOpenProject.FileName, out ASpectProjectInstanceADD) == true)
                {
                    // The state is set before UpdateASpectGUI, which reads it further down.
                    ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
                    for (int i = 0; i < ASpectProjectInstanceADD.Spectrums.Count; i++) { ASpectProjectInstance.Spectrums.Add(ASpectProjectInstanceADD.Spectrums[i]); }
                    // The settings dialog is pointed at the project again after the merge.
                    ASpectAppSettingsInstance.AP = ASpectProjectInstance;
                    IsProjectSaved = false;
                    for (int i = 0; i < ASpectProjectInstance.Spectrums.Count; i++)
                    {
                        ASpectProjectInstance.Spectrums[i].Selected = false;
                    }
                    // The Count check guards the last-index access when both projects are empty.
                    if (ASpectProjectInstance.Spectrums.Count > 0)
                        ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].Selected = true;
                    SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnOpenProjectEvent);
                    UpdateASpectGUI();
                    ModifyRecentProjectList(ofdOpenProject.FileName);
                }
                else
                {
                    MessageBox.Show(strInvalidPrgFile, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Toggles the menu check and mirrors it into GlobVar.EnableSend as 1 or 0.
        /// </summary>
        private void enableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            enableToolStripMenuItem.Checked = !enableToolStripMenuItem.Checked;
            if (enableToolStripMenuItem.Checked)
                GlobVar.EnableSend = 1;
            else
                GlobVar.EnableSend = 0;
        }

        /// <summary>
        /// Refreshes the list of serial ports for sending, leaving out the port held in
        /// GlobVar.ConnectPort. The selection and open flags are reset to 0 until the user picks a
        /// port again. The prompt text is chosen from the current language.
        /// </summary>
        private void cOMPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PortNames = SerialPort.GetPortNames();
            toolStripComBox.Enabled = true;
            toolStripComBox.Items.Clear();
            toolStripComBox.SelectedItem = -1;
            GlobVar.ComSelected = 0;
            GlobVar.ComOpened = 0;
            if (ASpectAppSettingsInstance.Config.Lang == UILang.Eng)
            {
                toolStripComBox.Text = "Choose port"; //Выберите порт
            }
            if (ASpectAppSettingsInstance.Config.Lang == UILang.Rus)
            {
                toolStripComBox.Text = "Выберите порт"; //Выберите порт
            }
            for (int i = 0; i < PortNames.Length; i++)
            {
                if (PortNames[i] != GlobVar.ConnectPort)
                {
                    toolStripComBox.Items.Add(PortNames[i]);
                }
            }
        }

        /// <summary>
        /// Ignores negative indexes, as happens when nothing is selected. Otherwise it records the
        /// chosen port name for sending and sets the selected flag.
        /// </summary>
        private void toolStripComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripComBox.SelectedIndex < 0)
                return;
            GlobVar.ComSelected = 1;
            GlobVar.SendPort = Convert.ToString(toolStripComBox.SelectedItem);
        }
    }
}
