/*
 * Builds a page of five read-only device status queries, each wired to its own button. The
 * constructor first lays out the controls, then runs five setup methods. Each setup method
 * registers its text boxes in the inherited ctrlTable under their Name, describes one named
 * test-API call as an ftmAction with typed input and output bindings, and hands that action to
 * Actions2Button with the button that should trigger it. Only the stream-info query takes an
 * input, a flow ID typed by the user. The other queries only fill read-only boxes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// Summary description for pageMediafloNSGetInfo.
	public class pageMediafloNSGetInfo : genericTestApi 
	{
		#region Private  members
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button bnGetChannel;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Read-only output box for the AIS channel query. It is bound as an unsigned short, so it
		/// can only receive values from 0 to 65535.
		/// </summary>
		private System.Windows.Forms.TextBox txtGetChannel;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button bnGetRssi;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// The only editable text box on the page, and the single input of any query here. Every
		/// other text box is set ReadOnly in InitializeComponent.
		/// </summary>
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
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtGetStreamMlcId;
		private System.Windows.Forms.Button bnGetStreamInfo;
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
		/// Shows the flow count returned by the active-flows query. The twenty flow ID boxes below
		/// it are filled in the order they were added as outputs.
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
		/// <summary>
		/// Bound as a signed short, and labelled in hundredths of a dB. For example, a raw value of
		/// -8550 reads as -85.50 dB. The representable range is -327.68 to 327.67 dB.
		/// </summary>
		private System.Windows.Forms.TextBox txtGetRssi;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtRssiStatus;
		#endregion private members
		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Constructor and Paint routines
		public pageMediafloNSGetInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			testApiTitle = "Status APIs";

			// InitializeComponent must run before these calls. They read each control's Name for
			// the ctrlTable key and set Tag on the input box, and both would fail on controls that
			// have not yet been created.
			GetStreamInfo();
			GetAisChannel();
			GetRssi();
			GetOisState();
			GetActiveFlowIds();
			// Runs only after all five setup methods have put every control into ctrlTable.
			loadDefaultValues();
		}
		#endregion Constructor and Paint routines
		#region Test API function calls

		/// <summary>
		/// Binds the stream-info query: one flow ID input and six outputs. Binding, both-layers,
		/// byte-interleave and system come back as strings, and the MLC and stream IDs as unsigned
		/// bytes.
		/// </summary>
		private void GetStreamInfo()
		{
			ctrlTable.Add(txtGetStreamFlowId.Name, txtGetStreamFlowId); 
			ctrlTable.Add(txtGetStreamMlcId.Name, txtGetStreamMlcId); 
			ctrlTable.Add(txtGetStreamBinding.Name, txtGetStreamBinding); 
			ctrlTable.Add(txtGetStreamId.Name, txtGetStreamId); 
			ctrlTable.Add(txtGetStreamBothLayers.Name, txtGetStreamBothLayers); 
			ctrlTable.Add(txtGetStreamByteInterleaved.Name, txtGetStreamByteInterleaved); 
			ctrlTable.Add(txtGetStreamSystem.Name, txtGetStreamSystem); 

			// This is the only control on the page given a Tag value.
			txtGetStreamFlowId.Tag = "17";

			ftmAction _qlibTestCase = new ftmAction(this);
			_qlibTestCase.apiTestName = "QLIB_FTM_MFLO_NS_GET_STREAM_INFO";
			_qlibTestCase.testBriefDesp	= "Retrieves the stream information for the specified Flow ID";

			// The flow ID input uses the same FTM_ULONG size as the flow ID slots of the
			// active-flows query, so any ID that query lists fits here.
			ftmCtrlData txtFlowId		= new ftmCtrlData(txtGetStreamFlowId, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtBinding		= new ftmCtrlData(txtGetStreamBinding, FTMDATASIZE.FTM_STRING);
			ftmCtrlData txtMlcId		= new ftmCtrlData(txtGetStreamMlcId, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtStreamId		= new ftmCtrlData(txtGetStreamId, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtBothLayers	= new ftmCtrlData(txtGetStreamBothLayers, FTMDATASIZE.FTM_STRING);
			ftmCtrlData txtByteInter	= new ftmCtrlData(txtGetStreamByteInterleaved, FTMDATASIZE.FTM_STRING);
			ftmCtrlData txtSystem		= new ftmCtrlData(txtGetStreamSystem, FTMDATASIZE.FTM_STRING);
			
			// The flow ID is the action's only input. Everything else on this query is registered
			// with addOutput and written back into its read-only box.
			_qlibTestCase.addInput(txtFlowId);
			_qlibTestCase.addOutput(txtBinding);
			_qlibTestCase.addOutput(txtMlcId);
			_qlibTestCase.addOutput(txtStreamId);
			_qlibTestCase.addOutput(txtBothLayers);
			_qlibTestCase.addOutput(txtByteInter);
			_qlibTestCase.addOutput(txtSystem);

			// Actions2Button accepts a list of actions for one button. Every query on this page
			// puts exactly one action in that list.
			ArrayList _actionList = new ArrayList();
			_actionList.Add(_qlibTestCase);
			Actions2Button(_actionList, bnGetStreamInfo);
		}

		/// <summary>
		/// Binds the AIS channel query. It has no inputs and writes a single unsigned-short result
		/// into the channel box.
		/// </summary>
		private void GetAisChannel()
		{
			ctrlTable.Add(txtGetChannel.Name, txtGetChannel);

			ftmAction _qlibTestCase = new ftmAction(this);
			_qlibTestCase.apiTestName = "QLIB_FTM_MFLO_NS_GET_AIS_CHANNEL";
			_qlibTestCase.testBriefDesp	= "Returns the currently programmed AIS channel";

			ftmCtrlData txtChannel	= new ftmCtrlData(txtGetChannel, FTMDATASIZE.FTM_USHORT);

			_qlibTestCase.addOutput(txtChannel);

			ArrayList _actionList = new ArrayList();
			_actionList.Add(_qlibTestCase);
			Actions2Button(_actionList, bnGetChannel);
		}

		/// <summary>
		/// Binds the RSSI query. It has no inputs and returns two outputs: a validity status as a
		/// string and the RSSI as a signed short.
		/// </summary>
		private void GetRssi()
		{
			ctrlTable.Add(txtRssiStatus.Name, txtRssiStatus);
			ctrlTable.Add(txtGetRssi.Name, txtGetRssi); 

			ftmAction _qlibTestCase = new ftmAction(this);
			_qlibTestCase.apiTestName = "QLIB_FTM_MFLO_NS_GET_RSSI";
			_qlibTestCase.testBriefDesp	= "Returns the RSSI";

			ftmCtrlData txtStatus	= new ftmCtrlData(txtRssiStatus, FTMDATASIZE.FTM_STRING);
			ftmCtrlData txtRssi		= new ftmCtrlData(txtGetRssi, FTMDATASIZE.FTM_SHORT);

			_qlibTestCase.addOutput(txtStatus);
			_qlibTestCase.addOutput(txtRssi);

			ArrayList _actionList = new ArrayList();
			_actionList.Add(_qlibTestCase);
			Actions2Button(_actionList, bnGetRssi);
		}

		/// <summary>
		/// Binds the OIS state query. It has no inputs and returns the wide and local states as two
		/// string outputs.
		/// </summary>
		private void GetOisState()
		{
			ctrlTable.Add(txtWideStatus.Name, txtWideStatus);
			ctrlTable.Add(txtLocalStatus.Name, txtLocalStatus);

			ftmAction _qlibTestCase = new ftmAction(this);
			_qlibTestCase.apiTestName = "QLIB_FTM_MFLO_NS_GET_OIS_STATE";
			_qlibTestCase.testBriefDesp	= "Returns the state of the Wide and Local OIS";

			ftmCtrlData txtWideState	= new ftmCtrlData(txtWideStatus, FTMDATASIZE.FTM_STRING);
			ftmCtrlData txtLocalState	= new ftmCtrlData(txtLocalStatus, FTMDATASIZE.FTM_STRING);

			_qlibTestCase.addOutput(txtWideState);
			_qlibTestCase.addOutput(txtLocalState);

			ArrayList _actionList = new ArrayList();
			_actionList.Add(_qlibTestCase);
			Actions2Button(_actionList, bnGetOisState);
		}

		/// <summary>
		/// Binds the active-flows query. It returns an unsigned-byte count followed by twenty
		/// unsigned-long flow ID slots.
		/// </summary>
		private void GetActiveFlowIds()
		{
			ctrlTable.Add(txtNumberActiveFlows.Name, txtNumberActiveFlows);
			// The `this.` prefix is needed here and below. From the ftmCtrlData declarations on,
			// locals named txtFlowId1 through txtFlowId20 shadow the fields of the same names, so
			// only `this.` reaches the text boxes.
			ctrlTable.Add(this.txtFlowId1.Name, this.txtFlowId1);
			ctrlTable.Add(this.txtFlowId2.Name, this.txtFlowId2);
			ctrlTable.Add(this.txtFlowId3.Name, this.txtFlowId3);
			ctrlTable.Add(this.txtFlowId4.Name, this.txtFlowId4);
			ctrlTable.Add(this.txtFlowId5.Name, this.txtFlowId5);
			ctrlTable.Add(this.txtFlowId6.Name, this.txtFlowId6);
			ctrlTable.Add(this.txtFlowId7.Name, this.txtFlowId7);
			ctrlTable.Add(this.txtFlowId8.Name, this.txtFlowId8);
			ctrlTable.Add(this.txtFlowId9.Name, this.txtFlowId9);
			ctrlTable.Add(this.txtFlowId10.Name, this.txtFlowId10);
			ctrlTable.Add(this.txtFlowId11.Name, this.txtFlowId11);
			ctrlTable.Add(this.txtFlowId12.Name, this.txtFlowId12);
			ctrlTable.Add(this.txtFlowId13.Name, this.txtFlowId13);
			ctrlTable.Add(this.txtFlowId14.Name, this.txtFlowId14);
			ctrlTable.Add(this.txtFlowId15.Name, this.txtFlowId15);
			ctrlTable.Add(this.txtFlowId16.Name, this.txtFlowId16);
			ctrlTable.Add(this.txtFlowId17.Name, this.txtFlowId17);
			ctrlTable.Add(this.txtFlowId18.Name, this.txtFlowId18);
			ctrlTable.Add(this.txtFlowId19.Name, this.txtFlowId19);
			ctrlTable.Add(this.txtFlowId20.Name, this.txtFlowId20);

			ftmAction _qlibTestCase = new ftmAction(this);
			_qlibTestCase.apiTestName = "QLIB_FTM_MFLO_NS_GET_ALL_ACTIVE_FLOW_IDS";
			_qlibTestCase.testBriefDesp	= "Returns a list of all of the currently active Flows";

			// The count is bound as an unsigned byte, so the count box can hold 0 to 255.
			ftmCtrlData txtNumberFlows	= new ftmCtrlData(txtNumberActiveFlows, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtFlowId1		= new ftmCtrlData(this.txtFlowId1, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId2		= new ftmCtrlData(this.txtFlowId2, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId3		= new ftmCtrlData(this.txtFlowId3, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId4		= new ftmCtrlData(this.txtFlowId4, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId5		= new ftmCtrlData(this.txtFlowId5, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId6		= new ftmCtrlData(this.txtFlowId6, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId7		= new ftmCtrlData(this.txtFlowId7, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId8		= new ftmCtrlData(this.txtFlowId8, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId9		= new ftmCtrlData(this.txtFlowId9, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId10		= new ftmCtrlData(this.txtFlowId10, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId11		= new ftmCtrlData(this.txtFlowId11, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId12		= new ftmCtrlData(this.txtFlowId12, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId13		= new ftmCtrlData(this.txtFlowId13, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId14		= new ftmCtrlData(this.txtFlowId14, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId15		= new ftmCtrlData(this.txtFlowId15, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId16		= new ftmCtrlData(this.txtFlowId16, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId17		= new ftmCtrlData(this.txtFlowId17, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId18		= new ftmCtrlData(this.txtFlowId18, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId19		= new ftmCtrlData(this.txtFlowId19, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData txtFlowId20		= new ftmCtrlData(this.txtFlowId20, FTMDATASIZE.FTM_ULONG);

			// The count is added first, then slots 1 to 20 in ascending order.
			_qlibTestCase.addOutput(txtNumberFlows);
			_qlibTestCase.addOutput(txtFlowId1);
			_qlibTestCase.addOutput(txtFlowId2);
			_qlibTestCase.addOutput(txtFlowId3);
			_qlibTestCase.addOutput(txtFlowId4);
			_qlibTestCase.addOutput(txtFlowId5);
			_qlibTestCase.addOutput(txtFlowId6);
			_qlibTestCase.addOutput(txtFlowId7);
			_qlibTestCase.addOutput(txtFlowId8);
			_qlibTestCase.addOutput(txtFlowId9);
			_qlibTestCase.addOutput(txtFlowId10);
			_qlibTestCase.addOutput(txtFlowId11);
			_qlibTestCase.addOutput(txtFlowId12);
			_qlibTestCase.addOutput(txtFlowId13);
			_qlibTestCase.addOutput(txtFlowId14);
			_qlibTestCase.addOutput(txtFlowId15);
			_qlibTestCase.addOutput(txtFlowId16);
			_qlibTestCase.addOutput(txtFlowId17);
			_qlibTestCase.addOutput(txtFlowId18);
			_qlibTestCase.addOutput(txtFlowId19);
			_qlibTestCase.addOutput(txtFlowId20);

			ArrayList _actionList = new ArrayList();
			_actionList.Add(_qlibTestCase);
			Actions2Button(_actionList, bnGetActiveFlowIds);
		}

		#endregion Test API function calls

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only when Dispose is called explicitly. Only in that case are the
			// held components released.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is always given a chance to release its own resources, whichever path
			// was taken above.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.bnGetChannel = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.txtGetChannel = new System.Windows.Forms.TextBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtGetRssi = new System.Windows.Forms.TextBox();
			this.bnGetRssi = new System.Windows.Forms.Button();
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
			this.label7 = new System.Windows.Forms.Label();
			this.txtRssiStatus = new System.Windows.Forms.TextBox();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.bnGetChannel);
			this.groupBox6.Controls.Add(this.label6);
			this.groupBox6.Controls.Add(this.txtGetChannel);
			this.groupBox6.Location = new System.Drawing.Point(8, 232);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(192, 72);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Get AIS Channel";
			// 
			// bnGetChannel
			// 
			this.bnGetChannel.Location = new System.Drawing.Point(8, 40);
			this.bnGetChannel.Name = "bnGetChannel";
			this.bnGetChannel.Size = new System.Drawing.Size(110, 20);
			this.bnGetChannel.TabIndex = 1;
			this.bnGetChannel.Text = "Get Channel";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Channel";
			// 
			// txtGetChannel
			// 
			this.txtGetChannel.Location = new System.Drawing.Point(8, 16);
			this.txtGetChannel.Name = "txtGetChannel";
			this.txtGetChannel.ReadOnly = true;
			this.txtGetChannel.TabIndex = 0;
			this.txtGetChannel.TabStop = false;
			this.txtGetChannel.Text = "";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label7);
			this.groupBox7.Controls.Add(this.txtRssiStatus);
			this.groupBox7.Controls.Add(this.label30);
			this.groupBox7.Controls.Add(this.txtGetRssi);
			this.groupBox7.Controls.Add(this.bnGetRssi);
			this.groupBox7.Location = new System.Drawing.Point(8, 312);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(192, 96);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Get RSSI";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(120, 40);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(59, 27);
			this.label30.TabIndex = 7;
			this.label30.Text = "RSSI 1/100th dB";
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
			this.groupBox1.Location = new System.Drawing.Point(8, 416);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(192, 160);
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
			this.groupBox2.Size = new System.Drawing.Size(200, 568);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Get Active Flow IDs";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(112, 514);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(56, 16);
			this.label31.TabIndex = 49;
			this.label31.Text = "Flow ID";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(112, 490);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(56, 16);
			this.label32.TabIndex = 48;
			this.label32.Text = "Flow ID";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(112, 466);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(56, 16);
			this.label33.TabIndex = 47;
			this.label33.Text = "Flow ID";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(112, 442);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(56, 16);
			this.label34.TabIndex = 46;
			this.label34.Text = "Flow ID";
			// 
			// txtFlowId20
			// 
			this.txtFlowId20.Location = new System.Drawing.Point(8, 512);
			this.txtFlowId20.Name = "txtFlowId20";
			this.txtFlowId20.ReadOnly = true;
			this.txtFlowId20.TabIndex = 45;
			this.txtFlowId20.TabStop = false;
			this.txtFlowId20.Text = "";
			// 
			// txtFlowId19
			// 
			this.txtFlowId19.Location = new System.Drawing.Point(8, 488);
			this.txtFlowId19.Name = "txtFlowId19";
			this.txtFlowId19.ReadOnly = true;
			this.txtFlowId19.TabIndex = 44;
			this.txtFlowId19.TabStop = false;
			this.txtFlowId19.Text = "";
			// 
			// txtFlowId18
			// 
			this.txtFlowId18.Location = new System.Drawing.Point(8, 464);
			this.txtFlowId18.Name = "txtFlowId18";
			this.txtFlowId18.ReadOnly = true;
			this.txtFlowId18.TabIndex = 43;
			this.txtFlowId18.TabStop = false;
			this.txtFlowId18.Text = "";
			// 
			// txtFlowId17
			// 
			this.txtFlowId17.Location = new System.Drawing.Point(8, 440);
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
			this.label25.Location = new System.Drawing.Point(112, 418);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(56, 16);
			this.label25.TabIndex = 39;
			this.label25.Text = "Flow ID";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(112, 394);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(56, 16);
			this.label26.TabIndex = 38;
			this.label26.Text = "Flow ID";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(112, 370);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(56, 16);
			this.label27.TabIndex = 37;
			this.label27.Text = "Flow ID";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(112, 346);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(56, 16);
			this.label28.TabIndex = 36;
			this.label28.Text = "Flow ID";
			// 
			// txtFlowId16
			// 
			this.txtFlowId16.Location = new System.Drawing.Point(8, 416);
			this.txtFlowId16.Name = "txtFlowId16";
			this.txtFlowId16.ReadOnly = true;
			this.txtFlowId16.TabIndex = 35;
			this.txtFlowId16.TabStop = false;
			this.txtFlowId16.Text = "";
			// 
			// txtFlowId15
			// 
			this.txtFlowId15.Location = new System.Drawing.Point(8, 392);
			this.txtFlowId15.Name = "txtFlowId15";
			this.txtFlowId15.ReadOnly = true;
			this.txtFlowId15.TabIndex = 34;
			this.txtFlowId15.TabStop = false;
			this.txtFlowId15.Text = "";
			// 
			// txtFlowId14
			// 
			this.txtFlowId14.Location = new System.Drawing.Point(8, 368);
			this.txtFlowId14.Name = "txtFlowId14";
			this.txtFlowId14.ReadOnly = true;
			this.txtFlowId14.TabIndex = 33;
			this.txtFlowId14.TabStop = false;
			this.txtFlowId14.Text = "";
			// 
			// txtFlowId13
			// 
			this.txtFlowId13.Location = new System.Drawing.Point(8, 344);
			this.txtFlowId13.Name = "txtFlowId13";
			this.txtFlowId13.ReadOnly = true;
			this.txtFlowId13.TabIndex = 32;
			this.txtFlowId13.TabStop = false;
			this.txtFlowId13.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(112, 322);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 16);
			this.label17.TabIndex = 31;
			this.label17.Text = "Flow ID";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(112, 298);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(56, 16);
			this.label20.TabIndex = 30;
			this.label20.Text = "Flow ID";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(112, 274);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(56, 16);
			this.label21.TabIndex = 29;
			this.label21.Text = "Flow ID";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(112, 250);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(56, 16);
			this.label22.TabIndex = 28;
			this.label22.Text = "Flow ID";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(112, 226);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(56, 16);
			this.label23.TabIndex = 27;
			this.label23.Text = "Flow ID";
			// 
			// txtFlowId12
			// 
			this.txtFlowId12.Location = new System.Drawing.Point(8, 320);
			this.txtFlowId12.Name = "txtFlowId12";
			this.txtFlowId12.ReadOnly = true;
			this.txtFlowId12.TabIndex = 26;
			this.txtFlowId12.TabStop = false;
			this.txtFlowId12.Text = "";
			// 
			// txtFlowId11
			// 
			this.txtFlowId11.Location = new System.Drawing.Point(8, 296);
			this.txtFlowId11.Name = "txtFlowId11";
			this.txtFlowId11.ReadOnly = true;
			this.txtFlowId11.TabIndex = 25;
			this.txtFlowId11.TabStop = false;
			this.txtFlowId11.Text = "";
			// 
			// txtFlowId10
			// 
			this.txtFlowId10.Location = new System.Drawing.Point(8, 272);
			this.txtFlowId10.Name = "txtFlowId10";
			this.txtFlowId10.ReadOnly = true;
			this.txtFlowId10.TabIndex = 24;
			this.txtFlowId10.TabStop = false;
			this.txtFlowId10.Text = "";
			// 
			// txtFlowId9
			// 
			this.txtFlowId9.Location = new System.Drawing.Point(8, 248);
			this.txtFlowId9.Name = "txtFlowId9";
			this.txtFlowId9.ReadOnly = true;
			this.txtFlowId9.TabIndex = 23;
			this.txtFlowId9.TabStop = false;
			this.txtFlowId9.Text = "";
			// 
			// txtFlowId8
			// 
			this.txtFlowId8.Location = new System.Drawing.Point(8, 224);
			this.txtFlowId8.Name = "txtFlowId8";
			this.txtFlowId8.ReadOnly = true;
			this.txtFlowId8.TabIndex = 22;
			this.txtFlowId8.TabStop = false;
			this.txtFlowId8.Text = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(112, 202);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(56, 16);
			this.label24.TabIndex = 21;
			this.label24.Text = "Flow ID";
			// 
			// txtFlowId7
			// 
			this.txtFlowId7.Location = new System.Drawing.Point(8, 200);
			this.txtFlowId7.Name = "txtFlowId7";
			this.txtFlowId7.ReadOnly = true;
			this.txtFlowId7.TabIndex = 20;
			this.txtFlowId7.TabStop = false;
			this.txtFlowId7.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(112, 178);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(56, 16);
			this.label16.TabIndex = 19;
			this.label16.Text = "Flow ID";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(112, 154);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(56, 16);
			this.label15.TabIndex = 18;
			this.label15.Text = "Flow ID";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 130);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 17;
			this.label5.Text = "Flow ID";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(112, 106);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 16;
			this.label4.Text = "Flow ID";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Flow ID";
			// 
			// txtFlowId6
			// 
			this.txtFlowId6.Location = new System.Drawing.Point(8, 176);
			this.txtFlowId6.Name = "txtFlowId6";
			this.txtFlowId6.ReadOnly = true;
			this.txtFlowId6.TabIndex = 14;
			this.txtFlowId6.TabStop = false;
			this.txtFlowId6.Text = "";
			// 
			// txtFlowId5
			// 
			this.txtFlowId5.Location = new System.Drawing.Point(8, 152);
			this.txtFlowId5.Name = "txtFlowId5";
			this.txtFlowId5.ReadOnly = true;
			this.txtFlowId5.TabIndex = 12;
			this.txtFlowId5.TabStop = false;
			this.txtFlowId5.Text = "";
			// 
			// txtFlowId4
			// 
			this.txtFlowId4.Location = new System.Drawing.Point(8, 128);
			this.txtFlowId4.Name = "txtFlowId4";
			this.txtFlowId4.ReadOnly = true;
			this.txtFlowId4.TabIndex = 10;
			this.txtFlowId4.TabStop = false;
			this.txtFlowId4.Text = "";
			// 
			// txtFlowId3
			// 
			this.txtFlowId3.Location = new System.Drawing.Point(8, 104);
			this.txtFlowId3.Name = "txtFlowId3";
			this.txtFlowId3.ReadOnly = true;
			this.txtFlowId3.TabIndex = 8;
			this.txtFlowId3.TabStop = false;
			this.txtFlowId3.Text = "";
			// 
			// txtFlowId2
			// 
			this.txtFlowId2.Location = new System.Drawing.Point(8, 80);
			this.txtFlowId2.Name = "txtFlowId2";
			this.txtFlowId2.ReadOnly = true;
			this.txtFlowId2.TabIndex = 6;
			this.txtFlowId2.TabStop = false;
			this.txtFlowId2.Text = "";
			// 
			// bnGetActiveFlowIds
			// 
			this.bnGetActiveFlowIds.Location = new System.Drawing.Point(8, 536);
			this.bnGetActiveFlowIds.Name = "bnGetActiveFlowIds";
			this.bnGetActiveFlowIds.Size = new System.Drawing.Size(110, 20);
			this.bnGetActiveFlowIds.TabIndex = 0;
			this.bnGetActiveFlowIds.Text = "Get Flow Ids";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(112, 58);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(56, 16);
			this.label18.TabIndex = 5;
			this.label18.Text = "Flow ID";
			// 
			// txtFlowId1
			// 
			this.txtFlowId1.Location = new System.Drawing.Point(8, 56);
			this.txtFlowId1.Name = "txtFlowId1";
			this.txtFlowId1.ReadOnly = true;
			this.txtFlowId1.TabIndex = 1;
			this.txtFlowId1.TabStop = false;
			this.txtFlowId1.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(112, 18);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 9;
			this.label7.Text = "RSSI Validity";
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
			// pageMediafloNSGetInfo
			// 
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "pageMediafloNSGetInfo";
			this.Size = new System.Drawing.Size(416, 584);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
