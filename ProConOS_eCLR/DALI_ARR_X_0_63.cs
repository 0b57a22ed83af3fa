namespace ProConOS_eCLR
{

	// x_0_63
	// Tables are only allowed to have one element
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size=64)]
	public struct DALI_ARR_X_0_63
	{
		/// <summary>
		/// Only the first element is declared, and the rest of the 64 bytes is reached by offset
		/// from here.
		/// </summary>
		[System.Runtime.InteropServices.FieldOffset(0)]
		public bool Anchor;

/// <summary>
/// Indices run LB..UB inclusive, so 0..63 gives 64 bool slots, matching Size=64 at one byte each.
/// </summary>
public const int LB = 0;
public const int UB = 63;


		public void ctor()
		{
		
		}
		
		public void rctor()
		{
		
		}
		
	}

}
