/*
 * Builds a one-drop-down page for choosing the Rx1 antenna. AddActions registers the combo in
 * ctrlTable and fills it with a blank entry plus Primary and Secondary. It then hands a single
 * QLIB_FTM_SELECT_RX_ANTENNA action to Actions2ComboBox, with the combo's value sent as an
 * unsigned char.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageCDMASelectRxAntenna.
	/// </summary>
	public class pageCDMASelectRxAntenna : genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboSelectAntenna;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageCDMASelectRxAntenna():base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Takes no mode ID or title, unlike the sibling pages, so no QLIB_FTM_SET_MODE_ID step
		/// precedes the antenna command.
		/// </summary>
		public void AddActions()
		{
			testApiTitle = "Select Rx1 Antenna";

			ctrlTable.Add(cboSelectAntenna.Name, cboSelectAntenna);

			ArrayList cboitems = new ArrayList();
			cboitems.Add(new CFtmDataPair("", ""));
			cboitems.Add(new CFtmDataPair("Primary", FTM_CDMA_RX1_ANTENNA_SELECT.PRIMARY));
			cboitems.Add(new CFtmDataPair("Secondary", FTM_CDMA_RX1_ANTENNA_SELECT.SECONDARY));


			cboSelectAntenna.ValueMember			= "valueMember";
			cboSelectAntenna.DisplayMember			= "displayMember";
			cboSelectAntenna.DataSource				= cboitems;
			// Set after DataSource, so index 0, the blank entry, is selected first.
			cboSelectAntenna.SelectedIndex			= 0;


			//Select Antenna
			ftmAction selAction = new ftmAction(this);
			selAction.apiTestName = "QLIB_FTM_SELECT_RX_ANTENNA";
			ftmCtrlData selData = new ftmCtrlData(cboSelectAntenna, FTMDATASIZE.FTM_UCHAR);
			selAction.addInput(selData);
			selAction.testBriefDesp = "Selects the antenna source for the second receiver.";

			ArrayList actions = new ArrayList();
			actions.Add(selAction);
			Actions2ComboBox(actions, cboSelectAntenna);

		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on explicit disposal; base.Dispose runs either way.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cboSelectAntenna = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(105, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(79, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Antenna Select";
			// 
			// cboSelectAntenna
			// 
			this.cboSelectAntenna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelectAntenna.Location = new System.Drawing.Point(1, 1);
			this.cboSelectAntenna.Name = "cboSelectAntenna";
			this.cboSelectAntenna.Size = new System.Drawing.Size(100, 21);
			this.cboSelectAntenna.TabIndex = 6;
			// 
			// pageCDMASelectRxAntenna
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboSelectAntenna);
			this.Name = "pageCDMASelectRxAntenna";
			this.Size = new System.Drawing.Size(184, 24);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
