/*
 * Modal dialog for entering a temperature: OK parses the text box as a float into Value and
 * closes, while an entry that does not parse shows a localized error and keeps the dialog open.
 * The text box is public so callers can prefill it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class SetTemperatureDialog : Form
    {
        public float Value;
        public string strError = "Error", strInvalidVal = "Invalid Value";

        private System.ComponentModel.IContainer components = null;
        public TextBox tbValue;
        private Label lblValue;
        private Button btnOk;

        public SetTemperatureDialog()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsing follows the current culture, and Value changes only on success because
                // the assignment runs after Parse returns.
                Value = float.Parse(tbValue.Text);
                DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show(strInvalidVal, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void LocalizeDlg(UILang lng)
        {
            // Any other language leaves the previous strings in place.
            switch (lng)
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTemperatureDialog));
            this.tbValue = new TextBox();
            this.lblValue = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // tbValue
            // 
            this.tbValue.BackColor = Color.FromArgb(70, 76, 86);
            this.tbValue.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbValue, "tbValue");
            this.tbValue.ForeColor = Color.White;
            this.tbValue.Name = "tbValue";
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.ForeColor = SystemColors.ControlLight;
            this.lblValue.Name = "lblValue";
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
            // SetTemperatureDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SetTemperatureDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
