using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprTestObjects.Loops;
using RALNOZA.QsprTestObjects.Tests.Util;
using RALNOZA.QsprTestObjects.Parameters;
using RALNOZA.QsprTestObjects.Tests.Base;
using System.Diagnostics;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Displays a window which shows all the details of the node selected. Mainly used for Sync Feature
    /// </summary>
    public class NodeDetailsForm : Form
    {
        #region Variables

        /// <summary>
        /// Indent unit for the text output: one level for properties, section headers and loop
        /// conditions, two levels for parameter lines.
        /// </summary>
        private string m_Padding = "     ";
        private BaseTest m_BaseTest;

        // Stores whether to include different parameters while printing test case
        private bool m_IncludeProperty;
        private bool m_IncludeParam;
        private bool m_IncludeGlobalValues;
        private bool m_IncludeNotes;
        private bool m_IncludeLoop;

        // Workspace configuration holding the stored choice and font
        private WorkspaceConfig WConfig;

        // Stores choice in Config
        private sbyte m_IncludePropertyByte = (sbyte)Math.Pow(2, 4);
        /// <summary>
        /// Each choice owns one bit of WorkspaceConfig.NodeDetailsChoice: properties 16, parameters
        /// 8, global values 4, notes 2, loops 1. All five checked give 31. The field is an sbyte,
        /// so a new flag can take 32 or 64 but not 128.
        /// </summary>
        private sbyte m_InclureParamByte = (sbyte)Math.Pow(2, 3);
        private sbyte m_includeGlobalValuesByte = (sbyte)Math.Pow(2, 2);
        private sbyte m_IncludeNoteByte = (sbyte)Math.Pow(2, 1);
        private sbyte m_IncludeLoopByte = (sbyte)Math.Pow(2, 0);

        // Stores Notepad file details
        private static string NOTEPAD_PROCESS = "notepad.exe";
        /// <summary>
        /// Static initialiser, read once when the class is first used, so
        /// QSPRMainWindow.FeatureConfigInfo must already be set by then. A later change to the temp
        /// directory is not picked up here.
        /// </summary>
        private static string TEMP_FILE_DIRECTORY = QSPRMainWindow.FeatureConfigInfo.TempDirectory;
        private static string TEMP_FILE_NAME = "NodeDetails.txt";

        // Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnExportNodeData;
        private System.Windows.Forms.TextBox txtNodeDetails;
        private System.Windows.Forms.CheckBox chbIncludeParams;
        private System.Windows.Forms.CheckBox chbIncludeProperties;
        private System.Windows.Forms.CheckBox chbIncludeNotes;
        private System.Windows.Forms.CheckBox chbIncludeLoopConditions;
        private System.Windows.Forms.CheckBox chbIncludeGlobalValues;
        private System.Windows.Forms.Button btnShowInNotepad;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Constructor (parameters): BaseTest, WorkspaceConfig
        /// </summary>
        public NodeDetailsForm(BaseTest selectedBaseTest, WorkspaceConfig wConfig)
        {
            // WConfig and the controls must both exist before LoadValuesFromConfig, which reads
            // the stored choice and writes the checkboxes.
            WConfig = wConfig;
            InitializeComponent();
            m_BaseTest = selectedBaseTest;
            LoadValuesFromConfig();

            // Adding Event Handlers for checkbox clicks
            chbIncludeProperties.Click += new System.EventHandler(chbIncludeProperties_CheckedChanged);
            // Handlers are attached to Click, not CheckedChanged, and only after
            // LoadValuesFromConfig, so setting Checked from config does not rebuild the text. A
            // CheckBox flips Checked before raising Click, so each handler reads the new state.
            chbIncludeParams.Click += new System.EventHandler(chbIncludeParams_CheckedChanged);
            chbIncludeGlobalValues.Click += new System.EventHandler(chbIncludeGlobalValues_CheckChanged);
            chbIncludeNotes.Click += new System.EventHandler(chbIncludeNotes_CheckedChanged);
            chbIncludeLoopConditions.Click += new System.EventHandler(chbIncludeLoops_CheckedChanged);

            // The text is built once here, after the flags are loaded from config.
            PopulateNodeData();
        }

        /// <summary>
        /// Constructor (parameters): Selected Test Node, Boolean for including different details about the node
        /// </summary>
        public NodeDetailsForm(BaseTest selectedBaseTest,
                               bool includeProperties,
                               bool includeParam,
                               bool includeGlobalVal,
                               bool includeNotes,
                               bool includeLoop)
        {
            // This overload leaves WConfig unset, keeps the checkboxes at their designer defaults
            // and attaches no Click handlers. The text shows exactly the passed flags and does not
            // follow the checkboxes.
            InitializeComponent();
            m_BaseTest = selectedBaseTest;
            m_IncludeProperty = includeProperties;
            m_IncludeParam = includeParam;
            m_IncludeGlobalValues = includeGlobalVal;
            m_IncludeNotes = includeNotes;
            m_IncludeLoop = includeLoop;

            PopulateNodeData();
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// Include Properties checkbox has been checked - repopulate the data and show
        /// </summary>
        private void chbIncludeProperties_CheckedChanged(Object sender, EventArgs e)
        {
            m_IncludeProperty = ((CheckBox)sender).Checked;
            PopulateNodeData();
        }

        /// <summary>
        /// Include Parameters checkbox has been checked - repopulate the data and show
        /// </summary>
        private void chbIncludeParams_CheckedChanged(Object sender, EventArgs e)
        {
            m_IncludeParam = ((CheckBox)sender).Checked;

            // Global values are only printed inside the parameter section, so their checkbox is
            // disabled along with it. m_IncludeGlobalValues keeps its value meanwhile and takes
            // effect again once parameters are turned back on.
            chbIncludeGlobalValues.Enabled = m_IncludeParam;
            PopulateNodeData();
        }

        /// <summary>
        /// Include Global Values checkbox has been checked - repopulate the data and show
        /// </summary>
        private void chbIncludeGlobalValues_CheckChanged(Object sender, EventArgs e)
        {
            m_IncludeGlobalValues = ((CheckBox)sender).Checked;
            PopulateNodeData();
        }

        /// <summary>
        /// Include Notes checkbox has been checked - repopulate the data and show
        /// </summary>
        private void chbIncludeNotes_CheckedChanged(Object sender, EventArgs e)
        {
            m_IncludeNotes = ((CheckBox)sender).Checked;
            PopulateNodeData();
        }

        /// <summary>
        /// Include Loops checkbox has been checked - repopulate the data and show
        /// </summary>
        private void chbIncludeLoops_CheckedChanged(Object sender, EventArgs e)
        {
            m_IncludeLoop = ((CheckBox)sender).Checked;
            PopulateNodeData();
        }

        /// <summary>
        /// Prompt the user to select an export location, then export data to this location
        /// </summary>
        private void btnExportNodeData_Click(Object sender, EventArgs e)
        {
            SaveFileDialog exportNodeForm = new SaveFileDialog();

            exportNodeForm.Filter = "Text file|*.txt";
            exportNodeForm.Title = "Exporting Node Details";

            if (exportNodeForm.ShowDialog() == DialogResult.OK)
            {
                if (!ExportDataToFile(exportNodeForm.FileName))
                {
                    MessageBox.Show("Error while exporting node details", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                MessageBox.Show("Node details exported in " + exportNodeForm.FileName,
                                "Done",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the Notepad file containing the data about node
        /// </summary>
        private void btnNotepad_Click(Object sender, EventArgs e)
        {
            OpenDataInNotepad();
        }

        /// <summary>
        /// Fires when the form is closed. Saves the selection in the Config
        /// </summary>
        private void NodeDetailsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSelectionInConfig();
        }

        #endregion Event Handlers

        #region Public Methods

        /// <summary>
        /// Exports the node information to a file in Text
        /// </summary>
        /// <param name="fileName">Filename in which to export</param>
        public bool ExportDataToFile(string fileName)
        {
            // Failures are logged and reported as false rather than thrown, so each caller chooses
            // how to tell the user.
            bool isDataExported = false;
            try
            {
                // Writes exactly what the text box shows, so the file matches the current checkbox
                // choices. An existing file is overwritten.
                File.WriteAllText(fileName, txtNodeDetails.Text);
                isDataExported = true;
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "ExportDataToFile " + Ex.Message, TraceMessageType.Error);
            }

            return isDataExported;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Populates the textbox with node data, uses properties set
        /// </summary>
        private void PopulateNodeData()
        {
            // The whole text, legend first, is rebuilt on every call; nothing is updated in place.
            txtNodeDetails.Text = GetLegendInformation() + GetAllNodesDetails(m_BaseTest);
        }

        /// <summary>
        /// Get all the nodes details: Selected node as well as children nodes (In case of folder)
        /// </summary>
        private string GetAllNodesDetails(BaseTest nodeBaseTest)
        {
            // Depth-first, pre-order: a folder's own block comes before its children, and nested
            // folders recurse to any depth. Blocks are not indented by depth, so only the
            // "Folder:" and "Test:" prefixes mark the structure.
            StringBuilder sb = new StringBuilder();

            // Get Data of self node
            sb.Append(GetSingleNodeDetails(nodeBaseTest));

            // If node is a Folder, iterate through child nodes as well 
            if (nodeBaseTest is FolderTest)
            {
                FolderTest selectedFolderTest = (FolderTest)nodeBaseTest;
                System.Collections.ArrayList children = selectedFolderTest.TestList;

                foreach (BaseTest node in children)
                {
                    sb.Append(GetAllNodesDetails(node));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Prepares the caption for legend - Input/Output format
        /// </summary>
        private string GetLegendInformation()
        {
            StringBuilder legend = new StringBuilder();

            legend.Append("Legend:" + Environment.NewLine);
            legend.Append(m_Padding + "Input Parameter Format: <Parameter Name>: <value>, <Unit>, <Description>, (if selected)<GV Set>, <GV Get>" + Environment.NewLine);
            legend.Append(m_Padding + "Output Parameter Format: <Parameter Name>: <LL>-<UL>, <Unit>, <Description>, (if selected)<GV Set>, <GV Get>, <GV Ll Get>, <GV UL Get>" + Environment.NewLine);
            legend.Append(m_Padding + "Note: If any of the format value is NULL, it will be shown as a blank space in the format" + Environment.NewLine);
            legend.Append("=============================================================" + Environment.NewLine);

            return legend.ToString();
        }

        /// <summary>
        /// Get all the data about the node in a string and return it
        /// </summary>
        /// <param name="nodeBaseTest">BaseTest whose details are required</param>
        /// <returns>Details of the node in string format</returns>
        private string GetSingleNodeDetails(BaseTest nodeBaseTest)
        {
            StringBuilder sb = new StringBuilder();

            // GetNodeName ends without a newline, so AppendLine closes its second line.
            sb.AppendLine(GetNodeName(nodeBaseTest));

            if(m_IncludeProperty)
            {
                sb.Append(GetNodeProperties(nodeBaseTest));
            }
            
            if(m_IncludeParam)
            {
                sb.Append(GetNodeParameters(nodeBaseTest));
            }
            
            if(m_IncludeNotes)
            {
                sb.Append(GetNodeNotes(nodeBaseTest));
            }
            
            if(m_IncludeLoop)
            {
                sb.Append(GetNodeLoopConditions(nodeBaseTest));
            }
            
            // Newline after each node
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Get the exact node name and whether it is selected to be ran in RTM tree and return it
        /// </summary>
        /// <param name="nodeBaseTest">INode basetest</param>
        /// <returns>Node name and selected value for it in a string</returns>
        private string GetNodeName(BaseTest nodeBaseTest)
        {
            StringBuilder sb = new StringBuilder();

            if (nodeBaseTest is FolderTest)
            {
                sb.Append("Folder: ");
            }
            else
            {
                sb.Append("Test: ");
            }

            sb.Append(nodeBaseTest.Properties.TestName + Environment.NewLine);
            sb.Append("Selected to Run? " + nodeBaseTest.Properties.CheckStateTest);

            return sb.ToString();
        }

        /// <summary>
        /// Get node properties - what property name is allowed and rest of them are field names and their values accordingly
        /// </summary>
        /// <param name="baseTestNode">node in which to extract properties from</param>
        /// <returns>Strings containing all the relevant property names and their values</returns>
        private string GetNodeProperties(BaseTest baseTestNode)
        {   
            StringBuilder sb = new StringBuilder();
            // Sorted by property name, independent of the grid's category order. Add throws
            // ArgumentException if two descriptors share a name.
            SortedDictionary<string, object> properties = new SortedDictionary<string, object>();

            // Print all the properties and their values in a sorted way
            PropertyGrid pgProperties = new PropertyGrid();

            // Get the properties and their values (sorted)
            pgProperties.SelectedObject = baseTestNode.Properties;
            // Passing the grid's BrowsableAttributes limits the list to the properties the
            // property grid itself would show; hidden ones are left out.
            Attribute[] attr = new Attribute[pgProperties.BrowsableAttributes.Count];
            pgProperties.BrowsableAttributes.CopyTo(attr, 0);

            foreach (PropertyDescriptor descriptor in pgProperties.SelectedTab.GetProperties(pgProperties.SelectedObject, attr))
            {
                properties.Add(descriptor.Name, descriptor.GetValue(pgProperties.SelectedObject));
            }

            // Add these values in textbox which is to be exported
            foreach (String propertyName in properties.Keys)
            {
                // A null value concatenates as an empty string, giving "Name: ".
                sb.Append(m_Padding + propertyName + ": " + properties[propertyName] + Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get the node parameters of the parameters
        /// </summary>
        /// <param name="nodeBaseTest">Basetest whose parameters are required</param>
        /// <returns>Parameters and their values</returns>
        private string GetNodeParameters(BaseTest nodeBaseTest)
        {
            StringBuilder sb = new StringBuilder();

            if (ShouldPopulateParams(nodeBaseTest))
            {
                StringBuilder inputSB = new StringBuilder();
                StringBuilder outputSB = new StringBuilder();

                foreach (ParameterCls parameter in nodeBaseTest.Properties.Parameters)
                {
                    // A parameter flagged both input and output is listed only as input; one
                    // flagged as neither is not listed.
                    if (parameter.IsInput)
                    {
                        // Nulls print as empty text between the commas, as the legend notes.
                        // Example: Name "Vcc", Value 5, Unit "V", Description "supply" gives "Vcc:
                        // 5, V, supply" after ten spaces of padding.
                        inputSB.Append(m_Padding + m_Padding + parameter.Name + ": " + parameter.Value + ", " + parameter.Unit + ", " + parameter.Description);
                        
                        if (m_IncludeGlobalValues)
                        {
                            // Order follows the legend: GV Set, then GV Get.
                            inputSB.Append("," + parameter.GlobalVariableNameOther + ", " + parameter.GlobalVariableName);
                        }

                        inputSB.Append(Environment.NewLine);
                    }
                    else if (parameter.IsOutput)
                    {
                        // Limits are joined with a hyphen, so a lower limit of -5 and an upper
                        // limit of -1 print as "-5--1".
                        outputSB.Append(m_Padding + m_Padding + parameter.Name + ": " + parameter.LowerLimit + "-" + parameter.UpperLimit + ", " + parameter.Unit + ", " + parameter.Description);
                        
                        if (m_IncludeGlobalValues)
                        {
                            // Order follows the legend: GV Set, GV Get, GV LL Get, GV UL Get.
                            outputSB.Append("," + parameter.GlobalVariableNameOther + ", " +
                                            parameter.GlobalVariableName + ", " +
                                            parameter.GlobalVariableForLL + ", " +
                                            parameter.GlobalVariableForUL);
                        }

                        outputSB.Append(Environment.NewLine);
                    }
                }

                // Add input and output parameters
                sb.Append("Parameters:" + Environment.NewLine);

                // Both headers are written even when a list is empty, so a test with no inputs
                // still shows "Input Parameters:".
                sb.Append(m_Padding + "Input Parameters:" + Environment.NewLine);
                sb.Append(inputSB);

                sb.Append(m_Padding + "Output Parameters:" + Environment.NewLine);
                sb.Append(outputSB);
            }

            // Return the string to be printed
            return sb.ToString();
        }

        /// <summary>
        /// Returns whether to populate parameters of the node. Parameters are shown for test cases only, 
        /// not for folders or nodes without parameters
        /// </summary>
        private bool ShouldPopulateParams(BaseTest nodeBaseTest)
        {
            bool shouldPopulate = true; // assuming we are dealing with TestCase

            if (nodeBaseTest is FolderTest)
            {
                /* In this case, it's a folder. Now, Testcases already have their parameters loaded. So it will be 
                 * of no use to add the parameters of the folder to the data to export. Doing that would only duplicate 
                 * the data as Testcases already have their parameters.
                 */
                shouldPopulate = false;
            }
            else if(nodeBaseTest.Properties.Parameters == null)
            {
                // Only null suppresses the section; an empty list still prints the parameter
                // headers.
                shouldPopulate = false;
            }

            return shouldPopulate;
        }

        /// <summary>
        /// Get the notes of the node in string format
        /// </summary>
        /// <param name="baseTestNode">Basetest whose notes are required</param>
        /// <returns>Note related to this node</returns>
        private string GetNodeNotes(BaseTest baseTestNode)
        {
            StringBuilder sb = new StringBuilder();

            // Null or empty notes skip the whole section, header included.
            if (!string.IsNullOrEmpty(baseTestNode.Properties.Notes))
            {
                sb.Append("Notes:" + Environment.NewLine);
                // Notes are written unpadded and keep their own line breaks.
                sb.Append(baseTestNode.Properties.Notes + Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the loop conditions of the node in string format (CSV separated values)
        /// </summary>
        /// <param name="nodeBaseTest">BaseTest in which loop conditions are to be extracted</param>
        /// <returns>Loop conditions in string format (CSV separated)</returns>
        /// <note>For a folder, the folder test cases will all have the same conditions. Only folder loop conditions will be available</note>
        private string GetNodeLoopConditions(BaseTest nodeBaseTest)
        {
            StringBuilder sb = new StringBuilder();

            if (ShouldPopulateLoopConditions(nodeBaseTest))
            {
                sb.Append("Loop Conditions:" + Environment.NewLine);

                // For a folder the values come from FolderProperties.Scenarios, while
                // ShouldPopulateLoopConditions checks Properties.Scenarios. The null check below
                // covers the case where only the latter is set, leaving just the header.
                LoopScenarioValues scenario = nodeBaseTest is FolderTest ? 
                                              ((FolderTest)nodeBaseTest).FolderProperties.Scenarios : 
                                              nodeBaseTest.Properties.Scenarios;

                if (scenario != null)
                {
                    for (int i = 0; i < scenario.LoopConditions.Count; i++)
                    {
                        // The cast throws InvalidCastException if LoopConditions holds anything
                        // other than a LoopCondition.
                        LoopCondition loopCondition = (LoopCondition)scenario.LoopConditions[i];
                        string loopValuesInCSV = m_Padding + loopCondition.LoopName + ": " + GetCSVFromArray(loopCondition.LoopValues) + Environment.NewLine;

                        sb.Append(loopValuesInCSV);
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns whether the loop conditions should be populated or not. They are populated for a test case or a 
        /// folder that has loop scenarios
        /// </summary>
        private bool ShouldPopulateLoopConditions(BaseTest nodeBaseTest)
        {
            bool shouldPopulate = true;     // Assuming we are dealing with TestCase

            if (nodeBaseTest is FolderTest)
            {
                /* In this case, it's a folder. The loop conditions of the folder are stored, as they will be 
                 * common for all the test cases in the folder 
                 */

                if(((FolderTest)nodeBaseTest).Properties.Scenarios == null)
                {
                    shouldPopulate = false;
                }
            }
            else if(nodeBaseTest.Properties.Scenarios == null)
            {
                shouldPopulate = false;
            }

            return shouldPopulate;
        }

        /// <summary>
        /// Given an arraylist, return CSV string value
        /// </summary>
        /// <param name="loopValues">loop values in arraylist</param>
        /// <returns>CSV values in string</returns>
        private string GetCSVFromArray(ArrayList loopValues)
        {
            StringBuilder csvLoopValues = new StringBuilder();

            // Example: {1, 2.5, 3} gives "1,2.5,3"; an empty list gives an empty string.
            for (int i = 0; i < loopValues.Count; i++)
            {
                csvLoopValues.Append(loopValues[i] + ",");
            }

            // TrimEnd removes every trailing comma, so trailing empty or null values disappear
            // too: {"a", ""} gives "a".
            return csvLoopValues.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Load values (stored in Config) in the form
        /// </summary>
        private void LoadValuesFromConfig()
        {
            // Check/uncheck the checkboxes based on boolean value
            m_IncludeProperty = chbIncludeProperties.Checked = Convert.ToBoolean(WConfig.NodeDetailsChoice & m_IncludePropertyByte);

            // Each checkbox takes its own bit of NodeDetailsChoice; Convert.ToBoolean is true for
            // any nonzero result. Example: a stored 20 (16 + 4) checks only Properties and Global
            // Values. Fields and checkboxes are assigned together so they start in step.
            m_IncludeParam = chbIncludeParams.Checked = Convert.ToBoolean(WConfig.NodeDetailsChoice & m_InclureParamByte);

            m_IncludeGlobalValues = chbIncludeGlobalValues.Checked = Convert.ToBoolean(WConfig.NodeDetailsChoice & m_includeGlobalValuesByte);

            m_IncludeNotes = chbIncludeNotes.Checked = Convert.ToBoolean(WConfig.NodeDetailsChoice & m_IncludeNoteByte);

            m_IncludeLoop = chbIncludeLoopConditions.Checked = Convert.ToBoolean(WConfig.NodeDetailsChoice & m_IncludeLoopByte);

            // Check if paramters checkbox is checked, enable global variables checkbox accordingly
            chbIncludeGlobalValues.Enabled = chbIncludeParams.Checked;

            // Set the font for the textbox according to Config
            txtNodeDetails.Font = WConfig.Font;
        }

        /// <summary>
        /// Save the values in the config based on user selection
        /// </summary>
        private void SaveSelectionInConfig()
        {
            // The bits are distinct, so adding them equals OR-ing them and the sum stays within 0
            // to 31. The checkbox states are saved, not the m_Include fields.
            sbyte choice = (sbyte)0;

            if (chbIncludeProperties.Checked)
            {
                choice += m_IncludePropertyByte;
            }

            if (chbIncludeParams.Checked)
            {
                choice += m_InclureParamByte;
            }

            if (chbIncludeGlobalValues.Checked)
            {
                choice += m_includeGlobalValuesByte;
            }

            if (chbIncludeNotes.Checked)
            {
                choice += m_IncludeNoteByte;
            }

            if (chbIncludeLoopConditions.Checked)
            {
                choice += m_IncludeLoopByte;
            }

            // Stored only when the form closes, so changes made while it is open persist only
            // through closing.
            if (WConfig != null)
            {
                WConfig.NodeDetailsChoice = choice;
            }
        }

        /// <summary>
        /// Writes the current text to one fixed temp file and opens it; every call overwrites the
        /// same file.
        /// </summary>
        private void OpenDataInNotepad()
        {
            // Create temp directory if it doesn't exist
            if (!Directory.Exists(TEMP_FILE_DIRECTORY))
            {
                // Creates missing parent folders too. A failure here throws, since it lies outside
                // the catch in ExportDataToFile.
                Directory.CreateDirectory(TEMP_FILE_DIRECTORY);
            }

            // Now export all the data to this temp folder and finally show it as a notepad
            if (ExportDataToFile(Path.Combine(TEMP_FILE_DIRECTORY, TEMP_FILE_NAME)))
            {
                // Notepad is found through the system search path. The process is not awaited, so
                // a later click can overwrite the file while it is still open.
                Process.Start(NOTEPAD_PROCESS, Path.Combine(TEMP_FILE_DIRECTORY, TEMP_FILE_NAME));
            }
            else
            {
                MessageBox.Show("Error while Launching data in Notepad", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExportNodeData = new System.Windows.Forms.Button();
            this.txtNodeDetails = new System.Windows.Forms.TextBox();
            this.chbIncludeParams = new System.Windows.Forms.CheckBox();
            this.chbIncludeProperties = new System.Windows.Forms.CheckBox();
            this.chbIncludeNotes = new System.Windows.Forms.CheckBox();
            this.chbIncludeLoopConditions = new System.Windows.Forms.CheckBox();
            this.chbIncludeGlobalValues = new System.Windows.Forms.CheckBox();
            this.btnShowInNotepad = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnExportNodeData
            // 
            this.btnExportNodeData.Location = new System.Drawing.Point(370, 12);
            this.btnExportNodeData.Name = "btnExportNodeData";
            this.btnExportNodeData.Size = new System.Drawing.Size(75, 23);
            this.btnExportNodeData.TabIndex = 0;
            this.btnExportNodeData.Text = "Export...";
            this.btnExportNodeData.UseVisualStyleBackColor = true;
            this.btnExportNodeData.Click += new System.EventHandler(this.btnExportNodeData_Click);
            // 
            // txtNodeDetails
            // 
            this.txtNodeDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNodeDetails.BackColor = System.Drawing.SystemColors.Window;
            this.txtNodeDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNodeDetails.Location = new System.Drawing.Point(2, 70);
            this.txtNodeDetails.Multiline = true;
            this.txtNodeDetails.Name = "txtNodeDetails";
            this.txtNodeDetails.ReadOnly = true;
            this.txtNodeDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNodeDetails.Size = new System.Drawing.Size(451, 426);
            this.txtNodeDetails.TabIndex = 1;
            // 
            // chbIncludeParams
            // 
            this.chbIncludeParams.AutoSize = true;
            this.chbIncludeParams.Location = new System.Drawing.Point(97, 16);
            this.chbIncludeParams.Name = "chbIncludeParams";
            this.chbIncludeParams.Size = new System.Drawing.Size(79, 17);
            this.chbIncludeParams.TabIndex = 2;
            this.chbIncludeParams.Text = "Parameters";
            this.chbIncludeParams.UseVisualStyleBackColor = true;
            // 
            // chbIncludeProperties
            // 
            this.chbIncludeProperties.AutoSize = true;
            this.chbIncludeProperties.Location = new System.Drawing.Point(12, 16);
            this.chbIncludeProperties.Name = "chbIncludeProperties";
            this.chbIncludeProperties.Size = new System.Drawing.Size(73, 17);
            this.chbIncludeProperties.TabIndex = 3;
            this.chbIncludeProperties.Text = "Properties";
            this.chbIncludeProperties.UseVisualStyleBackColor = true;
            // 
            // chbIncludeNotes
            // 
            this.chbIncludeNotes.AutoSize = true;
            this.chbIncludeNotes.Location = new System.Drawing.Point(188, 16);
            this.chbIncludeNotes.Name = "chbIncludeNotes";
            this.chbIncludeNotes.Size = new System.Drawing.Size(54, 17);
            this.chbIncludeNotes.TabIndex = 4;
            this.chbIncludeNotes.Text = "Notes";
            this.chbIncludeNotes.UseVisualStyleBackColor = true;
            // 
            // chbIncludeLoopConditions
            // 
            this.chbIncludeLoopConditions.AutoSize = true;
            this.chbIncludeLoopConditions.Location = new System.Drawing.Point(254, 16);
            this.chbIncludeLoopConditions.Name = "chbIncludeLoopConditions";
            this.chbIncludeLoopConditions.Size = new System.Drawing.Size(102, 17);
            this.chbIncludeLoopConditions.TabIndex = 5;
            this.chbIncludeLoopConditions.Text = "Loop Conditions";
            this.chbIncludeLoopConditions.UseVisualStyleBackColor = true;
            // 
            // chbIncludeGlobalValues
            // 
            this.chbIncludeGlobalValues.AutoSize = true;
            this.chbIncludeGlobalValues.Location = new System.Drawing.Point(107, 45);
            this.chbIncludeGlobalValues.Name = "chbIncludeGlobalValues";
            this.chbIncludeGlobalValues.Size = new System.Drawing.Size(91, 17);
            this.chbIncludeGlobalValues.TabIndex = 6;
            this.chbIncludeGlobalValues.Text = "Global Values";
            this.chbIncludeGlobalValues.UseVisualStyleBackColor = true;
            // 
            // btnShowInNotepad
            // 
            this.btnShowInNotepad.Location = new System.Drawing.Point(346, 41);
            this.btnShowInNotepad.Name = "btnShowInNotepad";
            this.btnShowInNotepad.Size = new System.Drawing.Size(99, 23);
            this.btnShowInNotepad.TabIndex = 7;
            this.btnShowInNotepad.Text = "Show in Notepad";
            this.btnShowInNotepad.UseVisualStyleBackColor = true;
            this.btnShowInNotepad.Click += new System.EventHandler(this.btnNotepad_Click);
            // 
            // NodeDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 501);
            this.Controls.Add(this.btnShowInNotepad);
            this.Controls.Add(this.chbIncludeGlobalValues);
            this.Controls.Add(this.chbIncludeLoopConditions);
            this.Controls.Add(this.chbIncludeNotes);
            this.Controls.Add(this.chbIncludeProperties);
            this.Controls.Add(this.chbIncludeParams);
            this.Controls.Add(this.txtNodeDetails);
            this.Controls.Add(this.btnExportNodeData);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(473, 539);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(473, 539);
            this.Name = "NodeDetailsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Node Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NodeDetailsForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
