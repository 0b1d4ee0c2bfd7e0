/*
 * Modal dialog for naming a spectrum: Value reads and writes the text box directly, so set it
 * before showing to prefill and read it after OK. OK accepts any text, empty included, without
 * checking it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class SetSpectrumNameDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox tbName;
        private Label lblName;
        private Button btnOk;

        public string Value
        {
            get { return tbName.Text; }
            set { tbName.Text = value; }
        }

        public SetSpectrumNameDialog()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetSpectrumNameDialog));
            this.tbName = new TextBox();
            this.lblName = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // tbName
            // 
            this.tbName.BackColor = Color.FromArgb(70, 76, 86);
            this.tbName.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.ForeColor = Color.White;
            this.tbName.Name = "tbName";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = SystemColors.ControlLight;
            this.lblName.Name = "lblName";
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
            // SetSpectrumNameDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SetSpectrumNameDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
