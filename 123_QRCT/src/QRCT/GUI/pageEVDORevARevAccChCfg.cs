/*
 * Builds a settings panel for one EVDO Rev A reverse access channel test, made of sixteen input
 * controls, their caption labels and one button. The constructor registers every input control in
 * the inherited ctrlTable, keyed by its Name. It then fills the three combo boxes and stores
 * default values in the controls' Tag properties. Next it describes the test as a single ftmAction
 * whose inputs wrap those controls, each with a data size, and Actions2Button ties that action to
 * the button. A Load handler is attached last. InitializeComponent has to run before all of this,
 * because it creates the controls and assigns the names used as table keys.
 */
namespace QRCT.GUI

{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows;
	using System.Windows.Forms;


	/// <summary>
	/// Relies on ctrlTable, ComboDataBind, Actions2Button and loadDefaultValues_Load, which are not
	/// declared in this class and so come from genericTestApi.
	/// </summary>
	public class pageEVDORevARevAccChCfg : genericTestApi
	{
        
		/// <summary>
		/// The twelve text boxes, three combo boxes and one check box are the test inputs; the
		/// Label fields only carry captions, and bnModRAC is the button the action is bound to.
		/// </summary>
		private TextBox txtModRACAccessCycleDur;
		private Label label19;
		private TextBox txtModRACaclcIhi;
		private TextBox txtModRACaclcQlo;
		private TextBox txtModRACaclcQhi;
		private TextBox txtModRACpreamble;
		private TextBox txtModRACpowerstep;
		private TextBox txtModRACprobstep;
		private TextBox txtModRACprobeadjust;
		private TextBox txtModRACOLadjust;
		private TextBox txtModRACactxpattern;
		private TextBox txtModRACaclcIlo;
		private ComboBox cboModRACterminalMax;
		private ComboBox cboModRACsectorMax;
		private ComboBox cboModRACpreamleSlots;
		private CheckBox chkModRACenhancedEnable;
		private Label label23;
		private TextBox txtModRACaccessOffset;
		private Label label29;
		private Label label30;
		private Label label32;
		private Label label2;
		private Button bnModRAC;
		private Label label3;
		private Label label14;
		private Label label15;
		private Label label16;
		private Label label17;
		private Label label18;
		private Label label20;
		private Label label21;
		private Label label22;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pageEVDORevARevAccChCfg() : base()
		{
			// Must come first: the control fields are null until this call creates them, and the
			// ctrlTable entries below read each control's Name, which is also assigned here.
			InitializeComponent();


			//create the table for ctrl
			ctrlTable.Add(txtModRACaclcIhi.Name, txtModRACaclcIhi);
			// Keys are the Name strings set in InitializeComponent, so renaming a control there
			// changes its key in the table.
			ctrlTable.Add(txtModRACaclcIlo.Name, txtModRACaclcIlo);
			ctrlTable.Add(txtModRACaclcQhi.Name, txtModRACaclcQhi);
			ctrlTable.Add(txtModRACaclcQlo.Name, txtModRACaclcQlo);
			ctrlTable.Add(txtModRACactxpattern.Name, txtModRACactxpattern);
			ctrlTable.Add(txtModRACAccessCycleDur.Name, txtModRACAccessCycleDur);
			ctrlTable.Add(txtModRACOLadjust.Name, txtModRACOLadjust);
			ctrlTable.Add(txtModRACpowerstep.Name, txtModRACpowerstep);
			ctrlTable.Add(txtModRACpreamble.Name, txtModRACpreamble);
			ctrlTable.Add(txtModRACprobeadjust.Name, txtModRACprobeadjust);
			ctrlTable.Add(txtModRACprobstep.Name, txtModRACprobstep);
			ctrlTable.Add(chkModRACenhancedEnable.Name, chkModRACenhancedEnable);
			ctrlTable.Add(cboModRACpreamleSlots.Name, cboModRACpreamleSlots);
			ctrlTable.Add(cboModRACsectorMax.Name, cboModRACsectorMax);
			ctrlTable.Add(cboModRACterminalMax.Name, cboModRACterminalMax);
			ctrlTable.Add(txtModRACaccessOffset.Name, txtModRACaccessOffset);


			//init the control: combox and textbox
			ArrayList preambleData = new ArrayList();
			// List position fixes the combo index: index 0 is "4 slots" and index 1 is "16 slots",
			// which is what the Tag value of 1 set below selects.
			preambleData.Add(new CFtmDataPair("4 slots", EVDO_REVA_PREAMBLE_LENGTH.To_4_SLOTS));
			preambleData.Add(new CFtmDataPair("16 slots", EVDO_REVA_PREAMBLE_LENGTH.TO_16_SLOTS));
			ComboDataBind(cboModRACpreamleSlots, preambleData);
			preambleData = null;

			ArrayList accessRate = new ArrayList();
			accessRate.Add(new CFtmDataPair("9.6Kbps", EVDO_REVA_ACCESS_RATE.TO_9K6));
			accessRate.Add(new CFtmDataPair("19.2Kbps", EVDO_REVA_ACCESS_RATE.TO_19K2));
			accessRate.Add(new CFtmDataPair("38.4Kbps", EVDO_REVA_ACCESS_RATE.TO_38K4));
			// Both rate combos are bound from the same list, so each offers the same three rates
			// with 9.6Kbps at index 0.
			ComboDataBind(cboModRACsectorMax, accessRate);
            ComboDataBind(cboModRACterminalMax, accessRate);
			accessRate = null;

			// Text box tags are strings, with a 0x prefix on the five that feed FTM_ULONG_HEX
			// inputs below and plain decimal on the byte-sized ones; combo box tags are list
			// indexes instead.
			txtModRACaclcIhi.Tag = "0x3ff";
			txtModRACaclcIlo.Tag = "0x0";
			txtModRACaclcQhi.Tag = "0x3fe";
			txtModRACaclcQlo.Tag = "0x1";
			txtModRACactxpattern.Tag = "0xaaaaaaaa";
			txtModRACAccessCycleDur.Tag = "64";
			txtModRACOLadjust.Tag = "86";
			txtModRACprobeadjust.Tag = "0";
			txtModRACprobstep.Tag = "2";
			txtModRACpowerstep.Tag = "6";
			txtModRACpreamble.Tag = "2";
			chkModRACenhancedEnable.Tag = false;
			cboModRACpreamleSlots.Tag = 1; // "16 slots" as the default value
			txtModRACaccessOffset.Tag = "0";
			cboModRACsectorMax.Tag = 0;  // "9.6Kbps" as the default value
			chkModRACenhancedEnable.Tag = 0;

			//init the actions
			ftmAction modRACaction = new ftmAction(this);
			// The action is labelled with a QLIB function name string and a short readable
			// description.
			modRACaction.apiTestName = "QLIB_FTM_EVDO_REV_A_MOD_ACC";
			modRACaction.testBriefDesp = "Modulate the reverse access channel in IS-896 Rev A mode";

			// The four ACLC mask words and the Tx pattern are sized as hex unsigned longs. Probe
			// initial adjust is the only signed byte (FTM_CHAR). Every other input, including the
			// check box and the three combo boxes, is an unsigned byte.
			ftmCtrlData ctrlModRAChigh = new ftmCtrlData(txtModRACaclcIhi, FTMDATASIZE.FTM_ULONG_HEX);
			ftmCtrlData ctrlModRAClow = new ftmCtrlData(txtModRACaclcIlo, FTMDATASIZE.FTM_ULONG_HEX);
			ftmCtrlData ctrlModRAChigh1 = new ftmCtrlData(txtModRACaclcQhi, FTMDATASIZE.FTM_ULONG_HEX);
			ftmCtrlData ctrlModRAClow1 = new ftmCtrlData(txtModRACaclcQlo, FTMDATASIZE.FTM_ULONG_HEX);
			ftmCtrlData ctrlModRACactxpattern = new ftmCtrlData(txtModRACactxpattern, FTMDATASIZE.FTM_ULONG_HEX);
			ftmCtrlData ctrlModRACAccCycleDur = new ftmCtrlData(txtModRACAccessCycleDur, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACOLadjust = new ftmCtrlData(txtModRACOLadjust, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACprobeadjust = new ftmCtrlData(txtModRACprobeadjust, FTMDATASIZE.FTM_CHAR);
			ftmCtrlData ctrlModRACprobstep = new ftmCtrlData(txtModRACprobstep, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACpowerstep = new ftmCtrlData(txtModRACpowerstep, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACpreamble = new ftmCtrlData(txtModRACpreamble, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACenhanced = new ftmCtrlData(chkModRACenhancedEnable, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACpreamSlots = new ftmCtrlData(cboModRACpreamleSlots, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACAccessOffset = new ftmCtrlData(txtModRACaccessOffset, FTMDATASIZE.FTM_UCHAR); 
			ftmCtrlData ctrlModRACsectorMax = new ftmCtrlData(cboModRACsectorMax, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlModRACterminalMax = new ftmCtrlData(cboModRACterminalMax, FTMDATASIZE.FTM_UCHAR); 
			
			modRACaction.addInput(ctrlModRAChigh);
			modRACaction.addInput(ctrlModRAClow);
			modRACaction.addInput(ctrlModRAChigh1);
			modRACaction.addInput(ctrlModRAClow1);
			modRACaction.addInput(ctrlModRACactxpattern);
			modRACaction.addInput(ctrlModRACAccCycleDur);
			modRACaction.addInput(ctrlModRACOLadjust);
			modRACaction.addInput(ctrlModRACprobeadjust);
			modRACaction.addInput(ctrlModRACprobstep);
			modRACaction.addInput(ctrlModRACpowerstep);
			modRACaction.addInput(ctrlModRACpreamble);
			modRACaction.addInput(ctrlModRACenhanced);
			modRACaction.addInput(ctrlModRACpreamSlots);
			modRACaction.addInput(ctrlModRACAccessOffset);
			modRACaction.addInput(ctrlModRACsectorMax);
			modRACaction.addInput(ctrlModRACterminalMax);

			// no output data

			ArrayList actionList = new ArrayList();
			// The list holds this single action, which Actions2Button ties to bnModRAC; no output
			// controls are attached to it.
			actionList.Add(modRACaction);
			Actions2Button(actionList, bnModRAC);

			//call back the default reg setting
			this.Load += new System.EventHandler(this.loadDefaultValues_Load);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on the explicit disposing path, while the
			// base call runs in either case.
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtModRACAccessCycleDur = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtModRACaclcIhi = new System.Windows.Forms.TextBox();
            this.txtModRACaclcQlo = new System.Windows.Forms.TextBox();
            this.txtModRACaclcQhi = new System.Windows.Forms.TextBox();
            this.txtModRACpreamble = new System.Windows.Forms.TextBox();
            this.txtModRACpowerstep = new System.Windows.Forms.TextBox();
            this.txtModRACprobstep = new System.Windows.Forms.TextBox();
            this.txtModRACprobeadjust = new System.Windows.Forms.TextBox();
            this.txtModRACOLadjust = new System.Windows.Forms.TextBox();
            this.txtModRACactxpattern = new System.Windows.Forms.TextBox();
            this.txtModRACaclcIlo = new System.Windows.Forms.TextBox();
            this.cboModRACterminalMax = new System.Windows.Forms.ComboBox();
            this.cboModRACsectorMax = new System.Windows.Forms.ComboBox();
            this.cboModRACpreamleSlots = new System.Windows.Forms.ComboBox();
            this.chkModRACenhancedEnable = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtModRACaccessOffset = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bnModRAC = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtModRACAccessCycleDur
            // 
            this.txtModRACAccessCycleDur.Location = new System.Drawing.Point(3, 123);
            this.txtModRACAccessCycleDur.Name = "txtModRACAccessCycleDur";
            this.txtModRACAccessCycleDur.TabIndex = 5;
            this.txtModRACAccessCycleDur.Text = "";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(107, 125);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(120, 16);
            this.label19.TabIndex = 65;
            this.label19.Text = "Access Cycle Duration";
            // 
            // txtModRACaclcIhi
            // 
            this.txtModRACaclcIhi.Location = new System.Drawing.Point(3, 3);
            this.txtModRACaclcIhi.Name = "txtModRACaclcIhi";
            this.txtModRACaclcIhi.TabIndex = 0;
            this.txtModRACaclcIhi.Text = "";
            // 
            // txtModRACaclcQlo
            // 
            this.txtModRACaclcQlo.Location = new System.Drawing.Point(3, 75);
            this.txtModRACaclcQlo.Name = "txtModRACaclcQlo";
            this.txtModRACaclcQlo.TabIndex = 3;
            this.txtModRACaclcQlo.Text = "";
            // 
            // txtModRACaclcQhi
            // 
            this.txtModRACaclcQhi.Location = new System.Drawing.Point(3, 51);
            this.txtModRACaclcQhi.Name = "txtModRACaclcQhi";
            this.txtModRACaclcQhi.TabIndex = 2;
            this.txtModRACaclcQhi.Text = "";
            // 
            // txtModRACpreamble
            // 
            this.txtModRACpreamble.Location = new System.Drawing.Point(3, 243);
            this.txtModRACpreamble.Name = "txtModRACpreamble";
            this.txtModRACpreamble.TabIndex = 10;
            this.txtModRACpreamble.Text = "";
            // 
            // txtModRACpowerstep
            // 
            this.txtModRACpowerstep.Location = new System.Drawing.Point(3, 219);
            this.txtModRACpowerstep.Name = "txtModRACpowerstep";
            this.txtModRACpowerstep.TabIndex = 9;
            this.txtModRACpowerstep.Text = "";
            // 
            // txtModRACprobstep
            // 
            this.txtModRACprobstep.Location = new System.Drawing.Point(3, 195);
            this.txtModRACprobstep.Name = "txtModRACprobstep";
            this.txtModRACprobstep.TabIndex = 8;
            this.txtModRACprobstep.Text = "";
            // 
            // txtModRACprobeadjust
            // 
            this.txtModRACprobeadjust.Location = new System.Drawing.Point(3, 171);
            this.txtModRACprobeadjust.Name = "txtModRACprobeadjust";
            this.txtModRACprobeadjust.TabIndex = 7;
            this.txtModRACprobeadjust.Text = "";
            // 
            // txtModRACOLadjust
            // 
            this.txtModRACOLadjust.Location = new System.Drawing.Point(3, 147);
            this.txtModRACOLadjust.Name = "txtModRACOLadjust";
            this.txtModRACOLadjust.TabIndex = 6;
            this.txtModRACOLadjust.Text = "";
            // 
            // txtModRACactxpattern
            // 
            this.txtModRACactxpattern.Location = new System.Drawing.Point(3, 99);
            this.txtModRACactxpattern.Name = "txtModRACactxpattern";
            this.txtModRACactxpattern.TabIndex = 4;
            this.txtModRACactxpattern.Text = "";
            // 
            // txtModRACaclcIlo
            // 
            this.txtModRACaclcIlo.Location = new System.Drawing.Point(3, 27);
            this.txtModRACaclcIlo.Name = "txtModRACaclcIlo";
            this.txtModRACaclcIlo.TabIndex = 1;
            this.txtModRACaclcIlo.Text = "";
            // 
            // cboModRACterminalMax
            // 
            this.cboModRACterminalMax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModRACterminalMax.Location = new System.Drawing.Point(3, 363);
            this.cboModRACterminalMax.Name = "cboModRACterminalMax";
            this.cboModRACterminalMax.Size = new System.Drawing.Size(100, 21);
            this.cboModRACterminalMax.TabIndex = 15;
            // 
            // cboModRACsectorMax
            // 
            this.cboModRACsectorMax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModRACsectorMax.Location = new System.Drawing.Point(3, 339);
            this.cboModRACsectorMax.Name = "cboModRACsectorMax";
            this.cboModRACsectorMax.Size = new System.Drawing.Size(100, 21);
            this.cboModRACsectorMax.TabIndex = 14;
            // 
            // cboModRACpreamleSlots
            // 
            this.cboModRACpreamleSlots.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModRACpreamleSlots.Location = new System.Drawing.Point(3, 291);
            this.cboModRACpreamleSlots.Name = "cboModRACpreamleSlots";
            this.cboModRACpreamleSlots.Size = new System.Drawing.Size(100, 21);
            this.cboModRACpreamleSlots.TabIndex = 12;
            // 
            // chkModRACenhancedEnable
            // 
            this.chkModRACenhancedEnable.Location = new System.Drawing.Point(3, 267);
            this.chkModRACenhancedEnable.Name = "chkModRACenhancedEnable";
            this.chkModRACenhancedEnable.Size = new System.Drawing.Size(184, 20);
            this.chkModRACenhancedEnable.TabIndex = 11;
            this.chkModRACenhancedEnable.Text = "Enhanced Access Enable";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(107, 317);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(104, 16);
            this.label23.TabIndex = 62;
            this.label23.Text = "Access Offset";
            // 
            // txtModRACaccessOffset
            // 
            this.txtModRACaccessOffset.Location = new System.Drawing.Point(3, 315);
            this.txtModRACaccessOffset.Name = "txtModRACaccessOffset";
            this.txtModRACaccessOffset.TabIndex = 13;
            this.txtModRACaccessOffset.Text = "";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(107, 365);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(124, 16);
            this.label29.TabIndex = 64;
            this.label29.Text = "Trmnl Access Rate Max";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(107, 341);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(128, 16);
            this.label30.TabIndex = 63;
            this.label30.Text = "Sector Access Rate Max";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(107, 293);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(119, 16);
            this.label32.TabIndex = 61;
            this.label32.Text = "Preamble Length Slots";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(107, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 16);
            this.label2.TabIndex = 54;
            this.label2.Text = "ACLC Mask Q Lo(Hex)";
            // 
            // bnModRAC
            // 
            this.bnModRAC.Location = new System.Drawing.Point(3, 395);
            this.bnModRAC.Name = "bnModRAC";
            this.bnModRAC.Size = new System.Drawing.Size(110, 20);
            this.bnModRAC.TabIndex = 16;
            this.bnModRAC.Text = "Modulate RACH";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(107, 245);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 16);
            this.label3.TabIndex = 60;
            this.label3.Text = "Preamble Length";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(107, 221);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 16);
            this.label14.TabIndex = 59;
            this.label14.Text = "Power Step";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(107, 197);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 16);
            this.label15.TabIndex = 58;
            this.label15.Text = "Probe Num Step";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(107, 173);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 16);
            this.label16.TabIndex = 57;
            this.label16.Text = "Probe Inital Adjust";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(107, 149);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(120, 16);
            this.label17.TabIndex = 56;
            this.label17.Text = "Open Loop Adjust";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(107, 101);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(117, 16);
            this.label18.TabIndex = 55;
            this.label18.Text = "AC Tx Pattern(Hex)";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(107, 53);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(125, 16);
            this.label20.TabIndex = 53;
            this.label20.Text = "ACLC Mask Q Hi(Hex)";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(107, 29);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(117, 16);
            this.label21.TabIndex = 52;
            this.label21.Text = "ACLC Mask I Lo(Hex)";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(107, 5);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(117, 16);
            this.label22.TabIndex = 51;
            this.label22.Text = "ACLC Mask I Hi(Hex)";
            // 
            // pageEVDORevARevAccChCfg
            // 
            this.Controls.Add(this.txtModRACAccessCycleDur);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtModRACaclcIhi);
            this.Controls.Add(this.txtModRACaclcQlo);
            this.Controls.Add(this.txtModRACaclcQhi);
            this.Controls.Add(this.txtModRACpreamble);
            this.Controls.Add(this.txtModRACpowerstep);
            this.Controls.Add(this.txtModRACprobstep);
            this.Controls.Add(this.txtModRACprobeadjust);
            this.Controls.Add(this.txtModRACOLadjust);
            this.Controls.Add(this.txtModRACactxpattern);
            this.Controls.Add(this.txtModRACaclcIlo);
            this.Controls.Add(this.cboModRACterminalMax);
            this.Controls.Add(this.cboModRACsectorMax);
            this.Controls.Add(this.cboModRACpreamleSlots);
            this.Controls.Add(this.chkModRACenhancedEnable);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtModRACaccessOffset);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnModRAC);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label22);
            this.Name = "pageEVDORevARevAccChCfg";
            this.Size = new System.Drawing.Size(235, 417);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
