/*
 * Builds a page that sends one factory-test command, QLIB_FTM_LOAD_DPD_TBLS, with four inputs read
 * from its controls: a device index, an xPT type, an action state and a DPD file name. The
 * constructor creates the controls, binds combo lists, registers defaults, wraps each control with
 * its wire size, and attaches the single action to the Execute button and to each input's Enter
 * event. A browse button fills the file box, and Edit File opens that file in Notepad.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QLib2K;

namespace QRCT.GUI
{
    /// <summary>
    /// Gets combo binding, control registration and action wiring from genericTestApi; only the
    /// layout and the command's inputs are defined here.
    /// </summary>
    public class pageXptLoadDpdTbls : genericTestApi
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboDevice;
        private System.Windows.Forms.Button bnLoadDpd;
        private System.Windows.Forms.ComboBox cboXptType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboActionType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bnDpdFileOpen;
        private System.Windows.Forms.TextBox txtDpdFileName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button bnEditFile;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because every later step binds or wraps control
        /// fields that stay null until it creates them.
        /// </summary>
        public pageXptLoadDpdTbls()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            testApiTitle = "Load DPD";     // Set this to your UI page title.

            #region Build data source for combo box
            // Build a data source for your combo box, and make one CFtmDataPair object for each entry.
            ArrayList mylist = new ArrayList();

            // Each entry pairs the shown text with the number sent, so choosing DEV3 sends 3.
            mylist.Add(new CFtmDataPair("DEV0", 0));
            mylist.Add(new CFtmDataPair("DEV1", 1));
            mylist.Add(new CFtmDataPair("DEV2", 2));
            mylist.Add(new CFtmDataPair("DEV3", 3));
            mylist.Add(new CFtmDataPair("DEV4", 4));

            ComboDataBind(cboDevice, mylist);

            mylist = new ArrayList();
            // On this page EPT is 0 and ET is 1; the Tx AGC override page gives the same names 1
            // and 2.
            mylist.Add(new CFtmDataPair("EPT", 0));
            mylist.Add(new CFtmDataPair("ET", 1));

            ComboDataBind(cboXptType, mylist);

            mylist = new ArrayList();
            mylist.Add(new CFtmDataPair("ISC", 0));
            mylist.Add(new CFtmDataPair("Init", 1));
            mylist.Add(new CFtmDataPair("Save", 2));
            mylist.Add(new CFtmDataPair("Commit", 3));

            ComboDataBind(cboActionType, mylist);
            #endregion

            // Initialize your controls below.
            #region Controls Initialization

            //   Common syntax: "AddControl(reference_handle, default_value, help_guide)"

            AddControl(cboDevice, 0, "");
            AddControl(cboXptType, 0, "");
            // The action state combo is disabled and not a tab stop, so the user cannot pick it;
            // AddControl gives it 0 (ISC) as its default.
            AddControl(cboActionType, 0, "");
            AddControl(txtDpdFileName, "", "");

            #endregion

            #region ftmActions creation

            ftmAction action = new ftmAction(this);

            #region Controls Initialization

            ftmCtrlData Qinput1;
            // Device, xPT type and action state each go out as one FTM_UCHAR; the file name goes
            // as an FTM_STRING.
            Qinput1 = new ftmCtrlData(cboDevice, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput2;
            Qinput2 = new ftmCtrlData(cboXptType, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput3;
            Qinput3 = new ftmCtrlData(cboActionType, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput4;
            Qinput4 = new ftmCtrlData(txtDpdFileName, FTMDATASIZE.FTM_STRING);

            // Inputs are added in the same order as the tab order: device first, file name last.
            action.addInput(Qinput1);
            action.addInput(Qinput2);
            action.addInput(Qinput3);
            action.addInput(Qinput4);

            #endregion

            action.apiTestName = "QLIB_FTM_LOAD_DPD_TBLS";
            action.testBriefDesp = "Loads the DPD tables specified in the DPD file param";

            #endregion

            #region Buttons and Events
            ArrayList q = new ArrayList();

            q.Add(action);

            // One list holding the single action is shared by the Execute button and the Enter
            // hooks below.
            Actions2Button(q, bnLoadDpd);

            Actions2Control_OnEnter(q, cboDevice);
            Actions2Control_OnEnter(q, cboXptType);
            Actions2Control_OnEnter(q, cboActionType);
            Actions2Control_OnEnter(q, txtDpdFileName);

            #endregion
            #region Load Value File
            // Called last, after every control has been registered with AddControl.
            loadDefaultValues_V2();
            #endregion

            #region DPD File Browse
            OPEN_EXIST_FILE_STRUCT fileOpenStruct = new OPEN_EXIST_FILE_STRUCT();

            // The struct holds the text box to fill, the file filter and the start folder for the
            // shared OpenExistFile_OnClick handler, and it reaches that handler through the
            // button's Tag.
            fileOpenStruct.checkFileExists = true;
            fileOpenStruct.txtBox = txtDpdFileName;
            fileOpenStruct.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
            fileOpenStruct.path = "..\\Databases\\QRCTSampleFiles";
            bnDpdFileOpen.Tag = fileOpenStruct;
            bnDpdFileOpen.Click += new System.EventHandler(this.OpenExistFile_OnClick);
            #endregion
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when called with disposing true, not from a
            // finalizer; base cleanup runs either way.
            if (disposing)
            {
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
            this.bnEditFile = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.bnDpdFileOpen = new System.Windows.Forms.Button();
            this.txtDpdFileName = new System.Windows.Forms.TextBox();
            this.cboActionType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboXptType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboDevice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnLoadDpd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bnEditFile
            // 
            this.bnEditFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnEditFile.Location = new System.Drawing.Point(167, 111);
            this.bnEditFile.Name = "bnEditFile";
            this.bnEditFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFile.TabIndex = 5;
            this.bnEditFile.Text = "Edit File";
            this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(235, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "DPD File";
            // 
            // bnDpdFileOpen
            // 
            this.bnDpdFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnDpdFileOpen.Location = new System.Drawing.Point(205, 84);
            this.bnDpdFileOpen.Name = "bnDpdFileOpen";
            this.bnDpdFileOpen.Size = new System.Drawing.Size(24, 23);
            this.bnDpdFileOpen.TabIndex = 4;
            this.bnDpdFileOpen.Text = "...";
            // 
            // txtDpdFileName
            // 
            this.txtDpdFileName.Location = new System.Drawing.Point(4, 85);
            this.txtDpdFileName.Name = "txtDpdFileName";
            this.txtDpdFileName.Size = new System.Drawing.Size(200, 20);
            this.txtDpdFileName.TabIndex = 3;
            // 
            // cboActionType
            // 
            this.cboActionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboActionType.Enabled = false;
            this.cboActionType.Location = new System.Drawing.Point(4, 58);
            this.cboActionType.Name = "cboActionType";
            this.cboActionType.Size = new System.Drawing.Size(100, 21);
            this.cboActionType.TabIndex = 2;
            this.cboActionType.TabStop = false;
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(108, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Action State";
            // 
            // cboXptType
            // 
            this.cboXptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXptType.Location = new System.Drawing.Point(4, 31);
            this.cboXptType.Name = "cboXptType";
            this.cboXptType.Size = new System.Drawing.Size(100, 21);
            this.cboXptType.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(108, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "xPT Type";
            // 
            // cboDevice
            // 
            this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice.Location = new System.Drawing.Point(4, 4);
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(100, 21);
            this.cboDevice.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(108, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Device";
            // 
            // bnLoadDpd
            // 
            this.bnLoadDpd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnLoadDpd.Location = new System.Drawing.Point(3, 111);
            this.bnLoadDpd.Name = "bnLoadDpd";
            this.bnLoadDpd.Size = new System.Drawing.Size(110, 20);
            this.bnLoadDpd.TabIndex = 6;
            this.bnLoadDpd.Text = "Execute";
            // 
            // pageXptLoadDpdTbls
            // 
            this.Controls.Add(this.bnEditFile);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.bnDpdFileOpen);
            this.Controls.Add(this.txtDpdFileName);
            this.Controls.Add(this.cboActionType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboXptType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboDevice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnLoadDpd);
            this.Name = "pageXptLoadDpdTbls";
            this.Size = new System.Drawing.Size(285, 137);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void bnEditFile_Click(object sender, EventArgs e)
        {
            // Strips any quotes from the path and wraps it in one pair, so a path with spaces such
            // as C:\My Files\dpd.txt reaches Notepad as a single argument; an empty box passes an
            // empty quoted argument.
            System.Diagnostics.Process.Start("notepad", "\"" + txtDpdFileName.Text.Replace("\"", "") + "\"");
        }
    }
}
