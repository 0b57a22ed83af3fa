// Stand-in for the AXL DALI I/O module (a device) and the control gear on its two DALI lines.
// Line 1 uses bytes 0..3 and line 2 bytes 4..7 of the 8 output and 8 input bytes of process data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Runtime
{
    /// <summary>One control gear (a lamp) with the state that DALI frames set and query.</summary>
    public sealed class Gear
    {
        public byte Level, MaxLevel = 254, MinLevel = 1, PowerOnLevel = 254, SystemFailureLevel = 254;
        public byte FadeTime, FadeRate = 7, Dtr, Version = 1, DeviceType = 6;
        public ushort Groups;
        public readonly byte[] Scenes = Enumerable.Repeat((byte)255, 16).ToArray();

        /// <summary>STATUS: bit 2 lamp arc power on.</summary>
        public byte Status => (byte)(Level > 0 ? 0x04 : 0);

        /// <summary>Direct arc power: 0 off, 255 (MASK) no change, else clamped to MIN..MAX.</summary>
        public void ArcPower(byte level)
        {
            if (level != 255) Level = level == 0 ? (byte)0 : Math.Clamp(level, MinLevel, MaxLevel);
        }

        /// <summary>Obeys a command; a query returns its backward frame, anything else -1.</summary>
        public int Command(byte c, bool twice)
        {
            // UP and DOWN dim for 200 ms at the fade rate: 506 / 2^(rate / 2) steps a second.
            int steps = (int)Math.Round(101.2 / Math.Pow(2, FadeRate / 2.0));
            switch (c)
            {
                case 0x00: Level = 0; break;
                case 0x01: if (Level > 0) Level = (byte)Math.Min(Level + steps, MaxLevel); break;
                case 0x02: if (Level > 0) Level = (byte)Math.Max(Level - steps, MinLevel); break;
                case 0x05: Level = MaxLevel; break;
                case >= 0x10 and <= 0x1F: ArcPower(Scenes[c & 15]); break;
                // Configuration commands count only when received twice.
                case 0x2A when twice: MaxLevel = Dtr; break;
                case 0x2B when twice: MinLevel = Dtr; break;
                case 0x2C when twice: SystemFailureLevel = Dtr; break;
                case 0x2D when twice: PowerOnLevel = Dtr; break;
                case 0x2E when twice: FadeTime = (byte)(Dtr & 15); break;
                case 0x2F when twice: FadeRate = (byte)(Dtr & 15); break;
                case >= 0x40 and <= 0x4F when twice: Scenes[c & 15] = Dtr; break;
                case >= 0x60 and <= 0x6F when twice: Groups |= (ushort)(1 << (c & 15)); break;
                case >= 0x70 and <= 0x7F when twice: Groups &= (ushort)~(1 << (c & 15)); break;
                case 0x90: return Status;
                case 0x91: return 0xFF;
                case 0x97: return Version;
                case 0x98: return Dtr;
                case 0x99: return DeviceType;
                case 0xA0: return Level;
                case 0xA1: return MaxLevel;
                case 0xA2: return MinLevel;
                case 0xA3: return PowerOnLevel;
                case 0xA4: return SystemFailureLevel;
                case 0xA5: return FadeTime << 4 | FadeRate;
                case >= 0xB0 and <= 0xBF: return Scenes[c & 15];
                case 0xC0: return Groups & 0xFF;
                case 0xC1: return Groups >> 8;
            }
            return -1;
        }
    }

    public sealed class AxlDaliModule
    {
        public readonly byte[] Input = new byte[8];
        /// <summary>The gear of each line by short address.</summary>
        public readonly SortedDictionary<int, Gear>[] Lines = { new(), new() };
        private readonly bool[] toggle = new bool[2];

        /// <summary>Each text gives one line's short addresses, such as "0,1,2"; "-" for none.</summary>
        public AxlDaliModule(params string[] lines)
        {
            for (int l = 0; l < lines.Length && l < 2; l++)
                foreach (var a in lines[l].Split(',', StringSplitOptions.RemoveEmptyEntries).Where(a => a != "-"))
                    Lines[l][int.Parse(a)] = new Gear();
        }

        /// <summary>Takes the output bytes; a line whose toggle changed sends its frame and echoes.</summary>
        public void Exchange(ReadOnlySpan<byte> output)
        {
            for (int l = 0; l < 2; l++)
            {
                var o = output.Slice(4 * l, 4);
                bool t = (o[0] & 1) != 0;
                if (t == toggle[l]) continue;
                toggle[l] = t;
                int answer = Send(l, o[1], o[2], (o[0] & 2) != 0, out bool query);
                Input[4 * l] = (byte)((t ? 1 : 0) | (query && answer < 0 ? 2 : 0));
                Input[4 * l + 1] = o[1];
                Input[4 * l + 2] = (byte)Math.Max(answer, 0);
                Input[4 * l + 3] = 0;
            }
        }

        /// <summary>Applies a frame to the gear it addresses; returns the backward frame or -1.</summary>
        private int Send(int l, byte a, byte d, bool twice, out bool query)
        {
            query = false;
            if (a == 0xA3) foreach (var g in Lines[l].Values) g.Dtr = d;
            if (a >= 0xA0 && a <= 0xFD) return -1;
            query = (a & 1) == 1 && d >= 0x90;
            int answer = -1;
            foreach (var (address, g) in Lines[l])
            {
                bool addressed = (a & 0x80) == 0 ? a >> 1 == address : a >= 0xFE || (g.Groups >> ((a >> 1) & 15) & 1) == 1;
                if (!addressed) continue;
                byte level = g.Level;
                int r = -1;
                if ((a & 1) == 0) g.ArcPower(d);
                else r = g.Command(d, twice);
                if (r >= 0) answer = answer < 0 ? r : answer | r;
                if (g.Level != level) Console.WriteLine($"line {l + 1} gear {address} level {g.Level}");
            }
            return answer;
        }
    }
}
