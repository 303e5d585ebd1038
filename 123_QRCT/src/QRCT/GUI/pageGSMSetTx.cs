/*
 * Builds a GSM transmit page whose two buttons send one shared set of parameters: slot number,
 * data source, TSC index, burst count and the infinite-burst check box. The data-source combo is
 * bound to pairs of display text and FTM_GSM_TX_DATA_SOURCE values. Each button runs the
 * mode-setting action first, then either the continuous transmit API or the burst transmit API,
 * with the same five inputs. This class contains its own layout code and Dispose. AddActions must
 * run after the constructor's InitializeComponent.
 */
namespace QRCT.GUI
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using QRCT.GUI;

    public class pageGSMSetTx : genericTestApi
    {
        private System.Windows.Forms.TextBox txtSlotNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTSCIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboDataSource;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBurstNum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkBurstDuration;
        private System.Windows.Forms.Button bnSetTxCont;
        private System.Windows.Forms.Button bnSetTxBurst;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            // Need to set mode first
            ftmValueData modeData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction setModeAction = new ftmAction(this);
            setModeAction.addInput(modeData);
            setModeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            testApiTitle = "Set Tx";

            ArrayList dataSourceList = new ArrayList();
            // Each pair shows a label and carries an enum value. Because the combo is a
            // DropDownList, only these four sources can be chosen. Once the list is bound, the
            // first entry, Random Data, starts out selected.
            dataSourceList.Add(new CFtmDataPair("Random Data", FTM_GSM_TX_DATA_SOURCE.TX_DATA_SOURCE_PSDRND));
            dataSourceList.Add(new CFtmDataPair("Tone", FTM_GSM_TX_DATA_SOURCE.TX_DATA_SOURCE_TONE));
            dataSourceList.Add(new CFtmDataPair("Buffer Data", FTM_GSM_TX_DATA_SOURCE.TX_DATA_SOURCE_BUFFER));
            dataSourceList.Add(new CFtmDataPair("Two Tone", FTM_GSM_TX_DATA_SOURCE.TX_DATA_SOURCE_TWOTONE));
            this.cboDataSource.ValueMember = "valueMember";
            this.cboDataSource.DisplayMember = "displayMember";
            this.cboDataSource.DataSource = dataSourceList;

            // Set up the (name, control) pair so we can use 
            //  control name to find control in genericAPI
            this.ctrlTable.Add(this.txtBurstNum.Name, this.txtBurstNum);
            this.ctrlTable.Add(this.txtSlotNumber.Name, this.txtSlotNumber);
            this.ctrlTable.Add(this.txtTSCIndex.Name, this.txtTSCIndex);
            this.ctrlTable.Add(this.cboDataSource.Name, this.cboDataSource);
            this.ctrlTable.Add(this.chkBurstDuration.Name, this.chkBurstDuration);

            // Continous Tx Action
            ftmAction contTxAction = new ftmAction(this);
            contTxAction.apiTestName = "QLIB_FTM_SET_TRANSMIT_CONT";
            contTxAction.testBriefDesp = "Configure transmit parameters to perform a continuous transmit operation.";

            // Sizes: slot number and TSC index are one unsigned byte each, the data source is a
            // short, the burst count is an unsigned long, and the check box is one unsigned byte.
            ftmCtrlData slotNumberData = new ftmCtrlData(this.txtSlotNumber, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData dataSourceData = new ftmCtrlData(this.cboDataSource, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData tscIndexData = new ftmCtrlData(this.txtTSCIndex, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData burstNumData = new ftmCtrlData(this.txtBurstNum, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData burstDurationData = new ftmCtrlData(this.chkBurstDuration, FTMDATASIZE.FTM_UCHAR);

            // The burst action below takes these same five objects in the same order. Change both
            // lists together so the two buttons keep sending matching inputs.
            contTxAction.addInput(slotNumberData);
            contTxAction.addInput(dataSourceData);
            contTxAction.addInput(tscIndexData);
            contTxAction.addInput(burstNumData);
            contTxAction.addInput(burstDurationData);

            ArrayList actionList = new ArrayList();
            actionList.Add(setModeAction);
            actionList.Add(contTxAction);
            this.Actions2Button(actionList, this.bnSetTxCont);

            // Burst Tx Action
            ftmAction burstTxAction = new ftmAction(this);
            burstTxAction.apiTestName = "QLIB_FTM_SET_TRANSMIT_BURST";
            burstTxAction.testBriefDesp = "Configure parameters associated with a Tx burst";
            burstTxAction.addInput(slotNumberData);
            burstTxAction.addInput(dataSourceData);
            burstTxAction.addInput(tscIndexData);
            burstTxAction.addInput(burstNumData);
            burstTxAction.addInput(burstDurationData);

            // A new list keeps the burst chain apart from the ArrayList already passed with
            // bnSetTxCont, while setModeAction stays shared.
            actionList = new ArrayList();
            actionList.Add(setModeAction);
            actionList.Add(burstTxAction);
            this.Actions2Button(actionList, this.bnSetTxBurst);
        }

        #region Constructor
        /// <summary>
        /// InitializeComponent creates every control field. If AddActions ran before it, it would
        /// dereference null fields.
        /// </summary>
        public pageGSMSetTx()
        {
            InitializeComponent();
        }

        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, as on a finalizer call, only the base cleanup runs and the
            // container is left untouched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// All three text boxes start empty and the check box starts unchecked. Unlike the receive
        /// page's slot box, there is no default slot, TSC index or burst count.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSlotNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTSCIndex = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboDataSource = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBurstNum = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.bnSetTxCont = new System.Windows.Forms.Button();
            this.chkBurstDuration = new System.Windows.Forms.CheckBox();
            this.bnSetTxBurst = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtSlotNumber
            // 
            this.txtSlotNumber.Location = new System.Drawing.Point(8, 8);
            this.txtSlotNumber.Name = "txtSlotNumber";
            this.txtSlotNumber.TabIndex = 0;
            this.txtSlotNumber.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Slot Number";
            // 
            // txtTSCIndex
            // 
            this.txtTSCIndex.Location = new System.Drawing.Point(8, 32);
            this.txtTSCIndex.Name = "txtTSCIndex";
            this.txtTSCIndex.TabIndex = 1;
            this.txtTSCIndex.Text = "";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "TSC Index";
            // 
            // cboDataSource
            // 
            this.cboDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataSource.Location = new System.Drawing.Point(8, 56);
            this.cboDataSource.Name = "cboDataSource";
            this.cboDataSource.Size = new System.Drawing.Size(100, 21);
            this.cboDataSource.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Data Source";
            // 
            // txtBurstNum
            // 
            this.txtBurstNum.Location = new System.Drawing.Point(8, 80);
            this.txtBurstNum.Name = "txtBurstNum";
            this.txtBurstNum.TabIndex = 3;
            this.txtBurstNum.Text = "";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Number of Burst";
            // 
            // bnSetTxCont
            // 
            this.bnSetTxCont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetTxCont.Location = new System.Drawing.Point(8, 128);
            this.bnSetTxCont.Name = "bnSetTxCont";
            this.bnSetTxCont.Size = new System.Drawing.Size(112, 20);
            this.bnSetTxCont.TabIndex = 5;
            this.bnSetTxCont.Text = "Set Tx Cont";
            // 
            // chkBurstDuration
            // 
            this.chkBurstDuration.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBurstDuration.Location = new System.Drawing.Point(8, 104);
            this.chkBurstDuration.Name = "chkBurstDuration";
            this.chkBurstDuration.Size = new System.Drawing.Size(104, 16);
            this.chkBurstDuration.TabIndex = 4;
            this.chkBurstDuration.Text = "Infinite Burst";
            // 
            // bnSetTxBurst
            // 
            this.bnSetTxBurst.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetTxBurst.Location = new System.Drawing.Point(8, 152);
            this.bnSetTxBurst.Name = "bnSetTxBurst";
            this.bnSetTxBurst.Size = new System.Drawing.Size(112, 20);
            this.bnSetTxBurst.TabIndex = 10;
            this.bnSetTxBurst.Text = "Set Tx Burst";
            // 
            // pageGSMSetTx
            // 
            this.Controls.Add(this.bnSetTxBurst);
            this.Controls.Add(this.chkBurstDuration);
            this.Controls.Add(this.bnSetTxCont);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBurstNum);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboDataSource);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTSCIndex);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSlotNumber);
            this.Name = "pageGSMSetTx";
            this.Size = new System.Drawing.Size(216, 176);
            this.ResumeLayout(false);

        }
        #endregion 
    }
}
