/*
 * Reusable dialog that edits one float, n. The caller sets n, calls N_Update to put it in the text
 * box, shows the form, then reads n and selected. OK parses the box and hides the form, Cancel
 * hides it with selected false, and a user close becomes a hide so the same instance can be shown
 * again.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class MaterialN : Form
    {
        public float n;
        public bool selected;
        public string strError = "Error", strInvalidVal = "Invalid Value";

        private System.ComponentModel.IContainer components = null;
        private Label nval;
        private TextBox N_Value;
        private Button Cancel;
        private Button Ok;

        public MaterialN(float n)
        {
            InitializeComponent();
            // The text box is not filled here; N_Update does that.
            this.n = n;
        }

        public void N_Update()
        {
            N_Value.Text = n.ToString();
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Commas become dots before an invariant parse, so "3,5" and "3.5" both give 3.5.
                // Text that does not parse throws, and n and selected stay unchanged.
                n = float.Parse(N_Value.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                selected = true;
                Hide();
            }
            catch
            {
                MessageBox.Show(strInvalidVal, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            selected = false;
            Hide();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling the close keeps the form and its state alive for the next showing.
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialN));
            this.nval = new Label();
            this.N_Value = new TextBox();
            this.Cancel = new Button();
            this.Ok = new Button();
            this.SuspendLayout();
            // 
            // nval
            // 
            this.nval.AutoSize = true;
            this.nval.BackColor = Color.Transparent;
            resources.ApplyResources(this.nval, "nval");
            this.nval.ForeColor = SystemColors.ControlLight;
            this.nval.Name = "nval";
            // 
            // N_Value
            // 
            this.N_Value.BackColor = Color.FromArgb(70, 76, 86);
            this.N_Value.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.N_Value, "N_Value");
            this.N_Value.ForeColor = Color.White;
            this.N_Value.Name = "N_Value";
            // 
            // Cancel, Ok
            // 
            foreach (Button btn in new Button[] { Cancel, Ok })
            {
                btn.BackgroundImage = Resources.ButtonBackGround;
                btn.FlatAppearance.BorderSize = 0;
                btn.ForeColor = Color.White;
                btn.UseVisualStyleBackColor = true;
            }
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.Name = "Cancel";
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            resources.ApplyResources(this.Ok, "Ok");
            this.Ok.Name = "Ok";
            this.Ok.Click += new EventHandler(this.Ok_Click);
            // 
            // MaterialN
            // 
            this.AcceptButton = this.Ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.AddRange(new Control[] { N_Value, nval, Ok, Cancel });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MaterialN";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
