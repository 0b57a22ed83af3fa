/*
 * Drives three of the project's blocks directly, with no Host: each test points a block's pointer
 * field at a local process data area or mailbox, sets its inputs, calls __Process and checks what
 * it wrote there. The test stands in for the DALI server by clearing xRequest and setting xBusy on
 * the mailbox. Parallel runs are off because these tests and the Host tests share statics such as
 * PlcClock.Milliseconds and STD_RES.Main.
 */
using System;
using System.Collections.Generic;
using System.Iec61131Lib;
using ProConOS_eCLR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class BlockTests
{
    [Fact]
    public void OutputPD_WritesEachChannelMostSignificantFirst_AndRefusesOthers()
    {
        var area = new DALI_ARR_B_0_7();
        // Channel 1 fills bytes 0..3 and channel 2 bytes 4..7, most significant byte first, so
        // 0x11223344 lands as 11 22 33 44.
        var fb = new AXL_DALI_OutputPD_2 { arrOutputPD = &area, iChannel = 1, dwOutputPD = 0x11223344 };
        fb.__Process(null);
        fb.iChannel = 2;
        fb.dwOutputPD = 0x55667788;
        fb.__Process(null);
        Assert.False(fb.xError);
        fb.iChannel = 3;
        fb.dwOutputPD = 0;
        // Channel 3 must raise xError and leave the eight bytes as channels 1 and 2 wrote them.
        fb.__Process(null);
        Assert.True(fb.xError);
        Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 }, new ReadOnlySpan<byte>(&area, 8).ToArray());
    }

    [Fact]
    public void OnOffGroup_PostsOnAndOff_WaitsForBusyMailbox_RefusesBadAddress()
    {
        var mb = new DALI_UDT_DaliMailbox();
        var fb = new DALI_OnOffGroup_V1_00 { udtDaliMailbox = &mb, bGroupAddress = 3 };
        fb.__Init();
        fb.xOn = true;
        fb.__Process(null);
        fb.__Process(null);
        Assert.True(mb.xRequest);
        Assert.Equal(0x8705, mb.wCommand);

        // Clearing xRequest plays the server taking the posted frame, so the next post can be
        // seen.
        mb.xRequest = false;
        fb.bGroupAddress = 255;
        fb.xOff = true;
        fb.__Process(null);
        fb.__Process(null);
        // Group 255 is expected to give the broadcast address 0xFF, with command 0x00 for off.
        Assert.Equal(0xFF00, mb.wCommand);

        mb.xRequest = false;
        // With the mailbox busy, the rising xOff edge made by the false and true steps posts
        // nothing; the block is expected to keep it and post off (0x8700) on the first cycle after
        // xBusy clears.
        mb.xBusy = true;
        fb.bGroupAddress = 3;
        fb.xOff = false;
        fb.__Process(null);
        fb.xOff = true;
        fb.__Process(null);
        fb.__Process(null);
        Assert.False(mb.xRequest);
        mb.xBusy = false;
        fb.__Process(null);
        Assert.True(mb.xRequest);
        Assert.Equal(0x8700, mb.wCommand);

        mb.xRequest = false;
        // 16 lies outside groups 0..15, so the rising xOn edge must raise xError and post nothing.
        fb.bGroupAddress = 16;
        fb.xOn = false;
        fb.__Process(null);
        fb.xOn = true;
        fb.__Process(null);
        fb.__Process(null);
        Assert.True(fb.xError);
        Assert.False(mb.xRequest);
    }

    [Fact]
    public void DimGroup_PostsUpAndDown_HeldInputWaitsForHoldOff_RefusesBadAddress()
    {
        var mb = new DALI_UDT_DaliMailbox();
        var up = new DALI_DimGroup_V1_00 { udtDaliMailbox = &mb, bGroupAddress = 3, xDimUp = true };
        up.__Init();
        var posts = new List<uint>();
        int pending = 0;
        // 110 cycles of 10 ms with xDimUp held; the test sets PlcClock itself, and clears xRequest
        // two cycles after each post, as a server would.
        for (uint t = 0; t < 1100; t += 10)
        {
            PlcClock.Milliseconds = t;
            up.__Process(null);
            if (mb.xRequest && pending == 0) { posts.Add(t); pending = 2; Assert.Equal(0x8701, mb.wCommand); }
            else if (pending > 0 && --pending == 0) mb.xRequest = false;
        }
        // A held input posts UP (0x01) at once and then every 530 ms.
        Assert.Equal(new uint[] { 0, 530, 1060 }, posts);

        mb.xRequest = false;
        var down = new DALI_DimGroup_V1_00 { udtDaliMailbox = &mb, bGroupAddress = 255, xDimDown = true };
        down.__Init();
        // DOWN to the broadcast address is expected on the first cycle.
        down.__Process(null);
        Assert.Equal(0xFF02, mb.wCommand);
        mb.xRequest = false;
        // Changing the address to 16 while xDimDown stays held must raise xError without a new
        // request.
        down.bGroupAddress = 16;
        down.__Process(null);
        Assert.True(down.xError);
        Assert.False(mb.xRequest);

        mb.xRequest = false;
        // A block whose first cycle already carries address 16 must refuse too.
        var bad = new DALI_DimGroup_V1_00 { udtDaliMailbox = &mb, bGroupAddress = 16, xDimUp = true };
        bad.__Init();
        bad.__Process(null);
        Assert.True(bad.xError);
        Assert.False(mb.xRequest);
    }
}
