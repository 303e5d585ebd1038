/*
 * Builds a WinForms test page that drives event-status requests for one radio technology.
 * AddActions fills the event combo with name/code pairs for that technology and wires the Reset
 * button to a clear request and the Wait button to a wait request. For the wait request, the combo
 * value and the timeout text are the inputs, and the returned status goes to a read-only box. The
 * constructor builds the controls, so AddActions works only after construction.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI {
	public class pageBEREventStatus : genericTestApi {
		private System.Windows.Forms.Button bnResetStatus;
		private System.Windows.Forms.TextBox txtResetStatus;
		private System.Windows.Forms.ComboBox cboEventType;
		/// <summary>
		/// Read as an unsigned 32-bit input for the wait request; it starts empty.
		/// </summary>
		private System.Windows.Forms.TextBox txtTimeoutInMS;
		private System.Windows.Forms.TextBox txtWaitForStatus;
		private System.Windows.Forms.Button bnWaitForEvent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// A caption label beside the combo, despite its name; it holds no event data.
		/// </summary>
		private System.Windows.Forms.Label EventType;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pageBEREventStatus() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The technology string is compared exactly and is case-sensitive. Any value other than
		/// the five handled leaves the combo empty and never sets apiTestName on either action.
		/// </summary>
		public void AddActions(string technology) {
			// Add Combo Cfg

			System.Collections.ArrayList al;
			al = new ArrayList();

			// Each name is paired with its event code, and the codes count up from 0 in each list.
			// The WCDMA and TDSCDMA lists share the same names and codes 0 to 5.
			if (technology == "GSM") {
				al.Add(new CFtmDataPair("START_GSM_MODE", 0));
				al.Add(new CFtmDataPair("SELECT_SPECIFIC_BCCH_CNF", 1));
				al.Add(new CFtmDataPair("START_IDLE_MODE", 2));
				al.Add(new CFtmDataPair("CHANNEL_ASSIGN", 3));
				al.Add(new CFtmDataPair("CHANNEL_RELEASE", 4));
				al.Add(new CFtmDataPair("STOP_GSM_MODE", 5));
				al.Add(new CFtmDataPair("SACCH", 6));
			}

			if (technology == "EDGE") {
				al.Add(new CFtmDataPair("BER_UL_TBF_ESTABLISHED", 0));
				al.Add(new CFtmDataPair("BER_UL_TBF_RELEASED", 1));
				al.Add(new CFtmDataPair("BER_DL_TBF_ESTABLISHED", 2));
				al.Add(new CFtmDataPair("BER_DL_TBF_RELEASED", 3));
			}

			if (technology == "WCDMA") {
				al.Add(new CFtmDataPair("START_WCDMA", 0));
				al.Add(new CFtmDataPair("STOP_WCDMA", 1));
				al.Add(new CFtmDataPair("IDLE_MODE", 2));
				al.Add(new CFtmDataPair("ACQ", 3));
				al.Add(new CFtmDataPair("CPHY_SETUP", 4));
				al.Add(new CFtmDataPair("PHYCHAN_ESTABLISHED", 5));
			}

			if (technology == "HSDPA") {
				al.Add(new CFtmDataPair("HS_CHANNEL_START", 0));
				al.Add(new CFtmDataPair("HS_CHANNEL_STOP", 1));
				al.Add(new CFtmDataPair("HS_CHANNEL_RECFG", 2));
			}

			if (technology == "TDSCDMA") {
				al.Add(new CFtmDataPair("START_TDSCDMA", 0));
				al.Add(new CFtmDataPair("STOP_TDSCDMA", 1));
				al.Add(new CFtmDataPair("IDLE_MODE", 2));
				al.Add(new CFtmDataPair("ACQ", 3));
				al.Add(new CFtmDataPair("CPHY_SETUP", 4));
				al.Add(new CFtmDataPair("PHYCHAN_ESTABLISHED", 5));
			}

			// The combo is bound here, before aEventTypeData is created over it further down.
			this.ComboDataBind(this.cboEventType, al);

			// Add Buttons
			ftmCtrlData ftmStatus = new ftmCtrlData(this.txtResetStatus, FTMDATASIZE.FTM_USHORT);

			// The reset action takes no inputs; its only output is shown in txtResetStatus as an
			// unsigned 16-bit value.
			ftmAction aReset = new ftmAction(this);
			aReset.addOutput(ftmStatus);

			if (technology == "GSM") aReset.apiTestName = "QLIB_FTM_GSM_BER_EVENT_STATUS_CLEAR_REQ";
			if (technology == "EDGE") aReset.apiTestName = "QLIB_FTM_EGPRS_BER_EVENT_STATUS_CLEAR_REQ";
			if (technology == "WCDMA") aReset.apiTestName = "QLIB_FTM_WCDMA_BER_EVENT_STATUS_CLEAR_REQ";
			if (technology == "HSDPA") aReset.apiTestName = "QLIB_FTM_HSDPA_BLER_EVENT_STATUS_CLEAR_REQ";
			if (technology == "TDSCDMA") aReset.apiTestName = "QLIB_FTM_TDSCDMA_BER_EVENT_STATUS_CLEAR_REQ";

			ArrayList alReset = new ArrayList();
			alReset.Add(aReset);

			this.Actions2Button(alReset, this.bnResetStatus);

			// Wait for Event

			ftmCtrlData aTimeoutData = new ftmCtrlData(this.txtTimeoutInMS, FTMDATASIZE.FTM_ULONG);
			// The event code is sent as one byte; the largest code listed is 6, so it fits.
			ftmCtrlData aEventTypeData = new ftmCtrlData(this.cboEventType, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData aStatusData = new ftmCtrlData(this.txtWaitForStatus, FTMDATASIZE.FTM_USHORT);

			ftmAction aAction;
			aAction = new ftmAction(this);
			// The inputs are added event type first, then timeout, and the action holds them in
			// that order.
			aAction.addInput(aEventTypeData);
			aAction.addInput(aTimeoutData);
			aAction.addOutput(aStatusData);

			if (technology == "GSM") aAction.apiTestName = "QLIB_FTM_GSM_BER_EVENT_STATUS_REQ";
			if (technology == "EDGE") aAction.apiTestName = "QLIB_FTM_EGPRS_BER_EVENT_STATUS_REQ";
			if (technology == "WCDMA") aAction.apiTestName = "QLIB_FTM_WCDMA_BER_EVENT_STATUS_REQ";
			if (technology == "HSDPA") aAction.apiTestName = "QLIB_FTM_HSDPA_BLER_EVENT_STATUS_REQ";
			if (technology == "TDSCDMA") aAction.apiTestName = "QLIB_FTM_TDSCDMA_BER_EVENT_STATUS_REQ";

			// Only the wait action gets a brief description; the reset action is left without one.
			aAction.testBriefDesp = "Wait for BER Event Status Update";

			ArrayList alRead;
			alRead = new ArrayList();
			alRead.Add(aAction);
			Actions2Button(alRead, bnWaitForEvent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components is disposed only on an explicit Dispose, not during finalization, and
			// only if it was created.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.bnResetStatus = new System.Windows.Forms.Button();
			this.txtResetStatus = new System.Windows.Forms.TextBox();
			this.cboEventType = new System.Windows.Forms.ComboBox();
			this.txtTimeoutInMS = new System.Windows.Forms.TextBox();
			this.txtWaitForStatus = new System.Windows.Forms.TextBox();
			this.bnWaitForEvent = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.EventType = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bnResetStatus
			// 
			this.bnResetStatus.Location = new System.Drawing.Point(0, 32);
			this.bnResetStatus.Name = "bnResetStatus";
			this.bnResetStatus.TabIndex = 0;
			this.bnResetStatus.Text = "Reset";
			// 
			// txtResetStatus
			// 
			this.txtResetStatus.Location = new System.Drawing.Point(0, 8);
			this.txtResetStatus.Name = "txtResetStatus";
			this.txtResetStatus.ReadOnly = true;
			this.txtResetStatus.Size = new System.Drawing.Size(72, 20);
			this.txtResetStatus.TabIndex = 1;
			this.txtResetStatus.Text = "";
			// 
			// cboEventType
			// 
			this.cboEventType.Location = new System.Drawing.Point(0, 72);
			this.cboEventType.Name = "cboEventType";
			this.cboEventType.Size = new System.Drawing.Size(104, 21);
			this.cboEventType.TabIndex = 2;
			// 
			// txtTimeoutInMS
			// 
			this.txtTimeoutInMS.Location = new System.Drawing.Point(0, 104);
			this.txtTimeoutInMS.Name = "txtTimeoutInMS";
			this.txtTimeoutInMS.TabIndex = 3;
			this.txtTimeoutInMS.Text = "";
			// 
			// txtWaitForStatus
			// 
			this.txtWaitForStatus.Location = new System.Drawing.Point(0, 136);
			this.txtWaitForStatus.Name = "txtWaitForStatus";
			this.txtWaitForStatus.ReadOnly = true;
			this.txtWaitForStatus.Size = new System.Drawing.Size(96, 20);
			this.txtWaitForStatus.TabIndex = 5;
			this.txtWaitForStatus.Text = "";
			// 
			// bnWaitForEvent
			// 
			this.bnWaitForEvent.Location = new System.Drawing.Point(8, 168);
			this.bnWaitForEvent.Name = "bnWaitForEvent";
			this.bnWaitForEvent.TabIndex = 4;
			this.bnWaitForEvent.Text = "Wait";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(80, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Status";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(104, 144);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Status";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(104, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 32);
			this.label3.TabIndex = 8;
			this.label3.Text = "timeout (ms)";
			// 
			// EventType
			// 
			this.EventType.Location = new System.Drawing.Point(112, 72);
			this.EventType.Name = "EventType";
			this.EventType.Size = new System.Drawing.Size(40, 16);
			this.EventType.TabIndex = 9;
			this.EventType.Text = "Event";
			// 
			// pageBEREventStatus
			// 
			this.Controls.Add(this.EventType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtWaitForStatus);
			this.Controls.Add(this.bnWaitForEvent);
			this.Controls.Add(this.txtTimeoutInMS);
			this.Controls.Add(this.cboEventType);
			this.Controls.Add(this.txtResetStatus);
			this.Controls.Add(this.bnResetStatus);
			this.Name = "pageBEREventStatus";
			this.Size = new System.Drawing.Size(160, 208);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
