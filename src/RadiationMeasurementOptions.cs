/*
 * Options dialog whose public controls the caller reads directly after OK returns DialogResult.OK;
 * the form itself stores and checks nothing. The controls sit in four group boxes. WinForms makes
 * radio buttons in one container exclusive, so each box's radios form their own choice: three in
 * grpDetector, two in grpInterp and two in grpCalc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class RadiationMeasurementOptions : Form
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox grpDetector;
        private GroupBox grpInterp;
        private GroupBox grpFit;
        private GroupBox grpCalc;
        public RadioButton extract_radio_1;
        /// <summary>
        /// InitializeComponent bounds this to 1..3648 with a default of 300. extract_numeric_2 has
        /// the same limits.
        /// </summary>
        public NumericUpDown extract_numeric_1;
        public RadioButton extract_radio_2;
        public NumericUpDown extract_numeric_2;
        private RadioButton extract_radio_all;
        public RadioButton extract_radio_linear;
        public RadioButton extract_radio_spline;
        private Label lblInitT;
        public NumericUpDown fit_numeric_initT;
        private Label lblInitM;
        public NumericUpDown fit_numeric_initM;
        private Label lblIterations;
        public NumericUpDown fit_numeric_iterations;
        private Label lblMinErr;
        /// <summary>
        /// Six decimals, a step of 0.0001 and a default of 0.0001. Its Minimum and Maximum keep the
        /// NumericUpDown defaults of 0 and 100.
        /// </summary>
        public NumericUpDown fit_numeric_minErr;
        public CheckBox fit_check_continue;
        public CheckBox fit_check_asym;
        public NumericUpDown fit_numeric_asym;
        public CheckBox calc_check_extract;
        public CheckBox calc_check_draw;
        public CheckBox calc_check_ask;
        public RadioButton calc_radio_vinn;
        private RadioButton calc_radio_fit;
        private Label lblFrom;
        public NumericUpDown calc_numeric_from;
        private Label lblTo;
        /// <summary>
        /// calc_numeric_from and calc_numeric_to span 180..1080 and start at its two ends, matching
        /// the boxes in CalcTemperature.
        /// </summary>
        public NumericUpDown calc_numeric_to;
        private Label lblMinI;
        public NumericUpDown calc_numeric_minI;
        private Button btnOk;

        public RadiationMeasurementOptions()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadiationMeasurementOptions));
            this.grpDetector = new GroupBox();
            this.grpInterp = new GroupBox();
            this.grpFit = new GroupBox();
            this.grpCalc = new GroupBox();
            this.extract_radio_1 = new RadioButton();
            this.extract_numeric_1 = new NumericUpDown();
            this.extract_radio_2 = new RadioButton();
            this.extract_numeric_2 = new NumericUpDown();
            this.extract_radio_all = new RadioButton();
            this.extract_radio_linear = new RadioButton();
            this.extract_radio_spline = new RadioButton();
            this.lblInitT = new Label();
            this.fit_numeric_initT = new NumericUpDown();
            this.lblInitM = new Label();
            this.fit_numeric_initM = new NumericUpDown();
            this.lblIterations = new Label();
            this.fit_numeric_iterations = new NumericUpDown();
            this.lblMinErr = new Label();
            this.fit_numeric_minErr = new NumericUpDown();
            this.fit_check_continue = new CheckBox();
            this.fit_check_asym = new CheckBox();
            this.fit_numeric_asym = new NumericUpDown();
            this.calc_check_extract = new CheckBox();
            this.calc_check_draw = new CheckBox();
            this.calc_check_ask = new CheckBox();
            this.calc_radio_vinn = new RadioButton();
            this.calc_radio_fit = new RadioButton();
            this.lblFrom = new Label();
            this.calc_numeric_from = new NumericUpDown();
            this.lblTo = new Label();
            this.calc_numeric_to = new NumericUpDown();
            this.lblMinI = new Label();
            this.calc_numeric_minI = new NumericUpDown();
            this.btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.extract_numeric_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extract_numeric_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_initT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_initM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_iterations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_minErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_asym)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calc_numeric_from)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calc_numeric_to)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calc_numeric_minI)).BeginInit();
            this.grpDetector.SuspendLayout();
            this.grpInterp.SuspendLayout();
            this.grpFit.SuspendLayout();
            this.grpCalc.SuspendLayout();
            this.SuspendLayout();
            // 
            // group boxes
            // 
            foreach (GroupBox grp in new GroupBox[] { grpDetector, grpInterp, grpFit, grpCalc })
                grp.ForeColor = SystemColors.ControlLight;
            resources.ApplyResources(this.grpDetector, "grpDetector");
            this.grpDetector.Name = "grpDetector";
            this.grpDetector.Controls.AddRange(new Control[] { extract_radio_1, extract_numeric_1, extract_radio_2, extract_numeric_2, extract_radio_all });
            resources.ApplyResources(this.grpInterp, "grpInterp");
            this.grpInterp.Name = "grpInterp";
            this.grpInterp.Controls.AddRange(new Control[] { extract_radio_linear, extract_radio_spline });
            resources.ApplyResources(this.grpFit, "grpFit");
            this.grpFit.Name = "grpFit";
            this.grpFit.Controls.AddRange(new Control[] { lblInitT, fit_numeric_initT, lblInitM, fit_numeric_initM, lblIterations, fit_numeric_iterations, lblMinErr, fit_numeric_minErr, fit_check_continue, fit_check_asym, fit_numeric_asym });
            resources.ApplyResources(this.grpCalc, "grpCalc");
            this.grpCalc.Name = "grpCalc";
            this.grpCalc.Controls.AddRange(new Control[] { calc_check_extract, calc_check_draw, calc_check_ask, calc_radio_vinn, calc_radio_fit, lblFrom, calc_numeric_from, lblTo, calc_numeric_to, lblMinI, calc_numeric_minI });
            // 
            // numerics
            // 
            foreach (NumericUpDown num in new NumericUpDown[] { extract_numeric_1, extract_numeric_2, fit_numeric_initT, fit_numeric_initM, fit_numeric_iterations, fit_numeric_minErr, fit_numeric_asym, calc_numeric_from, calc_numeric_to, calc_numeric_minI })
            {
                num.BackColor = Color.FromArgb(70, 76, 86);
                num.ForeColor = Color.White;
            }
            foreach (Control c in new Control[] { extract_radio_1, extract_radio_2, extract_radio_all, extract_radio_linear, extract_radio_spline, lblInitT, lblInitM, lblIterations, lblMinErr, fit_check_continue, fit_check_asym, calc_check_extract, calc_check_draw, calc_check_ask, calc_radio_vinn, calc_radio_fit, lblFrom, lblTo, lblMinI })
                c.AutoSize = true;
            resources.ApplyResources(this.extract_radio_1, "extract_radio_1");
            this.extract_radio_1.Name = "extract_radio_1";
            resources.ApplyResources(this.extract_numeric_1, "extract_numeric_1");
            this.extract_numeric_1.Name = "extract_numeric_1";
            resources.ApplyResources(this.extract_radio_2, "extract_radio_2");
            this.extract_radio_2.Name = "extract_radio_2";
            resources.ApplyResources(this.extract_numeric_2, "extract_numeric_2");
            this.extract_numeric_2.Name = "extract_numeric_2";
            resources.ApplyResources(this.extract_radio_all, "extract_radio_all");
            this.extract_radio_all.Name = "extract_radio_all";
            resources.ApplyResources(this.extract_radio_linear, "extract_radio_linear");
            this.extract_radio_linear.Name = "extract_radio_linear";
            resources.ApplyResources(this.extract_radio_spline, "extract_radio_spline");
            this.extract_radio_spline.Name = "extract_radio_spline";
            resources.ApplyResources(this.lblInitT, "lblInitT");
            this.lblInitT.Name = "lblInitT";
            resources.ApplyResources(this.fit_numeric_initT, "fit_numeric_initT");
            this.fit_numeric_initT.Name = "fit_numeric_initT";
            resources.ApplyResources(this.lblInitM, "lblInitM");
            this.lblInitM.Name = "lblInitM";
            resources.ApplyResources(this.fit_numeric_initM, "fit_numeric_initM");
            this.fit_numeric_initM.Name = "fit_numeric_initM";
            resources.ApplyResources(this.lblIterations, "lblIterations");
            this.lblIterations.Name = "lblIterations";
            resources.ApplyResources(this.fit_numeric_iterations, "fit_numeric_iterations");
            this.fit_numeric_iterations.Name = "fit_numeric_iterations";
            resources.ApplyResources(this.lblMinErr, "lblMinErr");
            this.lblMinErr.Name = "lblMinErr";
            resources.ApplyResources(this.fit_numeric_minErr, "fit_numeric_minErr");
            this.fit_numeric_minErr.Name = "fit_numeric_minErr";
            resources.ApplyResources(this.fit_check_continue, "fit_check_continue");
            this.fit_check_continue.Name = "fit_check_continue";
            resources.ApplyResources(this.fit_check_asym, "fit_check_asym");
            this.fit_check_asym.Name = "fit_check_asym";
            resources.ApplyResources(this.fit_numeric_asym, "fit_numeric_asym");
            this.fit_numeric_asym.Name = "fit_numeric_asym";
            resources.ApplyResources(this.calc_check_extract, "calc_check_extract");
            this.calc_check_extract.Name = "calc_check_extract";
            resources.ApplyResources(this.calc_check_draw, "calc_check_draw");
            this.calc_check_draw.Name = "calc_check_draw";
            resources.ApplyResources(this.calc_check_ask, "calc_check_ask");
            this.calc_check_ask.Name = "calc_check_ask";
            resources.ApplyResources(this.calc_radio_vinn, "calc_radio_vinn");
            this.calc_radio_vinn.Name = "calc_radio_vinn";
            resources.ApplyResources(this.calc_radio_fit, "calc_radio_fit");
            this.calc_radio_fit.Name = "calc_radio_fit";
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            resources.ApplyResources(this.calc_numeric_from, "calc_numeric_from");
            this.calc_numeric_from.Name = "calc_numeric_from";
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            resources.ApplyResources(this.calc_numeric_to, "calc_numeric_to");
            this.calc_numeric_to.Name = "calc_numeric_to";
            resources.ApplyResources(this.lblMinI, "lblMinI");
            this.lblMinI.Name = "lblMinI";
            resources.ApplyResources(this.calc_numeric_minI, "calc_numeric_minI");
            this.calc_numeric_minI.Name = "calc_numeric_minI";
            this.extract_radio_1.Checked = true;
            this.extract_numeric_1.Minimum = 1;
            this.extract_numeric_1.Maximum = 3648;
            this.extract_numeric_1.Value = 300;
            this.extract_numeric_2.Minimum = 1;
            this.extract_numeric_2.Maximum = 3648;
            this.extract_numeric_2.Value = 300;
            this.extract_radio_spline.Checked = true;
            this.fit_numeric_initT.Minimum = -1000000000;
            this.fit_numeric_initT.Maximum = 1000000000;
            this.fit_numeric_initT.Value = 3000;
            this.fit_numeric_initM.Minimum = -1000000000;
            this.fit_numeric_initM.Maximum = 1000000000;
            this.fit_numeric_initM.Value = 100;
            this.fit_numeric_iterations.Minimum = 1;
            this.fit_numeric_iterations.Maximum = 1000000;
            this.fit_numeric_iterations.Value = 1000;
            this.fit_numeric_minErr.DecimalPlaces = 6;
            this.fit_numeric_minErr.Increment = 0.0001M;
            this.fit_numeric_minErr.Value = 0.0001M;
            this.fit_numeric_asym.DecimalPlaces = 1;
            this.fit_numeric_asym.Maximum = 1000;
            this.fit_numeric_asym.Value = 10;
            this.calc_check_draw.Checked = true;
            this.calc_radio_vinn.Checked = true;
            this.calc_numeric_from.Minimum = 180;
            this.calc_numeric_from.Maximum = 1080;
            this.calc_numeric_from.Value = 180;
            this.calc_numeric_to.Minimum = 180;
            this.calc_numeric_to.Maximum = 1080;
            this.calc_numeric_to.Value = 1080;
            this.calc_numeric_minI.Maximum = 1000000;
            // 
            // btnOk
            // 
            this.btnOk.BackgroundImage = Resources.ButtonBackGround;
            this.btnOk.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // RadiationMeasurementOptions
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.AddRange(new Control[] { grpDetector, grpInterp, grpFit, grpCalc, btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "RadiationMeasurementOptions";
            ((System.ComponentModel.ISupportInitialize)(this.extract_numeric_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extract_numeric_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_initT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_initM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_iterations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_minErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fit_numeric_asym)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calc_numeric_from)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calc_numeric_to)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calc_numeric_minI)).EndInit();
            this.grpDetector.ResumeLayout(false);
            this.grpDetector.PerformLayout();
            this.grpInterp.ResumeLayout(false);
            this.grpInterp.PerformLayout();
            this.grpFit.ResumeLayout(false);
            this.grpFit.PerformLayout();
            this.grpCalc.ResumeLayout(false);
            this.grpCalc.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
