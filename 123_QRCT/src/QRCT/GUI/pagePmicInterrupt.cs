/*
 * Builds the PMIC interrupt test page. The constructor first runs InitializeComponent, then fills
 * two drop-down lists with one table of interrupt names and numbers, then wires two FTM actions to
 * buttons. Get Status takes the entry chosen in cboId as a one-byte input and shows its output in
 * txtStatus. Clear IRQ takes the entry chosen in cboHandle as its only input. Each config method
 * adds its controls to the base class's ctrlTable by control name, so InitializeComponent must run
 * before them or those controls would still be null.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pagePmicInterrupt : QRCT.GUI.genericTestApi
	{

		/// <remarks>
		/// Required designer variable.
		/// </remarks>
		private System.ComponentModel.IContainer components;

		public pagePmicInterrupt() : base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			testApiTitle = "PMIC Interrupt";
			
			//initialize isr id
			ArrayList arrayList = new ArrayList();
			// Each pair joins a display name with a number. The inputs built below are one byte
			// wide (FTM_UCHAR), and the largest number in this table, 53, fits in that range.
			arrayList.Add(new CFtmDataPair("VALID CHG RT ST", 0));
			arrayList.Add(new CFtmDataPair("INVALID CHG RT ST", 1));
			arrayList.Add(new CFtmDataPair("VALID USB CHG RT ST", 2));
			arrayList.Add(new CFtmDataPair("INVALID USB CHG RT ST", 3));
			arrayList.Add(new CFtmDataPair("CHG I LIMITING RT ST", 4));
			arrayList.Add(new CFtmDataPair("CHG P LIMITING RT ST", 5));
			arrayList.Add(new CFtmDataPair("PULSE CHG DONE RT ST", 6));
			arrayList.Add(new CFtmDataPair("VCP IRQ RT ST", 7));
			arrayList.Add(new CFtmDataPair("T STAT CHANGED RT ST", 8));
			arrayList.Add(new CFtmDataPair("BAT STAT CHANGED RT ST", 9));
			arrayList.Add(new CFtmDataPair(" VBAT DET RT ST", 10));
			arrayList.Add(new CFtmDataPair(" BAT FET ON RT ST", 11));
			arrayList.Add(new CFtmDataPair(" KPD PWR KEY ON RT ST", 12));
			arrayList.Add(new CFtmDataPair(" KPD PWR KEY OFF RT ST", 13));
			arrayList.Add(new CFtmDataPair(" RTC ALRM RT ST", 14));
			arrayList.Add(new CFtmDataPair(" OSC HALT RT ST", 15));
			arrayList.Add(new CFtmDataPair(" PWR RST RT ST", 16));
			arrayList.Add(new CFtmDataPair(" SMPL RT ST", 17));
			arrayList.Add(new CFtmDataPair(" CABLE IN RT ST", 18));
			arrayList.Add(new CFtmDataPair(" OVER TEMP RT ST", 19));
			arrayList.Add(new CFtmDataPair(" WDOG TOUT RT ST", 20));
			arrayList.Add(new CFtmDataPair(" KPD PWRON EVENT RT ST", 21));
			arrayList.Add(new CFtmDataPair(" USB BUS VALID RT ST", 22));
			arrayList.Add(new CFtmDataPair(" USB SN VALID RT ST", 23));
			arrayList.Add(new CFtmDataPair(" USB D PLUS HI RT ST", 24));
			arrayList.Add(new CFtmDataPair(" USB ID GND RT ST", 25));
			arrayList.Add(new CFtmDataPair(" USB D MINUS HI RT ST", 26));
			arrayList.Add(new CFtmDataPair(" USB ID FLOATING RT ST", 27));
			arrayList.Add(new CFtmDataPair(" USB BOFF AON RT ST", 28));
			arrayList.Add(new CFtmDataPair(" USB CARKIT INT RT ST", 29));
			// The numbers jump here from 29 to 38, so 30 through 37 are never offered and the MPP
			// entries take 38 through 53.
			arrayList.Add(new CFtmDataPair(" MPP01 CHGED RT ST", 38));
			arrayList.Add(new CFtmDataPair(" MPP02 CHGED RT ST", 39));
			arrayList.Add(new CFtmDataPair(" MPP03 CHGED RT ST", 40));
			arrayList.Add(new CFtmDataPair(" MPP04 CHGED RT ST", 41));
			arrayList.Add(new CFtmDataPair(" MPP05 CHGED RT ST", 42));
			arrayList.Add(new CFtmDataPair(" MPP06 CHGED RT ST", 43));
			arrayList.Add(new CFtmDataPair(" MPP07 CHGED RT ST", 44));
			arrayList.Add(new CFtmDataPair(" MPP08 CHGED RT ST", 45));
			arrayList.Add(new CFtmDataPair(" MPP09 CHGED RT ST", 46));
			arrayList.Add(new CFtmDataPair(" MPP10 CHGED RT ST", 47));
			arrayList.Add(new CFtmDataPair(" MPP11 CHGED RT ST", 48));
			arrayList.Add(new CFtmDataPair(" MPP12 CHGED RT ST", 49));
			arrayList.Add(new CFtmDataPair(" MPP13 CHGED RT ST", 50));
			arrayList.Add(new CFtmDataPair(" MPP14 CHGED RT ST", 51));
			arrayList.Add(new CFtmDataPair(" MPP15 CHGED RT ST", 52));
			arrayList.Add(new CFtmDataPair(" MPP16 CHGED RT ST", 53));
			
			// Both combo boxes are bound to the same ArrayList instance, so the Id list and the
			// Handle list offer identical entries.
			ComboDataBind(cboId, arrayList);
			ComboDataBind(cboHandle, arrayList);

			//initialize controls
			configGetRealTimeStatus();
			configClearIRQ();
		}

		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		/// <remarks>
		/// Clean up any resources being used.
		/// </remarks>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only when disposing is true and it is not null;
			// base.Dispose runs in every case.
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void configGetRealTimeStatus()
		{
			// The keys are the Name strings set in InitializeComponent, so this adds "cboId" and
			// "txtStatus" to ctrlTable.
			this.ctrlTable.Add(cboId.Name, cboId);
			this.ctrlTable.Add(txtStatus.Name, txtStatus);
	
			ftmAction testApi = new ftmAction(this);

			// The input comes from the entry selected in cboId and the output goes to txtStatus,
			// both sized as one unsigned byte.
			ftmCtrlData inputData = new ftmCtrlData(cboId, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData outputData = new ftmCtrlData(txtStatus, FTMDATASIZE.FTM_UCHAR);
			
			testApi.addInput(inputData);			
			testApi.addOutput(outputData);	
			testApi.apiTestName = "QLIB_FTM_PMIC_INT_GET_RT_STATUS";
			testApi.testBriefDesp = "Gets interrupt status.";
			
			ArrayList aryApi = new ArrayList();
			aryApi.Add(testApi);			
			
			// Only the button is bound here; unlike the reset in pagePmicCommon, there is no
			// Actions2Control_OnEnter call, so only the button is wired to this action.
			this.Actions2Button(aryApi, bnStatus);	

		}	//this.configGetRealTimeStatus
		
		private void configClearIRQ()
		{
			
			//add controls to control table
			this.ctrlTable.Add(cboHandle.Name, cboHandle);
			
			ftmAction testAPI = new ftmAction(this);
			
			// This action gets an input only. No output control is added, and cboHandle is the
			// only control this method puts in ctrlTable.
			ftmCtrlData inputData = new ftmCtrlData(cboHandle, FTMDATASIZE.FTM_UCHAR);
			
			testAPI.addInput(inputData);
			testAPI.apiTestName = "QLIB_FTM_PMIC_INT_IRQ_CLR";
			testAPI.testBriefDesp = "Clear the interrupt status for a specified handler.";
			
			ArrayList aryButton = new ArrayList();
			aryButton.Add(testAPI);
			this.Actions2Button(aryButton, bnClearIrq);
		}	//configClearIRQ
		
		/// <remarks>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponent()
		{
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboId = new System.Windows.Forms.ComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.bnStatus = new System.Windows.Forms.Button();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label32 = new System.Windows.Forms.Label();
			this.bnClearIrq = new System.Windows.Forms.Button();
			this.cboHandle = new System.Windows.Forms.ComboBox();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.SuspendLayout();
			//
			//groupBox7
			//
			this.groupBox7.Controls.Add(this.label1);
			this.groupBox7.Controls.Add(this.cboId);
			this.groupBox7.Controls.Add(this.label31);
			this.groupBox7.Controls.Add(this.txtStatus);
			this.groupBox7.Controls.Add(this.bnStatus);
			this.groupBox7.Location = new System.Drawing.Point(8, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(232, 96);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Get Real Time Status";
			//
			//label1
			//
			this.label1.Location = new System.Drawing.Point(186, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(15, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Id";
			//
			//cboId
			//
			this.cboId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboId.Location = new System.Drawing.Point(8, 16);
			this.cboId.Name = "cboId";
			this.cboId.Size = new System.Drawing.Size(176, 21);
			this.cboId.TabIndex = 0;
			//
			//label31
			//
			this.label31.Location = new System.Drawing.Point(112, 42);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(48, 16);
			this.label31.TabIndex = 4;
			this.label31.Text = "Status";
			//
			//txtStatus
			//
			this.txtStatus.Location = new System.Drawing.Point(8, 40);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.TabIndex = 1;
			this.txtStatus.Text = "";
			//
			//bnStatus
			//
			this.bnStatus.Location = new System.Drawing.Point(8, 64);
			this.bnStatus.Name = "bnStatus";
			this.bnStatus.Size = new System.Drawing.Size(110, 20);
			this.bnStatus.TabIndex = 2;
			this.bnStatus.Text = "Get Status";
			//
			//groupBox8
			//
			this.groupBox8.Controls.Add(this.label32);
			this.groupBox8.Controls.Add(this.bnClearIrq);
			this.groupBox8.Controls.Add(this.cboHandle);
			this.groupBox8.Location = new System.Drawing.Point(8, 112);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(232, 72);
			this.groupBox8.TabIndex = 1;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Clear IRQ";
			//
			//label32
			//
			this.label32.Location = new System.Drawing.Point(186, 18);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(40, 16);
			this.label32.TabIndex = 2;
			this.label32.Text = "Handle";
			//
			//bnClearIrq
			//
			this.bnClearIrq.Location = new System.Drawing.Point(8, 40);
			this.bnClearIrq.Name = "bnClearIrq";
			this.bnClearIrq.Size = new System.Drawing.Size(110, 20);
			this.bnClearIrq.TabIndex = 1;
			this.bnClearIrq.Text = "Clear IRQ";
			//
			//cboHandle
			//
			this.cboHandle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHandle.Location = new System.Drawing.Point(8, 16);
			this.cboHandle.Name = "cboHandle";
			this.cboHandle.Size = new System.Drawing.Size(176, 21);
			this.cboHandle.TabIndex = 0;
			//
			//pagePmicInterrupt
			//
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox7);
			this.Name = "pagePmicInterrupt";
			this.Size = new System.Drawing.Size(248, 192);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Read-only box that receives the one-byte output of the real-time status action.
		/// </summary>
		private System.Windows.Forms.TextBox txtStatus;
		private System.Windows.Forms.Button bnStatus;
		private System.Windows.Forms.Button bnClearIrq;
		private System.Windows.Forms.ComboBox cboHandle;
		private System.Windows.Forms.ComboBox cboId;
		//End of pagePmicInterrupt
		
	}	//end of pagePmicInterrupt

}	//end of namespace QRCT.GUI
