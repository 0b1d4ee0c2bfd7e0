/*
 * Sorts State objects by the integer in the trailing run of digits of their Name, so names order
 * numerically rather than as text.
 */
using System.Collections.Generic;

namespace SOLMERIO
{
    /// <summary>
    /// Description of ElementSorter.
    /// </summary>
    public class ElementSorter : System.Collections.Generic.IComparer<State>
    {
        public int Compare(State lhs, State rhs)
        {
            // Stripping the trailing digits gives the prefix length; for "s10" that is 1, which
            // leaves "10".
            int nl = int.Parse(lhs.Name.Substring(lhs.Name.TrimEnd("0123456789".ToCharArray()).Length));
            int nr = int.Parse(rhs.Name.Substring(rhs.Name.TrimEnd("0123456789".ToCharArray()).Length));
            if (nl < nr) {
                    return -1;
            }
            if (nl > nr) {
                return 1;
            }
            return 0;
        }

    }
}
