/*
 * A tool window that turns a spectrum sampled every 0.1 nm from 180 nm into CIE chromaticity and
 * wavelength figures, prints them, and plots the point on a chromaticity chart together with zones
 * loaded from a text file. DrawSpectralPoint is the one computing path. It stores the spectrum,
 * integrates it against the selected observer's colour-matching functions through Cie, and
 * measures the peak widths with Edge. It then finds the dominant wavelength against Locus,
 * classifies the point with FindZones, refreshes the label and repaints. Loading a zone file,
 * switching observer and painting all rerun or read that shared state (spectrum, ColorX/ColorY,
 * zones, kept).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class ColorMeter : Form
    {
        /// <summary>
        /// ColorX and ColorY are the x, y chromaticity of the last spectrum. Maximum is its largest
        /// sample between 380 and 780 nm. In this class only DrawSpectralPoint writes them.
        /// </summary>
        public float ColorX, ColorY, Maximum;
        public Lambdas Lambdas;
        public ColoreZone ColoreZone;
        /// <summary>
        /// Raised only from the two button handlers: after a zone file is picked in the dialog, and
        /// after a point is kept.
        /// </summary>
        public event OnColorMeterEventHandle OnColorMeterEvent;

        /// <summary>
        /// Texts used by the values label, the zone-file label and the open-dialog filter.
        /// LocalizeDlg overwrites them, and the defaults equal its English case.
        /// </summary>
        public string strError = "Error", strZoneFile = "The zone markup file is missing or malformed", strFilter = "Zone markup files (*.txt)|*.txt|All files|*.*",
            strLDom = "λ[dom] = ", strLPeak = "λ[peak] = ", strLCentr = "λ[centr] = ", strNM = " nm", strMax = "Maximum = ", strZone1 = "Zone №1 ", strZone2 = "Zone №2 ";

        // CIE colour-matching functions x̄, ȳ, z̄ of the 1931 2° observer, then of the 1964 10° observer, 380-780 nm in 5 nm steps
        static readonly double[] Cmf = {
            .001368, .000039, .00645, .00016, .000017, .000705,
            .002236, .000064, .01055, .000662, .000072, .002928,
            .004243, .00012, .02005, .002362, .000253, .010482,
            .00765, .000217, .03621, .007242, .000769, .032344,
            .01431, .000396, .06785, .01911, .002004, .086011,
            .02319, .00064, .1102, .0434, .004509, .19712,
            .04351, .00121, .2074, .084736, .008756, .389366,
            .07763, .00218, .3713, .140638, .014456, .65676,
            .13438, .004, .6456, .204492, .021391, .972542,
            .21477, .0073, 1.03905, .264737, .029497, 1.2825,
            .2839, .0116, 1.3856, .314679, .038676, 1.55348,
            .3285, .01684, 1.62296, .357719, .049602, 1.7985,
            .34828, .023, 1.74706, .383734, .062077, 1.96728,
            .34806, .0298, 1.7826, .386726, .074704, 2.0273,
            .3362, .038, 1.77211, .370702, .089456, 1.9948,
            .3187, .048, 1.7441, .342957, .106256, 1.9007,
            .2908, .06, 1.6692, .302273, .128201, 1.74537,
            .2511, .0739, 1.5281, .254085, .152761, 1.5549,
            .19536, .09098, 1.28764, .195618, .18519, 1.31756,
            .1421, .1126, 1.0419, .132349, .21994, 1.0302,
            .09564, .13902, .81295, .080507, .253589, .772125,
            .05795, .1693, .6162, .041072, .297665, .57006,
            .03201, .20802, .46518, .016172, .339133, .415254,
            .0147, .2586, .3533, .005132, .395379, .302356,
            .0049, .323, .272, .003816, .460777, .218502,
            .0024, .4073, .2123, .015444, .53136, .159249,
            .0093, .503, .1582, .037465, .606741, .112044,
            .0291, .6082, .1117, .071358, .68566, .082248,
            .06327, .71, .07825, .117749, .761757, .060709,
            .1096, .7932, .05725, .172953, .82333, .04305,
            .1655, .862, .04216, .236491, .875211, .030451,
            .22575, .91485, .02984, .304213, .92381, .020584,
            .2904, .954, .0203, .376772, .961988, .013676,
            .3597, .9803, .0134, .451584, .9822, .007918,
            .43345, .99495, .00875, .529826, .991761, .003988,
            .51205, 1, .00575, .616053, .99911, .001091,
            .5945, .995, .0039, .705224, .99734, 0,
            .6784, .9786, .00275, .793832, .98238, 0,
            .7621, .952, .0021, .878655, .955552, 0,
            .8425, .9154, .0018, .951162, .915175, 0,
            .9163, .87, .00165, 1.01416, .868934, 0,
            .9786, .8163, .0014, 1.0743, .825623, 0,
            1.0263, .757, .0011, 1.11852, .777405, 0,
            1.0567, .6949, .001, 1.1343, .720353, 0,
            1.0622, .631, .0008, 1.12399, .658341, 0,
            1.0456, .5668, .0006, 1.0891, .593878, 0,
            1.0026, .503, .00034, 1.03048, .527963, 0,
            .9384, .4412, .00024, .95074, .461834, 0,
            .85445, .381, .00019, .856297, .398057, 0,
            .7514, .321, .0001, .75493, .339554, 0,
            .6424, .265, .00005, .647467, .283493, 0,
            .5419, .217, .00003, .53511, .228254, 0,
            .4479, .175, .00002, .431567, .179828, 0,
            .3608, .1382, .00001, .34369, .140211, 0,
            .2835, .107, 0, .268329, .107633, 0,
            .2187, .0816, 0, .2043, .081187, 0,
            .1649, .061, 0, .152568, .060281, 0,
            .1212, .04458, 0, .11221, .044096, 0,
            .0874, .032, 0, .081261, .0318, 0,
            .0636, .0232, 0, .05793, .022602, 0,
            .04677, .017, 0, .040851, .015905, 0,
            .0329, .01192, 0, .028623, .01113, 0,
            .0227, .00821, 0, .019941, .007749, 0,
            .01584, .005723, 0, .013842, .005375, 0,
            .011359, .004102, 0, .009577, .003718, 0,
            .008111, .002929, 0, .006605, .002565, 0,
            .00579, .002091, 0, .004553, .001768, 0,
            .004109, .001484, 0, .003145, .001222, 0,
            .002899, .001047, 0, .002175, .000846, 0,
            .002049, .00074, 0, .001506, .000586, 0,
            .00144, .00052, 0, .001045, .000407, 0,
            .001, .000361, 0, .000727, .000284, 0,
            .00069, .000249, 0, .000508, .000199, 0,
            .000476, .000172, 0, .000356, .00014, 0,
            .000332, .00012, 0, .000251, .000098, 0,
            .000235, .000085, 0, .000178, .00007, 0,
            .000166, .00006, 0, .000126, .00005, 0,
            .000117, .000042, 0, .00009, .000036, 0,
            .000083, .00003, 0, .000065, .000025, 0,
            .000059, .000021, 0, .000046, .000018, 0,
            .000042, .000015, 0, .000033, .000013, 0
        };

        private System.ComponentModel.IContainer components = null;
        private PictureBox pbDiagram;
        private Label lblObserver;
        private RadioButton rbCIE1931;
        private RadioButton rbCIE1964;
        private Label lblValues;
        private Button btnZoneFile;
        private Label lblZoneFile;
        private Button btnKeep;

        /// <summary>
        /// The last spectrum given to DrawSpectralPoint, held by reference and null until then.
        /// That null is how Paint and the reload paths know there is no current point. Indexes 2000
        /// to 6000 must exist, and Edge may walk over the whole array.
        /// </summary>
        private float[] spectrum;
        /// <summary>
        /// Four-corner polygons read from the markup file. Index i pairs with ColoreZone.Names[i],
        /// so zones is emptied whenever loading fails.
        /// </summary>
        private List<PointF[]> zones = new List<PointF[]>();
        /// <summary>
        /// Points stored by the Keep button; they are only drawn, never cleared here.
        /// </summary>
        private List<PointF> kept = new List<PointF>();

        /// <summary>
        /// -1 means no zone for a slot, and the values label prints "-" for it.
        /// </summary>
        public ColorMeter()
        {
            InitializeComponent();
            ColoreZone.Zone01 = ColoreZone.Zone02 = -1;
        }

        /// <summary>
        /// Returns component c (0 = x̄, 1 = ȳ, 2 = z̄) of the row for 380 + 5·i nm. It takes the
        /// second triple of the row when the 1964 observer is checked, and blends linearly toward
        /// the next row by f. Example: k = 2125 gives i = 2, f = 0.5, halfway between 390 and 395
        /// nm. The f &gt; 0 test lets Locus read i = 80 (780 nm) without touching a row past the
        /// table.
        /// </summary>
        double Cie(int i, int c, double f)
        {
            int o = i * 6 + (rbCIE1964.Checked ? 3 : 0) + c;
            return Cmf[o] + (f > 0 ? (Cmf[o + 6] - Cmf[o]) * f : 0);
        }

        /// <summary>
        /// Chromaticity of monochromatic light at 380 + 5·i nm for the selected observer: X and Y
        /// each divided by X + Y + Z, for i from 0 to 80.
        /// </summary>
        PointF Locus(int i)
        {
            double s = Cie(i, 0, 0) + Cie(i, 1, 0) + Cie(i, 2, 0);
            return new PointF((float)(Cie(i, 0, 0) / s), (float)(Cie(i, 1, 0) / s));
        }

        /// <summary>
        /// Sums spectrum × colour-matching function over indexes 2000 to 6000 (380 to 780 nm in 0.1
        /// nm steps), then normalises X and Y to x, y. The order matters: spectrum must be stored
        /// before Edge reads it, and ColorX/ColorY must be set before Dominant and FindZones use
        /// them. Example: a peak at m = 3500 reports λ[peak] = 180 + 350 = 530 nm.
        /// </summary>
        public void DrawSpectralPoint(float[] realSpectrum)
        {
            spectrum = realSpectrum;
            double X = 0, Y = 0, Z = 0;
            // The peak search starts at 380 nm and replaces m only on a strictly larger value, so
            // the first of equal maxima wins.
            int m = 2000;
            for (int k = 2000; k <= 6000; k++)
            {
                int i = Math.Min((k - 2000) / 50, 79);
                double f = (k - 2000) / 50.0 - i;
                X += realSpectrum[k] * Cie(i, 0, f);
                Y += realSpectrum[k] * Cie(i, 1, f);
                Z += realSpectrum[k] * Cie(i, 2, f);
                if (realSpectrum[k] > realSpectrum[m]) m = k;
            }
            ColorX = (float)(X / (X + Y + Z));
            ColorY = (float)(Y / (X + Y + Z));
            Maximum = realSpectrum[m];
            // These are the half-height crossings on each side of the peak. Their difference gives
            // Δλ[1/2] and their mean the central wavelength; the 10 % crossings give Δλ[1/10].
            float l2 = Edge(m, 0.5f, -1), r2 = Edge(m, 0.5f, 1);
            Lambdas.LambdaPick = 180f + m * 0.1f;
            Lambdas.LambdaHalf = r2 - l2;
            Lambdas.LambdaDec = Edge(m, 0.1f, 1) - Edge(m, 0.1f, -1);
            Lambdas.LambdaCentral = (l2 + r2) / 2f;
            Lambdas.LambdaDomination = Dominant();
            // This must run before the label text is built, because the text reads Zone01 and
            // Zone02.
            FindZones();
            lblValues.Text = $"(x; y) = ({ColorX:f4}; {ColorY:f4})\n{strLDom}{Lambdas.LambdaDomination:f1}{strNM}\n{strLPeak}{Lambdas.LambdaPick:f1}{strNM}\n{strLCentr}{Lambdas.LambdaCentral:f1}{strNM}\n" +
                $"Δλ[1/2] = {Lambdas.LambdaHalf:f1}{strNM}\nΔλ[1/10] = {Lambdas.LambdaDec:f1}{strNM}\n{strMax}{Maximum:f1} %\n" +
                $"{strZone1}{(ColoreZone.Zone01 == -1 ? "-" : ColoreZone.Names[ColoreZone.Zone01])}\n{strZone2}{(ColoreZone.Zone02 == -1 ? "-" : ColoreZone.Names[ColoreZone.Zone02])}";
            pbDiagram.Invalidate();
        }

        // wavelength where the spectrum falls below level * maximum, going from the maximum at index m in direction d
        float Edge(int m, float level, int d)
        {
            float[] s = spectrum;
            // level becomes absolute: 0.5 of an 80 % peak means 40 %.
            level *= s[m];
            int k = m;
            while (k + d >= 0 && k + d < s.Length && s[k + d] >= level) k += d;
            // The walk reached the array end without dropping below the level, so the last index
            // in range is returned without interpolation.
            if (k + d < 0 || k + d >= s.Length) return 180f + k * 0.1f;
            // Interpolates between the last sample at or above the level (k) and the first below
            // it (k + d). Example: s[k] = 0.6, s[k + d] = 0.4 and level 0.5 give k + 0.5·d, which
            // is 0.05 nm past k.
            return 180f + (k + d * (s[k] - level) / (s[k] - s[k + d])) * 0.1f;
        }

        // where the ray from the equal-energy white point through (x, y) meets the spectral locus; negative: complementary wavelength
        float Dominant()
        {
            // Pass d = 1 casts the ray from (1/3, 1/3) through the colour point. If no locus
            // segment is hit, d = -1 casts it backwards and returns that hit negated. When neither
            // pass hits, for example for a point on the white point itself, the result is 0.
            for (int d = 1; d >= -1; d -= 2)
                for (int i = 0; i < 80; i++)
                {
                    PointF a = Locus(i), b = Locus(i + 1);
                    double ux = d * (ColorX - 1 / 3.0), uy = d * (ColorY - 1 / 3.0), ex = b.X - a.X, ey = b.Y - a.Y, wx = a.X - 1 / 3.0, wy = a.Y - 1 / 3.0;
                    // Solves white + t·(ux, uy) = a + u·(ex, ey) by Cramer's rule with the 2-D
                    // cross product den. t > 0 keeps the hit ahead of the white point, and 0 ≤ u ≤
                    // 1 keeps it on segment i.
                    double den = ux * ey - uy * ex, t = (wx * ey - wy * ex) / den, u = (wx * uy - wy * ux) / den;
                    // u locates the hit inside the 5 nm segment: i = 36 and u = 0.4 give 380 +
                    // 5·36.4 = 562 nm.
                    if (t > 0 && u >= 0 && u <= 1)
                        return d * (float)(380 + 5 * (i + u));
                }
            return 0;
        }

        /// <summary>
        /// Even-odd ray casting: every edge that straddles ColorY and crosses to the right of
        /// ColorX flips inside, and an odd count means the point is inside. Zones are tested in
        /// file order, and only the first two that contain the point are recorded.
        /// </summary>
        void FindZones()
        {
            // The slots are reset first so that a point which left a zone keeps no old index.
            ColoreZone.Zone01 = ColoreZone.Zone02 = -1;
            for (int i = 0; i < zones.Count; i++)
            {
                PointF[] p = zones[i];
                bool inside = false;
                // n trails j by one and starts at the last corner, so the closing edge from the
                // last corner to the first is also tested.
                for (int j = 0, n = p.Length - 1; j < p.Length; n = j++)
                    if ((p[j].Y > ColorY) != (p[n].Y > ColorY) && ColorX < (p[n].X - p[j].X) * (ColorY - p[j].Y) / (p[n].Y - p[j].Y) + p[j].X)
                        inside = !inside;
                if (!inside) continue;
                if (ColoreZone.Zone01 == -1) ColoreZone.Zone01 = i;
                else if (ColoreZone.Zone02 == -1) ColoreZone.Zone02 = i;
            }
        }

        // one zone a line: its name, then x y of its four corners
        public void SetZoneMarkUpFile(string path)
        {
            // A fresh ColoreZone replaces the old one, so members other than MarkUpFile start from
            // their defaults.
            ColoreZone = new ColoreZone { MarkUpFile = path };
            zones.Clear();
            var names = new List<string>();
            try
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    // A null separator array splits on any whitespace, and empty entries are
                    // dropped, so runs of spaces or tabs act as one separator and blank lines give
                    // no tokens.
                    string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (t.Length == 0) continue;
                    // Fewer than nine tokens leaves no room for a name plus eight numbers. The
                    // exception is caught below, and the whole file is rejected.
                    if (t.Length < 9) throw new FormatException();
                    var p = new PointF[4];
                    // The last eight tokens are x y pairs parsed with the invariant culture, so
                    // the decimal separator is a point whatever the locale. Example: "Warm white
                    // 0.40 0.38 0.45 0.40 0.46 0.44 0.41 0.42" yields the name "Warm white" and
                    // four corners.
                    for (int i = 0; i < 4; i++)
                        p[i] = new PointF(float.Parse(t[t.Length - 8 + 2 * i], CultureInfo.InvariantCulture), float.Parse(t[t.Length - 7 + 2 * i], CultureInfo.InvariantCulture));
                    zones.Add(p);
                    // Everything before the coordinates is the name, rejoined with single spaces.
                    names.Add(string.Join(" ", t, 0, t.Length - 8));
                }
                ColoreZone.Names = names.ToArray();
                ColoreZone.Ready = true;
                lblZoneFile.ForeColor = SystemColors.ControlLight;
                lblZoneFile.Text = Path.GetFileName(path);
            }
            catch (Exception)
            {
                // Any read or parse failure drops every zone loaded so far. Paint and FindZones
                // then see no zones and never index Names.
                zones.Clear();
                lblZoneFile.ForeColor = Color.Salmon;
                lblZoneFile.Text = strError + ": " + strZoneFile;
            }
            // With a spectrum already shown, everything is recomputed against the new zones;
            // otherwise only the slots are reset and the chart redrawn.
            if (spectrum != null) DrawSpectralPoint(spectrum);
            else { ColoreZone.Zone01 = ColoreZone.Zone02 = -1; pbDiagram.Invalidate(); }
        }

        /// <summary>
        /// The event carries the chosen path and is raised whether or not the file parsed.
        /// Cancelling the dialog changes nothing.
        /// </summary>
        private void btnZoneFile_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Filter = strFilter })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                SetZoneMarkUpFile(ofd.FileName);
                OnColorMeterEvent?.Invoke(this, new OnColorMeterEventArgs(ColorMeterEventType.ZoneMarkUpFileSelected, ofd.FileName));
            }
        }

        /// <summary>
        /// Stores the current chromaticity for drawing as a blue circle, then raises
        /// MeausurementsCompleted with the zone file path.
        /// </summary>
        private void btnKeep_Click(object sender, EventArgs e)
        {
            kept.Add(new PointF(ColorX, ColorY));
            pbDiagram.Invalidate();
            OnColorMeterEvent?.Invoke(this, new OnColorMeterEventArgs(ColorMeterEventType.MeausurementsCompleted, ColoreZone.MarkUpFile));
        }

        /// <summary>
        /// Only rbCIE1964 is wired, but both radio buttons sit on the form, so checking either one
        /// flips rbCIE1964.Checked and this runs both ways. Cie reads that state, so everything is
        /// recomputed.
        /// </summary>
        private void rbCIE1964_CheckedChanged(object sender, EventArgs e)
        {
            if (spectrum != null) DrawSpectralPoint(spectrum);
            else pbDiagram.Invalidate();
        }

        /// <summary>
        /// P maps chart to pixels: x = 0 lies 30 px from the left, y = 0 lies 20 px above the
        /// bottom, and y = 0.9 reaches 20 px from the top. Example: Height 400 gives sc = 400, so
        /// (0.3, 0.6) lands at (150, 140).
        /// </summary>
        private void pbDiagram_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float sc = (pbDiagram.Height - 40) / 0.9f;
            Func<double, double, PointF> P = (x, y) => new PointF(30 + (float)x * sc, pbDiagram.Height - 20 - (float)y * sc);
            var font = new Font("Tahoma", 7f);
            for (int i = 0; i <= 9; i++)
            {
                if (i <= 8) g.DrawLine(Pens.DimGray, P(i / 10.0, 0), P(i / 10.0, 0.9));
                g.DrawLine(Pens.DimGray, P(0, i / 10.0), P(0.8, i / 10.0));
                if (i <= 8) g.DrawString($"{i / 10.0:f1}", font, Brushes.Silver, P(i / 10.0 - 0.015, -0.005));
                g.DrawString($"{i / 10.0:f1}", font, Brushes.Silver, P(-0.055, i / 10.0 + 0.01));
            }
            var loc = new PointF[81];
            // The locus has 81 points from 380 to 780 nm. Labels appear for i = 16 to 48 in steps
            // of 4 (460 to 620 nm every 20 nm), shifted left where x < 0.2.
            for (int i = 0; i <= 80; i++)
            {
                PointF l = Locus(i);
                loc[i] = P(l.X, l.Y);
                if (i >= 16 && i <= 48 && i % 4 == 0)
                    g.DrawString((380 + 5 * i).ToString(), font, Brushes.Silver, P(l.X + (l.X < 0.2 ? -0.06 : 0.01), l.Y + 0.01));
            }
            // DrawPolygon closes the outline, joining 780 nm back to 380 nm.
            g.DrawPolygon(Pens.White, loc);
            for (int i = 0; i < zones.Count; i++)
            {
                var z = Array.ConvertAll(zones[i], c => P(c.X, c.Y));
                g.DrawPolygon(Pens.Gold, z);
                // The name is drawn at the first corner, which relies on Names having an entry for
                // each zone.
                g.DrawString(ColoreZone.Names[i], font, Brushes.Gold, z[0]);
            }
            // The font is disposed only after the last DrawString that uses it.
            font.Dispose();
            // A small cross marks (1/3, 1/3), the start of the dominant-wavelength ray.
            PointF w = P(1 / 3.0, 1 / 3.0);
            g.DrawLine(Pens.Silver, w.X - 4, w.Y, w.X + 4, w.Y);
            g.DrawLine(Pens.Silver, w.X, w.Y - 4, w.X, w.Y + 4);
            foreach (PointF k in kept)
            {
                PointF q = P(k.X, k.Y);
                g.DrawEllipse(Pens.DeepSkyBlue, q.X - 3, q.Y - 3, 6, 6);
            }
            // Without a spectrum there is no current point, but kept points are still drawn.
            if (spectrum == null) return;
            PointF pt = P(ColorX, ColorY);
            g.FillEllipse(Brushes.Red, pt.X - 4, pt.Y - 4, 8, 8);
            g.DrawEllipse(Pens.White, pt.X - 4, pt.Y - 4, 8, 8);
        }

        /// <summary>
        /// Cancelling the close and hiding keeps this instance, with its zones, kept points and
        /// spectrum, for the next Show.
        /// </summary>
        private void ColorMeter_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// This only swaps the stored texts; they appear the next time the label, an error or the
        /// dialog is produced. Values other than Eng and Rus leave the texts unchanged.
        /// </summary>
        public void LocalizeDlg(UILang lng)
        {
            switch (lng)
            {
                case UILang.Eng:
                    strError = "Error"; strZoneFile = "The zone markup file is missing or malformed"; strFilter = "Zone markup files (*.txt)|*.txt|All files|*.*";
                    strLDom = "λ[dom] = "; strLPeak = "λ[peak] = "; strLCentr = "λ[centr] = "; strNM = " nm"; strMax = "Maximum = "; strZone1 = "Zone №1 "; strZone2 = "Zone №2 ";
                    break;
                case UILang.Rus:
                    strError = "Ошибка"; strZoneFile = "Файл разметки зон не найден или неправильный"; strFilter = "Файлы разметки зон (*.txt)|*.txt|Все файлы|*.*";
                    strLDom = "λ[дом] = "; strLPeak = "λ[пик] = "; strLCentr = "λ[центр] = "; strNM = " нм"; strMax = "Максимум = "; strZone1 = "Зона №1 "; strZone2 = "Зона №2 ";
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
        /// ApplyResources supplies layout, texts and sizes from the form's resources. rbCIE1931
        /// starts checked, so the 1931 observer is active until the user switches.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorMeter));
            this.pbDiagram = new PictureBox();
            this.lblObserver = new Label();
            this.rbCIE1931 = new RadioButton();
            this.rbCIE1964 = new RadioButton();
            this.lblValues = new Label();
            this.btnZoneFile = new Button();
            this.lblZoneFile = new Label();
            this.btnKeep = new Button();
            this.SuspendLayout();
            // 
            // pbDiagram
            // 
            this.pbDiagram.BackColor = Color.FromArgb(70, 76, 86);
            resources.ApplyResources(this.pbDiagram, "pbDiagram");
            this.pbDiagram.Name = "pbDiagram";
            this.pbDiagram.Paint += new PaintEventHandler(this.pbDiagram_Paint);
            // 
            // lblObserver
            // 
            this.lblObserver.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblObserver, "lblObserver");
            this.lblObserver.ForeColor = SystemColors.ControlLight;
            this.lblObserver.Name = "lblObserver";
            // 
            // rbCIE1931
            // 
            this.rbCIE1931.Checked = true;
            resources.ApplyResources(this.rbCIE1931, "rbCIE1931");
            this.rbCIE1931.ForeColor = Color.White;
            this.rbCIE1931.Name = "rbCIE1931";
            // 
            // rbCIE1964
            // 
            resources.ApplyResources(this.rbCIE1964, "rbCIE1964");
            this.rbCIE1964.ForeColor = Color.White;
            this.rbCIE1964.Name = "rbCIE1964";
            this.rbCIE1964.CheckedChanged += new EventHandler(this.rbCIE1964_CheckedChanged);
            // 
            // lblValues
            // 
            this.lblValues.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblValues, "lblValues");
            this.lblValues.ForeColor = Color.White;
            this.lblValues.Name = "lblValues";
            // 
            // btnZoneFile
            // 
            this.btnZoneFile.BackgroundImage = Resources.ButtonBackGround;
            this.btnZoneFile.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnZoneFile.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnZoneFile, "btnZoneFile");
            this.btnZoneFile.ForeColor = Color.White;
            this.btnZoneFile.Name = "btnZoneFile";
            this.btnZoneFile.UseVisualStyleBackColor = true;
            this.btnZoneFile.Click += new EventHandler(this.btnZoneFile_Click);
            // 
            // lblZoneFile
            // 
            this.lblZoneFile.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblZoneFile, "lblZoneFile");
            this.lblZoneFile.ForeColor = SystemColors.ControlLight;
            this.lblZoneFile.Name = "lblZoneFile";
            // 
            // btnKeep
            // 
            this.btnKeep.BackgroundImage = Resources.ButtonBackGround;
            this.btnKeep.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnKeep.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnKeep, "btnKeep");
            this.btnKeep.ForeColor = Color.White;
            this.btnKeep.Name = "btnKeep";
            this.btnKeep.UseVisualStyleBackColor = true;
            this.btnKeep.Click += new EventHandler(this.btnKeep_Click);
            // 
            // ColorMeter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(62, 69, 79);
            this.Controls.Add(this.btnKeep);
            this.Controls.Add(this.lblZoneFile);
            this.Controls.Add(this.btnZoneFile);
            this.Controls.Add(this.lblValues);
            this.Controls.Add(this.rbCIE1964);
            this.Controls.Add(this.rbCIE1931);
            this.Controls.Add(this.lblObserver);
            this.Controls.Add(this.pbDiagram);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ColorMeter";
            this.FormClosing += new FormClosingEventHandler(this.ColorMeter_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
