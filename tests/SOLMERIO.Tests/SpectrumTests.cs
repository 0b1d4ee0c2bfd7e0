/*
 * Tests Spectrum's numeric routines: calibrating 3648 raw samples onto a 9000-point spectrum,
 * finding a peak's edges, centre and maximum, copying, and decimating for drawing. Raw fills the
 * raw input from a function of pixel index.
 */
using System.Collections.Generic;
using Xunit;

namespace SOLMERIO.Tests
{
    public class SpectrumTests
    {
        static Spectrum Raw(System.Func<int, ushort> f)
        {
            var s = new Spectrum { VirtualSpectrum = new ushort[3648] };
            for (int i = 0; i < 3648; i++) s.VirtualSpectrum[i] = f(i);
            return s;
        }

        [Fact]
        public void DefaultCalibrationMapsPixelRangeOnto180To1079()
        {
            var s = Raw(i => (ushort)(i == 1824 ? 65535 : 0));
            s.CreateCalibratedSpectrum(null);
            Assert.Equal(9000, s.RealSpectrum.Length);
            // The default mapping is linear from pixel 0 at 180 nm to pixel 3647 at 1079.9 nm, so
            // pixel 1824 lands near 180 + 450.07 = 630.07 nm; 0.15 nm of slack covers the 0.1 nm
            // grid.
            float peak = 180f + 1824 * 899.9f / 3647f;
            int k = System.Array.IndexOf(s.RealSpectrum, System.Linq.Enumerable.Max(s.RealSpectrum));
            Assert.InRange(s.GetSpectrumWavelength(k), peak - 0.15f, peak + 0.15f);
            Assert.InRange(s.GetSpectrumMaxValue(), 80f, 100f);
        }

        [Fact]
        public void ThreeLineCalibrationPutsAKnownPixelOnItsWavelength()
        {
            // The lines are out of pixel order, and pixel 1500 must still land on 500 nm.
            var lines = new List<CalibrationLine> { new CalibrationLine(3000, 900f), new CalibrationLine(100, 200f), new CalibrationLine(1500, 500f) };
            var s = Raw(i => (ushort)(i == 1500 ? 65535 : 0));
            s.CreateCalibratedSpectrum(lines);
            Assert.Equal(100f, s.GetSpectrumValue(500f), 1);
            // 1 nm away the spike leaves exactly zero.
            Assert.Equal(0f, s.GetSpectrumValue(499f));
        }

        [Fact]
        public void PeakLevelsFindEdgesCentreAndMaximum()
        {
            var s = new Spectrum { RealSpectrum = new float[9000] };
            // Index k stands for 180 + 0.1k nm, so the plateau spans 480..490 nm and the spike
            // sits at 482 nm.
            for (int k = 3000; k <= 3100; k++) s.RealSpectrum[k] = 50f;
            s.RealSpectrum[3020] = 80f;
            Assert.True(s.GetPeakLevels(485f, 40f, out float l, out float r, out float c, out float cv, out float m, out float mv, out float ratio));
            // Edges are the first points below the level 40, one step outside the plateau; the
            // centre is their midpoint, 485.
            Assert.Equal(479.9f, l, 2);
            Assert.Equal(490.1f, r, 2);
            Assert.Equal(485f, c, 2);
            Assert.Equal(482f, m, 2);
            Assert.Equal(80f, mv);
            Assert.Equal(50f / 80f, ratio, 4);
            // below the level at the wavelength itself: no peak
            Assert.False(s.GetPeakLevels(300f, 40f, out l, out r, out c, out cv, out m, out mv, out ratio));
            s.RealSpectrum[0] = 60f;
            // With everything from index 0 onward above the level, no left edge exists and the
            // search fails.
            for (int k = 0; k < 3000; k++) s.RealSpectrum[k] = 60f;
            Assert.False(s.GetPeakLevels(485f, 40f, out l, out r, out c, out cv, out m, out mv, out ratio));
        }

        [Fact]
        public void CopyTakesEverythingCopyLimitedKeepsTypePenAndName()
        {
            var src = new Spectrum { RealSpectrum = new float[9000], SpectrumName = "src", Type = SpectrumType.Dark, Sensitivity = 7 };
            src.RealSpectrum[5] = 3f;
            var a = new Spectrum { SpectrumName = "a", Type = SpectrumType.OnlyRead };
            // Sensitivity comes from the source, while the name and type stay the target's own.
            a.CopyLimited(src);
            Assert.Equal("a", a.SpectrumName);
            Assert.Equal(SpectrumType.OnlyRead, a.Type);
            Assert.Equal(7, a.Sensitivity);
            var b = new Spectrum();
            b.Copy(src);
            Assert.Equal("src", b.SpectrumName);
            Assert.Equal(SpectrumType.Dark, b.Type);
            // The copy has its own RealSpectrum array, so writing to it leaves the source
            // untouched.
            b.RealSpectrum[5] = 9f;
            Assert.Equal(3f, src.RealSpectrum[5]);
        }

        [Fact]
        public void DecimationKeepsOnePointPerColumnAndTheEnds()
        {
            var s = new Spectrum { RealSpectrum = new float[9000] };
            s.RealSpectrum[4000] = 100f;
            // The area starts at x 10 and is 400 wide, inset 5 on each side, so points run from x
            // 15 to 405: 391 columns. Value 0 maps to y 220 (20 + 200) and 100 to y 20; the spike
            // at 4000 must survive decimation.
            s.CreateDecimatedSpectrum(0, 8999, 0, 100, 10, 20, 400, 200, 5, 5);
            Assert.Equal(391, s.DecimatedSpectrum.Length);
            Assert.Equal(15f, s.DecimatedSpectrum[0].X);
            Assert.Equal(405f, s.DecimatedSpectrum[390].X);
            Assert.Equal(220f, s.DecimatedSpectrum[0].Y);
            Assert.Contains(s.DecimatedSpectrum, p => p.Y == 20f);
            // A range of one index still yields its two ends.
            s.CreateDecimatedSpectrum(100, 100, 0, 100, 10, 20, 400, 200, 0, 0);
            Assert.Equal(2, s.DecimatedSpectrum.Length);
        }
    }
}
