/*
 * Chooses one move for the player on a square board read from input.txt and prints it as a
 * direction word. ReadInput fills the static fields with the positions, the turn number and the
 * cell scores, and every other method reads them. Main takes an adjacent cell worth points at
 * once. Otherwise it searches a fixed number of steps ahead from each open neighbour in parallel,
 * ranks the score lists with IsBetterThan, and falls back to the best neighbour when no turns
 * remain. X is the board row and Y the column, so Direction names are translated before printing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Nito.Collections;

namespace Torvano.SnailBoard
{
    internal class Program
    {
        /// <summary>
        /// Row (X) and column (Y) of the player, from the first input line.
        /// </summary>
        private static Point _playerPosition;

        private static Point _opponentPosition;

        /// <summary>
        /// Turn number from the third input line; the search looks at most 99 minus this many steps
        /// ahead.
        /// </summary>
        private static int _currentTurn;

        /// <summary>
        /// Score of each recognised cell: -5 for a stun, int.MinValue for a wall, otherwise the
        /// token's number.
        /// </summary>
        private static Dictionary<Point, int> _initialBoardValues;

        private static Dictionary<Point, int> _adjustedBoardValues;

        /// <summary>
        /// Holds only the cells scoring 1, 2 or 5.
        /// </summary>
        private static Dictionary<Point, int> _positiveValues;

        private static int _boardSize;

        private static void ReadInput()
        {
            var input = File.ReadAllLines("input.txt");
            var row = input[0].Split();
            _playerPosition = new Point(int.Parse(row[0]), int.Parse(row[1]));
            row = input[1].Split();
            _opponentPosition = new Point(int.Parse(row[0]), int.Parse(row[1]));
            _currentTurn = int.Parse(input[2]);

            _boardSize = input.Length - 4;
            _initialBoardValues = new Dictionary<Point, int>();
            _adjustedBoardValues = new Dictionary<Point, int>();
            _positiveValues = new Dictionary<Point, int>();

            var positiveValueOrder = new SortedSet<PositionValue>(new PositionValueComparer());
            for (var x = 0; x < _boardSize; x++)
            {
                // File row x fills cells (x, 0) to (x, size - 1); tokens must be separated by
                // single spaces to line up with y.
                row = input[x + 4].Split(' ');
                for (var y = 0; y < _boardSize; y++)
                {
                    switch (row[y])
                    {
                        // A stun costs 5 on first entry, on top of the 1 per step charged in
                        // CalculatePathValue.
                        case InputCellValues.FiveTurnStun:
                            _initialBoardValues[new Point(x, y)] = -5;
                            break;
                        case InputCellValues.Wall:
                            // int.MinValue is the wall sentinel that GetPossibleMovesFromPosition
                            // filters on.
                            _initialBoardValues[new Point(x, y)] = int.MinValue;
                            break;
                        case InputCellValues.EmptyCell:
                            _initialBoardValues[new Point(x, y)] = 0;
                            break;
                        case InputCellValues.OnePoint:
                            {
                                _initialBoardValues[new Point(x, y)] = 1;
                                _positiveValues[new Point(x, y)] = 1;
                                break;
                            }

                        case InputCellValues.TwoPoints:
                            {
                                _initialBoardValues[new Point(x, y)] = 2;
                                _positiveValues[new Point(x, y)] = 2;
                                break;
                            }

                        case InputCellValues.FivePoints:
                            {
                                _initialBoardValues[new Point(x, y)] = 5;
                                _positiveValues[new Point(x, y)] = 5;
                                break;
                            }
                    }
                }
            }
        }

        private static async Task Main(string[] args)
        {
            ReadInput();
            // Needs at least one open neighbour, or the Max below throws
            // InvalidOperationException.
            var potentialMoves = GetPossibleMovesFromPosition(_playerPosition);

            // Move to adjacent position with max value, if exists
            // Won't work at the end because stuns, but should still mostly save time
            var maxAdjacent = potentialMoves.Max(x => _initialBoardValues[x.NewPosition]);
            // With several equal positive neighbours, the first in Up, Down, Left, Right order is
            // taken.
            if (maxAdjacent > 0)
            {
                var adjacentMoves = potentialMoves.Where(x => _initialBoardValues[x.NewPosition] == maxAdjacent)
                    .ToArray();
                // Up and Down change Y, the column, so they print as left and right; Left and
                // Right change X, the row, and print as up and down.
                switch (adjacentMoves[0].Direction)
                {
                    case Direction.Up:
                        {
                            Console.WriteLine("left");
                            return;
                        }

                    case Direction.Down:
                        {
                            Console.WriteLine("right");
                            return;
                        }

                    case Direction.Left:
                        {
                            Console.WriteLine("up");
                            return;
                        }

                    case Direction.Right:
                        {
                            Console.WriteLine("down");
                            return;
                        }
                }
            }

            // For example, turn 95 gives maxTurns 4 and depth 4, while turn 20 gives depth 9.
            var maxTurns = 99 - _currentTurn;
            var depth = Math.Min(maxTurns, 9);
            // Runs once; whenever maxTurns is positive, the body prints and returns, because every
            // key is one of the four moving directions.
            for (var z = 0; z < 1; z++)
            {
                if (maxTurns > 0)
                {
                    var tasks = new List<Task>();
                    // Each task writes a different Direction key, so the concurrent dictionary
                    // only has to handle simultaneous inserts.
                    var moves = new ConcurrentDictionary<Direction, List<int>>();
                    for (var index = 0; index < potentialMoves.Count; index++)
                    {
                        var move = potentialMoves[index];
                        // Each task gets its own Deque because SinglePlayerMax adds and removes
                        // cells on the path while backtracking. move is declared inside the loop,
                        // so each lambda captures its own Move.
                        tasks.Add(
                            Task.Run(
                                () => moves[move.Direction] = SinglePlayerMax(move.NewPosition, new Deque<Point>(depth), depth)));
                    }

                    await Task.WhenAll(tasks);

                    // Equal score lists keep whichever entry comes first in enumeration, and
                    // ConcurrentDictionary does not define that order.
                    var maxMove = moves.First();
                    foreach (var move in moves)
                    {
                        if (move.Value.IsBetterThan(maxMove.Value))
                        {
                            maxMove = move;
                        }
                    }

                    switch (maxMove.Key)
                    {
                        case Direction.Up:
                            {
                                Console.WriteLine("left");
                                return;
                            }

                        case Direction.Down:
                            {
                                Console.WriteLine("right");
                                return;
                            }

                        case Direction.Left:
                            {
                                Console.WriteLine("up");
                                return;
                            }

                        case Direction.Right:
                            {
                                Console.WriteLine("down");
                                return;
                            }
                    }
                }
            }

            // Reached only when maxTurns is zero or negative, that is, from turn 99 on.
            Fallback();
        }

        /// <summary>
        /// Picks the neighbour with the highest score, walls included. OrderByDescending is stable,
        /// so ties resolve in the order up, down, left, right. Here the names already match the
        /// printed screen directions.
        /// </summary>
        private static void Fallback()
        {
            var left = _initialBoardValues[new Point(_playerPosition.X, _playerPosition.Y - 1)];
            var right = _initialBoardValues[new Point(_playerPosition.X, _playerPosition.Y + 1)];
            var up = _initialBoardValues[new Point(_playerPosition.X - 1, _playerPosition.Y)];
            var down = _initialBoardValues[new Point(_playerPosition.X + 1, _playerPosition.Y)];

            var bestDirection = new[] { (up, "up"), (down, "down"), (left, "left"), (right, "right") }
                .OrderByDescending(x => x.Item1)
                .First()
                .Item2;
            Console.Write(bestDirection);
        }

        /// <summary>
        /// Returns the running score after each cell in path order. Each step costs 1, and a cell's
        /// score is added only on its first visit. For example, cells worth 1, then 0, then the
        /// first cell again give [0, -1, -2].
        /// </summary>
        private static List<int> CalculatePathValue(Deque<Point> path)
        {
            var val = 0;
            var posVisited = new HashSet<Point>(path.Count);
            var pathVals = new List<int>(path.Count);
            foreach (var position in path)
            {
                val--;
                if (!posVisited.Contains(position))
                {
                    posVisited.Add(position);
                    val += _initialBoardValues[position];
                }

                pathVals.Add(val);
            }

            return pathVals;
        }

        /// <summary>
        /// Depth-first search over every sequence of depth further steps, skipping walls and
        /// allowing revisits. It returns the best score list by IsBetterThan. With four open
        /// neighbours at every cell and depth 9, that is 4^9 = 262,144 scored paths per starting
        /// move.
        /// </summary>
        private static List<int> SinglePlayerMax(Point currentPosition, Deque<Point> path, int depth)
        {
            // path holds the cells from the search start to here; each return removes this cell
            // again, so the caller sees path unchanged.
            path.AddToBack(currentPosition);
            if (depth == 0)
            {
                var result = CalculatePathValue(path);
                path.RemoveFromBack();
                return result;
            }

            var potentialMoves = GetPossibleMovesFromPosition(currentPosition);
            // Reads [0] without a check, so the cell needs an open neighbour. Seeding the best
            // with the first option lets later ties keep it.
            var maxPath = SinglePlayerMax(potentialMoves[0].NewPosition, path, depth - 1);
            // Go through all positions
            for (var index = 1; index < potentialMoves.Count; index++)
            {
                var currentPath = SinglePlayerMax(
                    potentialMoves[index].NewPosition,
                    path,
                    depth - 1);
                if (currentPath.IsBetterThan(maxPath))
                {
                    maxPath = currentPath;
                }
            }

            path.RemoveFromBack();
            return maxPath;
        }

        /// <summary>
        /// Lists the non-wall neighbours in Up, Down, Left, Right order, and the tie-breaking in
        /// Main and SinglePlayerMax depends on that order. All four neighbours must be keys in
        /// _initialBoardValues, or the lookup throws KeyNotFoundException.
        /// </summary>
        private static List<Move> GetPossibleMovesFromPosition(Point position)
        {
            var potentialMoves = new List<Move>();
            var newPoint = new Point(position.X, position.Y - 1);
            if (_initialBoardValues[newPoint] != int.MinValue)
            {
                potentialMoves.Add(new Move(newPoint, Direction.Up));
            }

            newPoint = new Point(position.X, position.Y + 1);
            if (_initialBoardValues[newPoint] != int.MinValue)
            {
                potentialMoves.Add(new Move(newPoint, Direction.Down));
            }

            newPoint = new Point(position.X - 1, position.Y);
            if (_initialBoardValues[newPoint] != int.MinValue)
            {
                potentialMoves.Add(new Move(newPoint, Direction.Left));
            }

            newPoint = new Point(position.X + 1, position.Y);
            if (_initialBoardValues[newPoint] != int.MinValue)
            {
                potentialMoves.Add(new Move(newPoint, Direction.Right));
            }

            return potentialMoves;
        }
    }
}
