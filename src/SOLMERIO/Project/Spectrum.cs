/*
 * Holds one measurement and derives its other forms. Raw CCD counts in VirtualSpectrum become a
 * 0.1 nm grid in percent through CreateCalibratedSpectrum. Drawing, peak analysis and
 * normalisation all read that grid. CreateDecimatedSpectrum turns a visible index range into
 * screen points. Copy and CopyLimited duplicate the arrays so two instances never share them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SOLMERIO
{
    public class Spectrum
    {
        public const int CCDPixels = 3648;      // слов в кадре ПЗС
        public const int RealPoints = 9000;     // 180..1079.9 нм с шагом 0.1 нм

        public ushort[] VirtualSpectrum;        // сырые отсчеты ПЗС, 65535 = 100 %
        public float[] RealSpectrum;            // индекс k = 180 + k/10 нм, значения в %
        public PointF[] DecimatedSpectrum;      // точки для отрисовки
        public Pen pen = new Pen(Color.Black);
        public bool SpectrumVisibility = true;
        public bool IsHighlighted;
        public bool Selected;
        public SpectrumType Type = SpectrumType.Standart;
        public DateTime DateCreated = DateTime.Now;
        public int Sensitivity;
        public float CCDTemperature;
        public string SpectrumName = "";
        public float StartWaveValue;
        public float EndWaveValue;

        // пиксель -> длина волны по калибровочным линиям, затем на сетку 0.1 нм
        public void CreateCalibratedSpectrum(List<CalibrationLine> lines)
        {
            // With fewer than two calibration lines, pixel 0 maps to 180 nm and pixel 3647 to
            // 1079.9 nm. Otherwise the lines are sorted by pixel.
            List<CalibrationLine> cl = (lines == null || lines.Count < 2)
                ? new List<CalibrationLine> { new CalibrationLine(0, 180f), new CalibrationLine(CCDPixels - 1, 1079.9f) }
                : lines.OrderBy(l => l.PxNum).ToList();
            float[] px = cl.Select(l => (float)l.PxNum).ToArray();
            float[] wl = cl.Select(l => l.WaveLength).ToArray();
            int n = VirtualSpectrum.Length;
            float[] pw = new float[n];
            for (int p = 0; p < n; p++)
                pw[p] = Calculation.LineInterpolation(wl, px, p);
            StartWaveValue = pw[0];
            EndWaveValue = pw[n - 1];

            RealSpectrum = new float[RealPoints];
            int j = 0;
            for (int k = 0; k < RealPoints; k++)
            {
                float l = 180f + k / 10f;
                // Grid points outside the wavelengths the pixels cover stay 0.
                if (n < 2 || l < pw[0] || l > pw[n - 1])
                    continue;
                // j only moves forward, so the walk relies on pw rising with p.
                while (j < n - 2 && pw[j + 1] < l)
                    j++;
                float t = (l - pw[j]) / (pw[j + 1] - pw[j]);
                // Example: raw neighbours 13107 and 26214 with t = 0.5 give 19660.5 × 100 / 65535
                // = 30 %.
                RealSpectrum[k] = (VirtualSpectrum[j] + t * (VirtualSpectrum[j + 1] - VirtualSpectrum[j])) * 100f / 65535f;
            }
        }

        // не более одной точки на столбец пикселей (максимум столбца), не меньше двух точек
        public void CreateDecimatedSpectrum(int indexMin, int indexMax, float yMin, float yMax, float x0, float y0,
            float width, float height, float offsetXLeft, float offsetXRight)
        {
            indexMin = Math.Max(0, indexMin);
            // The clamp keeps at least two indexes inside the array.
            indexMax = Math.Min(RealSpectrum.Length - 1, Math.Max(indexMax, indexMin + 1));
            int count = indexMax - indexMin + 1;
            float xs = x0 + offsetXLeft;
            float span = width - offsetXLeft - offsetXRight;
            // One column per whole pixel of the plot width, never fewer than two, and never more
            // points than samples.
            int columns = Math.Max(2, (int)span + 1);
            int points = Math.Min(count, columns);
            DecimatedSpectrum = new PointF[points];
            for (int i = 0; i < points; i++)
            {
                // Point i covers samples a to b, up to the next point's start. Example: 1000
                // samples into 100 points gives i = 0 → 0 to 9 and i = 1 → 10 to 19. The last
                // point covers only its own sample.
                int a = indexMin + (int)((long)i * (count - 1) / Math.Max(1, points - 1));
                int b = (i == points - 1) ? a : indexMin + (int)((long)(i + 1) * (count - 1) / Math.Max(1, points - 1)) - 1;
                float v = RealSpectrum[a];
                for (int k = a + 1; k <= b; k++)
                    if (RealSpectrum[k] > v) v = RealSpectrum[k];
                // yMax maps to the top y0 and yMin to the bottom y0 + height.
                float y = y0 + height - (v - yMin) / (yMax - yMin) * height;
                // Points spread evenly across span, with y clamped to ±100000.
                DecimatedSpectrum[i] = new PointF(xs + span * i / (points - 1), Math.Max(-100000f, Math.Min(100000f, y)));
            }
        }

        public float GetSpectrumValue(float waveLength)
        {
            // Nearest grid sample: 532.04 nm → 3520.4 → index 3520. Null arrays or out-of-range
            // wavelengths return 0.
            int i = (int)Math.Round((waveLength - 180f) * 10f);
            if (RealSpectrum == null || i < 0 || i >= RealSpectrum.Length)
                return 0;
            return RealSpectrum[i];
        }

        public float GetSpectrumWavelength(int i)
        {
            return 180f + i / 10f;
        }

        public float GetSpectrumMaxValue()
        {
            // LINQ Max throws on an empty array.
            return RealSpectrum.Max();
        }

        public void NormalizeSpectrum()
        {
            // A null result keeps the current data.
            float[] n = Calculation.Normalization(RealSpectrum);
            if (n != null)
                RealSpectrum = n;
        }

        public void Copy(Spectrum src)
        {
            CopyLimited(src);
            Type = src.Type;
            // The pen is cloned so that the two spectra never share one Pen.
            pen = (Pen)src.pen.Clone();
            SpectrumName = src.SpectrumName;
            SpectrumVisibility = src.SpectrumVisibility;
            IsHighlighted = src.IsHighlighted;
            Selected = src.Selected;
        }

        // данные без типа, пера и имени
        public void CopyLimited(Spectrum src)
        {
            VirtualSpectrum = src.VirtualSpectrum == null ? null : (ushort[])src.VirtualSpectrum.Clone();
            RealSpectrum = src.RealSpectrum == null ? null : (float[])src.RealSpectrum.Clone();
            DecimatedSpectrum = src.DecimatedSpectrum == null ? null : (PointF[])src.DecimatedSpectrum.Clone();
            DateCreated = src.DateCreated;
            Sensitivity = src.Sensitivity;
            CCDTemperature = src.CCDTemperature;
            StartWaveValue = src.StartWaveValue;
            EndWaveValue = src.EndWaveValue;
        }

        public void CutEdge()
        {
            ushort[] v = new ushort[CCDPixels];
            // Truncates or zero-pads to exactly 3648 raw words.
            Array.Copy(VirtualSpectrum, v, Math.Min(CCDPixels, VirtualSpectrum.Length));
            VirtualSpectrum = v;
        }

        // от λ влево и вправо до уровня level; центр полки, максимум внутри, их отношение
        public bool GetPeakLevels(float waveLength, float level, out float left, out float right, out float center,
            out float centerValue, out float maxWaveLength, out float maxValue, out float ratio)
        {
            left = right = center = centerValue = maxWaveLength = maxValue = ratio = 0;
            int i0 = (int)Math.Round((waveLength - 180f) * 10f);
            if (RealSpectrum == null || i0 < 0 || i0 >= RealSpectrum.Length)
                return false;
            int l = i0, r = i0;
            while (l >= 0 && RealSpectrum[l] >= level) l--;
            while (r < RealSpectrum.Length && RealSpectrum[r] >= level) r++;
            // Fails when the start sample is already below level (l == r) or the band reaches an
            // array end.
            if (l < 0 || r >= RealSpectrum.Length || l == r)
                return false;
            left = GetSpectrumWavelength(l);
            right = GetSpectrumWavelength(r);
            // Example: l = 3000 and r = 3010 give 480.0, 481.0 and a center of 480.5 nm.
            int c = (l + r) / 2;
            center = GetSpectrumWavelength(c);
            centerValue = RealSpectrum[c];
            int m = l + 1;
            // The maximum is searched strictly between l and r.
            for (int k = l + 1; k < r; k++)
                if (RealSpectrum[k] > RealSpectrum[m]) m = k;
            maxWaveLength = GetSpectrumWavelength(m);
            maxValue = RealSpectrum[m];
            ratio = maxValue != 0 ? centerValue / maxValue : 0;
            return true;
        }
    }
}
