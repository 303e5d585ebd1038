/*
 * Builds a page with three groups of controls: one for writing a single row, one for reading a
 * single row, and one for programming from a CSV file. Each group is set up by one config method.
 * That method creates an ftmAction named by a test-name string and binds the group's text boxes to
 * it as inputs or outputs, each with a data format. It then passes the action, in a one-item list,
 * together with the group's button to the inherited Actions2Button. The constructor must create
 * the controls before any binding runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using WELVIRIO.CUSTOM;
using WELVIRIO.clsActionScript;

namespace QRCT.GUI
{
    /// <summary>
    /// Derives from genericTestApi, which supplies the Actions2Button method that all three config
    /// methods call.
    /// </summary>
    public class pageQEPROM : QRCT.GUI.genericTestApi
	{
        private Label labelRowID;
        private Label labelWriteLSB;
        private Label labelWriteMSB;
        private Label labelWriteStatus;
        private System.Windows.Forms.Button bnQEPROMWrite;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textWriteRowID;
        private System.Windows.Forms.TextBox textWriteLSB;
        private System.Windows.Forms.TextBox textWriteMSB;
        private System.Windows.Forms.TextBox textWriteStatus;
        private System.Windows.Forms.Button bnQEPROMRead;
        private System.Windows.Forms.TextBox textReadRowID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textReadRawLSB;
        private System.Windows.Forms.TextBox textReadRawMSB;
        private System.Windows.Forms.TextBox textReadCorrectedLSB;
        private System.Windows.Forms.TextBox textReadCorrectedMSB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonFileBrowser;
        private System.Windows.Forms.Button buttonWriteWithCSV;
        private System.Windows.Forms.TextBox textCSVFileName;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox textReadStatus;
        private System.Windows.Forms.TextBox textWriteStatusMsg;
        private System.Windows.Forms.TextBox textReadStatusMsg;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public pageQEPROM()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // The bindings run after InitializeComponent because they capture the text box and
            // button fields; any earlier, and those fields would still be null.
            configQEPROMReadControls();
            configQEPROMWriteControls();
            configQEPROMWriteCSV();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit dispose releases the designer container; the base class is disposed
            // in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textWriteRowID = new System.Windows.Forms.TextBox();
            this.textWriteLSB = new System.Windows.Forms.TextBox();
            this.textWriteMSB = new System.Windows.Forms.TextBox();
            this.textWriteStatus = new System.Windows.Forms.TextBox();
            this.bnQEPROMWrite = new System.Windows.Forms.Button();
            this.labelRowID = new System.Windows.Forms.Label();
            this.labelWriteLSB = new System.Windows.Forms.Label();
            this.labelWriteMSB = new System.Windows.Forms.Label();
            this.labelWriteStatus = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textReadCorrectedLSB = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textReadCorrectedMSB = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bnQEPROMRead = new System.Windows.Forms.Button();
            this.textReadStatus = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textReadRawLSB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textReadRawMSB = new System.Windows.Forms.TextBox();
            this.textReadRowID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textCSVFileName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonWriteWithCSV = new System.Windows.Forms.Button();
            this.buttonFileBrowser = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textWriteStatusMsg = new System.Windows.Forms.TextBox();
            this.textReadStatusMsg = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // textWriteRowID
            // 
            this.textWriteRowID.Location = new System.Drawing.Point(16, 24);
            this.textWriteRowID.Name = "textWriteRowID";
            this.textWriteRowID.TabIndex = 0;
            this.textWriteRowID.Text = "";
            // 
            // textWriteLSB
            // 
            this.textWriteLSB.Location = new System.Drawing.Point(16, 56);
            this.textWriteLSB.Name = "textWriteLSB";
            this.textWriteLSB.TabIndex = 1;
            this.textWriteLSB.Text = "";
            // 
            // textWriteMSB
            // 
            this.textWriteMSB.Location = new System.Drawing.Point(16, 88);
            this.textWriteMSB.Name = "textWriteMSB";
            this.textWriteMSB.TabIndex = 2;
            this.textWriteMSB.Text = "";
            // 
            // textWriteStatus
            // 
            this.textWriteStatus.Location = new System.Drawing.Point(16, 120);
            this.textWriteStatus.Name = "textWriteStatus";
            this.textWriteStatus.ReadOnly = true;
            this.textWriteStatus.TabIndex = 3;
            this.textWriteStatus.Text = "";
            // 
            // bnQEPROMWrite
            // 
            this.bnQEPROMWrite.Location = new System.Drawing.Point(16, 248);
            this.bnQEPROMWrite.Name = "bnQEPROMWrite";
            this.bnQEPROMWrite.TabIndex = 4;
            this.bnQEPROMWrite.Text = "Write";
            // 
            // labelRowID
            // 
            this.labelRowID.Location = new System.Drawing.Point(128, 24);
            this.labelRowID.Name = "labelRowID";
            this.labelRowID.TabIndex = 5;
            this.labelRowID.Text = "Row (hex)";
            // 
            // labelWriteLSB
            // 
            this.labelWriteLSB.Location = new System.Drawing.Point(128, 56);
            this.labelWriteLSB.Name = "labelWriteLSB";
            this.labelWriteLSB.TabIndex = 6;
            this.labelWriteLSB.Text = "LSB (hex)";
            // 
            // labelWriteMSB
            // 
            this.labelWriteMSB.Location = new System.Drawing.Point(128, 88);
            this.labelWriteMSB.Name = "labelWriteMSB";
            this.labelWriteMSB.TabIndex = 7;
            this.labelWriteMSB.Text = "MSB (hex)";
            // 
            // labelWriteStatus
            // 
            this.labelWriteStatus.Location = new System.Drawing.Point(128, 120);
            this.labelWriteStatus.Name = "labelWriteStatus";
            this.labelWriteStatus.TabIndex = 8;
            this.labelWriteStatus.Text = "Status";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textWriteStatusMsg);
            this.groupBox1.Controls.Add(this.bnQEPROMWrite);
            this.groupBox1.Controls.Add(this.textWriteStatus);
            this.groupBox1.Controls.Add(this.labelWriteStatus);
            this.groupBox1.Controls.Add(this.labelRowID);
            this.groupBox1.Controls.Add(this.textWriteLSB);
            this.groupBox1.Controls.Add(this.labelWriteLSB);
            this.groupBox1.Controls.Add(this.textWriteMSB);
            this.groupBox1.Controls.Add(this.textWriteRowID);
            this.groupBox1.Controls.Add(this.labelWriteMSB);
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 296);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Write";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textReadStatusMsg);
            this.groupBox2.Controls.Add(this.textReadCorrectedLSB);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.textReadCorrectedMSB);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.bnQEPROMRead);
            this.groupBox2.Controls.Add(this.textReadStatus);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textReadRawLSB);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textReadRawMSB);
            this.groupBox2.Controls.Add(this.textReadRowID);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(296, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(264, 296);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Read";
            // 
            // textReadCorrectedLSB
            // 
            this.textReadCorrectedLSB.Location = new System.Drawing.Point(16, 120);
            this.textReadCorrectedLSB.Name = "textReadCorrectedLSB";
            this.textReadCorrectedLSB.ReadOnly = true;
            this.textReadCorrectedLSB.TabIndex = 12;
            this.textReadCorrectedLSB.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(128, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 23);
            this.label5.TabIndex = 19;
            this.label5.Text = "Corrected LSB (hex)";
            // 
            // textReadCorrectedMSB
            // 
            this.textReadCorrectedMSB.Location = new System.Drawing.Point(16, 152);
            this.textReadCorrectedMSB.Name = "textReadCorrectedMSB";
            this.textReadCorrectedMSB.ReadOnly = true;
            this.textReadCorrectedMSB.TabIndex = 13;
            this.textReadCorrectedMSB.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(128, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 23);
            this.label6.TabIndex = 20;
            this.label6.Text = "Corrected MSB (hex)";
            // 
            // bnQEPROMRead
            // 
            this.bnQEPROMRead.Location = new System.Drawing.Point(16, 248);
            this.bnQEPROMRead.Name = "bnQEPROMRead";
            this.bnQEPROMRead.TabIndex = 15;
            this.bnQEPROMRead.Text = "Read";
            // 
            // textReadStatus
            // 
            this.textReadStatus.Location = new System.Drawing.Point(16, 184);
            this.textReadStatus.Name = "textReadStatus";
            this.textReadStatus.ReadOnly = true;
            this.textReadStatus.TabIndex = 14;
            this.textReadStatus.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 184);
            this.label1.Name = "label1";
            this.label1.TabIndex = 21;
            this.label1.Text = "Status";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(128, 24);
            this.label2.Name = "label2";
            this.label2.TabIndex = 16;
            this.label2.Text = "Row (hex)";
            // 
            // textReadRawLSB
            // 
            this.textReadRawLSB.Location = new System.Drawing.Point(16, 56);
            this.textReadRawLSB.Name = "textReadRawLSB";
            this.textReadRawLSB.ReadOnly = true;
            this.textReadRawLSB.TabIndex = 10;
            this.textReadRawLSB.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(128, 56);
            this.label3.Name = "label3";
            this.label3.TabIndex = 17;
            this.label3.Text = "Raw LSB (hex)";
            // 
            // textReadRawMSB
            // 
            this.textReadRawMSB.Location = new System.Drawing.Point(16, 88);
            this.textReadRawMSB.Name = "textReadRawMSB";
            this.textReadRawMSB.ReadOnly = true;
            this.textReadRawMSB.TabIndex = 11;
            this.textReadRawMSB.Text = "";
            // 
            // textReadRowID
            // 
            this.textReadRowID.Location = new System.Drawing.Point(16, 24);
            this.textReadRowID.Name = "textReadRowID";
            this.textReadRowID.TabIndex = 9;
            this.textReadRowID.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(128, 88);
            this.label4.Name = "label4";
            this.label4.TabIndex = 18;
            this.label4.Text = "Raw MSB (hex)";
            // 
            // textCSVFileName
            // 
            this.textCSVFileName.Location = new System.Drawing.Point(88, 24);
            this.textCSVFileName.Name = "textCSVFileName";
            this.textCSVFileName.Size = new System.Drawing.Size(296, 20);
            this.textCSVFileName.TabIndex = 13;
            this.textCSVFileName.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 23);
            this.label7.TabIndex = 12;
            this.label7.Text = "CSV File";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonWriteWithCSV);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.textCSVFileName);
            this.groupBox3.Controls.Add(this.buttonFileBrowser);
            this.groupBox3.Location = new System.Drawing.Point(16, 328);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(544, 64);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Write with CSV";
            // 
            // buttonWriteWithCSV
            // 
            this.buttonWriteWithCSV.Location = new System.Drawing.Point(456, 24);
            this.buttonWriteWithCSV.Name = "buttonWriteWithCSV";
            this.buttonWriteWithCSV.TabIndex = 15;
            this.buttonWriteWithCSV.Text = "Write";
            // 
            // buttonFileBrowser
            // 
            this.buttonFileBrowser.Location = new System.Drawing.Point(400, 24);
            this.buttonFileBrowser.Name = "buttonFileBrowser";
            this.buttonFileBrowser.Size = new System.Drawing.Size(48, 23);
            this.buttonFileBrowser.TabIndex = 14;
            this.buttonFileBrowser.Text = "...";
            this.buttonFileBrowser.Click += new System.EventHandler(this.buttonFileBrowser_Click);
            // 
            // textWriteStatusMsg
            // 
            this.textWriteStatusMsg.Location = new System.Drawing.Point(16, 152);
            this.textWriteStatusMsg.Name = "textWriteStatusMsg";
            this.textWriteStatusMsg.ReadOnly = true;
            this.textWriteStatusMsg.Size = new System.Drawing.Size(216, 20);
            this.textWriteStatusMsg.TabIndex = 9;
            this.textWriteStatusMsg.Text = "";
            // 
            // textReadStatusMsg
            // 
            this.textReadStatusMsg.Location = new System.Drawing.Point(16, 216);
            this.textReadStatusMsg.Name = "textReadStatusMsg";
            this.textReadStatusMsg.ReadOnly = true;
            this.textReadStatusMsg.Size = new System.Drawing.Size(208, 20);
            this.textReadStatusMsg.TabIndex = 22;
            this.textReadStatusMsg.Text = "";
            // 
            // pageQEPROM
            // 
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "pageQEPROM";
            this.Size = new System.Drawing.Size(640, 480);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void buttonFileBrowser_Click(object sender, System.EventArgs e)
        {
            // The current box text is passed by reference so OpenFileName can either replace it or
            // append to what the user already typed.
            string strFilename = this.textCSVFileName.Text;

            // The filter limits the dialog to .csv files, and the result is written back to the
            // box even when it is unchanged.
            this.OpenFileName(ref strFilename, "EPROM address data(*.csv)|*.csv");
            this.textCSVFileName.Text = strFilename;
        }
        /// <summary>
        /// Changes fileName only when the dialog returns OK; a cancelled dialog leaves the caller's
        /// text as it was.
        /// </summary>
        private void OpenFileName(ref string fileName, string filter)
        {
            this.openFileDialog1.Filter = filter;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string strFileName = this.openFileDialog1.FileName;

                // An empty field is filled with the chosen path without asking.
                if (fileName.Length == 0)
                {
                    fileName = strFileName;
                    return;
                }
                else
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show("Filename field is not empty.  Click \"yes\" to replace, \"no\" to append filename.", "Replace or Append ?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    // No appends with a semicolon separator, so an existing "a.csv" plus a chosen
                    // "b.csv" gives "a.csv;b.csv"; Yes replaces the text with the chosen path.
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        fileName = fileName + ";";
                        fileName = fileName + strFileName;
                        return;
                    }
                    else if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        fileName = strFileName;
                    }
                }
            }
        }

        private void configQEPROMWriteControls()
        {
            /*Write*/
            ftmAction action = new ftmAction(this);
            // The read, write and CSV actions are each identified only by this test-name string.
            action.apiTestName = "QLIB_FTM_QEPROM_WRITE";
            action.testBriefDesp = "Writes QEPROM";
            // Row, LSB and MSB are bound as hex ULONG inputs and added in that order.
            ftmCtrlData rowid = new ftmCtrlData(textWriteRowID, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData lsb = new ftmCtrlData(textWriteLSB, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData msb = new ftmCtrlData(textWriteMSB, FTMDATASIZE.FTM_ULONG_HEX);
            action.addInput(rowid);
            action.addInput(lsb);
            action.addInput(msb);
            // The write status uses plain FTM_ULONG, unlike the hex row and data fields, and the
            // message box is bound as a string.
            ftmCtrlData writeStatus = new ftmCtrlData(textWriteStatus, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData statusmsg = new ftmCtrlData(textWriteStatusMsg, FTMDATASIZE.FTM_STRING);
            action.addOutput(writeStatus);
            action.addOutput(statusmsg);

            // Actions2Button takes a list, so the single action is wrapped in an ArrayList.
            ArrayList actions = new ArrayList();
            actions.Add(action);

            this.Actions2Button(actions, this.bnQEPROMWrite);
        }

        private void configQEPROMReadControls()
        {
            /*read*/
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_QEPROM_READ";
            action.testBriefDesp = "Reads QEPROM";
            // Only the row number is an input; everything the read returns goes into read-only
            // boxes.
            ftmCtrlData rowid = new ftmCtrlData(textReadRowID, FTMDATASIZE.FTM_ULONG_HEX);
            action.addInput(rowid);
            ftmCtrlData lsb = new ftmCtrlData(textReadRawLSB, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData msb = new ftmCtrlData(textReadRawMSB, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData corrected_lsb = new ftmCtrlData(textReadCorrectedLSB, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData corrected_msb = new ftmCtrlData(textReadCorrectedMSB, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData readStatus = new ftmCtrlData(textReadStatus, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData statusMsg = new ftmCtrlData(textReadStatusMsg, FTMDATASIZE.FTM_STRING);
            // Outputs are added as raw LSB, raw MSB, corrected LSB, corrected MSB, status, then
            // message.
            action.addOutput(lsb);
            action.addOutput(msb);
            action.addOutput(corrected_lsb);
            action.addOutput(corrected_msb);
            action.addOutput(readStatus);
            action.addOutput(statusMsg);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            this.Actions2Button(actions, this.bnQEPROMRead);
        }

        private void configQEPROMWriteCSV()
        {
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QMCC_FTM_QEPROM_ProgramWithCSV";
            action.testBriefDesp = "Program EPROM with CSV";

            // The whole CSV text box is the only input, so a semicolon-joined list from the browse
            // handler is passed as one string; this action binds no outputs.
            ftmCtrlData csvFileName = new ftmCtrlData(textCSVFileName, FTMDATASIZE.FTM_STRING);
            action.addInput(csvFileName);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            this.Actions2Button(actions, this.buttonWriteWithCSV);

        }
		#endregion
	}
}
