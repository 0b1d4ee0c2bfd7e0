// SKELETON: compile-only placeholder, to be replaced by the real class.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public partial class SpectrumsViewer
    {
        private void InitializeComponent() { SpectrumsWindow = new SpectrumsWindow(); Calibration = new CalibrationPanel(); SpectralLines = new PictureBox(); }
        public void SetMeasurementMode(MouseCursorFunction f) { }
        public void ActualSize() { }
        public void ShowFilmMaterialTheoretical() { }
        public void ShowSubstrateMaterialTheoretical() { }
        public void ShowFilmMaterialMeasured() { }
        public void ShowSubstrateMaterialMeasured() { }
        public void LocalizeModule(UILang l) { }
        private void DrawSpectrumInfo(Graphics g) { }
        private void DrawElementAnalisys(Graphics g) { }
        public void AddCalibrationLine(float l) { }
    }
}
