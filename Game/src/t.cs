using UnityEngine;

/// <summary>
/// The device model.
/// </summary>
public class t
{
    public static iPhoneGeneration a;
}
