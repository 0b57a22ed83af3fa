/*
 * Runs one DALI channel on each cycle. The input block unpacks the resource's input area for the
 * selected channel and passes the result to the server block. The server, on/off, dim and state
 * blocks then run in turn on one shared mailbox, and the output block packs the server's output
 * word into the resource's output area. __Init, __RInit and rctor each forward to all six blocks
 * in the same order.
 */
using System.Iec61131Lib;

namespace ProConOS_eCLR
{
    [PROGRAM]
    public class Main
    {
        // vars
        public DALI_ARR_UDT_DaliSet arrDaliData;

		public DALI_UDT_DaliMailbox udtDaliMailBox;

        public bool xActivate;
        public bool xAllOff;
        [FUNCTION_BLOCK]
        public DALI_OnOffGroup_V1_00 DALI_OnOffGroup = new DALI_OnOffGroup_V1_00();

        public bool xOn;
        public bool xOff;
        public byte bGroupAddress;
        public bool xDiscoverDali;
        [FUNCTION_BLOCK]
        public DALI_State_V1_02 DALI_State = new DALI_State_V1_02();

        public DALI_ARR_B_0_63 arrState;
        public bool State_xActivate;
        [FUNCTION_BLOCK]
        public DALI_DimGroup_V1_00 DALI_DimGroup = new DALI_DimGroup_V1_00();

        public bool xDimUp;

        public bool xDimDown;
        [FUNCTION_BLOCK]
        public AXL_DALI_InputPD_1 AXL_DALI_InputPD = new AXL_DALI_InputPD_1();

        public short iChannel;

        [FUNCTION_BLOCK]
        public AXL_DALI_OutputPD_2 AXL_DALI_OutputPD = new AXL_DALI_OutputPD_2();

        [FUNCTION_BLOCK]
        public DALI_Server_2 DALI_Server = new DALI_Server_2();

        public void __Init()
        {
			DALI_OnOffGroup.__Init();
			
			DALI_State.__Init();
			
			DALI_DimGroup.__Init();
			
			AXL_DALI_InputPD.__Init();
			// Both the input and the output block read iChannel on each cycle, so this default of
			// 1 makes them use the same channel until the value is changed.
			this.iChannel = 1;
			AXL_DALI_OutputPD.__Init();
			
			DALI_Server.__Init();
        }

        public void __RInit()
        {
			DALI_OnOffGroup.__RInit();
			
			DALI_State.__RInit();
			
			DALI_DimGroup.__RInit();
			
			AXL_DALI_InputPD.__RInit();
			
			AXL_DALI_OutputPD.__RInit();
			
			DALI_Server.__RInit();
        }

        public void rctor()
        {
			DALI_OnOffGroup.rctor();
			
			DALI_State.rctor();
			
			DALI_DimGroup.rctor();
			
			AXL_DALI_InputPD.rctor();
			
			AXL_DALI_OutputPD.rctor();
			
			DALI_Server.rctor();
		}

        /// <summary>
        /// The program's body: reads the module's input area, runs the blocks on the mailbox, and
        /// writes the server's output word into the module's output area.
        /// </summary>
        public unsafe void __Process(__CSS a)
        {
            AXL_DALI_InputPD.iChannel = iChannel;
            AXL_DALI_InputPD.arrInputPD = STD_RES.arrInputPD;
            AXL_DALI_InputPD.__Process(a);
            // Pinning keeps these fields at fixed addresses while the blocks run with pointers to
            // them. The pin ends when the fixed block ends, so the pointers are handed over again
            // on each cycle.
            fixed (DALI_UDT_DaliMailbox* pMailBox = &udtDaliMailBox)
            fixed (DALI_ARR_UDT_DaliSet* pDaliData = &arrDaliData)
            fixed (DALI_ARR_B_0_63* pState = &arrState)
            fixed (DALI_ARR_B_0_7* pOutputPD = &STD_RES.arrOutputPD)
            {
                DALI_Server.xActivate = xActivate;
                DALI_Server.xDiscoverDali = xDiscoverDali;
                DALI_Server.xAllOff = xAllOff;
                // The server, on/off and dim blocks all get the same group address, so a single
                // group is targeted per cycle.
                DALI_Server.bGroupAdress = bGroupAddress;
                DALI_Server.dwInputPD = AXL_DALI_InputPD.dwInputPD;
                DALI_Server.arrDaliData = pDaliData;
                DALI_Server.udtDaliMailbox = pMailBox;
                // The server runs before the other blocks. Any change they make to the mailbox
                // during this cycle reaches the server only on the next cycle.
                DALI_Server.__Process(a);

                DALI_OnOffGroup.xOn = xOn;
                DALI_OnOffGroup.xOff = xOff;
                DALI_OnOffGroup.bGroupAddress = bGroupAddress;
                DALI_OnOffGroup.udtDaliMailbox = pMailBox;
                DALI_OnOffGroup.__Process(a);

                DALI_DimGroup.xDimUp = xDimUp;
                DALI_DimGroup.xDimDown = xDimDown;
                DALI_DimGroup.bGroupAddress = bGroupAddress;
                DALI_DimGroup.udtDaliMailbox = pMailBox;
                DALI_DimGroup.__Process(a);

                // The state block has its own enable flag, separate from xActivate, and writes its
                // results into arrState through the pinned pointer.
                DALI_State.xActivate = State_xActivate;
                DALI_State.udtMailboxData = pMailBox;
                DALI_State.arrState = pState;
                DALI_State.__Process(a);

                AXL_DALI_OutputPD.iChannel = iChannel;
                // The output word comes from the server's run earlier in this same cycle.
                AXL_DALI_OutputPD.dwOutputPD = DALI_Server.dwOutputPD;
                AXL_DALI_OutputPD.arrOutputPD = pOutputPD;
                AXL_DALI_OutputPD.__Process(a);
            }
        }
	}
}
