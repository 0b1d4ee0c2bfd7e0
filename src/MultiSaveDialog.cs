/*
 * Dialog that collects a save interval and a path prefix for a series of saves. Browse fills the
 * location box from a save-file dialog with the extension removed. OK parses the interval as a
 * 16-bit integer and, only if that succeeds, copies both values into the public fields and closes
 * with DialogResult.OK. LocalizeDlg sets the error strings shown on bad input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class MultiSaveDialog : Form
    {
        public short SaveTimeInterval; // s
        public string SaveMultiLocation; // folder and file name prefix
        public string strError = "Error", strInvalidVal = "Invalid Value";

        private System.ComponentModel.IContainer components = null;
        public TextBox tbSaveTime;
        private Label lblSaveTime;
        private TextBox tbLocation;
        private Label lblLocation;
        private Button btnBrowse;
        private Button btnOk;
        private SaveFileDialog sfdLocation;

        public MultiSaveDialog()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (sfdLocation.ShowDialog() == DialogResult.OK)
                tbLocation.Text = Path.ChangeExtension(sfdLocation.FileName, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // This throws on empty text, non-digits, or values outside -32768..32767 such as
                // 40000. The catch then shows the message, and the form stays open with both
                // fields unchanged.
                SaveTimeInterval = Convert.ToInt16(tbSaveTime.Text);
                SaveMultiLocation = tbLocation.Text;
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
                // Any UILang other than Eng and Rus leaves the strings as they are.
                case UILang.Eng: strError = "Error"; strInvalidVal = "Invalid Value"; break;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiSaveDialog));
            this.tbSaveTime = new TextBox();
            this.lblSaveTime = new Label();
            this.tbLocation = new TextBox();
            this.lblLocation = new Label();
            this.btnBrowse = new Button();
            this.btnOk = new Button();
            this.sfdLocation = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // tbSaveTime, tbLocation
            // 
            foreach (TextBox tb in new TextBox[] { tbSaveTime, tbLocation })
            {
                tb.BackColor = Color.FromArgb(70, 76, 86);
                tb.BorderStyle = BorderStyle.FixedSingle;
                tb.ForeColor = Color.White;
            }
            resources.ApplyResources(this.tbSaveTime, "tbSaveTime");
            this.tbSaveTime.Name = "tbSaveTime";
            resources.ApplyResources(this.tbLocation, "tbLocation");
            this.tbLocation.Name = "tbLocation";
            // 
            // lblSaveTime, lblLocation
            // 
            foreach (Label lbl in new Label[] { lblSaveTime, lblLocation })
            {
                lbl.AutoSize = true;
                lbl.BackColor = Color.Transparent;
                lbl.ForeColor = SystemColors.ControlLight;
            }
            resources.ApplyResources(this.lblSaveTime, "lblSaveTime");
            this.lblSaveTime.Name = "lblSaveTime";
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // btnBrowse, btnOk
            // 
            foreach (Button btn in new Button[] { btnBrowse, btnOk })
            {
                btn.BackgroundImage = Resources.ButtonBackGround;
                btn.FlatAppearance.BorderSize = 0;
                btn.ForeColor = Color.White;
                btn.UseVisualStyleBackColor = true;
            }
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // sfdLocation
            // 
            this.sfdLocation.Filter = "ASpect|*.aspect";
            // 
            // MultiSaveDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.AddRange(new Control[] { lblSaveTime, tbSaveTime, lblLocation, tbLocation, btnBrowse, btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MultiSaveDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
