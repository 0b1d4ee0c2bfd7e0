/*
 * Feeds made-up spectra to ColorMeter.DrawSpectralPoint and checks what it computes: chromaticity,
 * dominant, peak and central wavelengths, widths, the switch to the 1964 observer and the
 * colour-zone lookup. Each test builds its own meter, and every spectrum uses Line's 9000-point
 * grid.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SOLMERIO.Tests
{
    public class ColorMeterTests
    {
        // a RealSpectrum (0.1 nm from 180 nm): a 50 % triangle at w, 4 nm wide at its foot, so 2 nm at half height
        static float[] Line(float w = 550f)
        {
            // 9000 samples at 0.1 nm from 180 nm reach 1079.9 nm; for w = 550 the peak sits at k =
            // 3700.
            var s = new float[9000];
            // At k = 3710 (551 nm) the value is 50 × (1 − 1/2) = 25, half the peak.
            for (int k = 0; k < s.Length; k++) s[k] = Math.Max(0f, 50f * (1f - Math.Abs(180f + k * 0.1f - w) / 2f));
            return s;
        }

        [Fact]
        public void FlatSpectrumIsEqualEnergyWhite()
        {
            var cm = new ColorMeter();
            var s = new float[9000];
            for (int k = 0; k < s.Length; k++) s[k] = 50f;
            cm.DrawSpectralPoint(s);
            // Equal power at every wavelength must give x = y = 1/3, within 0.002.
            Assert.InRange(cm.ColorX, 1 / 3f - 0.002f, 1 / 3f + 0.002f);
            Assert.InRange(cm.ColorY, 1 / 3f - 0.002f, 1 / 3f + 0.002f);
        }

        [Fact]
        public void NarrowLineLiesOnTheLocusWithItsWavelengthsAndWidths()
        {
            var cm = new ColorMeter();
            cm.DrawSpectralPoint(Line());
            Assert.InRange(cm.ColorX, 0.2996f, 0.3036f);
            Assert.InRange(cm.ColorY, 0.6903f, 0.6943f);
            Assert.InRange(cm.Lambdas.LambdaDomination, 549f, 551f);
            Assert.Equal(550f, cm.Lambdas.LambdaPick, 2);
            Assert.Equal(550f, cm.Lambdas.LambdaCentral, 2);
            Assert.Equal(2f, cm.Lambdas.LambdaHalf, 2);
            // 3.6 nm is the triangle's width at a tenth of its peak: 2 × 2 × (1 − 0.1).
            Assert.Equal(3.6f, cm.Lambdas.LambdaDec, 2);
            Assert.Equal(50f, cm.Maximum);
        }

        [Fact]
        public void PurplePointGetsTheNegativeComplementaryWavelength()
        {
            var cm = new ColorMeter();
            // Lines at 450 and 650 nm mix to a point on the purple side, where no single
            // wavelength matches, so the dominant wavelength comes back negative, as the
            // complementary one.
            float[] s = Line(450f), red = Line(650f);
            for (int k = 0; k < s.Length; k++) s[k] += red[k];
            cm.DrawSpectralPoint(s);
            Assert.InRange(cm.Lambdas.LambdaDomination, -570f, -555f);
        }

        [Fact]
        public void ChoosingThe1964ObserverRecomputes()
        {
            var cm = new ColorMeter();
            cm.DrawSpectralPoint(Line());
            ((RadioButton)typeof(ColorMeter).GetField("rbCIE1964", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cm)).Checked = true;
            // The radio button is set directly and DrawSpectralPoint is not called again, so the
            // changed coordinates show that checking it recomputes from the spectrum already
            // drawn.
            Assert.InRange(cm.ColorX, 0.3453f, 0.3493f);
            Assert.InRange(cm.ColorY, 0.6481f, 0.6521f);
        }

        [Fact]
        public void PointInsideOneZoneNamesItAndAMalformedFileLeavesNoZones()
        {
            var cm = new ColorMeter();
            string f = Path.GetTempFileName();
            // Each line is a name, which may hold spaces, then four x y corners. The 550 nm point
            // (about 0.30, 0.69) lies inside the second square, 0.2–0.4 by 0.6–0.8, and outside
            // the first.
            File.WriteAllText(f, "Red 0.6 0.3 0.7 0.3 0.7 0.2 0.6 0.2\nSignal green 0.2 0.6 0.2 0.8 0.4 0.8 0.4 0.6\n");
            cm.SetZoneMarkUpFile(f);
            cm.DrawSpectralPoint(Line());
            Assert.True(cm.ColoreZone.Ready);
            Assert.Equal(1, cm.ColoreZone.Zone01);
            // -1 means no second zone holds the point.
            Assert.Equal(-1, cm.ColoreZone.Zone02);
            Assert.Equal("Signal green", cm.ColoreZone.Names[1]);
            // Seven numbers instead of eight: loading this file also clears the zones the earlier
            // file set.
            File.WriteAllText(f, "Signal green 0.2 0.6 0.2 0.8 0.4 0.8 0.4\n");
            cm.SetZoneMarkUpFile(f);
            File.Delete(f);
            Assert.False(cm.ColoreZone.Ready);
            Assert.Equal(-1, cm.ColoreZone.Zone01);
        }
    }
}
