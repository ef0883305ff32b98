/*
 * Adds an in-place Fisher–Yates shuffle to any IList, using one Random instance shared by every
 * call.
 */
using System;
using System.Collections.Generic;

public static class Extensions
{
    private static readonly Random rng = new Random();

    public static void Shuffle<T>(this IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
}
