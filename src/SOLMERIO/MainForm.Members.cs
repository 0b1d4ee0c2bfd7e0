/*
 * Holds the main window's state and control references, builds the helper dialogs and device
 * manager, and handles the form's lifecycle and device-connection events. The constructor creates
 * the parser, the dialogs, the settings and the Device, then hooks the device's connect and
 * receive events. It then loads the settings file, picks the UI culture and wires the spectrum
 * viewer's events. MainForm_Load creates an empty project, pushes the loaded settings to
 * subscribers and asks the device to connect. A successful connect result queries the device and
 * starts the timers, and SystemTimer then polls temperature and refreshes the dark spectrum. Both
 * property setters read ASpectProjectInstance, so a project must exist before either is assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Globalization;
using System.Threading;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace SOLMERIO
{
    public partial class MainForm : Form
    {
        #region Variables
        //Variables//
        public double BBTempr = 4000;
        public double BBscale = 50;

        /// <summary>
        /// Created in the constructor; its OnDeviceConnect and OnDeviceReceive events carry device
        /// results back into this form, and every hardware request in this file goes through it.
        /// </summary>
        Device DeviceManager = null;
        Parser FileParser = null;
        SetSensitivityDialog SetSensetivityDlgInstance = null;
        SetTemperatureDialog SetTemperatureDlgInstance = null;
        BBTemperature SetBBTemperatureDlgInstance = null;
        CalcTemperature CalcTemperatureDlgInstance = null;
        RadiationMeasurementOptions RMOptionsDlgInstance = null;
        TransmitParam TransmitParamDlgInstance = null;
        MultiSaveDialog MultiSaveDlgInstance = null;
        MultiThresholdDialog MultiThresholdDialogInstance = null;

        /// <summary>
        /// The field initializer sets ProjectEmpty without passing through the property, so the
        /// spectrum clearing in the setter does not run at construction.
        /// </summary>
        ASpectAppState _ASpectAppStateInstance = ASpectAppState.ProjectEmpty;
        /// <summary>
        /// Storing ProjectEmpty also clears the current project's spectrum list; every other state
        /// is only stored. There is no equality check, so assigning ProjectEmpty again clears the
        /// list again. ASpectProjectInstance must be non-null before ProjectEmpty is assigned.
        /// </summary>
        ASpectAppState ASpectAppStateInstance
        {
            get { return _ASpectAppStateInstance; }
            set
            {
                _ASpectAppStateInstance = value;
                switch (value)
                {
                    case ASpectAppState.ProjectEmpty:
                        {
                            //Сброс остальных настроек
                            ASpectProjectInstance.Spectrums.Clear();
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        ASpectAppSettings ASpectAppSettingsInstance = null;

        /// <summary>
        /// MainForm_Load raises this event without a null check, so it relies on the constructor's
        /// subscription of the spectrum viewer being in place beforehand.
        /// </summary>
        public event OnSettingsChangedEventHandler OnSettingsChanged;

        ASpectProject ASpectProjectInstance = null;
        ASpectProject ASpectProjectInstanceADD = null;
        bool _IsProjectSaved = false;
        /// <summary>
        /// Keeps the window title and save/export controls in step with the saved flag. For a
        /// project named "Test", false gives the title "ASpect 2010 - Test*" and enables save,
        /// save-menu and export; true drops the asterisk and disables all three. The backing field
        /// starts false, but nothing changes on screen until the setter runs.
        /// </summary>
        bool IsProjectSaved
        {
            get { return _IsProjectSaved; }
            set 
            {   
                _IsProjectSaved = value;
                if (_IsProjectSaved)
                {
                    this.Text = "ASpect 2010 - " + ASpectProjectInstance.ProjectName;
                    tsbSaveProject.Enabled = false;
                    tsmiSaveProject.Enabled = false;
                    tsbExport.Enabled = false;
                }
                else
                {
                    this.Text = "ASpect 2010 - " + ASpectProjectInstance.ProjectName + "*";
                    tsbSaveProject.Enabled = true;
                    tsmiSaveProject.Enabled = true;
                    tsbExport.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Both flags are reset to these same values in MainForm_Load.
        /// </summary>
        bool ContinuousModeFirst = false;
        bool ContinuousModeClose = true;

        /// <summary>
        /// One of these two cultures becomes the thread's CurrentUICulture in the constructor,
        /// depending on Config.Lang.
        /// </summary>
        public CultureInfo ci_ru = new CultureInfo("ru-RU");
        public CultureInfo ci_en = new CultureInfo("en-US");


        /// <summary>
        /// Fixed buffer of 128 unsigned 16-bit words.
        /// </summary>
        ushort[] EEPROMDataMemory = new ushort[128];

        int AnimationStackDeep = 0;
        /// <summary>
        /// Tick count of the last periodic dark-spectrum request. SystemTimer_Tick measures elapsed
        /// minutes from it and resets it when a new request is sent.
        /// </summary>
        long LastTick = 0;

        /// <summary>
        /// The constructor sets both revisions to 200.
        /// </summary>
        public ushort HWRev;
        public ushort FWRev;
        public ushort StatNum = 0;

        /// <summary>
        /// Localized message texts. This file uses strSaveProject, strWarning, strCheckConnect,
        /// strNoCommPorts and strError as MessageBox text and captions, so they must be filled
        /// before those prompts appear.
        /// </summary>
        public string strWarning;
        public string strError;
        public string strCheckConnect;
        public string strNoCommPorts;
        public string strSaveProject;
        public string strTimeout;
        public string strInvalidCRC;
        public string strConnFailed;
        public string strUnknownErr;
        public string strInvalidPrgFile;
        public string strFileNotExist;
        public string strGetSensFirst;
        public string strCalibrationDelete;
        public string strExportFilter;
        public string strAbout;
        private string[] PortNames;

        //Measurements//

        public bool SpectrumModeTransmitance = true;

        public short SaveTimerNumber = 0;
        public short SaveTimeInterval = 1;
        public bool SaveTimeEnable = false;
        public string MultiSaveLocation = null;
        public bool MultiWithThreshold = false;
        public bool ThresholdTMPReady = false;
        public short MultiThreshold = 5;
        public bool MultiWithAverage = false;
        public bool SpectNormalization = false;

        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private MenuStrip msMenu;
        private ToolStripMenuItem tsmiFileMenu;
        private ToolStripMenuItem tsmiOpenProject;
        private OpenFileDialog ofdOpenProject;
        private ToolStripMenuItem tsmiSaveProjectAs;
        private SaveFileDialog sfdSaveFileDialog;
        private OpenFileDialog ofdOpenFileDialog;
        private ToolStripMenuItem tsmiViewMenu;
        private ToolStripMenuItem tsmiShowCalibrationPanel;
        private ToolStripMenuItem tsmiHelpMenu;
        private ToolStripMenuItem tsmiAbout;
        private ToolStripMenuItem tsmiElementsTable;
        private StatusStrip ssStatusStrip;
        private ToolStripStatusLabel tsslStatus;
        private ToolStripMenuItem tsmiSpectrumMenu;
        private ToolStripMenuItem tsmiGetSingleSpectrum;
        private ToolStripMenuItem tsmiCreateNewProject;
        private ToolStripMenuItem tsmiSaveProject;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiExit;
        private ToolStrip tsToolBar;
        private ToolStripButton tsbNewProject;
        private SpectrumsViewer SpectrumsViewerUnit;
        private ToolStripButton tsbOpenProject;
        private ToolStripButton tsbSaveProject;
        private ToolStripStatusLabel tsslStatusValue;
        private ToolStripStatusLabel tsslPort;
        private ToolStripStatusLabel tsslPortValue;
        private ToolStripStatusLabel tsslSensetivity;
        private ToolStripStatusLabel tsslSensetivityValue;
        private ToolStripStatusLabel tsslTemperature;
        private ToolStripStatusLabel tsslTemperatureValue;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbContinuousMode;
        private ToolStripButton tsbElements;
        private ToolStripButton tsbActualSize;
        private ToolStripButton tsbColorMeter;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbSingleSpectrumMode;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbSettings;
        private ToolStripButton tsbCalibrationPanel;
        private ToolStripButton tsbHelp;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripButton tsbZoom;
        private ToolStripMenuItem tsmiGetDarkSpectrum;
        private ToolStripMenuItem deviceToolStripMenuItem;
        private ToolStripMenuItem tsmiConnect;
        private ToolStripMenuItem tsmiTest;
        private ToolStripButton tsbSensetivity;
        private ToolStripMenuItem tsmiRecentProjects;
        private ImageList ilStatus;
        private ToolStripButton tsbCalculator;
        private ToolStripMenuItem tsmiMeasurements;
        private ToolStripMenuItem tsmiLA;
        private ToolStripMenuItem tsmiSpectrumIndependent;
        private ToolStripMenuItem tsmiSpectrumDependent;
        private ToolStripMenuItem tsmiManualPeakDetection;
        private ToolStripMenuItem tsmiTemperature;
        private ToolStripMenuItem tsmiSensetivity;
        private ToolStripMenuItem tsmiGetTemperature;
        private ToolStripMenuItem tsmiSetTemperature;
        private ToolStripMenuItem tsmiGetSensetivity;
        private ToolStripMenuItem tsmiSetSensetivity;
        /// <summary>
        /// Started only by a successful connection in DeviceManagerOnDeviceConnect. Its tick
        /// handler polls temperature and drives periodic dark-spectrum acquisition.
        /// </summary>
        private System.Windows.Forms.Timer SystemTimer;
        private ToolStripMenuItem tsmiColorMeter;
        private ToolStripButton tsbHand;
        private ToolStripButton tsbSpectrumIndependent;
        private ToolStripButton tsbSpectrumDependent;
        private ToolStripButton tsbManualPeakDetected;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem russianToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem multiSpectrumToolStripMenuItem;
        private ToolStripMenuItem calculatorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem zoomInToolStripMenuItem;
        private ToolStripMenuItem actualViewToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem referenceSpectrumToolStripMenuItem;
        private ToolStripMenuItem statisticsToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDocument;
        private PrintDialog printDialog;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem addProjectToolStripMenuItem;
        private ToolStripMenuItem sendResultToolStripMenuItem;
        private ToolStripMenuItem cOMPortToolStripMenuItem;
        private ToolStripMenuItem enableToolStripMenuItem;
        private ToolStripComboBox toolStripComBox;
        private ToolStripMenuItem thinFilmsToolStripMenuItem;
        private ToolStripMenuItem enableAnalisysToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem theoreticalSpectrumToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem measurementFilmParametersToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem toolStripMenuItemTheoretReflect;
        private ToolStripMenuItem toolStripMenuItemTheoretTransmit;
        private ToolStripMenuItem toolStripMenuItemTheoretFilmDB;
        private ToolStripMenuItem toolStripMenuItemTheoretFilmN;
        private ToolStripMenuItem filmNFromTheRealToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemTheoretSubstrDB;
        private ToolStripMenuItem toolStripMenuItemTheoretSubstrN;
        private ToolStripMenuItem substrateNFromTheRealMeasurementToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemTheoretThickness;
        private ToolStripMenuItem toolStripMenuItemTheoretGenerate;
        private ToolStripMenuItem toolStripMenuItemTheoretRegenerate;
        private ToolStripMenuItem toolStripMenuItemMeasReflect;
        private ToolStripMenuItem toolStripMenuItemMeasTransmit;
        private ToolStripMenuItem toolStripMenuItemMeasFilmDB;
        private ToolStripMenuItem toolStripMenuItemMeasFilmN;
        private ToolStripMenuItem toolStripMenuItemMeasFilmMeas;
        private ToolStripMenuItem toolStripMenuItemMeasSubstrDB;
        private ToolStripMenuItem toolStripMenuItemMeasSubstrN;
        private ToolStripMenuItem toolStripMenuItemMeasSubstrMeas;
        private ToolStripMenuItem calculateToolStripMenuItem;
        private ToolStripButton tsbExport;
        private ToolStripMenuItem exportToolStripMenuItem1;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem deviceSettingsToolStripMenuItem;
        private ToolStripMenuItem toLocalDeviceviaUSBToolStripMenuItem;
        private ToolStripMenuItem toRemoteDeviceviaTCPIPToolStripMenuItem;
        private ToolStripMenuItem createBlackBodySpectrumToolStripMenuItem;
        private ToolStripMenuItem radiationMeasurementToolStripMenuItem;
        private ToolStripMenuItem extractRadiationSpectrumToolStripMenuItem;
        private ToolStripMenuItem calculateTemperatureToolStripMenuItem;
        private ToolStripMenuItem radiationMeasurementOptionsToolStripMenuItem;
        private ToolStripMenuItem transmittanceToolStripMenuItem;
        private ToolStripMenuItem showMeasurementResultsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem setParametersToolStripMenuItem;
        private ToolStripMenuItem restartMeasurementToolStripMenuItem;
        private ToolStripMenuItem multiSpectrumSaveToolStripMenuItem;
        private ToolStripMenuItem parametersToolStripMenuItem;
        private ToolStripMenuItem startToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        /// <summary>
        /// Started together with SystemTimer once the device reports a successful connection.
        /// </summary>
        private System.Windows.Forms.Timer SaveMultiTimer;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem multiSpetrumWithThresholdToolStripMenuItem;
        private ToolStripMenuItem setThresholdToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem startToolStripMenuItem1;
        private ToolStripMenuItem stopToolStripMenuItem1;
        private ToolStripMenuItem multiSpectrumWithAveragingToolStripMenuItem;
        private ToolStripMenuItem startToolStripMenuItem2;
        private ToolStripMenuItem stopToolStripMenuItem2;
        private ToolStripMenuItem normalizedSpectrumToolStripMenuItem;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because later steps use designer-created controls
        /// such as SpectrumsViewerUnit and ilStatus. Settings are loaded before localization so the
        /// stored language decides the UI culture.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            
            //Init class
            FileParser = new Parser();
            SetSensetivityDlgInstance = new SetSensitivityDialog();
            SetTemperatureDlgInstance = new SetTemperatureDialog();
            SetBBTemperatureDlgInstance = new BBTemperature();
            CalcTemperatureDlgInstance = new CalcTemperature();
            ASpectAppSettingsInstance = new ASpectAppSettings();
            RMOptionsDlgInstance = new RadiationMeasurementOptions();
            TransmitParamDlgInstance = new TransmitParam();
            MultiSaveDlgInstance = new MultiSaveDialog();
            MultiThresholdDialogInstance = new MultiThresholdDialog();

            DeviceManager = new Device();
            // Both handlers are attached before MainForm_Load calls Connect, so the connection
            // result always reaches DeviceManagerOnDeviceConnect.
            DeviceManager.OnDeviceReceive += new OnDeviceReceiveHandler(DeviceManagerOnDeviceReceive);
            DeviceManager.OnDeviceConnect += new OnDeviceConnectHandler(DeviceManagerOnDeviceConnect);

            //Loading settings
            ASpectAppSettingsInstance.Config.Lang = UILang.Eng; //Default language
            // English is set before the file is loaded. It stays in effect whenever the loaded
            // settings leave Lang unchanged.
            FileParser.LoadAppSettingsFile(ASpectAppSettingsInstance);
            ASpectAppSettingsInstance.UpdateData();
            updateTransmittance();

            //Localize app
            switch (ASpectAppSettingsInstance.Config.Lang)
            {
                case UILang.Eng:
                    {
                        Thread.CurrentThread.CurrentUICulture = ci_en;
                        break;
                    }
                case UILang.Rus:
                    {
                        Thread.CurrentThread.CurrentUICulture = ci_ru;
                        break;
                    }
                // Any other language value leaves the thread's current UI culture as it is.
                default:
                    break;
            }
            // Runs after CurrentUICulture is set, so the selected language is the one applied.
            LocalizeApp();

            //Add events handlers
            SpectrumsViewerUnit.SpectrumViewerEvent += new OnSpectrumViewerEventHandler(SpectrumsViewerUnit_OnSpectrumsViewerEvent);
            SpectrumsViewerUnit.SC.OnSpectrumsCalculatorEvent += new OnSpectrumsCalculatorEventHandler(SC_OnSpectrumsCalculatorEvent);
            SpectrumsViewerUnit.CM.OnColorMeterEvent += new OnColorMeterEventHandle(CM_OnColorMeterEvent);
            // Without this subscription, the direct invocation in MainForm_Load would throw a
            // NullReferenceException.
            OnSettingsChanged += SpectrumsViewerUnit.MainForm_OnSettingsChanged; //Add custom event handler

            MeasModeInit();
            ilStatus.Tag = 2;
            // Seeding LastTick with the start time makes the first periodic dark spectrum wait one
            // full AcquarePeriod after launch.
            LastTick = DateTime.Now.Ticks;
            HWRev = 200;
            FWRev = 200;

        }

        //Form events handlers
        private void MainForm_Load(object sender, EventArgs e)
        {
            //Create new project
            CreateEmptyProject();

            //Init continuous mode state
            ContinuousModeFirst = false;
            // The project is created before the settings event is raised, so handlers see an
            // existing project.
            ContinuousModeClose = true;

            //Add loaded settings
            OnSettingsChangedEventArgs settArgs = new OnSettingsChangedEventArgs();
            // The event sends the settings instance as sender and its Config in the args, so
            // subscribers receive the configuration loaded in the constructor.
            settArgs.cfg = ASpectAppSettingsInstance.Config;
            OnSettingsChanged(ASpectAppSettingsInstance, settArgs);
            FillRecentProjectsMenu();

            //Start generic communication timer
            if (DeviceManager.Connect(true))
            {
                // This push is paired with the AnimationStackPop at the start of each of the three
                // handled cases in DeviceManagerOnDeviceConnect.
                AnimationStackPush();
            }
        }

        /// <summary>
        /// Prompts only when the project has unsaved changes. Yes saves and then lets the close
        /// continue, No closes without saving, and Cancel sets e.Cancel so the form stays open.
        /// Closing the message box with Esc or its close button also returns Cancel.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsProjectSaved)
            {
                DialogResult result = MessageBox.Show(strSaveProject, strWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    //Сохраняем проект
                    SaveProject();
                }
                else if (result == DialogResult.No)
                {
                    //Выход без сохранения
                }
                else if (result == DialogResult.Cancel)
                {
                    //Отмена выхода из приложения
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Runs only after a close that was not cancelled, and stops device communication as the
        /// form goes away.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Освобождение ресурсов
            DeviceManager.StopCommunications();
        }

        /// <summary>
        /// The Space key triggers the same handler as the single-spectrum menu item, passing the
        /// form as sender.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                tsmiGetSingleSpectrum_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// While a device is connected, each tick requests the current temperature. Separately,
        /// when dark subtraction is on and the mode is GetPeriodically, a new dark spectrum is
        /// requested once the elapsed time reaches AcquarePeriod minutes. For example, with
        /// AcquarePeriod 5, an elapsed 4.9 minutes does nothing, while 5.0 minutes sends the
        /// request and resets LastTick, so the next request waits another 5 minutes.
        /// </summary>
        private void SystemTimer_Tick(object sender, EventArgs e)
        {
            if (DeviceManager.IsDeviceConnected)
            {
                DeviceManager.GetRealTemperature();
                AnimationStackPush();
            }

            // Wraps the current tick count in a TimeSpan so subtracting LastTick gives the elapsed
            // interval in TotalMinutes.
            TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
            if (ASpectAppSettingsInstance.Config.DarkSpectrum.IsSubtructed)
            {
                if (ASpectAppSettingsInstance.Config.DarkSpectrum.Mode == DarkSpectrumMode.GetPeriodically)
                {
                    if (now.Subtract(new TimeSpan(LastTick)).TotalMinutes >= ASpectAppSettingsInstance.Config.DarkSpectrum.AcquarePeriod)
                    {
                        LastTick = DateTime.Now.Ticks;
                        // Uses the current averaging settings, so a periodic dark spectrum is
                        // averaged the same way as the one taken on connect.
                        DeviceManager.GetDarkSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled, ASpectAppSettingsInstance.Config.Averaging.AverageCount);
                        AnimationStackPush();
                    }
                }
            }
        }

        //Function For Device
        private void DeviceManagerOnDeviceConnect(object sender, OnDeviceConnectEventArgs odcea)
        {
            // SetConnectionStatus is run through Invoke, which executes it on the thread that owns
            // the form's handle and waits for it to return.
            SetConnectionStatusHandler setStatus = new SetConnectionStatusHandler(SetConnectionStatus);
            switch (odcea.ErrorCode)
            {
                // Both failure cases clear the port label, show an error and call
                // CreateCalibrationFactors. Neither starts the timers, so no polling happens
                // without a connection.
                case CommErrors.ConnectionFailed:
                    AnimationStackPop();
                    this.Invoke(setStatus, ConnectionStatus.NoConnection);
                    tsslPortValue.Text = "-";
                    MessageBox.Show(strCheckConnect, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CreateCalibrationFactors();
                    break;
                case CommErrors.NoCommPorts:
                    AnimationStackPop();
                    this.Invoke(setStatus, ConnectionStatus.NoConnection);
                    tsslPortValue.Text = "-";
                    MessageBox.Show(strNoCommPorts, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CreateCalibrationFactors();
                    break;
                // On success, the port name is shown and the device is asked, in order, for its
                // hardware version, temperature, an EEPROM word, its calibration, its status and a
                // dark spectrum. Error codes other than these three cases get no action here.
                case CommErrors.NoError:
                    AnimationStackPop();
                    this.Invoke(setStatus, ConnectionStatus.Established);
                    tsslPortValue.Text = odcea.PortName;
                    DeviceManager.GetHardWareVersion();
                    AnimationStackPush();
                    DeviceManager.GetRealTemperature();
                    AnimationStackPush();
                    DeviceManager.ReadWordFromEEPROM(242); //Calibration Available Sign
                    ReadCalibrationFromEEPROM();
                    GetStatus();
                    DeviceManager.GetDarkSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled, ASpectAppSettingsInstance.Config.Averaging.AverageCount);
                    AnimationStackPush();
                    // The timers start only after all the start-up requests have been issued.
                    SystemTimer.Start();
                    SaveMultiTimer.Start();
                    break;
            }
        }
    }
}
