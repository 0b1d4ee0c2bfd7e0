/*
 * Drives MainForm, ASpectAppSettings, Parser, SpectrumsCalculator, ElementsTable, Materials,
 * FilmThicknes and Calculation end to end, mostly through private handlers and fields reached by
 * reflection. Dismissing and Opening run a job while a 100 ms UI timer closes or answers each
 * modal form it opens, so message-box captions can be asserted. Main builds a form as Load leaves
 * it, with no device. Forms a test makes go into forms and are disposed after it. GlobVar values
 * are static, so what one test sets is seen by later ones unless it resets them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SOLMERIO.Tests
{
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Forms a test creates; Dispose, which xUnit calls after each test, disposes them all.
        /// </summary>
        readonly List<Form> forms = new List<Form>();
        public void Dispose() => forms.ForEach(f => f.Dispose());

        /// <summary>
        /// Names are fixed, so tests that use the same name write over the same file.
        /// </summary>
        static string Tmp(string name) => Path.Combine(Path.GetTempPath(), "solmerio-jobs-" + name);

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException when the type has overloads of
        /// that name; a name that is not found gives null and then a NullReferenceException.
        /// </summary>
        static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, All).Invoke(o, args);
        /// <summary>
        /// Calls an event handler with the given sender, null by default, and EventArgs.Empty, as a
        /// control would.
        /// </summary>
        static void Click(object o, string handler, object sender = null) => Call(o, handler, sender, EventArgs.Empty);
        static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, All).GetValue(o);

        // runs a job that opens modal dialogs or message boxes, closing each as a user would; returns their captions
        // (or answers a dialog where answer does, returning true)
        static List<string> Dismissing(Action job, Func<Form, bool> answer = null)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it fires inside the modal message
            // loop a dialog or message box runs while job is blocked in it.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // ToArray takes a snapshot, because closing a form changes Application.OpenForms
                // during the loop. A form that answer handles is left to it and not recorded; any
                // other modal form has its caption kept and is closed, which ends its ShowDialog.
                foreach (Form o in Application.OpenForms.Cast<Form>().ToArray())
                    if (o.Modal && (answer == null || !answer(o))) { captions.Add(o.Text); o.Close(); }
            };
            t.Start();
            // The timer is disposed even when job throws, so no later tick closes another test's
            // dialogs.
            try { job(); } finally { t.Dispose(); }
            return captions;
        }

        // presses the button named button in a dialog that has one
        static Func<Form, bool> Pressing(string button) => o =>
        {
            // Searches nested controls too; a dialog without the button returns false, and
            // Dismissing then closes it instead.
            Control[] b = o.Controls.Find(button, true);
            if (b.Length > 0) ((Button)b[0]).PerformClick();
            return b.Length > 0;
        };

        // runs a job that opens the file dialog d: types the file's name into it and presses Open, as a user would;
        // other dialogs are closed as by Dismissing
        static List<string> Opening(FileDialog d, string file, Action job)
        {
            // The file dialog's private name box and Open button, reached through FileDialog's
            // fields.
            var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(d);
            var open = (Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(d);
            return Dismissing(job, o =>
            {
                // Only the form that holds d's name box is answered; any other modal form falls
                // through to Dismissing.
                if (o != name.FindForm()) return false;
                // Typing the path and pressing Open closes the dialog with that file chosen.
                name.Text = file;
                open.PerformClick();
                return true;
            });
        }

        // MainForm as its Load leaves it, without connecting to a device
        MainForm Main(out ASpectProject ap, out SpectrumsViewer v)
        {
            MainForm f = null;
            // Building MainForm must open no message box or dialog.
            Assert.Empty(Dismissing(() => f = new MainForm()));
            forms.Add(f);
            // Replaces whatever project the constructor left with an empty one.
            Call(f, "CreateEmptyProject");
            ap = Get<ASpectProject>(f, "ASpectProjectInstance");
            v = Get<SpectrumsViewer>(f, "SpectrumsViewerUnit");
            // Hands the form's Config to the viewer through its settings-changed handler, so the
            // viewer draws with the same settings the form holds.
            v.MainForm_OnSettingsChanged(null, new OnSettingsChangedEventArgs { cfg = Get<ASpectAppSettings>(f, "ASpectAppSettingsInstance").Config });
            return f;
        }

        static Spectrum Flat(float v, Func<int, float> plus = null)
        {
            // 9000 samples, index k at 180 + 0.1k nm, so 550 nm is k = 3700; plus adds a term for
            // each index.
            var s = new Spectrum { RealSpectrum = new float[9000] };
            for (int k = 0; k < 9000; k++) s.RealSpectrum[k] = v + (plus == null ? 0 : plus(k));
            return s;
        }

        static Spectrum Raw(ushort v, SpectrumType type = SpectrumType.Standart)
        {
            // 3648 raw pixel counts, all equal to v, typed Standart unless a type is given.
            var s = new Spectrum { VirtualSpectrum = new ushort[3648], Type = type };
            for (int i = 0; i < 3648; i++) s.VirtualSpectrum[i] = v;
            return s;
        }

        [Fact]
        public void ImportReadsBackWhatExportWroteByWavelengthAndExportByPixelWritesPercent()
        {
            // RealSpectrum[k] = k/100, so every value also shows its own index.
            var s = Flat(0, k => k / 100f);
            s.VirtualSpectrum = new ushort[3648];
            // Full scale, 65535, is written as 100 in the by-pixel export.
            s.VirtualSpectrum[10] = 65535;
            var p = new Parser();
            p.ExportToTXT(Tmp("wl.txt"), s);
            p.ExportToTXT_Pixel(Tmp("px.txt"), s);
            string[] px = File.ReadAllLines(Tmp("px.txt"));
            Assert.Equal(3648, px.Length);
            Assert.Equal("10\t100", px[10]);
            Assert.Equal("0\t0", px[0]);
            float[] r = p.ConvertLampTXTtoRealSpectrum(Tmp("wl.txt"));
            // Checked to two decimals up to index 8998.
            for (int k = 0; k < 8999; k++)
                Assert.Equal(k / 100f, r[k], 2);
        }

        [Fact]
        public void ImportInterpolatesSpaceSeparatedPointsAndIgnoresFilesStartingOutside180To1100OrWithAHeaderLine()
        {
            var p = new Parser();
            File.WriteAllText(Tmp("sp.txt"), "500 10\n600 20\n");
            float[] r = p.ConvertLampTXTtoRealSpectrum(Tmp("sp.txt"));
            // 550 nm is index 3700, halfway between the points at 500 and 600 nm, so the
            // interpolated value is (10 + 20) / 2 = 15.
            Assert.Equal(15f, r[3700], 3);
            // Index 3199 is 499.9 nm, below the first point, and stays 0.
            Assert.Equal(0f, r[3199]);
            File.WriteAllText(Tmp("low.txt"), "100\t5\n600\t5\n");
            // A first point at 100 nm lies outside 180–1100, so nothing is imported.
            Assert.All(p.ConvertLampTXTtoRealSpectrum(Tmp("low.txt")), v => Assert.Equal(0f, v));
            File.WriteAllText(Tmp("head.txt"), "nm value\n500 10\n600 20\n");
            // A header line makes the whole file be skipped as well.
            Assert.All(p.ConvertLampTXTtoRealSpectrum(Tmp("head.txt")), v => Assert.Equal(0f, v));
        }

        // UpdateSpectrum as the capture of a raw frame calls it: a flat 3000 counts with a 7000 count spike
        static Spectrum Captured(ASpectAppSettings st)
        {
            Spectrum s = Raw(3000);
            s.VirtualSpectrum[1824] = 7000;
            st.UpdateSpectrum(s);
            return s;
        }

        [Fact]
        public void CapturedSpectrumLosesTheDarkIsFilteredCorrectedAndCut()
        {
            var st = new ASpectAppSettings { AP = new ASpectProject() };
            st.Config.DarkSpectrum.IsSubtructed = true;
            // Dark subtraction is on but the project has no Dark spectrum: one error box is shown
            // and the counts stay at 3000.
            Assert.Equal(new[] { st.strError }, Dismissing(() => Assert.Equal(3000, Captured(st).VirtualSpectrum[0])));
            st.AP.Spectrums.Add(Raw(1000, SpectrumType.Dark));
            // With a dark of 1000 the level becomes 2000 counts; 65535 counts are 100, so 2000 /
            // 655.35 ≈ 3.05 at 400 nm.
            Assert.Equal(2000 / 655.35f, Captured(st).GetSpectrumValue(400), 3);

            // The geometrical filter stays on for the rest of the test.
            st.Config.Filtering.IsGeometricalFilterEnabled = true;
            Spectrum s = Captured(st);
            // The spike of 6000 counts over 2000 is spread to 4000 with 3000 on each side; the
            // five values sum to 14000 before and after.
            Assert.Equal(new ushort[] { 2000, 3000, 4000, 3000, 2000 }, s.VirtualSpectrum.Skip(1822).Take(5));

            st.Config.Filtering.IsSplineFilterEnabled = true;
            st.Config.Filtering.SplineFilterWeight = 1f;
            Spectrum sp = Captured(st);
            // Spline weight 1 pulls the maximum below 90 % of the geometric-only one, but not
            // below the flat level, which stays near 3.05.
            Assert.InRange(sp.GetSpectrumMaxValue(), 2000 / 655.35f, s.GetSpectrumMaxValue() * 0.9f);
            Assert.Equal(2000 / 655.35f, sp.GetSpectrumValue(400), 1);
            st.Config.Filtering.IsSplineFilterEnabled = false;

            st.Config.SpectralCorrection.IsEnabled = true;
            // A factor of 2 at all 9000 points doubles the flat level to 4000 counts.
            st.Config.SpectralCorrection.SpectralCorrectionFactors = Enumerable.Repeat(2f, 9000).ToArray();
            Assert.Equal(4000 / 655.35f, Captured(st).GetSpectrumValue(400), 3);

            s = Captured(st);
            // Cut level 7 is above the flat level, 4000 / 655.35 ≈ 6.1, so the flat part becomes 0
            // while the peak is kept unchanged.
            st.Config.Filtering.IsCutOffFilterEnabled = true;
            st.Config.Filtering.CutLevel = 7;
            Spectrum cut = Captured(st);
            Assert.Equal(0f, cut.GetSpectrumValue(400));
            Assert.Equal(s.GetSpectrumMaxValue(), cut.GetSpectrumMaxValue());
        }

        [Fact]
        public void StatisticsOverThreeSpectraGiveMeanMinMaxAndTheRunningDeviation()
        {
            // A bare settings object with no project; only the GetStat methods are used.
            var st = new ASpectAppSettings();
            // the statistic spectra start as copies of the selected (first) spectrum
            Spectrum aver = Flat(1), full = Flat(1), min = Flat(1), max = Flat(1), dmin = Flat(1), dmax = Flat(1);
            ushort n = 0;
            foreach (float v in new[] { 1f, 2f, 3f })
            {
                // in the order DeviceManagerOnDeviceReceive calls them for each captured spectrum
                Spectrum cur = Flat(v);
                // n counts the spectra already taken, 0 for the first.
                st.GetStatAverage(aver, full, cur, n);
                st.GetStatMin(min, cur);
                st.GetStatMax(max, cur);
                // Called after GetStatAverage, so it sees the mean that already includes cur.
                // GetStatSDevMax then builds dmax from dmin, and only dmax is checked.
                st.GetStatSDevMin(dmin, aver, cur, n);
                st.GetStatSDevMax(dmin, dmax, n);
                n++;
            }
            // (1 + 2 + 3) / 3 = 2.
            Assert.Equal(2f, aver.RealSpectrum[5]);
            Assert.Equal(1f, min.RealSpectrum[5]);
            Assert.Equal(3f, max.RealSpectrum[5]);
            // squares of the deviations from the running mean: (2-1.5)² + (3-2)² over 3 spectra
            Assert.Equal(Math.Sqrt(1.25 / 3), dmax.RealSpectrum[5], 5);
        }

        [Fact]
        public void ReferenceMakesItsSpectrum100PercentAndNormalisationLiftsTheMaximumTo100()
        {
            MainForm f = Main(out ASpectProject ap, out _);
            var st = Get<ASpectAppSettings>(f, "ASpectAppSettingsInstance");
            // Switched off so UpdateSpectrum needs no dark spectrum.
            st.Config.DarkSpectrum.IsSubtructed = false;
            Spectrum s = Raw(0);
            // Pixels 1000–1999 get 20000 to 39980 counts; all others stay 0.
            for (int i = 1000; i < 2000; i++) s.VirtualSpectrum[i] = (ushort)(i * 20);
            st.UpdateSpectrum(s);
            s.Selected = true;
            ap.Spectrums.Add(s);
            // With s selected, the handler turns the reference on and adds a Reference copy of s
            // after it.
            Click(f, "referenceSpectrumToolStripMenuItem_Click");
            Assert.True(st.Config.Reference.IsEnabled);
            Assert.Equal(SpectrumType.Reference, ap.Spectrums[1].Type);

            Spectrum again = Raw(0);
            Array.Copy(s.VirtualSpectrum, again.VirtualSpectrum, 3648);
            st.UpdateSpectrum(again);
            // The same counts over themselves give 100 %; 600 nm lies among the lit pixels.
            Assert.Equal(100f, again.GetSpectrumValue(600), 3);
            // At 300 nm the reference is 0, and the result there is 0 rather than a division by
            // zero.
            Assert.Equal(0f, again.GetSpectrumValue(300));

            float at500 = 100 * s.GetSpectrumValue(500) / s.GetSpectrumMaxValue();
            // Scaling keeps each point's ratio to the maximum, and the maximum becomes 100.
            s.NormalizeSpectrum();
            Assert.Equal(100f, s.GetSpectrumMaxValue(), 3);
            Assert.Equal(at500, s.GetSpectrumValue(500), 3);
            Spectrum dark = Flat(0);
            // An all-zero spectrum stays 0 instead of being divided by its zero maximum.
            dark.NormalizeSpectrum();
            Assert.Equal(0f, dark.GetSpectrumMaxValue());

            // A second click turns the reference off and removes its spectrum, leaving only s.
            Click(f, "referenceSpectrumToolStripMenuItem_Click");
            Assert.False(st.Config.Reference.IsEnabled);
            Assert.Single(ap.Spectrums);
        }

        [Fact]
        public void TestSpectraAreThreeGaussiansThresholdKeepsTheLastAboveItAndAveragingAveragesTheReadOnes()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            Call(f, "GenerateTestSpectrum");
            Assert.Equal(3, ap.Spectrums.Count);
            for (int j = 0; j < 3; j++)
            {
                Spectrum g = ap.Spectrums[j];
                // Peaks of 60000, 30000 and 20000 counts, that is 91.55, 45.78 and 30.52 after
                // dividing by 655.35.
                Assert.Equal(60000f / (j + 1) / 655.35f, g.GetSpectrumMaxValue(), 1);
                // Spectrum j peaks at pixel (j + 1) × 912 − 1 on a 180–1079.9 nm scale over 3647
                // pixels; for j = 0 that is 180 + 899.9 × 911 / 3647 ≈ 404.8 nm.
                Assert.Equal(180 + 899.9f * ((j + 1) * 912 - 1) / 3647, g.GetSpectrumWavelength(Array.IndexOf(g.RealSpectrum, g.GetSpectrumMaxValue())), 0);
            }

            // Threshold mode appends one OnlyRead spectrum.
            Click(f, "startToolStripMenuItem1_Click");
            Assert.Equal(SpectrumType.OnlyRead, ap.Spectrums[3].Type);
            // With ThLevel 40, spectrum 1 (45.78) is the last one above it and spectrum 2 (30.52)
            // is below, so drawing copies spectrum 1's data into the held spectrum.
            v.Config.SpectrumsViewerUnitConfig.ThLevel = 40;
            using (var b = new Bitmap(800, 600))
                Call(v, "DrawSpectrums", Graphics.FromImage(b));
            Assert.Equal(ap.Spectrums[1].RealSpectrum, ap.Spectrums[3].RealSpectrum);
            Assert.Equal(SpectrumType.OnlyRead, ap.Spectrums[3].Type);
            Click(f, "stopToolStripMenuItem1_Click");

            // Averaging mode appends AverageCount read spectra, 5 by default.
            Click(f, "startToolStripMenuItem2_Click");
            Assert.Equal(8, ap.Spectrums.Count);
            // Gives the five read spectra the values 1 to 5; stopping writes their mean, (1 + 2 +
            // 3 + 4 + 5) / 5 = 3, into the spectrum just before them.
            for (int j = 3; j < 8; j++)
                ap.Spectrums[j].RealSpectrum = Flat(j - 2).RealSpectrum;
            Click(f, "stopToolStripMenuItem2_Click");
            Assert.All(ap.Spectrums[2].RealSpectrum, x => Assert.Equal(3f, x));

            // a new project has no held spectrum: one spectrum below the threshold draws nothing in its place
            Assert.Empty(Dismissing(() => Click(f, "tsmiCreateNewProject_Click")));
            ap = Get<ASpectProject>(f, "ASpectProjectInstance");
            ap.Spectrums.Add(Flat(10));
            Click(f, "startToolStripMenuItem1_Click");
            using (var b = new Bitmap(800, 600))
                Call(v, "DrawSpectrums", Graphics.FromImage(b));
            // 10 is below 40, so no held spectrum is added and the one spectrum keeps its type.
            Assert.Equal(SpectrumType.Standart, ap.Spectrums.Single().Type);
            Click(f, "stopToolStripMenuItem1_Click");

            // averaging started on an empty project: the read spectra come first, the captured one after them
            f = Main(out ap, out v);
            Click(f, "startToolStripMenuItem2_Click");
            Assert.Equal(5, ap.Spectrums.Count);
            ap.Spectrums.Add(Flat(9));
            for (int j = 0; j < 5; j++)
                ap.Spectrums[j].RealSpectrum = Flat(j + 1).RealSpectrum;
            Click(f, "stopToolStripMenuItem2_Click");
            // Here the captured spectrum is the one added after the read ones, at index 5.
            Assert.All(ap.Spectrums[5].RealSpectrum, x => Assert.Equal(3f, x));
        }

        [Fact]
        public void SettingsStartWithDefaultsAndAreSavedAndReadBack()
        {
            var p = new Parser();
            string file = Path.Combine(Application.StartupPath, "Settings.xml");
            // Removing the settings file in the program folder makes loading start from nothing.
            File.Delete(file);
            var st = new ASpectAppSettings();
            p.LoadAppSettingsFile(st);
            // Loading with no file writes one that holds the defaults.
            Assert.True(File.Exists(file));
            Assert.Equal(5, st.Config.Averaging.AverageCount);
            Assert.Equal(1080f, st.Config.SpectrumsViewerUnitConfig.XMaxROI);

            // One value from each config section is changed, saved and then read back into a fresh
            // object.
            st.Config.RecentProjects.Add("/tmp/a.aspect");
            st.Config.SpectrumCaptureMode = SpectrumCaptureMode.AddSpectrum;
            st.Config.Averaging.AverageCount = 7;
            st.Config.DarkSpectrum.Mode = DarkSpectrumMode.GetPeriodically;
            st.Config.Filtering.CutLevel = 2.5f;
            st.Config.SpectralCorrection.FilePathEtalon = "/tmp/e.aspect";
            st.Config.ElementsAnalysisConfig.L2Stop = 600.5f;
            st.Config.TransmittanceConfig.TransmLimit = 1.5f;
            st.Config.Sensitivities.Value05 = 200f;
            st.Config.ColorMeterUnitConfig.IsMinimalisticView = true;
            st.Config.SpectrumsViewerUnitConfig.ThLevel = 33f;
            st.Config.Lang = UILang.Rus;
            p.SaveAppSettingsFile(st);

            var back = new ASpectAppSettings();
            p.LoadAppSettingsFile(back);
            File.Delete(file);  // the next MainForm starts from the defaults again
            Config c = back.Config;
            Assert.Equal(new[] { "/tmp/a.aspect" }, c.RecentProjects);
            Assert.Equal(SpectrumCaptureMode.AddSpectrum, c.SpectrumCaptureMode);
            Assert.Equal(7, c.Averaging.AverageCount);
            Assert.Equal(DarkSpectrumMode.GetPeriodically, c.DarkSpectrum.Mode);
            Assert.Equal(2.5f, c.Filtering.CutLevel);
            Assert.Equal("/tmp/e.aspect", c.SpectralCorrection.FilePathEtalon);
            Assert.Equal(600.5f, c.ElementsAnalysisConfig.L2Stop);
            Assert.Equal(1.5f, c.TransmittanceConfig.TransmLimit);
            Assert.Equal(200f, c.Sensitivities.Value05);
            Assert.True(c.ColorMeterUnitConfig.IsMinimalisticView);
            Assert.Equal(33f, c.SpectrumsViewerUnitConfig.ThLevel);
            Assert.Equal(UILang.Rus, c.Lang);
        }

        [Fact]
        public void SettingsOkRefusingALaterValueKeepsTheEarlierSettingsAndTheCorrectionFiles()
        {
            var st = new ASpectAppSettings();
            // ASpectAppSettings is a form, so it is disposed with the others.
            forms.Add(st);
            st.Config.SpectrumCaptureMode = SpectrumCaptureMode.ReplaceLastSpectrum;
            st.Config.SpectralCorrection.FilePathEtalon = Tmp("e.aspect");
            st.Config.SpectralCorrection.FilePathReal = Tmp("r.aspect");
            // Copies Config into the dialog's controls.
            st.UpdateData();
            // the user turns on "add spectrum" and the correction without choosing its files, then presses OK
            Get<Selector>(st, "selMultispectrum").Checked = true;
            // OK with the correction on and no files chosen for it gives one error box.
            Get<Selector>(st, "selSpectralCorrectionEnable").Checked = true;
            Assert.Equal(new[] { st.strError }, Dismissing(() => Click(st, "bntOK_Click")));
            // Nothing from the form reaches Config: the capture mode is still ReplaceLastSpectrum
            // and both file paths are unchanged.
            Assert.Equal(SpectrumCaptureMode.ReplaceLastSpectrum, st.Config.SpectrumCaptureMode);
            Assert.Equal(Tmp("e.aspect"), st.Config.SpectralCorrection.FilePathEtalon);
            Assert.Equal(Tmp("r.aspect"), st.Config.SpectralCorrection.FilePathReal);
        }

        [Fact]
        public void CalculatorTurnsNormOfASpectrumTimesTwoMinus60IntoANewSpectrumClippedAtZero()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            // Value 10 below index 4500 (630 nm) and 40 from there on.
            ap.Spectrums.Add(Flat(10, k => k < 4500 ? 0 : 30));
            SpectrumsCalculator sc = v.SC;
            sc.UpdateButtons();
            // Starts a norm function in the equation; the next clicks fill its argument with
            // spectrum S0 and close it.
            Click(sc, "btnNorma_Click");
            var eq = Get<List<EquationElement>>(sc, "Equation");
            // a click on the empty argument, the spectrum button S0, then a click on the closing bracket
            Call(sc, "EquationElement_OnChanged", null, new EquationElementEventArgs(eq[2].ID, EventType.Click));
            Click(sc, "btnSpectrum_Click", sc.Controls["btnSpectrum0"]);
            Call(sc, "EquationElement_OnChanged", null, new EquationElementEventArgs(eq[3].ID, EventType.Click));
            Click(sc, "btnOperator_Click", new Button { Text = "*" });
            Click(sc, "btnNumeric_Click", new Button { Text = "2" });
            Click(sc, "btnOperator_Click", new Button { Text = "-" });
            Click(sc, "btnNumeric_Click", new Button { Text = "6" });
            Click(sc, "btnNumeric_Click", new Button { Text = "0" });
            Assert.Empty(Dismissing(() => Click(sc, "btnEqual_Click")));
            // The handler picks its action by the sender's Name; tsmiNewSpectrum appends the
            // result as a new spectrum.
            Click(sc, "tsmiResult_Click", new ToolStripMenuItem { Name = "tsmiNewSpectrum" });
            Spectrum r = ap.Spectrums.Last();
            Assert.Equal(SpectrumType.Math, r.Type);
            // Normalised to a maximum of 100, the 10 becomes 25, and 25 × 2 − 60 = −10 is clipped
            // to 0 at index 100.
            Assert.Equal(0f, r.RealSpectrum[100]);
            // The 40 becomes 100, and 100 × 2 − 60 = 140.
            Assert.Equal(140f, r.RealSpectrum[8000]);
        }

        [Fact]
        public void ElementMenuLoadsTheShippedLinesIntoNeutralAndIonStatesAndSaysWhenThereIsNoFile()
        {
            var et = new ElementsTable();
            forms.Add(et);
            int li = et.Elements.FindIndex(e => e.Name == "Li");
            // what a right click on an element's cell does
            Assert.Equal(new[] { "Information" }, Dismissing(() => Call(et, "ShowElementMenu", li, 10, 10)));
            Assert.Empty(et.Elements[li].States);
            int ar = et.Elements.FindIndex(e => e.Name == "Ar");
            // Argon's file loads without any box.
            Assert.Empty(Dismissing(() => Call(et, "ShowElementMenu", ar, 10, 10)));
            List<State> states = et.Elements[ar].States;
            Assert.Equal(new[] { "Ar1", "Ar2" }, states.Select(s => s.Name));
            // Neutral lines go to Ar1 and singly ionised lines to Ar2; one of Ar1's lines is at
            // 811.531 nm with intensity 35000.
            Assert.Contains(states[0].SpectralLines, l => l.WaveLength == 811.531f && l.Intensity == 35000);
            Assert.Equal(10, states[1].SpectralLines.Count);
            // The context menu then has one entry for each state.
            Assert.Equal(new[] { "Show Ar", "Show Ar[1+]" }, Get<ContextMenuStrip>(et, "_ContextMenu").Items.Cast<ToolStripItem>().Select(i => i.Text));
        }

        static Materials Material(string name, out int idx)
        {
            Materials m = null;
            // Materials loads the material files in its constructor and must open no dialog; the
            // match is on the trimmed name, and idx is -1 when none matches.
            Assert.Empty(Dismissing(() => m = new Materials()));
            idx = Array.FindIndex(m.TFM, t => t.Name.Trim() == name);
            m.TFM_Selected_Number = idx;
            return m;
        }

        [Fact]
        public void ShippedFilmMaterialsLoadAlikeInAnyCultureAndGiveTheirIndices()
        {
            // Saved so the finally block can restore it for later tests.
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                // ru-RU writes a decimal comma and en-US a point; the values must be the same
                // under both.
                foreach (string c in new[] { "ru-RU", "en-US" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(c);
                    Assert.Equal(1.4584, Material("SiO2", out _).Get_N(589), 3);
                    Assert.Equal(1.4494, Material("SiO2", out _).Get_N(1080), 4);
                    Assert.Equal(1.5168, Material("BK7", out _).Get_N(589), 3);
                    Materials t = Material("TiO2", out int i);
                    Assert.InRange(t.Get_N(550), 2.6, 2.7);
                    // TiO2 has no absorption at 600 nm, and k lies between 1 and 2 at 300 nm.
                    Assert.Equal(0, t.Get_K(600), 6);
                    Assert.InRange(t.Get_K(300), 1, 2);
                    // TiO2's wavelength table runs from 180 to 1080 nm.
                    Assert.Equal(180, t.TFM[i].L[0]);
                    Assert.Equal(1080, t.TFM[i].L[t.TFM[i].Points - 1]);
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = before; }
        }

        [Fact]
        public void FilmMaterialFilesWithDecimalPointsOrTwoColumnsLoadInAnyCultureAndABrokenOneLeavesTheListInStep()
        {
            // Three extra files go into the program's Films folder beside the shipped ones, and
            // are deleted in finally.
            string films = Path.Combine(Application.StartupPath, "Films");
            string[] files = { Path.Combine(films, "a-broken.tfm"), Path.Combine(films, "m-dotted.tfm"), Path.Combine(films, "b-unnamed.tfm") };
            // A third column that is not a number.
            File.WriteAllText(files[0], "#N Broken\n500 1.5 x\n");
            // No #N name line.
            File.WriteAllText(files[2], "#D no name line\n500 1.5\n600 1.7\n");
            // Only an n column, written with decimal points.
            File.WriteAllText(files[1], "#N Dotted\n#D n only, decimal points\n500 1.5\n600 1.7\n");
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                foreach (string c in new[] { "en-US", "ru-RU" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(c);
                    Materials m = null;
                    // The two bad files give two Error boxes while the dialog loads.
                    Assert.Equal(new[] { "Error", "Error" }, Dismissing(() => m = new Materials()));
                    forms.Add(m);
                    var list = Get<ListBox>(m, "MaterialList");
                    // The list and the material table stay in step: the counts match, and
                    // selecting each list row selects the material with that name.
                    Assert.Equal(4, list.Items.Count);
                    Assert.Equal(4, m.TFM_Number);
                    for (int j = 0; j < list.Items.Count; j++)
                    {
                        list.SelectedIndex = j;
                        Assert.Equal(list.Items[j], m.TFM[m.TFM_Selected_Number].Name);
                    }
                    // List entries carry a leading space.
                    list.SelectedIndex = list.Items.IndexOf(" Dotted");
                    // 550 nm lies halfway between 500 nm (1.5) and 600 nm (1.7), giving 1.6; with
                    // no k column, k is 0.
                    Assert.Equal(1.6, m.Get_N(550), 6);
                    Assert.Equal(0, m.Get_K(550));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
                foreach (string f in files) File.Delete(f);
            }
        }

        [Fact]
        public void FilmMaterialPlotIsLaidOutOnTheWholeDialogWhenOnlyPartOfItIsRepainted()
        {
            Materials m = Material("TiO2", out _);
            forms.Add(m);
            // Marks a material as selected for the paint handler.
            m.TFM_Selected = true;
            // A region away from the dialog's origin.
            Rectangle part = new Rectangle(400, 150, 300, 200);
            using (var full = new Bitmap(m.ClientSize.Width, m.ClientSize.Height))
            using (var some = new Bitmap(m.ClientSize.Width, m.ClientSize.Height))
            {
                using (Graphics g = Graphics.FromImage(full))
                    Call(m, "Films_Paint", m, new PaintEventArgs(g, m.ClientRectangle));
                using (Graphics g = Graphics.FromImage(some))
                {
                    g.SetClip(part);
                    // PaintEventArgs gets part as its clip rectangle, yet the plot must still be
                    // laid out on the whole client area, so each pixel sampled every 5 pixels in
                    // the region matches the full paint.
                    Call(m, "Films_Paint", m, new PaintEventArgs(g, part));
                }
                for (int x = part.Left; x < part.Right; x += 5)
                    for (int y = part.Top; y < part.Bottom; y += 5)
                        Assert.Equal(full.GetPixel(x, y), some.GetPixel(x, y));
            }
        }

        [Fact]
        public void FilmThicknessOkWithAnEmptyOrWrongValueSaysSoAndKeepsTheThickness()
        {
            Main(out _, out SpectrumsViewer v);
            FilmThicknes ft = v.fthick;
            // An empty thickness gives one Error box.
            Get<TextBox>(ft, "D_Value").Text = "";
            Assert.Equal(new[] { "Error" }, Dismissing(() => Click(ft, "Ok_Click")));
            Get<TextBox>(ft, "D_Value").Text = "500";
            // A valid thickness with a noise level that is no number still gives an Error box.
            Get<TextBox>(ft, "Noise_Level").Text = "abc";
            Assert.Equal(new[] { "Error" }, Dismissing(() => Click(ft, "Ok_Click")));
            // Neither attempt changed d from its starting value of 1000.
            Assert.Equal(1000f, ft.d);
        }

        [Fact]
        public void TheoreticalSpectrumOfAQuarterWaveFilmFromTheMaterialFilesDipsToItsTransmittance()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            // Film and substrate are TiO2 on BK7, with source 1 chosen for both n values.
            v.TF.TFM_Selected_Number = Array.FindIndex(v.TF.TFM, t => t.Name.Trim() == "TiO2");
            v.TS.TFM_Selected_Number = Array.FindIndex(v.TS.TFM, t => t.Name.Trim() == "BK7");
            GlobVar.FilmTheoreticalNSource = 1;
            GlobVar.SubstrateTheoreticalNSource = 1;
            GlobVar.FilmTheoreticalTransmit = true;
            double nf = v.TF.Get_N(550), ns = v.TS.Get_N(550);
            // Quarter-wave thickness at 550 nm: d = 550 / (4 nf).
            v.fthick.d = (float)(550 / (4 * nf));
            Call(f, "GenerateFilmSpectrum", true);
            Spectrum s = ap.Spectrums.Single();
            Assert.Equal(" TiO2 on the  BK7", s.SpectrumName);
            // At a quarter wave a film with nf above ns reflects most, so its transmittance is 4
            // ns nf² / (ns + nf²)², in percent, checked to one decimal.
            Assert.Equal(100 * 4 * ns * nf * nf / Math.Pow(ns + nf * nf, 2), s.GetSpectrumValue(550), 1);

            // regenerated while another spectrum is selected too: the film spectrum is in the project once
            Spectrum other = Flat(7f);
            other.Selected = true;
            ap.Spectrums.Insert(0, other);
            // Regenerating replaces the film spectrum instead of adding a second one, and the
            // other selected spectrum stays.
            Click(f, "toolStripMenuItemTheoretRegenerate_Click");
            Assert.Equal(2, ap.Spectrums.Count);
            Assert.Equal(2, ap.Spectrums.Distinct().Count());
            Assert.Contains(other, ap.Spectrums);
        }

        [Fact]
        public void EnvelopesOfAMadeFilmSpectrumGiveBackTheFilmAndSubstrateIndices()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            // Source 2 takes n from fixed values, here 2.3 for the film and 1.5 for the substrate.
            GlobVar.FilmTheoreticalNSource = 2;
            GlobVar.SubstrateTheoreticalNSource = 2;
            GlobVar.FilmTheoreticalTransmit = true;
            GlobVar.FilmMeasurementTransmit = true;
            v.fmnT.n = 2.3f;
            v.smnT.n = 1.5f;
            v.fthick.d = 2000;
            Call(f, "GenerateFilmSpectrum", true);
            Click(f, "calculateToolStripMenuItem_Click");
            // Computing from the envelopes adds Substrate n and Film n spectra whose values at 600
            // nm are ten times n: 15 and 23.
            Assert.Equal(15f, ap.Spectrums.Single(s => s.SpectrumName == "Substrate n").GetSpectrumValue(600), 0);
            Assert.Equal(23f, ap.Spectrums.Single(s => s.SpectrumName == "Film n").GetSpectrumValue(600), 0);

            // a spectrum without extrema has no envelopes
            f = Main(out ap, out v);
            // Rising steadily as 10 + k/300, the spectrum has no maxima or minima.
            ap.Spectrums.Add(Flat(10, k => k / 300f));
            ap.Spectrums[0].Selected = true;
            Click(f, "calculateToolStripMenuItem_Click");
            Assert.All(ap.Spectrums.Single(s => s.SpectrumName == "Maximums").RealSpectrum, x => Assert.Equal(0f, x));
            Assert.All(ap.Spectrums.Single(s => s.SpectrumName == "Minimums").RealSpectrum, x => Assert.Equal(0f, x));

            // the interpolation between envelope points, in the last interval too
            int[] pos = { 100, 200, 300, 400 };
            float[] val = { 1, 2, 3, 4 };
            // 250 lies halfway between 200 and 300, so the value is (2 + 3) / 2 = 2.5.
            Assert.Equal(2.5f, new Calculation().Get_Interpol_Val(250, 4, pos, val), 4);
            // 350 lies in the last interval, 300–400, and gives 3.5.
            Assert.Equal(3.5f, new Calculation().Get_Interpol_Val(350, 4, pos, val), 4);
        }

        [Fact]
        public void ThicknessFromTwoPickedExtremaTakesNAs1WhileThereIsNoFilmNSpectrum()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            // k % 1000 = 200 at k = 3200 and 4200, that is at 500 and 600 nm.
            Spectrum s = Flat(20, k => Math.Max(0, 40 - Math.Abs(k % 1000 - 200) * 0.1f));   // peaks of 60 at 500, 600 nm
            s.Selected = true;
            ap.Spectrums.Add(s);
            // Film measurement on with n source 3, while the project has no Film n spectrum.
            GlobVar.FilmMeasurementShow = true;
            GlobVar.FilmMeasurementNSource = 3;
            try
            {
                // Turns on manual picking of extrema.
                Click(f, "tsmiManualPeakDetection_Click");
                foreach (float l in new[] { 500f, 600f })
                {
                    // The peak's wavelength at height 40, turned into window pixels by the
                    // viewer's own scale; the pointer moves there and then clicks, as a user's
                    // would.
                    var e = new MouseEventArgs(MouseButtons.Left, 1, (int)(float)Call(v, "ConvertWaveLengthToPixel", l), (int)(float)Call(v, "ConvertYToPixel", 40f), 0);
                    Call(v, "SpectrumsWindow_MouseMove", null, e);
                    Call(v, "SpectrumsWindow_MouseDown", null, e);
                }
                Assert.Equal(new[] { 500f, 600f }, new[] { v.MF.Extrem1_L, v.MF.Extrem2_L });
                // With no Film n spectrum the thickness uses n = 1 at both extrema.
                Assert.Equal(Calculation.FilmThickness(1, 1, 500, 600), v.MF.Film_d, 6);
            }
            finally
            {
                GlobVar.FilmMeasurementShow = false;
                GlobVar.FilmMeasurementNSource = 0;
            }
        }

        [Fact]
        public void BlackBodySpectrumPeaksAtWiensWavelengthAndTheNelderMeadFitFindsItsTemperature()
        {
            MainForm f = Main(out ASpectProject ap, out _);
            f.BBTempr = 3000;
            f.BBscale = 50;
            // The black-body dialog is answered with its OK button.
            Dismissing(() => Click(f, "createBlackBodySpectrumToolStripMenuItem_Click"), Pressing("btnOk"));
            Spectrum bb = ap.Spectrums.Single();
            Assert.Equal("BlackBody 3000K", bb.SpectrumName);
            Assert.Equal(50f, bb.GetSpectrumMaxValue(), 0);
            // Wien's law gives 2.898 × 10⁶ nm·K / 3000 K ≈ 966 nm.
            Assert.InRange(bb.GetSpectrumWavelength(Array.IndexOf(bb.RealSpectrum, bb.GetSpectrumMaxValue())), 960, 972);

            var o = Get<RadiationMeasurementOptions>(f, "RMOptionsDlgInstance");
            o.calc_check_extract.Checked = o.calc_check_ask.Checked = o.calc_radio_vinn.Checked = o.fit_check_asym.Checked = false;
            o.fit_check_continue.Checked = true;
            // The fit runs over 400–1000 nm, starting from 2000 K and scale 100.
            o.calc_numeric_from.Value = 400;
            o.calc_numeric_to.Value = 1000;
            o.fit_numeric_initT.Value = 2000;
            o.fit_numeric_initM.Value = 100;
            Dismissing(() => Click(f, "calculateTemperatureToolStripMenuItem_Click"));
            // The fit writes its result back into the start fields: about 3000 K and scale 50.
            Assert.InRange((float)o.fit_numeric_initT.Value, 2990, 3010);
            Assert.InRange((float)o.fit_numeric_initM.Value, 49, 51);

            // with its default settings the fit ends too
            var op = new Calculation.NelderMeadOptimizer(new[] { 0f, 0f }, p => (p[0] - 3) * (p[0] - 3) + (p[1] + 1) * (p[1] + 1));
            // The minimum of (p0 − 3)² + (p1 + 1)² is at (3, −1), here found from (0, 0).
            op.run();
            Assert.Equal(3f, op.result()[0], 2);
            Assert.Equal(-1f, op.result()[1], 2);
        }

        [Fact]
        public void RadiationUnderTheLinesIsExtractedByEachDetectorAndAbsentWhenNoMinimaAreFound()
        {
            MainForm f = Main(out _, out _);
            // A slope of 50 − k/300 with 30-count lines where k % 500 lies between 241 and 259,
            // one every 50 nm.
            Spectrum s = Flat(50, k => -k / 300f + (k % 500 > 240 && k % 500 < 260 ? 30 : 0));
            foreach (int detector in new[] { 0, 1, 2 })
            {
                // Each of detectors 0, 1 and 2, with the arguments shown, must give the same
                // wavelength axis and the same values away from the lines.
                f.ExtractRadSpectrumHelper(detector, s, detector == 2 ? 750 : 300, detector % 2, out float[] y, out float[] x);
                // Index 4200 is 600 nm.
                Assert.Equal(600f, x[4200]);
                // Away from a line the result is the slope itself: at k = 4500, 50 − 4500/300 =
                // 35.
                Assert.Equal(35f, y[4500], 1);
                Assert.Equal(50 - 1100 / 300f, y[1100], 1);
            }
            // Rising steadily, this spectrum has no minima, so no result array is made.
            f.ExtractRadSpectrumHelper(1, Flat(20, k => k / 300f), 300, 1, out float[] none, out _);
            Assert.Null(none);
        }

        [Fact]
        public void TransmittanceToleranceReportsTheLeastLargestAndMeanDeviationOfTheSelectedSpectrum()
        {
            Main(out ASpectProject ap, out SpectrumsViewer v);
            // 50 at k = 4200 (600 nm), rising by 0.4 per nm.
            Spectrum s = Flat(50, k => (k - 4200) / 250f);
            s.Selected = true;
            ap.Spectrums.Add(s);
            v.SpectrumsWindowConfig.TransmValue = 50;
            v.SpectrumsWindowConfig.TransmLimit = 5;
            v.SpectrumsWindowConfig.TransmWaveL = 600;
            v.SpectrumsWindowConfig.TransmWaveR = 700;
            GlobVar.TransmittanceMeasurementShow = true;
            // Restart makes the next drawing measure afresh.
            GlobVar.TransmittanceMeasurementRestart = true;
            using (var b = new Bitmap(800, 600))
                Call(v, "DrawTransmittanceMeasurement", Graphics.FromImage(b));
            // Deviations of 0, 0.04, … 3.96 match samples at each whole nanometre from 600 to 699,
            // and their mean is 1.98.
            Assert.Equal(0f, Get<float>(v, "totalDeltaMin"), 3);
            Assert.Equal(3.96f, Get<float>(v, "totalDeltaMax"), 3);
            Assert.Equal(1.98f, Get<float>(v, "totalDeltaAver"), 3);

            // a second selected spectrum, 3 off all along, is measured on its own
            Spectrum s2 = Flat(53);
            s2.Selected = true;
            ap.Spectrums.Add(s2);
            GlobVar.TransmittanceMeasurementRestart = true;
            using (var b = new Bitmap(800, 600))
                Call(v, "DrawTransmittanceMeasurement", Graphics.FromImage(b));
            Assert.Equal(0f, Get<float>(v, "totalDeltaMin"), 3);
            Assert.Equal(3f, Get<float>(v, "totalDeltaMax"), 3);
            Assert.Equal(1.98f, Get<float>(v, "totalDeltaAver"), 3);
            GlobVar.TransmittanceMeasurementShow = false;
        }

        // ---- the program's start, project files, and the jobs MainForm starts itself

        [Fact]
        public void MainFormAsProgramMakesItOpensWithAnEmptyProjectAndCloses()
        {
            var f = new MainForm();
            forms.Add(f);
            // Showing runs Load; any box it opens is closed.
            Dismissing(() => { f.Show(); Application.DoEvents(); });
            Assert.True(f.Visible);
            // The form starts with an empty project.
            Assert.Empty(Get<ASpectProject>(f, "ASpectProjectInstance").Spectrums);
            f.Close();
            Assert.False(f.Visible);
        }

        [Fact]
        public void ProjectSavedAndReopenedFromRecentProjectsGivesTheSameSpectra()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            ap.Spectrums.Add(Flat(12.5f, k => k % 7));
            ap.Spectrums.Add(Flat(3f));
            ap.Spectrums[1].SpectrumName = "second";
            ap.Location = Tmp("p.aspect");
            // The location must point to a file that exists.
            File.WriteAllText(ap.Location, "");
            Click(f, "tsmiSaveProject_Click");
            // The recent-project handler opens the path held in the menu item's text.
            Click(f, "tsmiRecentProjectsClick", new ToolStripMenuItem(Tmp("p.aspect")));
            var again = Get<ASpectProject>(f, "ASpectProjectInstance");
            // Opening builds a new project instance with the same names and data.
            Assert.NotSame(ap, again);
            Assert.Equal(new[] { "", "second" }, again.Spectrums.Select(s => s.SpectrumName));
            Assert.Equal(ap.Spectrums[0].RealSpectrum, again.Spectrums[0].RealSpectrum);

            // a recent project file that is no project: an error, and the open project stays
            File.WriteAllText(Tmp("bad.aspect"), "no project");
            // A file that is no project gives one error box, and the open project stays the same
            // instance.
            Assert.Equal(new[] { Get<string>(f, "strError") },
                Dismissing(() => Click(f, "tsmiRecentProjectsClick", new ToolStripMenuItem(Tmp("bad.aspect")))));
            Assert.Same(again, Get<ASpectProject>(f, "ASpectProjectInstance"));

            // a project saved with no spectra opens again, empty
            new Parser().SaveProjectAs(Tmp("empty.aspect"), new ASpectProject { ProjectName = "empty" });
            // A project with no spectra saves and opens again without any dialog.
            Assert.Empty(Dismissing(() => Click(f, "tsmiRecentProjectsClick", new ToolStripMenuItem(Tmp("empty.aspect")))));
            Assert.Empty(Get<ASpectProject>(f, "ASpectProjectInstance").Spectrums);
        }

        [Fact]
        public void ProjectAddedFromAnotherFileIsUnsavedAndAFileThatIsNoProjectLeavesTheProjectAsItWas()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            ap.Spectrums.Add(Flat(1f));
            // the viewer decimates the spectrum as it does for one the program adds; the file dialog paints it
            v.GenerateSpectrumsViewerEvent(SpectrumEventType.OnLoadEvent);
            var other = new ASpectProject { ProjectName = "other" };
            other.Spectrums.Add(Flat(2f));
            new Parser().SaveProjectAs(Tmp("add.aspect"), other);
            var ofd = Get<OpenFileDialog>(f, "ofdOpenProject");
            // Adding another project appends its spectra after the current ones and marks the
            // project unsaved.
            Assert.Empty(Opening(ofd, Tmp("add.aspect"), () => Click(f, "addProjectToolStripMenuItem_Click")));
            Assert.Equal(new[] { 1f, 2f }, ap.Spectrums.Select(s => s.RealSpectrum[10]));
            Assert.False(Get<bool>(f, "_IsProjectSaved"));

            File.WriteAllText(Tmp("bad.aspect"), "no project");
            // A file that is no project gives one error box, and the project keeps its two
            // spectra.
            Assert.Equal(new[] { Get<string>(f, "strError") }, Opening(ofd, Tmp("bad.aspect"), () => Click(f, "addProjectToolStripMenuItem_Click")));
            Assert.Same(ap, Get<ASpectProject>(f, "ASpectProjectInstance"));
            Assert.Equal(2, ap.Spectrums.Count);
        }

        [Fact]
        public void StatisticsStartCopiesTheSelectedSpectrumIntoEveryStatisticSpectrum()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            ap.Spectrums.Add(Flat(1f));
            ap.Spectrums.Add(Flat(5f));
            ap.Spectrums[0].Selected = true;
            // Statistics with the first spectrum selected adds six statistic spectra, each
            // starting with that spectrum's value of 1.
            Click(f, "statisticsToolStripMenuItem_Click");
            Assert.Equal(8, ap.Spectrums.Count);
            Assert.All(ap.Spectrums.Where(s => s.Type != SpectrumType.Standart), s => Assert.Equal(1f, s.RealSpectrum[10]));
        }

        [Fact]
        public void DefaultCalibrationCanBeMadeBeforeTheDeviceIsRead()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            // Calibration without device data: two lines at the ends of the 180–1079.9 nm range.
            Call(f, "CreateDefaultCalibrationFactors");
            var lines = Get<ASpectAppSettings>(f, "ASpectAppSettingsInstance").CalibrationLinesList;
            Assert.Equal(new[] { 180f, 1079.9f }, lines.Select(l => l.WaveLength));

            // the same calibration as the device's EEPROM gives it back: count, then pixel and λ×10 of each line
            var eeprom = Get<ushort[]>(f, "EEPROMDataMemory");
            // Count 2, then pixel and λ × 10 for each line: 1800 gives 180.0 nm and 10799 gives
            // 1079.9 nm.
            eeprom[32] = 2;
            eeprom[33] = 0; eeprom[34] = 1800;
            eeprom[35] = 3647; eeprom[36] = 10799;
            Call(f, "CreateCalibrationFactors");
            lines = Get<ASpectAppSettings>(f, "ASpectAppSettingsInstance").CalibrationLinesList;
            Assert.Equal(new[] { 0, 3647 }, lines.Select(l => (int)l.PxNum));
            Assert.Equal(new[] { 180f, 1079.9f }, lines.Select(l => l.WaveLength));
        }

        [Fact]
        public void CalculatorGivesMultiplicationPrecedenceAndAverageDividesByTheCount()
        {
            MainForm f = Main(out ASpectProject ap, out SpectrumsViewer v);
            SpectrumsCalculator sc = v.SC;
            // Multiplication comes first, 8 − 6 + 1 = 3, and subtraction runs left to right, 10 −
            // 6 − 1 = 3 rather than 10 − (6 − 1) = 5.
            foreach (string expr in new[] { "8-2*3+1", "10-2*3-1" })
            {
                foreach (char c in expr)
                    Click(sc, char.IsDigit(c) ? "btnNumeric_Click" : "btnOperator_Click", new Button { Text = c.ToString() });
                Assert.Empty(Dismissing(() => Click(sc, "btnEqual_Click")));
                // The result replaces the equation as its first element.
                Assert.Equal("3", Get<List<EquationElement>>(sc, "Equation")[0].Signature);
                // Clears the equation before the next expression.
                Click(sc, "btnClear_Click");
            }
            // Indices 100 and 101 are 190.0 and 190.1 nm with values 4 and 2, so their average is
            // 3.
            Assert.Equal(3f, Calculation.Average(Flat(0, k => k == 100 ? 4 : k == 101 ? 2 : 0).RealSpectrum, 190f, 190.1f));
        }

        [Fact]
        public void CalculatorCallsATrailingOperatorAnUnclosedBracketOrAnEmptyNumberAnIncorrectEquation()
        {
            Main(out _, out SpectrumsViewer v);
            SpectrumsCalculator sc = v.SC;
            // '<' is the delete key
            foreach (string keys in new[] { "1+", "(1+2", "(1", "1+2<", "1+(2", "1+(" })
            {
                foreach (char c in keys)
                    if (c == '(') Click(sc, "btnOpeningBracket_Click");
                    else if (c == '<') Click(sc, "btnDelete_Click");
                    else Click(sc, char.IsDigit(c) ? "btnNumeric_Click" : "btnOperator_Click", new Button { Text = c.ToString() });
                // Each key sequence gives one Error box when it is evaluated.
                Assert.Equal(new[] { "Error" }, Dismissing(() => Click(sc, "btnEqual_Click")));
                Click(sc, "btnClear_Click");
            }
        }
    }
}
