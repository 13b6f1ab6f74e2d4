/*
 * Builds every digit string of the requested length over the given digits, with repeats allowed
 * and a leading zero excluded. Each string is filed under a key made of its digits sorted
 * ascending, so callers read the groups from GroupedPermutations after one generation call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Program{
      class PermutationGenerator
{
    public Dictionary<string, List<int[]>> GroupedPermutations { get; private set; }
    private HashSet<string> uniquePermutations;

    public PermutationGenerator()
    {
        GroupedPermutations = new Dictionary<string, List<int[]>>();
        uniquePermutations = new HashSet<string>();
    }

    public void GeneratePermutations(int[] digits, int length)
    {
        // One buffer is reused for the whole recursion; with ten digits and length 4 it visits
        // 10^4 strings and keeps the 9000 without a leading zero.
        GeneratePermutations(digits, new int[length], 0);
    }

    private void GeneratePermutations(int[] digits, int[] current, int index)
    {
        if (index == current.Length)
        {
            if (current[0] != 0) // Skip numbers with a leading zero
            {
                AddPermutation(current);
            }
            return;
        }

        for (int i = 0; i < digits.Length; i++)
        {
            current[index] = digits[i];
            GeneratePermutations(digits, current, index + 1);
        }
    }

    private void AddPermutation(int[] permutation)
    {
        string key = string.Concat(permutation.OrderBy(x => x));
        string permutationString = string.Join("", permutation);

        // uniquePermutations stops the same string from being added twice if generation runs again
        // on this instance.
        if (!uniquePermutations.Contains(permutationString))
        {
            uniquePermutations.Add(permutationString);

            if (!GroupedPermutations.ContainsKey(key))
            {
                GroupedPermutations[key] = new List<int[]>();
            }

            // The copy is needed because the recursion overwrites the shared buffer on its next
            // step; e.g. [3,1,0,1] is stored under "0113" as its own array.
            GroupedPermutations[key].Add((int[])permutation.Clone());
        }
    }

    public void PrintGroupedPermutations()
    {
        foreach (var group in GroupedPermutations)
        {
            Console.WriteLine("Group: " + group.Key);
            foreach (var permutation in group.Value)
            {
                Console.WriteLine(string.Join("", permutation));
            }
            Console.WriteLine();
        }
    }
}
}
