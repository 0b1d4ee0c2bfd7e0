/*
 * Checks that resources and form layouts load: each Bitmap or string resource returns a value,
 * every listed form gets a caption and positioned controls, the calculator's spectrum buttons
 * overlap no other button, keypad clicks build an equation, and a language switch rewrites texts
 * on forms that already exist.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SOLMERIO.Tests
{
    public class ResourceTests
    {
        /// <summary>
        /// Searches all descendants and returns the first match; an unknown name throws
        /// IndexOutOfRangeException, since Find then returns an empty array.
        /// </summary>
        static Control C(Control f, string name) => f.Controls.Find(name, true)[0];

        [Fact]
        public void PropertiesResourcesHandOutEveryImageAndString()
        {
            // Resource entries are static non-public properties; only Bitmap and string ones are
            // checked, with the property name as the failure message.
            foreach (var p in typeof(Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
                if (p.PropertyType == typeof(Bitmap) || p.PropertyType == typeof(string))
                    Assert.True(p.GetValue(null) != null, p.Name);
        }

        [Fact]
        public void EachFormTakesItsTextsAndLayoutFromItsResx()
        {
            var main = new MainForm();
            Assert.Equal("&File", main.MainMenuStrip.Items[0].Text);
            Assert.Equal("-", ((StatusStrip)C(main, "ssStatusStrip")).Items["tsslSensetivityValue"].Text);
            Assert.Equal(DockStyle.Fill, C(main, "SpectrumsViewerUnit").Dock);
            foreach (Form f in new Form[] { main, new ASpectAppSettings(), new SpectrumsCalculator(new ASpectProject()), new ElementsTable(), new BBTemperature(), new TransmitParam() })
            {
                Assert.NotEqual("", f.Text);
                foreach (Control c in f.Controls)
                {
                    // Only direct children are checked: an undocked control left at (0, 0) fails,
                    // naming the form and the control.
                    Assert.True(c.Dock != DockStyle.None || c.Location != Point.Empty, f.Name + "." + c.Name);
                    if (c.GetType() == typeof(Label)) Assert.NotEqual("", c.Text);
                }
            }
        }

        [Fact]
        public void CalculatorButtonsEnterTheirTextsAndLeaveRoomForTheSpectrumButtons()
        {
            var ap = new ASpectProject();
            for (int i = 0; i < 12; i++) ap.Spectrums.Add(new Spectrum());
            var sc = new SpectrumsCalculator(ap);
            sc.Show();
            sc.UpdateButtons();
            var all = sc.Controls.OfType<Button>().ToList();
            foreach (var s in all.Where(b => b.Name.StartsWith("btnSpectrum")))
                Assert.DoesNotContain(all, b => b != s && b.Bounds.IntersectsWith(s.Bounds));
            // The keys spell 7,5 × 2; the comma must come out as the decimal point in 7.5.
            foreach (var n in new[] { "btnSeven", "btnComma", "btnFive", "btnMultiplication", "btnTwo" })
                ((Button)C(sc, n)).PerformClick();
            // Elements are ordered by Left, so the check follows their placement on the canvas,
            // not their order in Controls.
            Assert.Equal(new[] { "7.5", "*", "2" }, C(sc, "Canvas").Controls.OfType<EquationElement>().OrderBy(e => e.Left).Select(e => e.Signature));
        }

        [Fact]
        public void RussianSwitchShowsRussianTextsAndEnglishSwitchBringsThemBack()
        {
            var main = new MainForm();
            var lang = (ToolStripDropDownButton)((StatusStrip)C(main, "ssStatusStrip")).Items["toolStripDropDownButton1"];
            // Private fields are read by reflection; renaming one makes GetField return null and
            // the test throw.
            var settings = (Form)typeof(MainForm).GetField("ASpectAppSettingsInstance", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            var temperature = (Form)typeof(MainForm).GetField("SetTemperatureDlgInstance", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            var viewer = C(main, "SpectrumsViewerUnit");
            Func<string> strName = () => (string)typeof(SpectrumsViewer).GetField("strName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
            try
            {
                lang.DropDownItems["russianToolStripMenuItem"].PerformClick();
                Assert.Equal("&Файл", main.MainMenuStrip.Items[0].Text);
                Assert.Equal("Вычитать темновой спектр", C(settings, "lblSubtract").Text);
                Assert.Equal("Требуемая температура, °C", C(temperature, "lblValue").Text);
                Assert.Equal("Имя:", strName());
            }
            finally
            {
                // Placed in finally so English is restored even when a Russian assertion throws.
                lang.DropDownItems["englishToolStripMenuItem"].PerformClick();
            }
            // The same instances, created before both switches, must show English again, so
            // existing controls are rewritten and not only new ones.
            Assert.Equal("&File", main.MainMenuStrip.Items[0].Text);
            Assert.Equal("Subtract dark spectrum", C(settings, "lblSubtract").Text);
            Assert.Equal("Name:", strName());
        }
    }
}
