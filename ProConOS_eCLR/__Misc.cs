/*
 * Holds a single static unmanaged byte pointer; nothing here assigns it.
 */
namespace ProConOS_eCLR 
{
	public struct __Misc 
	{
		public unsafe static byte*	StringConstStart;
	}
}
