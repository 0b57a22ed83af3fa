using System;
using System.Iec61131Lib;

namespace ProConOS_eCLR
{
    /// <summary>
    /// Froni driver for Eltec DALI LCI-N iO2  V 3
    /// </summary>
    [FUNCTION_BLOCK]
    public class DALI_MM_Server_3
    {
        //############# VAR_INPUT ###############
        /// <summary>
        /// activation of the driver (1=A)
        /// </summary>
        public bool xActivate;
        /// <summary>
        /// discover all connected DALI devices (1=A)
        /// </summary>
        public bool xDiscoverDali;
        /// <summary>
        /// configure Sensors
        /// </summary>
        public bool xConfigureSensors;
        /// <summary>
        /// occupation status from DI_3 server block
        /// </summary>
        public DALI_ARR_B_0_7 arrInputPD;
        /// <summary>
        /// for protocol DALI_MM only
        /// setting of broadcast or group address (0-15)
        /// </summary>
        public byte bGroupAddress;
        /// <summary>
        /// Command broadcast (1=A)
        /// switching off all connected DALI devices
        /// </summary>
        public bool xAllOff;
        /// <summary>
        /// Command broadcast (1=A)
        /// DALI ping; all devices light up briefly, status will be written
        /// to the array xLightOn
        /// </summary>
        public bool xPing;
        /// <summary>
        /// Command Group light scene 1
        /// </summary>
        public bool xLightScene01;
        /// <summary>
        /// Command Group light scene 2
        /// </summary>
        public bool xLightScene02;
        /// <summary>
        /// Command Group light scene 3
        /// </summary>
        public bool xLightScene03;
        /// <summary>
        /// Command Group light scene 4
        /// </summary>
        public bool xLightScene04;
        /// <summary>
        /// Command Group light scene 5
        /// </summary>
        public bool xLightScene05;
        /// <summary>
        /// Command Group light scene 6
        /// </summary>
        public bool xLightScene06;
        /// <summary>
        /// Command Group light scene 7
        /// </summary>
        public bool xLightScene07;
        /// <summary>
        /// Command Group light scene 8
        /// </summary>
        public bool xLightScene08;
        /// <summary>
        /// Command Group light scene 9
        /// </summary>
        public bool xLightScene09;
        /// <summary>
        /// Command Group light scene 10
        /// </summary>
        public bool xLightScene10;
        /// <summary>
        /// Command Group light scene 11
        /// </summary>
        public bool xLightScene11;
        /// <summary>
        /// Command Group light scene 12
        /// </summary>
        public bool xLightScene12;
        /// <summary>
        /// Command Group light scene 13
        /// </summary>
        public bool xLightScene13;
        /// <summary>
        /// Command Group light scene 14
        /// </summary>
        public bool xLightScene14;
        /// <summary>
        /// Command Group light scene 15
        /// </summary>
        public bool xLightScene15;
        /// <summary>
        /// Command Group light scene 16
        /// </summary>
        public bool xLightScene16;
        /// <summary>
        /// Level change that triggers a
        /// up or down Transmitting (0-255)
        /// </summary>
        public byte usiLumDelta;
        /// <summary>
        /// Minimum reporting time for light constant in seconds (1-255)
        /// </summary>
        public byte usiMinLumRepTime;
        /// <summary>
        /// Default cyclic light reporting time in seconds (1-255)
        /// </summary>
        public byte usiCycLumRepTime;
        /// <summary>
        /// Default cyclic occupation reporting time in seconds (1-255)
        /// </summary>
        public byte usiMinPresRepTime;
        /// <summary>
        /// Number of trials to establish a DALI-Communication (1-255)
        /// </summary>
        public byte usiErrorCnt;
        
        
        //############# Var_OUTPUT ###############
        /// <summary>
        /// activation of the driver (1=A)
        /// </summary>
        public bool xActive;
        /// <summary>
        /// all connected DALI devices are discovered (1=A)
        /// </summary>
        public bool xDaliDiscoverd;
        /// <summary>
        /// Sensors configured
        /// </summary>
        public bool xSensorsConfigured;
        /// <summary>
        /// Turn a sensor on / off (0-15)
        /// </summary>
        public DALI_ARR_B_0_7 arrOutputPD;


