/*
 * Offers a band drop-down with a single entry and a button that fires one action, passing the
 * selected band as a ushort input. The drop-down is registered in the inherited control table by
 * Name, bound to its one-item list and wrapped as the action's only input. The action list is then
 * attached to the button.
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
    public class pageMFWriteCalToNV : genericTestApi
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bnWriteCalToNV;
        private System.Windows.Forms.ComboBox cboWriteNvBand;
        private System.ComponentModel.IContainer components = null;

        public pageMFWriteCalToNV()
        {
            // This creates cboWriteNvBand and bnWriteCalToNV, both used below.
            InitializeComponent();

            testApiTitle = "Write Cal to NV";

            ctrlTable.Add(cboWriteNvBand.Name, cboWriteNvBand);

            ArrayList imode = new ArrayList();

            // Unlike the other pages, no blank first entry is added, so the list holds only
            // "700Mhz" with value (ushort)0.
            imode.Add(new CFtmDataPair("700Mhz", (ushort)(0)));
            ComboDataBind(cboWriteNvBand, imode);

            ftmAction iaction = new ftmAction(this);
            // FTM_USHORT matches the ushort stored in the single list entry.
            ftmCtrlData ictrl = new ftmCtrlData(cboWriteNvBand, FTMDATASIZE.FTM_USHORT);

            iaction.addInput(ictrl);

            iaction.apiTestName = "QLIB_FTM_MF_WRITE_CAL_DATA";
            iaction.testBriefDesp = "Store the current state of the RF Calibration to NV";

            ArrayList actionList = new ArrayList();

            actionList.Add(iaction);

            Actions2Button(actionList, bnWriteCalToNV);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, and base disposal runs in every
            // case.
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
            this.bnWriteCalToNV = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cboWriteNvBand = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // bnWriteCalToNV
            // 
            this.bnWriteCalToNV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnWriteCalToNV.Location = new System.Drawing.Point(8, 32);
            this.bnWriteCalToNV.Name = "bnWriteCalToNV";
            this.bnWriteCalToNV.Size = new System.Drawing.Size(110, 20);
            this.bnWriteCalToNV.TabIndex = 1;
            this.bnWriteCalToNV.Text = "Write Cal To NV";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Band";
            // 
            // cboWriteNvBand
            // 
            this.cboWriteNvBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWriteNvBand.Location = new System.Drawing.Point(8, 8);
            this.cboWriteNvBand.Name = "cboWriteNvBand";
            this.cboWriteNvBand.Size = new System.Drawing.Size(100, 21);
            this.cboWriteNvBand.TabIndex = 3;
            // 
            // pageMFWriteCalToNV
            // 
            this.Controls.Add(this.cboWriteNvBand);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bnWriteCalToNV);
            this.Name = "pageMFWriteCalToNV";
            this.Size = new System.Drawing.Size(144, 56);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
