namespace ProConOS_eCLR {
using System;
using System.Iec61131Lib;
using Eclr;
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
public uint dwInputPD;
public bool xActive;
public bool xDaliDiscovered;
public bool xError;
/// <summary>
/// Diagnostic code, copied into udtDiag.wDiagCode. A mailbox request that fails ends with the
/// code in its wError.
/// 16#0000: no error.
/// 16#0001: the module did not echo a frame within TON_Timeout; the pending request ends.
/// 16#0002: the module did not echo a frame within TON_HW_Timeout: latched in RS_Timeout (xError),
/// the server sends nothing until a new activation.
/// 16#0004: a query got no answer (mailbox wError; a gear's wError while its usiErrorCnt is above 0).
/// 16#0008: a gear's operating minutes reached its diOperatingLimit (the gear's wError).
/// </summary>
public ushort wDiagCode;
public uint dwOutputPD;
public DALI_UDT_SERVER_DIAG udtDiag;
/// <summary>
/// Points into device data owned outside this block; it must be assigned before the block runs.
/// </summary>
public unsafe DALI_ARR_UDT_DaliSet* arrDaliData;
/// <summary>
/// Mailbox is also external storage; the pointer is not set anywhere in __Init.
/// </summary>
public unsafe DALI_UDT_DaliMailbox* udtDaliMailbox;
public bool xCommNDR;
public bool xCommAnswerNo;
public byte bCommAnswer;
public bool xCommNewCommand;
public bool xCommRepeatCommand;
public byte bCommCommand;
public bool xCommBroadcast;
public bool xCommSelectorBit;
public byte bCommAddr;
public short iLoop;
public short iStep;
public short iOldStep;
public short iWriteDevNum;
public short iReadDevNum;
public short iReadSceneCounter;
public DALI_ARR_USI_0_63 arrReadDevStep;
/// <summary>
/// Requests waiting to be sent to bGroupAdress: [0] all off, [1] to [16] light scene 1 to 16.
/// </summary>
public DALI_ARR_X_0_16 arrSceneReq;
public DALI_ARR_B_0_16 arrGroupReg;
public short iOldMinutes;
public bool xInit;
public bool EnableConfigurationMode;
public bool ConfigurationModeActive;
public uint ConfigurationInData;
public bool ConfigurationHeartBeatRun;
public uint ConfigurationHeartBeatET;
public bool ConfigurationHeartBeatFailure;
public bool ConfigurationHeartBeat;
public uint ConfigurationOutData;
/// <summary>Time in ms that the web interface may leave ConfigurationHeartBeat unchanged.</summary>
public const uint tConfigurationHeartBeat = 10000u;
/// <summary>Queries that a gear may leave unanswered in a row before it loses xConnect.</summary>
public const byte usiErrorLimit = 5;
/// <summary>Device data queries of arrReadDevStep 0 to 11; 12 reads the scenes, 13 and 14 are 0 and 1 again.</summary>
private static readonly byte[] arrReadCommand = { 0xA0, 0x90, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5, 0x97, 0x98, 0x99, 0xC0, 0xC1 };
public short ServerVersion;
public bool xPing_Activate;
public bool xPingTimer;
public bool xPingSend;
public uint udiPingCnt;
public uint tPingInterval;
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
public uint dwOldInputPD;
public uint dwOldOutputPD;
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
public short _T_Main_00;
public short _T_Main_01;
public short _T_ReadState_00;
/// <summary>
/// Retained operating minutes live behind this pointer rather than in the block, so they survive
/// restarts while every other field here is rebuilt by __Init.
/// </summary>
[Retain]
public unsafe __DALI_Server_2* __R;
public bool __temp_1;
public bool __temp_2;
public uint __temp_3;
public bool __temp_4;
public bool __temp_5;
public bool __temp_6;
public bool __temp_7;
public bool __temp_8;
public bool __temp_9;
public bool __temp_10;
public bool __temp_11;
public bool __temp_12;
public bool __temp_13;
public bool __temp_14;
public bool __temp_15;
public bool __temp_16;
public bool __temp_17;
public bool __temp_18;
public bool __temp_19;
public ushort __temp_20;
public ushort __temp_21;
public ushort __temp_22;
public ushort __temp_23;
public sbyte __temp_24;
public sbyte __temp_25;
public bool __temp_26;
public bool __temp_27;
public bool __temp_28;
public uint __temp_29;
public uint __temp_30;
public uint __temp_31;
public bool __temp_32;
public bool __temp_33;
public bool __temp_34;
// END_VAR section
#endregion DALI_Server_2 Fields

//////////////////////////////////////////////////////////////////////
// Function __Init
public void __Init() {
// Group address defaults to 255 so an unconfigured instance starts with that group byte, not 0;
// set it explicitly before using xAllOff on a real group.
bGroupAdress = 255;
// iLoop is the short address being discovered; 64: no discovery running
iLoop = 64;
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

//////////////////////////////////////////////////////////////////////
// Function __Process
// Steps: 0 inactive, 1 start, 10 choose the next frame, 20 send it after the pause of TP_Wait,
// 21 wait for the module's echo and go on at iOldStep, 30 mailbox request done, 40 ping done,
// 50 discovery answer, 70 device data answer, 80 configuration mode, 90 module failed,
// 100 to 159 the frames of a write-back, 160 write-back done.
public unsafe void __Process(__CSS a) {
fixed (bool* pSceneReq = &arrSceneReq.Anchor)
fixed (byte* pReadDevStep = &arrReadDevStep.Anchor) {
DALI_UDT_DaliSet* pSet;
int* pMinutes = &__R->arrOperatingMinutes.Anchor;
short iMinutes = (short)(PlcClock.Milliseconds / 60000u);
// Edges; each request waits in arrSceneReq until it is sent
R_TRIG_Activate.CLK = xActivate; R_TRIG_Activate.__Process();
R_TRIG_AllOff.CLK = xAllOff; R_TRIG_AllOff.__Process(); pSceneReq[0] |= R_TRIG_AllOff.Q;
R_TRIG_Scene1.CLK = xLightScene01; R_TRIG_Scene1.__Process(); pSceneReq[1] |= R_TRIG_Scene1.Q;
R_TRIG_Scene2.CLK = xLightScene02; R_TRIG_Scene2.__Process(); pSceneReq[2] |= R_TRIG_Scene2.Q;
R_TRIG_Scene3.CLK = xLightScene03; R_TRIG_Scene3.__Process(); pSceneReq[3] |= R_TRIG_Scene3.Q;
R_TRIG_Scene4.CLK = xLightScene04; R_TRIG_Scene4.__Process(); pSceneReq[4] |= R_TRIG_Scene4.Q;
R_TRIG_Scene5.CLK = xLightScene05; R_TRIG_Scene5.__Process(); pSceneReq[5] |= R_TRIG_Scene5.Q;
R_TRIG_Scene6.CLK = xLightScene06; R_TRIG_Scene6.__Process(); pSceneReq[6] |= R_TRIG_Scene6.Q;
R_TRIG_Scene7.CLK = xLightScene07; R_TRIG_Scene7.__Process(); pSceneReq[7] |= R_TRIG_Scene7.Q;
R_TRIG_Scene8.CLK = xLightScene08; R_TRIG_Scene8.__Process(); pSceneReq[8] |= R_TRIG_Scene8.Q;
R_TRIG_Scene9.CLK = xLightScene09; R_TRIG_Scene9.__Process(); pSceneReq[9] |= R_TRIG_Scene9.Q;
R_TRIG_Scene10.CLK = xLightScene10; R_TRIG_Scene10.__Process(); pSceneReq[10] |= R_TRIG_Scene10.Q;
R_TRIG_Scene11.CLK = xLightScene11; R_TRIG_Scene11.__Process(); pSceneReq[11] |= R_TRIG_Scene11.Q;
R_TRIG_Scene12.CLK = xLightScene12; R_TRIG_Scene12.__Process(); pSceneReq[12] |= R_TRIG_Scene12.Q;
R_TRIG_Scene13.CLK = xLightScene13; R_TRIG_Scene13.__Process(); pSceneReq[13] |= R_TRIG_Scene13.Q;
R_TRIG_Scene14.CLK = xLightScene14; R_TRIG_Scene14.__Process(); pSceneReq[14] |= R_TRIG_Scene14.Q;
R_TRIG_Scene15.CLK = xLightScene15; R_TRIG_Scene15.__Process(); pSceneReq[15] |= R_TRIG_Scene15.Q;
R_TRIG_Scene16.CLK = xLightScene16; R_TRIG_Scene16.__Process(); pSceneReq[16] |= R_TRIG_Scene16.Q;

// Ping every tPingInterval (10 minutes where it is 0) while xPing is set
R_TRIG_Activate_Ping.CLK = xPing; R_TRIG_Activate_Ping.__Process();
F_TRIG_Activate_Ping.CLK = xPing; F_TRIG_Activate_Ping.__Process();
if (R_TRIG_Activate_Ping.Q) xPing_Activate = true;
if (F_TRIG_Activate_Ping.Q) xPing_Activate = false;
TON_Interval.IN = xPing_Activate & !xPingTimer;
TON_Interval.PT = tPingInterval > 0 ? tPingInterval : 600000u;
TON_Interval.__Process();
xPingTimer = TON_Interval.Q;
xPingSend |= xPingTimer;

R_TRIG_Discover.CLK = xDiscoverDali; R_TRIG_Discover.__Process();
if (R_TRIG_Discover.Q) {
    xDaliDiscovered = false;
    iLoop = 0;
}

// Configuration mode: the web interface toggles ConfigurationHeartBeat
ConfigurationHeartBeatRun = ConfigurationModeActive & ConfigurationHeartBeat == __temp_34;
__temp_34 = ConfigurationHeartBeat;
ConfigurationHeartBeatTimer.IN = ConfigurationHeartBeatRun;
ConfigurationHeartBeatTimer.PT = tConfigurationHeartBeat;
ConfigurationHeartBeatTimer.__Process();
ConfigurationHeartBeatET = ConfigurationHeartBeatTimer.ET;
ConfigurationHeartBeatFailure = (ConfigurationHeartBeatFailure | ConfigurationHeartBeatTimer.Q) & EnableConfigurationMode;

// Activation
if (!xActive) {
    // Inactive, the output toggle follows the echo, so the module takes no frame
    xCommNewCommand = (dwInputPD & 0x01000000u) != 0;
    dwOutputPD = dwOutputPD & 0xFEFFFFFFu | dwInputPD & 0x01000000u;
}
if (R_TRIG_Activate.Q) {
    xInit = true;
    xActive = true;
    iStep = 1;
}
if (!xActivate & xActive) {
    xActive = false;
    udtDaliMailbox->xReady = false;
    // A request taken but not done stays posted for the next activation
    udtDaliMailbox->xBusy = false;
    ConfigurationModeActive = false;
    iStep = 0;
}

// Supervision of the module's echo
TON_Timeout.IN = iStep == 21;
TON_Timeout.PT = 500u;
TON_Timeout.__Process();
TON_HW_Timeout.IN = iStep == 21;
TON_HW_Timeout.PT = 2000u;
TON_HW_Timeout.__Process();
RS_Timeout.SET = TON_HW_Timeout.Q;
RS_Timeout.RESET1 = R_TRIG_Activate.Q;
RS_Timeout.__Process();
xError = RS_Timeout.Q1;
if (TON_Timeout.Q) {
    wDiagCode = 0x0001;
    if (udtDaliMailbox->xBusy) {
        udtDaliMailbox->wError = wDiagCode;
        udtDaliMailbox->xNewData = true;
        udtDaliMailbox->xRequest = false;
        udtDaliMailbox->xBusy = false;
    }
}
if (RS_Timeout.Q1 & iStep == 21) {
    wDiagCode = 0x0002;
    udtDaliMailbox->xReady = false;
    iStep = 90;
}

__temp_1 = false;
if (iStep == 1) {
    xInit = false;
    wDiagCode = 0;
    arrSceneReq = new DALI_ARR_X_0_16();
    xPingSend = false;
    udtDaliMailbox->xReady = true;
    iOldMinutes = iMinutes;
    iStep = 10;
}
if (iStep == 10) {
    int iReq = 0;
    while (iReq <= 16 && !pSceneReq[iReq]) iReq++;
    iWriteDevNum = 0;
    while (iWriteDevNum <= 63 && !(&arrDaliData->Anchor + iWriteDevNum)->xAnyChange) iWriteDevNum++;
    if (EnableConfigurationMode & !ConfigurationHeartBeatFailure) {
        ConfigurationModeActive = true;
        iStep = 80;
    }
    else if (udtDaliMailbox->xRequest & !udtDaliMailbox->xBusy) {
        udtDaliMailbox->xBusy = true;
        Send((byte)(udtDaliMailbox->wCommand >> 8), (byte)udtDaliMailbox->wCommand, udtDaliMailbox->xSendTwice, 30);
    }
    else if (iReq <= 16) {
        // OFF or GO TO SCENE n - 1 to the group, or broadcast
        pSceneReq[iReq] = false;
        Send(bGroupAdress <= 15 ? (byte)(0x81 | bGroupAdress << 1) : (byte)0xFF, iReq == 0 ? (byte)0x00 : (byte)(0x0F + iReq), false, 10);
    }
    else if (xPingSend) {
        xPingSend = false;
        Send(0xAD, 0x00, false, 40);
    }
    else if (iLoop <= 63) {
        // QUERY CONTROL GEAR PRESENT
        Send((byte)(iLoop << 1 | 1), 0x91, false, 50);
    }
    else if (iWriteDevNum <= 63) {
        iStep = 100;
    }
    else {
        // Device data of the connected gear in turn
        if (!(&arrDaliData->Anchor + iReadDevNum)->xConnect) NextReadDev();
        pSet = &arrDaliData->Anchor + iReadDevNum;
        if (pSet->xConnect) {
            if (pSet->xReadAll) {
                pSet->xReadAll = false;
                pReadDevStep[iReadDevNum] = 0;
            }
            __temp_24 = (sbyte)pReadDevStep[iReadDevNum];
            Send((byte)(iReadDevNum << 1 | 1), __temp_24 == 12 ? (byte)(0xB0 + iReadSceneCounter) : arrReadCommand[__temp_24 % 13], false, 70);
        }
    }
}
if (iStep == 20 & !TP_Wait.Q) {
    xCommNewCommand = !xCommNewCommand;
    dwOutputPD = (xCommNewCommand ? 0x01000000u : 0) | (xCommRepeatCommand ? 0x02000000u : 0)
        | (xCommBroadcast ? 0x00800000u : 0) | (uint)bCommAddr << 17 | (xCommSelectorBit ? 0x00010000u : 0) | (uint)bCommCommand << 8;
    iStep = 21;
}
if (iStep == 21) {
    xCommNDR = ((dwInputPD & 0x01000000u) != 0) == xCommNewCommand;
    xCommAnswerNo = (dwInputPD & 0x02000000u) != 0;
    bCommAnswer = (byte)(dwInputPD >> 8);
    if (xCommNDR) {
        __temp_1 = true;
        iStep = iOldStep;
    }
}
if (iStep == 30) {
    // The request may have ended already by TON_Timeout
    if (udtDaliMailbox->xBusy) {
        udtDaliMailbox->wAnswer = xCommAnswerNo ? (ushort)0 : bCommAnswer;
        udtDaliMailbox->wError = xCommAnswerNo ? (ushort)0x0004 : (ushort)0;
        udtDaliMailbox->xNewData = true;
        udtDaliMailbox->xRequest = false;
        udtDaliMailbox->xBusy = false;
    }
    iStep = 10;
}
if (iStep == 40) {
    udiPingCnt++;
    udtDiag.udiPingCnt = udiPingCnt;
    iStep = 10;
}
if (iStep == 50) {
    pSet = &arrDaliData->Anchor + iLoop;
    pSet->xConnect = !xCommAnswerNo;
    if (pSet->xConnect) {
        pSet->usiAddress = (byte)iLoop;
        pSet->usiErrorCnt = 0;
        pReadDevStep[iLoop] = 0;
    }
    iLoop++;
    xDaliDiscovered = iLoop > 63;
    iStep = 10;
}
if (iStep == 70) {
    pSet = &arrDaliData->Anchor + iReadDevNum;
    __temp_24 = (sbyte)pReadDevStep[iReadDevNum];
    if (xCommAnswerNo) {
        if (pSet->usiErrorCnt < 255) pSet->usiErrorCnt++;
        if (pSet->usiErrorCnt >= usiErrorLimit) pSet->xConnect = false;
        NextReadDev();
    }
    else {
        pSet->usiErrorCnt = 0;
        switch (__temp_24 % 13) {
            case 0: pSet->usiActLevel = bCommAnswer; break;
            case 1: pSet->bState = bCommAnswer; break;
            case 2: pSet->usiMaxLevel = bCommAnswer; break;
            case 3: pSet->usiMinLevel = bCommAnswer; break;
            case 4: pSet->usiPwrOnLevel = bCommAnswer; break;
            case 5: pSet->usiSysFailLevel = bCommAnswer; break;
            case 6: pSet->bFadeTime_Rate = bCommAnswer; break;
            case 7: pSet->bVersion = bCommAnswer; break;
            case 8: pSet->bDTR = bCommAnswer; break;
            case 9: pSet->usiDeviceType = bCommAnswer; break;
            case 10: pSet->wGroups = (ushort)(pSet->wGroups & 0xFF00 | bCommAnswer); break;
            case 11: pSet->wGroups = (ushort)(pSet->wGroups & 0x00FF | bCommAnswer << 8); break;
            case 12:
                *(&pSet->arrSceneLevel.Anchor + iReadSceneCounter) = bCommAnswer;
                // bit n of wScenes: scene n is not MASK
                pSet->wScenes = (ushort)(pSet->wScenes & ~(1 << iReadSceneCounter) | (bCommAnswer != 255 ? 1 << iReadSceneCounter : 0));
                break;
        }
        if (__temp_24 == 12) {
            iReadSceneCounter++;
            if (iReadSceneCounter > 15) {
                pReadDevStep[iReadDevNum] = 13;
                pSet->xNewData = true;
                NextReadDev();
            }
        }
        else if (__temp_24 == 14) {
            pReadDevStep[iReadDevNum] = 13;
            NextReadDev();
        }
        else {
            pReadDevStep[iReadDevNum]++;
        }
    }
    iStep = 10;
}
if (iStep == 80) {
    if (EnableConfigurationMode & !ConfigurationHeartBeatFailure) {
        dwOutputPD = ConfigurationOutData;
        ConfigurationInData = dwInputPD;
    }
    else {
        // The server's toggle goes on from the last one that the module took
        ConfigurationModeActive = false;
        xCommNewCommand = (dwOutputPD & 0x01000000u) != 0;
        iStep = 10;
    }
}
if (iStep >= 100 & iStep < 160) {
    // Write-back to gear iWriteDevNum: DTR, then STORE DTR AS MAX LEVEL, MIN LEVEL, SYSTEM FAILURE
    // LEVEL, POWER ON LEVEL, FADE TIME, FADE RATE; ADD TO or REMOVE FROM GROUP 0 to 15; DTR, then
    // STORE DTR AS SCENE 0 to 15. Configuration commands are sent twice.
    pSet = &arrDaliData->Anchor + iWriteDevNum;
    __temp_25 = (sbyte)(iStep - 100);
    if (__temp_25 < 12) {
        __temp_20 = (__temp_25 / 2) switch {
            0 => pSet->usiMaxLevel,
            1 => pSet->usiMinLevel,
            2 => pSet->usiSysFailLevel,
            3 => pSet->usiPwrOnLevel,
            4 => (ushort)(pSet->bFadeTime_Rate >> 4),
            _ => (ushort)(pSet->bFadeTime_Rate & 0x0F),
        };
        if (__temp_25 % 2 == 0) Send(0xA3, (byte)__temp_20, false, (short)(iStep + 1));
        else Send((byte)(iWriteDevNum << 1 | 1), (byte)(0x2A + __temp_25 / 2), true, (short)(iStep + 1));
    }
    else if (__temp_25 < 28) {
        __temp_25 -= 12;
        Send((byte)(iWriteDevNum << 1 | 1), (byte)(((pSet->wGroups >> __temp_25 & 1) != 0 ? 0x60 : 0x70) + __temp_25), true, (short)(iStep + 1));
    }
    else if (__temp_25 % 2 == 0) {
        Send(0xA3, *(&pSet->arrSceneLevel.Anchor + (__temp_25 - 28) / 2), false, (short)(iStep + 1));
    }
    else {
        Send((byte)(iWriteDevNum << 1 | 1), (byte)(0x40 + (__temp_25 - 28) / 2), true, (short)(iStep + 1));
    }
}
if (iStep == 160) {
    // Read the gear again
    (&arrDaliData->Anchor + iWriteDevNum)->xAnyChange = false;
    pReadDevStep[iWriteDevNum] = 0;
    iStep = 10;
}

// Operating minutes of the lit gear, each full minute of the runtime clock while active
__temp_26 = xActive & iMinutes != iOldMinutes;
if (__temp_26) iOldMinutes = iMinutes;
for (int n = 0; n <= 63; n++) {
    pSet = &arrDaliData->Anchor + n;
    if (__temp_26 & pSet->xConnect & pSet->usiActLevel > 0) pMinutes[n]++;
    pSet->diOperatingMinutes = pMinutes[n];
    pSet->wError = (ushort)((pSet->usiErrorCnt > 0 ? 0x0004 : 0) | (pSet->diOperatingLimit > 0 & pMinutes[n] >= pSet->diOperatingLimit ? 0x0008 : 0));
}

// The pause between frames starts when one is done
TP_Wait.IN = __temp_1;
TP_Wait.PT = 20u;
TP_Wait.__Process();
udtDiag.wDiagCode = wDiagCode;
}
} // End Function __Process

/// <summary>Moves iReadDevNum on to the next connected gear, if there is one.</summary>
private unsafe void NextReadDev() {
    for (int n = 0; n <= 63; n++) {
        iReadDevNum = (short)((iReadDevNum + 1) % 64);
        if ((&arrDaliData->Anchor + iReadDevNum)->xConnect) break;
    }
    iReadSceneCounter = 0;
}

/// <summary>
/// Sets the next frame (DALI address byte, data byte, sent twice or once) and goes to step 20 to
/// send it; its answer is handled in step iReturn.
/// </summary>
private void Send(byte bAddressByte, byte bData, bool xTwice, short iReturn) {
    xCommBroadcast = (bAddressByte & 0x80) != 0;
    bCommAddr = (byte)(bAddressByte >> 1 & 0x3F);
    xCommSelectorBit = (bAddressByte & 0x01) != 0;
    bCommCommand = bData;
    xCommRepeatCommand = xTwice;
    iOldStep = iReturn;
    iStep = 20;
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
