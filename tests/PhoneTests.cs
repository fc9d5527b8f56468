/*
 * Calls the phone bridge directly, without starting the game, and checks that each call is logged
 * and what the ad callbacks do.
 */
using System;
using Xunit;

public class PhoneTests : Play
{
    [Fact]
    public void CallsReachThePhoneAndAdEventsRunTheirCallback()
    {
        Constant phone = Constant.GetInstance;
        phone.pay(3);
        phone.openVideo(2);
        phone.openBanner();
        Assert.Equal(0, phone.getStatus());
        Assert.False(phone.getReward());
        Assert.Null(phone.getChannel());
        Assert.Contains("currentActivity.pay(3)", log.ToString());
        Assert.Contains("openVideo(2)", log.ToString());
        Assert.Contains("getChannel()", log.ToString());
        int calls = 0;
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Skin, () => calls++);
        Assert.Equal(1, calls);
        // A Skin ad event runs its callback at once; a Greens event with no callback throws.
        Assert.Throws<Exception>(() => AndroidTool.single.CallAdEvent(AndroidToolEnum.Greens, null));
    }
}
