using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.ModuleMMI;
using static RALNOZA.QRCT.Technologies.ModuleMMI.Constants;
using RALNOZA.QRCT.Technologies.MMI.Common;
using RALNOZA.QRCT.Technologies.MMI.Controls.Common;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.FileFolderEdit
{
    /// <summary>
    /// Interaction logic for FileEditorCtrol.xaml
    /// </summary>
    public partial class FileEditorCtrol : UserControl
    {
        /// <summary>
        /// Stays null until the host assigns LogMessageDelegate, and while it is null every log
        /// call in this control is dropped without any error.
        /// </summary>
        private Delegate logMessageDelegate;
        /// <summary>
        /// Ends with a backslash so plain concatenation yields a path; selecting the entry "a.res"
        /// gives the local path tempDirectory + "a.res", and ResToHtml_Click writes its XML and
        /// HTML output here too.
        /// </summary>
        private string tempDirectory = "c:\\Talvavan\\ELBERIA\\QRCT\\";
        public FileEditorCtrol()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because InitializeGUIBind sets DataContext on named
            // elements that exist only after the markup has loaded.
            InitializeGUIBind();
        }

        /// <summary>
        /// Creates one properties object per command and points that command's controls at it, so
        /// each group of controls binds to its own object. Strings start as empty rather than null
        /// so the bound fields show blank, and the click handlers later write results into these
        /// same objects.
        /// </summary>
        private void InitializeGUIBind()
        {
            ListFilesProperties = new ListFilesProperties();
            ListFilesProperties.ListFilesErrorCode = "";
            // An ObservableCollection raises change events on the Clear and Add calls that
            // DisplayDir_Click makes, so the list can follow those edits without its DataContext
            // being reset.
            ListFilesProperties.FilesList = new ObservableCollection<string>();
            filesList.DataContext = ListFilesProperties;

            SelectSequenceFileProperties = new SelectSequenceFileProperties();
            SelectSequenceFileProperties.SelectSequenceFileErrorCode = "";
            SelectSequenceFileProperties.SelectSequenceFileName = "";
            SelectSequenceFileProperties.SelectSequenceTestCount = "";
            selectSeqErrorCode.DataContext = SelectSequenceFileProperties;
            selectSequenceFileName.DataContext = SelectSequenceFileProperties;
            selectSeqNumOfTest.DataContext = SelectSequenceFileProperties;

            ReadFileProperties = new ReadFileProperties();
            ReadFileProperties.ReadFileErrorCode = "";
            ReadFileProperties.ReadFileLocal = "";
            ReadFileProperties.ReadFileRemote = "";
            readFileErrorCode.DataContext = ReadFileProperties;
            readFileLocal.DataContext = ReadFileProperties;
            readFileRemote.DataContext = ReadFileProperties;

            WriteFileProperties = new WriteFileProperties();
            WriteFileProperties.WriteFileErrorCode = "";
            WriteFileProperties.WriteFileLocal = "";
            WriteFileProperties.WriteFileRemote = "";
            writeFileErrorCode.DataContext = WriteFileProperties;
            writeFileLocal.DataContext = WriteFileProperties;
            writeFileRemote.DataContext = WriteFileProperties;

            EraseAllFilesProperties = new EraseAllFilesProperties();
            EraseAllFilesProperties.EraseAllFilesErrorCode = "";
            eraseAllErrorCode.DataContext = EraseAllFilesProperties;
        }


        #region Dependency Property for Data-binding of Class Variables

        /// <summary>
        /// A registered dependency property, so the host can set it from markup or a binding; it
        /// defaults to Technology.MMI.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty = DependencyProperty.Register("Technology", typeof(Technology), typeof(FileEditorCtrol), new PropertyMetadata(Technology.MMI));
        public Technology Technology
        {
            get { return (Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        /// <summary>
        /// Defaults to 0 and registers no change callback, so assigning it triggers nothing in this
        /// control.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty = DependencyProperty.Register("Subscription", typeof(int), typeof(FileEditorCtrol), new PropertyMetadata(0, null));
        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Write-only: the host injects the logging target here, and the control only reads the
        /// field back inside InitiateMessageSend.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }

        #endregion

        #region Initiate Send Message

        /// <summary>
        /// Packs the three values into an array in the order area, type, data and calls
        /// DynamicInvoke, which binds late; a delegate whose parameters don't accept these three in
        /// this order fails at call time, not at compile time.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, Object suppliedData)
        {
            object[] args = new object[] { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(args);
            }
        }

        #endregion

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected; checking it first keeps SelectedItem,
        /// which is null in that case, from being dereferenced.
        /// </summary>
        private void CopyToSeq_Click(object sender, RoutedEventArgs e)
        {
            if (filesList.SelectedIndex != -1)
            {
                selectSequenceFileName.Text = filesList.SelectedItem.ToString();
            }
        }

        private ListFilesProperties ListFilesProperties { get; set; }
        private void DisplayDir_Click(object sender, RoutedEventArgs e)
        {
            // The command text comes from the button's Tag in the markup, so the XAML decides
            // which target command runs. It is read before the try block so every catch message
            // can name it.
            string commandName = btnDisplayDir.Tag.ToString();
            try
            {
                string strOutgoingData = string.Empty;
                string strIncomingData = string.Empty;

                // Passes no parameter lists or objects, only the two ref strings, which the call
                // fills with the sent and received text. The returned status byte is treated as
                // success only when it equals 1, and the final flag here is true, unlike the other
                // handlers.
                byte bStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(commandName, ref strOutgoingData, ref strIncomingData, null, null, null, null, false, false, true);

                // The outgoing text is logged whatever the status, so a failed call still shows
                // what was sent.
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + strOutgoingData);
                if (bStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + strIncomingData);
                    // The list is rebuilt from a text file on disk, not from strIncomingData, and
                    // clearing first keeps repeated clicks from adding duplicates. Each line read
                    // becomes one entry, blank lines included. If the file can't be opened, the
                    // exception reaches the general catch after the list has already been emptied.
                    ListFilesProperties.FilesList.Clear();
                    using (StreamReader srFilesList = new StreamReader("C:\\talvavan\\ELBERIA\\QRCT\\directory.txt"))
                    {
                        string sPath = "";
                        while ((sPath = srFilesList.ReadLine()) != null) ListFilesProperties.FilesList.Add(sPath);
                    }
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                }
            }
            catch (FormatException ex)
            {
                // Only a FormatException has its message added to the failure line; other
                // exceptions fall to the next handler, which adds the message only for one fixed
                // exception source.
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()." + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                // Source is compared by exact, case-sensitive string equality, so an exception
                // from any other source logs only the generic failure line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        private SelectSequenceFileProperties SelectSequenceFileProperties { get; set; }
        /// <summary>
        /// Same pattern as DisplayDir_Click, but with typed input and output objects, so the
        /// target's reply is read from objOutParam's properties.
        /// </summary>
        private void SelectSeq_Click(object sender, RoutedEventArgs e)
        {
            string commandName = btnSelectSeq.Tag.ToString();
            try
            {
                string strOutgoingData = string.Empty;
                string strIncomingData = string.Empty;

                Common.SelectSequenceFileIn objInParam = new Common.SelectSequenceFileIn();
                // The chained assignment puts the same text box value into both the command input
                // and the bound properties, so the name shown matches what was sent.
                SelectSequenceFileProperties.SelectSequenceFileName =
                    objInParam.strSequenceFile =
                    selectSequenceFileName.Text;
                Common.SelectSequenceFileOut objOutParam = new Common.SelectSequenceFileOut();

                // Each parameter object goes in twice: as the list CommandObjectParser builds from
                // it and as the object itself. The handler reads its results from objOutParam once
                // the call returns.
                byte bStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    commandName,
                    ref strOutgoingData,
                    ref strIncomingData,
                    CommandObjectParser.GetSortedListFromCommandObject(objInParam),
                    objInParam,
                    CommandObjectParser.GetSortedListFromCommandObject(objOutParam),
                    objOutParam,
                    false,
                    false,
                    false);
                // These are copied before bStatus is checked, so they refresh even when the call
                // reports failure; fields the call leaves untouched show their defaults, so a
                // fresh ushort displays "0".
                SelectSequenceFileProperties.SelectSequenceFileErrorCode = objOutParam.uSelectSequenceFileErrorCode.ToString();
                SelectSequenceFileProperties.SelectSequenceTestCount = objOutParam.uTestCount.ToString();

                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + strOutgoingData);
                if (bStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + strIncomingData);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                }
            }
            catch (FormatException ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()." + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        private ReadFileProperties ReadFileProperties { get; set; }
        /// <summary>
        /// Sends the remote path and a local path taken from the two text boxes. The local path
        /// that is entered is also what ViewLocal_Click and ResToHtml_Click open.
        /// </summary>
        private void ReadFile_Click(object sender, RoutedEventArgs e)
        {
            string commandName = btnReadFile.Tag.ToString();
            try
            {
                string strOutgoingData = string.Empty;
                string strIncomingData = string.Empty;

                Common.ReadFileIn objInParam = new Common.ReadFileIn();
                // Assigning the local path before the remote one has no effect on the command
                // layout; that layout comes from the Order attributes on ReadFileIn, where the
                // remote path is first.
                ReadFileProperties.ReadFileLocal =
                    objInParam.strLocalPath =
                    readFileLocal.Text;
                ReadFileProperties.ReadFileRemote =
                    objInParam.strRemote =
                    readFileRemote.Text;
                Common.ReadFileOut objOutParam = new Common.ReadFileOut();

                byte bStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    commandName,
                    ref strOutgoingData,
                    ref strIncomingData,
                    CommandObjectParser.GetSortedListFromCommandObject(objInParam),
                    objInParam,
                    CommandObjectParser.GetSortedListFromCommandObject(objOutParam),
                    objOutParam,
                    false,
                    false,
                    false);
                // Updated before the status test, as in the other handlers, so a failing call
                // still refreshes the displayed code.
                ReadFileProperties.ReadFileErrorCode = objOutParam.uReadFileErrorCode.ToString();
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + strOutgoingData);
                if (bStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + strIncomingData);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                }
            }
            catch (FormatException ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()." + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }


        private WriteFileProperties WriteFileProperties { get; set; }
        /// <summary>
        /// Mirrors ReadFile_Click with WriteFileIn and WriteFileOut; the remote and local boxes it
        /// reads are also filled by filesList_SelectionChanged.
        /// </summary>
        private void WriteFile_Click(object sender, RoutedEventArgs e)
        {
            string commandName = btnWriteFile.Tag.ToString();
            try
            {
                string strOutgoingData = string.Empty;
                string strIncomingData = string.Empty;

                Common.WriteFileIn objInParam = new Common.WriteFileIn();
                WriteFileProperties.WriteFileLocal =
                    objInParam.strLocalPath =
                    writeFileLocal.Text;
                WriteFileProperties.WriteFileRemote =
                    objInParam.strRemote =
                    writeFileRemote.Text;
                Common.WriteFileOut objOutParam = new Common.WriteFileOut();

                byte bStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    commandName,
                    ref strOutgoingData,
                    ref strIncomingData,
                    CommandObjectParser.GetSortedListFromCommandObject(objInParam),
                    objInParam,
                    CommandObjectParser.GetSortedListFromCommandObject(objOutParam),
                    objOutParam,
                    false,
                    false,
                    false);
                WriteFileProperties.WriteFileErrorCode = objOutParam.uWriteFileErrorCode.ToString();
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + strOutgoingData);
                if (bStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + strIncomingData);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                }
            }
            catch (FormatException ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()." + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }


        private EraseAllFilesProperties EraseAllFilesProperties { get; set; }
        /// <summary>
        /// Takes no input, so the input list and input object are passed as null, and only the
        /// output object receives a result.
        /// </summary>
        private void EraseAll_Click(object sender, RoutedEventArgs e)
        {
            string commandName = btnEraseAll.Tag.ToString();
            try
            {
                string strOutgoingData = string.Empty;
                string strIncomingData = string.Empty;

                Common.EraseAllFilesOut objOutParam = new Common.EraseAllFilesOut();

                byte bStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    commandName,
                    ref strOutgoingData,
                    ref strIncomingData,
                    null,
                    null,
                    CommandObjectParser.GetSortedListFromCommandObject(objOutParam),
                    objOutParam,
                    false,
                    false,
                    false);
                // A new EraseAllFilesOut starts with a code of 0, so 0 is also what shows if the
                // call fills nothing.
                EraseAllFilesProperties.EraseAllFilesErrorCode = objOutParam.uEraseAllFilesErrorCode.ToString();
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + strOutgoingData);
                if (bStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + strIncomingData);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                }
            }
            catch (FormatException ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()." + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + commandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens whatever the local read path box holds; ViewFile skips an empty box.
        /// </summary>
        private void ViewLocal_Click(object sender, RoutedEventArgs e)
        {
            ViewFile(readFileLocal.Text);
        }

        /// <summary>
        /// Converts a read result into HTML in two stages: the local file becomes XML with
        /// ResToSUITEXml, then the XML becomes HTML with an XSL stylesheet, and the HTML is opened
        /// at the end.
        /// </summary>
        private void ResToHtml_Click(object sender, RoutedEventArgs e)
        {
            // Stops early with a message box when the source file is missing, before any output is
            // produced.
            if(!File.Exists(readFileLocal.Text))
            {
                MessageBox.Show(readFileLocal.Text + " can't be found!");
                return;
            }

            ResToSUITEXml resToXml = new ResToSUITEXml();

            // Output names are the remote text plus an extension under tempDirectory; a remote of
            // "a.res" yields tempDirectory + "a.res.xml" and tempDirectory + "a.res.html", so any
            // subfolder in the remote text must already exist there.
            var elberiaResFolder = (tempDirectory + readFileRemote.Text + ".xml");
            var elberiaHtmlFolder = (tempDirectory + readFileRemote.Text + ".html");

            resToXml.Transform_MMIResIni_To_SuiteXML(readFileLocal.Text, elberiaResFolder);

            // The stylesheet is looked up in a databases folder beside the application's base
            // directory. It is checked only after the XML has been written, so a missing
            // stylesheet still leaves that XML file behind.
            var strXslPath = System.AppDomain.CurrentDomain.BaseDirectory + @"..\databases\" + @"HTML_ELBERIA_Combined.xsl";
            if (!File.Exists(strXslPath))
            {
                MessageBox.Show(strXslPath+" can't be found!");
                return;
            }
            // Load compiles the stylesheet; Transform then reads the XML file written above and
            // writes the HTML file.
            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(strXslPath);
            xslt.Transform(elberiaResFolder, elberiaHtmlFolder);

            ViewFile(elberiaHtmlFolder);
        }

        /// <summary>
        /// Starts a process for the given path and neither keeps nor waits on it. The empty-string
        /// check matters because starting with no file name throws.
        /// </summary>
        void ViewFile(string fileName)
        {
            if (fileName.Length > 0)
            {
                Process proc = new Process();
                proc.StartInfo.FileName = fileName;
                proc.Start();
            }
        }


        /// <summary>
        /// The cast relies on this handler being attached only to a ListBox. One selection fills
        /// all four path boxes: both remote boxes get the entry as listed, and both local boxes get
        /// it under tempDirectory.
        /// </summary>
        private void filesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (((ListBox)sender).SelectedIndex != -1)
            {
                var sPath = ((ListBox)sender).SelectedItem.ToString();
                readFileRemote.Text = sPath;
                writeFileRemote.Text = sPath;
                readFileLocal.Text = tempDirectory + sPath;
                writeFileLocal.Text = tempDirectory + sPath;
            }
        }
    }
}

