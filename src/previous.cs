/*
 * Reads directed contact pairs from a text file and spreads an infection breadth-first through
 * them, building a tree of Virus nodes that records who infected whom and at which step. Contacts,
 * uniquePeople and InfectedPeople are static and shared by the loading and spreading methods, so
 * each spread depends on what earlier calls loaded and marked. Main runs a depth-limited spread
 * from person 2, then a full pass that starts a new tree from every person not yet reached, then
 * the Collatz and digit-group tasks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Program{
    internal class Program{
        /// <summary>
        /// Maps a person to the people they pass the infection to; a line "a b" adds b to a's list
        /// only, so links are one-way.
        /// </summary>
        public static Dictionary<int, List<int>> Contacts = new Dictionary<int, List<int>>();
        public static HashSet<int> InfectedPeople = new HashSet<int>();
        /// <summary>
        /// Kept in the order people first appear in the file; Contains is a linear scan, so loading
        /// time grows quadratically with the number of people.
        /// </summary>
        public static List<int> uniquePeople = new List<int>();
        public static HashSet<int> NewInfectedPeople = new HashSet<int>();

        private static void Main(string[] args)
        {
            Previous();
            ListAllInfectionTreeVoid();
            Sorozat.ComputeCollatz(1000000);
            Feladat3.Feladat_3();
        }
        
        public static void ListAllInfectionTreeVoid()
        {
            string filePath = @"../../../forrasok/elek.txt";
            // Each line must hold at least two space-separated integers; Convert.ToInt32 throws on
            // anything else.
            string[] lines = File.ReadAllLines(filePath);

            foreach (var line in lines)
            {
                var parts = line.Split(' ');
                int person1 = Convert.ToInt32(parts[0]);
                int person2 = Convert.ToInt32(parts[1]);

                if (!uniquePeople.Contains(person1))
                {
                    uniquePeople.Add(person1);
                }

                if (!uniquePeople.Contains(person2))
                {
                    uniquePeople.Add(person2);
                }

                if (Contacts.ContainsKey(person1))
                {
                    Contacts[person1].Add(person2);
                }
                else
                {
                    Contacts[person1] = new List<int> { person2 };
                }
            }

            // Reset infection list
            InfectedPeople.Clear();
            
            int numberOfInfectionTrees = 0;

            // Iterate over all persons to spread the infection
            foreach (var person in uniquePeople)
            {
                // A person reached by an earlier tree is skipped, so each tree holds only people
                // still uninfected, and the tree count depends on file order because links are
                // one-way.
                if (!InfectedPeople.Contains(person))
                {
                    numberOfInfectionTrees++;
                    Virus virus = new Virus(person);
                    // The root is marked before spreading so that a cycle leading back to it
                    // cannot add it as its own descendant.
                    InfectedPeople.Add(person);
                    // int.MaxValue removes the depth limit, so the tree covers everyone reachable
                    // from this root.
                    SpreadBFS(virus, int.MaxValue);
                }
            }

            // Output results
            Console.WriteLine($"Infected people count: {InfectedPeople.Count}");
            Console.WriteLine($"Unique people count: {uniquePeople.Count}");
            Console.WriteLine($"Number of infection trees: {numberOfInfectionTrees}");

            // Check if all unique people are infected
            bool allInfected = uniquePeople.All(person => InfectedPeople.Contains(person));
            Console.WriteLine($"All unique people infected: {allInfected}");

            // If not everyone is infected, find out who is not infected
            if (!allInfected)
            {
                var notInfected = uniquePeople.Where(person => !InfectedPeople.Contains(person)).ToList();
                Console.WriteLine("People not infected:");
                foreach (int person in notInfected)
                {
                    Console.WriteLine(person);
                }
            }
        }
        
      
        public static void Previous()
        {
            string filePath = @"../../../forrasok/elek.txt";
            string[] lines = File.ReadAllLines(filePath);

            foreach (var line in lines)
            {
                var parts = line.Split(' ');
                int person1 = Convert.ToInt32(parts[0]);
                int person2 = Convert.ToInt32(parts[1]);

                if (!uniquePeople.Contains(person1))
                {
                    uniquePeople.Add(person1);
                }

                if (!uniquePeople.Contains(person2))
                {
                    uniquePeople.Add(person2);
                }

                if (Contacts.ContainsKey(person1))
                {
                    Contacts[person1].Add(person2);
                }
                else
                {
                    Contacts[person1] = new List<int> { person2 };
                }
            }

            Virus virus = new Virus(2); // Patient zero ain't in the list. The first one is 2 in the list. So we start with 2.
            InfectedPeople.Clear();
            InfectedPeople.Add(2);

            // With a depth limit of 5, people at depth 5 join the tree but are not expanded, so
            // the tree spans depths 0 to 5.
            SpreadBFS(virus, 5);

            virus.PrintInfectionTree();
            Console.WriteLine(InfectedPeople.Count);
            
            // Counts tree nodes at depths 3 through 10 below person 2; with the limit of 5, only
            // depths 3, 4 and 5 can contribute.
            Console.WriteLine(virus.CountInfectedInDepthRange(3, 10));
            
            Console.WriteLine($"Infected people count: {InfectedPeople.Count}");
            Console.WriteLine($"Unique people count: {uniquePeople.Count}");

            // Check if all unique people are infected
            bool allInfected = uniquePeople.All(person => InfectedPeople.Contains(person));
            Console.WriteLine($"All unique people infected: {allInfected}");

            // If not everyone is infected, find out who is not infected
            if (!allInfected)
            {
                var notInfected = uniquePeople.Where(person => !InfectedPeople.Contains(person)).ToList();
                Console.WriteLine("People not infected:");
                foreach (int person in notInfected)
                {
                    Console.WriteLine(person);
                }
            }
        }

        public static void SpreadBFS(Virus rootVirus, int maxDepth)
        {
            // Each queue entry carries its depth, so the limit check needs no separate level
            // bookkeeping.
            Queue<(Virus virus, int depth)> queue = new Queue<(Virus, int)>();
            queue.Enqueue((rootVirus, 0));

            while (queue.Count > 0)
            {
                var (virus, depth) = queue.Dequeue();

                // Skip spreading once the current depth reaches the maximum allowed depth
                if (depth >= maxDepth)
                    continue;

                if (Contacts.ContainsKey(virus.Name))
                {
                    foreach (var contact in Contacts[virus.Name])
                    {
                        // People are marked when queued, not when dequeued, so each joins the tree
                        // once, under the first node that reaches them at the shallowest depth.
                        if (!InfectedPeople.Contains(contact))
                        {
                            // The depth becomes the node's InfectionTurn; a direct contact of the
                            // root gets 1.
                            Virus newVirus = new Virus(contact, depth + 1);
                            virus.Infect(newVirus);
                            InfectedPeople.Add(contact);
                            queue.Enqueue((newVirus, depth + 1));
                        }
                    }
                }
            }
        }


        public static void Spread(Virus virus, int maxDepth, int currentDepth = 0)
        {
            if (currentDepth >= maxDepth)
            {
                return;
            }

            if (Contacts.ContainsKey(virus.Name))
            {
                foreach (var contact in Contacts[virus.Name])
                {
                    // Both branches add a child and recurse, but only this one marks the person,
                    // so one person can appear at several places in the tree and only maxDepth
                    // ends cycles.
                    if (!InfectedPeople.Contains(contact))
                    {
                        Virus newVirus = new Virus(contact);
                        virus.Infect(newVirus);
                        InfectedPeople.Add(contact);
                        Spread(newVirus, maxDepth, currentDepth + 1);
                    }
                    else
                    {
                        Virus newVirus = new Virus(contact);
                        virus.Infect(newVirus);
                        Spread(newVirus, maxDepth, currentDepth + 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tree node for one person; Parent and Infected link it upward and downward.
    /// </summary>
    public class Virus
    {
        public int Name { get; set; }
        public Virus Parent { get; set; }
        public List<Virus> Infected { get; private set; }
        public int InfectionTurn { get; set; }

        public Virus(int name, int infectionTurn = 0)
        {
            Name = name;
            Infected = new List<Virus>();
            InfectionTurn = infectionTurn;
        }

        public Virus(int name, Virus parent, int infectionTurn = 0) : this(name, infectionTurn)
        {
            Parent = parent;
        }

        /// <summary>
        /// Sets both links at once so Parent and Infected stay consistent.
        /// </summary>
        public void Infect(Virus virus)
        {
            virus.Parent = this;
            Infected.Add(virus);
        }

        public void PrintInfectionTree(string indent = "")
        {
            Console.WriteLine($"{indent}Virus {Name}");
            foreach (var virus in Infected)
            {
                // Each level adds two spaces, so indentation shows depth.
                virus.PrintInfectionTree(indent + "  ");
            }
        }
        
        public void PrintInfectionTreeWithDepth(int maxDepth, int currentDepth = 0, string indent = "")
        {
            // Prints levels 0 through maxDepth inclusive, counted from the node the first call is
            // made on.
            if (currentDepth > maxDepth)
                return;

            Console.WriteLine($"{indent}Virus {Name}");
            foreach (var virus in Infected)
            {
                virus.PrintInfectionTreeWithDepth(maxDepth, currentDepth + 1, indent + "  ");
            }
        }
        
        /// <summary>
        /// Counts this node and its descendants whose depth, counted from the first call's node as
        /// 0, falls in the inclusive range; a root called with minDepth 0 counts itself.
        /// </summary>
        public int CountInfectedInDepthRange(int minDepth, int maxDepth, int currentDepth = 0)
        {
            int count = 0;

            if (currentDepth >= minDepth && currentDepth <= maxDepth)
            {
                count++;
            }

            foreach (var virus in Infected)
            {
                count += virus.CountInfectedInDepthRange(minDepth, maxDepth, currentDepth + 1);
            }

            return count;
        }
    }
}
