/*
 * Tests the board program in two ways. Three tests write a board into input.txt, run the built
 * program as a separate dotnet process and check the one word it prints. The other two call
 * IsBetterThan and PositionValueComparer directly. Each Run call gets its own temporary folder, so
 * no test reads another test's input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Xunit;

namespace Torvano.SnailBoard.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Writes input.txt into a fresh folder, starts the built program there as a user does and
        /// returns the trimmed word it printed.
        /// </summary>
        private static string Run(string input)
        {
            // The program is started with this folder as its working directory, so it must read
            // input.txt from its current directory.
            var folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "input.txt"), input);
            var start = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = folder,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // The program's dll is expected in the test assembly's output folder, and dotnet runs
            // it from that path.
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Torvano.SnailBoard.dll"));
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEnd();
            var error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            // The folder is deleted before the exit code is checked, so it is removed even when
            // the assertion fails.
            Directory.Delete(folder, true);
            // If the exit code is nonzero, the assertion message is the program's standard error,
            // which shows why the run failed.
            Assert.True(process.ExitCode == 0, error);
            return output.Trim();
        }

        [Fact]
        public void GreedyMoveTakesTheBestPositiveNeighbour()
        {
            // Each board text has three header lines and a blank line, then a square grid whose
            // outer ring is all -1.
            var input = "1 3\n3 3\n10\n\n" +
                "-1 -1 -1 -1 -1\n" +
                "-1 0 1 0 -1\n" +
                "-1 0 0 5 -1\n" +
                "-1 0 0 0 -1\n" +
                "-1 -1 -1 -1 -1\n";

            Assert.Equal("down", Run(input));
        }

        [Fact]
        public void SearchMovesTowardAFarPositiveCell()
        {
            var input = "1 4\n5 1\n10\n\n" +
                "-1 -1 -1 -1 -1 -1 -1\n" +
                "-1 0 0 0 0 0 -1\n" +
                "-1 0 0 0 0 0 -1\n" +
                "-1 0 0 0 0 0 -1\n" +
                "-1 0 0 0 5 0 -1\n" +
                "-1 0 0 0 0 0 -1\n" +
                "-1 -1 -1 -1 -1 -1 -1\n";

            Assert.Equal("down", Run(input));
        }

        [Fact]
        public void LastTurnFallsBackToTheBestNeighbour()
        {
            var input = "1 2\n3 3\n99\n\n" +
                "-1 -1 -1 -1 -1\n" +
                "-1 -2 0 -1 -1\n" +
                "-1 0 0 0 -1\n" +
                "-1 0 0 0 -1\n" +
                "-1 -1 -1 -1 -1\n";

            Assert.Equal("down", Run(input));
        }

        [Fact]
        public void IsBetterThanDecidesOnTheLastTotalThenEarlierOnes()
        {
            // From these cases, the lists are compared from the last element backward and the
            // first difference decides. For example, { 4, 0, 2 } against { -1, -3, 2 } ties on 2
            // and then wins because 0 is greater than -3.
            Assert.True(new List<int> { -1, -2, 3 }.IsBetterThan(new List<int> { 4, 3, 2 }));
            Assert.False(new List<int> { 4, 3, 2 }.IsBetterThan(new List<int> { -1, -2, 3 }));
            Assert.True(new List<int> { 4, 0, 2 }.IsBetterThan(new List<int> { -1, -3, 2 }));
            Assert.True(new List<int> { 4, 0, 2 }.IsBetterThan(new List<int> { -1, 0, 2 }));
            Assert.False(new List<int> { -1, 0, 2 }.IsBetterThan(new List<int> { 4, 0, 2 }));
            // Equal lists are not better than each other.
            Assert.False(new List<int> { 1, 0, 2 }.IsBetterThan(new List<int> { 1, 0, 2 }));
        }

        [Fact]
        public void PositionValueComparerOrdersByValueThenXThenYDescending()
        {
            var comparer = new PositionValueComparer();
            var sorted = new List<PositionValue>
            {
                new PositionValue(new Point(1, 1), 1),
                new PositionValue(new Point(1, 2), 5),
                new PositionValue(new Point(2, 1), 5),
                new PositionValue(new Point(1, 3), 5)
            };
            sorted.Sort(comparer);

            // The larger value comes first. Among the three entries with value 5, the larger X
            // comes first, and among X = 1, the larger Y comes first.
            Assert.Equal(
                new[] { new Point(2, 1), new Point(1, 3), new Point(1, 2), new Point(1, 1) },
                sorted.ConvertAll(x => x.Position));
            Assert.Equal(0, comparer.Compare(sorted[0], sorted[0]));
        }
    }
}
