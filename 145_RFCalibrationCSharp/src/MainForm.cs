/*
 * Runs a two-station RF calibration front end in which DUT1 and DUT2 each have their own XTT
 * parser, RF calibration server, test ListBox, iteration count and background Worker. The
 * constructor reads settings from a fixed XML path and builds the servers in COM or DLL mode; only
 * DLL mode creates the DUT2 server. It then registers this form for callbacks under indices 1 and
 * 2 and reloads the last XTT files and selections. LoadXTT copies each parsed test and its
 * parameters into a ListBox and a server together, and the Execute handlers turn the selected rows
 * into TestObjects run on DoWork and PlotUsage threads. The public Set*, Plot* and Enable* methods
 * re-invoke themselves on the UI thread when InvokeRequired is true, and closing the form writes
 * paths, selections and iteration counts back to the XML.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QSPR3xttParse;
using System.Threading;
using System.Diagnostics;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace RFCalibration_CSharp
{
    /// <summary>
    /// Window that owns both DUT sessions; every per-DUT member comes in a pair, the unsuffixed one
    /// for DUT1 and the one ending in 2 for DUT2.
    /// </summary>
    public class MainForm : Form
    {        
        /// <summary>
        /// Parsers that hold the tests read from each DUT's XTT file; LoadXTT reads tests and
        /// parameters from them by index.
        /// </summary>
        QSPR3XTT m_xttParser;
        QSPR3XTT m_xttParser2;
        /// <summary>
        /// Calibration servers for DUT1 and DUT2; m_rfCalServer2 stays null unless the interface
        /// setting is "DLL".
        /// </summary>
        RFCalServer m_rfCalServer;
        RFCalServer m_rfCalServer2;

        /// <summary>
        /// Fixed absolute path of the settings file, read by LoadSetting in the constructor and
        /// written by SaveSettings on close.
        /// </summary>
        string m_SettingPath = "c:\\Talvavan\\ELBERIA\\RFCalibration_CSharp_Setting.xml";
        /// <summary>
        /// Deserialized settings; LoadSetting always assigns it, so every later use in the
        /// constructor can read it without a null check.
        /// </summary>
        RFCalibration_Client_Setting m_Setting;

        public MainForm()
        {
            // Controls must exist first, because LoadLastXTT at the end of the constructor fills
            // the list boxes and iteration controls.
            InitializeComponent();

            // Must run before the server block below, which reads the interface and DLL path from
            // m_Setting.
            LoadSetting();

            /* create XTT Parser Object*/
            try
            {
                // If either constructor throws, the message is shown and construction of the form
                // carries on.
                m_xttParser = new QSPR3XTT();
                m_xttParser2 = new QSPR3XTT();
            }
            catch (System.Exception)
            {
                MessageBox.Show("Failed to create XTT Parser Object",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            /*create RF Calibration Object in either COM or DLL mode*/
            bool bCalServerSucceeded = false;
            // Any exception in this block, including a failed File.Copy after the DUT1 server was
            // built, leaves bCalServerSucceeded false, so no callbacks are registered for either
            // server.
            try
            {
                // The field name intrerface is used as declared in the settings type; any value
                // other than "COM" or "DLL" falls through to COM.
                if (m_Setting.intrerface == "COM")
                {
                    // COM mode passes empty name and path strings and creates only the DUT1
                    // server.
                    m_rfCalServer = new RFCalServer(RFCalServer.RFCalServerMode.COM, "", "");
                }
                else if (m_Setting.intrerface == "DLL")
                {
                    // DLL mode loads the server library from the configured path under the
                    // instance name "RFCAL1".
                    m_rfCalServer = new RFCalServer(RFCalServer.RFCalServerMode.DLL, "RFCAL1", m_Setting.RFCal_Sever_DLL_Path);

                    // The DUT2 server is given a copy of the same DLL under c:\temp with the same
                    // file name, overwriting any earlier copy, rather than the original file; for
                    // example, a library at d:\x\cal.dll is copied to c:\temp\cal.dll.
                    string dllName = Path.GetFileName(m_Setting.RFCal_Sever_DLL_Path);
                    string dllPath = "c:\\temp\\" + dllName;
                    File.Copy(m_Setting.RFCal_Sever_DLL_Path, dllPath, true);

                    m_rfCalServer2 = new RFCalServer(RFCalServer.RFCalServerMode.DLL, "RFCAL2",dllPath);
                }
                else
                {
                    // Fallback for unrecognised interface strings, identical to the COM branch.
                    m_rfCalServer = new RFCalServer(RFCalServer.RFCalServerMode.COM, "", "");
                }
                // Reached only when every construction step above has completed.
                bCalServerSucceeded = true;
            }
            catch (System.Exception)
            {
                MessageBox.Show("Failed to create RF Calibration Object",
                   this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            /* create worker for background thread*/
            worker = new Worker();
            // Both workers are created even when server creation failed; they receive their server
            // only when Execute is pressed.
            worker2 = new Worker();

            //register form as a callback receiver
            if (bCalServerSucceeded)
            {
                // DUT_Index = 0, pass in the form object
                if (m_rfCalServer != null)
                {
                    // The index given here comes back as iDUT_Index in the callbacks; it matches
                    // worker.m_DUT_Index and SetHTML's routing of 1 to webBrowser and 2 to
                    // webBrowser2.
                    m_rfCalServer.RegisterCallbacks(this, 1);
                }

                // DUT_Index = 1, pass in the form object
                if (m_rfCalServer2 != null)
                {
                    m_rfCalServer2.RegisterCallbacks(this, 2);
                }
            }

            // Runs last because it needs the settings, the servers and the list boxes to exist.
            LoadLastXTT();
        }

        Worker worker;
        /// <summary>
        /// The DUT2 Execute handler stores its threads in this same workerThread field and in
        /// memoryThread, so each field holds whichever run was started most recently.
        /// </summary>
        Thread workerThread;


        Worker worker2;
        Thread workerThread2;


        /// <summary>
        /// Thread running Worker.PlotUsage, started next to the worker thread by each Execute
        /// handler.
        /// </summary>
        Thread memoryThread;
        private System.ComponentModel.IContainer components;
        private TabControl Displays;
        private TabPage Debug;
        private TabPage Error;
        private TextBox textDebug;
        private TextBox textError;
        private TabPage Log;
        private TextBox textLog;
        private TabPage HTML;
        private ListBox listTestList;
        private TextBox textXTT;
        private Button buttonLoadXTT;
        private Button buttonExecute;
        private TabPage Status;
        private TextBox textStatus;
        private Button buttonAbort;
        private WebBrowser webBrowser;
        private SplitContainer splitContainer1;
        private TabPage TPL;
        private TextBox textTpl;
        private Label lblCopyRight;
        private NumericUpDown numberOfIterations;
        private Label label2;
        private TabPage tabPage1;
        private System.Windows.Forms.DataVisualization.Charting.Chart memoryChart;
        private TextBox memoryText;
        private TextBox testStatus2;
        private NumericUpDown numberOfIterations2;
        private Label label3;
        private Button buttonExecute2;
        private Button buttonAbort2;
        private TextBox textXTT2;
        private Button buttonLoadXTT2;
        private ListBox listTestList2;
        private TabPage HTML2;
        private WebBrowser webBrowser2;

        /// <summary>
        /// Load the last XTT file
        /// </summary>
        /// <returns>true or false</returns>
        private bool LoadLastXTT()
        {
            // rf cal server DUT_index=0
            if (File.Exists(m_Setting.lastXTT) == true && LoadXTT(m_Setting.lastXTT, ref m_rfCalServer, ref m_xttParser, ref listTestList) == true)
            {
                // Reached only after the file exists and loaded, so a stale path in the settings
                // leaves the text box and list empty.
                textXTT.Text = m_Setting.lastXTT;

                // select last selected tests
                if(m_Setting.lastSelectedTests.Length>0)
                {
                    // Rebuilds the selection from the comma list written by SaveSettings; for
                    // "0,3,7" with 5 tests, rows 0 and 3 are selected and 7 is skipped because it
                    // is not below Items.Count, as are entries that do not parse as integers.
                    string[] temp = m_Setting.lastSelectedTests.Split(new Char[] { ',' });
                    foreach (string s in temp)
                    {
                        int index;
                        if (int.TryParse(s, out index) && index < listTestList.Items.Count)
                        {
                            listTestList.SetSelected(index, true);
                        }
                    }
                }
            }
            // Applied even when no XTT loaded; the stored string must convert to a decimal within
            // the control's 1 to 10000 range set in InitializeComponent.
            numberOfIterations.Value = System.Convert.ToDecimal(m_Setting.DUT1_Iteration);
            
            
            // rf cal server DUT_index=1
            if (File.Exists(m_Setting.lastXTT2) == true && LoadXTT(m_Setting.lastXTT2, ref m_rfCalServer2, ref m_xttParser2, ref listTestList2) == true)
            {
                // Same restore as DUT1, using the lastXTT2 and lastSelectedTests2 fields and the
                // DUT2 parser, server and list.
                textXTT2.Text = m_Setting.lastXTT2;

                // select last selected tests
                if (m_Setting.lastSelectedTests2.Length > 0)
                {
                    string[] temp = m_Setting.lastSelectedTests2.Split(new Char[] { ',' });
                    foreach (string s in temp)
                    {
                        int index;
                        if (int.TryParse(s, out index) && index < listTestList2.Items.Count)
                        {
                            listTestList2.SetSelected(index, true);
                        }
                    }
                }
            }
            // Same range rule as DUT1: 1 to 10000.
            numberOfIterations2.Value = System.Convert.ToDecimal(m_Setting.DUT2_Iteration);

            // Returns true on every path; a failed XTT load is reported by LoadXTT's message box
            // instead.
            return true;
        }

        /// <summary>
        /// Load last saved settings
        /// </summary>
        private bool LoadSetting()
        {
            // With no settings file, a default settings object is used and is written out the
            // first time the form closes.
            if (File.Exists(m_SettingPath) == true)
            {
                XmlSerializer ser = new XmlSerializer(typeof(RFCalibration_Client_Setting));
                // The stream is opened before the try, so a failure to open it is not caught here
                // and escapes the constructor.
                FileStream fs = new FileStream(m_SettingPath, FileMode.Open, FileAccess.Read);
                try
                {
                    // Only InvalidOperationException, which XmlSerializer throws for malformed or
                    // mismatched XML, is handled; the error is shown and defaults replace the
                    // file's contents.
                    m_Setting = (RFCalibration_Client_Setting)ser.Deserialize(fs);
                }
                catch (System.InvalidOperationException ex)
                {
                    MessageBox.Show(ex.ToString());
                    fs.Close();
                    m_Setting = new RFCalibration_Client_Setting();
                }
                fs.Close();
            }
            else
            {
                m_Setting = new RFCalibration_Client_Setting();
            }

            // Always returns true; callers cannot tell a default object from a loaded one.
            return true;
        }


        /// <summary>
        /// Save settings to file
        /// </summary>
        public void SaveSettings()
        {
            // DUT_Index=0
            m_Setting.lastXTT = textXTT.Text;
            // With nothing selected the previous lastSelectedTests string is kept, so a selection
            // survives a session in which the list was cleared.
            if (listTestList.SelectedItems.Count > 0) 
            {
                m_Setting.lastSelectedTests = "";
                for(int i = 0; i<listTestList.SelectedItems.Count; i++)
                {
                    // Builds a comma list of selected row indices: rows 1 and 4 give "1,4", which
                    // LoadLastXTT parses back on the next start.
                    m_Setting.lastSelectedTests += listTestList.SelectedIndices[i];
                    if (i != (listTestList.SelectedItems.Count-1))
                    {
                        m_Setting.lastSelectedTests += ",";
                    }
                }
            }

            // Stored as text and converted back with Convert.ToDecimal by LoadLastXTT.
            m_Setting.DUT1_Iteration = numberOfIterations.Value.ToString();
            

            // DUT_Index=1
            m_Setting.lastXTT2 = textXTT2.Text;
            // Same rule as DUT1: an empty selection keeps the previously saved list.
            if (listTestList2.SelectedItems.Count > 0)
            {
                m_Setting.lastSelectedTests2 = "";
                for (int i = 0; i < listTestList2.SelectedItems.Count; i++)
                {
                    m_Setting.lastSelectedTests2 += listTestList2.SelectedIndices[i];
                    if (i != (listTestList2.SelectedItems.Count-1))
                    {
                        m_Setting.lastSelectedTests2 += ",";
                    }
                }
            }

            // DUT2 iteration count, restored into numberOfIterations2 at startup.
            m_Setting.DUT2_Iteration = numberOfIterations2.Value.ToString();


            //save to xml file
            XmlSerializer ser = new XmlSerializer(typeof(RFCalibration_Client_Setting));
            // Overwrites the whole file. XmlWriter.Create does not create the c:\Talvavan\ELBERIA
            // folder, so it must already exist.
            XmlWriter xw = XmlWriter.Create(m_SettingPath, new XmlWriterSettings { Indent = true });
            // Serializes the whole settings object, so fields this form does not change, such as
            // the interface and DLL path, are written back as they were loaded.
            ser.Serialize(xw, m_Setting);
            xw.Close();
        }

        /// <summary>
        /// Handler wired to the Debug tab's Click event; it does nothing.
        /// </summary>
        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handler wired to listTestList's SelectedIndexChanged; it does nothing.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Load an XTT file
        /// </summary>
        private bool LoadXTT(string xttPath, ref RFCalServer rfCalServer, ref QSPR3XTT xttParser, ref ListBox listTestList)
        {
            // Returns true only when the parser loaded the file; on failure the list and server
            // keep whatever they held before this call.
            bool status = true;
            // load test parameter
            if (xttParser.LoadRFCalXTT(xttPath))
            {
                // Iterate through all tests
                listTestList.Items.Clear();
                // The server's test table is emptied with the list, so its ids start again at 0:
                // list row iTest holds XTT test iTest, and a ListBox index is also the server's
                // test id. buttonExecute_Click relies on this when it sets m_index.
                rfCalServer.ClearTests();
                // Tests are added in parser order, so test iTest becomes list row iTest and the id
                // returned by AddTest for it.
                for (int iTest = 0; iTest < xttParser.GetNumOfTests(); iTest++)
                {
                    string testRealName = xttParser.GetRealName(iTest);
                    string testName = xttParser.GetTestName(iTest);
                    listTestList.Items.Add(testName);
                    // The id returned here, not iTest, is used to attach this test's parameters.
                    int TestIndex = rfCalServer.AddTest(testName, testRealName);

                    // A test with zero parameters is still added to the list and server.
                    int numberOfParameters = xttParser.GetNumOfTestParameter(iTest);

                    // Get the appropriate test parameters for each test
                    for (int iParam = 0; iParam < numberOfParameters; iParam++)
                    {
                        string paramName;
                        string paramRealName;
                        string firstFieldName;
                        string firstFieldValue;
                        string secondFieldName;
                        string secondFieldValue;
                        Int32 nUserData;
                        // Fetches one parameter's names, two field name/value pairs and an integer
                        // user value; only the first pair is passed on below.
                        xttParser.GetTestParameterInfo(iTest, iParam,
                           out paramName, out paramRealName, out firstFieldName,
                           out firstFieldValue, out secondFieldName, out secondFieldValue,
                           out nUserData);

                        // When either field name is present, the first field's name and value are
                        // forwarded even if only the second name was set; when both are null,
                        // empty strings are sent.
                        if (firstFieldName != null || secondFieldName != null)
                        {
                           // Add the test parameter to the list for each test
                           rfCalServer.AddParameter(TestIndex, paramName, paramRealName,
                              firstFieldName, firstFieldValue, nUserData.ToString());
                        }
                        else
                        {
                           // Add the test parameter to the list for each test
                           rfCalServer.AddParameter(TestIndex, paramName, paramRealName,
                              "", "", nUserData.ToString());
                        }
                    }
                }
                // Save the log name
                rfCalServer.SetLogFilename(xttPath);
                // Log file name is set from the XTT path only after all tests and parameters were
                // added.
                status = true;
            }
            else
            {
                status = false;
                // Shown on the UI thread; callers still get false to act on.
                MessageBox.Show("Failed to load XTT",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return status;
        }


        /// <summary>
        /// Lets the user pick a DUT1 XTT file and loads it into listTestList and m_rfCalServer.
        /// </summary>
        private void buttonLoadXTT_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "xtt files (*.xtt)|*.xtt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects the "All files" entry rather than the .xtt
            // filter.
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            // The list is emptied before the dialog opens, so cancelling leaves it empty while the
            // server keeps its previous tests.
            listTestList.Items.Clear();

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textXTT.Text = openFileDialog1.FileName;
                // The chosen path is written to textXTT before loading, so SaveSettings stores it
                // even if loading fails.
                LoadXTT(textXTT.Text, ref m_rfCalServer, ref m_xttParser, ref listTestList);                
            }
        }

        /// <summary>
        /// Starts a DUT1 run of the selected tests in background threads; F6 also calls this with
        /// null arguments.
        /// </summary>
        private void buttonExecute_Click(object sender, EventArgs e)
        {
            
                int i = 0;

                // get the selected items count                
                int itemsCount = listTestList.SelectedItems.Count;

                // Indices are copied out of SelectedIndices first so both the index and name
                // lookups below use one fixed snapshot.
                int[] indexArray = new int[itemsCount];

                // put the index in an array because we need to iterate through it more than once
                for (int j = 0; j < itemsCount; j++)
                {
                    // SelectedIndices lists rows in ascending order, so tests run in list order
                    // whatever order they were clicked in.
                    indexArray[j] = listTestList.SelectedIndices[j];
                }

                // Copy over the test object
                Worker.TestObject[] tempTestList = new Worker.TestObject[itemsCount];
                for (i = 0; i < itemsCount; i++)
                {
                    // Each object pairs a row index with its name; selecting rows 2 and 5 yields
                    // {2, name of row 2} and {5, name of row 5}. The index doubles as the server
                    // test id.
                    Worker.TestObject testObj = new Worker.TestObject();
                    testObj.m_index = indexArray[i];
                    testObj.m_testName = listTestList.Items[indexArray[i]].ToString();
                    // With no selection the array is empty and the worker is still started with
                    // it.
                    tempTestList[i] = testObj;
                }

                // set the qpr3 for 0
                worker.SetServer(ref m_rfCalServer);
                
                // The worker reports back through this form, using DUT index 1, which SetHTML
                // routes to webBrowser.
                worker.m_form = this;
                worker.m_DUT_Index = 1;  // 1-DUT1;       
                worker.UUTID = "UUT1";                
                worker.m_TestObjects = tempTestList;
                // NumericUpDown limits this to 1 to 10000, so the conversion to int cannot
                // overflow.
                worker.m_iterations = System.Convert.ToInt32(numberOfIterations.Value);
                workerThread = new Thread(worker.DoWork);
                // PlotUsage of the same worker runs in a second thread to feed the memory chart
                // and text.
                memoryThread = new Thread(worker.PlotUsage);

                // Execute is disabled before the threads start so a second click cannot start a
                // parallel DUT1 run on the same worker.
                EnableExecute(false);
                workerThread.Start();
                memoryThread.Start();            
        }

        /// <summary>
        /// Clear the GUI
        /// </summary>
        public void ClearLogTextBoxes()
        {
            // Called from any thread; the off-thread path invokes this same method on the UI
            // thread and returns after it finishes there.
            if (this.textDebug.InvokeRequired)
            {
                ClearTextCallback d = new ClearTextCallback(ClearLogTextBoxes);
                this.Invoke(d, new object[] { });
            }
            else
            {
                // Clears the five shared output boxes; the memory tab's testStatus2 and memoryText
                // are left as they are.
                textDebug.Clear();
                textError.Clear();
                textLog.Clear();
                textStatus.Clear();
                textTpl.Clear();
            }
        }

        /// <summary>
        /// Delegate types whose signatures match the callback methods, used to re-invoke them on
        /// the UI thread through Control.Invoke.
        /// </summary>
        private delegate void ClearTextCallback();

        private delegate void SetTextCallback(int iDUT_Index, string text);

        private delegate void SetMemoryChart(long PrivateMemorySize64, long PeakVirtualMemorySize64, long PagedSystemMemorySize64, long PagedMemorySize64, long NonpagedSystemMemorySize64);

        private delegate void EnableButton(bool enable);

        /// <summary>
        /// Callback function for debug
        /// </summary>
        public void SetDebugText(int DUT_Index, string text)
        {
            // Invoke is synchronous, so a worker thread calling this blocks until the UI thread
            // has appended the text.
            if (this.textDebug.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetDebugText);
                this.Invoke(d, new object[] {DUT_Index, text });
                return;
            }
           
            // DUT_Index is not used here: both DUTs append to the same debug box, one line per
            // call.
            text += "\r\n";
            textDebug.AppendText(text);
        }

       /// <summary>
       /// Adds one sample per call: a new point on each of the five chart series and a rewrite of
       /// the text box with the latest values.
       /// </summary>
       public void PlotMemory(long PrivateMemorySize64, long PeakVirtualMemorySize64, long PagedSystemMemorySize64, long PagedMemorySize64, long NonpagedSystemMemorySize64)
        {
            if (this.memoryChart.InvokeRequired)
            {
                SetMemoryChart d = new SetMemoryChart(PlotMemory);
                this.Invoke(d, new object[] { PrivateMemorySize64, PeakVirtualMemorySize64, PagedSystemMemorySize64, PagedMemorySize64, NonpagedSystemMemorySize64 });
                return;
            }

            // Series are looked up by name, so these strings must match the Name values given to
            // the series in InitializeComponent.
            this.memoryChart.Series["PrivateMemory"].Points.AddY(Convert.ToDouble(PrivateMemorySize64));
            this.memoryChart.Series["PeakVirtualMemory"].Points.AddY(Convert.ToDouble(PeakVirtualMemorySize64));
            this.memoryChart.Series["PagedSystemMemory"].Points.AddY(Convert.ToDouble(PagedSystemMemorySize64));
            this.memoryChart.Series["PagedMemory"].Points.AddY(Convert.ToDouble(PagedMemorySize64));
            this.memoryChart.Series["NonPagedSystemMemory"].Points.AddY(Convert.ToDouble(NonpagedSystemMemorySize64));

            // The text box is cleared each time, so it shows only the most recent sample while the
            // chart keeps the history.
            this.memoryText.Clear();
            this.memoryText.AppendText("Private Memory:\t"+ PrivateMemorySize64.ToString()+"\n");
            this.memoryText.AppendText("Peak Virtual:\t" + PeakVirtualMemorySize64.ToString() + "\n");
            this.memoryText.AppendText("Paged System:\t" + PagedSystemMemorySize64.ToString() + "\n");
            this.memoryText.AppendText("Paged Memory:\t" + PagedMemorySize64.ToString() + "\n");
            this.memoryText.AppendText("NonPagedsystem:\t" + NonpagedSystemMemorySize64.ToString() + "\n");
        }

        /// <summary>
        /// Enables or disables the DUT1 Execute button from any thread; buttonExecute_Click
        /// disables it before starting its threads.
        /// </summary>
        public void EnableExecute(bool bEnable)
        {
            if (this.buttonExecute.InvokeRequired)
            {
                EnableButton d = new EnableButton(EnableExecute);
                this.Invoke(d, new object[] { bEnable });
                return;
            }

            buttonExecute.Enabled = bEnable;
        }

        /// <summary>
        /// DUT2 counterpart of EnableExecute, acting on buttonExecute2; buttonExecute2_Click
        /// disables it before starting its threads.
        /// </summary>
        public void EnableExecute2(bool bEnable)
        {
            if (this.buttonExecute.InvokeRequired)
            {
                EnableButton d = new EnableButton(EnableExecute2);
                this.Invoke(d, new object[] { bEnable });
                return;
            }

            buttonExecute2.Enabled = bEnable;
        }

        /// <summary>
        /// Callback function for error
        /// </summary>
        public void SetErrorText(int iDUT_Index, string text)
        {
            // Like SetDebugText, errors from both DUTs share one box and iDUT_Index is not used.
            if (this.textError.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetErrorText);
                this.Invoke(d, new object[] { iDUT_Index, text });
                return;
            }
            
            text += "\r\n";
            textError.AppendText(text);
        }

        /// <summary>
        /// Callback function for log
        /// </summary>
        public void SetLogText(int iDUT_Index, string text)
        {
            // Log lines from both DUTs share textLog; iDUT_Index is not used.
            if (this.textLog.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetLogText);
                this.Invoke(d, new object[] { iDUT_Index, text });
                return;
            }

            text += "\r\n";
            textLog.AppendText(text);
        }


        /// <summary>
        /// Callback function for HTML
        /// </summary>
        public void SetHTML( int iDUT_Index, string url)
        {
            // Re-invokes when either browser belongs to another thread; both are created on the UI
            // thread, so the two checks agree.
            if (this.webBrowser.InvokeRequired || this.webBrowser2.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetHTML);
                this.Invoke(d, new object[] { iDUT_Index, url });
                return;
            }

            // Uri(string) needs an absolute URI such as a file path or file: URL; a relative
            // string throws UriFormatException here.
            Uri fileUri = new Uri(url);

            //set web browser
            if (iDUT_Index ==1)
            {
                webBrowser.Url = fileUri;
            }
            else if (iDUT_Index == 2)
            {
                webBrowser2.Url = fileUri;
            }
        }

        /// <summary>
        /// Callback function for status
        /// </summary>
        public void SetStatusText(int iDUT_Index, string text)
        {
            // Unlike the other text callbacks, this one tags each line with its DUT.
            if (this.textStatus.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetStatusText);
                this.Invoke(d, new object[] { iDUT_Index, text });
                return;
            }

            text += "\r\n";            
            // For index 2 and text "Done" the line reads "DUT2:Done" followed by CRLF.
            textStatus.AppendText("DUT" + iDUT_Index + ":" + text);
        }

        /// <summary>
        /// Callback function for memory
        /// </summary>
        public void PrintMemoryUsage(int iDUT_index, string text)
        {
            // The text passed in is tagged with a timestamp, the DUT and this process's current
            // private memory.
            if (this.testStatus2.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(PrintMemoryUsage);
                this.Invoke(d, new object[] { iDUT_index, text });
                return;
            }

            Process p = Process.GetCurrentProcess();
            DateTime d1 = DateTime.Now;
            // Private bytes are divided by 1,048,576 with integer division: 157,286,400 bytes
            // gives 150, printed as "150M".
            int memory = (int)(p.PrivateMemorySize64 / (1024 * 1024));
            
            // A fixed en-US culture keeps the timestamp format the same whatever the machine's
            // regional settings.
            System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo("en-US");

            testStatus2.AppendText(d1.ToString(currentCulture) + ":DUT " +
                iDUT_index + ":" + text + ":" + memory + "M\r\n");
        }


  
        /// <summary>
        /// Appends to the TPL tab; it checks textStatus for the thread test, which lives on the
        /// same UI thread as textTpl.
        /// </summary>
        public void SetTPLText(int DUT_Index, string text)
        {
            if (this.textStatus.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetTPLText);
                this.Invoke(d, new object[] { DUT_Index, text });
            }
            else
            {
                text += "\r\n";
                textTpl.AppendText(text);
            }

        }



        /// <summary>
        /// Asks the DUT1 worker to stop; the DUT2 worker is not affected.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            if (worker != null)
            {
                worker.RequestStop();
            }        }

        private void buttonAbort2_Click(object sender, EventArgs e)
        {
            // Stops only the DUT2 worker.
            if (worker2 != null)
            {
                worker2.RequestStop();
            }
        }

        /// <summary>
        /// Keeps both test lists 75 pixels shorter than the left panel, leaving room for the
        /// buttons above; a 670-pixel panel gives 595-pixel lists.
        /// </summary>
        private void splitContainer1_Panel1_Resize(object sender, EventArgs e)
        {
            //auto adjust control position when layouts is resized
            listTestList.Height = splitContainer1.Panel1.Height - 75;
            listTestList2.Height = splitContainer1.Panel1.Height - 75;
            lblCopyRight.Height = splitContainer1.Panel1.Height - 25;
        }

        /// <summary>
        /// Fits the tab control 25 pixels inside the right panel and the Debug, Error, Log and
        /// HTML(DUT1) views 50 pixels inside it; webBrowser2 fills its page through Dock instead.
        /// </summary>
        private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
        {
            //auto adjust control position when layouts is resized
            Displays.Height = splitContainer1.Panel2.Height - 25;

            textDebug.Height = Displays.Height - 50;
            textError.Height = Displays.Height - 50;
            textLog.Height = Displays.Height - 50;
            webBrowser.Height = Displays.Height - 50;
        }

        /// <summary>
        /// Settings are saved before the application exits, so the next start restores this
        /// session's files, selections and iteration counts.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            //terminate current process
            SaveSettings();
            Application.Exit();
        }

        /// <summary>
        /// KeyPreview is set on the form, so F6 reaches this handler even when a child control has
        /// focus; it always starts DUT1, never DUT2.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                // Null sender and arguments are fine because buttonExecute_Click does not use
                // them.
                buttonExecute_Click(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handler wired to Panel2's Paint event; it does nothing.
        /// </summary>
        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// DUT2 counterpart of buttonLoadXTT_Click, loading into listTestList2 and m_rfCalServer2;
        /// in COM mode that server is null.
        /// </summary>
        private void buttonLoadXTT2_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "xtt files (*.xtt)|*.xtt|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            listTestList2.Items.Clear();

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textXTT2.Text = openFileDialog1.FileName;
                LoadXTT(textXTT2.Text, ref m_rfCalServer2, ref m_xttParser2, ref listTestList2);
            }
        }

        /// <summary>
        /// DUT2 counterpart of buttonExecute_Click, running the selected listTestList2 rows on
        /// worker2 with DUT index 2.
        /// </summary>
        private void buttonExecute2_Click(object sender, EventArgs e)
        {
            int i = 0;

            // get the selected items count                
            int itemsCount = listTestList2.SelectedItems.Count;

            int[] indexArray = new int[itemsCount];

            // put the index in an array because we need to iterate through it more than once
            for (int j = 0; j < itemsCount; j++)
            {
                indexArray[j] = listTestList2.SelectedIndices[j];
            }

            // Copy over the test object
            Worker.TestObject[] tempTestList = new Worker.TestObject[itemsCount];
            for (i = 0; i < itemsCount; i++)
            {
                Worker.TestObject testObj = new Worker.TestObject();
                testObj.m_index = indexArray[i];
                testObj.m_testName = listTestList2.Items[indexArray[i]].ToString();
                tempTestList[i] = testObj;
            }

            // set the qpr3 for 1
            worker2.SetServer(ref m_rfCalServer2);

            worker2.m_form = this;
            // Index 2 matches the value given to RegisterCallbacks for m_rfCalServer2, so SetHTML
            // shows this run's pages in webBrowser2.
            worker2.m_DUT_Index = 2;  // 2-DUT2;       
            worker2.UUTID = "UUT2";
            worker2.m_TestObjects = tempTestList;
            worker2.m_iterations = System.Convert.ToInt32(numberOfIterations2.Value);
            // Overwrites the same thread fields that DUT1 uses; already running threads keep
            // running, only the references change.
            workerThread = new Thread(worker2.DoWork);
            memoryThread = new Thread(worker2.PlotUsage);

            // Disables only the DUT2 Execute button, so DUT1 can still be started while DUT2 runs.
            EnableExecute2(false);
            workerThread.Start();
            memoryThread.Start();
        }

        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base Form
        /// dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       /// <summary>
       /// Builds the controls and layout: eight tabs of output views including the MemoryUsage
       /// chart with five line series, two columns of XTT, Execute, Abort and iteration controls (1
       /// to 10000, default 1), multi-select test lists, and the form-level FormClosed and KeyDown
       /// handlers.
       /// </summary>
       private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series14 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series15 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series16 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series17 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series18 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Displays = new System.Windows.Forms.TabControl();
            this.Status = new System.Windows.Forms.TabPage();
            this.textStatus = new System.Windows.Forms.TextBox();
            this.Debug = new System.Windows.Forms.TabPage();
            this.textDebug = new System.Windows.Forms.TextBox();
            this.Error = new System.Windows.Forms.TabPage();
            this.textError = new System.Windows.Forms.TextBox();
            this.Log = new System.Windows.Forms.TabPage();
            this.textLog = new System.Windows.Forms.TextBox();
            this.TPL = new System.Windows.Forms.TabPage();
            this.textTpl = new System.Windows.Forms.TextBox();
            this.HTML = new System.Windows.Forms.TabPage();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.HTML2 = new System.Windows.Forms.TabPage();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.testStatus2 = new System.Windows.Forms.TextBox();
            this.memoryText = new System.Windows.Forms.TextBox();
            this.memoryChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.listTestList = new System.Windows.Forms.ListBox();
            this.textXTT = new System.Windows.Forms.TextBox();
            this.buttonLoadXTT = new System.Windows.Forms.Button();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.numberOfIterations2 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonExecute2 = new System.Windows.Forms.Button();
            this.buttonAbort2 = new System.Windows.Forms.Button();
            this.textXTT2 = new System.Windows.Forms.TextBox();
            this.buttonLoadXTT2 = new System.Windows.Forms.Button();
            this.listTestList2 = new System.Windows.Forms.ListBox();
            this.numberOfIterations = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.Displays.SuspendLayout();
            this.Status.SuspendLayout();
            this.Debug.SuspendLayout();
            this.Error.SuspendLayout();
            this.Log.SuspendLayout();
            this.TPL.SuspendLayout();
            this.HTML.SuspendLayout();
            this.HTML2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoryChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfIterations2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfIterations)).BeginInit();
            this.SuspendLayout();
            // 
            // Displays
            // 
            this.Displays.Controls.Add(this.Status);
            this.Displays.Controls.Add(this.Debug);
            this.Displays.Controls.Add(this.Error);
            this.Displays.Controls.Add(this.Log);
            this.Displays.Controls.Add(this.TPL);
            this.Displays.Controls.Add(this.HTML);
            this.Displays.Controls.Add(this.HTML2);
            this.Displays.Controls.Add(this.tabPage1);
            this.Displays.Location = new System.Drawing.Point(31, 24);
            this.Displays.Multiline = true;
            this.Displays.Name = "Displays";
            this.Displays.SelectedIndex = 0;
            this.Displays.Size = new System.Drawing.Size(688, 652);
            this.Displays.TabIndex = 0;
            // 
            // Status
            // 
            this.Status.Controls.Add(this.textStatus);
            this.Status.Location = new System.Drawing.Point(4, 22);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(680, 626);
            this.Status.TabIndex = 4;
            this.Status.Text = "Test Status";
            this.Status.UseVisualStyleBackColor = true;
            // 
            // textStatus
            // 
            this.textStatus.Location = new System.Drawing.Point(28, 19);
            this.textStatus.Multiline = true;
            this.textStatus.Name = "textStatus";
            this.textStatus.ReadOnly = true;
            this.textStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textStatus.Size = new System.Drawing.Size(535, 590);
            this.textStatus.TabIndex = 1;
            // 
            // Debug
            // 
            this.Debug.Controls.Add(this.textDebug);
            this.Debug.Location = new System.Drawing.Point(4, 22);
            this.Debug.Name = "Debug";
            this.Debug.Padding = new System.Windows.Forms.Padding(3);
            this.Debug.Size = new System.Drawing.Size(680, 626);
            this.Debug.TabIndex = 0;
            this.Debug.Text = "Debug";
            this.Debug.UseVisualStyleBackColor = true;
            this.Debug.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // textDebug
            // 
            this.textDebug.Location = new System.Drawing.Point(42, 18);
            this.textDebug.Multiline = true;
            this.textDebug.Name = "textDebug";
            this.textDebug.ReadOnly = true;
            this.textDebug.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDebug.Size = new System.Drawing.Size(526, 587);
            this.textDebug.TabIndex = 0;
            // 
            // Error
            // 
            this.Error.Controls.Add(this.textError);
            this.Error.Location = new System.Drawing.Point(4, 22);
            this.Error.Name = "Error";
            this.Error.Padding = new System.Windows.Forms.Padding(3);
            this.Error.Size = new System.Drawing.Size(680, 626);
            this.Error.TabIndex = 1;
            this.Error.Text = "Error";
            this.Error.UseVisualStyleBackColor = true;
            // 
            // textError
            // 
            this.textError.Location = new System.Drawing.Point(42, 19);
            this.textError.Multiline = true;
            this.textError.Name = "textError";
            this.textError.ReadOnly = true;
            this.textError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textError.Size = new System.Drawing.Size(533, 591);
            this.textError.TabIndex = 1;
            // 
            // Log
            // 
            this.Log.Controls.Add(this.textLog);
            this.Log.Location = new System.Drawing.Point(4, 22);
            this.Log.Name = "Log";
            this.Log.Size = new System.Drawing.Size(680, 626);
            this.Log.TabIndex = 2;
            this.Log.Text = "Log";
            this.Log.UseVisualStyleBackColor = true;
            // 
            // textLog
            // 
            this.textLog.Location = new System.Drawing.Point(28, 19);
            this.textLog.Multiline = true;
            this.textLog.Name = "textLog";
            this.textLog.ReadOnly = true;
            this.textLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textLog.Size = new System.Drawing.Size(534, 588);
            this.textLog.TabIndex = 1;
            // 
            // TPL
            // 
            this.TPL.Controls.Add(this.textTpl);
            this.TPL.Location = new System.Drawing.Point(4, 22);
            this.TPL.Name = "TPL";
            this.TPL.Size = new System.Drawing.Size(680, 626);
            this.TPL.TabIndex = 5;
            this.TPL.Text = "TPL";
            this.TPL.UseVisualStyleBackColor = true;
            // 
            // textTpl
            // 
            this.textTpl.Location = new System.Drawing.Point(28, 20);
            this.textTpl.Multiline = true;
            this.textTpl.Name = "textTpl";
            this.textTpl.ReadOnly = true;
            this.textTpl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textTpl.Size = new System.Drawing.Size(526, 587);
            this.textTpl.TabIndex = 1;
            // 
            // HTML
            // 
            this.HTML.Controls.Add(this.webBrowser);
            this.HTML.Location = new System.Drawing.Point(4, 22);
            this.HTML.Name = "HTML";
            this.HTML.Size = new System.Drawing.Size(680, 626);
            this.HTML.TabIndex = 3;
            this.HTML.Text = "HTML(DUT1)";
            this.HTML.UseVisualStyleBackColor = true;
            // 
            // webBrowser
            // 
            this.webBrowser.Location = new System.Drawing.Point(43, 18);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(532, 582);
            this.webBrowser.TabIndex = 3;
            this.webBrowser.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // HTML2
            // 
            this.HTML2.Controls.Add(this.webBrowser2);
            this.HTML2.Location = new System.Drawing.Point(4, 22);
            this.HTML2.Name = "HTML2";
            this.HTML2.Size = new System.Drawing.Size(680, 626);
            this.HTML2.TabIndex = 7;
            this.HTML2.Text = "HTML(DUT2)";
            this.HTML2.UseVisualStyleBackColor = true;
            // 
            // webBrowser2
            // 
            this.webBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser2.Location = new System.Drawing.Point(0, 0);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.Size = new System.Drawing.Size(680, 626);
            this.webBrowser2.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.testStatus2);
            this.tabPage1.Controls.Add(this.memoryText);
            this.tabPage1.Controls.Add(this.memoryChart);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(680, 626);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.Text = "MemoryUsage";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // testStatus2
            // 
            this.testStatus2.Location = new System.Drawing.Point(66, 324);
            this.testStatus2.Multiline = true;
            this.testStatus2.Name = "testStatus2";
            this.testStatus2.ReadOnly = true;
            this.testStatus2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.testStatus2.Size = new System.Drawing.Size(333, 290);
            this.testStatus2.TabIndex = 2;
            // 
            // memoryText
            // 
            this.memoryText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.memoryText.Location = new System.Drawing.Point(426, 324);
            this.memoryText.Multiline = true;
            this.memoryText.Name = "memoryText";
            this.memoryText.Size = new System.Drawing.Size(222, 112);
            this.memoryText.TabIndex = 1;
            // 
            // memoryChart
            // 
            chartArea3.Name = "ChartArea1";
            this.memoryChart.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            this.memoryChart.Legends.Add(legend3);
            this.memoryChart.Location = new System.Drawing.Point(13, 12);
            this.memoryChart.Name = "memoryChart";
            series14.ChartArea = "ChartArea1";
            series14.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series14.Legend = "Legend1";
            series14.Name = "PrivateMemory";
            series15.ChartArea = "ChartArea1";
            series15.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series15.Legend = "Legend1";
            series15.Name = "PeakVirtualMemory";
            series16.ChartArea = "ChartArea1";
            series16.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series16.Legend = "Legend1";
            series16.Name = "PagedSystemMemory";
            series17.ChartArea = "ChartArea1";
            series17.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series17.Legend = "Legend1";
            series17.Name = "PagedMemory";
            series18.ChartArea = "ChartArea1";
            series18.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series18.Legend = "Legend1";
            series18.Name = "NonPagedSystemMemory";
            this.memoryChart.Series.Add(series14);
            this.memoryChart.Series.Add(series15);
            this.memoryChart.Series.Add(series16);
            this.memoryChart.Series.Add(series17);
            this.memoryChart.Series.Add(series18);
            this.memoryChart.Size = new System.Drawing.Size(653, 300);
            this.memoryChart.TabIndex = 0;
            this.memoryChart.Text = "memoryChart";
            // 
            // listTestList
            // 
            this.listTestList.FormattingEnabled = true;
            this.listTestList.Location = new System.Drawing.Point(29, 87);
            this.listTestList.Name = "listTestList";
            this.listTestList.ScrollAlwaysVisible = true;
            this.listTestList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listTestList.Size = new System.Drawing.Size(268, 563);
            this.listTestList.TabIndex = 4;
            this.listTestList.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // textXTT
            // 
            this.textXTT.Location = new System.Drawing.Point(29, 32);
            this.textXTT.Name = "textXTT";
            this.textXTT.Size = new System.Drawing.Size(268, 20);
            this.textXTT.TabIndex = 1;
            // 
            // buttonLoadXTT
            // 
            this.buttonLoadXTT.Location = new System.Drawing.Point(29, 3);
            this.buttonLoadXTT.Name = "buttonLoadXTT";
            this.buttonLoadXTT.Size = new System.Drawing.Size(110, 23);
            this.buttonLoadXTT.TabIndex = 0;
            this.buttonLoadXTT.Text = "XTT Browse...";
            this.buttonLoadXTT.UseVisualStyleBackColor = true;
            this.buttonLoadXTT.Click += new System.EventHandler(this.buttonLoadXTT_Click);
            // 
            // buttonExecute
            // 
            this.buttonExecute.Location = new System.Drawing.Point(88, 58);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(78, 23);
            this.buttonExecute.TabIndex = 3;
            this.buttonExecute.Text = "Execute(F6)";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(29, 58);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(53, 23);
            this.buttonAbort.TabIndex = 2;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.numberOfIterations2);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.buttonExecute2);
            this.splitContainer1.Panel1.Controls.Add(this.buttonAbort2);
            this.splitContainer1.Panel1.Controls.Add(this.textXTT2);
            this.splitContainer1.Panel1.Controls.Add(this.buttonLoadXTT2);
            this.splitContainer1.Panel1.Controls.Add(this.listTestList2);
            this.splitContainer1.Panel1.Controls.Add(this.numberOfIterations);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.listTestList);
            this.splitContainer1.Panel1.Controls.Add(this.buttonLoadXTT);
            this.splitContainer1.Panel1.Controls.Add(this.buttonExecute);
            this.splitContainer1.Panel1.Controls.Add(this.buttonAbort);
            this.splitContainer1.Panel1.Controls.Add(this.textXTT);
            this.splitContainer1.Panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Displays);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Panel2.Resize += new System.EventHandler(this.splitContainer1_Panel2_Resize);
            this.splitContainer1.Size = new System.Drawing.Size(1368, 670);
            this.splitContainer1.SplitterDistance = 586;
            this.splitContainer1.TabIndex = 0;
            // 
            // numberOfIterations2
            // 
            this.numberOfIterations2.Location = new System.Drawing.Point(508, 55);
            this.numberOfIterations2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numberOfIterations2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfIterations2.Name = "numberOfIterations2";
            this.numberOfIterations2.Size = new System.Drawing.Size(70, 20);
            this.numberOfIterations2.TabIndex = 14;
            this.numberOfIterations2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(449, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Iterations:";
            // 
            // buttonExecute2
            // 
            this.buttonExecute2.Location = new System.Drawing.Point(365, 55);
            this.buttonExecute2.Name = "buttonExecute2";
            this.buttonExecute2.Size = new System.Drawing.Size(78, 23);
            this.buttonExecute2.TabIndex = 12;
            this.buttonExecute2.Text = "Execute(F6)";
            this.buttonExecute2.UseVisualStyleBackColor = true;
            this.buttonExecute2.Click += new System.EventHandler(this.buttonExecute2_Click);
            // 
            // buttonAbort2
            // 
            this.buttonAbort2.Location = new System.Drawing.Point(306, 55);
            this.buttonAbort2.Name = "buttonAbort2";
            this.buttonAbort2.Size = new System.Drawing.Size(53, 23);
            this.buttonAbort2.TabIndex = 11;
            this.buttonAbort2.Text = "Abort";
            this.buttonAbort2.UseVisualStyleBackColor = true;
            this.buttonAbort2.Click += new System.EventHandler(this.buttonAbort2_Click);
            // 
            // textXTT2
            // 
            this.textXTT2.Location = new System.Drawing.Point(303, 32);
            this.textXTT2.Name = "textXTT2";
            this.textXTT2.Size = new System.Drawing.Size(268, 20);
            this.textXTT2.TabIndex = 10;
            // 
            // buttonLoadXTT2
            // 
            this.buttonLoadXTT2.Location = new System.Drawing.Point(303, 3);
            this.buttonLoadXTT2.Name = "buttonLoadXTT2";
            this.buttonLoadXTT2.Size = new System.Drawing.Size(110, 23);
            this.buttonLoadXTT2.TabIndex = 9;
            this.buttonLoadXTT2.Text = "XTT Browse...";
            this.buttonLoadXTT2.UseVisualStyleBackColor = true;
            this.buttonLoadXTT2.Click += new System.EventHandler(this.buttonLoadXTT2_Click);
            // 
            // listTestList2
            // 
            this.listTestList2.FormattingEnabled = true;
            this.listTestList2.Location = new System.Drawing.Point(303, 83);
            this.listTestList2.Name = "listTestList2";
            this.listTestList2.ScrollAlwaysVisible = true;
            this.listTestList2.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listTestList2.Size = new System.Drawing.Size(268, 563);
            this.listTestList2.TabIndex = 8;
            // 
            // numberOfIterations
            // 
            this.numberOfIterations.Location = new System.Drawing.Point(231, 58);
            this.numberOfIterations.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numberOfIterations.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfIterations.Name = "numberOfIterations";
            this.numberOfIterations.Size = new System.Drawing.Size(70, 20);
            this.numberOfIterations.TabIndex = 7;
            this.numberOfIterations.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(172, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Iterations:";
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.Location = new System.Drawing.Point(1120, 681);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(237, 13);
            this.lblCopyRight.TabIndex = 5;
            this.lblCopyRight.Text = "Copyright (c) 2015 Talvavan Technologies, Inc.";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1380, 700);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "C# demo for RF Calibration Server";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.Displays.ResumeLayout(false);
            this.Status.ResumeLayout(false);
            this.Status.PerformLayout();
            this.Debug.ResumeLayout(false);
            this.Debug.PerformLayout();
            this.Error.ResumeLayout(false);
            this.Error.PerformLayout();
            this.Log.ResumeLayout(false);
            this.Log.PerformLayout();
            this.TPL.ResumeLayout(false);
            this.TPL.PerformLayout();
            this.HTML.ResumeLayout(false);
            this.HTML2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoryChart)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numberOfIterations2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfIterations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }


}
