/*
 * Builds a panel with a drop-down of PA range settings whose selection drives the commands, with
 * no button involved. AddActions fills the combo box with label/value pairs and registers it. It
 * then binds a two-step list (set mode ID, then set PA range) to the combo box through
 * Actions2ComboBox. The selected item's value becomes the unsigned-short input of the PA range
 * command.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageSetTxPARange.
	/// </summary>
    public class pageSetTxPARange : QRCT.GUI.genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboBoxChoices;


		private void InitializeComponent()
		{
			this.cboBoxChoices = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cboBoxChoices
			// 
			this.cboBoxChoices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBoxChoices.Location = new System.Drawing.Point(8, 8);
			this.cboBoxChoices.Name = "cboBoxChoices";
			this.cboBoxChoices.Size = new System.Drawing.Size(100, 21);
			this.cboBoxChoices.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "PA Range";
			// 
			// pageSetTxPARange
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboBoxChoices);
			this.Name = "pageSetTxPARange";
			this.Size = new System.Drawing.Size(176, 32);
			this.ResumeLayout(false);
		}
		
		public pageSetTxPARange()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}		
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle  = title + "Set PA Range";
			
			//
			// store the controls in the control collection
			// the sequnece doesn't matter here
			//
			ctrlTable.Add(cboBoxChoices.Name, cboBoxChoices);

			//
			// setup PA range combo box options
			//
			ArrayList comboInputs = new ArrayList();
			// The leading blank entry gives the list an empty display text and an empty value as
			// its first item.
			comboInputs.Add(new CFtmDataPair("", ""));
			// Each pair is a display text and the value sent. For example, choosing "R0-On R1-Off"
			// supplies "1".
			comboInputs.Add(new CFtmDataPair("R0-Off R1-Off", "0"));
			comboInputs.Add(new CFtmDataPair("R0-On R1-Off", "1"));
			comboInputs.Add(new CFtmDataPair("R0-Off R1-On", "2"));
			comboInputs.Add(new CFtmDataPair("R0-On R1-On", "3"));

			// The member names are set before DataSource, so binding uses the pair's displayMember
			// and valueMember properties from the start.
			cboBoxChoices.ValueMember = "valueMember";
			cboBoxChoices.DisplayMember = "displayMember";
			cboBoxChoices.DataSource = comboInputs;

			//
			//  set Mode ID
			//
			ftmValueData dataMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction action1 = new ftmAction(this);
			action1.addInput(dataMode);
			action1.apiTestName = "QLIB_FTM_SET_MODE_ID";

			//
			//  Set PA Range
			//  
			ftmAction action2 = new ftmAction(this);
			action2.apiTestName = "QLIB_FTM_SET_PA_RANGE";
			// The combo box's selected value is converted as an unsigned short for the PA range
			// command.
			ftmCtrlData dataPAChoices = new ftmCtrlData(cboBoxChoices, FTMDATASIZE.FTM_USHORT);
			action2.addInput(dataPAChoices);
			action2.testBriefDesp = "Set PA Range";

			ArrayList actions = new ArrayList();
			actions.Add(action1);
			actions.Add(action2);
			// Actions are attached to the combo box rather than a button, so the trigger comes
			// from the selection.
			Actions2ComboBox(actions, cboBoxChoices);
		}
	}
}
