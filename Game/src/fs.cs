using System;
using UnityEngine;

/// <summary>
/// Logging and random numbers.
/// </summary>
public class fs
{
    private static readonly Random random = new Random();

    public static void h(string text)
    {
        Debug.Log(text);
    }

    /// <summary>A random number from a up to, but not including, b.</summary>
    public static int q(int a, int b)
    {
        return random.Next(a, b);
    }
}
