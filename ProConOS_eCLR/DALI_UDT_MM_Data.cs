/*
 * Holds one MM data record as public value fields; ctor and rctor are empty, so every field keeps
 * its zero or false default.
 */
namespace ProConOS_eCLR
{

	// UDT_MM_Data
	public struct DALI_UDT_MM_Data
	{
		// MM_Data base structure
	public bool xNDR;

	public bool xMotionEvent;
	public byte bLuminanceDelta;
	public byte bMinLumRepTime;
	public byte bCyclicLumRepTime;
	public byte bMinPresenceRepTime;

	public short iActBrightness;
    public void ctor()
    {
	
	}
	
	public void rctor()
	{
	
	}
	}

}
