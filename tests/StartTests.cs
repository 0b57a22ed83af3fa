/*
 * Runs the host through cycles and restarts against the static STD_RES resource: warm starts keep
 * the same Main instance and its values, cold starts restore defaults, and the input area is read
 * per channel.
 */
using ProConOS_eCLR;
using Runtime;
using System.Iec61131Lib;
using Xunit;

public unsafe class StartTests
{
    [Fact]
    public void ColdStartRunsCycles_WarmStartKeepsRetainedMemory()
    {
        var host = new Host(null);
        var main = STD_RES.Main;
        Assert.Equal(1, main.iChannel);
        uint clock = PlcClock.Milliseconds;
        host.Run(3);
        // Each Run cycle advances the PLC clock by one TaskPeriod, so three cycles add three
        // periods.
        Assert.Equal(clock + 3 * STD_RES.TaskPeriod, PlcClock.Milliseconds);

        main.DALI_Server.__R->arrOperatingMinutes.Anchor = 7;
        main.iChannel = 2;
        host.Warm();
        Assert.Same(main, STD_RES.Main);
        Assert.Equal(7, main.DALI_Server.__R->arrOperatingMinutes.Anchor);
        Assert.Equal(2, main.iChannel);

        host.Cold();
        Assert.Equal(0, STD_RES.Main.DALI_Server.__R->arrOperatingMinutes.Anchor);
        Assert.Equal(1, STD_RES.Main.iChannel);
    }

    [Fact]
    public void InputPD_ReadsEachChannelThroughMain_AndRefusesOthers()
    {
        var host = new Host(null);
        fixed (DALI_ARR_B_0_7* area = &STD_RES.arrInputPD)
            for (int i = 0; i < 8; i++) ((byte*)area)[i] = (byte)(0x11 * (i + 1));
        host.Run(1);
        Assert.Equal(0x11223344u, STD_RES.Main.AXL_DALI_InputPD.dwInputPD);
        STD_RES.Main.iChannel = 2;
        host.Run(1);
        Assert.Equal(0x55667788u, STD_RES.Main.AXL_DALI_InputPD.dwInputPD);
        Assert.False(STD_RES.Main.AXL_DALI_InputPD.xError);
        STD_RES.Main.iChannel = 0;
        host.Run(1);
        // Channel 0 sets xError and keeps the last value read.
        Assert.True(STD_RES.Main.AXL_DALI_InputPD.xError);
        Assert.Equal(0x55667788u, STD_RES.Main.AXL_DALI_InputPD.dwInputPD);
    }
}
