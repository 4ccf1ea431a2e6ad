/*
 * Orders position-score pairs from high to low: score first, then X, then Y, all descending, by
 * calling CompareTo with y before x.
 */
using System.Collections.Generic;

namespace Torvano.SnailBoard
{
    public class PositionValueComparer : IComparer<PositionValue>
    {
        public int Compare(PositionValue x, PositionValue y)
        {
            int result = y.Value.CompareTo(x.Value);
            if (result != 0)
            {
                return result;
            }

            result = y.Position.X.CompareTo(x.Position.X);
            if (result != 0)
            {
                return result;
            }

            // Pairs equal in all three fields compare as 0, so a SortedSet keeps only one of them.
            return y.Position.Y.CompareTo(x.Position.Y);
        }
    }
}
