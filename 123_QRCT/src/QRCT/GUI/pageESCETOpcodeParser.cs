/*
 * Launches an external ESC ET opcode parser on a chosen log file and opens an Explorer window at
 * that file's folder. Browse fills the text box from a file dialog. Execute builds the quoted
 * argument string from the text box and the Show Raw Bytes box, checks that the parser exists next
 * to the application and that no process named "Wideband Cal OpCodeParser" is running, then starts
 * a worker thread. The worker reads m_FileName and m_Argument, which Execute sets before starting
 * it, and starts both processes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace QRCT.GUI
{
	/// <summary>
	/// Runs the ESC ET opcode parser on a log file.
	/// </summary>
	public class pageESCETOpcodeParser : genericTestApi
	{
	    private System.ComponentModel.IContainer components;
	    private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bnExecute;

        //file name for logging 
	    private System.Windows.Forms.TextBox txtLogFileName;
	    
	    private System.Windows.Forms.Button bnFileBrowse;
	    private System.Windows.Forms.Label label1;
	    private ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtr = new
	        ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
		private System.Threading.Thread m_WorkerThread;
		private string m_Argument;
		private string m_FileName;
		public   bool   finishedFlag;

		private System.Windows.Forms.CheckBox ckboxRawBytes;

		public pageESCETOpcodeParser()
		{
			InitializeComponent();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnFileBrowse = new System.Windows.Forms.Button();
            this.txtLogFileName = new System.Windows.Forms.TextBox();
            this.bnExecute = new System.Windows.Forms.Button();
            this.ckboxRawBytes = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckboxRawBytes);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.bnFileBrowse);
            this.groupBox1.Controls.Add(this.txtLogFileName);
            this.groupBox1.Controls.Add(this.bnExecute);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(444, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Log File Name";
            // 
            // bnFileBrowse
            // 
            this.bnFileBrowse.Location = new System.Drawing.Point(248, 40);
            this.bnFileBrowse.Name = "bnFileBrowse";
            this.bnFileBrowse.Size = new System.Drawing.Size(30, 20);
            this.bnFileBrowse.TabIndex = 2;
            this.bnFileBrowse.Text = "...";
            this.bnFileBrowse.Click += new System.EventHandler(this.bnFileBrowse_Click);
            // 
            // txtLogFileName
            // 
            this.txtLogFileName.Location = new System.Drawing.Point(8, 40);
            this.txtLogFileName.Name = "txtLogFileName";
            this.txtLogFileName.Size = new System.Drawing.Size(232, 20);
            this.txtLogFileName.TabIndex = 1;
            // 
            // bnExecute
            // 
            this.bnExecute.Location = new System.Drawing.Point(288, 40);
            this.bnExecute.Name = "bnExecute";
            this.bnExecute.Size = new System.Drawing.Size(138, 20);
            this.bnExecute.TabIndex = 3;
            this.bnExecute.Text = "Run Opcode Parser";
            this.bnExecute.Click += new System.EventHandler(this.bnExecute_Click);
            // 
            // ckboxRawBytes
            // 
            this.ckboxRawBytes.AutoSize = true;
            this.ckboxRawBytes.Location = new System.Drawing.Point(11, 66);
            this.ckboxRawBytes.Name = "ckboxRawBytes";
            this.ckboxRawBytes.Size = new System.Drawing.Size(107, 17);
            this.ckboxRawBytes.TabIndex = 4;
            this.ckboxRawBytes.Text = "Show Raw Bytes";
            this.ckboxRawBytes.UseVisualStyleBackColor = true;
            // 
            // pageESCETOpcodeParser
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageESCETOpcodeParser";
            this.Size = new System.Drawing.Size(466, 115);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

		private void bnExecute_Click(object sender, System.EventArgs e)
		{
            // The parser must sit in the application's startup folder; if it is absent, the click
            // ends with an error box before any thread is created.
            m_FileName = Application.StartupPath + "\\ESC_ET_OpCodeParser.exe";
            m_Argument = "\"" + txtLogFileName.Text + "\"";

			if( ckboxRawBytes.Checked )
			{
				// The file name and the raw flag go into one space-separated argument string, and
				// the path is quoted so that a path that contains spaces reaches the parser as a
				// single argument.
				m_Argument += " -raw";
			}

			if (!System.IO.File.Exists(m_FileName))
			{
				System.Windows.Forms.MessageBox.Show("OpcodeParser cannot be found!",
					"QRCT",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}


            // Any running process with this name blocks the launch. GetProcessesByName matches the
            // process name without its .exe extension.
            Process[] oldProcess = Process.GetProcessesByName("Wideband Cal OpCodeParser");
            
            if(oldProcess.Length > 0)
            {
                System.Windows.Forms.MessageBox.Show("Wideband Cal Opcode Parser is running",
                    "QRCT",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error); 
                return;
            }

            // Starting on a separate thread keeps the UI responsive while Explorer and the parser
            // start; each click that passes the checks starts another worker.
            m_WorkerThread = new System.Threading.Thread(new
                System.Threading.ThreadStart(WorkerThreadFunction));
            m_WorkerThread.Name = "Wideband Cal Opcode Parser";
            m_WorkerThread.Start();
        }

		private void WorkerThreadFunction() 
		{
			try
			{
				// idx := position of last slash
				int idx = m_Argument.LastIndexOf('\\' );
				string dir;
				if (idx == -1)
				{
					dir = ".\\\\";
				}
				else
				{
					// The backslash search runs over the whole argument, including the leading
					// quote and any " -raw" suffix. Substring(1, idx - 1) skips the opening quote
					// and stops before the last backslash, so "\"C:\\logs\\a.txt\" -raw" yields
					// C:\logs.
					dir = m_Argument.Substring(1,idx - 1);
				}
				// open explorer
				System.Diagnostics.Process.Start("explorer", dir);

				// Start the child process.
				System.Diagnostics.Process.Start(m_FileName, m_Argument);
			}

			catch(System.Exception)
			{
				// Failures from either Process.Start are written only to the console; the user
				// sees no message.
				System.Console.WriteLine("An error occurred trying to parse");
			}
		}

		private void bnFileBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog opcodedlg = new OpenFileDialog();
			opcodedlg.Filter = "txt files (*.txt)|*.txt|All files(*.*)|*.*";
			opcodedlg.FilterIndex = 1;
			opcodedlg.RestoreDirectory = true;

			opcodedlg.InitialDirectory = "C:\\Talvavan\\ELBERIA\\";

			if (opcodedlg.ShowDialog() == DialogResult.OK )
			{
				if( opcodedlg.FileName.Length > 0)
				{
					txtLogFileName.Text = opcodedlg.FileName;
					// Execute rebuilds m_Argument from the text box, so the text box contents, not
					// this assignment, decide what the parser receives.
					m_Argument = txtLogFileName.Text;
				}
			}
		}
	}
}
