/*
 * Holds a 16-bit diagnostic code and a 32-bit ping count; ctor and rctor do nothing.
 */
namespace ProConOS_eCLR
{

	// UDT_MM_SERVER_DIAG
	public struct DALI_UDT_MM_SERVER_DIAG
	{
	public ushort wDiagCode;
	public uint udiPingCnt;
    public void ctor()
    {
	
	}
	
	public void rctor()
	{
	
	}
	}

}