namespace RALNOZA.QRCT.Technologies.MMI.Controls.Common
{
    /// <summary>
    /// Output layout: an error code at position 1, followed by a version string.
    /// </summary>
    internal class ReadAppVersionOut
    {
        [Order(1)]
        public ushort uErrorCode { get; set; }

        [Order(2)]
        public string strAppVersion { get; set; }
    }

    /// <summary>
    /// Output layout: an error code, a one-byte state value and a uint count, in that order.
    /// </summary>
    internal class AppStatusOut
    {
        [Order(1)]
        public ushort uAppStatusErrorCode { get; set; }

        [Order(2)]
        public byte cAppState { get; set; }

        [Order(3)]
        public uint iFailCount { get; set; }
    }

    #region APUtility

    /// <summary>
    /// Input layout: two single-byte values, the type first and then the on/off value.
    /// </summary>
    internal class ApUtilityIn
    {
        [Order(1)]
        public byte nUtilityType { get; set; }

        [Order(2)]
        public byte nUtilityOnOFF { get; set; }
    }

    internal class ApUtilityOut
    {
        [Order(1)]
        public ushort uApUtilityErrorCode { get; set; }
    }

    #endregion

    #region "RunAll()"

    /// <summary>
    /// This output and the other single-field outputs below hold only a ushort error code at
    /// position 1.
    /// </summary>
    internal class RunAllOut
    {
        [Order(1)]
        public ushort uRunAllErrorCode { get; set; }
    }

