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

        /// <summary>
        /// Reads the channel's four input bytes most significant first: channel 1 bytes 0 to 3,
        /// channel 2 bytes 4 to 7. Any other channel sets xError and leaves dwInputPD.
        /// </summary>
        public unsafe void __Process(__CSS a)
        {
            fixed (ProConOS_eCLR.DALI_ARR_B_0_7* pInputPD = &arrInputPD)
            {
                if (iChannel == 1 || iChannel == 2)
                {
                    byte* b = (byte*)pInputPD + 4 * (iChannel - 1);
                    dwInputPD = (System.UInt32)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
                    xError = false;
                }
                else
                {
                    xError = true;
                }
            }
        }
    }
}
