/*
 * Bundles an update mode with four configuration objects (spectrums manager, spectrums window,
 * calibration panel and spectral lines) so one argument carries them all; the constructor stores
 * each reference as given, nulls included.
 */
namespace SOLMERIO
{
    /// <summary>
    /// Unlike OnColorMeterEventArgs, this class does not derive from EventArgs.
    /// </summary>
    public class SpectrumViewerEventArgs
    {
        public SpectrumEventType UpdateMode;
        public SpectrumsManagerConfig SpectrumsManagerConfig;
        public SpectrumsWindowConfig SpectrumsWindowConfig;
        public CalibrationPanelConfig CalibrationPanelConfig;
        public SpectralLinesConfig SpectralsLineConfig;

        public SpectrumViewerEventArgs(SpectrumEventType um, SpectrumsManagerConfig smc, SpectrumsWindowConfig swc, CalibrationPanelConfig cpc, SpectralLinesConfig slc)
        {
            UpdateMode = um;
            SpectrumsManagerConfig = smc;
            SpectrumsWindowConfig = swc;
            CalibrationPanelConfig = cpc;
            SpectralsLineConfig = slc;
        }
    }
}
