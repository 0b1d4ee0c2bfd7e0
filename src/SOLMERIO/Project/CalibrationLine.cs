/*
 * Pairs a PxNum integer with a float WaveLength; the parameterless constructor leaves both at
 * zero, the other sets them directly.
 */
namespace SOLMERIO
{
    public class CalibrationLine
    {
        public int PxNum;
        public float WaveLength;

        public CalibrationLine()
        {
        }

        public CalibrationLine(int pxNum, float waveLength)
        {
            PxNum = pxNum;
            WaveLength = waveLength;
        }
    }
}
