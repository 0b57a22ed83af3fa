namespace ProConOS_eCLR
{

	// x_0_15
	// Tables are only allowed to have one element
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size=128)]
	public struct DALI_ARR_UDT_MM_Data
	{
		/// <summary>
		/// Later records sit past Anchor inside the explicit Size.
		/// </summary>
		[System.Runtime.InteropServices.FieldOffset(0)]
		public DALI_UDT_MM_Data Anchor;

/// <summary>
/// Bounds 0..15 give 16 records, and 128 bytes / 16 = 8 bytes reserved per record.
/// </summary>
public const int LB = 0;
public const int UB = 15;
	}

}
