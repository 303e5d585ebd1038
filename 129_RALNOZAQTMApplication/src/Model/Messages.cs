using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// A message from a running test or folder to the application (QTM's message queue, the status
    /// bar, the plug-ins): QTM.GetMsgDataFromTestMsg copies it into the plug-ins' MsgData.
    /// </summary>
    public class TestMessage
    {
        /// <summary>The test's name or full path.</summary>
        public string Message = "";
        public TestResult Result;
        /// <summary>The test's parameters and results (object[,]) or other details.</summary>
        public object Object;
        public string TestIndex = "";
        public Int64 NodeRID;
        public int UnitIndex;
        public string SerialNumber = "";
        public string ErrorCode = "";
        public bool IsLinkedRoot;
        public long TestCaseID = -1;
        public long TestCaseRefID = -1;
        public string TestCaseName = "";
        public string BlockedCRNumber = "";
        public bool DoNotSendToPlugins;
        public string TestPathInTree = "";
        public TestResultDetails ResultDetails;
        public bool IsApprovedTestPlan;
        public string RealName = "";
        public string ContainerInfo = "";
    }

    /// <summary>The plug-ins' settings saved with the workspace: the tree windows' and the result windows'.</summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(ConfigInfo))]
    public class PluginConfig
    {
        public ArrayList AllConfig = new ArrayList();
        public ArrayList TestResultsConfig = new ArrayList();
    }

    /// <summary>
    /// What a test tree file keeps beside its tests: its version, the global variables it uses and the
    /// parameters whose data logging is switched on or off for the whole tree.
    /// </summary>
    [Serializable]
    public class TestTreeInfo
    {
        public double TestTreeVersion;
        public GlobalVariables QGlobalVariables;
        public ArrayList GlobalIncludeList = new ArrayList();
        public ArrayList GlobalExcludeList = new ArrayList();

        public void IncludeLoggingGlobally(string parameterName)
        {
            GlobalExcludeList.Remove(parameterName);
            if (!GlobalIncludeList.Contains(parameterName))
                GlobalIncludeList.Add(parameterName);
        }

        public void ExcludeLoggingGlobally(string parameterName)
        {
            GlobalIncludeList.Remove(parameterName);
            if (!GlobalExcludeList.Contains(parameterName))
                GlobalExcludeList.Add(parameterName);
        }
    }

    /// <summary>The global variables a tree was saved with (by name).</summary>
    [Serializable]
    public class GlobalVariables
    {
        public List<GlobalVariable> QGlobalVariable = new List<GlobalVariable>();

        public GlobalVariables()
        {
        }

        public GlobalVariables(ArrayList names)
        {
            foreach (string name in names)
                QGlobalVariable.Add(new GlobalVariable { Name = name });
        }
    }

    [Serializable]
    public class GlobalVariable
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Name = "";
    }

    /// <summary>
    /// A test tree file (.xtt): the root test with its tree, the tree's info, the registry of its
    /// test containers, the plug-in and debug-window settings and the workspace's data-logging settings.
    /// </summary>
    [Serializable]
    public class SerializeComponents
    {
        public RootTest theRootTest = new RootTest();
        public TestTreeInfo theTestTreeInfo = new TestTreeInfo();
        public RALNOZA.QTMApplication.Registry.QTMRegistry theRegistry;
        public PluginConfig thePlugInConfig = new PluginConfig();
        public RALNOZA.QsprShared.Config.WorkspaceConfig WConfig = new RALNOZA.QsprShared.Config.WorkspaceConfig();
        public List<DebugWinColl.DockConfig> DebugConfig = new List<DebugWinColl.DockConfig>();
    }

    public enum ParameterState
    {
        DontCare = 0,
        IncludeGlobally,
        ExcludeGlobally,
    }

    /// <summary>A parameter changed in the parameter view: which one, its logging state, what changed
    /// (the column's caption) and whether the change goes to every test below the folder.</summary>
    public class ParameterChangeEventArgs : EventArgs
    {
        public ParameterChangeEventArgs(ParameterCls parameter, ParameterState state, string cause, bool updateChangesToAll)
        {
            Parameter = parameter;
            State = state;
            Cause = cause;
            UpdateChangesToAll = updateChangesToAll;
        }

        public ParameterCls Parameter { get; private set; }
        public ParameterState State { get; private set; }
        public string Cause { get; private set; }
        public bool UpdateChangesToAll { get; private set; }
    }

    public enum SuiteValueType
    {
        OutputParam = 0,
        LoopCondition,
    }

    /// <summary>A suite value (an output parameter or a loop condition of a test) kept in a global variable.</summary>
    [Serializable]
    public class SuiteParamGV
    {
        public SuiteValueType Type;
        public string TestName = "";
        public string ParameterName = "";
        public string GlobalVariableName = "";
    }

    /// <summary>The notes of the selected test, edited in a text box; a change is reported to the tree.</summary>
    public class TTDNotes : UserControl
    {
        public delegate void OnNotesChangedDelegate(string newNotes);
        public event OnNotesChangedDelegate OnNotesChanged;

        private readonly TextBox notesBox = new TextBox();
        private BaseTest currentNode;
        private bool loading;

        public TTDNotes()
        {
            notesBox.Multiline = true;
            notesBox.ScrollBars = ScrollBars.Vertical;
            notesBox.Dock = DockStyle.Fill;
            notesBox.TextChanged += delegate
            {
                if (!loading && OnNotesChanged != null)
                    OnNotesChanged(notesBox.Text);
            };
            Controls.Add(notesBox);
        }

        public BaseTest CurrentNode
        {
            get { return currentNode; }
            set
            {
                currentNode = value;
                loading = true;
                notesBox.Text = value == null ? "" : value.Properties.Notes;
                loading = false;
            }
        }
    }
}