        /// <summary>
        /// a error is exist (1=A)
        /// </summary>
        public bool xError;
        /// <summary>
        /// diagnostic code
        /// </summary>
        public ushort wDiagCode;
        /// <summary>
        /// one device has an error
        /// </summary>
        public bool xAnyDeviceError;
        /// <summary>
        /// Diagnostic data
        /// </summary>
        public DALI_UDT_MM_SERVER_DIAG udtDiag;
        /// <summary>
        /// Data to activate a scenes
        /// </summary>
        public unsafe DALI_ARR_UDT_DaliSet* arrDaliData;
        /// <summary>
        /// Data for mailbox function (activation of scenes etc.)
        /// </summary>
        public unsafe DALI_UDT_DaliMailbox* udtDaliMailbox;
        /// <summary>
        /// Data from the movement / presence detectors
        /// </summary>
        public unsafe DALI_ARR_UDT_MM_Data* arrDaliMM_Data;

        /// <summary>
        /// Timers and triggers are fields rather than locals because a TON or R_TRIG keeps its
        /// elapsed time or previous input between calls. Recreating one each scan would restart the
        /// timer and report a fresh edge every time.
        /// </summary>
        [FUNCTION_BLOCK]
        public TON TON_ConfigMode = new TON();

        /// <summary>
        /// Server Version for Web-If
        /// DALI Server V 3.1 -> iServerVersion := 103
        /// DALI Server V 3.2 -> iServerVersion := 104
        /// DALI Server V 3.3 -> iServerVersion := 105
        /// DALI Server V 3.4 -> iServerVersion := 106
        /// DALI Server V 3.5 -> iServerVersion := 107
        /// DALI Server V 3.5.3 -> iServerVersion := 108        
        /// </summary>
        public short iServerVersion = 108;

        /// <summary>
        /// Enable Configuration Mode
        /// </summary>
        public bool xEnableConfigurationMode = false;
        /// <summary>
        /// Configuration Mode active
        /// </summary>
        public bool xConfigurationModeActive = false;
        /// <summary>
        /// INARR
        /// </summary>
        public DALI_ARR_B_0_7 arrConfigurationInData = new DALI_ARR_B_0_7();
        /// <summary>
        /// OUTARR
        /// </summary>
        public DALI_ARR_B_0_7 arrConfigurationOutData = new DALI_ARR_B_0_7();
        /// <summary>
        /// HearBeat
        /// </summary>
        public bool xConfigurationHeartBeat = false;

        /// <summary>
        /// DALI ping Activate
        /// </summary>
        public bool xPing_Activate = false;
        /// <summary>
        /// DALI ping counter
        /// </summary>
        public uint udiPingCnt = 0;
        /// <summary>
        /// DALI ping send
        /// </summary>
        public bool xPingSend = false;
        /// <summary>
        /// DALI ping timer
        /// </summary>
        public bool xPingTimer = false;
        /// <summary>
        /// DALI ping update interval
        /// </summary>
        public uint tPingInterval = 0;

        /// <summary>
        /// The falling and rising edge triggers on the same ping signal let start and end of a ping
        /// be handled once each, not on every scan while the level holds.
        /// </summary>
        [FUNCTION_BLOCK]
        public F_TRIG F_TRIG_Activate_Ping = new F_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Activate_Ping = new R_TRIG();

