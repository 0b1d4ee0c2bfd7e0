/*
 * Works the settings dialogs and two custom controls as a user would. Press shows a dialog, clicks
 * a named button and returns the caption of any modal box the click opened. Click raises a
 * control's protected OnClick directly. The checks cover what OK leaves in Value, DialogResult or
 * the interval field.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SOLMERIO.Tests
{
    public class DialogTests
    {
        // Shows the dialog and clicks one of its buttons as the user would; returns the caption of a
        // message box the click opened (closing it), or null.
        static string Press(Form f, string button)
        {
            string caption = null;
            f.Show();
            // A Windows Forms timer ticks on the UI thread, so it still fires inside the modal
            // loop that a message box opened from PerformClick runs. The first modal form other
            // than f is recorded and closed, which ends that loop.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form o in Application.OpenForms)
                    if (o != f && o.Modal) { caption = o.Text; t.Stop(); o.Close(); return; }
            };
            t.Start();
            ((Button)f.Controls.Find(button, true)[0]).PerformClick();
            // The timer stops once the click returns, so a click that opened nothing leaves
            // caption null.
            t.Stop();
            return caption;
        }

        static SetSensitivityDialog Sensitivity()
        {
            var d = new SetSensitivityDialog();
            // Preset fields are in milliseconds; btnBase4 picks the fourth, 50.
            d.tbBase1Value.Text = "1"; d.tbBase2Value.Text = "5"; d.tbBase3Value.Text = "10";
            d.tbBase4Value.Text = "50"; d.tbBase5Value.Text = "100";
            return d;
        }

        [Fact]
        public void SensitivityFromTheDeviceIsWhatOkSendsBack()
        {
            var d = Sensitivity();
            // A value set from the device passes through OK unchanged.
            d.SetSensetivityValue(2500f);
            Assert.Null(Press(d, "btnOk"));
            Assert.Equal(DialogResult.OK, d.DialogResult);
            Assert.Equal(2500f, d.Value);
        }

        [Fact]
        public void SensitivityPresetInMsBecomesTheValueInUs()
        {
            var d = Sensitivity();
            Press(d, "btnBase4");
            Press(d, "btnOk");
            // 50 ms × 1000 = 50000 µs.
            Assert.Equal(50000f, d.Value);
        }

        [Fact]
        public void TemperatureOkParsesTheEntry()
        {
            var d = new SetTemperatureDialog();
            // Written with the current culture's decimal separator, so the text matches the
            // culture the dialog runs in.
            d.tbValue.Text = (-12.5f).ToString();
            Assert.Null(Press(d, "btnOk"));
            Assert.Equal(DialogResult.OK, d.DialogResult);
            Assert.Equal(-12.5f, d.Value);
        }

        [Fact]
        public void TemperatureEmptyEntryShowsTheDialogsOwnErrorInItsLanguage()
        {
            var d = new SetTemperatureDialog();
            d.LocalizeDlg(UILang.Rus);
            d.tbValue.Text = "";
            // After LocalizeDlg(UILang.Rus) the error box's caption is in Russian, and the dialog
            // does not end with OK.
            Assert.Equal("Ошибка", Press(d, "btnOk"));
            Assert.NotEqual(DialogResult.OK, d.DialogResult);
        }

        [Fact]
        public void MultiSaveOkTakesTheIntervalInSeconds()
        {
            var d = new MultiSaveDialog();
            d.tbSaveTime.Text = "15";
            Press(d, "btnOk");
            Assert.Equal(DialogResult.OK, d.DialogResult);
            // The text 15 becomes a short value of 15 seconds.
            Assert.Equal((short)15, d.SaveTimeInterval);
        }

        /// <summary>
        /// Invokes the protected OnClick by reflection, which raises Click without any mouse input.
        /// </summary>
        static void Click(Control c) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        [Fact]
        public void SelectorClickFlipsCheckedBeforeClickHandlersRun()
        {
            var s = new Selector();
            bool seen = false;
            // The handler records Checked as it is when Click fires; true shows the toggle runs
            // before subscribers.
            s.Click += (o, e) => seen = s.Checked;
            Click(s);
            Assert.True(seen);
        }

        [Fact]
        public void RadioUnCheckedClears()
        {
            var r = new Radio { Checked = true };
            r.UnChecked();
            Assert.False(r.Checked);
        }
    }
}
