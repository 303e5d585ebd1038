/*
 * Builds a page of device configuration controls in which each of six setup methods ties a combo
 * box or read-only text boxes to one test command and that command to a button. Each setup method
 * registers its controls in ctrlTable by Name, fills its combo with CFtmDataPair label/value
 * entries through ComboDataBind, and builds an ftmAction whose inputs or outputs are wrapped as
 * single unsigned-byte ftmCtrlData. Actions2Button then links a one-action list to the button. The
 * constructor calls InitializeComponent before any setup method because they read the control
 * fields and their Names, and it calls loadDefaultValues last.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace QRCT.GUI
{
	public class pageMediafloNSConfigUBM2 : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.ComboBox cboJDMode;
		private System.Windows.Forms.Button bnJDMode;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.ComboBox cboFreezeGainState;
		private System.Windows.Forms.Button bnFreezeGainState;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox cboSleepSetting;
		private System.Windows.Forms.Button bnSetSleepMode;
		private System.Windows.Forms.TextBox txtJDMode;
		private System.Windows.Forms.TextBox txtJDState;
		private System.Windows.Forms.TextBox txtJDSubstate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bnJDState;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboEnableAFCOuterLoop;
		private System.Windows.Forms.Button bnEnableAFCOuterLoop;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox cboAGCGainTracking;
		private System.Windows.Forms.Button bnAGCGainTracking;
		private System.Windows.Forms.Label label5;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMediafloNSConfigUBM2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			testApiTitle = "Configuration";
			// The setup methods run in this fixed order, and each one registers different control
			// names, so their order does not affect the keys in ctrlTable.
			SetJDMode();
			GetJDState();
			FreezeGainState();
			SetSleepMode();
			AFCOuterLoop();
			AGCGainTracking();
			// This runs after every combo has been bound and given its Tag, so it sees all six
			// controls already registered.
			loadDefaultValues();
		}

		private void SetJDMode()
		{
			// The key is the Name that InitializeComponent assigns, so this line cannot run before
			// that call.
			ctrlTable.Add(cboJDMode.Name, cboJDMode);
			ArrayList pairs = new ArrayList();
			pairs.Add(new CFtmDataPair("Auto", FTM_MEDIAFLO_JD_MODE.FTM_MFLO_JD_AUTO));
			pairs.Add(new CFtmDataPair("Mode 1", FTM_MEDIAFLO_JD_MODE.FTM_MFLO_JD_MODE_1));
			pairs.Add(new CFtmDataPair("Mode 2", FTM_MEDIAFLO_JD_MODE.FTM_MFLO_JD_MODE_2));
			ComboDataBind(cboJDMode, pairs);
			// As a list position, 0 is the first entry, "Auto". The other setup methods set Tag
			// the same way: 0 for Unfreeze, 3 for the fourth sleep entry "Enable Both", 1 for
			// "Enable" on the AFC combo and 0 for "Enable" on AGC tracking.
			cboJDMode.Tag = 0;

			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_MFLO_NS_SET_JAMMER_DETECT_MODE";
			action.testBriefDesp = "Set Jammer Detect Mode";
			// The selected value is sent as one unsigned byte, so every enum value bound above
			// must fit in 0 to 255.
			ftmCtrlData _cboJDMode = new ftmCtrlData(cboJDMode, FTMDATASIZE.FTM_UCHAR);
			action.addInput(_cboJDMode);
			ArrayList actList = new ArrayList();
			actList.Add(action);
			// The button receives a list holding just this one action, and the other setup methods
			// follow the same pattern.
			Actions2Button(actList, bnJDMode);

		}
		/// <summary>
		/// Unlike the other setup methods, this one binds no combo and sends no input; it only
		/// reads three values back into read-only text boxes.
		/// </summary>
		private void GetJDState()
		{
			ctrlTable.Add(txtJDMode.Name, txtJDMode);
			ctrlTable.Add(txtJDState.Name, txtJDState);
			ctrlTable.Add(txtJDSubstate.Name, txtJDSubstate);

			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_MFLO_NS_GET_JAMMER_DETECT_STATE";
			action.testBriefDesp = "Returns the state of the Jammer Detection";
			ftmCtrlData _txtJDMode = new ftmCtrlData(txtJDMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData _txtJDState = new ftmCtrlData(txtJDState, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData _txtJDSubstate = new ftmCtrlData(txtJDSubstate, FTMDATASIZE.FTM_UCHAR);

			// The outputs are added in mode, state and substate order, and each is sized as one
			// unsigned byte.
			action.addOutput(_txtJDMode);
			action.addOutput(_txtJDState);
			action.addOutput(_txtJDSubstate);

			ArrayList actList = new ArrayList();
			actList.Add(action);
			Actions2Button(actList, bnJDState);
		}
		private void FreezeGainState()
		{
			ctrlTable.Add(cboFreezeGainState.Name, cboFreezeGainState);
			ArrayList pairs = new ArrayList();
			// Plain integers are used here instead of an enum, so Unfreeze sends 0 and Freeze
			// sends 1.
			pairs.Add(new CFtmDataPair("Unfreeze", 0));
			pairs.Add(new CFtmDataPair("Freeze", 1));
			ComboDataBind(cboFreezeGainState, pairs);
			cboFreezeGainState.Tag = 0;

			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_MFLO_NS_FREEZE_GAIN_STATE";
			action.testBriefDesp = "Freeze Gain State";
			ftmCtrlData _boxFreezeGainState = new ftmCtrlData(cboFreezeGainState, FTMDATASIZE.FTM_UCHAR);
			action.addInput(_boxFreezeGainState);
			ArrayList actList = new ArrayList();
			actList.Add(action);
			Actions2Button(actList, bnFreezeGainState);
		}
		private void SetSleepMode()
		{
			ctrlTable.Add(cboSleepSetting.Name, cboSleepSetting);
			ArrayList pairs = new ArrayList();
			// The four entries appear in the order of the enum member names: both disabled, snooze
			// only, sleep only, both enabled.
			pairs.Add(new CFtmDataPair("Disable Both",FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_AND_SNOOZE_DISABLED));
			pairs.Add(new CFtmDataPair("Snooze",FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_DISABLED_SNOOZE_ENABLED));
			pairs.Add(new CFtmDataPair("Sleep",FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_ENABLED_SNOOZE_DISABLED));
			pairs.Add(new CFtmDataPair("Enable Both",FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_ENABLED_SNOOZE_ENABLED));
			ComboDataBind(cboSleepSetting, pairs);
			cboSleepSetting.Tag = 3;

			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_MFLO_NS_SET_FLO_SLEEP";
			action.testBriefDesp = "Enables/Disables FLO Sleep";
			ftmCtrlData _boxSleepSetting = new ftmCtrlData(cboSleepSetting, FTMDATASIZE.FTM_UCHAR);
			action.addInput(_boxSleepSetting);
			ArrayList actList = new ArrayList();
			actList.Add(action);
			Actions2Button(actList, bnSetSleepMode);
		}
		private void AFCOuterLoop()
		{
			ctrlTable.Add(cboEnableAFCOuterLoop.Name, cboEnableAFCOuterLoop);
			ArrayList pairs = new ArrayList();
			pairs.Add(new CFtmDataPair("Disable", 0));
			pairs.Add(new CFtmDataPair("Enable", 1));
			ComboDataBind(cboEnableAFCOuterLoop, pairs);
			cboEnableAFCOuterLoop.Tag = 1;

			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_MFLO_NS_ENABLE_AFC_OUTER_LOOP";
			action.testBriefDesp = "Enable AFC Outer Loop";
			ftmCtrlData _cboEnableAFCOuterLoop = new ftmCtrlData(cboEnableAFCOuterLoop, FTMDATASIZE.FTM_UCHAR);
			action.addInput(_cboEnableAFCOuterLoop);
			ArrayList actList = new ArrayList();
			actList.Add(action);
			Actions2Button(actList, bnEnableAFCOuterLoop);
		}
		private void AGCGainTracking()
		{
			ctrlTable.Add(cboAGCGainTracking.Name, cboAGCGainTracking);
			ArrayList pairs = new ArrayList();
			// The values are reversed compared with the AFC combo because the command disables
			// tracking: "Disable" sends 1 and "Enable" sends 0.
			pairs.Add(new CFtmDataPair("Enable", 0));
			pairs.Add(new CFtmDataPair("Disable", 1));
			ComboDataBind(cboAGCGainTracking, pairs);
			cboAGCGainTracking.Tag = 0;

			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_MFLO_NS_DISABLE_AGC_GAIN_TRACKING";
			action.testBriefDesp = "Disable AGC Gain Tracking";
			ftmCtrlData _cboAGCGainTracking = new ftmCtrlData(cboAGCGainTracking, FTMDATASIZE.FTM_UCHAR);
			action.addInput(_cboAGCGainTracking);
			ArrayList actList = new ArrayList();
			actList.Add(action);
			Actions2Button(actList, bnAGCGainTracking);
		}

		/// <summary>
		/// The components container is disposed only on an explicit dispose and only if it exists,
		/// and the base class always runs afterwards.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Lays out the five groups. Jammer Detect sits on the left at (8,8) with a size of 208 by
		/// 168. The other four groups share the column at x = 8+224 = 232 and stack at y = 8, 88,
		/// 168 and 248, which is each 72-pixel group height plus an 8-pixel gap.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.cboJDMode = new System.Windows.Forms.ComboBox();
			this.bnJDMode = new System.Windows.Forms.Button();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.cboFreezeGainState = new System.Windows.Forms.ComboBox();
			this.bnFreezeGainState = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cboSleepSetting = new System.Windows.Forms.ComboBox();
			this.bnSetSleepMode = new System.Windows.Forms.Button();
			this.txtJDMode = new System.Windows.Forms.TextBox();
			this.txtJDState = new System.Windows.Forms.TextBox();
			this.txtJDSubstate = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.bnJDState = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboEnableAFCOuterLoop = new System.Windows.Forms.ComboBox();
			this.bnEnableAFCOuterLoop = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cboAGCGainTracking = new System.Windows.Forms.ComboBox();
			this.bnAGCGainTracking = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox8.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.bnJDState);
			this.groupBox8.Controls.Add(this.label3);
			this.groupBox8.Controls.Add(this.label2);
			this.groupBox8.Controls.Add(this.label1);
			this.groupBox8.Controls.Add(this.txtJDSubstate);
			this.groupBox8.Controls.Add(this.txtJDState);
			this.groupBox8.Controls.Add(this.txtJDMode);
			this.groupBox8.Controls.Add(this.cboJDMode);
			this.groupBox8.Controls.Add(this.bnJDMode);
			this.groupBox8.Controls.Add(this.label26);
			this.groupBox8.Location = new System.Drawing.Point(8, 8);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(208, 168);
			this.groupBox8.TabIndex = 9;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Jammer Detect (MBP2700)";
			// 
			// cboJDMode
			// 
			this.cboJDMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboJDMode.Location = new System.Drawing.Point(8, 16);
			this.cboJDMode.Name = "cboJDMode";
			this.cboJDMode.Size = new System.Drawing.Size(100, 21);
			this.cboJDMode.TabIndex = 9;
			// 
			// bnJDMode
			// 
			this.bnJDMode.Location = new System.Drawing.Point(8, 40);
			this.bnJDMode.Name = "bnJDMode";
			this.bnJDMode.Size = new System.Drawing.Size(110, 20);
			this.bnJDMode.TabIndex = 2;
			this.bnJDMode.Text = "JD Mode";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(112, 18);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(88, 16);
			this.label26.TabIndex = 5;
			this.label26.Text = "JD Mode";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.cboFreezeGainState);
			this.groupBox11.Controls.Add(this.bnFreezeGainState);
			this.groupBox11.Controls.Add(this.label27);
			this.groupBox11.Location = new System.Drawing.Point(8+224, 8);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(208, 72);
			this.groupBox11.TabIndex = 11;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Freeze Gain State";
			// 
			// cboFreezeGainState
			// 
			this.cboFreezeGainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFreezeGainState.Location = new System.Drawing.Point(8, 16);
			this.cboFreezeGainState.Name = "cboFreezeGainState";
			this.cboFreezeGainState.Size = new System.Drawing.Size(100, 21);
			this.cboFreezeGainState.TabIndex = 9;
			// 
			// bnFreezeGainState
			// 
			this.bnFreezeGainState.Location = new System.Drawing.Point(8, 40);
			this.bnFreezeGainState.Name = "bnFreezeGainState";
			this.bnFreezeGainState.Size = new System.Drawing.Size(110, 20);
			this.bnFreezeGainState.TabIndex = 2;
			this.bnFreezeGainState.Text = "Freeze Gain State";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(112, 18);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(88, 16);
			this.label27.TabIndex = 5;
			this.label27.Text = "Freeze State";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.label17);
			this.groupBox10.Controls.Add(this.cboSleepSetting);
			this.groupBox10.Controls.Add(this.bnSetSleepMode);
			this.groupBox10.Location = new System.Drawing.Point(8+224, 88);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(208, 72);
			this.groupBox10.TabIndex = 12;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Set Sleep Mode";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(133, 18);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(72, 16);
			this.label17.TabIndex = 8;
			this.label17.Text = "Sleep Setting";
			// 
			// cboSleepSetting
			// 
			this.cboSleepSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSleepSetting.Location = new System.Drawing.Point(5, 16);
			this.cboSleepSetting.Name = "cboSleepSetting";
			this.cboSleepSetting.Size = new System.Drawing.Size(128, 21);
			this.cboSleepSetting.TabIndex = 0;
			// 
			// bnSetSleepMode
			// 
			this.bnSetSleepMode.Location = new System.Drawing.Point(8, 40);
			this.bnSetSleepMode.Name = "bnSetSleepMode";
			this.bnSetSleepMode.Size = new System.Drawing.Size(110, 20);
			this.bnSetSleepMode.TabIndex = 1;
			this.bnSetSleepMode.Text = "Set Sleep Mode";
			// 
			// txtJDMode
			// 
			this.txtJDMode.Location = new System.Drawing.Point(8, 64);
			this.txtJDMode.Name = "txtJDMode";
			this.txtJDMode.ReadOnly = true;
			this.txtJDMode.TabIndex = 10;
			this.txtJDMode.Text = "";
			// 
			// txtJDState
			// 
			this.txtJDState.Location = new System.Drawing.Point(8, 88);
			this.txtJDState.Name = "txtJDState";
			this.txtJDState.ReadOnly = true;
			this.txtJDState.TabIndex = 11;
			this.txtJDState.Text = "";
			// 
			// txtJDSubstate
			// 
			this.txtJDSubstate.Location = new System.Drawing.Point(8, 112);
			this.txtJDSubstate.Name = "txtJDSubstate";
			this.txtJDSubstate.ReadOnly = true;
			this.txtJDSubstate.TabIndex = 12;
			this.txtJDSubstate.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 66);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "JD Mode";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 90);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "JD State";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "JD Substate";
			// 
			// bnJDState
			// 
			this.bnJDState.Location = new System.Drawing.Point(8, 136);
			this.bnJDState.Name = "bnJDState";
			this.bnJDState.Size = new System.Drawing.Size(110, 20);
			this.bnJDState.TabIndex = 16;
			this.bnJDState.Text = "JD State";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboEnableAFCOuterLoop);
			this.groupBox1.Controls.Add(this.bnEnableAFCOuterLoop);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(8+224, 168);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 72);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enable AFC Outer Loop";
			// 
			// cboEnableAFCOuterLoop
			// 
			this.cboEnableAFCOuterLoop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEnableAFCOuterLoop.Location = new System.Drawing.Point(8, 16);
			this.cboEnableAFCOuterLoop.Name = "cboEnableAFCOuterLoop";
			this.cboEnableAFCOuterLoop.Size = new System.Drawing.Size(100, 21);
			this.cboEnableAFCOuterLoop.TabIndex = 9;
			// 
			// bnEnableAFCOuterLoop
			// 
			this.bnEnableAFCOuterLoop.Location = new System.Drawing.Point(8, 40);
			this.bnEnableAFCOuterLoop.Name = "bnEnableAFCOuterLoop";
			this.bnEnableAFCOuterLoop.Size = new System.Drawing.Size(110, 20);
			this.bnEnableAFCOuterLoop.TabIndex = 2;
			this.bnEnableAFCOuterLoop.Text = "AFC Outer Loop";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(112, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Enable/Disable";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cboAGCGainTracking);
			this.groupBox2.Controls.Add(this.bnAGCGainTracking);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Location = new System.Drawing.Point(8+224, 248);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 72);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Disable AGC Gain Tracking";
			// 
			// cboAGCGainTracking
			// 
			this.cboAGCGainTracking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAGCGainTracking.Location = new System.Drawing.Point(8, 16);
			this.cboAGCGainTracking.Name = "cboAGCGainTracking";
			this.cboAGCGainTracking.Size = new System.Drawing.Size(100, 21);
			this.cboAGCGainTracking.TabIndex = 9;
			// 
			// bnAGCGainTracking
			// 
			this.bnAGCGainTracking.Location = new System.Drawing.Point(8, 40);
			this.bnAGCGainTracking.Name = "bnAGCGainTracking";
			this.bnAGCGainTracking.Size = new System.Drawing.Size(110, 20);
			this.bnAGCGainTracking.TabIndex = 2;
			this.bnAGCGainTracking.Text = "AGC Gain Tracking";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 18);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 5;
			this.label5.Text = "Enable/Disable";
			// 
			// pageMediafloNSConfigUBM2
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox10);
			this.Controls.Add(this.groupBox11);
			this.Controls.Add(this.groupBox8);
			this.Name = "pageMediafloNSConfigUBM2";
			this.Size = new System.Drawing.Size(464, 576);
			this.groupBox8.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
