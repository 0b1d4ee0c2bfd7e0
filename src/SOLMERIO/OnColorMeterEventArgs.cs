/*
 * Event payload pairing a ColorMeterEventType with a MarkUpFile string; the constructor fills both
 * public fields, which stay writable afterward.
 */
using System;

namespace SOLMERIO
{
    public class OnColorMeterEventArgs : EventArgs
    {
        public ColorMeterEventType ColorMeterEventType;
        public string MarkUpFile;

        public OnColorMeterEventArgs(ColorMeterEventType type, string markUpFile)
        {
            ColorMeterEventType = type;
            MarkUpFile = markUpFile;
        }
    }
}
