/*
 * Compares two saved test-tree files and shows their differences as an XML report inside an
 * embedded browser. The user picks an original and an updated file, and Run Compare only sets the
 * shared CommonFunctions.DisplayReport flag and loads a blank page. The browser's
 * DocumentCompleted handler then does the work: it loads both trees, builds the report skeleton
 * with CreateXmlDoc, fills it through ParseTree, saves it to one fixed result path and displays
 * it. Save Results and the Internet Explorer button both read that same result file, so they are
 * enabled only after a compare has written it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using RALNOZA.CompareTestTree;


namespace AlraDor
{
	public class frmCompare : System.Windows.Forms.Form
	{

        #region Private Members
        private const string STYLESHEET_NAME = "QSPRTreeDelta.xsl";
		/// <summary>
		/// Prefix for decompressed copies of .cxtt inputs; LoadTree appends the input's bare file
		/// name, so two inputs with the same name overwrite the same temp file.
		/// </summary>
		private string TEMP_DECOMPRESS_TREE_FILE_TEMPLATE_NAME = Application.UserAppDataPath + "\\tmp_DecompressTree_" ;
        /// <summary>
        /// Folder for the report file; the constructor creates it if it is missing.
        /// </summary>
        private const string QSPR_DATA_PATH = @"C:\TALVAVAN\QSPR\Temp";
        private const string TEMP_RESULT_FILENAME = "result.xml";
        private const string TEST_TREE_DIALOG_FILTER = "QSPR Compressed xtt files (*.cxtt)|*.cxtt|QSPR xtt files (*.xtt)|*.xtt|All files (*.*)|*.*";
        private const string COMPRESSED_TREE_FILE_EXTENSION = ".cxtt";

        private string baseFile;
        private string modifiedFile;
        private string reportPath;
        /// <summary>
        /// Full path of result.xml under QSPR_DATA_PATH, set once in the constructor and shared by
        /// the compare, save and open-in-browser handlers.
        /// </summary>
        private string tempResultFilePath;

        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private TextBox txtOldPath;
		private TextBox txtNewPath;
		private System.Windows.Forms.Button btnOpenFile1;
		private System.Windows.Forms.Button btnOpenFile2;
		private System.Windows.Forms.Button btnRunCompare;
		private System.Windows.Forms.Button xpBtnOpenIE;
		private System.Windows.Forms.Button btnSaveResults;
		private System.Windows.Forms.StatusBar fileCompareStatus;
		private System.Windows.Forms.OpenFileDialog dlgOpenXML;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;
		private System.Windows.Forms.GroupBox groupOriginalFile;
		private System.Windows.Forms.GroupBox groupUpdatedFile;
		private System.Windows.Forms.Button btnAbout;
		private CheckBox chkXLSSource;
		private WebBrowser wbBrowse;
		private Label label1;
		private GroupBox groupBox2;

		public frmCompare()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();			
            // The result path and its folder must exist before any handler runs, because every
            // compare saves to it and the save and open handlers copy or open it.
            tempResultFilePath = Path.Combine(QSPR_DATA_PATH, TEMP_RESULT_FILENAME);
            if (!Directory.Exists(QSPR_DATA_PATH))
            {
                Directory.CreateDirectory(QSPR_DATA_PATH);
            }
            // DocumentCompleted is wired here, not in InitializeComponent, and it is where the
            // comparison actually runs.
            wbBrowse.DocumentCompleted +=new WebBrowserDocumentCompletedEventHandler(wbBrowse_DocumentCompleted);
		}

        #region Properties
        /// <summary>
        /// Plain get/set over the backing field; the compare flow in this class reads the text
        /// boxes, not these properties.
        /// </summary>
        public string BaseFile
        {
            get { return baseFile; }
            set { baseFile = value; }
        }

        public string ModifiedFile
        {
            get { return modifiedFile; }
            set { modifiedFile = value; }
        }

        public string ReportPath
        {
            get { return reportPath; }
            set { reportPath = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the empty report in a fixed order: XML declaration, then the xml-stylesheet
        /// processing instruction, then rootnode with one SerializeComponents child, which is
        /// returned through xmlSerializeElt for ParseTree to fill. The declaration has to come
        /// first, before the processing instruction.
        /// </summary>
        private void CreateXmlDoc(out XmlDocument xmlDoc, out XmlNode xmlSerializeElt)
        {
            xmlDoc = new XmlDocument();
            XmlNode xmlDec = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmlDoc.AppendChild(xmlDec);
            string xslSourcePath;
            // The checkbox, which the designer sets to checked, picks the stylesheet. Checked uses
            // the QSPRStyleSheets folder beside the application's startup folder; unchecked uses a
            // fixed shared network location.
            if (chkXLSSource.Checked)
                xslSourcePath = "type='text/xsl' href='" + Application.StartupPath.ToString() + @"\..\QSPRStyleSheets\QSPRTreeDelta.xsl'";
            else
                xslSourcePath = @"type='text/xsl' href='\\xslhost.example\Web\XSLT\QSPRTreeDelta.xsl'";           
            xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("xml-stylesheet", xslSourcePath));
            XmlNode xmlRoot = xmlDoc.CreateNode(XmlNodeType.Element, "rootnode", "");
            xmlDoc.AppendChild(xmlRoot);
            xmlSerializeElt = xmlDoc.CreateNode(XmlNodeType.Element, "SerializeComponents", "");
            xmlRoot.AppendChild(xmlSerializeElt);
        }

        /// <summary>
        /// Deserializes one tree file into a SerializeComponents object. Example: "C:\x\Suite.CXTT"
        /// matches the extension case-insensitively, so it is first decompressed to UserAppDataPath
        /// + "\tmp_DecompressTree_Suite.cxtt", and that copy is what gets read.
        /// </summary>
        private void LoadTree(string filename, out SerializeComponents tree)
        {
            FileStream baseFile = null;

            if (filename.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
            {
	            string decompressTreePath = TEMP_DECOMPRESS_TREE_FILE_TEMPLATE_NAME + Path.GetFileNameWithoutExtension( filename ) + COMPRESSED_TREE_FILE_EXTENSION;
                FileCompressionUtility.DecompressFile(filename, decompressTreePath);
                filename = decompressTreePath;
            }
            
            // Opened before the try, so a missing or locked file throws directly from here instead
            // of being rewrapped below; the caller catches both cases the same way.
            baseFile = new FileStream(filename, FileMode.Open, FileAccess.Read);

            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(SerializeComponents));
                tree = (SerializeComponents)mySerializer.Deserialize(baseFile);
            }
            catch (Exception ex)
            {
                // Rewraps with the same message, keeping the original as InnerException; the
                // caller only shows ex.Message.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the input file is not left open.
                baseFile.Close();
            }
        }

        /// <summary>
        /// Appends one element per section to parentNode: theRootTest (always), then
        /// thePlugInConfig, WConfig and theRegistry (each only if present in at least one tree),
        /// then Statistics. Both trees must have a theRootTest, which is dereferenced without a
        /// check. The elt variable is reused for each section after the previous one has been
        /// appended.
        /// </summary>
        private void ParseTree(SerializeComponents baseTree, SerializeComponents modifiedTree, ref XmlDocument xmlDoc, ref XmlNode parentNode)
        {
            XmlElement elt = xmlDoc.CreateElement("theRootTest");
            elt.SetAttribute("NodeType", "Root");

            RootTest newRootTest = modifiedTree.theRootTest;
            RootTest oldRootTest = baseTree.theRootTest;
            RootTestProperties oldRootTestProperties = oldRootTest.RootProperties,
                newRootTestProperties = newRootTest.RootProperties;

            ThePlugInConfig updatedThePlugInConfig = modifiedTree.thePlugInConfig, originalThePlugInConfig = baseTree.thePlugInConfig;
            WConfig updatedWConfig =  modifiedTree.WConfig, originalWConfig =  baseTree.WConfig;
            TheRegistry updatedRegistry = modifiedTree.theRegistry, originalRegistry = baseTree.theRegistry;

            // Classify changes to the root test properties  and save it in the form of an xml document
            newRootTestProperties.CompareProperties("RootProperties", oldRootTestProperties, null, ref xmlDoc, ref elt);
        
            // Find the differences in the rest of the tests
            FolderTest oldFolderTest = oldRootTest, newFolderTest = newRootTest;
            
            // When a file is "Save as" QSPR, the root tests include one xtt file, which is wrongly treated as the root test. This issue is fixed by this code.
            if ((oldRootTest.TestList.Count > 0) && (oldRootTest.TestList.Count ==1) && (((FolderTest)oldRootTest.TestList[0]).FolderProperties.TestName == oldRootTest.Properties.TestName))
            {
                // Example: the original root is named "Suite" and has exactly one child folder
                // also named "Suite", so that child is compared in place of the root. This assumes
                // the single entry is a FolderTest.
                oldFolderTest = (FolderTest)oldRootTest.TestList[0];
            }
            if ((newRootTest.TestList.Count > 0) && (newRootTest.TestList.Count ==1) && (((FolderTest)newRootTest.TestList[0]).FolderProperties.TestName == newRootTest.Properties.TestName))
            {
                newFolderTest = (FolderTest)newRootTest.TestList[0];
            }

            // Called on the original root, with the updated folder passed first and the original
            // second, matching the argument order of the other Compare calls below.
            oldRootTest.CompareFolders(newFolderTest, oldFolderTest, null, ref xmlDoc, ref elt);
            parentNode.AppendChild(elt);

            // Compare the original and updated plugin configurations
            // Classify and save the changes from the comparison, in the form of xml document.
            if (originalThePlugInConfig != null && updatedThePlugInConfig != null)
            {
                // Both configs exist, so the entries are compared with no forced action.
                elt = xmlDoc.CreateElement("thePlugInConfig");
                originalThePlugInConfig.ComparePlugInConfig(updatedThePlugInConfig, originalThePlugInConfig, null, ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (originalThePlugInConfig != null && updatedThePlugInConfig == null)
            {
                elt = xmlDoc.CreateElement("thePlugInConfig");
                // Only the original has a config, so it is compared against itself with "Remove"
                // so that every entry is reported as removed. When both sides are null, no element
                // is written.
                originalThePlugInConfig.ComparePlugInConfig(originalThePlugInConfig, originalThePlugInConfig, "Remove", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (originalThePlugInConfig == null && updatedThePlugInConfig != null)
            {
                elt = xmlDoc.CreateElement("thePlugInConfig");
                // Only the updated tree has a config, so it is compared against itself with "Add".
                updatedThePlugInConfig.ComparePlugInConfig(updatedThePlugInConfig, updatedThePlugInConfig, "Add", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }

            // Compare the original and updated W iface configurations
            // Classify and save the changes from the comparison, in the form of xml document.
            if (originalWConfig != null && updatedWConfig != null)
            {
                elt = xmlDoc.CreateElement("WConfig");
                // Same four-way pattern as the plug-in config: both present compares, one side
                // only forces "Remove" or "Add", neither omits the element.
                originalWConfig.CompareWConfig(updatedWConfig, originalWConfig, null, ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (originalWConfig != null && updatedWConfig == null)
            {
                elt = xmlDoc.CreateElement("WConfig");
                originalWConfig.CompareWConfig(originalWConfig, originalWConfig, "Remove", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (originalWConfig == null && updatedWConfig != null)
            {
                elt = xmlDoc.CreateElement("WConfig");
                updatedWConfig.CompareWConfig(updatedWConfig, updatedWConfig, "Add", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }


            // Compare the original and updated registry values
            if (originalRegistry != null && updatedRegistry != null)
            {
                elt = xmlDoc.CreateElement("theRegistry");
                // Same four-way pattern, applied to the registry section.
                originalRegistry.CompareRegistry(updatedRegistry, originalRegistry, null, ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (originalRegistry != null && updatedRegistry == null)
            {
                elt = xmlDoc.CreateElement("theRegistry");
                originalRegistry.CompareRegistry(originalRegistry, originalRegistry, "Remove", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (originalRegistry == null && updatedRegistry != null)
            {
                elt = xmlDoc.CreateElement("theRegistry");
                updatedRegistry.CompareRegistry(updatedRegistry, updatedRegistry, "Add", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }            
            fileCompareStatus.Text = "Calculating the statistics..";
            
            // Calculate the global statistics, and save is as an xml element
            elt = xmlDoc.CreateElement("Statistics");
            // Writes the totals gathered during the comparisons above; the handler resets them
            // with Statistics.ResetCount before ParseTree runs.
            Statistics.GlobalStatistic(ref xmlDoc, ref elt);
            parentNode.AppendChild(elt);            
        }

        #endregion

        #region Events
        /// <summary>
        /// Starts iexplore.exe with the path as its argument. A launch failure is shown in a
        /// message box, not thrown.
        /// </summary>
        public static void IEOpenOnURL(string sURL)
		{
			try
			{
				System.Diagnostics.Process process1 = new System.Diagnostics.Process();
				process1.StartInfo.UseShellExecute = true;
                process1.StartInfo.FileName = GetIEPath();
				process1.StartInfo.Arguments = sURL;
				process1.Start();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Unable to launch internet explorer " + ex.Message);
			}
		}

        /// <summary>
        /// This method gets the program file path of the Internet Explorer application
        /// </summary>
        /// <returns></returns>
        private static string GetIEPath()
        {
            // Combined with the Program Files folder in the return below.
            string CommandToStart = @"Internet Explorer\iexplore.exe";
            string ProgramFileFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            //For 64 bit windows the Special folder is incorrect
            if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").ToLower() == "amd64")
            {
                // Example: in a 64-bit process PROCESSOR_ARCHITECTURE is "AMD64", so the lowercase
                // check matches and the result is the ProgramFiles(x86) folder + "\Internet
                // Explorer\iexplore.exe".
                ProgramFileFolder = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Path.Combine(ProgramFileFolder, CommandToStart);
        }

		private void btnOpenFile1_Click(object sender, System.EventArgs e)
		{
			// Both Open buttons share dlgOpenXML, so each handler sets every option again,
			// including clearing FileName and setting its own title.
			dlgOpenXML.CheckPathExists = true;
			dlgOpenXML.ValidateNames = true;
			dlgOpenXML.RestoreDirectory = true;
			dlgOpenXML.CheckFileExists = true;
			dlgOpenXML.FileName = "";
            // .cxtt is listed first, so it is the default filter.
            dlgOpenXML.Filter = TEST_TREE_DIALOG_FILTER;
			dlgOpenXML.Title = "Select Test tree 1";

			if(dlgOpenXML.ShowDialog() == DialogResult.OK)
			{
				// File 1 fills the original-tree box, which LoadTree reads second.
				txtOldPath.Text = dlgOpenXML.FileName.ToString().Trim();
			}
		}

		private void btnOpenFile2_Click(object sender, System.EventArgs e)
		{
			dlgOpenXML.CheckPathExists = true;
			dlgOpenXML.ValidateNames = true;
			dlgOpenXML.RestoreDirectory = true;
			dlgOpenXML.CheckFileExists = true;
			dlgOpenXML.FileName = "";
            dlgOpenXML.Filter = TEST_TREE_DIALOG_FILTER;
			dlgOpenXML.Title = "Select Test tree 2";

			if(dlgOpenXML.ShowDialog() == DialogResult.OK)
				txtNewPath.Text = dlgOpenXML.FileName.ToString().Trim();
		}
        
		private void btnSaveResults_Click(object sender, System.EventArgs e)
		{
			try
			{
                dlgSaveFile.CheckPathExists = true;
                dlgSaveFile.Filter = "XML files(*.xml)|*.xml|All files(*.*)|*.*";
                dlgSaveFile.OverwritePrompt = true;
                dlgSaveFile.ValidateNames = true;
				dlgSaveFile.Title = "Compare Test Tree Report";
				// Default name matches the temp file; the copy below overwrites an existing target
				// because OverwritePrompt already asked the user.
				dlgSaveFile.FileName = TEMP_RESULT_FILENAME;
				if(dlgSaveFile.ShowDialog() == DialogResult.OK)
				{
                    System.IO.File.Copy(tempResultFilePath, dlgSaveFile.FileName.ToString().Trim(), true);
				}
			}
			catch(Exception ex)
			{
				// Copy or dialog errors go to the status bar, not to a message box.
				fileCompareStatus.Text = ex.Message;
			}
		}

		private void xpBtnOpenIE_Click(object sender, System.EventArgs e)
		{
			// The check keeps Internet Explorer from opening a path that was never written.
			if(File.Exists(tempResultFilePath))
			{
				IEOpenOnURL(tempResultFilePath);
				return;
			}
			fileCompareStatus.Text = "Results file does not exist.";
		}

        private void btnRunCompare_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The flag tells the DocumentCompleted handler that the next page load should run
                // a comparison; navigating to about:blank is what raises that event.
                CommonFunctions.DisplayReport = true;
                this.fileCompareStatus.Text = "Please wait, comparing the xml files..";
                this.wbBrowse.Navigate("about:blank");
            }
            catch(Exception ex)
            {
                    fileCompareStatus.Text = ex.Message;
            }
            finally
            {
                // Runs even though the real work happens later, in the DocumentCompleted handler,
                // which disables the button again while it works.
                btnRunCompare.Enabled = true;
            }
        }
		
        private void wbBrowse_DocumentCompleted( object sender, WebBrowserDocumentCompletedEventArgs e )
        {
            // Every page load raises this event, including the load of the result file itself; the
            // flag, cleared at the end, limits the work to loads started by Run Compare.
            if (CommonFunctions.DisplayReport)
            {
                // Clears counters left from any earlier run before ParseTree adds to them.
                Statistics.ResetCount();

                // Save and Open stay disabled on every early return below, because a failed run
                // may leave no new result file.
                xpBtnOpenIE.Enabled = false;
                btnSaveResults.Enabled = false;
                btnRunCompare.Enabled = false;

                if (this.txtOldPath.Text.Length == 0 | this.txtNewPath.Text.Length == 0)
                {
                    fileCompareStatus.Text = "You must choose two files before proceeding.";
                    btnRunCompare.Enabled = true;
                    return;
                }

                SerializeComponents originalTestTree = null;
                SerializeComponents updatedTestTree = null;
                string msg;
                try
                {
                    // The updated tree loads first; a failure in either call aborts the run with
                    // the same hint to re-save the file in QSPR format.
                    LoadTree(txtNewPath.Text, out updatedTestTree);
                    LoadTree(txtOldPath.Text, out originalTestTree);
                }
                catch (Exception ex)
                {
                    fileCompareStatus.Text = ex.Message;
                    msg = " Only files saved in QSPR format can be compared. \n";
                    msg += " Open the file in QSPR application, and click on Save As. Make sure the file 'Save As' type is 'QSPR xtt files'. \n";
                    msg += " Save the file and retry the comparision.";
                    MessageBox.Show(msg);
                    btnRunCompare.Enabled = true;
                    return;
                }
                XmlDocument xmlDoc;
                XmlNode xmlSerializeElt;

                CreateXmlDoc(out xmlDoc, out xmlSerializeElt);

                // Recursively parse the tree both the trees, classify the changes in the trees, and save it as an xml document.               
                ParseTree(originalTestTree, updatedTestTree, ref xmlDoc, ref xmlSerializeElt);
                // Save the file names of the both the compared trees in an xml document element.
                XmlElement elt = xmlDoc.CreateElement("FileNames");
                // File names go after the ParseTree output, as the last child of
                // SerializeComponents.
                FileNames.AddFileNames(txtOldPath.Text, txtNewPath.Text, ref xmlDoc, ref elt);
                xmlSerializeElt.AppendChild(elt);
                    
                try
                { 
                    //Dump the xml document created into an xml file named 'result.xml'
                    //QSPR_DATA_PATH is C:/TALVAVAN/QSPR/Temp this is shared by all users
                    xmlDoc.Save(tempResultFilePath);
                }
                catch (Exception ex)
                {
                    // Throw error message in case the xml document could not be created
                    fileCompareStatus.Text = ex.Message;
                    // A save failure leaves DisplayReport set, which the next Run Compare sets
                    // again anyway.
                    btnRunCompare.Enabled = true;
                    return;
                }
                // If the xml document is successfully created, then display the file in the browser.
                if (File.Exists(tempResultFilePath))
                {
                    // Navigation is asynchronous, so the flag cleared below is already false when
                    // this load completes, and that completion does not start another comparison.
                    this.wbBrowse.Navigate(tempResultFilePath);
                    xpBtnOpenIE.Enabled = true;
                    btnSaveResults.Enabled = true;
                }
                fileCompareStatus.Text = "Ready";
                CommonFunctions.DisplayReport = false;
                btnRunCompare.Enabled = true;
            }
        }
		
        private void frmCompare_Load(object sender, EventArgs e)
		{
			// Nothing has been compared yet, so there is no result file to open or save.
			xpBtnOpenIE.Enabled = false;
			btnSaveResults.Enabled = false;
		}


		private void btnAbout_Click(object sender, System.EventArgs e)
		{
            // Shown modally, so the compare window waits until the About box closes.
            Form frmAbout = new frmCompareAboutBox();
            frmAbout.ShowDialog();
		}
        #endregion
		
		
		
		
        #region Windows Form Designer generated code


		#region Form Disposal
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompare));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtOldPath = new System.Windows.Forms.TextBox();
            this.txtNewPath = new System.Windows.Forms.TextBox();
            this.btnOpenFile1 = new System.Windows.Forms.Button();
            this.btnOpenFile2 = new System.Windows.Forms.Button();
            this.btnRunCompare = new System.Windows.Forms.Button();
            this.xpBtnOpenIE = new System.Windows.Forms.Button();
            this.btnSaveResults = new System.Windows.Forms.Button();
            this.fileCompareStatus = new System.Windows.Forms.StatusBar();
            this.dlgOpenXML = new System.Windows.Forms.OpenFileDialog();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.groupOriginalFile = new System.Windows.Forms.GroupBox();
            this.groupUpdatedFile = new System.Windows.Forms.GroupBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.chkXLSSource = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.wbBrowse = new System.Windows.Forms.WebBrowser();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupOriginalFile.SuspendLayout();
            this.groupUpdatedFile.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(7, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 96);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Legend";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 71);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // txtOldPath
            // 
            this.txtOldPath.Location = new System.Drawing.Point(10, 17);
            this.txtOldPath.Name = "txtOldPath";
            this.txtOldPath.Size = new System.Drawing.Size(384, 20);
            this.txtOldPath.TabIndex = 26;
            // 
            // txtNewPath
            // 
            this.txtNewPath.Location = new System.Drawing.Point(9, 19);
            this.txtNewPath.Name = "txtNewPath";
            this.txtNewPath.Size = new System.Drawing.Size(384, 20);
            this.txtNewPath.TabIndex = 27;
            // 
            // btnOpenFile1
            // 
            this.btnOpenFile1.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenFile1.Image")));
            this.btnOpenFile1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenFile1.Location = new System.Drawing.Point(410, 15);
            this.btnOpenFile1.Name = "btnOpenFile1";
            this.btnOpenFile1.Size = new System.Drawing.Size(88, 23);
            this.btnOpenFile1.TabIndex = 29;
            this.btnOpenFile1.Text = "   Open File 1";
            this.btnOpenFile1.Click += new System.EventHandler(this.btnOpenFile1_Click);
            // 
            // btnOpenFile2
            // 
            this.btnOpenFile2.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenFile2.Image")));
            this.btnOpenFile2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenFile2.Location = new System.Drawing.Point(409, 16);
            this.btnOpenFile2.Name = "btnOpenFile2";
            this.btnOpenFile2.Size = new System.Drawing.Size(88, 23);
            this.btnOpenFile2.TabIndex = 30;
            this.btnOpenFile2.Text = "   Open File 2";
            this.btnOpenFile2.Click += new System.EventHandler(this.btnOpenFile2_Click);
            // 
            // btnRunCompare
            // 
            this.btnRunCompare.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunCompare.Image = ((System.Drawing.Image)(resources.GetObject("btnRunCompare.Image")));
            this.btnRunCompare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRunCompare.Location = new System.Drawing.Point(761, 19);
            this.btnRunCompare.Name = "btnRunCompare";
            this.btnRunCompare.Size = new System.Drawing.Size(128, 48);
            this.btnRunCompare.TabIndex = 31;
            this.btnRunCompare.Text = "       Run Compare";
            this.btnRunCompare.Click += new System.EventHandler(this.btnRunCompare_Click);
            // 
            // xpBtnOpenIE
            // 
            this.xpBtnOpenIE.BackColor = System.Drawing.SystemColors.Control;
            this.xpBtnOpenIE.Image = ((System.Drawing.Image)(resources.GetObject("xpBtnOpenIE.Image")));
            this.xpBtnOpenIE.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpBtnOpenIE.Location = new System.Drawing.Point(897, 19);
            this.xpBtnOpenIE.Name = "xpBtnOpenIE";
            this.xpBtnOpenIE.Size = new System.Drawing.Size(151, 48);
            this.xpBtnOpenIE.TabIndex = 32;
            this.xpBtnOpenIE.Text = "       Open result in Internet Explorer";
            this.xpBtnOpenIE.UseVisualStyleBackColor = false;
            this.xpBtnOpenIE.Click += new System.EventHandler(this.xpBtnOpenIE_Click);
            // 
            // btnSaveResults
            // 
            this.btnSaveResults.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveResults.Image")));
            this.btnSaveResults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveResults.Location = new System.Drawing.Point(761, 77);
            this.btnSaveResults.Name = "btnSaveResults";
            this.btnSaveResults.Size = new System.Drawing.Size(128, 48);
            this.btnSaveResults.TabIndex = 33;
            this.btnSaveResults.Text = "Save Results";
            this.btnSaveResults.Click += new System.EventHandler(this.btnSaveResults_Click);
            // 
            // fileCompareStatus
            // 
            this.fileCompareStatus.Location = new System.Drawing.Point(0, 568);
            this.fileCompareStatus.Name = "fileCompareStatus";
            this.fileCompareStatus.Size = new System.Drawing.Size(1054, 22);
            this.fileCompareStatus.TabIndex = 35;
            // 
            // dlgOpenXML
            // 
            this.dlgOpenXML.FileName = "openFileDialog1";
            // 
            // groupOriginalFile
            // 
            this.groupOriginalFile.Controls.Add(this.btnOpenFile1);
            this.groupOriginalFile.Controls.Add(this.txtOldPath);
            this.groupOriginalFile.Location = new System.Drawing.Point(245, 19);
            this.groupOriginalFile.Name = "groupOriginalFile";
            this.groupOriginalFile.Size = new System.Drawing.Size(509, 48);
            this.groupOriginalFile.TabIndex = 36;
            this.groupOriginalFile.TabStop = false;
            this.groupOriginalFile.Text = "Original File";
            // 
            // groupUpdatedFile
            // 
            this.groupUpdatedFile.Controls.Add(this.btnOpenFile2);
            this.groupUpdatedFile.Controls.Add(this.txtNewPath);
            this.groupUpdatedFile.Location = new System.Drawing.Point(247, 73);
            this.groupUpdatedFile.Name = "groupUpdatedFile";
            this.groupUpdatedFile.Size = new System.Drawing.Size(507, 48);
            this.groupUpdatedFile.TabIndex = 37;
            this.groupUpdatedFile.TabStop = false;
            this.groupUpdatedFile.Text = "Updated File";
            // 
            // btnAbout
            // 
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAbout.Location = new System.Drawing.Point(898, 97);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(127, 24);
            this.btnAbout.TabIndex = 38;
            this.btnAbout.Text = "About";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // chkXLSSource
            // 
            this.chkXLSSource.AutoSize = true;
            this.chkXLSSource.Checked = true;
            this.chkXLSSource.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkXLSSource.Location = new System.Drawing.Point(905, 73);
            this.chkXLSSource.Name = "chkXLSSource";
            this.chkXLSSource.Size = new System.Drawing.Size(120, 17);
            this.chkXLSSource.TabIndex = 40;
            this.chkXLSSource.Text = "Use local stylesheet";
            this.chkXLSSource.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(7, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "*Pre and Post test conditions are not verified in this release";
            // 
            // wbBrowse
            // 
            this.wbBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbBrowse.Location = new System.Drawing.Point(0, 153);
            this.wbBrowse.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbBrowse.Name = "wbBrowse";
            this.wbBrowse.Size = new System.Drawing.Size(1054, 415);
            this.wbBrowse.TabIndex = 42;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.groupOriginalFile);
            this.groupBox2.Controls.Add(this.btnAbout);
            this.groupBox2.Controls.Add(this.chkXLSSource);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.groupUpdatedFile);
            this.groupBox2.Controls.Add(this.btnRunCompare);
            this.groupBox2.Controls.Add(this.xpBtnOpenIE);
            this.groupBox2.Controls.Add(this.btnSaveResults);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1054, 153);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            // 
            // frmCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 590);
            this.Controls.Add(this.wbBrowse);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.fileCompareStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCompare";
            this.Text = "QSPR tree diff tool";
            this.Load += new System.EventHandler(this.frmCompare_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupOriginalFile.ResumeLayout(false);
            this.groupOriginalFile.PerformLayout();
            this.groupUpdatedFile.ResumeLayout(false);
            this.groupUpdatedFile.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
