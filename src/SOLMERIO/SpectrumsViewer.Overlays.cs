using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SOLMERIO
{
	public partial class SpectrumsViewer : UserControl
	{
		private void DrawCalibrationLine(Graphics g)
		{
			if (Calibration.Controls.Count == 0 || !CalibrationPanelConfig.Visibility)
			{
				return;
			}
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			Font font = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold);
			Font font2 = new Font(SpectrumsWindowConfig.FontFamily, 8f, FontStyle.Regular);
			SizeF sizeF = g.MeasureString(str1079, font);
			foreach (SliderH control in Calibration.Controls)
			{
				if (control.WaveLength >= SpectrumsWindowConfig.XMin && (float)control.WaveLength <= SpectrumsWindowConfig.XMax)
				{
					float num2 = ConvertWaveLengthToPixel(control.WaveLength);
					g.DrawLine(Pens.Gray, num2, SpectrumsWindowConfig.Y0, num2, SpectrumsWindowConfig.Y1);
					float num3 = 0f;
					if (control.IsInvertLable)
					{
						num3 = -1f;
						g.DrawImage(pngCalibrationLineBackGroundFlipedX, new RectangleF(num2 - (float)pngCalibrationLineBackGround.Width + 51f, control.YLable, pngCalibrationLineBackGround.Width, pngCalibrationLineBackGround.Height));
					}
					else
					{
						num3 = 1f;
						g.DrawImage(pngCalibrationLineBackGround, new RectangleF(num2 - 51f, control.YLable, pngCalibrationLineBackGround.Width, pngCalibrationLineBackGround.Height));
					}
					if (control.AssignWaveLength != -1f)
					{
						g.DrawString(control.AssignWaveLength.ToString(), font, Brushes.Black, new RectangleF(num2 - sizeF.Width / 2f, control.YLable + sizeF.Height * 0.6f, sizeF.Width, sizeF.Height), sfVCenterHCenter);
					}
					g.DrawString(string.Format("{0,4:f1}", control.WaveLength), font, Brushes.Gray, new RectangleF(num2 + num3 * 43f - 0.5f * (1f - num3) * 86f, control.YLable + sizeF.Height * 0.6f, 86f, sizeF.Height), sfVCenterHCenter);
					g.DrawString(control.CCDPx.ToString(), font, Brushes.Gray, new RectangleF(num2 + num3 * 130f - 0.5f * (1f - num3) * 86f, control.YLable + sizeF.Height * 0.6f, 86f, sizeF.Height), sfVCenterHCenter);
					g.DrawString(strRequ, font2, Brushes.SteelBlue, new RectangleF(num2 - sizeF.Width / 2f - 5f, control.YLable + 24f, 86f, sizeF.Height), sfVCenterHCenter);
					g.DrawString(strCur, font2, Brushes.Black, new RectangleF(num2 + num3 * 43f - 0.5f * (1f - num3) * 86f, control.YLable + 24f, 86f, sizeF.Height), sfVCenterHCenter);
					g.DrawString(strPix, font2, Brushes.Black, new RectangleF(num2 + num3 * 130f - 0.5f * (1f - num3) * 86f, control.YLable + 24f, 86f, sizeF.Height), sfVCenterHCenter);
				}
			}
			font.Dispose();
			font2.Dispose();
		}

		private void DrawZoomWindow(Graphics g)
		{
			if (MouseCursorFunction == MouseCursorFunction.Zoom && MouseDownFlag)
			{
				Pen pen = new Pen(Color.Gray);
				pen.DashStyle = DashStyle.Dash;
				g.DrawRectangle(pen, ZW.GetRectangle());
				pen.Dispose();
			}
		}

		private void DrawBusyElement(Graphics g)
		{
			if (IsBusy)
			{
				g.DrawImage(pngBusy[BusyIdx], new RectangleF(SpectrumsWindowConfig.X0 + (SpectrumsWindowConfig.Width - pngBusy[BusyIdx].Width) / 2f, SpectrumsWindowConfig.Y0 + (SpectrumsWindowConfig.Height - pngBusy[BusyIdx].Height) / 2f, pngBusy[BusyIdx].Width, pngBusy[BusyIdx].Height));
			}
		}

		private void PrintMiniColorMeter(Graphics g, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (!ShowMiniColorMeter)
			{
				return;
			}
			float x = e.MarginBounds.Left;
			float y = e.MarginBounds.Top;
			g.DrawImage(pngMiniColorMeterBG, new RectangleF(x, y, pngMiniColorMeterBG.Width, pngMiniColorMeterBG.Height));
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			string text = "-";
			string text2 = "-";
			if (CM.ColoreZone.Ready && CM.ColoreZone.Zone01 != -1)
			{
				if (CM.ColoreZone.Zone02 == -1)
				{
					text = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
				}
				else
				{
					text = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
					text2 = CM.ColoreZone.Names[CM.ColoreZone.Zone02].ToString();
				}
			}
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			StringFormat stringFormat2 = new StringFormat();
			stringFormat2.Alignment = StringAlignment.Center;
			stringFormat2.LineAlignment = StringAlignment.Center;
			RectangleF layoutRectangle = default(RectangleF);
			Font font = new Font("Tahoma", 9f, FontStyle.Regular);
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y = y + 50f;
			layoutRectangle.Width = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, font).Width;
			layoutRectangle.Height = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, font).Height;
			g.DrawString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, font).Width;
			g.DrawString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, font).Width;
			g.DrawString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, font).Width;
			g.DrawString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, font, Brushes.Gray, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, font).Width;
			g.DrawString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, font, Brushes.Gray, layoutRectangle, stringFormat);
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", font).Width;
			g.DrawString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString(strZone1 + text, font).Width;
			g.DrawString(strZone1 + text, font, Brushes.Gray, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strZone2 + text2, font).Width;
			g.DrawString(strZone2 + text2, font, Brushes.Gray, layoutRectangle, stringFormat);
			if (CM.Maximum > 20f && CM.Maximum < 80f)
			{
				using (Font font1 = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize + 2f, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(109, 193, 255)))
					g.DrawString(strColorMeasRes, font1, brush, new RectangleF(x + 50f, y + 8f, pngMiniColorMeterBG.Width - 60, 38f), stringFormat2);
			}
			else if (CM.Maximum <= 20f)
			{
				using (Font font1 = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitLow, font1, brush, new RectangleF(x + 50f, y + 8f, pngMiniColorMeterBG.Width - 60, 38f), stringFormat2);
			}
			else
			{
				using (Font font1 = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitHigh, font1, brush, new RectangleF(x + 50f, y + 8f, pngMiniColorMeterBG.Width - 60, 38f), stringFormat2);
			}
			font.Dispose();
			stringFormat.Dispose();
			stringFormat2.Dispose();
		}

		private void DrawMiniColorMeter(Graphics g)
		{
			if (!ShowMiniColorMeter)
			{
				return;
			}
			g.DrawImage(pngMiniColorMeterBG, new RectangleF(SpectrumsWindowConfig.X0, SpectrumsWindowConfig.Y0, pngMiniColorMeterBG.Width, pngMiniColorMeterBG.Height));
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			string text = "-";
			string text2 = "-";
			if (CM.ColoreZone.Ready && CM.ColoreZone.Zone01 != -1)
			{
				if (CM.ColoreZone.Zone02 == -1)
				{
					text = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
				}
				else
				{
					text = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
					text2 = CM.ColoreZone.Names[CM.ColoreZone.Zone02].ToString();
				}
			}
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			StringFormat stringFormat2 = new StringFormat();
			stringFormat2.Alignment = StringAlignment.Center;
			stringFormat2.LineAlignment = StringAlignment.Center;
			RectangleF layoutRectangle = default(RectangleF);
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			Font font = new Font("Tahoma", 9f, FontStyle.Regular);
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y = SpectrumsWindowConfig.Y0 + 50f;
			layoutRectangle.Width = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, font).Width;
			layoutRectangle.Height = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, font).Height;
			g.DrawString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, font).Width;
			g.DrawString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, font).Width;
			g.DrawString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, font).Width;
			g.DrawString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, font, Brushes.Gray, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, font).Width;
			g.DrawString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, font, Brushes.Gray, layoutRectangle, stringFormat);
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", font).Width;
			g.DrawString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString(strZone1 + text, font).Width;
			g.DrawString(strZone1 + text, font, Brushes.Gray, layoutRectangle, stringFormat);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strZone2 + text2, font).Width;
			g.DrawString(strZone2 + text2, font, Brushes.Gray, layoutRectangle, stringFormat);
			if (CM.Maximum > 20f && CM.Maximum < 80f)
			{
				using (Font font1 = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize + 2f, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(109, 193, 255)))
					g.DrawString(strColorMeasRes, font1, brush, new RectangleF(SpectrumsWindowConfig.X0 + 50f, SpectrumsWindowConfig.Y0 + 8f, pngMiniColorMeterBG.Width - 60, 38f), stringFormat2);
			}
			else if (CM.Maximum <= 20f)
			{
				using (Font font1 = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitLow, font1, brush, new RectangleF(SpectrumsWindowConfig.X0 + 50f, SpectrumsWindowConfig.Y0 + 8f, pngMiniColorMeterBG.Width - 60, 38f), stringFormat2);
			}
			else
			{
				using (Font font1 = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitHigh, font1, brush, new RectangleF(SpectrumsWindowConfig.X0 + 50f, SpectrumsWindowConfig.Y0 + 8f, pngMiniColorMeterBG.Width - 60, 38f), stringFormat2);
			}
			font.Dispose();
			stringFormat.Dispose();
			stringFormat2.Dispose();
		}

		private void DrawElementAnalisysZones(Graphics g)
		{
			if (!ShowElementAnalisys)
			{
				return;
			}
			float val = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L1Start);
			float num = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L1Stop);
			if (num > val)
			{
				g.FillRectangle(Brushes.Beige, val, SpectrumsWindowConfig.Y0, num - val, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
			else
			{
				g.FillRectangle(Brushes.Beige, num, SpectrumsWindowConfig.Y0, val - num, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
			val = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L2Start);
			num = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L2Stop);
			if (num > val)
			{
				g.FillRectangle(Brushes.Beige, val, SpectrumsWindowConfig.Y0, num - val, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
			else
			{
				g.FillRectangle(Brushes.Beige, num, SpectrumsWindowConfig.Y0, val - num, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
		}
	}
}
