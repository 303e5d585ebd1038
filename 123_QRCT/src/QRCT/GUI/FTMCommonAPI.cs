/*
 * Runs SBI register scripts and polls status APIs for logging, all through QMSL_CommandCenter
 * calls. SBIScript reads a text script into a list of parsed Command structs. It then steps a
 * cursor through them, running each as an SBI read, an SBI write or a sleep, and stores a result
 * row for a data grid. statusLogApi owns a statusLogList of statusLogListItem entries: on each
 * timer tick every item packs its inputs into a shared command center, calls its named API and
 * reads back its outputs, which become one comma-separated row under titles built from those same
 * outputs. CustomAPIPageManager deserializes an XML API description and hands it to a
 * CustomTestPage to build.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ELBERIA.QMSL_CommandCenter;
using System.Threading;


namespace QRCT.GUI
{
	/// <summary>
	/// Holds one loaded script and a cursor into it. Callers load a file, then use MoveNext or
	/// MovePrevious, ExecuteCommand and GetDataGridString, each acting on the command under
	/// cmdIndex.
	/// </summary>
	public class SBIScript
    {
        /// <summary>
        /// One command center per script, reset before each read or write so parameters from an
        /// earlier command never carry into the next call.
        /// </summary>
        ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
        /// <summary>
        /// Parsed Command structs in file order, without comment and blank lines. Entries are boxed
        /// structs, so any change to a command must be written back into the list.
        /// </summary>
        private ArrayList executionSequence;
        /// <summary>
        /// Cursor into executionSequence; MoveNext and MovePrevious never move it below 0 or past
        /// Count - 1.
        /// </summary>
        private int cmdIndex;
        /// <summary>
        /// Becomes true once a file with at least one line loads. Until then the cursor methods
        /// throw and Reset does nothing.
        /// </summary>
        private bool scriptLoaded;
        /// <summary>
        /// Sent as the first byte of every SBI read and write call, ahead of the command's own
        /// fields.
        /// </summary>
        private FTM_SBI_MOBILE_MODE m_diagType;

        /// <summary>
        /// Value type, so taking it out of the ArrayList yields a copy. The Execute methods edit
        /// that copy and put it back at the same index.
        /// </summary>
        protected struct Command
        {
            public string commandString;		// commandString coming in from the file
            public SBI_SCRIPT_CMD_TYPE cmdType;
            public byte slaveID;
            /// <summary>
            /// Parse sets this to 0xFF for reads, which only echo it in the result row; writes send
            /// it to the target.
            /// </summary>
            public byte mask;
            public byte registerAddr;
            public byte data;
            /// <summary>
            /// Milliseconds passed to Thread.Sleep by a WAIT command.
            /// </summary>
            public int waitTime;
            /// <summary>
            /// Result row for the grid: the command name followed by five comma-separated fields,
            /// filled in only when the command is executed.
            /// </summary>
            public string dataGridString;
            /// <summary>
            /// 1-based line in the source file, counting blank and comment lines, so it matches
            /// what an editor shows.
            /// </summary>
            public int lineNumber;
            /// <summary>
            /// Text from the first // onward, upper-cased by Parse along with the rest of the line.
            /// </summary>
            public string comment;
        };

        public SBIScript()
        {
            executionSequence = new ArrayList();
            // Has no effect here because scriptLoaded is still false; cmdIndex starts at its
            // default 0.
            Reset();
        }

        public void SetSbiType(FTM_SBI_MOBILE_MODE diagType)
        {
            m_diagType = diagType;
        }

        /// <summary>
        /// Stores the diagnostic type first so later read and write calls send it, then loads the
        /// file.
        /// </summary>
        public bool LoadScriptFile(string filename, FTM_SBI_MOBILE_MODE diagType)
        {
            bool flag = false;
            m_diagType = diagType;
            flag = LoadScriptFile(filename);
            return flag;
        }

        protected bool LoadScriptFile(string filename)
        {
            string line;
            int lineNumber = 0;
            bool flag = false;

            try
            {
                // Cleared before the file is opened, so a load that throws leaves the list empty
                // or holding only the lines parsed before the error.
                executionSequence.Clear();
                using (System.IO.StreamReader sr = new StreamReader(filename))    // open command script file
                {
                    // Peek returns -1 at end of file, which ends the loop.
                    while (sr.Peek() >= 0)                                  // read till end of file
                    {
                        line = sr.ReadLine();                               // read a line from the file
                        lineNumber++;
                        Command loadedCommand = new Command();
                        loadedCommand.commandString = line;
                        loadedCommand.lineNumber = lineNumber;

                        // Parse returns a fresh Command, replacing the one built above, which is
                        // why commandString and lineNumber are set again below.
                        loadedCommand = Parse(line);                        // parse the commandString lines
                        // Set for any line read, so a file holding only comments or blank lines
                        // still counts as loaded, with an empty sequence.
                        flag = true;

	                    if (line.Length == 0)								// Save empty lines
	                    {
		                    loadedCommand.commandString = "Blank Line";
	                    }
	                    else
	                    {
		                    loadedCommand.commandString = line;
	                    }
	                    loadedCommand.lineNumber = lineNumber;
	                    // Lines starting with // or ;, and empty lines, all parse as COMMENT, so
	                    // only READ, WRITE and WAIT commands reach the list.
	                    if (loadedCommand.cmdType != SBI_SCRIPT_CMD_TYPE.COMMENT)	// Ignore comment commands
	                    {
		                    executionSequence.Add(loadedCommand);					// add valid commands to ArrayList
	                    }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("(line " + lineNumber + ") " + e.Message);
            }

            if (flag)
            {
                // Runs before scriptLoaded is set. On a first load it therefore does nothing and
                // cmdIndex keeps its default 0; on later loads it rewinds to 0.
                Reset();
                scriptLoaded = true;
            }
            // An empty file leaves flag false, and the method returns whatever scriptLoaded
            // already was.
            return scriptLoaded;
        }

        public string GetCommandString()
        {
            Command command = (Command)executionSequence[cmdIndex]; //Array auto conversion
            string line;

            if (!scriptLoaded)
            {
                throw new Exception("No SBI Script Loaded");
            }

            line = "Line " + command.lineNumber + ": " + command.commandString;
            return line;
        }

        /// <summary>
        /// Advances only when a later command exists. At the last command, or with an empty
        /// sequence, it returns false and cmdIndex stays put: with three commands, index 2 gives
        /// false.
        /// </summary>
        public bool MoveNext()
        {
            bool flag = false;

            if (!scriptLoaded)
            {
                throw new Exception("No SBI Script Loaded");
            }

            if (cmdIndex < executionSequence.Count - 1)
            {
                cmdIndex++; //increment by one
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Steps back only when cmdIndex is above 0, so at the first command it returns false
        /// without moving.
        /// </summary>
        public bool MovePrevious()
        {
            bool flag = false;

            if (!scriptLoaded)
            {
                throw new Exception("No SBI Script Loaded");
            }

            if (cmdIndex > 0)
            {
                //decrement by one
                cmdIndex--;
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Dispatches on the current command's type. The read, write and wait helpers reload the
        /// same index and store their result row there, so GetDataGridString shows that row until
        /// the cursor moves.
        /// </summary>
        public bool ExecuteCommand()
        {
            bool flag = false;
            Command command = (Command)executionSequence[cmdIndex]; //Array auto conversion
            if (!scriptLoaded)
            {
                throw new Exception("No SBI Script Loaded");
            }

            if (command.cmdType == SBI_SCRIPT_CMD_TYPE.READ)
            {
                flag = ExecuteReadCommand();
            }
            else if (command.cmdType == SBI_SCRIPT_CMD_TYPE.WRITE)
            {
                flag = ExecuteWriteCommand();
            }
            else if (command.cmdType == SBI_SCRIPT_CMD_TYPE.WAIT)
            {
                flag = ExecuteWaitCommand();
            }
            else if (command.cmdType == SBI_SCRIPT_CMD_TYPE.COMMENT)
            {
                flag = true;
            }
            else
            {
                // Any other type reports failure without sending anything to the target.
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Only rewinds a loaded script; before any load the cursor stays where it is.
        /// </summary>
        public void Reset()
        {
            if (scriptLoaded)
            {
                cmdIndex = 0;
            }
        }

        /// <summary>
        /// Accepts a line when a READ, WRITE or WAIT pattern matches anywhere in it, when it is
        /// empty, or when it starts with //. Patterns ignore case and need 0x before each hex
        /// field, so "read 0x10,0x2A" matches while "READ 10,2A" does not.
        /// </summary>
        private bool VerifyFormat(string input)
        {
            bool flag = false;

            string pattern1 = @"(SBI_READ)\s+(0x)\w+\s*(,)\s*(0x)\w+";
            // The patterns have no anchors, so this one also matches SBI_READ lines, and pattern4
            // likewise matches SBI_WRITE lines.
            string pattern2 = @"(READ)\s+(0x)\w+\s*(,)\s*(0x)\w+";
            string pattern3 = @"(SBI_WRITE)\s+(0x)\w+\s*(,)\s*(0x)\w+\s*(,)\s*(0x)\w+\s*(,)\s*(0x)\w+";
            string pattern4 = @"(WRITE)\s+(0x)\w+\s*(,)\s*(0x)\w+\s*(,)\s*(0x)\w+\s*(,)\s*(0x)\w+";
            string pattern5 = @"(WAIT)\s+\d+";

            Regex re1 = new Regex(pattern1, RegexOptions.IgnoreCase);
            Regex re2 = new Regex(pattern2, RegexOptions.IgnoreCase);
            Regex re3 = new Regex(pattern3, RegexOptions.IgnoreCase);
            Regex re4 = new Regex(pattern4, RegexOptions.IgnoreCase);
            Regex re5 = new Regex(pattern5, RegexOptions.IgnoreCase);
            if (re1.IsMatch(input) || re2.IsMatch(input) || re3.IsMatch(input) || re4.IsMatch(input) || re5.IsMatch(input) || input.Length == 0 || input.StartsWith("//"))
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Sends diagType, slaveID and registerAddr to QMCC_HWTC_SBI_READ. A nonzero return counts
        /// as success, and the byte read back becomes data.
        /// </summary>
        private bool ExecuteReadCommand()
        {
            byte retVal = 0;
            bool flag = false;
            Command command = (Command)executionSequence[cmdIndex]; //Array auto conversion

            // Clears parameters left from a previous call before adding this call's three.
            qmslCmdCtr.Reset();
            qmslCmdCtr.AddParamUnsignedChar((byte)m_diagType);
            qmslCmdCtr.AddParamUnsignedChar(command.slaveID);
            qmslCmdCtr.AddParamUnsignedChar(command.registerAddr);

            retVal = qmslCmdCtr.APICall("QMCC_HWTC_SBI_READ");
            if (retVal != 0)
            {
                command.data = qmslCmdCtr.GetParamUnsignedChar();
                // Hex fields are not zero-padded: slave 0x10, register 0x2A, mask 0xFF and data 5
                // give "SBI_READ,0x10,0x2A,0xFF,0x5, " followed by the comment.
                command.dataGridString = "SBI_READ," + "0x" + System.Convert.ToString(command.slaveID, 16).ToUpper() + ",0x" + System.Convert.ToString(command.registerAddr, 16).ToUpper() + ",0x" + System.Convert.ToString(command.mask, 16).ToUpper() + ",0x" + System.Convert.ToString(command.data, 16).ToUpper() + ", " + command.comment;
                flag = true;
            }
            else
            {
                // Failure rows keep the same six-field layout, with the fields blank and the
                // message in the last one.
                command.dataGridString = "SBI_READ,,,,,Read operation failed";
                flag = false;
            }

            // Writes the edited copy back into the list; without this, the stored command would
            // keep no data and no result row.
            executionSequence.RemoveAt(cmdIndex);
            executionSequence.Insert(cmdIndex, command);
            return flag;
        }

        /// <summary>
        /// Sends diagType, slaveID, mask, registerAddr and data, in that order. This differs from
        /// the slave, register, mask, data order used on the script line.
        /// </summary>
        private bool ExecuteWriteCommand()
        {
            byte retVal = 0;
            bool flag = false;
            Command command = (Command)executionSequence[cmdIndex]; //Array auto conversion            
            
            qmslCmdCtr.Reset();
            qmslCmdCtr.AddParamUnsignedChar((byte)m_diagType);
            qmslCmdCtr.AddParamUnsignedChar(command.slaveID);
            qmslCmdCtr.AddParamUnsignedChar(command.mask);
            qmslCmdCtr.AddParamUnsignedChar(command.registerAddr);
            qmslCmdCtr.AddParamUnsignedChar(command.data);

            // As with reads, a nonzero return is taken as success.
            retVal = qmslCmdCtr.APICall("QMCC_HWTC_SBI_WRITE");
            if (retVal != 0)
            {
                command.dataGridString = "SBI_WRITE," + "0x" + System.Convert.ToString(command.slaveID, 16).ToUpper() + ",0x" + System.Convert.ToString(command.registerAddr, 16).ToUpper() + ",0x" + System.Convert.ToString(command.mask, 16).ToUpper() + ",0x" + System.Convert.ToString(command.data, 16).ToUpper() + ", " + command.comment;
                flag = true;
            }
            else
            {
                command.dataGridString = "SBI_WRITE,,,,,Write operation failed";
                flag = false;
            }

            executionSequence.RemoveAt(cmdIndex);
            executionSequence.Insert(cmdIndex, command);
            return flag;
        }

        /// <summary>
        /// Blocks the calling thread for waitTime milliseconds, then records a row such as
        /// "WAIT,,,,,WAIT 100milli-seconds". It reports success in every case.
        /// </summary>
        private bool ExecuteWaitCommand()
        {
            Command command = (Command)executionSequence[cmdIndex];
            //call sleep........
            System.Threading.Thread.Sleep(command.waitTime);

            command.dataGridString = "WAIT,,,,,WAIT " + ((Command)executionSequence[cmdIndex]).waitTime + "milli-seconds";
            executionSequence.RemoveAt(cmdIndex);
            executionSequence.Insert(cmdIndex, command);
            return true;
        }

        /// <summary>
        /// Upper-cases the line, picks the command by prefix, strips the keyword and any trailing
        /// // comment, then splits the arguments. For "sbi_read 0x10, 0x2A // gain" it keeps "//
        /// GAIN" as the comment, splits "0X10, 0X2A" on the comma into 0x10 and 0x2A, and sets mask
        /// to 0xFF. Any failure is rethrown prefixed with the original, not upper-cased, line.
        /// </summary>
        private Command Parse(string line)
        {
            string delimStr = ",";
            Command command = new Command();
            string original = line;
            line = line.ToUpper();
            try
            {
                if (line.StartsWith("SBI_READ") || line.StartsWith("READ"))
                {
                    command.cmdType = SBI_SCRIPT_CMD_TYPE.READ;
                    // TrimStart removes any leading run of these letters rather than the exact
                    // keyword, stopping at the first other character, such as the space before the
                    // arguments.
                    char[] charsToTrim = { 'S', 'B', 'I', '_', 'R', 'E', 'A', 'D' };
                    line = line.TrimStart(charsToTrim);

                    int p = line.IndexOf("//");            //Save comments if exits (//)
                    if (p != -1)
                    {
                        command.comment = line.Substring(p, line.Length - p);
                        line = line.Remove(p, line.Length - p);
                    }

                    line = line.Trim();                     // Trimming any whitespaces
                    string[] sl = line.Split(delimStr.ToCharArray());   // Split the line with delimStr specified

                    // Comma splitting is tried first. Only if it does not give exactly two parts
                    // is the line split on single spaces, so "0X10 0X2A" works, but two spaces
                    // between the values give three parts and throw.
                    if (sl.GetLength(0) != 2)
                    {
                        delimStr = " ";                     //delimtStr is now spave
                        sl = line.Split(delimStr.ToCharArray());
                        if (sl.GetLength(0) != 2)
                        {
                            throw new Exception("Invalid number of parameters.");
                        }
                    }
                    string sp1 = sl[0].Trim();				// Remove starting and trailing whitespaces
                    string sp2 = sl[1].Trim();
                    // Convert.ToByte with base 16 accepts the 0X prefix and throws for values
                    // above 0xFF.
                    command.slaveID = Convert.ToByte(sp1, 16);
                    command.registerAddr = Convert.ToByte(sp2, 16);
                    // Reads carry a fixed full mask, which only appears in the result row.
                    command.mask = 0xFF;
                }
                else if (line.StartsWith("SBI_WRITE") || line.StartsWith("WRITE"))
                {
                    command.cmdType = SBI_SCRIPT_CMD_TYPE.WRITE;
                    char[] charsToTrim = { 'S', 'B', 'I', '_', 'W', 'R', 'I', 'T', 'E' };
                    line = line.TrimStart(charsToTrim);

                    int p = line.IndexOf("//");
                    if (p != -1)
                    {
                        command.comment = line.Substring(p);
                        line = line.Remove(p, line.Length - p);
                    }

                    line = line.Trim();
                    string[] sl = line.Split(delimStr.ToCharArray());   // Split the line with delimStr specified

                    // Writes need exactly four fields (slave, register, mask and data), separated
                    // by commas or else by single spaces.
                    if (sl.GetLength(0) != 4)
                    {
                        delimStr = " ";						// delimtStr is now spave
                        sl = line.Split(delimStr.ToCharArray());
                        if (sl.GetLength(0) != 4)
                        {
                            throw new Exception("Invalid number of parameters.");
                        }
                    }
                    string sp1 = sl[0].Trim();				// Remove starting and trailing whitespaces
                    string sp2 = sl[1].Trim();
                    string sp3 = sl[2].Trim();
                    string sp4 = sl[3].Trim();
                    command.slaveID = Convert.ToByte(sp1, 16);
                    command.registerAddr = Convert.ToByte(sp2, 16);
                    command.mask = Convert.ToByte(sp3, 16);
                    command.data = Convert.ToByte(sp4, 16);
                }
                else if (line.StartsWith("WAIT"))
                {
                    command.cmdType = SBI_SCRIPT_CMD_TYPE.WAIT;
                    char[] charsToTrim = { 'W', 'A', 'I', 'T' };
                    // Leaves only the argument text after the keyword and any spaces.
                    line = line.TrimStart(charsToTrim);

                    int p = line.IndexOf("//");					// Save comments
                    if (p != -1)
                    {
                        command.comment = line.Substring(p);
                        line = line.Remove(p, line.Length - p);
                    }

                    line = line.Trim();
                    // WAIT takes a decimal millisecond count, so "WAIT 100" sleeps 100 ms and a 0x
                    // value fails to convert.
                    command.waitTime = Convert.ToInt32(line.Trim());
                }
                else if (line.StartsWith("//") || line.StartsWith(";"))
                {
                    // Comment commands are dropped by LoadScriptFile, so this row is built but not
                    // kept.
                    command.cmdType = SBI_SCRIPT_CMD_TYPE.COMMENT;
                    command.dataGridString = ",,,,," + "Comment: " + line;
                }
                else if (line.Length == 0)
                {
                    // Reached only by a truly empty line; a line of spaces falls through to
                    // Invalid Command.
                    command.cmdType = SBI_SCRIPT_CMD_TYPE.COMMENT;
                    command.dataGridString = ",,,,,Empty line";
                }
                else
                {
                    // Anything else, including a keyword preceded by whitespace, is rejected.
                    throw new Exception("Invalid Command.");
                }
            }
            catch (Exception e)
            {
                throw new Exception(original + ". " + e.Message);
            }
            return command;
        }

        /// <summary>
        /// Returns the current command's result row, or an empty string if it has not been
        /// executed.
        /// </summary>
        public string GetDataGridString()
        {
            if (((Command)executionSequence[cmdIndex]).dataGridString == null)
            {
                return "";
            }
            else
            {
                return ((Command)executionSequence[cmdIndex]).dataGridString;
            }
        }
    }

    /// <summary>
    /// Log panel that polls a statusLogList on each timer tick and writes one CSV row per
    /// successful poll, with the buffer-number and interval edit controls hidden.
    /// </summary>
    public class statusLogApi : QRCT.GUI.genericLogApi
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set by initStatusLog and used by logTimer_Tick, so initStatusLog must run before the
		/// timer fires.
		/// </summary>
		private statusLogList pollList;
        private ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
        
		public statusLogApi()
		{
			// Required for Windows Forms Designer support
			InitializeComponent();
			((XtremeCommandBars.ICommandBarEdit)ControlTxtBuffNum).Visible = false;
			((XtremeCommandBars.ICommandBarEdit)ControlTxtInterval).Visible = false;
		}

		/// <summary>
		/// Left empty, so initStatusLog sets up no chart series.
		/// </summary>
		protected override void configChart()
		{

		}

        /// <summary>
        /// Builds a statusLogList from the QRCTStatusLogAPI description, one statusLogListItem per
        /// item, and installs it. maxChartNumber is applied only when positive and timerInterval
        /// only when above 300, so an interval of 250 leaves the current one unchanged.
        /// </summary>
        public void initStatusLog(QRCTStatusLogAPI logStruct)
        {
            statusLogList theApi = new statusLogList(logStruct.apiTitle, logStruct.leftAxis, logStruct.rightAxis, logStruct.topLeftAxis, logStruct.topRightAxis);
            foreach (QRCTStatusLogItem item in logStruct.items)
            {
                statusLogListItem theItem = new statusLogListItem(item);
                theApi.addPollItem(theItem);
            }
            if (logStruct.maxChartNumber > 0)
            {
                lMaxChartNumber = logStruct.maxChartNumber;
            }
            initStatusLog(theApi);
            theApi = null;

            if (logStruct.timerInterval > 300)
            {
                TimerInterval = logStruct.timerInterval;
            }

        }

		/// <summary>
		/// Installs the list, takes the panel title and the grid column titles from it, and sets
		/// timeoutSetting.
		/// </summary>
		public void initStatusLog(statusLogList theList)
		{
			// Perform application specific initialization here.
			pollList = theList;
			// Setup Log Panel
			testApiTitle = pollList.title;
			pollList.GetLogDataTitles(out logDataTitles);
			logDataGrid.SetTitle(logDataTitles);
			configChart();
			timeoutSetting = true;
		}

        /// <summary>
        /// Stamps the row with 24-hour wall-clock time to the millisecond, such as "14:03:07.250",
        /// then appends each output's data. If any item fails to poll, no row is written for that
        /// tick.
        /// </summary>
        protected override void logTimer_Tick(object sender, System.EventArgs e)
        {
            String Elapsed = System.DateTime.Now.ToString("HH:mm:ss.fff");

            if (pollList.pollStatusLog())
            {
                // One column per output after the time, in the order GetLogDataTitles titles them.
                foreach (statusLogListItem item in pollList.statusLogItems)
                    foreach (ftmChartData data in item.outputs)
                        Elapsed += "," + data.data;
                logDataGrid.DataLog(Elapsed);
            }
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }

	//-------------------------------------------------------------------------------
	/// <summary>
	/// Poll status log file API classes.
	/// </summary>
	
	public class statusLogList
	{
		private ftmLogChartAxis myLeftAxis;
		private ftmLogChartAxis myRightAxis;
		private ftmLogChartAxis myTopLeftAxis;
		private ftmLogChartAxis myTopRightAxis;
		private string myTitle;
		/// <summary>
		/// One command center shared by every item; each item resets it before adding its own
		/// parameters.
		/// </summary>
		private ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter cmdCtr;

		/// <summary>
		/// statusLogListItem entries; their order fixes both the poll order and the column order of
		/// each row.
		/// </summary>
		public ArrayList statusLogItems;

		public statusLogList()
		{
			statusLogItems = new ArrayList();
			cmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
		}

		public statusLogList(string title, ftmLogChartAxis left, ftmLogChartAxis right, ftmLogChartAxis topLeft, ftmLogChartAxis topRight)
		{
			myTitle = title;
			myLeftAxis = left;
			myRightAxis = right;
			myTopLeftAxis = topLeft;
			myTopRightAxis = topRight;
			statusLogItems = new ArrayList();
			cmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
		}

		public void addPollItem(statusLogListItem item)
		{
			statusLogItems.Add(item);
		}

		public ftmLogChartAxis leftAxis
		{
			get
			{
				return myLeftAxis;
			}
			set
			{
				myLeftAxis = value;
			}
		}

		public ftmLogChartAxis rightAxis
		{
			get
			{
				return myRightAxis;
			}
			set
			{
				myRightAxis = value;
			}
		}

		public ftmLogChartAxis topLeftAxis
		{
			get
			{
				return myTopLeftAxis;
			}
			set
			{
				myTopLeftAxis = value;
			}
		}

		public ftmLogChartAxis topRightAxis
		{
			get
			{
				return myTopRightAxis;
			}
			set
			{
				myTopRightAxis = value;
			}
		}

		public string title
		{
			get
			{
				return myTitle;
			}
			set
			{
				myTitle = value;
			}
		}

        /// <summary>
        /// Builds the header row: "TimeStamp" followed by each item's output titles in list order,
        /// giving "TimeStamp,A,B" for two outputs titled A and B.
        /// </summary>
        public void GetLogDataTitles(out string dataTitles)
        {
            dataTitles = "TimeStamp";
            foreach (statusLogListItem item in statusLogItems)
            {
                ArrayList outputs = item.outputs;
                foreach (ftmChartData data in outputs)
                {
                    dataTitles += ",";
                    dataTitles += data.title;
                }
            }
        }

        /// <summary>
        /// Polls items in order and stops at the first that returns false, so later items are
        /// skipped that round. An empty list returns true.
        /// </summary>
        public bool pollStatusLog()
        {
            bool retVal = true;
            foreach (statusLogListItem item in statusLogItems)
            {
                retVal = item.pollStatusData(cmdCtr);
                if (retVal == false)
                {
                    break;
                }
            }
            return (retVal);
        }

	}

	/// <summary>
	/// One API to poll: its name, the typed input values sent on every call, and the chart outputs
	/// filled from the reply.
	/// </summary>
	public class statusLogListItem
	{
		public string testApiName;
		public ArrayList inputs;
		public ArrayList outputs;
		
		public statusLogListItem()
		{
			inputs = new ArrayList();
			outputs = new ArrayList();
		}

		/// <summary>
		/// Copies each QRCTAPIDataInput into an ftmValueData and each QRCTAPIChartData into an
		/// ftmChartData; a null input or output array leaves the matching list empty.
		/// </summary>
		public statusLogListItem(QRCTStatusLogItem item)
		{
			testApiName = item.testApiName;
			inputs = new ArrayList();
			outputs = new ArrayList();
            if (item.inputs != null)
            {
                for (int jii = 0; jii < item.inputs.GetLength(0); jii++)
                {
                    QRCTAPIDataInput api = (QRCTAPIDataInput)item.inputs[jii];
                    // NEW CODE:  Refactor to use ftmValueData instead of ftmaDataLog
                    ftmValueData data1 = new ftmValueData(api.data, api.size);
                    inputs.Add(data1);
                }
            }
            if (item.outputs != null)
            {
                for (int jii = 0; jii < item.outputs.GetLength(0); jii++)
                {
                    QRCTAPIChartData api = (QRCTAPIChartData)item.outputs[jii];
                    // NEW CODE:  Refactor to use ftmValueData instead of ftmaDataLog
                    ftmChartData data2 = (ftmChartData)new ftmChartData(api.size, api.title, api.chartChoice, api.asStairs);
                    outputs.Add(data2);
                }
            }
		}
		
		// NEW CODE:  From old frameQCAT.cs addPollItem method, refactored from ftmaDataLog to new ftmValueData then changed code for "stronger" typing
		// ORIGINAL OLD COMMENT:  // convert from ArrayList to ftmData
		public bool pollStatusData(ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter cmdCtr)
        {
            // Packs the inputs into cmdCtr in list order, calls testApiName, then reads the
            // outputs in list order, so the output list must follow the order in which the API
            // returns values. Any exception, such as a string that does not parse, is reported
            // through GUIError and gives false.
            int indx;
            bool retVal1 = true;
            // Without an API name nothing is sent.
            if (testApiName == null)
            {
                frameMain.ftmDebugMsg.GUIError("No Test API assigned");
                return false;
            }
            try
            {
                // Clears parameters from the previous item, since the command center is shared.
                cmdCtr.Reset();
                // send arguments  via qmslCmdCtr or Something new method
                for (indx = 0; indx < inputs.Count; indx++)
                {
                    ftmValueData data1 = (ftmValueData)inputs[indx];
                    switch (data1.size)
                    {
                        case FTMDATASIZE.FTM_UCHAR:
                            cmdCtr.AddParamUnsignedChar(System.Convert.ToByte(data1.data));
                            break;
                        // HEX sizes parse string values as base-16 text, so "1F" sends 31;
                        // non-string values are converted as numbers.
                        case FTMDATASIZE.FTM_UCHAR_HEX:
                            if (data1.data.GetType().FullName == "System.String")
                                cmdCtr.AddParamUnsignedChar(System.Convert.ToByte((string)data1.data, 16));
                            else
                                cmdCtr.AddParamUnsignedChar(System.Convert.ToByte(data1.data));
                            break;
                        case FTMDATASIZE.FTM_ULONG:
                            cmdCtr.AddParamUnsignedLong(System.Convert.ToUInt32(data1.data));
                            break;
                        case FTMDATASIZE.FTM_ULONG_HEX:
                            if (data1.data.GetType().FullName == "System.String")
                                cmdCtr.AddParamUnsignedLong(System.Convert.ToUInt32((string)data1.data, 16));
                            else
                                cmdCtr.AddParamUnsignedLong(System.Convert.ToUInt32(data1.data));
                            break;
                        case FTMDATASIZE.FTM_LONG:
                            cmdCtr.AddParamLong(System.Convert.ToInt32(data1.data));
                            break;
                        case FTMDATASIZE.FTM_UINT:
                            cmdCtr.AddParamUnsignedInt(System.Convert.ToUInt32(data1.data));
                            break;
                        case FTMDATASIZE.FTM_UINT_HEX:
                            if (data1.data.GetType().FullName == "System.String")
                                cmdCtr.AddParamUnsignedInt(System.Convert.ToUInt32((string)data1.data, 16));
                            else
                                cmdCtr.AddParamUnsignedInt(System.Convert.ToUInt32(data1.data));
                            break;
                        case FTMDATASIZE.FTM_INT:
                            cmdCtr.AddParamInt(System.Convert.ToInt32(data1.data));
                            break;
                        case FTMDATASIZE.FTM_USHORT:
                            cmdCtr.AddParamUnsignedShort(System.Convert.ToUInt16(data1.data));
                            break;
                        case FTMDATASIZE.FTM_USHORT_HEX:
                            if (data1.data.GetType().FullName == "System.String")
                                cmdCtr.AddParamUnsignedShort(System.Convert.ToUInt16((string)data1.data, 16));
                            else
                                cmdCtr.AddParamUnsignedShort(System.Convert.ToUInt16(data1.data));
                            break;
                        case FTMDATASIZE.FTM_SHORT:
                            cmdCtr.AddParamShort(System.Convert.ToInt16(data1.data));
                            break;
                        case FTMDATASIZE.FTM_DOUBLE:
                            cmdCtr.AddParamDouble(System.Convert.ToDouble(data1.data));
                            break;
                        case FTMDATASIZE.FTM_STRING:
                            cmdCtr.AddParamString(System.Convert.ToString(data1.data));
                            break;
                        // An unsupported size marks failure, which stops the API call below, but
                        // the remaining inputs are still added.
                        default:
                            retVal1 = false;
                            break;
                    }
                }
                // The API is called only if every input was packed, and a zero return counts as
                // failure.
                if (retVal1 == true && cmdCtr.APICall(testApiName) != 0)
                {
                    // retrieve return values from output token, which will store outputs
                    for (indx = 0; indx < outputs.Count; indx++)
                    {
                        retVal1 = true;
                        ftmChartData data1 = (ftmChartData)outputs[indx];
                        ushort tempData;
                        switch (data1.size)
                        {
                            case FTMDATASIZE.FTM_INT:
                                data1.data = cmdCtr.GetParamInt();
                                break;
                            case FTMDATASIZE.FTM_LONG:
                                data1.data = cmdCtr.GetParamLong();
                                break;
                            case FTMDATASIZE.FTM_SHORT:
                                data1.data = cmdCtr.GetParamShort();
                                break;
                            case FTMDATASIZE.FTM_DOUBLE:
                                data1.data = cmdCtr.GetParamDouble();
                                break;
                            case FTMDATASIZE.FTM_UINT:
                            case FTMDATASIZE.FTM_UINT_HEX:
                                data1.data = cmdCtr.GetParamUnsignedInt();
                                break;
                            case FTMDATASIZE.FTM_USHORT:
                            case FTMDATASIZE.FTM_USHORT_HEX:
                                data1.data = cmdCtr.GetParamUnsignedShort();
                                break;
                            case FTMDATASIZE.FTM_UCHAR:
                            case FTMDATASIZE.FTM_UCHAR_HEX:
                                data1.data = cmdCtr.GetParamUnsignedChar();
                                break;
                            case FTMDATASIZE.FTM_ULONG:
                            case FTMDATASIZE.FTM_ULONG_HEX:
                                data1.data = cmdCtr.GetParamUnsignedLong();
                                break;
                            case FTMDATASIZE.FTM_10BITSIGNED:
                                tempData = cmdCtr.GetParamUnsignedShort();
                                // Keeps the low 10 bits and treats them as two's complement: 0x3FF
                                // becomes 1023 - 1024 = -1, while 0x1FF stays 511.
                                tempData = (ushort)(tempData & 0x3FF);
                                if (tempData > 0x200)  // when twos complement value is negative ( data & 0x200 = 1 )
                                    data1.data = tempData - 0x400;  // correct value by subtracting 0x400
                                else
                                    data1.data = tempData;
                                break;
                            case FTMDATASIZE.FTM_15BITSIGNED:
                                tempData = cmdCtr.GetParamUnsignedShort();
                                // The same for 15 bits: 0x7FFE becomes 32766 - 32768 = -2.
                                tempData = (ushort)(tempData & 0x7FFF);
                                if (tempData > 0x3FFF)  // when twos complement value is negative ( data & 0x3FFF = 1 )
                                    data1.data = tempData - 0x8000;  // correct value by subtracting 0x8000
                                else
                                    data1.data = tempData;
                                break;
                            // An unsupported output size leaves that output's data as it was.
                            default:
                                retVal1 = false;
                                break;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                frameMain.ftmDebugMsg.GUIError("Fail : " + e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Inputs are sent in the order they are added here.
        /// </summary>
        public void addInput(ftmValueData data)
        {
            inputs.Add(data);
        }
        public void addOutput(ftmChartData data)
        {
            outputs.Add(data);
        }
    }

    //--------------------------------------------------------------------------------
	/// <summary>
	/// API parser classes.
	/// </summary>
	
	#region API Parser
	/// <summary>
	/// This class is used to manage multiple Custom API Pages
	/// You must have at least one page or creation will reject
	/// </summary>
	public class CustomAPIPageManager 
	{
        /// <summary>
        /// Set by processAPIFile; null when the file is missing or generateTestAPIs fails.
        /// </summary>
        private CustomTestPage testPage;
		public CustomTestPage TestPage
		{
			get
			{
				return testPage;
			}		
		}

		public CustomAPIPageManager()
		{
		}

		/// <summary>
		/// Loads immediately. Check TestPage afterwards, since a missing file or failed page
		/// generation is reported through GUIError and leaves it null.
		/// </summary>
		public CustomAPIPageManager(string apiFileName)
		{
			processAPIFile(apiFileName);
		}

        /// <summary>
        /// Deserializes the XML file into a QRCTCustomAPIPage, then asks a new CustomTestPage to
        /// build its APIs from it. Returns that page, or null when the file is missing, does not
        /// parse, or generateTestAPIs returns false.
        /// </summary>
        public CustomTestPage processAPIFile(string apiFileName)
		{
			QRCTCustomAPIPage page;
			System.Xml.Serialization.XmlSerializer serializer =
				new System.Xml.Serialization.XmlSerializer(
				typeof(QRCTCustomAPIPage));
			// Both handlers throw on unexpected elements or attributes, turning ignored extras
			// into errors. XmlSerializer wraps such an exception, and the catch below reports its
			// InnerException message.
			serializer.UnknownNode+= new System.Xml.Serialization.XmlNodeEventHandler(this.serializer_UnknownNode);
			serializer.UnknownAttribute+= new System.Xml.Serialization.XmlAttributeEventHandler(this.serializer_UnknownAttribute);

			if(File.Exists(apiFileName))
			{
				// Opened read-only with read sharing, so other readers may have the file open at
				// the same time.
				System.IO.FileStream fs = new System.IO.FileStream(apiFileName,System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.Read);
				try 
				{
					page=(QRCTCustomAPIPage)serializer.Deserialize(fs);
				} 
				catch (Exception err)
				{
					frameMain.ftmDebugMsg.GUIError("Fail to parse file " + apiFileName + ":" + err.Message + err.InnerException.Message);
					fs.Close();
					fs = null;
					return null;
				}
				// The stream stays open while the test page is generated and is closed only
				// afterwards.
				testPage = new CustomTestPage();
				if (!testPage.generateTestAPIs(page))
				{
					testPage = null;
				}
				fs.Close();
				fs = null;
			}
			 
			else
			{
                /* NEW CODE:  Refactor Message Display from frameQCAT directly to frameMain.ftmDebugMsg.GUIError method */
                frameMain.ftmDebugMsg.GUIError("Cannot find API file: " + apiFileName);
				testPage = null;
			}

			return testPage;
		}

		// Event handler for the XMLSerializer 
		protected void serializer_UnknownNode(object sender, System.Xml.Serialization.XmlNodeEventArgs e)
		{
			// Nodes whose name contains SchemaLocation are ignored; any other unknown node aborts
			// deserialization.
			if(e.Name.IndexOf("SchemaLocation",0) < 0) 
			{
				throw new Exception("Unknown Node:" +e.Name); //flag, add message
			}
		}
		protected void serializer_UnknownAttribute(object sender, System.Xml.Serialization.XmlAttributeEventArgs e)
		{
			System.Xml.XmlAttribute attr = e.Attr;
			// The same rule for attributes: only names containing SchemaLocation pass.
			if(attr.Name.IndexOf("SchemaLocation",0) < 0)
			{
			    throw new Exception("Unknown attribute:" + attr.Name); //flag, add message	
			}
		}
	}
	#endregion
}
