/*
 * Builds a Windows Forms test page for PMIC voltage regulators, where each button sends one QLIB
 * FTM command built from constants and from the page's text boxes and combo boxes. The constructor
 * lays out the controls and then runs one config method per group box. Each config method
 * registers its controls in ctrlTable, limits typed-in boxes to digits and fills combo boxes with
 * text/value pairs. It then builds an ftmAction that names the QLIB call and its inputs or
 * outputs, and Actions2Button binds that action list to the group's button.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT
{
namespace GUI
{
	/// <summary>
	/// Relies on genericTestApi for ctrlTable, testApiTitle, digitOnly_KeyPress, ComboDataBind and
	/// Actions2Button, none of which are declared here.
	/// </summary>
	public class pagePmicVreg : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button bnSetVoltLvl;
		private System.Windows.Forms.TextBox txtVoltLvl;
		private System.Windows.Forms.ComboBox cboSmpsMode;
		private System.Windows.Forms.Button bnSmpsMode;
		private System.Windows.Forms.Button bnLdo;
		private System.Windows.Forms.ComboBox cboLdoCmd;
		private System.Windows.Forms.Button bnLowPwr;
		private System.Windows.Forms.ComboBox cboLowPwrCmd;
		private System.Windows.Forms.Button bnDisableVreg;
		private System.Windows.Forms.Button bnEnableVreg;
		private System.Windows.Forms.ComboBox cboSmpsSourceClk;
		private System.Windows.Forms.Button bnSmpsSourceClk;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.ComboBox cboSmpsTcxoClk;
		private System.Windows.Forms.Button bnSmpsTcxoClk;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button bnGetVoltLvl;		
		
		/// <summary>
		/// Regulator mask typed by the user for the plain enable/disable commands, sent with size
		/// FTM_ULONG.
		/// </summary>
		private System.Windows.Forms.TextBox txtEnableReg;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtVoltLevelReg;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSmpsModeReg;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtLdoReg;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtCfgLowPwrReg;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button bnDisableVregExt;
		private System.Windows.Forms.Button bnEnableVregExt;
		/// <summary>
		/// Regulator enum for the extension commands, sent with the smaller FTM_USHORT size.
		/// </summary>
		private System.Windows.Forms.TextBox txtEnableRegExt;
		private System.Windows.Forms.Label label12;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because every config method below dereferences the
		/// controls it creates and would throw on null fields otherwise.
		/// </summary>
		public pagePmicVreg()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Title the base class shows for this page.
			testApiTitle = "PMIC VReg";
			configEnableVreg();
			configEnableVregExtension();
			configSetVoltage();
			configSmpsSourceClock();
			configSmpsTcxoClock();
			configSmpsMode();
			configLdoPulldown();
			configLowPower();
		}


		/// <summary>
		/// Both buttons share one ftmCtrlData over txtEnableReg and differ only in the leading
		/// operation byte: 1 for Enable, 0 for Disable.
		/// </summary>
		private void configEnableVreg()
		{
			ctrlTable.Add(txtEnableReg.Name,txtEnableReg);			
			
			// digit only
			txtEnableReg.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			// Enable				
			ftmAction ac = new ftmAction(this);				
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_CONTROL";
			ac.testBriefDesp		= "Enables voltage regulator(s). Uses QLIB_FTM_PMIC_VREG_CONTROL";
			
			ArrayList acL			= new ArrayList();
			// Constant input that no control can change; it goes before the mask because inputs
			// are added in argument order.
			ftmValueData operation 		= new ftmValueData(1,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData enableReg			= new ftmCtrlData(txtEnableReg,FTMDATASIZE.FTM_ULONG);
			
			ac.addInput(operation);
			ac.addInput(enableReg);
			acL		.Add(ac);			
			// Actions2Button takes a list, so one button could run several actions in turn; every
			// list on this page holds just one.
			Actions2Button(acL,bnEnableVreg);

			//Disable
			ftmAction ac2 			= new ftmAction(this);
			ac2.apiTestName			= "QLIB_FTM_PMIC_VREG_CONTROL";
			ac2.testBriefDesp		= "Disables voltage regulator(s). Uses QLIB_FTM_PMIC_VREG_CONTROL";

			ArrayList ac2L			= new ArrayList();
			ftmValueData operation2 = new ftmValueData(0,FTMDATASIZE.FTM_UCHAR);

			ac2.addInput(operation2);
			// Reuses the same enableReg wrapper as the Enable action rather than creating a second
			// one over the same box.
			ac2.addInput(enableReg);
			
			ac2L		.Add(ac2);
			Actions2Button(ac2L,bnDisableVreg);
		}//configEnableVreg

		/// <summary>
		/// Same enable/disable layout as configEnableVreg, but it calls the _EXT command and sends
		/// a regulator enum (see label11) instead of a mask.
		/// </summary>
		private void configEnableVregExtension()
		{
			ctrlTable.Add(txtEnableRegExt.Name,txtEnableRegExt);			
			
			// digit only
			txtEnableRegExt.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			// Enable				
			ftmAction ac = new ftmAction(this);				
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_CONTROL_EXT";
			ac.testBriefDesp		= "Enables voltage regulator(s). Uses QLIB_FTM_PMIC_VREG_CONTROL_EXT";
			
			ArrayList acL			= new ArrayList();
			ftmValueData operation 		= new ftmValueData(1,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData enableRegExt			= new ftmCtrlData(txtEnableRegExt,FTMDATASIZE.FTM_USHORT);
			
			ac.addInput(operation);
			ac.addInput(enableRegExt);
			acL		.Add(ac);			
			Actions2Button(acL,bnEnableVregExt);

			//Disable
			ftmAction ac2 			= new ftmAction(this);
			ac2.apiTestName			= "QLIB_FTM_PMIC_VREG_CONTROL_EXT";
			ac2.testBriefDesp		= "Disables voltage regulator(s). Uses QLIB_FTM_PMIC_VREG_CONTROL_EXT";

			ArrayList ac2L			= new ArrayList();
			ftmValueData operation2 = new ftmValueData(0,FTMDATASIZE.FTM_UCHAR);

			ac2.addInput(operation2);
			ac2.addInput(enableRegExt);
			
			ac2L		.Add(ac2);
			Actions2Button(ac2L,bnDisableVregExt);
		}//configEnableVregExtension

		/// <summary>
		/// Set and Get share the regulator and level boxes, so a Get leaves its reading where a
		/// following Set would take its value from.
		/// </summary>
		private void configSetVoltage()
		{
			ctrlTable.Add(txtVoltLevelReg.Name,txtVoltLevelReg);
			ctrlTable.Add(txtVoltLvl.Name,txtVoltLvl);			
			
			// digit only
			txtVoltLvl	.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtVoltLevelReg.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			//Set Volt Lvl
			ftmAction ac 			= new ftmAction(this);
			// The regulator id fits an unsigned char (0 to 255), and the level, labelled in mV,
			// fits an unsigned short (0 to 65535).
			ftmCtrlData voltReg		= new ftmCtrlData(txtVoltLevelReg,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData voltLvl		= new ftmCtrlData(txtVoltLvl,FTMDATASIZE.FTM_USHORT);
			
			ac.addInput(voltReg);
			ac.addInput(voltLvl);
			
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_SET_LEVEL";
			ac.testBriefDesp		= "Set the voltage level of a regulator.";

			ArrayList acL			= new ArrayList();			
			acL			.Add(ac);
			Actions2Button(acL,bnSetVoltLvl);


			//Get Volt Lvl
			ftmAction ac2 			= new ftmAction(this);
			// The Get action gets its own wrappers over the same two boxes, so the Set action's
			// wrappers are not shared with it.
			ftmCtrlData voltReg2	= new ftmCtrlData(txtVoltLevelReg,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData voltLvl2	= new ftmCtrlData(txtVoltLvl,FTMDATASIZE.FTM_USHORT);
			
			ac2.addInput(voltReg2);
			// The level is an output here, so the box is treated as the place the result goes
			// rather than a value to send.
			ac2.addOutput(voltLvl2);
			
			ac2.apiTestName			= "QLIB_FTM_PMIC_VREG_GET_LEVEL";
			ac2.testBriefDesp		= "Gets the voltage level of a regulator.";

			ArrayList ac2L			= new ArrayList();			
			ac2L		.Add(ac2);
			Actions2Button(ac2L,bnGetVoltLvl);
		}//configSetVoltage
	
		/// <summary>
		/// Source and TCXO clock settings both use QLIB_FTM_PMIC_VREG_SMPS_CLK_CONFIG; a fixed
		/// leading byte tells the call which of the two is meant.
		/// </summary>
		private void configSmpsSourceClock()
		{
			ctrlTable.Add(cboSmpsSourceClk.Name,cboSmpsSourceClk);
			
			ArrayList oL	= new ArrayList();
			// Each pair couples the shown text with the number bound to it, so picking "RC"
			// selects 1.
			oL.Add(new CFtmDataPair("TCXO",0));
			oL.Add(new CFtmDataPair("RC",1));			
			ComboDataBind(cboSmpsSourceClk,oL);			
			
			#region Config Source Clock
			ftmAction ac 			= new ftmAction(this);
			// Leading selector 0 means source-clock configuration; configSmpsTcxoClock sends 1 in
			// this position.
			ftmValueData clockReg	= new ftmValueData(0,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData smpsClock	= new ftmCtrlData(cboSmpsSourceClk,FTMDATASIZE.FTM_UCHAR);
			
			ac.addInput(clockReg);
			ac.addInput(smpsClock);
			
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_SMPS_CLK_CONFIG";
			ac.testBriefDesp		= "Configure SMPS clock using source.";

			ArrayList acL			= new ArrayList();			
			acL		.Add(ac);
			Actions2Button(acL,bnSmpsSourceClk);
			#endregion
			
		}//configSmpsSourceClock
		
		private void configSmpsTcxoClock()
		{
			ctrlTable.Add(cboSmpsTcxoClk.Name,cboSmpsTcxoClk);
			
			ArrayList oL	= new ArrayList();
			// Divider choices map to consecutive codes, not to the divisor itself: "Div 12"
			// selects 2 and "Div 18" selects 5.
			oL.Add(new CFtmDataPair("Div 8",0));
			oL.Add(new CFtmDataPair("Div 10",1));
			oL.Add(new CFtmDataPair("Div 12",2));
			oL.Add(new CFtmDataPair("Div 14",3));
			oL.Add(new CFtmDataPair("Div 16",4));
			oL.Add(new CFtmDataPair("Div 18",5));
						
			ComboDataBind(cboSmpsTcxoClk,oL);			
			
			#region Config TCXO Divider
			ftmAction ac 			= new ftmAction(this);
			// Selector 1 marks this as the TCXO-divider form of the clock command.
			ftmValueData clockReg	= new ftmValueData(1,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData smpsClock	= new ftmCtrlData(cboSmpsTcxoClk,FTMDATASIZE.FTM_UCHAR);
			
			ac.addInput(clockReg);
			ac.addInput(smpsClock);
			
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_SMPS_CLK_CONFIG";
			ac.testBriefDesp		= "Configure SMPS clock using TCXO divider.";

			ArrayList acL			= new ArrayList();			
			acL		.Add(ac);
			Actions2Button(acL,bnSmpsTcxoClk);
			#endregion
			
		}//config SMPS clock tcxo
		
		/// <summary>
		/// Regulator number comes from a digit-only text box, and the mode comes from a fixed list
		/// of four codes.
		/// </summary>
		private void configSmpsMode()
		{
			ctrlTable.Add(txtSmpsModeReg.Name,txtSmpsModeReg);
			ctrlTable.Add(cboSmpsMode.Name,cboSmpsMode);
			
			// digit only
			txtSmpsModeReg.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);			

			ArrayList oL	= new ArrayList();
			oL.Add(new CFtmDataPair("TCXO_EN0",0));
			oL.Add(new CFtmDataPair("PWM",1));
			oL.Add(new CFtmDataPair("PBM",2));
			oL.Add(new CFtmDataPair("AUTOMATIC",3));
			ComboDataBind(cboSmpsMode,oL);
			
			#region Config SMPS Mode
			ftmAction ac 			= new ftmAction(this);
			ftmCtrlData smpsModeReg	= new ftmCtrlData(txtSmpsModeReg,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData smpsMode	= new ftmCtrlData(cboSmpsMode,FTMDATASIZE.FTM_UCHAR);
			
			// Here the regulator goes before the mode, while the LDO and low power groups send the
			// command before the regulator; keep each order as it is.
			ac.addInput(smpsModeReg);
			ac.addInput(smpsMode);
			
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_CONFIG_SMPS_MODE";
			ac.testBriefDesp		= "Configure SMPS regulator mode.";

			ArrayList acL			= new ArrayList();			
			acL		.Add(ac);
			Actions2Button(acL,bnSmpsMode);
			#endregion
			
		}//configSmpsMode
		
		private void configLdoPulldown()
		{
			ctrlTable.Add(cboLdoCmd.Name,cboLdoCmd);
			ctrlTable.Add(txtLdoReg.Name,txtLdoReg);					
			
			// digit only
			txtLdoReg.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			ArrayList oL	= new ArrayList();
			oL.Add(new CFtmDataPair("Disable",0));
			oL.Add(new CFtmDataPair("Enable",1));
			ComboDataBind(cboLdoCmd,oL);
			
			#region Config LDO pull down
			ftmAction ac 			= new ftmAction(this);
			// The Disable/Enable choice (0 or 1) is the first argument, and the regulator is the
			// second.
			ftmCtrlData cmd 		= new ftmCtrlData(cboLdoCmd,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ldoReg		= new ftmCtrlData(txtLdoReg,FTMDATASIZE.FTM_UCHAR);
			
			ac.addInput(cmd);
			ac.addInput(ldoReg);
			
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_CONFIG_LDO_PD_SW";
			ac.testBriefDesp		= "Configure LDO power down functionality.";

			ArrayList acL			= new ArrayList();			
			acL		.Add(ac);
			Actions2Button(acL,bnLdo);
			#endregion
		}
		
		/// <summary>
		/// Built the same way as configLdoPulldown, with the same Disable/Enable codes, but it
		/// targets the low power mode control call.
		/// </summary>
		private void configLowPower()
		{
			ctrlTable.Add(cboLowPwrCmd.Name,cboLowPwrCmd);
			ctrlTable.Add(txtCfgLowPwrReg.Name,txtCfgLowPwrReg);					
			
			// digit only
			txtCfgLowPwrReg.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			ArrayList oL	= new ArrayList();
			oL.Add(new CFtmDataPair("Disable",0));
			oL.Add(new CFtmDataPair("Enable",1));
			ComboDataBind(cboLowPwrCmd,oL);
			
			#region Config low power
			ftmAction ac 			= new ftmAction(this);
			// Despite its name, ldoReg wraps the low power regulator box txtCfgLowPwrReg.
			ftmCtrlData cmd 		= new ftmCtrlData(cboLowPwrCmd,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ldoReg		= new ftmCtrlData(txtCfgLowPwrReg,FTMDATASIZE.FTM_UCHAR);
			
			ac.addInput(cmd);
			ac.addInput(ldoReg);
			
			ac.apiTestName			= "QLIB_FTM_PMIC_VREG_CONFIG_LP_MODE_CONTROL";
			ac.testBriefDesp		= "Configure LDO low power functionality.";

			ArrayList acL			= new ArrayList();			
			acL		.Add(ac);
			Actions2Button(acL,bnLowPwr);
			#endregion
			
		}
			
		/// <summary>
		/// Standard dispose pattern: managed components are released only when disposing is true,
		/// and the base class always runs last.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtEnableReg = new System.Windows.Forms.TextBox();
			this.bnDisableVreg = new System.Windows.Forms.Button();
			this.bnEnableVreg = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtVoltLevelReg = new System.Windows.Forms.TextBox();
			this.bnGetVoltLvl = new System.Windows.Forms.Button();
			this.bnSetVoltLvl = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtVoltLvl = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboSmpsSourceClk = new System.Windows.Forms.ComboBox();
			this.bnSmpsSourceClk = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtSmpsModeReg = new System.Windows.Forms.TextBox();
			this.cboSmpsMode = new System.Windows.Forms.ComboBox();
			this.bnSmpsMode = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtLdoReg = new System.Windows.Forms.TextBox();
			this.bnLdo = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.cboLdoCmd = new System.Windows.Forms.ComboBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtCfgLowPwrReg = new System.Windows.Forms.TextBox();
			this.bnLowPwr = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.cboLowPwrCmd = new System.Windows.Forms.ComboBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.cboSmpsTcxoClk = new System.Windows.Forms.ComboBox();
			this.bnSmpsTcxoClk = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtEnableRegExt = new System.Windows.Forms.TextBox();
			this.bnDisableVregExt = new System.Windows.Forms.Button();
			this.bnEnableVregExt = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.txtEnableReg);
			this.groupBox2.Controls.Add(this.bnDisableVreg);
			this.groupBox2.Controls.Add(this.bnEnableVreg);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(200, 160);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Enable/Disable VReg";
			// 
			// txtEnableReg
			// 
			this.txtEnableReg.Location = new System.Drawing.Point(8, 24);
			this.txtEnableReg.Name = "txtEnableReg";
			this.txtEnableReg.TabIndex = 0;
			this.txtEnableReg.Text = "";
			// 
			// bnDisableVreg
			// 
			this.bnDisableVreg.Location = new System.Drawing.Point(8, 72);
			this.bnDisableVreg.Name = "bnDisableVreg";
			this.bnDisableVreg.Size = new System.Drawing.Size(110, 20);
			this.bnDisableVreg.TabIndex = 2;
			this.bnDisableVreg.Text = "Disable";
			// 
			// bnEnableVreg
			// 
			this.bnEnableVreg.Location = new System.Drawing.Point(8, 48);
			this.bnEnableVreg.Name = "bnEnableVreg";
			this.bnEnableVreg.Size = new System.Drawing.Size(110, 20);
			this.bnEnableVreg.TabIndex = 1;
			this.bnEnableVreg.Text = "Enable";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.txtVoltLevelReg);
			this.groupBox3.Controls.Add(this.bnGetVoltLvl);
			this.groupBox3.Controls.Add(this.bnSetVoltLvl);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.txtVoltLvl);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(216, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(192, 128);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Get/Set Voltage Level";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(112, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 24;
			this.label3.Text = "Regulator";
			// 
			// txtVoltLevelReg
			// 
			this.txtVoltLevelReg.Location = new System.Drawing.Point(8, 24);
			this.txtVoltLevelReg.Name = "txtVoltLevelReg";
			this.txtVoltLevelReg.TabIndex = 0;
			this.txtVoltLevelReg.Text = "";
			// 
			// bnGetVoltLvl
			// 
			this.bnGetVoltLvl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGetVoltLvl.Location = new System.Drawing.Point(8, 72);
			this.bnGetVoltLvl.Name = "bnGetVoltLvl";
			this.bnGetVoltLvl.Size = new System.Drawing.Size(110, 20);
			this.bnGetVoltLvl.TabIndex = 2;
			this.bnGetVoltLvl.Text = "Get Level";
			// 
			// bnSetVoltLvl
			// 
			this.bnSetVoltLvl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetVoltLvl.Location = new System.Drawing.Point(8, 96);
			this.bnSetVoltLvl.Name = "bnSetVoltLvl";
			this.bnSetVoltLvl.Size = new System.Drawing.Size(110, 20);
			this.bnSetVoltLvl.TabIndex = 3;
			this.bnSetVoltLvl.Text = "Set Level";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(112, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Level (mV)";
			// 
			// txtVoltLvl
			// 
			this.txtVoltLvl.Location = new System.Drawing.Point(8, 48);
			this.txtVoltLvl.Name = "txtVoltLvl";
			this.txtVoltLvl.TabIndex = 1;
			this.txtVoltLvl.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboSmpsSourceClk);
			this.groupBox1.Controls.Add(this.bnSmpsSourceClk);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(216, 144);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(192, 96);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Config SMPS Clock (Source)";
			// 
			// cboSmpsSourceClk
			// 
			this.cboSmpsSourceClk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSmpsSourceClk.Location = new System.Drawing.Point(8, 24);
			this.cboSmpsSourceClk.Name = "cboSmpsSourceClk";
			this.cboSmpsSourceClk.Size = new System.Drawing.Size(100, 21);
			this.cboSmpsSourceClk.TabIndex = 0;
			// 
			// bnSmpsSourceClk
			// 
			this.bnSmpsSourceClk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSmpsSourceClk.Location = new System.Drawing.Point(8, 48);
			this.bnSmpsSourceClk.Name = "bnSmpsSourceClk";
			this.bnSmpsSourceClk.Size = new System.Drawing.Size(110, 20);
			this.bnSmpsSourceClk.TabIndex = 1;
			this.bnSmpsSourceClk.Text = "Config SMPS Clock";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Clock";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.txtSmpsModeReg);
			this.groupBox4.Controls.Add(this.cboSmpsMode);
			this.groupBox4.Controls.Add(this.bnSmpsMode);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Location = new System.Drawing.Point(416, 8);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(192, 104);
			this.groupBox4.TabIndex = 5;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Set SMPS Mode";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(112, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 26;
			this.label6.Text = "Regulator";
			// 
			// txtSmpsModeReg
			// 
			this.txtSmpsModeReg.Location = new System.Drawing.Point(8, 24);
			this.txtSmpsModeReg.Name = "txtSmpsModeReg";
			this.txtSmpsModeReg.TabIndex = 0;
			this.txtSmpsModeReg.Text = "";
			// 
			// cboSmpsMode
			// 
			this.cboSmpsMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSmpsMode.Location = new System.Drawing.Point(8, 48);
			this.cboSmpsMode.Name = "cboSmpsMode";
			this.cboSmpsMode.Size = new System.Drawing.Size(100, 21);
			this.cboSmpsMode.TabIndex = 1;
			// 
			// bnSmpsMode
			// 
			this.bnSmpsMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSmpsMode.Location = new System.Drawing.Point(8, 72);
			this.bnSmpsMode.Name = "bnSmpsMode";
			this.bnSmpsMode.Size = new System.Drawing.Size(110, 20);
			this.bnSmpsMode.TabIndex = 2;
			this.bnSmpsMode.Text = "Set SMPS Mode";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Mode";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label7);
			this.groupBox5.Controls.Add(this.txtLdoReg);
			this.groupBox5.Controls.Add(this.bnLdo);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.cboLdoCmd);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Location = new System.Drawing.Point(416, 120);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(192, 104);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "LDO Active Pulldown";
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(112, 50);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 28;
			this.label7.Text = "Regulator";
			// 
			// txtLdoReg
			// 
			this.txtLdoReg.Location = new System.Drawing.Point(8, 48);
			this.txtLdoReg.Name = "txtLdoReg";
			this.txtLdoReg.TabIndex = 1;
			this.txtLdoReg.Text = "";
			// 
			// bnLdo
			// 
			this.bnLdo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnLdo.Location = new System.Drawing.Point(8, 72);
			this.bnLdo.Name = "bnLdo";
			this.bnLdo.Size = new System.Drawing.Size(110, 20);
			this.bnLdo.TabIndex = 2;
			this.bnLdo.Text = "Config Pulldown";
			// 
			// label8
			// 
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Location = new System.Drawing.Point(112, 26);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Cmd";
			// 
			// cboLdoCmd
			// 
			this.cboLdoCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLdoCmd.Location = new System.Drawing.Point(8, 24);
			this.cboLdoCmd.Name = "cboLdoCmd";
			this.cboLdoCmd.Size = new System.Drawing.Size(100, 21);
			this.cboLdoCmd.TabIndex = 0;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label9);
			this.groupBox6.Controls.Add(this.txtCfgLowPwrReg);
			this.groupBox6.Controls.Add(this.bnLowPwr);
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Controls.Add(this.cboLowPwrCmd);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.Location = new System.Drawing.Point(416, 232);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(192, 104);
			this.groupBox6.TabIndex = 7;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Config Low Power";
			// 
			// label9
			// 
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Location = new System.Drawing.Point(112, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 16);
			this.label9.TabIndex = 30;
			this.label9.Text = "Regulator";
			// 
			// txtCfgLowPwrReg
			// 
			this.txtCfgLowPwrReg.Location = new System.Drawing.Point(8, 48);
			this.txtCfgLowPwrReg.Name = "txtCfgLowPwrReg";
			this.txtCfgLowPwrReg.TabIndex = 1;
			this.txtCfgLowPwrReg.Text = "";
			// 
			// bnLowPwr
			// 
			this.bnLowPwr.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnLowPwr.Location = new System.Drawing.Point(8, 72);
			this.bnLowPwr.Name = "bnLowPwr";
			this.bnLowPwr.Size = new System.Drawing.Size(110, 20);
			this.bnLowPwr.TabIndex = 2;
			this.bnLowPwr.Text = "Config Low Power";
			// 
			// label10
			// 
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(112, 26);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 16);
			this.label10.TabIndex = 8;
			this.label10.Text = "Cmd";
			// 
			// cboLowPwrCmd
			// 
			this.cboLowPwrCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLowPwrCmd.Location = new System.Drawing.Point(8, 24);
			this.cboLowPwrCmd.Name = "cboLowPwrCmd";
			this.cboLowPwrCmd.Size = new System.Drawing.Size(100, 21);
			this.cboLowPwrCmd.TabIndex = 0;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.cboSmpsTcxoClk);
			this.groupBox7.Controls.Add(this.bnSmpsTcxoClk);
			this.groupBox7.Controls.Add(this.label2);
			this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox7.Location = new System.Drawing.Point(216, 248);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(192, 88);
			this.groupBox7.TabIndex = 4;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Config SMPS Clock (TCXO Divider)";
			// 
			// cboSmpsTcxoClk
			// 
			this.cboSmpsTcxoClk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSmpsTcxoClk.Location = new System.Drawing.Point(8, 24);
			this.cboSmpsTcxoClk.Name = "cboSmpsTcxoClk";
			this.cboSmpsTcxoClk.Size = new System.Drawing.Size(100, 21);
			this.cboSmpsTcxoClk.TabIndex = 0;
			// 
			// bnSmpsTcxoClk
			// 
			this.bnSmpsTcxoClk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSmpsTcxoClk.Location = new System.Drawing.Point(8, 48);
			this.bnSmpsTcxoClk.Name = "bnSmpsTcxoClk";
			this.bnSmpsTcxoClk.Size = new System.Drawing.Size(110, 20);
			this.bnSmpsTcxoClk.TabIndex = 1;
			this.bnSmpsTcxoClk.Text = "Config SMPS Clock";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(112, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Clock";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.label11);
			this.groupBox8.Controls.Add(this.txtEnableRegExt);
			this.groupBox8.Controls.Add(this.bnDisableVregExt);
			this.groupBox8.Controls.Add(this.bnEnableVregExt);
			this.groupBox8.Location = new System.Drawing.Point(8, 176);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(200, 160);
			this.groupBox8.TabIndex = 1;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Enable/Disable VReg Extension";
			// 
			// label11
			// 
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Location = new System.Drawing.Point(112, 26);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(76, 16);
			this.label11.TabIndex = 22;
			this.label11.Text = "Regulator Enum";
			// 
			// txtEnableRegExt
			// 
			this.txtEnableRegExt.Location = new System.Drawing.Point(8, 24);
			this.txtEnableRegExt.Name = "txtEnableRegExt";
			this.txtEnableRegExt.TabIndex = 0;
			this.txtEnableRegExt.Text = "";
			// 
			// bnDisableVregExt
			// 
			this.bnDisableVregExt.Location = new System.Drawing.Point(8, 72);
			this.bnDisableVregExt.Name = "bnDisableVregExt";
			this.bnDisableVregExt.Size = new System.Drawing.Size(110, 20);
			this.bnDisableVregExt.TabIndex = 2;
			this.bnDisableVregExt.Text = "Disable";
			// 
			// bnEnableVregExt
			// 
			this.bnEnableVregExt.Location = new System.Drawing.Point(8, 48);
			this.bnEnableVregExt.Name = "bnEnableVregExt";
			this.bnEnableVregExt.Size = new System.Drawing.Size(110, 20);
			this.bnEnableVregExt.TabIndex = 1;
			this.bnEnableVregExt.Text = "Enable";
			// 
			// label12
			// 
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label12.Location = new System.Drawing.Point(112, 26);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(76, 16);
			this.label12.TabIndex = 23;
			this.label12.Text = "Regulator Mask";
			// 
			// pagePmicVreg
			// 
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox8);
			this.Name = "pagePmicVreg";
			this.Size = new System.Drawing.Size(616, 344);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion	

	}//pagePmicVreg
}//GUI
}//QRCT
