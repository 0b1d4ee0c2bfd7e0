/*
 * A reusable dialog that holds a thickness d, a noise level and a noise flag in public fields.
 * Whenever the form becomes visible, the fields are copied into the controls. OK parses the text
 * back into the fields and hides the form. Cancel only hides it, so the fields keep their last
 * accepted values across repeated showings. The number culture is chosen per field: text
 * containing a dot is parsed as en-US, anything else as ru-RU.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace SOLMERIO
{
	public class FilmThicknes : System.Windows.Forms.Form
	{
		public bool enable_noise;
        System.Globalization.CultureInfo ci_ru; // Get default russian culture.
		System.Globalization.CultureInfo ci_en; // Get default english culture.

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label dval;
        private System.Windows.Forms.TextBox D_Value;
        private System.Windows.Forms.Label Noise;
        private System.Windows.Forms.TextBox Noise_Level;
        private System.Windows.Forms.CheckBox Enable_Noise;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button Ok;

        public float d = 1000;
		public float noise = 1;
		string strError = "Error", strInvalidVal = "Invalid Value";

        public FilmThicknes()
		{
			InitializeComponent();
			ci_ru = new CultureInfo("ru-RU");
			ci_en = new CultureInfo("en-US");
			
			D_Value.Text = d.ToString();
			Noise_Level.Text = noise.ToString();

		}

		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			if (D_Value.Text.Contains('.'))
			{
				d = float.Parse(D_Value.Text, ci_en.NumberFormat);
			}
			else
			{
				d = float.Parse(D_Value.Text, ci_ru.NumberFormat);
			}

			if (Noise_Level.Text.Contains('.'))
			{
				noise = float.Parse(Noise_Level.Text, ci_en.NumberFormat);
			}
			else
			{
				noise = float.Parse(Noise_Level.Text, ci_ru.NumberFormat);
			}

			if (Enable_Noise.Checked)
				enable_noise = true;
			else
				enable_noise = false;

			this.Hide();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			// d_prev exists because d may already hold the new value when only the noise text is
			// invalid. noise is assigned last, so a failed parse never changes it.
			float d_prev = d;
			try
			{
				// For example, "12.5" goes to en-US and gives 12.5, while "12,5" goes to ru-RU and
				// also gives 12.5.
				if (D_Value.Text.Contains('.'))
				{
					d = float.Parse(D_Value.Text, ci_en.NumberFormat);
				}
				else
				{
					d = float.Parse(D_Value.Text, ci_ru.NumberFormat);
				}

				if (Noise_Level.Text.Contains('.'))
				{
					noise = float.Parse(Noise_Level.Text, ci_en.NumberFormat);
				}
				else
				{
					noise = float.Parse(Noise_Level.Text, ci_ru.NumberFormat);
				}
			}
			catch
			{
				// The early return keeps the form visible and leaves enable_noise unchanged.
				d = d_prev;
				MessageBox.Show(strInvalidVal, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (Enable_Noise.Checked)
				enable_noise = true;
			else
				enable_noise = false;

			this.Hide();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// Refreshing the controls on every show discards edits left behind by a previous Cancel.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				D_Value.Text = d.ToString();
				Noise_Level.Text = noise.ToString();
				Enable_Noise.Checked = enable_noise;
			}
			base.OnVisibleChanged(e);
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
		private void InitializeComponent()
		{
            this.dval = new System.Windows.Forms.Label();
            this.D_Value = new System.Windows.Forms.TextBox();
            this.Noise = new System.Windows.Forms.Label();
            this.Noise_Level = new System.Windows.Forms.TextBox();
            this.Enable_Noise = new System.Windows.Forms.CheckBox();
            this.Cancel = new System.Windows.Forms.Button();
            this.Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dval
            // 
            this.dval.AutoSize = true;
            this.dval.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.dval.Location = new System.Drawing.Point(161, 21);
            this.dval.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dval.Name = "dval";
            this.dval.Size = new System.Drawing.Size(43, 17);
            this.dval.TabIndex = 6;
            this.dval.Text = "d, nm";
            // 
            // D_Value
            // 
            this.D_Value.Location = new System.Drawing.Point(16, 15);
            this.D_Value.Margin = new System.Windows.Forms.Padding(4);
            this.D_Value.Name = "D_Value";
            this.D_Value.Size = new System.Drawing.Size(132, 22);
            this.D_Value.TabIndex = 5;
            // 
            // Noise
            // 
            this.Noise.AutoSize = true;
            this.Noise.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Noise.Location = new System.Drawing.Point(161, 94);
            this.Noise.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Noise.Name = "Noise";
            this.Noise.Size = new System.Drawing.Size(98, 17);
            this.Noise.TabIndex = 7;
            this.Noise.Text = "Noise Level %";
            // 
            // Noise_Level
            // 
            this.Noise_Level.Location = new System.Drawing.Point(16, 87);
            this.Noise_Level.Margin = new System.Windows.Forms.Padding(4);
            this.Noise_Level.Name = "Noise_Level";
            this.Noise_Level.Size = new System.Drawing.Size(132, 22);
            this.Noise_Level.TabIndex = 5;
            // 
            // Enable_Noise
            // 
            this.Enable_Noise.AutoSize = true;
            this.Enable_Noise.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Enable_Noise.Location = new System.Drawing.Point(16, 59);
            this.Enable_Noise.Margin = new System.Windows.Forms.Padding(4);
            this.Enable_Noise.Name = "Enable_Noise";
            this.Enable_Noise.Size = new System.Drawing.Size(95, 21);
            this.Enable_Noise.TabIndex = 8;
            this.Enable_Noise.Text = "Add Noise";
            this.Enable_Noise.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(16, 139);
            this.Cancel.Margin = new System.Windows.Forms.Padding(4);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(163, 43);
            this.Cancel.TabIndex = 9;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(187, 139);
            this.Ok.Margin = new System.Windows.Forms.Padding(4);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(163, 43);
            this.Ok.TabIndex = 10;
            this.Ok.Text = "Ok";
            this.Ok.UseVisualStyleBackColor = true;
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // FilmThicknes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(55)))), ((int)(((byte)(71)))));
            this.ClientSize = new System.Drawing.Size(368, 197);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Ok);
            this.Controls.Add(this.Enable_Noise);
            this.Controls.Add(this.Noise);
            this.Controls.Add(this.dval);
            this.Controls.Add(this.Noise_Level);
            this.Controls.Add(this.D_Value);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilmThicknes";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "FilmThicknes";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
