namespace ProConOS_eCLR {
using System;
using System.Iec61131Lib;
using Eclr;
using s = System.Int16;
using by = System.Byte;
using w = System.UInt16;
using d = System.UInt32;
using b = System.Boolean;
/// <summary>
/// Function block driving a lighting bus gateway: activation, lamp discovery, group off, sixteen
/// scene recalls, ping keep-alive, timeout watch and diagnostics.
/// </summary>
[FUNCTION_BLOCK]
public class DALI_Server_2 {
public bool xActivate;
public bool xDiscoverDali;
public byte bGroupAdress;
public bool xAllOff;
public bool xPing;
public bool xLightScene01;
public bool xLightScene02;
public bool xLightScene03;
public bool xLightScene04;
public bool xLightScene05;
public bool xLightScene06;
public bool xLightScene07;
public bool xLightScene08;
public bool xLightScene09;
public bool xLightScene10;
public bool xLightScene11;
public bool xLightScene12;
public bool xLightScene13;
public bool xLightScene14;
public bool xLightScene15;
public bool xLightScene16;
public d dwInputPD;
public b xActive;
public b xDaliDiscovered;
public b xError;
public w wDiagCode;
public d dwOutputPD;
public DALI_UDT_SERVER_DIAG udtDiag;
/// <summary>
/// Points into device data owned outside this block; it must be assigned before the block runs.
/// </summary>
public unsafe DALI_ARR_UDT_DaliSet* arrDaliData;
/// <summary>
/// Mailbox is also external storage; the pointer is not set anywhere in __Init.
/// </summary>
public unsafe DALI_UDT_DaliMailbox* udtDaliMailbox;
public b xCommNDR;
public b xCommAnswerNo;
public by bCommAnswer;
public b xCommNewCommand;
public b xCommRepeatCommand;
public by bCommCommand;
public b xCommBroadcast;
public b xCommSelectorBit;
public by bCommAddr;
public s iLoop;
public s iStep;
public s iOldStep;
public s iWriteDevNum;
public s iReadDevNum;
public s iReadSceneCounter;
public DALI_ARR_USI_0_63 arrReadDevStep;
/// <summary>
/// Request flags sized 0 to 16 for sixteen scenes; the extra slot lets scene numbers index from 1.
/// </summary>
public DALI_ARR_X_0_16 arrSceneReq;
public DALI_ARR_B_0_16 arrGroupReg;
public s iOldMinutes;
public b xInit;
public b EnableConfigurationMode;
public b ConfigurationModeActive;
public d ConfigurationInData;
public b ConfigurationHeartBeatRun;
public d ConfigurationHeartBeatET;
public b ConfigurationHeartBeatFailure;
public b ConfigurationHeartBeat;
public d ConfigurationOutData;
public s ServerVersion;
public b xPing_Activate;
public b xPingTimer;
public b xPingSend;
public d udiPingCnt;
public d tPingInterval;
//////////////////////////////////////////////////////////////////////
// Function block instances section
#region DALI_Server_2 Fields
[FUNCTION_BLOCK]
public TON TON_Timeout;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_AllOff;
/// <summary>
/// One rising-edge trigger per scene input, so a held scene input recalls its scene once, not every
/// scan.
/// </summary>
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene1;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene2;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene3;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene4;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene5;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene6;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene7;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene8;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene9;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene10;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene11;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene12;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene13;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene14;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene15;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Scene16;
[FUNCTION_BLOCK]
public TON ConfigurationHeartBeatTimer;
[FUNCTION_BLOCK]
public TP TP_Wait;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Discover;
/// <summary>
/// Previous process-data words, kept for comparison against the current scan.
/// </summary>
public d dwOldInputPD;
public d dwOldOutputPD;
[FUNCTION_BLOCK]
public RS RS_Timeout;
[FUNCTION_BLOCK]
public TON TON_HW_Timeout;
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Activate;
/// <summary>
/// Rising and falling edges of ping activation are tracked separately so starting and stopping the
/// keep-alive each act once.
/// </summary>
[FUNCTION_BLOCK]
public R_TRIG R_TRIG_Activate_Ping;
[FUNCTION_BLOCK]
public F_TRIG F_TRIG_Activate_Ping;
[FUNCTION_BLOCK]
public TON TON_Interval;
public s _T_Main_00;
public s _T_Main_01;
public s _T_ReadState_00;
/// <summary>
/// Retained operating minutes live behind this pointer rather than in the block, so they survive
/// restarts while every other field here is rebuilt by __Init.
/// </summary>
[Retain]
public unsafe __DALI_Server_2* __R;
public b __temp_1;
public b __temp_2;
public d __temp_3;
public b __temp_4;
public b __temp_5;
public b __temp_6;
public b __temp_7;
public b __temp_8;
public b __temp_9;
public b __temp_10;
public b __temp_11;
public b __temp_12;
public b __temp_13;
public b __temp_14;
public b __temp_15;
public b __temp_16;
public b __temp_17;
public b __temp_18;
public b __temp_19;
public w __temp_20;
public w __temp_21;
public w __temp_22;
public w __temp_23;
public sbyte __temp_24;
public sbyte __temp_25;
public b __temp_26;
public b __temp_27;
public b __temp_28;
public d __temp_29;
public d __temp_30;
public d __temp_31;
public b __temp_32;
public b __temp_33;
public b __temp_34;
// END_VAR section
#endregion DALI_Server_2 Fields

//////////////////////////////////////////////////////////////////////
// Function __Init
public void __Init() {
// Group address defaults to 255 so an unconfigured instance starts with that group byte, not 0;
// set it explicitly before using xAllOff on a real group.
bGroupAdress = 255;
TON_Timeout.__Init();
R_TRIG_AllOff.__Init();
R_TRIG_Scene1.__Init();
R_TRIG_Scene2.__Init();
R_TRIG_Scene3.__Init();
R_TRIG_Scene4.__Init();
R_TRIG_Scene5.__Init();
R_TRIG_Scene6.__Init();
R_TRIG_Scene7.__Init();
R_TRIG_Scene8.__Init();
R_TRIG_Scene9.__Init();
R_TRIG_Scene10.__Init();
R_TRIG_Scene11.__Init();
R_TRIG_Scene12.__Init();
R_TRIG_Scene13.__Init();
R_TRIG_Scene14.__Init();
R_TRIG_Scene15.__Init();
R_TRIG_Scene16.__Init();
ConfigurationHeartBeatTimer.__Init();
TP_Wait.__Init();
R_TRIG_Discover.__Init();
RS_Timeout.__Init();
TON_HW_Timeout.__Init();
R_TRIG_Activate.__Init();
R_TRIG_Activate_Ping.__Init();
F_TRIG_Activate_Ping.__Init();
TON_Interval.__Init();
} // End Function __Init

//////////////////////////////////////////////////////////////////////
// Function __RInit

public unsafe void __RInit() {
    (*__R).__RInit();
} // End Function __RInit

public unsafe void rctor() {
    (*__R).rctor();
}
} // End Class DALI_Server_2

public struct __DALI_Server_2
{
/// <summary>
/// One operating-minutes counter per device, indexed 0 to 63 like arrReadDevStep.
/// </summary>
public DALI_ARR_DI_0_63 arrOperatingMinutes;

/// <summary>
/// Used to construct the retained area; it only prepares the minutes array and sets no counts.
/// </summary>
public void rctor()
{
arrOperatingMinutes.rctor();
}
public void __RInit() {}
} // End Struct __DALI_Server_2
} // End Namespace ProConOS_eCLR
