/*
 * Builds a small Windows Forms test page for choosing a transmit waveform and setting a CW offset
 * tone in Hz. The base class wires the controls to command actions through Actions2ComboBox and
 * Actions2Button. AddActions must be called after construction to fill the combo box and attach
 * those actions. Each action list first sends the mode ID and then the waveform or offset command.
 * The selection handler enables the offset controls only while "Offset CW" is selected.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI { 
	public class pageTDSCDMATxWaveform : genericTestApi {
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBoxOffsetFreq;
        private System.Windows.Forms.Button bnSetOffsetCW;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboBoxChoices;

		private void InitializeComponent()
		{
            this.cboBoxChoices = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBoxOffsetFreq = new System.Windows.Forms.TextBox();
            this.bnSetOffsetCW = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboBoxChoices
            // 
            this.cboBoxChoices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxChoices.Location = new System.Drawing.Point(8, 8);
            this.cboBoxChoices.Name = "cboBoxChoices";
            this.cboBoxChoices.Size = new System.Drawing.Size(100, 21);
            this.cboBoxChoices.TabIndex = 3;
            this.cboBoxChoices.SelectedIndexChanged += new System.EventHandler(this.cboBoxChoices_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Waveform";
            // 
            // txtBoxOffsetFreq
            // 
            this.txtBoxOffsetFreq.Enabled = false;
            this.txtBoxOffsetFreq.Location = new System.Drawing.Point(8, 48);
            this.txtBoxOffsetFreq.Name = "txtBoxOffsetFreq";
            this.txtBoxOffsetFreq.Size = new System.Drawing.Size(80, 20);
            this.txtBoxOffsetFreq.TabIndex = 5;
            this.txtBoxOffsetFreq.Text = "";
            // 
            // bnSetOffsetCW
            // 
            this.bnSetOffsetCW.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetOffsetCW.Location = new System.Drawing.Point(8, 80);
            this.bnSetOffsetCW.Name = "bnSetOffsetCW";
            this.bnSetOffsetCW.Size = new System.Drawing.Size(80, 20);
            this.bnSetOffsetCW.TabIndex = 6;
            this.bnSetOffsetCW.Text = "Set Offset CW";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(96, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 16);
            this.label2.TabIndex = 15;
            this.label2.Text = "Hz";
            // 
            // pageTDSCDMATxWaveform
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnSetOffsetCW);
            this.Controls.Add(this.txtBoxOffsetFreq);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBoxChoices);
            this.Name = "pageTDSCDMATxWaveform";
            this.Size = new System.Drawing.Size(184, 104);
            this.ResumeLayout(false);

		}

		public pageTDSCDMATxWaveform()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The numeric values 0 to 3 line up with the positions of the four items that AddActions
		/// adds, so the handler can compare SelectedIndex with them directly.
		/// </summary>
		public enum SELECTED_WAVEFORM_TYPE {
			SELECTED_WAVEFORM_TYPE_UNKNOWN = 0,
			SELECTED_WAVEFORM_TYPE_CW, // CW
			SELECTED_WAVEFORM_TYPE_WCDMA, // WCDMA
            SELECTED_WAVEFORM_TYPE_OFFSET_CW, // Offset CW
			SELECTED_WAVEFORM_TYPE_MAX
		}

		
		/// <summary>
		/// Display text for the combo item whose value is "0"; a derived page can override it to
		/// relabel that choice.
		/// </summary>
		protected virtual string waveformName => "TDSCDMA";
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
            testApiTitle = title + "Tx Waveform";

            ctrlTable.Add(cboBoxChoices.Name, cboBoxChoices);
            ArrayList Items = new ArrayList();
            // The blank item at index 0 leaves the offset controls disabled until a waveform is
            // picked.
            Items.Add(new CFtmDataPair("", ""));
            Items.Add(new CFtmDataPair("CW", "1"));
            Items.Add(new CFtmDataPair(waveformName, "0"));
            Items.Add(new CFtmDataPair("Offset CW", ""));
            cboBoxChoices.ValueMember = "valueMember";
            cboBoxChoices.DisplayMember = "displayMember";
            cboBoxChoices.DataSource = Items;
            cboBoxChoices.SelectedIndex = 0;

			// The same setModeParam object heads both action lists, so the mode ID is sent before
			// either command.
			ftmValueData arg0 = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT); ;
            ftmAction setModeParam = new ftmAction(this);
			setModeParam.addInput(arg0); 
			setModeParam.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction setWaveform = new ftmAction(this);
			ftmCtrlData arg = new ftmCtrlData(cboBoxChoices, FTMDATASIZE.FTM_UCHAR);
			setWaveform.apiTestName = "QLIB_FTM_CDMA_CW_WAVEFORM";
			setWaveform.addInput(arg);
			setWaveform.testBriefDesp = "Set uplink waveform";
			
			ArrayList actions = new ArrayList();
			actions.Add(setModeParam);
			actions.Add(setWaveform);
			Actions2ComboBox(actions, cboBoxChoices);

            ftmAction setOffsetCWFreq = new ftmAction(this);
            // The text box value is sent as a signed integer, so offsets in Hz may be negative.
            ftmCtrlData argOffsetCWFreq = new ftmCtrlData(this.txtBoxOffsetFreq, FTMDATASIZE.FTM_INT);
            setOffsetCWFreq.apiTestName = "QLIB_FTM_SET_OFFSET_CW";
            setOffsetCWFreq.addInput(argOffsetCWFreq);
            setOffsetCWFreq.testBriefDesp = "Set CW Offset Tone";

            ArrayList actionsset = new ArrayList();
            actionsset.Add(setModeParam);
            actionsset.Add(setOffsetCWFreq);
            Actions2Button(actionsset, this.bnSetOffsetCW);
		}

        private void cboBoxChoices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The check is true only for index 3, "Offset CW"; any other index, including the
            // blank entry at 0, disables the text box and button.
            if (cboBoxChoices.SelectedIndex == (int)SELECTED_WAVEFORM_TYPE.SELECTED_WAVEFORM_TYPE_OFFSET_CW)
            {
                this.txtBoxOffsetFreq.Enabled = true;
                this.bnSetOffsetCW.Enabled = true;
            }
            else
            {
                this.txtBoxOffsetFreq.Enabled = false;
                this.bnSetOffsetCW.Enabled = false;
            }
        }
	}
}
