namespace ProConOS_eCLR {
    [System.Iec61131Lib.FUNCTION_BLOCK()]
    public class DALI_State_V1_02 {
        // VAR_INPUT
        
        public bool xActivate;
        
        public short iDelay;
        
        // VAR_OUTPUT
        
        public bool xActive;
        
        public short iCheckDeviceNo;
        
        // VAR_IN_OUT
        public unsafe DALI_UDT_DaliMailbox* udtMailboxData;
        
        /// <summary>
        /// Passed by pointer as VAR_IN_OUT, so writes go straight to the caller's state array
        /// rather than a copy. Element n is the STATUS byte of short address n, or 16#FF where the
        /// last query got no answer.
        /// </summary>
        public unsafe DALI_ARR_B_0_63* arrState;
        
        // VAR
        
        public short iStep;
        
        public short iAddr;
        
        /// <summary>
        /// Initial value 1000 is set in __Init; as an IEC TIME this is presumably milliseconds, so
        /// the default delay is one second.
        /// </summary>
        public uint tDelay;
        
        public DALI_ARR_USI_0_63 arrErrorCounter;
        
        [System.Iec61131Lib.FUNCTION_BLOCK()]
        public TON TON_Delay;
        
        public short _T_DALI_State_V1_02_00;
        
        public bool __temp_1;
        
        public bool __temp_2;
        
        public ushort __temp_3;
        
        public short __temp_4;
        
        /// <summary>
        /// TON_Delay needs its own __Init call because nested function blocks are not initialised
        /// automatically.
        /// </summary>
        public void __Init() {
            tDelay = 1000U;
            TON_Delay.__Init();
        }
        
        public void __RInit() {
        }
        
        public void rctor() {
        }
        
        /// <summary>
        /// Step 0: after tDelay, QUERY STATUS of iAddr through the free mailbox. Step 1: its answer.
        /// </summary>
        public unsafe void __Process(__CSS a) {
            xActive = xActivate;
            if (iDelay > 0) {
                tDelay = (uint)iDelay;
            }
            TON_Delay.IN = xActivate & iStep == 0;
            TON_Delay.PT = tDelay;
            TON_Delay.__Process();
            if (iStep == 0) {
                if (TON_Delay.Q & !udtMailboxData->xBusy & !udtMailboxData->xRequest) {
                    udtMailboxData->wCommand = (ushort)((iAddr << 1 | 1) << 8 | 0x90);
                    udtMailboxData->xSendTwice = false;
                    udtMailboxData->xNewData = false;
                    udtMailboxData->xRequest = true;
                    iCheckDeviceNo = iAddr;
                    iStep = 1;
                }
            }
            else if (iStep == 1) {
                // Its own answer is taken even after xActivate has fallen
                if (udtMailboxData->xNewData) {
                    udtMailboxData->xNewData = false;
                    if (udtMailboxData->wError == 0) {
                        *((byte*)arrState + iAddr) = (byte)udtMailboxData->wAnswer;
                    }
                    else {
                        *((byte*)arrState + iAddr) = 0xFF;
                        fixed (byte* pErrorCounter = &arrErrorCounter.Anchor) {
                            pErrorCounter[iAddr]++;
                        }
                    }
                    iAddr = iAddr >= 63 ? (short)0 : (short)(iAddr + 1);
                    iStep = 0;
                }
            }
        }
    }
}