    #endregion

    #region "ClearAllResults()"

    internal class ClearAllResultsOut
    {
        [Order(1)]
        public ushort uClearAllResErrorCode { get; set; }
    }

    #endregion

    #region "ListFiles"

    internal class FilesListOut
    {
        [Order(1)]
        public ushort uFilesListErrorCode { get; set; }
    }


    #endregion

    #region "ReadFile"

    /// <summary>
    /// Position 1 holds the remote path and position 2 the local path, whatever order the handler
    /// assigns them in.
    /// </summary>
    internal class ReadFileIn
    {
        [Order(1)]
        public string strRemote { get; set; }

        [Order(2)]
        public string strLocalPath { get; set; }
    }

    internal class ReadFileOut
    {
        [Order(1)]
        public ushort uReadFileErrorCode { get; set; }
    }

    #endregion

    #region "WriteFile"

    /// <summary>
    /// Same layout as ReadFileIn: the remote path comes before the local path.
    /// </summary>
    internal class WriteFileIn
    {
        [Order(1)]
        public string strRemote { get; set; }

        [Order(2)]
        public string strLocalPath { get; set; }
    }

    internal class WriteFileOut
    {
        [Order(1)]
        public ushort uWriteFileErrorCode { get; set; }
    }

    #endregion

    #region "EraseAllFiles"

