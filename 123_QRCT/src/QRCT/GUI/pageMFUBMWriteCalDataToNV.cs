/*
 * Collects two choices, an item code and a gain state, and sends both as inputs of one action
 * fired from a button. Both drop-downs are registered in the inherited control table by Name and
 * bound to their own label/value lists. The action takes the item code first and the gain state
 * second, each declared with FTM_ULONG size.
 */
#region Using directives

using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms.Design;

using QCAT;
using Microsoft.Win32;
using QCAT.SUPPORT;

using QLIB_TEST_API;
#endregion

namespace QRCT.GUI
{
    public class pageMFUBMWriteCalDataToNV : genericTestApi
    {
        private System.Windows.Forms.Button bnUBMWriteCalDataToNV;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboItemCode;
        private System.Windows.Forms.ComboBox cboGainState;
        private System.ComponentModel.IContainer components = null;

        public pageMFUBMWriteCalDataToNV()
        {
            // This creates both combo boxes and the button, which the registration and binding
            // below dereference.
            InitializeComponent();

            testApiTitle = "Write Calibration Data To NV";

            ctrlTable.Add(cboItemCode.Name, cboItemCode);
            ctrlTable.Add(cboGainState.Name, cboGainState);

            ArrayList icode = new ArrayList();
            // In the item code list the blank entry has an empty-string value, "Cal. Channel List"
            // is 0 and "RSSI Cal. Points" is 1.
            icode.Add(new CFtmDataPair("", ""));
            icode.Add(new CFtmDataPair("Cal. Channel List", (ushort)0));
            icode.Add(new CFtmDataPair("RSSI Cal. Points", (ushort)1));
            ComboDataBind(cboItemCode, icode);

            ArrayList imodel = new ArrayList();
            // The blank gain entry carries (ushort)0, the same value as "0 - highest" at index 1,
            // whereas the blank item code entry carries an empty string, and indexes 2 to 7 carry
            // 1 to 6.
            imodel.Add(new CFtmDataPair("", (ushort)0));
            imodel.Add(new CFtmDataPair("0 - highest", (ushort)0));
            imodel.Add(new CFtmDataPair("1", (ushort)1));
            imodel.Add(new CFtmDataPair("2", (ushort)2));
            imodel.Add(new CFtmDataPair("3", (ushort)3));
            imodel.Add(new CFtmDataPair("4", (ushort)4));
            imodel.Add(new CFtmDataPair("5 - lowest (MBP2600)", (ushort)5));
            imodel.Add(new CFtmDataPair("6 - lowest (MBP2700)", (ushort)6));
            ComboDataBind(cboGainState, imodel);

            ftmAction iaction = new ftmAction(this);
            // Both inputs are declared FTM_ULONG while the list values are ushort, and the
            // addInput calls below put the item code before the gain state.
            ftmCtrlData ictrl = new ftmCtrlData(cboItemCode, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ictrl_gain = new ftmCtrlData(cboGainState, FTMDATASIZE.FTM_ULONG);

            iaction.addInput(ictrl);
            iaction.addInput(ictrl_gain);

            iaction.apiTestName = "QLIB_FTM_UBM_MF_WRITE_CAL_DATA_TO_NV";
            iaction.testBriefDesp = "Write the selected item to NV.";

            ArrayList actionList = new ArrayList();

            actionList.Add(iaction);

            Actions2Button(actionList, bnUBMWriteCalDataToNV);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Container disposal happens only on explicit disposal, and the base class is always
            // called.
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
            this.bnUBMWriteCalDataToNV = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboGainState = new System.Windows.Forms.ComboBox();
            this.cboItemCode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // bnUBMWriteCalDataToNV
            // 
            this.bnUBMWriteCalDataToNV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnUBMWriteCalDataToNV.Location = new System.Drawing.Point(8, 56);
            this.bnUBMWriteCalDataToNV.Name = "bnUBMWriteCalDataToNV";
            this.bnUBMWriteCalDataToNV.Size = new System.Drawing.Size(110, 20);
            this.bnUBMWriteCalDataToNV.TabIndex = 3;
            this.bnUBMWriteCalDataToNV.Text = "Write Cal Data to NV";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Gain State";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Item Code";
            // 
            // cboGainState
            // 
            this.cboGainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGainState.Location = new System.Drawing.Point(8, 32);
            this.cboGainState.Name = "cboGainState";
            this.cboGainState.Size = new System.Drawing.Size(100, 21);
            this.cboGainState.TabIndex = 0;
            // 
            // cboItemCode
            // 
            this.cboItemCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboItemCode.Location = new System.Drawing.Point(8, 8);
            this.cboItemCode.Name = "cboItemCode";
            this.cboItemCode.Size = new System.Drawing.Size(100, 21);
            this.cboItemCode.TabIndex = 6;
            // 
            // pageMFUBMWriteCalDataToNV
            // 
            this.Controls.Add(this.cboItemCode);
            this.Controls.Add(this.cboGainState);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnUBMWriteCalDataToNV);
            this.Name = "pageMFUBMWriteCalDataToNV";
            this.Size = new System.Drawing.Size(208, 80);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
