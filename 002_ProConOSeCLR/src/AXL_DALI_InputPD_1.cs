namespace ProConOS_eCLR
{
    using System;
    using System.Iec61131Lib;

    [FUNCTION_BLOCK]
    public class AXL_DALI_InputPD_1
    {
        /// <summary>
        /// Selects which channel's input process data is reported.
        /// </summary>
        public System.Int16 iChannel;
        
        public ProConOS_eCLR.DALI_ARR_B_0_7 arrInputPD;
        
        public System.Boolean xError;
        
        public System.UInt32 dwInputPD;
        
        public void __Init()
        {
        }
        
        public void __RInit()
        {
        }
        
        public void rctor()
        {
        }
    }
}
