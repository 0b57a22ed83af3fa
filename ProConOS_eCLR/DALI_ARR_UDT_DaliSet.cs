/*
 * Reserves a fixed 3380-byte block whose elements start at the Anchor field, offset zero.
 */
using System.Runtime.InteropServices;

namespace ProConOS_eCLR 
{
	[StructLayout(LayoutKind.Explicit, Size = 3380)]
	public struct DALI_ARR_UDT_DaliSet 
	{
		[FieldOffset(0)]
		public DALI_UDT_DaliSet Anchor;

		public const int LB = 0;
		public const int UB = 64;
	}

}
