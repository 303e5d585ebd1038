/*
 * Builds a Windows Forms test page for EV-DO Rev A. It collects parameters from text boxes, check
 * boxes and drop-down lists and turns each of three buttons into a test command. The constructor
 * first creates and lays out the controls. Three setup methods then each register their controls
 * in the inherited ctrlTable under their Name, bind choice lists to the drop-downs, store a
 * default in each control's Tag, and build one ftmAction from ordered control/data-size inputs,
 * which Actions2Button ties to the group's button. One inherited handler loads the defaults both
 * when the page loads and when Restore Defaults is clicked.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

namespace QRCT.GUI {
   /// <summary>
   /// Summary description for pageEVDORevA.
   /// </summary>
   public class pageEVDORevA : genericTestApi 
    {
        /// <summary>
        /// This group holds the two MAC check boxes and bnConfMAC. Only its child controls are put
        /// in ctrlTable; the group boxes themselves are never registered.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;    // gb Config Rev A MAC
        private System.Windows.Forms.CheckBox chkConfMACMultiEnable;    // chk multiuser packet enable
        private System.Windows.Forms.CheckBox chkConfMACShortEnable;    // chk short packet enable
        /// <summary>
        /// Its Click behavior comes from Actions2Button in configureMAC, not from the layout code.
        /// </summary>
        private System.Windows.Forms.Button bnConfMAC;
        private System.Windows.Forms.GroupBox groupBox1;    // gb Reverse Access Channel Configuration
        /// <summary>
        /// Placed inside groupBox1 by InitializeComponent. This page registers none of its controls
        /// and wires no action to it, so anything it does is defined in its own class.
        /// </summary>
        private pageEVDORevARevAccChCfg pageEVDORevARevAccChCfg1;
        private System.Windows.Forms.GroupBox groupBox3;    // gb Reverse Traffic Channel Configuration
        private System.Windows.Forms.CheckBox chkModTRArpcEnable;   // chk RPC enable
        private System.Windows.Forms.CheckBox chkModTRAgrcGating;   // chk DRC Gating enable
        private System.Windows.Forms.Label label1;              // lb RPC Step
        private System.Windows.Forms.TextBox txtModTRAauxPayload;   // tb Aux Pilot Minimum Payload
        private System.Windows.Forms.Label label24;             // T2P Pre transition
        private System.Windows.Forms.TextBox txtModTRAt2pPost;  // tb T2P Post Transition
        private System.Windows.Forms.Label label25;             // RTC Tx Ptn
        private System.Windows.Forms.TextBox txtModTRArtcpattern;   // tb RTC Tx Ptn
        private System.Windows.Forms.Label label26;             // lb LCM Q CHAN Low
        private System.Windows.Forms.TextBox txtModTRAlcmQlow;  // tb LCM Q Chan Low
        private System.Windows.Forms.Label label27;             // lb LCM Q Chan Hi
        private System.Windows.Forms.TextBox txtModTRAlcmQhi;   // tb LCM Q CHAN hi
        private System.Windows.Forms.Label label28;             // lb LCM I Chan Low
        private System.Windows.Forms.TextBox txtModTRAlcmIlow;  // tb LCM I Chan Low 
        private System.Windows.Forms.Label label4;              // lb T2P Post Transition
        private System.Windows.Forms.TextBox txtModTRAauxGain;  // tb Aux Pilot Chan GAin 
        private System.Windows.Forms.Label label5;              // lb LCM I Chan Hi
        private System.Windows.Forms.TextBox txtModTRAlcmIhi;   // tb Tb LCM I Chan hi
        private System.Windows.Forms.Label label6;              // lb Frame Offset
        private System.Windows.Forms.TextBox txtModTRAframeOffset;  // tb Frame Offset
        private System.Windows.Forms.Label label7;              // lb DSC Gain
        private System.Windows.Forms.TextBox txtModTRAackGain;  // tb ACK CH Gain
        private System.Windows.Forms.TextBox txtModTRAdscGain;  // tb DSC CH Gain
        private System.Windows.Forms.TextBox txtModTRAdscLength;    // tb DSC Length  
        /// <summary>
        /// This button gets its action from Actions2Button at the end of modulateTRA.
        /// </summary>
        private System.Windows.Forms.Button bnModTRA;
        private System.Windows.Forms.Label label8;              // lb DRC Length
        private System.Windows.Forms.Label label9;              // lb DRC CH Gain
        private System.Windows.Forms.TextBox txtModTRAdrcGain;  // tb DRC CHANNEL Gain
        private System.Windows.Forms.Label label10;             // lb DRC Cover
        private System.Windows.Forms.TextBox txtModTRAdrcCover;  // tb DRC Cover
        private System.Windows.Forms.Label label11;             // lb DRC Value
        private System.Windows.Forms.TextBox txtModTRAdrcValue;  // tb DRC value
        private System.Windows.Forms.Label label12;             // lb Gain Transition Point
        private System.Windows.Forms.TextBox txtModTRAt2pPre;   // tb T2p Pre Transition
        private System.Windows.Forms.Label label13;             // lb RRI Payload
        private System.Windows.Forms.TextBox txtModTRArriPayload;   // tb RRI Payload
        private System.Windows.Forms.Label label31;             // lb Hi Cap Lo Latency
        private System.Windows.Forms.TextBox txtModTRAgainPoint;  // tb Gain Transition Point
        private System.Windows.Forms.Label label33;             // lb DSC Length
        private System.Windows.Forms.Label label34;             // lb DSC Value
        private System.Windows.Forms.TextBox txtModTRAdscValue;  // tb DSC Value
        private System.Windows.Forms.Label label35;             // lb Ack CH Gain
        /// <summary>
        /// The choice lists for this and the other Rev A traffic drop-downs are bound in
        /// modulateTRA rather than in the layout code. These combos use DropDownList style, so the
        /// user can only pick a bound entry.
        /// </summary>
        private System.Windows.Forms.ComboBox cboModTRArpcStep; // cb RPC Step
        private System.Windows.Forms.ComboBox cboModTRAhiCap;   // cb Hi Cap Lo Latency
        private System.Windows.Forms.ComboBox cboModTRAarqMode; // cb ARQ Mode
        private System.Windows.Forms.TextBox txtModTRArrichPre;   // tb RRICH Gain Pre Transition
        private System.Windows.Forms.TextBox txtModTRArrichPost;   // tb RRICH Gain Post Transition
        private System.Windows.Forms.Label label36;             // lb RRICH Gain Post Transition
        private System.Windows.Forms.Label label37;             // lb ARQ Mode
        private System.Windows.Forms.Label label39;             // lb RRICH Gain Pre Transition
        private System.Windows.Forms.Label label40;             // lb Aux Pilot Minimum Payload
        private System.Windows.Forms.Label label41;             // lb Aux Pilot Channel Gain
        private System.Windows.Forms.ComboBox cboModTRAdrcLength;   // cb DRC Length
        private System.Windows.Forms.GroupBox groupBox4;    // gb Forward Link Configuration
        /// <summary>
        /// Holds the RAB offset. Its default is "0", and it is the ninth and last input of the
        /// forward-link action.
        /// </summary>
        private System.Windows.Forms.TextBox txtDemFwdrabOffset;
        private System.Windows.Forms.ComboBox cboDemFwdrabLength;   // cb Combo box for RAB Length
        private System.Windows.Forms.ComboBox cboDemFwddrcLength;   // cb DRC Length
        private System.Windows.Forms.ComboBox cboDemFwddrcPeriod;   // cb DRC Lock period
        private System.Windows.Forms.CheckBox chkDemFwdarqEnable;   // chk ARQ Enable
        private System.Windows.Forms.Label label38;                 // lb DRC Lock Period
        private System.Windows.Forms.TextBox txtDemFwddrcValue;     // tb DRC Value
        /// <summary>
        /// This button gets its action from Actions2Button at the end of demodFwdWoRev.
        /// </summary>
        private System.Windows.Forms.Button bnDemFwdWoRev;      // bn Demodulate FL without R-L
        private System.Windows.Forms.Label label42;             // lb RAB Offset
        private System.Windows.Forms.Label label43;             // lb RAB Length
        private System.Windows.Forms.Label label44;             // lb DRC Lock Length
        private System.Windows.Forms.Label label45;             // lb MAC Index
        private System.Windows.Forms.TextBox txtDemFwdmacIndex;    // tb MAC Index
        private System.Windows.Forms.Label label46;             // lb DRC Cover
        private System.Windows.Forms.TextBox txtDemFwddrcCover;  // tb DRC Cover
        private System.Windows.Forms.Label label47;             // lb DRC Value
        private System.Windows.Forms.GroupBox groupBox11;    // gb Restore Default Values
        /// <summary>
        /// Ack mode drop-down in the reverse traffic group. It is the 28th and last input of the
        /// modulate action, and its default Tag of 3 falls within its eight bound entries.
        /// </summary>
        private System.Windows.Forms.ComboBox cboAckMode;
        private System.Windows.Forms.Label label49;             // lb ACK Mode
        private System.Windows.Forms.TextBox txtDemFwddscValue;  // tb DSC Value
        private System.Windows.Forms.Label label48;             // lb DSC Value
        /// <summary>
        /// Shares the loadDefaultValues_Load handler with the page's Load event, so clicking it
        /// reapplies the same Tag defaults that were applied on load.
        /// </summary>
        private System.Windows.Forms.Button bnLoadDefault;             // bn Load Defaults
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructor & InitializetComponent
        /// <summary>
        /// Order matters here. InitializeComponent must run first, because the setup methods read
        /// each control's Name and write its Tag; before that call those fields are still null.
        /// </summary>
        public pageEVDORevA()
        {
            InitializeComponent();
            testApiTitle = "Rev A";
            // The three setup calls each add their own controls to the shared ctrlTable, and no
            // control is added by more than one of them, so their relative order does not matter.
            configureMAC();
            modulateTRA();
            demodFwdWoRev();
            
            // attach loadDefaultValues
            Load += new EventHandler(loadDefaultValues_Load);
            bnLoadDefault.Click += new EventHandler(loadDefaultValues_Load);
        }

        #region Private Methods

        /// <summary>
        /// Wires the Forward Link group. It registers nine controls, binds three drop-downs, gives
        /// the same nine controls Tag defaults, and builds one action whose nine inputs are all
        /// FTM_UCHAR and which runs from bnDemFwdWoRev.
        /// </summary>
        private void demodFwdWoRev() {
            // Each key is the Name string assigned in InitializeComponent, e.g.
            // "txtDemFwddrcCover", so renaming a control in the designer also changes its key.
            this.ctrlTable.Add(txtDemFwddrcCover.Name, this.txtDemFwddrcCover);
            this.ctrlTable.Add(txtDemFwddrcValue.Name, this.txtDemFwddrcValue);
            this.ctrlTable.Add(txtDemFwdmacIndex.Name, this.txtDemFwdmacIndex);
            this.ctrlTable.Add(chkDemFwdarqEnable.Name, this.chkDemFwdarqEnable);
            this.ctrlTable.Add(cboDemFwddrcLength.Name, this.cboDemFwddrcLength);
            this.ctrlTable.Add(cboDemFwddrcPeriod.Name, this.cboDemFwddrcPeriod);
            this.ctrlTable.Add(txtDemFwdrabOffset.Name, this.txtDemFwdrabOffset);
            this.ctrlTable.Add(cboDemFwdrabLength.Name, this.cboDemFwdrabLength);
            this.ctrlTable.Add(txtDemFwddscValue.Name, this.txtDemFwddscValue);

            // Key-Value data for data binding
            ArrayList DemFwdrcDataList = new ArrayList();
            // Each CFtmDataPair couples the display text with an enum value. The int Tags set
            // below for these combos (1, 1 and 0) fall within the number of pairs bound here (2, 4
            // and 4), so a shorter list would need matching Tag changes.
            DemFwdrcDataList.Add(new CFtmDataPair("8 Slots", EVDO_DRC_LOCK_PERIOD.PERIOD_OF_8_SLOTS));
            DemFwdrcDataList.Add(new CFtmDataPair("16 Slots", EVDO_DRC_LOCK_PERIOD.PERIOD_OF_16_SLOTS));
            ComboDataBind(cboDemFwddrcPeriod, DemFwdrcDataList);
            DemFwdrcDataList = null;

            ArrayList DemFwdlenDataList = new ArrayList();
            DemFwdlenDataList.Add(new CFtmDataPair("8 times", EVDO_REVA_DRC_LOCK_LENGTH.REPEAT_8_TIMES));
            DemFwdlenDataList.Add(new CFtmDataPair("16 times", EVDO_REVA_DRC_LOCK_LENGTH.REPEAT_16_TIMES));
            DemFwdlenDataList.Add(new CFtmDataPair("32 times", EVDO_REVA_DRC_LOCK_LENGTH.REPEAT_32_TIMES));
            DemFwdlenDataList.Add(new CFtmDataPair("64 times", EVDO_REVA_DRC_LOCK_LENGTH.REPEAT_64_TIMES));
            ComboDataBind(cboDemFwddrcLength, DemFwdlenDataList);

            ArrayList DemFwdrabDataList = new ArrayList();
            DemFwdrabDataList.Add(new CFtmDataPair("8 Slots", EVDO_RAB_LENGTH.TO_8_SLOTS));
            DemFwdrabDataList.Add(new CFtmDataPair("16 Slots", EVDO_RAB_LENGTH.TO_16_SLOTS));
            DemFwdrabDataList.Add(new CFtmDataPair("32 Slots", EVDO_RAB_LENGTH.TO_32_SLOTS));
            DemFwdrabDataList.Add(new CFtmDataPair("64 Slots", EVDO_RAB_LENGTH.TO_64_SLOTS));
            ComboDataBind(cboDemFwdrabLength, DemFwdrabDataList);

            // Tag for restore Default Values        
            txtDemFwddrcValue.Tag = "4";
            txtDemFwddrcCover.Tag = "1";
            txtDemFwddscValue.Tag = "1";
            // This is the only check box on the page whose default is checked; every other check
            // box Tag is false.
            chkDemFwdarqEnable.Tag = true;
            cboDemFwddrcPeriod.Tag = (int) 1;
            cboDemFwddrcLength.Tag = (int) 1;
            txtDemFwdmacIndex.Tag = "63";
            cboDemFwdrabLength.Tag = (int) 0;
            txtDemFwdrabOffset.Tag = "0";

            ftmAction act = new ftmAction(this);
            act.apiTestName = "QLIB_FTM_EVDO_REV_A_DEMOD_FWD_WITH_NO_REV";
            act.testBriefDesp = "Demodulate Forward Link with No Reverse Link Rev A";
            // The input order here is DRC value, cover, DSC value, ARQ, lock period, lock length,
            // MAC index, RAB length, RAB offset. It is independent of the ctrlTable order above;
            // only the addInput sequence below fixes the order of the action's inputs.
            ftmCtrlData ctrlData1 = new ftmCtrlData(txtDemFwddrcValue, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData2 = new ftmCtrlData(txtDemFwddrcCover, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData3 = new ftmCtrlData(txtDemFwddscValue, FTMDATASIZE.FTM_UCHAR);
            // The check box and the combos are wrapped the same way as the text boxes. Reading
            // each control's value is left to ftmCtrlData.
            ftmCtrlData ctrlData4 = new ftmCtrlData(chkDemFwdarqEnable, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData5 = new ftmCtrlData(cboDemFwddrcPeriod, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData6 = new ftmCtrlData(cboDemFwddrcLength, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData7 = new ftmCtrlData(txtDemFwdmacIndex, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData8 = new ftmCtrlData(cboDemFwdrabLength, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData9 = new ftmCtrlData(txtDemFwdrabOffset, FTMDATASIZE.FTM_UCHAR);
            // Reordering these calls changes the position of each value among the action's inputs.
            act.addInput(ctrlData1);
            act.addInput(ctrlData2);
            act.addInput(ctrlData3);
            act.addInput(ctrlData4);
            act.addInput(ctrlData5);
            act.addInput(ctrlData6);
            act.addInput(ctrlData7);
            act.addInput(ctrlData8);
            act.addInput(ctrlData9);

            // Actions2Button accepts a list, so one button could carry several actions. Every
            // button on this page gets a one-item list.
            ArrayList DemFwdWoRevActList = new ArrayList();
            DemFwdWoRevActList.Add(act);
            this.Actions2Button(DemFwdWoRevActList, this.bnDemFwdWoRev);
        }

        /// <summary>
        /// Wires the Reverse Traffic Channel group. It registers 28 controls, binds five
        /// drop-downs, sets 28 Tag defaults, and builds one action with 28 inputs that runs from
        /// bnModTRA.
        /// </summary>
        private void modulateTRA()
        {
            // The trailing numbers count registrations only and do not match input positions. For
            // example, txtModTRAackGain is 1 here but is the sixth input added to the action
            // below.
            this.ctrlTable.Add(txtModTRAackGain.Name, this.txtModTRAackGain);        // 1
            this.ctrlTable.Add(txtModTRAauxGain.Name, this.txtModTRAauxGain);        // 2
            this.ctrlTable.Add(txtModTRAauxPayload.Name, this.txtModTRAauxPayload);      // 3
            this.ctrlTable.Add(txtModTRAdrcCover.Name, this.txtModTRAdrcCover);       // 4
            this.ctrlTable.Add(txtModTRAdrcGain.Name, this.txtModTRAdrcGain);        // 5
            this.ctrlTable.Add(cboModTRAdrcLength.Name, this.cboModTRAdrcLength);      // 6
            this.ctrlTable.Add(txtModTRAdrcValue.Name, this.txtModTRAdrcValue);       // 7
            this.ctrlTable.Add(txtModTRAdscGain.Name, this.txtModTRAdscGain);        // 8
            this.ctrlTable.Add(txtModTRAdscLength.Name, this.txtModTRAdscLength);      // 9
            this.ctrlTable.Add(txtModTRAdscValue.Name, this.txtModTRAdscValue);       // 10
            this.ctrlTable.Add(txtModTRAframeOffset.Name, this.txtModTRAframeOffset);    // 11
            this.ctrlTable.Add(txtModTRAgainPoint.Name, this.txtModTRAgainPoint);      // 12
            this.ctrlTable.Add(txtModTRAlcmIhi.Name, this.txtModTRAlcmIhi);         // 13
            this.ctrlTable.Add(txtModTRAlcmIlow.Name, this.txtModTRAlcmIlow);        // 14
            this.ctrlTable.Add(txtModTRAlcmQhi.Name, this.txtModTRAlcmQhi);         // 15
            this.ctrlTable.Add(txtModTRAlcmQlow.Name, this.txtModTRAlcmQlow);        // 16
            this.ctrlTable.Add(txtModTRArrichPost.Name, this.txtModTRArrichPost);      // 17
            this.ctrlTable.Add(txtModTRArrichPre.Name, this.txtModTRArrichPre);      // 18
            this.ctrlTable.Add(txtModTRArriPayload.Name, this.txtModTRArriPayload);    // 19
            this.ctrlTable.Add(txtModTRArtcpattern.Name, this.txtModTRArtcpattern);    // 20
            this.ctrlTable.Add(txtModTRAt2pPost.Name, this.txtModTRAt2pPost);       // 21
            this.ctrlTable.Add(txtModTRAt2pPre.Name, this.txtModTRAt2pPre);         // 22
            this.ctrlTable.Add(chkModTRAgrcGating.Name, this.chkModTRAgrcGating);      // 23
            this.ctrlTable.Add(chkModTRArpcEnable.Name, this.chkModTRArpcEnable);      // 24 
            this.ctrlTable.Add(cboModTRAarqMode.Name, this.cboModTRAarqMode);        // 25 
            this.ctrlTable.Add(cboModTRAhiCap.Name, this.cboModTRAhiCap);          // 26 
            this.ctrlTable.Add(cboModTRArpcStep.Name, this.cboModTRArpcStep);        // 27 
            this.ctrlTable.Add(cboAckMode.Name, this.cboAckMode);

            // Key-Value data for data binding
            ArrayList aModTRAackModeList = new ArrayList();
            // Eight ack modes are bound here. The default Tag of 3 set further down must stay
            // below this count.
            aModTRAackModeList.Add(new CFtmDataPair("IS856_COMPLIANT", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS856_COMPLIANT));
            aModTRAackModeList.Add(new CFtmDataPair("IS856_NO_ACK", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS856_NO_ACK));
            aModTRAackModeList.Add(new CFtmDataPair("IS890_MODE_0 (ACK)", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890_MODE_0));
            aModTRAackModeList.Add(new CFtmDataPair("IS890_MODE_1 (NAK)", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890_MODE_1));
            aModTRAackModeList.Add(new CFtmDataPair("IS890A_MODE_ACK_BPSK", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890A_MODE_ACK_BPSK));
            aModTRAackModeList.Add(new CFtmDataPair("IS890A_MODE_NAK_BPSK", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890A_MODE_NAK_BPSK));
            aModTRAackModeList.Add(new CFtmDataPair("IS890A_MODE_ACK_OOK", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890A_MODE_ACK_OOK));
            aModTRAackModeList.Add(new CFtmDataPair("IS890A_MODE_NAK_OOK", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890A_MODE_NAK_OOK));
            ComboDataBind(cboAckMode, aModTRAackModeList);

            ArrayList aModTRAdrclengthdata = new ArrayList();
            // Four DRC lengths are bound; the default Tag of 0 picks from these four.
            aModTRAdrclengthdata.Add(new CFtmDataPair("1 slot", EVDO_REVA_DRC_LENGTH.LEN_1_SLOT));
            aModTRAdrclengthdata.Add(new CFtmDataPair("2 slots", EVDO_REVA_DRC_LENGTH.LEN_2_SLOT));
            aModTRAdrclengthdata.Add(new CFtmDataPair("4 slots", EVDO_REVA_DRC_LENGTH.LEN_4_SLOT));
            aModTRAdrclengthdata.Add(new CFtmDataPair("8 slots", EVDO_REVA_DRC_LENGTH.LEN_8_SLOT));
            ComboDataBind(cboModTRAdrcLength, aModTRAdrclengthdata);
            aModTRAdrclengthdata = null;
            
            ArrayList aModTRArpcstepdata = new ArrayList();
            // Two step sizes are bound; the default Tag of 1 stays within these two.
            aModTRArpcstepdata.Add(new CFtmDataPair("0.5dB", EVDO_REVA_RPC_STEP._05_dB));
            aModTRArpcstepdata.Add(new CFtmDataPair("1dB", EVDO_REVA_RPC_STEP._1_dB));
            ComboDataBind(cboModTRArpcStep, aModTRArpcstepdata);
            aModTRArpcstepdata = null;

            ArrayList aModTRAcapacitydata = new ArrayList();
            aModTRAcapacitydata.Add(new CFtmDataPair("High Capacity", EVDO_REVA_CAPACITY.HIGH_CAPACITY));
            aModTRAcapacitydata.Add(new CFtmDataPair("Low Capacity", EVDO_REVA_CAPACITY.LOW_CAPACITY));
            ComboDataBind(cboModTRAhiCap, aModTRAcapacitydata);
            aModTRAcapacitydata = null;

            ArrayList aModTRAarqmodedata = new ArrayList();
            aModTRAarqmodedata.Add(new CFtmDataPair("Bi-polar", EVDO_REVA_ARQ_MODE.BI_POLAR));
            aModTRAarqmodedata.Add(new CFtmDataPair("On-off keying", EVDO_REVA_ARQ_MODE.ON_OFF_KEY));
            ComboDataBind(cboModTRAarqMode, aModTRAarqmodedata);
            aModTRAarqmodedata = null;

            // tags for restore Default Values
            txtModTRAdrcValue.Tag = "4";
            txtModTRAdrcCover.Tag = "1";
            cboModTRAdrcLength.Tag =(int)0;
            chkModTRAgrcGating.Tag = false;
            txtModTRAdrcGain.Tag = "0";
            txtModTRAackGain.Tag = "6";
            txtModTRAdscValue.Tag = "1";
            txtModTRAdscLength.Tag = "1";
            txtModTRAdscGain.Tag = "0";
            cboModTRArpcStep.Tag = (int)1;
            txtModTRAframeOffset.Tag = "0";
            chkModTRArpcEnable.Tag = false;
            txtModTRArtcpattern.Tag = "0xaaaaaaaa";
            txtModTRAlcmIhi.Tag = "0x0";
            txtModTRAlcmIlow.Tag = "0x0";
            txtModTRAlcmQhi.Tag = "0x0";
            txtModTRAlcmQlow.Tag = "0x0";
            txtModTRArriPayload.Tag = "3";
            cboModTRAhiCap.Tag = (int) 0;
            txtModTRAgainPoint.Tag = "3";
            txtModTRAt2pPre.Tag = "0";
            txtModTRAt2pPost.Tag = "0";
            cboModTRAarqMode.Tag = (int) 0;
            txtModTRAauxPayload.Tag = "1";
            txtModTRAauxGain.Tag = "6";
            txtModTRArrichPre.Tag = "0";
            txtModTRArrichPost.Tag = "0";
            cboAckMode.Tag = (int)3;
            // Sets the width of the opened list only; the closed box keeps the 170 width set in
            // InitializeComponent.
            cboAckMode.DropDownWidth = 150;

            ftmAction act = new ftmAction(this);
            act.apiTestName = "QLIB_FTM_EVDO_REV_A_MOD_TRA";
            act.testBriefDesp = "Modulate the reverse traffic channel in IS-896 Rev A";
            // Six inputs use FTM_CHAR instead of FTM_UCHAR: the DRC, ACK, DSC and aux pilot
            // channel gains and both RRICH gains. Keep that size if one of these controls is
            // replaced.
            ftmCtrlData ctrlData1 = new ftmCtrlData(txtModTRAdrcValue, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData2 = new ftmCtrlData(txtModTRAdrcCover, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData3 = new ftmCtrlData(cboModTRAdrcLength, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData4 = new ftmCtrlData(chkModTRAgrcGating, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData5 = new ftmCtrlData(txtModTRAdrcGain, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlData6 = new ftmCtrlData(txtModTRAackGain, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlData7 = new ftmCtrlData(txtModTRAdscValue, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData8 = new ftmCtrlData(txtModTRAdscLength, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData9 = new ftmCtrlData(txtModTRAdscGain, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlData10 = new ftmCtrlData(cboModTRArpcStep, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData11 = new ftmCtrlData(txtModTRAframeOffset, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData12 = new ftmCtrlData(chkModTRArpcEnable, FTMDATASIZE.FTM_UCHAR);
            // These five FTM_ULONG_HEX inputs are the only multi-byte, hex-typed values on the
            // page.
            ftmCtrlData ctrlData13 = new ftmCtrlData(txtModTRArtcpattern, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrlData14 = new ftmCtrlData(txtModTRAlcmIhi, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrlData15 = new ftmCtrlData(txtModTRAlcmIlow, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrlData16 = new ftmCtrlData(txtModTRAlcmQhi, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrlData17 = new ftmCtrlData(txtModTRAlcmQlow, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrlData18 = new ftmCtrlData(txtModTRArriPayload, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData19 = new ftmCtrlData(cboModTRAhiCap, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData20 = new ftmCtrlData(txtModTRAgainPoint, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData21 = new ftmCtrlData(txtModTRAt2pPre, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData22 = new ftmCtrlData(txtModTRAt2pPost, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData23 = new ftmCtrlData(cboModTRAarqMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData24 = new ftmCtrlData(txtModTRAauxPayload, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlData25 = new ftmCtrlData(txtModTRAauxGain, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlData26 = new ftmCtrlData(txtModTRArrichPre, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlData27 = new ftmCtrlData(txtModTRArrichPost, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlData28 = new ftmCtrlData(cboAckMode, FTMDATASIZE.FTM_UCHAR);
            // The action receives its inputs in this order, which starts with DRC value and ends
            // with ack mode, not in the ctrlTable order.
            act.addInput(ctrlData1);
            act.addInput(ctrlData2);
            act.addInput(ctrlData3);
            act.addInput(ctrlData4);
            act.addInput(ctrlData5);
            act.addInput(ctrlData6);
            act.addInput(ctrlData7);
            act.addInput(ctrlData8);
            act.addInput(ctrlData9);
            act.addInput(ctrlData10);
            act.addInput(ctrlData11);
            act.addInput(ctrlData12);
            act.addInput(ctrlData13);
            act.addInput(ctrlData14);
            act.addInput(ctrlData15);
            act.addInput(ctrlData16);
            act.addInput(ctrlData17);
            act.addInput(ctrlData18);
            act.addInput(ctrlData19);
            act.addInput(ctrlData20);
            act.addInput(ctrlData21);
            act.addInput(ctrlData22);
            act.addInput(ctrlData23);
            act.addInput(ctrlData24);
            act.addInput(ctrlData25);
            act.addInput(ctrlData26);
            act.addInput(ctrlData27);
            act.addInput(ctrlData28);

            // As in the other setup methods, the one-item list ties this single action to its
            // button.
            ArrayList trActList = new ArrayList();
            trActList.Add(act);
            this.Actions2Button(trActList, this.bnModTRA);   
                    
             
        }
        

        /// <summary>
        /// Wires the Config Rev A MAC group. Two check boxes, both defaulting to unchecked, feed
        /// one action on bnConfMAC.
        /// </summary>
        private void configureMAC()
        {
            // Store check box control and value in a hash table.
            this.ctrlTable.Add(chkConfMACMultiEnable.Name, this.chkConfMACMultiEnable);
            this.ctrlTable.Add(chkConfMACShortEnable.Name, this.chkConfMACShortEnable);

            // tags for restore Default Values
            chkConfMACShortEnable.Tag = false;
            chkConfMACMultiEnable.Tag = false;
            

            ftmAction confMAC = new ftmAction( this );
            confMAC.apiTestName = "QLIB_FTM_EVDO_REV_A_CONF_MAC_FOR_FWD_CC_MAC_FTC";
            confMAC.testBriefDesp = "Configure Rev A MAC for Forward CC/MAC/FTC";

            // Short packet enable is the first input and multi-user enable the second, the reverse
            // of their ctrlTable registration order above.
            ftmCtrlData MACCtrlData1 = new ftmCtrlData(chkConfMACShortEnable, FTMDATASIZE.FTM_UCHAR);     // short packet
            ftmCtrlData MACCtrlData2 = new ftmCtrlData(chkConfMACMultiEnable, FTMDATASIZE.FTM_UCHAR);     // multiple packet
            confMAC.addInput(MACCtrlData1);
            confMAC.addInput(MACCtrlData2);

            ArrayList MACActList = new ArrayList();
            MACActList.Add(confMAC);
            this.Actions2Button(MACActList, this.bnConfMAC);

        }
        #endregion
        #region Managed Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The component container is released only on an explicit Dispose, when disposing is
            // true. The base call runs in either case.
            if( disposing )
            {
                // Guards against components being null, in which case there is nothing of this
                // page's own to release.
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkConfMACShortEnable = new System.Windows.Forms.CheckBox();
            this.chkConfMACMultiEnable = new System.Windows.Forms.CheckBox();
            this.bnConfMAC = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageEVDORevARevAccChCfg1 = new QRCT.GUI.pageEVDORevARevAccChCfg();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboAckMode = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.cboModTRAdrcLength = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.txtModTRArrichPre = new System.Windows.Forms.TextBox();
            this.txtModTRArrichPost = new System.Windows.Forms.TextBox();
            this.cboModTRAarqMode = new System.Windows.Forms.ComboBox();
            this.cboModTRAhiCap = new System.Windows.Forms.ComboBox();
            this.cboModTRArpcStep = new System.Windows.Forms.ComboBox();
            this.chkModTRArpcEnable = new System.Windows.Forms.CheckBox();
            this.chkModTRAgrcGating = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtModTRAauxPayload = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtModTRAt2pPost = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtModTRArtcpattern = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtModTRAlcmQlow = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtModTRAlcmQhi = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtModTRAlcmIlow = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtModTRAauxGain = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtModTRAlcmIhi = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtModTRAframeOffset = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtModTRAackGain = new System.Windows.Forms.TextBox();
            this.txtModTRAdscGain = new System.Windows.Forms.TextBox();
            this.txtModTRAdscLength = new System.Windows.Forms.TextBox();
            this.bnModTRA = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtModTRAdrcGain = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtModTRAdrcCover = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtModTRAdrcValue = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtModTRAt2pPre = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtModTRArriPayload = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtModTRAgainPoint = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtModTRAdscValue = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtDemFwddscValue = new System.Windows.Forms.TextBox();
            this.txtDemFwdrabOffset = new System.Windows.Forms.TextBox();
            this.cboDemFwdrabLength = new System.Windows.Forms.ComboBox();
            this.cboDemFwddrcLength = new System.Windows.Forms.ComboBox();
            this.cboDemFwddrcPeriod = new System.Windows.Forms.ComboBox();
            this.chkDemFwdarqEnable = new System.Windows.Forms.CheckBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtDemFwddrcValue = new System.Windows.Forms.TextBox();
            this.bnDemFwdWoRev = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.txtDemFwdmacIndex = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtDemFwddrcCover = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.bnLoadDefault = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkConfMACShortEnable);
            this.groupBox2.Controls.Add(this.chkConfMACMultiEnable);
            this.groupBox2.Controls.Add(this.bnConfMAC);
            this.groupBox2.Location = new System.Drawing.Point( 8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(272, 96);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Config Rev A MAC";
            // 
            // chkConfMACShortEnable
            // 
            this.chkConfMACShortEnable.Location = new System.Drawing.Point( 8, 16);
            this.chkConfMACShortEnable.Name = "chkConfMACShortEnable";
            this.chkConfMACShortEnable.Size = new System.Drawing.Size(152, 20);
            this.chkConfMACShortEnable.TabIndex = 0;
            this.chkConfMACShortEnable.Text = "Short Packet Enable";
            // 
            // chkConfMACMultiEnable
            // 
            this.chkConfMACMultiEnable.Location = new System.Drawing.Point( 8, 40);
            this.chkConfMACMultiEnable.Name = "chkConfMACMultiEnable";
            this.chkConfMACMultiEnable.Size = new System.Drawing.Size(152, 20);
            this.chkConfMACMultiEnable.TabIndex = 1;
            this.chkConfMACMultiEnable.Text = "Multi User Pkt Enable";
            // 
            // bnConfMAC
            // 
            this.bnConfMAC.Location = new System.Drawing.Point( 8, 64);
            this.bnConfMAC.Name = "bnConfMAC";
            this.bnConfMAC.Size = new System.Drawing.Size(110, 20);
            this.bnConfMAC.TabIndex = 2;
            this.bnConfMAC.Text = "Configure";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageEVDORevARevAccChCfg1);
            this.groupBox1.Location = new System.Drawing.Point( 8, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 440);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reverse Access Channel Configuration";
            // 
            // pageEVDORevARevAccChCfg1
            // 
            this.pageEVDORevARevAccChCfg1.AutoScroll = true;
            this.pageEVDORevARevAccChCfg1.Location = new System.Drawing.Point( 6, 16);
            this.pageEVDORevARevAccChCfg1.Name = "pageEVDORevARevAccChCfg1";
            this.pageEVDORevARevAccChCfg1.Size = new System.Drawing.Size(235, 417);
            this.pageEVDORevARevAccChCfg1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboAckMode);
            this.groupBox3.Controls.Add(this.label49);
            this.groupBox3.Controls.Add(this.cboModTRAdrcLength);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.txtModTRArrichPre);
            this.groupBox3.Controls.Add(this.txtModTRArrichPost);
            this.groupBox3.Controls.Add(this.cboModTRAarqMode);
            this.groupBox3.Controls.Add(this.cboModTRAhiCap);
            this.groupBox3.Controls.Add(this.cboModTRArpcStep);
            this.groupBox3.Controls.Add(this.chkModTRArpcEnable);
            this.groupBox3.Controls.Add(this.chkModTRAgrcGating);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txtModTRAauxPayload);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.txtModTRAt2pPost);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.txtModTRArtcpattern);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.txtModTRAlcmQlow);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.txtModTRAlcmQhi);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.txtModTRAlcmIlow);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtModTRAauxGain);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtModTRAlcmIhi);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtModTRAframeOffset);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtModTRAackGain);
            this.groupBox3.Controls.Add(this.txtModTRAdscGain);
            this.groupBox3.Controls.Add(this.txtModTRAdscLength);
            this.groupBox3.Controls.Add(this.bnModTRA);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtModTRAdrcGain);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.txtModTRAdrcCover);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtModTRAdrcValue);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtModTRAt2pPre);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtModTRArriPayload);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.txtModTRAgainPoint);
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.txtModTRAdscValue);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Location = new System.Drawing.Point( 288, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(488, 408);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reverse Traffic Channel Configuration";
            // 
            // cboAckMode
            // 
            this.cboAckMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAckMode.Location = new System.Drawing.Point(208, 360);
            this.cboAckMode.Name = "cboAckMode";
            this.cboAckMode.Size = new System.Drawing.Size(170, 21);
            this.cboAckMode.TabIndex = 27;
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(384, 362);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(60, 16);
            this.label49.TabIndex = 54;
            this.label49.Text = "ACK Mode";
            // 
            // cboModTRAdrcLength
            // 
            this.cboModTRAdrcLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModTRAdrcLength.Location = new System.Drawing.Point( 8, 72);
            this.cboModTRAdrcLength.Name = "cboModTRAdrcLength";
            this.cboModTRAdrcLength.Size = new System.Drawing.Size(100, 21);
            this.cboModTRAdrcLength.TabIndex = 2;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(312, 338);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(172, 16);
            this.label36.TabIndex = 52;
            this.label36.Text = "RRICH Gain Post Transition";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(312, 242);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(112, 16);
            this.label37.TabIndex = 48;
            this.label37.Text = "ARQ Mode";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(312, 314);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(168, 16);
            this.label39.TabIndex = 51;
            this.label39.Text = "RRICH Gain Pre Transition";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(312, 266);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(136, 16);
            this.label40.TabIndex = 49;
            this.label40.Text = "Aux Pilot Min Payload";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(312, 290);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(136, 16);
            this.label41.TabIndex = 50;
            this.label41.Text = "Aux Pilot Chan Gain";
            // 
            // txtModTRArrichPre
            // 
            this.txtModTRArrichPre.Location = new System.Drawing.Point(208, 312);
            this.txtModTRArrichPre.Name = "txtModTRArrichPre";
            this.txtModTRArrichPre.TabIndex = 25;
            this.txtModTRArrichPre.Text = "";
            // 
            // txtModTRArrichPost
            // 
            this.txtModTRArrichPost.Location = new System.Drawing.Point(208, 336);
            this.txtModTRArrichPost.Name = "txtModTRArrichPost";
            this.txtModTRArrichPost.TabIndex = 26;
            this.txtModTRArrichPost.Text = "";
            // 
            // cboModTRAarqMode
            // 
            this.cboModTRAarqMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModTRAarqMode.Location = new System.Drawing.Point(208, 240);
            this.cboModTRAarqMode.Name = "cboModTRAarqMode";
            this.cboModTRAarqMode.Size = new System.Drawing.Size(100, 21);
            this.cboModTRAarqMode.TabIndex = 22;
            // 
            // cboModTRAhiCap
            // 
            this.cboModTRAhiCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModTRAhiCap.Location = new System.Drawing.Point(208, 144);
            this.cboModTRAhiCap.Name = "cboModTRAhiCap";
            this.cboModTRAhiCap.Size = new System.Drawing.Size(100, 21);
            this.cboModTRAhiCap.TabIndex = 18;
            // 
            // cboModTRArpcStep
            // 
            this.cboModTRArpcStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModTRArpcStep.Location = new System.Drawing.Point( 8, 240);
            this.cboModTRArpcStep.Name = "cboModTRArpcStep";
            this.cboModTRArpcStep.Size = new System.Drawing.Size(100, 21);
            this.cboModTRArpcStep.TabIndex = 9;
            // 
            // chkModTRArpcEnable
            // 
            this.chkModTRArpcEnable.Location = new System.Drawing.Point( 8, 288);
            this.chkModTRArpcEnable.Name = "chkModTRArpcEnable";
            this.chkModTRArpcEnable.TabIndex = 11;
            this.chkModTRArpcEnable.Text = "RPC Enable";
            // 
            // chkModTRAgrcGating
            // 
            this.chkModTRAgrcGating.Location = new System.Drawing.Point( 8, 96);
            this.chkModTRAgrcGating.Name = "chkModTRAgrcGating";
            this.chkModTRAgrcGating.Size = new System.Drawing.Size(152, 20);
            this.chkModTRAgrcGating.TabIndex = 3;
            this.chkModTRAgrcGating.Text = "Enable DRC Gating";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point( 112, 242);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 36;
            this.label1.Text = "RPC Step";
            // 
            // txtModTRAauxPayload
            // 
            this.txtModTRAauxPayload.Location = new System.Drawing.Point(208, 264);
            this.txtModTRAauxPayload.Name = "txtModTRAauxPayload";
            this.txtModTRAauxPayload.TabIndex = 23;
            this.txtModTRAauxPayload.Text = "";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(312, 194);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(120, 16);
            this.label24.TabIndex = 46;
            this.label24.Text = "T2P Pre Transition";
            // 
            // txtModTRAt2pPost
            // 
            this.txtModTRAt2pPost.Location = new System.Drawing.Point(208, 216);
            this.txtModTRAt2pPost.Name = "txtModTRAt2pPost";
            this.txtModTRAt2pPost.TabIndex = 21;
            this.txtModTRAt2pPost.Text = "";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point( 112, 312);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(88, 32);
            this.label25.TabIndex = 38;
            this.label25.Text = "RTC Tx Ptn(Hex)";
            // 
            // txtModTRArtcpattern
            // 
            this.txtModTRArtcpattern.Location = new System.Drawing.Point( 8, 312);
            this.txtModTRArtcpattern.Name = "txtModTRArtcpattern";
            this.txtModTRArtcpattern.TabIndex = 12;
            this.txtModTRArtcpattern.Text = "";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(312, 98);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(152, 16);
            this.label26.TabIndex = 42;
            this.label26.Text = "LCM Q CHAN Low(Hex)";
            // 
            // txtModTRAlcmQlow
            // 
            this.txtModTRAlcmQlow.Location = new System.Drawing.Point(208, 96);
            this.txtModTRAlcmQlow.Name = "txtModTRAlcmQlow";
            this.txtModTRAlcmQlow.TabIndex = 16;
            this.txtModTRAlcmQlow.Text = "";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(312, 74);
            this.label27.Name = "label27";
            this.label27.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label27.Size = new System.Drawing.Size(144, 16);
            this.label27.TabIndex = 41;
            this.label27.Text = "LCM Q CHAN Hi(Hex)";
            // 
            // txtModTRAlcmQhi
            // 
            this.txtModTRAlcmQhi.Location = new System.Drawing.Point(208, 72);
            this.txtModTRAlcmQhi.Name = "txtModTRAlcmQhi";
            this.txtModTRAlcmQhi.TabIndex = 15;
            this.txtModTRAlcmQhi.Text = "";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(312, 50);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(144, 16);
            this.label28.TabIndex = 40;
            this.label28.Text = "LCM I CHAN Low(Hex)";
            // 
            // txtModTRAlcmIlow
            // 
            this.txtModTRAlcmIlow.Location = new System.Drawing.Point(208, 48);
            this.txtModTRAlcmIlow.Name = "txtModTRAlcmIlow";
            this.txtModTRAlcmIlow.TabIndex = 14;
            this.txtModTRAlcmIlow.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(312, 218);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 16);
            this.label4.TabIndex = 47;
            this.label4.Text = "T2P Post Transition";
            // 
            // txtModTRAauxGain
            // 
            this.txtModTRAauxGain.Location = new System.Drawing.Point(208, 288);
            this.txtModTRAauxGain.Name = "txtModTRAauxGain";
            this.txtModTRAauxGain.TabIndex = 24;
            this.txtModTRAauxGain.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(312, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 16);
            this.label5.TabIndex = 39;
            this.label5.Text = "LCM I CHAN Hi(Hex)";
            // 
            // txtModTRAlcmIhi
            // 
            this.txtModTRAlcmIhi.Location = new System.Drawing.Point(208, 24);
            this.txtModTRAlcmIhi.Name = "txtModTRAlcmIhi";
            this.txtModTRAlcmIhi.TabIndex = 13;
            this.txtModTRAlcmIhi.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point( 112, 266);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 16);
            this.label6.TabIndex = 37;
            this.label6.Text = "Frame Offset";
            // 
            // txtModTRAframeOffset
            // 
            this.txtModTRAframeOffset.Location = new System.Drawing.Point( 8, 264);
            this.txtModTRAframeOffset.Name = "txtModTRAframeOffset";
            this.txtModTRAframeOffset.TabIndex = 10;
            this.txtModTRAframeOffset.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point( 112, 218);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 35;
            this.label7.Text = "DSC Gain";
            // 
            // txtModTRAackGain
            // 
            this.txtModTRAackGain.Location = new System.Drawing.Point( 8, 144);
            this.txtModTRAackGain.Name = "txtModTRAackGain";
            this.txtModTRAackGain.TabIndex = 5;
            this.txtModTRAackGain.Text = "";
            // 
            // txtModTRAdscGain
            // 
            this.txtModTRAdscGain.Location = new System.Drawing.Point( 8, 216);
            this.txtModTRAdscGain.Name = "txtModTRAdscGain";
            this.txtModTRAdscGain.TabIndex = 8;
            this.txtModTRAdscGain.Text = "";
            // 
            // txtModTRAdscLength
            // 
            this.txtModTRAdscLength.Location = new System.Drawing.Point( 8, 192);
            this.txtModTRAdscLength.Name = "txtModTRAdscLength";
            this.txtModTRAdscLength.TabIndex = 7;
            this.txtModTRAdscLength.Text = "";
            // 
            // bnModTRA
            // 
            this.bnModTRA.Location = new System.Drawing.Point( 8, 376);
            this.bnModTRA.Name = "bnModTRA";
            this.bnModTRA.Size = new System.Drawing.Size(110, 20);
            this.bnModTRA.TabIndex = 28;
            this.bnModTRA.Text = "Modulate RTCH";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point( 112, 74);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 16);
            this.label8.TabIndex = 30;
            this.label8.Text = "DRC Length";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point( 112, 122);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 16);
            this.label9.TabIndex = 31;
            this.label9.Text = "DRC CH Gain";
            // 
            // txtModTRAdrcGain
            // 
            this.txtModTRAdrcGain.Location = new System.Drawing.Point( 8, 120);
            this.txtModTRAdrcGain.Name = "txtModTRAdrcGain";
            this.txtModTRAdrcGain.TabIndex = 4;
            this.txtModTRAdrcGain.Text = "";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point( 112, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 16);
            this.label10.TabIndex = 29;
            this.label10.Text = "DRC Cover";
            // 
            // txtModTRAdrcCover
            // 
            this.txtModTRAdrcCover.Location = new System.Drawing.Point( 8, 48);
            this.txtModTRAdrcCover.Name = "txtModTRAdrcCover";
            this.txtModTRAdrcCover.TabIndex = 1;
            this.txtModTRAdrcCover.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point( 112, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 16);
            this.label11.TabIndex = 28;
            this.label11.Text = "DRC Value";
            // 
            // txtModTRAdrcValue
            // 
            this.txtModTRAdrcValue.Location = new System.Drawing.Point( 8, 24);
            this.txtModTRAdrcValue.Name = "txtModTRAdrcValue";
            this.txtModTRAdrcValue.TabIndex = 0;
            this.txtModTRAdrcValue.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(312, 170);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(136, 16);
            this.label12.TabIndex = 45;
            this.label12.Text = "Gain Transition Point";
            // 
            // txtModTRAt2pPre
            // 
            this.txtModTRAt2pPre.Location = new System.Drawing.Point(208, 192);
            this.txtModTRAt2pPre.Name = "txtModTRAt2pPre";
            this.txtModTRAt2pPre.TabIndex = 20;
            this.txtModTRAt2pPre.Text = "";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(312, 122);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(104, 16);
            this.label13.TabIndex = 43;
            this.label13.Text = "RRI Payload";
            // 
            // txtModTRArriPayload
            // 
            this.txtModTRArriPayload.Location = new System.Drawing.Point(208, 120);
            this.txtModTRArriPayload.Name = "txtModTRArriPayload";
            this.txtModTRArriPayload.TabIndex = 17;
            this.txtModTRArriPayload.Text = "";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(312, 146);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(120, 16);
            this.label31.TabIndex = 44;
            this.label31.Text = "Hi Cap Lo Latency";
            // 
            // txtModTRAgainPoint
            // 
            this.txtModTRAgainPoint.Location = new System.Drawing.Point(208, 168);
            this.txtModTRAgainPoint.Name = "txtModTRAgainPoint";
            this.txtModTRAgainPoint.TabIndex = 19;
            this.txtModTRAgainPoint.Text = "";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point( 112, 194);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(80, 16);
            this.label33.TabIndex = 34;
            this.label33.Text = "DSC Length";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point( 112, 170);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(72, 16);
            this.label34.TabIndex = 33;
            this.label34.Text = "DSC Value";
            // 
            // txtModTRAdscValue
            // 
            this.txtModTRAdscValue.Location = new System.Drawing.Point( 8, 168);
            this.txtModTRAdscValue.Name = "txtModTRAdscValue";
            this.txtModTRAdscValue.TabIndex = 6;
            this.txtModTRAdscValue.Text = "";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point( 112, 146);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(88, 16);
            this.label35.TabIndex = 32;
            this.label35.Text = "ACK CH Gain";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label48);
            this.groupBox4.Controls.Add(this.txtDemFwddscValue);
            this.groupBox4.Controls.Add(this.txtDemFwdrabOffset);
            this.groupBox4.Controls.Add(this.cboDemFwdrabLength);
            this.groupBox4.Controls.Add(this.cboDemFwddrcLength);
            this.groupBox4.Controls.Add(this.cboDemFwddrcPeriod);
            this.groupBox4.Controls.Add(this.chkDemFwdarqEnable);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.txtDemFwddrcValue);
            this.groupBox4.Controls.Add(this.bnDemFwdWoRev);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.label43);
            this.groupBox4.Controls.Add(this.label44);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.txtDemFwdmacIndex);
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.txtDemFwddrcCover);
            this.groupBox4.Controls.Add(this.label47);
            this.groupBox4.Location = new System.Drawing.Point(288, 424);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(488, 184);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Forward Link Configuration";
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(112, 70);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(72, 16);
            this.label48.TabIndex = 12;
            this.label48.Text = "DSC Value";
            // 
            // txtDemFwddscValue
            // 
            this.txtDemFwddscValue.Location = new System.Drawing.Point(8, 68);
            this.txtDemFwddscValue.Name = "txtDemFwddscValue";
            this.txtDemFwddscValue.TabIndex = 2;
            this.txtDemFwddscValue.Text = "";
            // 
            // txtDemFwdrabOffset
            // 
            this.txtDemFwdrabOffset.Location = new System.Drawing.Point(200, 115);
            this.txtDemFwdrabOffset.Name = "txtDemFwdrabOffset";
            this.txtDemFwdrabOffset.TabIndex = 8;
            this.txtDemFwdrabOffset.Text = "";
            // 
            // cboDemFwdrabLength
            // 
            this.cboDemFwdrabLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDemFwdrabLength.Location = new System.Drawing.Point(200, 91);
            this.cboDemFwdrabLength.Name = "cboDemFwdrabLength";
            this.cboDemFwdrabLength.Size = new System.Drawing.Size(100, 21);
            this.cboDemFwdrabLength.TabIndex = 7;
            // 
            // cboDemFwddrcLength
            // 
            this.cboDemFwddrcLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDemFwddrcLength.Location = new System.Drawing.Point(200, 43);
            this.cboDemFwddrcLength.Name = "cboDemFwddrcLength";
            this.cboDemFwddrcLength.Size = new System.Drawing.Size(100, 21);
            this.cboDemFwddrcLength.TabIndex = 5;
            // 
            // cboDemFwddrcPeriod
            // 
            this.cboDemFwddrcPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDemFwddrcPeriod.Location = new System.Drawing.Point(200, 19);
            this.cboDemFwddrcPeriod.Name = "cboDemFwddrcPeriod";
            this.cboDemFwddrcPeriod.Size = new System.Drawing.Size(100, 21);
            this.cboDemFwddrcPeriod.TabIndex = 4;
            // 
            // chkDemFwdarqEnable
            // 
            this.chkDemFwdarqEnable.Location = new System.Drawing.Point(8, 92);
            this.chkDemFwdarqEnable.Name = "chkDemFwdarqEnable";
            this.chkDemFwdarqEnable.Size = new System.Drawing.Size(152, 20);
            this.chkDemFwdarqEnable.TabIndex = 3;
            this.chkDemFwdarqEnable.Text = "ARQ Enable";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(304, 21);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(112, 16);
            this.label38.TabIndex = 13;
            this.label38.Text = "DRC Lock Period";
            // 
            // txtDemFwddrcValue
            // 
            this.txtDemFwddrcValue.Location = new System.Drawing.Point(8, 19);
            this.txtDemFwddrcValue.Name = "txtDemFwddrcValue";
            this.txtDemFwddrcValue.TabIndex = 0;
            this.txtDemFwddrcValue.Text = "";
            // 
            // bnDemFwdWoRev
            // 
            this.bnDemFwdWoRev.Location = new System.Drawing.Point(8, 136);
            this.bnDemFwdWoRev.Name = "bnDemFwdWoRev";
            this.bnDemFwdWoRev.Size = new System.Drawing.Size(110, 20);
            this.bnDemFwdWoRev.TabIndex = 9;
            this.bnDemFwdWoRev.Text = "Demodulate FL";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(304, 117);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(120, 16);
            this.label42.TabIndex = 17;
            this.label42.Text = "RAB Offset";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(304, 93);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(120, 16);
            this.label43.TabIndex = 16;
            this.label43.Text = "RAB Length";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(304, 45);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(112, 16);
            this.label44.TabIndex = 14;
            this.label44.Text = "DRC Lock Length";
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(304, 69);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(136, 16);
            this.label45.TabIndex = 15;
            this.label45.Text = "MAC Index";
            // 
            // txtDemFwdmacIndex
            // 
            this.txtDemFwdmacIndex.Location = new System.Drawing.Point(200, 67);
            this.txtDemFwdmacIndex.Name = "txtDemFwdmacIndex";
            this.txtDemFwdmacIndex.TabIndex = 6;
            this.txtDemFwdmacIndex.Text = "";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(112, 46);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(80, 16);
            this.label46.TabIndex = 11;
            this.label46.Text = "DRC Cover";
            // 
            // txtDemFwddrcCover
            // 
            this.txtDemFwddrcCover.Location = new System.Drawing.Point(8, 44);
            this.txtDemFwddrcCover.Name = "txtDemFwddrcCover";
            this.txtDemFwddrcCover.TabIndex = 1;
            this.txtDemFwddrcCover.Text = "";
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(112, 21);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(80, 16);
            this.label47.TabIndex = 10;
            this.label47.Text = "DRC Value";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.bnLoadDefault);
            this.groupBox11.Location = new System.Drawing.Point(8, 560);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(272, 48);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Restore Default Values";
            // 
            // bnLoadDefault
            // 
            this.bnLoadDefault.Location = new System.Drawing.Point( 8, 19);
            this.bnLoadDefault.Name = "bnLoadDefault";
            this.bnLoadDefault.Size = new System.Drawing.Size(110, 20);
            this.bnLoadDefault.TabIndex = 0;
            this.bnLoadDefault.Text = "Restore Defaults";
            // 
            // pageEVDORevA
            // 
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "pageEVDORevA";
            this.Size = new System.Drawing.Size(784, 616);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #endregion
    }   // pageEVDORevA
} // QRCT.GUI
