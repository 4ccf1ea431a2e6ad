/*
 * Raw cell tokens of the board text, which ReadInput turns into numeric cell scores.
 */
namespace Torvano.SnailBoard
{
    public static class InputCellValues
    {
        public const string FiveTurnStun = "-2";

        public const string Wall = "-1";

        public const string EmptyCell = "0";

        public const string OnePoint = "1";

        public const string TwoPoints = "2";

        public const string FivePoints = "5";
    }
}
