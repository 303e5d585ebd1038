using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class pageLTETxConfigure : genericTestApi
    {
        public pageLTETxConfigure()
        {
            InitializeComponent();
        }

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = title + "RF Frequency";

            ftmValueData modeValue = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeValue);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            //Modulation type
            {

                AddControl(cboModulationType, 0, "Modulation Type");
                ArrayList list = new ArrayList();
                list.Add(new CFtmDataPair("QPSK", E_LTE_QAM_TYPE.E_LTE_QAM_TYPE_QPSK));
                list.Add(new CFtmDataPair("16-QAM", E_LTE_QAM_TYPE.E_LTE_QAM_TYPE_16_QAM));
                list.Add(new CFtmDataPair("64-QAM", E_LTE_QAM_TYPE.E_LTE_QAM_TYPE_64_QAM));
                ComboDataBind(cboModulationType, list);

                ftmAction modulationTypeAction = new ftmAction(this);
                ftmCtrlData modulationTypeData = new ftmCtrlData(cboModulationType, FTMDATASIZE.FTM_UINT);
                modulationTypeAction.addInput(modulationTypeData);
                modulationTypeAction.apiTestName = "QLIB_FTM_LTE_SET_TX_MODULATION_TYPE";
                modulationTypeAction.testBriefDesp = "Set modulaton";


                ArrayList modulationBWList = new ArrayList();
                modulationBWList.Add(modeAction);
                modulationBWList.Add(modulationTypeAction);

                Actions2Control_OnEnter(modulationBWList, cboModulationType);
                Actions2ComboBox(modulationBWList, cboModulationType);
                
            }

            //Set Tx waveform
            {
                AddControl(cboSet_Tx_waveform, 0, "Tx waveform");
                AddControl(txtRBs_for_PUSCH, "0", "Number of RBs for PUSCH");
                AddControl(txtRBs_for_PUCCH, "0", "Number of RBs for PUCCH");
                AddControl(txt_iPUSCHStartRBIndex, "0", "PUSCH Start RB Index");

                ArrayList list = new ArrayList();
                list.Add(new CFtmDataPair("1MHz offset CW", QMSL_LTE_CW_WF.WAVEFORM_1MHz_OFFSET_CW_ISOLATED));
                list.Add(new CFtmDataPair("LTE PUSCH", QMSL_LTE_CW_WF.WAVEFORM_LTE_PUSCH));
                list.Add(new CFtmDataPair("LTE PUCCH", QMSL_LTE_CW_WF.WAVEFORM_LTE_PUCCH));
                list.Add(new CFtmDataPair("LTE PRACH", QMSL_LTE_CW_WF.WAVEFORM_LTE_PRACH));
                list.Add(new CFtmDataPair("LTE SRS", QMSL_LTE_CW_WF.WAVEFORM_LTE_SRS));
                list.Add(new CFtmDataPair("UpPTS", QMSL_LTE_CW_WF.WAVEFORM_LTE_UPPTS));
                ComboDataBind(cboSet_Tx_waveform, list);

                ftmAction modulationTypeAction = new ftmAction(this);
                ftmCtrlData TxWaveFormData = new ftmCtrlData(cboSet_Tx_waveform, FTMDATASIZE.FTM_UCHAR);
                ftmCtrlData TxRbPUSCHData = new ftmCtrlData(txtRBs_for_PUSCH, FTMDATASIZE.FTM_UCHAR);
                ftmCtrlData TxRbPUCCHData = new ftmCtrlData(txtRBs_for_PUCCH, FTMDATASIZE.FTM_UCHAR);
                ftmCtrlData iPUSCHStartRBIndexData = new ftmCtrlData(txt_iPUSCHStartRBIndex, FTMDATASIZE.FTM_UCHAR);
                modulationTypeAction.addInput(TxWaveFormData);
                modulationTypeAction.addInput(TxRbPUSCHData);
                modulationTypeAction.addInput(TxRbPUCCHData);
                modulationTypeAction.addInput(iPUSCHStartRBIndexData);
                modulationTypeAction.apiTestName = "QLIB_FTM_LTE_SET_TX_WAVEFORM";
                modulationTypeAction.testBriefDesp = "Sets transmit waveform type";

                ArrayList modulationHighBandList = new ArrayList();
                modulationHighBandList.Add(modeAction);
                modulationHighBandList.Add(modulationTypeAction);

                Actions2Button(modulationHighBandList, bnSetTx_waveform);
            }

            //Stop Tx Waveform
            {
                ftmAction tx_waveform_StopAction = new ftmAction(this);
                tx_waveform_StopAction.apiTestName = "QLIB_FTM_LTE_STOP_TX_WAVEFORM";
                tx_waveform_StopAction.testBriefDesp = "Stop LTE Tx waveform";

                ArrayList Tx_waveform_StopList = new ArrayList();
                Tx_waveform_StopList.Add(modeAction);
                Tx_waveform_StopList.Add(tx_waveform_StopAction);
                Actions2Button(Tx_waveform_StopList, bnStopTxWaveform);
            }

        }

        private GroupBox groupBoxRFModeChannel;
        private Button bnStopTxWaveform;
        private Button bnSetTx_waveform;
        private Label labelPUSCHStartRBIndex;
        private TextBox txt_iPUSCHStartRBIndex;
        private TextBox txtRBs_for_PUCCH;
        private TextBox txtRBs_for_PUSCH;
        private Label labelRBs_for_PUSCH;
        private Label labelRBs_for_PUCCH;
        private Label labelSet_Tx_waveform;
        private ComboBox cboSet_Tx_waveform;
        private ComboBox cboModulationType;
        private Label labelModulationType;

        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        
        private void InitializeComponent()
        {
            this.groupBoxRFModeChannel = new System.Windows.Forms.GroupBox();
            this.cboModulationType = new System.Windows.Forms.ComboBox();
            this.labelModulationType = new System.Windows.Forms.Label();
            this.labelSet_Tx_waveform = new System.Windows.Forms.Label();
            this.cboSet_Tx_waveform = new System.Windows.Forms.ComboBox();
            this.txtRBs_for_PUCCH = new System.Windows.Forms.TextBox();
            this.txtRBs_for_PUSCH = new System.Windows.Forms.TextBox();
            this.labelRBs_for_PUSCH = new System.Windows.Forms.Label();
            this.labelRBs_for_PUCCH = new System.Windows.Forms.Label();
            this.labelPUSCHStartRBIndex = new System.Windows.Forms.Label();
            this.txt_iPUSCHStartRBIndex = new System.Windows.Forms.TextBox();
            this.bnSetTx_waveform = new System.Windows.Forms.Button();
            this.bnStopTxWaveform = new System.Windows.Forms.Button();
            this.groupBoxRFModeChannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRFModeChannel
            // 
            this.groupBoxRFModeChannel.Controls.Add(this.bnStopTxWaveform);
            this.groupBoxRFModeChannel.Controls.Add(this.bnSetTx_waveform);
            this.groupBoxRFModeChannel.Controls.Add(this.labelPUSCHStartRBIndex);
            this.groupBoxRFModeChannel.Controls.Add(this.txt_iPUSCHStartRBIndex);
            this.groupBoxRFModeChannel.Controls.Add(this.txtRBs_for_PUCCH);
            this.groupBoxRFModeChannel.Controls.Add(this.txtRBs_for_PUSCH);
            this.groupBoxRFModeChannel.Controls.Add(this.labelRBs_for_PUSCH);
            this.groupBoxRFModeChannel.Controls.Add(this.labelRBs_for_PUCCH);
            this.groupBoxRFModeChannel.Controls.Add(this.labelSet_Tx_waveform);
            this.groupBoxRFModeChannel.Controls.Add(this.cboSet_Tx_waveform);
            this.groupBoxRFModeChannel.Controls.Add(this.cboModulationType);
            this.groupBoxRFModeChannel.Controls.Add(this.labelModulationType);
            this.groupBoxRFModeChannel.Location = new System.Drawing.Point(3, 3);
            this.groupBoxRFModeChannel.Name = "groupBoxRFModeChannel";
            this.groupBoxRFModeChannel.Size = new System.Drawing.Size(238, 195);
            this.groupBoxRFModeChannel.TabIndex = 115;
            this.groupBoxRFModeChannel.TabStop = false;
            this.groupBoxRFModeChannel.Text = "Tx Configuration";
            // 
            // cboModulationType
            // 
            this.cboModulationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModulationType.DropDownWidth = 100;
            this.cboModulationType.Location = new System.Drawing.Point(6, 19);
            this.cboModulationType.Name = "cboModulationType";
            this.cboModulationType.Size = new System.Drawing.Size(100, 21);
            this.cboModulationType.TabIndex = 116;
            this.cboModulationType.Tag = "1";
            // 
            // labelModulationType
            // 
            this.labelModulationType.Location = new System.Drawing.Point(112, 22);
            this.labelModulationType.Name = "labelModulationType";
            this.labelModulationType.Size = new System.Drawing.Size(80, 16);
            this.labelModulationType.TabIndex = 115;
            this.labelModulationType.Text = "Modulaton";
            // 
            // labelSet_Tx_waveform
            // 
            this.labelSet_Tx_waveform.Location = new System.Drawing.Point(110, 59);
            this.labelSet_Tx_waveform.Name = "labelSet_Tx_waveform";
            this.labelSet_Tx_waveform.Size = new System.Drawing.Size(72, 16);
            this.labelSet_Tx_waveform.TabIndex = 118;
            this.labelSet_Tx_waveform.Text = "Waveform";
            // 
            // cboSet_Tx_waveform
            // 
            this.cboSet_Tx_waveform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSet_Tx_waveform.DropDownWidth = 100;
            this.cboSet_Tx_waveform.Location = new System.Drawing.Point(6, 57);
            this.cboSet_Tx_waveform.Name = "cboSet_Tx_waveform";
            this.cboSet_Tx_waveform.Size = new System.Drawing.Size(100, 21);
            this.cboSet_Tx_waveform.TabIndex = 117;
            this.cboSet_Tx_waveform.Tag = "1";
            this.cboSet_Tx_waveform.SelectedIndexChanged += new System.EventHandler(this.cboSet_Tx_waveform_SelectedIndexChanged);
            // 
            // txtRBs_for_PUCCH
            // 
            this.txtRBs_for_PUCCH.Enabled = false;
            this.txtRBs_for_PUCCH.Location = new System.Drawing.Point(6, 110);
            this.txtRBs_for_PUCCH.Name = "txtRBs_for_PUCCH";
            this.txtRBs_for_PUCCH.Size = new System.Drawing.Size(100, 20);
            this.txtRBs_for_PUCCH.TabIndex = 120;
            this.txtRBs_for_PUCCH.TextChanged += new System.EventHandler(this.txtRBs_for_PUCCH_TextChanged);
            this.txtRBs_for_PUCCH.Leave += new System.EventHandler(this.txtRBs_for_PUCCH_Leave);
            // 
            // txtRBs_for_PUSCH
            // 
            this.txtRBs_for_PUSCH.Enabled = false;
            this.txtRBs_for_PUSCH.Location = new System.Drawing.Point(6, 84);
            this.txtRBs_for_PUSCH.Name = "txtRBs_for_PUSCH";
            this.txtRBs_for_PUSCH.Size = new System.Drawing.Size(100, 20);
            this.txtRBs_for_PUSCH.TabIndex = 119;
            this.txtRBs_for_PUSCH.TextChanged += new System.EventHandler(this.txtRBs_for_PUSCH_TextChanged);
            this.txtRBs_for_PUSCH.Leave += new System.EventHandler(this.txtRBs_for_PUSCH_Leave);
            // 
            // labelRBs_for_PUSCH
            // 
            this.labelRBs_for_PUSCH.Location = new System.Drawing.Point(110, 86);
            this.labelRBs_for_PUSCH.Name = "labelRBs_for_PUSCH";
            this.labelRBs_for_PUSCH.Size = new System.Drawing.Size(80, 16);
            this.labelRBs_for_PUSCH.TabIndex = 121;
            this.labelRBs_for_PUSCH.Text = "PUSCH RBs";
            // 
            // labelRBs_for_PUCCH
            // 
            this.labelRBs_for_PUCCH.Location = new System.Drawing.Point(110, 112);
            this.labelRBs_for_PUCCH.Name = "labelRBs_for_PUCCH";
            this.labelRBs_for_PUCCH.Size = new System.Drawing.Size(88, 16);
            this.labelRBs_for_PUCCH.TabIndex = 122;
            this.labelRBs_for_PUCCH.Text = "PUCCH RBs";
            // 
            // labelPUSCHStartRBIndex
            // 
            this.labelPUSCHStartRBIndex.Location = new System.Drawing.Point(110, 136);
            this.labelPUSCHStartRBIndex.Name = "labelPUSCHStartRBIndex";
            this.labelPUSCHStartRBIndex.Size = new System.Drawing.Size(118, 16);
            this.labelPUSCHStartRBIndex.TabIndex = 124;
            this.labelPUSCHStartRBIndex.Text = "PUSCH Start RB Index";
            // 
            // txt_iPUSCHStartRBIndex
            // 
            this.txt_iPUSCHStartRBIndex.Enabled = false;
            this.txt_iPUSCHStartRBIndex.Location = new System.Drawing.Point(6, 136);
            this.txt_iPUSCHStartRBIndex.Name = "txt_iPUSCHStartRBIndex";
            this.txt_iPUSCHStartRBIndex.Size = new System.Drawing.Size(100, 20);
            this.txt_iPUSCHStartRBIndex.TabIndex = 123;
            this.txt_iPUSCHStartRBIndex.TextChanged += new System.EventHandler(this.txt_iPUSCHStartRBIndex_TextChanged);
            this.txt_iPUSCHStartRBIndex.Leave += new System.EventHandler(this.txt_iPUSCHStartRBIndex_Leave);
            // 
            // bnSetTx_waveform
            // 
            this.bnSetTx_waveform.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetTx_waveform.Location = new System.Drawing.Point(6, 172);
            this.bnSetTx_waveform.Name = "bnSetTx_waveform";
            this.bnSetTx_waveform.Size = new System.Drawing.Size(110, 20);
            this.bnSetTx_waveform.TabIndex = 125;
            this.bnSetTx_waveform.Text = "Set Tx Waveform";
            this.bnSetTx_waveform.Click += new System.EventHandler(this.bnSetTx_waveform_Click);
            // 
            // bnStopTxWaveform
            // 
            this.bnStopTxWaveform.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStopTxWaveform.Location = new System.Drawing.Point(122, 172);
            this.bnStopTxWaveform.Name = "bnStopTxWaveform";
            this.bnStopTxWaveform.Size = new System.Drawing.Size(110, 20);
            this.bnStopTxWaveform.TabIndex = 126;
            this.bnStopTxWaveform.Text = "Stop Tx Waveform";
            this.bnStopTxWaveform.Click += new System.EventHandler(this.bnStopTxWaveform_Click);
            // 
            // pageLTETxConfigure
            // 
            this.Controls.Add(this.groupBoxRFModeChannel);
            this.Name = "pageLTETxConfigure";
            this.Size = new System.Drawing.Size(245, 201);
            this.Tag = "";
            this.groupBoxRFModeChannel.ResumeLayout(false);
            this.groupBoxRFModeChannel.PerformLayout();
            this.ResumeLayout(false);

        }

        private void cboSet_Tx_waveform_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSet_Tx_waveform.SelectedIndex == 0)
            {
                txtRBs_for_PUCCH.Enabled = false;
                txtRBs_for_PUSCH.Enabled = false;
                txt_iPUSCHStartRBIndex.Enabled = false;
            }
            else
            {
                txtRBs_for_PUCCH.Enabled = true;
                txtRBs_for_PUSCH.Enabled = true;
                txt_iPUSCHStartRBIndex.Enabled = true;
            }
        }
      
        private void txtRBs_for_PUSCH_Leave(object sender, EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, 0, 100);
        }

        private void txtRBs_for_PUCCH_Leave(object sender, EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, 0, 12);
        }
        private void txt_iPUSCHStartRBIndex_Leave(object sender, EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, 0, 255);
        }

        private void txt_iPUSCHStartRBIndex_TextChanged(object sender, EventArgs e)
        {

        }

        private void bnStopTxWaveform_Click(object sender, EventArgs e)
        {

        }

        private void bnSetTx_waveform_Click(object sender, EventArgs e)
        {

        }

        private void txtRBs_for_PUSCH_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRBs_for_PUCCH_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
