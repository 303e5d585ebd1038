/*
 * Sends free-text DVT command strings to a device through the QMSL command center and logs each
 * command with its result in a two-column grid. The combo box doubles as a most-recent-first
 * command history. Running a command moves it to the top, and the save and load buttons write that
 * list to, or refill it from, a text file with one command per line. Pressing Enter in the combo
 * box takes the same path as the Run button.
 */
namespace QRCT.GUI
{
    using ELBERIA.QMSL_CommandCenter;
    using QRCT;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class pageDVTScript : genericTestApi
    {
        private Button btnLaunchQXDM;
        private Button btnLoadSavedCommands;
        private Button btnRunCommand;
        private Button btnSaveCommandHistory;
        private ComboBox cmbDVTCommand;
        private Container components;
        private dataGridHandler dataGrid;
        private const string DVT_COMMAND_API = "QMCC_HWTC_SEND_DVT_STRING";
        private GroupBox groupBox1;
        private Label label1;
        /// <summary>
        /// One command center instance is reused for every run, so each call must start with Reset
        /// to drop parameters left over from the previous command.
        /// </summary>
        private QMSL_CommandCenter qmslCmdCtr = new QMSL_CommandCenter();
        /// <summary>
        /// Resolved once at construction; the "..\" climbs out of the startup folder, and both save
        /// and load use this same file.
        /// </summary>
        private string SCRIPT_HISTORY_FILE = Path.GetFullPath(Application.StartupPath + @"\..\Databases\QRCTDVTScriptCommands.txt");

        public pageDVTScript()
        {
            this.InitializeComponent();
            // Each row later passed to DataLog is split on commas into these two columns, as in
            // "cmd,output".
            this.dataGrid.SetTitle("Command,Output");
            this.dataGrid.setColumnWidth("Command", 150);
            this.dataGrid.setColumnWidth("Output", 480);
        }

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
            this.groupBox1 = new GroupBox();
            this.btnLoadSavedCommands = new Button();
            this.btnSaveCommandHistory = new Button();
            this.btnLaunchQXDM = new Button();
            this.dataGrid = new dataGridHandler();
            this.btnRunCommand = new Button();
            this.cmbDVTCommand = new ComboBox();
            this.label1 = new Label();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.btnLoadSavedCommands);
            this.groupBox1.Controls.Add(this.btnSaveCommandHistory);
            this.groupBox1.Controls.Add(this.btnLaunchQXDM);
            this.groupBox1.Controls.Add(this.dataGrid);
            this.groupBox1.Controls.Add(this.btnRunCommand);
            this.groupBox1.Controls.Add(this.cmbDVTCommand);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x378, 0x1e8);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "DVT Commands";
            this.btnLoadSavedCommands.Location = new Point(400, 80);
            this.btnLoadSavedCommands.Name = "btnLoadSavedCommands";
            this.btnLoadSavedCommands.Size = new Size(0xb0, 0x17);
            this.btnLoadSavedCommands.TabIndex = 15;
            this.btnLoadSavedCommands.Text = "Load Saved  Script &Commands";
            this.btnLoadSavedCommands.Click += new EventHandler(this.btnLoadSavedCommands_Click);
            this.btnSaveCommandHistory.Location = new Point(0xd8, 80);
            this.btnSaveCommandHistory.Name = "btnSaveCommandHistory";
            this.btnSaveCommandHistory.Size = new Size(0x88, 0x17);
            this.btnSaveCommandHistory.TabIndex = 14;
            this.btnSaveCommandHistory.Text = "&Save Script Commands";
            this.btnSaveCommandHistory.Click += new EventHandler(this.btnSaveCommandHistory_Click);
            this.btnLaunchQXDM.Location = new Point(0x20, 80);
            this.btnLaunchQXDM.Name = "btnLaunchQXDM";
            this.btnLaunchQXDM.Size = new Size(0x88, 0x17);
            this.btnLaunchQXDM.TabIndex = 13;
            this.btnLaunchQXDM.Text = "&Launch QXDM";
            this.btnLaunchQXDM.Click += new EventHandler(this.btnLaunchQXDM_Click);
            this.dataGrid.AutoScroll = true;
            this.dataGrid.Location = new Point(0x18, 0x80);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new Size(680, 0x158);
            this.dataGrid.TabIndex = 12;
            this.dataGrid.Title = null;
            this.btnRunCommand.Location = new Point(0x278, 40);
            this.btnRunCommand.Name = "btnRunCommand";
            this.btnRunCommand.Size = new Size(0x60, 0x17);
            this.btnRunCommand.TabIndex = 2;
            this.btnRunCommand.Text = "&Run Command";
            this.btnRunCommand.Click += new EventHandler(this.btnRunCommand_Click);
            this.cmbDVTCommand.Location = new Point(0xb0, 40);
            this.cmbDVTCommand.MaxDropDownItems = 50;
            this.cmbDVTCommand.Name = "cmbDVTCommand";
            this.cmbDVTCommand.Size = new Size(440, 0x15);
            this.cmbDVTCommand.TabIndex = 1;
            this.cmbDVTCommand.KeyPress += new KeyPressEventHandler(this.cmbDVTCommand_KeyPress);
            this.label1.Location = new Point(0x20, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x80, 0x10);
            this.label1.TabIndex = 0;
            this.label1.Text = "Enter DVT Command ";
            base.apiToolTip.SetToolTip(this.label1, "Command will be used as parameters for SendDVTCmdString");
            base.Controls.Add(this.groupBox1);
            base.Name = "pageDVTScript";
            base.Size = new Size(0x378, 0x1e8);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void btnLaunchQXDM_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is relative to the startup folder; a missing executable is reported as
                // a GUI error instead of being thrown.
                Process.Start(Application.StartupPath + @"\..\..\QXDM\Bin\QXDM.exe");
            }
            catch (Exception exception)
            {
                frameMain.ftmDebugMsg.GUIError("Couldn't launch QXDM: " + exception.Message);
            }
        }

        private void btnLoadSavedCommands_Click(object sender, EventArgs e)
        {
            TextReader reader2;
            TextReader reader = null;
            try
            {
                reader2 = new StreamReader(this.SCRIPT_HISTORY_FILE);
                reader = reader2;
                // The list is cleared only after the file opens, so a missing file leaves the
                // current history untouched; a read error midway leaves it partly filled.
                this.cmbDVTCommand.Items.Clear();
                // Every line becomes one entry, with no trimming or de-duplication.
                for (string str = reader.ReadLine(); str != null; str = reader.ReadLine())
                {
                    this.cmbDVTCommand.Items.Add(str);
                }
            }
            catch (Exception exception)
            {
                frameMain.ftmDebugMsg.GUIError("Couldn't Read commands from   " + this.SCRIPT_HISTORY_FILE + " : " + exception.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        private void btnRunCommand_Click(object sender, EventArgs e)
        {
            try
            {
                string item = this.cmbDVTCommand.Text.Trim();
                // Selecting the text lets the next typed command replace it.
                this.cmbDVTCommand.SelectAll();
                if (item.Length > 0)
                {
                    // Remove then insert at 0 keeps each command once, most recent first. For
                    // example, history [a, b, c] becomes [b, a, c] after running b. The match is
                    // an exact string comparison.
                    if (this.cmbDVTCommand.Items.Contains(item))
                    {
                        this.cmbDVTCommand.Items.Remove(item);
                    }
                    this.cmbDVTCommand.Items.Insert(0, item);
                    try
                    {
                        string paramString = "";
                        this.qmslCmdCtr.Reset();
                        this.qmslCmdCtr.AddParamString(item);
                        // A zero return is logged as "didn't execute"; any nonzero value goes on
                        // to read back the parameter string.
                        byte num = this.qmslCmdCtr.APICall("QMCC_HWTC_SEND_DVT_STRING");
                        if (num != 0)
                        {
                            paramString = this.qmslCmdCtr.GetParamString();
                            // The returned string is logged as output only when it equals the
                            // command that was sent; any other value is logged as "Command didn't
                            // work".
                            if (paramString != item)
                            {
                                this.dataGrid.DataLog(item + ",Command didn't work");
                            }
                            else
                            {
                                item = item + "," + paramString;
                                this.dataGrid.DataLog(item);
                            }
                        }
                        else
                        {
                            this.dataGrid.DataLog(item + ",Command didn't execute");
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failure during the call is written both to the grid row and to the GUI
                        // error log.
                        item = item + "," + exception.Message;
                        this.dataGrid.DataLog(item);
                        frameMain.ftmDebugMsg.GUIError("DVT  Script Error: " + exception.Message);
                    }
                }
            }
            catch (Exception exception2)
            {
                // Catches errors outside the inner call, such as those raised while reordering the
                // history list.
                frameMain.ftmDebugMsg.GUIError("DVT  Script Error: " + exception2.Message);
            }
        }

        private void btnSaveCommandHistory_Click(object sender, EventArgs e)
        {
            TextWriter writer2;
            TextWriter writer = null;
            try
            {
                // The file is overwritten in the combo box's order, so a later load restores the
                // same most-recent-first order.
                writer2 = new StreamWriter(this.SCRIPT_HISTORY_FILE);
                writer = writer2;
                IEnumerator enumerator = this.cmbDVTCommand.Items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        object current = enumerator.Current;
                        writer.WriteLine(current.ToString());
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                frameMain.ftmDebugMsg.GUIError("Couldn't save commands: " + exception.Message);
            }
            finally
            {
                // Closing in finally flushes any lines already written even when an item fails.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        private void cmbDVTCommand_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter arrives as '\r'; the handler reads neither argument, so passing null is
                // harmless.
                this.btnRunCommand_Click(null, null);
            }
        }
    }
}
