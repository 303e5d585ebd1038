/*
 * Presents a drop-down for RF_ON inactive or active and binds one action to it, passing the
 * selected byte as the single input. The constructor builds the controls, records the drop-down in
 * the inherited control table by Name and sets its tooltip. It then loads the three choices and
 * hands the action list to the base class together with the same drop-down.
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
    public class pageMFUBMSetRFOn : genericTestApi
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboRFOnSelect;
        private System.ComponentModel.IContainer components = null;

        public pageMFUBMSetRFOn()
        {
            // This must precede the rest because cboRFOnSelect is null until this call.
            InitializeComponent();

            testApiTitle = "Set RF_ON";

            ctrlTable.Add(cboRFOnSelect.Name, cboRFOnSelect);

            apiToolTip.SetToolTip(cboRFOnSelect, "The RF_ON Selection");

            ArrayList imode = new ArrayList();
            // Index 0 is blank with an empty-string value, "Inactive" is byte 0 and "Active" is
            // byte 1, the width declared by FTM_UCHAR below.
            imode.Add(new CFtmDataPair("", ""));
            imode.Add(new CFtmDataPair("Inactive", (byte)0));
            imode.Add(new CFtmDataPair("Active", (byte)1));
            ComboDataBind(cboRFOnSelect, imode);

            // The action keeps a reference to this page, and its only input reads cboRFOnSelect.
            ftmAction iaction = new ftmAction(this);
            ftmCtrlData ictrl = new ftmCtrlData(cboRFOnSelect, FTMDATASIZE.FTM_UCHAR);

            iaction.addInput(ictrl);

            iaction.apiTestName = "QLIB_FTM_UBM_MF_SET_RF_ON";
            iaction.testBriefDesp = "RF_ON Select";

            ArrayList actionList = new ArrayList();

            actionList.Add(iaction);

            Actions2ComboBox(actionList, cboRFOnSelect);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true, while base disposal runs
            // either way.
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
            this.cboRFOnSelect = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "RF_ON State";
            // 
            // cboRFOnSelect
            // 
            this.cboRFOnSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRFOnSelect.Location = new System.Drawing.Point(8, 8);
            this.cboRFOnSelect.Name = "cboRFOnSelect";
            this.cboRFOnSelect.Size = new System.Drawing.Size(100, 21);
            this.cboRFOnSelect.TabIndex = 7;
            // 
            // pageMFUBMSetRFOn
            // 
            this.Controls.Add(this.cboRFOnSelect);
            this.Controls.Add(this.label2);
            this.Name = "pageMFUBMSetRFOn";
            this.Size = new System.Drawing.Size(208, 32);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
