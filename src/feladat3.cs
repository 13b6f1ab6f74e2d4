/*
 * Lists the four-digit primes, groups them by their sorted digits and counts the digit sets shared
 * by at least six primes. It then repeats the grouping over every four-digit digit string from
 * PermutationGenerator and prints each group that holds at least six primes. Both passes key
 * groups by the digits in ascending order, so numbers that are rearrangements of each other land
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Program
{
    class Feladat3
    {
     public static void Feladat_3()
        {
            
            

            List<int> primes = new List<int>();
            for (int i = 1000; i < 10000; i++)
            {
                if (IsPrime(i)){
                    primes.Add(i);      
                    string sortedDigitsString = string.Join("", GetSortedDigits(i));
                    // Prints each prime with its digits in ascending order, e.g. 1031 as
                    // (1031,0113),.
                    Console.WriteLine($"({i},{sortedDigitsString}),");
                }
                   
            }
            List<int[]> listOfArray = new List<int[]>();
            foreach (var prime in primes)
            {
                var sortedDigits = GetSortedDigits(prime);
                listOfArray.Add(sortedDigits);
            }
            
            // IntArrayComparer makes arrays with equal elements one group key; reference equality
            // would give each array its own group.
            int count = listOfArray.GroupBy(x => x, new IntArrayComparer())
                .Select(g => new { Key = g.Key, Count = g.Count() })
                .Where(kvp => kvp.Count >= 6)
                .Count();
            Console.WriteLine(count);

            // Generate permutations and print the results
            int[] digits = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            int length = 4;
            PermutationGenerator pg = new PermutationGenerator();
            pg.GeneratePermutations(digits, length);
           
            // Group lists hold all digit strings, prime or not; only the number of primes in a
            // group decides whether it passes, and passing groups are printed whole.
            var filteredPermutationGroup = pg.GroupedPermutations
    .Where(group => group.Value.Count(permutation => IsPrime(int.Parse(string.Join("", permutation)))) >= 6)
    .ToList();

            foreach (var group in filteredPermutationGroup)
            {
                Console.WriteLine("Group: " + group.Key);
                
                foreach (var permutation in group.Value)
                {
                    Console.WriteLine(string.Join("", permutation));
                }
                
                Console.WriteLine();
            }
        }

        private static int[] GetSortedDigits(int number)
        {
            string numberStr = number.ToString();
            var digits = numberStr.Select(c => int.Parse(c.ToString())).ToArray();
            // Each character maps to one digit, so 1031 gives [0,1,1,3] after sorting.
            Array.Sort(digits);
            return digits;
        }

        private static bool IsPrime(int number)
        {
            if (number <= 1) return false;
            if (number == 2) return true;
            if (number % 2 == 0) return false;

            // Odd divisors up to floor(sqrt(n)) suffice; for 9 the bound is 3, which divides it.
            int boundary = (int)Math.Floor(Math.Sqrt(number));

            for (int i = 3; i <= boundary; i += 2)
            {
                if (number % i == 0)
                    return false;
            }

            return true;
        }
    }

    class IntArrayComparer : IEqualityComparer<int[]>
    {
        public bool Equals(int[] x, int[] y)
        {
            // Two null arrays compare unequal as well.
            if (x == null || y == null) return false;
            if (x.Length != y.Length) return false;
            for (int i = 0; i < x.Length; i++)
                if (x[i] != y[i]) return false;
            return true;
        }

        public int GetHashCode(int[] obj)
        {
            if (obj == null) return 0;
            unchecked
            {
                int hash = 17;
                foreach (var num in obj)
                {
                    // The combination depends on element order, unchecked lets the product wrap
                    // instead of throwing, and arrays that Equals accepts always get the same
                    // hash.
                    hash = hash * 31 + num;
                }
                return hash;
            }
        }
    }
}
