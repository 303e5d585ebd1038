using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class pageLTESetTDDParams : genericTestApi
    {
        public pageLTESetTDDParams()
        {
            InitializeComponent();
        }

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = title + "RF Frequency";

            ftmValueData modeValue = new ftmValueData(modeID,FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeValue);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";


            ftmAction actionSetTDDParam = new ftmAction(this);
            actionSetTDDParam.apiTestName = "QLIB_FTM_LTE_SET_TDD_PARAMS";
            actionSetTDDParam.testBriefDesp = "Sets TDD UL/DL configruation for TDD Burst mode";
            ftmCtrlData cntrlDataULConfiguration = new ftmCtrlData(txtULConfig, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData cntrlDataBurstContTX = new ftmCtrlData(txtBurstContTx, FTMDATASIZE.FTM_CHAR);
            actionSetTDDParam.addInput(cntrlDataULConfiguration);
            actionSetTDDParam.addInput(cntrlDataBurstContTX);

            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add(modeAction);                      
            list.Add(actionSetTDDParam);
            Actions2Button(list, bnSetTDDParams);

        }
        private GroupBox groupBoxSetTDDParams;
        private Button bnSetTDDParams;
        private Label labelBurstContTx;
        private TextBox txtBurstContTx;
        private TextBox txtULConfig;
        private Label labelULConfig;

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
            this.groupBoxSetTDDParams = new System.Windows.Forms.GroupBox();
            this.bnSetTDDParams = new System.Windows.Forms.Button();
            this.labelBurstContTx = new System.Windows.Forms.Label();
            this.txtBurstContTx = new System.Windows.Forms.TextBox();
            this.txtULConfig = new System.Windows.Forms.TextBox();
            this.labelULConfig = new System.Windows.Forms.Label();
            this.groupBoxSetTDDParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetTDDParams
            // 
            this.groupBoxSetTDDParams.Controls.Add(this.bnSetTDDParams);
            this.groupBoxSetTDDParams.Controls.Add(this.labelBurstContTx);
            this.groupBoxSetTDDParams.Controls.Add(this.txtBurstContTx);
            this.groupBoxSetTDDParams.Controls.Add(this.txtULConfig);
            this.groupBoxSetTDDParams.Controls.Add(this.labelULConfig);
            this.groupBoxSetTDDParams.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSetTDDParams.Name = "groupBoxSetTDDParams";
            this.groupBoxSetTDDParams.Size = new System.Drawing.Size(238, 99);
            this.groupBoxSetTDDParams.TabIndex = 115;
            this.groupBoxSetTDDParams.TabStop = false;
            this.groupBoxSetTDDParams.Text = "Set TDD Params";
            // 
            // bnSetTDDParams
            // 
            this.bnSetTDDParams.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetTDDParams.Location = new System.Drawing.Point(54, 71);
            this.bnSetTDDParams.Name = "bnSetTDDParams";
            this.bnSetTDDParams.Size = new System.Drawing.Size(110, 20);
            this.bnSetTDDParams.TabIndex = 125;
            this.bnSetTDDParams.Text = "Set TDD Params";
            // 
            // labelBurstContTx
            // 
            this.labelBurstContTx.Location = new System.Drawing.Point(110, 45);
            this.labelBurstContTx.Name = "labelBurstContTx";
            this.labelBurstContTx.Size = new System.Drawing.Size(118, 16);
            this.labelBurstContTx.TabIndex = 124;
            this.labelBurstContTx.Text = "Burst/Continuous Tx";
            // 
            // txtBurstContTx
            // 
            this.txtBurstContTx.Location = new System.Drawing.Point(6, 45);
            this.txtBurstContTx.Name = "txtBurstContTx";
            this.txtBurstContTx.Size = new System.Drawing.Size(100, 20);
            this.txtBurstContTx.TabIndex = 123;
            // 
            // txtULConfig
            // 
            this.txtULConfig.Location = new System.Drawing.Point(6, 19);
            this.txtULConfig.Name = "txtULConfig";
            this.txtULConfig.Size = new System.Drawing.Size(100, 20);
            this.txtULConfig.TabIndex = 120;
            // 
            // labelULConfig
            // 
            this.labelULConfig.Location = new System.Drawing.Point(110, 21);
            this.labelULConfig.Name = "labelULConfig";
            this.labelULConfig.Size = new System.Drawing.Size(88, 16);
            this.labelULConfig.TabIndex = 122;
            this.labelULConfig.Text = "UL Config";
            // 
            // pageLTESetTDDParams
            // 
            this.Controls.Add(this.groupBoxSetTDDParams);
            this.Name = "pageLTESetTDDParams";
            this.Size = new System.Drawing.Size(245, 104);
            this.Tag = "";
            this.groupBoxSetTDDParams.ResumeLayout(false);
            this.groupBoxSetTDDParams.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
