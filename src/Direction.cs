/*
 * Names the four single-cell steps a move can take, plus None.
 */
namespace Torvano.SnailBoard
{
    public enum Direction
    {
        None,
        Up,
        Down,
        Left,
        Right
    }
}
