/*
 * Builds a page with one drop-down for the gain state of the selected LNA. Choosing a value passes
 * it as a 16-bit unsigned input to one action bound to the combo box.
 */
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	public class pageMFSetGainState : genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboGainState;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMFSetGainState()
		{
			InitializeComponent();
			testApiTitle = "Set Gain State";

			// The control is keyed by its designer name "cboGainState", because this page does not
			// rename it.
			ctrlTable.Add(cboGainState.Name,cboGainState);

			ArrayList stateList = new ArrayList();
			// A blank entry with an empty-string value comes ahead of states 0 to 3. The gain list
			// on the RSSI cal point page has no such entry.
			stateList.Add(new CFtmDataPair("",""));
			// Value 0 is labelled the highest gain and 3 the lowest, so a larger value means less
			// gain.
			stateList.Add(new CFtmDataPair("0 - highest",0));
			stateList.Add(new CFtmDataPair("1",1));
			stateList.Add(new CFtmDataPair("2",2));
			stateList.Add(new CFtmDataPair("3 - lowest",3));
			ComboDataBind(cboGainState,stateList);

			ftmAction actSelect = new ftmAction(this);
			ftmCtrlData selectData = new ftmCtrlData(cboGainState,FTMDATASIZE.FTM_USHORT);
			actSelect.addInput(selectData);
			actSelect.apiTestName = "QLIB_FTM_MF_SET_GAIN_STATE";
			actSelect.testBriefDesp = "Set the gain state of the currently selected LNA";

			ArrayList actAct = new ArrayList();
			actAct.Add(actSelect);
			Actions2ComboBox(actAct, cboGainState);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			this.label1 = new System.Windows.Forms.Label();
			this.cboGainState = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Set Gain State";
			// 
			// cboGainState
			// 
			this.cboGainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGainState.Location = new System.Drawing.Point(8, 0);
			this.cboGainState.Name = "cboGainState";
			this.cboGainState.Size = new System.Drawing.Size(100, 21);
			this.cboGainState.TabIndex = 0;
			// 
			// pageMFSetGainState
			// 
			this.Controls.Add(this.cboGainState);
			this.Controls.Add(this.label1);
			this.Name = "pageMFSetGainState";
			this.Size = new System.Drawing.Size(184, 21);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
