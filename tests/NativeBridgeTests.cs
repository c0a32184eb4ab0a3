/*
 * Each NativeBridge call runs: the send, back, message and purchase calls return without error,
 * both getters return 0, and both checks throw DivideByZeroException.
 */
using System;
using Xunit;

public class NativeBridgeTests
{
    [Fact]
    public void CallsReachTheDeviceStandInAndTheChecksRefuse()
    {
        NativeBridge.SendSms("123", "text", 1);
        NativeBridge.GoBack();
        NativeBridge.SendMessage();
        NativeBridge.BuyItem("item", "price", "store");
        Assert.Equal(0, NativeBridge.GetUnpauseResult());
        Assert.Equal(0, NativeBridge.GetRotationState());
        Assert.Throws<DivideByZeroException>(() => NativeBridge.CheckEnvironment());
        Assert.Throws<DivideByZeroException>(() => NativeBridge.CheckDeviceGeneration());
    }
}
