using System;
using System.Iec61131Lib;

namespace ProConOS_eCLR {
[FUNCTION_BLOCK()]
public class AXL_DALI_OutputPD_2 {
	// VAR_INPUT
	public Int16 iChannel;
	public UInt32 dwOutputPD;
	// VAR_OUTPUT
	public Boolean xError;
	// VAR_EXTERNAL
	public unsafe DALI_ARR_B_0_7 * arrOutputPD;

	public void __Init()
	{
	}

	public void __RInit()
	{
	}

	public void rctor()
	{
	}

	/// <summary>
	/// Copies dwOutputPD into the output area most significant byte first; for example, 0x11223344
	/// on channel 1 writes 0x11, 0x22, 0x33, 0x44 to bytes 0 to 3.
	/// </summary>
	public unsafe void __Process(__CSS a)
	{
		if ((iChannel == (Int16)1))
		{
			*(((byte*)arrOutputPD) + (Int32)(0)) = BitUtilities.GetByte((Byte)(3), (UInt32)(dwOutputPD));
			*(((byte*)arrOutputPD) + (Int32)(1)) = BitUtilities.GetByte((Byte)(2), (UInt32)(dwOutputPD));
			*(((byte*)arrOutputPD) + (Int32)(2)) = BitUtilities.GetByte((Byte)(1), (UInt32)(dwOutputPD));
			*(((byte*)arrOutputPD) + (Int32)(3)) = BitUtilities.GetByte((Byte)(0), (UInt32)(dwOutputPD));
			xError = (Boolean)(false);
		}
		else
		{
			// Channel 2 uses bytes 4 to 7 in the same order, so the two channels never overwrite
			// each other.
			if ((iChannel == (Int16)2))
			{
				*(((byte*)arrOutputPD) + (Int32)(4)) = BitUtilities.GetByte((Byte)(3), (UInt32)(dwOutputPD));
				*(((byte*)arrOutputPD) + (Int32)(5)) = BitUtilities.GetByte((Byte)(2), (UInt32)(dwOutputPD));
				*(((byte*)arrOutputPD) + (Int32)(6)) = BitUtilities.GetByte((Byte)(1), (UInt32)(dwOutputPD));
				*(((byte*)arrOutputPD) + (Int32)(7)) = BitUtilities.GetByte((Byte)(0), (UInt32)(dwOutputPD));
				xError = (Boolean)(false);
			}
			else
			{
				// Any other channel writes nothing, and the output area keeps its previous bytes.
				xError = (Boolean)(true);
			}
		}
	}
}
}
