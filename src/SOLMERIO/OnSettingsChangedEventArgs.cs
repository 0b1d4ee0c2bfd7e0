/*
 * Event arguments carrying a Config; the empty constructor leaves cfg null until a caller assigns
 * it.
 */
using System;

namespace SOLMERIO
{
    public class OnSettingsChangedEventArgs:EventArgs
    {
        public Config cfg;
        public OnSettingsChangedEventArgs()
        {

        }
    }
}
