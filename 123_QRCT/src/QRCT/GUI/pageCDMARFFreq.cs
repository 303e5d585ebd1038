/*
 * Sets the tracking LO adjust PDM and reads the RF synthesizer lock state through FTM actions tied
 * to two buttons. AddActions must be called after construction. It registers both text boxes in
 * ctrlTable and builds one set-mode action. Each button is passed to Actions2Button with a list
 * that places set-mode ahead of its own action. The set action takes its value from txtTRKLO, and
 * the get action sends its output to txtSyncState.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for pageCDMARFFreq.
    /// </summary>
    public class pageCDMARFFreq : genericTestApi
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private Button bnSetTRKLO;

        private Button bnGetSynth;
        private TextBox txtTRKLO;
        private TextBox txtSyncState;

        #region Constructors and destructor

        public pageCDMARFFreq()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion

        #region Methods



        /// <summary>
        /// Only visibility changes here, so the actions built by AddActions stay on bnSetTRKLO.
        /// </summary>
        public void DisableTRKLO()
        {
            txtTRKLO.Visible = false;
            bnSetTRKLO.Visible = false;

        }



        public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
        {
            testApiTitle = title + "RF State";
            // Each call to AddActions attaches this handler again.
            txtTRKLO.KeyPress += digitOnly_KeyPress;
            // The box is renamed before it goes into ctrlTable, so its key is "SynthState" rather
            // than its designer name, while txtTRKLO keeps the key "txtTRKLO".
            txtSyncState.Name = "SynthState";

            ctrlTable.Add(txtSyncState.Name, txtSyncState);

            ctrlTable.Add(txtTRKLO.Name, txtTRKLO);

            // Set mode
            ftmValueData fvalue1 = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction FTM_SET_MODE_ID = new ftmAction(this);
            FTM_SET_MODE_ID.addInput(fvalue1);
            FTM_SET_MODE_ID.apiTestName = "QLIB_FTM_SET_MODE_ID";

            // Set TRK LO adjust
            ftmAction FTM_SET_TRKLO = new ftmAction(this);
            FTM_SET_TRKLO.apiTestName = "QLIB_FTM_SET_PDM";

            ftmCtrlData fdata = new ftmCtrlData(txtTRKLO, FTMDATASIZE.FTM_USHORT);
            // The PDM type is added as the first input, ahead of the box value, and both are
            // unsigned shorts.
            ftmValueData fvalue2 = new ftmValueData(FTM_PDM_TYPE.WCDMA_TRK_LO_ADJUST, FTMDATASIZE.FTM_USHORT);
            FTM_SET_TRKLO.addInput(fvalue2);
            FTM_SET_TRKLO.addInput(fdata);
            FTM_SET_TRKLO.testBriefDesp = "Set the value of Trk Lo adjust PDM";

            ArrayList action1 = new ArrayList();
            action1.Add(FTM_SET_MODE_ID);
            action1.Add(FTM_SET_TRKLO);
            Actions2Button(action1, bnSetTRKLO);

            // Get synth state
            ftmAction FTM_GET_SYNTH_STATE = new ftmAction(this);
            // The result is shown as text, and the tooltip tells the user how to read 0 and 1.
            apiToolTip.SetToolTip(txtSyncState, "0: one or more out of lock, 1: all in lock");
            ftmCtrlData fdata2 = new ftmCtrlData(txtSyncState, FTMDATASIZE.FTM_STRING);
            FTM_GET_SYNTH_STATE.addOutput(fdata2);
            FTM_GET_SYNTH_STATE.apiTestName = "QLIB_FTM_GET_SYNTH_STATE";
            FTM_GET_SYNTH_STATE.testBriefDesp = "Get the lock state of the RF synthesizers";

            ArrayList action2 = new ArrayList();
            // The same FTM_SET_MODE_ID object is in both lists, so both buttons use the modeID
            // passed in.
            action2.Add(FTM_SET_MODE_ID);
            action2.Add(FTM_GET_SYNTH_STATE);
            Actions2Button(action2, bnGetSynth);

        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer creates it, so it is checked before it is
            // disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.bnGetSynth.TabIndex = 2;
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
            this.bnSetTRKLO.TabIndex = 1;
            this.bnSetTRKLO.Text = "Set TRK LO";
            // 
            // txtSyncState
            // 
            this.txtSyncState.BackColor = System.Drawing.SystemColors.Info;
            this.txtSyncState.Location = new System.Drawing.Point(8, 32);
            this.txtSyncState.Name = "txtSyncState";
            this.txtSyncState.ReadOnly = true;
            this.txtSyncState.TabIndex = 3;
            this.txtSyncState.TabStop = false;
            this.txtSyncState.Text = "";
            // 
            // pageCDMARFFreq
            // 
            this.Controls.Add(this.txtSyncState);
            this.Controls.Add(this.bnSetTRKLO);
            this.Controls.Add(this.txtTRKLO);
            this.Controls.Add(this.bnGetSynth);
            this.Name = "pageCDMARFFreq";
            this.Size = new System.Drawing.Size(232, 64);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
