using System.Runtime.CompilerServices;
using ProConOS_eCLR;
using Runtime;
using Xunit;

public class DeviceDataTests
{
    /// <summary>
    /// Counts n elements on from Anchor, the array's first element, with no bounds check, so n must
    /// stay within the array; the tests use short addresses 0..63.
    /// </summary>
    private static ref DALI_UDT_DaliSet Data(int n) => ref Unsafe.Add(ref STD_RES.Main.arrDaliData.Anchor, n);

    /// <summary>
    /// Discovery is given 270 cycles, 2.7 s of task clock, which the tests take to be enough to
    /// finish it.
    /// </summary>
    private static Main Discover(Host host)
    {
        var main = STD_RES.Main;
        main.xActivate = true;
        main.xDiscoverDali = true;
        host.Run(270);
        return main;
    }

    [Fact]
    public void Discovery_ConnectsTheGearThatAnswers_AndNoOther()
    {
        var host = new Host(new AxlDaliModule("1,5,63"));
        // No gear answers at 7, so discovery must clear this preset connection.
        Data(7).xConnect = true;
        var main = Discover(host);
        Assert.True(main.DALI_Server.xDaliDiscovered);
        foreach (int n in new[] { 1, 5, 63 })
        {
            Assert.True(Data(n).xConnect);
            Assert.Equal(n, Data(n).usiAddress);
        }
        Assert.False(Data(0).xConnect);
        Assert.False(Data(7).xConnect);

        // Dropping xDiscoverDali for a cycle and raising it again must start a new discovery,
        // which clears xDaliDiscovered within one cycle.
        main.xDiscoverDali = false;
        host.Run(1);
        main.xDiscoverDali = true;
        host.Run(1);
        Assert.False(main.DALI_Server.xDaliDiscovered);
    }

    [Fact]
    public void DeviceData_IsReadBack_WrittenBack_AndLostWhenTheGearStopsAnswering()
    {
        var module = new AxlDaliModule("4");
        // The gear gets values unlike the defaults of Gear, so each later check shows a value read
        // from the gear and not a default.
        var gear = module.Lines[0][4];
        (gear.Level, gear.MaxLevel, gear.MinLevel, gear.PowerOnLevel, gear.SystemFailureLevel) = (120, 200, 10, 150, 100);
        (gear.FadeTime, gear.FadeRate, gear.Dtr, gear.Groups, gear.Scenes[2]) = (3, 5, 9, 0x0102, 77);
        var host = new Host(module);
        Discover(host);
        host.Run(120);
        ref var data = ref Data(4);
        Assert.True(data.xNewData);
        // bState 4 is Status with bit 2 set, because Level 120 is above 0.
        Assert.Equal((120, 4, 200, 10, 150, 100), (data.usiActLevel, data.bState, data.usiMaxLevel, data.usiMinLevel, data.usiPwrOnLevel, data.usiSysFailLevel));
        // 0x35 is FadeTime 3 in the high nibble and FadeRate 5 in the low one, as query 0xA5
        // answers; version 1 and device type 6 are the Gear defaults.
        Assert.Equal((0x35, 1, 9, 6, 0x0102), (data.bFadeTime_Rate, data.bVersion, data.bDTR, data.usiDeviceType, data.wGroups));
        // Only scene 2 holds a level other than 255, the value meaning no change, so only bit 2 of
        // wScenes is expected.
        Assert.Equal(1 << 2, data.wScenes);
        Assert.Equal(77, Unsafe.Add(ref data.arrSceneLevel.Anchor, 2));
        Assert.Equal(255, Unsafe.Add(ref data.arrSceneLevel.Anchor, 3));

        // Against the gear's 0x0102, wGroups 0x0120 drops group 1 and adds group 5, so the exact
        // check below needs both a remove and an add frame flagged as sent twice, since the gear
        // obeys configuration commands only then.
        data.usiMaxLevel = 180;
        data.wGroups = 0x0120;
        data.xAnyChange = true;
        host.Run(250);
        Assert.Equal(180, gear.MaxLevel);
        Assert.Equal(0x0120, gear.Groups);
        // Values left alone, scene 2 and the power-on level, must survive the write-back, and
        // xAnyChange is expected to clear once it is done.
        Assert.Equal(77, gear.Scenes[2]);
        Assert.Equal(150, gear.PowerOnLevel);
        Assert.False(data.xAnyChange);

        gear.Level = 90;
        // xReadAll must read the gear again and pick up its changed level.
        data.xReadAll = true;
        host.Run(120);
        Assert.Equal(90, data.usiActLevel);

        // With the gear gone, wError is expected to be 4 within four cycles and the connection to
        // drop within 40 more.
        module.Lines[0].Remove(4);
        host.Run(4);
        Assert.Equal(4, data.wError);
        host.Run(40);
        Assert.False(data.xConnect);
    }

