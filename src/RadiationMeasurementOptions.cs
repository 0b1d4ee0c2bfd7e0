// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public class RadiationMeasurementOptions : Form { public RadioButton extract_radio_1 = new RadioButton(), extract_radio_2 = new RadioButton(), extract_radio_linear = new RadioButton(), extract_radio_spline = new RadioButton(), calc_radio_vinn = new RadioButton(); public NumericUpDown extract_numeric_1 = new NumericUpDown(), extract_numeric_2 = new NumericUpDown(), calc_numeric_from = new NumericUpDown(), calc_numeric_to = new NumericUpDown(), calc_numeric_minI = new NumericUpDown(), fit_numeric_initT = new NumericUpDown(), fit_numeric_initM = new NumericUpDown(), fit_numeric_iterations = new NumericUpDown(), fit_numeric_minErr = new NumericUpDown(), fit_numeric_asym = new NumericUpDown(); public CheckBox calc_check_extract = new CheckBox(), calc_check_draw = new CheckBox(), calc_check_ask = new CheckBox(), fit_check_continue = new CheckBox(), fit_check_asym = new CheckBox(); }
}
