/*
 * Builds a page with one drop-down of gain states 0 to 6 and ties one action to it. The
 * constructor creates the controls and registers the drop-down in the inherited control table
 * under its Name. It then fills the drop-down with label/value pairs and wraps it as the
 * ushort-sized input of the set-gain-state action, which the base class attaches to the same
 * drop-down.
 */
#region Using directives

using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;

using QCAT;
using Microsoft.Win32;
using QCAT.SUPPORT;

using QLIB_TEST_API;
#endregion

namespace QRCT.GUI
{
    public class pageMFUBMSetGainState : genericTestApi
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboGainState;
        private System.ComponentModel.IContainer components = null;

        public pageMFUBMSetGainState()
        {
            // This must run first because it creates cboGainState, and every later line
            // dereferences that field.
            InitializeComponent();

            testApiTitle = "Set Gain State";

            ctrlTable.Add(cboGainState.Name, cboGainState);

            ArrayList imode = new ArrayList();
            // Index 0 is a blank entry whose value is an empty string, and each later index k+1
            // carries ushort k, so picking "3" at index 4 yields (ushort)3, matching the
            // FTM_USHORT size below.
            imode.Add(new CFtmDataPair("", ""));
            imode.Add(new CFtmDataPair("0 - highest", (ushort)0));
            imode.Add(new CFtmDataPair("1", (ushort)1));
            imode.Add(new CFtmDataPair("2", (ushort)2));
            imode.Add(new CFtmDataPair("3", (ushort)3));
            imode.Add(new CFtmDataPair("4", (ushort)4));
            imode.Add(new CFtmDataPair("5 - lowest (MBP2600)", (ushort)5));
            imode.Add(new CFtmDataPair("6 - lowest (MBP2700)", (ushort)6));
            ComboDataBind(cboGainState, imode);

            ftmAction iaction = new ftmAction(this);
            // The action's only input reads cboGainState as an FTM_USHORT value.
            ftmCtrlData ictrl = new ftmCtrlData(cboGainState, FTMDATASIZE.FTM_USHORT);

            iaction.addInput(ictrl);

            iaction.apiTestName = "QLIB_FTM_UBM_MF_SET_GAIN_STATE";
            iaction.testBriefDesp = "Set the gain state of the currently selected LNA";

            ArrayList actionList = new ArrayList();

            actionList.Add(iaction);

            Actions2ComboBox(actionList, cboGainState);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, not from a finalizer, while the
            // base call runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cboGainState = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Set Gain State";
            // 
            // cboGainState
            // 
            this.cboGainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGainState.Location = new System.Drawing.Point(8, 0);
            this.cboGainState.Name = "cboGainState";
            this.cboGainState.Size = new System.Drawing.Size(100, 21);
            this.cboGainState.TabIndex = 0;
            // 
            // pageMFUBMSetGainState
            // 
            this.Controls.Add(this.cboGainState);
            this.Controls.Add(this.label1);
            this.Name = "pageMFUBMSetGainState";
            this.Size = new System.Drawing.Size(184, 21);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
