/*
 * Modal dialog for editing a sensitivity value: the text box shows the stored value divided by
 * 1000, five preset buttons copy their matching text box into it, and OK parses it back,
 * multiplies by 1000 and closes only if every field parses. On a parse failure a localized error
 * box appears and the dialog stays open; call SetSensetivityValue before showing and LocalizeDlg
 * to choose the message language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class SetSensitivityDialog : Form
    {
        public float Value; // us
        public string strError = "Error", strInvalidVal = "Invalid Value";

        private System.ComponentModel.IContainer components = null;
        private TextBox tbValue;
        private Label lblValue;
        private Label lblBase;
        public TextBox tbBase1Value;
        public TextBox tbBase2Value;
        public TextBox tbBase3Value;
        public TextBox tbBase4Value;
        public TextBox tbBase5Value;
        private Button btnBase1;
        private Button btnBase2;
        private Button btnBase3;
        private Button btnBase4;
        private Button btnBase5;
        private Button btnOk;

        public SetSensitivityDialog()
        {
            InitializeComponent();
        }

        public void SetSensetivityValue(float value)
        {
            Value = value;
            // Example: a stored 2500 displays as 2.5; Value stays as given until OK succeeds, so
            // closing without OK leaves it unchanged.
            tbValue.Text = (value / 1000.0f).ToString();
        }

        private void btnBase_Click(object sender, EventArgs e)
        {
            // Finds the text box by name: btnBase3 becomes tbBase3 and then tbBase3Value, so
            // button and box names must stay paired, or the lookup returns null and reading Text
            // throws.
            tbValue.Text = Controls[((Control)sender).Name.Replace("btn", "tb") + "Value"].Text;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsing follows the current culture, e.g. "1.5" gives 1500; the preset boxes are
                // parsed only to validate them, and any failure jumps to the catch before Value is
                // written.
                float value = float.Parse(tbValue.Text) * 1000.0f;
                foreach (TextBox tb in new TextBox[] { tbBase1Value, tbBase2Value, tbBase3Value, tbBase4Value, tbBase5Value })
                    float.Parse(tb.Text);
                Value = value;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetSensitivityDialog));
            this.tbValue = new TextBox();
            this.lblValue = new Label();
            this.lblBase = new Label();
            this.tbBase1Value = new TextBox();
            this.tbBase2Value = new TextBox();
            this.tbBase3Value = new TextBox();
            this.tbBase4Value = new TextBox();
            this.tbBase5Value = new TextBox();
            this.btnBase1 = new Button();
            this.btnBase2 = new Button();
            this.btnBase3 = new Button();
            this.btnBase4 = new Button();
            this.btnBase5 = new Button();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // tbValue, tbBase1Value..tbBase5Value
            // 
            foreach (TextBox tb in new TextBox[] { tbValue, tbBase1Value, tbBase2Value, tbBase3Value, tbBase4Value, tbBase5Value })
            {
                tb.BackColor = Color.FromArgb(70, 76, 86);
                tb.BorderStyle = BorderStyle.FixedSingle;
                tb.ForeColor = Color.White;
            }
            resources.ApplyResources(this.tbValue, "tbValue");
            this.tbValue.Name = "tbValue";
            resources.ApplyResources(this.tbBase1Value, "tbBase1Value");
            this.tbBase1Value.Name = "tbBase1Value";
            resources.ApplyResources(this.tbBase2Value, "tbBase2Value");
            this.tbBase2Value.Name = "tbBase2Value";
            resources.ApplyResources(this.tbBase3Value, "tbBase3Value");
            this.tbBase3Value.Name = "tbBase3Value";
            resources.ApplyResources(this.tbBase4Value, "tbBase4Value");
            this.tbBase4Value.Name = "tbBase4Value";
            resources.ApplyResources(this.tbBase5Value, "tbBase5Value");
            this.tbBase5Value.Name = "tbBase5Value";
            // 
            // lblValue, lblBase
            // 
            foreach (Label lbl in new Label[] { lblValue, lblBase })
            {
                lbl.AutoSize = true;
                lbl.BackColor = Color.Transparent;
                lbl.ForeColor = SystemColors.ControlLight;
            }
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            resources.ApplyResources(this.lblBase, "lblBase");
            this.lblBase.Name = "lblBase";
            // 
            // btnBase1..btnBase5, btnOk
            // 
            foreach (Button btn in new Button[] { btnBase1, btnBase2, btnBase3, btnBase4, btnBase5, btnOk })
            {
                btn.BackgroundImage = Resources.ButtonBackGround;
                btn.FlatAppearance.BorderSize = 0;
                btn.ForeColor = Color.White;
                btn.UseVisualStyleBackColor = true;
                if (btn != btnOk)
                    btn.Click += new EventHandler(this.btnBase_Click);
            }
            resources.ApplyResources(this.btnBase1, "btnBase1");
            this.btnBase1.Name = "btnBase1";
            resources.ApplyResources(this.btnBase2, "btnBase2");
            this.btnBase2.Name = "btnBase2";
            resources.ApplyResources(this.btnBase3, "btnBase3");
            this.btnBase3.Name = "btnBase3";
            resources.ApplyResources(this.btnBase4, "btnBase4");
            this.btnBase4.Name = "btnBase4";
            resources.ApplyResources(this.btnBase5, "btnBase5");
            this.btnBase5.Name = "btnBase5";
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // SetSensitivityDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.AddRange(new Control[] { tbValue, lblValue, lblBase, tbBase1Value, btnBase1, tbBase2Value, btnBase2,
                tbBase3Value, btnBase3, tbBase4Value, btnBase4, tbBase5Value, btnBase5, btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SetSensitivityDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
