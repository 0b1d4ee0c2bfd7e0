namespace SOLMERIO
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ofdOpenProject = new System.Windows.Forms.OpenFileDialog();
            this.sfdSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ofdOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ilStatus = new System.Windows.Forms.ImageList(this.components);
            this.SystemTimer = new System.Windows.Forms.Timer(this.components);
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.tsToolBar = new System.Windows.Forms.ToolStrip();
            this.tsbNewProject = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenProject = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveProject = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCalibrationPanel = new System.Windows.Forms.ToolStripButton();
            this.tsbColorMeter = new System.Windows.Forms.ToolStripButton();
            this.tsbElements = new System.Windows.Forms.ToolStripButton();
            this.tsbCalculator = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbActualSize = new System.Windows.Forms.ToolStripButton();
            this.tsbZoom = new System.Windows.Forms.ToolStripButton();
            this.tsbHand = new System.Windows.Forms.ToolStripButton();
            this.tsbSpectrumIndependent = new System.Windows.Forms.ToolStripButton();
            this.tsbSpectrumDependent = new System.Windows.Forms.ToolStripButton();
            this.tsbManualPeakDetected = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSingleSpectrumMode = new System.Windows.Forms.ToolStripButton();
            this.tsbContinuousMode = new System.Windows.Forms.ToolStripButton();
            this.tsbSensetivity = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.ssStatusStrip = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStatusValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPortValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSensetivity = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSensetivityValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTemperature = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTemperatureValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.addProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRecentProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toLocalDeviceviaUSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toRemoteDeviceviaTCPIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGetTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensetivity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGetSensetivity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetSensetivity = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.sendResultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOMPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComBox = new System.Windows.Forms.ToolStripComboBox();
            this.enableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.deviceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpectrumMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGetSingleSpectrum = new System.Windows.Forms.ToolStripMenuItem();
            this.multiSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiSpectrumSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiSpetrumWithThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.startToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.multiSpectrumWithAveragingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.normalizedSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGetDarkSpectrum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.calculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referenceSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTest = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeasurements = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLA = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpectrumIndependent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpectrumDependent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManualPeakDetection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColorMeter = new System.Windows.Forms.ToolStripMenuItem();
            this.thinFilmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableAnalisysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.theoreticalSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTheoretReflect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTheoretTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemTheoretFilmDB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTheoretFilmN = new System.Windows.Forms.ToolStripMenuItem();
            this.filmNFromTheRealToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemTheoretSubstrDB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTheoretSubstrN = new System.Windows.Forms.ToolStripMenuItem();
            this.substrateNFromTheRealMeasurementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemTheoretThickness = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemTheoretGenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTheoretRegenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.measurementFilmParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasReflect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemMeasFilmDB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasFilmN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasFilmMeas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemMeasSubstrDB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasSubstrN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasSubstrMeas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.calculateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createBlackBodySpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radiationMeasurementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractRadiationSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculateTemperatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radiationMeasurementOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transmittanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMeasurementResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartMeasurementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.setParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowCalibrationPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiElementsTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveMultiTimer = new System.Windows.Forms.Timer(this.components);
            this.SpectrumsViewerUnit = new SOLMERIO.SpectrumsViewer();
            this.tsToolBar.SuspendLayout();
            this.ssStatusStrip.SuspendLayout();
            this.msMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ofdOpenProject
            // 
            resources.ApplyResources(this.ofdOpenProject, "ofdOpenProject");
            // 
            // sfdSaveFileDialog
            // 
            resources.ApplyResources(this.sfdSaveFileDialog, "sfdSaveFileDialog");
            // 
            // ofdOpenFileDialog
            // 
            resources.ApplyResources(this.ofdOpenFileDialog, "ofdOpenFileDialog");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // ilStatus
            // 
            this.ilStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatus.ImageStream")));
            this.ilStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatus.Images.SetKeyName(0, "NoConnectionImage.png");
            this.ilStatus.Images.SetKeyName(1, "ConnectionEstablishedImage.png");
            this.ilStatus.Images.SetKeyName(2, "WaitImage01.png");
            this.ilStatus.Images.SetKeyName(3, "WaitImage02.png");
            this.ilStatus.Images.SetKeyName(4, "WaitImage03.png");
            this.ilStatus.Images.SetKeyName(5, "WaitImage04.png");
            // 
            // SystemTimer
            // 
            this.SystemTimer.Interval = 10000;
            this.SystemTimer.Tick += new System.EventHandler(this.SystemTimer_Tick);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // tsToolBar
            // 
            resources.ApplyResources(this.tsToolBar, "tsToolBar");
            this.tsToolBar.BackColor = System.Drawing.SystemColors.Control;
            this.tsToolBar.BackgroundImage = global::SOLMERIO.Properties.Resources.ToolStripBackGround;
            this.tsToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsToolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewProject,
            this.tsbOpenProject,
            this.tsbSaveProject,
            this.tsbExport,
            this.toolStripSeparator7,
            this.tsbSettings,
            this.toolStripSeparator3,
            this.tsbCalibrationPanel,
            this.tsbColorMeter,
            this.tsbElements,
            this.tsbCalculator,
            this.toolStripSeparator4,
            this.tsbActualSize,
            this.tsbZoom,
            this.tsbHand,
            this.tsbSpectrumIndependent,
            this.tsbSpectrumDependent,
            this.tsbManualPeakDetected,
            this.toolStripSeparator5,
            this.tsbSingleSpectrumMode,
            this.tsbContinuousMode,
            this.tsbSensetivity,
            this.toolStripSeparator6,
            this.tsbHelp});
            this.tsToolBar.Name = "tsToolBar";
            this.tsToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsbNewProject
            // 
            this.tsbNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewProject.Image = global::SOLMERIO.Properties.Resources.NewProjectImage32x32;
            resources.ApplyResources(this.tsbNewProject, "tsbNewProject");
            this.tsbNewProject.Name = "tsbNewProject";
            this.tsbNewProject.Click += new System.EventHandler(this.tsmiCreateNewProject_Click);
            // 
            // tsbOpenProject
            // 
            this.tsbOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenProject.Image = global::SOLMERIO.Properties.Resources.OpenProjectImage32x32;
            resources.ApplyResources(this.tsbOpenProject, "tsbOpenProject");
            this.tsbOpenProject.Name = "tsbOpenProject";
            this.tsbOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // tsbSaveProject
            // 
            resources.ApplyResources(this.tsbSaveProject, "tsbSaveProject");
            this.tsbSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveProject.Image = global::SOLMERIO.Properties.Resources.SaveProjectimage32x32;
            this.tsbSaveProject.Name = "tsbSaveProject";
            this.tsbSaveProject.Click += new System.EventHandler(this.tsbSaveProject_Click);
            // 
            // tsbExport
            // 
            resources.ApplyResources(this.tsbExport, "tsbExport");
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsbSettings
            // 
            this.tsbSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSettings.Image = global::SOLMERIO.Properties.Resources.SettingsImage32x32;
            resources.ApplyResources(this.tsbSettings, "tsbSettings");
            this.tsbSettings.Name = "tsbSettings";
            this.tsbSettings.Click += new System.EventHandler(this.tsbSettings_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbCalibrationPanel
            // 
            this.tsbCalibrationPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCalibrationPanel.Image = global::SOLMERIO.Properties.Resources.CalibrationImage32x32;
            resources.ApplyResources(this.tsbCalibrationPanel, "tsbCalibrationPanel");
            this.tsbCalibrationPanel.Name = "tsbCalibrationPanel";
            this.tsbCalibrationPanel.Click += new System.EventHandler(this.tsbCalibrationPanel_Click);
            // 
            // tsbColorMeter
            // 
            this.tsbColorMeter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbColorMeter.Image = global::SOLMERIO.Properties.Resources.ColorMeterImage32x32;
            resources.ApplyResources(this.tsbColorMeter, "tsbColorMeter");
            this.tsbColorMeter.Name = "tsbColorMeter";
            this.tsbColorMeter.Click += new System.EventHandler(this.tsbColorMeter_Click);
            // 
            // tsbElements
            // 
            this.tsbElements.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbElements.Image = global::SOLMERIO.Properties.Resources.ElementsImage32x32;
            resources.ApplyResources(this.tsbElements, "tsbElements");
            this.tsbElements.Name = "tsbElements";
            this.tsbElements.Click += new System.EventHandler(this.tsbElements_Click);
            // 
            // tsbCalculator
            // 
            this.tsbCalculator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCalculator.Image = global::SOLMERIO.Properties.Resources.CalculatorImage32x32;
            resources.ApplyResources(this.tsbCalculator, "tsbCalculator");
            this.tsbCalculator.Name = "tsbCalculator";
            this.tsbCalculator.Click += new System.EventHandler(this.tsbShowCalculator_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsbActualSize
            // 
            this.tsbActualSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbActualSize.Image = global::SOLMERIO.Properties.Resources.ActualSizeImage32x32;
            resources.ApplyResources(this.tsbActualSize, "tsbActualSize");
            this.tsbActualSize.Name = "tsbActualSize";
            this.tsbActualSize.Click += new System.EventHandler(this.tsbActualSize_Click);
            // 
            // tsbZoom
            // 
            this.tsbZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoom.Image = global::SOLMERIO.Properties.Resources.ZoomRegionImage32x32;
            resources.ApplyResources(this.tsbZoom, "tsbZoom");
            this.tsbZoom.Name = "tsbZoom";
            this.tsbZoom.Click += new System.EventHandler(this.tsbZoom_Click);
            // 
            // tsbHand
            // 
            this.tsbHand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHand.Image = global::SOLMERIO.Properties.Resources.MeasurementHand32x32;
            resources.ApplyResources(this.tsbHand, "tsbHand");
            this.tsbHand.Name = "tsbHand";
            this.tsbHand.Click += new System.EventHandler(this.tsbHand_Click);
            // 
            // tsbSpectrumIndependent
            // 
            this.tsbSpectrumIndependent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSpectrumIndependent.Image = global::SOLMERIO.Properties.Resources.MeasurementIndependent32x32;
            resources.ApplyResources(this.tsbSpectrumIndependent, "tsbSpectrumIndependent");
            this.tsbSpectrumIndependent.Name = "tsbSpectrumIndependent";
            this.tsbSpectrumIndependent.Click += new System.EventHandler(this.tsbSpectrumIndependent_Click);
            // 
            // tsbSpectrumDependent
            // 
            this.tsbSpectrumDependent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSpectrumDependent.Image = global::SOLMERIO.Properties.Resources.MeasurementDependent32x32;
            resources.ApplyResources(this.tsbSpectrumDependent, "tsbSpectrumDependent");
            this.tsbSpectrumDependent.Name = "tsbSpectrumDependent";
            this.tsbSpectrumDependent.Click += new System.EventHandler(this.tsbSpectrumDependent_Click);
            // 
            // tsbManualPeakDetected
            // 
            this.tsbManualPeakDetected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbManualPeakDetected.Image = global::SOLMERIO.Properties.Resources.MeasurementPeak32x32;
            resources.ApplyResources(this.tsbManualPeakDetected, "tsbManualPeakDetected");
            this.tsbManualPeakDetected.Name = "tsbManualPeakDetected";
            this.tsbManualPeakDetected.Click += new System.EventHandler(this.tsbManualPeakDetected_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsbSingleSpectrumMode
            // 
            this.tsbSingleSpectrumMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSingleSpectrumMode.Image = global::SOLMERIO.Properties.Resources.SingleSpectrumImage32x32;
            resources.ApplyResources(this.tsbSingleSpectrumMode, "tsbSingleSpectrumMode");
            this.tsbSingleSpectrumMode.Name = "tsbSingleSpectrumMode";
            this.tsbSingleSpectrumMode.Click += new System.EventHandler(this.tsmiGetSingleSpectrum_Click);
            // 
            // tsbContinuousMode
            // 
            this.tsbContinuousMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbContinuousMode.Image = global::SOLMERIO.Properties.Resources.MultiSpectrumModeImage32x32;
            resources.ApplyResources(this.tsbContinuousMode, "tsbContinuousMode");
            this.tsbContinuousMode.Name = "tsbContinuousMode";
            this.tsbContinuousMode.Click += new System.EventHandler(this.tsbMultiSpectrumMode_Click);
            // 
            // tsbSensetivity
            // 
            this.tsbSensetivity.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSensetivity.Image = global::SOLMERIO.Properties.Resources.Sens;
            resources.ApplyResources(this.tsbSensetivity, "tsbSensetivity");
            this.tsbSensetivity.Name = "tsbSensetivity";
            this.tsbSensetivity.Click += new System.EventHandler(this.tsbSensetivity_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsbHelp
            // 
            this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHelp.Image = global::SOLMERIO.Properties.Resources.HelpImage32x32;
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // ssStatusStrip
            // 
            this.ssStatusStrip.BackgroundImage = global::SOLMERIO.Properties.Resources.ToolStripStatusBackGround;
            this.ssStatusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus,
            this.tsslStatusValue,
            this.tsslPort,
            this.tsslPortValue,
            this.tsslSensetivity,
            this.tsslSensetivityValue,
            this.tsslTemperature,
            this.tsslTemperatureValue,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripDropDownButton1});
            resources.ApplyResources(this.ssStatusStrip, "ssStatusStrip");
            this.ssStatusStrip.Name = "ssStatusStrip";
            // 
            // tsslStatus
            // 
            this.tsslStatus.BackgroundImage = global::SOLMERIO.Properties.Resources.ToolStripBackGround;
            resources.ApplyResources(this.tsslStatus, "tsslStatus");
            this.tsslStatus.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsslStatus.Name = "tsslStatus";
            // 
            // tsslStatusValue
            // 
            resources.ApplyResources(this.tsslStatusValue, "tsslStatusValue");
            this.tsslStatusValue.BackgroundImage = global::SOLMERIO.Properties.Resources.NoConnectionImage;
            this.tsslStatusValue.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tsslStatusValue.Name = "tsslStatusValue";
            // 
            // tsslPort
            // 
            this.tsslPort.BackgroundImage = global::SOLMERIO.Properties.Resources.ToolStripBackGround;
            resources.ApplyResources(this.tsslPort, "tsslPort");
            this.tsslPort.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsslPort.Name = "tsslPort";
            // 
            // tsslPortValue
            // 
            resources.ApplyResources(this.tsslPortValue, "tsslPortValue");
            this.tsslPortValue.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tsslPortValue.Name = "tsslPortValue";
            // 
            // tsslSensetivity
            // 
            this.tsslSensetivity.BackgroundImage = global::SOLMERIO.Properties.Resources.ToolStripBackGround;
            resources.ApplyResources(this.tsslSensetivity, "tsslSensetivity");
            this.tsslSensetivity.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsslSensetivity.Name = "tsslSensetivity";
            // 
            // tsslSensetivityValue
            // 
            resources.ApplyResources(this.tsslSensetivityValue, "tsslSensetivityValue");
            this.tsslSensetivityValue.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.tsslSensetivityValue.Name = "tsslSensetivityValue";
            // 
            // tsslTemperature
            // 
            this.tsslTemperature.BackgroundImage = global::SOLMERIO.Properties.Resources.ToolStripBackGround;
            resources.ApplyResources(this.tsslTemperature, "tsslTemperature");
            this.tsslTemperature.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsslTemperature.Name = "tsslTemperature";
            // 
            // tsslTemperatureValue
            // 
            resources.ApplyResources(this.tsslTemperatureValue, "tsslTemperatureValue");
            this.tsslTemperatureValue.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.tsslTemperatureValue.Name = "tsslTemperatureValue";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel4.ForeColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.russianToolStripMenuItem,
            this.englishToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // russianToolStripMenuItem
            // 
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            resources.ApplyResources(this.russianToolStripMenuItem, "russianToolStripMenuItem");
            this.russianToolStripMenuItem.Click += new System.EventHandler(this.russianToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // msMenu
            // 
            resources.ApplyResources(this.msMenu, "msMenu");
            this.msMenu.BackgroundImage = global::SOLMERIO.Properties.Resources.ToolStripMenuBackGround;
            this.msMenu.GripMargin = new System.Windows.Forms.Padding(0);
            this.msMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.msMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFileMenu,
            this.deviceToolStripMenuItem,
            this.tsmiSpectrumMenu,
            this.tsmiMeasurements,
            this.tsmiViewMenu,
            this.tsmiHelpMenu});
            this.msMenu.Name = "msMenu";
            // 
            // tsmiFileMenu
            // 
            this.tsmiFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCreateNewProject,
            this.tsmiOpenProject,
            this.addProjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.tsmiSaveProject,
            this.tsmiSaveProjectAs,
            this.toolStripSeparator12,
            this.printToolStripMenuItem,
            this.toolStripSeparator11,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem1,
            this.toolStripSeparator1,
            this.tsmiRecentProjects,
            this.toolStripSeparator13,
            this.tsmiExit});
            this.tsmiFileMenu.Name = "tsmiFileMenu";
            resources.ApplyResources(this.tsmiFileMenu, "tsmiFileMenu");
            // 
            // tsmiCreateNewProject
            // 
            this.tsmiCreateNewProject.Image = global::SOLMERIO.Properties.Resources.NewProjectImage32x32;
            this.tsmiCreateNewProject.Name = "tsmiCreateNewProject";
            resources.ApplyResources(this.tsmiCreateNewProject, "tsmiCreateNewProject");
            this.tsmiCreateNewProject.Click += new System.EventHandler(this.tsmiCreateNewProject_Click);
            // 
            // tsmiOpenProject
            // 
            this.tsmiOpenProject.Image = global::SOLMERIO.Properties.Resources.OpenProjectImage32x32;
            this.tsmiOpenProject.Name = "tsmiOpenProject";
            resources.ApplyResources(this.tsmiOpenProject, "tsmiOpenProject");
            this.tsmiOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // addProjectToolStripMenuItem
            // 
            this.addProjectToolStripMenuItem.Name = "addProjectToolStripMenuItem";
            resources.ApplyResources(this.addProjectToolStripMenuItem, "addProjectToolStripMenuItem");
            this.addProjectToolStripMenuItem.Click += new System.EventHandler(this.addProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiSaveProject
            // 
            this.tsmiSaveProject.Image = global::SOLMERIO.Properties.Resources.SaveProjectimage32x32;
            this.tsmiSaveProject.Name = "tsmiSaveProject";
            resources.ApplyResources(this.tsmiSaveProject, "tsmiSaveProject");
            this.tsmiSaveProject.Click += new System.EventHandler(this.tsmiSaveProject_Click);
            // 
            // tsmiSaveProjectAs
            // 
            this.tsmiSaveProjectAs.Name = "tsmiSaveProjectAs";
            resources.ApplyResources(this.tsmiSaveProjectAs, "tsmiSaveProjectAs");
            this.tsmiSaveProjectAs.Click += new System.EventHandler(this.tsmiSaveProjectAs_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem1
            // 
            this.exportToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.exportToolStripMenuItem2});
            this.exportToolStripMenuItem1.Name = "exportToolStripMenuItem1";
            resources.ApplyResources(this.exportToolStripMenuItem1, "exportToolStripMenuItem1");

            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click_1);

            // 
            // exportToolStripMenuItem2
            // 
            this.exportToolStripMenuItem2.Name = "exportToolStripMenuItem2";
            resources.ApplyResources(this.exportToolStripMenuItem2, "exportToolStripMenuItem2");
            this.exportToolStripMenuItem2.Click += new System.EventHandler(this.exportToolStripMenuItem2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiRecentProjects
            // 
            resources.ApplyResources(this.tsmiRecentProjects, "tsmiRecentProjects");
            this.tsmiRecentProjects.Name = "tsmiRecentProjects";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConnect,
            this.tsmiTemperature,
            this.tsmiSensetivity,
            this.toolStripSeparator16,
            this.sendResultToolStripMenuItem,
            this.toolStripSeparator15,
            this.deviceSettingsToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            resources.ApplyResources(this.deviceToolStripMenuItem, "deviceToolStripMenuItem");
            // 
            // tsmiConnect
            // 
            this.tsmiConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toLocalDeviceviaUSBToolStripMenuItem,
            this.toRemoteDeviceviaTCPIPToolStripMenuItem});
            this.tsmiConnect.Image = global::SOLMERIO.Properties.Resources.ConnectionEstablishedImage;
            this.tsmiConnect.Name = "tsmiConnect";
            resources.ApplyResources(this.tsmiConnect, "tsmiConnect");
            // 
            // toLocalDeviceviaUSBToolStripMenuItem
            // 
            this.toLocalDeviceviaUSBToolStripMenuItem.Name = "toLocalDeviceviaUSBToolStripMenuItem";
            resources.ApplyResources(this.toLocalDeviceviaUSBToolStripMenuItem, "toLocalDeviceviaUSBToolStripMenuItem");
            this.toLocalDeviceviaUSBToolStripMenuItem.Click += new System.EventHandler(this.toLocalDeviceviaUSBToolStripMenuItem_Click);
            // 
            // toRemoteDeviceviaTCPIPToolStripMenuItem
            // 
            this.toRemoteDeviceviaTCPIPToolStripMenuItem.Name = "toRemoteDeviceviaTCPIPToolStripMenuItem";
            resources.ApplyResources(this.toRemoteDeviceviaTCPIPToolStripMenuItem, "toRemoteDeviceviaTCPIPToolStripMenuItem");
            this.toRemoteDeviceviaTCPIPToolStripMenuItem.Click += new System.EventHandler(this.toRemoteDeviceviaTCPIPToolStripMenuItem_Click);
            // 
            // tsmiTemperature
            // 
            this.tsmiTemperature.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGetTemperature,
            this.tsmiSetTemperature});
            this.tsmiTemperature.Image = global::SOLMERIO.Properties.Resources.TemperatureImage64x64;
            this.tsmiTemperature.Name = "tsmiTemperature";
            resources.ApplyResources(this.tsmiTemperature, "tsmiTemperature");
            // 
            // tsmiGetTemperature
            // 
            this.tsmiGetTemperature.Name = "tsmiGetTemperature";
            resources.ApplyResources(this.tsmiGetTemperature, "tsmiGetTemperature");
            this.tsmiGetTemperature.Click += new System.EventHandler(this.tsmiGetTemperature_Click);
            // 
            // tsmiSetTemperature
            // 
            this.tsmiSetTemperature.Name = "tsmiSetTemperature";
            resources.ApplyResources(this.tsmiSetTemperature, "tsmiSetTemperature");
            this.tsmiSetTemperature.Click += new System.EventHandler(this.tsmiSetTemperature_Click);
            // 
            // tsmiSensetivity
            // 
            this.tsmiSensetivity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGetSensetivity,
            this.tsmiSetSensetivity});
            this.tsmiSensetivity.Image = global::SOLMERIO.Properties.Resources.Sens;
            this.tsmiSensetivity.Name = "tsmiSensetivity";
            resources.ApplyResources(this.tsmiSensetivity, "tsmiSensetivity");
            // 
            // tsmiGetSensetivity
            // 
            this.tsmiGetSensetivity.Name = "tsmiGetSensetivity";
            resources.ApplyResources(this.tsmiGetSensetivity, "tsmiGetSensetivity");
            this.tsmiGetSensetivity.Click += new System.EventHandler(this.tsmiGetSensetivity_Click);
            // 
            // tsmiSetSensetivity
            // 
            this.tsmiSetSensetivity.Name = "tsmiSetSensetivity";
            resources.ApplyResources(this.tsmiSetSensetivity, "tsmiSetSensetivity");
            this.tsmiSetSensetivity.Click += new System.EventHandler(this.tsmiSetSensetivity_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // sendResultToolStripMenuItem
            // 
            this.sendResultToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cOMPortToolStripMenuItem,
            this.enableToolStripMenuItem});
            this.sendResultToolStripMenuItem.Name = "sendResultToolStripMenuItem";
            resources.ApplyResources(this.sendResultToolStripMenuItem, "sendResultToolStripMenuItem");
            // 
            // cOMPortToolStripMenuItem
            // 
            this.cOMPortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComBox});
            this.cOMPortToolStripMenuItem.Name = "cOMPortToolStripMenuItem";
            resources.ApplyResources(this.cOMPortToolStripMenuItem, "cOMPortToolStripMenuItem");
            this.cOMPortToolStripMenuItem.Click += new System.EventHandler(this.cOMPortToolStripMenuItem_Click);
            // 
            // toolStripComBox
            // 
            resources.ApplyResources(this.toolStripComBox, "toolStripComBox");
            this.toolStripComBox.Name = "toolStripComBox";
            this.toolStripComBox.SelectedIndexChanged += new System.EventHandler(this.toolStripComBox_SelectedIndexChanged);
            // 
            // enableToolStripMenuItem
            // 
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            resources.ApplyResources(this.enableToolStripMenuItem, "enableToolStripMenuItem");
            this.enableToolStripMenuItem.Click += new System.EventHandler(this.enableToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // deviceSettingsToolStripMenuItem
            // 
            this.deviceSettingsToolStripMenuItem.Name = "deviceSettingsToolStripMenuItem";
            resources.ApplyResources(this.deviceSettingsToolStripMenuItem, "deviceSettingsToolStripMenuItem");
            this.deviceSettingsToolStripMenuItem.Click += new System.EventHandler(this.deviceSettingsToolStripMenuItem_Click);
            // 
            // tsmiSpectrumMenu
            // 
            this.tsmiSpectrumMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGetSingleSpectrum,
            this.multiSpectrumToolStripMenuItem,
            this.multiSpectrumSaveToolStripMenuItem,
            this.multiSpetrumWithThresholdToolStripMenuItem,
            this.multiSpectrumWithAveragingToolStripMenuItem,
            this.normalizedSpectrumToolStripMenuItem,
            this.tsmiGetDarkSpectrum,
            this.toolStripSeparator8,
            this.calculatorToolStripMenuItem,
            this.referenceSpectrumToolStripMenuItem,
            this.statisticsToolStripMenuItem,
            this.toolStripSeparator9,
            this.settingsToolStripMenuItem,
            this.toolStripSeparator14,
            this.tsmiTest});
            this.tsmiSpectrumMenu.Name = "tsmiSpectrumMenu";
            resources.ApplyResources(this.tsmiSpectrumMenu, "tsmiSpectrumMenu");
            // 
            // tsmiGetSingleSpectrum
            // 
            this.tsmiGetSingleSpectrum.Image = global::SOLMERIO.Properties.Resources.SingleSpectrumImage32x32;
            this.tsmiGetSingleSpectrum.Name = "tsmiGetSingleSpectrum";
            resources.ApplyResources(this.tsmiGetSingleSpectrum, "tsmiGetSingleSpectrum");
            this.tsmiGetSingleSpectrum.Click += new System.EventHandler(this.tsmiGetSingleSpectrum_Click);
            // 
            // multiSpectrumToolStripMenuItem
            // 
            this.multiSpectrumToolStripMenuItem.Image = global::SOLMERIO.Properties.Resources.MultiSpectrumModeImage32x32;
            this.multiSpectrumToolStripMenuItem.Name = "multiSpectrumToolStripMenuItem";
            resources.ApplyResources(this.multiSpectrumToolStripMenuItem, "multiSpectrumToolStripMenuItem");
            this.multiSpectrumToolStripMenuItem.Click += new System.EventHandler(this.multiSpectrumToolStripMenuItem_Click);
            // 
            // multiSpectrumSaveToolStripMenuItem
            // 
            this.multiSpectrumSaveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parametersToolStripMenuItem,
            this.toolStripSeparator19,
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem});
            this.multiSpectrumSaveToolStripMenuItem.Name = "multiSpectrumSaveToolStripMenuItem";
            resources.ApplyResources(this.multiSpectrumSaveToolStripMenuItem, "multiSpectrumSaveToolStripMenuItem");
            // 
            // parametersToolStripMenuItem
            // 
            this.parametersToolStripMenuItem.Name = "parametersToolStripMenuItem";
            resources.ApplyResources(this.parametersToolStripMenuItem, "parametersToolStripMenuItem");
            this.parametersToolStripMenuItem.Click += new System.EventHandler(this.parametersToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            resources.ApplyResources(this.startToolStripMenuItem, "startToolStripMenuItem");
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // multiSpetrumWithThresholdToolStripMenuItem
            // 
            this.multiSpetrumWithThresholdToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setThresholdToolStripMenuItem,
            this.toolStripSeparator27,
            this.startToolStripMenuItem1,
            this.stopToolStripMenuItem1});
            this.multiSpetrumWithThresholdToolStripMenuItem.Name = "multiSpetrumWithThresholdToolStripMenuItem";
            resources.ApplyResources(this.multiSpetrumWithThresholdToolStripMenuItem, "multiSpetrumWithThresholdToolStripMenuItem");
            // 
            // setThresholdToolStripMenuItem
            // 
            this.setThresholdToolStripMenuItem.Name = "setThresholdToolStripMenuItem";
            resources.ApplyResources(this.setThresholdToolStripMenuItem, "setThresholdToolStripMenuItem");
            this.setThresholdToolStripMenuItem.Click += new System.EventHandler(this.setThresholdToolStripMenuItem_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
            // 
            // startToolStripMenuItem1
            // 
            this.startToolStripMenuItem1.Name = "startToolStripMenuItem1";
            resources.ApplyResources(this.startToolStripMenuItem1, "startToolStripMenuItem1");
            this.startToolStripMenuItem1.Click += new System.EventHandler(this.startToolStripMenuItem1_Click);
            // 
            // stopToolStripMenuItem1
            // 
            resources.ApplyResources(this.stopToolStripMenuItem1, "stopToolStripMenuItem1");
            this.stopToolStripMenuItem1.Name = "stopToolStripMenuItem1";
            this.stopToolStripMenuItem1.Click += new System.EventHandler(this.stopToolStripMenuItem1_Click);
            // 
            // multiSpectrumWithAveragingToolStripMenuItem
            // 
            this.multiSpectrumWithAveragingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem2,
            this.stopToolStripMenuItem2});
            this.multiSpectrumWithAveragingToolStripMenuItem.Name = "multiSpectrumWithAveragingToolStripMenuItem";
            resources.ApplyResources(this.multiSpectrumWithAveragingToolStripMenuItem, "multiSpectrumWithAveragingToolStripMenuItem");
            // 
            // startToolStripMenuItem2
            // 
            this.startToolStripMenuItem2.Name = "startToolStripMenuItem2";
            resources.ApplyResources(this.startToolStripMenuItem2, "startToolStripMenuItem2");
            this.startToolStripMenuItem2.Click += new System.EventHandler(this.startToolStripMenuItem2_Click);
            // 
            // stopToolStripMenuItem2
            // 
            resources.ApplyResources(this.stopToolStripMenuItem2, "stopToolStripMenuItem2");
            this.stopToolStripMenuItem2.Name = "stopToolStripMenuItem2";
            this.stopToolStripMenuItem2.Click += new System.EventHandler(this.stopToolStripMenuItem2_Click);
            // 
            // normalizedSpectrumToolStripMenuItem
            // 
            this.normalizedSpectrumToolStripMenuItem.Name = "normalizedSpectrumToolStripMenuItem";
            resources.ApplyResources(this.normalizedSpectrumToolStripMenuItem, "normalizedSpectrumToolStripMenuItem");
            this.normalizedSpectrumToolStripMenuItem.Click += new System.EventHandler(this.normalizedSpectrumToolStripMenuItem_Click);
            // 
            // tsmiGetDarkSpectrum
            // 
            this.tsmiGetDarkSpectrum.Name = "tsmiGetDarkSpectrum";
            resources.ApplyResources(this.tsmiGetDarkSpectrum, "tsmiGetDarkSpectrum");
            this.tsmiGetDarkSpectrum.Click += new System.EventHandler(this.tsmiGetDarkSpectrum_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // calculatorToolStripMenuItem
            // 
            this.calculatorToolStripMenuItem.Image = global::SOLMERIO.Properties.Resources.CalculatorImage32x32;
            this.calculatorToolStripMenuItem.Name = "calculatorToolStripMenuItem";
            resources.ApplyResources(this.calculatorToolStripMenuItem, "calculatorToolStripMenuItem");
            this.calculatorToolStripMenuItem.Click += new System.EventHandler(this.calculatorToolStripMenuItem_Click);
            // 
            // referenceSpectrumToolStripMenuItem
            // 
            this.referenceSpectrumToolStripMenuItem.Name = "referenceSpectrumToolStripMenuItem";
            resources.ApplyResources(this.referenceSpectrumToolStripMenuItem, "referenceSpectrumToolStripMenuItem");
            this.referenceSpectrumToolStripMenuItem.Click += new System.EventHandler(this.referenceSpectrumToolStripMenuItem_Click);
            // 
            // statisticsToolStripMenuItem
            // 
            this.statisticsToolStripMenuItem.Name = "statisticsToolStripMenuItem";
            resources.ApplyResources(this.statisticsToolStripMenuItem, "statisticsToolStripMenuItem");
            this.statisticsToolStripMenuItem.Click += new System.EventHandler(this.statisticsToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Image = global::SOLMERIO.Properties.Resources.SettingsImage32x32;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // tsmiTest
            // 
            this.tsmiTest.Name = "tsmiTest";
            resources.ApplyResources(this.tsmiTest, "tsmiTest");
            this.tsmiTest.Click += new System.EventHandler(this.tsmiTest_Click);
            // 
            // tsmiMeasurements
            // 
            this.tsmiMeasurements.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLA,
            this.tsmiColorMeter,
            this.thinFilmsToolStripMenuItem,
            this.createBlackBodySpectrumToolStripMenuItem,
            this.radiationMeasurementToolStripMenuItem,
            this.transmittanceToolStripMenuItem});
            this.tsmiMeasurements.Name = "tsmiMeasurements";
            resources.ApplyResources(this.tsmiMeasurements, "tsmiMeasurements");
            this.tsmiMeasurements.Click += new System.EventHandler(this.tsmiMeasurements_Click);
            // 
            // tsmiLA
            // 
            this.tsmiLA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSpectrumIndependent,
            this.tsmiSpectrumDependent,
            this.tsmiManualPeakDetection});
            this.tsmiLA.Name = "tsmiLA";
            resources.ApplyResources(this.tsmiLA, "tsmiLA");
            // 
            // tsmiSpectrumIndependent
            // 
            this.tsmiSpectrumIndependent.Image = global::SOLMERIO.Properties.Resources.MeasurementIndependent32x32;
            this.tsmiSpectrumIndependent.Name = "tsmiSpectrumIndependent";
            resources.ApplyResources(this.tsmiSpectrumIndependent, "tsmiSpectrumIndependent");
            this.tsmiSpectrumIndependent.Click += new System.EventHandler(this.tsmiSpectrumIndependent_Click);
            // 
            // tsmiSpectrumDependent
            // 
            this.tsmiSpectrumDependent.Image = global::SOLMERIO.Properties.Resources.MeasurementDependent32x32;
            this.tsmiSpectrumDependent.Name = "tsmiSpectrumDependent";
            resources.ApplyResources(this.tsmiSpectrumDependent, "tsmiSpectrumDependent");
            this.tsmiSpectrumDependent.Click += new System.EventHandler(this.tsmiSpectrumDependent_Click);
            // 
            // tsmiManualPeakDetection
            // 
            this.tsmiManualPeakDetection.Image = global::SOLMERIO.Properties.Resources.MeasurementPeak32x32;
            this.tsmiManualPeakDetection.Name = "tsmiManualPeakDetection";
            resources.ApplyResources(this.tsmiManualPeakDetection, "tsmiManualPeakDetection");
            this.tsmiManualPeakDetection.Click += new System.EventHandler(this.tsmiManualPeakDetection_Click);
            // 
            // tsmiColorMeter
            // 
            this.tsmiColorMeter.Image = global::SOLMERIO.Properties.Resources.ColorMeterImage32x32;
            this.tsmiColorMeter.Name = "tsmiColorMeter";
            resources.ApplyResources(this.tsmiColorMeter, "tsmiColorMeter");
            this.tsmiColorMeter.Click += new System.EventHandler(this.tsmiColorMeter_Click);
            // 
            // thinFilmsToolStripMenuItem
            // 
            this.thinFilmsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableAnalisysToolStripMenuItem,
            this.toolStripSeparator18,
            this.theoreticalSpectrumToolStripMenuItem,
            this.measurementFilmParametersToolStripMenuItem});
            resources.ApplyResources(this.thinFilmsToolStripMenuItem, "thinFilmsToolStripMenuItem");
            this.thinFilmsToolStripMenuItem.Name = "thinFilmsToolStripMenuItem";
            // 
            // enableAnalisysToolStripMenuItem
            // 
            this.enableAnalisysToolStripMenuItem.Name = "enableAnalisysToolStripMenuItem";
            resources.ApplyResources(this.enableAnalisysToolStripMenuItem, "enableAnalisysToolStripMenuItem");
            this.enableAnalisysToolStripMenuItem.Click += new System.EventHandler(this.enableAnalisysToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // theoreticalSpectrumToolStripMenuItem
            // 
            this.theoreticalSpectrumToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTheoretReflect,
            this.toolStripMenuItemTheoretTransmit,
            this.toolStripSeparator20,
            this.toolStripMenuItemTheoretFilmDB,
            this.toolStripMenuItemTheoretFilmN,
            this.filmNFromTheRealToolStripMenuItem,
            this.toolStripSeparator21,
            this.toolStripMenuItemTheoretSubstrDB,
            this.toolStripMenuItemTheoretSubstrN,
            this.substrateNFromTheRealMeasurementToolStripMenuItem,
            this.toolStripSeparator22,
            this.toolStripMenuItemTheoretThickness,
            this.toolStripSeparator23,
            this.toolStripMenuItemTheoretGenerate,
            this.toolStripMenuItemTheoretRegenerate});
            this.theoreticalSpectrumToolStripMenuItem.Name = "theoreticalSpectrumToolStripMenuItem";
            resources.ApplyResources(this.theoreticalSpectrumToolStripMenuItem, "theoreticalSpectrumToolStripMenuItem");
            // 
            // toolStripMenuItemTheoretReflect
            // 
            this.toolStripMenuItemTheoretReflect.Name = "toolStripMenuItemTheoretReflect";
            resources.ApplyResources(this.toolStripMenuItemTheoretReflect, "toolStripMenuItemTheoretReflect");
            this.toolStripMenuItemTheoretReflect.Click += new System.EventHandler(this.toolStripMenuItemTheoretReflect_Click);
            // 
            // toolStripMenuItemTheoretTransmit
            // 
            this.toolStripMenuItemTheoretTransmit.Name = "toolStripMenuItemTheoretTransmit";
            resources.ApplyResources(this.toolStripMenuItemTheoretTransmit, "toolStripMenuItemTheoretTransmit");
            this.toolStripMenuItemTheoretTransmit.Click += new System.EventHandler(this.toolStripMenuItemTheoretTransmit_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // toolStripMenuItemTheoretFilmDB
            // 
            this.toolStripMenuItemTheoretFilmDB.Name = "toolStripMenuItemTheoretFilmDB";
            resources.ApplyResources(this.toolStripMenuItemTheoretFilmDB, "toolStripMenuItemTheoretFilmDB");
            this.toolStripMenuItemTheoretFilmDB.Click += new System.EventHandler(this.toolStripMenuItemTheoretFilmDB_Click);
            // 
            // toolStripMenuItemTheoretFilmN
            // 
            this.toolStripMenuItemTheoretFilmN.Name = "toolStripMenuItemTheoretFilmN";
            resources.ApplyResources(this.toolStripMenuItemTheoretFilmN, "toolStripMenuItemTheoretFilmN");
            this.toolStripMenuItemTheoretFilmN.Click += new System.EventHandler(this.toolStripMenuItemTheoretFilmN_Click);
            // 
            // filmNFromTheRealToolStripMenuItem
            // 
            this.filmNFromTheRealToolStripMenuItem.Name = "filmNFromTheRealToolStripMenuItem";
            resources.ApplyResources(this.filmNFromTheRealToolStripMenuItem, "filmNFromTheRealToolStripMenuItem");
            this.filmNFromTheRealToolStripMenuItem.Click += new System.EventHandler(this.filmNFromTheRealToolStripMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // toolStripMenuItemTheoretSubstrDB
            // 
            this.toolStripMenuItemTheoretSubstrDB.Name = "toolStripMenuItemTheoretSubstrDB";
            resources.ApplyResources(this.toolStripMenuItemTheoretSubstrDB, "toolStripMenuItemTheoretSubstrDB");
            this.toolStripMenuItemTheoretSubstrDB.Click += new System.EventHandler(this.toolStripMenuItemTheoretSubstrDB_Click);
            // 
            // toolStripMenuItemTheoretSubstrN
            // 
            this.toolStripMenuItemTheoretSubstrN.Name = "toolStripMenuItemTheoretSubstrN";
            resources.ApplyResources(this.toolStripMenuItemTheoretSubstrN, "toolStripMenuItemTheoretSubstrN");
            this.toolStripMenuItemTheoretSubstrN.Click += new System.EventHandler(this.toolStripMenuItemTheoretSubstrN_Click);
            // 
            // substrateNFromTheRealMeasurementToolStripMenuItem
            // 
            this.substrateNFromTheRealMeasurementToolStripMenuItem.Name = "substrateNFromTheRealMeasurementToolStripMenuItem";
            resources.ApplyResources(this.substrateNFromTheRealMeasurementToolStripMenuItem, "substrateNFromTheRealMeasurementToolStripMenuItem");
            this.substrateNFromTheRealMeasurementToolStripMenuItem.Click += new System.EventHandler(this.substrateNFromTheRealMeasurementToolStripMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // toolStripMenuItemTheoretThickness
            // 
            this.toolStripMenuItemTheoretThickness.Name = "toolStripMenuItemTheoretThickness";
            resources.ApplyResources(this.toolStripMenuItemTheoretThickness, "toolStripMenuItemTheoretThickness");
            this.toolStripMenuItemTheoretThickness.Click += new System.EventHandler(this.toolStripMenuItemTheoretThickness_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // toolStripMenuItemTheoretGenerate
            // 
            this.toolStripMenuItemTheoretGenerate.Name = "toolStripMenuItemTheoretGenerate";
            resources.ApplyResources(this.toolStripMenuItemTheoretGenerate, "toolStripMenuItemTheoretGenerate");
            this.toolStripMenuItemTheoretGenerate.Click += new System.EventHandler(this.toolStripMenuItemTheoretGenerate_Click);
            // 
            // toolStripMenuItemTheoretRegenerate
            // 
            this.toolStripMenuItemTheoretRegenerate.Name = "toolStripMenuItemTheoretRegenerate";
            resources.ApplyResources(this.toolStripMenuItemTheoretRegenerate, "toolStripMenuItemTheoretRegenerate");
            this.toolStripMenuItemTheoretRegenerate.Click += new System.EventHandler(this.toolStripMenuItemTheoretRegenerate_Click);
            // 
            // measurementFilmParametersToolStripMenuItem
            // 
            this.measurementFilmParametersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMeasReflect,
            this.toolStripMenuItemMeasTransmit,
            this.toolStripSeparator24,
            this.toolStripMenuItemMeasFilmDB,
            this.toolStripMenuItemMeasFilmN,
            this.toolStripMenuItemMeasFilmMeas,
            this.toolStripSeparator25,
            this.toolStripMenuItemMeasSubstrDB,
            this.toolStripMenuItemMeasSubstrN,
            this.toolStripMenuItemMeasSubstrMeas,
            this.toolStripSeparator26,
            this.calculateToolStripMenuItem});
            this.measurementFilmParametersToolStripMenuItem.Name = "measurementFilmParametersToolStripMenuItem";
            resources.ApplyResources(this.measurementFilmParametersToolStripMenuItem, "measurementFilmParametersToolStripMenuItem");
            // 
            // toolStripMenuItemMeasReflect
            // 
            this.toolStripMenuItemMeasReflect.Name = "toolStripMenuItemMeasReflect";
            resources.ApplyResources(this.toolStripMenuItemMeasReflect, "toolStripMenuItemMeasReflect");
            this.toolStripMenuItemMeasReflect.Click += new System.EventHandler(this.toolStripMenuItemMeasReflect_Click);
            // 
            // toolStripMenuItemMeasTransmit
            // 
            this.toolStripMenuItemMeasTransmit.Name = "toolStripMenuItemMeasTransmit";
            resources.ApplyResources(this.toolStripMenuItemMeasTransmit, "toolStripMenuItemMeasTransmit");
            this.toolStripMenuItemMeasTransmit.Click += new System.EventHandler(this.toolStripMenuItemMeasTransmit_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // toolStripMenuItemMeasFilmDB
            // 
            this.toolStripMenuItemMeasFilmDB.Name = "toolStripMenuItemMeasFilmDB";
            resources.ApplyResources(this.toolStripMenuItemMeasFilmDB, "toolStripMenuItemMeasFilmDB");
            this.toolStripMenuItemMeasFilmDB.Click += new System.EventHandler(this.toolStripMenuItemMeasFilmDB_Click);
            // 
            // toolStripMenuItemMeasFilmN
            // 
            this.toolStripMenuItemMeasFilmN.Name = "toolStripMenuItemMeasFilmN";
            resources.ApplyResources(this.toolStripMenuItemMeasFilmN, "toolStripMenuItemMeasFilmN");
            this.toolStripMenuItemMeasFilmN.Click += new System.EventHandler(this.toolStripMenuItemMeasFilmN_Click);
            // 
            // toolStripMenuItemMeasFilmMeas
            // 
            this.toolStripMenuItemMeasFilmMeas.Name = "toolStripMenuItemMeasFilmMeas";
            resources.ApplyResources(this.toolStripMenuItemMeasFilmMeas, "toolStripMenuItemMeasFilmMeas");
            this.toolStripMenuItemMeasFilmMeas.Click += new System.EventHandler(this.toolStripMenuItemMeasFilmMeas_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
            // 
            // toolStripMenuItemMeasSubstrDB
            // 
            this.toolStripMenuItemMeasSubstrDB.Name = "toolStripMenuItemMeasSubstrDB";
            resources.ApplyResources(this.toolStripMenuItemMeasSubstrDB, "toolStripMenuItemMeasSubstrDB");
            this.toolStripMenuItemMeasSubstrDB.Click += new System.EventHandler(this.toolStripMenuItemMeasSubstrDB_Click);
            // 
            // toolStripMenuItemMeasSubstrN
            // 
            this.toolStripMenuItemMeasSubstrN.Name = "toolStripMenuItemMeasSubstrN";
            resources.ApplyResources(this.toolStripMenuItemMeasSubstrN, "toolStripMenuItemMeasSubstrN");
            this.toolStripMenuItemMeasSubstrN.Click += new System.EventHandler(this.toolStripMenuItemMeasSubstrN_Click);
            // 
            // toolStripMenuItemMeasSubstrMeas
            // 
            this.toolStripMenuItemMeasSubstrMeas.Name = "toolStripMenuItemMeasSubstrMeas";
            resources.ApplyResources(this.toolStripMenuItemMeasSubstrMeas, "toolStripMenuItemMeasSubstrMeas");
            this.toolStripMenuItemMeasSubstrMeas.Click += new System.EventHandler(this.toolStripMenuItemMeasSubstrMeas_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
            // 
            // calculateToolStripMenuItem
            // 
            this.calculateToolStripMenuItem.Name = "calculateToolStripMenuItem";
            resources.ApplyResources(this.calculateToolStripMenuItem, "calculateToolStripMenuItem");
            this.calculateToolStripMenuItem.Click += new System.EventHandler(this.calculateToolStripMenuItem_Click);
            // 
            // createBlackBodySpectrumToolStripMenuItem
            // 
            this.createBlackBodySpectrumToolStripMenuItem.Name = "createBlackBodySpectrumToolStripMenuItem";
            resources.ApplyResources(this.createBlackBodySpectrumToolStripMenuItem, "createBlackBodySpectrumToolStripMenuItem");
            this.createBlackBodySpectrumToolStripMenuItem.Click += new System.EventHandler(this.createBlackBodySpectrumToolStripMenuItem_Click);
            // 
            // radiationMeasurementToolStripMenuItem
            // 
            this.radiationMeasurementToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extractRadiationSpectrumToolStripMenuItem,
            this.calculateTemperatureToolStripMenuItem,
            this.radiationMeasurementOptionsToolStripMenuItem});
            this.radiationMeasurementToolStripMenuItem.Name = "radiationMeasurementToolStripMenuItem";
            resources.ApplyResources(this.radiationMeasurementToolStripMenuItem, "radiationMeasurementToolStripMenuItem");
            // 
            // extractRadiationSpectrumToolStripMenuItem
            // 
            this.extractRadiationSpectrumToolStripMenuItem.Name = "extractRadiationSpectrumToolStripMenuItem";
            resources.ApplyResources(this.extractRadiationSpectrumToolStripMenuItem, "extractRadiationSpectrumToolStripMenuItem");
            this.extractRadiationSpectrumToolStripMenuItem.Click += new System.EventHandler(this.ExtractRadiationSpectrum_Click);
            // 
            // calculateTemperatureToolStripMenuItem
            // 
            this.calculateTemperatureToolStripMenuItem.Name = "calculateTemperatureToolStripMenuItem";
            resources.ApplyResources(this.calculateTemperatureToolStripMenuItem, "calculateTemperatureToolStripMenuItem");
            this.calculateTemperatureToolStripMenuItem.Click += new System.EventHandler(this.calculateTemperatureToolStripMenuItem_Click);
            // 
            // radiationMeasurementOptionsToolStripMenuItem
            // 
            this.radiationMeasurementOptionsToolStripMenuItem.Name = "radiationMeasurementOptionsToolStripMenuItem";
            resources.ApplyResources(this.radiationMeasurementOptionsToolStripMenuItem, "radiationMeasurementOptionsToolStripMenuItem");
            this.radiationMeasurementOptionsToolStripMenuItem.Click += new System.EventHandler(this.radiationMeasurementOptionsToolStripMenuItem_Click);
            // 
            // transmittanceToolStripMenuItem
            // 
            this.transmittanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMeasurementResultsToolStripMenuItem,
            this.restartMeasurementToolStripMenuItem,
            this.toolStripSeparator17,
            this.setParametersToolStripMenuItem});
            this.transmittanceToolStripMenuItem.Name = "transmittanceToolStripMenuItem";
            resources.ApplyResources(this.transmittanceToolStripMenuItem, "transmittanceToolStripMenuItem");
            // 
            // showMeasurementResultsToolStripMenuItem
            // 
            this.showMeasurementResultsToolStripMenuItem.Name = "showMeasurementResultsToolStripMenuItem";
            resources.ApplyResources(this.showMeasurementResultsToolStripMenuItem, "showMeasurementResultsToolStripMenuItem");
            this.showMeasurementResultsToolStripMenuItem.Click += new System.EventHandler(this.showMeasurementResultsToolStripMenuItem_Click);
            // 
            // restartMeasurementToolStripMenuItem
            // 
            this.restartMeasurementToolStripMenuItem.Name = "restartMeasurementToolStripMenuItem";
            resources.ApplyResources(this.restartMeasurementToolStripMenuItem, "restartMeasurementToolStripMenuItem");
            this.restartMeasurementToolStripMenuItem.Click += new System.EventHandler(this.restartMeasurementToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // setParametersToolStripMenuItem
            // 
            this.setParametersToolStripMenuItem.Name = "setParametersToolStripMenuItem";
            resources.ApplyResources(this.setParametersToolStripMenuItem, "setParametersToolStripMenuItem");
            this.setParametersToolStripMenuItem.Click += new System.EventHandler(this.setParametersToolStripMenuItem_Click);
            // 
            // tsmiViewMenu
            // 
            this.tsmiViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowCalibrationPanel,
            this.tsmiElementsTable,
            this.toolStripSeparator10,
            this.zoomInToolStripMenuItem,
            this.actualViewToolStripMenuItem});
            this.tsmiViewMenu.Name = "tsmiViewMenu";
            resources.ApplyResources(this.tsmiViewMenu, "tsmiViewMenu");
            // 
            // tsmiShowCalibrationPanel
            // 
            this.tsmiShowCalibrationPanel.Image = global::SOLMERIO.Properties.Resources.CalibrationImage32x32;
            this.tsmiShowCalibrationPanel.Name = "tsmiShowCalibrationPanel";
            resources.ApplyResources(this.tsmiShowCalibrationPanel, "tsmiShowCalibrationPanel");
            this.tsmiShowCalibrationPanel.Click += new System.EventHandler(this.tsmiShowCalibrationPanel_Click);
            // 
            // tsmiElementsTable
            // 
            this.tsmiElementsTable.Image = global::SOLMERIO.Properties.Resources.ElementsImage32x32;
            this.tsmiElementsTable.Name = "tsmiElementsTable";
            resources.ApplyResources(this.tsmiElementsTable, "tsmiElementsTable");
            this.tsmiElementsTable.Click += new System.EventHandler(this.tsmiElementsTable_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Image = global::SOLMERIO.Properties.Resources.ZoomRegionImage32x32;
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            resources.ApplyResources(this.zoomInToolStripMenuItem, "zoomInToolStripMenuItem");
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // actualViewToolStripMenuItem
            // 
            this.actualViewToolStripMenuItem.Image = global::SOLMERIO.Properties.Resources.ActualSizeImage32x32;
            this.actualViewToolStripMenuItem.Name = "actualViewToolStripMenuItem";
            resources.ApplyResources(this.actualViewToolStripMenuItem, "actualViewToolStripMenuItem");
            this.actualViewToolStripMenuItem.Click += new System.EventHandler(this.actualViewToolStripMenuItem_Click);
            // 
            // tsmiHelpMenu
            // 
            this.tsmiHelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbout});
            this.tsmiHelpMenu.Name = "tsmiHelpMenu";
            resources.ApplyResources(this.tsmiHelpMenu, "tsmiHelpMenu");
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            resources.ApplyResources(this.tsmiAbout, "tsmiAbout");
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // SaveMultiTimer
            // 
            this.SaveMultiTimer.Interval = 1000;
            this.SaveMultiTimer.Tick += new System.EventHandler(this.SaveMultiTimer_Tick);
            // 
            // SpectrumsViewerUnit
            // 
            this.SpectrumsViewerUnit.AP = null;
            this.SpectrumsViewerUnit.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.SpectrumsViewerUnit, "SpectrumsViewerUnit");
            this.SpectrumsViewerUnit.Name = "SpectrumsViewerUnit";
            this.SpectrumsViewerUnit.Load += new System.EventHandler(this.SpectrumsViewerUnit_Load);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.Controls.Add(this.SpectrumsViewerUnit);
            this.Controls.Add(this.tsToolBar);
            this.Controls.Add(this.ssStatusStrip);
            this.Controls.Add(this.msMenu);
            this.KeyPreview = true;
            this.MainMenuStrip = this.msMenu;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.tsToolBar.ResumeLayout(false);
            this.tsToolBar.PerformLayout();
            this.ssStatusStrip.ResumeLayout(false);
            this.ssStatusStrip.PerformLayout();
            this.msMenu.ResumeLayout(false);
            this.msMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
