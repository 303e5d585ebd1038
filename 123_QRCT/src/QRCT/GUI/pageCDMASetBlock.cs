/*
 * Builds a page that sends an RF sub-block mask for a chosen block index. AddActions binds the
 * three index choices through ComboDataBind, registers both controls in ctrlTable and puts values
 * in their Tags. It binds mode ID plus QLIB_FTM_SET_BLOCK_MASK to the Set Block button and hooks
 * the page's Load event to loadDefaultValues_Load.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageCDMASetBlock.
	/// </summary>
	public class pageCDMASetBlock : genericTestApi
	{
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnSetBlock;
		private System.Windows.Forms.ComboBox cboIndex;
		private System.Windows.Forms.TextBox txtBlockMask;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageCDMASetBlock():base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
		{

			testApiTitle = title + "Set Block";
			ctrlTable.Add(cboIndex.Name, cboIndex);
			ctrlTable.Add(txtBlockMask.Name, txtBlockMask);

			ArrayList arrblk = new ArrayList();
			// This list has no blank entry, unlike the band list.
			arrblk.Add(new CFtmDataPair("Parent Band",FTM_BLOCK_INDEX_ENUM.BLOCK_INDEX_PARENT));
			arrblk.Add(new CFtmDataPair("Block 0",FTM_BLOCK_INDEX_ENUM.BLOCK_INDEX_0));
			arrblk.Add(new CFtmDataPair("Block 1",FTM_BLOCK_INDEX_ENUM.BLOCK_INDEX_1));
			ComboDataBind(cboIndex, arrblk);

			
			// The index Tag holds the parent-band enum and the mask Tag holds the text "0x0"; both
			// are set before the Load hook at the end is added.
			cboIndex.Tag = FTM_BLOCK_INDEX_ENUM.BLOCK_INDEX_PARENT;
			txtBlockMask.Tag = "0x0";

			ftmValueData modeFid = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeFidAction = new ftmAction(this);
			modeFidAction.addInput(modeFid);
			modeFidAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction setblock = new ftmAction(this);
			ftmCtrlData index = new ftmCtrlData(cboIndex, FTMDATASIZE.FTM_SHORT);
			// Mask text is read as a hex unsigned long, matching the "Block Mask (Hex)" label; the
			// index goes as a signed short.
			ftmCtrlData block = new ftmCtrlData(txtBlockMask, FTMDATASIZE.FTM_ULONG_HEX);
			setblock.addInput(index);
			setblock.addInput(block);
			setblock.apiTestName = "QLIB_FTM_SET_BLOCK_MASK";
			setblock.testBriefDesp = "Sets the RF sub block mask for the current RF mode.";

			ArrayList actions = new ArrayList();
			actions.Add(modeFidAction);
			actions.Add(setblock);
			Actions2Button(actions, bnSetBlock);

			// Each call adds another subscription, so calling AddActions twice would run the
			// handler twice per Load.
			Load += new System.EventHandler(loadDefaultValues_Load);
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
			this.bnSetBlock = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cboIndex = new System.Windows.Forms.ComboBox();
			this.txtBlockMask = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// bnSetBlock
			// 
			this.bnSetBlock.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetBlock.Location = new System.Drawing.Point(8, 56);
			this.bnSetBlock.Name = "bnSetBlock";
			this.bnSetBlock.Size = new System.Drawing.Size(110, 20);
			this.bnSetBlock.TabIndex = 2;
			this.bnSetBlock.Text = "Set Block";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 7;
			this.label5.Text = "NV Index";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "Block Mask (Hex)";
			// 
			// cboIndex
			// 
			this.cboIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIndex.Location = new System.Drawing.Point(8, 8);
			this.cboIndex.Name = "cboIndex";
			this.cboIndex.Size = new System.Drawing.Size(100, 21);
			this.cboIndex.TabIndex = 0;
			// 
			// txtBlockMask
			// 
			this.txtBlockMask.BackColor = System.Drawing.SystemColors.Window;
			this.txtBlockMask.Location = new System.Drawing.Point(8, 32);
			this.txtBlockMask.Name = "txtBlockMask";
			this.txtBlockMask.TabIndex = 1;
			this.txtBlockMask.Text = "";
			// 
			// pageCDMASetBlock
			// 
			this.Controls.Add(this.txtBlockMask);
			this.Controls.Add(this.cboIndex);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.bnSetBlock);
			this.Name = "pageCDMASetBlock";
			this.Size = new System.Drawing.Size(196, 80);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
