/*
 * Dialog that picks two values with up-down boxes, each held to 180..1080 and starting at either
 * end of that range. The caller reads the public numeric_Lfrom and numeric_Lto after OK returns
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class CalcTemperature : Form
    {
        private System.ComponentModel.IContainer components = null;
        public NumericUpDown numeric_Lfrom;
        public NumericUpDown numeric_Lto;
        private Label lblFrom;
        private Label lblTo;
        private Button btnOk;

        public CalcTemperature()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcTemperature));
            this.numeric_Lfrom = new NumericUpDown();
            this.numeric_Lto = new NumericUpDown();
            this.lblFrom = new Label();
            this.lblTo = new Label();
            this.btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Lfrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Lto)).BeginInit();
            this.SuspendLayout();
            // 
            // numeric_Lfrom, numeric_Lto
            // 
            foreach (NumericUpDown num in new NumericUpDown[] { numeric_Lfrom, numeric_Lto })
            {
                num.BackColor = Color.FromArgb(70, 76, 86);
                num.ForeColor = Color.White;
                num.Minimum = 180;
                num.Maximum = 1080;
            }
            resources.ApplyResources(this.numeric_Lfrom, "numeric_Lfrom");
            this.numeric_Lfrom.Name = "numeric_Lfrom";
            this.numeric_Lfrom.Value = 180;
            resources.ApplyResources(this.numeric_Lto, "numeric_Lto");
            this.numeric_Lto.Name = "numeric_Lto";
            this.numeric_Lto.Value = 1080;
            // 
            // lblFrom, lblTo
            // 
            foreach (Label lbl in new Label[] { lblFrom, lblTo })
            {
                lbl.AutoSize = true;
                lbl.BackColor = Color.Transparent;
                lbl.ForeColor = SystemColors.ControlLight;
            }
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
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
            // CalcTemperature
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.AddRange(new Control[] { lblFrom, numeric_Lfrom, lblTo, numeric_Lto, btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CalcTemperature";
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Lfrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Lto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
