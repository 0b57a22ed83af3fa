// Stand-in for the PLC runtime's library System.Iec61131Lib: the members that the project calls,
// and the task clock that the runtime stand-in advances.
using System;

namespace System.Iec61131Lib
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field)]
    public sealed class FUNCTION_BLOCKAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PROGRAMAttribute : Attribute { }

    /// <summary>An IEC STRING(80); s is its header.</summary>
    public struct IecString80
    {
        public IecStringHeader s;
    }

    public struct IecStringHeader
    {
        public short maximumLength;
    }

    public static class BitUtilities
    {
        /// <summary>Byte index of value, 0 being the least significant.</summary>
        public static byte GetByte(byte index, uint value) => (byte)(value >> (8 * index));
    }

    /// <summary>The task clock in milliseconds; the runtime advances it by the task period each cycle.</summary>
    public static class PlcClock
    {
        public static uint Milliseconds;
    }
}
