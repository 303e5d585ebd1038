/*
 * Builds a panel that sets the Tx power control level through QLIB_FTM_SET_TX_POWER_LEVEL. A
 * drop-down list holds a blank entry and levels 0 through 31 as CFtmDataPair items. The selected
 * item is read as an FTM_UCHAR input. The action is tied to the combo box itself rather than to a
 * button.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageGSMTxPowerLevel : genericTestApi
	{
		private System.Windows.Forms.ComboBox cboSetPCL;
		private System.Windows.Forms.Label label1;

		public pageGSMTxPowerLevel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Set Tx Power Level";

			ctrlTable.Add(cboSetPCL.Name, cboSetPCL);

			ArrayList rfmodes = new ArrayList();
			// The blank first entry sits at index 0, so level n sits at combo index n + 1. That
			// makes 33 items in all.
			rfmodes.Add(new CFtmDataPair("", ""));
			// Each entry pairs display text with the same integer, for example "12" with 12. The
			// highest value, 31, is small enough for an unsigned char.
			rfmodes.Add(new CFtmDataPair("0", 0));
			rfmodes.Add(new CFtmDataPair("1", 1));
			rfmodes.Add(new CFtmDataPair("2", 2));
			rfmodes.Add(new CFtmDataPair("3", 3));
			rfmodes.Add(new CFtmDataPair("4", 4));
			rfmodes.Add(new CFtmDataPair("5", 5));
			rfmodes.Add(new CFtmDataPair("6", 6));
			rfmodes.Add(new CFtmDataPair("7", 7));
			rfmodes.Add(new CFtmDataPair("8", 8));
			rfmodes.Add(new CFtmDataPair("9", 9));
			rfmodes.Add(new CFtmDataPair("10", 10));
			rfmodes.Add(new CFtmDataPair("11", 11));
			rfmodes.Add(new CFtmDataPair("12", 12));
			rfmodes.Add(new CFtmDataPair("13", 13));
			rfmodes.Add(new CFtmDataPair("14", 14));
			rfmodes.Add(new CFtmDataPair("15", 15));
			rfmodes.Add(new CFtmDataPair("16", 16));
			rfmodes.Add(new CFtmDataPair("17", 17));
			rfmodes.Add(new CFtmDataPair("18", 18));
			rfmodes.Add(new CFtmDataPair("19", 19));
			rfmodes.Add(new CFtmDataPair("20", 20));
			rfmodes.Add(new CFtmDataPair("21", 21));
			rfmodes.Add(new CFtmDataPair("22", 22));
			rfmodes.Add(new CFtmDataPair("23", 23));
			rfmodes.Add(new CFtmDataPair("24", 24));
			rfmodes.Add(new CFtmDataPair("25", 25));
			rfmodes.Add(new CFtmDataPair("26", 26));
			rfmodes.Add(new CFtmDataPair("27", 27));
			rfmodes.Add(new CFtmDataPair("28", 28));
			rfmodes.Add(new CFtmDataPair("29", 29));
			rfmodes.Add(new CFtmDataPair("30", 30));
			rfmodes.Add(new CFtmDataPair("31", 31));
			// The list is bound before the action is built, so the combo already holds its items
			// when it is passed to Actions2ComboBox.
			ComboDataBind(cboSetPCL, rfmodes);

			ftmAction action1 = new ftmAction(this);
			action1.apiTestName = "QLIB_FTM_SET_TX_POWER_LEVEL";

			// create ctrlData 
			ftmCtrlData ctrlRFMode = new ftmCtrlData(cboSetPCL, FTMDATASIZE.FTM_UCHAR);
			
			// The combo's selected pair is the only input, so picking "5" makes 5 the FTM_UCHAR
			// value of this action.
			action1.addInput(ctrlRFMode);
			action1.testBriefDesp = "Set Tx power level based on PA ramp profile";

			ArrayList actions = new ArrayList();
			actions.Add(action1);

			// There is no button on this page. Actions2ComboBox receives the action list with the
			// combo box, and DropDownList style limits the user to the 33 listed items.
			Actions2ComboBox(actions, this.cboSetPCL);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.cboSetPCL = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cboSetPCL
			// 
			this.cboSetPCL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSetPCL.Location = new System.Drawing.Point(8, 8);
			this.cboSetPCL.Name = "cboSetPCL";
			this.cboSetPCL.Size = new System.Drawing.Size(100, 21);
			this.cboSetPCL.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Set PCL";
			// 
			// pageGSMTxPowerLevel
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboSetPCL);
			this.Name = "pageGSMTxPowerLevel";
			this.Size = new System.Drawing.Size(192, 40);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
