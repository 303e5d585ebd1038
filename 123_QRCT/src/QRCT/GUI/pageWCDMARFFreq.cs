/*
 * Builds a small WCDMA test panel with two buttons, each wired to an ordered list of ftmAction
 * requests. AddActions must run after the constructor, because it registers the controls in
 * ctrlTable and binds the actions. The "Set TRK LO" list holds the mode-ID action and then a
 * tracking-LO PDM write read from txtTRKLO. The "Get Synth State" list holds the same mode-ID
 * action instance and then a synth lock query whose output is bound to txtSyncState.
 */
namespace QRCT.GUI
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections;

    /// <summary>
    /// Summary description for pageWCDMARFFreq.
    /// </summary>
    public class pageWCDMARFFreq : QRCT.GUI.genericTestApi
	{
        #region Component Designer generated code
        /// <summary>
        /// Holds the PDM value. It is registered in ctrlTable under its designer name "txtTRKLO"
        /// and is read as an unsigned short by the PDM action.
        /// </summary>
        private System.Windows.Forms.TextBox txtTRKLO;
        private System.Windows.Forms.Button bnSetTRKLO;
        /// <summary>
        /// Read-only output box for the synth lock result; it is renamed to "SynthState" before
        /// registration, so that is its ctrlTable key.
        /// </summary>
        private System.Windows.Forms.TextBox txtSyncState;
        private System.Windows.Forms.Button bnGetSynth;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Public Methods 

        public pageWCDMARFFreq()
        {
            InitializeComponent();
        }

        public void AddActions( QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = title + "RF State";

            this.txtTRKLO.KeyPress +=new KeyPressEventHandler(digitOnly_KeyPress);

            // The rename must come before ctrlTable.Add, because the key is taken from Name at the
            // moment of the call.
            txtSyncState.Name = "SynthState";
            ctrlTable.Add( this.txtSyncState.Name, txtSyncState);

            ctrlTable.Add( this.txtTRKLO.Name, txtTRKLO);
            
            //////////////////////////////////////////////////////////////////////////
            // Set_Mode_ID
            ftmValueData modeIDData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction setModeIDAction = new ftmAction(this);
            setModeIDAction.addInput(modeIDData);
            setModeIDAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            //////////////////////////////////////////////////////////////////////////
            // Set_PDM
            ftmAction setPDMAction = new ftmAction(this);
            setPDMAction.apiTestName = "QLIB_FTM_SET_PDM";

            ftmCtrlData dataTRKLO = new ftmCtrlData(txtTRKLO, FTMDATASIZE.FTM_USHORT);
            // The PDM type input is added before the value, so the request carries the type first
            // and the TRK LO value second.
            ftmValueData pdmType = new ftmValueData(FTM_PDM_TYPE.WCDMA_TRK_LO_ADJUST, FTMDATASIZE.FTM_USHORT);
            setPDMAction.addInput(pdmType);
            setPDMAction.addInput(dataTRKLO);
    
            setPDMAction.testBriefDesp = "Set the value of Trk Lo adjust PDM";
            
            // The mode-ID action goes first in the list, so the mode is set ahead of the PDM
            // write.
            ArrayList actionlist = new ArrayList();
            actionlist.Add(setModeIDAction);
            actionlist.Add(setPDMAction);
            Actions2Button(actionlist, bnSetTRKLO);

            //////////////////////////////////////////////////////////////////////////
            // Synth_State
            ftmAction synthStateApi = new ftmAction(this);
            this.apiToolTip.SetToolTip(this.txtSyncState, "0: one or more out of lock, 1: all in lock");
            ftmCtrlData synthState = new ftmCtrlData(txtSyncState, FTMDATASIZE.FTM_STRING);
            synthStateApi.addOutput(synthState);
            synthStateApi.apiTestName = "QLIB_FTM_GET_SYNTH_STATE";
            synthStateApi.testBriefDesp = "Get the lock state of the RF synthesizers";

            ArrayList synthActionList = new ArrayList();
            synthActionList.Add(setModeIDAction);
            synthActionList.Add(synthStateApi);
            Actions2Button(synthActionList, bnGetSynth);

        }
        #endregion

        #region Private Methods 

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit dispose with a non-null container; base
            // disposal runs in every case.
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnGetSynth = new System.Windows.Forms.Button();
            this.txtTRKLO = new System.Windows.Forms.TextBox();
            this.bnSetTRKLO = new System.Windows.Forms.Button();
            this.txtSyncState = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnGetSynth
            // 
            this.bnGetSynth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetSynth.Location = new System.Drawing.Point(112, 32);
            this.bnGetSynth.Name = "bnGetSynth";
            this.bnGetSynth.Size = new System.Drawing.Size(110, 20);
            this.bnGetSynth.TabIndex = 3;
            this.bnGetSynth.Text = "Get Synth State";
            // 
            // txtTRKLO
            // 
            this.txtTRKLO.BackColor = System.Drawing.SystemColors.Window;
            this.txtTRKLO.Location = new System.Drawing.Point(8, 8);
            this.txtTRKLO.Name = "txtTRKLO";
            this.txtTRKLO.TabIndex = 0;
            this.txtTRKLO.Text = "";
            // 
            // bnSetTRKLO
            // 
            this.bnSetTRKLO.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetTRKLO.Location = new System.Drawing.Point(112, 8);
            this.bnSetTRKLO.Name = "bnSetTRKLO";
            this.bnSetTRKLO.Size = new System.Drawing.Size(110, 20);
            this.bnSetTRKLO.TabIndex = 2;
            this.bnSetTRKLO.Text = "Set TRK LO";
            // 
            // txtSyncState
            // 
            this.txtSyncState.BackColor = System.Drawing.SystemColors.Info;
            this.txtSyncState.Location = new System.Drawing.Point(8, 32);
            this.txtSyncState.Name = "txtSyncState";
            this.txtSyncState.ReadOnly = true;
            this.txtSyncState.TabIndex = 1;
            this.txtSyncState.TabStop = false;
            this.txtSyncState.Text = "";
            // 
            // pageWCDMARFFreq
            // 
            this.Controls.Add(this.txtSyncState);
            this.Controls.Add(this.bnSetTRKLO);
            this.Controls.Add(this.txtTRKLO);
            this.Controls.Add(this.bnGetSynth);
            this.Name = "pageWCDMARFFreq";
            this.Size = new System.Drawing.Size(232, 64);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
