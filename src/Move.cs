/*
 * Pairs the neighbouring cell a single step lands on with the direction label that reaches it.
 */
using System.Drawing;

namespace Torvano.SnailBoard
{
    public readonly struct Move
    {
        public readonly Point NewPosition;

        public readonly Direction Direction;

        public Move(Point newPosition, Direction direction)
        {
            NewPosition = newPosition;
            Direction = direction;
        }
    }
}
