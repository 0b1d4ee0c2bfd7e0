// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class MaterialN : Form { public float n; public bool selected; public MaterialN(float n) { this.n = n; } public void N_Update() { } }
}
