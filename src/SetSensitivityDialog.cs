// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class SetSensitivityDialog : Form { public float Value; public TextBox tbBase1Value = new TextBox(), tbBase2Value = new TextBox(), tbBase3Value = new TextBox(), tbBase4Value = new TextBox(), tbBase5Value = new TextBox(); public void SetSensetivityValue(float v) { Value = v; } public void LocalizeDlg(UILang l) { } }
}
