/*
 * Builds a one-control panel whose drop-down chooses which receive chain a second-chain test call
 * uses: primary, secondary, or both. AddActions binds the choices, registers the combo box, and
 * attaches a mode-ID action followed by the test-call action through Actions2ComboBox.
 */
namespace QRCT.GUI
{
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class pageCDMAScndTestCallMode : genericTestApi
    {
        private System.ComponentModel.IContainer components;
        private ComboBox cboTestCallMode;
        private Label label1;

        public pageCDMAScndTestCallMode()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The title argument is ignored here, and the panel title is fixed. modeID only feeds the
        /// leading set-mode-ID action.
        /// </summary>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            base.testApiTitle = "Second Chain Test Call Mode";

            ArrayList combo_array = new ArrayList();

            // The blank first pair gives an empty choice. The other three pairs carry
            // FTM_TEST_CALL_MODE values.
            combo_array.Add(new CFtmDataPair("", ""));
            combo_array.Add(new CFtmDataPair("Primary Chain", FTM_TEST_CALL_MODE.PRIMARY_CHAIN));
            combo_array.Add(new CFtmDataPair("Secondary Chain", FTM_TEST_CALL_MODE.SECONDARY_CHAIN));
            combo_array.Add(new CFtmDataPair("Pri and Sec Chain", FTM_TEST_CALL_MODE.PRI_AND_SEC_CHAIN));

            this.cboTestCallMode.ValueMember = "valueMember";
            this.cboTestCallMode.DisplayMember = "displayMember";
            this.cboTestCallMode.DataSource = combo_array;

            base.ctrlTable.Add(this.cboTestCallMode.Name, this.cboTestCallMode);

            //
            // Create set set mode id action
            //
            ftmValueData inputData = new ftmValueData(modeID,
            FTMDATASIZE.FTM_UINT);

            ftmAction atn = new ftmAction(this);
            atn.addInput(inputData);
            atn.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_SECOND_CHAIN_TEST_CALL";

            // The selected test-call mode is sent as a single unsigned byte.
            ftmCtrlData inputItem = new ftmCtrlData(this.cboTestCallMode,
            FTMDATASIZE.FTM_UCHAR);

            action.addInput(inputItem);

            action.testBriefDesp = "Enable/disable the second chain test mode";

            // The mode-ID action is listed before the second-chain test call.
            ArrayList param_arr = new ArrayList();
            param_arr.Add(atn);
            param_arr.Add(action);

            Actions2ComboBox(param_arr, this.cboTestCallMode);
        }
        /// <summary>
        /// components is null unless assigned elsewhere, so the check keeps Dispose from
        /// dereferencing it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboTestCallMode = new ComboBox();
            this.label1 = new Label();
            base.SuspendLayout();
            this.cboTestCallMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTestCallMode.Location = new Point(0, 8);
            this.cboTestCallMode.Name = "cboTestCallMode";
            this.cboTestCallMode.Size = new Size(130, 0x15);
            this.cboTestCallMode.TabIndex = 4;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0x87, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x48, 0x10);
            this.label1.TabIndex = 5;
            this.label1.Text = "Test Call Mode";
            base.Controls.Add(this.label1);
            base.Controls.Add(this.cboTestCallMode);
            base.Name = "pageCDMAScndTestCallMode";
            base.Size = new Size(0xd0, 0x20);
            base.ResumeLayout(false);
        }
    }
}