    internal class EraseAllFilesOut
    {
        [Order(1)]
        public ushort uEraseAllFilesErrorCode { get; set; }
    }

    #endregion

    #region "SelectSequenceFile"

    /// <summary>
    /// WriteFile and ReadFile take two strings, but SelectSequenceFile takes just one, the name
    /// copied from the sequence text box.
    /// </summary>
    internal class SelectSequenceFileIn
    {
        [Order(1)]
        public string strSequenceFile { get; set; }
    }

    /// <summary>
    /// Two ushort values: SelectSeq_Click converts the error code and the count to strings for
    /// display, so each can range from 0 to 65535.
    /// </summary>
    internal class SelectSequenceFileOut
    {
        [Order(1)]
        public ushort uSelectSequenceFileErrorCode { get; set; }
        [Order(2)]
        public ushort uTestCount { get; set; }
    }

    #endregion

    #region "SingleTest"

    internal class SingleTestIn
    {
        [Order(1)]
        public string strTestName { get; set; }
    }

    internal class SingleTestOut
    {
        [Order(1)]
        public ushort uSingleTestErrorCode { get; set; }
    }

    #endregion

    #region "SingleTestWithWait"

    /// <summary>
    /// The name comes first, then a ushort, which caps the value at 65535.
    /// </summary>
    internal class SingleTestWithWaitIn
    {
        [Order(1)]
        public string strTestName { get; set; }

