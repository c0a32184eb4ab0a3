using UnityEngine;

/// <summary>
/// The device model.
/// </summary>
public class Device
{
    public static iPhoneGeneration generation;
}