        [FUNCTION_BLOCK]
        public TON TON_Interval = new TON();
        [FUNCTION_BLOCK]
        public TON TON_delay = new TON();
        [FUNCTION_BLOCK]
        public TON TON_Wait = new TON();
        [FUNCTION_BLOCK]
        public TON TON_Timeout = new TON();
        [FUNCTION_BLOCK]
        public TON TON_StartCheck = new TON();
        [FUNCTION_BLOCK]
        public TON TON_Check = new TON();
        [FUNCTION_BLOCK]
        public TON TON_CheckTime = new TON();
        [FUNCTION_BLOCK]
        public TON TON_Sensors = new TON();

        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_NDR = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Discover = new R_TRIG();
        /// <summary>
        /// One rising edge trigger per scene input, so holding a scene input high sends its command
        /// only once. Adding a scene needs its own trigger and an __Init call.
        /// </summary>
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene01 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene02 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene03 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene04 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene05 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene06 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene07 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene08 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene09 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene10 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene11 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene12 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene13 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene14 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene15 = new R_TRIG();
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Scene16 = new R_TRIG();
        /// <summary>
        /// All-off is edge triggered like the scenes, so a held input does not repeat the
        /// broadcast.
        /// </summary>
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_AllOff = new R_TRIG();

        /// <summary>
        /// Edge on the configure request, so configuration starts once per request rather than
        /// every scan.
        /// </summary>
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Config = new R_TRIG();

        //########### Pointer ####################
        public DALI_ARR_B_0_7 arrEmpty = new DALI_ARR_B_0_7();
        /// <summary>
        /// Working copy of the input process data. Using it keeps one consistent snapshot for the
        /// whole call even if arrInputPD is written meanwhile.
        /// </summary>
        public DALI_ARR_B_0_7 arrLocalIn = new DALI_ARR_B_0_7();

        ////########### Retain Data #####################
        [Eclr.RetainAttribute]
        public unsafe __DALI_MM_Server_3* __R;

        ////############# VAR ##################
        /// <summary>
        /// Init step counter
        /// </summary>
        public short iInitStep = 1;
        public bool xTB = false;
        public byte bDaliAddress = 0;
        /// <summary>
        /// -1 lies outside the valid device range 0-63.
        /// </summary>
        public short iDeviceNumber = -1;
        public bool xNDR = false;
        public bool xNewCommand = false;
        public byte bCommand = 0;
        public byte bGetCommand = 0;
        public short iScene = 0;
        public short iSceneOld = 0;
        public byte bAnswer = 0;
        public byte bE_Answer = 0;
        public short iDiscover = 0;
        public short iDiscoverScene = 0;
        public bool xInitDone = false;
        public short iDiscoverStep = 1;
        /// <summary>
        /// Starts different from iDiscoverStep, so the first comparison of current and old step
        /// sees a change.
        /// </summary>
        public short iDiscoverStepOld = 255;
        public short iCheckState = 0;
        public short iCheckStateOld = 0;
        public short iLoop = 0;
        public short iGetAddress = 0;
        public byte bGetAddress = 0;
        public bool xDuplicate = false;
        public bool xSpecialCommand = false;
        /// <summary>
        /// Starting value for the stored operating minutes, kept apart from the retained array.
        /// </summary>
        public short iOldOperatingMinutes = 32000;
        public short iMM_Address = 0;
        public bool xNewMM_Data = false;
        public ushort wBrightness;
        public short iSetSensor = 0;
        public bool x_eDaliCommand = false;
        public byte bDaliByte3 = 0;
        /// <summary>
        /// Starts at 16, which lies outside the group range 0-15.
        /// </summary>
        public short iSetSensorsOld = 16;
        /// <summary>
        /// Stays at its default so it can be copied over a data set to clear it.
        /// </summary>
        public DALI_UDT_DaliSet udtEmptyDataSet = new DALI_UDT_DaliSet();

        /// <summary>
        /// Like the other timers, this must be run every call to advance; skipping calls stalls its
        /// elapsed time.
        /// </summary>
        [FUNCTION_BLOCK]
        public TON TON_Mailbox = new TON();
        /// <summary>
        /// Rising edge of the discovered state, so work tied to finishing discovery happens once.
        /// </summary>
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_Discoverd = new R_TRIG();

