/*
 * Paints the overlays of the spectrum plot onto a supplied Graphics: calibration marker lines with
 * their labels, the dashed zoom selection rectangle, a centered busy image, two shaded wavelength
 * bands and a compact color-meter panel. The color-meter panel has two near-identical copies, one
 * anchored at the plot origin for the screen and one at the page margin for printing. Each method
 * first checks its own state or visibility flag and draws nothing when that check fails.
 * Wavelengths become x pixels through ConvertWaveLengthToPixel, and positions and fonts come from
 * SpectrumsWindowConfig.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SOLMERIO
{
	public partial class SpectrumsViewer : UserControl
	{
		/// <summary>
		/// Draws one gray vertical line from Y0 to Y1 for each SliderH in Calibration whose
		/// WaveLength lies within XMin..XMax. Each line gets a label background image and value
		/// columns at the slider's YLable height. Sliders outside the visible range are skipped
		/// entirely.
		/// </summary>
		private void DrawCalibrationLine(Graphics g)
		{
			if (Calibration.Controls.Count == 0 || !CalibrationPanelConfig.Visibility)
			{
				return;
			}
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			Font valueFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold);
			Font captionFont = new Font(SpectrumsWindowConfig.FontFamily, 8f, FontStyle.Regular);
			// Measured once from strMaxWaveLength and reused as the box size for value text on
			// every slider, so all labels share the same row height and centering width.
			SizeF valueSize = g.MeasureString(strMaxWaveLength, valueFont);
			foreach (SliderH slider in Calibration.Controls)
			{
				if (slider.WaveLength >= SpectrumsWindowConfig.XMin && slider.WaveLength <= SpectrumsWindowConfig.XMax)
				{
					float lineX = ConvertWaveLengthToPixel(slider.WaveLength);
					g.DrawLine(Pens.Gray, lineX, SpectrumsWindowConfig.Y0, lineX, SpectrumsWindowConfig.Y1);
					// labelSide is +1 for labels to the right of the line and -1 for mirrored
					// labels to the left; the column x formulas below depend on it.
					float labelSide = 0f;
					if (slider.IsInvertLable)
					{
						labelSide = -1f;
						// The flipped background's right edge ends 51 pixels right of the line,
						// mirroring the normal case below, whose left edge starts 51 pixels left
						// of it; both use the unflipped image's size.
						g.DrawImage(pngCalibrationLineBackGroundFlipedX, new RectangleF(lineX - pngCalibrationLineBackGround.Width + 51f, slider.YLable, pngCalibrationLineBackGround.Width, pngCalibrationLineBackGround.Height));
					}
					else
					{
						labelSide = 1f;
						g.DrawImage(pngCalibrationLineBackGround, new RectangleF(lineX - 51f, slider.YLable, pngCalibrationLineBackGround.Width, pngCalibrationLineBackGround.Height));
					}
					// An AssignWaveLength of -1 leaves the centered value empty, but its strRequ
					// caption is still drawn below.
					if (slider.AssignWaveLength != -1f)
					{
						g.DrawString(slider.AssignWaveLength.ToString(), valueFont, Brushes.Black, new RectangleF(lineX - valueSize.Width / 2f, slider.YLable + valueSize.Height * 0.6f, valueSize.Width, valueSize.Height), sfVCenterHCenter);
					}
					// The box x is lineX + labelSide*43 - 0.5*(1-labelSide)*86. For +1 it is
					// lineX+43, so the box spans lineX+43..lineX+129; for -1 it is lineX-43-86,
					// spanning lineX-129..lineX-43, an exact mirror. The {0,4:f1} format turns
					// 532.47 into "532.5".
					g.DrawString(string.Format("{0,4:f1}", slider.WaveLength), valueFont, Brushes.Gray, new RectangleF(lineX + labelSide * 43f - 0.5f * (1f - labelSide) * 86f, slider.YLable + valueSize.Height * 0.6f, 86f, valueSize.Height), sfVCenterHCenter);
					// Same mirroring with offset 130: the box spans lineX+130..lineX+216 on the
					// right or lineX-216..lineX-130 on the left.
					g.DrawString(slider.CCDPx.ToString(), valueFont, Brushes.Gray, new RectangleF(lineX + labelSide * 130f - 0.5f * (1f - labelSide) * 86f, slider.YLable + valueSize.Height * 0.6f, 86f, valueSize.Height), sfVCenterHCenter);
					// Captions sit 24 pixels below YLable, under the value row at 0.6 of the value
					// height. This centered caption is shifted 5 pixels left and is 86 wide
					// instead of valueSize.Width.
					g.DrawString(strRequ, captionFont, Brushes.SteelBlue, new RectangleF(lineX - valueSize.Width / 2f - 5f, slider.YLable + 24f, 86f, valueSize.Height), sfVCenterHCenter);
					g.DrawString(strCur, captionFont, Brushes.Black, new RectangleF(lineX + labelSide * 43f - 0.5f * (1f - labelSide) * 86f, slider.YLable + 24f, 86f, valueSize.Height), sfVCenterHCenter);
					g.DrawString(strPix, captionFont, Brushes.Black, new RectangleF(lineX + labelSide * 130f - 0.5f * (1f - labelSide) * 86f, slider.YLable + 24f, 86f, valueSize.Height), sfVCenterHCenter);
				}
			}
			valueFont.Dispose();
			captionFont.Dispose();
		}

		/// <summary>
		/// Shows the drag rectangle from ZW only while the cursor is in zoom mode and the mouse
		/// button is held.
		/// </summary>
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

		/// <summary>
		/// Centers the current busy frame pngBusy[BusyIdx] in the plot area. For example, a plot
		/// Width of 600 and an image 64 wide give x = X0 + 268. BusyIdx must index a loaded frame.
		/// </summary>
		private void DrawBusyElement(Graphics g)
		{
			if (IsBusy)
			{
				g.DrawImage(pngBusy[BusyIdx], new RectangleF(SpectrumsWindowConfig.X0 + (SpectrumsWindowConfig.Width - pngBusy[BusyIdx].Width) / 2f, SpectrumsWindowConfig.Y0 + (SpectrumsWindowConfig.Height - pngBusy[BusyIdx].Height) / 2f, pngBusy[BusyIdx].Width, pngBusy[BusyIdx].Height));
			}
		}

		/// <summary>
		/// Printing copy of DrawMiniColorMeter with the same layout, anchored at the top-left of
		/// e.MarginBounds instead of X0/Y0; e supplies only the margins. Layout changes need to be
		/// made in both methods.
		/// </summary>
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
			// A "-" stays when zone data is not ready or Zone01 is -1. When only Zone02 is -1,
			// just the first zone gets a name.
			string zone1Name = "-";
			string zone2Name = "-";
			if (CM.ColoreZone.Ready && CM.ColoreZone.Zone01 != -1)
			{
				if (CM.ColoreZone.Zone02 == -1)
				{
					zone1Name = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
				}
				else
				{
					zone1Name = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
					zone2Name = CM.ColoreZone.Names[CM.ColoreZone.Zone02].ToString();
				}
			}
			StringFormat sfLeft = new StringFormat();
			sfLeft.Alignment = StringAlignment.Near;
			sfLeft.LineAlignment = StringAlignment.Center;
			StringFormat sfCenter = new StringFormat();
			sfCenter.Alignment = StringAlignment.Center;
			sfCenter.LineAlignment = StringAlignment.Center;
			// layoutRectangle works as a cursor: items in a row advance X by their measured width
			// plus 4, and each new row resets X to x+10 and advances Y by the height plus 4.
			RectangleF layoutRectangle = default(RectangleF);
			Font textFont = new Font("Tahoma", 9f, FontStyle.Regular);
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y = y + 50f;
			layoutRectangle.Width = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, textFont).Width;
			// The height is measured once from the first string and reused for every row below.
			layoutRectangle.Height = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, textFont).Height;
			g.DrawString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, textFont, Brushes.Black, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, textFont).Width;
			g.DrawString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, textFont, Brushes.Black, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, textFont).Width;
			g.DrawString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, textFont, Brushes.Black, layoutRectangle, sfLeft);
			// Starts the second row, holding the half- and tenth-level widths.
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, textFont).Width;
			g.DrawString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, textFont).Width;
			g.DrawString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			// Starts the third row, holding the X; Y color coordinates to three decimals.
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", textFont).Width;
			g.DrawString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", textFont, Brushes.Black, layoutRectangle, sfLeft);
			// Starts the fourth row, holding the two zone names.
			layoutRectangle.X = x + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString(strZone1 + zone1Name, textFont).Width;
			g.DrawString(strZone1 + zone1Name, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strZone2 + zone2Name, textFont).Width;
			g.DrawString(strZone2 + zone2Name, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			// The title depends on CM.Maximum. Strictly between 20 and 80 it is the result text in
			// light blue at font size +2; 20 or less it is strAmplitLow in red; 80 or more, it is
			// strAmplitHigh in red. For example, a Maximum of 80 shows strAmplitHigh.
			if (CM.Maximum > 20f && CM.Maximum < 80f)
			{
				// The title box starts 50 pixels right of the panel origin, is the background
				// width minus 60 wide and is 38 high.
				using (Font titleFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize + 2f, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(109, 193, 255)))
					g.DrawString(strColorMeasRes, titleFont, brush, new RectangleF(x + 50f, y + 8f, pngMiniColorMeterBG.Width - 60, 38f), sfCenter);
			}
			else if (CM.Maximum <= 20f)
			{
				using (Font titleFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitLow, titleFont, brush, new RectangleF(x + 50f, y + 8f, pngMiniColorMeterBG.Width - 60, 38f), sfCenter);
			}
			else
			{
				using (Font titleFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitHigh, titleFont, brush, new RectangleF(x + 50f, y + 8f, pngMiniColorMeterBG.Width - 60, 38f), sfCenter);
			}
			textFont.Dispose();
			sfLeft.Dispose();
			sfCenter.Dispose();
		}

		/// <summary>
		/// On-screen copy of the color-meter panel: its background is drawn at the plot origin
		/// X0/Y0, on top of whatever was painted there before this call.
		/// </summary>
		private void DrawMiniColorMeter(Graphics g)
		{
			if (!ShowMiniColorMeter)
			{
				return;
			}
			g.DrawImage(pngMiniColorMeterBG, new RectangleF(SpectrumsWindowConfig.X0, SpectrumsWindowConfig.Y0, pngMiniColorMeterBG.Width, pngMiniColorMeterBG.Height));
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			string zone1Name = "-";
			string zone2Name = "-";
			// Zone naming follows the same rule as the printing copy: "-" when not ready or when
			// the index is -1.
			if (CM.ColoreZone.Ready && CM.ColoreZone.Zone01 != -1)
			{
				if (CM.ColoreZone.Zone02 == -1)
				{
					zone1Name = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
				}
				else
				{
					zone1Name = CM.ColoreZone.Names[CM.ColoreZone.Zone01].ToString();
					zone2Name = CM.ColoreZone.Names[CM.ColoreZone.Zone02].ToString();
				}
			}
			StringFormat sfLeft = new StringFormat();
			sfLeft.Alignment = StringAlignment.Near;
			sfLeft.LineAlignment = StringAlignment.Center;
			StringFormat sfCenter = new StringFormat();
			sfCenter.Alignment = StringAlignment.Center;
			sfCenter.LineAlignment = StringAlignment.Center;
			RectangleF layoutRectangle = default(RectangleF);
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			Font textFont = new Font("Tahoma", 9f, FontStyle.Regular);
			// Rows use the same width-plus-4 and height-plus-4 cursor stepping as
			// PrintMiniColorMeter, offset from X0/Y0.
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y = SpectrumsWindowConfig.Y0 + 50f;
			layoutRectangle.Width = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, textFont).Width;
			layoutRectangle.Height = g.MeasureString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, textFont).Height;
			g.DrawString(strLDom + $"{CM.Lambdas.LambdaDomination,4:f1}" + strNM, textFont, Brushes.Black, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, textFont).Width;
			g.DrawString(strLPeak + $"{CM.Lambdas.LambdaPick,4:f1}" + strNM, textFont, Brushes.Black, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, textFont).Width;
			g.DrawString(strLCentr + $"{CM.Lambdas.LambdaCentral,4:f1}" + strNM, textFont, Brushes.Black, layoutRectangle, sfLeft);
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, textFont).Width;
			g.DrawString("Δλ[1/2] = " + $"{CM.Lambdas.LambdaHalf,4:f1}" + strNM, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, textFont).Width;
			g.DrawString("Δλ[1/10] = " + $"{CM.Lambdas.LambdaDec,4:f1}" + strNM, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", textFont).Width;
			g.DrawString($"(X; Y) = ({CM.ColorX:f3}; {CM.ColorY:f3})", textFont, Brushes.Black, layoutRectangle, sfLeft);
			layoutRectangle.X = SpectrumsWindowConfig.X0 + 10f;
			layoutRectangle.Y += layoutRectangle.Height + 4f;
			layoutRectangle.Width = g.MeasureString(strZone1 + zone1Name, textFont).Width;
			g.DrawString(strZone1 + zone1Name, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			layoutRectangle.X += layoutRectangle.Width + 4f;
			layoutRectangle.Width = g.MeasureString(strZone2 + zone2Name, textFont).Width;
			g.DrawString(strZone2 + zone2Name, textFont, Brushes.Gray, layoutRectangle, sfLeft);
			// Same amplitude thresholds as the printing copy: above 20 and below 80 counts as a
			// usable signal.
			if (CM.Maximum > 20f && CM.Maximum < 80f)
			{
				using (Font titleFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize + 2f, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(109, 193, 255)))
					g.DrawString(strColorMeasRes, titleFont, brush, new RectangleF(SpectrumsWindowConfig.X0 + 50f, SpectrumsWindowConfig.Y0 + 8f, pngMiniColorMeterBG.Width - 60, 38f), sfCenter);
			}
			else if (CM.Maximum <= 20f)
			{
				using (Font titleFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitLow, titleFont, brush, new RectangleF(SpectrumsWindowConfig.X0 + 50f, SpectrumsWindowConfig.Y0 + 8f, pngMiniColorMeterBG.Width - 60, 38f), sfCenter);
			}
			else
			{
				using (Font titleFont = new Font(SpectrumsWindowConfig.FontFamily, SpectrumsWindowConfig.FontSize, FontStyle.Bold))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 0)))
					g.DrawString(strAmplitHigh, titleFont, brush, new RectangleF(SpectrumsWindowConfig.X0 + 50f, SpectrumsWindowConfig.Y0 + 8f, pngMiniColorMeterBG.Width - 60, 38f), sfCenter);
			}
			textFont.Dispose();
			sfLeft.Dispose();
			sfCenter.Dispose();
		}

		/// <summary>
		/// Fills the bands L1Start..L1Stop and L2Start..L2Stop in beige over the full plot height.
		/// Each pair of pixel positions is compared, so the rectangle starts at the smaller x and
		/// keeps a non-negative width even if the mapping or the configured order is reversed.
		/// </summary>
		private void DrawElementAnalisysZones(Graphics g)
		{
			if (!ShowElementAnalisys)
			{
				return;
			}
			float zoneStart = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L1Start);
			float zoneStop = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L1Stop);
			// When both ends map to the same pixel, the else branch draws a zero-width rectangle.
			if (zoneStop > zoneStart)
			{
				g.FillRectangle(Brushes.Beige, zoneStart, SpectrumsWindowConfig.Y0, zoneStop - zoneStart, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
			else
			{
				g.FillRectangle(Brushes.Beige, zoneStop, SpectrumsWindowConfig.Y0, zoneStart - zoneStop, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
			// The second band reuses the same variables and ordering check.
			zoneStart = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L2Start);
			zoneStop = ConvertWaveLengthToPixel(SpectrumsWindowConfig.L2Stop);
			if (zoneStop > zoneStart)
			{
				g.FillRectangle(Brushes.Beige, zoneStart, SpectrumsWindowConfig.Y0, zoneStop - zoneStart, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
			else
			{
				g.FillRectangle(Brushes.Beige, zoneStop, SpectrumsWindowConfig.Y0, zoneStart - zoneStop, SpectrumsWindowConfig.Y1 - SpectrumsWindowConfig.Y0);
			}
		}
	}
}
