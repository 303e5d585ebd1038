/*
 * Builds a page with one drop-down that sets the RF switch pins. The selected value goes as a
 * 16-bit unsigned input to a single action. That action list is attached to the combo box itself,
 * not to a button.
 */
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	public class pageMFRFSwitchConfig : genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboSwitchSelect;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMFRFSwitchConfig()
		{
			InitializeComponent();
			testApiTitle = "RF Switch Configure";
			ctrlTable.Add(cboSwitchSelect.Name,cboSwitchSelect);
			ArrayList selectList = new ArrayList();
			// The blank first entry carries an empty string as its value, not a number.
			selectList.Add(new CFtmDataPair("",""));
			// Values run 0 to 3 in list order, with SW_CTL1 as the high bit. For example, "[H:L]"
			// means pin 1 high and pin 2 low, which gives 2.
			selectList.Add(new CFtmDataPair("SW_CTL[1:2][L:L]",0));
			selectList.Add(new CFtmDataPair("SW_CTL[1:2][L:H]",1));
			selectList.Add(new CFtmDataPair("SW_CTL[1:2][H:L]",2));
			selectList.Add(new CFtmDataPair("SW_CTL[1:2][H:H]",3));
			ComboDataBind(cboSwitchSelect,selectList);

			ftmAction actSelect = new ftmAction(this);
			ftmCtrlData selectData = new ftmCtrlData(cboSwitchSelect,FTMDATASIZE.FTM_USHORT);
			actSelect.addInput(selectData);
			actSelect.apiTestName = "QLIB_FTM_MF_RF_SWITCH_CONFIG";
			actSelect.testBriefDesp = "Set the state of the LNA RF Switch Control pins SW_CTL1 and SW_CTL2";
			
			ArrayList actAct = new ArrayList();
			actAct.Add(actSelect);
			Actions2ComboBox(actAct, cboSwitchSelect);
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
			this.cboSwitchSelect = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(148, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "RF Switch Config";
			// 
			// cboSwitchSelect
			// 
			this.cboSwitchSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSwitchSelect.Location = new System.Drawing.Point(8, 0);
			this.cboSwitchSelect.Name = "cboSwitchSelect";
			this.cboSwitchSelect.Size = new System.Drawing.Size(136, 21);
			this.cboSwitchSelect.TabIndex = 0;
			// 
			// pageMFRFSwitchConfig
			// 
			this.Controls.Add(this.cboSwitchSelect);
			this.Controls.Add(this.label1);
			this.Name = "pageMFRFSwitchConfig";
			this.Size = new System.Drawing.Size(236, 21);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
