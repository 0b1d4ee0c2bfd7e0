// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class MultiSaveDialog : Form { public TextBox tbSaveTime = new TextBox(); public short SaveTimeInterval; public string SaveMultiLocation; public void LocalizeDlg(UILang l) { } }
}
