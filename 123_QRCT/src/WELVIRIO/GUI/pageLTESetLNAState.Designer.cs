using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class pageLTESetLNAState : genericTestApi
    {
        public pageLTESetLNAState()
        {
            InitializeComponent();
        }

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = title + "Set LNA State based on expected DL Level";

            ftmValueData modeValue = new ftmValueData(modeID,FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeValue);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction actionSetLNAState = new ftmAction(this);
            actionSetLNAState.apiTestName = "QLIB_FTM_LTE_SET_LNA_STATE_DBM";
            ftmCtrlData cntrlDataExpDLLevel = new ftmCtrlData(txtExp_DL_Level, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData cntrlDataLNAState = new ftmCtrlData(txtBoxValueLNAState,FTMDATASIZE.FTM_UCHAR);
            actionSetLNAState.addInput(cntrlDataExpDLLevel);
            actionSetLNAState.addOutput(cntrlDataLNAState);
            actionSetLNAState.testBriefDesp = "Set LNA State";
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add(modeAction);
            list.Add(actionSetLNAState);
            Actions2Button(list, bnSetLNAState);
        }
        private Label labelExpDLLevel;
        private TextBox txtBoxValueLNAState;
        private Label labelLNAState;
        private TextBox txtExp_DL_Level;
        private Button bnSetLNAState;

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
            this.bnSetLNAState = new System.Windows.Forms.Button();
            this.txtExp_DL_Level = new System.Windows.Forms.TextBox();
            this.txtBoxValueLNAState = new System.Windows.Forms.TextBox();
            this.labelLNAState = new System.Windows.Forms.Label();
            this.labelExpDLLevel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bnSetLNAState
            // 
            this.bnSetLNAState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetLNAState.Location = new System.Drawing.Point(219, 17);
            this.bnSetLNAState.Name = "bnSetLNAState";
            this.bnSetLNAState.Size = new System.Drawing.Size(88, 20);
            this.bnSetLNAState.TabIndex = 9;
            this.bnSetLNAState.Text = "Set LNA State";
            // 
            // txtExp_DL_Level
            // 
            this.txtExp_DL_Level.Location = new System.Drawing.Point(6, 6);
            this.txtExp_DL_Level.Name = "txtExp_DL_Level";
            this.txtExp_DL_Level.Size = new System.Drawing.Size(100, 20);
            this.txtExp_DL_Level.TabIndex = 8;
            // 
            // txtBoxValueLNAState
            // 
            this.txtBoxValueLNAState.BackColor = System.Drawing.SystemColors.Info;
            this.txtBoxValueLNAState.Enabled = false;
            this.txtBoxValueLNAState.Location = new System.Drawing.Point(6, 32);
            this.txtBoxValueLNAState.Name = "txtBoxValueLNAState";
            this.txtBoxValueLNAState.ReadOnly = true;
            this.txtBoxValueLNAState.Size = new System.Drawing.Size(100, 20);
            this.txtBoxValueLNAState.TabIndex = 6;
            this.txtBoxValueLNAState.TabStop = false;
            // 
            // labelLNAState
            // 
            this.labelLNAState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelLNAState.Location = new System.Drawing.Point(112, 33);
            this.labelLNAState.Name = "labelLNAState";
            this.labelLNAState.Size = new System.Drawing.Size(56, 16);
            this.labelLNAState.TabIndex = 7;
            this.labelLNAState.Text = "LNA State";
            this.labelLNAState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExpDLLevel
            // 
            this.labelExpDLLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelExpDLLevel.Location = new System.Drawing.Point(112, 6);
            this.labelExpDLLevel.Name = "labelExpDLLevel";
            this.labelExpDLLevel.Size = new System.Drawing.Size(101, 27);
            this.labelExpDLLevel.TabIndex = 5;
            this.labelExpDLLevel.Text = "Expected DL Level (dBm)";
            this.labelExpDLLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pageLTESetLNAState
            // 
            this.Controls.Add(this.bnSetLNAState);
            this.Controls.Add(this.txtExp_DL_Level);
            this.Controls.Add(this.txtBoxValueLNAState);
            this.Controls.Add(this.labelLNAState);
            this.Controls.Add(this.labelExpDLLevel);
            this.Name = "pageLTESetLNAState";
            this.Size = new System.Drawing.Size(313, 58);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
