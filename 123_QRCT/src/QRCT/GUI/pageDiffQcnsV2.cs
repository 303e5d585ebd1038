/*
 * Compares two QCN files on a Windows Forms page and reports how their NV and EFS items differ.
 * The Diff button first checks every input path. It then runs an external converter to turn each
 * QCN into NV source XML, deserializes both along with the NV definition, and merge-compares their
 * items into a DiffResult. Each source is then expanded, through the definition's data types, into
 * an NvData tree filtered either by an RFNV id list or by the diff result. Both trees are written
 * to XML and opened in a user-chosen text diff tool, and the summary is rendered to HTML with an
 * XSL stylesheet. The definition and the RFNV filter list are static fields shared with the static
 * helpers, and the form's field values persist in a settings XML file that is loaded on page load
 * and saved on demand or on dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;



namespace QRCT.GUI
{
    public class pageDiffQcnsV2 : genericTestApi
    {
        private TextBox m_txtNVDefFiles;
        private Label label1;
        private Label label2;
        private OpenFileDialog openFileDialog1;
        private Label label5;
        private Label label6;
        private SaveFileDialog saveFileDialog1;
        private Button bnExecute;
        private TextBox m_txtOutput;
        private Button bnViewNVDefs;
        private Label label8;
        private TextBox m_txtQCN1;
        private Button bnNVDef;
        private TextBox m_txtQCN2;
        private TextBox m_txtOutputDirectory;
        private Button bnQCN1;
        private Button bnQCN2;
        private Button bnHTML;
        private TextBox m_textDiffTool;
        private TextBox m_txtDiffToolArguments;
        private Label label3;
        private Label label4;
        private TextBox m_txtRFIDs;
        private Label label7;
        private Container components;
        /// <summary>
        /// Static so the static conversion helpers and ExtractxPTDataFromQCN can share it.
        /// readNVDef replaces it wholesale, while CreateGenericNvDef appends to it, so generic
        /// entries last until the next reload.
        /// </summary>
        private static NvDefinition m_nvDef;
        private NvData m_NvData1;
        private NvData m_NvData2;
        /// <summary>
        /// Deserialized NV sources of the two QCNs. CompareItems reads both, then convert2 expands
        /// each into m_NvData1 and m_NvData2 for the diff tool.
        /// </summary>
        private NvSource m_NvSource1;
        private NvSource m_NvSource2;
        /// <summary>
        /// Built by CompareItems and read by IsNVValueDiff and CreateSummary, so a comparison must
        /// run before either of them.
        /// </summary>
        private DiffResult m_DiffResult;
        private ListBox m_listSearchResult;
        private TextBox m_txtSearchToken;
        private Button m_bnSearch;
        private Button m_bnAddToRFNVIDList;
        private GroupBox groupSearch;
        private Button m_bnSaveConfiguration;
        private static List<int> m_RFNV_List; // to store the targeted RFNV list from which to filter the result
        private Button m_bnResetArgument;
        private CheckBox m_chShowDiffItemOnly;
        /// <summary>
        /// Stays null until LoadSettings runs; Dispose relies on that to skip saving when nothing
        /// was ever loaded.
        /// </summary>
        public QCNDiffV2Setting m_Setting;
        /// <summary>
        /// Runs from the page Load event, so saved values replace the designer defaults before the
        /// user sees the page.
        /// </summary>
        public void LoadSettings()
        {
            if (File.Exists(m_SettingPath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(QCNDiffV2Setting));
                FileStream fileStream = new FileStream(m_SettingPath, FileMode.Open, FileAccess.Read);
                try
                {
                    m_Setting = (QCNDiffV2Setting)serializer.Deserialize(fileStream);
                }
                catch (System.InvalidOperationException)
                {
                    // A file that fails to deserialize falls back to default settings and returns
                    // before the text boxes are filled, so they keep their designer values and the
                    // RFNV check below is skipped.
                    fileStream.Close();
                    m_Setting = new QCNDiffV2Setting();
                    return;
                }
                fileStream.Close();
            }
            else
            {
                m_Setting = new QCNDiffV2Setting();
            }
            m_txtNVDefFiles.Text = m_Setting.NvDef;
            m_txtQCN1.Text = m_Setting.QCN1;
            m_txtQCN2.Text = m_Setting.QCN2;
            m_txtRFIDs.Text = m_Setting.RFNV_ID_list;
            m_textDiffTool.Text = m_Setting.DiffToolPath;
            m_txtDiffToolArguments.Text = m_Setting.DiffToolArgument;
            m_txtOutputDirectory.Text = m_Setting.OutputDirectory;
            m_txtSearchToken.Text = m_Setting.Search_Token;

            // An empty RFNV list turns on diff-only mode; setting Checked fires
            // m_bnShowDiffItemOnly_CheckedChanged, which clears and disables the RFNV box, and
            // search stays disabled until the box is unchecked again.
            if (m_txtRFIDs.Text.Length == 0)
            {
                m_chShowDiffItemOnly.Checked = true;
                m_bnSearch.Enabled = false;
            }

            

        }

        /// <summary>
        /// Copies every field back into m_Setting and rewrites the whole settings file. m_Setting
        /// must already have been set by LoadSettings, otherwise the first assignment throws a
        /// NullReferenceException.
        /// </summary>
        public void SaveSettings()
        {
            m_Setting.NvDef = m_txtNVDefFiles.Text;
            m_Setting.QCN1 = m_txtQCN1.Text;
            m_Setting.QCN2 = m_txtQCN2.Text;
            m_Setting.RFNV_ID_list = m_txtRFIDs.Text;
            m_Setting.DiffToolPath = m_textDiffTool.Text;
            m_Setting.DiffToolArgument = m_txtDiffToolArguments.Text; ;
            m_Setting.OutputDirectory = m_txtOutputDirectory.Text;
            m_Setting.Search_Token = m_txtSearchToken.Text;


            XmlSerializer serializer = new XmlSerializer(typeof(QCNDiffV2Setting));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // XmlWriter.Create overwrites any existing file. A missing directory raises
            // DirectoryNotFoundException, which is an IOException, so the catch in Dispose
            // swallows it there.
            XmlWriter xmlWriter = XmlWriter.Create(m_SettingPath, settings);
            serializer.Serialize(xmlWriter, m_Setting);
            xmlWriter.Close();
        }
        /// <summary>
        /// One fixed location is used both for loading and for saving the page settings.
        /// </summary>
        private string m_SettingPath = "C:\\Talvavan\\ELBERIA\\QRCT\\QCNDiffV2Setting.xml";
        public pageDiffQcnsV2()
        {
            InitializeComponent();
            testApiTitle = "Diff QCNs V2";
        }

        protected override void Dispose(bool disposing)
        {
            // Settings are written on dispose once they have been loaded, so closing the page
            // saves the current field values.
            if (m_Setting != null)
            {
                try
                {
                    SaveSettings();
                }
                catch (IOException)
                {
                }
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and wires its events. bnViewNVDefs goes to
        /// button6_Click, and the page Load event calls LoadSettings through NVTool2_Load, so the
        /// search token default set here is replaced by any saved value.
        /// </summary>
        private void InitializeComponent()
        {
            m_txtNVDefFiles = new TextBox();
            label1 = new Label();
            m_txtQCN1 = new TextBox();
            label2 = new Label();
            bnNVDef = new Button();
            openFileDialog1 = new OpenFileDialog();
            m_txtQCN2 = new TextBox();
            label5 = new Label();
            m_txtOutputDirectory = new TextBox();
            label6 = new Label();
            bnQCN1 = new Button();
            bnQCN2 = new Button();
            bnHTML = new Button();
            bnViewNVDefs = new Button();
            m_txtOutput = new TextBox();
            saveFileDialog1 = new SaveFileDialog();
            bnExecute = new Button();
            label8 = new Label();
            m_textDiffTool = new TextBox();
            m_txtDiffToolArguments = new TextBox();
            label3 = new Label();
            label4 = new Label();
            m_txtRFIDs = new TextBox();
            label7 = new Label();
            m_listSearchResult = new ListBox();
            m_txtSearchToken = new TextBox();
            m_bnSearch = new Button();
            m_bnAddToRFNVIDList = new Button();
            groupSearch = new GroupBox();
            m_bnSaveConfiguration = new Button();
            m_bnResetArgument = new Button();
            m_chShowDiffItemOnly = new CheckBox();
            groupSearch.SuspendLayout();
            SuspendLayout();
            m_txtNVDefFiles.Location = new System.Drawing.Point(177, 25);
            m_txtNVDefFiles.Name = "m_txtNVDefFiles";
            m_txtNVDefFiles.Size = new System.Drawing.Size(328, 20);
            m_txtNVDefFiles.TabIndex = 1;
            label1.Location = new System.Drawing.Point(32, 33);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(112, 16);
            label1.TabIndex = 0;
            label1.Text = "NV Definition File:";
            m_txtQCN1.Location = new System.Drawing.Point(177, 54);
            m_txtQCN1.Name = "m_txtQCN1";
            m_txtQCN1.Size = new System.Drawing.Size(328, 20);
            m_txtQCN1.TabIndex = 5;
            label2.Location = new System.Drawing.Point(32, 58);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(112, 16);
            label2.TabIndex = 4;
            label2.Text = "1st QCN file:";
            bnNVDef.Location = new System.Drawing.Point(520, 22);
            bnNVDef.Name = "bnNVDef";
            bnNVDef.Size = new System.Drawing.Size(40, 23);
            bnNVDef.TabIndex = 2;
            bnNVDef.Text = "...";
            bnNVDef.Click += new System.EventHandler(bnNVDef_Click);
            m_txtQCN2.Location = new System.Drawing.Point(177, 82);
            m_txtQCN2.Name = "m_txtQCN2";
            m_txtQCN2.Size = new System.Drawing.Size(328, 20);
            m_txtQCN2.TabIndex = 8;
            label5.Location = new System.Drawing.Point(33, 87);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(112, 16);
            label5.TabIndex = 7;
            label5.Text = "2nd QCN file:";
            m_txtOutputDirectory.Location = new System.Drawing.Point(177, 112);
            m_txtOutputDirectory.Name = "m_txtOutputDirectory";
            m_txtOutputDirectory.Size = new System.Drawing.Size(328, 20);
            m_txtOutputDirectory.TabIndex = 11;
            label6.Location = new System.Drawing.Point(33, 112);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(112, 16);
            label6.TabIndex = 10;
            label6.Text = "Output Directory:";
            bnQCN1.Location = new System.Drawing.Point(520, 51);
            bnQCN1.Name = "bnQCN1";
            bnQCN1.Size = new System.Drawing.Size(40, 23);
            bnQCN1.TabIndex = 6;
            bnQCN1.Text = "...";
            bnQCN1.Click += new System.EventHandler(bnQCN1_Click);
            bnQCN2.Location = new System.Drawing.Point(520, 80);
            bnQCN2.Name = "bnQCN2";
            bnQCN2.Size = new System.Drawing.Size(40, 23);
            bnQCN2.TabIndex = 9;
            bnQCN2.Text = "...";
            bnQCN2.Click += new System.EventHandler(bnQCN2_Click);
            bnHTML.Location = new System.Drawing.Point(520, 161);
            bnHTML.Name = "bnHTML";
            bnHTML.Size = new System.Drawing.Size(40, 23);
            bnHTML.TabIndex = 12;
            bnHTML.Text = "...";
            bnHTML.Click += new System.EventHandler(bnHTML_Click);
            bnViewNVDefs.Location = new System.Drawing.Point(584, 22);
            bnViewNVDefs.Name = "bnViewNVDefs";
            bnViewNVDefs.Size = new System.Drawing.Size(83, 23);
            bnViewNVDefs.TabIndex = 3;
            bnViewNVDefs.Text = "View";
            bnViewNVDefs.Click += new System.EventHandler(button6_Click);
            m_txtOutput.Location = new System.Drawing.Point(36, 256);
            m_txtOutput.Multiline = true;
            m_txtOutput.Name = "m_txtOutput";
            m_txtOutput.ReadOnly = true;
            m_txtOutput.ScrollBars = ScrollBars.Both;
            m_txtOutput.Size = new System.Drawing.Size(544, 121);
            m_txtOutput.TabIndex = 14;
            bnExecute.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            bnExecute.Location = new System.Drawing.Point(584, 179);
            bnExecute.Name = "bnExecute";
            bnExecute.Size = new System.Drawing.Size(83, 31);
            bnExecute.TabIndex = 15;
            bnExecute.Text = "Diff QCNs";
            bnExecute.Click += new System.EventHandler(bnExecute_Click);
            label8.Location = new System.Drawing.Point(32, 230);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(110, 23);
            label8.TabIndex = 13;
            label8.Text = "Debug Messages:";
            m_textDiffTool.Location = new System.Drawing.Point(177, 164);
            m_textDiffTool.Name = "m_textDiffTool";
            m_textDiffTool.Size = new System.Drawing.Size(328, 20);
            m_textDiffTool.TabIndex = 16;
            m_txtDiffToolArguments.Location = new System.Drawing.Point(177, 190);
            m_txtDiffToolArguments.Name = "m_txtDiffToolArguments";
            m_txtDiffToolArguments.Size = new System.Drawing.Size(328, 20);
            m_txtDiffToolArguments.TabIndex = 17;
            label3.Location = new System.Drawing.Point(32, 167);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(111, 20);
            label3.TabIndex = 18;
            label3.Text = "Text Diff Tool Path:";
            label4.Location = new System.Drawing.Point(33, 194);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(112, 21);
            label4.TabIndex = 19;
            label4.Text = "Tool Argument List:";
            m_txtRFIDs.Location = new System.Drawing.Point(177, 138);
            m_txtRFIDs.Name = "m_txtRFIDs";
            m_txtRFIDs.Size = new System.Drawing.Size(328, 20);
            m_txtRFIDs.TabIndex = 20;
            label7.Location = new System.Drawing.Point(32, 141);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(99, 17);
            label7.TabIndex = 21;
            label7.Text = "RFNV ID List:";
            m_listSearchResult.FormattingEnabled = true;
            m_listSearchResult.Location = new System.Drawing.Point(36, 45);
            m_listSearchResult.Name = "m_listSearchResult";
            m_listSearchResult.SelectionMode = SelectionMode.MultiSimple;
            m_listSearchResult.Size = new System.Drawing.Size(387, 160);
            m_listSearchResult.TabIndex = 22;
            m_txtSearchToken.Location = new System.Drawing.Point(34, 19);
            m_txtSearchToken.Name = "m_txtSearchToken";
            m_txtSearchToken.Size = new System.Drawing.Size(389, 20);
            m_txtSearchToken.TabIndex = 23;
            m_txtSearchToken.Text = "MULTI_LIN,BC0";
            m_bnSearch.Location = new System.Drawing.Point(448, 31);
            m_bnSearch.Name = "m_bnSearch";
            m_bnSearch.Size = new System.Drawing.Size(120, 23);
            m_bnSearch.TabIndex = 24;
            m_bnSearch.Text = "Search";
            m_bnSearch.UseVisualStyleBackColor = true;
            m_bnSearch.Click += new System.EventHandler(m_bnSearch_Click);
            m_bnAddToRFNVIDList.Location = new System.Drawing.Point(448, 59);
            m_bnAddToRFNVIDList.Name = "m_bnAddToRFNVIDList";
            m_bnAddToRFNVIDList.Size = new System.Drawing.Size(120, 50);
            m_bnAddToRFNVIDList.TabIndex = 25;
            m_bnAddToRFNVIDList.Text = "Add selected items to RFNV List";
            m_bnAddToRFNVIDList.UseVisualStyleBackColor = true;
            m_bnAddToRFNVIDList.Click += new System.EventHandler(m_bnAddToRFNVIDList_Click);
            groupSearch.Controls.Add(m_bnSearch);
            groupSearch.Controls.Add(m_listSearchResult);
            groupSearch.Controls.Add(m_txtSearchToken);
            groupSearch.Controls.Add(m_bnAddToRFNVIDList);
            groupSearch.Location = new System.Drawing.Point(35, 393);
            groupSearch.Name = "groupSearch";
            groupSearch.Size = new System.Drawing.Size(596, 223);
            groupSearch.TabIndex = 26;
            groupSearch.TabStop = false;
            groupSearch.Text = "Smart Search (e.g. cdma, hd*)";
            m_bnSaveConfiguration.Location = new System.Drawing.Point(584, 57);
            m_bnSaveConfiguration.Name = "m_bnSaveConfiguration";
            m_bnSaveConfiguration.Size = new System.Drawing.Size(83, 44);
            m_bnSaveConfiguration.TabIndex = 27;
            m_bnSaveConfiguration.Text = "Save Configuration";
            m_bnSaveConfiguration.UseVisualStyleBackColor = true;
            m_bnSaveConfiguration.Click += new System.EventHandler(m_bnSaveConfiguration_Click);
            m_bnResetArgument.Location = new System.Drawing.Point(177, 214);
            m_bnResetArgument.Name = "m_bnResetArgument";
            m_bnResetArgument.Size = new System.Drawing.Size(116, 23);
            m_bnResetArgument.TabIndex = 28;
            m_bnResetArgument.Text = "Reset Argument";
            m_bnResetArgument.UseVisualStyleBackColor = true;
            m_bnResetArgument.Click += new System.EventHandler(m_bnResetArgument_Click);
            m_chShowDiffItemOnly.AutoSize = true;
            m_chShowDiffItemOnly.Location = new System.Drawing.Point(519, 141);
            m_chShowDiffItemOnly.Name = "m_chShowDiffItemOnly";
            m_chShowDiffItemOnly.Size = new System.Drawing.Size(148, 17);
            m_chShowDiffItemOnly.TabIndex = 29;
            m_chShowDiffItemOnly.Text = "Show Different Items Only";
            m_chShowDiffItemOnly.UseVisualStyleBackColor = true;
            m_chShowDiffItemOnly.CheckedChanged += new System.EventHandler(m_bnShowDiffItemOnly_CheckedChanged);
            Controls.Add(m_chShowDiffItemOnly);
            Controls.Add(m_bnResetArgument);
            Controls.Add(m_bnSaveConfiguration);
            Controls.Add(groupSearch);
            Controls.Add(label7);
            Controls.Add(m_txtRFIDs);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(m_txtDiffToolArguments);
            Controls.Add(m_textDiffTool);
            Controls.Add(label8);
            Controls.Add(bnExecute);
            Controls.Add(m_txtOutput);
            Controls.Add(bnViewNVDefs);
            Controls.Add(bnHTML);
            Controls.Add(bnQCN2);
            Controls.Add(bnQCN1);
            Controls.Add(label6);
            Controls.Add(m_txtOutputDirectory);
            Controls.Add(label5);
            Controls.Add(m_txtQCN2);
            Controls.Add(bnNVDef);
            Controls.Add(label2);
            Controls.Add(m_txtQCN1);
            Controls.Add(label1);
            Controls.Add(m_txtNVDefFiles);
            
            Name = "pageDiffQcnsV2";
            Size = new System.Drawing.Size(740, 640);
            Load += new System.EventHandler(NVTool2_Load);
            groupSearch.ResumeLayout(false);
            groupSearch.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void NVTool2_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// Picking a definition also loads it at once, so Smart Search can use it before any diff
        /// has run.
        /// </summary>
        private void bnNVDef_Click(object sender, EventArgs e)
        {
            string str = m_txtNVDefFiles.Text;
            OpenFileName(ref str, "NV Definition Files(*.xml)|*.xml");
            m_txtNVDefFiles.Text = str;

           

            if (File.Exists(m_txtNVDefFiles.Text))
            {
                readNVDef(m_txtNVDefFiles.Text);
            }
        }
        /// <summary>
        /// On cancel fileName keeps the value passed in, so callers that seed it from a text box
        /// keep the old path.
        /// </summary>
        private void OpenFileName(ref string fileName, string filter)
        {
            (openFileDialog1 as FileDialog).Filter = filter;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string str = openFileDialog1.FileName;
                fileName = str;
            }
        }
        /// <summary>
        /// Same pattern as OpenFileName but with the save dialog: the ref path changes only when
        /// the user confirms.
        /// </summary>
        private void SaveFile(ref string fileName, string filter)
        {
            (saveFileDialog1 as FileDialog).Filter = filter;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string str = saveFileDialog1.FileName;
                fileName = str;
            }
        }
        private void bnQCN1_Click(object sender, EventArgs e)
        {
            string str = m_txtQCN1.Text;
            OpenFileName(ref str, "1st QCN Files(*.qcn)|*.qcn");
            m_txtQCN1.Text = str;
        }
        private void bnQCN2_Click(object sender, EventArgs e)
        {
            string str = m_txtQCN2.Text;
            OpenFileName(ref str, "2nd QCN Files(*.qcn)|*.qcn");
            m_txtQCN2.Text = str;
        }

      
        /// <summary>
        /// Fills the diff tool path box from an executable chosen in the open dialog.
        /// </summary>
        private void bnHTML_Click(object sender, EventArgs e)
        {
            string str = m_textDiffTool.Text;
            OpenFileName(ref str, "Text Diff Tool Executable(*.exe)|*.exe");
            m_textDiffTool.Text = str;
        }
        
        /// <summary>
        /// Runs every check instead of stopping at the first failure, so the user gets one message
        /// box per missing path, and returns false if any of them failed. The external converter
        /// must sit in the application's startup directory.
        /// </summary>
        private bool CheckFile()
        {
            bool bResult = true;
            if (File.Exists(m_txtNVDefFiles.Text) == false)
            {
                ShowErrorMessage("Can't find " + m_txtNVDefFiles.Text);
                bResult = false;
            }
            if (File.Exists(m_txtQCN1.Text) == false ||
                File.Exists(m_txtQCN2.Text) == false)
            {
                ShowErrorMessage("Can't find QCN files");
                bResult = false;
            }
            if (Directory.Exists(m_txtOutputDirectory.Text) == false)
            {
                ShowErrorMessage("Can't find " + m_txtOutputDirectory.Text + ". Please create the directory !");
                bResult = false;
            }
            if (File.Exists(m_textDiffTool.Text) == false)
            {
                ShowErrorMessage("Can't find any text differencing tool: " + m_textDiffTool.Text + ". Please provide the executable (EXE) path for a text differencing tool!  You can try Windiff/WinMerge from the Internet.");
                bResult = false;
            }
            if (File.Exists(Application.StartupPath + "\\QMSL_NVTool_MSVC10R.exe") == false)
            {
                ShowErrorMessage("Can't find " + Application.StartupPath + "\\QMSL_NVTool_MSVC10R.exe");
                bResult = false;
            }
            return bResult;
        }
        private void bnExecute_Click(object sender, EventArgs e)
        {
            // The generated paths start empty and are filled through ref arguments by
            // GenerateNVSourceFile and CreateNVData.
            string xmlsrc1 = "";
            string xmlsrc2 = "";
            string xmldata1 = "";
            string xmldata2 = "";
            string summaryResultPath = "";
            bool bChecked = CheckFile();
            if (bChecked == false)
            {
                return;
            }
          
            
            GenerateNVSourceFile(m_txtNVDefFiles.Text, m_txtOutputDirectory.Text, m_txtQCN1.Text, ref xmlsrc1);
            // GenerateNVSourceFile names its output after the QCN base name. Two QCNs such as
            // A\x.qcn and B\x.qcn would both write out\x.xml, so the first result is copied to
            // out\x_1.xml before the second conversion overwrites the original.
            if (string.Equals(GetFileName(m_txtQCN1.Text), GetFileName(m_txtQCN2.Text), StringComparison.OrdinalIgnoreCase) && File.Exists(xmlsrc1))
            {
                string xmlsrc1Copy = m_txtOutputDirectory.Text + "\\" + GetFileName(xmlsrc1) + "_1.xml";
                File.Copy(xmlsrc1, xmlsrc1Copy, true);
                xmlsrc1 = xmlsrc1Copy;
            }
            WriteLineToMessage("Generated NV Source File XML " + xmlsrc1, false);

            GenerateNVSourceFile(m_txtNVDefFiles.Text, m_txtOutputDirectory.Text, m_txtQCN2.Text, ref xmlsrc2);
            WriteLineToMessage("Generated NV Source File XML " + xmlsrc2, false);

            // Reloading the definition drops generic entries that CreateGenericNvDef appended
            // during an earlier run.
            readNVDef(m_txtNVDefFiles.Text);
            readNVSource(xmlsrc1, ref m_NvSource1);
            readNVSource(xmlsrc2, ref m_NvSource2);

            // Must come before convert2, because in diff-only mode convert2 filters through
            // IsNVValueDiff on m_DiffResult. PopulateRFNVList likewise has to fill the id filter
            // before either conversion.
            CompareItems(ref m_NvSource1, ref m_NvSource2);
          
            PopulateRFNVList();
            convert2(ref m_NvSource1, ref m_NvData1);
            convert2(ref m_NvSource2, ref m_NvData2);


            

            // Each NvData tree is written next to its source, for example out\x_1.xml becomes
            // out\x_1_nvDefSrc.xml, and these two files are what the diff tool compares.
            CreateNVData(ref xmldata1, xmlsrc1, m_txtOutputDirectory.Text, ref m_NvData1);
            CreateNVData(ref xmldata2, xmlsrc2, m_txtOutputDirectory.Text, ref m_NvData2);

            // The summary serializes m_DiffResult, so it reflects the CompareItems call above; its
            // path feeds the HTML transform at the end.
            CreateSummary(xmldata1, xmldata2, ref summaryResultPath);

            // The diff tool is started without waiting, so the HTML report is produced while the
            // tool is still open.
            LaunchDiffTool(xmldata1, xmldata2);

            TransformXMLtoHTML(summaryResultPath);

          

            
        }
        /// <summary>
        /// Converts one QCN and extracts, for a single RFNV id, the first element of the table
        /// members that follow a matching data type header and index. The results come back through
        /// the AMAMs, AMPMs and EPDTs ref strings, and each string keeps its incoming value when
        /// nothing matches.
        /// </summary>
        public static void ExtractxPTDataFromQCN(string NVDefPath, string QCNPath, ref string NVXMLSrcPath, int RFNV, int dataType, int index, ref string AMAMs, ref string AMPMs, ref string EPDTs)
        {
            string outfilename = "";
            // Writes the converted XML into a fixed temporary directory, named after the QCN base
            // name.
            GenerateNVSourceFile(NVDefPath, @"c:\talvavan\elberia\temp", QCNPath, ref outfilename); //This generates a QCN ---> XML.
            NvSource nvSource = null;
            // Loads the shared static definition, which the page's own runs also use and replace.
            readNVDef(NVDefPath);

            readNVSource(outfilename, ref nvSource); //Parse the XML file into a NVSource Class
            NvData nvData = null;
            // Only items with id RFNV are built. A false result means the QCN lacks that id, and
            // the method returns with the outputs untouched.
            bool returnValue = convert2_singleitem(ref nvSource, ref nvData, RFNV); //Print only the desired item to an NvData Class
            if (!returnValue)
            {
                return;
            }
            // Bound member strings end with a space after each value, so the comparisons below
            // trim it.
            char[] test = { ' '};

            string typeIndex = "";
            // Maps 104 and 105 to the name the struct after the header must use for its index
            // member; any other dataType leaves typeIndex empty.
            if(dataType == 104)
                typeIndex = "ept_dpd_index";
            else if (dataType == 105)
            {
                typeIndex = "et_dpd_index";
            }



            // Scans only the first built item. For a header member whose value equals dataType,
            // the next member's first struct must hold typeIndex with the requested index at
            // Member[0]; AMAM comes from Member[1], AMPM from Member[2] and, for 105 only, EPDT
            // from Member[3], each as its first element's data string. The first match ends the
            // search.
            for (int i = 0; i < nvData.NvItemData[0].Member.Length; i++) //Find the data type I want
            {
                if ((nvData.NvItemData[0].Member[i].name == "DataType_Header") && (nvData.NvItemData[0].Member[i].data.TrimEnd(test) == dataType.ToString()))
                {
                    if ((nvData.NvItemData[0].Member[i + 1].Struct[0].Member[0].name == typeIndex) && nvData.NvItemData[0].Member[i + 1].Struct[0].Member[0].data.TrimEnd(test) == index.ToString())//This may be too strict.
                    {
                        AMAMs = nvData.NvItemData[0].Member[i + 1].Struct[0].Member[1].Struct[0].Member[0].data;
                        AMPMs = nvData.NvItemData[0].Member[i + 1].Struct[0].Member[2].Struct[0].Member[0].data;
                        if (dataType == 105)
                        {
                            EPDTs = nvData.NvItemData[0].Member[i + 1].Struct[0].Member[3].Struct[0].Member[0].data;
                        }
                        break;
                    }
                }
            }
        } 
        /// <summary>
        /// The stylesheet is looked up relative to the startup directory. The HTML goes into the
        /// output directory under the summary's base name, for example
        /// phone_vs_ref_DiffSummary.html, and is opened with its associated application.
        /// </summary>
        public void TransformXMLtoHTML(string diffResultXMLPath)
        {
            string XSLTFile = Application.StartupPath + "\\..\\Databases\\NVFiles\\QCNDiffV2Result.xsl";
            string diffResultHTMLPath = m_txtOutputDirectory.Text + "\\" + GetFileName(diffResultXMLPath) + ".html";
            XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();

            if (File.Exists(XSLTFile))
            {
                xslCompiledTransform.Load(XSLTFile);
                xslCompiledTransform.Transform(diffResultXMLPath, diffResultHTMLPath);
                ViewFile(diffResultHTMLPath);

                WriteLineToMessage("Generated HTML report: " + diffResultHTMLPath, false);
            }
            else
            {
                MessageBox.Show(XSLTFile + " can't be found !");
            }
        }
        #region QCN XML Functions
        
        /// <summary>
        /// This function takes all the NV items in a QCN comes up with corresponding XML files.
        /// </summary>
        public static bool GenerateNVSourceFile(string nvDefinitionFile, string xmlSourceDirectory, string qcnFile, ref string nvSourceFile)
        {
            bool returnValue = true;
            // When either input is missing it shows a message and returns without setting
            // nvSourceFile, so the caller keeps whatever path it passed in.
            if (File.Exists(qcnFile) == false)
            {
                MessageBox.Show(qcnFile + " can't be found !");
                return returnValue;
            }
            if (File.Exists(nvDefinitionFile) == false)
            {
                MessageBox.Show(nvDefinitionFile + " can't be found !");
                return returnValue;
            }
            // The output name is the second-to-last token after splitting on commas, slashes and
            // dots: C:\q\phone.qcn gives phone, so the XML becomes <dir>\phone.xml.
            string[] words = qcnFile.Split(new char[] { ',', '\\', '/', '.' }, StringSplitOptions.RemoveEmptyEntries);
            nvSourceFile = xmlSourceDirectory + "\\" + words[words.Length - 2] + ".xml";
            Process procNVSourceFile = new Process();
            procNVSourceFile.StartInfo.FileName = Application.StartupPath + "\\QMSL_NVTool_MSVC10R.exe";
            // Runs the converter in QCN-to-source mode with quoted definition, QCN and output
            // paths plus the -multisim switch.
            procNVSourceFile.StartInfo.Arguments = "-qcn2src -def=\"" + nvDefinitionFile + "\" -qcn=\"" + qcnFile + "\" -src=\"" + nvSourceFile + "\" -multisim";
            procNVSourceFile.Start();
            // Waiting for exit ensures the XML has been written before the caller deserializes it.
            procNVSourceFile.WaitForExit();
            return returnValue;
        }

        /// <summary>
        /// On a deserialization failure m_nvDef keeps its previous value, which may still be null
        /// if nothing was loaded before.
        /// </summary>
        private static void readNVDef(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(NvDefinition));
            FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                m_nvDef = (NvDefinition)serializer.Deserialize(fileStream);
            }
            catch (System.InvalidOperationException)
            {
                fileStream.Close();
                return;
            }
            fileStream.Close();

        }
        /// <summary>
        /// On a deserialization failure the ref argument keeps its previous value; for the page
        /// this is the source from the last run.
        /// </summary>
        private static void readNVSource(string nvSource, ref NvSource NvSource)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(NvSource));
            FileStream fileStream = new FileStream(nvSource, FileMode.Open, FileAccess.Read);
            try
            {
                NvSource= (NvSource)serializer.Deserialize(fileStream);
            }
            catch (System.InvalidOperationException)
            {
                fileStream.Close();
                return;
            }
            fileStream.Close();
        }
        #endregion

        #region Compare NV Sources

        /// <summary>
        /// Merge-joins the two sources, which are expected to be ordered by id and then index,
        /// producing one NvItemPresent per distinct id/index and logging each difference. EFS items
        /// are merged the same way by ordinal path order. The result replaces m_DiffResult.
        /// </summary>
        public void CompareItems(ref NvSource src1, ref NvSource src2)
        {
            m_DiffResult = new DiffResult();
            List<NvItemPresent> nvItemPresentList = new List<NvItemPresent>();
            List<EfsItemPresent> efsItemPresentList = new List<EfsItemPresent>();

            int i = 0;
            int j = 0;
            i = 0;
            j = 0;
            // Example: src1 holds (10,0),(20,0) and src2 holds (10,0),(15,0). The first pair
            // matches and is marked as in both; 20 > 15 emits 15 as only in QCN2; src2 is then
            // exhausted, so 20 is emitted as only in QCN1.
            while (i < src1.NvItem.Length || j < src2.NvItem.Length)
            {
                if ((i < src1.NvItem.Length) && (j < src2.NvItem.Length))
                {
                    // A pair only counts as the same item when both id and index match. An equal
                    // id with a different index is ordered by index below, so one side still
                    // advances.
                    if ((src1.NvItem[i].id == src2.NvItem[j].id) && (src1.NvItem[i].index == src2.NvItem[j].index))
                    {
                        NvItemPresent item = new NvItemPresent();
                        item.id = src1.NvItem[i].id;
                        item.name = src1.NvItem[i].name;
                        item.index = src1.NvItem[i].index;
                        item.subscriptionid = src1.NvItem[i].subscriptionid;
                        item.inQCN1 = true;
                        item.inQCN2 = true;
                        item.valueInQCN1 = src1.NvItem[i].data;
                        item.valueInQCN2 = src2.NvItem[j].data;

                        // Values are compared as exact strings, so any formatting difference
                        // counts as a change. IsNVValueDiff later reads sameValue.
                        if (src1.NvItem[i].data == src2.NvItem[j].data)
                        {
                            item.sameValue = true;
                        }
                        else
                        {
                            WriteLineToMessage("NV item:  " + item.id + " " + item.name + "NAM:" + item.index + item.name + " SIM:" + item.subscriptionid + " is different", false);
                        }
                        i++;
                        j++;
                        nvItemPresentList.Add(item);
                    }
                    else if ((src1.NvItem[i].id < src2.NvItem[j].id) || ((src1.NvItem[i].id == src2.NvItem[j].id) && (src1.NvItem[i].index < src2.NvItem[j].index)))
                    {
                        NvItemPresent item = new NvItemPresent();
                        item.id = src1.NvItem[i].id;
                        item.name = src1.NvItem[i].name;
                        item.index = src1.NvItem[i].index;
                        item.subscriptionid = src1.NvItem[i].subscriptionid;
                        item.inQCN1 = true;
                        item.inQCN2 = false;
                        item.valueInQCN1 = src1.NvItem[i].data;
                        item.valueInQCN2 = "";
                        i++;
                        nvItemPresentList.Add(item);
                        WriteLineToMessage("NV item:  " + item.id + " " + item.name + "NAM:" + item.index + item.name + " SIM:" + item.subscriptionid + " is not in QCN2", false);
                    }
                    else
                    {
                        NvItemPresent item = new NvItemPresent();
                        item.id = src2.NvItem[j].id;
                        item.name = src2.NvItem[j].name;
                        item.index = src2.NvItem[j].index;
                        item.subscriptionid = src2.NvItem[j].subscriptionid;
                        item.inQCN1 = false;
                        item.inQCN2 = true;
                        item.valueInQCN1 = "";
                        item.valueInQCN2 = src2.NvItem[j].data;
                        j++;
                        WriteLineToMessage("NV item:  " + item.id + " " + item.name + "NAM:" + item.index + item.name + " SIM:" + item.subscriptionid + " is not in QCN1", false);
                        nvItemPresentList.Add(item);
                    }
                }
                else if (i < src1.NvItem.Length)
                {
                    NvItemPresent item = new NvItemPresent();
                    item.id = src1.NvItem[i].id;
                    item.name = src1.NvItem[i].name;
                    item.index = src1.NvItem[i].index;
                    item.subscriptionid = src1.NvItem[i].subscriptionid;
                    item.inQCN1 = true;
                    item.inQCN2 = false;
                    item.valueInQCN1 = src1.NvItem[i].data;
                    item.valueInQCN2 = "";
                    i++;
                    nvItemPresentList.Add(item);
                    WriteLineToMessage("NV item:  " + item.id + " " + item.name + "NAM:" + item.index + item.name + " SIM:" + item.subscriptionid + " is not in QCN2", false);
                }
                else if (j < src2.NvItem.Length)
                {
                    NvItemPresent item = new NvItemPresent();
                    item.id = src2.NvItem[j].id;
                    item.name = src2.NvItem[j].name;
                    item.index = src2.NvItem[j].index;
                    item.subscriptionid = src2.NvItem[j].subscriptionid;
                    item.inQCN1 = false;
                    item.inQCN2 = true;
                    item.valueInQCN1 = "";
                    item.valueInQCN2 = src2.NvItem[j].data;
                    j++;
                    WriteLineToMessage("NV item:  " + item.id + " " + item.name + "NAM:" + item.index + item.name + " SIM:" + item.subscriptionid + " is not in QCN1", false);
                    nvItemPresentList.Add(item);
                }
            }
            //Diff EFS
            if (src1.NvEfsItem != null && src2.NvEfsItem == null)//appear in src1 and not in src2
            {
                for (i = 0; i < src1.NvEfsItem.Length; i++)
                {
                    EfsItemPresent item = new EfsItemPresent();
                    item.fullpathname = src1.NvEfsItem[i].fullpathname;
                    item.inQCN1 = true;
                    item.inQCN2 = false;
                    item.valueInQCN1 = src1.NvEfsItem[i].data;
                    item.valueInQCN2 = "";
                    efsItemPresentList.Add(item);
                }
            }
            if (src1.NvEfsItem == null && src2.NvEfsItem != null)//appear in src2 and not in src1
            {
                for (i = 0; i < src2.NvEfsItem.Length; i++)
                {
                    EfsItemPresent item = new EfsItemPresent();
                    item.fullpathname = src2.NvEfsItem[i].fullpathname;
                    item.inQCN1 = false;
                    item.inQCN2 = true;
                    item.valueInQCN1 = "";
                    item.valueInQCN2 = src2.NvEfsItem[i].data;
                    efsItemPresentList.Add(item);
                }
            }
            if (src1.NvEfsItem != null && src2.NvEfsItem != null)
            {
                i = 0;
                j = 0;
                // Ordinal comparison keeps the merge consistent with byte order: for "/a" against
                // "/b" the result is below zero, so "/a" is emitted as only in QCN1 and only i
                // advances.
                while (i < src1.NvEfsItem.Length && j < src2.NvEfsItem.Length)
                {
                    if (string.CompareOrdinal(src1.NvEfsItem[i].fullpathname, src2.NvEfsItem[j].fullpathname) == 0)//same path and filename
                    {
                        EfsItemPresent item = new EfsItemPresent();
                        item.fullpathname = src1.NvEfsItem[i].fullpathname;
                        item.inQCN1 = true;
                        item.inQCN2 = true;
                        item.valueInQCN1 = src1.NvEfsItem[i].data;
                        item.valueInQCN2 = src2.NvEfsItem[j].data;

                        if (src1.NvEfsItem[i].data == src2.NvEfsItem[j].data)
                        {
                            item.sameValue = true;
                        }
                        else
                        {
                            item.sameValue = false;
                            WriteLineToMessage("EFS item:  " + item.fullpathname + " is different", false);
                        }
                        i++;
                        j++;
                        efsItemPresentList.Add(item);
                    }
                    else if (string.CompareOrdinal(src1.NvEfsItem[i].fullpathname, src2.NvEfsItem[j].fullpathname) > 0)
                    {
                        EfsItemPresent item = new EfsItemPresent();
                        item.fullpathname = src2.NvEfsItem[j].fullpathname;
                        item.inQCN1 = false;
                        item.inQCN2 = true;
                        item.valueInQCN1 = "";
                        item.valueInQCN2 = src2.NvEfsItem[j].data;
                        j++;
                        efsItemPresentList.Add(item);
                        WriteLineToMessage("EFS item:  " + item.fullpathname + " is in QCN2", false);
                    }
                    else if (string.CompareOrdinal(src1.NvEfsItem[i].fullpathname, src2.NvEfsItem[j].fullpathname) < 0)
                    {
                        EfsItemPresent item = new EfsItemPresent();
                        item.fullpathname = src1.NvEfsItem[i].fullpathname;
                        item.inQCN1 = true;
                        item.inQCN2 = false;
                        item.valueInQCN1 = src1.NvEfsItem[i].data;
                        item.valueInQCN2 = "";
                        i++;
                        efsItemPresentList.Add(item);
                        WriteLineToMessage("EFS item:  " + item.fullpathname + " is in QCN1", false);
                    }
                }
                // The leftovers after the merge loop are paths that sort past the end of the other
                // list.
                if (src1.NvEfsItem != null && i < src1.NvEfsItem.Length)
                {
                    for (; i < src1.NvEfsItem.Length; i++)
                    {
                        EfsItemPresent item = new EfsItemPresent();
                        item.fullpathname = src1.NvEfsItem[i].fullpathname;
                        item.inQCN1 = true;
                        item.inQCN2 = false;
                        item.valueInQCN1 = src1.NvEfsItem[i].data;
                        item.valueInQCN2 = "";
                        efsItemPresentList.Add(item);
                        WriteLineToMessage("EFS item:  " + item.fullpathname + " is in QCN1", false);
                    }
                }
                if (src2.NvEfsItem != null && j < src2.NvEfsItem.Length)
                {
                    for (; j < src2.NvEfsItem.Length; j++)
                    {
                        EfsItemPresent item = new EfsItemPresent();
                        item.fullpathname = src2.NvEfsItem[j].fullpathname;
                        item.inQCN1 = false;
                        item.inQCN2 = true;
                        item.valueInQCN1 = "";
                        item.valueInQCN2 = src2.NvEfsItem[j].data;
                        efsItemPresentList.Add(item);
                        WriteLineToMessage("EFS item:  " + item.fullpathname + " is in QCN2", false);
                    }
                }
            }
            // An empty EFS list still produces an empty array, so the summary always carries an
            // EfsNvItem element.
            m_DiffResult.NvItem = nvItemPresentList.ToArray();
            if (efsItemPresentList != null)
                m_DiffResult.EfsNvItem = efsItemPresentList.ToArray();
        }
       
        /// <summary>
        /// Linear scan of the compared items by id, NAM index and subscription id. Items found in
        /// only one QCN never get sameValue set, so they count as different. A key that is not
        /// found returns false, and with duplicate keys the last match decides.
        /// </summary>
        private bool IsNVValueDiff(int iNVID, int namIndex, int subscriptionid)
        {
            bool bReturnValue = false;
            for (int i = 0; i < m_DiffResult.NvItem.Length; i++)
            {
                if ((m_DiffResult.NvItem[i].id == iNVID) && (m_DiffResult.NvItem[i].index == namIndex) && (m_DiffResult.NvItem[i].subscriptionid == subscriptionid))
                {
                    bReturnValue = !m_DiffResult.NvItem[i].sameValue;
                }
            }
            return bReturnValue;
        }
        #endregion

        #region Convert nv source to nv data

        /// <summary>
        /// Rebuilds the shared filter list from the RFNV box: "1234, 5678" yields [1234, 5678]. An
        /// empty box yields an empty list, which IsFilterIn treats as accept-all.
        /// </summary>
        private void PopulateRFNVList()
        {
            if (m_RFNV_List == null)
            {
                m_RFNV_List = new List<int>();
            }
            else
            {
                m_RFNV_List.Clear();
            }

            String[] s = m_txtRFIDs.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if ((s != null) && (s.Length > 0))
            {
                for (int i = 0; i < s.Length; i++)
                {
                    // A token that isn't a decimal integer makes Int32.Parse throw
                    // FormatException, which aborts the Diff run at this point.
                    m_RFNV_List.Add(Int32.Parse(s[i]));
                }
            }
        }

        /// <summary>
        /// Replaces the shared filter list with a single id. The list is static, so this also
        /// changes what the page's IsFilterIn lets through.
        /// </summary>
        public static void PopuluateRNV(int RFNV)
        {
            if (m_RFNV_List == null)
            {
                m_RFNV_List = new List<int>();
            }
            else
            {
                m_RFNV_List.Clear();
            }
            m_RFNV_List.Add(RFNV);
        }
        /// <summary>
        /// An empty list lets every id through; a list that has never been created lets none
        /// through.
        /// </summary>
        private bool IsFilterIn(int iNVID)
        {
            bool bReturnValue = false;
            if ((m_RFNV_List != null) && (m_RFNV_List.Count == 0))
            {
                return bReturnValue = true;
            }
            if ((m_RFNV_List != null) && (m_RFNV_List.Count > 0))
            {
                for (int i = 0; i < m_RFNV_List.Count; i++)
                {
                    if (m_RFNV_List[i] == iNVID)
                    {
                        return bReturnValue = true;
                    }
                }
            }
            return bReturnValue;
        }
        private enum ActionEnum
        {
            SRC2QCN = 0,
            SRC2PH,
            QCN2SRC,
            QCN2PH,
            PH2SRC,
            PH2QCN,
            UNKNOWN
        }
        /// <summary>
        /// Linear search of the shared definition by id; m_nvDef must already be loaded.
        /// </summary>
        private static bool IsNVItemDefined(int id)
        {

            bool bReturn = false;
            for (int i = 0; i < m_nvDef.NvItem.Length; i++)
            {
                if (m_nvDef.NvItem[i].id == id)
                {
                    bReturn = true;
                    break;
                }
            }
            return bReturn;
        }
        /// <summary>
        /// Only true when the same definition entry has the id and has variantType set.
        /// </summary>
        private static bool IsNVItemVariant(int id)
        {
            bool bReturn = false;
            for (int i = 0; i < m_nvDef.NvItem.Length; i++)
            {
                if ((m_nvDef.NvItem[i].id == id) && (m_nvDef.NvItem[i].variantType))
                {
                    bReturn = true;
                    break;
                }
            }
            return bReturn;
        }
        /// <summary>
        /// Replaces the member's Struct with sizeOf fresh copies of its named data type, recursing
        /// into any non-native fields. For a member of type T with sizeOf 2, where T has three
        /// fields, this gives two DataType2 entries of three Member2 each, ready for the bind
        /// methods to fill in order.
        /// </summary>
        private static void ExpandType(ref Member2 member)
        {
            member.Struct = new DataType2[member.sizeOf];
            DataType dataType = null;
            for (int i = 0; i < m_nvDef.DataType.Length; i++)
            {
                if (member.type == m_nvDef.DataType[i].name)
                {
                    dataType = m_nvDef.DataType[i];
                    break;
                }
            }
            for (int i = 0; i < member.Struct.Length; i++)
            {
                member.Struct[i] = new DataType2();
                member.Struct[i].Member = new Member2[dataType.Member.Length];
                for (int j = 0; j < dataType.Member.Length; j++)
                {
                    Member2 mem1 = new Member2();
                    mem1.name = dataType.Member[j].name;
                    mem1.sizeOf = dataType.Member[j].sizeOf;
                    mem1.type = dataType.Member[j].type;
                    member.Struct[i].Member[j] = mem1;
                    if (dataType.Member[j].IsNative() == false)
                    {
                        ExpandType(ref member.Struct[i].Member[j]);
                    }
                }
            }
        }
        /// <summary>
        /// Copies one definition entry into a new NvItemData tree. Native members stay as flat
        /// arrays and non-native members are expanded through ExpandType, so the bind methods can
        /// walk the tree in declaration order.
        /// </summary>
        private static NvItemData convertItem(NvItem nvItem)
        {
            NvItemData nvItemData = new NvItemData();
            nvItemData.id = nvItem.id;
            nvItemData.name = nvItem.name;
            nvItemData.compressed = nvItem.compressed;
            nvItemData.variableSize = nvItem.variableSize;

            nvItemData.Member = new Member2[nvItem.Member.Length];

            for (int i = 0; i < nvItem.Member.Length; i++)
            {
                Member2 mem1 = new Member2();
                mem1.name = nvItem.Member[i].name;
                mem1.sizeOf = nvItem.Member[i].sizeOf;
                mem1.type = nvItem.Member[i].type;

                nvItemData.Member[i] = mem1;

                if (nvItem.Member[i].IsNative() == false)
                {
                    ExpandType(ref mem1);
                }
            }
            return nvItemData;
        }
        /// <summary>
        /// Adds at most one entry, built from the first definition with this id and stamped with
        /// the source item's index and subscription id; an undefined id adds nothing.
        /// </summary>
        private static void AddDef(int id, int index, int subscriptionid, ref List<NvItemData> list)
        {

            for (int i = 0; i < m_nvDef.NvItem.Length; i++)
            {
                if (id == m_nvDef.NvItem[i].id)
                {
                    NvItemData data1 = convertItem(m_nvDef.NvItem[i]);
                    data1.index = index;
                    data1.subscriptionid = subscriptionid;
                    list.Add(data1);
                    break;
                }
            }
        }
        private static string GetTypeNameFromTypeId(int typeID)
        {
            return (m_nvDef.GetCustomTypeNameByTypeID(typeID));
        }
        /// <summary>
        /// Adds one entry for every definition with this id, since the loop doesn't stop at the
        /// first. For each data type id read from the item's bytes, a header and one expanded
        /// custom type member are appended, so the tree mirrors the layout found in the data.
        /// </summary>
        private static void AddVariantNVDef(int id, int index, string sNVData, ref List<NvItemData> list)
        {
            for (int i = 0; i < m_nvDef.NvItem.Length; i++)
            {
                if (id == m_nvDef.NvItem[i].id)
                {
                    NvItemData data1 = convertItem(m_nvDef.NvItem[i]);
                    data1.index = index;

                    List<int> dataTypeList = new List<int>();

                    GetVariantDataTypesFromData(id, sNVData, ref dataTypeList);

                    for (int j = 0; j < dataTypeList.Count; j++)
                    {
                        data1.AddDataTypeHeader();
                        Member2 mem1 = new Member2();
                        mem1.name = GetTypeNameFromTypeId(dataTypeList[j]);
                        mem1.type = GetTypeNameFromTypeId(dataTypeList[j]);
                        mem1.sizeOf = 1;
                        ExpandType(ref mem1);
                        data1.AddCustomType(ref mem1);
                    }
                    list.Add(data1);
                }
            }
        }
        /// <summary>
        /// Parses the item's value as hex byte tokens split on commas, spaces and underscores:
        /// "1A,FF" yields [26, 255].
        /// </summary>
        private static void ConvertNvDataStringToDataArray(string sNvDataStr, ref List<int> intData)
        {
            string[] words = sNvDataStr.Split(new char[] { ',', ' ', '_' }, StringSplitOptions.RemoveEmptyEntries);
            int iData = 0;
            intData.Clear();
            for (int i = 0; i < words.Length; i++)
            {
                iData = 0;
                // A token that isn't hex leaves iData at 0, so it still takes up a byte position
                // and later offsets stay aligned.
                Int32.TryParse(words[i], System.Globalization.NumberStyles.HexNumber, null, out iData);

                intData.Add(iData);
            }
        }
        /// <summary>
        /// Combines two bytes little-endian: 0x34 and 0x12 give 0x1234, which is 4660.
        /// </summary>
        private static int convertBytesToInt16(int lowerByte, int upperByte)
        {
            int value = 0;
            value = lowerByte;
            value = value | (upperByte << 8);
            return value;
        }
        /// <summary>
        /// Reads the variant layout from the raw bytes: a two-byte little-endian count at marker
        /// offset + 2, then repeated blocks of a two-byte type id followed by that type's payload.
        /// With count bytes 02 00 and first id bytes 03 00, the type is 3; if type 3 is 10 bytes
        /// long, the next id is read at offset + 4 + 2 + 10 = offset + 16.
        /// </summary>
        private static void GetVariantDataTypesFromData(int id, string sNVData, ref List<int> dataTypeList)
        {
            dataTypeList.Clear();
            NvItem nvItem = null;
            for (int i = 0; i < m_nvDef.NvItem.Length; i++)
            {
                if (id == m_nvDef.NvItem[i].id)
                {
                    nvItem = m_nvDef.NvItem[i];
                    break;
                }
            }
            List<int> intData = new List<int>();
            ConvertNvDataStringToDataArray(sNVData, ref intData);

            int variantOffset = nvItem.GetVariantMarkerOffset(ref m_nvDef.DataType);

            int variantIndex = variantOffset + 2;
            int numDataTypeNeedToRead = convertBytesToInt16(intData[variantIndex], intData[variantIndex + 1]);

            int dataTypeIndex = variantOffset + 4;
            int dataTypeId = 0;

            for (int i = 0; i < numDataTypeNeedToRead; i++)
            {
                dataTypeId = convertBytesToInt16(intData[dataTypeIndex], intData[dataTypeIndex + 1]);
                dataTypeList.Add(dataTypeId);
                int iSize = m_nvDef.GetDataTypeSize("", dataTypeId, false); // why do I pass ""? because the new def contains all native type.
                dataTypeIndex = dataTypeIndex + 2 + iSize;
            }
        }
        /// <summary>
        /// Decodes one little-endian value of the named native type at pos. It returns 0 when the
        /// value would run past the array and also for any type name not listed here.
        /// </summary>
        private static int getDataFromByteStream(ref int[] data, int pos, string type)
        {
            int value = 0;

            if (((type == "uint8") || (type == "int8")))
            {
                if (pos + 1 > data.Length)
                {
                    return value;
                }
            }
            if (((type == "uint16") || (type == "int16")))
            {
                if (pos + 2 > data.Length)
                {
                    return value;
                }
            }
            if (((type == "uint32") || (type == "int32")))
            {
                if (pos + 4 > data.Length)
                {
                    return value;
                }
            }

            // int8 example: byte 200 becomes 200 - 255 - 1 = -56.
            if (((type == "uint8") || (type == "int8")))
            {
                value = data[pos];
                if (type == "int8")
                {
                    if (value > 127)
                    {
                        value = value - 255;
                        value--;
                    }
                }
            }

            // int16 example: bytes FE FF give 65534, which becomes 65534 - 65535 - 1 = -2.
            if (((type == "uint16") || (type == "int16")))
            {
                value = data[pos];
                value = value | (data[pos + 1] << 8);
                if (type == "int16")
                {
                    if (value > 32767)
                    {
                        value = value - 65535;
                        value--;
                    }
                }
            }
            // Four bytes combine little-endian in the same way, the lowest byte first.
            if (((type == "uint32") || (type == "int32")))
            {
                value = data[pos];
                value = value | (data[pos + 1] << 8);
                value = value | (data[pos + 2] << 16);
                value = value | (data[pos + 3] << 24);
                if (type == "int32")
                {
                    if (value > Int32.MaxValue)
                    {
                        value = value - -1;
                        value--;
                    }
                }
            }

            return value;
        }
        /// <summary>
        /// Walks a member tree in order, consuming decoded values from the byte array and advancing
        /// pos by the bytes used. A native member is filled only when all sizeOf elements fit: with
        /// sizeOf 3 and an element size of 2 it needs 6 bytes from pos. Otherwise its data stays
        /// unset and pos does not move.
        /// </summary>
        private static void bindByteStreamDataToMember(Member2 mem, int[] data, ref int pos)
        {
            if (pos >= data.Length)
            {//out of boundary. end searching.
                return;
            }
            if (mem.IsNative())
            {
                string value = "";
                if (pos + mem.sizeOf * mem.GetDataSize() <= data.Length)
                {
                    int startPos = 0;
                    for (startPos = 0; startPos < mem.sizeOf; startPos++)
                    {
                        // Each element is decoded at its own byte offset and followed by a space,
                        // so the data string ends with a trailing space.
                        value += getDataFromByteStream(ref data, pos + startPos * mem.GetDataSize(), mem.type).ToString();
                        value += " ";
                    }

                    mem.data = value;
                    pos = pos + mem.sizeOf * mem.GetDataSize();
                }

            }
            else
            {
                for (int i = 0; i < mem.sizeOf; i++)
                {
                    if (mem.Struct[i].Member != null)
                    {
                        for (int j = 0; j < mem.Struct[i].Member.Length; j++)
                        {
                            bindByteStreamDataToMember(mem.Struct[i].Member[j], data, ref pos);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Consumes one hex word per element whatever the type. Example: with words
        /// ["01","02","03"], a member of sizeOf 2 gets "01 02 " and pos becomes 2, and a following
        /// member of sizeOf 4 takes only "03 " and pos becomes 3. Once pos reaches the end, later
        /// members are left unset.
        /// </summary>
        private static void bindDataToMember(Member2 mem, string[] data, ref int pos)
        {
            if (pos >= data.Length)
            {//out of boundary. end searching.
                return;
            }
            if (mem.IsNative())
            {
                string value = "";
                if (pos + mem.sizeOf <= data.Length)
                {
                    for (int i = pos; i < mem.sizeOf + pos; i++)
                    {
                        value += data[i];
                        value += " ";
                    }

                    mem.data = value;
                    pos = pos + mem.sizeOf;
                }
                else
                {
                    for (int i = pos; i < data.Length; i++)
                    {
                        value += data[i];
                        value += " ";
                    }

                    mem.data = value;
                    pos = pos + (data.Length - pos);
                }
            }
            else
            {
                for (int i = 0; i < mem.sizeOf; i++)
                {
                    if (mem.Struct[i].Member != null)
                    {
                        for (int j = 0; j < mem.Struct[i].Member.Length; j++)
                        {
                            bindDataToMember(mem.Struct[i].Member[j], data, ref pos);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Returns the first entry matching id, NAM index and subscription id, or null when there
        /// is none.
        /// </summary>
        private static NvItemData findNvItemData(int id, int index, int subscriptionid, ref NvData NvData)
        {
            NvItemData item = null;
            for (int i = 0; i < NvData.NvItemData.Length; i++)
            {
                if (id == NvData.NvItemData[i].id && index == NvData.NvItemData[i].index && subscriptionid == NvData.NvItemData[i].subscriptionid)
                {
                    item = NvData.NvItemData[i];
                    break;
                }
            }
            return item;
        }
        /// <summary>
        /// Appends a one-member definition for an undefined id, a uint8 array sized to the item's
        /// word count ("01 02 03" gives sizeOf 3), so that IsNVItemDefined and AddDef succeed for
        /// it. The entry changes the shared definition until readNVDef reloads it.
        /// </summary>
        private static void CreateGenericNvDef(int nvID, string nvDataText)
        {

            NvItem nvItem = new NvItem();
            nvItem.id = nvID;
            nvItem.name = "UNKNOWN";
            QRCT.GUI.Member mem = new QRCT.GUI.Member();
            mem.type = "uint8";
            string[] words = nvDataText.Split(new char[] { ',', ' ', '_' }, StringSplitOptions.RemoveEmptyEntries);
            mem.sizeOf = words.Length;
            mem.name = "UNKNOWN";
            nvItem.Member = new QRCT.GUI.Member[1];
            nvItem.Member[0] = mem;
            Array.Resize(ref m_nvDef.NvItem, m_nvDef.NvItem.Length + 1);
            m_nvDef.NvItem[m_nvDef.NvItem.Length - 1] = nvItem;
        }
        /// <summary>
        /// Works in two passes over the source: the first builds one definition-shaped entry per
        /// selected item, and the second binds each item's value into its entry. Both passes must
        /// use the same filter so every bound item has an entry to find.
        /// </summary>
        private void convert2(ref NvSource NvSource, ref NvData NvData)
        {
            NvData = new NvData();
            List<NvItemData> nvItemList = new List<NvItemData>();
            List<int> variantRFNVList = new List<int>();
            for (int i = 0; i < NvSource.NvItem.Length; i++)
            {
                // With the checkbox off, items pass the RFNV id filter; with it on, only items
                // that IsNVValueDiff reports as changed pass, which needs m_DiffResult from
                // CompareItems.
                if ((m_chShowDiffItemOnly.Checked == false && IsFilterIn(NvSource.NvItem[i].id)) ||
                    (m_chShowDiffItemOnly.Checked == true && IsNVValueDiff(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid)))
                {
                    if (IsNVItemDefined(NvSource.NvItem[i].id))
                    {
                        if (!IsNVItemVariant(NvSource.NvItem[i].id))
                        {
                            AddDef(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid, ref nvItemList);
                        }
                        else
                        {
                            // Records where the new entries start so only the ones just added get
                            // this source item's subscription id.
                            int variantStart = nvItemList.Count;
                            AddVariantNVDef(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].data, ref nvItemList);
                            for (int k = variantStart; k < nvItemList.Count; k++)
                            {
                                nvItemList[k].subscriptionid = NvSource.NvItem[i].subscriptionid;
                            }
                        }
                    }
                    else
                    {
                        // The generic definition is added first so that AddDef finds it; it also
                        // makes the second pass treat the item as defined.
                        CreateGenericNvDef(NvSource.NvItem[i].id, NvSource.NvItem[i].data);
                        AddDef(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid, ref nvItemList);
                    }
                }
            }
            // Second pass: plain items bind hex words one per element, while variant items decode
            // typed values from their bytes.
            NvData.NvItemData = nvItemList.ToArray();
            for (int i = 0; i < NvSource.NvItem.Length; i++)
            {
                if ((m_chShowDiffItemOnly.Checked == false && IsFilterIn(NvSource.NvItem[i].id)) ||
                    (m_chShowDiffItemOnly.Checked == true && IsNVValueDiff(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid)))
                {
                    if (IsNVItemDefined(NvSource.NvItem[i].id))
                    {
                        string[] words = NvSource.NvItem[i].data.Split(new char[] { ',', ' ', '_' }, StringSplitOptions.RemoveEmptyEntries);
                        
                        // A variant item is given the source subscriptionid when added, so the
                        // lookup matches it as well.
                        NvItemData NvItemData = findNvItemData(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid, ref NvData);
                        if (!IsNVItemVariant(NvSource.NvItem[i].id))
                        {
                            int pos = 0;
                            for (int j = 0; j < NvItemData.Member.Length; j++)
                            {
                                bindDataToMember(NvItemData.Member[j], words, ref pos);
                            }
                        }
                        else
                        {
                            // Variant items need byte-level decoding because their member layout
                            // came from the data types read in AddVariantNVDef.
                            int pos = 0;
                            List<int> intData = new List<int>();
                            ConvertNvDataStringToDataArray(NvSource.NvItem[i].data, ref intData);

                            for (int j = 0; j < NvItemData.Member.Length; j++)
                            {
                                bindByteStreamDataToMember(NvItemData.Member[j], intData.ToArray(), ref pos);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same two passes as convert2, but it selects items by one id instead of by the page
        /// filters, so static callers can use it. It returns false, leaving NvItemData unset, when
        /// the source has no item with that id.
        /// </summary>
        private static bool convert2_singleitem(ref NvSource NvSource, ref NvData NvData, int RFNVID)
        {
            bool bReturnValue = false;
            NvData = new NvData();
            List<NvItemData> nvItemList = new List<NvItemData>();
            List<int> variantRFNVList = new List<int>();

            for (int i = 0; i < NvSource.NvItem.Length; i++)
            {
                if (NvSource.NvItem[i].id == RFNVID)
                {
                    if (IsNVItemDefined(NvSource.NvItem[i].id))
                    {
                        if (!IsNVItemVariant(NvSource.NvItem[i].id))
                        {
                            AddDef(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid, ref nvItemList);
                        }
                        else
                        {
                            int variantStart = nvItemList.Count;
                            AddVariantNVDef(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].data, ref nvItemList);
                            for (int k = variantStart; k < nvItemList.Count; k++)
                            {
                                nvItemList[k].subscriptionid = NvSource.NvItem[i].subscriptionid;
                            }
                        }
                    }
                    else
                    {
                        CreateGenericNvDef(NvSource.NvItem[i].id, NvSource.NvItem[i].data);
                        AddDef(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid, ref nvItemList);
                    }
                    bReturnValue = true;
                }
            }
            if (!bReturnValue)
            {
                return bReturnValue;
            }
            NvData.NvItemData = nvItemList.ToArray();
            for (int i = 0; i < NvSource.NvItem.Length; i++)
            {
                if (NvSource.NvItem[i].id == RFNVID)
                {
                    if (IsNVItemDefined(NvSource.NvItem[i].id))
                    {
                        string[] words = NvSource.NvItem[i].data.Split(new char[] { ',', ' ', '_' }, StringSplitOptions.RemoveEmptyEntries);
                        NvItemData NvItemData = findNvItemData(NvSource.NvItem[i].id, NvSource.NvItem[i].index, NvSource.NvItem[i].subscriptionid, ref NvData);
                        if (!IsNVItemVariant(NvSource.NvItem[i].id))
                        {
                            int pos = 0;
                            for (int j = 0; j < NvItemData.Member.Length; j++)
                            {
                                bindDataToMember(NvItemData.Member[j], words, ref pos);
                            }
                        }
                        else
                        {
                            int pos = 0;
                            List<int> intData = new List<int>();
                            ConvertNvDataStringToDataArray(NvSource.NvItem[i].data, ref intData);

                            for (int j = 0; j < NvItemData.Member.Length; j++)
                            {
                                bindByteStreamDataToMember(NvItemData.Member[j], intData.ToArray(), ref pos);
                            }
                        }
                    }
                }
            }
            return bReturnValue;
            }
        #endregion

        #region Generate NVDataXML as NVDef Source

        /// <summary>
        /// Derives the output name from the source XML's base name, for example out\x_1.xml becomes
        /// out\x_1_nvDefSrc.xml, and writes the NvData tree there as indented XML after a leading
        /// comment.
        /// </summary>
        private static void CreateNVData(ref string outfilename, string infilename, string outputDir, ref NvData NvData)
        {

            string[] words = infilename.Split(new char[] { ',', '\\', '/', '.' }, StringSplitOptions.RemoveEmptyEntries);
            outfilename = outputDir + "\\" + words[words.Length - 2] + "_nvDefSrc.xml";

            XmlSerializer serializer = new XmlSerializer(typeof(NvData));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            XmlWriter xmlWriter = XmlWriter.Create(outfilename, settings);
            xmlWriter.WriteComment("Note: This file cannot be opened by QRCT's NV Manager");
            serializer.Serialize(xmlWriter, NvData);
            xmlWriter.Close();
        }
        #endregion

        #region Create NV Difference Summary
        /// <summary>
        /// Writes m_DiffResult, stamped with both QCN paths, both NvData XML paths and the current
        /// time, to &lt;output&gt;\&lt;qcn1&gt;_vs_&lt;qcn2&gt;_DiffSummary.xml, and returns that
        /// path through the ref argument.
        /// </summary>
        public void CreateSummary(string nvDefSrc1Xml, string nvDefSrc2Xml, ref string DiffSummaryXMLPath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DiffResult));
            string outfilename = "";
            outfilename = GetFileName(m_txtQCN1.Text) + "_vs_" + GetFileName(m_txtQCN2.Text) + "_DiffSummary.xml";
            outfilename = m_txtOutputDirectory.Text + "\\" + outfilename;

            XmlWriter writer; XmlWriterSettings settings = new XmlWriterSettings(); settings.Indent = true; writer = XmlWriter.Create(outfilename, settings);
            m_DiffResult.QCN1Path = m_txtQCN1.Text;
            m_DiffResult.QCN2Path = m_txtQCN2.Text;
            m_DiffResult.QCN1DefSrcPath = nvDefSrc1Xml;
            m_DiffResult.QCN2DefSrcPath = nvDefSrc2Xml;
            DateTime now = DateTime.Now;
            m_DiffResult.timestamp = now.ToString();

            string XSLURL = Application.StartupPath;
            // Drops the last four characters of the startup path before adding the stylesheet
            // path: C:\tool\bin becomes C:\tool\Databases\NVFiles\QCNDiffV2Result.xsl.
            XSLURL = XSLURL.Remove(Application.StartupPath.Length - 4, 4);
            XSLURL += @"\Databases\NVFiles\QCNDiffV2Result.xsl";
            string PIvalue = "href=\"" + XSLURL + "\" type=\"text/xsl\"";
            // The stylesheet processing instruction lets a browser render the summary XML directly
            // with the same XSL.
            writer.WriteProcessingInstruction("xml-stylesheet", PIvalue);
            writer.WriteComment("Note: This file cannot be opened by QRCT's NV Manager");
            serializer.Serialize(writer, m_DiffResult);
            writer.Close();
            WriteLineToMessage("Generated Summary File " + outfilename, false);

            DiffSummaryXMLPath = outfilename;
        }
        /// <summary>
        /// Needs an existing tool path and an argument template that holds both %1 and %2. Each
        /// placeholder is replaced by a quoted path, so "%1 %2" becomes "a.xml" "b.xml". The
        /// process is started without waiting.
        /// </summary>
        public void LaunchDiffTool(string nvDefSrc1Path, string nvDefSrc2Path)
        {
            Process procLaunchDiffTool = new Process();
            string sArgument = m_txtDiffToolArguments.Text;
            if(File.Exists(m_textDiffTool.Text) && sArgument.Contains("%1")
               && sArgument.Contains("%2"))
            {
                procLaunchDiffTool.StartInfo.FileName = m_textDiffTool.Text;
            }
            else
            {   
                WriteLineToMessage("Diff tool will not be launched.  Argument list must contain %1 and %2",false);
                return;
            }
            sArgument = sArgument.Replace("%1", "\"" + nvDefSrc1Path + "\"");
            sArgument = sArgument.Replace("%2", "\"" + nvDefSrc2Path + "\"");
            procLaunchDiffTool.StartInfo.Arguments = sArgument;
            WriteLineToMessage("Launched " + procLaunchDiffTool.StartInfo.FileName + " as diff tool.",false);
            WriteLineToMessage("Argument: " + procLaunchDiffTool.StartInfo.Arguments,false);
            procLaunchDiffTool.Start();
        }
        #endregion

        #region Helpers
        public void WriteLineToMessage(string msg, bool bClearBeforeWrite)
        {
            //Clear Debug Messges window after/before each NV run, so it avoids duplicate infos.
            if (bClearBeforeWrite == true)
            {
                m_txtOutput.Clear();
            }

            m_txtOutput.AppendText(msg + "\n");
        }
        /// <summary>
        /// Returns the second-to-last token after splitting on commas, slashes and dots, so
        /// C:\d\phone.qcn gives phone. That is the base name only when the path ends in an
        /// extension.
        /// </summary>
        private string GetFileName(string fullPath)
        {
            string[] words = fullPath.Split(new char[] { ',', '\\', '/', '.' }, StringSplitOptions.RemoveEmptyEntries);
            return words[words.Length - 2];
        }
        private void button6_Click(object sender, EventArgs e)
        {
            ViewFile(m_txtNVDefFiles.Text);
        }
       
        private void bnViewReadFilters_Click(object sender, EventArgs e)
        {
            ViewFiles(m_txtQCN2.Text);
        }
        private void bnViewQCNs_Click(object sender, EventArgs e)
        {
            ViewFiles(m_txtQCN1.Text);
        }
        private void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, "QCN Diff V2", MessageBoxButtons.OK);
        }
        /// <summary>
        /// Opens the file with its associated application through the shell, or reports it as
        /// missing.
        /// </summary>
        private void ViewFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                Process viewFile = new Process();
                viewFile.StartInfo.FileName = fileName;
                viewFile.Start();
            }
            else
                ShowErrorMessage(fileName + "  can't be found");
        }
        /// <summary>
        /// Accepts a semicolon-separated list and opens each non-empty entry with its associated
        /// application.
        /// </summary>
        private void ViewFiles(string fileNames)
        {
            string sFiles = fileNames;
            string[] filenames = sFiles.Split(';');
            for (int i = 0; i < filenames.Length; i++)
            {
                if (filenames[i].Length > 0)
                {
                    Process viewFile = new Process();
                    viewFile.StartInfo.FileName = filenames[i];
                    viewFile.Start();
                }
            }
        }

        /// <summary>
        /// Opens each non-empty entry of a semicolon-separated list in its own notepad process.
        /// </summary>
        private void EditFiles(string fileNames)
        {
            string sFiles = fileNames;
            string[] filenames = sFiles.Split(';');
            for (int i = 0; i < filenames.Length; i++)
            {
                if (filenames[i].Length > 0)
                {
                    Process editFile = new Process();
                    editFile.StartInfo.FileName = "notepad.exe";
                    editFile.StartInfo.Arguments = filenames[i];
                    editFile.Start();
                }
            }
        }

        #endregion

        private void bnEditNVDefs_Click(object sender, EventArgs e)
        {
            EditFiles(m_txtNVDefFiles.Text);
        }

        /// <summary>
        /// Lists definition items whose names match every search token. The token text is
        /// upper-cased and split on commas, spaces and underscores, and a token matches when some
        /// word of the name equals it, or contains it for a starred token. The name words are
        /// compared as stored.
        /// </summary>
        private void m_bnSearch_Click(object sender, EventArgs e)
        {
            char[] delimiter = new char[] { ',', ' ', '_' };
            m_txtSearchToken.Text = m_txtSearchToken.Text.ToUpper(); // convert to capital character for case insensitive matching
            String[] Tokens = m_txtSearchToken.Text.Split( delimiter);
          

            // Search needs a loaded definition, so it reads one from the path box when none has
            // been loaded or the loaded one has no items.
            if ((m_nvDef == null) || 
                (m_nvDef.NvItem.Length == 0)   )
            {
                if (File.Exists(m_txtNVDefFiles.Text))
                {
                    readNVDef(m_txtNVDefFiles.Text);
                }
                else
                {
                    ShowErrorMessage("Can't find " + m_txtNVDefFiles.Text);
                    return;
                }              
            }

            m_listSearchResult.Items.Clear();
            String[] Words;
            bool PartialMatch = false;
            int i=0;
            i = 0;
         
            for (; i < m_nvDef.NvItem.Length; i++)
            {
                Words = m_nvDef.NvItem[i].name.Split(delimiter); // to case insensitive matching
                for (int j = 0; j < Tokens.Length; j++)
                {
                    PartialMatch = false;
                    for (int k = 0; k < Words.Length; k++)
                    {
                        if (!isTokenWildCard(Tokens[j])) // do simple comparison
                        {
                            if (Tokens[j] == Words[k])
                            {
                                PartialMatch = true;
                            }
                        }
                        else // do *ABC*
                        {
                           
                            if( Words[k].Contains(getMatchSubStringFromWildCard(Tokens[j]))  )
                            {
                                PartialMatch = true;
                            }
                        }
                    }                       
                    // The first token with no matching word rejects the item, so PartialMatch is
                    // still true after the loop only when every token matched. For "MULTI_LIN,BC0"
                    // the name must contain the words MULTI, LIN and BC0.
                    if (PartialMatch == false)
                    {   
                        break;
                    }
                }             
                if (PartialMatch == true)
                {
                    // Entries are written as id, space, name; m_bnAddToRFNVIDList_Click relies on
                    // this to read the id back.
                    m_listSearchResult.Items.Add(m_nvDef.NvItem[i].id + " " + m_nvDef.NvItem[i].name);
                }
            }
            
        }
        /// <summary>
        /// Strips one leading and one trailing star: "*ABC*" gives "ABC" and "HD*" gives "HD". A
        /// lone "*" gives an empty string, which every word contains.
        /// </summary>
        private string getMatchSubStringFromWildCard(string token) // remove *ABC* to get ABC for comparison. 
        {
            if (token.StartsWith("*"))
            {
                token = token.Remove(0, 1);
            }
            if (token.EndsWith("*"))
            {
                token = token.Remove(token.Length - 1, 1);
            }
            return token;
        }
        /// <summary>
        /// A star at either end marks a token for substring matching instead of exact matching.
        /// </summary>
        private bool isTokenWildCard(string token)
        {
            bool bReturnValue = false;
            if (token.StartsWith("*") || token.EndsWith("*") )
            {
                return bReturnValue = true;
            }
            return bReturnValue;
        }

        private void m_bnAddToRFNVIDList_Click(object sender, EventArgs e)
        {
            char[] delimiter = new char[] { ',', ' ', '_' };
            String strResult = ""; // to store the RFNV IDs separated by comma
            
            // reset the state if user wants to add RFNV id list again.
            if (m_txtRFIDs.Enabled == false)
            {
                m_chShowDiffItemOnly.Checked = false;
                m_txtRFIDs.Enabled = true;
            }


            if (m_listSearchResult.SelectedItems.Count == 0)
            {
                ShowErrorMessage("No item is selected");
                return;
            }

            for (int i = 0; i < m_listSearchResult.SelectedItems.Count; i++)
            {
                string s = m_listSearchResult.SelectedItems[i].ToString();
                // The first token of each selected entry is its id, so "1234 NAME" contributes
                // "1234".
                string[] Words = s.Split(delimiter);
                strResult += Words[0];
                if (i != (m_listSearchResult.SelectedItems.Count - 1))
                {
                    strResult += ",";
                }
             }

            // Appends to any existing list: "10" plus selected ids 20 and 30 gives "10,20,30".
            if (m_txtRFIDs.Text.Length == 0) // add directly
            {
                m_txtRFIDs.Text = strResult;
            }
            else
            { 
                m_txtRFIDs.Text += ",";
                m_txtRFIDs.Text += strResult ;
            }

          
        }

        private void m_bnSaveConfiguration_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }
        private void ViewQCNFile(string sQCNFile)
        {
            if (File.Exists(sQCNFile))
            {
                Process viewQCN = new Process();
                viewQCN.StartInfo.FileName = sQCNFile;
                viewQCN.Start();
            }
        }
        private void m_bnViewQCN1_Click(object sender, EventArgs e)
        {
            ViewQCNFile(this.m_txtQCN1.Text);
        }

        /// <summary>
        /// Restores the template that holds both placeholders LaunchDiffTool requires.
        /// </summary>
        private void m_bnResetArgument_Click(object sender, EventArgs e)
        {
            m_txtDiffToolArguments.Text = "%1 %2";
        }

        /// <summary>
        /// Checking the box clears the RFNV list, so PopulateRFNVList builds an empty list, and
        /// convert2 filters by IsNVValueDiff instead. Unchecking re-enables the list and search,
        /// but the cleared ids are not restored.
        /// </summary>
        private void m_bnShowDiffItemOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chShowDiffItemOnly.Checked == true)
            {
                m_txtRFIDs.Text = "";
                m_txtRFIDs.Enabled = false;
            }

            if (m_chShowDiffItemOnly.Checked == false)
            {
                m_txtRFIDs.Enabled = true;
                m_bnSearch.Enabled = true;
            }
        }

    }
}