        /// <summary>
        /// Flags for DALI short addresses 0-63, one per possible device on the bus.
        /// </summary>
        public DALI_ARR_X_0_63 arrConnectedDevices = new DALI_ARR_X_0_63();

        //############## Step Description #################
        public short iCommand;
        /// <summary>
        /// Step numbers 1 to 5 in running order: read inputs, init, discover, main, sensor.
        /// Comparisons with iCommand depend on these values staying distinct.
        /// </summary>
        public short _T_ReadInputs_00 = 1;
        public short _T_Init_00 = 2;
        public short _T_Discover_00 = 3;
        public short _T_Main_00 = 4;
        public short _T_Sensor_00 = 5;

        /// <summary>
        /// Runs the __Init of every timer and edge trigger so each starts from a clean state. It
        /// also sets the default sensor parameters: 2 for the level delta, 20 s minimum light
        /// report, 100 s cyclic light report, 200 s occupation report, and 5 trials. All of these
        /// lie inside the ranges stated on the inputs, so a caller that never writes them still
        /// gets valid values.
        /// </summary>
        public void __Init()
        {
            // This timer is initialised before the defaults, the others after; all must be reset
            // before the first cycle.
            TON_ConfigMode.__Init();
            // These defaults overwrite whatever the input fields held before __Init, so values a
            // caller wants must be set after this runs.
            usiLumDelta = 2;
            usiMinLumRepTime = 20;
            usiCycLumRepTime = 100;
            usiMinPresRepTime = 200;
            usiErrorCnt = 5;

            F_TRIG_Activate_Ping.__Init();
            R_TRIG_Activate_Ping.__Init();
            TON_Interval.__Init();
            TON_delay.__Init();
            TON_Wait.__Init();
            TON_Timeout.__Init();
            TON_StartCheck.__Init();
            TON_Check.__Init();
            TON_CheckTime.__Init();
            TON_Sensors.__Init();
            R_TRIG_NDR.__Init();
            R_TRIG_Discover.__Init();
            R_TRIG_Scene01.__Init();
            R_TRIG_Scene02.__Init();
            R_TRIG_Scene03.__Init();
            R_TRIG_Scene04.__Init();
            R_TRIG_Scene05.__Init();
            R_TRIG_Scene06.__Init();
            R_TRIG_Scene07.__Init();
            R_TRIG_Scene08.__Init();
            R_TRIG_Scene09.__Init();
            R_TRIG_Scene10.__Init();
            R_TRIG_Scene11.__Init();
            R_TRIG_Scene12.__Init();
            R_TRIG_Scene13.__Init();
            R_TRIG_Scene14.__Init();
            R_TRIG_Scene15.__Init();
            R_TRIG_Scene16.__Init();
            R_TRIG_AllOff.__Init();
            R_TRIG_Config.__Init();
            TON_Mailbox.__Init();
            R_TRIG_Discoverd.__Init();
        }
        /// <summary>
        /// Retained data lives in a separate struct reached through __R, so its initialisation is
        /// handed on to that struct rather than done here with the other members.
        /// </summary>
        public unsafe void __RInit()
        {
            __R->__RInit();
        }
    }

    /// <summary>
    /// Holds the values marked for retention through __R. Only what is declared here keeps its
    /// value through a restart; every other member of the block is set again by its field
    /// initialisers and __Init.
    /// </summary>
    public struct __DALI_MM_Server_3
    {
        /// <summary>
        /// The retained array must be constructed here because a struct field gets no field
        /// initialiser of its own.
        /// </summary>
        public void rctor()
        {
            arrOperatingMinutes.rctor();
        }
        public void __RInit()
        {
        }
    #region __Retain initializations

        /// <summary>
        /// One entry per DALI short address (0-63), matching arrConnectedDevices, so an address can
        /// index both arrays directly.
        /// </summary>
        public DALI_ARR_DI_0_63 arrOperatingMinutes;
        #endregion
    }
}
