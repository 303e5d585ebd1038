/*
 * Builds a one-control panel that selects the CDMA secondary chain mode: disabled, diversity or
 * OFS. AddActions binds these choices to the combo box, registers it in ctrlTable, and attaches a
 * mode-ID action followed by QLIB_FTM_SET_SECONDARY_CHAIN through Actions2ComboBox.
 */
namespace QRCT.GUI
{
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class pageCDMASetScndChain : genericTestApi
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox cboSndMode;
        private Label label1;

        public pageCDMASetScndChain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The title argument is not used, and the panel title is fixed.
        /// </summary>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            base.testApiTitle = "Set Secondary Chain";
            ArrayList items = new ArrayList();
            // The leading empty pair gives a blank choice ahead of the three
            // FTM_CDMA_SCND_CHAIN_MODE values.
            items.Add(new CFtmDataPair("", ""));
            items.Add(new CFtmDataPair("Disabled", FTM_CDMA_SCND_CHAIN_MODE.DISABLED));
            items.Add(new CFtmDataPair("Diversity", FTM_CDMA_SCND_CHAIN_MODE.DIVERSITY));
            items.Add(new CFtmDataPair("OFS", FTM_CDMA_SCND_CHAIN_MODE.OFS));
            this.cboSndMode.ValueMember = "valueMember";
            this.cboSndMode.DisplayMember = "displayMember";
            this.cboSndMode.DataSource = items;
            base.ctrlTable.Add(this.cboSndMode.Name, this.cboSndMode);
            // The set-mode-ID action wraps modeID as an unsigned 32-bit value.
            ftmValueData data = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction item = new ftmAction(this);
            item.addInput(data);
            item.apiTestName = "QLIB_FTM_SET_MODE_ID";
            ftmAction action2 = new ftmAction(this);
            action2.apiTestName = "QLIB_FTM_SET_SECONDARY_CHAIN";
            // The chosen chain mode is sent as an unsigned 16-bit value.
            ftmCtrlData data2 = new ftmCtrlData(this.cboSndMode, FTMDATASIZE.FTM_USHORT);
            action2.addInput(data2);
            action2.testBriefDesp = "Set the secondary chain mode";
            // List order puts the mode-ID action ahead of the secondary-chain call.
            ArrayList param_arr = new ArrayList();
            param_arr.Add(item);
            param_arr.Add(action2);
            this.Actions2ComboBox(param_arr, this.cboSndMode);
        }

        /// <summary>
        /// Disposes the designer container only when it exists, then calls the base class.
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
            this.cboSndMode = new ComboBox();
            this.label1 = new Label();
            base.SuspendLayout();
            this.cboSndMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSndMode.Location = new Point(8, 8);
            this.cboSndMode.Name = "cboSndMode";
            this.cboSndMode.Size = new Size(100, 0x15);
            this.cboSndMode.TabIndex = 4;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0x70, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x48, 0x10);
            this.label1.TabIndex = 5;
            this.label1.Text = "Chain Mode";
            base.Controls.Add(this.label1);
            base.Controls.Add(this.cboSndMode);
            base.Name = "pageCDMASetScndChain";
            base.Size = new Size(200, 40);
            base.ResumeLayout(false);
        }
    }
}
