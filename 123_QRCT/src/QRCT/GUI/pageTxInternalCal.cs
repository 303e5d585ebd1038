/*
 * Sets up a page that runs one FTM action, QLIB_FTM_DO_TX_INTERNAL_CAL, from three inputs: a
 * technology picked from a list, a band typed as text and a device picked from a list. The
 * constructor binds both lists to pairs of display text and string codes. It then builds the
 * action with all three inputs sized FTM_ULONG and attaches it to bnEnter through Actions2Button.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
    public class pageTxInternalCal : genericTestApi
    {
        public pageTxInternalCal()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            testApiTitle = "FTM Tx Internal Calibration";


            // Add summary of controls to ctrlTable

            ctrlTable.Add(cboTech.Name, cboTech);
            ArrayList techList = new ArrayList();
            // Values are strings rather than enum members, and the codes skip 2, so list position
            // and code differ after WCDMA. For example, picking LTE, at index 2, gives the value
            // "3".
            techList.Add(new CFtmDataPair("CDMA", "0"));
            techList.Add(new CFtmDataPair("WCDMA", "1"));
            techList.Add(new CFtmDataPair("LTE", "3"));
            techList.Add(new CFtmDataPair("TD-SCDMA", "4"));
            cboTech.ValueMember = "valueMember";
            cboTech.DisplayMember = "displayMember";
            cboTech.DataSource = techList;
            
            ctrlTable.Add(cboDevice.Name, cboDevice);
            ArrayList devList = new ArrayList();
            // Here each device's code equals its list index, so Device 1 at index 1 has the value
            // "1".
            devList.Add(new CFtmDataPair("Device 0", "0"));
            devList.Add(new CFtmDataPair("Device 1", "1"));
            devList.Add(new CFtmDataPair("Device 2", "2"));
            cboDevice.ValueMember = "valueMember";
            cboDevice.DisplayMember = "displayMember";
            cboDevice.DataSource = devList;

            // Add actions to actionsList
            ftmAction action1 = new ftmAction(this);
            action1.apiTestName = "QLIB_FTM_DO_TX_INTERNAL_CAL";
            action1.testBriefDesp = "Tx internal cal";
            ArrayList actionsList = new ArrayList();

            ftmCtrlData ctrl_tech = new ftmCtrlData(cboTech, FTMDATASIZE.FTM_ULONG);
            // txtBand is not registered in ctrlTable, unlike cboTech and cboDevice.
            ftmCtrlData ctrl_band = new ftmCtrlData(txtBand, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrl_device = new ftmCtrlData(cboDevice, FTMDATASIZE.FTM_ULONG);
            action1.addInput(ctrl_tech);
            action1.addInput(ctrl_band);
            action1.addInput(ctrl_device);
            actionsList.Add(action1);

            // Hook up to the page
            Actions2Button(actionsList, bnEnter);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is declared null and never assigned, so this check keeps disposal
                // from throwing.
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
            this.bnEnter = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBand = new System.Windows.Forms.TextBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.cboDevice = new System.Windows.Forms.ComboBox();
            this.lblReadWrite = new System.Windows.Forms.Label();
            this.lblTech = new System.Windows.Forms.Label();
            this.cboTech = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnEnter
            // 
            this.bnEnter.Location = new System.Drawing.Point(16, 102);
            this.bnEnter.Name = "bnEnter";
            this.bnEnter.Size = new System.Drawing.Size(92, 23);
            this.bnEnter.TabIndex = 0;
            this.bnEnter.Text = "Tx Int Cal";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtBand);
            this.groupBox1.Controls.Add(this.lblDevice);
            this.groupBox1.Controls.Add(this.cboDevice);
            this.groupBox1.Controls.Add(this.lblReadWrite);
            this.groupBox1.Controls.Add(this.lblTech);
            this.groupBox1.Controls.Add(this.cboTech);
            this.groupBox1.Controls.Add(this.bnEnter);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 140);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tx Internal Cal";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // txtBand
            // 
            this.txtBand.Location = new System.Drawing.Point(15, 49);
            this.txtBand.Name = "txtBand";
            this.txtBand.Size = new System.Drawing.Size(93, 20);
            this.txtBand.TabIndex = 9;
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Location = new System.Drawing.Point(111, 77);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(41, 13);
            this.lblDevice.TabIndex = 8;
            this.lblDevice.Text = "Device";
            // 
            // cboDevice
            // 
            this.cboDevice.FormattingEnabled = true;
            this.cboDevice.Location = new System.Drawing.Point(16, 75);
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(92, 21);
            this.cboDevice.TabIndex = 7;
            // 
            // lblReadWrite
            // 
            this.lblReadWrite.AutoSize = true;
            this.lblReadWrite.Location = new System.Drawing.Point(111, 52);
            this.lblReadWrite.Name = "lblReadWrite";
            this.lblReadWrite.Size = new System.Drawing.Size(32, 13);
            this.lblReadWrite.TabIndex = 6;
            this.lblReadWrite.Text = "Band";
            // 
            // lblTech
            // 
            this.lblTech.AutoSize = true;
            this.lblTech.Location = new System.Drawing.Point(111, 23);
            this.lblTech.Name = "lblTech";
            this.lblTech.Size = new System.Drawing.Size(63, 13);
            this.lblTech.TabIndex = 4;
            this.lblTech.Text = "Technology";
            // 
            // cboTech
            // 
            this.cboTech.FormattingEnabled = true;
            this.cboTech.Location = new System.Drawing.Point(16, 21);
            this.cboTech.Name = "cboTech";
            this.cboTech.Size = new System.Drawing.Size(92, 21);
            this.cboTech.TabIndex = 3;
            // 
            // pageTxInternalCal
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageTxInternalCal";
            this.Size = new System.Drawing.Size(208, 155);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Button bnEnter;
        private GroupBox groupBox1;
        private ComboBox cboTech;
        private Label lblReadWrite;
        private Label lblTech;
        private Label lblDevice;
        private ComboBox cboDevice;
        private TextBox txtBand;
        private System.ComponentModel.Container components = null;



        /// <summary>
        /// This method is subscribed to groupBox1.Enter in InitializeComponent, so it must stay as
        /// long as that line does.
        /// </summary>
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
