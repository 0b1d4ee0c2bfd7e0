// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class MultiThresholdDialog : Form { public TextBox tbThresholdLevel = new TextBox(); public void LocalizeDlg(UILang l) { } }
}
