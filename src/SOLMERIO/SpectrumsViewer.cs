/*
 * A WinForms user control that draws the spectra of a project on a plot window, flanked by a
 * calibration panel and a spectral-lines panel, and turns left-button presses into selection, zoom
 * anchoring, measurement start points, calibration lines or film-thickness extremes. The
 * constructor builds the helper objects, wires their events, allocates the 200-sample buffers,
 * loads the embedded PNG images and prepares the translucent spectrum colours. Painting runs as a
 * chain of draw calls in a fixed order, so later layers cover earlier ones. The AP property keeps
 * this control and SC pointing at one shared project, and it must be assigned before the mouse
 * handler runs, because that handler walks AP.Spectrums.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;

namespace SOLMERIO
{
    public partial class SpectrumsViewer : UserControl
    {

        #region Events

        /// <summary>
        /// The constructor subscribes ET.OnSpectrumsViewerUnitUpdateGraphicData to this event, so
        /// every raise of it also calls that handler alongside any outside subscribers.
        /// </summary>
        public event OnSpectrumViewerEventHandler SpectrumViewerEvent;

        #endregion

        #region Obj Declaration

        public ASpectProject _AP;  // поле берет из класса ASpectProject
        public Config Config;

        public ElementsTable ET;
        public ColorMeter CM;
        public SpectrumsCalculator SC;

        /// <summary>
        /// The constructor sets TFM_Type to false on TF and MF and to true on TS and MS; the
        /// mouse-down handler stores picked peak extremes and the computed Film_d in MF.
        /// </summary>
        public Materials TF;
        public Materials TS;
        public Materials MF;
        public Materials MS;

        public SetSpectrumNameDialog ssnd;

        /// <summary>
        /// Built in the constructor from the four refractive-index fields below; fmnM.selected and
        /// fmnM.n are read when the film-thickness index source is 2.
        /// </summary>
        public MaterialN fmnT;
        public MaterialN smnT;
        public MaterialN fmnM;
        public MaterialN smnM;

        public FilmThicknes fthick;


        #endregion

        #region Fields Declaration

        /// <summary>
        /// All four start at 1.0 and are handed to the MaterialN constructors when the control is
        /// built, so they set the starting indices given to fmnT, smnT, fmnM and smnM.
        /// </summary>
        float Film_N_T = 1.0f;
        float Substrate_N_T = 1.0f;
        float Film_N_M = 1.0f;
        float Substrate_N_M = 1.0f;

        float totalDeltaMax = 0.0f;
        float totalDeltaMin = 100.0f;
        float totalDeltaAver = 100.0f;

        float[] Deltas = { 1, 2, 5 };

        /// <summary>
        /// In Zoom mode a left press inside the plot stores its point in ZW.TopLeftPoint.
        /// </summary>
        private ZoomWindow ZW;
        private SpectrumViewerEventArgs ugdea;
        private SpectrumsManagerConfig SpectrumsManagerConfig;
        public SpectrumsWindowConfig SpectrumsWindowConfig;

        private CalibrationPanelConfig CalibrationPanelConfig;
        private SpectralLinesConfig SpectralsLineConfig;

        /// <summary>
        /// Recorded on a left press in Hand mode and in both measurement modes; Zoom and
        /// ManualPeakDetection leave them unchanged.
        /// </summary>
        private int xMouseLastPosition;
        private int yMouseLastPosition;

        /// <summary>
        /// Set to true by any left press that lands inside the plot rectangle, before the mode
        /// switch, whatever the active mode.
        /// </summary>
        private Boolean MouseDownFlag;
        /// <summary>
        /// All three are centred vertically and differ only in horizontal alignment; they are
        /// created once in the constructor and reused by every DrawString call instead of being
        /// rebuilt on each paint.
        /// </summary>
        private StringFormat sfVCenterHCenter;
        private StringFormat sfVCenterHLeft;
        private StringFormat sfVCenterHRight;

        // для вывода белого шума

        private  Single[] Sigma;
        private  Single[] Sigma1;
        private  Single[] Sigma2;
        private Single sigma1_old = 0;
        private Single sigma2_old = 0;
        /// <summary>
        /// Reset to 0 in Hand mode by a left press inside a fixed box near the top-left of the
        /// plot, and only while ShowElementAnalisys is true.
        /// </summary>
        private Int32 SigmaPos = 0;

        // для кумулятивного расчета спектра пропускания

        private Single[] CurTrMeasAver;
        private Single[] CurTrMeasMin;
        private Single[] CurTrMeasMax;
        private int      CurTrMeasNum  = 0;
        /// <summary>
        /// The constructor allocates the three 200-element buffers and starts with a count of zero
        /// and the ready flag false.
        /// </summary>
        private Boolean  CurTrMeasRdy  = false;

        private Boolean IsCtrlPressed;
        private Boolean IsShiftPressed;
        private Boolean IsDrawSpectrumInfo;

        /// <summary>
        /// Each bitmap is loaded once in the constructor from an embedded manifest resource and
        /// then reused by the paint handlers.
        /// </summary>
        private Bitmap pngCalibrationLineBackGround;
        private Bitmap pngCalibrationLineBackGroundFlipedX;
        private Bitmap pngCalibrationPanelRightBorder;
        private Bitmap pngCalibrationPanelLeftBorder;
        private Bitmap pngSpectralLinesPanelBackGround;
        private Bitmap pngSpectralLinesLeftBorder;
        private Bitmap pngSpectralLinesRightBorder;
        /// <summary>
        /// Eight frames, loaded from Busy0.png through Busy7.png; BusyIdx starts at 0 and IsBusy
        /// starts false.
        /// </summary>
        private Bitmap[] pngBusy;
        private Bitmap pngMiniColorMeterBG;
        private Bitmap pngMeasurementBackGroundShort;
        private Bitmap pngMeasurementBackGroundLong;
        private Bitmap pngMeasurementBackGroundPoint;
        private Bitmap pngSpectrumInfoBackGround;

        private Int32 BusyIdx;

        private Boolean IsBusy;
        private UILang ui_lng;
        private Boolean ShowMiniColorMeter;
        private Boolean ShowElementAnalisys;

        private MouseCursorFunction MouseCursorFunction;
        private MeasurementsConfig MeasurementsConfig;
        private ContextMenuStrip SpectrumContextMenu;
        /// <summary>
        /// Eight colours, each rebuilt in the constructor with alpha 64 out of 255, which gives
        /// about one-quarter opacity, so overlapping fills stay visible.
        /// </summary>
        public Color[] SpectrumColor;

        private System.IO.Ports.SerialPort COMPort2;

        #endregion

        #region Designer Controls

        private System.ComponentModel.IContainer components;
        public PictureBox SpectralLines;
        public ContextMenuStrip cmsCalibrationPanel;
        public ToolStripMenuItem addCalibrationLineToolStripMenuItem;
        public ToolStripMenuItem tsmiAcceptCalibration;
        public CalibrationPanel Calibration;
        private SpectrumsWindow SpectrumsWindow;
        private ImageList imageList1;
        private System.Windows.Forms.Timer SystemTimer;

        #endregion

        #region Fields

        public Boolean ThresholdUpdateEnable;
        public Single ThresholdLevel;
        public Boolean SpecNormalize;
        public Boolean MultiWithAverage;

        /// <summary>
        /// The setter forwards the same project to SC.AP, which keeps both objects on one project;
        /// writing the public _AP field directly skips that step and leaves SC on its old project.
        /// </summary>
        public ASpectProject AP
        {
            get
            {
                return _AP;
            }
            set
            {
                _AP = value;
                SC.AP = this.AP;
            }
        }

        #endregion  Fields

        /// <summary>
        /// Default English texts for dialogs, panel labels, menu items and on-plot captions; the
        /// calibration panel label strCalib is drawn by Calibration_Paint.
        /// </summary>
        string strError = "Error";
        string strWarning = "Warning";
        string strQuestion = "Question";
        string strDelSpec = "Delete Spectrum?";
        string strCalibRewrite = "Current calibration will be rewritten! Continue?";
        string strAssignResol = "Assign values are out of device resolution!";
        string strMinInterval = "Minimum interval between nearest calibration line must be grater than 8 pix!";
        string strIncorrCalib = "Incorrect calibration lines positions!";
        string strCalibLinAssign = "Calibration Line must have assigned wave length in [180,0; 1079,9] nm";
        string strCalibLinQuan = "Calibration Lines quantity must be grater than 1!";

        string strUS = " us";
        string strDate = "Date:";
        string strTempr = "Temperature:";
        string strSens = "Sensitivity:";
        string strName = "Name:";
        string strType = "Type:";
        string strAmplitHigh = "Warning! Signal Level Is Too High. Results Could Be Incorrect.";
        string strAmplitLow = "Warning! Signal Level Is Too Low. Results Could Be Incorrect.";
        string strColorMeasRes = "The Results Of Color Measurements";
        string strZone2 = "Zone №2 ";
        string strZone1 = "Zone №1 ";
        string strNM = " nm";
        string strLCentr = "λ[centr] = ";
        string strLPeak = "λ[peak] = ";
        string strLDom = "λ[dom] = ";
        string strMaxWaveLength = "1079.9 nm";
        string strShowHidden = "Show Hidden Spectrum";
        string strChangeName = "Change Name";
        string strDelete = "Delete";
        string strStyle = "Style";
        string strWid = "Width";
        string strColor = "Color";
        string strHide = "Hide";

        string strCalib = "Calib.";
        string strRequ = "Required, nm";
        string strCur = "Current, nm";
        string strPix = "Pixel CCD";
        string strAnalys = "Elements Analisys";
        string strFilmHelp1 = "Film Thickness Increase/Decrease for 0.1 nm -   Alt + ↑/↓";
        string strFilmHelp2 = "Film Thickness Increase/Decrease for   1 nm -         ↑/↓";
        string strFilmHelp3 = "Film Thickness Increase/Decrease for  10 nm -  Ctrl + ↑/↓";
        string strFilmHelp4 = "Film Thickness Increase/Decrease for 100 nm - Shift + ↑/↓";
        string strFilmHelp5 = "Generate New Theoretical Spectrum for Calculated Thickness - Ctrl + N";
        string strFilmTheoreticalSpectrum = "Theoretical Spectrum";
        string strFilmMaterial        = "Film Material";
        string strSubstrateMaterial   = "Substrate Material";
        string strFilmN               = "Film refractive index n =";
        string strSubstrateN          = "Substrate refractive index n = ";
        string strFilmThickness       = "Film Thickness d = ";
        string strFilmMeasurement      = "Measurement";
        string strTransmCur = "Current";
        string strTransmTotal = "Total";



        /// <summary>
        /// Construction order matters: designer controls first, then configs, helper objects, event
        /// wiring, buffers, InitConfigs, flags, string formats, images and colours.
        /// </summary>
        public SpectrumsViewer()
        {
            // Must run first, because the MouseWheel subscription below dereferences
            // SpectrumsWindow, which this call creates.
            this.InitializeComponent();

            this.MouseCursorFunction = MouseCursorFunction.Hand;

            this.MeasurementsConfig = new MeasurementsConfig();
            this.SpectrumsManagerConfig = new SpectrumsManagerConfig();
            this.SpectrumsWindowConfig = new SpectrumsWindowConfig();
            this.CalibrationPanelConfig = new CalibrationPanelConfig();
            this.SpectralsLineConfig = new SpectralLinesConfig();

            this.ET = new ElementsTable();
            this.CM = new ColorMeter();
            // _AP has not been assigned yet, so the project only reaches SC later through the AP
            // setter.
            this.SC = new SpectrumsCalculator(this.AP);
            this.TF = new Materials();
            this.TS = new Materials();
            this.MF = new Materials();
            this.MS = new Materials();
            this.TF.TFM_Type = false;
            this.TS.TFM_Type = true;
            this.MF.TFM_Type = false;
            this.MS.TFM_Type = true;

            this.fmnT = new MaterialN(Film_N_T);
            this.smnT = new MaterialN(Substrate_N_T);
            this.fmnM = new MaterialN(Film_N_M);
            this.smnM = new MaterialN(Substrate_N_M);

            this.fthick = new FilmThicknes();
            this.ssnd = new SetSpectrumNameDialog();

            this.ZW = new ZoomWindow();

            // Each handler is attached once, here, so none of these subscriptions are duplicated
            // over the life of the control.
            this.SpectrumViewerEvent += new OnSpectrumViewerEventHandler(this.ET.OnSpectrumsViewerUnitUpdateGraphicData);

            this.ET.OnCacheFilled += new OnCacheFilledEventHandler(this.ElementsTable_OnCacheFilled);

            this.SC.OnSpectrumsCalculatorEvent += new OnSpectrumsCalculatorEventHandler(this.SC_OnSpectrumsCalculatorEvent);

            this.CM.OnColorMeterEvent += new OnColorMeterEventHandle(this.CM_OnColorMeterEvent);

            this.SpectrumsWindow.MouseWheel += new MouseEventHandler(this.SpectrumsWindow_MouseWheel);

            // Every sample buffer holds 200 elements; SigmaPos and CurTrMeasNum start at zero to
            // match the empty buffers.
            this.Sigma = new Single[200];
            this.Sigma1 = new Single[200];
            this.Sigma2 = new Single[200];
            this.SigmaPos = 0;
            this.CurTrMeasAver = new Single[200];
            this.CurTrMeasMin = new Single[200];
            this.CurTrMeasMax = new Single[200];
            this.CurTrMeasNum = 0;
            this.CurTrMeasRdy = false;

            // Runs only after all five config objects above have been created.
            this.InitConfigs();

            this.IsCtrlPressed       = false;
            this.IsShiftPressed      = false;
            this.IsDrawSpectrumInfo  = true;
            this.IsBusy              = false;
            this.BusyIdx             = 0;

            this.sfVCenterHCenter                       = new StringFormat();
            this.sfVCenterHCenter.Alignment             = StringAlignment.Center;
            this.sfVCenterHCenter.LineAlignment         = StringAlignment.Center;
            this.sfVCenterHLeft                         = new StringFormat();
            this.sfVCenterHLeft.Alignment               = StringAlignment.Near;
            this.sfVCenterHLeft.LineAlignment           = StringAlignment.Center;
            this.sfVCenterHRight                        = new StringFormat();
            this.sfVCenterHRight.Alignment              = StringAlignment.Far;
            this.sfVCenterHRight.LineAlignment          = StringAlignment.Center;

            this.MouseDownFlag       = false;
            this.xMouseLastPosition  = 0;
            this.yMouseLastPosition  = 0;
            this.ShowMiniColorMeter  = false;
            this.ShowElementAnalisys = false;



            string busyFile = string.Empty;

            this.pngBusy = new Bitmap[8];

            //
            // Load PNG images
            //

            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // Each image is read from a manifest resource named "SOLMERIO.Resources." plus the
            // file name, and the Bitmap is built from that stream.
            System.IO.Stream resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.CalibrationLineBackGround.png");
            this.pngCalibrationLineBackGround = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.CalibrationLineBackGroundFlipedX.png");
            this.pngCalibrationLineBackGroundFlipedX = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.CalibrationPanelLeftBorder.png");
            this.pngCalibrationPanelLeftBorder = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.CalibrationPanelRightBorder.png");
            this.pngCalibrationPanelRightBorder = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.SpectralLinesPanelBackGround.png");
            this.pngSpectralLinesPanelBackGround = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.SpectralLinesPanelLeftBorder.png");
            this.pngSpectralLinesLeftBorder = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.SpectralLinesPanelRightBorder.png");
            this.pngSpectralLinesRightBorder = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            // Builds the names Busy0.png to Busy7.png, one for each of the eight slots allocated
            // in pngBusy.
            for (int i = 0; i < 8; i++)
                {
                busyFile = "Busy" + i.ToString() + ".png";
                resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources." + busyFile);
                this.pngBusy[i] = new Bitmap(resourceStream);
                }

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.MiniColorMeterBG.png");
            this.pngMiniColorMeterBG = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.MeasurementBackGroundShort.png");
            this.pngMeasurementBackGroundShort = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.MeasurementBackGroundLong.png");
            this.pngMeasurementBackGroundLong = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.MeasurementBackGroundPoint.png");
            this.pngMeasurementBackGroundPoint = new Bitmap(resourceStream);

            asm = System.Reflection.Assembly.GetExecutingAssembly();
            resourceStream = asm.GetManifestResourceStream("SOLMERIO.Resources.SpectrumInfo.png");
            this.pngSpectrumInfoBackGround = new Bitmap(resourceStream);

            this.SpectrumContextMenu = new ContextMenuStrip();

            this.SpectrumColor = new Color[] { Color.Black, Color.Red, Color.Green, Color.Blue, Color.Magenta, Color.Orange, Color.Purple, Color.Firebrick };

            // Keeps each hue but replaces its alpha with 64; for example, opaque Red (255,255,0,0)
            // becomes (64,255,0,0).
            for (int i = 0; i < this.SpectrumColor.Length; i++)
                {
                this.SpectrumColor[i] = Color.FromArgb(64, this.SpectrumColor[i]);
                }
        }

        private void SpectrumsViewer_Load(Object sender, EventArgs e)
        {
            // Load and Resize only forward their event type; the listeners decide what to do with
            // it.
            this.GenerateSpectrumsViewerEvent(SpectrumEventType.OnLoadEvent);
        }

        private void SpectrumsViewer_Resize(Object sender, EventArgs e)
        {
            this.GenerateSpectrumsViewerEvent(SpectrumEventType.OnResizeEvent);
        }

        //------------ Draw -------------
        private void Calibration_Paint(Object sender, PaintEventArgs e)
        {
            // Fills the area left of X0 with a light colour and a 200-pixel band from X1 with a
            // darker colour, centres the strCalib label in the left area, then draws the border
            // images. The left border is placed so that its right edge meets X0: with X0 = 60 and
            // a border 10 pixels wide, it is drawn at x = 50.
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            ////Calibration panal clear
            SolidBrush sb = new SolidBrush(Color.FromArgb(214, 221, 229));
            g.FillRectangle(sb, 0, 0, this.SpectrumsWindowConfig.X0,this.SpectrumsWindowConfig.Height);
            sb.Dispose();
            //right side be opasity
            sb = new SolidBrush(Color.FromArgb(96, 106, 120));
            g.FillRectangle(sb, this.SpectrumsWindowConfig.X1, 0, 200, this.SpectrumsWindowConfig.Height);
            sb.Dispose();
            //Calibration panal name
            using (Font CalibFont = new Font(this.SpectrumsWindowConfig.FontFamily, 10, FontStyle.Bold))
                g.DrawString(this.strCalib, CalibFont, Brushes.Black, new RectangleF(0f, 0f, this.SpectrumsWindowConfig.X0, Calibration.Height), this.sfVCenterHCenter);

            //Borders
            g.DrawImage(this.pngCalibrationPanelRightBorder, this.SpectrumsWindowConfig.X1, 0, pngCalibrationPanelRightBorder.Width, pngCalibrationPanelRightBorder.Height);
            g.DrawImage(this.pngCalibrationPanelLeftBorder, this.SpectrumsWindowConfig.X0 - pngCalibrationPanelLeftBorder.Width, 0, pngCalibrationPanelLeftBorder.Width, pngCalibrationPanelLeftBorder.Height);
        }
        private void SpectralLines_Paint(Object sender, PaintEventArgs e)
        {


            // Returns before any drawing, so with an empty cache this handler paints nothing, not
            // even the background.
            if (ET.ElementsCache.Count == 0)
                return;
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.Clear(Color.FromArgb(96, 106, 120));
            //Draw panel bacground
            SolidBrush sb = new SolidBrush(Color.FromArgb(214, 221, 229));
            g.FillRectangle(sb, 0, 0, this.SpectrumsWindowConfig.X0 - pngCalibrationPanelLeftBorder.Width, SpectralLines.Height);
            // Rows are 11 pixels high and 15 pixels apart (11 plus a 4-pixel gap): the first row
            // spans y 5 to 15 and the second y 20 to 30.
            float lineTop = 5f;
            float lineBottom = 15f;
            int ionStage;
            string sSubscript = "";
            SolidBrush nameBrush = new SolidBrush(Color.FromArgb(30, 97, 198));
            Pen linePen;
            TextureBrush tbSpectralLines = new TextureBrush(this.pngSpectralLinesPanelBackGround);
            for (int i = 0; i < ET.ElementsCache.Count; i++)
            {
                // Shifts the texture origin to the top-left of the current row so the pattern
                // starts at each row's corner; the reset below stops the shifts from adding up
                // over rows.
                tbSpectralLines.TranslateTransform(this.SpectrumsWindowConfig.X0, lineTop);

                g.FillRectangle(tbSpectralLines, this.SpectrumsWindowConfig.X0, lineTop, this.SpectrumsWindowConfig.Width, 11f);
                tbSpectralLines.ResetTransform();
                g.DrawImage(this.pngSpectralLinesLeftBorder, this.SpectrumsWindowConfig.X0 - this.pngSpectralLinesLeftBorder.Width, lineTop, this.pngSpectralLinesLeftBorder.Width, this.pngSpectralLinesLeftBorder.Height);
                g.DrawImage(this.pngSpectralLinesRightBorder, this.SpectrumsWindowConfig.X1, lineTop, this.pngSpectralLinesRightBorder.Width, this.pngSpectralLinesRightBorder.Height);
                linePen = new Pen(ET.ElementsCache[i].clr);
                for (int j = 0; j < ET.ElementsCache[i].SpectralLines.Length; j++)
                {
                    // Limits each line to the 10-pixel row band between X0 and X0 + Width, so line
                    // X positions outside the plot range do not spill onto the side panels.
                    g.SetClip(new RectangleF(this.SpectrumsWindowConfig.X0, lineTop, this.SpectrumsWindowConfig.Width, 10f));
                    g.DrawLine(linePen, ET.ElementsCache[i].SpectralLines[j].X, lineTop, ET.ElementsCache[i].SpectralLines[j].X, lineBottom);
                    g.ResetClip();
                }
                linePen.Dispose();
                // Trailing digits are stripped to get the symbol and then parsed as the ion stage.
                // For example, "Fe2" gives "Fe" and 2, which is drawn as "Fe[1+]", while "Fe1" is
                // drawn as plain "Fe".
                string symbol = ET.ElementsCache[i].Name.TrimEnd("0123456789".ToCharArray());
                ionStage = int.Parse(ET.ElementsCache[i].Name.Substring(symbol.Length));
                if (ionStage > 1)
                    sSubscript = "[" + (ionStage - 1).ToString() + "+]";
                using (Font NameFont = new Font(this.SpectrumsWindowConfig.FontFamily, this.SpectrumsWindowConfig.FontSize - 4, FontStyle.Bold))
                    g.DrawString(symbol + sSubscript, NameFont, nameBrush, new RectangleF(0f, lineTop, this.SpectrumsWindowConfig.X0, 10f), this.sfVCenterHCenter);
                lineTop += 11.0f+4.0f;
                lineBottom += 11.0f+4.0f;
                // Cleared after each row so a charge suffix is not carried over to a later element
                // with stage 1.
                sSubscript = "";
            }
            sb.Dispose();
            nameBrush.Dispose();
            tbSpectralLines.Dispose();

        }
        /// <summary>
        /// Prints spectra, then the grid, then the mini colour meter, so each later layer lands on
        /// top of the earlier ones.
        /// </summary>
        public void SpectrumsWindow_Print(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            this.PrintSpectrums(g, e);
            this.PrintGrid(g, e);
            this.PrintMiniColorMeter(g, e);
        }
        /// <summary>
        /// Layers are drawn back to front: the background and zones first, the spectra and lines
        /// next, then overlays such as the zoom frame, the busy marker, measurements and the info
        /// and film panels, which stay on top.
        /// </summary>
        public void SpectrumsWindow_Paint(Object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            this.Clear(g);
            this.DrawElementAnalisysZones(g);
            this.DrawTransmittanceMeasurement(g);
            this.DrawSpectrums(g);
            this.DrawSpectralLines(g);
            this.DrawGrid(g);
            this.DrawZoomWindow(g);
            this.DrawCalibrationLine(g);
            this.DrawBusyElement(g);
            this.DrawMiniColorMeter(g);
            this.DrawMeasurement(g);
            this.DrawElementAnalisys(g);
            this.DrawSpectrumInfo(g);
            this.DrawFilmAnalisys(g);
        }

        private void SpectrumsWindow_Click(Object sender, EventArgs e)
        {
            // Gives the plot window input focus so that it receives keyboard input after a click.
            this.SpectrumsWindow.Focus();
        }
        private void SpectrumsWindow_MouseDown(Object sender, MouseEventArgs e)
        {
            // A right-button press returns before any flag, position or selection is changed.
            if (e.Button == MouseButtons.Right)
                return;

            // A press outside the plot rectangle [X0, X1] by [Y0, Y1] is ignored; the edges
            // themselves count as inside.
            if (e.X < this.SpectrumsWindowConfig.X0 || e.X > this.SpectrumsWindowConfig.X1 || e.Y < this.SpectrumsWindowConfig.Y0 || e.Y > this.SpectrumsWindowConfig.Y1)
                return;

            this.MouseDownFlag = true;

            switch (this.MouseCursorFunction)
            {

                // Scans every spectrum and keeps the last highlighted one and the last selected
                // one. Selection moves only when some spectrum is highlighted; if the highlighted
                // spectrum is already selected, it is cleared and then set again, so it stays
                // selected.
                case MouseCursorFunction.Hand:
                    this.xMouseLastPosition = e.X;
                    this.yMouseLastPosition = e.Y;

                    Spectrum HighlightedSpectrum = null;
                    Spectrum OldSelectedSpectrum = null;

                    foreach (Spectrum UnitSpectrum in this.AP.Spectrums)
                    {
                        if (UnitSpectrum.IsHighlighted)
                            HighlightedSpectrum = UnitSpectrum;

                        if (UnitSpectrum.Selected)
                            OldSelectedSpectrum = UnitSpectrum;
                    }

                    if (HighlightedSpectrum != null)
                    {
                        if (OldSelectedSpectrum != null)
                            OldSelectedSpectrum.Selected = false;

                        HighlightedSpectrum.Selected = true;
                    }

                    // The reset box is exclusive on all sides: more than 8 and less than 200
                    // pixels right of X0, and more than 40 and less than 100 pixels below Y0.
                    if (this.ShowElementAnalisys)
                        if (e.X > this.SpectrumsWindowConfig.X0 + 8 && e.X < this.SpectrumsWindowConfig.X0 + 200 && e.Y > this.SpectrumsWindowConfig.Y0 + 40 && e.Y < this.SpectrumsWindowConfig.Y0 + 100)
                            this.SigmaPos = 0;

                    this.GenerateSpectrumsViewerEvent(SpectrumEventType.OnRefresh);
                    break;

                // Only the anchor corner is stored here; unlike the other modes, no viewer event
                // is raised.
                case MouseCursorFunction.Zoom:
                    ZW.TopLeftPoint = new PointF(e.X, e.Y);
                    break;

                // Fixes the start point at the cursor, then snaps its intensity onto the curve:
                // each visible, selected spectrum replaces I0 with its value at L0 and recomputes
                // PixelY0, so the last matching spectrum in the list decides. If none matches, the
                // raw cursor Y is kept.
                case MouseCursorFunction.DependentMeasurement:
                    {
                        this.xMouseLastPosition = e.X;
                        this.yMouseLastPosition = e.Y;

                        this.MeasurementsConfig.IsStartingPointFixed = true;

                        this.MeasurementsConfig.L0 = this.ConvertPixelToWaveLength(e.X);
                        this.MeasurementsConfig.I0 = this.ConvertPixelToY(e.Y);

                        this.MeasurementsConfig.PixelX0 = e.X;
                        this.MeasurementsConfig.PixelY0 = e.Y;

                        if (this.AP.Spectrums != null)
                        {
                            foreach (Spectrum UnitSpectrum in this.AP.Spectrums)
                            {
                                if (UnitSpectrum.SpectrumVisibility && UnitSpectrum.Selected)
                                {
                                    this.MeasurementsConfig.I0 = UnitSpectrum.GetSpectrumValue(this.MeasurementsConfig.L0);
                                    this.MeasurementsConfig.PixelY0 = this.ConvertYToPixel(this.MeasurementsConfig.I0);
                                }
                            }
                        }

                        this.GenerateSpectrumsViewerEvent(SpectrumEventType.OnMouseMoveEvent);
                        break;
                    }

                // Like the dependent mode but without snapping, so the start point stays exactly
                // where the cursor was pressed.
                case MouseCursorFunction.IndependentMeasurement:
                    {
                        this.xMouseLastPosition = e.X;
                        this.yMouseLastPosition = e.Y;

                        this.MeasurementsConfig.IsStartingPointFixed = true;

                        this.MeasurementsConfig.L0 = this.ConvertPixelToWaveLength(e.X);
                        this.MeasurementsConfig.I0 = this.ConvertPixelToY(e.Y);

                        this.MeasurementsConfig.PixelX0 = e.X;
                        this.MeasurementsConfig.PixelY0 = e.Y;

                        this.GenerateSpectrumsViewerEvent(SpectrumEventType.OnMouseMoveEvent);
                        break;
                    }

                case MouseCursorFunction.ManualPeakDetection:
                    {
                        // The calibration branch and the film branch below are independent, so one
                        // press can add a calibration line and also record a film extreme.
                        if (MeasurementsConfig.IsPeakDetected && this.CalibrationPanelConfig.Visibility)
                        {
                            this.AddCalibrationLine(this.MeasurementsConfig.PeakCenter.X);
                        }

                        if (this.MeasurementsConfig.IsPeakDetected && GlobVar.FilmMeasurementShow)
                        {
                            // The first detected peak fills extreme 1 and the second fills extreme
                            // 2; after that, each peak replaces the extreme that was not written
                            // last. Peaks A, B, C and D give (A,-), (A,B), (C,B) and then (C,D).
                            if (!this.MF.Extrem1_Sel)
                            {
                                this.MF.Extrem1_L = this.MeasurementsConfig.PeakMax.X;
                                this.MF.Extrem1_A = this.MeasurementsConfig.PeakMax.Y;
                                this.MF.Extrem1_Sel = true;
                                this.MF.Last_Selected = 1;
                            }
                            else
                            {
                                if (!this.MF.Extrem2_Sel)
                                {
                                    this.MF.Extrem2_L = this.MeasurementsConfig.PeakMax.X;
                                    this.MF.Extrem2_A = this.MeasurementsConfig.PeakMax.Y;
                                    this.MF.Extrem2_Sel = true;
                                    this.MF.Last_Selected = 2;
                                }
                                else
                                    {
                                    switch (this.MF.Last_Selected)
                                    {
                                        case 1:
                                            {
                                                this.MF.Extrem2_L = this.MeasurementsConfig.PeakMax.X;
                                                this.MF.Extrem2_A = this.MeasurementsConfig.PeakMax.Y;
                                                this.MF.Last_Selected = 2;
                                                break;
                                            }
                                        case 2:
                                            {
                                                this.MF.Extrem1_L = this.MeasurementsConfig.PeakMax.X;
                                                this.MF.Extrem1_A = this.MeasurementsConfig.PeakMax.Y;
                                                this.MF.Last_Selected = 1;
                                                break;
                                            }
                                    }
                                }
                            }
                            // The thickness is computed only once both extremes are set, and it is
                            // recomputed on every later peak. A source value other than 1, 2 or 3
                            // leaves Film_d unchanged.
                            if (this.MF.Extrem1_Sel && this.MF.Extrem2_Sel)
                            {
                                double n = 0;

                                switch (GlobVar.FilmMeasurementNSource)
                                {
                                    case 1:     // from MaterialFile
                                        this.MF.Film_d = Calculation.FilmThickness(this.MF.Get_N(this.MF.Extrem1_L), this.MF.Get_N(this.MF.Extrem2_L), this.MF.Extrem1_L, this.MF.Extrem2_L);
                                        break;

                                    case 2:     // from MaterialFilm editor
                                        // Uses the same index at both extremes: fmnM.n when that
                                        // material is selected, otherwise 1.
                                        if (this.fmnM.selected)
                                            n = this.fmnM.n;
                                        else
                                            n = 1;
                                        this.MF.Film_d = Calculation.FilmThickness(n, n, this.MF.Extrem1_L, this.MF.Extrem2_L);
                                        break;

                                    case 3:     // from Film n
                                        // Looks for a spectrum named exactly "Film n"; if several
                                        // match, the last one wins. Its values at both extreme
                                        // wavelengths are divided by 10 and used as the indices,
                                        // and if none is found both indices fall back to 1.
                                        int filmNIndex = -1;
                                        for (int j = 0; j < this.AP.Spectrums.Count; j++)
                                        {
                                            if (this.AP.Spectrums[j].SpectrumName == "Film n")
                                                filmNIndex = j;
                                        }
                                        if (filmNIndex >= 0)
                                            this.MF.Film_d = Calculation.FilmThickness(this.AP.Spectrums[filmNIndex].GetSpectrumValue(this.MF.Extrem1_L) / 10, this.AP.Spectrums[filmNIndex].GetSpectrumValue(this.MF.Extrem2_L) / 10, this.MF.Extrem1_L, this.MF.Extrem2_L);
                                        else
                                            this.MF.Film_d = Calculation.FilmThickness(1, 1, this.MF.Extrem1_L, this.MF.Extrem2_L);
                                        break;
                                }
                            }
                        }
                        break;
                    }
            }
        }


    }
}
