/*
 * Lets the user configure a user-defined transport: a DLL path plus a resource ID string. On load,
 * the Generic view is filled from the shared `frameMain.m_currentUserDefinedTransport`. Either
 * Save button passes a `QRCTUserDefinedTransportSetting` to
 * `frameMain.SaveUserDefinedTrasnportSettingToRegistry` and then copies the same values back into
 * that shared object. The Generic save stores the typed text as is. The Bluetooth save builds the
 * resource ID from several fields. The combo box switches which of the two group boxes is visible,
 * and the file dialogs only fill the patch and NVM path boxes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QRCT.GUI;
using System.Diagnostics;


namespace QRCT.GUI
{
    public partial class pageUserDefinedTransport : QRCT.GUI.genericTestApi
    {
		public pageUserDefinedTransport() 
        {
            InitializeComponent();
            // Loading is deferred to the Load event, so the controls built by
            // `InitializeComponent` already exist when `loadCurrentSetting` reads them.
            this.Load += new EventHandler(Form_Load);
        }


        protected void Form_Load(object sender, EventArgs e)
        {

            loadCurrentSetting();
        }

        protected void loadCurrentSetting()
        {
            // The combo starts at index -1, so setting it to 0 fires
            // `comboBox1_SelectedIndexChanged`, which shows the Generic group and hides the
            // Bluetooth one.
            cbUDT.SelectedIndex = 0;
            // Whatever was last saved appears here, including a resource ID composed by the
            // Bluetooth save.
            txtResourceID.Text = frameMain.m_currentUserDefinedTransport.ResourceID;
            txtUserDefinedTranportDLL.Text = frameMain.m_currentUserDefinedTransport.UserDefinedTransport;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Event Handlers

        private void bnSave_Click(object sender, EventArgs e)
        {
            QRCTUserDefinedTransportSetting QRCTUserDefinedTransportSetting = new QRCTUserDefinedTransportSetting();
            QRCTUserDefinedTransportSetting.ResourceID = txtResourceID.Text;
            QRCTUserDefinedTransportSetting.UserDefinedTransport = txtUserDefinedTranportDLL.Text;
            // The shared object is updated after the save call, from the same text boxes, so both
            // hold identical values.
            frameMain.SaveUserDefinedTrasnportSettingToRegistry(QRCTUserDefinedTransportSetting);

            frameMain.m_currentUserDefinedTransport.ResourceID = txtResourceID.Text;
            frameMain.m_currentUserDefinedTransport.UserDefinedTransport = txtUserDefinedTranportDLL.Text;
        }
      
        private void buttonPatch_Click(object sender, EventArgs e)
        {
            // Set filter options and filter index.
            openPatchFileDialog.Filter = "Patch Files (.tlv)|*.tlv|All Files (*.*)|*.*";
            // FilterIndex is one-based, so 1 preselects the .tlv filter.
            openPatchFileDialog.FilterIndex = 1;

            openPatchFileDialog.Multiselect = false;

            // Call the ShowDialog method to show the dialog box.
            DialogResult userClickedOK = openPatchFileDialog.ShowDialog();

            // Process input if the user clicked OK.
            if (userClickedOK == DialogResult.OK)
            {
                textBoxPatchLocation.Text = openPatchFileDialog.FileName;
            }
        }

        private void buttonNVM_Click(object sender, EventArgs e)
        {
            // Set filter options and filter index.
            openNVMFileDialog.Filter = "Patch Files (.nvm)|*.nvm|All Files (*.*)|*.*";
            openNVMFileDialog.FilterIndex = 1;

            openNVMFileDialog.Multiselect = false;

            // Call the ShowDialog method to show the dialog box.
            DialogResult userClickedOK = openNVMFileDialog.ShowDialog();

            // Process input if the user clicked OK.
            if (userClickedOK == DialogResult.OK)
            {
                textBoxNVMLocation.Text = openNVMFileDialog.FileName;
            }
        }
        
        
		
		private void button1_Click(object sender, EventArgs e)
        {
            QRCTUserDefinedTransportSetting UDT = new QRCTUserDefinedTransportSetting();
            string IOType = "SERIAL";

            // The match ignores case, so "com3" counts as serial. Anything without "COM", such as
            // \\.\ATH0, counts as USB.
            if (textBoxResource.Text.ToUpper().Contains("COM"))
            {
                IOType = "SERIAL";
            }
            else
            {
                IOType = "USB";
            }

            StringBuilder NVM = new StringBuilder();
            StringBuilder Patch = new StringBuilder();
            StringBuilder Port = new StringBuilder();
            StringBuilder IP = new StringBuilder();

            // NVM and Patch entries are only emitted for serial connections. For USB they stay
            // empty even if the path boxes are filled.
            if (IOType == "SERIAL")
            {

                if (!String.IsNullOrEmpty(textBoxNVMLocation.Text))
                {
                    NVM.Append("NVM=");
                    NVM.Append(textBoxNVMLocation.Text + ",");
                }
                else
                {
                    NVM.Clear();
                }

                if (!String.IsNullOrEmpty(textBoxPatchLocation.Text))
                {
                    Patch.Append("Patch=");
                    Patch.Append(textBoxPatchLocation.Text + ",");
                }
                else
                {
                    Patch.Clear();
                }
            }
            else
            {
                NVM.Clear();
                Patch.Clear();
            }
			
			// PORT= is always written, even when the port box is empty.
			Port.Append("PORT=");
		Port.Append(tbTCPPortUDT.Text);
		
			// With no IP, the {5} slot is empty, so the string ends with a comma after the PORT
			// entry.
			if (!String.IsNullOrEmpty(tbBTUDTipAddress.Text))
            {
                IP.Append("IPADDRESS=");
                IP.Append(tbBTUDTipAddress.Text);
            }

            UDT.ResourceID = string.Format("{0}{1}connectiondetails={2},iotype={3},{4},{5}",
                NVM.ToString(), Patch.ToString(),
                textBoxResource.Text, IOType,
                Port.ToString(),
                IP.ToString());

            // The DLL path comes from the Bluetooth group's box, not the Generic one.
            UDT.UserDefinedTransport = tbBTUDTDllLocation.Text;

            frameMain.SaveUserDefinedTrasnportSettingToRegistry(UDT);

            frameMain.m_currentUserDefinedTransport.ResourceID = UDT.ResourceID;
            frameMain.m_currentUserDefinedTransport.UserDefinedTransport = tbBTUDTDllLocation.Text;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Matching is on the item text, so any item other than "Bluetooth" falls back to the
            // Generic view.
            if (cbUDT.SelectedItem.ToString() == "Generic")
            {
                udtDefault.Visible = true;
                gbUDT_BT.Visible = false;
            }
            else if (cbUDT.SelectedItem.ToString() == "Bluetooth")
            {
                udtDefault.Visible = false;
                // Moves the Bluetooth group onto the Generic group's position, so it appears in
                // the same place once that group is hidden.
                gbUDT_BT.Top = udtDefault.Top;
                gbUDT_BT.Left = udtDefault.Left;
                gbUDT_BT.Visible = true;
            }
            else
            {
                udtDefault.Visible = true;
                gbUDT_BT.Visible = false;
            }
        }

        private void labelUDTSelection_Click(object sender, EventArgs e)
        {

        }



        #endregion
    }
}
