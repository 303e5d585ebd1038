/*
 * Holds the settings of a folder node in a test tree: the looping switch, link and config
 * locations with their checksums, the registration identifiers of a linked tree, the pass and
 * error flags, and the setup or cleanup role. Attributes on each property decide what a property
 * grid shows or lets the user edit, and what XML serialization writes. Several inherited members
 * are overridden only to hide them or to pin their value, as NodeType and PostCondition are. Loop
 * conditions in Scenarios are kept in step when a link is renamed or NodeRID is reset to -1.
 * Clone, AsTestCaseTestProperties and Copy each move folder fields into another instance, but each
 * copies a different set.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMConfigSettings;
using System.Windows.Forms;
using System.Reflection;
using RALNOZA.GlobalVariableManager;

namespace RALNOZA.QTMApplication
{
    public class FolderTestProperties : TestProperties
    {
        /// <summary>
        /// NodeType always returns this value, whatever was assigned to it, and writes it as the
        /// NodeType XML attribute.
        /// </summary>
        public const string FOLDER_PROPERTY = "FolderProperty";
        protected bool failed = false;
        protected bool exception = false;

        protected bool disableLooping = false;
        protected bool linkRoot = false;
        protected bool linkConfigLocationEdited = false;
        protected string linkLocation = "";
        /// <summary>
        /// Starts as an empty array, so a read before any assignment gets a zero-length array
        /// rather than null.
        /// </summary>
        protected byte[] linkChecksum = new byte[0];
        protected string configLocation = "";

        protected bool saveAsNewSession = true; 
        protected string linkSiteTreeID = "";
        protected string linkSiteKey = "";
        protected string linkRegisteredMachine = "";
        protected string linkTreeStringID = "";
        /// <summary>
        /// Starts at -1, the same value declared as the DefaultValue of LinkTreeID.
        /// </summary>
        protected long linkTreeID = -1;

        protected byte[] configChecksum = new byte[0];

        private bool folderForTestLoop = false;
        #region Constructors and destructors


        public FolderTestProperties() : base() { }

        public FolderTestProperties(Object ParamColl)
            : base()
        {
        }
        #endregion

        /// <summary>
        /// Overridden only to hide RealName from the property grid; reads and writes go straight to
        /// the base property.
        /// </summary>
        [Browsable(false)]
        public override String RealName
        {
            get
            {
                return base.RealName;
            }
            set
            {
                base.RealName = value;
            }
        }

        [Browsable(false)]
        public bool FolderForTestLoop
        {
            get
            {
                return folderForTestLoop;
            }
            set
            {
                folderForTestLoop = value;
            }
        }

        /// <summary>
        /// Virtual so that RootTestProperties can pin it to false for the root node.
        /// </summary>
        [DefaultValue(false)]
        [Category("Settings")]
        [Description("Disabling looping runs the folder as if no loops are present.")]
        public virtual bool DisableLooping
        {
            get { return disableLooping; }
            set { disableLooping = value; }
        }

        // <summary>
        //         ''' Change the TestIndex of the Loop Conditions that reference this test
        //         ''' </summary>
        //         ''' <param name="oldTestIndex">Old Test Index</param>
        //         ''' <param name="newTestIndex">new Test Index</param>
        public void ChangeLoopConditionTestIndex(String oldTestIndex, String newTestIndex)
        {
            TraceMessage.Write(this.ToString(), "ChangeLoopConditionTestIndex", TraceMessageType.Trace);
            try
            {
                // Compares with exact, case-sensitive string equality, so only conditions whose
                // TestIndex matches oldTestIndex exactly are retargeted.
                foreach (LoopCondition loop in Scenarios.LoopConditions)
                {
                    if (loop.TestIndex == oldTestIndex)
                    {
                        loop.TestIndex = newTestIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a null Scenarios, is only traced; conditions already
                // changed before the failure stay changed.
                TraceMessage.Write(this.ToString(), "ChangeLoopConditionTestIndex " + ex.Message, TraceMessageType.Exception);
            }
        }

        // <summary>
        //         ''' Rename the test link and any loop references
        //         ''' </summary>
        //         ''' <param name="oldLink">OldLink</param>
        //         ''' <param name="newLink">NewLink</param>
        public override void RenameLoopLink(String oldLink, String newLink)
        {
            // The base rename runs first; loop conditions are then moved to the new link so they
            // don't keep pointing at the old name.
            base.RenameLoopLink(oldLink, newLink);

            //Change the loop conditions
            ChangeLoopConditionTestIndex(oldLink, newLink);
        }

        /// <summary>
        /// Returns true once any ';'-separated part of the scenario descriptions is non-blank. For
        /// example, " ; A ;" splits into " ", " A " and "", and " A " trims to "A", so the result
        /// is true; ";;" gives false.
        /// </summary>
        public bool HasValidLoopDescription()
        {
            try
            {
                String[] descriptions = Scenarios.DescriptionsAsString.Trim().Split(';');
                foreach (String description in descriptions)
                {
                    if (description.Trim() != "")
                    {
                        return true;
                    }
                }
            }
            catch
            {
                // Any exception, such as a null Scenarios or description string, is treated as a
                // valid description.
                return true;
            }
            return false;
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [ReadOnly(false)]
        public bool LinkRoot
        {
            get
            { return linkRoot; }
            set
            { linkRoot = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public byte[] LinkChecksum
        {
            // The getter hands out the stored array itself, so a caller that changes its bytes
            // changes this object's checksum.
            get { return linkChecksum; }
            set { linkChecksum = value; }
        }

        [ReadOnly(false)]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool Failed
        {
            get { return failed; }
            set { failed = value; }
        }

        [ReadOnly(false)]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool Exception
        {
            get { return this.exception; }
            set { this.exception = value; }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        public override string BranchOnError
        {
            get { return base.BranchOnError; }
            set { base.BranchOnError = value; }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        [DefaultValue(false)]
        public override bool TreatExceptionAsError
        {
            get { return base.TreatExceptionAsError; }
            set { base.TreatExceptionAsError = value; }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [ReadOnly(false)]
        public String LinkLocation
        {
            get
            { return linkLocation; }
            set
            { linkLocation = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public string ConfigLocation
        {
            get { return configLocation; }
            set { configLocation = value; }
        }

        [ReadOnly(false)]
        [DefaultValue(true)]
        [Browsable(false)]
        public Boolean SaveAsNewSession
        {
            get { return saveAsNewSession; }
            set { saveAsNewSession = value; }

        }

        [ReadOnly(false)]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool LinkConfigLocationEdited
        {
            get { return linkConfigLocationEdited; }
            set { linkConfigLocationEdited = value; }
        }


        [DefaultValue("")]
        [Browsable(false)]
        [ReadOnly(false)]
        public string LinkSiteTreeID
        {
            get { return linkSiteTreeID; }
            set { linkSiteTreeID = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(-1)]
        public long LinkTreeID
        {
            get { return linkTreeID; }
            set { linkTreeID = value; }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [ReadOnly(false)]
        public string LinkRegisteredMachine
        {
            get { return linkRegisteredMachine; }
            set { linkRegisteredMachine = value; }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [ReadOnly(false)]
        public string LinkSiteKey
        {
            get { return linkSiteKey; }
            set { linkSiteKey = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue("")]
        public string LinkTreeStringID
        {
            get { return linkTreeStringID; }
            set { linkTreeStringID = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public byte[] ConfigChecksum
        {
            get { return configChecksum; }
            set { configChecksum = value; }
        }

        [ReadOnly(false)]
        public override long NodeRID
        {
            get
            {
                return base.NodeRID;
            }
            set
            {
                base.NodeRID = value;
                // Resetting the node ID to -1 also resets every loop condition's ScenarioID to -1.
                // A null Scenarios is skipped so the assignment can't throw.
                if(value == -1 && Scenarios != null)
                {
                    foreach (LoopCondition loop in Scenarios.LoopConditions)
                    {
                        loop.ScenarioID = -1;
                    }
                }

            }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        public override string TargetName
        {
            // Reads and writes the inherited targetName field directly and bypasses the base
            // property's accessors.
            get
            {
                return targetName;
            }
            set
            {
                targetName = value;
            }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        [XmlIgnore]
        public override string PostConditionAction
        {
            get
            {
                return base.PostConditionAction;
            }
            set
            {
                base.PostConditionAction = value;
            }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        [XmlIgnore]
        public override RALNOZA.QTMApplication.TestConditions.ConditionMgr PostCondition
        {
            // Folders have no post-condition: the getter always returns null and the setter
            // discards its value.
            get
            {
                return null; ;
            }
            set
            { }
        }

        [XmlAttribute("NodeType")]
        [ReadOnly(false)]
        [Browsable(false)]
        public override String NodeType
        {
            get
            {
                return FOLDER_PROPERTY;
            }
            set
            {
                // The setter still stores the value in the base, but the getter above ignores it.
                base.NodeType = value;
            }
        }

        [DefaultValue(false)]
        [ReadOnly(false)]
        [Category("Setup & Cleanup")]
        [Description("When true, the tests within this folder will set as Tool tests and the tests will run before GoNoGo starts.")]
        public virtual bool IsSetupFolder
        {
            get { return setupFolder; }
            set {
                // Setup and cleanup are mutually exclusive: setting true while IsCleanupFolder is
                // true is ignored. Turning setup on also sets ToolTest; turning it off leaves
                // ToolTest unchanged.
                if (IsCleanupFolder && value)
                    return;

                setupFolder = value;

                if (setupFolder)
                    this.ToolTest = true;
            }
        }

        [DefaultValue(false)]
        [ReadOnly(false)]
        [Category("Setup & Cleanup")]
        [Description("When true, the tests within this folder will not write to the logs or affect the test result.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual bool IsCleanupFolder
        {
            get { return cleanupFolder; }
            set
            {
                // Setting true while IsSetupFolder is true is ignored. Any other value goes on to
                // toggle whether WaitForLogTimeout can be edited.
                if (IsSetupFolder && value)
                    return;

                cleanupFolder = value;

                //Make the WaitForLogTimeout property read-only unless this is a cleanup folder
                System.ComponentModel.PropertyDescriptor descriptor = TypeDescriptor.GetProperties(GetType())["WaitForLogTimeout"];
                ReadOnlyAttribute attribute = (ReadOnlyAttribute)descriptor.Attributes[typeof(ReadOnlyAttribute)];
                FieldInfo fieldToChange = attribute.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic |
                                                                System.Reflection.BindingFlags.Instance);
                // Being a cleanup folder makes WaitForLogTimeout editable, and any other value
                // makes it read-only again.
                fieldToChange.SetValue(attribute, !cleanupFolder);
            }
        }

        private bool setupFolder = false;
        private bool cleanupFolder = false;

        /// <summary>
        /// Read-only at first, and editable only after the IsCleanupFolder setter clears the flag.
        /// </summary>
        [DefaultValue(60f)]
        [ReadOnly(true)]
        [Category("Setup & Cleanup")]
        [Description("Maximum amount of time in seconds the cleanup folder will wait for the XmlForDB plugin logs to be written.\n(REQUIRES IsCleanupFolder=TRUE)")]
        public virtual Single WaitForLogTimeout
        {
            get { return waitForLogTimeout; }
            set { waitForLogTimeout = value; }
        }
        /// <summary>
        /// Starts at 60, the same value as the DefaultValue of 60.
        /// </summary>
        private Single waitForLogTimeout = 60;

        #region Cloning
        /// <summary>
        /// Copies eight folder fields, deep-clones loopScenario, then lets base.Copy fill the
        /// inherited state. The five link registration fields are not copied here, and both
        /// checksum arrays end up shared with the source.
        /// </summary>
        public override TestProperties Clone()
        {
            FolderTestProperties to = new FolderTestProperties();
            to.disableLooping = disableLooping;
            to.linkLocation = linkLocation;
            to.linkRoot = linkRoot;
            to.linkChecksum = linkChecksum;
            to.linkConfigLocationEdited = linkConfigLocationEdited;
            to.configLocation = configLocation;
            to.configChecksum = configChecksum;
            to.saveAsNewSession = saveAsNewSession;

            // Cloning the loop scenario lets the copy's loop settings change without altering the
            // source's.
            if (loopScenario != null)
            {
                to.loopScenario = loopScenario.Clone();
            }
            base.Copy(to);
            return to;
        }

        /// <summary>
        /// Moves the same folder fields into a new TestCaseTestProperties but never calls
        /// base.Copy, so the new object keeps its own defaults for every inherited property.
        /// </summary>
        public TestCaseTestProperties AsTestCaseTestProperties()
        {
            TestCaseTestProperties to = new TestCaseTestProperties();
            to.disableLooping = disableLooping;
            to.linkLocation = linkLocation;
            to.linkRoot = linkRoot;
            to.linkChecksum = linkChecksum;
            to.linkConfigLocationEdited = linkConfigLocationEdited;
            to.configLocation = configLocation;
            to.configChecksum = configChecksum;
            to.saveAsNewSession = saveAsNewSession;

            if (loopScenario != null)
            {
                to.loopScenario = loopScenario.Clone();
            }
            return to;
        }

        /// <summary>
        /// The widest of the three copies: it adds the site key, tree IDs and registered machine,
        /// runs base.Copy, and returns the same newProp the caller passed in.
        /// </summary>
        public TestProperties Copy(FolderTestProperties newProp)
        {
            newProp.disableLooping = disableLooping;
            newProp.linkLocation = linkLocation;
            newProp.linkRoot = linkRoot;
            newProp.linkChecksum = linkChecksum;
            newProp.configLocation = configLocation;
            newProp.configChecksum = configChecksum;
            newProp.linkConfigLocationEdited = linkConfigLocationEdited;
            newProp.saveAsNewSession = saveAsNewSession;
            newProp.linkSiteKey = linkSiteKey;
            newProp.linkSiteTreeID = linkSiteTreeID;
            newProp.linkTreeID = linkTreeID;
            newProp.linkTreeStringID = linkTreeStringID;
            newProp.linkRegisteredMachine = linkRegisteredMachine;

            if (loopScenario != null)
            {
                newProp.loopScenario = loopScenario.Clone();
            }
            
            base.Copy(newProp);
            return newProp;

        }
        #endregion
    }
}
