// Stand-in for the runtime's IEC 61131-3 standard function blocks (global namespace), timed in
// milliseconds by PlcClock.
using System;
using System.Iec61131Lib;

public struct TON
{
    public bool IN;
    public uint PT;
    public bool Q;
    public uint ET;
    private uint start;
    private bool running;

    public void __Init() { this = default; }

    public void __Process()
    {
        if (!IN) { running = false; Q = false; ET = 0; return; }
        if (!running) { running = true; start = PlcClock.Milliseconds; }
        ET = Math.Min(PlcClock.Milliseconds - start, PT);
        Q = ET >= PT;
    }
}

public struct TOF
{
    public bool IN;
    public uint PT;
    public bool Q;
    public uint ET;
    private uint start;
    private bool running;

    public void __Init() { this = default; }

    public void __Process()
    {
        if (IN) { running = false; Q = true; ET = 0; return; }
        if (!Q) return;
        if (!running) { running = true; start = PlcClock.Milliseconds; }
        ET = Math.Min(PlcClock.Milliseconds - start, PT);
        Q = ET < PT;
    }
}

public struct TP
{
    public bool IN;
    public uint PT;
    public bool Q;
    public uint ET;
    private uint start;
    private bool M;

    public void __Init() { this = default; }

    public void __Process()
    {
        if (!Q && IN && !M) { Q = true; start = PlcClock.Milliseconds; }
        if (Q) { ET = Math.Min(PlcClock.Milliseconds - start, PT); Q = ET < PT; }
        else if (!IN) ET = 0;
        M = IN;
    }
}

public struct RS
{
    public bool SET;
    public bool RESET1;
    public bool Q1;

    public void __Init() { this = default; }

    public void __Process() { Q1 = !RESET1 && (SET || Q1); }
}

public struct R_TRIG
{
    public bool CLK;
    public bool Q;
    private bool M;

    public void __Init() { this = default; }

    public void __Process() { Q = CLK && !M; M = CLK; }
}

public struct F_TRIG
{
    public bool CLK;
    public bool Q;
    private bool M;

    public void __Init() { this = default; }

    public void __Process() { Q = !CLK && M; M = CLK; }
}
