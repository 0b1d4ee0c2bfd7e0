// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class CalcTemperature : Form { public NumericUpDown numeric_Lfrom = new NumericUpDown(), numeric_Lto = new NumericUpDown(); }
}
