/*
 * Shows a fixed tool-window dialog with a logo, a name label, a version label and an OK button.
 * The constructor appends the running assembly's version to the version label, and OK closes a
 * modal showing with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class About : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbLogo;
        private Label lblName;
        private Label lblVersion;
        private Button btnOk;

        public About()
        {
            InitializeComponent();
            lblVersion.Text += " " + typeof(About).Assembly.GetName().Version;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.pbLogo = new PictureBox();
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = Color.Transparent;
            this.pbLogo.Image = Resources.Logo;
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = Color.White;
            this.lblName.Name = "lblName";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = SystemColors.ControlLight;
            this.lblVersion.Name = "lblVersion";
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
            // About
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.AddRange(new Control[] { btnOk, pbLogo, lblName, lblVersion });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
