/*
 * Builds a panel that picks a CDMA band class or GPS RF mode from a drop-down, then sets a channel
 * and shows a computed receive frequency. AddActions fills the combo box and registers the
 * controls in ctrlTable. It then hands two ordered action lists to Actions2ComboBox and
 * Actions2Button, and both lists begin with one shared QLIB_FTM_SET_MODE_ID action built from
 * modeID. The selected mode value feeds both the set-mode call and the frequency helper, so a
 * single choice drives both.
 */
namespace QRCT.GUI
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class pageCDMAScndRFMode : genericTestApi
    {
        private Button bnSetChannel;
        private System.ComponentModel.IContainer components = null;
        private ComboBox cboBoxMode;
        private Label label1;
        private Label label4;
        private TextBox txtChannel;
        private TextBox txtRxUHF;

        public pageCDMAScndRFMode()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Appends "RF Frequency" to the caller's title. The rest of this method binds the choices
        /// and creates the mode and channel actions.
        /// </summary>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            base.testApiTitle = title + "RF Frequency";

            this.txtChannel.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);

            // The first entry is an empty pair, so the list can show a blank choice. Each other
            // entry pairs a display label with the phone-mode enum value that is sent.
            ArrayList combo_array = new ArrayList();

            combo_array.Add(new CFtmDataPair("", ""));
            combo_array.Add(new CFtmDataPair("CDMA BC0", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800));
            combo_array.Add(new CFtmDataPair("CDMA BC1", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900));
            combo_array.Add(new CFtmDataPair("CDMA BC3", FTM_PHONE_MODE_ENUM.PHONE_MODE_J_CDMA));
            combo_array.Add(new CFtmDataPair("CDMA BC4", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1800));
            combo_array.Add(new CFtmDataPair("CDMA BC5", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_450));
            combo_array.Add(new CFtmDataPair("CDMA BC6", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_IMT));
            combo_array.Add(new CFtmDataPair("CDMA BC10", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800_SEC));
            combo_array.Add(new CFtmDataPair("CDMA BC11", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC11));
            combo_array.Add(new CFtmDataPair("CDMA BC14", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900_EXT));
            combo_array.Add(new CFtmDataPair("CDMA BC15", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC15));
            combo_array.Add(new CFtmDataPair("GPS", FTM_PHONE_MODE_ENUM.PHONE_MODE_GPS));

            // ValueMember and DisplayMember name the CFtmDataPair properties read by the binding.
            // They are set before DataSource so that the binding uses them when the list is
            // attached.
            this.cboBoxMode.ValueMember = "valueMember";
            this.cboBoxMode.DisplayMember = "displayMember";
            this.cboBoxMode.DataSource = combo_array;

            //
            // Create set MODE ID action for this action
            //
            ftmValueData setMdIdData = new ftmValueData(modeID,
            FTMDATASIZE.FTM_UINT);

            ftmAction setMdIdAtn = new ftmAction(this);
            setMdIdAtn.addInput(setMdIdData);
            setMdIdAtn.apiTestName = "QLIB_FTM_SET_MODE_ID";

            // Register the GUI controls. The names should match those used in the .NET wrapper
            this.txtRxUHF.Name = "RxUHF";

            // txtRxUHF was renamed to "RxUHF" just above, so it is keyed by that name. txtChannel
            // and cboBoxMode keep their designer names.
            base.ctrlTable.Add(this.txtChannel.Name, this.txtChannel);
            base.ctrlTable.Add(this.txtRxUHF.Name, this.txtRxUHF);
            base.ctrlTable.Add(this.cboBoxMode.Name, this.cboBoxMode);

            //
            // Create set RF Mode Action
            //
            ftmCtrlData inputData = new ftmCtrlData(this.cboBoxMode,
            FTMDATASIZE.FTM_USHORT);

            ftmAction action = new ftmAction(this);
            action.addInput(inputData);

            action.apiTestName = "QLIB_FTM_SET_MODE";

            // set action description
            action.testBriefDesp = "Set FTM RF Mode";

            // The mode-ID action comes first, so the list bound to the combo box is: set mode ID,
            // then set mode.
            ArrayList param_arr = new ArrayList();
            param_arr.Add(setMdIdAtn);
            param_arr.Add(action);

            Actions2ComboBox(param_arr, this.cboBoxMode);


            //
            // Create set Channel action
            //
            action = new ftmAction(this);

            ftmCtrlData ch_data = new ftmCtrlData(this.txtChannel,
            FTMDATASIZE.FTM_USHORT);

            action.apiTestName = "QLIB_FTM_SET_CHAN";
            action.addInput(ch_data);

            // set action description
            action.testBriefDesp = "Set RF Channel";

            param_arr = new ArrayList();

            ftmAction rfAction = new ftmAction(this);
            rfAction.apiTestName = "Helper_CalculateFrequency";

            // The helper reads the same combo value as an int and the channel as a long. It writes
            // the result as a double into the read-only txtRxUHF box, labelled as MHz.
            ftmCtrlData input2 = new ftmCtrlData(this.cboBoxMode,
            FTMDATASIZE.FTM_INT);

            ftmCtrlData input1 = new ftmCtrlData(this.txtChannel,
            FTMDATASIZE.FTM_LONG);

            ftmCtrlData transmitfreq = new ftmCtrlData(this.txtRxUHF, FTMDATASIZE.FTM_DOUBLE);


            rfAction.addInput(input2);
            rfAction.addInput(input1);
            rfAction.addOutput(transmitfreq);

            // Order for the Set Channel button: the shared mode-ID action, then the frequency
            // helper, then QLIB_FTM_SET_CHAN with the channel as unsigned 16-bit. The helper
            // therefore comes before the channel call in the list.
            param_arr.Add(setMdIdAtn);
            param_arr.Add(rfAction);
            param_arr.Add(action);

            
            Actions2Button(param_arr, bnSetChannel);
        }

        /// <summary>
        /// Disposes the designer container when present, then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: mode combo on top, then the channel box with its button, then the
        /// frequency display. txtRxUHF is read-only and not a tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboBoxMode = new ComboBox();
            this.label1 = new Label();
            this.txtChannel = new TextBox();
            this.txtRxUHF = new TextBox();
            this.label4 = new Label();
            this.bnSetChannel = new Button();
            base.SuspendLayout();
            this.cboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBoxMode.Location = new Point(8, 8);
            this.cboBoxMode.Name = "cboBoxMode";
            this.cboBoxMode.Size = new Size(100, 0x15);
            this.cboBoxMode.TabIndex = 0;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0x73, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x40, 0x10);
            this.label1.TabIndex = 4;
            this.label1.Text = "RF Mode";
            this.txtChannel.Location = new Point(8, 0x20);
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.TabIndex = 1;
            this.txtChannel.Text = "";
            this.txtRxUHF.BackColor = SystemColors.Info;
            this.txtRxUHF.Location = new Point(8, 0x38);
            this.txtRxUHF.Name = "txtRxUHF";
            this.txtRxUHF.ReadOnly = true;
            this.txtRxUHF.TabIndex = 3;
            this.txtRxUHF.TabStop = false;
            this.txtRxUHF.Text = "";
            this.label4.FlatStyle = FlatStyle.System;
            this.label4.Location = new Point(0x71, 0x3a);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x60, 0x10);
            this.label4.TabIndex = 5;
            this.label4.Text = "Rx UHF (MHz)";
            this.bnSetChannel.FlatStyle = FlatStyle.System;
            this.bnSetChannel.Location = new Point(0x70, 0x20);
            this.bnSetChannel.Name = "bnSetChannel";
            this.bnSetChannel.Size = new Size(0x6e, 20);
            this.bnSetChannel.TabIndex = 2;
            this.bnSetChannel.Text = "Set Channel";
            base.Controls.Add(this.txtChannel);
            base.Controls.Add(this.txtRxUHF);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.bnSetChannel);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.cboBoxMode);
            base.Name = "pageCDMAScndRFMode";
            base.Size = new Size(0xe8, 0x58);
            base.ResumeLayout(false);
        }
    }
}
