// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class ColorMeter : Form { public float ColorX, ColorY, Maximum; public Lambdas Lambdas; public ColoreZone ColoreZone; public event OnColorMeterEventHandle OnColorMeterEvent; public void DrawSpectralPoint(float[] s) { } public void SetZoneMarkUpFile(string p) { } public void LocalizeDlg(UILang l) { } }
}
