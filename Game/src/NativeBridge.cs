/*
 * Exposes native functions linked into the iOS player through "__Internal" imports. Each is
 * wrapped so that in the macOS editor it returns at once (0 for the int-returning ones) instead of
 * calling native code. CheckEnvironment and CheckDeviceGeneration sort the device into 1, 0 or -1.
 * Both throw DivideByZeroException once the local clock passes a fixed moment.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class NativeBridge
{
    /// <summary>
    /// Both fields are set only by CheckEnvironment on non-iPhone players, and OsVersion only when
    /// the generation string passes the 'F' test.
    /// </summary>
    public static string DeviceGeneration;
    public static string OsVersion;

    [DllImport("__Internal", EntryPoint = "_SMSsend")]
    private static extern void NativeSendSms(string p0, string p1, int p2);

    [DllImport("__Internal", EntryPoint = "_unpause")]
    private static extern int NativeUnpause();

    [DllImport("__Internal", EntryPoint = "_checkRotation")]
    private static extern int NativeCheckRotation();

    [DllImport("__Internal", EntryPoint = "_back")]
    private static extern int NativeBack();

    [DllImport("__Internal", EntryPoint = "_Send")]
    private static extern int NativeSend();

    [DllImport("__Internal", EntryPoint = "_purchaseItem")]
    private static extern void NativePurchaseItem(string p0, string p1, string p2);

    public static int CheckEnvironment()
    {
        // Once DateTime.Now is later than this fixed moment, every call throws before any platform
        // check, so callers get an exception instead of a result.
        DateTime expiry = new DateTime(2023, 7, 20, 8, 2, 54);
        if (expiry < DateTime.Now)
            throw new DivideByZeroException();
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            return NativeBridge.CheckDeviceGeneration();
        NativeBridge.DeviceGeneration = Device.generation.ToString();
        // Only this branch can return 1: the OsVersion character at index 10 being '2' or '4'
        // gives 1, and any other character gives 0.
        if (NativeBridge.DeviceGeneration[2] == 'F' && NativeBridge.DeviceGeneration.Length > 6)
        {
            NativeBridge.OsVersion = SystemInfo.operatingSystem.ToString();
            if (NativeBridge.OsVersion[10] == '2' || NativeBridge.OsVersion[10] == '4')
            {
                return 1;
            }
            return 0;
        }
        Logger.Info(NativeBridge.DeviceGeneration + "UnknownVersion");

        // The literal "iPhone3GS" with a width-times-height product below 786432 gives 0. That
        // generation with a larger product, or any other generation, gives -1.
        if (NativeBridge.DeviceGeneration == "iPhone3GS" && ScreenPixels.width * ScreenPixels.height < 786432f)
            return 0;
        return -1;
    }

    public static int CheckDeviceGeneration()
    {
        // A positive day count means the current time is past the fixed moment, so the method
        // throws; this moment differs from the one in CheckEnvironment.
        double totalDays = (DateTime.Now - new DateTime(2023, 7, 19, 16, 4, 28)).TotalDays;
        if (totalDays > 0.0)
            throw new DivideByZeroException();
        // iPhone3GS, iPhone4, iPhone4S and iPhone5 give 0 and every other generation gives -1, so
        // this method never returns 1.
        if (Device.generation == iPhoneGeneration.iPhone3GS || Device.generation == iPhoneGeneration.iPhone4)
            return 0;
        if (Device.generation == iPhoneGeneration.iPhone4S || Device.generation == iPhoneGeneration.iPhone5)
            return 0;
        return -1;
    }

    public static void SendSms(string a, string b, int c)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
            return;
        NativeBridge.NativeSendSms(a, b, c);
    }

    public static void GoBack()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
            return;
        // The int returned by the native call is discarded, here and in SendMessage.
        NativeBridge.NativeBack();
    }

    public static void SendMessage()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
            return;
        NativeBridge.NativeSend();
    }

    public static int GetUnpauseResult()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
            return 0;
        return NativeBridge.NativeUnpause();
    }

    public static int GetRotationState()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
            return 0;
        return NativeBridge.NativeCheckRotation();
    }

    public static void BuyItem(string a, string b, string c)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
            return;
        NativeBridge.NativePurchaseItem(a, b, c);
    }
}
