/*
 * Presents a FolderTest to a property grid as one flat list of settings, with Category,
 * Description and Editor attributes deciding how each row is grouped, explained and edited. It
 * keeps no copies: every getter reads and every setter writes straight through to the wrapped
 * test, so a grid edit changes the test at once. Link-tree and folder rows go to FolderProperties
 * and the general test rows to Properties. Some rows cannot be changed here, either because they
 * have no setter, carry ReadOnly, or have a setter that discards the value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using RALNOZA.QTMApplication.TestConditions;
namespace RALNOZA.QTMApplication
{
     public sealed class LinkedFolderPropView
    {
         /// <summary>
         /// The view's only state; it must not be null, because every accessor dereferences it when
         /// the grid reads or writes a row.
         /// </summary>
         private FolderTest folderTest;

         /// <summary>
         /// Holds a reference rather than a snapshot, so the grid also shows changes made to the
         /// same FolderTest elsewhere.
         /// </summary>
         public LinkedFolderPropView(FolderTest folderTest)
        {
            this.folderTest = folderTest;
        }

         /// <summary>
         /// OpenFileUITypeEditor gives this row a browse button; whatever path it returns, or the
         /// user types, is stored unchanged.
         /// </summary>
         [Category("Linked Tree"), Description("Configuration File Path for link tree. ")]
         [Editor(typeof(OpenFileUITypeEditor), typeof(UITypeEditor))]
         public String ConfigLocation
         {
             get
             {
                 return folderTest.FolderProperties.ConfigLocation;
             }
             set
             {
                 folderTest.FolderProperties.ConfigLocation = value;
             }
         }

         [Description("If True, link tree's data will be stored on different xml file(s)."), Category("Linked Tree")]
         public bool SaveAsNewSession
         {
             get { return folderTest.FolderProperties.SaveAsNewSession; }
             set { folderTest.FolderProperties.SaveAsNewSession = value; }
         }

         /// <summary>
         /// The blank line below does not detach these attributes; all three still apply to
         /// LinkLocation.
         /// </summary>
         [Description("Link Tree's File name.")]
         [Category("Linked Tree")]
         [Editor(typeof(OpenFileUITypeEditor), typeof(UITypeEditor))]

         public String LinkLocation
         {
             get { return folderTest.FolderProperties.LinkLocation; }
             set { folderTest.FolderProperties.LinkLocation = value; }
         }

         /// <summary>
         /// ReadOnly greys the row, and with no setter the value cannot be changed through this
         /// view even from code.
         /// </summary>
         [Description("Link Tree's String ID."), Category("Linked Tree")]
         [ReadOnly(true)]
         public String LinkTreeStringID
         {
             get { return folderTest.FolderProperties.LinkTreeStringID; }
         }

         /// <summary>
         /// Without a setter the grid treats this row as read-only even though it carries no
         /// ReadOnly attribute; the value can only change on FolderProperties itself.
         /// </summary>
         [Description("Link Tree's Registered Machine."), Category("Linked Tree")]
         public String LinkRegisteredMachine
         {
             get { return folderTest.FolderProperties.LinkRegisteredMachine; }
         }

         /// <summary>
         /// Only the flag on FolderProperties is written here; this view does not itself touch the
         /// ToolTest row of the tests inside the folder.
         /// </summary>
         [Category("Settings"), Description("When true, the tests within this folder will set as Tool tests and the tests will run before GoNoGo starts.")]
        public bool IsSetupFolder
        {
            get { return folderTest.FolderProperties.IsSetupFolder; }
            set { folderTest.FolderProperties.IsSetupFolder = value; }
        }

         [Category("Attributes"), Description("Refreshes the Loop values from a file just before starting the Looping")]
         public bool RefreshLoopValuesAtLoopStart
         {
             get { return folderTest.FolderProperties.RefreshLoopValuesAtLoopStart; }
             set { folderTest.FolderProperties.RefreshLoopValuesAtLoopStart = value; }
         }

         /// <summary>
         /// Forwards the flag unchanged; any stored loops on the folder are not altered by setting
         /// it.
         /// </summary>
         [Category("Settings"), Description("Disabling looping runs the folder as if no loops are present.")]
         public bool DisableLooping
         {
             get { return this.folderTest.FolderProperties.DisableLooping; }
             set { this.folderTest.FolderProperties.DisableLooping = value; }
         }

         #region Member functions

         /// <summary>
         /// The rows from here on forward to folderTest.Properties rather than FolderProperties.
         /// </summary>
         [Category("Settings"), Description("Test name used for data collection and display.")]
         public string TestName
         {
             get { return folderTest.Properties.TestName; }
             set { folderTest.Properties.TestName = value; }
         }

         [Description("Additional description about the test."), Category("Settings")]
         public string Description
         {
             get { return folderTest.Properties.Description; }
             set { folderTest.Properties.Description = value; }
         }

         [Description("Comments for the test."), Category("Settings")]
         public string Comment
         {
             get { return folderTest.Properties.Comment; }
             set { folderTest.Properties.Comment = value; }
         }

         /// <summary>
         /// Any int is passed through; zero or negative counts reach Properties as typed, since no
         /// range check is made here.
         /// </summary>
         [Category("Settings"), Description("Specifies the number of times to run the test before it passes. Eg. 2 means the test will run a total of 2 times.")]
         public int RetryCount
         {
             get { return folderTest.Properties.RetryCount; }
             set { folderTest.Properties.RetryCount = value; }
         }

         /// <summary>
         /// Shown with LoopSetupUITypeEditor as its edit button, but see the setter below.
         /// </summary>
         [Category("Settings"),
        Description("Specifies the looping for the test.\nUse Loop setup dialog to edit this property."),
         Editor(typeof(LoopSetupUITypeEditor), typeof(UITypeEditor))]
         public string LoopSetup
         {
             get { return folderTest.Properties.LoopSetup; }
             // Assignments are dropped, so a value the grid passes back, even from the editor,
             // changes nothing here; the row always shows Properties.LoopSetup.
             set { }
         }

        [Category("Settings"),Description("Specifies the pre condition for the test.\nUse Pre Condition dialog to edit this property."),
    Editor(typeof(PreConditionUITypeEditor), typeof(UITypeEditor))]
         public string PreConditionEnabled
         {
             get { return folderTest.Properties.PreConditionEnabled; }
             // Assignments are dropped, as for LoopSetup; the row always shows
             // Properties.PreConditionEnabled.
             set { }
         }

         /// <summary>
         /// An enum row, so the grid offers the BreakPointTypes members as a drop-down.
         /// </summary>
         [Category("Debug"), Description("If enabled, QSPR temporarily stops the test tree at this location.  While a test tree is paused, click Resume Tree to continue.")]
         public BreakPointTypes BreakPoint
         {
             get { return folderTest.Properties.BreakPoint; }
             set { folderTest.Properties.BreakPoint = value; }
         }

         [Category("Debug"), Description("If enabled, debug messages for this test will be logged.")]
         public bool LoggingEnabled
         {
             get { return folderTest.Properties.LoggingEnabled; }
             set { folderTest.Properties.LoggingEnabled = value; }
         }

         [Description("Always return true as test result"), Category("Settings")]
         public bool BookKeeping
         {
             get { return folderTest.Properties.BookKeeping; }
             set { folderTest.Properties.BookKeeping = value; }
         }

         [Category("Attributes"), Description("When true, Empty string parameters will not be logged in data collection")]
         public bool IgnoreEmptyStringParameters
         {
             get { return folderTest.Properties.IgnoreEmptyStringParameters; }
             set { folderTest.Properties.IgnoreEmptyStringParameters = value; }
         }

         [Description("Test runs only from context menu or if branch on error is set on it."), Category("Attributes")]
         public bool ToolTest
         {
             get { return folderTest.Properties.ToolTest; }
             set { folderTest.Properties.ToolTest = value; }
         }

         [Category("Attributes"), Description("Test runs if any test in the tree runs.")]
         public bool TreeMustRun
         {
             get { return folderTest.Properties.TreeMustRun; }
             set { folderTest.Properties.TreeMustRun = value; }
         }

         /// <summary>
         /// An enum row; the chosen StopOnErrorTypes member is written directly to Properties.
         /// </summary>
         [Description("Notifies scheduler what action to be taken when test fails."), Category("Attributes")]
         public StopOnErrorTypes StopOnError
         {
             get { return folderTest.Properties.StopOnError; }
             set { folderTest.Properties.StopOnError = value; }
         }

         [Category("Settings"), Description("The error code string will be set when the test fails. The GoNoGo result will reflect the first error code set during the GoNoGo")]
         public string TestErrorCode
         {
             get { return folderTest.Properties.TestErrorCode; }
             set { folderTest.Properties.TestErrorCode = value; }
         }


         /// <summary>
         /// Browsable(false) hides the row from the grid, but code can still read and set the flag
         /// through this view.
         /// </summary>
         [Browsable(false)]
         public bool SkipWhenLinked
         {
             get { return folderTest.Properties.SkipWhenLinked; }
             set { folderTest.Properties.SkipWhenLinked = value; }
         }

         [Category("Attributes"), Description("If TRUE, the Pass result is verified with the Upper and Lower Limits.")]
         public bool TestResultBasedOnLimits
         {
             get { return folderTest.Properties.TestResultBasedOnLimits; }
             set { folderTest.Properties.TestResultBasedOnLimits = value; }
         }

         [Category("Attributes"), Description("If TRUE, data is collected only if test FAILs.")]
         public bool DataLoggingOnlyOnFailure
         {
             get { return folderTest.Properties.DataLoggingOnlyOnFailure; }
             set { folderTest.Properties.DataLoggingOnlyOnFailure = value; }
         }

         /// <summary>
         /// The value is forwarded unchecked, so negative numbers are not rejected here.
         /// </summary>
         [Category("Settings"), Description("Specifies the length of time in seconds before test times out and is stopped.\nA zero value indicates that test will not time out.")]
         public int TestTimeOut
         {
             get { return folderTest.Properties.TestTimeOut; }
             set { folderTest.Properties.TestTimeOut = value; }
         }

         [Description("Specifies the action to take if the test times out."), Category("Settings")]
         public TimeOutActions TimeOutAction
         {
             get { return folderTest.Properties.TimeOutAction; }
             set { folderTest.Properties.TimeOutAction = value; }
         }

         /// <summary>
         /// FolderMustRun and TreeMustRun are separate flags; setting one here does not change the
         /// other.
         /// </summary>
         [Description("Test runs if any test in its parent folder runs."), Category("Attributes")]
         public bool FolderMustRun
         {
             get { return folderTest.Properties.FolderMustRun; }
             set { folderTest.Properties.FolderMustRun = value; }
         }
         #endregion
    }
}
