/*
 * Offers a drop-down of LNA ranges 0 to 5 and sends the chosen range to the device. AddActions
 * fills the combo box from display/value pairs and registers it in ctrlTable under its designer
 * name. It then ties a two-step list to the box through Actions2ComboBox: the FTM mode from
 * modeID, then the LNA-range set. That second step reads the box's selection as one FTM_UCHAR
 * input. The page has no button; the combo box alone carries the actions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QRCT.GUI;

namespace QRCT.GUI
{
	public class pageSetRxLNARange : genericTestApi
	{
        private System.Windows.Forms.ComboBox cboBoxRange;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;

		public pageSetRxLNARange()
		{
			InitializeComponent();
		}

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
			testApiTitle = title + "Set Rx LNA Range";  //set test item name when clicked
            

            ArrayList LNAData = new ArrayList();
            // The blank pair at index 0 gives the list an empty first entry, so the bound list
            // does not open on range 0. For every real entry the display and value text are the
            // same; for example, "3" shows and yields "3".
            LNAData.Add(new CFtmDataPair("", ""));
            LNAData.Add(new CFtmDataPair("0", "0"));
            LNAData.Add(new CFtmDataPair("1", "1"));
            LNAData.Add(new CFtmDataPair("2", "2"));
            LNAData.Add(new CFtmDataPair("3", "3"));
            LNAData.Add(new CFtmDataPair("4", "4"));
            LNAData.Add(new CFtmDataPair("5", "5"));
            
            // Both member names are set before DataSource, so the bound list uses these
            // CFtmDataPair properties from the moment it is attached.
            this.cboBoxRange.ValueMember = "valueMember";
            this.cboBoxRange.DisplayMember = "displayMember";
            this.cboBoxRange.DataSource = LNAData;

            // The key is the designer name "cboBoxRange", already set by InitializeComponent in
            // the constructor.
            this.ctrlTable.Add(this.cboBoxRange.Name, this.cboBoxRange);
            ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeFTMData);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";
            
            ftmAction setLNARangeAction = new ftmAction(this);
            setLNARangeAction.apiTestName = "QLIB_FTM_SET_LNA_RANGE";

            // The range is taken from the combo box and sent as FTM_UCHAR, the only input of the
            // LNA-range step.
            ftmCtrlData LNARange = new ftmCtrlData(this.cboBoxRange, FTMDATASIZE.FTM_UCHAR);
            setLNARangeAction.addInput(LNARange);
            setLNARangeAction.testBriefDesp = "Set LNA range";

            ArrayList testsToPerform = new ArrayList();
            testsToPerform.Add(modeAction);
            testsToPerform.Add(setLNARangeAction);
           
            Actions2ComboBox(testsToPerform, this.cboBoxRange);

        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
            this.cboBoxRange = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboBoxRange
            // 
            this.cboBoxRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxRange.Location = new System.Drawing.Point(4, 0);
            this.cboBoxRange.Name = "cboBoxRange";
            this.cboBoxRange.Size = new System.Drawing.Size(100, 21);
            this.cboBoxRange.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(108, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "LNA Range";
            // 
            // pageSetRxLNARange
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBoxRange);
            this.Name = "pageSetRxLNARange";
            this.Size = new System.Drawing.Size(184, 24);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
