/*
 * Event data holding an event kind and an integer index, both public fields set by the
 * constructor.
 */
using System;

namespace SOLMERIO
{
    public class SpectrumsCalculatorEventArgs : EventArgs
    {
       public SpectrumsCalculatorEventType EventType;
       public int Index;
       public SpectrumsCalculatorEventArgs(SpectrumsCalculatorEventType et, int Index)
        {
            this.EventType = et;
            // The parameter shadows the field, so this. selects the field.
            this.Index = Index;
        }

    }
}
