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
        /// rather than a copy.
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
    }
}
