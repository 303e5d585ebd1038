/*
 * Builds a panel that selects the CDMA uplink waveform from a drop-down. AddActions binds CW, CDMA
 * and Offset CW choices, registers the combo box, and attaches a mode-ID action followed by the
 * waveform selector through Actions2ComboBox. Add_CW_CDMA_Only can later rebind the same combo box
 * with Offset CW left out, and it leaves the attached actions unchanged.
 */
namespace QRCT.GUI
{
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    public class pageCDMATxWaveform : genericTestApi
    {
        private ComboBox cboBoxChoices;
        private Label label1;

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            // The title argument is not used.
            base.testApiTitle = "Tx Waveform";

            // Register the GUI controls. The names should match those used in the .NET wrapper
            base.ctrlTable.Add(this.cboBoxChoices.Name, this.cboBoxChoices);

            ArrayList items = new ArrayList();

            // The values are strings: CW is "1", CDMA is "0" and Offset CW is "2". They are sent
            // below as a single unsigned byte. Setting SelectedIndex to 0 selects the blank first
            // entry.
            items.Add(new CFtmDataPair("", ""));
            items.Add(new CFtmDataPair("CW", "1"));
            items.Add(new CFtmDataPair("CDMA", "0"));
            // Support Offset CW
            items.Add(new CFtmDataPair("Offset CW", "2"));

            this.cboBoxChoices.ValueMember = "valueMember";
            this.cboBoxChoices.DisplayMember = "displayMember";
            this.cboBoxChoices.DataSource = items;
            this.cboBoxChoices.SelectedIndex = 0;

            //
            // Create set MODE ID action for this action
            //
            ftmValueData setMdIdData = new ftmValueData(modeID,
            FTMDATASIZE.FTM_UINT);

            ftmAction setMdIdAtn = new ftmAction(this);
            setMdIdAtn.addInput(setMdIdData);
            setMdIdAtn.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction action = new ftmAction(this);

            // The selected value string is passed as FTM_UCHAR to the waveform selector call.
            ftmCtrlData input_control = new ftmCtrlData(this.cboBoxChoices,
            FTMDATASIZE.FTM_UCHAR);

            action.apiTestName = "QMCC_FTM_CDMA_CW_WAVEFORM_SELECTOR";
            action.addInput(input_control);

            action.testBriefDesp = "Set uplink waveform";

            // The mode-ID action is listed before the waveform selector.
            ArrayList param_arr = new ArrayList();
            param_arr.Add(setMdIdAtn);
            param_arr.Add(action);

            Actions2ComboBox(param_arr, this.cboBoxChoices);
        }

        /// <summary>
        /// Replaces the data source with only the blank, CW and CDMA entries, which removes Offset
        /// CW, and selects the blank entry again. The control and the actions bound by AddActions
        /// stay the same.
        /// </summary>
        public void Add_CW_CDMA_Only()
        {
            ArrayList items = new ArrayList();

            items.Add(new CFtmDataPair("", ""));
            items.Add(new CFtmDataPair("CW", "1"));
            items.Add(new CFtmDataPair("CDMA", "0"));

            this.cboBoxChoices.ValueMember = "valueMember";
            this.cboBoxChoices.DisplayMember = "displayMember";
            this.cboBoxChoices.DataSource = items;
            this.cboBoxChoices.SelectedIndex = 0;
        }

        public pageCDMATxWaveform()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cboBoxChoices = new ComboBox();
            this.label1 = new Label();
            base.SuspendLayout();
            this.cboBoxChoices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBoxChoices.Location = new Point(8, 7);
            this.cboBoxChoices.Name = "cboBoxChoices";
            this.cboBoxChoices.Size = new Size(100, 0x15);
            this.cboBoxChoices.TabIndex = 3;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0x70, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x40, 0x10);
            this.label1.TabIndex = 4;
            this.label1.Text = "Waveform";
            base.Controls.Add(this.label1);
            base.Controls.Add(this.cboBoxChoices);
            base.Name = "pageCDMATxWaveform";
            base.Size = new Size(0xb8, 0x20);
            base.ResumeLayout(false);
        }
    }
}
