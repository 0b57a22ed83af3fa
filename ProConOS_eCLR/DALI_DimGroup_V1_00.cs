/*
 * Turns dim-up or dim-down inputs into a command word written to a shared DALI mailbox. Each
 * __Process call validates the group address in step 0, then in step 1 of the same call posts a
 * command only if the mailbox is neither busy nor holding a request and the TOF_Wait output is
 * false. Setting xRequest hands the command over through the pointer. xWait pulses the off-delay
 * timer, which spaces successive commands apart.
 */
using System;
using System.Iec61131Lib;

namespace ProConOS_eCLR
{
    [FUNCTION_BLOCK]
    public class DALI_DimGroup_V1_00
    {
        public bool xDimUp;
        public bool xDimDown;
        public byte bGroupAddress;
        public bool xError;
        public unsafe DALI_UDT_DaliMailbox* udtDaliMailbox;
        public bool xWait;
        [FUNCTION_BLOCK]
        public TOF TOF_Wait;
        public bool xBroadcast;
        public short iStep;

        public void __Init()
        {
            TOF_Wait.__Init();
        }
        public void __RInit()
        {

        }

        public void rctor()
        {

        }


        public unsafe void __Process(__CSS a)
        {
            #region Timings
            //--------------------------------------- Timings -------------------------------------//
            TOF_Wait.__Process();
            // TOF_Wait was already processed above, so the IN value set here, including the true
            // set in step 1, only takes effect on the next call.
            TOF_Wait.IN = xWait;
            TOF_Wait.PT = 500u;
            xWait = false;
            #endregion

            #region Case 0
            //------------------------------------------ Case 0 ------------------------------------//
            if (iStep == 0)
            {
                // Byte addresses 0 to 15 select a group and 255 selects broadcast. Any other value
                // sets xError and leaves iStep at 0.
                if (bGroupAddress <= 15)
                {
                    xBroadcast = false;
                    iStep = 1;
                }
                else if (bGroupAddress == 0xFF)
                {
                    xBroadcast = true;
                    iStep = 1;
                }
                else
                {
                    xError = true;
                }
            }
            #endregion

            #region Case 1
            //------------------------------------------ Case 1 ------------------------------------//
            if (iStep == 1)
            {
                xError = false;
                if (xDimUp | xDimDown)
                {
                    if (udtDaliMailbox->xBusy == false & udtDaliMailbox->xRequest == false & TOF_Wait.Q == false)
                    {
                        xWait = true;
                        udtDaliMailbox->xRequest = true;

                        if (xDimUp)
                        {
                            if (xBroadcast)
                            {
                                udtDaliMailbox->wCommand = 0xFF01;
                            }
                            else
                            {
                                udtDaliMailbox->wCommand = 0x8101;
                            }
                        }
                        else
                        {
                            if (xBroadcast)
                            {
                                udtDaliMailbox->wCommand = 0xFF02;
                            }
                            else
                            {
                                udtDaliMailbox->wCommand = 0x8102;
                            }
                        }

                        // The address is shifted into the upper bits. Address 3 on dim up gives
                        // 0x8101 | 0x0600 = 0x8701. For broadcast, 0xFF << 9 truncates to 0xFE00,
                        // so 0xFF01 stays unchanged.
                        udtDaliMailbox->wCommand |= (UInt16)(bGroupAddress << 9);
                    }
                }
                // Back to step 0, so the next cycle validates the address again.
                iStep = 0;
            }
            #endregion
        }
    }
}