        [Order(2)]
        public ushort uTimeOutInS { get; set; }
    }

    /// <summary>
    /// Output layout: a ushort error code, a ulong status and a single byte flag, in that order.
    /// </summary>
    internal class SingleTestWithWaitOut
    {
        [Order(1)]
        public ushort uTestErrorCode { get; set; }
        [Order(2)]
        public ulong nTestStatus { get; set; }

        [Order(3)]
        public byte cTimeOutOccurred { get; set; }
    }

    #endregion

    #region "AppendToRes"
    /// <summary>
    /// Input layout: three strings in the order test name, key and value.
    /// </summary>
    internal class AppendToResIn
    {
        [Order(1)]
        public string strTestName { get; set; }

        [Order(2)]
        public string strKey { get; set; }

        [Order(3)]
        public string strValue { get; set; }
    }

    internal class AppendToResOut
    {
        [Order(1)]
        public ushort uAppendToResErrorCode { get; set; }
    }
    #endregion

    #region "ExitTest"

    /// <summary>
    /// Unlike the other inputs, the numeric ulong flag comes before the name string here.
    /// </summary>
    internal class ExitTestIn
    {
        [Order(1)]
        public ulong nTestFlag { get; set; }

        [Order(2)]
        public string strTestName { get; set; }
    }

    internal class ExitTestOut
    {
        [Order(1)]
        public ushort uExitTestErrorCode { get; set; }
    }

    #endregion

    #region "TestList"

    internal class TestListOut
    {
        [Order(1)]
        public ushort uTestListErrorCode { get; set; }
    }

    #endregion

    #region "SetMode"

    /// <summary>
    /// Input layout: two bytes, the mode first and then the sub-mode.
    /// </summary>
    internal class SetModeIn
    {
        [Order(1)]
        public byte nBootMode { get; set; }

        [Order(2)]
        public byte nSubBootMode { get; set; }
    }

    internal class SetModeOut
    {
        [Order(1)]
        public ushort uSetModeErrorCode { get; set; }
    }

    #endregion

    #region "GetMode"

    /// <summary>
    /// Output layout: an error code followed by four bytes, the current mode and sub-mode and then
    /// the next mode and sub-mode.
    /// </summary>
    internal class GetModeOut
    {
        [Order(1)]
        public ushort uGetModeErrorCode { get; set; }

        [Order(2)]
        public byte cGetModeCurtMode { get; set; }

        [Order(3)]
        public byte cGetModeCurtSubMode { get; set; }

        [Order(4)]
        public byte cGetModeNextMode { get; set; }

        [Order(5)]
        public byte cGetModeNextSubMode { get; set; }
    }

    #endregion

}
