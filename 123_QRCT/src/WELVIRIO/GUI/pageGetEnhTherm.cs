/*
 * Builds a page that reads a thermistor value, with a check box, a read-only value box and a Get
 * Therm button. AddActions is called after the constructor. It registers the check box and the
 * value box in ctrlTable under their designer names, then builds two actions. The first is a
 * set-mode step using the fixed modeID. The second is a read step that takes the check box as an
 * unsigned char input and writes its long output to the value box. Both actions go to
 * Actions2Button with the Get Therm button, in that order.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WELVIRIO.Controls;

namespace QRCT.GUI
{
	/// <summary>
	/// Testbrowser control for Get Therm button functionality.
	/// </summary>
    public class pageGetEnhTherm : genericTestApi
	{
        private System.Windows.Forms.TextBox txtTherm;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button bnGetTherm;
        private System.Windows.Forms.CheckBox chkApiVersion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        #region Actions
        /// <summary>
        /// Add actions 
        /// </summary>
        /// <param name="modeID">Mode id</param>
        /// <param name="title">Title</param>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			const string initFTM	= "QLIB_FTM_SET_MODE_ID";

			//SetMode
			ftmValueData	TxMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction	initFtm = new ftmAction(this);
			initFtm.addInput( TxMode);
			initFtm.apiTestName		= initFTM;
            
			// The title parameter is not used here, so this page's title is always "Get Therm",
			// whatever prefix the caller passes.
			testApiTitle = "Get Therm";

            ctrlTable.Add(this.chkApiVersion.Name, this.chkApiVersion);

            ctrlTable.Add(txtTherm.Name, txtTherm);

            ftmAction getTherm = new ftmAction(this);
            // The read step's API name is given inline, while the set-mode name comes from the
            // local constant above.
            getTherm.apiTestName = "QMCC_FTM_GET_THERM_Both";
            getTherm.testBriefDesp = "Gets the thermistor value";



            ftmCtrlData apiVer = new ftmCtrlData(chkApiVersion, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData therm = new ftmCtrlData(txtTherm, FTMDATASIZE.FTM_LONG);


            getTherm.addInput(apiVer);
            getTherm.addOutput(therm);


			// Add actions to layer.
			ArrayList actions = new ArrayList();
			actions.Add(initFtm);
            actions.Add(getTherm);

            Actions2Button(actions, bnGetTherm);
		}
		#endregion
		#region Standard Constructors and Destructors
		/// <summary>
		/// Zero-argument Constructor
		/// </summary>
        public pageGetEnhTherm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only when disposing explicitly; the base class is
			// disposed either way.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtTherm = new System.Windows.Forms.TextBox();
            this.bnGetTherm = new System.Windows.Forms.Button();
            this.chkApiVersion = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtTherm
            // 
            this.txtTherm.BackColor = System.Drawing.SystemColors.Info;
            this.txtTherm.Location = new System.Drawing.Point(8, 24);
            this.txtTherm.Name = "txtTherm";
            this.txtTherm.ReadOnly = true;
            this.txtTherm.TabIndex = 3;
            this.txtTherm.TabStop = false;
            this.txtTherm.Text = "";
            // 
            // bnGetTherm
            // 
            this.bnGetTherm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetTherm.Location = new System.Drawing.Point(8, 48);
            this.bnGetTherm.Name = "bnGetTherm";
            this.bnGetTherm.Size = new System.Drawing.Size(110, 20);
            this.bnGetTherm.TabIndex = 2;
            this.bnGetTherm.Text = "Get Therm";
            // 
            // chkApiVersion
            // 
            this.chkApiVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkApiVersion.Location = new System.Drawing.Point(8, 8);
            this.chkApiVersion.Name = "chkApiVersion";
            this.chkApiVersion.Size = new System.Drawing.Size(104, 11);
            this.chkApiVersion.TabIndex = 5;
            this.chkApiVersion.Text = "Enhanced Therm";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Therm Value";
            // 
            // pageGetEnhTherm
            // 
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkApiVersion);
            this.Controls.Add(this.txtTherm);
            this.Controls.Add(this.bnGetTherm);
            this.Name = "pageGetEnhTherm";
            this.Size = new System.Drawing.Size(216, 72);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
