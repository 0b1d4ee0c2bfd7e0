using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SOLMERIO
{
	/// <summary>
	/// Static spectrum helpers plus an instance FFT. The FFT trig tables and the A and B exponents
	/// belong to each instance.
	/// </summary>
	public class Calculation
	{
		/// <summary>
		/// Built by Initialize for n complex points and reused while the length matches.
		/// </summary>
		private double[] cosTable;
		private double[] sinTable;

		#region Графические преобразования

		public static float[] Cut(float[] spectrum, float level) // срез
		{
			// Values below level become 0 and values equal to it are kept; the input is not
			// modified.
			float[] x = new float[spectrum.Length];
			for (int i = 0; i < x.Length; i++)
			{
				if (spectrum[i] >= level)
					x[i] = spectrum[i];
				else x[i] = 0;
			}
			return x;
		}

		public static float[] Normalization(float[] spectrum) //нормализация
		{
			// Scales so the largest value becomes 100, e.g. max 50 turns 20 into 40. Returns null
			// when the largest value is 0; an empty array throws at spectrum[0].
			float[] x = new float[spectrum.Length];
			float max = spectrum[0];
			for (int i = 0; i < spectrum.Length; i++)
				if (max <= spectrum[i]) max = spectrum[i];
			if (max == 0) return null;
			for (int i = 0; i < x.Length; i++)				
				x[i] = 100 * (spectrum[i] / max);
			return x;
		}

		public static float[] SplineFilter(float[] spectrum, float weight) // сплайн-фильтр
		{
			// Smoothing spline over nodes 1..COUNT−2 at uniform spacing 0.1, every node using
			// weight as its smoothing weight. Values are divided by 10 going in and multiplied by
			// 10 coming out. Summa[0] and the last two entries stay 0.
			float[] Summa = new float[spectrum.Length];
			int COUNT = spectrum.Length;
			double[] t = new double[COUNT];
			double[] p = new double[COUNT];
			double[] d = new double[COUNT];
			double[] vlt = new double[COUNT];
			double[] h = new double[COUNT];
			double[] Sks = new double[COUNT];
			double[] a = new double[COUNT];
			double[] b = new double[COUNT];
			double[] c = new double[COUNT];
			double[] u = new double[COUNT];
			double[] xk = new double[COUNT];
			double[] yk = new double[COUNT];
			double[] zk = new double[COUNT];
			double[] bk = new double[COUNT];
			double[] dk = new double[COUNT];
			double[] pk = new double[COUNT];
			double[] dnk = new double[COUNT];
			double[] dkn = new double[COUNT];
			double N = weight;
			double p1;
			double p2;
			double p3;
			double p4;
			double p5;
			double p6;
			double p7;
			double p8;
			double p9;
			double h3;
			double h4;
			double h5;
			double h6;
			double h7;
			double h8;
			int i1;
			int i2;
			int i3;

			// h[0] and h[COUNT−1] keep 0, so only interior weights enter the system.
			for (int i = 1; i <= COUNT - 2; i++)
				h[i] = N;
			// The last sample is never read.
			for (int i = 0; i <= COUNT - 2; i++)
				Sks[i] = spectrum[i] / 10;

			for (int i = 0; i <= COUNT - 2; i++)
				t[i] = i * 0.1;

			p1 = (Sks[2] - Sks[1]) / (t[2] - t[1]);
			p2 = (Sks[COUNT - 2] - Sks[COUNT - 2 - 1]) / (t[COUNT - 2] - t[COUNT - 2 - 1]);
			p4 = t[2] - t[1];
			p5 = t[3] - t[2];
			p6 = t[COUNT - 2] - t[COUNT - 2 - 1];
			p7 = t[COUNT - 2 - 1] - t[COUNT - 2 - 2];
			// The first and last rows of the five-band system are set separately because they have
			// no neighbours beyond the node range.
			c[1] = p4 / 3 + 1 / (p4 * p4) * (h[1] + h[2]);
			a[1] = p4 / 6 - 1 / p4 * (1 / p4 + 1 / p5) * h[2] - 1 / (p4 * p4) * h[1];
			b[1] = h[2] / (p4 * p5);
			vlt[2] = a[1];
			d[3] = b[1];
			d[COUNT - 2] = h[COUNT - 2 - 1] / (p6 * p7);
			vlt[COUNT - 2] = p6 / 6 - 1 / p6 * (1 / p6 + 1 / p7) * h[COUNT - 2 - 1] - h[COUNT - 2] / (p6 * p6);
			c[COUNT - 2] = p6 / 3 + 1 / (p6 * p6) * (h[COUNT - 2 - 1] + h[COUNT - 2]);
			a[COUNT - 2 - 1] = vlt[COUNT - 2];
			b[COUNT - 2 - 2] = d[COUNT - 2];
			u[1] = (Sks[2] - Sks[1]) / p4 - p1;
			u[COUNT - 2] = p2 - (Sks[COUNT - 2] - Sks[COUNT - 2 - 1]) / p6;
			// The right-hand side is the difference of adjacent slopes, i.e. the second difference
			// of the scaled data.
			for (int i = 2; i <= COUNT - 2 - 1; i++)
			{
				p8 = t[i] - t[i - 1];
				p9 = t[i + 1] - t[i];
				u[i] = (Sks[i + 1] - Sks[i]) / p9 - (Sks[i] - Sks[i - 1]) / p8;
			}

			for (int i = 2; i <= COUNT - 2 - 2; i++)
			{
				p8 = t[i] - t[i - 1];
				p9 = t[i + 1] - t[i];
				h6 = t[i + 2] - t[i + 1];

				a[i] = p9 / 6 - 1 / p9 * ((1 / p8 + 1 / p9) * h[i] +
				   (1 / p9 + 1 / h6) * h[i + 1]);
				vlt[i + 1] = a[i];
			}
			h5 = COUNT - 2 - 3;
			for (int i = 2; i <= h5; i++)
			{
				p9 = t[i + 1] - t[i];
				h6 = t[i + 2] - t[i + 1];
				b[i] = h[i + 1] / (p9 * h6);
				d[i + 2] = b[i];
			}
			for (int i = 2; i <= COUNT - 2 - 1; i++)
			{
				p8 = t[i] - t[i - 1];
				p9 = t[i + 1] - t[i];
				c[i] = (p8 + p9) / 3 + 1 / (p8 * p8) * h[i - 1] +
				   (1 / p8 + 1 / p9) * (1 / p8 + 1 / p9) * h[i] +
				   h[i + 1] / (p9 * p9);
			}
			// Forward elimination. c is the diagonal, a and b are the first and second upper
			// bands, and vlt and d are the mirrored lower bands. bk and dk hold the eliminated
			// upper coefficients and pk the reduced right-hand side.
			bk[1] = -a[1] / c[1];
			dk[1] = -b[1] / c[1];
			pk[1] = u[1] / c[1];
			h3 = c[2] + vlt[2] * bk[1];
			bk[2] = -(a[2] + vlt[2] * dk[1]) / h3;
			dk[2] = -b[2] / h3;
			pk[2] = (u[2] - vlt[2] * pk[1]) / h3;

			// Band entries past node COUNT−2 are cleared so the sweep couples nothing beyond the
			// last node.
			b[COUNT - 2 - 1] = 0;
			a[COUNT - 2] = 0;
			b[COUNT - 2] = 0;
			for (int i = 3; i <= COUNT - 2; i++)
			{
				i1 = i - 1;
				i2 = i - 2;

				p2 = d[i] * bk[i2] + vlt[i];
				p3 = c[i] + p2 * bk[i1] + d[i] * dk[i2];
				bk[i] = -(a[i] + p2 * dk[i1]) / p3;
				dk[i] = -b[i] / p3;
				pk[i] = (u[i] - p2 * pk[i1] - d[i] * pk[i2]) / p3;
			}
			// Back substitution from the last node down to node 1; afterwards pk holds the
			// solution.
			i1 = COUNT - 2 - 1;
			pk[i1] = bk[i1] * pk[COUNT - 2] + pk[i1];
			for (int i = 3; i <= COUNT - 2; i++)
			{
				i1 = COUNT - 2 - i + 1;
				i2 = i1 + 1;
				i3 = i1 + 2;
				pk[i1] = bk[i1] * pk[i2] + dk[i1] * pk[i3] + pk[i1];
			}
			// The smoothed value is the data minus weight times the second difference of the
			// solution. Weight 0 returns the input unchanged, and larger weights pull further from
			// the data.
			for (int i = 2; i <= COUNT - 2 - 1; i++)
			{
				h6 = t[i] - t[i - 1];
				h7 = t[i + 1] - t[i];
				yk[i] = Sks[i] - h[i] * ((pk[i + 1] - pk[i]) / h7 - (pk[i] - pk[i - 1]) / h6);
				h4 = t[i] - t[i - 1];
				zk[i] = h4 * (3 * xk[i] * h4 + 2 * dnk[i]) + dkn[i];
				h5 = 6 * xk[i] * h4 + 2 * dnk[i];
			}

			// The end nodes use one-sided differences.
			yk[1] = Sks[1] - h[1] * (pk[2] - pk[1]) / p4;
			yk[COUNT - 2] = Sks[COUNT - 2] + h[COUNT - 2] *
						  (pk[COUNT - 2] - pk[COUNT - 2 - 1]) / p6;
			for (int i = 2; i <= COUNT - 2; i++)
			{
				h8 = t[i] - t[i - 1];
				xk[i] = (pk[i] - pk[i - 1]) / (6 * h8);
				dnk[i] = pk[i - 1] / 2;
				dkn[i] = (yk[i] - yk[i - 1]) / h8 -
					  (2 * pk[i - 1] + pk[i]) * h8 / 6;
				p[i] = yk[i - 1];
			}
			for (int i = 0; i < COUNT-2; i++)
				Summa[i] = (float)(yk[i] * 10);
			return Summa;

		}

		public static float[] Shift(float[] spectrum, float level) // сдвиг
		{
			// Subtracts level and clamps negative results to 0.
			float[] x = new float[spectrum.Length];
			for (int i = 0; i < x.Length; i++)
			{
				if (spectrum[i] - level >= 0)
					x[i] = spectrum[i] - level;
				else x[i] = 0;
			}
			return x;
		}

		/// <summary>
		/// Values map to indices as value·10 − 1800, truncated toward zero, so 180 → 0 and 200.5 →
		/// 205. Both ends are inclusive: left 200 and right 201 cover indices 200..210, 11 samples.
		/// The window must satisfy 180 ≤ left &lt; right ≤ 1079.9 or NaN is returned.
		/// </summary>
		public static float Average(float[] spectrum, float left, float right) // среднее значение
		{
			if (right - left <= 0 || left < 180 || right > 1079.9f) return Single.NaN;
			float average = 0;
			int leftInd = (int)(left * 10d - 1800);
			int rightInd = (int)(right * 10d - 1800);
			for (int i = leftInd; i <= rightInd; i++)
			{
				average += spectrum[i];
			}
			return average / (rightInd - leftInd + 1);
		}

		/// <summary>
		/// Same window rules and index mapping as Average.
		/// </summary>
		public static float Max(float[] spectrum, float left, float right) // максимальное значение
		{
			if (right - left <= 0 || left < 180 || right > 1079.9f) return Single.NaN;
			int leftInd = (int)(left * 10d - 1800);
			int rightInd = (int)(right * 10d - 1800);
			float max = spectrum[leftInd];
			for (int i = leftInd; i <= rightInd; i++)
				if (max <= spectrum[i]) max = spectrum[i];

			return max;
		}

		/// <summary>
		/// Same window rules and index mapping as Average.
		/// </summary>
		public static float Min(float[] spectrum, float left, float right) // минимальное значение
		{
			if (right - left <= 0 || left < 180 || right > 1079.9f) return Single.NaN;
			int leftInd = (int)(left * 10d - 1800);
			int rightInd = (int)(right * 10d - 1800);
			float min = spectrum[leftInd];
			for (int i = leftInd; i <= rightInd; i++)
				if (min >= spectrum[i]) min = spectrum[i];
			return min;
		}

		public static float Summa(float[] spectrum, float left, float right) // сумма
		{
			// Same window rules and index mapping as Average.
			if (right - left <= 0 || left < 180 || right > 1079.9f) return Single.NaN;
			float summa = 0;
			int leftInd = (int)(left * 10d - 1800);
			int rightInd = (int)(right * 10d - 1800);
			for (int i = leftInd; i <= rightInd; i++)
			{
				summa += spectrum[i];
			}
			return summa;
		}

		public static float PeakSum(float[] spectrum, float left, float right) // сумма 10 пиков
		{
			// Same window rules as Average. Adds samples at or above 10 % of the window maximum,
			// so a maximum of 50 keeps samples ≥ 5.
			if (right - left <= 0 || left < 180 || right > 1079.9f) return Single.NaN;
			float summa = 0;
			float max = 0;
			float level = 0;
			int leftInd = (int)(left * 10d - 1800);
			int rightInd = (int)(right * 10d - 1800);

			max = spectrum[leftInd];
			for (int i = leftInd; i <= rightInd; i++)
				if (max <= spectrum[i]) max = spectrum[i];

			level = max * 0.1f;
			for (int i = leftInd; i <= rightInd; i++)
			{
				if (spectrum[i] >= level)
					summa = summa + spectrum[i];
			}
			return summa;
		}

		public static float PeakPosition(float[] spectrum, float left, float right) // положение пика
		{
			return 0;
		}


		#endregion

		#region Расчеты к оразцам диэлектрической пленки

		public static double FilmTSpectrum(double l, double n, double k, double n2, double k2, double d)// спектр пропускания
		{
			// The phase is g = 2π·n·d/l, so d and l share a unit. n = 2, d = 100 and l = 800 give
			// g = π/2 and cos 2g = −1.
			double T, T1, T2, T3, r12, r23, g;
			double n0 = 1.000293f;
			T1 = 2 * n0 / (n0 + n);
			T2 = 2 * n / (n + n2);
			r12 = (n0 - n) / (n0 + n);
			r23 = (n - n2) / (n + n2);
			g = 2 * Math.PI * n * d / l;
			T3 = Math.Cos(2 * g);
			T = (n2 / n0) * ((T1 * T1 * T2 * T2)/(1 + 2 * r12 * r23 * T3 + r12 * r12 * r23 * r23));
			return T;
		}

		public static double FilmRSpectrum(double l, double n, double k, double n2, double k2, double d)// спектр отражения
		{
			// Uses the same r12, r23 and g as FilmTSpectrum.
			double R, r12, r23, g;
			double n0 = 1.000293f;
			r12 = (n0 - n) / (n0 + n);
			r23 = (n - n2) / (n + n2);
			g = 2 * Math.PI * n * d / l;
			R = (r12 * r12 + 2 * r12 * r23 * Math.Cos(2 * g) + r23 * r23) / (1 + 2 * r12 * r23 * Math.Cos(2 * g) + r12 * r12 * r23 * r23);

			return R;
		}

		public static double FilmThickness(double n1, double n2, double lm1, double lm2) // Расчет толщины пленки (по методу экстремумов)
		{
			// Thickness from two adjacent extrema is 1/(2·(n/λ at the shorter wavelength − n/λ at
			// the longer)). n1 = n2 = 2 at λ = 800 and 600 gives br = 1/1200 and thickness 600 in
			// wavelength units. Equal n/λ yields infinity.
			double br;
			double thickness;
			if (lm1 > lm2)
			{
				br = n2 / lm2 - n1 / lm1;
			}
			else
				br = n1 / lm1 - n2 / lm2;
			thickness = 1 / (2 * br);
			return thickness;
		}

		#endregion

		//----------------------------------------------------------------------------
		// Функции расчета спектра пропускания в
		// интерференционной области
		//----------------------------------------------------------------------------

		public static float[] MaxCurve(float[] spectrum)
		{
			// Upper envelope. Maxima higher than the samples two steps either side are found in
			// indices 10..Length−11 and joined with three-point Lagrange parabolas. Results
			// outside 0..100 become 0.
			float[] x = new float[spectrum.Length];
			int[] ind = new int[spectrum.Length];
			float[] y = new float[spectrum.Length];
			int k = 0;
			int N;
			float l1, l2, l3, x1, x2, x3, x0;
			for (int i = 10; i < spectrum.Length - 10; i++)
			{
				if ((spectrum[i + 2] < spectrum[i] && spectrum[i - 2] < spectrum[i]))
				{
					// Walks to the end of the qualifying run and records the sample just before it
					// stops qualifying.
					while ((spectrum[i + 2] < spectrum[i] && spectrum[i - 2] < spectrum[i] && (i < spectrum.Length - 10))) 
						i++;
					y[k] = spectrum[i - 1];
					ind[k] = i - 1;
					k++;
				}
				else if (spectrum[i + 1] == spectrum[i])
				{
					// Flat top: the middle of the run of equal samples is taken if the sample two
					// before the run and the one after it are both lower.
					int b = i-2;
					while (spectrum[i + 1] == spectrum[i] && i < spectrum.Length - 10)
						i++;
					if (spectrum[b] < spectrum[b+(i-b)/2] && spectrum[i + 1] < spectrum[b + (i - b) / 2])
					{
						ind[k] = b + (i - b) / 2;
						y[k] = spectrum[ind[k]];
						k++;
					}
				}
			}
			// With no maxima the result is all zeros.
			if (k == 0) return x;
			// Two synthetic nodes at 1/3 and 2/3 of the way from the last maximum to
			// Spectrum.RealPoints repeat its value and give the last real segment its third
			// Lagrange node. A last maximum at 600 with 900 real points puts them at 700 and 800.
			ind[k] = ind[k - 1] + (Spectrum.RealPoints - ind[k - 1]) / 3;
			y[k] = y[k - 1];
			k++;
			ind[k] = ind[k - 2] + 2 * (Spectrum.RealPoints - ind[k - 2]) / 3;
			y[k] = y[k - 1];
			N = k;
			for (int i = 0; i < ind[0]; i++)
			{
				x[i] = 0.0f;
			}
			// Segments run from the first maximum to the last real one; entries after it stay 0.
			for (int i = 0; i < N - 2; i++)
				for (int j = ind[i]; j < ind[i + 1]; j++)
				{
					l1 = y[i];
					l2 = y[i + 1];
					l3 = y[i + 2];

					x1 = ind[i];
					x2 = ind[i + 1];
					x3 = ind[i + 2];

					x0 = j;
					x[j] = l1 * (x0 - x2) * (x0 - x3) / ((x1 - x2) * (x1 - x3)) + l2 * (x0 - x1) * (x0 - x3) / ((x2 - x1) * (x2 - x3)) + l3 * (x0 - x1) * (x0 - x2) / ((x3 - x1) * (x3 - x2));
					if (x[j] < 0 || x[j] > 100) x[j] = 0;
				}
			for (int i = ind[N]; i < spectrum.Length; i++)
			{
				x[i] = 0.0f;
			}
			return x;
		}

		public static float[] MinCurve(float[] spectrum)
		{
			// Lower envelope, built the same way as MaxCurve with the comparisons reversed.
			float[] x = new float[spectrum.Length];
			int[] ind = new int[spectrum.Length];
			float[] y = new float[spectrum.Length];
			int k = 0;
			int N;
			float l1, l2, l3, x1, x2, x3, x0;
			for (int i = 10; i < spectrum.Length - 10; i++)
			{
				if ((spectrum[i + 2] > spectrum[i] && spectrum[i - 2] > spectrum[i]))
				{
					while ((spectrum[i + 2] > spectrum[i] && spectrum[i - 2] > spectrum[i] && (i < spectrum.Length - 10))) 
						i++;	
					y[k] = spectrum[i - 1];
					ind[k] = i - 1;
					k++;
				}
				else if (spectrum[i + 1] == spectrum[i])
				{
					int b = i - 2;
					while (spectrum[i + 1] == spectrum[i] && i < spectrum.Length - 10)
						i++;
					if (spectrum[b] > spectrum[b + (i - b) / 2] && spectrum[i + 1] > spectrum[b + (i - b) / 2])
					{
						ind[k] = b + (i - b) / 2;
						y[k] = spectrum[ind[k]];
						k++;
					}
				}
					
			}
			if (k == 0) return x;
			ind[k] = ind[k - 1] + (Spectrum.RealPoints - ind[k - 1]) / 3;
			y[k] = y[k - 1];
			k++;
			ind[k] = ind[k - 2] + 2 * (Spectrum.RealPoints - ind[k - 2]) / 3;
			y[k] = y[k - 1];
			N = k;
			for (int i = 0; i < ind[0]; i++)
			{
				x[i] = 0.0f;
			}
			for (int i = 0; i < N - 2; i++)
			{
				for (int j = ind[i]; j < ind[i + 1]; j++)
				{
					l1 = y[i];
					l2 = y[i + 1];
					l3 = y[i + 2];

					x1 = ind[i];
					x2 = ind[i + 1];
					x3 = ind[i + 2];

					x0 = j;
					x[j] = l1 * (x0 - x2) * (x0 - x3) / ((x1 - x2) * (x1 - x3)) + l2 * (x0 - x1) * (x0 - x3) / ((x2 - x1) * (x2 - x3)) + l3 * (x0 - x1) * (x0 - x2) / ((x3 - x1) * (x3 - x2));
					if (x[j] < 0 || x[j] > 100) x[j] = 0;
				}
			}

			for (int i = ind[N]; i < spectrum.Length; i++)
			{
				x[i] = 0.0f;
			}
			return x;
		}

		public static float[] Create_T_NS(float[] spectrum_tmax) // Расчет спектра действительных значений коэфф. преломления (npr)
		{                                                          // (спектр действительных значений коэфф. преломления)
			// Percent input becomes a fraction. Output is n × 10 on the 0..100 scale, so any n
			// outside 0..10 becomes 0. NaN fails both tests and is kept.
			float[] Create_TS_NS = new float[spectrum_tmax.Length];
			int COUNT = spectrum_tmax.Length;
			for (int i = 0; i < COUNT; i++)
			{
				Create_TS_NS[i] = Get_T_NS(spectrum_tmax[i] / 100) * 10;
				if (Create_TS_NS[i] < 0 || Create_TS_NS[i] > 100) Create_TS_NS[i] = 0;
			}
			return Create_TS_NS;
		}

		public static float[] Create_T_N(float[] spectrum_tmin, float[] spectrum_ns) // Расчет спектра действительных значений коэфф. преломления в области прозрачности и области сильного поглощении по соотношениям между экстремумами
		{            // (спектр действительных значений коэфф. преломления в области прозрачности и области сильного поглощении)                                                 
			float[] Create_T_N = new float[spectrum_tmin.Length];
			int COUNT = spectrum_tmin.Length;
			for (int i = 0; i < COUNT; i++)
			{
				// spectrum_ns is read on the same ×10 scale these methods produce, hence the
				// division by 10.
				Create_T_N[i] = Get_T_N(spectrum_tmin[i] / 100, spectrum_ns[i] / 10) * 10;
				if (Create_T_N[i] < 0 || Create_T_N[i] > 100) Create_T_N[i] = 0;
			}
			return Create_T_N;
		}

		public static float[] Create_R_NS(float[] spectrum_rmin) // Расчет спектра действительных значений коэфф. преломления в области прозрачности и слабого поглощения
		{            // (спектр действительных значений коэфф. преломления)
			float[] Create_RS_NS = new float[spectrum_rmin.Length];
			int COUNT = spectrum_rmin.Length;
			for (int i = 0; i < COUNT; i++)
			{
				Create_RS_NS[i] = Get_R_NS(spectrum_rmin[i] / 100) * 10;
				if (Create_RS_NS[i] < 0 || Create_RS_NS[i] > 100) Create_RS_NS[i] = 0;
			}
			return Create_RS_NS;
		}

		public static float[] Create_R_N(float[] spectrum_rmax, float[] spectrum_ns) // Расчет спектра действительных значений коэфф. преломления в области прозрачности и области сильного поглощении по соотношениям между экстремумами
		{            // (спектр действительных значений коэфф. преломления)
			float[] Create_TR_N = new float[spectrum_rmax.Length];
			int COUNT = spectrum_rmax.Length;
			for (int i = 0; i < COUNT; i++)
			{
				Create_TR_N[i] = Get_R_N(spectrum_rmax[i] / 100, spectrum_ns[i] / 10) * 10;
				if (Create_TR_N[i] < 0 || Create_TR_N[i] > 100) Create_TR_N[i] = 0;
			}
			return Create_TR_N;
		}

		public static float Get_T_N(float Tmin, float ns) // Расчет значений коэфф. преломления в области прозрачности и области сильного поглощения
		{
			float ap_n;
			// n = sqrt(n0·ns)·(1 + sqrt(1 − T))/sqrt(T). T = 1 gives sqrt(n0·ns), T = 0 gives
			// infinity, and T above 1 gives NaN.
			ap_n = (float)(Math.Sqrt(1.000293f * ns) * ((1 + Math.Sqrt(1 - Tmin)) / Math.Sqrt(Tmin)));
			return ap_n;
		}

		public static float Get_R_N(float Rmax, float ns) // Расчет значений коэфф. преломления в спектре пропускания
		{
			float r_ns = 1.000293f * ns;
			// R = 0 gives sqrt(n0·ns), while R = 1 divides by zero and yields infinity.
			float pp_n = (float)Math.Sqrt(r_ns * ((1 + Math.Sqrt(Rmax)) / (1 - Math.Sqrt(Rmax))));
			return pp_n;
		}

		public static float Get_T_NS(float Tmax) // Расчет действительных значений коэфф. преломления для к-рого данн. макс-му спектра из инт-й обл-и соотв-т оптич. разн-ть h/2
		{                 
			// Returns the larger root of T·n² + (2·n0·T − 4·n0)·n + T·n0² = 0. T = 1 reduces this
			// to (n − n0)² = 0, so n = n0. T = 0 divides by zero, and a negative discriminant
			// gives NaN.
			float aa, bb, cc, L, R;
			float n = 1.000293F;
			aa = Tmax;
			bb = Tmax * 2 * n - 4 * n;
			cc = Tmax * n * n;
			L = (-bb + (float)Math.Sqrt(bb * bb - 4 * aa * cc)) / (2 * aa);
			R = (-bb - (float)Math.Sqrt(bb * bb - 4 * aa * cc)) / (2 * aa);
			if (L > R) return L;
			return R;
		}

		public static float Get_R_NS(float Rmin) // Расчет действительных значений коэфф. преломления для к-рого данн. мин-му спектра из инт-й обл-и соотв-т оптич. разн-ть h 
		{
			// Returns the larger root of (R − 1)·n² + 2·n0·(R + 1)·n + n0²·(R − 1) = 0. R = 0
			// gives n = n0, and R = 1 divides by zero.
			float aa, bb, cc, L, R, n;
			n = 1.000293F;
			aa = Rmin - 1;
			bb = 2 * n * (Rmin + 1);
			cc = n * n * (Rmin -1);
			L = (-bb + (float)Math.Sqrt(bb * bb - 4 * aa * cc)) / (2 * aa);
			R = (-bb - (float)Math.Sqrt(bb * bb - 4 * aa * cc)) / (2 * aa);
			if (L > R) return L;
			return R;
		}

		public float Get_Interpol_Val(int i, int ponts, int[] pos, float[] val) // Функция расчета интерполированного значения
		{
			// pos must be ascending with at least ponts entries; positions outside
			// pos[0]..pos[ponts−1] give 0.
			if (i < pos[0]) return 0;
			if (i > pos[ponts - 1]) return 0;

			// cnt ends on the last node with pos[cnt] ≤ i.
			int cnt = ponts - 1;

			while (i < pos[cnt] && cnt > 0) cnt--;


			float reslt = 0;
			// Uses a parabola through cnt..cnt+2 when two nodes follow and a line through cnt and
			// cnt+1 when one follows. i equal to the last position falls through both and returns
			// 0.
			if (cnt < ponts-2)
			{
				float l1 = val[cnt];
				float l2 = val[cnt + 1];
				float l3 = val[cnt + 2];
				float x1 = pos[cnt];
				float x2 = pos[cnt + 1];
				float x3 = pos[cnt + 2];
				float x0 = i;
				reslt = l1 * (x0 - x2) * (x0 - x3) / ((x1 - x2) * (x1 - x3)) + l2 * (x0 - x1) * (x0 - x3) / ((x2 - x1) * (x2 - x3)) + l3 * (x0 - x1) * (x0 - x2) / ((x3 - x1) * (x3 - x2));
			}
			else
				if (cnt < ponts - 1)
				{
					float a, b;
					a = (val[cnt] - val[cnt + 1]) / (pos[cnt] - pos[cnt + 1]);
					b = val[cnt] - a * pos[cnt];
					reslt = a * i + b;
				}

			return reslt;
		}


		#region Методы обработки спектров
		

		public static float BBmax(float T)
		{
			float val;
			val = (float)(Math.Pow(T, 4) * 12.86E-32);
			return val;
		}

		public static float BBintensity(float L, float T)
		{
			float val;
			// For very small L·T the exponential overflows to infinity and the result is 0.
			val = (float)(3742/(Math.Pow(L,5)*(Math.Exp(14390000/(L*T))-1)));
			return val;
		}

		public static float[] BBintensity(float[] dataX, float scale, float T)
		{
			// Normalised to the highest of 100 samples from 180 to 1071, so scale is that peak,
			// and points off this grid can exceed it. If every sample is 0, max stays 0 and the
			// division is by zero.
			float[] bBintensity = new float[dataX.Count()];
			for (int i = 0; i < dataX.Count(); i++)
			{
				bBintensity[i] = BBintensity(dataX[i], T);
			}

			float max = 0;
			for (int i = 0; i < 100; i++)
			{
				float cur = BBintensity(180 + 900 * (i / 100f), T);
				if (cur > max) max = cur;
			}
			for (int i = 0; i < dataX.Count(); i++)
			{
				bBintensity[i] = scale * bBintensity[i] / max;
			}
			return bBintensity;
		}


		/// <summary>
		/// Ищет все локальные минимумы
		/// </summary>
		/// <param name="min_pos">Соответствующие им позиции</param>
		/// <param name="min_val">Соответствующие им величины</param>
		public static void detectAllMins(out float[] min_pos, out float[] min_val, float[] spectrum)
		{
			// Only strict minima count; flat bottoms and the first and last samples are never
			// reported. Positions are sample indices stored as float.
			min_pos = new float[spectrum.Length];
			min_val = new float[spectrum.Length];
			int target = 0;
			for (int i = 1; i < spectrum.Length - 1; i++)
			{
				float above = spectrum[i - 1];
				float curr = spectrum[i];
				float under = spectrum[i + 1];
				if (above > curr && curr < under)
				{
					min_val[target] = curr;
					min_pos[target] = i;
					target++;
				}
			}
			Array.Resize(ref min_pos, target);
			Array.Resize(ref min_val, target);
		}

		/// <summary>
		/// Ищет минимумы в скользящем окне
		/// </summary>
		/// <param name="min_pos">Соответствующие им позиции</param>
		/// <param name="min_val">Соответствующие им величины</param>
		/// <param name="DetectorStep">Ширина окна детектора минимумов</param>
		public static void detectMinsUhov(out float[] min_pos, out float[] min_val, float[] spectrum, int DetectorStep = 300)
		{
			// Scans a window of DetectorStep samples starting at i and takes the lowest sample
			// that is below the window start and its own left neighbour. After a hit the next
			// window starts right after it; otherwise a whole window is skipped. No window starts
			// in the last DetectorStep samples.
			min_pos = new float[spectrum.Length];
			min_val = new float[spectrum.Length];
			int detectorStep = DetectorStep;
			int target = 0;
			bool FoundMinimum = false;
			// Starting at 1 keeps i + j − 1 from going below 0.
			for (int i = 1; i < spectrum.Length - detectorStep; )
			{
				min_val[target] = spectrum[i];
				FoundMinimum = false;
				for (int j = 0; j < detectorStep; j++)
				{
					if (spectrum[i + j] < min_val[target] && spectrum[i + j] < spectrum[i + j - 1])
					{
						min_val[target] = spectrum[i + j];
						min_pos[target] = i + j;
						FoundMinimum = true;
					}
				}
				if (FoundMinimum)
				{
					i = (int)(min_pos[target] + 1);
					target++;
				}
				else
					i += detectorStep;
			}

			Array.Resize(ref min_pos, target);
			Array.Resize(ref min_val, target);
		}

		/// <summary>
		/// Ищет минимумы по наименьшему наклону прямой от предыдущего минимума
		/// </summary>
		/// <param name="min_pos">Соответствующие им позиции</param>
		/// <param name="min_val">Соответствующие им величины</param>
		/// <param name="DetectorStep">Ширина окна детектора минимумов</param>
		public static void detectMinsNik(out float[] min_pos, out float[] min_val, float[] spectrum, int DetectorStep = 750)
		{
			// Starts from sample 0. From each anchor it picks, among the next DetectorStep − 1
			// samples, the one reached by the smallest slope, which becomes the next anchor. Each
			// step moves at least one sample, so the loop ends.
			min_pos = new float[spectrum.Count()];
			min_val = new float[spectrum.Count()];
			int detectorStep = DetectorStep;
			int target = 0;
			min_val[0] = spectrum[0];
			min_pos[0] = 0;
			float i = 0;
			while (i < spectrum.Length - detectorStep)
			{
				float tgAlphaMin = 0;
				for (int j = 1; j < detectorStep; j++)
				{ 
					float nextPos = i + j;
					float nextVal = spectrum[(int)nextPos];
					float tgAlpha = (nextVal - min_val[target]) / (nextPos - min_pos[target]); // угол наклона прямой
					// j == 1 seeds the minimum so that a positive first slope is still accepted.
					if (j == 1 || tgAlpha < tgAlphaMin)
					{
						tgAlphaMin = tgAlpha;
						min_val[target + 1] = nextVal;
						min_pos[target + 1] = nextPos;
					}
				}
				target++;
				i = min_pos[target];
			}

			Array.Resize(ref min_pos, target + 1);
			Array.Resize(ref min_val, target + 1);
		}

		public static void toVinnCoords(out float[] dataY2, out float[] dataX2, float[] dataY1, float[] dataX1)
		{
			// Intensity must be positive: zero gives negative infinity and a negative value gives
			// NaN from the log.
			dataY2 = new float[dataX1.Length];
			dataX2 = new float[dataX1.Length];

			for (int i = 0; i < dataX1.Length; i++)
			{
				float C2 = 1.439e7f; // нм К
				float L = dataX1[i];
				float Intensity = dataY1[i];
				dataY2[i] = (float)Math.Log(Math.Pow(L, 5) * Intensity);
				dataX2[i] = C2 / L;
			}
		}

		/// <summary>
		/// Возвращает кривую, интерполированную по минимумам спектра
		/// </summary>
		/// <param name="interpolator">0 - линейный, 1 - сплайн</param>
		/// <param name="MinDetector">0 - поиск всех мин-мов, 1 - детектор с окном, 2 - детектор по наклону</param>
		/// <param name="DetectorStep">Ширина окна детектора минимумов</param>
		public static float[] MinRadiation(float[] spectrum, int MinDetector = 1, int DetectorStep = 300, int interpolator = 1)
		{
			// Minima positions are sample indices, so interpolation is evaluated at index k.
			// Returns null with fewer than two minima and throws for an unknown detector or
			// interpolator. Entries before the first minimum and from the last one on are 0.
			float[] res = new float[spectrum.Length];

			float[] dataX2; // Позиции минов
			float[] dataY2; // Сами миниумы

			switch (MinDetector)
			{
				case 0:
					#region Найти все моменты
					{
						detectAllMins(out dataX2, out dataY2, spectrum);
						break;
					}
				#endregion

				case 1:
					#region Детектор с окном
					{
						detectMinsUhov(out dataX2, out dataY2, spectrum, DetectorStep);
						break;
					}
				#endregion

				case 2:
					#region Детектор по наклону
					{
						detectMinsNik(out dataX2, out dataY2, spectrum, DetectorStep);
						break;
					}
					#endregion

				default:
					throw new System.ArgumentException("MinDetector should be 0, 1 or 2");
			}

			if (dataX2.Count() < 2)
			{
				return null; //Если слишком мало точек или они не обнаружены
			}

			switch (interpolator)
			{
				#region Линейный
				case 0:
					for (int k = 0; k < spectrum.Length; k++)
					{
						res[k] = LineInterpolation(dataY2, dataX2, k);
					}
					break;
				#endregion

				#region Сплайн
				case 1:
					for (int k = 0; k < spectrum.Length; k++)
					{
						res[k] = SplineInterpolation(dataY2, dataX2, k);
					}
					break;
				#endregion

				default:
					throw new System.ArgumentException("interpolator should be 0 or 1");
			}

			for (int k = 0; k < dataX2[0]; k++) res[k] = 0;
			for (int k = (int)(dataX2[dataX2.Count() - 1]); k < spectrum.Length; k++) res[k] = 0;
			return res;
		}

		public static void windowData(out float[] dataY2, out float[] dataX2, float[] dataY1, float[] dataX1, float Xmin, float Xmax,
			float Ymin, float Ymax)
		{
			// Keeps points strictly inside both ranges, dropping values equal to a bound. Outputs
			// are trimmed to the kept count and keep input order.
			int L = 0;
			int count = dataX1.Count();
			dataY2 = new float[count];
			dataX2 = new float[count];

			for (int i = 0; i < count; i++)
			{
				float t = dataY1[i];
				float x = dataX1[i];
				if (x > Xmin && x < Xmax && t > Ymin && t < Ymax)
				{
					dataX2[L] = x;
					dataY2[L] = t;
					L++;
				}
			}
			Array.Resize(ref dataY2, L);
			Array.Resize(ref dataX2, L);

		}


		public static float LineInterpolation(float[] dataY, float[] dataX, float X)
		{
			// dataX must be ascending. X outside the data is extrapolated from the first or last
			// segment. Mismatched lengths or fewer than 2 points give 0.
			if (dataX.Count() != dataY.Count()) return 0; //Ошибка аргументов
			if (dataX.Count() < 2) return 0; // недостаточно точек
			if (dataX.Count() == 0) return 0; // пустой исходный массив

			for (int i = 0; i < dataX.Count() - 1; i++)
			{
				float Y1 = dataY[i];
				float Y2 = dataY[i + 1];
				float X1 = dataX[i];
				float X2 = dataX[i + 1];
				// The last segment also catches every X beyond it.
				if (X <= X2 || i >= dataX.Count() - 2)
				{
					float tan = (Y2 - Y1) / (X2 - X1);
					return Y1 + (X - X1) * tan;
				}
			}
			return 0;
		}

		public static float SplineInterpolation(float[] dataY, float[] dataX, float X)
		{
			if (dataX.Count() != dataY.Count()) return 0; //Ошибка аргументов
			if (dataX.Count() < 2) return 0; // недостаточно точек
			if (dataX.Count() == 0) return 0; // пустой исходный массив
			for (int i = 0; i < dataX.Count() - 1; i++)
			{
				float Y1 = dataY[i];
				float Y2 = dataY[i + 1];
				float X1 = dataX[i];
				float X2 = dataX[i + 1];
				if (X <= X2 || i >= dataX.Count() - 2)
				{
					float Yb;
					float Xb;
					float tan0;
					if (i > 0)
					{
						Yb = dataY[i - 1];
						Xb = dataX[i - 1];
						tan0 = (Y2 - Yb) / (X2 - Xb);
					}
					else
					{
						tan0 = (Y2 - Y1) / (X2 - X1);
					}
					float Ya;
					float Xa;
					float tan1;
					if (i < dataX.Count() - 2)
					{
						Ya = dataY[i + 2];
						Xa = dataX[i + 2];
						tan1 = (Ya - Y1) / (Xa - X1);
					}
					else
					{
						tan1 = (Y2 - Y1) / (X2 - X1);

					}
					// From here X2 and Y2 are the segment width and rise, so the cubic runs from
					// (0, 0) to (X2, Y2) with slopes tan0 and tan1.
					X2 = X2 - X1;
					Y2 = Y2 - Y1;

					// Сплайн
					float a = (tan1 * X2 - 2 * Y2 + X2 * tan0) / (X2 * X2 * X2);
					float b = -(tan1 * X2 - 3 * Y2 + 2 * X2 * tan0) / (X2 * X2);
					float c = tan0;
					float d = 0;
					X = X - X1;

					return Y1 + a * X * X * X + b * X * X + c * X + d;
				}

			}
			return 0;
		}

		public static float[] SplineInterpolation(float[] dataY, float[] dataX, float[] sampleX)
		{
			float[] reslt = new float[sampleX.Count()];
			for (int i = 0; i < sampleX.Count(); i++)
			{
				reslt[i] = SplineInterpolation(dataY, dataX, sampleX[i]);
			}
			return reslt;
		}

		public static void spectrumToData(out float[] dataY, out float[] dataX, Spectrum s)
		{
			int length = s.RealSpectrum.Count();
			dataX = new float[length];
			dataY = new float[length];
			for (int i = 0; i < length; i++)
			{
				dataY[i] = s.RealSpectrum[i];
				dataX[i] = s.GetSpectrumWavelength(i);
			}
		}


		#region Фитинг 

		/// <summary>
		/// Линейная регрессия y = a*x + b, возвращает коэффициенты {a, b} в виде {[0], [1]}
		/// Метод наименьших квадратов
		/// </summary>
		/// <param name="dataY">Значения по оси Y</param>
		/// <param name="dataX">Значения по оси X</param>
		/// <returns></returns>
		public static float[] LinearFit(float[] dataY, float[] dataX)
		{
			// Least squares with Div = Σx² − (Σx)²/n; identical X values make Div 0. Points (0,1),
			// (1,3) and (2,5) give Div = 2, slope 2 and intercept 1. Empty input gives NaN.
			float Sx = 0, Sy = 0, Sxy = 0, Sxx = 0, Xsr, Ysr;
			for (int i = 0; i < dataY.Count(); i++)
			{
				Sx += dataX[i];
				Sy += dataY[i];
				Sxy += dataX[i] * dataY[i];
				Sxx += dataX[i] * dataX[i];
			}
			Xsr = Sx / dataY.Count();
			Ysr = Sy / dataY.Count();
			float Div = Sxx - Sx * Xsr;
			float[] reslt = new float[2];
			reslt[0] = (Sxy - Sx * Ysr) / Div;
			reslt[1] = Ysr - reslt[0] * Xsr;
			return reslt;
		}

		/// <summary>
		/// Норм. сумма квадратов (MSE?) для вектора точек:
		/// Сумма квадратов (yReal - y(targetFunc))/число измерений
		/// </summary>
		/// <param name="dataY">Известные Y</param>
		/// <param name="dataX">Известные X</param>
		/// <param name="f">Функция, вычисялющая Y</param>
		/// <returns>Норм. сумма квадратов</returns>
		public static float NormedSumOfSquares(float[] dataY, float[] dataX, Func<float,float> f)
		{
			// Each term is divided by n, so the result is the mean squared difference; empty input
			// gives 0.
			float reslt = 0;
			float d = dataX.Count(); // Кол-во измерений для нормировки
			for (int i = 0; i < dataX.Count(); i++)
			{
				reslt += (float)Math.Pow(dataY[i] - f(dataX[i]), 2) / d;
			}
			return reslt;
		}

		/// <summary>
		/// Норм. сумма квадратов (MSE?)
		/// Сумма квадратов (yReal - y(targetFunc))/число измерений
		/// </summary>
		/// <param name="dataY">Известные Y</param>
		/// <param name="dataYtrue">Истинные Y</param>
		/// <returns>Норм. сумма квадратов</returns>
		public static float NormedSumOfSquares(float[] dataY, float[] dataYtrue)
		{
			float reslt = 0;
			float d = dataY.Count(); // Кол-во измерений для нормировки
			for (int i = 0; i < dataY.Count(); i++)
			{
				reslt += (float)Math.Pow(dataY[i] - dataYtrue[i], 2) / d;
			}
			return reslt;
		}

		/// <summary>
		/// Ассиметричная норм. сумма квадратов (MSE?)
		/// Сумма квадратов (yReal - y(targetFunc))*aboveMult|underMult/число измерений
		/// </summary>
		/// <param name="dataY">Известные Y</param>
		/// <param name="dataYtrue">Истинные Y</param>
		/// <returns>Норм. сумма квадратов</returns>
		public static float AsymmetricNormedSumOfSquares(float[] dataY, float[] dataYtrue, float aboveMult, float underMult)
		{
			float reslt = 0;
			float d = dataY.Count(); // Кол-во измерений для нормировки
			for (int i = 0; i < dataY.Count(); i++)
			{
				// Negative differences (dataY below dataYtrue) are weighted by aboveMult, zero and
				// positive ones by underMult, before squaring. A diff of −2 with aboveMult 3 adds
				// 36/n.
				float diff = dataY[i] - dataYtrue[i];
				if (diff < 0)
					diff *= aboveMult;
				else
					diff *= underMult;
				reslt += (float)Math.Pow(diff, 2) / d;
			}
			return reslt;
		}

		/// <summary>
		/// Метод Нелдера-Мида
		/// </summary>
		public class NelderMeadOptimizer
		{
			float[] initialGuess;   //first guess for the input parameters

			Func<float[], float> f;  //function to minimize, accepting a single vector argument

			public float bestF { get; private set; }  //current best value
			public float lastBestF { get; private set; }  //previous new best value

			public List<pointEvaluation> simplex { get; private set; }  //n+1 "corner" points of the simplex
			public pointEvaluation curPoint;
			public pointEvaluation x0;  //mean of all the simplex points
			public pointEvaluation xr;  //reflected value
			public pointEvaluation xe;  //expanded value
			public pointEvaluation xc;  //contracted value

			//coefficients
			public float reflectCoefficient = 1.0f;
			public float expandCoefficient = 2.0f;
			public float contractCoefficient = 0.5f;
			public float shrinkCoefficient = 0.5f;

			public float simplexSize = 1.0f;    //length of the sides of the initial simplex

			public string status = "idle";

			public int iters { get; private set; }
			public int maxIterations = 1000;
			public int evals { get; private set; }
			public int maxEvaluations = -1;

			/// <summary>
			/// minF defaults to 0, so for a nonnegative f only the iteration limit stops run.
			/// </summary>
			public float minF;  //termination threshold!
			public float minImprovement;

			public NelderMeadOptimizer(float[] initialGuess, Func<float[], float> f)
			{
				this.initialGuess = initialGuess;
				this.f = f;
			}

			/// <summary>
			/// Valid only after run or iterateOnce, because simplex is null until then.
			/// </summary>
			public float[] result()
			{
				return simplex[0].p.elements;
			}

			/// <summary>
			/// Runs iterateOnce until a termination condition is hit
			/// </summary>
			public void run()
			{
				// iters restarts but the simplex is kept, so another run continues from the
				// current simplex. maxIterations −1 means no limit.
				iters = 0;
				do
				{
					iterateOnce();

					//termination conditions

					if (bestF < minF)  //reached a good enough result
					{
						status = "stopped: result is good enough";
						return;
					}

				} while (maxIterations == -1 || iters < maxIterations);

				status = "stopped: reached iteration limit";
			}

			public void iterateOnce()
			{
				if (simplex == null)
					reset();
				iters++;

				int dim = simplex[0].p.elements.Count();
				int vertices = dim + 1;

				// capture mean point
				x0.p = new Vector(dim, 0);
				// Centroid of every vertex except the worst, which is last because the list is
				// sorted.
				for (int i = 0; i < vertices - 1; ++i)
					x0.p = x0.p + simplex[i].p;
				x0.p = x0.p / (vertices - 1);

				xr.p = x0.p + (x0.p - simplex.Last().p) * reflectCoefficient;
				xr.val = f(xr.p.elements);

				// The reflection is accepted when its value lies between the best and the
				// second-worst vertex.
				if (simplex[0].val <= xr.val && xr.val <= simplex[vertices - 2].val)
					simplex[vertices - 1] = xr;
				else if (xr.val < simplex[0].val)
				{
					xe.p = x0.p + (xr.p - x0.p) * expandCoefficient;
					xe.val = f(xe.p.elements);
					++evals; //count the function evaluation

					if (xe.val < xr.val)
						simplex[vertices - 1] = xe;
					else
						simplex[vertices - 1] = xr;
				}
				else
				{
					// Contraction moves from the centroid toward the worst vertex. If that is not
					// better than the worst, every vertex shrinks toward the best.
					xc.p = x0.p + (simplex[vertices - 1].p - x0.p) * contractCoefficient;
					xc.val = f(xc.p.elements);
					++evals; //count the function evaluation

					if (xc.val < simplex.Last().val)
						simplex[vertices - 1] = xc;
					else
					{
						for (int i = 1; i < vertices; ++i)
						{
							curPoint = simplex[i];
							curPoint.p = simplex[0].p +
								(simplex[i].p - simplex[0].p) * shrinkCoefficient;
							curPoint.val = f(curPoint.p.elements);
							evals++; //count the function evaluation

							simplex[i] = curPoint;
						}
					}
				}
				// Re-sorting keeps the best vertex first and the worst last for the next
				// iteration.
				simplex.Sort(comparePoints);
				lastBestF = bestF;
				bestF = simplex[0].val;
			}

			void reset()
			{
				float[] guess = initialGuess;

				simplex = new List<pointEvaluation>();

				curPoint = new pointEvaluation();
				x0 = new pointEvaluation();
				xr = new pointEvaluation();
				xe = new pointEvaluation();
				xc = new pointEvaluation();

				unitSimplex(guess, simplexSize);
			}

			/// <summary>
			/// Vertex 0 is the origin and vertex i adds size to coordinate i − 1. Origin (0, 0)
			/// with size 1 gives (0, 0), (1, 0) and (0, 1).
			/// </summary>
			void unitSimplex(float[] origin, float size)
			{
				int dim = origin.Length;
				int vertices = dim + 1; //простой N-мерный симплекс содержит N + 1 вершину

				simplex = new List<pointEvaluation>();

				for (int i = 0; i < vertices; ++i)
				{
					pointEvaluation pe = new pointEvaluation();
					pe.p = new Vector(origin);
					for (int j = 0; j < dim; ++j)
						if (j == i - 1) pe.p.elements[j] += size;  //изменяем соответствующий компонент

					pe.val = f(pe.p.elements);
					++evals; //count function evaluation

					simplex.Add(pe);
				}

				simplex.Sort(comparePoints);   //лучшие первые
				bestF = simplex[0].val;
				lastBestF = bestF;
			}

			public struct pointEvaluation
			{
				public Vector p;
				public float val;
			}

			public static int comparePoints(pointEvaluation A, pointEvaluation B)
			{
				if (A.val > B.val) return 1;
				if (A.val < B.val) return -1;
				return 0;
			}
		}

		#endregion

		#endregion

		public void FFT(double[] data, bool forward)
		{
			int i, j, k, L;  //use ANSI L instead of lowercase el for readability
			int m;
			double c, s;
			double tx, ty, t1;
			double u2, z;
			int n = data.Length;

			if ((n & (n - 1)) != 0)
				throw new System.ArgumentException("data length " +
					n + " in FFT is not a power of 2");
			// data interleaves real and imaginary parts, so 2048 doubles are 1024 complex points.
			n /= 2;

			//scramble
			Reverse(data, n);

			// transform  -----  Danielson Lanczos theorem
			double twopi;
			double sign;
			// B sets the angle sign. A and B stay 0 until LomontFFT or the setters run, and B = 0
			// makes every twiddle angle 0.
			if (forward)
				sign = B;
			else
				sign = -B;

			L = 1;
			while (n > L)       /* for log2(n) times */
			{
				//m=2^(i-1)  , i starts at 1
				m = 2 * L;
				// The stage angle is π/L. The twiddle z + i·u2 is rotated by (c, s) after each
				// butterfly group, so group i/2 uses angle (i/2)·π/L.
				twopi = sign * Math.PI / L;
				z = 1.0;
				u2 = 0.0;
				c = Math.Cos(twopi);
				s = Math.Sin(twopi);
				for (i = 0; i < m; i += 2)
				{
					for (j = i; j < 2 * n; j += 2 * m)
					{
						k = j + m;
						tx = z * data[k] - u2 * data[k + 1];
						ty = u2 * data[k] + z * data[k + 1];
						data[k] = data[j] - tx;
						data[k + 1] = data[j + 1] - ty;
						data[j] = data[j] + tx;
						data[j + 1] = data[j + 1] + ty;
					} // for j
					t1 = z;
					z = z * c - u2 * s;
					u2 = u2 * c + t1 * s;
				} // for i
				L = m;
			} // while

			Scale(data, n, forward);
		}// end fft


		public void TableFFT(double[] data, bool forward)
		{
			//  FFT using the table of sin and cosine values
			// the table is filled at the start of the transform.
			// used when speed is more important than memory.

			int i, j, k, L;  //use ANSI L instead of lowercase el for readability
			int m;
			double tx, ty;
			double u1, u2;

			int n = data.Length;
			if ((n & (n - 1)) != 0)
				throw new System.ArgumentException("data length " +
					n + " in FFT is not a power of 2");
			n /= 2;

			//scramble
			Reverse(data, n);

			//make trig tables
			if ((cosTable == null) || (cosTable.Length != n))
				Initialize(n);

			// transform  -----  Danielson Lanczos theorem
			double sign;
			if (forward)
				sign = B;
			else
				sign = -B;

			L = 1;
			// index is not reset between stages. Stages use 1, 2, 4, … entries, n − 1 in total (7
			// for n = 8), which fits the n-entry tables.
			int index = 0;
			while (n > L)       /* for log2(n) times */
			{
				//m=2^(i-1)  , i starts at 1
				m = 2 * L;
				for (i = 0; i < m; i += 2)
				{
					u1 = cosTable[index];
					// The tables hold positive sines; the direction sign is applied here.
					u2 = sign * sinTable[index];
					index += 1;

					for (j = i; j < 2 * n; j += 2 * m)
					{
						k = j + m;
						tx = u1 * data[k] - u2 * data[k + 1];
						ty = u2 * data[k] + u1 * data[k + 1];
						data[k] = data[j] - tx;
						data[k + 1] = data[j + 1] - ty;
						data[j] = data[j] + tx;
						data[j + 1] = data[j + 1] + ty;
					} // for j
				} // for i
				L = m;
			} // while

			Scale(data, n, forward);
		}// end fft


		/// <summary>
		/// Perform a FFT on a vector of real values
		/// </summary>
		/// <param name="data">Input points</param>
		/// <param name="forward">set true for forward transform, false for inverse</param>
		public void RealFFT(double[] data, bool forward)
		{
			/*  Calculates the Fourier Transform of a set of n real-valued data points.
				This is accomplished using a complex FFT of n/2 points, combined with
				post-processing to separate the real and imaginary parts.
				Notes:
				1.  The real-valued first and last components of the complex transform are 
					returned as elements data[0] and data[1], respectively.
				2.  This program returns only storage up to the nth/2 component, since the 
					remaining values are the complex conjugates of the values stored. 
				3.  Also. note that the array index starts with 0.
				
				Notice order of values stored in "data" if processing forward FFT:
				 Let Rn = data[2n] and In = data[2n+1]  
					Then, data = [R0,I0,R1,I1,R2,I2,...,Rn,In]
			 */

			int n = data.Length; // Number of data points

			if ((n & (n - 1)) != 0)
				throw new System.ArgumentException("data length " +
					n + " in FFT is not a power of 2");

			// theta is the angle used in computing trig values below
			double theta;
			double sign = -1.0; // Used to multiply angle theta, to take the inverse FFT

			// TableFFT already scaled by (n/2)^((A−1)/2); this extra 2^((A−1)/2) makes the total
			// n^((A−1)/2) for n real points, e.g. 1/32 for n = 1024 and A = 0.
			if (forward)
			{
				TableFFT(data, true);
				sign = 1.0;  // Take the forward FFT

				// Scale the complex FFT output by 2^((A-1)/2), that is,
				// 1/sqrt(N) when A=1 (Ortho), and 1 when A=0 (Standard)
				if (A != 1.0)
				{
					double s = Math.Pow(2, (A - 1) / 2.0);
					for (int i = 0; i < data.Length; i++)
						data[i] *= s;
				}
			}

			// Calculate trig values used in the transform
			theta = B * sign * (2.0 * Math.PI / n);

			double wtemp = Math.Cos(theta);
			double wpi = Math.Sin(theta);

			double wr = wtemp;
			double wi = wpi;

			int ifine, i3, i4;
			double real, imag;
			double twr, tw1;
			double czr, czi;
			double cwr, cwi;

			// Point ifine and its mirror n/2 − ifine are updated together, so n/4 passes cover the
			// half-spectrum. wr and wi start at angle θ and are rotated by θ after each pair.
			for (ifine = 1; ifine <= n / 4; ifine++)
			{
				i3 = (n / 2) - ifine; // index of data from back
				i4 = 2 * ifine;   // index of data from front
				real = data[i3 * 2];
				imag = data[i3 * 2 + 1];
				twr = data[i4];
				tw1 = data[i4 + 1];

				czr = twr - real;
				czi = tw1 + imag;

				cwr = twr + real;
				cwi = tw1 - imag;

				data[i4] = 0.5 * (cwr + sign * (czi * wr + czr * wi));
				data[i4 + 1] = 0.5 * (cwi + sign * (-czr * wr + czi * wi));

				data[i3 * 2] = 0.5 * (cwr - sign * (czi * wr + czr * wi));
				data[i3 * 2 + 1] = 0.5 * (sign * (-czr * wr + czi * wi) - cwi);

				double tempx = wr;

				wr = tempx * wtemp - wi * wpi;
				wi = wi * wtemp + tempx * wpi;
			}

			double temp;
			if (forward)
			{
				temp = data[0];
				data[0] += data[1];  // Real part does not need scaling by sqrt(2)
				data[1] = temp - data[1]; // Can use a real FFT instead of 
			}  //  the Complex FFT

			// Invert the complex FFT, then scale according the data length (N)
			// and the Ortho/Standard transform exponent (A)
			else
			{
				// The inverse packs data[0..1] back into one complex point first. Together with
				// TableFFT's (n/2)^(−(A+1)/2), the factor below gives 2·n^(−(A+1)/2) in total.
				temp = data[0];
				data[0] = 0.5 * (temp + data[1]);
				data[1] = 0.5 * (temp - data[1]);
				TableFFT(data, false);

				double t = Math.Pow(2, -(A + 1) / 2.0) * 2.0;
				for (int i = 0; i < data.Length; i++)
					data[i] *= t;
			}
		} // End RealFFT

	

		// Method to get/set the A transform exponent
		public int A { get; set; }
		// Method to get/set the B transform exponent
		public int B { get; set; }

		/// <summary>
		/// Set the exponents for the standard Lomont FFT transform
		/// </summary>
		public void LomontFFT()
		{
			// A = 0 gives 1/sqrt(n) scaling in both directions, and B = 1 selects the positive
			// angle for forward transforms.
			A = 0;
			B = 1;
		}
		/// <summary>
		/// Forward output is multiplied by n^((A−1)/2) and inverse output by n^(−(A+1)/2), where n
		/// counts complex points. With A = 0 and n = 1024 both directions scale by 1/32, so a round
		/// trip restores the input. A = 1 leaves forward unscaled and divides inverse by n.
		/// </summary>
		private void Scale(double[] data, int n, bool forward)
		{
			//Scale the FFT output according to Ortho/Standard exponent
			// when performing a forward transform
			if (forward && A != 1.0)
			{
				double s = Math.Pow(n, (A - 1) / 2.0);
				for (int i = 0; i < data.Length; i++)
					data[i] *= s;
			}

			// Scale the FFT when performing an inverse transform
			if (!forward && A != -1.0)
			{
				double s = Math.Pow(n, -(A + 1) / 2.0);
				for (int i = 0; i < data.Length; i++)
					data[i] *= s;
			}
		} // End Scale


		/// <summary>
		/// Entries are filled in the same stage order TableFFT reads them: for L = 1, 2, 4, … the
		/// angles k·π/L for k = 0..L−1.
		/// </summary>
		private void Initialize(int size)
		{
			cosTable = new double[size];
			sinTable = new double[size];

			//Precompute the trig values to save time
			int L, n, index;  //use ANSI L instead of lowercase el for readability
			int m;
			double theta, wr, wpi, wi, wtemp;

			n = size;
			L = 1;
			index = 0;
			while (n > L)       /* for log2(n) times */
			{
				//m=2^(i-1)  , i starts at 1
				m = 2 * L;
				theta = Math.PI / L;
				wr = 1.0;
				wi = 0.0;
				wpi = Math.Sin(theta);
				wtemp = Math.Sin(theta / 2);
				// wtemp = −2·sin²(θ/2) = cos θ − 1, so the updates below are a rotation by θ
				// written as increments, which loses less precision for small θ than multiplying
				// by cos θ.
				wtemp = -2.0 * wtemp * wtemp;
				for (int i = 0; i < m; i += 2)
				{
					cosTable[index] = wr;
					sinTable[index] = wi;
					index += 1;
					double wtemp2 = wr;
					wr = wr * wtemp - wi * wpi + wr;  // Trigonometric recurrence
					wi = wi * wtemp + wtemp2 * wpi + wi;
				} // i loop
				L = m;
			} // while
		} // End Initialize


		/// <summary>
		/// This array reversal is the first step in both the DIT or DIF FFT
		/// </summary>
		/// <param name="data"></param>
		/// <param name="n"></param>
		private static void Reverse(double[] data, int n)
		{
			// n is the number of complex points, so data holds 2n doubles; j walks even indices in
			// steps of 4 while i tracks their bit-reversed partners.
			int j, i, m;
			int i1, i2, i3, i4, j1, j2, j3, j4;
			double tr;

			i = 0; j = 0;
			m = n / 2;
			while (true)
			{
				// The odd point after i and the point at j + n in the upper half are bit-reversal
				// partners, so this pair is swapped on every pass without an i > j test.
				i1 = i + 2;
				j1 = j + n;

				// data is complex data (real, imag,...)
				tr = data[i1];
				data[i1] = data[j1];
				data[j1] = tr;


				// second component
				i2 = i + 3;
				j2 = j + n + 1;

				tr = data[i2];
				data[i2] = data[j2];
				data[j2] = tr;

				// The even point and its mirror n/2 + 1 further on are swapped only when i > j, so
				// each such pair is exchanged once rather than swapped back.
				if (i > j)
				{
					// first component
					i3 = i;
					j3 = j;
					tr = data[i];
					data[i3] = data[j3];
					data[j3] = tr;


					// second component
					i4 = i + 1;
					j4 = j + 1;

					tr = data[i4];
					data[i4] = data[j4];
					data[j4] = tr;

					// third component
					i3 = i + n + 2;
					j3 = j + n + 2;
					tr = data[i3];
					data[i3] = data[j3];
					data[j3] = tr;

					// fourth component
					i4 = i + n + 3;
					j4 = j + n + 3;

					tr = data[i4];
					data[i4] = data[j4];
					data[j4] = tr;

				} // end if

				j = j + 4;

				if (j >= n)
					break;

				// Advances i to the bit-reversed successor: set high bits are cleared from the top
				// down like a carry, then the first clear one is set.
				m = n / 2;
				while (i >= m)
				{
					i = i - m;
					m = m / 2;
				} // end while
				i = i + m;
			} // end for loop
		} // End Reverse
	}
}
