/*
 * Reads two numbers from text boxes into the public fields BBT and BBTScale when OK is clicked.
 * DialogResult is set to OK only when both parse with the current culture; otherwise a message box
 * shows the localized error text and DialogResult is left unchanged. LocalizeDlg swaps those
 * message strings between English and Russian, so call it before the user can press OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
	public class BBTemperature : System.Windows.Forms.Form
	{
		public double BBT;
		public double BBTScale;
		
		private System.Windows.Forms.Button btnOk;
		public System.Windows.Forms.TextBox tbTempr;
		public System.Windows.Forms.TextBox tbScale;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		public string strError = "Error";
		public string strInvalidVal = "Invalid Value";

		public BBTemperature()
		{
			InitializeComponent();
		}

		private void label12_Click(object sender, System.EventArgs e)
		{
			
		}

		private void BBTemperature_Load(object sender, System.EventArgs e)
		{
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// BBT is assigned before BBTScale is parsed. If only the scale text is invalid,
				// BBT already holds the new value while BBTScale keeps its old one.
				BBT = System.Convert.ToDouble(tbTempr.Text);
				BBTScale = System.Convert.ToDouble(tbScale.Text);

				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch
			{
				MessageBox.Show(strInvalidVal, strError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

		}
		/// <summary>
		/// Any UILang value other than Eng or Rus leaves both strings as they were.
		/// </summary>
		public void LocalizeDlg(UILang lng)
		{
			switch(lng)
			{
				case UILang.Eng: strError = "Error";strInvalidVal = "Invalid Value";break;
				case UILang.Rus: strError = "Ошибка";strInvalidVal = "Неправильное значение";break;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BBTemperature));
			this.btnOk = new System.Windows.Forms.Button();
			this.tbTempr = new System.Windows.Forms.TextBox();
			this.tbScale = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(62)), ((System.Byte)(69)), ((System.Byte)(79)));
			this.btnOk.BackgroundImage = SOLMERIO.Properties.Resources.ButtonBackGround;
			this.btnOk.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.ForeColor = System.Drawing.Color.White;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// tbTempr
			// 
			this.tbTempr.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(70)), ((System.Byte)(76)), ((System.Byte)(86)));
			this.tbTempr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbTempr, "tbTempr");
			this.tbTempr.ForeColor = System.Drawing.Color.White;
			this.tbTempr.Name = "tbTempr";
			// 
			// tbScale
			// 
			this.tbScale.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(70)), ((System.Byte)(76)), ((System.Byte)(86)));
			this.tbScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbScale, "tbScale");
			this.tbScale.ForeColor = System.Drawing.Color.White;
			this.tbScale.Name = "tbScale";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label12, "label12");
			this.label12.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.label12.Name = "label12";
			this.label12.Click += new System.EventHandler(this.label12_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.label1.Name = "label1";
			// 
			// BBTemperature
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(62)), ((System.Byte)(69)), ((System.Byte)(79)));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.tbScale);
			this.Controls.Add(this.tbTempr);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BBTemperature";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.BBTemperature_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
