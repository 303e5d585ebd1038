/*
 * Shows one drop-down for disabling or enabling the LNA and attaches one action whose single input
 * is the drop-down's selected byte. Setup follows a fixed order: designer init, control-table
 * registration by Name, tooltip, list binding, then the action bound to the drop-down itself
 * rather than to a button.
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
    public class pageMFUBMSetLNA : genericTestApi
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboSetLNA;
        private System.ComponentModel.IContainer components = null;

        public pageMFUBMSetLNA()
        {
            // This creates cboSetLNA, and every later line needs it to be non-null.
            InitializeComponent();

            testApiTitle = "Set LNA";

            ctrlTable.Add(cboSetLNA.Name, cboSetLNA);

            apiToolTip.SetToolTip(cboSetLNA, "The LNA Selection");

            ArrayList imode = new ArrayList();
            // The blank first entry holds an empty string rather than a byte, while "Disable" maps
            // to 0 and "Enable" to 1, both bytes to fit FTM_UCHAR.
            imode.Add(new CFtmDataPair("", ""));
            imode.Add(new CFtmDataPair("Disable", (byte)0));
            imode.Add(new CFtmDataPair("Enable", (byte)1));
            ComboDataBind(cboSetLNA, imode);

            ftmAction iaction = new ftmAction(this);
            // The action keeps a reference to this page, and its only input reads cboSetLNA.
            ftmCtrlData ictrl = new ftmCtrlData(cboSetLNA, FTMDATASIZE.FTM_UCHAR);

            iaction.addInput(ictrl);

            iaction.apiTestName = "QLIB_FTM_UBM_MF_SET_LNA";
            iaction.testBriefDesp = "LNA Select";

            ArrayList actionList = new ArrayList();

            actionList.Add(iaction);

            Actions2ComboBox(actionList, cboSetLNA);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, and the base class
            // always gets the call.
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
            this.label2 = new System.Windows.Forms.Label();
            this.cboSetLNA = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "LNA State";
            // 
            // cboSetLNA
            // 
            this.cboSetLNA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSetLNA.Location = new System.Drawing.Point(8, 8);
            this.cboSetLNA.Name = "cboSetLNA";
            this.cboSetLNA.Size = new System.Drawing.Size(100, 21);
            this.cboSetLNA.TabIndex = 7;
            // 
            // pageMFUBMSetLNA
            // 
            this.Controls.Add(this.cboSetLNA);
            this.Controls.Add(this.label2);
            this.Name = "pageMFUBMSetLNA";
            this.Size = new System.Drawing.Size(208, 32);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
