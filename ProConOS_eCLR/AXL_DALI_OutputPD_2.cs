/*
 * Copies the four bytes of dwOutputPD into the external output array, at offsets 0 to 3 for
 * channel 1 or offsets 4 to 7 for channel 2, and sets xError for any other channel.
 */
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

	public unsafe void __Process(__CSS a)
	{
		if (iChannel == 1)
		{
			*(((byte*)arrOutputPD) + 0) = BitUtilities.GetByte(3, dwOutputPD);
			*(((byte*)arrOutputPD) + 1) = BitUtilities.GetByte(2, dwOutputPD);
			*(((byte*)arrOutputPD) + 2) = BitUtilities.GetByte(1, dwOutputPD);
			*(((byte*)arrOutputPD) + 3) = BitUtilities.GetByte(0, dwOutputPD);
			xError = false;
		}
		else
		{
			// Channel 2 uses the same byte order, shifted to offsets 4 to 7.
			if (iChannel == 2)
			{
				*(((byte*)arrOutputPD) + 4) = BitUtilities.GetByte(3, dwOutputPD);
				*(((byte*)arrOutputPD) + 5) = BitUtilities.GetByte(2, dwOutputPD);
				*(((byte*)arrOutputPD) + 6) = BitUtilities.GetByte(1, dwOutputPD);
				*(((byte*)arrOutputPD) + 7) = BitUtilities.GetByte(0, dwOutputPD);
				xError = false;
			}
			else
			{
				// Any other channel, such as 0 or 3, leaves the array unchanged.
				xError = true;
			}
		}
	}
}
}