    [Fact]
    public void OperatingMinutes_CountLitGear_ReachTheLimit_AndSurviveAWarmStart()
    {
        var module = new AxlDaliModule("0,1");
        // Only gear 0 is lit; gear 1 stays at 0 and must count no minutes.
        module.Lines[0][0].Level = 254;
        var host = new Host(module);
        var main = Discover(host);
        host.Run(250);
        Data(0).diOperatingLimit = 2;
        // The 12,000 cycles alone are 120 s and the lit time before them adds 5.2 s, so two whole
        // minutes are expected, reaching the limit of 2 and setting wError 8.
        host.Run(12_000);
        Assert.Equal(2, Data(0).diOperatingMinutes);
        Assert.Equal(8, Data(0).wError);
        Assert.Equal(0, Data(1).diOperatingMinutes);

        // After the warm start the test zeroes the visible count; one cycle must bring 2 back, so
        // the count is kept somewhere the warm start does not reset.
        host.Warm();
        Data(0).diOperatingMinutes = 0;
        host.Run(1);
        Assert.Equal(2, Data(0).diOperatingMinutes);
    }

    [Fact]
    public void ConfigurationMode_PassesDataThrough_AndEndsOnAMissingHeartBeat()
    {
        var module = new AxlDaliModule("0");
        var host = new Host(module);
        var main = STD_RES.Main;
        var server = main.DALI_Server;
        main.xActivate = true;
        // Two cycles activate the server before configuration mode is asked for.
        host.Run(2);
        server.EnableConfigurationMode = true;
        server.ConfigurationOutData = server.dwOutputPD ^ 0x01000000u | 0xFF05_00u;
        host.Run(2);
        Assert.True(server.ConfigurationModeActive);
        Assert.Equal(254, module.Lines[0][0].Level);
        // The module echoes the toggle in input byte 0, the address 0xFF in byte 1 and 0 in byte
        // 2, since a command has no answer, so the input equals the output masked to bit 24 and
        // byte 1.
        Assert.Equal(server.ConfigurationOutData & 0x01FF0000u, server.ConfigurationInData);

        // Each heartbeat toggle is followed by 500 cycles, 5 s, and the mode must hold; the
        // elapsed time reads 4,980 ms at the end, so the timeout lies above that.
        for (int i = 0; i < 4; i++)
        {
            server.ConfigurationHeartBeat = !server.ConfigurationHeartBeat;
            host.Run(500);
        }
        Assert.True(server.ConfigurationModeActive);
        Assert.Equal(4980u, server.ConfigurationHeartBeatET);
        // 510 cycles without a toggle must raise the heartbeat failure and end the mode.
        host.Run(510);
        Assert.True(server.ConfigurationHeartBeatFailure);
        Assert.False(server.ConfigurationModeActive);

        // Afterwards the normal inputs control the line again: a broadcast off turns the gear off.
        main.bGroupAddress = 255;
        main.xOff = true;
        host.Run(10);
        Assert.Equal(0, module.Lines[0][0].Level);
    }
}
