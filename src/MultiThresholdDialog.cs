/*
 * Dialog that asks for a threshold level as text and closes with DialogResult.OK only when that
 * text parses as a 16-bit integer. It keeps no parsed value, so the caller reads the public
 * tbThresholdLevel box. LocalizeDlg sets the error strings to English or Russian.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class MultiThresholdDialog : Form
    {
        public string strError = "Error", strInvalidVal = "Invalid Value";

        private System.ComponentModel.IContainer components = null;
        public TextBox tbThresholdLevel;
        private Label lblThresholdLevel;
        private Button btnOk;

        public MultiThresholdDialog()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The result is discarded; the call only checks that the text fits -32768..32767,
                // so "12" passes and "abc" or "70000" shows the error.
                Convert.ToInt16(tbThresholdLevel.Text);
                DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show(strInvalidVal, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void LocalizeDlg(UILang lng)
        {
            switch (lng)
            {
                case UILang.Eng: strError = "Error"; strInvalidVal = "Invalid Value"; break;
                // Any other UILang value leaves the current strings in place.
                case UILang.Rus: strError = "Ошибка"; strInvalidVal = "Неправильное значение"; break;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiThresholdDialog));
            this.tbThresholdLevel = new TextBox();
            this.lblThresholdLevel = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // tbThresholdLevel
            // 
            this.tbThresholdLevel.BackColor = Color.FromArgb(70, 76, 86);
            this.tbThresholdLevel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbThresholdLevel, "tbThresholdLevel");
            this.tbThresholdLevel.ForeColor = Color.White;
            this.tbThresholdLevel.Name = "tbThresholdLevel";
            // 
            // lblThresholdLevel
            // 
            this.lblThresholdLevel.AutoSize = true;
            this.lblThresholdLevel.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblThresholdLevel, "lblThresholdLevel");
            this.lblThresholdLevel.ForeColor = SystemColors.ControlLight;
            this.lblThresholdLevel.Name = "lblThresholdLevel";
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
            // MultiThresholdDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.Add(this.tbThresholdLevel);
            this.Controls.Add(this.lblThresholdLevel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MultiThresholdDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
