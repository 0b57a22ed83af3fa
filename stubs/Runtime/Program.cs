// Stand-in for the PLC runtime, the host and the project's start: it gives every field marked
// Retain its retained memory, cold-starts the resource STD_RES, and runs task cycles on the
// commands of standard input. The task clock is its own: a cycle does not sleep.
using System;
using System.Globalization;
using System.Iec61131Lib;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Eclr;
using ProConOS_eCLR;

namespace Runtime
{
    public sealed unsafe class Host
    {
        /// <summary>The module on the bus; null when none is there.</summary>
        public readonly AxlDaliModule Module;

        public Host(AxlDaliModule module)
        {
            Module = module;
            Cold();
        }

        /// <summary>A new instance of Main with new, zeroed retained memory, started cold.</summary>
        public void Cold()
        {
            STD_RES.Main = new Main();
            GiveRetain(STD_RES.Main);
            STD_RES.ColdStart();
        }

        public void Warm() => STD_RES.WarmStart();

        public void Run(int cycles)
        {
            for (int i = 0; i < cycles; i++)
            {
                fixed (DALI_ARR_B_0_7* input = &STD_RES.arrInputPD, output = &STD_RES.arrOutputPD)
                {
                    Module?.Input.CopyTo(new Span<byte>(input, 8));
                    STD_RES.Cycle();
                    Module?.Exchange(new ReadOnlySpan<byte>(output, 8));
                }
                PlcClock.Milliseconds += STD_RES.TaskPeriod;
            }
        }

        /// <summary>Runs one command line: run N, cold, warm, NAME := VALUE or NAME.</summary>
        public string Command(string line)
        {
            line = line.Trim();
            if (line == "cold") Cold();
            else if (line == "warm") Warm();
            else if (line.StartsWith("run ") && int.TryParse(line[4..], out int n)) Run(n);
            else if (line.Length > 0)
            {
                try
                {
                    int assign = line.IndexOf(":=");
                    if (assign < 0) return Print(line);
                    Access(STD_RES.Main, line[..assign].Trim(), line[(assign + 2)..].Trim());
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
                {
                    return "error: " + e.Message;
                }
            }
            return null;
        }

        private static void GiveRetain(object block)
        {
            foreach (var f in block.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.IsDefined(typeof(RetainAttribute)) && f.FieldType.IsPointer)
                {
                    int size = RuntimeHelpers.SizeOf(f.FieldType.GetElementType().TypeHandle);
                    f.SetValue(block, Pointer.Box(NativeMemory.AllocZeroed((nuint)size), f.FieldType));
                }
                else if (f.FieldType.IsClass && f.FieldType.Assembly == typeof(Main).Assembly && f.GetValue(block) is object child)
                    GiveRetain(child);
            }
        }

        private static string Print(string name)
        {
            object v = Access(STD_RES.Main, name, null);
            var t = v.GetType();
            if (v is bool b) return b ? "TRUE" : "FALSE";
            if (t.IsPrimitive) return Convert.ToString(v, CultureInfo.InvariantCulture);
            var parts = t.GetField("Anchor") != null
                ? Enumerable.Range(Bound(t, "LB"), Bound(t, "UB") - Bound(t, "LB") + 1).Select(i => $"{name}[{i}]")
                : t.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.FieldType.IsPointer).Select(f => $"{name}.{f.Name}");
            return string.Join("\n", parts.Select(p => Print(p) is var s && s.Contains('\n') ? s : $"{p} := {s}"));
        }

        /// <summary>
        /// Reads (value null) or writes the variable that path names inside node: fields by name,
        /// array elements by [index]. Returns what it read, or the node as written, since a boxed
        /// struct is a copy that its container takes back.
        /// </summary>
        private static object Access(object node, string path, string value)
        {
            if (path.Length == 0) return value == null ? node : Parse(value, node.GetType());
            var m = Regex.Match(path, @"^(?:\.?(\w+)|\[\s*(\d+)\s*\])(.*)$");
            var type = node.GetType();
            if (m.Groups[1].Success)
            {
                var f = type.GetField(m.Groups[1].Value, BindingFlags.Public | BindingFlags.Instance)
                    ?? throw new ArgumentException("unknown name " + m.Groups[1].Value);
                object result = Access(f.GetValue(node), m.Groups[3].Value, value);
                if (value == null) return result;
                f.SetValue(node, result);
                return node;
            }
            var anchor = type.GetField("Anchor");
            int index = m.Success ? int.Parse(m.Groups[2].Value) : -1;
            if (!m.Success || anchor == null || index < Bound(type, "LB") || index > Bound(type, "UB"))
                throw new ArgumentException("unknown name " + path);
            int size = RuntimeHelpers.SizeOf(anchor.FieldType.TypeHandle);
            object element = RuntimeHelpers.GetUninitializedObject(anchor.FieldType);
            fixed (byte* array = &Unsafe.As<Raw>(node).Data, e = &Unsafe.As<Raw>(element).Data)
            {
                byte* at = array + (index - Bound(type, "LB")) * size;
                Buffer.MemoryCopy(at, e, size, size);
                object result = Access(element, m.Groups[3].Value, value);
                if (value == null) return result;
                fixed (byte* r = &Unsafe.As<Raw>(result).Data) Buffer.MemoryCopy(r, at, size, size);
                return node;
            }
        }

        /// <summary>LB or UB of an array type, such as DALI_ARR_B_0_63.</summary>
        private static int Bound(Type array, string name) => (int)array.GetField(name).GetRawConstantValue();

        /// <summary>A value as IEC writes it: TRUE, FALSE, 42, -3, 16#FF, 2#101.</summary>
        private static object Parse(string text, Type type)
        {
            if (type == typeof(bool))
                return text.ToUpperInvariant() switch
                {
                    "TRUE" or "1" => true,
                    "FALSE" or "0" => false,
                    _ => throw new FormatException("bad value " + text),
                };
            if (!type.IsPrimitive) throw new FormatException("not a single value");
            int hash = text.IndexOf('#');
            long n = hash < 0 ? long.Parse(text, CultureInfo.InvariantCulture) : Convert.ToInt64(text[(hash + 1)..], int.Parse(text[..hash]));
            return Convert.ChangeType(n, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Lays over a boxed struct: Data is its first byte.</summary>
        private sealed class Raw
        {
            public byte Data;
        }
    }

    public static class Program
    {
        /// <summary>Arguments: the short addresses of the gear on each line, as in "0,1,2 5".</summary>
        public static void Main(string[] args)
        {
            var host = new Host(new AxlDaliModule(args.Length > 0 ? args : new[] { "0,1,2,3" }));
            for (string line; (line = Console.ReadLine()) != null;)
            {
                string answer = host.Command(line);
                if (answer != null) Console.WriteLine(answer);
            }
        }
    }
}
