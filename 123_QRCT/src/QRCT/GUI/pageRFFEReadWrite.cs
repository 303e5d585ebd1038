/*
 * Binds the page's input controls to four RF front end commands and attaches one to each button.
 * Each command is an ftmAction. It holds an ordered list of inputs and outputs: ftmCtrlData items
 * read a control and ftmValueData items carry a fixed value. Actions2Button then ties the
 * one-action list to a button. Read and Write send the same command with the same controls and
 * differ only in the constant read/write flag, 1 or 0. Trigger write sends the write command with
 * its own address and data boxes. Get Device Info reads three fixed addresses into read-only
 * boxes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// Page for Doing RFFE Read Write Test
    /// </summary>
    public class pageRFFEReadWrite : genericTestApi
    {
        private System.Windows.Forms.Button bnRead;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Filled in the constructor with CFtmDataPair lists. The value member holds the number
        /// sent, and the display member holds the text shown.
        /// </summary>
        private System.Windows.Forms.ComboBox cboExtMode;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Label lblChannel;
        private System.Windows.Forms.ComboBox cboChannel;
        private System.Windows.Forms.TextBox txtSlaveID;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblSlaveID;
        private Label label1;
        private ComboBox cboHalfSpeed;
        private Label lblData;
        private TextBox txtData;
        private Button bnWrite;
        /// <summary>
        /// Address and data for the trigger register write, kept apart from txtAddress/txtData so
        /// both writes can be set up at once; the designer gives them "1C" and "1".
        /// </summary>
        private TextBox txtTriggerData;
        private TextBox txtTriggerAdd;
        private Button bnTriggerRegWrite;
        /// <summary>
        /// txt1D, txt1E and txt1F are read-only and are only outputs of the device-info action.
        /// </summary>
        private TextBox txt1F;
        private TextBox txt1E;
        private Button bnGetDeviceInfo;
        private GroupBox groupBox2;
        private Label label7;
        private TextBox txt1D;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label8;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first, because every binding below refers to a control it
        /// creates and to the Name it sets.
        /// </summary>
        public pageRFFEReadWrite()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.testApiTitle = "RFFE Read Write"; 

            // Keyed by the control's Name, which InitializeComponent assigned, so this
            // registration depends on that call having run.
            this.ctrlTable.Add(cboExtMode.Name, cboExtMode);
            ArrayList itemSourceExtMode = new ArrayList();
            itemSourceExtMode.Add(new CFtmDataPair("Non-extended", "0"));
            itemSourceExtMode.Add(new CFtmDataPair("Extended", "1"));
            // ValueMember and DisplayMember are set before DataSource so the binding uses them
            // when the list is attached. Choosing "Extended" yields the value "1".
            cboExtMode.ValueMember = "valueMember";
            cboExtMode.DisplayMember = "displayMember";
            cboExtMode.DataSource = itemSourceExtMode;

            this.ctrlTable.Add(cboChannel.Name, cboChannel);
            ArrayList itemSourceChannel = new ArrayList();
            // Channels 0 to 4, with display text equal to the value sent.
            itemSourceChannel.Add(new CFtmDataPair("0", "0"));
            itemSourceChannel.Add(new CFtmDataPair("1", "1"));
            itemSourceChannel.Add(new CFtmDataPair("2", "2"));
            itemSourceChannel.Add(new CFtmDataPair("3", "3"));
            itemSourceChannel.Add(new CFtmDataPair("4", "4"));
            cboChannel.ValueMember = "valueMember";
            cboChannel.DisplayMember = "displayMember";
            cboChannel.DataSource = itemSourceChannel;

            this.ctrlTable.Add(cboHalfSpeed.Name, cboHalfSpeed);
            ArrayList itemSourceHalfSpeed = new ArrayList();
            itemSourceHalfSpeed.Add(new CFtmDataPair("Full Speed", "0"));
            itemSourceHalfSpeed.Add(new CFtmDataPair("Half Speed", "1"));
            cboHalfSpeed.ValueMember = "valueMember";
            cboHalfSpeed.DisplayMember = "displayMember";
            cboHalfSpeed.DataSource = itemSourceHalfSpeed;

            // Read command. Inputs are added in this order: mode, read/write flag, channel, slave
            // ID, address, data, speed. The flag comes second, before the channel, and all seven
            // actions share this order.
            ftmAction action2B = new ftmAction(this);
            action2B.apiTestName = "QLIB_FTM_RFFE_READWRITE_CMD";
            action2B.testBriefDesp = "RFFE Read/Write";

            ArrayList arrayList2B = new ArrayList();
            ftmCtrlData extMode2B = new ftmCtrlData(cboExtMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData channle2B = new ftmCtrlData(cboChannel, FTMDATASIZE.FTM_UCHAR);
            ftmValueData readWrite2B = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
            // Slave ID and data are parsed as one hex byte, while the address is parsed as a hex
            // unsigned short.
            ftmCtrlData slaveId2B = new ftmCtrlData(txtSlaveID,FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData add2B = new ftmCtrlData(txtAddress, FTMDATASIZE.FTM_USHORT_HEX);
            ftmCtrlData data2B = new ftmCtrlData(txtData, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData halfSpeed2B = new ftmCtrlData(cboHalfSpeed, FTMDATASIZE.FTM_UCHAR);

            action2B.addInput(extMode2B);
            action2B.addInput(readWrite2B);
            action2B.addInput(channle2B);
            action2B.addInput(slaveId2B);
            action2B.addInput(add2B);
            action2B.addInput(data2B);
            action2B.addInput(halfSpeed2B);
            // The same txtData binding is registered as both input and output of the read.
            action2B.addOutput(data2B);
           
            arrayList2B.Add(action2B);
            this.Actions2Button(arrayList2B, this.bnRead);

            // Write command. It matches the read in every input, with the same output binding, but
            // its flag value is 0 instead of 1.
            ftmAction action30 = new ftmAction(this);
            action30.apiTestName = "QLIB_FTM_RFFE_READWRITE_CMD";
            action30.testBriefDesp = "RFFE Read/Write";

            ArrayList arrayList30 = new ArrayList();
            ftmCtrlData extMode30 = new ftmCtrlData(cboExtMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData channle30 = new ftmCtrlData(cboChannel, FTMDATASIZE.FTM_UCHAR);
            ftmValueData readWrite30 = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData slaveId30 = new ftmCtrlData(txtSlaveID, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData add30 = new ftmCtrlData(txtAddress, FTMDATASIZE.FTM_USHORT_HEX);
            ftmCtrlData data30 = new ftmCtrlData(txtData, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData halfSpeed30 = new ftmCtrlData(cboHalfSpeed, FTMDATASIZE.FTM_UCHAR);

            action30.addInput(extMode30);
            action30.addInput(readWrite30);
            action30.addInput(channle30);
            action30.addInput(slaveId30);
            action30.addInput(add30);
            action30.addInput(data30);
            action30.addInput(halfSpeed30);
            action30.addOutput(data30);

            arrayList30.Add(action30);
            this.Actions2Button(arrayList30, this.bnWrite);


            // Device info uses a different command name but keeps the same brief description as
            // the other actions.
            ftmAction action30C = new ftmAction(this);
            action30C.apiTestName = "QLIB_FTM_RFFE_READ_DEVICEINFO_CMD";
            action30C.testBriefDesp = "RFFE Read/Write";

            ArrayList arrayList30C = new ArrayList();
            ftmCtrlData extMode30C = new ftmCtrlData(cboExtMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData channle30C = new ftmCtrlData(cboChannel, FTMDATASIZE.FTM_UCHAR);
            ftmValueData readWrite30C = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData slaveId30C = new ftmCtrlData(txtSlaveID, FTMDATASIZE.FTM_UCHAR_HEX);
            // Fixed addresses 0x1D, 0x1E and 0x1F replace txtAddress. Whatever is typed in the
            // address box has no effect on this command.
            ftmValueData add30C = new ftmValueData(0x1D, FTMDATASIZE.FTM_USHORT_HEX);
            ftmValueData add30D = new ftmValueData(0x1E, FTMDATASIZE.FTM_USHORT_HEX);
            ftmValueData add30E = new ftmValueData(0x1F, FTMDATASIZE.FTM_USHORT_HEX);
            ftmCtrlData data30C = new ftmCtrlData(txt1D, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData data30D = new ftmCtrlData(txt1E, FTMDATASIZE.FTM_UCHAR_HEX);
            // txt1F is bound with FTM_USHORT_HEX, while txt1D and txt1E use FTM_UCHAR_HEX.
            ftmCtrlData data30E = new ftmCtrlData(txt1F, FTMDATASIZE.FTM_USHORT_HEX);
            ftmCtrlData halfSpeed = new ftmCtrlData(cboHalfSpeed, FTMDATASIZE.FTM_UCHAR);

            action30C.addInput(extMode30C);
            action30C.addInput(readWrite30C);
            action30C.addInput(channle30C);
            action30C.addInput(slaveId30C);
            action30C.addInput(add30C);
            action30C.addInput(add30D);
            action30C.addInput(add30E);
            // Of the three result boxes, only txt1E's binding is also added as an input. It sits
            // after the three addresses and before the speed.
            action30C.addInput(data30D);
            action30C.addInput(halfSpeed);
            // Outputs are added in address order: 1D, then 1E, then 1F. This order matches the
            // inputs add30C, add30D and add30E.
            action30C.addOutput(data30C);
            action30C.addOutput(data30D);
            action30C.addOutput(data30E);
            

            arrayList30C.Add(action30C);
            this.Actions2Button(arrayList30C, this.bnGetDeviceInfo);

            
            // Trigger register write. It has the same layout and flag 0 as the Write action, but
            // the address and data come from txtTriggerAdd and txtTriggerData. With the designer
            // defaults it writes 1 to address 1C.
            ftmAction action31 = new ftmAction(this);
            action31.apiTestName = "QLIB_FTM_RFFE_READWRITE_CMD";
            action31.testBriefDesp = "RFFE Read/Write";

            ArrayList arrayList31 = new ArrayList();
            ftmCtrlData extMode31 = new ftmCtrlData(cboExtMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData channle31 = new ftmCtrlData(cboChannel, FTMDATASIZE.FTM_UCHAR);
            ftmValueData readWrite31 = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData slaveId31 = new ftmCtrlData(txtSlaveID, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData add31 = new ftmCtrlData(txtTriggerAdd, FTMDATASIZE.FTM_USHORT_HEX);
            ftmCtrlData data31 = new ftmCtrlData(txtTriggerData, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData halfSpeed31 = new ftmCtrlData(cboHalfSpeed, FTMDATASIZE.FTM_UCHAR);

            action31.addInput(extMode31);
            action31.addInput(readWrite31);
            action31.addInput(channle31);
            action31.addInput(slaveId31);
            action31.addInput(add31);
            action31.addInput(data31);
            action31.addInput(halfSpeed31);
            action31.addOutput(data31);

            arrayList31.Add(action31);
            this.Actions2Button(arrayList31, this.bnTriggerRegWrite);


        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer creates a container, so the null check
            // prevents disposing of nothing. base.Dispose still runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.bnRead = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txt1F = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt1E = new System.Windows.Forms.TextBox();
            this.txt1D = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bnGetDeviceInfo = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTriggerData = new System.Windows.Forms.TextBox();
            this.txtTriggerAdd = new System.Windows.Forms.TextBox();
            this.bnTriggerRegWrite = new System.Windows.Forms.Button();
            this.bnWrite = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cboHalfSpeed = new System.Windows.Forms.ComboBox();
            this.lblData = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblSlaveID = new System.Windows.Forms.Label();
            this.txtSlaveID = new System.Windows.Forms.TextBox();
            this.lblChannel = new System.Windows.Forms.Label();
            this.cboChannel = new System.Windows.Forms.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cboExtMode = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnRead
            // 
            this.bnRead.Location = new System.Drawing.Point(11, 188);
            this.bnRead.Name = "bnRead";
            this.bnRead.Size = new System.Drawing.Size(128, 23);
            this.bnRead.TabIndex = 0;
            this.bnRead.Text = "Read";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.txtTriggerData);
            this.groupBox1.Controls.Add(this.txtTriggerAdd);
            this.groupBox1.Controls.Add(this.bnTriggerRegWrite);
            this.groupBox1.Controls.Add(this.bnWrite);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboHalfSpeed);
            this.groupBox1.Controls.Add(this.lblData);
            this.groupBox1.Controls.Add(this.txtData);
            this.groupBox1.Controls.Add(this.lblAddress);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.lblSlaveID);
            this.groupBox1.Controls.Add(this.txtSlaveID);
            this.groupBox1.Controls.Add(this.lblChannel);
            this.groupBox1.Controls.Add(this.cboChannel);
            this.groupBox1.Controls.Add(this.lblMode);
            this.groupBox1.Controls.Add(this.cboExtMode);
            this.groupBox1.Controls.Add(this.bnRead);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 351);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "RF Front End Read/Write";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txt1F);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txt1E);
            this.groupBox2.Controls.Add(this.txt1D);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.bnGetDeviceInfo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(11, 246);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(261, 97);
            this.groupBox2.TabIndex = 39;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Device Info";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(95, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 42;
            this.label8.Text = "1D";
            // 
            // txt1F
            // 
            this.txt1F.Location = new System.Drawing.Point(121, 41);
            this.txt1F.Name = "txt1F";
            this.txt1F.ReadOnly = true;
            this.txt1F.Size = new System.Drawing.Size(41, 20);
            this.txt1F.TabIndex = 34;
            this.apiToolTip.SetToolTip(this.txt1F, "Data read from address 1F");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 13);
            this.label7.TabIndex = 41;
            this.label7.Text = "Manufacturer ID";
            // 
            // txt1E
            // 
            this.txt1E.Location = new System.Drawing.Point(194, 41);
            this.txt1E.Name = "txt1E";
            this.txt1E.ReadOnly = true;
            this.txt1E.Size = new System.Drawing.Size(41, 20);
            this.txt1E.TabIndex = 35;
            this.apiToolTip.SetToolTip(this.txt1E, "Data read from address 1E");
            // 
            // txt1D
            // 
            this.txt1D.Location = new System.Drawing.Point(121, 13);
            this.txt1D.Name = "txt1D";
            this.txt1D.ReadOnly = true;
            this.txt1D.Size = new System.Drawing.Size(41, 20);
            this.txt1D.TabIndex = 39;
            this.apiToolTip.SetToolTip(this.txt1D, "Data read from address 1D");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 40;
            this.label6.Text = "Product ID";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // bnGetDeviceInfo
            // 
            this.bnGetDeviceInfo.Location = new System.Drawing.Point(6, 67);
            this.bnGetDeviceInfo.Name = "bnGetDeviceInfo";
            this.bnGetDeviceInfo.Size = new System.Drawing.Size(109, 23);
            this.bnGetDeviceInfo.TabIndex = 38;
            this.bnGetDeviceInfo.Text = "Get Device Info";
            this.bnGetDeviceInfo.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(168, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "1E";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(96, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "1F";
            // 
            // txtTriggerData
            // 
            this.txtTriggerData.Location = new System.Drawing.Point(214, 217);
            this.txtTriggerData.Name = "txtTriggerData";
            this.txtTriggerData.Size = new System.Drawing.Size(58, 20);
            this.txtTriggerData.TabIndex = 33;
            this.txtTriggerData.Text = "1";
            this.apiToolTip.SetToolTip(this.txtTriggerData, "Use this field to change data for Trigger Register");
            // 
            // txtTriggerAdd
            // 
            this.txtTriggerAdd.Location = new System.Drawing.Point(144, 217);
            this.txtTriggerAdd.Name = "txtTriggerAdd";
            this.txtTriggerAdd.Size = new System.Drawing.Size(58, 20);
            this.txtTriggerAdd.TabIndex = 32;
            this.txtTriggerAdd.Text = "1C";
            this.apiToolTip.SetToolTip(this.txtTriggerAdd, "Use this field to change address for Trigger Register");
            // 
            // bnTriggerRegWrite
            // 
            this.bnTriggerRegWrite.Location = new System.Drawing.Point(11, 217);
            this.bnTriggerRegWrite.Name = "bnTriggerRegWrite";
            this.bnTriggerRegWrite.Size = new System.Drawing.Size(126, 23);
            this.bnTriggerRegWrite.TabIndex = 31;
            this.bnTriggerRegWrite.Text = "Write to Trigger Reg";
            // 
            // bnWrite
            // 
            this.bnWrite.Location = new System.Drawing.Point(144, 188);
            this.bnWrite.Name = "bnWrite";
            this.bnWrite.Size = new System.Drawing.Size(128, 23);
            this.bnWrite.TabIndex = 20;
            this.bnWrite.Text = "Write";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(108, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Half Speed";
            // 
            // cboHalfSpeed
            // 
            this.cboHalfSpeed.FormattingEnabled = true;
            this.cboHalfSpeed.Location = new System.Drawing.Point(11, 158);
            this.cboHalfSpeed.Name = "cboHalfSpeed";
            this.cboHalfSpeed.Size = new System.Drawing.Size(92, 21);
            this.cboHalfSpeed.TabIndex = 15;
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(107, 134);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(53, 13);
            this.lblData.TabIndex = 14;
            this.lblData.Text = "Data(hex)";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(11, 132);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(93, 20);
            this.txtData.TabIndex = 13;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(107, 109);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(68, 13);
            this.lblAddress.TabIndex = 12;
            this.lblAddress.Text = "Address(hex)";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(11, 106);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(93, 20);
            this.txtAddress.TabIndex = 11;
            // 
            // lblSlaveID
            // 
            this.lblSlaveID.AutoSize = true;
            this.lblSlaveID.Location = new System.Drawing.Point(107, 80);
            this.lblSlaveID.Name = "lblSlaveID";
            this.lblSlaveID.Size = new System.Drawing.Size(74, 13);
            this.lblSlaveID.TabIndex = 10;
            this.lblSlaveID.Text = "Slave ID (hex)";
            // 
            // txtSlaveID
            // 
            this.txtSlaveID.Location = new System.Drawing.Point(11, 80);
            this.txtSlaveID.Name = "txtSlaveID";
            this.txtSlaveID.Size = new System.Drawing.Size(93, 20);
            this.txtSlaveID.TabIndex = 9;
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new System.Drawing.Point(106, 54);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new System.Drawing.Size(46, 13);
            this.lblChannel.TabIndex = 8;
            this.lblChannel.Text = "Channel";
            // 
            // cboChannel
            // 
            this.cboChannel.FormattingEnabled = true;
            this.cboChannel.Location = new System.Drawing.Point(11, 52);
            this.cboChannel.Name = "cboChannel";
            this.cboChannel.Size = new System.Drawing.Size(92, 21);
            this.cboChannel.TabIndex = 7;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(106, 26);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(34, 13);
            this.lblMode.TabIndex = 4;
            this.lblMode.Text = "Mode";
            // 
            // cboExtMode
            // 
            this.cboExtMode.FormattingEnabled = true;
            this.cboExtMode.Location = new System.Drawing.Point(11, 24);
            this.cboExtMode.Name = "cboExtMode";
            this.cboExtMode.Size = new System.Drawing.Size(92, 21);
            this.cboExtMode.TabIndex = 3;
            // 
            // pageRFFEReadWrite
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageRFFEReadWrite";
            this.Size = new System.Drawing.Size(302, 359);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
        /// <summary>
        /// Wired to groupBox1.Enter in InitializeComponent. The body is empty, so entering the
        /// group does nothing beyond the default behaviour.
        /// </summary>
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        
        /// <summary>
        /// Empty handler. It is not attached to any control in InitializeComponent.
        /// </summary>
        private void bnMID_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler. It is not attached to any control in InitializeComponent.
        /// </summary>
        private void bnPID_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Wired to label6.Click in InitializeComponent. The body is empty, so clicking the Product
        /// ID label has no effect.
        /// </summary>
        private void label6_Click(object sender, EventArgs e)
        {

        }

       
    }
}
