/*
 * Builds a small page with a read-only text box and a button for reading GSM RSSI. AddActions
 * queues two actions, setting the FTM mode to the given mode ID and then reading RSSI into the
 * text box, and passes that list to Actions2Button with the button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for QLIB_FTM_GET_RSSI.
    /// </summary>
    public class pageGSMGetRSSI : QRCT.GUI.genericTestApi
    {
        private System.Windows.Forms.TextBox txtBoxRSSI;
        private System.Windows.Forms.Button bnGetRSSI;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            //init FTM
            ftmValueData xmlInputValue = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            // The mode value goes in as FTM_UINT and is the only input of the set-mode action.
            ftmAction action0 = new ftmAction(this);
            action0.addInput(xmlInputValue);
            action0.apiTestName = "QLIB_FTM_SET_MODE_ID";

            this.testApiTitle = "Get RSSI";

            // Renames the box from the designer's txtBoxRSSI to RSSI, and that name becomes its
            // key in ctrlTable.
            this.txtBoxRSSI.Name = "RSSI";
            this.ctrlTable.Add(txtBoxRSSI.Name, this.txtBoxRSSI);

            ftmAction action1 = new ftmAction(this);
            // The RSSI result is typed FTM_ULONG and is written into this read-only box.
            ftmCtrlData modeOutputData = new ftmCtrlData(txtBoxRSSI, FTMDATASIZE.FTM_ULONG);
            action1.addOutput(modeOutputData);
            action1.apiTestName = "QLIB_FTM_GET_RSSI";
            action1.testBriefDesp = "Get raw RSSI";

            ArrayList actionArray = new ArrayList();

            // The list keeps the set-mode action ahead of the RSSI read.
            actionArray.Add(action0);
            actionArray.Add(action1);
           
            Actions2Button(actionArray, this.bnGetRSSI);
        }

        public pageGSMGetRSSI()
        {
            // This call is required by the Windows Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components field is initialized to null and never assigned in this class, so
                // the check avoids a null call.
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
            this.txtBoxRSSI = new System.Windows.Forms.TextBox();
            this.bnGetRSSI = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtBoxRSSI
            // 
            this.txtBoxRSSI.BackColor = System.Drawing.SystemColors.Info;
            this.txtBoxRSSI.Location = new System.Drawing.Point(8, 8);
            this.txtBoxRSSI.Name = "txtBoxRSSI";
            this.txtBoxRSSI.ReadOnly = true;
            this.txtBoxRSSI.TabIndex = 0;
            this.txtBoxRSSI.TabStop = false;
            this.txtBoxRSSI.Text = "";
            // 
            // bnGetRSSI
            // 
            this.bnGetRSSI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetRSSI.Location = new System.Drawing.Point(112, 8);
            this.bnGetRSSI.Name = "bnGetRSSI";
            this.bnGetRSSI.Size = new System.Drawing.Size(110, 20);
            this.bnGetRSSI.TabIndex = 1;
            this.bnGetRSSI.Text = "Get RSSI";
            // 
            // pageGSMGetRSSI
            // 
            this.Controls.Add(this.txtBoxRSSI);
            this.Controls.Add(this.bnGetRSSI);
            this.Name = "pageGSMGetRSSI";
            this.Size = new System.Drawing.Size(224, 40);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
