/*
 * Turns rising edges on xOn and xOff into one on or off command word posted to the shared DALI
 * mailbox, either for a group address 0–15 or as a broadcast when the address is 255. iStep
 * remembers the pending command between cycles. Steps 1 and 2 wait until the mailbox is neither
 * busy nor already requested, then write wCommand, set xRequest and return to idle.
 */
using System.Iec61131Lib;

namespace ProConOS_eCLR
{
	[FUNCTION_BLOCK()]
	public class DALI_OnOffGroup_V1_00
	{	
		// VAR_INPUT 
		public bool xError;
		public bool xOn;
		public bool xOff;
		public byte bGroupAddress;
		// VAR_IN_OUT 
		public unsafe DALI_UDT_DaliMailbox *udtDaliMailbox;
		// VAR 
		public short iStep;
		public bool xBroadcast;
		[FUNCTION_BLOCK()]
		public R_TRIG R_TRIG_On;
		[FUNCTION_BLOCK()]
		public R_TRIG R_TRIG_Off;
		public bool __temp_1;
		public bool __temp_2;
		public bool __temp_3;
		public bool __temp_4;
		public bool __temp_5;
		public bool __temp_6;
		public bool __temp_7;
		public bool __temp_8;
		public ushort __temp_9;
		public bool __temp_10;
		public bool __temp_11;
		public ushort __temp_12;
		public void __Init()
		{
			R_TRIG_On.__Init();
			R_TRIG_Off.__Init();
		}
		public void __RInit()
		{
		}
		public void rctor()
		{
		}
		public unsafe void __Process(__CSS a)
		{
			R_TRIG_On.CLK = xOn;
			R_TRIG_On.__Process();
			R_TRIG_Off.CLK = xOff;
			R_TRIG_Off.__Process();
			// Edges are only examined while idle, so an edge that arrives while a command is
			// pending is lost.
			if (iStep == 0)
			{
				// Addresses 16–254 set xError and ignore both edges.
				if (bGroupAddress > 15 && bGroupAddress != 255)
				{
					xError = true;
				}
				else
				{
					xError = false;
					if (R_TRIG_On.Q)
					{
						if (bGroupAddress >= 0 && bGroupAddress <= 15)
						{
							iStep = 1;
							xBroadcast = false;
						}
						else if (bGroupAddress == 255)
						{
							iStep = 1;
							xBroadcast = true;
						}
					}
					// If both edges arrive in the same cycle, this check runs second and
					// overwrites iStep, so off wins.
					if (R_TRIG_Off.Q)
					{
						if (bGroupAddress >= 0 && bGroupAddress <= 15)
						{
							iStep = 2;
							xBroadcast = false;
						}
						else if (bGroupAddress == 255)
						{
							iStep = 2;
							xBroadcast = true;
						}
					}
				}
			}
			else if (iStep == 1)
			{
				// Waiting for both flags to be clear keeps an earlier request from being
				// overwritten, and the step stays pending until then.
				if (!(*udtDaliMailbox).xBusy && !(*udtDaliMailbox).xRequest)
				{
					// For a group, the address is shifted into bit 9 and up: address 3 gives 3 <<
					// 9 = 1536, which is ORed into the base word.
					if (xBroadcast)
					{
						(*udtDaliMailbox).wCommand = 65285;
					}
					else
					{
						(*udtDaliMailbox).wCommand = 33029;
						(*udtDaliMailbox).wCommand = (ushort)((*udtDaliMailbox).wCommand | bGroupAddress << 9);
					}
					(*udtDaliMailbox).xRequest = true;
					iStep = 0;
				}
			}
			else if (iStep == 2)
			{
				if (!(*udtDaliMailbox).xBusy && !(*udtDaliMailbox).xRequest)
				{
					if (xBroadcast)
					{
						(*udtDaliMailbox).wCommand = 65280;
					}
					else
					{
						(*udtDaliMailbox).wCommand = 33024;
						(*udtDaliMailbox).wCommand = (ushort)((*udtDaliMailbox).wCommand | bGroupAddress << 9);
					}
					(*udtDaliMailbox).xRequest = true;
					iStep = 0;
				}
			}
		}
	}
}
