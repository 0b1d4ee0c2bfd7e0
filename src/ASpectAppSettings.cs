/*
 * Shows and edits application settings kept in a shared Config object, and applies those settings
 * when spectra are processed. UpdateData copies Config into custom toggle, radio and link-label
 * controls. Each link label opens a text box for inline editing, and pressing Return, or moving
 * the mouse away on most boxes, checks the text and writes it back to the label. bntOK_Click
 * parses the label texts, checks their ranges, stores them in Config, and keeps the dialog open if
 * any check fails. UpdateSpectrum and the GetStat methods run the filtering chain and running
 * statistics on spectra, reading Config, AP and CalibrationLinesList.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace SOLMERIO
{
    /// <summary>
    /// One object serves as both the settings UI and the place the processing routines read their
    /// inputs from. Config, AP and CalibrationLinesList are not assigned anywhere in this class, so
    /// the caller must set them before calling UpdateData, UpdateSpectrum, CreateReference or
    /// bntOK_Click. Otherwise the first member access throws.
    /// </summary>
    public class ASpectAppSettings : System.Windows.Forms.Form
    {
        // Global Fields
        public ASpectProject AP;
        /// <summary>
        /// Passed to Spectrum.CreateCalibratedSpectrum for every Dark and Standart spectrum. It
        /// starts empty and nothing in this class adds to it, so its contents depend entirely on
        /// the caller.
        /// </summary>
        public List<CalibrationLine> CalibrationLinesList = new List<CalibrationLine>();
        /// <summary>
        /// Read by UpdateData and UpdateSpectrum. Written by bntOK_Click,
        /// CreateSpectralCorrectionFactors, CreateReference and, when correction factors cannot be
        /// built, UpdateData itself. Its nested sections (DarkSpectrum, Filtering,
        /// SpectralCorrection, Reference and so on) are dereferenced without null checks.
        /// </summary>
        public Config Config;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSubtract;
        private System.Windows.Forms.Label lblGetEvery;
        private System.Windows.Forms.Label lblGetBefore;
        private System.Windows.Forms.Label lblGetWhen;
        private System.Windows.Forms.Button bntOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblDeleteGeometrically;
        private System.Windows.Forms.Label lblSpectrumAverage;
        private System.Windows.Forms.Label lblSplineFilter;
        private System.Windows.Forms.Label lblCutSpectrum;
        private System.Windows.Forms.Label lblSpectralCorrectionEnable;
        private System.Windows.Forms.Label lblEtalon;
        private System.Windows.Forms.Label lblReal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lnklblDarkSpectrumAcquarePeriod;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.LinkLabel lnklblSpectrumAverage;
        private System.Windows.Forms.LinkLabel lnklblSplineFilterWeight;
        private System.Windows.Forms.LinkLabel lnklblEtalonPath;
        private System.Windows.Forms.LinkLabel lnklblRealPath;
        private System.Windows.Forms.LinkLabel lnklblCutSpectrumLevel;
        /// <summary>
        /// Selector toggles, one per on/off setting. Each Click handler only recolors its labels,
        /// DodgerBlue when checked and DarkGray when not, and enables the related link labels.
        /// Config sees the Checked state only when bntOK_Click runs.
        /// </summary>
        private Selector selDeleteGeometrically;
        private Selector selSpectrumAverage;
        private Selector selSplineFilter;
        private Selector selCutSpectrum;
        private Selector selSpectralCorrectionEnable;
        private Selector selSubtract;
        /// <summary>
        /// The three dark-spectrum mode radios are independent controls. RadioButtons_Click makes
        /// them act as one group by unchecking all three before checking the one that was clicked.
        /// </summary>
        private Radio rbGetEvery;
        private Radio rbGetBefore;
        private Radio rbGetWhen;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        /// <summary>
        /// Inline editors that take the place of the matching link labels while a value is typed.
        /// bntOK_Click parses the link label text, not these boxes, so an edit counts only after it
        /// has been committed back to the label.
        /// </summary>
        private System.Windows.Forms.TextBox tbDarkSpectrumAcquarePeriod;
        private System.Windows.Forms.TextBox tbSpectrumAverage;
        private System.Windows.Forms.TextBox tbSplineFilterWeight;
        private System.Windows.Forms.TextBox tbCutSpectrumLevel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblROIEnable;
        private System.Windows.Forms.Label lblXMinROI;
        private System.Windows.Forms.LinkLabel lnklblXMinROI;
        private Selector selROIEnable;
        private System.Windows.Forms.Label lblXMaxROI;
        private System.Windows.Forms.LinkLabel lnklblXMaxROI;
        private System.Windows.Forms.TextBox tbXMinROI;
        private System.Windows.Forms.TextBox tbXMaxROI;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblMultispectrum;
        private Selector selMultispectrum;
        private System.Windows.Forms.Label lblColorMeter;
        private System.Windows.Forms.Label lblVisibilityAfterSpectrumAcquired;
        private Selector selVisibilityAfterSpectrumAcquired;
        private System.Windows.Forms.Label lblCompactInfo;
        private Selector selMinimalisticView;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblL1Start;
        private System.Windows.Forms.Label lblL1Stop;
        private System.Windows.Forms.Label lblL2Start;
        private System.Windows.Forms.Label lblL2Stop;
        /// <summary>
        /// Editors for the two element-analysis windows. InitializeComponent wires only KeyDown to
        /// them, with no MouseLeave handler, so they close only when Return is pressed.
        /// </summary>
        private System.Windows.Forms.TextBox tbL1start;
        private System.Windows.Forms.TextBox tbL1stop;
        private System.Windows.Forms.TextBox tbL2start;
        private System.Windows.Forms.TextBox tbL2stop;
        /// <summary>
        /// Link labels that display the element-analysis bounds. Clicking one opens the matching
        /// text box, and bntOK_Click parses these labels' text.
        /// </summary>
        private System.Windows.Forms.LinkLabel L1Start;
        private System.Windows.Forms.LinkLabel L1Stop;
        private System.Windows.Forms.LinkLabel L2Start;
        private System.Windows.Forms.LinkLabel L2Stop;
        private System.Windows.Forms.Label lblElAnEnable;
        private Selector selElemAnalEnable;

        /// <summary>
        /// Messages shown in error boxes and labels, English by default. LocalizeDlg overwrites all
        /// of them for the chosen language. Captions of the controls themselves come from resources
        /// instead.
        /// </summary>
        public string strError = "Error";
        public string strInvalidROI = "Invalid ROI Values!";
        public string strInvalidElAn = "Invalid Elements Analysis Values!";
        public string strNoCreateCorrFact = "Can't create Spectral Correction Factors!";
        public string strInvalidCut = "Invalid Cut Level!";
        public string strInvalidSpline = "Invalid Spline Filter Weight!";
        public string strInvalidAverage = "Invalid Spectrum Average Count!";
        public string strInvalidDark = "Invalid Dark Spectrum Acquare Period!";
        /// <summary>
        /// Written into an editor whose text fails to parse. It is not a number, so when the same
        /// label is parsed in bntOK_Click the parse fails and the setting's own error message
        /// appears.
        /// </summary>
        public string strInvalidVal = "<invalid value>";
        /// <summary>
        /// Shown in the path labels when correction factors cannot be built. If it is still there
        /// when correction is enabled and OK is pressed, it is passed as a file path and loading
        /// fails.
        /// </summary>
        public string strSetFileLoc = "Set File Location";
        public string strDarkAbs = "Dark Spectrum Is Absent!";

        public ASpectAppSettings()
        {
            // The controls start with designer defaults; UpdateData must be called afterwards to
            // show the values in Config.
            InitializeComponent();
        }

        /// <summary>
        /// Loads app settings from a file
        /// </summary>
        public void LoadConfig()
        {
        }
        /// <summary>
        /// Saves app settings
        /// </summary>
        public void SaveConfig()
        {
        }

        /// <summary>
        /// Calculates spectrum average
        /// </summary>
        /// <param name="s_aver"> average spectrum</param>
        /// <param name="s_aver_full"> total spectrums intensity</param>
        /// <param name="s_cur"> new spectrum</param>
        /// <param name="num"> spectra number</param>
        public void GetStatAverage(Spectrum s_aver, Spectrum s_aver_full, Spectrum s_cur, ushort num)
        {
            // num is the zero-based index of s_cur in the series. The first spectrum seeds both
            // the running sum and the average with its own values, so no prior clearing of
            // s_aver_full is needed. The loops take their length from s_cur, so both outputs must
            // be at least that long.
            if (num == 0)
            {
                for (int i = 0; i < s_cur.RealSpectrum.Length; i++)
                {
                    s_aver_full.RealSpectrum[i] = s_cur.RealSpectrum[i];
                    s_aver.RealSpectrum[i] = s_cur.RealSpectrum[i];
                }
                return;
            }
            // Later spectra add to the sum, then divide by num + 1, the count so far. For one
            // point receiving 10, 20 and 30, the average goes 10, then 30 / 2 = 15, then 60 / 3 =
            // 20. num is a ushort, so num + 1 is at most 65536 and cannot overflow the int
            // addition.
            for (int i = 0; i < s_cur.RealSpectrum.Length; i++)
            {
                s_aver_full.RealSpectrum[i] += s_cur.RealSpectrum[i];
                s_aver.RealSpectrum[i] = s_aver_full.RealSpectrum[i] / (num + 1);
            }
        }
        
        /// <summary>
        /// Calculates spectrum min
        /// </summary>
        /// <param name="s_min"> min spectrum</param>
        /// <param name="s_cur"> new spectrum</param>
        public void GetStatMin(Spectrum s_min, Spectrum s_cur)
        {
            // Lowers each point of s_min in place where s_cur is smaller. Nothing here initializes
            // s_min, so it must already hold a starting spectrum, or every result is bounded by
            // whatever it held before.
            for (int i = 0; i < s_cur.RealSpectrum.Length; i++)
            {
                if (s_cur.RealSpectrum[i] < s_min.RealSpectrum[i])
                {
                    s_min.RealSpectrum[i] = s_cur.RealSpectrum[i];
                }
            }
        }
        
        /// <summary>
        /// Calculates spectrum max
        /// </summary>
        /// <param name="s_max">max spectrum</param>
        /// <param name="s_cur">new spectrum</param>
        public void GetStatMax(Spectrum s_max, Spectrum s_cur)
        {
            // Mirror of GetStatMin: raises each point of s_max in place where s_cur is larger. It
            // also needs s_max seeded beforehand and at least as long as s_cur.
            for (int i = 0; i < s_cur.RealSpectrum.Length; i++)
            {
                if (s_cur.RealSpectrum[i] > s_max.RealSpectrum[i])
                {
                    s_max.RealSpectrum[i] = s_cur.RealSpectrum[i];
                }
            }
        }
        
        /// <summary>
        ///  Calculates spectrum dispersion
        /// </summary>
        /// <param name="s_sdev_min"> min dispersion</param>
        /// <param name="s_aver"> average spectrum</param>
        /// <param name="s_cur"> new spectrum</param>
        /// <param name="num"> spectra number</param>
        public void GetStatSDevMin(Spectrum s_sdev_min, Spectrum s_aver, Spectrum s_cur, ushort num)
        {
            // Accumulates, per point, the sum of squared deviations from s_aver. The first
            // spectrum only resets the sum to zero, which matches a lone spectrum having zero
            // deviation from its own average.
            if (num == 0)
            {
                for (int i=0; i < s_cur.RealSpectrum.Length; i++)
                {
                    s_sdev_min.RealSpectrum[i] = 0;
                }
                return;
            }
            // If GetStatAverage already ran for this num, s_aver is the running average including
            // s_cur. For example, a value of 30 against an average of 20 adds (30 - 20)² = 100 to
            // that point's sum.
            for (int i = 0; i < s_cur.RealSpectrum.Length; i++)
            {
                s_sdev_min.RealSpectrum[i] +=(s_cur.RealSpectrum[i]-s_aver.RealSpectrum[i])*
                                                        (s_cur.RealSpectrum[i]-s_aver.RealSpectrum[i]);
            }
        }
        
        /// <summary>
        /// Calculates spectrum standard deviation
        /// </summary>
        /// <param name="s_sdev_min">min dispersion</param>
        /// <param name="s_sdev_max">max dispersion</param>
        /// <param name="num">spectra number</param>
        public void GetStatSDevMax(Spectrum s_sdev_min, Spectrum s_sdev_max, ushort num)
        {
            // Turns the sum from GetStatSDevMin into a standard deviation by dividing by the count
            // num + 1, not num. For num 0 it writes zeros. The loops run over s_sdev_max's length,
            // so s_sdev_min must be at least as long.
            if (num == 0)
            {
                for (int i = 0; i < s_sdev_max.RealSpectrum.Length; i++)
                {
                    s_sdev_max.RealSpectrum[i] = 0;
                }
                return;
            }
            for (int i = 0; i < s_sdev_max.RealSpectrum.Length; i++)
            {
                // Example: an accumulated sum of 200 at num 1 gives sqrt(200 / 2) = 10. The double
                // from Math.Sqrt is narrowed to float to fit RealSpectrum.
                s_sdev_max.RealSpectrum[i] = (float)Math.Sqrt(s_sdev_min.RealSpectrum[i] / (num + 1));
            }
        }
        
        /// <summary>
        /// Updates spectrum according to application settings
        /// </summary>
        /// <param name="s"> updated sppectrum</param>
        public void UpdateSpectrum(Spectrum s)
        {
            // Only Dark and Standart spectra are processed. Every other SpectrumType falls through
            // the switch and is left unchanged.
            switch (s.Type)
            {
                // Dark spectra get calibration only and none of the filtering below. This is the
                // spectrum FindDarkSpectrum later hands back for subtraction.
                case SpectrumType.Dark:
                    s.CreateCalibratedSpectrum(CalibrationLinesList);
                    break;
                // Standart spectra go through a fixed chain, each step working on the previous
                // step's output. Dark subtraction and geometric smoothing act on the integer
                // VirtualSpectrum. Calibration then builds RealSpectrum, followed by the spline
                // filter, spectral correction, reference scaling and the cut.
                case SpectrumType.Standart:
                    //Subtract
                    Spectrum dark = FindDarkSpectrum();
                    // The dark lookup above runs whether or not subtraction is on; its result is
                    // used only inside this branch.
                    if (Config.DarkSpectrum.IsSubtructed)
                    {
                        // If there is no dark spectrum, only a message box is shown; processing
                        // continues on the unsubtracted data.
                        if (dark != null)
                        {
                            // Indexes dark.VirtualSpectrum with the length of s, so the dark
                            // spectrum must be at least as long.
                            for (int i = 0; i < s.VirtualSpectrum.Length; i++)
                            {
                                // The ushorts are promoted to int before subtracting, and Math.Abs
                                // turns the result into a distance. A dark value above the signal
                                // therefore gives a positive result instead of wrapping around:
                                // 100 against a dark of 130 gives 30.
                                s.VirtualSpectrum[i] = (ushort)Math.Abs(s.VirtualSpectrum[i] - dark.VirtualSpectrum[i]);
                            }
                        }
                        else
                        {
                            MessageBox.Show(strDarkAbs, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    //Geometr.
                    ushort[] buffer = null;
                    // The smoothing reads neighbors from this copy, so every output uses
                    // unfiltered values. Writing in place would feed the already-smoothed point i
                    // - 1 into point i.
                    CopyVirtualSpectrum( ref buffer, s.VirtualSpectrum);

                    if (Config.Filtering.IsGeometricalFilterEnabled)
                    {
                        // The first and last points lack one neighbor, so they are skipped and
                        // keep their values.
                        for (int i = 1; i < s.VirtualSpectrum.Length - 1; i++)
                        {
                            // Weights 1/4, 1/2, 1/4 in integer steps, each division truncating.
                            // Neighbors 10 and 31 around 20 give (5 + 20 + 15) / 2 = 20. The
                            // largest possible sum is 32767 + 65535 + 32767 = 131069, which halves
                            // to 65534, so the ushort cast cannot wrap.
                            s.VirtualSpectrum[i] = (ushort)((buffer[i - 1] / 2 + buffer[i] + buffer[i + 1] / 2) / 2);
                        }
                    }

                    //Create real spectrum
                    s.CreateCalibratedSpectrum(CalibrationLinesList);
                    //Spline filter
                    if (Config.Filtering.IsSplineFilterEnabled)
                    {
                        // The array SplineFilter returns replaces RealSpectrum; the weight is the
                        // value bntOK_Click stored.
                        s.RealSpectrum=Calculation.SplineFilter(s.RealSpectrum, Config.Filtering.SplineFilterWeight);
                    }
                    //Spectral Sensetivity Correction
                    if (Config.SpectralCorrection.IsEnabled && Config.SpectralCorrection.SpectralCorrectionFactors != null)
                    {
                        // The factors are matched to RealSpectrum by index and must be at least as
                        // long. A factor of 0, produced where the real reference was zero in
                        // CreateSpectralCorrectionFactors, zeroes that point.
                        for (int i = 0; i < s.RealSpectrum.Length; i++)
                        {
                            s.RealSpectrum[i] = s.RealSpectrum[i] * Config.SpectralCorrection.SpectralCorrectionFactors[i];
                        }
                    }

                    //Reference
                    if (Config.Reference.IsEnabled && Config.Reference.ReferenceFactors != null)
                    {
                        // Factors from CreateReference are 100 divided by the reference value, so
                        // a point equal to the reference becomes 100, and half the reference
                        // becomes 50. Points where the reference was at most 0.1 become 0.
                        for (int i = 0; i < s.RealSpectrum.Length; i++)
                        {
                            s.RealSpectrum[i] = s.RealSpectrum[i] * Config.Reference.ReferenceFactors[i];
                        }
                    }

                    //cut spectrum
                    if (Config.Filtering.IsCutOffFilterEnabled)
                    {
                        // The cut runs last, on the fully corrected spectrum, with the level
                        // parsed in bntOK_Click.
                        s.RealSpectrum=Calculation.Cut(s.RealSpectrum, Config.Filtering.CutLevel);
                    }

                    break;
            }
        }//UpdateSpectrum

        /// <summary>
        /// Updates data in a singleton-object Config
        /// </summary>
        public void UpdateData()
        {
            // en-US formatting shows every number with a dot as the decimal separator. The inline
            // editors and bntOK_Click parse back that same form.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            // Capture mode
            if (Config.SpectrumCaptureMode == SpectrumCaptureMode.ReplaceLastSpectrum)
            {
                // Two-state display: ReplaceLastSpectrum shows as unchecked, and any other capture
                // mode shows as checked.
                lblMultispectrum.ForeColor = Color.DarkGray;
                selMultispectrum.Checked = false;
            }
            else
            {
                lblMultispectrum.ForeColor = Color.DodgerBlue;
                selMultispectrum.Checked = true;
            }

            //Dark Spectrum Mode
            if (Config.DarkSpectrum.IsSubtructed)
            {
                // All three mode rows are first reset to gray and unchecked. The switch then
                // lights the single row matching Config.DarkSpectrum.Mode; a mode with no case
                // leaves all three off.
                lblSubtract.ForeColor = Color.DodgerBlue;
                selSubtract.Checked = true;

                lblGetEvery.ForeColor = Color.DarkGray;
                lblMinutes.ForeColor = Color.DarkGray;
                // The period text is refreshed in both branches, so a disabled row still shows the
                // stored value.
                lnklblDarkSpectrumAcquarePeriod.Text = Config.DarkSpectrum.AcquarePeriod.ToString(culture.NumberFormat);
                lnklblDarkSpectrumAcquarePeriod.Enabled = false;
                rbGetEvery.Checked = false;

                lblGetBefore.ForeColor = Color.DarkGray;
                rbGetBefore.Checked = false;

                lblGetWhen.ForeColor = Color.DarkGray;
                rbGetWhen.Checked = false;

                switch (Config.DarkSpectrum.Mode)
                {
                    case DarkSpectrumMode.GetPeriodically:
                        lblGetEvery.ForeColor = Color.DodgerBlue;
                        lblMinutes.ForeColor = Color.DodgerBlue;
                        lnklblDarkSpectrumAcquarePeriod.Enabled = true;
                        rbGetEvery.Checked = true;
                        break;
                    case DarkSpectrumMode.GetBeforeSpectrum:
                        lblGetBefore.ForeColor = Color.DodgerBlue;
                        rbGetBefore.Checked = true;
                        break;
                    case DarkSpectrumMode.GetWhenSensetivityChanged:
                        lblGetWhen.ForeColor = Color.DodgerBlue;
                        rbGetWhen.Checked = true;
                        break;
                }

                // The radios are enabled only while subtraction is on. The else branch disables
                // them, so no mode can be picked without subtraction.
                rbGetEvery.Enabled = true;
                rbGetBefore.Enabled = true;
                rbGetWhen.Enabled = true;
            }
            else
            {
                lblSubtract.ForeColor = Color.DarkGray;
                selSubtract.Checked = false;

                // With subtraction off, every mode row is grayed and unchecked regardless of the
                // stored Mode. bntOK_Click then leaves Mode unchanged, because no radio is
                // checked.
                lblGetEvery.ForeColor = Color.DarkGray;
                lblMinutes.ForeColor = Color.DarkGray;
                lnklblDarkSpectrumAcquarePeriod.Text = Config.DarkSpectrum.AcquarePeriod.ToString(culture.NumberFormat);
                lnklblDarkSpectrumAcquarePeriod.Enabled = false;
                rbGetEvery.Checked = false;

                lblGetBefore.ForeColor = Color.DarkGray;
                rbGetBefore.Checked = false;

                lblGetWhen.ForeColor = Color.DarkGray;
                rbGetWhen.Checked = false;

                rbGetEvery.Enabled = false;
                rbGetBefore.Enabled = false;
                rbGetWhen.Enabled = false;
            }

            //Geometical Filter
            if (Config.Filtering.IsGeometricalFilterEnabled)
            {
                // The geometric filter has no value to edit; only the toggle and its label color
                // follow Config.
                lblDeleteGeometrically.ForeColor = Color.DodgerBlue;
                selDeleteGeometrically.Checked = true;
            }
            else
            {
                lblDeleteGeometrically.ForeColor = Color.DarkGray;
                selDeleteGeometrically.Checked = false;
            }

            //Average
            if (Config.Averaging.IsEnabled)
            {
                // The count text is set in both branches, so turning averaging back on shows the
                // last stored count rather than a blank label.
                lblSpectrumAverage.ForeColor = Color.DodgerBlue;
                selSpectrumAverage.Checked = true;
                lnklblSpectrumAverage.Enabled = true;
                lnklblSpectrumAverage.Text = Config.Averaging.AverageCount.ToString(culture.NumberFormat);
            }
            else
            {
                lblSpectrumAverage.ForeColor = Color.DarkGray;
                selSpectrumAverage.Checked = false;
                lnklblSpectrumAverage.Enabled = false;
                lnklblSpectrumAverage.Text = Config.Averaging.AverageCount.ToString(culture.NumberFormat);
            }

            //Spline Filter
            if (Config.Filtering.IsSplineFilterEnabled)
            {
                // Same pattern as averaging: the weight text is filled in both branches, and only
                // its enabled state and color follow the toggle.
                lblSplineFilter.ForeColor = Color.DodgerBlue;
                selSplineFilter.Checked = true;
                lnklblSplineFilterWeight.Enabled = true;
                lnklblSplineFilterWeight.Text = Config.Filtering.SplineFilterWeight.ToString(culture.NumberFormat);
            }
            else
            {
                lblSplineFilter.ForeColor = Color.DarkGray;
                selSplineFilter.Checked = false;
                lnklblSplineFilterWeight.Enabled = false;
                lnklblSplineFilterWeight.Text = Config.Filtering.SplineFilterWeight.ToString(culture.NumberFormat);
            }

            //Cut filter
            if (Config.Filtering.IsCutOffFilterEnabled)
            {
                // Cut level follows the same pattern: the value is always shown, and it is
                // editable only when the cut filter is on.
                lblCutSpectrum.ForeColor = Color.DodgerBlue;
                selCutSpectrum.Checked = true;
                lnklblCutSpectrumLevel.Enabled = true;
                lnklblCutSpectrumLevel.Text = Config.Filtering.CutLevel.ToString(culture.NumberFormat);
            }
            else
            {
                lblCutSpectrum.ForeColor = Color.DarkGray;
                selCutSpectrum.Checked = false;
                lnklblCutSpectrumLevel.Enabled = false;
                lnklblCutSpectrumLevel.Text = Config.Filtering.CutLevel.ToString(culture.NumberFormat);
            }

            //Spectral Sens. Corr.
            if (Config.SpectralCorrection.IsEnabled)
            {
                // Rebuilds Config.SpectralCorrection.SpectralCorrectionFactors from the two stored
                // project files each time this method runs. Success keeps correction on and shows
                // both paths.
                if (CreateSpectralCorrectionFactors(Config.SpectralCorrection.FilePathEtalon,
                                                    Config.SpectralCorrection.FilePathReal))
                {
                    lblSpectralCorrectionEnable.ForeColor = Color.DodgerBlue;
                    selSpectralCorrectionEnable.Checked = true;
                    lblEtalon.ForeColor = Color.DodgerBlue;
                    lblReal.ForeColor = Color.DodgerBlue;
                    lnklblEtalonPath.Enabled = true;
                    lnklblRealPath.Enabled = true;
                    lnklblEtalonPath.Text = Config.SpectralCorrection.FilePathEtalon;
                    lnklblRealPath.Text = Config.SpectralCorrection.FilePathReal;
                }
                else
                {
                    // When the factors cannot be built, correction is switched off in Config
                    // itself, not just in the UI. The path labels then show strSetFileLoc, and the
                    // error box appears.
                    Config.SpectralCorrection.IsEnabled = false;
                    lblSpectralCorrectionEnable.ForeColor = Color.DarkGray;
                    selSpectralCorrectionEnable.Checked = false;
                    lblEtalon.ForeColor = Color.DarkGray;
                    lblReal.ForeColor = Color.DarkGray;
                    lnklblEtalonPath.Enabled = false;
                    lnklblRealPath.Enabled = false;
                    lnklblEtalonPath.Text = strSetFileLoc;
                    lnklblRealPath.Text = strSetFileLoc;
                    MessageBox.Show(strNoCreateCorrFact, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                lblSpectralCorrectionEnable.ForeColor = Color.DarkGray;
                selSpectralCorrectionEnable.Checked = false;
                lblEtalon.ForeColor = Color.DarkGray;
                lblReal.ForeColor = Color.DarkGray;
                lnklblEtalonPath.Enabled = false;
                lnklblRealPath.Enabled = false;
                // With correction off, the files are still loaded to decide whether the stored
                // paths can be shown. As a side effect this refreshes the factor array in Config.
                if (CreateSpectralCorrectionFactors(Config.SpectralCorrection.FilePathEtalon,
                                                    Config.SpectralCorrection.FilePathReal))
                {
                    lnklblEtalonPath.Text = Config.SpectralCorrection.FilePathEtalon;
                    lnklblRealPath.Text = Config.SpectralCorrection.FilePathReal;
                }
                else
                {
                    lnklblEtalonPath.Text = strSetFileLoc;
                    lnklblRealPath.Text = strSetFileLoc;
                }
            }

            //Color Meter visibility after spectrum received
            if (Config.ColorMeterUnitConfig.VisibilityAfterSpectrumAcquired)
            {
                // Shown checked when VisibilityAfterSpectrumAcquired is set; bntOK_Click writes it
                // back unchanged.
                lblVisibilityAfterSpectrumAcquired.ForeColor = Color.DodgerBlue;
                selVisibilityAfterSpectrumAcquired.Checked = true;
            }
            else
            {
                lblVisibilityAfterSpectrumAcquired.ForeColor = Color.DarkGray;
                selVisibilityAfterSpectrumAcquired.Checked = false;
            }

            //Is Minamalistic View Enabled
            if (Config.ColorMeterUnitConfig.IsMinimalisticView)
            {
                // Minimalistic view toggle, copied straight from Config with no value to validate.
                lblCompactInfo.ForeColor = Color.DodgerBlue;
                selMinimalisticView.Checked = true;
            }
            else
            {
                lblCompactInfo.ForeColor = Color.DarkGray;
                selMinimalisticView.Checked = false;
            }
            
            //Spectrum Viewer Unit Config (ROI control)
            if (Config.SpectrumsViewerUnitConfig.IsROIEnabled)
            {
                // Both bounds are shown in either state; only the colors and whether the links can
                // be clicked follow IsROIEnabled.
                lblROIEnable.ForeColor = Color.DodgerBlue;
                selROIEnable.Checked = true;
                lblXMinROI.ForeColor = Color.DodgerBlue;
                lblXMaxROI.ForeColor = Color.DodgerBlue;
                lnklblXMinROI.Text = Config.SpectrumsViewerUnitConfig.XMinROI.ToString(culture.NumberFormat);
                lnklblXMaxROI.Text = Config.SpectrumsViewerUnitConfig.XMaxROI.ToString(culture.NumberFormat);
                lnklblXMinROI.Enabled = true;
                lnklblXMaxROI.Enabled = true;
            }
            else
            {
                lblROIEnable.ForeColor = Color.DarkGray;
                selROIEnable.Checked = false;
                lblXMinROI.ForeColor = Color.DarkGray;
                lblXMaxROI.ForeColor = Color.DarkGray;
                lnklblXMinROI.Text = Config.SpectrumsViewerUnitConfig.XMinROI.ToString(culture.NumberFormat);
                lnklblXMaxROI.Text = Config.SpectrumsViewerUnitConfig.XMaxROI.ToString(culture.NumberFormat);
                lnklblXMinROI.Enabled = false;
                lnklblXMaxROI.Enabled = false;
            }

            // Elements analysis
            if (Config.ElementsAnalysisConfig.IsElAnEnabled)
            {
                // Both the text boxes and the link labels receive the bounds, although
                // L1Start_LinkClicked and its siblings copy the label text into the box again
                // before editing.
                lblElAnEnable.ForeColor = Color.DodgerBlue;
                selElemAnalEnable.Checked = true;
                lblL1Start.ForeColor = Color.DodgerBlue;
                lblL1Stop.ForeColor = Color.DodgerBlue;
                lblL2Start.ForeColor = Color.DodgerBlue;
                lblL2Stop.ForeColor = Color.DodgerBlue;
                tbL1start.Text = Config.ElementsAnalysisConfig.L1Start.ToString(culture.NumberFormat);
                tbL1stop.Text = Config.ElementsAnalysisConfig.L1Stop.ToString(culture.NumberFormat);
                tbL2start.Text = Config.ElementsAnalysisConfig.L2Start.ToString(culture.NumberFormat);
                tbL2stop.Text = Config.ElementsAnalysisConfig.L2Stop.ToString(culture.NumberFormat);
                L1Start.Text = Config.ElementsAnalysisConfig.L1Start.ToString(culture.NumberFormat);
                L1Stop.Text = Config.ElementsAnalysisConfig.L1Stop.ToString(culture.NumberFormat);
                L2Start.Text = Config.ElementsAnalysisConfig.L2Start.ToString(culture.NumberFormat);
                L2Stop.Text = Config.ElementsAnalysisConfig.L2Stop.ToString(culture.NumberFormat);
                L1Start.Enabled = true;
                L1Stop.Enabled = true;
                L2Start.Enabled = true;
                L2Stop.Enabled = true;
            }
            else
            {
                // When element analysis is off, the bounds are still displayed but their links are
                // disabled, so they cannot be edited until the toggle is turned on.
                lblElAnEnable.ForeColor = Color.DarkGray;
                selElemAnalEnable.Checked = false;
                lblL1Start.ForeColor = Color.DarkGray;
                lblL1Stop.ForeColor = Color.DarkGray;
                lblL2Start.ForeColor = Color.DarkGray;
                lblL2Stop.ForeColor = Color.DarkGray;
                tbL1start.Text = Config.ElementsAnalysisConfig.L1Start.ToString(culture.NumberFormat);
                tbL1stop.Text = Config.ElementsAnalysisConfig.L1Stop.ToString(culture.NumberFormat);
                tbL2start.Text = Config.ElementsAnalysisConfig.L2Start.ToString(culture.NumberFormat);
                tbL2stop.Text = Config.ElementsAnalysisConfig.L2Stop.ToString(culture.NumberFormat);
                L1Start.Text = Config.ElementsAnalysisConfig.L1Start.ToString(culture.NumberFormat);
                L1Stop.Text = Config.ElementsAnalysisConfig.L1Stop.ToString(culture.NumberFormat);
                L2Start.Text = Config.ElementsAnalysisConfig.L2Start.ToString(culture.NumberFormat);
                L2Stop.Text = Config.ElementsAnalysisConfig.L2Stop.ToString(culture.NumberFormat);
                L1Start.Enabled = false;
                L1Stop.Enabled = false;
                L2Start.Enabled = false;
                L2Stop.Enabled = false;
            }
        }//UpdateData

        /// <summary>
        /// Finds a dark spectrum
        /// </summary>
        /// <returns>dark spectrum</returns>
        private Spectrum FindDarkSpectrum()
        {
            // Returns the first Dark spectrum in list order, or null when AP holds none. Any later
            // Dark spectra are never used.
            foreach (Spectrum spect in AP.Spectrums)
            {
                if (spect.Type == SpectrumType.Dark) return spect;
            }
            return null;
        }
        
        /// <summary>
        /// Creates reference factors
        /// </summary>
        public void CreateReference()
        {
            // Each Reference spectrum found rebuilds the factor array, so with several the last
            // one in the list wins. With none, the existing factors are left as they are.
            foreach (Spectrum spect in AP.Spectrums)
            {
                if (spect.Type == SpectrumType.Reference)
                {
                    Config.Reference.ReferenceFactors = new float[spect.RealSpectrum.Length];
                    for (int i = 0; i < spect.RealSpectrum.Length; i++)
                    {
                        // Points at or below 0.1 get a factor of 0 instead of a huge ratio. A
                        // reference of 50 gives 100 / 50 = 2, while 0.05 gives 0.
                        if (spect.RealSpectrum[i] > 0.1f)
                        {
                            Config.Reference.ReferenceFactors[i] = 100 / spect.RealSpectrum[i];
                        }
                        else
                        {
                            Config.Reference.ReferenceFactors[i] = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies data from virtual spectrum to a buffer
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="VirtualSpectrum"></param>
        private void CopyVirtualSpectrum(ref ushort[] buffer, ushort[] VirtualSpectrum)
        {
            // A new array is allocated on every call, and buffer is passed by ref so that the
            // caller's null variable receives it.
            buffer = new ushort[VirtualSpectrum.Length];
            for (int i = 0; i < VirtualSpectrum.Length; i++)
            {
                buffer[i] = VirtualSpectrum[i];
            }
        }

        /// <summary>
        /// Spectral correction factor construction
        /// </summary>
        /// <param name="etalonPath"></param>
        /// <param name="realPath"></param>
        /// <returns></returns>
        private bool CreateSpectralCorrectionFactors(string etalonPath, string realPath)
        {
            // Loads the two saved projects named by the paths. Only the first spectrum of each is
            // used to build a factor per point.
            Parser parser = new Parser();
            // The factors are cleared first, so a load failure or an empty project leaves them
            // null, and UpdateSpectrum then skips correction.
            Config.SpectralCorrection.SpectralCorrectionFactors = null;
            try
            {
                ASpectProject etalonAP;
                parser.LoadProject(etalonPath, out etalonAP);
                ASpectProject realAP;
                parser.LoadProject(realPath, out realAP);

                // If either project holds no spectra, no factors are built and false is returned.
                if (etalonAP.Spectrums.Count == 0 || realAP.Spectrums.Count == 0)
                {
                    return false;
                }
                // The array length follows the etalon spectrum, and the real spectrum is read at
                // the same indexes.
                Config.SpectralCorrection.SpectralCorrectionFactors = new float[etalonAP.Spectrums[0].RealSpectrum.Length];
                for (int i = 0; i < etalonAP.Spectrums[0].RealSpectrum.Length; i++)
                {
                    // Each factor is etalon divided by real; 80 over 40 gives 2. A real value of
                    // exactly 0 gives a factor of 0 instead of a division by zero.
                    if (realAP.Spectrums[0].RealSpectrum[i] != 0)
                    {
                        Config.SpectralCorrection.SpectralCorrectionFactors[i] = etalonAP.Spectrums[0].RealSpectrum[i] /
                                                                             realAP.Spectrums[0].RealSpectrum[i];
                    }
                    else
                    {
                        Config.SpectralCorrection.SpectralCorrectionFactors[i] = 0;
                    }
                }
            }
            catch
            {
                // Any exception, from loading a missing or unreadable file or from indexing, is
                // reported only as false. Each caller decides whether to show strNoCreateCorrFact.
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Changes color lebel in accordance with clicked button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButtons_Click(object sender, EventArgs e)
        {
            // Handles all three mode radios and is also called directly by selSubtract_Click. The
            // as-cast assumes sender is a Radio; anything else leaves rb null.
            Radio rb = sender as Radio;
            // The radios are unchecked by hand, so afterwards only the sender is checked.
            rbGetEvery.UnChecked();
            rbGetBefore.UnChecked();
            rbGetWhen.UnChecked();
            rb.Checked = true;
            // Every row is grayed and the period link disabled before the switch highlights the
            // chosen row again.
            lblGetEvery.ForeColor = Color.DarkGray;
            lblMinutes.ForeColor = Color.DarkGray;
            lblGetBefore.ForeColor = Color.DarkGray;
            lblGetWhen.ForeColor = Color.DarkGray;
            lnklblDarkSpectrumAcquarePeriod.Enabled = false;
            // Matched on the control Name set in InitializeComponent. Only the periodic mode makes
            // the period editable.
            switch (rb.Name)
            {
                case "rbGetEvery":
                    lblGetEvery.ForeColor = Color.DodgerBlue;
                    lblMinutes.ForeColor = Color.DodgerBlue;
                    lnklblDarkSpectrumAcquarePeriod.Enabled = true;
                    break;
                case "rbGetBefore":
                    lblGetBefore.ForeColor = Color.DodgerBlue;
                    break;
                case "rbGetWhen":
                    lblGetWhen.ForeColor = Color.DodgerBlue;
                    break;
            }
        }//RadioButtons_Click

        /// <summary>
        /// Sets MultiSpectrum to enable/disable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selMultispectrum_Click(object sender, EventArgs e)
        {

            // Only the label color changes here; Config.SpectrumCaptureMode is written in
            // bntOK_Click.
            if (selMultispectrum.Checked)
            {
                lblMultispectrum.ForeColor = Color.DodgerBlue;
            }
            else
            {
                lblMultispectrum.ForeColor = Color.DarkGray;
            }
        }

        private void selSubtract_Click(object sender, EventArgs e)
        {
            // Enabling subtraction picks GetWhenSensetivityChanged as the default mode by going
            // through RadioButtons_Click. That call disables the period link enabled just above,
            // because the chosen radio is not rbGetEvery.
            if (selSubtract.Checked)
            {
                lblSubtract.ForeColor = Color.DodgerBlue;
                rbGetEvery.Enabled = true;
                rbGetBefore.Enabled = true;
                rbGetWhen.Enabled = true;
                lnklblDarkSpectrumAcquarePeriod.Enabled = true;
                //Default 
                RadioButtons_Click(rbGetWhen, new EventArgs());

            }
            else
            {
                lblSubtract.ForeColor = Color.DarkGray;
                rbGetEvery.Enabled = false;
                rbGetBefore.Enabled = false;
                rbGetWhen.Enabled = false;
                lnklblDarkSpectrumAcquarePeriod.Enabled = false;
                // A separate Radio is passed in, so RadioButtons_Click unchecks and grays all
                // three real radios and marks only that separate instance as checked.
                Radio rb = new Radio();
                RadioButtons_Click(rb, new EventArgs());
            }
        }

        private void selDeleteGeometrically_Click(object sender, EventArgs e)
        {
            // The geometric filter toggle only recolors its label; it has no value link.
            if (selDeleteGeometrically.Checked)
            {
                lblDeleteGeometrically.ForeColor = Color.DodgerBlue;
            }
            else
            {
                lblDeleteGeometrically.ForeColor = Color.DarkGray;
            }
        }

        private void selSpectrumAverage_Click(object sender, EventArgs e)
        {
            // The count link can be edited only while averaging is on.
            if (selSpectrumAverage.Checked)
            {
                lblSpectrumAverage.ForeColor = Color.DodgerBlue;
                lnklblSpectrumAverage.Enabled = true;
            }
            else
            {
                lblSpectrumAverage.ForeColor = Color.DarkGray;
                lnklblSpectrumAverage.Enabled = false;
            }

        }

        private void selSplineFilter_Click(object sender, EventArgs e)
        {
            // The weight link can be edited only while the spline filter is on.
            if (selSplineFilter.Checked)
            {
                lblSplineFilter.ForeColor = Color.DodgerBlue;
                lnklblSplineFilterWeight.Enabled = true;
            }
            else
            {
                lblSplineFilter.ForeColor = Color.DarkGray;
                lnklblSplineFilterWeight.Enabled = false;
            }
        }

        private void selCutSpectrum_Click(object sender, EventArgs e)
        {
            // The cut level link can be edited only while the cut filter is on.
            if (selCutSpectrum.Checked)
            {
                lblCutSpectrum.ForeColor = Color.DodgerBlue;
                lnklblCutSpectrumLevel.Enabled = true;
            }
            else
            {
                lblCutSpectrum.ForeColor = Color.DarkGray;
                lnklblCutSpectrumLevel.Enabled = false;
            }
        }
        
        private void selVisibilityAfterSpectrumAcquired_Click(object sender, EventArgs e)
        {
            // Recolors its label only; the setting is saved on OK.
            if (selVisibilityAfterSpectrumAcquired.Checked)
            {
                lblVisibilityAfterSpectrumAcquired.ForeColor = Color.DodgerBlue;
            }
            else
            {
                lblVisibilityAfterSpectrumAcquired.ForeColor = Color.DarkGray;
            }
        }
        
        private void selMinimalisticView_Click(object sender, EventArgs e)
        {
            // Recolors its label only; the setting is saved on OK.
            if (selMinimalisticView.Checked == true)
            {
                lblCompactInfo.ForeColor = Color.DodgerBlue;
            }
            else
            {
                lblCompactInfo.ForeColor = Color.DarkGray;
            }
        }

        private void selROIEnable_Click(object sender, EventArgs e)
        {
            // Enables or disables both ROI bound links together with their labels.
            if (selROIEnable.Checked == true)
            {
                lblROIEnable.ForeColor = Color.DodgerBlue;
                lblXMinROI.ForeColor = Color.DodgerBlue;
                lblXMaxROI.ForeColor = Color.DodgerBlue;
                lnklblXMinROI.Enabled = true;
                lnklblXMaxROI.Enabled = true;
            }
            else
            {
                lblROIEnable.ForeColor = Color.DarkGray;
                lblXMinROI.ForeColor = Color.DarkGray;
                lblXMaxROI.ForeColor = Color.DarkGray;
                lnklblXMinROI.Enabled = false;
                lnklblXMaxROI.Enabled = false;
            }
        }

        private void selEnable_Click(object sender, EventArgs e)
        {
            // Handler for the spectral correction toggle. It only enables the path links; the
            // files are loaded when OK is pressed.
            if (selSpectralCorrectionEnable.Checked)
            {
                lblSpectralCorrectionEnable.ForeColor = Color.DodgerBlue;
                lblEtalon.ForeColor = Color.DodgerBlue;
                lblReal.ForeColor = Color.DodgerBlue;
                lnklblEtalonPath.Enabled = true;
                lnklblRealPath.Enabled = true;
            }
            else
            {
                lblSpectralCorrectionEnable.ForeColor = Color.DarkGray;
                lblEtalon.ForeColor = Color.DarkGray;
                lblReal.ForeColor = Color.DarkGray;
                lnklblEtalonPath.Enabled = false;
                lnklblRealPath.Enabled = false;
            }
        }

        private void lnklblEtalonPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The chosen path goes into the label text, which bntOK_Click passes to
            // CreateSpectralCorrectionFactors. Cancelling the file dialog keeps the previous text.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                lnklblEtalonPath.Text = openFileDialog.FileName;
            }
        }

        private void lnklblRealPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same openFileDialog instance as the etalon link, so the FileName picked for
            // one carries over to the other.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                lnklblRealPath.Text = openFileDialog.FileName;
            }
        }

        private void lnklblDarkSpectrumAcquarePeriod_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts the inline edit: the link hides, and the text box takes its place with the
            // current value, gets focus and has all its text selected so typing replaces it.
            lnklblDarkSpectrumAcquarePeriod.Visible = false;
            tbDarkSpectrumAcquarePeriod.Visible = true;
            
            tbDarkSpectrumAcquarePeriod.Text = lnklblDarkSpectrumAcquarePeriod.Text;
            tbDarkSpectrumAcquarePeriod.Focus();
            tbDarkSpectrumAcquarePeriod.SelectionStart = 0;
            tbDarkSpectrumAcquarePeriod.SelectionLength = tbDarkSpectrumAcquarePeriod.Text.Length;
        }

        private void tbDarkSpectrumAcquarePeriod_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Return commits. KeyData includes modifier keys, so Shift+Return and
            // every other key pass through untouched.
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                // Integer parse with en-US and the default integer style, so "1,5" and "2.5" both
                // fail. Values below 1, including 0 and negatives, are clamped to "1".
                int iTemp = Int32.Parse(tbDarkSpectrumAcquarePeriod.Text, culture.NumberFormat);
                if (iTemp < 1)
                {
                    tbDarkSpectrumAcquarePeriod.Text = "1";
                }
            }
            catch
            {
                tbDarkSpectrumAcquarePeriod.Text = strInvalidVal;
            }

            // Swaps back and copies the checked text to the label. bntOK_Click parses that label
            // with ushort.Parse, so a value above 65535 passes here but fails there.
            lnklblDarkSpectrumAcquarePeriod.Visible = true;
            tbDarkSpectrumAcquarePeriod.Visible = false;

            lnklblDarkSpectrumAcquarePeriod.Text = tbDarkSpectrumAcquarePeriod.Text;
        }
        private void tbDarkSpectrumAcquarePeriod_MouseLeave(object sender, EventArgs e)
        {
            // Moving the mouse out of the box commits as if Return were pressed, so the box does
            // not stay open after the pointer leaves.
            KeyEventArgs ke = new KeyEventArgs(Keys.Return);
            tbDarkSpectrumAcquarePeriod_KeyDown(tbDarkSpectrumAcquarePeriod, ke);
        }
        

        private void lnklblSpectrumAverage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnklblSpectrumAverage.Visible = false;
            tbSpectrumAverage.Visible = true;

            tbSpectrumAverage.Text = lnklblSpectrumAverage.Text;
            tbSpectrumAverage.Focus();
            tbSpectrumAverage.SelectionStart = 0;
            tbSpectrumAverage.SelectionLength = tbSpectrumAverage.Text.Length;
        }

        private void tbSpectrumAverage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                // Checks only that the text is an integer. The range is enforced later by
                // ushort.Parse in bntOK_Click, so "-3" passes here and fails on OK.
                int iTemp = Int32.Parse(tbSpectrumAverage.Text, culture.NumberFormat);
            }
            catch
            {
                tbSpectrumAverage.Text = strInvalidVal;
            }

            lnklblSpectrumAverage.Visible = true;
            tbSpectrumAverage.Visible = false;

            lnklblSpectrumAverage.Text = tbSpectrumAverage.Text;
        }
        private void tbSpectrumAverage_MouseLeave(object sender, EventArgs e)
        {
            // Mouse-leave commit for the average count, the same as for the period box.
            KeyEventArgs ke = new KeyEventArgs(Keys.Return);
            tbSpectrumAverage_KeyDown(tbSpectrumAverage, ke);
        }

        private void lnklblSplineFilterWeight_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnklblSplineFilterWeight.Visible = false;
            tbSplineFilterWeight.Visible = true;

            tbSplineFilterWeight.Text = lnklblSplineFilterWeight.Text;
            tbSplineFilterWeight.Focus();
            tbSplineFilterWeight.SelectionStart = 0;
            tbSplineFilterWeight.SelectionLength = tbSplineFilterWeight.Text.Length;
 
        }

        private void tbSplineFilterWeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                // en-US treats a comma as a thousands separator, which float.Parse accepts by
                // default, so "1,5" would read as 15. Replacing the comma with a dot makes it 1.5,
                // and that corrected text is what the label receives.
                if (tbSplineFilterWeight.Text.Contains(","))
                {
                    tbSplineFilterWeight.Text = tbSplineFilterWeight.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbSplineFilterWeight.Text, culture.NumberFormat);
            }
            catch
            {
                tbSplineFilterWeight.Text = strInvalidVal;
            }

            lnklblSplineFilterWeight.Visible = true;
            tbSplineFilterWeight.Visible = false;
            lnklblSplineFilterWeight.Text = tbSplineFilterWeight.Text;
        }
        private void tbSplineFilterWeight_MouseLeave(object sender, EventArgs e)
        {
            // Mouse-leave commit for the spline weight.
            KeyEventArgs ke = new KeyEventArgs(Keys.Return);
            tbSplineFilterWeight_KeyDown(tbSplineFilterWeight, ke);
        }

        private void lnklblCutSpectrumLevel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnklblCutSpectrumLevel.Visible = false;
            tbCutSpectrumLevel.Visible = true;

            tbCutSpectrumLevel.Text = lnklblCutSpectrumLevel.Text;
            tbCutSpectrumLevel.Focus();
            tbCutSpectrumLevel.SelectionStart = 0;
            tbCutSpectrumLevel.SelectionLength = tbCutSpectrumLevel.Text.Length;
        }

        private void tbCutSpectrumLevel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                // Same comma-to-dot replacement as the spline weight, so a decimal comma is read
                // as a fraction and not as a thousands separator.
                if (tbCutSpectrumLevel.Text.Contains(","))
                {
                    tbCutSpectrumLevel.Text = tbCutSpectrumLevel.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbCutSpectrumLevel.Text, culture.NumberFormat);
            }
            catch
            {
                tbCutSpectrumLevel.Text = strInvalidVal;
            }

            lnklblCutSpectrumLevel.Visible = true;
            tbCutSpectrumLevel.Visible = false;

            lnklblCutSpectrumLevel.Text = tbCutSpectrumLevel.Text;
        }
        
        private void tbCutSpectrumLevel_MouseLeave(object sender, EventArgs e)
        {
            // Mouse-leave commit for the cut level.
            KeyEventArgs ke = new KeyEventArgs(Keys.Return);
            tbCutSpectrumLevel_KeyDown(tbCutSpectrumLevel, ke);
        }

        private void lnklblXminROI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnklblXMinROI.Visible = false;
            tbXMinROI.Visible = true;

            tbXMinROI.Text = lnklblXMinROI.Text;
            tbXMinROI.Focus();
            tbXMinROI.SelectionStart = 0;
            tbXMinROI.SelectionLength = tbXMinROI.Text.Length;
        }

        private void tbXMinROI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                // Comma-to-dot replacement for the ROI minimum; the range itself is checked only
                // in bntOK_Click.
                if (tbXMinROI.Text.Contains(","))
                {
                    tbXMinROI.Text = tbXMinROI.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbXMinROI.Text, culture.NumberFormat);
            }
            catch
            {
                tbXMinROI.Text = strInvalidVal;
            }

            lnklblXMinROI.Visible = true;
            tbXMinROI.Visible = false;

            lnklblXMinROI.Text = tbXMinROI.Text;
        }

        private void tbXMinROI_MouseLeave(object sender, EventArgs e)
        {
            KeyEventArgs ke = new KeyEventArgs(Keys.Return);
            tbXMinROI_KeyDown(tbXMinROI, ke);
        }

        
        private void lnklblXMaxROI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnklblXMaxROI.Visible = false;
            tbXMaxROI.Visible = true;

            tbXMaxROI.Text = lnklblXMaxROI.Text;
            tbXMaxROI.Focus();
            tbXMaxROI.SelectionStart = 0;
            tbXMaxROI.SelectionLength = tbXMaxROI.Text.Length;
        }

        private void tbXMaxROI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                // Comma-to-dot replacement for the ROI maximum, with the range likewise left to
                // bntOK_Click.
                if (tbXMaxROI.Text.Contains(","))
                {
                    tbXMaxROI.Text = tbXMaxROI.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbXMaxROI.Text, culture.NumberFormat);
            }
            catch
            {
                tbXMaxROI.Text = strInvalidVal;
            }

            lnklblXMaxROI.Visible = true;
            tbXMaxROI.Visible = false;

            lnklblXMaxROI.Text = tbXMaxROI.Text;
        }

        private void tbXMaxROI_MouseLeave(object sender, EventArgs e)
        {
            KeyEventArgs ke = new KeyEventArgs(Keys.Return);
            tbXMaxROI_KeyDown(tbXMaxROI, ke);
        }

        /// <summary>
        /// InitializeComponent gives the OK button DialogResult None, so the form closes only when
        /// this method reaches the final DialogResult = OK. Every failed check sets None and
        /// returns, keeping the dialog open with the user's edits.
        /// </summary>
        private void bntOK_Click(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            // Scratch values shared by the sections below; each section parses into them just
            // before storing.
            ushort ushTemp = 0;
            float fTemp = 0;
            float fTemp2 = 0;
            float fTemp3 = 0;
            float fTemp4 = 0;
            Config saved = Config; // nothing is kept unless every value is valid
            // Capture mode
            if (selMultispectrum.Checked)
            {
                Config.SpectrumCaptureMode = SpectrumCaptureMode.AddSpectrum;
            }
            else
            {
                Config.SpectrumCaptureMode = SpectrumCaptureMode.ReplaceLastSpectrum;
            }

            //Dark Spectrum Mode
            Config.DarkSpectrum.IsSubtructed = selSubtract.Checked;
            // The period is parsed only in periodic mode, from the link label text. strInvalidVal,
            // or a number outside 0..65535, ends in the catch.
            if (rbGetEvery.Checked)
            {
                Config.DarkSpectrum.Mode = DarkSpectrumMode.GetPeriodically;
                try
                {
                    ushTemp = ushort.Parse(lnklblDarkSpectrumAcquarePeriod.Text, culture.NumberFormat);
                    Config.DarkSpectrum.AcquarePeriod = ushTemp;
                }
                catch
                {
                    MessageBox.Show(strInvalidDark, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // If no radio is checked, as happens while subtraction is off, Mode keeps its previous
            // value.
            if (rbGetBefore.Checked)
            {
                Config.DarkSpectrum.Mode = DarkSpectrumMode.GetBeforeSpectrum;
            }

            if (rbGetWhen.Checked)
            {
                Config.DarkSpectrum.Mode = DarkSpectrumMode.GetWhenSensetivityChanged;
            }

            // Geometrical Fiter
            Config.Filtering.IsGeometricalFilterEnabled = selDeleteGeometrically.Checked;

            // Average
            Config.Averaging.IsEnabled = selSpectrumAverage.Checked;
            // The count is parsed with ushort.Parse, so it must be a whole number from 0 to 65535
            // with no sign or decimal point.
            if (selSpectrumAverage.Checked)
            {
                try
                {
                    ushTemp = ushort.Parse(lnklblSpectrumAverage.Text, culture.NumberFormat);
                    Config.Averaging.AverageCount = ushTemp;
                }
                catch
                {
                    MessageBox.Show(strInvalidAverage, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            //Spline Filter
            Config.Filtering.IsSplineFilterEnabled = selSplineFilter.Checked;
            if (selSplineFilter.Checked)
            {
                try
                {
                    // The inline editor has already replaced any comma with a dot, so the en-US
                    // parse reads the label as a decimal.
                    fTemp = float.Parse(lnklblSplineFilterWeight.Text, culture.NumberFormat);
                    Config.Filtering.SplineFilterWeight = fTemp;
                }
                catch
                {
                    MessageBox.Show(strInvalidSpline, strError,
                                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            //Cut Filter
            Config.Filtering.IsCutOffFilterEnabled = selCutSpectrum.Checked;
            if (selCutSpectrum.Checked)
            {
                try
                {
                    // The cut level is parsed the same way as the spline weight.
                    fTemp = float.Parse(lnklblCutSpectrumLevel.Text, culture.NumberFormat);
                    Config.Filtering.CutLevel = fTemp;
                }
                catch
                {
                    MessageBox.Show(strInvalidCut, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            //Spectral Sens. Corr
            if (selSpectralCorrectionEnable.Checked)
            {
                // Loads both projects from the label paths now. On success the paths are stored,
                // so UpdateData can rebuild the factors the next time it runs.
                if (CreateSpectralCorrectionFactors(lnklblEtalonPath.Text,
                                                    lnklblRealPath.Text))
                {
                    Config.SpectralCorrection.IsEnabled = true;
                    Config.SpectralCorrection.FilePathEtalon = lnklblEtalonPath.Text;
                    Config.SpectralCorrection.FilePathReal = lnklblRealPath.Text;
                }
                else
                {
                    // On failure the stored paths are cleared along with the flag, before the
                    // error is shown.
                    Config.SpectralCorrection.IsEnabled = false;
                    Config.SpectralCorrection.FilePathEtalon = string.Empty;
                    Config.SpectralCorrection.FilePathReal = string.Empty;
                    MessageBox.Show(strNoCreateCorrFact, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            else
            {
                Config.SpectralCorrection.IsEnabled = false;
            }

            //Color Meter visibility after spectrum received
            Config.ColorMeterUnitConfig.VisibilityAfterSpectrumAcquired =  selVisibilityAfterSpectrumAcquired.Checked ;
            
            //Is Minamalistic View Enabled
            Config.ColorMeterUnitConfig.IsMinimalisticView = selMinimalisticView.Checked;
            
            //Spectrum Viewer Unit Config (Roi control)
            if (selROIEnable.Checked)
            {
                // Both bounds are parsed before either is checked, so one bad label rejects the
                // whole ROI.
                try
                {
                    fTemp = float.Parse(lnklblXMinROI.Text, culture.NumberFormat);
                    fTemp2 = float.Parse(lnklblXMaxROI.Text, culture.NumberFormat);
                }
                catch
                {
                    MessageBox.Show(strInvalidROI, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // An ROI is accepted when the minimum is at least 180, the maximum at most 1080,
                // and the span at least 10. 400 to 405 is rejected because the span is 5; 180 to
                // 190 passes with a span of exactly 10.
                if ((fTemp < 180) || (fTemp2 > 1080) || ((fTemp2 - fTemp) < 10))
                {
                    MessageBox.Show(strInvalidROI, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }
                Config.SpectrumsViewerUnitConfig.IsROIEnabled = true;
                Config.SpectrumsViewerUnitConfig.XMinROI = fTemp;
                Config.SpectrumsViewerUnitConfig.XMaxROI = fTemp2;
            }
            else
            {
                Config.SpectrumsViewerUnitConfig.IsROIEnabled = false;
            }

            //Elements Analysis
            if (selElemAnalEnable.Checked)
            {
                try
                {
                    // All four element-analysis bounds are parsed together; any failure shows
                    // strInvalidElAn.
                    fTemp = float.Parse(L1Start.Text, culture.NumberFormat);
                    fTemp2 = float.Parse(L1Stop.Text, culture.NumberFormat);
                    fTemp3 = float.Parse(L2Start.Text, culture.NumberFormat);
                    fTemp4 = float.Parse(L2Stop.Text, culture.NumberFormat);
                }
                catch
                {
                    MessageBox.Show(strInvalidElAn, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Each of the four bounds must lie within 180..1080 inclusive. Only the range of
                // each value is checked; starts are not compared with stops.
                if ((fTemp < 180) || (fTemp2 < 180) || (fTemp3 < 180) || (fTemp4 < 180) || (fTemp > 1080) || (fTemp2 > 1080) || (fTemp3 > 1080) || (fTemp4 > 1080))
                {
                    MessageBox.Show(strInvalidElAn, strError,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config = saved;
                    this.DialogResult = DialogResult.None;
                    return;
                }
                Config.ElementsAnalysisConfig.IsElAnEnabled = true;
                Config.ElementsAnalysisConfig.L1Start = fTemp;
                Config.ElementsAnalysisConfig.L1Stop = fTemp2;
                Config.ElementsAnalysisConfig.L2Start = fTemp3;
                Config.ElementsAnalysisConfig.L2Stop = fTemp4;
            }
            else
            {
                Config.ElementsAnalysisConfig.IsElAnEnabled = false;
            }
                
            
            
            // Reached only after every section has passed. Setting DialogResult to OK closes the
            // form when it was opened with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    
        /// <summary>
        /// Localizates a dialog
        /// </summary>
        /// <param name="lng"> a language</param>
        public void LocalizeDlg(UILang lng)
        {
            // Only Eng and Rus are handled; any other UILang leaves the current strings unchanged.
            switch (lng)
            {
                case UILang.Eng:
                    strError = "Error";
                    strInvalidROI = "Invalid ROI Values!";
                    strInvalidElAn = "Invalid Elements Analysis Values!";
                    strNoCreateCorrFact = "Can't create Spectral Correction Factors!";
                    strInvalidCut = "Invalid Cut Level!";
                    strInvalidSpline = "Invalid Spline Filter Weight!";
                    strInvalidAverage = "Invalid Spectrum Average Count!";
                    strInvalidDark = "Invalid Dark Spectrum Acquare Period!";
                    strInvalidVal = "<invalid value>";
                    strSetFileLoc = "Set File Location";
                    strDarkAbs = "Dark Spectrum Is Absent!";
                    break;
                case UILang.Rus:
                    strError = "Ошибка";
                    strInvalidROI = "Неправильный регион интнреса!";
                    strInvalidElAn = "Неправильные значения для анализа элементов!";
                    strNoCreateCorrFact = "Невозможно создать коэффициенты спектральной коррекции!";
                    strInvalidCut = "Неправильный уровень обрезания!";
                    strInvalidSpline = "Неправильный вес сплайнового фильтра!";
                    strInvalidAverage = "Неправильное колличество спектров для усреднения!";
                    strInvalidDark = "Неправильный период снятия темнового спектра!";
                    strInvalidVal = "<неправильное значение>";
                    strSetFileLoc = "Расположение файла";
                    strDarkAbs = "Темновой спектр отсутствует!";
                    break;
            }
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void L1Start_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the inline editor for the first window's start, just like the other link
            // labels.
            L1Start.Visible = false;
            tbL1start.Visible = true;
            tbL1start.Text = L1Start.Text;
            tbL1start.Focus();
            tbL1start.SelectionStart = 0;
            tbL1start.SelectionLength = tbL1start.Text.Length;
        }

        private void L1Stop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the inline editor for the first window's stop.
            L1Stop.Visible = false;
            tbL1stop.Visible = true;
            tbL1stop.Text = L1Stop.Text;
            tbL1stop.Focus();
            tbL1stop.SelectionStart = 0;
            tbL1stop.SelectionLength = tbL1stop.Text.Length;
        }

        private void L2Start_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the inline editor for the second window's start.
            L2Start.Visible = false;
            tbL2start.Visible = true;
            tbL2start.Text = L2Start.Text;
            tbL2start.Focus();
            tbL2start.SelectionStart = 0;
            tbL2start.SelectionLength = tbL2start.Text.Length;
        }

        private void L2Stop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the inline editor for the second window's stop.
            L2Stop.Visible = false;
            tbL2stop.Visible = true;
            tbL2stop.Text = L2Stop.Text;
            tbL2stop.Focus();
            tbL2stop.SelectionStart = 0;
            tbL2stop.SelectionLength = tbL2stop.Text.Length;
        }

        private void selElemAnalEnable_Click(object sender, EventArgs e)
        {

            // Enables or disables all four bound links together with their labels.
            if (selElemAnalEnable.Checked == true)
            {
                lblElAnEnable.ForeColor = Color.DodgerBlue;
                lblL1Start.ForeColor = Color.DodgerBlue;
                lblL1Stop.ForeColor = Color.DodgerBlue;
                lblL2Start.ForeColor = Color.DodgerBlue;
                lblL2Stop.ForeColor = Color.DodgerBlue;
                L1Start.Enabled = true;
                L1Stop.Enabled = true;
                L2Start.Enabled = true;
                L2Stop.Enabled = true;
            }
            else
            {
                lblElAnEnable.ForeColor = Color.DarkGray;
                lblL1Start.ForeColor = Color.DarkGray;
                lblL1Stop.ForeColor = Color.DarkGray;
                lblL2Start.ForeColor = Color.DarkGray;
                lblL2Stop.ForeColor = Color.DarkGray;
                L1Start.Enabled = false;
                L1Stop.Enabled = false;
                L2Start.Enabled = false;
                L2Stop.Enabled = false;
            }
        }

        private void tbL1start_KeyDown(object sender, KeyEventArgs e)
        {
            // Same commit logic as the other decimal editors: Return only, comma replaced with a
            // dot, and strInvalidVal on a parse failure.
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                if (tbL1start.Text.Contains(","))
                {
                    tbL1start.Text = tbL1start.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbL1start.Text, culture.NumberFormat);
            }
            catch
            {
                tbL1start.Text = strInvalidVal;
            }

            L1Start.Visible = true;
            tbL1start.Visible = false;

            L1Start.Text = tbL1start.Text;
        }

        private void tbL1stop_KeyDown(object sender, KeyEventArgs e)
        {
            // Commit for the first window's stop; the 180..1080 range is enforced only on OK.
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                if (tbL1stop.Text.Contains(","))
                {
                    tbL1stop.Text = tbL1stop.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbL1stop.Text, culture.NumberFormat);
            }
            catch
            {
                tbL1stop.Text = strInvalidVal;
            }

            L1Stop.Visible = true;
            tbL1stop.Visible = false;

            L1Stop.Text = tbL1stop.Text;
        }

        private void tbL2start_KeyDown(object sender, KeyEventArgs e)
        {
            // Commit for the second window's start.
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                if (tbL2start.Text.Contains(","))
                {
                    tbL2start.Text = tbL2start.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbL2start.Text, culture.NumberFormat);
            }
            catch
            {
                tbL2start.Text = strInvalidVal;
            }

            L2Start.Visible = true;
            tbL2start.Visible = false;

            L2Start.Text = tbL2start.Text;
        }

        private void tbL2stop_KeyDown(object sender, KeyEventArgs e)
        {
            // Commit for the second window's stop.
            if (e.KeyData != Keys.Return) return;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            try
            {
                if (tbL2stop.Text.Contains(","))
                {
                    tbL2stop.Text = tbL2stop.Text.Replace(",", ".");
                }
                float fTemp = float.Parse(tbL2stop.Text, culture.NumberFormat);
            }
            catch
            {
                tbL2stop.Text = strInvalidVal;
            }

            L2Stop.Visible = true;
            tbL2stop.Visible = false;

            L2Stop.Text = tbL2stop.Text;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes components only when called with disposing true and components is not null,
            // then lets the base Form release the controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Captions and positions come from the form's resources, toggles
        /// and radios start unchecked, and the handlers are wired here, including
        /// RadioButtons_Click for all three mode radios. btnCancel is the CancelButton with
        /// DialogResult Cancel, while bntOK has DialogResult None, so bntOK_Click decides when the
        /// form closes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASpectAppSettings));
            this.label12 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSubtract = new System.Windows.Forms.Label();
            this.lblGetEvery = new System.Windows.Forms.Label();
            this.lblGetBefore = new System.Windows.Forms.Label();
            this.lblGetWhen = new System.Windows.Forms.Label();
            this.lblDeleteGeometrically = new System.Windows.Forms.Label();
            this.lblSpectrumAverage = new System.Windows.Forms.Label();
            this.lblSplineFilter = new System.Windows.Forms.Label();
            this.lblCutSpectrum = new System.Windows.Forms.Label();
            this.lblSpectralCorrectionEnable = new System.Windows.Forms.Label();
            this.lblEtalon = new System.Windows.Forms.Label();
            this.lblReal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lnklblDarkSpectrumAcquarePeriod = new System.Windows.Forms.LinkLabel();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lnklblSpectrumAverage = new System.Windows.Forms.LinkLabel();
            this.lnklblSplineFilterWeight = new System.Windows.Forms.LinkLabel();
            this.lnklblEtalonPath = new System.Windows.Forms.LinkLabel();
            this.lnklblRealPath = new System.Windows.Forms.LinkLabel();
            this.lnklblCutSpectrumLevel = new System.Windows.Forms.LinkLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tbDarkSpectrumAcquarePeriod = new System.Windows.Forms.TextBox();
            this.tbSpectrumAverage = new System.Windows.Forms.TextBox();
            this.tbSplineFilterWeight = new System.Windows.Forms.TextBox();
            this.tbCutSpectrumLevel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblROIEnable = new System.Windows.Forms.Label();
            this.lblXMinROI = new System.Windows.Forms.Label();
            this.lnklblXMinROI = new System.Windows.Forms.LinkLabel();
            this.lblXMaxROI = new System.Windows.Forms.Label();
            this.lnklblXMaxROI = new System.Windows.Forms.LinkLabel();
            this.tbXMinROI = new System.Windows.Forms.TextBox();
            this.tbXMaxROI = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblMultispectrum = new System.Windows.Forms.Label();
            this.lblColorMeter = new System.Windows.Forms.Label();
            this.lblVisibilityAfterSpectrumAcquired = new System.Windows.Forms.Label();
            this.lblCompactInfo = new System.Windows.Forms.Label();
            this.bntOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblL1Start = new System.Windows.Forms.Label();
            this.lblL1Stop = new System.Windows.Forms.Label();
            this.lblL2Start = new System.Windows.Forms.Label();
            this.lblL2Stop = new System.Windows.Forms.Label();
            this.tbL1start = new System.Windows.Forms.TextBox();
            this.tbL1stop = new System.Windows.Forms.TextBox();
            this.tbL2start = new System.Windows.Forms.TextBox();
            this.tbL2stop = new System.Windows.Forms.TextBox();
            this.L1Start = new System.Windows.Forms.LinkLabel();
            this.L1Stop = new System.Windows.Forms.LinkLabel();
            this.L2Start = new System.Windows.Forms.LinkLabel();
            this.L2Stop = new System.Windows.Forms.LinkLabel();
            this.lblElAnEnable = new System.Windows.Forms.Label();
            this.selElemAnalEnable = new SOLMERIO.Selector();
            this.rbGetWhen = new SOLMERIO.Radio();
            this.rbGetBefore = new SOLMERIO.Radio();
            this.rbGetEvery = new SOLMERIO.Radio();
            this.selMinimalisticView = new SOLMERIO.Selector();
            this.selVisibilityAfterSpectrumAcquired = new SOLMERIO.Selector();
            this.selROIEnable = new SOLMERIO.Selector();
            this.selSpectralCorrectionEnable = new SOLMERIO.Selector();
            this.selCutSpectrum = new SOLMERIO.Selector();
            this.selSplineFilter = new SOLMERIO.Selector();
            this.selSpectrumAverage = new SOLMERIO.Selector();
            this.selMultispectrum = new SOLMERIO.Selector();
            this.selSubtract = new SOLMERIO.Selector();
            this.selDeleteGeometrically = new SOLMERIO.Selector();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label12.Name = "label12";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Name = "label1";
            // 
            // lblSubtract
            // 
            resources.ApplyResources(this.lblSubtract, "lblSubtract");
            this.lblSubtract.BackColor = System.Drawing.Color.Transparent;
            this.lblSubtract.ForeColor = System.Drawing.Color.DarkGray;
            this.lblSubtract.Name = "lblSubtract";
            // 
            // lblGetEvery
            // 
            resources.ApplyResources(this.lblGetEvery, "lblGetEvery");
            this.lblGetEvery.BackColor = System.Drawing.Color.Transparent;
            this.lblGetEvery.ForeColor = System.Drawing.Color.DarkGray;
            this.lblGetEvery.Name = "lblGetEvery";
            // 
            // lblGetBefore
            // 
            resources.ApplyResources(this.lblGetBefore, "lblGetBefore");
            this.lblGetBefore.BackColor = System.Drawing.Color.Transparent;
            this.lblGetBefore.ForeColor = System.Drawing.Color.DarkGray;
            this.lblGetBefore.Name = "lblGetBefore";
            // 
            // lblGetWhen
            // 
            resources.ApplyResources(this.lblGetWhen, "lblGetWhen");
            this.lblGetWhen.BackColor = System.Drawing.Color.Transparent;
            this.lblGetWhen.ForeColor = System.Drawing.Color.DarkGray;
            this.lblGetWhen.Name = "lblGetWhen";
            // 
            // lblDeleteGeometrically
            // 
            resources.ApplyResources(this.lblDeleteGeometrically, "lblDeleteGeometrically");
            this.lblDeleteGeometrically.BackColor = System.Drawing.Color.Transparent;
            this.lblDeleteGeometrically.ForeColor = System.Drawing.Color.DarkGray;
            this.lblDeleteGeometrically.Name = "lblDeleteGeometrically";
            // 
            // lblSpectrumAverage
            // 
            resources.ApplyResources(this.lblSpectrumAverage, "lblSpectrumAverage");
            this.lblSpectrumAverage.BackColor = System.Drawing.Color.Transparent;
            this.lblSpectrumAverage.ForeColor = System.Drawing.Color.DarkGray;
            this.lblSpectrumAverage.Name = "lblSpectrumAverage";
            // 
            // lblSplineFilter
            // 
            resources.ApplyResources(this.lblSplineFilter, "lblSplineFilter");
            this.lblSplineFilter.BackColor = System.Drawing.Color.Transparent;
            this.lblSplineFilter.ForeColor = System.Drawing.Color.DarkGray;
            this.lblSplineFilter.Name = "lblSplineFilter";
            // 
            // lblCutSpectrum
            // 
            resources.ApplyResources(this.lblCutSpectrum, "lblCutSpectrum");
            this.lblCutSpectrum.BackColor = System.Drawing.Color.Transparent;
            this.lblCutSpectrum.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCutSpectrum.Name = "lblCutSpectrum";
            // 
            // lblSpectralCorrectionEnable
            // 
            resources.ApplyResources(this.lblSpectralCorrectionEnable, "lblSpectralCorrectionEnable");
            this.lblSpectralCorrectionEnable.BackColor = System.Drawing.Color.Transparent;
            this.lblSpectralCorrectionEnable.ForeColor = System.Drawing.Color.DarkGray;
            this.lblSpectralCorrectionEnable.Name = "lblSpectralCorrectionEnable";
            // 
            // lblEtalon
            // 
            resources.ApplyResources(this.lblEtalon, "lblEtalon");
            this.lblEtalon.BackColor = System.Drawing.Color.Transparent;
            this.lblEtalon.ForeColor = System.Drawing.Color.DarkGray;
            this.lblEtalon.Name = "lblEtalon";
            // 
            // lblReal
            // 
            resources.ApplyResources(this.lblReal, "lblReal");
            this.lblReal.BackColor = System.Drawing.Color.Transparent;
            this.lblReal.ForeColor = System.Drawing.Color.DarkGray;
            this.lblReal.Name = "lblReal";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label2.Name = "label2";
            // 
            // lnklblDarkSpectrumAcquarePeriod
            // 
            resources.ApplyResources(this.lnklblDarkSpectrumAcquarePeriod, "lnklblDarkSpectrumAcquarePeriod");
            this.lnklblDarkSpectrumAcquarePeriod.BackColor = System.Drawing.Color.Transparent;
            this.lnklblDarkSpectrumAcquarePeriod.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblDarkSpectrumAcquarePeriod.Name = "lnklblDarkSpectrumAcquarePeriod";
            this.lnklblDarkSpectrumAcquarePeriod.TabStop = true;
            this.lnklblDarkSpectrumAcquarePeriod.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblDarkSpectrumAcquarePeriod_LinkClicked);
            // 
            // lblMinutes
            // 
            resources.ApplyResources(this.lblMinutes, "lblMinutes");
            this.lblMinutes.BackColor = System.Drawing.Color.Transparent;
            this.lblMinutes.ForeColor = System.Drawing.Color.DarkGray;
            this.lblMinutes.Name = "lblMinutes";
            // 
            // lnklblSpectrumAverage
            // 
            resources.ApplyResources(this.lnklblSpectrumAverage, "lnklblSpectrumAverage");
            this.lnklblSpectrumAverage.BackColor = System.Drawing.Color.Transparent;
            this.lnklblSpectrumAverage.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblSpectrumAverage.Name = "lnklblSpectrumAverage";
            this.lnklblSpectrumAverage.TabStop = true;
            this.lnklblSpectrumAverage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblSpectrumAverage_LinkClicked);
            // 
            // lnklblSplineFilterWeight
            // 
            resources.ApplyResources(this.lnklblSplineFilterWeight, "lnklblSplineFilterWeight");
            this.lnklblSplineFilterWeight.BackColor = System.Drawing.Color.Transparent;
            this.lnklblSplineFilterWeight.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblSplineFilterWeight.Name = "lnklblSplineFilterWeight";
            this.lnklblSplineFilterWeight.TabStop = true;
            this.lnklblSplineFilterWeight.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblSplineFilterWeight_LinkClicked);
            // 
            // lnklblEtalonPath
            // 
            this.lnklblEtalonPath.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lnklblEtalonPath, "lnklblEtalonPath");
            this.lnklblEtalonPath.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblEtalonPath.Name = "lnklblEtalonPath";
            this.lnklblEtalonPath.TabStop = true;
            this.lnklblEtalonPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblEtalonPath_LinkClicked);
            // 
            // lnklblRealPath
            // 
            this.lnklblRealPath.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lnklblRealPath, "lnklblRealPath");
            this.lnklblRealPath.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblRealPath.Name = "lnklblRealPath";
            this.lnklblRealPath.TabStop = true;
            this.lnklblRealPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblRealPath_LinkClicked);
            // 
            // lnklblCutSpectrumLevel
            // 
            resources.ApplyResources(this.lnklblCutSpectrumLevel, "lnklblCutSpectrumLevel");
            this.lnklblCutSpectrumLevel.BackColor = System.Drawing.Color.Transparent;
            this.lnklblCutSpectrumLevel.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblCutSpectrumLevel.Name = "lnklblCutSpectrumLevel";
            this.lnklblCutSpectrumLevel.TabStop = true;
            this.lnklblCutSpectrumLevel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblCutSpectrumLevel_LinkClicked);
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // tbDarkSpectrumAcquarePeriod
            // 
            this.tbDarkSpectrumAcquarePeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbDarkSpectrumAcquarePeriod, "tbDarkSpectrumAcquarePeriod");
            this.tbDarkSpectrumAcquarePeriod.Name = "tbDarkSpectrumAcquarePeriod";
            this.tbDarkSpectrumAcquarePeriod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDarkSpectrumAcquarePeriod_KeyDown);
            this.tbDarkSpectrumAcquarePeriod.MouseLeave += new System.EventHandler(this.tbDarkSpectrumAcquarePeriod_MouseLeave);
            // 
            // tbSpectrumAverage
            // 
            this.tbSpectrumAverage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSpectrumAverage, "tbSpectrumAverage");
            this.tbSpectrumAverage.Name = "tbSpectrumAverage";
            this.tbSpectrumAverage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSpectrumAverage_KeyDown);
            this.tbSpectrumAverage.MouseLeave += new System.EventHandler(this.tbSpectrumAverage_MouseLeave);
            // 
            // tbSplineFilterWeight
            // 
            this.tbSplineFilterWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSplineFilterWeight, "tbSplineFilterWeight");
            this.tbSplineFilterWeight.Name = "tbSplineFilterWeight";
            this.tbSplineFilterWeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSplineFilterWeight_KeyDown);
            this.tbSplineFilterWeight.MouseLeave += new System.EventHandler(this.tbSplineFilterWeight_MouseLeave);
            // 
            // tbCutSpectrumLevel
            // 
            this.tbCutSpectrumLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbCutSpectrumLevel, "tbCutSpectrumLevel");
            this.tbCutSpectrumLevel.Name = "tbCutSpectrumLevel";
            this.tbCutSpectrumLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCutSpectrumLevel_KeyDown);
            this.tbCutSpectrumLevel.MouseLeave += new System.EventHandler(this.tbCutSpectrumLevel_MouseLeave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label3.Name = "label3";
            // 
            // lblROIEnable
            // 
            resources.ApplyResources(this.lblROIEnable, "lblROIEnable");
            this.lblROIEnable.BackColor = System.Drawing.Color.Transparent;
            this.lblROIEnable.ForeColor = System.Drawing.Color.DarkGray;
            this.lblROIEnable.Name = "lblROIEnable";
            // 
            // lblXMinROI
            // 
            resources.ApplyResources(this.lblXMinROI, "lblXMinROI");
            this.lblXMinROI.BackColor = System.Drawing.Color.Transparent;
            this.lblXMinROI.ForeColor = System.Drawing.Color.DarkGray;
            this.lblXMinROI.Name = "lblXMinROI";
            // 
            // lnklblXMinROI
            // 
            resources.ApplyResources(this.lnklblXMinROI, "lnklblXMinROI");
            this.lnklblXMinROI.BackColor = System.Drawing.Color.Transparent;
            this.lnklblXMinROI.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblXMinROI.Name = "lnklblXMinROI";
            this.lnklblXMinROI.TabStop = true;
            this.lnklblXMinROI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblXminROI_LinkClicked);
            // 
            // lblXMaxROI
            // 
            resources.ApplyResources(this.lblXMaxROI, "lblXMaxROI");
            this.lblXMaxROI.BackColor = System.Drawing.Color.Transparent;
            this.lblXMaxROI.ForeColor = System.Drawing.Color.DarkGray;
            this.lblXMaxROI.Name = "lblXMaxROI";
            // 
            // lnklblXMaxROI
            // 
            resources.ApplyResources(this.lnklblXMaxROI, "lnklblXMaxROI");
            this.lnklblXMaxROI.BackColor = System.Drawing.Color.Transparent;
            this.lnklblXMaxROI.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnklblXMaxROI.Name = "lnklblXMaxROI";
            this.lnklblXMaxROI.TabStop = true;
            this.lnklblXMaxROI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblXMaxROI_LinkClicked);
            // 
            // tbXMinROI
            // 
            this.tbXMinROI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbXMinROI, "tbXMinROI");
            this.tbXMinROI.Name = "tbXMinROI";
            this.tbXMinROI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbXMinROI_KeyDown);
            this.tbXMinROI.MouseLeave += new System.EventHandler(this.tbXMinROI_MouseLeave);
            // 
            // tbXMaxROI
            // 
            this.tbXMaxROI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbXMaxROI, "tbXMaxROI");
            this.tbXMaxROI.Name = "tbXMaxROI";
            this.tbXMaxROI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbXMaxROI_KeyDown);
            this.tbXMaxROI.MouseLeave += new System.EventHandler(this.tbXMaxROI_MouseLeave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label4.Name = "label4";
            // 
            // lblMultispectrum
            // 
            resources.ApplyResources(this.lblMultispectrum, "lblMultispectrum");
            this.lblMultispectrum.BackColor = System.Drawing.Color.Transparent;
            this.lblMultispectrum.ForeColor = System.Drawing.Color.DarkGray;
            this.lblMultispectrum.Name = "lblMultispectrum";
            // 
            // lblColorMeter
            // 
            this.lblColorMeter.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblColorMeter, "lblColorMeter");
            this.lblColorMeter.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lblColorMeter.Name = "lblColorMeter";
            // 
            // lblVisibilityAfterSpectrumAcquired
            // 
            resources.ApplyResources(this.lblVisibilityAfterSpectrumAcquired, "lblVisibilityAfterSpectrumAcquired");
            this.lblVisibilityAfterSpectrumAcquired.BackColor = System.Drawing.Color.Transparent;
            this.lblVisibilityAfterSpectrumAcquired.ForeColor = System.Drawing.Color.DarkGray;
            this.lblVisibilityAfterSpectrumAcquired.Name = "lblVisibilityAfterSpectrumAcquired";
            // 
            // lblCompactInfo
            // 
            resources.ApplyResources(this.lblCompactInfo, "lblCompactInfo");
            this.lblCompactInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblCompactInfo.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCompactInfo.Name = "lblCompactInfo";
            // 
            // bntOK
            // 
            this.bntOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.bntOK, "bntOK");
            this.bntOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bntOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.bntOK.FlatAppearance.BorderSize = 0;
            this.bntOK.ForeColor = System.Drawing.Color.White;
            this.bntOK.Name = "bntOK";
            this.bntOK.UseVisualStyleBackColor = false;
            this.bntOK.Click += new System.EventHandler(this.bntOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label5.Name = "label5";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // lblL1Start
            // 
            resources.ApplyResources(this.lblL1Start, "lblL1Start");
            this.lblL1Start.BackColor = System.Drawing.Color.Transparent;
            this.lblL1Start.ForeColor = System.Drawing.Color.DarkGray;
            this.lblL1Start.Name = "lblL1Start";
            // 
            // lblL1Stop
            // 
            resources.ApplyResources(this.lblL1Stop, "lblL1Stop");
            this.lblL1Stop.BackColor = System.Drawing.Color.Transparent;
            this.lblL1Stop.ForeColor = System.Drawing.Color.DarkGray;
            this.lblL1Stop.Name = "lblL1Stop";
            // 
            // lblL2Start
            // 
            resources.ApplyResources(this.lblL2Start, "lblL2Start");
            this.lblL2Start.BackColor = System.Drawing.Color.Transparent;
            this.lblL2Start.ForeColor = System.Drawing.Color.DarkGray;
            this.lblL2Start.Name = "lblL2Start";
            // 
            // lblL2Stop
            // 
            resources.ApplyResources(this.lblL2Stop, "lblL2Stop");
            this.lblL2Stop.BackColor = System.Drawing.Color.Transparent;
            this.lblL2Stop.ForeColor = System.Drawing.Color.DarkGray;
            this.lblL2Stop.Name = "lblL2Stop";
            // 
            // tbL1start
            // 
            this.tbL1start.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbL1start, "tbL1start");
            this.tbL1start.Name = "tbL1start";
            this.tbL1start.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbL1start_KeyDown);
            // 
            // tbL1stop
            // 
            this.tbL1stop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbL1stop, "tbL1stop");
            this.tbL1stop.Name = "tbL1stop";
            this.tbL1stop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbL1stop_KeyDown);
            // 
            // tbL2start
            // 
            this.tbL2start.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbL2start, "tbL2start");
            this.tbL2start.Name = "tbL2start";
            this.tbL2start.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbL2start_KeyDown);
            // 
            // tbL2stop
            // 
            this.tbL2stop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbL2stop, "tbL2stop");
            this.tbL2stop.Name = "tbL2stop";
            this.tbL2stop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbL2stop_KeyDown);
            // 
            // L1Start
            // 
            resources.ApplyResources(this.L1Start, "L1Start");
            this.L1Start.BackColor = System.Drawing.Color.Transparent;
            this.L1Start.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.L1Start.Name = "L1Start";
            this.L1Start.TabStop = true;
            this.L1Start.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.L1Start_LinkClicked);
            // 
            // L1Stop
            // 
            resources.ApplyResources(this.L1Stop, "L1Stop");
            this.L1Stop.BackColor = System.Drawing.Color.Transparent;
            this.L1Stop.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.L1Stop.Name = "L1Stop";
            this.L1Stop.TabStop = true;
            this.L1Stop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.L1Stop_LinkClicked);
            // 
            // L2Start
            // 
            resources.ApplyResources(this.L2Start, "L2Start");
            this.L2Start.BackColor = System.Drawing.Color.Transparent;
            this.L2Start.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.L2Start.Name = "L2Start";
            this.L2Start.TabStop = true;
            this.L2Start.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.L2Start_LinkClicked);
            // 
            // L2Stop
            // 
            resources.ApplyResources(this.L2Stop, "L2Stop");
            this.L2Stop.BackColor = System.Drawing.Color.Transparent;
            this.L2Stop.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.L2Stop.Name = "L2Stop";
            this.L2Stop.TabStop = true;
            this.L2Stop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.L2Stop_LinkClicked);
            // 
            // lblElAnEnable
            // 
            resources.ApplyResources(this.lblElAnEnable, "lblElAnEnable");
            this.lblElAnEnable.BackColor = System.Drawing.Color.Transparent;
            this.lblElAnEnable.ForeColor = System.Drawing.Color.DarkGray;
            this.lblElAnEnable.Name = "lblElAnEnable";
            // 
            // selElemAnalEnable
            // 
            this.selElemAnalEnable.Checked = false;
            resources.ApplyResources(this.selElemAnalEnable, "selElemAnalEnable");
            this.selElemAnalEnable.Name = "selElemAnalEnable";
            this.selElemAnalEnable.Click += new System.EventHandler(this.selElemAnalEnable_Click);
            // 
            // rbGetWhen
            // 
            this.rbGetWhen.Checked = false;
            resources.ApplyResources(this.rbGetWhen, "rbGetWhen");
            this.rbGetWhen.Name = "rbGetWhen";
            this.rbGetWhen.Click += new System.EventHandler(this.RadioButtons_Click);
            // 
            // rbGetBefore
            // 
            this.rbGetBefore.Checked = false;
            resources.ApplyResources(this.rbGetBefore, "rbGetBefore");
            this.rbGetBefore.Name = "rbGetBefore";
            this.rbGetBefore.Click += new System.EventHandler(this.RadioButtons_Click);
            // 
            // rbGetEvery
            // 
            this.rbGetEvery.Checked = false;
            resources.ApplyResources(this.rbGetEvery, "rbGetEvery");
            this.rbGetEvery.Name = "rbGetEvery";
            this.rbGetEvery.Click += new System.EventHandler(this.RadioButtons_Click);
            // 
            // selMinimalisticView
            // 
            this.selMinimalisticView.Checked = false;
            resources.ApplyResources(this.selMinimalisticView, "selMinimalisticView");
            this.selMinimalisticView.Name = "selMinimalisticView";
            this.selMinimalisticView.Click += new System.EventHandler(this.selMinimalisticView_Click);
            // 
            // selVisibilityAfterSpectrumAcquired
            // 
            this.selVisibilityAfterSpectrumAcquired.Checked = false;
            resources.ApplyResources(this.selVisibilityAfterSpectrumAcquired, "selVisibilityAfterSpectrumAcquired");
            this.selVisibilityAfterSpectrumAcquired.Name = "selVisibilityAfterSpectrumAcquired";
            this.selVisibilityAfterSpectrumAcquired.Click += new System.EventHandler(this.selVisibilityAfterSpectrumAcquired_Click);
            // 
            // selROIEnable
            // 
            this.selROIEnable.Checked = false;
            resources.ApplyResources(this.selROIEnable, "selROIEnable");
            this.selROIEnable.Name = "selROIEnable";
            this.selROIEnable.Click += new System.EventHandler(this.selROIEnable_Click);
            // 
            // selSpectralCorrectionEnable
            // 
            this.selSpectralCorrectionEnable.Checked = false;
            resources.ApplyResources(this.selSpectralCorrectionEnable, "selSpectralCorrectionEnable");
            this.selSpectralCorrectionEnable.Name = "selSpectralCorrectionEnable";
            this.selSpectralCorrectionEnable.Click += new System.EventHandler(this.selEnable_Click);
            // 
            // selCutSpectrum
            // 
            this.selCutSpectrum.Checked = false;
            resources.ApplyResources(this.selCutSpectrum, "selCutSpectrum");
            this.selCutSpectrum.Name = "selCutSpectrum";
            this.selCutSpectrum.Click += new System.EventHandler(this.selCutSpectrum_Click);
            // 
            // selSplineFilter
            // 
            this.selSplineFilter.Checked = false;
            resources.ApplyResources(this.selSplineFilter, "selSplineFilter");
            this.selSplineFilter.Name = "selSplineFilter";
            this.selSplineFilter.Click += new System.EventHandler(this.selSplineFilter_Click);
            // 
            // selSpectrumAverage
            // 
            this.selSpectrumAverage.Checked = false;
            resources.ApplyResources(this.selSpectrumAverage, "selSpectrumAverage");
            this.selSpectrumAverage.Name = "selSpectrumAverage";
            this.selSpectrumAverage.Click += new System.EventHandler(this.selSpectrumAverage_Click);
            // 
            // selMultispectrum
            // 
            this.selMultispectrum.Checked = false;
            resources.ApplyResources(this.selMultispectrum, "selMultispectrum");
            this.selMultispectrum.Name = "selMultispectrum";
            this.selMultispectrum.Click += new System.EventHandler(this.selMultispectrum_Click);
            // 
            // selSubtract
            // 
            this.selSubtract.Checked = false;
            resources.ApplyResources(this.selSubtract, "selSubtract");
            this.selSubtract.Name = "selSubtract";
            this.selSubtract.Click += new System.EventHandler(this.selSubtract_Click);
            // 
            // selDeleteGeometrically
            // 
            this.selDeleteGeometrically.Checked = false;
            resources.ApplyResources(this.selDeleteGeometrically, "selDeleteGeometrically");
            this.selDeleteGeometrically.Name = "selDeleteGeometrically";
            this.selDeleteGeometrically.Click += new System.EventHandler(this.selDeleteGeometrically_Click);
            // 
            // ASpectAppSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.selElemAnalEnable);
            this.Controls.Add(this.lblElAnEnable);
            this.Controls.Add(this.L2Stop);
            this.Controls.Add(this.L2Start);
            this.Controls.Add(this.L1Stop);
            this.Controls.Add(this.L1Start);
            this.Controls.Add(this.tbL2stop);
            this.Controls.Add(this.tbL2start);
            this.Controls.Add(this.tbL1stop);
            this.Controls.Add(this.tbL1start);
            this.Controls.Add(this.lblL2Stop);
            this.Controls.Add(this.lblL2Start);
            this.Controls.Add(this.lblL1Stop);
            this.Controls.Add(this.lblL1Start);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rbGetWhen);
            this.Controls.Add(this.rbGetBefore);
            this.Controls.Add(this.rbGetEvery);
            this.Controls.Add(this.selMinimalisticView);
            this.Controls.Add(this.selVisibilityAfterSpectrumAcquired);
            this.Controls.Add(this.selROIEnable);
            this.Controls.Add(this.selSpectralCorrectionEnable);
            this.Controls.Add(this.selCutSpectrum);
            this.Controls.Add(this.selSplineFilter);
            this.Controls.Add(this.selSpectrumAverage);
            this.Controls.Add(this.selMultispectrum);
            this.Controls.Add(this.selSubtract);
            this.Controls.Add(this.selDeleteGeometrically);
            this.Controls.Add(this.lnklblCutSpectrumLevel);
            this.Controls.Add(this.lnklblSplineFilterWeight);
            this.Controls.Add(this.lnklblSpectrumAverage);
            this.Controls.Add(this.lnklblRealPath);
            this.Controls.Add(this.lnklblXMaxROI);
            this.Controls.Add(this.lnklblXMinROI);
            this.Controls.Add(this.lnklblEtalonPath);
            this.Controls.Add(this.lnklblDarkSpectrumAcquarePeriod);
            this.Controls.Add(this.bntOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblXMaxROI);
            this.Controls.Add(this.lblReal);
            this.Controls.Add(this.lblXMinROI);
            this.Controls.Add(this.lblEtalon);
            this.Controls.Add(this.lblCompactInfo);
            this.Controls.Add(this.lblVisibilityAfterSpectrumAcquired);
            this.Controls.Add(this.lblROIEnable);
            this.Controls.Add(this.lblSpectralCorrectionEnable);
            this.Controls.Add(this.lblCutSpectrum);
            this.Controls.Add(this.lblSplineFilter);
            this.Controls.Add(this.lblSpectrumAverage);
            this.Controls.Add(this.lblDeleteGeometrically);
            this.Controls.Add(this.lblGetWhen);
            this.Controls.Add(this.lblGetBefore);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.lblMultispectrum);
            this.Controls.Add(this.lblGetEvery);
            this.Controls.Add(this.lblSubtract);
            this.Controls.Add(this.lblColorMeter);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tbDarkSpectrumAcquarePeriod);
            this.Controls.Add(this.tbCutSpectrumLevel);
            this.Controls.Add(this.tbXMaxROI);
            this.Controls.Add(this.tbXMinROI);
            this.Controls.Add(this.tbSplineFilterWeight);
            this.Controls.Add(this.tbSpectrumAverage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ASpectAppSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
