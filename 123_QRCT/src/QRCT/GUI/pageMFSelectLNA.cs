/*
 * Builds a page with one drop-down that selects an LNA. The chosen value goes as a 16-bit unsigned
 * input to one action attached to the combo box, and the page has no button.
 */
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	public class pageMFSelectLNA : genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboLNASelect;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMFSelectLNA()
		{
			InitializeComponent();
			testApiTitle = "LNA Select";

			// The control is keyed by its designer name "cboLNASelect", because this page does not
			// rename it.
			ctrlTable.Add(cboLNASelect.Name,cboLNASelect);

			ArrayList lnaSelectList = new ArrayList();
			// The blank first entry has an empty-string value; the real choices follow it.
			lnaSelectList.Add(new CFtmDataPair("",""));
			// The LNA values are 1 and 2; no entry maps to 0.
			lnaSelectList.Add(new CFtmDataPair("LNA1",1));
			lnaSelectList.Add(new CFtmDataPair("LNA2",2));
			ComboDataBind(cboLNASelect,lnaSelectList);

			ftmAction actSelect = new ftmAction(this);
			ftmCtrlData selectData = new ftmCtrlData(cboLNASelect,FTMDATASIZE.FTM_USHORT);
			actSelect.addInput(selectData);
			actSelect.apiTestName = "QLIB_FTM_MF_LNA_SELECT";
			actSelect.testBriefDesp = "Enable the desired LNA in the RBR device";
			
			ArrayList actAct = new ArrayList();
			actAct.Add(actSelect);
			Actions2ComboBox(actAct, cboLNASelect);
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
			this.cboLNASelect = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "LNA Select";
			// 
			// cboLNASelect
			// 
			this.cboLNASelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLNASelect.Location = new System.Drawing.Point(8, 0);
			this.cboLNASelect.Name = "cboLNASelect";
			this.cboLNASelect.Size = new System.Drawing.Size(100, 21);
			this.cboLNASelect.TabIndex = 0;
			// 
			// pageMFSelectLNA
			// 
			this.Controls.Add(this.cboLNASelect);
			this.Controls.Add(this.label1);
			this.Name = "pageMFSelectLNA";
			this.Size = new System.Drawing.Size(169, 21);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
