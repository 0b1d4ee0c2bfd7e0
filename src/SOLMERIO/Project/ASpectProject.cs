/*
 * Plain project data holder: a Spectrums list that starts empty rather than null, plus name,
 * location, version and revision numbers.
 */
using System.Collections.Generic;

namespace SOLMERIO
{
    public class ASpectProject
    {
        public List<Spectrum> Spectrums = new List<Spectrum>();
        public string ProjectName;
        public string Location;
        public int Version;
        public int HardwareRevision;
        public int FirmWareRevision;
    }
}
