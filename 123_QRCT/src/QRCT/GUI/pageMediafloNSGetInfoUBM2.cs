/*
 * Builds a Windows Forms page with five device status queries on the genericTestApi base: stream
 * info for one flow ID, RSSI with gain state, RSSI alone, OIS state, and the list of active flow
 * IDs. The constructor first creates and lays out the controls. Each builder method then registers
 * its text boxes in the inherited ctrlTable under their control names. It also describes one
 * ftmAction with an API name, a one-line description and typed input and output fields tied to
 * those boxes, and binds that action to its button through Actions2Button. Only the stream-info
 * query has an input box, and every output box is marked ReadOnly in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	/// <summary>
	/// A user-control page that adds no event handlers of its own; button behaviour comes only from
	/// the Actions2Button bindings made in the constructor.
	/// </summary>
	public class pageMediafloNSGetInfoUBM2 : genericTestApi
	{
		/// <summary>
		/// Each group box holds one query: groupBox8 stream info, groupBox7 RSSI with gain state,
		/// groupBox3 RSSI, groupBox1 OIS state, groupBox2 active flow IDs.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBox8;
		/// <summary>
		/// The numbered labels carry only caption text and layout; no builder method registers
		/// them.
		/// </summary>
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtGetStreamFlowId;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtGetStreamSystem;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtGetStreamByteInterleaved;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtGetStreamBothLayers;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtGetStreamId;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtGetStreamBinding;
		private System.Windows.Forms.Button bnGetStreamInfo;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtGetStreamMlcId;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnGetOisState;
		private System.Windows.Forms.TextBox txtWideStatus;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLocalStatus;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtFlowId6;
		private System.Windows.Forms.TextBox txtFlowId5;
		private System.Windows.Forms.TextBox txtFlowId4;
		private System.Windows.Forms.TextBox txtFlowId3;
		private System.Windows.Forms.TextBox txtFlowId2;
		private System.Windows.Forms.Button bnGetActiveFlowIds;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtFlowId1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtFlowId12;
		private System.Windows.Forms.TextBox txtFlowId11;
		private System.Windows.Forms.TextBox txtFlowId10;
		private System.Windows.Forms.TextBox txtFlowId9;
		private System.Windows.Forms.TextBox txtFlowId8;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtFlowId7;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtFlowId16;
		private System.Windows.Forms.TextBox txtFlowId15;
		private System.Windows.Forms.TextBox txtFlowId14;
		private System.Windows.Forms.TextBox txtFlowId13;
		private System.Windows.Forms.Label label19;
		/// <summary>
		/// Receives the active-flow count, which the action reads as a one-byte value, so it can
		/// show 0 to 255.
		/// </summary>
		private System.Windows.Forms.TextBox txtNumberActiveFlows;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txtFlowId20;
		private System.Windows.Forms.TextBox txtFlowId19;
		private System.Windows.Forms.TextBox txtFlowId18;
		private System.Windows.Forms.TextBox txtFlowId17;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtGainState;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button bnGetRssiAndGainState;
		private System.Windows.Forms.TextBox txtRssiGSStatus;
		/// <summary>
		/// Shows RSSI in hundredths of a dB, per its caption, so a reading of -85.5 dB appears as
		/// -8550. As a short it spans -32768 to 32767, which is about ±327.67 dB.
		/// </summary>
		private System.Windows.Forms.TextBox txtGetRssiGS;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox txtRssiStatus;
		private System.Windows.Forms.TextBox txtGetRssi;
		private System.Windows.Forms.Button bnGetRssi;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// All five builders dereference control fields, so they must run after
		/// InitializeComponent. Before that call the fields are null, and reading .Name would throw
		/// a NullReferenceException.
		/// </summary>
		public pageMediafloNSGetInfoUBM2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Sets the title inherited from genericTestApi for this page.
			testApiTitle = "Status APIs";
			// Registration order here fixes the order in which controls enter ctrlTable. Each
			// builder adds only its own boxes, so no control name is registered by two builders.
			GetStreamInfo();
			GetRssiAndGainState();
			GetRssi();
			GetOisState();
			GetActiveFlowIds();
			// Runs only after every builder has filled ctrlTable and set the flow-ID Tag, so the
			// registered controls are in place when it runs.
			loadDefaultValues();
		}

		//*******************************************************************
		//*******************************************************************
		//	GetStreamInfo
		//*******************************************************************
		//*******************************************************************
		private void GetStreamInfo()
		{
			//*************************************************************
			//	Create context
			//*************************************************************
			ctrlTable.Add(txtGetStreamFlowId.Name, txtGetStreamFlowId);
			// Keys are the Name strings that InitializeComponent assigns, for example
			// "txtGetStreamMlcId", so renaming a control in the designer changes its key.
			ctrlTable.Add(txtGetStreamMlcId.Name, txtGetStreamMlcId);
			ctrlTable.Add(txtGetStreamBinding.Name, txtGetStreamBinding);
			ctrlTable.Add(txtGetStreamId.Name, txtGetStreamId);
			ctrlTable.Add(txtGetStreamBothLayers.Name, txtGetStreamBothLayers);
			ctrlTable.Add(txtGetStreamByteInterleaved.Name, txtGetStreamByteInterleaved);
			ctrlTable.Add(txtGetStreamSystem.Name, txtGetStreamSystem);

			// Gives the editable flow-ID box a fixed Tag string. It is the only Tag this page
			// sets, and it is set before loadDefaultValues runs in the constructor.
			txtGetStreamFlowId.Tag = "17";

			//*************************************************************
			//	Create actions
			//*************************************************************
			ftmAction apiActFtm = new ftmAction(this);
			// The API name is kept as a string on the action. Nothing in this file checks that it
			// matches a real command, so a typo here fails only at run time.
			apiActFtm.apiTestName = "QLIB_FTM_MFLO_NS_GET_STREAM_INFO";
			apiActFtm.testBriefDesp = "Retrieves the stream information for the specified Flow ID";

			// The flow ID is read from the user-editable box as an unsigned long. It is the only
			// input of any action on this page.
			ftmCtrlData flowID = new ftmCtrlData(txtGetStreamFlowId, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData binding = new ftmCtrlData(txtGetStreamBinding, FTMDATASIZE.FTM_STRING);
			// The MLC ID and stream ID are one-byte values, while binding, both-layers,
			// byte-interleave and system are handled as strings.
			ftmCtrlData mlcID = new ftmCtrlData(txtGetStreamMlcId, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData streamID = new ftmCtrlData(txtGetStreamId, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData BOTH_LAYERS	= new ftmCtrlData(txtGetStreamBothLayers, FTMDATASIZE.FTM_STRING);
			ftmCtrlData BYTE_INT = new ftmCtrlData(txtGetStreamByteInterleaved, FTMDATASIZE.FTM_STRING);
			ftmCtrlData SYSTEM = new ftmCtrlData(txtGetStreamSystem, FTMDATASIZE.FTM_STRING);

			// The single input is registered before the six outputs. The outputs follow the
			// on-screen order from top to bottom: binding, MLC ID, stream ID, both layers, byte
			// interleave, system.
			apiActFtm.addInput(flowID);
			apiActFtm.addOutput(binding);
			apiActFtm.addOutput(mlcID);
			apiActFtm.addOutput(streamID);
			apiActFtm.addOutput(BOTH_LAYERS);
			apiActFtm.addOutput(BYTE_INT);
			apiActFtm.addOutput(SYSTEM);

			// Actions2Button takes a list, so the single action is wrapped in a one-element
			// ArrayList.
			ArrayList actionArray = new ArrayList();
			actionArray.Add(apiActFtm);

			// Binds the stream-info action to its button; the button has no Click handler of its
			// own.
			Actions2Button(actionArray, bnGetStreamInfo);
		}

		//*******************************************************************
		//*******************************************************************
		//	GetRssiAndGainState
		//*******************************************************************
		//*******************************************************************
		private void GetRssiAndGainState()
		{
			//*************************************************************
			//	Create context
			//*************************************************************
			ctrlTable.Add(txtGainState.Name, txtGainState);
			// Registers all three output boxes of the RSSI-and-gain-state group. This action takes
			// no input.
			ctrlTable.Add(txtRssiGSStatus.Name, txtRssiGSStatus);
			ctrlTable.Add(txtGetRssiGS.Name, txtGetRssiGS);


			//*************************************************************
			//	Create actions
			//*************************************************************
			ftmAction apiActFtm = new ftmAction(this);
			apiActFtm.apiTestName = "QLIB_FTM_MFLO_NS_GET_RSSI_AND_GAIN_STATE";
			apiActFtm.testBriefDesp = "Returns the RSSI and gain state";

			// Gain state is a one-byte value, RSSI is a signed short in dB*100, and RSSI validity
			// is handled as a string.
			ftmCtrlData gainState = new ftmCtrlData(txtGainState, FTMDATASIZE.FTM_UCHAR); 
			ftmCtrlData rssi = new ftmCtrlData(txtGetRssiGS, FTMDATASIZE.FTM_SHORT); 
			ftmCtrlData rssiValidity = new ftmCtrlData(txtRssiGSStatus, FTMDATASIZE.FTM_STRING); 

			// Outputs are added as gain state, RSSI, validity. This differs from the screen order
			// (gain state, validity, RSSI), so keep this list as it is when moving boxes.
			apiActFtm.addOutput(gainState);
			apiActFtm.addOutput(rssi);
			apiActFtm.addOutput(rssiValidity);

			ArrayList actionArray = new ArrayList();
			actionArray.Add(apiActFtm);

			// Binds the RSSI-and-gain-state action to its button.
			Actions2Button(actionArray, bnGetRssiAndGainState);
		}

		//*******************************************************************
		//*******************************************************************
		//	GetRssi
		//*******************************************************************
		//*******************************************************************
		private void GetRssi()
		{
			//*************************************************************
			//	Create context
			//*************************************************************
			ctrlTable.Add(txtRssiStatus.Name, txtRssiStatus);
			// Registers the two boxes of the RSSI-only group; this action has no input either.
			ctrlTable.Add(txtGetRssi.Name, txtGetRssi);


			//*************************************************************
			//	Create actions
			//*************************************************************
			ftmAction apiActFtm = new ftmAction(this);
			apiActFtm.apiTestName = "QLIB_FTM_MFLO_NS_GET_RSSI";
			apiActFtm.testBriefDesp = "Returns the RSSI";

			// These use the same sizes as the RSSI pair in GetRssiAndGainState: validity as a
			// string, RSSI as a signed short.
			ftmCtrlData rssiValidity = new ftmCtrlData(txtRssiStatus, FTMDATASIZE.FTM_STRING); 
			ftmCtrlData rssi = new ftmCtrlData(txtGetRssi, FTMDATASIZE.FTM_SHORT); 

			// Here validity comes before RSSI, the reverse of GetRssiAndGainState's output order.
			// Each action's list stands on its own and should not be aligned with the other.
			apiActFtm.addOutput(rssiValidity);
			apiActFtm.addOutput(rssi);

			ArrayList actionArray = new ArrayList();
			actionArray.Add(apiActFtm);

			// Binds the RSSI-only action to its button.
			Actions2Button(actionArray, bnGetRssi);
		}

		//*******************************************************************
		//*******************************************************************
		//	GetOisState
		//*******************************************************************
		//*******************************************************************
		private void GetOisState()
		{
			//*************************************************************
			//	Create context
			//*************************************************************
			ctrlTable.Add(txtWideStatus.Name, txtWideStatus);
			// Registers the wide and local OIS state boxes, the only two controls this query
			// fills.
			ctrlTable.Add(txtLocalStatus.Name, txtLocalStatus);


			//*************************************************************
			//	Create actions
			//*************************************************************
			ftmAction apiActFtm = new ftmAction(this);
			apiActFtm.apiTestName = "QLIB_FTM_MFLO_NS_GET_OIS_STATE";
			apiActFtm.testBriefDesp = "Returns the state of the Wide and Local OIS";

			// Both OIS states are handled as strings, wide first and then local, matching their
			// order on screen.
			ftmCtrlData OisStateWide = new ftmCtrlData(txtWideStatus, FTMDATASIZE.FTM_STRING); 
			ftmCtrlData OisStateLocal = new ftmCtrlData(txtLocalStatus, FTMDATASIZE.FTM_STRING); 

			apiActFtm.addOutput(OisStateWide);
			apiActFtm.addOutput(OisStateLocal);

			ArrayList actionArray = new ArrayList();
			actionArray.Add(apiActFtm);

			// Binds the OIS state action to its button.
			Actions2Button(actionArray, bnGetOisState);
		}

		//*******************************************************************
		//*******************************************************************
		//	GetActiveFlowIds
		//*******************************************************************
		//*******************************************************************
		private void GetActiveFlowIds()
		{
			//*************************************************************
			//	Create context
			//*************************************************************
			ctrlTable.Add(txtNumberActiveFlows.Name, txtNumberActiveFlows);
			// The count box is registered first, followed by the twenty flow-ID slots in index
			// order 1 to 20.
			ctrlTable.Add(txtFlowId1.Name, txtFlowId1);
			ctrlTable.Add(txtFlowId2.Name, txtFlowId2);
			ctrlTable.Add(txtFlowId3.Name, txtFlowId3);
			ctrlTable.Add(txtFlowId4.Name, txtFlowId4);
			ctrlTable.Add(txtFlowId5.Name, txtFlowId5);
			ctrlTable.Add(txtFlowId6.Name, txtFlowId6);
			ctrlTable.Add(txtFlowId7.Name, txtFlowId7);
			ctrlTable.Add(txtFlowId8.Name, txtFlowId8);
			ctrlTable.Add(txtFlowId9.Name, txtFlowId9);
			ctrlTable.Add(txtFlowId10.Name, txtFlowId10);
			ctrlTable.Add(txtFlowId11.Name, txtFlowId11);
			ctrlTable.Add(txtFlowId12.Name, txtFlowId12);
			ctrlTable.Add(txtFlowId13.Name, txtFlowId13);
			ctrlTable.Add(txtFlowId14.Name, txtFlowId14);
			ctrlTable.Add(txtFlowId15.Name, txtFlowId15);
			ctrlTable.Add(txtFlowId16.Name, txtFlowId16);
			ctrlTable.Add(txtFlowId17.Name, txtFlowId17);
			ctrlTable.Add(txtFlowId18.Name, txtFlowId18);
			ctrlTable.Add(txtFlowId19.Name, txtFlowId19);
			ctrlTable.Add(txtFlowId20.Name, txtFlowId20);

			//*************************************************************
			//	Create actions
			//*************************************************************
			ftmAction apiActFtm = new ftmAction(this);
			apiActFtm.apiTestName = "QLIB_FTM_MFLO_NS_GET_ALL_ACTIVE_FLOW_IDS";
			apiActFtm.testBriefDesp = "Returns a list of all of the currently active Flows";

			// The count is one byte, while each flow ID is an unsigned long, the same size as the
			// stream-info flow-ID input.
			ftmCtrlData numberActiveFlows = new ftmCtrlData(txtNumberActiveFlows, FTMDATASIZE.FTM_UCHAR); 
			ftmCtrlData FlowIdArray1 = new ftmCtrlData(txtFlowId1, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray2 = new ftmCtrlData(txtFlowId2, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray3 = new ftmCtrlData(txtFlowId3, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray4 = new ftmCtrlData(txtFlowId4, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray5 = new ftmCtrlData(txtFlowId5, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray6 = new ftmCtrlData(txtFlowId6, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray7 = new ftmCtrlData(txtFlowId7, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray8 = new ftmCtrlData(txtFlowId8, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray9 = new ftmCtrlData(txtFlowId9, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray10 = new ftmCtrlData(txtFlowId10, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray11 = new ftmCtrlData(txtFlowId11, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray12 = new ftmCtrlData(txtFlowId12, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray13 = new ftmCtrlData(txtFlowId13, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray14 = new ftmCtrlData(txtFlowId14, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray15 = new ftmCtrlData(txtFlowId15, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray16 = new ftmCtrlData(txtFlowId16, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray17 = new ftmCtrlData(txtFlowId17, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray18 = new ftmCtrlData(txtFlowId18, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray19 = new ftmCtrlData(txtFlowId19, FTMDATASIZE.FTM_ULONG); 
			ftmCtrlData FlowIdArray20 = new ftmCtrlData(txtFlowId20, FTMDATASIZE.FTM_ULONG); 

			// The count must stay the first output, followed by slots 1 to 20 in ascending order.
			// Adding or removing a slot means changing the field, the ctrlTable entry, the
			// ftmCtrlData and this list together.
			apiActFtm.addOutput(numberActiveFlows);
			apiActFtm.addOutput(FlowIdArray1);
			apiActFtm.addOutput(FlowIdArray2);
			apiActFtm.addOutput(FlowIdArray3);
			apiActFtm.addOutput(FlowIdArray4);
			apiActFtm.addOutput(FlowIdArray5);
			apiActFtm.addOutput(FlowIdArray6);
			apiActFtm.addOutput(FlowIdArray7);
			apiActFtm.addOutput(FlowIdArray8);
			apiActFtm.addOutput(FlowIdArray9);
			apiActFtm.addOutput(FlowIdArray10);
			apiActFtm.addOutput(FlowIdArray11);
			apiActFtm.addOutput(FlowIdArray12);
			apiActFtm.addOutput(FlowIdArray13);
			apiActFtm.addOutput(FlowIdArray14);
			apiActFtm.addOutput(FlowIdArray15);
			apiActFtm.addOutput(FlowIdArray16);
			apiActFtm.addOutput(FlowIdArray17);
			apiActFtm.addOutput(FlowIdArray18);
			apiActFtm.addOutput(FlowIdArray19);
			apiActFtm.addOutput(FlowIdArray20);

			// The twenty-two-output action still goes to Actions2Button as a one-element list.
			ArrayList actionArray = new ArrayList();
			actionArray.Add(apiActFtm);

			// Binds the active-flow-IDs action to its button.
			Actions2Button(actionArray, bnGetActiveFlowIds);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null here and this
				// branch is skipped.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Always called, whatever the value of disposing, so the base control frees its own
			// resources, including its child controls.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtGainState = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtRssiGSStatus = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtGetRssiGS = new System.Windows.Forms.TextBox();
			this.bnGetRssiAndGainState = new System.Windows.Forms.Button();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtGetStreamFlowId = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtGetStreamSystem = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtGetStreamByteInterleaved = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtGetStreamBothLayers = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtGetStreamId = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtGetStreamBinding = new System.Windows.Forms.TextBox();
			this.bnGetStreamInfo = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.txtGetStreamMlcId = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtLocalStatus = new System.Windows.Forms.TextBox();
			this.bnGetOisState = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtWideStatus = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.txtFlowId20 = new System.Windows.Forms.TextBox();
			this.txtFlowId19 = new System.Windows.Forms.TextBox();
			this.txtFlowId18 = new System.Windows.Forms.TextBox();
			this.txtFlowId17 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtNumberActiveFlows = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.txtFlowId16 = new System.Windows.Forms.TextBox();
			this.txtFlowId15 = new System.Windows.Forms.TextBox();
			this.txtFlowId14 = new System.Windows.Forms.TextBox();
			this.txtFlowId13 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.txtFlowId12 = new System.Windows.Forms.TextBox();
			this.txtFlowId11 = new System.Windows.Forms.TextBox();
			this.txtFlowId10 = new System.Windows.Forms.TextBox();
			this.txtFlowId9 = new System.Windows.Forms.TextBox();
			this.txtFlowId8 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txtFlowId7 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtFlowId6 = new System.Windows.Forms.TextBox();
			this.txtFlowId5 = new System.Windows.Forms.TextBox();
			this.txtFlowId4 = new System.Windows.Forms.TextBox();
			this.txtFlowId3 = new System.Windows.Forms.TextBox();
			this.txtFlowId2 = new System.Windows.Forms.TextBox();
			this.bnGetActiveFlowIds = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.txtFlowId1 = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label35 = new System.Windows.Forms.Label();
			this.txtRssiStatus = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.txtGetRssi = new System.Windows.Forms.TextBox();
			this.bnGetRssi = new System.Windows.Forms.Button();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label6);
			this.groupBox7.Controls.Add(this.txtGainState);
			this.groupBox7.Controls.Add(this.label7);
			this.groupBox7.Controls.Add(this.txtRssiGSStatus);
			this.groupBox7.Controls.Add(this.label30);
			this.groupBox7.Controls.Add(this.txtGetRssiGS);
			this.groupBox7.Controls.Add(this.bnGetRssiAndGainState);
			this.groupBox7.Location = new System.Drawing.Point(8, 232);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(192, 120);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Get RSSI && Gain State";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Gain State";
			// 
			// txtGainState
			// 
			this.txtGainState.Location = new System.Drawing.Point(8, 16);
			this.txtGainState.Name = "txtGainState";
			this.txtGainState.ReadOnly = true;
			this.txtGainState.TabIndex = 10;
			this.txtGainState.TabStop = false;
			this.txtGainState.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(112, 42);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 9;
			this.label7.Text = "RSSI Validity";
			// 
			// txtRssiGSStatus
			// 
			this.txtRssiGSStatus.Location = new System.Drawing.Point(8, 40);
			this.txtRssiGSStatus.Name = "txtRssiGSStatus";
			this.txtRssiGSStatus.ReadOnly = true;
			this.txtRssiGSStatus.TabIndex = 8;
			this.txtRssiGSStatus.TabStop = false;
			this.txtRssiGSStatus.Text = "";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(112, 66);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(72, 16);
			this.label30.TabIndex = 7;
			this.label30.Text = "RSSI dB*100";
			// 
			// txtGetRssiGS
			// 
			this.txtGetRssiGS.Location = new System.Drawing.Point(8, 64);
			this.txtGetRssiGS.Name = "txtGetRssiGS";
			this.txtGetRssiGS.ReadOnly = true;
			this.txtGetRssiGS.TabIndex = 1;
			this.txtGetRssiGS.TabStop = false;
			this.txtGetRssiGS.Text = "";
			// 
			// bnGetRssiAndGainState
			// 
			this.bnGetRssiAndGainState.Location = new System.Drawing.Point(8, 88);
			this.bnGetRssiAndGainState.Name = "bnGetRssiAndGainState";
			this.bnGetRssiAndGainState.Size = new System.Drawing.Size(110, 20);
			this.bnGetRssiAndGainState.TabIndex = 2;
			this.bnGetRssiAndGainState.Text = "Get RSSI && GS";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.label14);
			this.groupBox8.Controls.Add(this.txtGetStreamFlowId);
			this.groupBox8.Controls.Add(this.label12);
			this.groupBox8.Controls.Add(this.txtGetStreamSystem);
			this.groupBox8.Controls.Add(this.label13);
			this.groupBox8.Controls.Add(this.txtGetStreamByteInterleaved);
			this.groupBox8.Controls.Add(this.label10);
			this.groupBox8.Controls.Add(this.txtGetStreamBothLayers);
			this.groupBox8.Controls.Add(this.label11);
			this.groupBox8.Controls.Add(this.txtGetStreamId);
			this.groupBox8.Controls.Add(this.label8);
			this.groupBox8.Controls.Add(this.txtGetStreamBinding);
			this.groupBox8.Controls.Add(this.bnGetStreamInfo);
			this.groupBox8.Controls.Add(this.label9);
			this.groupBox8.Controls.Add(this.txtGetStreamMlcId);
			this.groupBox8.Location = new System.Drawing.Point(8, 8);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(194, 216);
			this.groupBox8.TabIndex = 0;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Get Stream Info";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(112, 18);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 16);
			this.label14.TabIndex = 17;
			this.label14.Text = "Flow ID";
			// 
			// txtGetStreamFlowId
			// 
			this.txtGetStreamFlowId.Location = new System.Drawing.Point(8, 16);
			this.txtGetStreamFlowId.Name = "txtGetStreamFlowId";
			this.txtGetStreamFlowId.TabIndex = 0;
			this.txtGetStreamFlowId.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(112, 160);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 16);
			this.label12.TabIndex = 15;
			this.label12.Text = "System";
			// 
			// txtGetStreamSystem
			// 
			this.txtGetStreamSystem.Location = new System.Drawing.Point(8, 160);
			this.txtGetStreamSystem.Name = "txtGetStreamSystem";
			this.txtGetStreamSystem.ReadOnly = true;
			this.txtGetStreamSystem.TabIndex = 8;
			this.txtGetStreamSystem.TabStop = false;
			this.txtGetStreamSystem.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(112, 136);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 16);
			this.label13.TabIndex = 13;
			this.label13.Text = "Byte Interleave";
			// 
			// txtGetStreamByteInterleaved
			// 
			this.txtGetStreamByteInterleaved.Location = new System.Drawing.Point(8, 136);
			this.txtGetStreamByteInterleaved.Name = "txtGetStreamByteInterleaved";
			this.txtGetStreamByteInterleaved.ReadOnly = true;
			this.txtGetStreamByteInterleaved.TabIndex = 7;
			this.txtGetStreamByteInterleaved.TabStop = false;
			this.txtGetStreamByteInterleaved.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(112, 112);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 16);
			this.label10.TabIndex = 11;
			this.label10.Text = "Both Layers";
			// 
			// txtGetStreamBothLayers
			// 
			this.txtGetStreamBothLayers.Location = new System.Drawing.Point(8, 112);
			this.txtGetStreamBothLayers.Name = "txtGetStreamBothLayers";
			this.txtGetStreamBothLayers.ReadOnly = true;
			this.txtGetStreamBothLayers.TabIndex = 6;
			this.txtGetStreamBothLayers.TabStop = false;
			this.txtGetStreamBothLayers.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(112, 88);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(56, 16);
			this.label11.TabIndex = 9;
			this.label11.Text = "Stream ID";
			// 
			// txtGetStreamId
			// 
			this.txtGetStreamId.Location = new System.Drawing.Point(8, 88);
			this.txtGetStreamId.Name = "txtGetStreamId";
			this.txtGetStreamId.ReadOnly = true;
			this.txtGetStreamId.TabIndex = 5;
			this.txtGetStreamId.TabStop = false;
			this.txtGetStreamId.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(112, 64);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(70, 16);
			this.label8.TabIndex = 7;
			this.label8.Text = "Binding Type";
			// 
			// txtGetStreamBinding
			// 
			this.txtGetStreamBinding.Location = new System.Drawing.Point(8, 64);
			this.txtGetStreamBinding.Name = "txtGetStreamBinding";
			this.txtGetStreamBinding.ReadOnly = true;
			this.txtGetStreamBinding.TabIndex = 4;
			this.txtGetStreamBinding.TabStop = false;
			this.txtGetStreamBinding.Text = "";
			// 
			// bnGetStreamInfo
			// 
			this.bnGetStreamInfo.Location = new System.Drawing.Point(8, 184);
			this.bnGetStreamInfo.Name = "bnGetStreamInfo";
			this.bnGetStreamInfo.Size = new System.Drawing.Size(110, 20);
			this.bnGetStreamInfo.TabIndex = 1;
			this.bnGetStreamInfo.Text = "Get Stream Info";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(112, 40);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(56, 16);
			this.label9.TabIndex = 5;
			this.label9.Text = "MLC ID";
			// 
			// txtGetStreamMlcId
			// 
			this.txtGetStreamMlcId.Location = new System.Drawing.Point(8, 40);
			this.txtGetStreamMlcId.Name = "txtGetStreamMlcId";
			this.txtGetStreamMlcId.ReadOnly = true;
			this.txtGetStreamMlcId.TabIndex = 3;
			this.txtGetStreamMlcId.TabStop = false;
			this.txtGetStreamMlcId.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtLocalStatus);
			this.groupBox1.Controls.Add(this.bnGetOisState);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtWideStatus);
			this.groupBox1.Location = new System.Drawing.Point(8, 464);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(192, 96);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Get OIS State";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Local";
			// 
			// txtLocalStatus
			// 
			this.txtLocalStatus.Location = new System.Drawing.Point(8, 40);
			this.txtLocalStatus.Name = "txtLocalStatus";
			this.txtLocalStatus.ReadOnly = true;
			this.txtLocalStatus.TabIndex = 1;
			this.txtLocalStatus.TabStop = false;
			this.txtLocalStatus.Text = "";
			// 
			// bnGetOisState
			// 
			this.bnGetOisState.Location = new System.Drawing.Point(8, 64);
			this.bnGetOisState.Name = "bnGetOisState";
			this.bnGetOisState.Size = new System.Drawing.Size(110, 20);
			this.bnGetOisState.TabIndex = 2;
			this.bnGetOisState.Text = "Get OIS State";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Wide";
			// 
			// txtWideStatus
			// 
			this.txtWideStatus.Location = new System.Drawing.Point(8, 16);
			this.txtWideStatus.Name = "txtWideStatus";
			this.txtWideStatus.ReadOnly = true;
			this.txtWideStatus.TabIndex = 0;
			this.txtWideStatus.TabStop = false;
			this.txtWideStatus.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label31);
			this.groupBox2.Controls.Add(this.label32);
			this.groupBox2.Controls.Add(this.label33);
			this.groupBox2.Controls.Add(this.label34);
			this.groupBox2.Controls.Add(this.txtFlowId20);
			this.groupBox2.Controls.Add(this.txtFlowId19);
			this.groupBox2.Controls.Add(this.txtFlowId18);
			this.groupBox2.Controls.Add(this.txtFlowId17);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.txtNumberActiveFlows);
			this.groupBox2.Controls.Add(this.label25);
			this.groupBox2.Controls.Add(this.label26);
			this.groupBox2.Controls.Add(this.label27);
			this.groupBox2.Controls.Add(this.label28);
			this.groupBox2.Controls.Add(this.txtFlowId16);
			this.groupBox2.Controls.Add(this.txtFlowId15);
			this.groupBox2.Controls.Add(this.txtFlowId14);
			this.groupBox2.Controls.Add(this.txtFlowId13);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.txtFlowId12);
			this.groupBox2.Controls.Add(this.txtFlowId11);
			this.groupBox2.Controls.Add(this.txtFlowId10);
			this.groupBox2.Controls.Add(this.txtFlowId9);
			this.groupBox2.Controls.Add(this.txtFlowId8);
			this.groupBox2.Controls.Add(this.label24);
			this.groupBox2.Controls.Add(this.txtFlowId7);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.txtFlowId6);
			this.groupBox2.Controls.Add(this.txtFlowId5);
			this.groupBox2.Controls.Add(this.txtFlowId4);
			this.groupBox2.Controls.Add(this.txtFlowId3);
			this.groupBox2.Controls.Add(this.txtFlowId2);
			this.groupBox2.Controls.Add(this.bnGetActiveFlowIds);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.txtFlowId1);
			this.groupBox2.Location = new System.Drawing.Point(208, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(200, 560);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Get Active Flow IDs";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(112, 504);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(56, 16);
			this.label31.TabIndex = 49;
			this.label31.Text = "Flow ID";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(112, 480);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(56, 16);
			this.label32.TabIndex = 48;
			this.label32.Text = "Flow ID";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(112, 456);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(56, 16);
			this.label33.TabIndex = 47;
			this.label33.Text = "Flow ID";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(112, 432);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(56, 16);
			this.label34.TabIndex = 46;
			this.label34.Text = "Flow ID";
			// 
			// txtFlowId20
			// 
			this.txtFlowId20.Location = new System.Drawing.Point(8, 504);
			this.txtFlowId20.Name = "txtFlowId20";
			this.txtFlowId20.ReadOnly = true;
			this.txtFlowId20.TabIndex = 45;
			this.txtFlowId20.TabStop = false;
			this.txtFlowId20.Text = "";
			// 
			// txtFlowId19
			// 
			this.txtFlowId19.Location = new System.Drawing.Point(8, 480);
			this.txtFlowId19.Name = "txtFlowId19";
			this.txtFlowId19.ReadOnly = true;
			this.txtFlowId19.TabIndex = 44;
			this.txtFlowId19.TabStop = false;
			this.txtFlowId19.Text = "";
			// 
			// txtFlowId18
			// 
			this.txtFlowId18.Location = new System.Drawing.Point(8, 456);
			this.txtFlowId18.Name = "txtFlowId18";
			this.txtFlowId18.ReadOnly = true;
			this.txtFlowId18.TabIndex = 43;
			this.txtFlowId18.TabStop = false;
			this.txtFlowId18.Text = "";
			// 
			// txtFlowId17
			// 
			this.txtFlowId17.Location = new System.Drawing.Point(8, 432);
			this.txtFlowId17.Name = "txtFlowId17";
			this.txtFlowId17.ReadOnly = true;
			this.txtFlowId17.TabIndex = 42;
			this.txtFlowId17.TabStop = false;
			this.txtFlowId17.Text = "";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(112, 18);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(78, 16);
			this.label19.TabIndex = 41;
			this.label19.Text = "Number Active";
			// 
			// txtNumberActiveFlows
			// 
			this.txtNumberActiveFlows.Location = new System.Drawing.Point(8, 16);
			this.txtNumberActiveFlows.Name = "txtNumberActiveFlows";
			this.txtNumberActiveFlows.ReadOnly = true;
			this.txtNumberActiveFlows.TabIndex = 40;
			this.txtNumberActiveFlows.TabStop = false;
			this.txtNumberActiveFlows.Text = "";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(112, 408);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(56, 16);
			this.label25.TabIndex = 39;
			this.label25.Text = "Flow ID";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(112, 384);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(56, 16);
			this.label26.TabIndex = 38;
			this.label26.Text = "Flow ID";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(112, 360);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(56, 16);
			this.label27.TabIndex = 37;
			this.label27.Text = "Flow ID";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(112, 336);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(56, 16);
			this.label28.TabIndex = 36;
			this.label28.Text = "Flow ID";
			// 
			// txtFlowId16
			// 
			this.txtFlowId16.Location = new System.Drawing.Point(8, 408);
			this.txtFlowId16.Name = "txtFlowId16";
			this.txtFlowId16.ReadOnly = true;
			this.txtFlowId16.TabIndex = 35;
			this.txtFlowId16.TabStop = false;
			this.txtFlowId16.Text = "";
			// 
			// txtFlowId15
			// 
			this.txtFlowId15.Location = new System.Drawing.Point(8, 384);
			this.txtFlowId15.Name = "txtFlowId15";
			this.txtFlowId15.ReadOnly = true;
			this.txtFlowId15.TabIndex = 34;
			this.txtFlowId15.TabStop = false;
			this.txtFlowId15.Text = "";
			// 
			// txtFlowId14
			// 
			this.txtFlowId14.Location = new System.Drawing.Point(8, 360);
			this.txtFlowId14.Name = "txtFlowId14";
			this.txtFlowId14.ReadOnly = true;
			this.txtFlowId14.TabIndex = 33;
			this.txtFlowId14.TabStop = false;
			this.txtFlowId14.Text = "";
			// 
			// txtFlowId13
			// 
			this.txtFlowId13.Location = new System.Drawing.Point(8, 336);
			this.txtFlowId13.Name = "txtFlowId13";
			this.txtFlowId13.ReadOnly = true;
			this.txtFlowId13.TabIndex = 32;
			this.txtFlowId13.TabStop = false;
			this.txtFlowId13.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(112, 312);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 16);
			this.label17.TabIndex = 31;
			this.label17.Text = "Flow ID";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(112, 288);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(56, 16);
			this.label20.TabIndex = 30;
			this.label20.Text = "Flow ID";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(112, 264);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(56, 16);
			this.label21.TabIndex = 29;
			this.label21.Text = "Flow ID";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(112, 240);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(56, 16);
			this.label22.TabIndex = 28;
			this.label22.Text = "Flow ID";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(112, 216);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(56, 16);
			this.label23.TabIndex = 27;
			this.label23.Text = "Flow ID";
			// 
			// txtFlowId12
			// 
			this.txtFlowId12.Location = new System.Drawing.Point(8, 312);
			this.txtFlowId12.Name = "txtFlowId12";
			this.txtFlowId12.ReadOnly = true;
			this.txtFlowId12.TabIndex = 26;
			this.txtFlowId12.TabStop = false;
			this.txtFlowId12.Text = "";
			// 
			// txtFlowId11
			// 
			this.txtFlowId11.Location = new System.Drawing.Point(8, 288);
			this.txtFlowId11.Name = "txtFlowId11";
			this.txtFlowId11.ReadOnly = true;
			this.txtFlowId11.TabIndex = 25;
			this.txtFlowId11.TabStop = false;
			this.txtFlowId11.Text = "";
			// 
			// txtFlowId10
			// 
			this.txtFlowId10.Location = new System.Drawing.Point(8, 264);
			this.txtFlowId10.Name = "txtFlowId10";
			this.txtFlowId10.ReadOnly = true;
			this.txtFlowId10.TabIndex = 24;
			this.txtFlowId10.TabStop = false;
			this.txtFlowId10.Text = "";
			// 
			// txtFlowId9
			// 
			this.txtFlowId9.Location = new System.Drawing.Point(8, 240);
			this.txtFlowId9.Name = "txtFlowId9";
			this.txtFlowId9.ReadOnly = true;
			this.txtFlowId9.TabIndex = 23;
			this.txtFlowId9.TabStop = false;
			this.txtFlowId9.Text = "";
			// 
			// txtFlowId8
			// 
			this.txtFlowId8.Location = new System.Drawing.Point(8, 216);
			this.txtFlowId8.Name = "txtFlowId8";
			this.txtFlowId8.ReadOnly = true;
			this.txtFlowId8.TabIndex = 22;
			this.txtFlowId8.TabStop = false;
			this.txtFlowId8.Text = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(112, 192);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(56, 16);
			this.label24.TabIndex = 21;
			this.label24.Text = "Flow ID";
			// 
			// txtFlowId7
			// 
			this.txtFlowId7.Location = new System.Drawing.Point(8, 192);
			this.txtFlowId7.Name = "txtFlowId7";
			this.txtFlowId7.ReadOnly = true;
			this.txtFlowId7.TabIndex = 20;
			this.txtFlowId7.TabStop = false;
			this.txtFlowId7.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(112, 168);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(56, 16);
			this.label16.TabIndex = 19;
			this.label16.Text = "Flow ID";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(112, 144);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(56, 16);
			this.label15.TabIndex = 18;
			this.label15.Text = "Flow ID";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 17;
			this.label5.Text = "Flow ID";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(112, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 16;
			this.label4.Text = "Flow ID";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Flow ID";
			// 
			// txtFlowId6
			// 
			this.txtFlowId6.Location = new System.Drawing.Point(8, 168);
			this.txtFlowId6.Name = "txtFlowId6";
			this.txtFlowId6.ReadOnly = true;
			this.txtFlowId6.TabIndex = 14;
			this.txtFlowId6.TabStop = false;
			this.txtFlowId6.Text = "";
			// 
			// txtFlowId5
			// 
			this.txtFlowId5.Location = new System.Drawing.Point(8, 144);
			this.txtFlowId5.Name = "txtFlowId5";
			this.txtFlowId5.ReadOnly = true;
			this.txtFlowId5.TabIndex = 12;
			this.txtFlowId5.TabStop = false;
			this.txtFlowId5.Text = "";
			// 
			// txtFlowId4
			// 
			this.txtFlowId4.Location = new System.Drawing.Point(8, 120);
			this.txtFlowId4.Name = "txtFlowId4";
			this.txtFlowId4.ReadOnly = true;
			this.txtFlowId4.TabIndex = 10;
			this.txtFlowId4.TabStop = false;
			this.txtFlowId4.Text = "";
			// 
			// txtFlowId3
			// 
			this.txtFlowId3.Location = new System.Drawing.Point(8, 96);
			this.txtFlowId3.Name = "txtFlowId3";
			this.txtFlowId3.ReadOnly = true;
			this.txtFlowId3.TabIndex = 8;
			this.txtFlowId3.TabStop = false;
			this.txtFlowId3.Text = "";
			// 
			// txtFlowId2
			// 
			this.txtFlowId2.Location = new System.Drawing.Point(8, 72);
			this.txtFlowId2.Name = "txtFlowId2";
			this.txtFlowId2.ReadOnly = true;
			this.txtFlowId2.TabIndex = 6;
			this.txtFlowId2.TabStop = false;
			this.txtFlowId2.Text = "";
			// 
			// bnGetActiveFlowIds
			// 
			this.bnGetActiveFlowIds.Location = new System.Drawing.Point(8, 528);
			this.bnGetActiveFlowIds.Name = "bnGetActiveFlowIds";
			this.bnGetActiveFlowIds.Size = new System.Drawing.Size(110, 20);
			this.bnGetActiveFlowIds.TabIndex = 0;
			this.bnGetActiveFlowIds.Text = "Get Flow Ids";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(112, 48);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(56, 16);
			this.label18.TabIndex = 5;
			this.label18.Text = "Flow ID";
			// 
			// txtFlowId1
			// 
			this.txtFlowId1.Location = new System.Drawing.Point(8, 48);
			this.txtFlowId1.Name = "txtFlowId1";
			this.txtFlowId1.ReadOnly = true;
			this.txtFlowId1.TabIndex = 1;
			this.txtFlowId1.TabStop = false;
			this.txtFlowId1.Text = "";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label35);
			this.groupBox3.Controls.Add(this.txtRssiStatus);
			this.groupBox3.Controls.Add(this.label36);
			this.groupBox3.Controls.Add(this.txtGetRssi);
			this.groupBox3.Controls.Add(this.bnGetRssi);
			this.groupBox3.Location = new System.Drawing.Point(8, 360);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(192, 96);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Get RSSI";
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(112, 16);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(72, 16);
			this.label35.TabIndex = 9;
			this.label35.Text = "RSSI Validity";
			// 
			// txtRssiStatus
			// 
			this.txtRssiStatus.Location = new System.Drawing.Point(8, 16);
			this.txtRssiStatus.Name = "txtRssiStatus";
			this.txtRssiStatus.ReadOnly = true;
			this.txtRssiStatus.TabIndex = 8;
			this.txtRssiStatus.TabStop = false;
			this.txtRssiStatus.Text = "";
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(112, 40);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(72, 16);
			this.label36.TabIndex = 7;
			this.label36.Text = "RSSI dB*100";
			// 
			// txtGetRssi
			// 
			this.txtGetRssi.Location = new System.Drawing.Point(8, 40);
			this.txtGetRssi.Name = "txtGetRssi";
			this.txtGetRssi.ReadOnly = true;
			this.txtGetRssi.TabIndex = 1;
			this.txtGetRssi.TabStop = false;
			this.txtGetRssi.Text = "";
			// 
			// bnGetRssi
			// 
			this.bnGetRssi.Location = new System.Drawing.Point(8, 64);
			this.bnGetRssi.Name = "bnGetRssi";
			this.bnGetRssi.Size = new System.Drawing.Size(110, 20);
			this.bnGetRssi.TabIndex = 2;
			this.bnGetRssi.Text = "Get RSSI";
			// 
			// pageMediafloNSGetInfoUBM2
			// 
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "pageMediafloNSGetInfoUBM2";
			this.Size = new System.Drawing.Size(416, 576);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
		this.groupBox1.ResumeLayout(false);
		this.groupBox2.ResumeLayout(false);
		this.groupBox3.ResumeLayout(false);
		this.ResumeLayout(false);

		}
		#endregion


		



	}
}
