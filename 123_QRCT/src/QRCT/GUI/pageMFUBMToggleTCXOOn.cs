/*
 * Shows a single button bound to one action that takes no inputs, so the call is described only by
 * its API name and brief description. No control is added to the control table here because the
 * page has no input control.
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
    public class pageMFUBMToggleTCXOOn : genericTestApi
    {
        private System.Windows.Forms.Button bnToggleTCXOOn;
        private System.ComponentModel.IContainer components = null;

        public pageMFUBMToggleTCXOOn()
        {
            // This creates bnToggleTCXOOn, which Actions2Button receives as its target.
            InitializeComponent();

            testApiTitle = "Toggle TCXO On";

            // No addInput call follows, so the action carries no inputs from this page.
            ftmAction iaction = new ftmAction(this);

            iaction.apiTestName = "QLIB_FTM_UBM_MF_TOGGLE_TCXO_ON";
            iaction.testBriefDesp = "Pulse the MBP TCXO";

            ArrayList actionList = new ArrayList();

            actionList.Add(iaction);

            Actions2Button(actionList, bnToggleTCXOOn);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, and the base call
            // always follows.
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
            this.bnToggleTCXOOn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bnToggleTCXOOn
            // 
            this.bnToggleTCXOOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnToggleTCXOOn.Location = new System.Drawing.Point(8, 8);
            this.bnToggleTCXOOn.Name = "bnToggleTCXOOn";
            this.bnToggleTCXOOn.Size = new System.Drawing.Size(110, 20);
            this.bnToggleTCXOOn.TabIndex = 6;
            this.bnToggleTCXOOn.Text = "Toggle TCXO On";
            // 
            // pageMFUBMToggleTCXOOn
            // 
            this.Controls.Add(this.bnToggleTCXOOn);
            this.Name = "pageMFUBMToggleTCXOOn";
            this.Size = new System.Drawing.Size(208, 32);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
