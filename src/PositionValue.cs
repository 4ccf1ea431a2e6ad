/*
 * Bundles a board cell with an integer score so both can be ordered together.
 */
using System.Drawing;

namespace Torvano.SnailBoard
{
    public readonly struct PositionValue
    {
        public readonly Point Position;

        public readonly int Value;

        public PositionValue(Point position, int value)
        {
            Position = position;
            Value = value;
        }
    }
}
