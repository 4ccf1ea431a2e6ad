/*
 * Ranks two score lists of equal length by their last entries, falling back to earlier entries
 * only when those are equal.
 */
using System.Collections.Generic;

namespace Torvano.SnailBoard
{
    public static class Extensions
    {
        public static bool IsBetterThan(this List<int> left, List<int> right)
        {
            int lastIndex;
            // Walks back from the end; identical lists return false, so a tie never displaces the
            // current best.
            for (lastIndex = left.Count - 1; left[lastIndex] == right[lastIndex]; lastIndex--)
            {
                if (lastIndex == 0)
                {
                    return false;
                }
            }

            return left[lastIndex] > right[lastIndex];
        }
    }
}
