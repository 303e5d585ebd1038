/*
 * Builds a one-control WCDMA page whose drop-down turns the secondary receive chain on or off.
 * After the constructor, AddActions fills the combo box from display/value pairs, registers it in
 * ctrlTable under its designer name, and hands a two-step list (mode ID, then the secondary-chain
 * request) to Actions2ComboBox instead of to a button.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELVIRIO;
using WELVIRIO.Exceptions;

namespace QRCT.GUI
{
	public class pageWCDMASetScndChain : genericTestApi
	{
		private System.Windows.Forms.ComboBox cboSndMode;
		private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;


		public pageWCDMASetScndChain()
		{
			InitializeComponent();
		}

    public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = "Set Secondary Chain";
			ArrayList modes = new ArrayList();
			// The blank first pair puts an empty entry ahead of Enable (FTM_ON) and Disable
			// (FTM_OFF).
			modes.Add(new CFtmDataPair("", ""));
			modes.Add(new CFtmDataPair("Enable", FTM_STATE.FTM_ON));
			modes.Add(new CFtmDataPair("Disable", FTM_STATE.FTM_OFF));
			// ValueMember and DisplayMember are set before DataSource so the binding already uses
			// them when the list is attached; they must match property names on the pair items.
			cboSndMode.ValueMember = "valueMember";
			cboSndMode.DisplayMember = "displayMember";
			cboSndMode.DataSource = modes;
			//add to control table
			ctrlTable.Add(cboSndMode.Name, cboSndMode);
			// Define Framework Test SDK Actions
			// Set mode first everytime
			ftmValueData setModeID = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction actModeID = new ftmAction(this);
			actModeID.addInput(setModeID);
			actModeID.apiTestName = "QLIB_FTM_SET_MODE_ID";

			// Set Secondary Chain
			ftmAction actSetMode = new ftmAction(this);
			actSetMode.apiTestName = "QLIB_FTM_SET_SECONDARY_CHAIN";
			// The combo box is read as an unsigned short and is the only input of the
			// secondary-chain request.
			ftmCtrlData setSndEnable = new ftmCtrlData(cboSndMode, FTMDATASIZE.FTM_USHORT);
			actSetMode.addInput(setSndEnable);
			actSetMode.testBriefDesp = "Enable/disable the secondary chain";
			
			// group actions
			ArrayList actGrpRandomSeq = new ArrayList();
			actGrpRandomSeq.Add(actModeID);
			actGrpRandomSeq.Add(actSetMode);
			Actions2ComboBox(actGrpRandomSeq, cboSndMode);

		} // end AddActions

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned in InitializeComponent, so this null check keeps
				// Dispose from failing.
				if (components != null) 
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
            this.cboSndMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboSndMode
            // 
            this.cboSndMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSndMode.ItemHeight = 13;
            this.cboSndMode.Location = new System.Drawing.Point(8, 8);
            this.cboSndMode.Name = "cboSndMode";
            this.cboSndMode.Size = new System.Drawing.Size(100, 21);
            this.cboSndMode.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Sec Chain";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageWCDMASetScndChain
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboSndMode);
            this.Name = "pageWCDMASetScndChain";
            this.Size = new System.Drawing.Size(184, 40);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
#endregion
