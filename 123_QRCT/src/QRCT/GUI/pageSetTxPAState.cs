/*
 * A small control for picking a PA state from a blank entry or 0 to 7, which builds two test
 * actions in order: set the mode ID, then set the PA state read from the combo box. Call
 * AddActions after construction; it registers the combo box, binds its choices, and passes both
 * actions with the combo box to Actions2ComboBox.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageSetTxPAState : genericTestApi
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
            this.cboBoxChoices.Size = new System.Drawing.Size(75, 21);
            this.cboBoxChoices.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(89, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "PA State";
            // 
            // pageSetTxPAState
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBoxChoices);
            this.Name = "pageSetTxPAState";
            this.Size = new System.Drawing.Size(150, 32);
            this.ResumeLayout(false);

        }

		public pageSetTxPAState()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();						
		}

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            // The title is joined with no separator, so "LTE " gives "LTE Set PA State".
            this.testApiTitle = title + "Set PA State";
                     
            this.ctrlTable.Add(this.cboBoxChoices.Name, this.cboBoxChoices);
            ArrayList zp3List = new ArrayList();
            // A blank pair comes first, ahead of the eight states 0 to 7.
            zp3List.Add(new CFtmDataPair("", ""));
            zp3List.Add(new CFtmDataPair("0", "0"));
            zp3List.Add(new CFtmDataPair("1", "1"));
            zp3List.Add(new CFtmDataPair("2", "2"));
            zp3List.Add(new CFtmDataPair("3", "3"));
            zp3List.Add(new CFtmDataPair("4", "4"));
            zp3List.Add(new CFtmDataPair("5", "5"));
            zp3List.Add(new CFtmDataPair("6", "6"));
            zp3List.Add(new CFtmDataPair("7", "7"));

            cboBoxChoices.ValueMember = "valueMember";
            cboBoxChoices.DisplayMember = "displayMember";
            cboBoxChoices.DataSource = zp3List;


            // The mode ID is a fixed input, sized as an unsigned int.
            ftmValueData modeIdObj = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);

            ftmAction setMode = new ftmAction(this);
            setMode.addInput(modeIdObj);
            setMode.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction setPA = new ftmAction(this);
            // The PA state is taken from the combo box, such as "3", and sized as an unsigned
            // short.
            ftmCtrlData inputZp3 = new ftmCtrlData(cboBoxChoices, FTMDATASIZE.FTM_USHORT);
            setPA.addInput(inputZp3);
            setPA.apiTestName = "QLIB_FTM_SET_PA_STATE";
            setPA.testBriefDesp = "Set PA State";

           
            // The list keeps the set-mode action ahead of the set-PA action.
            ArrayList actions = new ArrayList();
            actions.Add(setMode);
            actions.Add(setPA);
            this.Actions2ComboBox(actions, this.cboBoxChoices);
        } // AddActions
	}
}
