using System;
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
                Console.SetOut(original);
            }
            return writer.ToString().Replace("\r\n", "\n");
        }

        // The test runs in tests/bin/<Configuration>/net10.0, so the code's ../../../forrasok/elek.txt is tests/forrasok/elek.txt.
        private static string Task1(Action action)
        {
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
    }
}
