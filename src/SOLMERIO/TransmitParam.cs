/*
 * A small dialog that reads four numbers: a transmittance value, its limit, and a wavelength start
 * and stop. OK parses all four and closes with DialogResult.OK; bad input shows a localized error
 * and keeps the dialog open. LocalizeDlg switches labels and messages between English and Russian.
 */
using System.Drawing;
using System.Windows.Forms;
using SOLMERIO.Properties;
namespace SOLMERIO
{
    public class TransmitParam : Form
    {
        /// <summary>
        /// Parsed results, valid after the dialog returns OK.
        /// </summary>
        public double TrVal = 0, TrLim = 0, WavL = 0, WavR = 0;
        /// <summary>
        /// The texts of the error box, replaced by LocalizeDlg.
        /// </summary>
        public string strError = "Error", strInvalidVal = "Invalid Value";

        private System.ComponentModel.IContainer components = null;
        public TextBox TransmValue;
        private Label label12;
        public TextBox TransmLim;
        private Label label1;
        public TextBox WaveL;
        private Label label2;
        public TextBox WaveR;
        private Label label3;
        private Button btnOk;

        public TransmitParam() 
        {
            InitializeComponent();
        }

        private void TransmitParam_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Fields are parsed in order using the current culture. If one fails, the fields before it
        /// keep their new values, and the dialog stays open since DialogResult is not set.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                TrVal = System.Convert.ToDouble(TransmValue.Text);
                TrLim = System.Convert.ToDouble(TransmLim.Text);
                WavL = System.Convert.ToDouble(WaveL.Text);
                WavR = System.Convert.ToDouble(WaveR.Text);
                DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show(strInvalidVal, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Any other language value leaves the current texts unchanged.
        /// </summary>
        public void LocalizeDlg(UILang lng)
        {
            switch (lng)
            { 
                case UILang.Eng:
                    label12.Text = "Transmittance Value, %";
                    label1.Text = "Transmittance Limit, +-%";
                    label2.Text = "Wavelenght Start, nm";
                    label3.Text = "Wavelenght Stop, nm";
                    strError = "Error";
                    strInvalidVal = "Invalid Value";
                    break;
                case UILang.Rus:
                    label12.Text = "Требуемый коэффициент пропускания, %";
                    label1.Text = "Допуск коэффициента пропускания, +-%";
                    label2.Text = "Начало спектрального диапазона, нм";
                    label3.Text = "Конец спектрального диапазона, нм";
                    strError = "Ошибка";
                    strInvalidVal = "Неправильное значение";
                    break;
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

        /// <summary>
        /// Colors are set in code; positions and sizes come from the form's resources. The OK
        /// button is wired to btnOk_Click here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransmitParam));
            this.TransmValue = new TextBox();
            this.label12 = new Label();
            this.TransmLim = new TextBox();
            this.label1 = new Label();
            this.WaveL = new TextBox();
            this.label2 = new Label();
            this.WaveR = new TextBox();
            this.label3 = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // TransmValue
            // 
            this.TransmValue.BackColor = Color.FromArgb(70, 76, 86);
            this.TransmValue.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.TransmValue, "TransmValue");
            this.TransmValue.ForeColor = Color.White;
            this.TransmValue.Name = "TransmValue";
            // 
            // label12
            // 
            this.label12.BackColor = Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = SystemColors.ControlLight;
            this.label12.Name = "label12";
            // 
            // TransmLim
            // 
            this.TransmLim.BackColor = Color.FromArgb(70, 76, 86);
            this.TransmLim.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.TransmLim, "TransmLim");
            this.TransmLim.ForeColor = Color.White;
            this.TransmLim.Name = "TransmLim";
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = SystemColors.ControlLight;
            this.label1.Name = "label1";
            // 
            // WaveL
            // 
            this.WaveL.BackColor = Color.FromArgb(70, 76, 86);
            this.WaveL.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.WaveL, "WaveL");
            this.WaveL.ForeColor = Color.White;
            this.WaveL.Name = "WaveL";
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = SystemColors.ControlLight;
            this.label2.Name = "label2";
            // 
            // WaveR
            // 
            this.WaveR.BackColor = Color.FromArgb(70, 76, 86);
            this.WaveR.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.WaveR, "WaveR");
            this.WaveR.ForeColor = Color.White;
            this.WaveR.Name = "WaveR";
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = SystemColors.ControlLight;
            this.label3.Name = "label3";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(62, 69, 79);
            this.btnOk.BackgroundImage = Resources.ButtonBackGround;
            this.btnOk.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // TransmitParam
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.WaveR);
            this.Controls.Add(this.WaveL);
            this.Controls.Add(this.TransmLim);
            this.Controls.Add(this.TransmValue);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "TransmitParam";
            this.Load += new System.EventHandler(this.TransmitParam_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
