/*
 * Builds a tuner tune code override group. It holds an RF mode list, an override check box, two
 * hex code boxes and an eight-item switch list, plus read-only boxes for the switch value, the
 * error code and two NV data bytes. AddActions fills the mode list from fixed name and mode pairs.
 * It then builds a set-mode step that reads its mode from the combo box, followed by the override
 * step. Changing the switch list selection rebuilds a bit mask and writes it as decimal text into
 * the switch value box. The override step reads that box, so the mask reaches the action only
 * through the box's text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WELVIRIO.Controls;

namespace QRCT.GUI.pages.RF.commonPage
{
	/// <summary>
    /// Class for tuner tune code override
	/// </summary>
	public class pageTunerTuneCodeOverride : genericTestApi
	{
        private GroupBox groupBox1;
        private TextBox txtC1;
        private Button bnOverride;
        private TextBox txtC2;
        private Label label2;
        private Label label1;
        private CheckedListBox CLSwitchConfig;
        private TextBox txtNVData2;
        private TextBox txtNVData1;
        private Label label5;
        private TextBox txtErrorCode;
        private Label label4;
        private Label label3;
        private Label label6;
        private ComboBox comboRFMode;
        private CheckBox cbOverride;
        private TextBox txtSwitchValue;
        private Label label8;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bit mask of the ticked switch items, with bit n standing for item n. It is rebuilt from
        /// zero on every selection change.
        /// </summary>
        private int m_switchConfiguration;
		#region Standard Constructors and Destructors
		/// <summary>
		/// Zero-argument Constructor
		/// </summary>
        public pageTunerTuneCodeOverride()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}
		#endregion


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSwitchValue = new System.Windows.Forms.TextBox();
            this.cbOverride = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboRFMode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtErrorCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNVData2 = new System.Windows.Forms.TextBox();
            this.txtNVData1 = new System.Windows.Forms.TextBox();
            this.CLSwitchConfig = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtC2 = new System.Windows.Forms.TextBox();
            this.txtC1 = new System.Windows.Forms.TextBox();
            this.bnOverride = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtSwitchValue);
            this.groupBox1.Controls.Add(this.cbOverride);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboRFMode);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtErrorCode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtNVData2);
            this.groupBox1.Controls.Add(this.txtNVData1);
            this.groupBox1.Controls.Add(this.CLSwitchConfig);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtC2);
            this.groupBox1.Controls.Add(this.txtC1);
            this.groupBox1.Controls.Add(this.bnOverride);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 382);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tuner Tune Code Override";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(109, 228);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 13);
            this.label8.TabIndex = 58;
            this.label8.Text = "Switch Value (dec)";
            // 
            // txtSwitchValue
            // 
            this.txtSwitchValue.Location = new System.Drawing.Point(112, 244);
            this.txtSwitchValue.Name = "txtSwitchValue";
            this.txtSwitchValue.ReadOnly = true;
            this.txtSwitchValue.Size = new System.Drawing.Size(59, 20);
            this.txtSwitchValue.TabIndex = 57;
            this.txtSwitchValue.Text = "0";
            // 
            // cbOverride
            // 
            this.cbOverride.AutoSize = true;
            this.cbOverride.Checked = true;
            this.cbOverride.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOverride.Location = new System.Drawing.Point(22, 65);
            this.cbOverride.Name = "cbOverride";
            this.cbOverride.Size = new System.Drawing.Size(66, 17);
            this.cbOverride.TabIndex = 56;
            this.cbOverride.Text = "Override";
            this.cbOverride.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(198, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 55;
            this.label6.Text = "RF Mode";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // comboRFMode
            // 
            this.comboRFMode.FormattingEnabled = true;
            this.comboRFMode.Location = new System.Drawing.Point(22, 32);
            this.comboRFMode.Name = "comboRFMode";
            this.comboRFMode.Size = new System.Drawing.Size(170, 21);
            this.comboRFMode.TabIndex = 54;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(117, 336);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 53;
            this.label5.Text = "Error";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // txtErrorCode
            // 
            this.txtErrorCode.Location = new System.Drawing.Point(22, 333);
            this.txtErrorCode.Name = "txtErrorCode";
            this.txtErrorCode.ReadOnly = true;
            this.txtErrorCode.Size = new System.Drawing.Size(72, 20);
            this.txtErrorCode.TabIndex = 52;
            this.txtErrorCode.TextChanged += new System.EventHandler(this.txtErrorCode_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(117, 310);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 13);
            this.label4.TabIndex = 51;
            this.label4.Text = "C2SW2";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(117, 285);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 50;
            this.label3.Text = "C1SW1";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // txtNVData2
            // 
            this.txtNVData2.Location = new System.Drawing.Point(22, 307);
            this.txtNVData2.Name = "txtNVData2";
            this.txtNVData2.ReadOnly = true;
            this.txtNVData2.Size = new System.Drawing.Size(72, 20);
            this.txtNVData2.TabIndex = 49;
            this.txtNVData2.TextChanged += new System.EventHandler(this.txtNVData2_TextChanged);
            // 
            // txtNVData1
            // 
            this.txtNVData1.Location = new System.Drawing.Point(22, 278);
            this.txtNVData1.Name = "txtNVData1";
            this.txtNVData1.ReadOnly = true;
            this.txtNVData1.Size = new System.Drawing.Size(72, 20);
            this.txtNVData1.TabIndex = 48;
            this.txtNVData1.TextChanged += new System.EventHandler(this.txtNVData1_TextChanged);
            // 
            // CLSwitchConfig
            // 
            this.CLSwitchConfig.FormattingEnabled = true;
            this.CLSwitchConfig.Items.AddRange(new object[] {
            "S1",
            "S2",
            "S3",
            "S4",
            "S5",
            "S6",
            "S7",
            "S8"});
            this.CLSwitchConfig.Location = new System.Drawing.Point(22, 140);
            this.CLSwitchConfig.Name = "CLSwitchConfig";
            this.CLSwitchConfig.Size = new System.Drawing.Size(72, 124);
            this.CLSwitchConfig.TabIndex = 47;
            this.CLSwitchConfig.SelectedIndexChanged += new System.EventHandler(this.CLSwitchConfig_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "C2 (hex)";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(109, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "C1 (hex)";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txtC2
            // 
            this.txtC2.Location = new System.Drawing.Point(22, 114);
            this.txtC2.Name = "txtC2";
            this.txtC2.Size = new System.Drawing.Size(72, 20);
            this.txtC2.TabIndex = 44;
            this.txtC2.TextChanged += new System.EventHandler(this.txtC2_TextChanged);
            // 
            // txtC1
            // 
            this.txtC1.Location = new System.Drawing.Point(22, 88);
            this.txtC1.Name = "txtC1";
            this.txtC1.Size = new System.Drawing.Size(72, 20);
            this.txtC1.TabIndex = 41;
            this.txtC1.TextChanged += new System.EventHandler(this.txtC1_TextChanged);
            // 
            // bnOverride
            // 
            this.bnOverride.Location = new System.Drawing.Point(161, 92);
            this.bnOverride.Name = "bnOverride";
            this.bnOverride.Size = new System.Drawing.Size(80, 20);
            this.bnOverride.TabIndex = 42;
            this.bnOverride.Text = "Set";
            this.bnOverride.Click += new System.EventHandler(this.bnOverride_Click);
            // 
            // pageTunerTuneCodeOverride
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageTunerTuneCodeOverride";
            this.Size = new System.Drawing.Size(291, 395);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

        public void AddActions()
		{
            const string INIT0FTM = "QLIB_FTM_SET_MODE_ID";
			const string SETADCFYNC = "QLIB_FTM_SET_TUNER_TUNE_CODE_OVERRIDE";

            // The title is fixed, and this AddActions takes no mode or title because the mode
            // comes from comboRFMode.
            testApiTitle = "Tuner Code Override";

            //Add RFMode
            ArrayList RFMode_List = new ArrayList();
            RFMode_List.Add(new CFtmDataPair("CDMA C0", QMSL_FTM_MODE_ID.CDMA_PRIMARY));
            RFMode_List.Add(new CFtmDataPair("CDMA RX1", QMSL_FTM_MODE_ID.CDMA_SECONDARY));
            RFMode_List.Add(new CFtmDataPair("CDMA C2", QMSL_FTM_MODE_ID.CDMA_C2));
            RFMode_List.Add(new CFtmDataPair("CDMA C3", QMSL_FTM_MODE_ID.CDMA_C3));
            RFMode_List.Add(new CFtmDataPair("WCDMA", QMSL_FTM_MODE_ID.WCDMA_RF));
            RFMode_List.Add(new CFtmDataPair("WCDMA RX1", QMSL_FTM_MODE_ID.WCDMA_RX1));
            RFMode_List.Add(new CFtmDataPair("GSM", QMSL_FTM_MODE_ID.GSM_RF));
            RFMode_List.Add(new CFtmDataPair("GSM C2", QMSL_FTM_MODE_ID.GSM_C2_RF));
            RFMode_List.Add(new CFtmDataPair("LTE", QMSL_FTM_MODE_ID.LTE));
            RFMode_List.Add(new CFtmDataPair("LTE RX1", QMSL_FTM_MODE_ID.LTE_RX1));
            RFMode_List.Add(new CFtmDataPair("LTE C3", QMSL_FTM_MODE_ID.LTE_C3));
            RFMode_List.Add(new CFtmDataPair("LTE C4", QMSL_FTM_MODE_ID.LTE_C4));
            RFMode_List.Add(new CFtmDataPair("TDSCDMA", QMSL_FTM_MODE_ID.TDSCDMA_RF));
            RFMode_List.Add(new CFtmDataPair("TDSCDMA RX1", QMSL_FTM_MODE_ID.TDSCDMA_RX1));
            // Setting the member names before DataSource makes the combo show each pair's
            // displayMember and use its valueMember, the QMSL_FTM_MODE_ID, as the selected value.
            comboRFMode.ValueMember = "valueMember";
            comboRFMode.DisplayMember = "displayMember";
            comboRFMode.DataSource = RFMode_List;
            ctrlTable.Add(comboRFMode.Name, comboRFMode);
            
             
            // The set-mode step takes the combo box as an unsigned int input, so the user's chosen
            // mode is sent rather than a fixed one.
            ftmCtrlData ctrlData = new ftmCtrlData(comboRFMode, FTMDATASIZE.FTM_UINT);
			ftmAction initFtm = new ftmAction(this);
			initFtm.addInput(ctrlData);
            initFtm.apiTestName = INIT0FTM;

			ftmAction setTunerTuneCodeOverride= new ftmAction(this);
            setTunerTuneCodeOverride.apiTestName = SETADCFYNC;


            //Add override checkbox
            ftmCtrlData overrideCtrlData = new ftmCtrlData(cbOverride, FTMDATASIZE.FTM_UCHAR);
            // A constant zero byte is sent as the second input, right after the override flag.
            ftmValueData valueOverride = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
            // C1 and C2 are parsed as hex bytes, matching their "(hex)" labels. The switch box
            // holds decimal text as an unsigned char, and the largest eight-bit mask, 255, fits in
            // it.
            ftmCtrlData c1 = new ftmCtrlData(txtC1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData c2 = new ftmCtrlData(txtC2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData switchConfig = new ftmCtrlData(txtSwitchValue, FTMDATASIZE.FTM_UCHAR);
            // The outputs are the error code as an unsigned long and the two NV bytes as hex.
            ftmCtrlData errorCode = new ftmCtrlData(txtErrorCode, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData nvData1 = new ftmCtrlData(txtNVData1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData nvData2 = new ftmCtrlData(txtNVData2, FTMDATASIZE.FTM_UCHAR_HEX);
            setTunerTuneCodeOverride.addInput(overrideCtrlData);
            setTunerTuneCodeOverride.addInput(valueOverride);
            setTunerTuneCodeOverride.addInput(c1);
            setTunerTuneCodeOverride.addInput(c2);
            setTunerTuneCodeOverride.addInput(switchConfig);
            setTunerTuneCodeOverride.addOutput(errorCode);
            setTunerTuneCodeOverride.addOutput(nvData1);
            setTunerTuneCodeOverride.addOutput(nvData2);            
            setTunerTuneCodeOverride.testBriefDesp = "Tuner tune code override";

			// Add actions to layer.
			ArrayList actions = new ArrayList();
			// Order matters in this list: the mode is set before the override step.
			actions.Add(initFtm);
			actions.Add(setTunerTuneCodeOverride);

			Actions2Button(actions, bnOverride);
		}
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txtC1_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtC2_TextChanged(object sender, EventArgs e)
        {

        }

        private void bnOverride_Click(object sender, EventArgs e)
        {

        }

        private void CLSwitchConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The mask is reset first so that unticked items drop their bits. For example, ticking
            // S1 and S3 sets bits 0 and 2, which gives 1 + 4 = 5.
            m_switchConfiguration = 0;
            // The bound of 8 matches the eight items, S1 to S8, added in InitializeComponent.
            for (int nStep = 0; nStep < 8; nStep++)
            {
                if (CLSwitchConfig.GetItemChecked(nStep))
                    m_switchConfiguration |= (1 << nStep);
            }
            // The mask is written as decimal, matching the "Switch Value (dec)" label. The box
            // starts at "0", so with nothing ticked the mask sent is zero.
            txtSwitchValue.Text = m_switchConfiguration.ToString();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void txtNVData1_TextChanged(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void txtNVData2_TextChanged(object sender, EventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void txtErrorCode_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
