/*
 * Lays out a grouped page for reading a thermistor value: an RF mode list, a device ID box, a
 * read-only result box and one button. The constructor fills the mode list with pairs of display
 * text and phone mode. It then builds one FTM action, QLIB_FTM_GET_UNIFIED_ENH_THERM, which takes
 * the selected mode and the device ID as inputs and uses the result box as its output. That action
 * is attached to buttonGetUnifiedTherm through Actions2Button, and this class has no handler of
 * its own that calls it.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
    public class pageGetUnifiedEnhTherm : genericTestApi
    {
        public pageGetUnifiedEnhTherm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            // Sets the page title. No controls are added to ctrlTable in this constructor.
            testApiTitle = "Get Unified Therm";

            // Add summary of controls to ctrlTable
            ArrayList techList = new ArrayList();
            // Each pair couples the text shown in the mode list with the FTM_PHONE_MODE_ENUM
            // member used as its value. Entries appear in the order they are added, so the first
            // one, Band I, is the selection once the list is bound.
            techList.Add(new CFtmDataPair("Band I", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_IMT));
            techList.Add(new CFtmDataPair("Band II Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900B));
            techList.Add(new CFtmDataPair("Band II Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900A));
            techList.Add(new CFtmDataPair("Band III", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1800));
            techList.Add(new CFtmDataPair("Band IV", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC4));
            techList.Add(new CFtmDataPair("Band V Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800));
            techList.Add(new CFtmDataPair("Band V Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800A));
            techList.Add(new CFtmDataPair("Band VIII", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC8));
            techList.Add(new CFtmDataPair("Band IX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC9));
            techList.Add(new CFtmDataPair("Band XI", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1500));
            techList.Add(new CFtmDataPair("Band XIX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC19));
            techList.Add(new CFtmDataPair("CDMA BC0", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800));
            techList.Add(new CFtmDataPair("CDMA BC1", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900));
            techList.Add(new CFtmDataPair("CDMA BC3", FTM_PHONE_MODE_ENUM.PHONE_MODE_J_CDMA));
            techList.Add(new CFtmDataPair("CDMA BC4", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1800));
            techList.Add(new CFtmDataPair("CDMA BC5", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_450));
            techList.Add(new CFtmDataPair("CDMA BC6", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_IMT));
            techList.Add(new CFtmDataPair("CDMA BC10", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800_SEC));
            techList.Add(new CFtmDataPair("CDMA BC11", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC11));
            techList.Add(new CFtmDataPair("CDMA BC14", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900_EXT));
            techList.Add(new CFtmDataPair("CDMA BC15", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC15));
            techList.Add(new CFtmDataPair("GSM 900", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_900));
            techList.Add(new CFtmDataPair("GSM 1800", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_1800));
            techList.Add(new CFtmDataPair("GSM 1900", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_1900));
            techList.Add(new CFtmDataPair("GSM 850", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_850));
            techList.Add(new CFtmDataPair("LTE BC1", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC1));
            techList.Add(new CFtmDataPair("LTE BC2", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B2));
            techList.Add(new CFtmDataPair("LTE BC3", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B3));
            techList.Add(new CFtmDataPair("LTE BC4", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC4));
            techList.Add(new CFtmDataPair("LTE BC5", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B5));
            techList.Add(new CFtmDataPair("LTE BC7", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC7));
            techList.Add(new CFtmDataPair("LTE BC8", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B8));
            techList.Add(new CFtmDataPair("LTE BC11", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC11));
            techList.Add(new CFtmDataPair("LTE BC13", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC13));
            techList.Add(new CFtmDataPair("LTE BC17", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC17));
            techList.Add(new CFtmDataPair("LTE BC18", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B18));
            techList.Add(new CFtmDataPair("LTE BC20", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B20));
            techList.Add(new CFtmDataPair("LTE BC25", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B25));
            techList.Add(new CFtmDataPair("LTE BC27", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B27));
            techList.Add(new CFtmDataPair("LTE BC28", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B28));
            techList.Add(new CFtmDataPair("LTE BC29", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B29));
            techList.Add(new CFtmDataPair("LTE BC30", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B30));
            techList.Add(new CFtmDataPair("LTE BC31", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B31));
            techList.Add(new CFtmDataPair("LTE BC33", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B33));
            techList.Add(new CFtmDataPair("LTE BC34", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B34));
            techList.Add(new CFtmDataPair("LTE BC38", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC38));
            techList.Add(new CFtmDataPair("LTE BC39", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B39));
            techList.Add(new CFtmDataPair("LTE BC40", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC40));
            techList.Add(new CFtmDataPair("TD-SCDMA BC34", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B34));
            techList.Add(new CFtmDataPair("TD-SCDMA BC39", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B39));
            techList.Add(new CFtmDataPair("TD-SCDMA BC40", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B40));

            
            // ValueMember and DisplayMember name properties of CFtmDataPair and are set before
            // DataSource. When the list is bound it therefore already shows displayMember as the
            // item text and reports valueMember as SelectedValue.
            cboBoxMode.ValueMember = "valueMember";
            cboBoxMode.DisplayMember = "displayMember";
            cboBoxMode.DataSource = techList;

            ftmCtrlData ctrl_cboBoxMode = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtDeviceID = new ftmCtrlData(txtDeviceID, FTMDATASIZE.FTM_UCHAR);



            // Add actions to actionsList
            ftmAction action1 = new ftmAction(this);
            action1.apiTestName = "QLIB_FTM_GET_UNIFIED_ENH_THERM";
            action1.testBriefDesp = "Gets the unified thermistor value";
            // The mode and device ID inputs are both sized FTM_UCHAR, while the thermistor result
            // is sized FTM_ULONG, the wider of the two.
            ftmCtrlData ctrl_unifiedmode = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_deviceidmode = new ftmCtrlData(txtDeviceID, FTMDATASIZE.FTM_UCHAR);
            // textBoxThermValue is ReadOnly with TabStop off, so the user cannot type into it. It
            // only shows what this action fills in as its output.
            ftmCtrlData ctrl_thermvalue = new ftmCtrlData(textBoxThermValue, FTMDATASIZE.FTM_ULONG);
            action1.addInput(ctrl_unifiedmode);
            action1.addInput(ctrl_deviceidmode);
            action1.addOutput(ctrl_thermvalue);


            // Add action into actionsList
            ArrayList actionsList = new ArrayList();
            // The list holds only this action, which Actions2Button ties to buttonGetUnifiedTherm.
            actionsList.Add(action1);



            // Hook up to the page
            Actions2Button(actionsList, buttonGetUnifiedTherm);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is declared null and never assigned here, so this check keeps
                // disposal from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxUnifiedThermRead = new System.Windows.Forms.GroupBox();
            this.buttonGetUnifiedTherm = new System.Windows.Forms.Button();
            this.labelThermValue = new System.Windows.Forms.Label();
            this.textBoxThermValue = new System.Windows.Forms.TextBox();
            this.labelRFMode = new System.Windows.Forms.Label();
            this.cboBoxMode = new System.Windows.Forms.ComboBox();
            this.labelDeviceID = new System.Windows.Forms.Label();
            this.txtDeviceID = new System.Windows.Forms.TextBox();
            this.groupBoxUnifiedThermRead.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxUnifiedThermRead
            // 
            this.groupBoxUnifiedThermRead.Controls.Add(this.buttonGetUnifiedTherm);
            this.groupBoxUnifiedThermRead.Controls.Add(this.labelThermValue);
            this.groupBoxUnifiedThermRead.Controls.Add(this.textBoxThermValue);
            this.groupBoxUnifiedThermRead.Controls.Add(this.labelRFMode);
            this.groupBoxUnifiedThermRead.Controls.Add(this.cboBoxMode);
            this.groupBoxUnifiedThermRead.Controls.Add(this.labelDeviceID);
            this.groupBoxUnifiedThermRead.Controls.Add(this.txtDeviceID);
            this.groupBoxUnifiedThermRead.Location = new System.Drawing.Point(3, 3);
            this.groupBoxUnifiedThermRead.Name = "groupBoxUnifiedThermRead";
            this.groupBoxUnifiedThermRead.Size = new System.Drawing.Size(210, 124);
            this.groupBoxUnifiedThermRead.TabIndex = 11;
            this.groupBoxUnifiedThermRead.TabStop = false;
            this.groupBoxUnifiedThermRead.Text = "Unified Therm Read";
            this.groupBoxUnifiedThermRead.Enter += new System.EventHandler(this.groupBoxUnifiedThermRead_Enter);
            // 
            // buttonGetUnifiedTherm
            //
            this.buttonGetUnifiedTherm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonGetUnifiedTherm.Location = new System.Drawing.Point(43, 98);
            this.buttonGetUnifiedTherm.Name = "buttonGetUnifiedTherm";
            this.buttonGetUnifiedTherm.Size = new System.Drawing.Size(110, 20);
            this.buttonGetUnifiedTherm.TabIndex = 19;
            this.buttonGetUnifiedTherm.Text = "Get Unified Therm";
            // 
            // labelThermValue
            // 
            this.labelThermValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelThermValue.Location = new System.Drawing.Point(129, 72);
            this.labelThermValue.Name = "labelThermValue";
            this.labelThermValue.Size = new System.Drawing.Size(66, 16);
            this.labelThermValue.TabIndex = 18;
            this.labelThermValue.Text = "Therm Value";
            //
            // textBoxThermValue
            // 
            this.textBoxThermValue.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxThermValue.Location = new System.Drawing.Point(6, 72);
            this.textBoxThermValue.Name = "textBoxThermValue";
            this.textBoxThermValue.ReadOnly = true;
            this.textBoxThermValue.Size = new System.Drawing.Size(117, 20);
            this.textBoxThermValue.TabIndex = 17;
            this.textBoxThermValue.TabStop = false;
            // 
            // labelRFMode
            // 
            this.labelRFMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRFMode.Location = new System.Drawing.Point(131, 20);
            this.labelRFMode.Name = "labelRFMode";
            this.labelRFMode.Size = new System.Drawing.Size(54, 16);
            this.labelRFMode.TabIndex = 16;
            this.labelRFMode.Text = "RF Mode";
            // 
            // cboBoxMode
            // 
            this.cboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxMode.Location = new System.Drawing.Point(6, 19);
            this.cboBoxMode.Name = "cboBoxMode";
            this.cboBoxMode.Size = new System.Drawing.Size(117, 21);
            this.cboBoxMode.TabIndex = 15;
            // 
            // labelDeviceID
            // 
            this.labelDeviceID.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDeviceID.Location = new System.Drawing.Point(131, 44);
            this.labelDeviceID.Name = "labelDeviceID";
            this.labelDeviceID.Size = new System.Drawing.Size(54, 16);
            this.labelDeviceID.TabIndex = 14;
            this.labelDeviceID.Text = "Device ID";
			this.labelDeviceID.Click += new System.EventHandler(this.labelDeviceID_Click);
            // 
            // txtDeviceID
            // 
            this.txtDeviceID.Location = new System.Drawing.Point(6, 46);
            this.txtDeviceID.Name = "txtDeviceID";
            this.txtDeviceID.Size = new System.Drawing.Size(117, 20);
            this.txtDeviceID.TabIndex = 13;
            // 
            // pageGetUnifiedEnhTherm
            // 
            this.Controls.Add(this.groupBoxUnifiedThermRead);
            this.Name = "pageGetUnifiedEnhTherm";
            this.Size = new System.Drawing.Size(216, 130);
            this.groupBoxUnifiedThermRead.ResumeLayout(false);
            this.groupBoxUnifiedThermRead.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Holds every other control of the page and is the only control added directly to the
        /// page's own Controls.
        /// </summary>
        private GroupBox groupBoxUnifiedThermRead;
        private Label labelDeviceID;
        private TextBox txtDeviceID;
        private Label labelRFMode;
        /// <summary>
        /// The DropDownList style limits cboBoxMode to the bound entries, so the user cannot type a
        /// mode that is not in the list.
        /// </summary>
        private ComboBox cboBoxMode;
        private Button buttonGetUnifiedTherm;
        private Label labelThermValue;
        private TextBox textBoxThermValue;
        private System.ComponentModel.IContainer components = null;



		/// <summary>
		/// This method is wired to labelDeviceID.Click in InitializeComponent. Deleting it without
		/// removing that subscription stops the page compiling.
		/// </summary>
		private void labelDeviceID_Click(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// This method is subscribed to groupBoxUnifiedThermRead.Enter in InitializeComponent, so
        /// it must stay as long as that line does.
        /// </summary>
        private void groupBoxUnifiedThermRead_Enter(object sender, EventArgs e)
        {

        }
    }
}
