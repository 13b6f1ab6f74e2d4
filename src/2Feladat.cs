/*
 * Finds the start value below a limit whose Collatz sequence needs the most steps to reach 1,
 * reusing step counts cached in a static dictionary that keeps its entries between calls.
 */
using System;
using System.Collections.Generic;

namespace Program{
    class Sorozat
    {
        private static Dictionary<long, int> memo = new Dictionary<long, int>();

        private static int CollatzLength(long n)
        {
            long startValue = n;
            int length = 0;

            // The loop stops early at any cached value: for 8, one step reaches 4, which is cached
            // as 2 steps, so the result is 1+2=3.
            while (n != 1 && !memo.ContainsKey(n))
            {
                if (n % 2 == 0)
                    n = n / 2;
                else
                    n = (3 * n) + 1;

                length++;
            }

            if (memo.ContainsKey(n))
                length += memo[n];

            // Only the start value is cached, not the values passed on the way, so the ascending
            // calls in ComputeCollatz find every smaller start already stored.
            memo[startValue] = length;

            return length;
        }

        public static void CollatzLengthWithPrint(long n)
        {
            while (n != 1)
            {
                if (n % 2 == 0)
                    n = n / 2;
                else
                    n = (3 * n) + 1;
                Console.WriteLine(n);
            }
        }

        public static void ComputeCollatz(int limit)
        {
            int maxLength = 0;
            int maxStartValue = 0;

            for (int i = 1; i < limit; i++)
            {
                int length = CollatzLength(i);
                // Strict comparison keeps the earliest start among equally long sequences.
                if (length > maxLength)
                {
                    maxLength = length;
                    maxStartValue = i;
                }
            }

            Console.WriteLine($"2. feladat megoldás: {maxStartValue}|{maxLength}");
        }
    }
}
