/*
 * Runs the host against an AxlDaliModule built from an address list, checking status replies in
 * arrState, error counts for unanswered addresses, request pacing and shutdown.
 */
using System.Collections.Generic;
using System.Iec61131Lib;
using System.Runtime.CompilerServices;
using ProConOS_eCLR;
using Runtime;
using Xunit;

public class StateTests
{
    [Fact]
    public void Status_OfLitAndDarkGearLandsInArrState_AnEmptyAddressCountsErrors()
    {
        var module = new AxlDaliModule("0,1");
        module.Lines[0][0].Level = 200;
        var host = new Host(module);
        var main = STD_RES.Main;
        main.xActivate = true;
        main.State_xActivate = true;
        main.DALI_State.iDelay = 50;
        host.Run(35);
        // Gear 0 at level 200 gives 0x04, dark gear 1 gives 0x00, and address 2, not in the list,
        // gives 0xFF and adds one error.
        Assert.Equal(new byte[] { 0x04, 0x00, 0xFF }, new[] { main.arrState.Anchor, Unsafe.Add(ref main.arrState.Anchor, 1), Unsafe.Add(ref main.arrState.Anchor, 2) });
        Assert.Equal(1, Unsafe.Add(ref main.DALI_State.arrErrorCounter.Anchor, 2));
        Assert.Equal(0, Unsafe.Add(ref main.DALI_State.arrErrorCounter.Anchor, 1));
    }

    [Fact]
    public void Requests_AreTDelayApart_AndStopWhenDeactivated_AfterTheirAnswer()
    {
        var host = new Host(new AxlDaliModule("0"));
        var main = STD_RES.Main;
        main.xActivate = true;
        main.State_xActivate = true;
        var posts = new List<uint>();
        // step holds the previous cycle's iStep, so a time is logged only on a 0 to 1 edge.
        for (short step = 0; posts.Count < 2; step = main.DALI_State.iStep)
        {
            host.Run(1);
            if (main.DALI_State.iStep == 1 && step == 0) posts.Add(PlcClock.Milliseconds);
        }
        Assert.Equal(0x0390, main.udtDaliMailBox.wCommand);
        Assert.InRange(posts[1] - posts[0], 1000u, 1050u);

        main.State_xActivate = false;
        host.Run(1);
        Assert.False(main.DALI_State.xActive);
        // Over 300 more cycles no request is sent, and iCheckDeviceNo stays at 1.
        host.Run(300);
        Assert.Equal(0, main.DALI_State.iStep);
        Assert.False(main.udtDaliMailBox.xNewData);
        Assert.Equal(1, main.DALI_State.iCheckDeviceNo);
    }
}
