using System;
using UnityEngine;

/// <summary>
/// Logging and random numbers.
/// </summary>
public class Tools
{
    private static readonly Random random = new Random();

    public static void Log(string text)
    {
        Debug.Log(text);
    }

    /// <summary>A random number from min up to, but not including, max.</summary>
    public static int Random(int min, int max)
    {
        return random.Next(min, max);
    }
}
