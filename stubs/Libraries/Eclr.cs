// Stand-in for the runtime's eCLR libraries (Eclr, Eclr.Pcos, PhoenixContact) and its AT_M1
// attribute. The memory areas M1, M2 and M3 are plain blocks of unmanaged memory; each GetMemPtr()
// returns the address at the offset that the field name in __DataAreas gives.
using System;
using System.Runtime.InteropServices;

namespace Eclr
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RetainAttribute : Attribute { }

    public interface IDcgNonGeneric { }
}

namespace Eclr.Pcos
{
    public struct TInfo { }

    public static unsafe class MemoryAreas
    {
        public static readonly byte* M1 = (byte*)NativeMemory.AllocZeroed(0x10000);
        public static readonly byte* M2 = (byte*)NativeMemory.AllocZeroed(0x100);
        public static readonly byte* M3 = (byte*)NativeMemory.AllocZeroed(0x10000);
    }

    public static unsafe class M1_1 { public static void* GetMemPtr() => MemoryAreas.M1; }
    public static unsafe class M1_2 { public static void* GetMemPtr() => MemoryAreas.M1 + 0x7d0; }
    public static unsafe class M1_3 { public static void* GetMemPtr() => MemoryAreas.M1 + 0xbb8; }
    public static unsafe class M1_4 { public static void* GetMemPtr() => MemoryAreas.M1 + 0xc80; }
    public static unsafe class M1_5 { public static void* GetMemPtr() => MemoryAreas.M1 + 0x64; }
    public static unsafe class M2_1 { public static void* GetMemPtr() => MemoryAreas.M2; }
    public static unsafe class RedundancySysMem { public static void* GetMemPtr() => MemoryAreas.M1 + 0x9c40; }
}

namespace PhoenixContact
{
    using Eclr.Pcos;

    public static unsafe class SystemMemory { public static void* GetMemPtr() => MemoryAreas.M1 + 0xea60; }
    public static unsafe class SharedMemory { public static void* GetMemPtr() => MemoryAreas.M3 + 0xee48; }
}

namespace Symix.Symedit.Targetsystem.FrodeClr
{
    /// <summary>Places a class at an offset of the M1 area, with a length in bytes.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AT_M1Attribute : Attribute
    {
        public AT_M1Attribute(int offset, int length) { }
    }
}
