/*
 * Tests the program's infection spread, Collatz, prime-group and permutation parts by capturing
 * what they print to the Console and comparing it with exact text. Task1 empties the three shared
 * static collections before each infection run, so one test's people and contacts do not carry
 * into the next. Output swaps Console.Out for a StringWriter and then restores it. The last test
 * starts the built program as a separate dotnet process and checks that its four parts appear in
 * order.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The program keeps its state in static fields and prints to the shared Console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    public class ProgramTests
    {
        // Runs an action with Console redirected and returns what it printed, with \n line ends.
        private static string Output(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                // Restoring in finally puts the real Console.Out back even when action throws, so
                // later tests do not write into this test's writer.
                Console.SetOut(original);
            }
            // Turning \r\n into \n lets the expected strings use \n whatever the operating system.
            return writer.ToString().Replace("\r\n", "\n");
        }

        // The test runs in tests/bin/<Configuration>/net10.0, so the code's ../../../forrasok/elek.txt is tests/forrasok/elek.txt.
        private static string Task1(Action action)
        {
            // These collections are static and outlive a test, so without clearing them a second
            // run would count people from the first.
            Program.Contacts.Clear();
            Program.InfectedPeople.Clear();
            Program.uniquePeople.Clear();
            return Output(action);
        }

        [Fact]
        public void PreviousSpreadsFromPersonTwoForFiveRounds()
        {
            string printed = Task1(Program.Previous);

            Assert.Equal(
                "Virus 2\n  Virus 3\n    Virus 4\n      Virus 5\n        Virus 6\n          Virus 7\n  Virus 9\n" +
                "7\n3\nInfected people count: 7\nUnique people count: 10\nAll unique people infected: False\n" +
                "People not infected:\n8\n10\n11\n",
                printed);
        }

        [Fact]
        public void ListAllInfectionTreeVoidCountsTheTreesThatCoverEveryone()
        {
            string printed = Task1(Program.ListAllInfectionTreeVoid);

            Assert.Equal(
                "Infected people count: 10\nUnique people count: 10\nNumber of infection trees: 2\nAll unique people infected: True\n",
                printed);
        }

        [Fact]
        public void CollatzFindsTheLongestChainAndPrintsAChain()
        {
            // 9 is the start below 10 with the longest chain: 9 needs 19 steps to reach 1.
            Assert.Equal("2. feladat megoldás: 9|19\n", Output(() => Sorozat.ComputeCollatz(10)));
            // The chain for 6 is printed without the 6 itself, beginning with its first successor
            // 3.
            Assert.Equal("3\n10\n5\n16\n8\n4\n2\n1\n", Output(() => Sorozat.CollatzLengthWithPrint(6)));
        }

        [Fact]
        public void Feladat3CountsAndPrintsTheGroupsOfAtLeastSixPrimes()
        {
            string printed = Output(Feladat3.Feladat_3);

            Assert.StartsWith("(1009,0019),\n", printed);
            Assert.Contains("(9973,3799),\n42\nGroup: ", printed);
            Assert.Contains("\nGroup: 1478\n1478\n1487\n1748\n", printed);
            Assert.DoesNotContain("Group: 0019\n", printed);
        }

        [Fact]
        public void PermutationGeneratorSkipsLeadingZerosAndRepeats()
        {
            PermutationGenerator pg = new PermutationGenerator();
            // Choosing 2 of {0,1,1} gives "01" from {1,0}, while {0,1} is dropped for its leading
            // zero and the duplicate {1,1} is kept once.
            pg.GeneratePermutations(new[] { 0, 1, 1 }, 2);

            Assert.Equal(new[] { "01", "11" }, pg.GroupedPermutations.Keys);
            Assert.Equal(new[] { new[] { 1, 0 } }, pg.GroupedPermutations["01"]);
            Assert.Equal(new[] { new[] { 1, 1 } }, pg.GroupedPermutations["11"]);
        }

        [Fact]
        public void MainPrintsAllFourPartsInOrderOnTheShippedList()
        {
            // Run as `dotnet run --project src` does: in src/bin/<Configuration>/net10.0, which the project reference builds.
            string folder = AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("src", "bin"));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "Program.dll")
            {
                WorkingDirectory = folder,
                RedirectStandardOutput = true
            };
            using Process process = Process.Start(start);
            // Reading the whole output before WaitForExit keeps a full redirected pipe from
            // blocking the child process.
            string printed = process.StandardOutput.ReadToEnd().Replace("\r\n", "\n");
            process.WaitForExit();

            Assert.Equal(0, process.ExitCode);
            int tree = printed.IndexOf("Virus 2\n  Virus 5\n");
            int trees = printed.IndexOf("\nNumber of infection trees: 4\n");
            int collatz = printed.IndexOf("\n2. feladat megoldás: 837799|524\n(1009,0019),\n");
            int groups = printed.IndexOf("\n42\nGroup: ");
            // tree == 0 requires the output to start with the first infection tree, and printed is
            // passed as the message so a failure shows the full output.
            Assert.True(tree == 0 && tree < trees && trees < collatz && collatz < groups, printed);
        }
    }
}
