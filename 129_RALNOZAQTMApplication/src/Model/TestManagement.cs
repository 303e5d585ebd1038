using System;
using System.Collections.Generic;
using RALNOZA.QTMApplication;
using RALNOZA.QTMInterface.Business_Objects;

namespace RALNOZA.QTMInterface
{
    /// <summary>
    /// A test case of the test management system: its versions, the newest and the newest approved.
    /// The test management plug-in (a TestCasesPlugin) fills these; the tree view turns a version's
    /// XmlData into a test case folder and its steps into tests.
    /// </summary>
    [Serializable]
    public class TestCaseMaster
    {
        public long Id { get; set; }
        public long DisplayId { get; set; }
        public string Name { get; set; }
        public List<TestCaseVersion> Versions { get; set; } = new List<TestCaseVersion>();
        public TestCaseVersion LatestVersion { get; set; }
        public TestCaseVersion LatestApprovedVersion { get; set; }
    }

    [Serializable]
    public class TestCaseVersion
    {
        public long Id { get; set; }
        public int VersionNumber { get; set; }
        public ApprovalStates ApprovalState { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string Description { get; set; }
        /// <summary>The test case folder as the tree file writes it.</summary>
        public string XmlData { get; set; }
        public TestCaseTypes TestCaseType { get; set; }
        public List<TestCaseStep> Steps { get; set; } = new List<TestCaseStep>();
    }

    /// <summary>A test of a test case: the test DLL and version it runs and its parameters.</summary>
    [Serializable]
    public class TestCaseStep
    {
        public string Name { get; set; }
        public string RealName { get; set; }
        public string DLLPath { get; set; }
        public string DLLVersion { get; set; }
        public bool IsSetup { get; set; }
        public bool IsTearDown { get; set; }
        public List<TestParameter> Parameters { get; set; } = new List<TestParameter>();
    }

    [Serializable]
    public class TestPlanMaster
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public List<TestPlanVersion> Versions { get; set; } = new List<TestPlanVersion>();
        public TestPlanVersion LatestVersion { get; set; }
    }

    [Serializable]
    public class TestPlanVersion
    {
        public long Id { get; set; }
        public string CreatedBy { get; set; }
        public long MasterId { get; set; }
        /// <summary>The test plan (tree file) as XML.</summary>
        public string XmlData { get; set; }
        public List<TestCaseVersion> TestCases { get; set; } = new List<TestCaseVersion>();
        public List<TestCaseMaster> TestCaseMastersToAdd { get; set; } = new List<TestCaseMaster>();
        public DynamicLimitsData DynamicLimits { get; set; }
    }

    /// <summary>The dynamic-limit files a test plan names.</summary>
    [Serializable]
    public class DynamicLimitsData
    {
        public string ExcelFile { get; set; }
        public string XmlFile { get; set; }
        /// <summary>The files' contents, where the files were there.</summary>
        public byte[] ExcelData { get; set; }
        public byte[] XmlData { get; set; }
    }

    /// <summary>Test cases the test management plug-in sends to the tree (after a request or an update).</summary>
    public class GetTestCasesEventArgs : EventArgs
    {
        public GetTestCasesEventArgs(List<TestCaseMaster> testCases, bool forceUpdateOrRevert, bool wasManualUpdateRequest)
        {
            TestCases = testCases;
            ForceUpdateOrRevert = forceUpdateOrRevert;
            WasManualUpdateRequest = wasManualUpdateRequest;
        }

        public List<TestCaseMaster> TestCases { get; private set; }
        public bool ForceUpdateOrRevert { get; private set; }
        public bool WasManualUpdateRequest { get; private set; }
    }

    public delegate void GetTestCasesEventHandler(object sender, GetTestCasesEventArgs e);

    /// <summary>
    /// The base of a test management plug-in: the application asks it for test cases and test plans
    /// and saves plans through it; the plug-in answers through OnGetTestCases and the result callback.
    /// A plug-in overrides the calls its system offers; the base offers none.
    /// </summary>
    public class TestCasesPlugin : BasePlugin
    {
        public event GetTestCasesEventHandler OnGetTestCases;

        /// <summary>Called with the test cases RequestTestCasesByVersionIds asked for.</summary>
        public Action<List<TestCaseMaster>> OnRequestTestCasesByIdResult { get; set; }

        protected void SendTestCases(GetTestCasesEventArgs e)
        {
            if (OnGetTestCases != null)
                OnGetTestCases(this, e);
        }

        public virtual bool CanCreateTestPlan() { return false; }
        public virtual void SaveTestPlan(TestPlanMaster testPlan) { throw new NotSupportedException(Name + " saves no test plans"); }
        public virtual string GetTestCaseServerName() { return ""; }
        public virtual string GetTestCaseDatabaseName() { return ""; }
        public virtual void RequestTestCases(List<TestCaseMaster> testCases, bool forceUpdateOrRevert, bool wasManualUpdateRequest) { }
        public virtual TestCaseMaster GetTestCase(long id, uint version) { return null; }
        public virtual void RequestTestCasesByVersionIds(List<long> testCaseVersionIds) { }
    }
}

namespace RALNOZA.QTMInterface.Business_Objects
{
    /// <summary>A parameter of a test case step, with its defaults and the global variables it gets and sets.</summary>
    [Serializable]
    public class TestParameter
    {
        [Flags]
        public enum Attributes
        {
            DEFAULT = 0,
            EDITRESULT = 1,
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public string Value { get; set; }
        public string DefaultValue { get; set; }
        public bool IsOutput { get; set; }
        public int NoOfElements { get; set; }
        public string UL { get; set; }
        public string LL { get; set; }
        public string DefaultUL { get; set; }
        public string DefaultLL { get; set; }
        public string GVGet { get; set; }
        public string GVSet { get; set; }
        public int AttributeFlags { get; set; }
    }
}