namespace RALNOZA.QTMApplication.Registry
{
    /// <summary>A test of a registered container (a DLL, a script): its name, where it is and its parameters.</summary>
    [Serializable]
    public class QTMTest
    {
        public QTMTest()
        {
        }

        public QTMTest(string name)
        {
            Name = name;
        }

        public QTMTest(string name, string containerName, string targetName)
        {
            Name = name;
            ContainerName = containerName;
            TargetName = targetName;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Name { get; set; } = "";
        public string ContainerName { get; set; } = "";
        public string TargetName { get; set; } = "";
        [System.Xml.Serialization.XmlIgnore]
        public ParameterCollection Parameters { get; set; }
        /// <summary>True until the container's first load has given the test its parameters.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ContainerLoadedFirstTime { get; set; } = true;
    }

    /// <summary>A node of the registry browser: a container or one of its tests, with its children.</summary>
    public class QTMTestContainerItem
    {
        public QTMTestContainerItem(string key, string text, string imageUri, QTMTestContainer container)
        {
            Key = key;
            Text = text;
            ImageUri = imageUri;
            Container = container;
        }

        public QTMTestContainerItem(string key, string text, string imageUri, QTMTest test, QTMTestContainer container)
            : this(key, text, imageUri, container)
        {
            Test = test;
        }

        public string Key { get; private set; }
        public string Text { get; private set; }
        public string ImageUri { get; private set; }
        public QTMTest Test { get; private set; }
        public QTMTestContainer Container { get; private set; }
        public bool Expanded { get; set; }
        public List<QTMTestContainerItem> Items { get; } = new List<QTMTestContainerItem>();
    }
}

namespace RALNOZA.QTMApplication
{
    /// <summary>The editing state of a tree node (a test, a registry container): renaming keeps the old name to go back to.</summary>
    public class TestUserInterfaceProperties
    {
        public bool IsInEditMode { get; set; }
        public string BackColor { get; set; }
        public string OriginalTestNameBeforeEdit { get; set; } = "";
        public string EditName { get; set; } = "";
        public bool Expanded { get; set; }
        /// <summary>Whether the node shows (a test case's single step may be hidden).</summary>
        public bool Visible { get; set; } = true;
        public System.Collections.Generic.List<RALNOZA.QTMApplication.Registry.QTMTestContainerItem> Items { get; } = new System.Collections.Generic.List<RALNOZA.QTMApplication.Registry.QTMTestContainerItem>();
    }
}
