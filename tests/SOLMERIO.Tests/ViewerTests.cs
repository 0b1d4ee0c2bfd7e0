/*
 * Drives SpectrumsViewer inside a shown form, collecting every SpectrumViewerEvent in a list.
 * Accept adds calibration lines, presses Accept calibration and lets a timer answer the modal
 * question, returning the captions it saw; tests then read the last matching event or private
 * fields. The tests cover calibration acceptance and rejection, zoom normalisation, returning to
 * the region of interest, and zone sigmas during painting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SOLMERIO.Tests
{
    public class ViewerTests
    {
        // the viewer shown in a form, with one raw spectrum (a line at CCD pixel 1000), as MainForm holds it
        static SpectrumsViewer Viewer(List<SpectrumViewerEventArgs> events)
        {
            var v = new SpectrumsViewer { Dock = DockStyle.Fill };
            var s = new Spectrum { VirtualSpectrum = new ushort[3648] };
            // The default calibration puts pixel 1000 near 180 + 1000 × 899.9 / 3647 ≈ 426.8 nm.
            s.VirtualSpectrum[1000] = 65535;
            s.CreateCalibratedSpectrum(null);
            v.AP = new ASpectProject();
            v.AP.Spectrums.Add(s);
            v.SpectrumViewerEvent += e => events.Add(e);
            var f = new Form { Width = 900, Height = 600 };
            f.Controls.Add(v);
            f.Show();
            return v;
        }

        static void Settings(SpectrumsViewer v, Config c)
        {
            c.ColorMeterUnitConfig.ZoneMarkUpFile = "";
            // Settings are applied through the viewer's settings-changed handler, called directly
            // with a null sender.
            v.MainForm_OnSettingsChanged(null, new OnSettingsChangedEventArgs { cfg = c });
        }

        // puts calibration lines at the wavelengths, assigns the required ones and clicks "Accept calibration",
        // answering Yes; returns the captions of the message boxes shown
        static List<string> Accept(SpectrumsViewer v, float[] at, float[] assigned)
        {
            v.ShowCalibrationPanel();
            for (int i = 0; i < at.Length; i++)
            {
                v.AddCalibrationLine(at[i]);
                ((SliderH)v.Calibration.Controls[i]).AssignWaveLength = assigned[i];
            }
            var captions = new List<string>();
            // A Windows Forms timer also ticks inside a modal window's message loop, so while
            // PerformClick blocks it finds the modal form, records its caption and closes it by
            // setting DialogResult to Yes; each tick handles one form.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form o in Application.OpenForms)
                    if (o.Modal) { captions.Add(o.Text); o.DialogResult = DialogResult.Yes; return; }
            };
            t.Start();
            v.tsmiAcceptCalibration.PerformClick();
            t.Stop();
            return captions;
        }

        [Fact]
        public void AcceptedCalibrationGoesToMainFormAndRecalibratesTheSpectra()
        {
            var events = new List<SpectrumViewerEventArgs>();
            var v = Viewer(events);
            // On the default scale 300 nm is pixel 486 and 800 nm is pixel 2512 (120 and 620 ×
            // 3647 / 899.9, truncated); reassigned to 310 and 790 nm, they must raise exactly one
            // Question box.
            Assert.Equal(new[] { "Question" }, Accept(v, new[] { 800f, 300f }, new[] { 790f, 310f }));
            var e = events.FindLast(x => x.UpdateMode == SpectrumEventType.OnCalibrationAccept);
            var l = e.CalibrationPanelConfig.CalibrationLineList;
            // The accepted list comes out in pixel order.
            Assert.Equal(new[] { 486, 2512 }, l.ConvertAll(x => x.PxNum));
            Assert.Equal(new[] { 310f, 790f }, l.ConvertAll(x => x.WaveLength));
            Spectrum s = v.AP.Spectrums[0];
            int k = System.Array.IndexOf(s.RealSpectrum, s.GetSpectrumMaxValue());
            // Linear between the two lines, pixel 1000 lands at 310 + 514 × 480 / 2026 ≈ 431.8 nm,
            // compared to 0 decimal places.
            Assert.Equal(310f + (1000 - 486) * 480f / (2512 - 486), s.GetSpectrumWavelength(k), 0);
        }

        [Fact]
        public void CalibrationLinesCloserThan8PixelsAreRejected()
        {
            var events = new List<SpectrumViewerEventArgs>();
            var v = Viewer(events);
            // 1 nm is about 4 pixels on the default scale, under 8, so an Error box appears and no
            // accept event follows.
            Assert.Equal(new[] { "Error" }, Accept(v, new[] { 400f, 401f }, new[] { 400f, 401f }));
            Assert.DoesNotContain(events, x => x.UpdateMode == SpectrumEventType.OnCalibrationAccept);
        }

        [Fact]
        public void ZoomWindowIsNormalisedWhicheverWayItIsDragged()
        {
            var z = new ZoomWindow { TopLeftPoint = new PointF(300, 200) };
            z.BottomRightPoint.X = 100;
            z.BottomRightPoint.Y = 50;
            // Dragged from (300, 200) back to (100, 50), GetX0 and GetY0 still return the smaller
            // coordinates and GetX1 and GetY1 the larger.
            Assert.Equal(new[] { 100, 300, 50, 200 }, new[] { z.GetX0(), z.GetX1(), z.GetY0(), z.GetY1() });
            Assert.Equal(new Rectangle(100, 50, 200, 150), z.GetRectangle());
        }

        [Fact]
        public void ActualSizeReturnsToTheRegionOfInterest()
        {
            var events = new List<SpectrumViewerEventArgs>();
            var v = Viewer(events);
            Settings(v, new Config { SpectrumsViewerUnitConfig = new SpectrumsViewerUnitConfig { IsROIEnabled = true, XMinROI = 300, XMaxROI = 900 } });
            v.SpectrumsWindowConfig.XMin = 400; v.SpectrumsWindowConfig.XMax = 500;
            v.SpectrumsWindowConfig.YMin = 10; v.SpectrumsWindowConfig.YMax = 20;
            v.ActualSize();
            var c = events[events.Count - 1].SpectrumsWindowConfig;
            Assert.Equal(SpectrumEventType.OnActualSizeEvent, events[events.Count - 1].UpdateMode);
            // The zoom inside the ROI is dropped: X returns to 300..900 and Y to 0..100.
            Assert.Equal(new[] { 300f, 900f, 0f, 100f }, new[] { c.XMin, c.XMax, c.YMin, c.YMax });
        }

        [Fact]
        public void ElementAnalysisKeepsTheZoneSigmasWhenTheyChange()
        {
            var events = new List<SpectrumViewerEventArgs>();
            var v = Viewer(events);
            float[] r = v.AP.Spectrums[0].RealSpectrum;
            // Points 1200..1300 are 300..310 nm; values alternating by 2 give σ of about 1, and by
            // 4 about 2.
            for (int k = 1200; k <= 1300; k++) r[k] = k % 2 == 0 ? 10 : 12;     // 300..310 nm: σ = 1
            for (int k = 3200; k <= 3300; k++) r[k] = k % 2 == 0 ? 10 : 14;     // 500..510 nm: σ = 2
            // Zone 1 is given with start above stop and still yields σ 1.
            Settings(v, new Config { ElementsAnalysisConfig = new ElementsAnalysisConfig { IsElAnEnabled = true, L1Start = 310, L1Stop = 300, L2Start = 500, L2Stop = 510 } });
            var g = Graphics.FromImage(new Bitmap(900, 600));
            // Painted twice into an off-screen bitmap; afterwards SigmaPos is 1 and slot 0 holds
            // the zone values.
            v.SpectrumsWindow_Paint(null, new PaintEventArgs(g, new Rectangle(0, 0, 900, 600)));
            v.SpectrumsWindow_Paint(null, new PaintEventArgs(g, new Rectangle(0, 0, 900, 600)));
            System.Func<string, object> field = n => typeof(SpectrumsViewer).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(v);
            Assert.Equal(1, field("SigmaPos"));
            Assert.Equal(1f, ((float[])field("Sigma1"))[0], 2);
            Assert.Equal(2f, ((float[])field("Sigma2"))[0], 2);
            // Sigma holds zone 1 over zone 2: 1 / 2.
            Assert.Equal(0.5f, ((float[])field("Sigma"))[0], 2);
        }
    }
}
