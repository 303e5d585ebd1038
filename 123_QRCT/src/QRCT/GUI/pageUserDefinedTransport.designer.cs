namespace QRCT.GUI
{
    partial class pageUserDefinedTransport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gbUDTOptions = new System.Windows.Forms.GroupBox();
            this.cbUDT = new System.Windows.Forms.ComboBox();
            this.gbUDT_BT = new System.Windows.Forms.GroupBox();
            this.tbBTUDTipAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbTCPPortUDT = new System.Windows.Forms.TextBox();
            this.lblPortNum = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelBTUDTUARTOnly = new System.Windows.Forms.Label();
            this.tbBTUDTDllLocation = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxResource = new System.Windows.Forms.TextBox();
            this.lblResourceID = new System.Windows.Forms.Label();
            this.buttonNVM = new System.Windows.Forms.Button();
            this.buttonPatch = new System.Windows.Forms.Button();
            this.textBoxNVMLocation = new System.Windows.Forms.TextBox();
            this.textBoxPatchLocation = new System.Windows.Forms.TextBox();
            this.lblNVMLocation = new System.Windows.Forms.Label();
            this.lblPatchLocation = new System.Windows.Forms.Label();
            this.udtDefault = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUserDefinedTranportDLL = new System.Windows.Forms.TextBox();
            this.txtResourceID = new System.Windows.Forms.TextBox();
            this.bnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.openPatchFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openNVMFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox5.SuspendLayout();
            this.gbUDTOptions.SuspendLayout();
            this.gbUDT_BT.SuspendLayout();
            this.udtDefault.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.gbUDTOptions);
            this.groupBox5.Controls.Add(this.gbUDT_BT);
            this.groupBox5.Controls.Add(this.udtDefault);
            this.groupBox5.Location = new System.Drawing.Point(8, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(972, 462);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "User Defined Transport Setting";
            // 
            // gbUDTOptions
            // 
            this.gbUDTOptions.Controls.Add(this.cbUDT);
            this.gbUDTOptions.Location = new System.Drawing.Point(6, 28);
            this.gbUDTOptions.Name = "gbUDTOptions";
            this.gbUDTOptions.Size = new System.Drawing.Size(146, 71);
            this.gbUDTOptions.TabIndex = 14;
            this.gbUDTOptions.TabStop = false;
            this.gbUDTOptions.Text = "Custom UDT Options";
            // 
            // cbUDT
            // 
            this.cbUDT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUDT.FormattingEnabled = true;
            this.cbUDT.Items.AddRange(new object[] {
            "Generic",
            "Bluetooth"});
            this.cbUDT.Location = new System.Drawing.Point(6, 26);
            this.cbUDT.Name = "cbUDT";
            this.cbUDT.Size = new System.Drawing.Size(121, 21);
            this.cbUDT.TabIndex = 12;
            this.cbUDT.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // gbUDT_BT
            // 
            this.gbUDT_BT.Controls.Add(this.tbBTUDTipAddress);
            this.gbUDT_BT.Controls.Add(this.label6);
            this.gbUDT_BT.Controls.Add(this.tbTCPPortUDT);
            this.gbUDT_BT.Controls.Add(this.lblPortNum);
            this.gbUDT_BT.Controls.Add(this.label5);
            this.gbUDT_BT.Controls.Add(this.labelBTUDTUARTOnly);
            this.gbUDT_BT.Controls.Add(this.tbBTUDTDllLocation);
            this.gbUDT_BT.Controls.Add(this.label3);
            this.gbUDT_BT.Controls.Add(this.label2);
            this.gbUDT_BT.Controls.Add(this.button1);
            this.gbUDT_BT.Controls.Add(this.textBoxResource);
            this.gbUDT_BT.Controls.Add(this.lblResourceID);
            this.gbUDT_BT.Controls.Add(this.buttonNVM);
            this.gbUDT_BT.Controls.Add(this.buttonPatch);
            this.gbUDT_BT.Controls.Add(this.textBoxNVMLocation);
            this.gbUDT_BT.Controls.Add(this.textBoxPatchLocation);
            this.gbUDT_BT.Controls.Add(this.lblNVMLocation);
            this.gbUDT_BT.Controls.Add(this.lblPatchLocation);
            this.gbUDT_BT.Location = new System.Drawing.Point(279, 53);
            this.gbUDT_BT.Name = "gbUDT_BT";
            this.gbUDT_BT.Size = new System.Drawing.Size(480, 285);
            this.gbUDT_BT.TabIndex = 10;
            this.gbUDT_BT.TabStop = false;
            this.gbUDT_BT.Text = "Bluetooth UDT";
            this.gbUDT_BT.Visible = false;
            // 
            // tbBTUDTipAddress
            // 
            this.tbBTUDTipAddress.Location = new System.Drawing.Point(311, 125);
            this.tbBTUDTipAddress.Name = "tbBTUDTipAddress";
            this.tbBTUDTipAddress.Size = new System.Drawing.Size(94, 20);
            this.tbBTUDTipAddress.TabIndex = 70;
            this.tbBTUDTipAddress.Text = "127.0.0.1";
            this.tbBTUDTipAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(221, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 20);
            this.label6.TabIndex = 69;
            this.label6.Text = "IP Address";
            // 
            // tbTCPPortUDT
            // 
            this.tbTCPPortUDT.Location = new System.Drawing.Point(103, 128);
            this.tbTCPPortUDT.Name = "tbTCPPortUDT";
            this.tbTCPPortUDT.Size = new System.Drawing.Size(94, 20);
            this.tbTCPPortUDT.TabIndex = 68;
            this.tbTCPPortUDT.Text = "2390";
            this.tbTCPPortUDT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPortNum
            // 
            this.lblPortNum.Location = new System.Drawing.Point(13, 131);
            this.lblPortNum.Name = "lblPortNum";
            this.lblPortNum.Size = new System.Drawing.Size(73, 20);
            this.lblPortNum.TabIndex = 67;
            this.lblPortNum.Text = "TCP Port";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(13, 205);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 66;
            this.label5.Text = "(UART only)";
            // 
            // labelBTUDTUARTOnly
            // 
            this.labelBTUDTUARTOnly.AutoSize = true;
            this.labelBTUDTUARTOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBTUDTUARTOnly.Location = new System.Drawing.Point(13, 170);
            this.labelBTUDTUARTOnly.Name = "labelBTUDTUARTOnly";
            this.labelBTUDTUARTOnly.Size = new System.Drawing.Size(72, 13);
            this.labelBTUDTUARTOnly.TabIndex = 65;
            this.labelBTUDTUARTOnly.Text = "(UART only)";
            // 
            // tbBTUDTDllLocation
            // 
            this.tbBTUDTDllLocation.Location = new System.Drawing.Point(16, 51);
            this.tbBTUDTDllLocation.Name = "tbBTUDTDllLocation";
            this.tbBTUDTDllLocation.Size = new System.Drawing.Size(450, 20);
            this.tbBTUDTDllLocation.TabIndex = 64;
            this.tbBTUDTDllLocation.Text = "C:\\Program Files (x86)\\TALVAVAN\\ELBERIA\\bin\\QMSL_BT_Transport.dll";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(208, 24);
            this.label3.TabIndex = 63;
            this.label3.Text = "BT User Defined Transport DLL Path:";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label2.Location = new System.Drawing.Point(203, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(256, 41);
            this.label2.TabIndex = 62;
            this.label2.Text = "Please put UART port number such as COM1 for serial connection or USB details su" +
    "ch as \\\\.\\ATH0 for USB connection in the resource ID";
            this.label2.UseCompatibleTextRendering = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(16, 237);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(130, 27);
            this.button1.TabIndex = 11;
            this.button1.Text = "Save";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxResource
            // 
            this.textBoxResource.Location = new System.Drawing.Point(105, 85);
            this.textBoxResource.Name = "textBoxResource";
            this.textBoxResource.Size = new System.Drawing.Size(92, 20);
            this.textBoxResource.TabIndex = 61;
            this.textBoxResource.Text = "COM1";
            this.textBoxResource.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblResourceID
            // 
            this.lblResourceID.Location = new System.Drawing.Point(13, 85);
            this.lblResourceID.Name = "lblResourceID";
            this.lblResourceID.Size = new System.Drawing.Size(86, 20);
            this.lblResourceID.TabIndex = 60;
            this.lblResourceID.Text = "Resource ID";
            // 
            // buttonNVM
            // 
            this.buttonNVM.Location = new System.Drawing.Point(361, 191);
            this.buttonNVM.Name = "buttonNVM";
            this.buttonNVM.Size = new System.Drawing.Size(75, 23);
            this.buttonNVM.TabIndex = 57;
            this.buttonNVM.Text = "Open NVM";
            this.buttonNVM.UseVisualStyleBackColor = true;
            this.buttonNVM.Click += new System.EventHandler(this.buttonNVM_Click);
            // 
            // buttonPatch
            // 
            this.buttonPatch.Location = new System.Drawing.Point(361, 155);
            this.buttonPatch.Name = "buttonPatch";
            this.buttonPatch.Size = new System.Drawing.Size(75, 23);
            this.buttonPatch.TabIndex = 56;
            this.buttonPatch.Text = "Open Patch";
            this.buttonPatch.UseVisualStyleBackColor = true;
            this.buttonPatch.Click += new System.EventHandler(this.buttonPatch_Click);
            // 
            // textBoxNVMLocation
            // 
            this.textBoxNVMLocation.Location = new System.Drawing.Point(103, 194);
            this.textBoxNVMLocation.Name = "textBoxNVMLocation";
            this.textBoxNVMLocation.Size = new System.Drawing.Size(252, 20);
            this.textBoxNVMLocation.TabIndex = 55;
            // 
            // textBoxPatchLocation
            // 
            this.textBoxPatchLocation.Location = new System.Drawing.Point(103, 157);
            this.textBoxPatchLocation.Name = "textBoxPatchLocation";
            this.textBoxPatchLocation.Size = new System.Drawing.Size(252, 20);
            this.textBoxPatchLocation.TabIndex = 54;
            // 
            // lblNVMLocation
            // 
            this.lblNVMLocation.Location = new System.Drawing.Point(13, 191);
            this.lblNVMLocation.Name = "lblNVMLocation";
            this.lblNVMLocation.Size = new System.Drawing.Size(81, 20);
            this.lblNVMLocation.TabIndex = 53;
            this.lblNVMLocation.Text = "NVM Location";
            // 
            // lblPatchLocation
            // 
            this.lblPatchLocation.Location = new System.Drawing.Point(13, 155);
            this.lblPatchLocation.Name = "lblPatchLocation";
            this.lblPatchLocation.Size = new System.Drawing.Size(81, 20);
            this.lblPatchLocation.TabIndex = 52;
            this.lblPatchLocation.Text = "Patch Location";
            // 
            // udtDefault
            // 
            this.udtDefault.Controls.Add(this.label4);
            this.udtDefault.Controls.Add(this.txtUserDefinedTranportDLL);
            this.udtDefault.Controls.Add(this.txtResourceID);
            this.udtDefault.Controls.Add(this.bnSave);
            this.udtDefault.Controls.Add(this.label1);
            this.udtDefault.Location = new System.Drawing.Point(6, 104);
            this.udtDefault.Name = "udtDefault";
            this.udtDefault.Size = new System.Drawing.Size(337, 171);
            this.udtDefault.TabIndex = 11;
            this.udtDefault.TabStop = false;
            this.udtDefault.Text = "Default";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(208, 24);
            this.label4.TabIndex = 7;
            this.label4.Text = "User Defined Transport DLL Path:";
            // 
            // txtUserDefinedTranportDLL
            // 
            this.txtUserDefinedTranportDLL.Location = new System.Drawing.Point(6, 48);
            this.txtUserDefinedTranportDLL.Name = "txtUserDefinedTranportDLL";
            this.txtUserDefinedTranportDLL.Size = new System.Drawing.Size(251, 20);
            this.txtUserDefinedTranportDLL.TabIndex = 0;
            this.txtUserDefinedTranportDLL.Text = "QMSL_WLAN_Transport.dll";
            // 
            // txtResourceID
            // 
            this.txtResourceID.Location = new System.Drawing.Point(6, 104);
            this.txtResourceID.Name = "txtResourceID";
            this.txtResourceID.Size = new System.Drawing.Size(251, 20);
            this.txtResourceID.TabIndex = 9;
            this.txtResourceID.Text = "127.0.0.1";
            // 
            // bnSave
            // 
            this.bnSave.Location = new System.Drawing.Point(6, 144);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(110, 20);
            this.bnSave.TabIndex = 4;
            this.bnSave.Text = "Save";
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 24);
            this.label1.TabIndex = 8;
            this.label1.Text = "ResourceID";
            // 
            // openPatchFileDialog
            // 
            this.openPatchFileDialog.FileName = "openPatchFileDialog";
            // 
            // openNVMFileDialog
            // 
            this.openNVMFileDialog.FileName = "openNVMFileDialog";
            // 
            // pageUserDefinedTransport
            // 
            this.Controls.Add(this.groupBox5);
            this.Name = "pageUserDefinedTransport";
            this.Size = new System.Drawing.Size(1022, 673);
            this.groupBox5.ResumeLayout(false);
            this.gbUDTOptions.ResumeLayout(false);
            this.gbUDT_BT.ResumeLayout(false);
            this.gbUDT_BT.PerformLayout();
            this.udtDefault.ResumeLayout(false);
            this.udtDefault.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bnSave;
        private System.Windows.Forms.TextBox txtUserDefinedTranportDLL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtResourceID;
        private System.Windows.Forms.GroupBox gbUDT_BT;
        private System.Windows.Forms.TextBox textBoxResource;
        private System.Windows.Forms.Label lblResourceID;
        private System.Windows.Forms.Button buttonNVM;
        private System.Windows.Forms.Button buttonPatch;
        private System.Windows.Forms.TextBox textBoxNVMLocation;
        private System.Windows.Forms.TextBox textBoxPatchLocation;
        private System.Windows.Forms.Label lblNVMLocation;
        private System.Windows.Forms.Label lblPatchLocation;
        private System.Windows.Forms.OpenFileDialog openPatchFileDialog;
        private System.Windows.Forms.OpenFileDialog openNVMFileDialog;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox udtDefault;
        private System.Windows.Forms.ComboBox cbUDT;
        private System.Windows.Forms.TextBox tbBTUDTDllLocation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelBTUDTUARTOnly;
        private System.Windows.Forms.GroupBox gbUDTOptions;
        private System.Windows.Forms.TextBox tbTCPPortUDT;
        private System.Windows.Forms.Label lblPortNum;
        private System.Windows.Forms.TextBox tbBTUDTipAddress;
        private System.Windows.Forms.Label label6;
    }
}
