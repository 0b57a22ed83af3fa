/*
 * Declares a function block's state as public fields: inputs, outputs, an unsafe pointer to a data
 * array, nested timer and edge-trigger blocks, and scratch booleans; the only shown behaviour is
 * the initialization of those nested blocks.
 */
namespace ProConOS_eCLR
{

[System.Iec61131Lib.FUNCTION_BLOCK]
public class DALI_MM_SensorM2_V1_01
{
    public System.Boolean xActivate;
    public System.Boolean xReset;
    public System.Byte bAddress;
    public System.Boolean xActive;
    public System.Boolean xError;
    public System.UInt16 wDiagCode;
    public System.Boolean xOverrange;
    public System.Single rActualBrightness;
    public System.Boolean xPresence;
    public unsafe ProConOS_eCLR.DALI_ARR_UDT_MM_Data* arrMM_Data;
    [System.Iec61131Lib.FUNCTION_BLOCK]
    public TON TON_Presence;
    [System.Iec61131Lib.FUNCTION_BLOCK]
    public R_TRIG R_TRIG_Activate;
    public System.Boolean xMotionEvent;
    public System.Boolean xNDR;
    public System.Int16 iAddress;
    public System.Byte bMinPresenceRepTime;
    [System.Iec61131Lib.FUNCTION_BLOCK]
    public TON TON_TimeOut;
    [System.Iec61131Lib.FUNCTION_BLOCK]
    public R_TRIG R_TRIG_Reset;
    public System.Boolean __temp_1;
    public System.Boolean __temp_2;
    public System.Boolean __temp_3;
    /// <summary>
    /// Initializes the two TON and two R_TRIG instances by calling each one's own __Init, while the
    /// scalar fields and the pointer are left as they are.
    /// </summary>
    public void __Init()
    {this.TON_Presence.__Init();
    R_TRIG_Activate.__Init();
    TON_TimeOut.__Init();
    R_TRIG_Reset.__Init();
    }
    public void __RInit()
    {}

    public void rctor()
    {}
}

}
