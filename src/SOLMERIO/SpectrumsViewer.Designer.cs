namespace SOLMERIO
{
    partial class SpectrumsViewer
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectrumsViewer));
            this.SpectrumsWindow = new SOLMERIO.SpectrumsWindow();
            this.Calibration = new SOLMERIO.CalibrationPanel();
            this.cmsCalibrationPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addCalibrationLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAcceptCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.SpectralLines = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SystemTimer = new System.Windows.Forms.Timer(this.components);
            this.cmsCalibrationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpectralLines)).BeginInit();
            this.SuspendLayout();
            // 
            // SpectrumsWindow
            // 
            resources.ApplyResources(this.SpectrumsWindow, "SpectrumsWindow");
            this.SpectrumsWindow.Name = "SpectrumsWindow";
            this.SpectrumsWindow.Paint += new System.Windows.Forms.PaintEventHandler(this.SpectrumsWindow_Paint);
            this.SpectrumsWindow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SpectrumsWindow_MouseDown);
            this.SpectrumsWindow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SpectrumsWindow_MouseMove);
            this.SpectrumsWindow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SpectrumsWindow_MouseUp);
            this.SpectrumsWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SpectrumsWindow_KeyDown);
            this.SpectrumsWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SpectrumsWindow_KeyUp);
            this.SpectrumsWindow.Click += new System.EventHandler(this.SpectrumsWindow_Click);
            // 
            // Calibration
            // 
            this.Calibration.BackgroundImage = SOLMERIO.Properties.Resources.CalibrationPanelBackGround;
            this.Calibration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Calibration.ContextMenuStrip = this.cmsCalibrationPanel;
            resources.ApplyResources(this.Calibration, "Calibration");
            this.Calibration.Name = "Calibration";
            this.Calibration.Paint += new System.Windows.Forms.PaintEventHandler(this.Calibration_Paint);
            // 
            // cmsCalibrationPanel
            // 
            this.cmsCalibrationPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addCalibrationLineToolStripMenuItem,
            this.tsmiAcceptCalibration});
            this.cmsCalibrationPanel.Name = "cmsCalibrationPanel";
            resources.ApplyResources(this.cmsCalibrationPanel, "cmsCalibrationPanel");
            // 
            // addCalibrationLineToolStripMenuItem
            // 
            this.addCalibrationLineToolStripMenuItem.Name = "addCalibrationLineToolStripMenuItem";
            resources.ApplyResources(this.addCalibrationLineToolStripMenuItem, "addCalibrationLineToolStripMenuItem");
            this.addCalibrationLineToolStripMenuItem.Click += new System.EventHandler(this.addCalibrationLineToolStripMenuItem_Click);
            // 
            // tsmiAcceptCalibration
            // 
            this.tsmiAcceptCalibration.Name = "tsmiAcceptCalibration";
            resources.ApplyResources(this.tsmiAcceptCalibration, "tsmiAcceptCalibration");
            this.tsmiAcceptCalibration.Click += new System.EventHandler(this.tsmiAcceptCalibration_Click);
            // 
            // SpectralLines
            // 
            resources.ApplyResources(this.SpectralLines, "SpectralLines");
            this.SpectralLines.Name = "SpectralLines";
            this.SpectralLines.TabStop = false;
            this.SpectralLines.Paint += new System.Windows.Forms.PaintEventHandler(this.SpectralLines_Paint);
            // 
            // SpectrumsViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SpectrumsWindow);
            this.Controls.Add(this.Calibration);
            this.Controls.Add(this.SpectralLines);
            this.Name = "SpectrumsViewer";
            this.Load += new System.EventHandler(this.SpectrumsViewer_Load);
            this.Resize += new System.EventHandler(this.SpectrumsViewer_Resize);
            this.cmsCalibrationPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpectralLines)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
