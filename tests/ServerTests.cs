/*
 * Runs Main through a Host and checks the DALI server from its inputs: activation and the timeout
 * latched when nothing echoes, group on and off, dimming up, scenes and pings. Start activates the
 * server over two cycles and returns the Main that the Host cold-started, so each test begins from
 * zeroed state. With a module, gear levels show which frames reached the line.
 */
using ProConOS_eCLR;
using Runtime;
using Xunit;

public class ServerTests
{
    private static Main Start(Host host)
    {
        STD_RES.Main.xActivate = true;
        host.Run(2);
        return STD_RES.Main;
    }

    [Fact]
    public void Activation_AndLatchedTimeoutWithNoModuleEchoing()
    {
        // With no module the input bytes never change, so no frame is echoed.
        var host = new Host(null);
        var main = Start(host);
        Assert.True(main.DALI_Server.xActive);
        Assert.True(main.udtDaliMailBox.xReady);

        main.xOn = true;
        // After 60 cycles, 600 ms, the mailbox is expected to report wError 1 and drop the request
        // while the server itself is not yet in error.
        host.Run(60);
        Assert.Equal(1, main.udtDaliMailBox.wError);
        Assert.False(main.udtDaliMailBox.xRequest);
        Assert.False(main.DALI_Server.xError);
        // Within 160 more cycles the server must latch an error with diagnosis code 2 and withdraw
        // the mailbox's readiness.
        host.Run(160);
        Assert.True(main.DALI_Server.xError);
        Assert.Equal(2, main.DALI_Server.udtDiag.wDiagCode);
        Assert.False(main.udtDaliMailBox.xReady);

        // Taking xActivate away for a cycle and back for two clears the latched error and readies
        // the mailbox again.
        main.xActivate = false;
        host.Run(1);
        Assert.False(main.DALI_Server.xActive);
        main.xActivate = true;
        host.Run(2);
        Assert.False(main.DALI_Server.xError);
        Assert.Equal(0, main.DALI_Server.wDiagCode);
        Assert.True(main.udtDaliMailBox.xReady);
    }

    [Fact]
    public void GroupOnAndOff_ReachOnlyTheGearOfThatGroup()
    {
        var module = new AxlDaliModule("0,1", "1");
        module.Lines[0][1].Groups = 1 << 3;
        var host = new Host(module);
        var main = Start(host);
        main.bGroupAddress = 3;
        main.xOn = true;
        host.Run(10);
        Assert.Equal(254, module.Lines[0][1].Level);
        Assert.Equal(0, module.Lines[0][0].Level);
        Assert.Equal(0, module.Lines[1][1].Level);
        // xOn is left set, yet the off must still reach the gear.
        main.xOff = true;
        host.Run(10);
        Assert.Equal(0, module.Lines[0][1].Level);
    }

    [Fact]
    public void DimUp_RaisesTheGroupsLevel()
    {
        var module = new AxlDaliModule("0");
        var gear = module.Lines[0][0];
        // Groups 1 puts the gear in group 0; bGroupAddress is not set here, so the test expects it
        // to address group 0.
        gear.Groups = 1;
        gear.Level = 100;
        var host = new Host(module);
        var main = Start(host);
        main.xDimUp = true;
        host.Run(10);
        // One UP at fade rate 7 moves round(101.2 / 2^3.5) = round(8.95) = 9 steps, so 100 becomes
        // 109; the 100 ms run is expected to send exactly one.
        Assert.Equal(109, gear.Level);
    }

    [Fact]
    public void Scenes_RisingTogetherAreAllSentToTheGroup_ThenAllOff()
    {
        var module = new AxlDaliModule("0,1,2");
        var (g0, g1, g2) = (module.Lines[0][0], module.Lines[0][1], module.Lines[0][2]);
        // g0 and g1 are in group 2 and g2 is not; each holds one scene level and leaves the others
        // at 255, which means no change.
        g0.Groups = g1.Groups = 1 << 2;
        g0.Scenes[4] = 100;
        g1.Scenes[5] = 60;
        g2.Scenes[4] = 30;
        var host = new Host(module);
        var main = Start(host);
        main.bGroupAddress = 2;
        main.DALI_Server.xLightScene05 = true;
        main.DALI_Server.xLightScene06 = true;
        // Scene inputs 05 and 06 rising together must send scenes 4 and 5 to group 2: g0 takes 100
        // from scene 4 and ignores scene 5, g1 takes 60 from scene 5, in either order, and g2 is
        // not addressed.
        host.Run(20);
        Assert.Equal(100, g0.Level);
        Assert.Equal(60, g1.Level);
        Assert.Equal(0, g2.Level);

        main.bGroupAddress = 255;
        // xAllOff with the broadcast address 255 turns both lit gear off.
        main.xAllOff = true;
        host.Run(10);
        Assert.Equal(0, g0.Level);
        Assert.Equal(0, g1.Level);
    }

    [Fact]
    public void Ping_IsSentEveryInterval_TenMinutesByDefault_AndCounted()
    {
        var host = new Host(new AxlDaliModule("0"));
        var main = Start(host);
        main.DALI_Server.xPing = true;
        // 59,990 cycles are 599.9 s and the 20 more reach 600.1 s, so the first ping falls at the
        // default interval of 10 minutes.
        host.Run(59_990);
        Assert.Equal(0u, main.DALI_Server.udiPingCnt);
        host.Run(20);
        Assert.Equal(1u, main.DALI_Server.udiPingCnt);

        // xPing is cleared for one cycle while the interval becomes 100, then set again; the 61
        // cycles, 610 ms, must leave the count at 6, and the diagnosis copy must agree.
        main.DALI_Server.xPing = false;
        main.DALI_Server.tPingInterval = 100;
        host.Run(1);
        main.DALI_Server.xPing = true;
        host.Run(61);
        Assert.Equal(6u, main.DALI_Server.udiPingCnt);
        Assert.Equal(6u, main.DALI_Server.udtDiag.udiPingCnt);
    }
}
