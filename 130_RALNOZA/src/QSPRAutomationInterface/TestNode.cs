using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.IO;
using System.Runtime.InteropServices;
using RALNOZA.QTMInterface;
using RALNOZA.QSPRAutomation.Internal;
using RALNOZA.QSPRAutomation;

namespace RALNOZA.QSPRAutomationInterface
{
    /// <summary>
    /// COM-creatable node object. With ClassInterfaceType.None, COM clients see only the members
    /// declared on ITestNode, so a public method added here but not to that interface stays hidden
    /// from scripts.
    /// </summary>
    [ProgId("QSPR3.TestNode")]
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class TestNode : ITestNode
    {
    
        #region ALL INTERNAL

    /// <summary>
    /// Every node returned by this class is wired through this method, and every node built here
    /// shares the same instance. All error flagging goes through qsprInstance, so a node whose
    /// instance was never set cannot even report its own invalid state.
    /// </summary>
    internal void SetAutomationObject(QSPRInstance qsprinstance)
    {
      qsprInstance = qsprinstance;
    }
    [ComVisible(false)]
    QSPRInstance qsprInstance;
    [ComVisible(false)]
    XTTDocument xttDoc;
    /// <summary>
    /// This is set when a node is created, and child nodes copy the same reference. IsValid checks
    /// this reference together with qsprInstance.
    /// </summary>
    internal XTTDocument XttDocument
    {
      set { xttDoc = value; }
      get { return xttDoc; }
    }
    [ComVisible(false)]
    string testIndex;
    /// <summary>
    /// Identifies this node inside the shared document, and every forwarded call passes it on. Some
    /// methods reject only null; the condition, property and export methods also reject an empty
    /// string.
    /// </summary>
    internal string TestIndex
    {
      set { testIndex = value; }
      get { return testIndex; }
    }
    #endregion //InternalMembers

    /// <summary>
    /// Add test to end of the folder (Add Child Last).
    /// </summary>
    /// <param name="realName">Real name for the test to add (must be full path for ad-hoc tests).</param>
    /// <param name="newTestName">New test name, not visible.</param>
    /// <returns>TestNode object of the test added.</returns>
    public TestNode AddTest(string realName, string newTestName)
    {
      // Each guard follows the same contract: it records the message in both lastCallInfo and
      // lastError, raises the shared error flag, and returns null or 0. Success returns the new
      // node or 1 and leaves lastError as it was.
      if (testIndex == null)
      {
        lastCallInfo = "TestNode object is not valid. The index of the node is null.";
        lastError = "TestNode object is not valid. The index of the node is null.";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      if (string.IsNullOrEmpty(realName))
      {
        lastCallInfo = "AddTest called with invalid first argument. RealName can't be null or empty";
        lastError = "AddTest called with invalid first argument. RealName can't be null or empty";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      // Empty is allowed here, unlike realName. Only null is rejected.
      if (newTestName == null)
      {
        lastCallInfo = "AddTest called with invalid third argument. NewTestName can't be null";
        lastError = "AddTest called with invalid third argument. NewTestName can't be null";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      // lastCallInfo is overwritten only after all checks pass, so after a rejected call it holds
      // the rejection message instead.
      lastCallInfo = "AddTest(" + realName + ", " + newTestName + ")";

      string newIndex;
      // The fixed position 3 means add as the last child, the same as AddTestAtPosition(realName,
      // newTestName, 3).
      newIndex = qsprInstance.AddTest(realName, newTestName, testIndex, 3);
      // A null index from the instance means the add did not happen. A non-null index becomes a
      // new node that shares this node's document and instance but has its own lastError and
      // lastCallInfo.
      if (newIndex != null)
      {
        TestNode test;
        // The returned node starts with lastError "No Error", so errors from later calls on it
        // must be read from that node, not from this one.
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = newIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      lastError = "AddTest failed";
      qsprInstance.SetErrorsExist(1);
      return null;
    }

    /// <summary>
    /// Create new test.
    /// </summary>
    /// <param name="realName">Real name for the test to add (must be full path for ad-hoc tests).</param>
    /// <param name="newTestName">New test name, not visible.</param>
    /// <param name="position">Valid argument values are 0, 1, 2 and 3 which represent AddSibelingPrevious, AddSibelingNext, AddChildFirst and AddChildLast.</param>
    public TestNode AddTestAtPosition(string realName, string newTestName, int position)
    {
      if (testIndex == null)
      {
        lastCallInfo = "TestNode object is not valid. The index of the node is null.";
        lastError = "TestNode object is not valid. The index of the node is null.";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      if (string.IsNullOrEmpty(realName))
      {
        lastCallInfo = "AddTestAtPosition called with invalid first argument. RealName can't be null or empty";
        lastError = "AddTestAtPosition called with invalid first argument. RealName can't be null or empty";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      if (newTestName == null)
      {
        lastCallInfo = "AddTestAtPosition called with invalid second argument. NewTestName can't be null";
        lastError = "AddTestAtPosition called with invalid second argument. NewTestName can't be null";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      // Positions 0 to 3 map, in order, to previous sibling, next sibling, first child and last
      // child, relative to this node.
      if (position < 0 || position > 3)
      {
        lastCallInfo = "AddTestAtPosition called with invalid third argument. Position must be an integer value in the range 0-3";
        lastError = "AddTestAtPosition called with invalid third argument. Position must be an integer value in the range 0-3";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      lastCallInfo = "AddTestAtPosition(" + realName + ", " + newTestName + ", " + position + ")";

      string newIndex;
      newIndex = qsprInstance.AddTest(realName, newTestName, testIndex, position);
      if (newIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = newIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      lastError = "AddTestAtPosition failed";
      qsprInstance.SetErrorsExist(1);
      return null;
    }
    

    
    /// <summary>
    /// Copy a test or folder from one location to another.
    /// </summary>
    /// <param name="DestinationFolder">Destination folder - e.g. "Folder2\Folder3"</param>
    /// <param name="newTestName">New name - e.g. "UpdatedName"</param>
    /// <param name="position">Valid argument values are 1 and 2 which represent AddSibelingNext and AddChildLast.</param>
    public TestNode CopyTest(string DestinationFolder, string newTestName, int position)
    {
      if (testIndex == null)
      {
        lastCallInfo = "TestNode object is not valid. The index of the node is null.";
        lastError = "TestNode object is not valid. The index of the node is null.";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      // An empty DestinationFolder passes this check; only null is rejected.
      if (DestinationFolder == null)
      {
        lastCallInfo = "CopyTest called with invalid first argument. DestinationFolder can't be null";
        lastError = "CopyTest called with invalid first argument. DestinationFolder can't be null";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      if (newTestName == null)
      {
        lastCallInfo = "CopyTest called with invalid second argument. NewTestName can't be null";
        lastError = "CopyTest called with invalid second argument. NewTestName can't be null";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      // Only 1 (next sibling) and 2 (last child) are accepted here, a narrower range than
      // AddTestAtPosition allows.
      if (position < 1 || position > 2)
      {
        lastCallInfo = "CopyTest called with invalid third argument. Position must be an integer value in the range 1-2";
        lastError = "CopyTest called with invalid third argument. Position must be an integer value in the range 1-2";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      lastCallInfo = "CopyTest(" + DestinationFolder + ", " + newTestName + ", " + position + ")";

      string newIndex;
      // This node is the source of the copy. The returned node wraps the copy's index, not this
      // node's.
      newIndex = qsprInstance.CopyTest(DestinationFolder, newTestName, testIndex, position);
      if (newIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = newIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      lastError = "CopyTest failed";
      qsprInstance.SetErrorsExist(1);
      return null;
    }
     
    
    /// <summary>
    /// Create a new parameter condition that will be applied before the test is executed.
    /// </summary>
    /// <param name="conditionName">Condition name</param>
    /// <param name="testName">Test name</param>
    /// <param name="paramName">Parameter name</param>
    /// <param name="conditionSign">Valid argument values are 0, 1, 2, 3, 4, and 5 which represent the comparison signs =,>,>=,<,<=,!= repectively.</param>
    /// <param name="valueType">Valid argument values are 0, 1, 2, 3 which represent the following: enter a value manually, use a global value, copy a parameter from the previously run test, copy a parameter from another test.</param>
    /// <param name="value">The typed numerical value, global name, test param name or test name.</param>
    public int CreatePreConditionOnTestParam(string conditionName, string testName, string paramName, int conditionSign, int valueType, object value)
    {
      // From here on, guards reject an empty index as well as null, which is stricter than the
      // add, copy and navigation methods.
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(conditionName))
      {
        lastCallInfo = "CreatePreConditionOnTestParam called with invalid conditionName. This argument cannot be null or empty.";
        lastError = "CreatePreConditionOnTestParam called with invalid conditionName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(testName))
      {
        lastCallInfo = "CreatePreConditionOnTestParam called with invalid testName. This argument cannot be null or empty.";
        lastError = "CreatePreConditionOnTestParam called with invalid testName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(paramName))
      {
        lastCallInfo = "CreatePreConditionOnTestParam called with invalid paramName. This argument cannot be null or empty.";
        lastError = "CreatePreConditionOnTestParam called with invalid paramName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // Signs 0 to 5 stand for =, >, >=, <, <=, != in that order. A value of 6 or -1 is rejected
      // before any change is made.
      if (conditionSign < 0 || conditionSign > 5)
      {
        lastCallInfo = "CreatePreConditionOnTestParam called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        lastError = "CreatePreConditionOnTestParam called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (valueType < 0 || valueType > 3)
      {
        lastCallInfo = "CreatePreConditionOnTestParam called with invalid valueType. This argument must be an integer value in the range 0-3.";
        lastError = "CreatePreConditionOnTestParam called with invalid valueType. This argument must be an integer value in the range 0-3.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // With a typed value (0) only null is refused, so an empty string passes. With a global (1)
      // the text form must also be non-empty. Types 2 and 3 get no value check here and are passed
      // on as given.
      if(valueType == 0)
      {
          if(value == null)
          {
            // The message text mentions a range, but the only condition tested is null.
            lastCallInfo = "CreatePreConditionOnTestParam called with invalid value. This argument must be an integer value in the range 0-2.";
            lastError = "CreatePreConditionOnTestParam called with invalid value. This argument must be an integer value in the range 0-2.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      else if(valueType == 1)
      {
          if(value == null || string.IsNullOrEmpty(value.ToString()))
          {
            lastCallInfo = "CreatePreConditionOnTestParam called with invalid value. This argument cannot be null or empty.";
            lastError = "CreatePreConditionOnTestParam called with invalid value. This argument cannot be null or empty.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      lastCallInfo = "CreatePreConditionOnTestParam(" + conditionName + ", " + testName + ", " + paramName + ", " + conditionSign + ", " + valueType + ", " + value +")";
      // The second argument 0 marks a pre condition. The named test is the one whose parameter is
      // compared, while testIndex is the node that owns the condition.
      if (qsprInstance.CreateConditionOnTestParam(conditionName, 0, testName, testIndex, paramName, conditionSign, valueType, value))
      {
          return 1;
      }
      lastError = "CreatePreConditionOnTestParam failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }


    /// <summary>
    /// Create a new parameter condition that will be applied after the test is executed.
    /// </summary>
    /// <param name="conditionName">Condition name.</param>
    /// <param name="paramName">Parameter name.</param>
    /// <param name="conditionSign">Valid argument values are 0, 1, 2, 3, 4, and 5 which represent the comparison signs =,>,>=,<,<=,!= repectively.</param>
    /// <param name="valueType">Valid argument values are 0, 1, 2, 3 which represent the following: enter a value manually, use a global value, copy a parameter from the previously run test, copy a parameter from another test.</param>
    /// <param name="value">The typed numerical value, global name, test param name or test name.</param>
    public int CreatePostConditionOnTestParam(string conditionName, string paramName, int conditionSign, int valueType, object value)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(conditionName))
      {
        lastCallInfo = "CreatePostConditionOnTestParam called with invalid conditionName. This argument cannot be null or empty.";
        lastError = "CreatePostConditionOnTestParam called with invalid conditionName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(paramName))
      {
        lastCallInfo = "CreatePostConditionOnTestParam called with invalid paramName. This argument cannot be null or empty.";
        lastError = "CreatePostConditionOnTestParam called with invalid paramName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (conditionSign < 0 || conditionSign > 5)
      {
        lastCallInfo = "CreatePostConditionOnTestParam called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        lastError = "CreatePostConditionOnTestParam called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (valueType < 0 || valueType > 3)
      {
        lastCallInfo = "CreatePostConditionOnTestParam called with invalid valueType. This argument must be an integer value in the range 0-3.";
        lastError = "CreatePostConditionOnTestParam called with invalid valueType. This argument must be an integer value in the range 0-3.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if(valueType == 0)
      {
          if(value == null)
          {
            lastCallInfo = "CreatePostConditionOnTestParam called with invalid value. This argument must be an integer value in the range 0-2.";
            lastError = "CreatePostConditionOnTestParam called with invalid value. This argument must be an integer value in the range 0-2.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      else if(valueType == 1)
      {
          if(value == null || string.IsNullOrEmpty(value.ToString()))
          {
            lastCallInfo = "CreatePostConditionOnTestParam called with invalid value. This argument cannot be null or empty.";
            lastError = "CreatePostConditionOnTestParam called with invalid value. This argument cannot be null or empty.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      lastCallInfo = "CreatePostConditionOnTestParam(" + conditionName + ", " + paramName + ", " + conditionSign + ", " + valueType + ", " + value + ")";
      // The second argument 1 marks a post condition. No other test is named, so null goes in
      // place of testName and the parameter is read from this node.
      if (qsprInstance.CreateConditionOnTestParam(conditionName, 1, null, testIndex, paramName, conditionSign, valueType, value))
      {
        return 1;
      }
      lastError = "CreatePostConditionOnTestParam failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
    

    /// <summary>
    /// Create a new test result condition that will be applied before the test is executed.
    /// </summary>
    /// <param name="conditionName">Condition name.</param>
    /// <param name="testName">Test name.</param>
    /// <param name="testResult">Valid argument values are 0 and 1 which represent Non-Binary and Binary.</param>
    public int CreatePreConditionOnTestResult(string conditionName, string testName, int testResult)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(conditionName))
      {
        lastCallInfo = "CreatePreConditionOnTestResult called with invalid conditionName. This argument cannot be null or empty.";
        lastError = "CreatePreConditionOnTestResult called with invalid conditionName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(testName))
      {
        lastCallInfo = "CreatePreConditionOnTestResult called with invalid testName. This argument cannot be null or empty.";
        lastError = "CreatePreConditionOnTestResult called with invalid testName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // 0 means non-binary and 1 means binary. Any other value, such as 2, is rejected.
      if (testResult != 0 && testResult != 1)
      {
        lastCallInfo = "CreatePreConditionOnTestResult called with invalid testResult. This argument must be an integer value of 0 or 1.";
        lastError = "CreatePreConditionOnTestResult called with invalid testResult. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "CreatePreConditionOnTestResult(" + conditionName + ", " + testName + ", " + testResult + ")";
      // The 0 here means pre, matching the parameter-condition call.
      if (qsprInstance.CreateConditionOnTestResult(conditionName, 0, testName, testIndex, testResult))
      {
          return 1;
      }
      lastError = "CreatePreConditionOnTestResult failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
    

    /// <summary>
    /// Create a new test result condition that will be applied after the test is executed.
    /// </summary>
    /// <param name="conditionName">Condition name.</param>
    /// <param name="testResult">Valid argument values are 0 and 1 which represent Non-Binary and Binary.</param>
    public int CreatePostConditionOnTestResult(string conditionName, int testResult)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(conditionName))
      {
        lastCallInfo = "CreatePostConditionOnTestResult called with invalid conditionName. This argument cannot be null or empty.";
        lastError = "CreatePostConditionOnTestResult called with invalid conditionName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (testResult != 0 && testResult != 1)
      {
        lastCallInfo = "CreatePostConditionOnTestResult called with invalid testResult. This argument must be an integer value of 0 or 1.";
        lastError = "CreatePostConditionOnTestResult called with invalid testResult. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "CreatePostConditionOnTestResult(" + conditionName + ", " + testResult + ")";
      // The 1 means post. A null test name means the result is taken from this node itself.
      if (qsprInstance.CreateConditionOnTestResult(conditionName, 1, null, testIndex, testResult))
      {
          return 1;
      }
      lastError = "CreatePostConditionOnTestResult failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
     
    
    /// <summary>
    /// Create a new global condition that will be applied before the test is executed.
    /// </summary>
    /// <param name="conditionName">Condition name.</param>
    /// <param name="globalName">Global name.</param>
    /// <param name="conditionSign">Valid argument values are 0, 1, 2, 3, 4, and 5 which represent the comparison signs =,>,>=,<,<=,!= repectively.</param>
    /// <param name="valueType">Valid argument values are 0 and 1 which represent value and global.</param>
    /// <param name="value">The typed numerical value or global name.</param>
    public int CreatePreConditionOnGlobal(string conditionName, string globalName, int conditionSign, int valueType, object value)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(conditionName))
      {
        lastCallInfo = "CreatePreConditionOnGlobal called with invalid conditionName. This argument cannot be null or empty.";
        lastError = "CreatePreConditionOnGlobal called with invalid conditionName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(globalName))
      {
        lastCallInfo = "CreatePreConditionOnGlobal called with invalid globalName. This argument cannot be null or empty.";
        lastError = "CreatePreConditionOnGlobal called with invalid globalName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (conditionSign < 0 || conditionSign > 5)
      {
        lastCallInfo = "CreatePreConditionOnGlobal called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        lastError = "CreatePreConditionOnGlobal called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // Global conditions accept only value types 0 (typed value) and 1 (another global). The
      // copy-from-test types 2 and 3 allowed for parameter conditions are rejected here.
      if (valueType != 0 && valueType != 1)
      {
        // The message names CreateCondition rather than this method; scripts comparing error text
        // will see that string.
        lastCallInfo = "CreateCondition called with invalid valueType. This argument must be an integer value of 0 or 1.";
        lastError = "CreateCondition called with invalid valueType. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if(valueType == 0)
      {
          if(value == null)
          {
            lastCallInfo = "CreatePreConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            lastError = "CreatePreConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      else if(valueType == 1)
      {
          if(value == null || string.IsNullOrEmpty(value.ToString()))
          {
            lastCallInfo = "CreatePreConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            lastError = "CreatePreConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      lastCallInfo = "CreatePreConditionOnGlobal(" + conditionName + ", " + globalName + ", " + conditionSign +
                     ", " + valueType + ", " + value + ")";
      // Unlike the parameter and result variants, no test name is passed. The global is located by
      // name, and testIndex only ties the condition to this node.
      if (qsprInstance.CreateConditionOnGlobal(conditionName, 0, testIndex, globalName, conditionSign, valueType, value))
      {
          return 1;
      }
      lastError = "CreatePreConditionOnGlobal failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
     
    
    /// <summary>
    /// Create a new global condition that will be applied after the test is executed.
    /// </summary>
    /// <param name="conditionName">Condition name.</param>
    /// <param name="globalName">Global name.</param>
    /// <param name="conditionSign">Valid argument values are 0, 1, 2, 3, 4 and 5 which represent the comparison signs =,>,>=,<,<=,!= repectively.</param>
    /// <param name="valueType">Valid argument values are 0 and 1 which represent value and global.</param>
    /// <param name="value">The typed numerical value or global name.</param>
    public int CreatePostConditionOnGlobal(string conditionName, string globalName, int conditionSign, int valueType, object value)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(conditionName))
      {
        lastCallInfo = "CreatePostConditionOnGlobal called with invalid conditionName. This argument cannot be null or empty.";
        lastError = "CreatePostConditionOnGlobal called with invalid conditionName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(globalName))
      {
        lastCallInfo = "CreatePostConditionOnGlobal called with invalid globalName. This argument cannot be null or empty.";
        lastError = "CreatePostConditionOnGlobal called with invalid globalName. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (conditionSign < 0 || conditionSign > 5)
      {
        lastCallInfo = "CreatePostConditionOnGlobal called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        lastError = "CreatePostConditionOnGlobal called with invalid conditionSign. This argument must be an integer value in the range 0-5.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (valueType != 0 && valueType != 1)
      {
        lastCallInfo = "CreatePostConditionOnGlobal called with invalid valueType. This argument must be an integer value of 0 or 1.";
        lastError = "CreatePostConditionOnGlobal called with invalid valueType. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if(valueType == 0)
      {
          if(value == null)
          {
            lastCallInfo = "CreatePostConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            lastError = "CreatePostConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      else if(valueType == 1)
      {
          if(value == null || string.IsNullOrEmpty(value.ToString()))
          {
            lastCallInfo = "CreatePostConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            lastError = "CreatePostConditionOnGlobal called with invalid value. This argument cannot be null or empty.";
            qsprInstance.SetErrorsExist(1);
            return 0;
          }
      }
      lastCallInfo = "CreatePostConditionOnGlobal(" + conditionName + ", " + globalName + ", " + conditionSign +
                     ", " + valueType + ", " + value + ")";
      // This matches the pre-global call except for the 1 that selects post.
      if (qsprInstance.CreateConditionOnGlobal(conditionName, 1, testIndex, globalName, conditionSign, valueType, value))
      {
          return 1;
      }
      lastError = "CreatePostConditionOnGlobal failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
    


    /// <summary>
    /// Assign pre-existing pre condition to this test.
    /// </summary>
    /// <param name="formula">Condition formula.</param>
    /// <param name="runWhenConditionMet">Valid argument values are 0 and 1 which represent the following: Continue the test sequence (the condition is true) and Do not run the test.</param>
    /// <returns>1 on success.</returns>
    public int AssignPreCondition(string formula, int runWhenConditionMet)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(formula))
      {
        lastCallInfo = "AssignPreCondition called with invalid Formula. This argument cannot be null or empty.";
        lastError = "AssignPreCondition called with invalid Formula. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // 0 continues the sequence when the condition is true; 1 skips running the test.
      if (runWhenConditionMet != 0 && runWhenConditionMet != 1)
      {
        lastCallInfo = "AssignPreCondition called with invalid RunWhenConditionMet. This argument must be an integer value of 0 or 1.";
        lastError = "AssignPreCondition called with invalid RunWhenConditionMet. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "AssignPreCondition(" + formula + ", " + runWhenConditionMet + ")";
      // Pre conditions have no action, so action 0 (No Action) and an empty branch name are always
      // sent.
      if (qsprInstance.SetCondition(testIndex, 0, formula, runWhenConditionMet, 0, ""))
      {
          return 1;
      }
      lastError = "AssignPreCondition failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }

    
    /// <summary>
    /// Assign pre-existing post condition to this test.
    /// </summary>
    /// <param name="formula">Condition formula</param>
    /// <param name="runWhenConditionMet">Valid argument values are 0 and 1 which represent the following: Continue the test sequence (the condition is true) and Do not run the test.</param>
    /// <param name="action">Valid argument values are 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 and 11 which represent the following: No Action, Pause Sequence, Abort Sequence, Cycle On Sequence, Cycle Off Sequence, Cycle Power, Run Label, Run Program, End Program, Assert Interlock, Create Branch and Branch.</param>
    /// <param name="branchToTestName">If the action chosen is Run Label or Run Program, the name of the label or program to run. If the action chosen is Branch, the name of the test given branch to when conditions are met, must be one of your descendants (child, child of a child, etc...). This argument will be ignored if the action is none of the previously mentioned ones.</param>
    /// <returns>1 on success.</returns>
    public int AssignPostCondition(string formula, int runWhenConditionMet, int action, string branchToTestName)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(formula))
      {
        lastCallInfo = "AssignPostCondition called with invalid Formula. This argument cannot be null or empty.";
        lastError = "AssignPostCondition called with invalid Formula. This argument cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (runWhenConditionMet != 0 && runWhenConditionMet != 1)
      {
        lastCallInfo = "AssignPostCondition called with invalid RunWhenConditionMet. This argument must be an integer value of 0 or 1.";
        lastError = "AssignPostCondition called with invalid RunWhenConditionMet. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // Actions run 0 to 11, ending at Branch. Run Label and Run Program also use
      // branchToTestName, but only Branch (11) is required to have one.
      if (action < 0 || action > 11)
      {
        lastCallInfo = "AssignPostCondition called with invalid Action. This argument must be an integer value in the range 0-11.";
        lastError = "AssignPostCondition called with invalid Action. This argument must be an integer value in the range 0-11.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // This check runs before null is replaced below, so action 11 with a null or empty name
      // fails while other actions with a null name go through.
      if (action == 11 && string.IsNullOrEmpty(branchToTestName))
      {
        lastCallInfo = "AssignPostCondition called with invalid branchToTestName. This argument cannot be null or empty if Branch is the selected action.";
        lastError = "AssignPostCondition called with invalid branchToTestName. This argument cannot be null or empty if Branch is the selected action.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // A null name is turned into "" before it is concatenated into lastCallInfo and passed to
      // SetCondition, so the instance never receives null here.
      if (branchToTestName == null)
          branchToTestName = "";
      lastCallInfo = "AssignPostCondition(" + formula + ", " + runWhenConditionMet + ", " + action + ", " + branchToTestName + ")";
      if (qsprInstance.SetCondition(testIndex, 1, formula, runWhenConditionMet, action, branchToTestName))
      {
          return 1;
      }
      lastError = "AssignPostCondition failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
     
    
    /// <summary>
    /// Enable or disable pre conditions.
    /// </summary>
    /// <param name="enableCondition">Valid argument values are 0 and 1 which represent disable and enable.</param>
    public int EnablePreCondition(int enableCondition)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (enableCondition != 0 && enableCondition != 1)
      {
        lastCallInfo = "EnablePreCondition called with invalid conditionActive. This argument must be an integer value of 0 or 1.";
        lastError = "EnablePreCondition called with invalid conditionActive. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "EnablePreCondition(" + enableCondition + ")";
      // The second argument selects pre (0) or post (1) conditions. enableCondition is passed
      // through as 0 or 1, not converted to bool.
      if (qsprInstance.SetConditionActive(testIndex, 0, enableCondition))
      {
        return 1;
      }
      lastError = "EnablePreCondition failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
 
    
    /// <summary>
    /// Enable or disable post conditions.
    /// </summary>
    /// <param name="enableCondition">Valid argument values are 0 and 1 which represent disable and enable.</param>
    public int EnablePostCondition(int enableCondition)
    {
      if (string.IsNullOrEmpty(testIndex))
      {
        lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
        lastError = "TestNode object is invalid. The test index cannot be null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (enableCondition != 0 && enableCondition != 1)
      {
        lastCallInfo = "EnablePostCondition called with invalid conditionActive. This argument must be an integer value of 0 or 1.";
        lastError = "EnablePostCondition called with invalid conditionActive. This argument must be an integer value of 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "EnablePostCondition(" + enableCondition + ")";
      if (qsprInstance.SetConditionActive(testIndex, 1, enableCondition))
      {
        return 1;
      }
      lastError = "EnablePostCondition failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }
    
    /// <summary>
    /// Set test property by passing the property name.
    /// </summary>
    /// <param name="propertyName">Property name - "PreNumericMode", "PostNumericMode",  "Notes", "TestAlwaysRuns", "TestParameterValues", "AvoidHotSwap", "UseFirmwareMode",
    ///"AvoidUpdateLimits", "NIPinName", "NIPinMode", "EvalPassBranchAction"</param>
    /// <param name="value">Property value.</param>
    /// <returns>returns 1 on success.</returns>
    public int SetTestProperty(string propertyName, Object value)
    {
        // The whole body is inside try. An exception from the instance becomes a 0 return with
        // lastError set instead of a COM fault reaching the script.
        try
        {
            if (string.IsNullOrEmpty(testIndex))
            {
                lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
                lastError = "TestNode object is invalid. The test index cannot be null or empty.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                lastCallInfo = "SetTestProperty called with invalid propertyName. This argument cannot be null or empty.";
                lastError = "SetTestProperty called with invalid propertyName. This argument cannot be null or empty.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            // Any non-null object is accepted, and its type is left for the instance to judge
            // against the property name.
            if (value == null)
            {
                lastCallInfo = "SetTestProperty called with invalid value. This argument cannot be null.";
                lastError = "SetTestProperty called with invalid value. This argument cannot be null.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            // ToString is called on the value here, so value must be non-null before this line,
            // which the check above ensures.
            lastCallInfo = "SetTestProperty(" + propertyName + ", " + value.ToString() + ")";
            if (qsprInstance.SetTestProperty(testIndex, propertyName, value))
            {
                return 1;
            }
            lastError = "SetTestProperty failed";
            qsprInstance.SetErrorsExist(1);
        }
        catch (System.Exception ex)
        {
            // The inner exception is appended through its ToString, so a nested failure adds its
            // full text, including its stack trace. With no inner exception only the message
            // remains.
            lastError = "SetTestProperty failed: " + ex.Message + ex.InnerException;
            qsprInstance.SetErrorsExist(1);
        }
        return 0;
    }


    /// <summary>
    /// Checks validity of TestNode object.
    /// </summary>
    /// <returns>Returns 1 if the node is valid.</returns>
    public int IsValid()
    {
        // Only the document and instance references are checked. A node whose testIndex is null
        // still reports 1 here, while most other calls on it fail.
        int isValid = 1;
        lastCallInfo = "IsValid()";
        if (xttDoc == null || qsprInstance == null)
            isValid = 0;
        return isValid;
    }

    /// <summary>
    /// Exports test information to a text file.
    /// </summary>
    /// <param name="filePath">File path</param>
    /// <param name="includeProperties">Valid argument values are 0 and 1 which represent the following: do not include Properties and include Properties.</param>
    /// <param name="includeParameters">Valid argument values are 0 and 1 which represent the following: do not include Parameters and include Parameters.</param>
    /// <param name="includeGlobalVals">Valid argument values are 0 and 1 which represent the following: do not include Global Values and include Global Values.</param>
    /// <param name="includeNotes">Valid argument values are 0 and 1 which represent the following: do not include Notes and include Notes.</param>
    /// <param name="includeLoop">Valid argument values are 0 and 1 which represent the following: do not include Loop files and include Loop files.</param>
    public int ExportToTextFile(string filePath, int includeProperties, int includeParameters, int includeGlobalVals, int includeNotes, int includeLoop)
    {
      try
      {
        if (string.IsNullOrEmpty(testIndex))
        {
          lastCallInfo = "TestNode object is invalid. The test index cannot be null or empty.";
          lastError = "TestNode object is invalid. The test index cannot be null or empty.";
          qsprInstance.SetErrorsExist(1);
          return 0;
        }
        if (string.IsNullOrEmpty(filePath))
        {
          lastCallInfo = "ExportToTextFile called with invalid filePath. This argument cannot be null or empty.";
          lastError = "ExportToTextFile called with invalid filePath. This argument cannot be null or empty.";
          qsprInstance.SetErrorsExist(1);
          return 0;
        }
        // Each include flag must be exactly 0 or 1. The first out-of-range flag found stops the
        // call, so later flags are not examined.
        if (includeProperties != 0 && includeProperties != 1)
        {
          lastCallInfo = "ExportToTextFile called with invalid includeProperties. This argument must be an integer value of 0 or 1.";
          lastError = "ExportToTextFile called with invalid includeProperties. This argument must be an integer value of 0 or 1.";
          qsprInstance.SetErrorsExist(1);
          return 0;
        }
        if (includeParameters != 0 && includeParameters != 1)
        {
          lastCallInfo = "ExportToTextFile called with invalid includeParameters. This argument must be an integer value of 0 or 1.";
          lastError = "ExportToTextFile called with invalid includeParameters. This argument must be an integer value of 0 or 1.";
          qsprInstance.SetErrorsExist(1);
          return 0;
        }
        if (includeGlobalVals != 0 && includeGlobalVals != 1)
        {
          lastCallInfo = "ExportToTextFile called with invalid includeGlobalVals. This argument must be an integer value of 0 or 1.";
          lastError = "ExportToTextFile called with invalid includeGlobalVals. This argument must be an integer value of 0 or 1.";
          qsprInstance.SetErrorsExist(1);
          return 0;
        }
        if (includeNotes != 0 && includeNotes != 1)
        {
          lastCallInfo = "ExportToTextFile called with invalid includeNotes. This argument must be an integer value of 0 or 1.";
          lastError = "ExportToTextFile called with invalid includeNotes. This argument must be an integer value of 0 or 1.";
          qsprInstance.SetErrorsExist(1);
          return 0;
        }
        if (includeLoop != 0 && includeLoop != 1)
        {
          lastCallInfo = "ExportToTextFile called with invalid includeLoop. This argument must be an integer value of 0 or 1.";
          lastError = "ExportToTextFile called with invalid includeLoop. This argument must be an integer value of 0 or 1.";
          qsprInstance.SetErrorsExist(1);
          return 0;
        }
        lastCallInfo = "ExportToTextFile(" + filePath + ", " + includeProperties + ", " + includeParameters + ", " + includeGlobalVals +
          ", " + includeNotes + ", " + includeLoop + ")";
        // The flags are forwarded as ints in the order properties, parameters, globals, notes,
        // loop.
        if (qsprInstance.ExportToTextFile(testIndex, filePath, includeProperties, includeParameters, includeGlobalVals, includeNotes, includeLoop))
        {
            return 1;
        }
        lastError = "ExportToTextFile failed";
        qsprInstance.SetErrorsExist(1);
      }
      catch (System.Exception ex)
      {
          // Unlike the guards, an exception here sets lastError but leaves lastCallInfo showing
          // the attempted export.
          lastError = "ExportToTextFile failed: " + ex.Message + ex.InnerException;
          qsprInstance.SetErrorsExist(1);
      }
      return 0;
    }

    /// <summary>
    /// Sets parameter value and limits.
    /// </summary>
    /// <param name="ParamName">Name of parameter to set.</param>
    /// <param name="newVal">New value, can be string, int16, int32, float or double.</param>
    /// <param name="lowerLimit">If you want to set the limits, insert a value here, otherwise provide null for both limits.</param>
    /// <param name="upperLimit">If you want to set the limits, insert a value here, otherwise provide null for both limits.</param>
    /// <returns>Returns 1 on success.</returns>
    public int SetTestParameter(string ParamName, Object newVal, string lowerLimit, string upperLimit)
    {
        // This checks only the arguments; testIndex is not examined before the instance is called.
        // ParamName may be empty.
        if (ParamName == null || newVal == null)
      {
          lastCallInfo = "SetTestParameter called with one or more null arguments";
          lastError = "SetTestParameter failed, one or more arguments were null";
          qsprInstance.SetErrorsExist(1);
          return 0;
      }
      // Null limits become "", so passing null for both limits sends empty strings and no limits
      // are set.
      if (lowerLimit == null)
        lowerLimit = "";
      if (upperLimit == null)
        upperLimit = "";

      // lastCallInfo is set before the type check, so a rejected type still leaves the full call
      // recorded here, with only lastError showing the rejection.
      lastCallInfo = "SetTestParameter(" + ParamName + ", " + newVal.ToString() + ", " + lowerLimit + ", " + upperLimit + ")";
      string val;
      // Dispatch is by the CLR type's short name, so only exact boxed String, Int32, Int16, Single
      // or Double values match. A boxed Int64, Decimal or Boolean falls to the rejection branch
      // even when it holds a number.
      string sTypeName = newVal.GetType().Name.ToString();
      val = "";

      // A string is passed on unchanged, without any numeric parsing.
      if (sTypeName.CompareTo("String") == 0)
          val = (string)newVal;
      else if (sTypeName.CompareTo("Int32") == 0)
      {
          int nVal = (int)newVal;
          val = nVal.ToString();
      }
      else if (sTypeName.CompareTo("Int16") == 0)
      {
          short nVal = (Int16)newVal;
          val = nVal.ToString();
      }
      else if (sTypeName.CompareTo("Single") == 0)
      {
          // Numbers are turned into text with the default ToString, which uses the current
          // culture. For example, a double 2.5 becomes "2,5" under a culture that uses a comma as
          // the decimal separator.
          float nVal = (float)newVal;
          val = nVal.ToString();
      }
      else if (sTypeName.CompareTo("Double") == 0)
      {
          double nVal = (double)newVal;
          val = nVal.ToString();
      }
      else
      {
          lastError = "SetTestParameter failed, invalid value";
          qsprInstance.SetErrorsExist(1);
          return 0;
      }

      // The value always reaches the instance as text, for example a boxed Int16 7 becomes "7".
      // The final true is passed on every call from this method.
      if (qsprInstance.SetTestParameter(testIndex, ParamName, val, lowerLimit, upperLimit, true))
      {
          return 1;
      }
      lastError = "SetTestParameter failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }

    /// <summary>
    /// This method will create a new folder as a child of the current test node. The new
    /// node that is created will be returned.
    /// </summary>
    /// <param name="subFolderName">Name of the new folder.</param>
    public TestNode CreateFolder(string subFolderName)
    {
      // Empty is rejected as well as null, although the message only mentions null. testIndex is
      // not checked here, so a null index goes to the instance unchanged.
      if (string.IsNullOrEmpty(subFolderName))
      {
        lastCallInfo = "CreateFolder was called with a null foldername";
        lastError = "CreateFolder failed, foldername was null";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      lastCallInfo = "CreateFolder(" + subFolderName + ")";

      string newIndex;
      // The new folder is requested under this node, and the trailing true is fixed.
      newIndex = qsprInstance.CreateFolder(subFolderName, testIndex, true);
      if (newIndex != null)
      {
        TestNode test;
        test = new TestNode();
        // The property reads the same field as xttDoc, so the child shares this node's document
        // exactly as in the other factory methods.
        test.XttDocument = XttDocument;
        test.TestIndex = newIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      lastError = "Failed to create folder.";
      qsprInstance.SetErrorsExist(1);
      return null;
    }

    /// <summary>
    /// This method replicates the Set Loop functionality in qspr, it will set the loop type for a loop parameter.
    /// If the loop is to occur through the countdown, the countdownValue should be the number of Set Loops that
    /// should happen, otherwise set it to -1, and supply the parameterName and loopValue.
    /// </summary>
    /// <param name="countdownValue">number of loops</param>
    /// <param name="parameterName">name of parameter to loop on</param>
    /// <param name="loopValue">value of the parameter that will cease looping when reached</param>
    /// <param name="loopType">
    /// loop type value should be the int value of the enum type QSPRLoopTypes:
    /// lType_CountDown = 0, lType_Ascending, lType_Descending, lType_Parameter, lType_ParamAbort
    /// </param>
    public int SetLoopType(int countdownValue, string parameterName, string loopValue, int loopType)
    {
      // Null names do not stop the call; they only change what lastCallInfo records. The null
      // values are still forwarded to SetLoopType below.
      if (parameterName == null || loopValue == null)
      {
        lastCallInfo = "SetLoopType was called with one or more null arguments";
      }
      else
      {
          lastCallInfo = "SetLoopType(" + countdownValue + ", " + parameterName + ", " + loopValue + ", " + loopType + ")";
      }
      // The bounds come from the enum, so the accepted range is lType_CountDown through
      // lType_ParamAbort, which is 0 to 4 with the listed order.
      if (loopType < (int)QSPRLoopTypes.lType_CountDown || loopType > (int)QSPRLoopTypes.lType_ParamAbort)
      {
        lastError = "Failed to set loop type, an invalid loop type was specified. This argument must be an integer value in the range 0-4.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      } 
      // The two empty strings stand for testToUpdate and loopName, which this method never
      // supplies. SetParamLoop fills those slots instead.
      if (qsprInstance.SetLoopType(testIndex, countdownValue, parameterName, loopValue, loopType, true, "", ""))
      {
          return 1;
      }
      lastError = "SetLoopType failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }


    /// <summary>
    /// Gets the test parameter value.
    /// </summary>
    /// <param name="paramName">Name of the param.</param>
    /// <param name="convertToString">to convert the data to string: 0 is false, 1 is true</param>
    public object GetTestParameterValue(string paramName, int convertToString)
    {
      if (paramName == null)
      {
        lastCallInfo = "GetTestParameterValue was called with a null paramName";
        lastError = "GetTestParameterValue failed, the paramName was null";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      lastCallInfo = "GetTestParameterValue(" + paramName + ", " + convertToString + ")";
      // The argument order differs from most calls: the parameter name comes first and the index
      // second.
      Object val = qsprInstance.GetTestParameterValue(paramName, testIndex, convertToString);
      // A null result is treated as failure and flagged, but null is still what the script
      // receives.
      if (val == null)
      {
        lastError = "GetTestParameterValue failed";
        qsprInstance.SetErrorsExist(1);
      }
      return val;
    }

    /// <summary>
    /// This call will set a limit value for a parameter in a test node. This does not save changes to the XTT file.
    /// </summary>
    /// <param name="ParamName">name of param to set the limit value for</param>
    /// <param name="LimitValue">value to set for the limit value</param>
    /// <param name="LimitType">
    /// type of limit to set, should be the int value for the QSPRLimitType enum:
    /// lmtPass = 0,
    /// lmtTPass = 1,
    /// lmtTFail = 2,
    /// lmtCompLow = 3,
    /// lmtCompHigh = 4
    /// </param>
    public int SetTestParamLimit(string ParamName, string LimitValue, int LimitType)
    {
      if (ParamName == null || LimitValue == null)
      {
        lastCallInfo = "SetTestParamLimit was called with one or more null arguments";
        lastError = "SetTestParamLimit failed, one or more arguments were null";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "SetTestParamLimit(" + ParamName + ", " + LimitValue + ", " + LimitType + ")";
      // LimitType is not range-checked here. Any int, including values outside 0 to 4, is handed
      // to the instance.
      if (qsprInstance.SetTestParamLimit(testIndex, ParamName, LimitValue, LimitType))
      {
          return 1;
      }
      lastError = "SetTestParamLimit failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }


    /// <summary>
    /// Gets the test param limit.
    /// </summary>
    /// <param name="ParamName">Name of the param.</param>
    /// <param name="LimitType">Type of the limit.</param>
    public string GetTestParamLimit(string ParamName, int LimitType)
    {
      if (ParamName == null)
      {
        lastCallInfo = "GetTestParamLimit called with null param name";
        lastError = "GetTestParamLimit failed, the ParamName is null";
        qsprInstance.SetErrorsExist(1);
        // A null name returns "" rather than null, so scripts must read lastError to tell failure
        // from an empty limit.
        return "";
      }
      lastCallInfo = "GetTestParamLimit(" + ParamName + " ," + LimitType + ")";

      string resultMsg;
      // Failures reported by the instance are not flagged here; its string is returned as is.
      resultMsg = qsprInstance.GetTestParamLimit(testIndex, ParamName, LimitType);

      return resultMsg;
    }


    /// <summary>
    /// Gets the test param units.
    /// </summary>
    /// <param name="ParamName">Name of the param.</param>
    public string GetTestParamUnits(string ParamName)
    {
      if (ParamName == null)
      {
        lastCallInfo = "GetTestParamUnits called with null param name";
        lastError = "GetTestParamUnits failed, the ParamName is null";
        qsprInstance.SetErrorsExist(1);
        return "";
      }
      lastCallInfo = "GetTestParamUnits(" + ParamName + ")";
      // As with limits, only a null name is caught locally. Every other result comes straight from
      // the instance.
      return qsprInstance.GetTestParamUnits(testIndex, ParamName);
    }


    /// <summary>
    /// Sets the test param units.
    /// </summary>
    /// <param name="ParamName">Name of the param.</param>
    /// <param name="Units">The units.</param>
    public int SetTestParamUnits(string ParamName, string Units)
    {
      // An empty Units string is allowed, so units can be cleared by passing "".
      if (ParamName == null || Units == null)
      {
        lastCallInfo = "SetTestParamUnits called with one or more null argument";
        lastError = "SetTestParamUnits failed, one or more arguments were null";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "SetTestParamUnits(" + ParamName + "," + Units + ")";
      if (qsprInstance.SetTestParamUnits(testIndex, ParamName, Units))
      {
          return 1;
      }
      lastError = "SetTestParamUnits failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }


    /// <summary>
    /// Gets the test property value.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="convertToString">to convert the data to string: 0 is false, 1 is true</param>
    public object GetTestPropertyValue(string propertyName, int convertToString)
    {
      if (propertyName == null)
      {
        lastCallInfo = "GetTestPropertyValue called with one or more null argument";
        lastError = "GetTestPropertyValue failed, one or more arguments were null";
        qsprInstance.SetErrorsExist(1);
        return null;
      }
      lastCallInfo = "GetTestPropertyValue(" + propertyName + " ," + convertToString + ")";

      Object val;
      // Like GetTestParameterValue, the name comes before the index, and a null result is flagged
      // but still returned.
      val = qsprInstance.GetTestPropertyValue(propertyName, testIndex, convertToString);
      if (val == null)
      {
        lastError = "GetTestPropertyValue failed";
        qsprInstance.SetErrorsExist(1);
      }
      return val;
    }


    /// <summary>
    /// This call will return the TestNode object for the test that occurs after this test in
    /// the folder structure is returned. If there are no more nodes after this test, an invalid
    /// node will be returned.
    /// </summary>
    /// <returns>TestNode object</returns>
    public TestNode GetNextNode()
    {
        // The navigation methods reject only a null index. When no node exists in the requested
        // direction they return null without setting lastError, so scripts should check for a null
        // result rather than call IsValid on it.
        if (testIndex == null)
        {
            lastCallInfo = "GetNextNode called for invalid TestNode object.";
            lastError = "GetNextNode failed, the TestNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      lastCallInfo = "GetNextNode()";
      // Next is the following node in the whole tree, which differs from NextSibling used by
      // GetNextSibling, which stays within the same folder.
      string nextIndex = qsprInstance.GetNode(testIndex, NextNodePosition.NextNode);
      if (nextIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = nextIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      return null;  //no node to return if failed
    }
    
    /// <summary>
    /// This call will return the TestNode object for the first test node inside of a
    /// folder. If there are no tests in the folder, an invalid node will be returned.
    /// </summary>
    /// <returns>TestNode object</returns>
    public TestNode GetFirstChild()
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetFirstChild called for invalid TestNode object.";
            lastError = "GetFirstChild failed, the TestNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      lastCallInfo = "GetFirstChild()";
      // FirstChild and LastChild give null for a node with no children, including a plain test.
      string nextIndex = qsprInstance.GetNode(testIndex, NextNodePosition.FirstChild);
      if (nextIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = nextIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      return null;  //no node to return if failed
    }
    /// <summary>
    /// This call will return the TestNode object for the last test node inside of a
    /// folder. If there are no tests in the folder, an invalid node will be returned.
    /// </summary>
    /// <returns>TestNode object</returns>
    public TestNode GetLastChild()
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetLastChild called for invalid TestNode object.";
            lastError = "GetLastChild failed, the testNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      lastCallInfo = "GetLastChild()";
      string nextIndex = qsprInstance.GetNode(testIndex, NextNodePosition.LastChild);
      if (nextIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = nextIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      return null;  //no node to return if failed
    }
    
    /// <summary>
    /// This call will return the TestNode of the test node that comes before the current in the folder.
    /// If there are no more tests in the folder, an invalid node will be returned.
    /// </summary>
    /// <returns>TestNode object</returns>
    public TestNode GetPreviousSibling()
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetPreviousSibling called for invalid TestNode object.";
            lastError = "GetPreviousSibling failed, the testNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      lastCallInfo = "GetPreviousSibling()";
      string nextIndex = qsprInstance.GetNode(testIndex, NextNodePosition.PreviousSibling);
      if (nextIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = nextIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      return null;  //no node to return if failed
    }
    /// <summary>
    /// This call will return the TestNode of the test node that comes after the current in the folder.
    /// If there are no more tests in the folder, an invalid node will be returned.
    /// </summary>
    /// <returns>TestNode object</returns>
    public TestNode GetNextSibling()
    {
      // Here lastCallInfo is set before the guard, and the guard then replaces it. The end state
      // matches the other navigation methods.
      lastCallInfo = "GetNextSibling()";
      if (testIndex == null)
      {
          lastCallInfo = "GetNextSibling called for invalid TestNode object.";
          lastError = "GetNextSibling failed, the testNode object is not valid";
          qsprInstance.SetErrorsExist(1);
          return null;
      }
      string nextIndex = qsprInstance.GetNode(testIndex, NextNodePosition.NextSibling);
      if (nextIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = nextIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      return null;  //no node to return if failed
    }
    /// <summary>
    /// Determines if the node is a folder or not.
    /// </summary>
    public int IsFolder()
    {
      lastCallInfo = "IsFolder()";
      if (testIndex == null)
      {
          lastCallInfo = "IsFolder called for invalid TestNode object.";
          lastError = "IsFolder failed, the testNode object is not valid";
          qsprInstance.SetErrorsExist(1);
          return 0;
      }
      // The instance's int is returned unchanged, so its own values, not just 0 or 1, reach the
      // script. A 0 from the guard cannot be told apart from "not a folder" without lastError.
      return qsprInstance.IsFolder(testIndex);
    }

    /// <summary>
    /// Gets/Sets the checked state of the selected test/folder.
    /// </summary>
    public int Checked
    {
        // The getter catches exceptions from the instance and returns 0. The setter has no such
        // handler, so an exception in SetTestChecked reaches the COM caller.
        get
        {
            try
            {
                lastCallInfo = "Checked";
                if (testIndex == null)
                {
                    lastCallInfo = "Checked called for invalid TestNode object.";
                    lastError = "Checked failed, the testNode object is not valid";
                    qsprInstance.SetErrorsExist(1);
                    return 0;
                }
                return qsprInstance.GetTestChecked(testIndex);
            }
            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, is stored, which is longer
                // than the message-only format used in SetTestProperty.
                lastError = "Checked failed: " + ex.InnerException + " " + ex;
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

        }
        set
        {
            lastCallInfo = "Checked = " + value;
            if (testIndex == null)
            {
                lastCallInfo = "Checked called for invalid TestNode object.";
                lastError = "Checked failed, the testNode object is not valid";
                qsprInstance.SetErrorsExist(1);
                return;
            }
            // The value goes through unchecked; any int the script assigns is passed on.
            qsprInstance.SetTestChecked(testIndex, value);
        }
    }
    
    /// <summary>
    /// This call will return the TestNode of the folder that the current test is contained in.
    /// If the node is a folder, it will return its parent. if the node is not a test (like a
    /// Labels list node), it will return an invalid node.
    /// </summary>
    /// <returns>TestNode object</returns>
    public TestNode GetParentFolder()
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetParentFolder called for invalid TestNode object.";
            lastError = "GetParentFolder failed, the testNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      lastCallInfo = "GetParentFolder()";
      // A null parent, for example above the top folder or for a non-test node, gives null and no
      // error.
      string newIndex = qsprInstance.GetParentNode(testIndex);
      if (newIndex != null)
      {
        TestNode test;
        test = new TestNode();
        test.XttDocument = xttDoc;
        test.TestIndex = newIndex;
        test.SetAutomationObject(qsprInstance);
        return test;
      }
      return null;  //no node to return if failed
    }
    /// <summary>
    /// This call will return a string of all of the loop names contained in a test.
    /// If there are no loops in the test, an empty string will be returned.
    /// </summary>
    /// <returns>concatenated string.</returns>
    public string GetLoopNames()
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetLoopNames called for invalid TestNode object.";
            lastError = "GetLoopNames failed, the testNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            // An invalid node gives null, while a node without loops gives whatever the instance
            // returns, described as an empty string, so the two cases can be told apart.
            return null;
        }
      lastCallInfo = "GetLoopNames()";
      return qsprInstance.GetLoopNames(testIndex);
    }
    /// <summary>
    /// This call will change the enabled state of the loop row.
    /// </summary>
    /// <param name="rowID">id of the row to change - id is the index of the value inside of the csv loop
    /// file + 1, so if the 5th row should be disabled, pass rowID as 5</param>
    /// <param name="enableRow">
    /// 0 to disable the row, 1 to enable it
    /// </param>
    public int EnableLoopRow(int rowID, int enableRow)
    {
      // lastCallInfo records the call before validation, and the rejections below change only
      // lastError.
      lastCallInfo = "EnableLoopRow(" + rowID + ", " + enableRow + ")";
      // rowID is one-based: row 5 of the loop file is rowID 5, and 0 or a negative value is
      // rejected. There is no upper bound here.
      if (rowID <=0)
      {
        lastError = "EnableLoopRow failed, the rowID is not valid. Valid values are greater than or equal to 1";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (enableRow < 0 || enableRow > 1)
      {
        lastError = "EnableLoopRow failed, enableRow is not valid. Valid values are 0 or 1";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // The int flag becomes a bool (1 to true, 0 to false) after the range check, and the
      // trailing true is fixed.
      if (qsprInstance.EnableLoopRow(testIndex, rowID, enableRow == 1, true))
      {
          return 1;
      }
      lastError = "EnableLoopRow failed";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }


    /// <summary>
    /// Set a parameter loop that can be used in a Set Loop test or another test on the same folder level.
    /// </summary>
    /// <param name="paramName">Parameter name</param>
    /// <param name="paramValue">Parameter loop value</param>
    /// <param name="testToUpdate">Test to update</param>
    /// <param name="loopName">Loop name</param>
    /// <returns>Returns 1 on success.</returns>
    public int SetParamLoop(string paramName, string paramValue, string testToUpdate, string loopName)
    {
        // As in SetLoopType, null arguments change only the logged text. paramName and paramValue
        // may still reach the instance as null.
        if (paramName == null || paramValue == null || testToUpdate == null || loopName == null)
        {
            lastCallInfo = "SetParamLoop was called with one or more null arguments";
        }
        else
        {
            lastCallInfo = "SetParamLoop(" + paramName + ", " + paramValue + ", " + testToUpdate + ", " + loopName + ")";
        }
        // These two are replaced with "" so the instance receives empty names rather than null.
        if (testToUpdate == null)
          testToUpdate = "";
        if (loopName == null)
          loopName = "";
        // This reuses SetLoopType with countdown 0 and lType_Parameter, so a parameter loop is a
        // Set Loop whose last two slots carry the test and loop names.
        if (qsprInstance.SetLoopType(testIndex, 0, paramName, paramValue, (int)QSPRLoopTypes.lType_Parameter, true, testToUpdate, loopName))
        {
            return 1;
        }
        lastError = "SetParamLoop failed";
        qsprInstance.SetErrorsExist(1);
        return 0;
    }

    /// <summary>
    /// Gets loop rows enabled.
    /// </summary>
    /// <returns>String of "|" separated loop IDs for loop ID rows that are eanbled.</returns>
    public string GetLoopRowsEnabled()
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetLoopRowsEnabled called for invalid TestNode object.";
            lastError = "GetLoopRowsEnabled failed, the testNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      lastCallInfo = "GetLoopRowsEnabled()";
      // Per the documentation, the result is a "|"-separated list of the enabled row IDs, taken as
      // is from the instance.
      return qsprInstance.GetLoopRowsEnabled(testIndex);
    }

    /// <summary>
    /// Gets loop param name.
    /// </summary>
    /// <param name="loopName">Name of the loop.</param>
    /// <returns>Parameter to loop on.</returns>
    public string GetParamLoopedTestName(string loopName)
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetParamLoopedTestName called for invalid TestNode object.";
            lastError = "GetParamLoopedTestName failed, the testNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
        if (string.IsNullOrEmpty(loopName))
        {
            lastCallInfo = "GetParamLoopedTestName called for invalid loopName.";
            lastError = "GetParamLoopedTestName failed, the loopName was null or empty.";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      // Unlike most methods, the logged call omits its argument, so lastCallInfo does not show
      // which loopName was asked for.
      lastCallInfo = "GetParamLoopedTestName()";
      return qsprInstance.GetParamLoopedTestName(testIndex, loopName);
    }

    /// <summary>
    /// Gets the name of the param on which takes loops with set loop.
    /// </summary>
    /// <param name="loopName">Name of the loop.</param>
    /// <returns>Name of the param</returns>
    public string GetLoopParamName(string loopName)
    {
        if (testIndex == null)
        {
            lastCallInfo = "GetLoopParamName called for invalid TestNode object.";
            lastError = "GetLoopParamName failed, the testNode object is not valid";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
        if (string.IsNullOrEmpty(loopName))
        {
            lastCallInfo = "GetLoopParamName called for invalid loopName.";
            lastError = "GetLoopParamName failed, the loopName was null or empty.";
            qsprInstance.SetErrorsExist(1);
            return null;
        }
      lastCallInfo = "GetLoopParamName()";
      return qsprInstance.GetLoopParamName(testIndex, loopName);
    }

    /// <summary>
    /// Shared body for the four public GV binding calls. The command must be one of the four names
    /// below, and each is mapped to the operation label the instance expects.
    /// </summary>
    private int SetTestParamGV(string command, string ParamName, string GvName)
    {
      if (testIndex == null)
      {
        lastCallInfo = command + " called for invalid TestNode object.";
        lastError = command + " failed, the testNode object is not valid";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(ParamName))
      {
        lastCallInfo = command + " called for invalid ParamName.";
        lastError = command + " failed, the ParamName was null or empty.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // An empty GvName is allowed here; only null is rejected, unlike ParamName.
      if (GvName == null)
      {
        lastCallInfo = command + " called for invalid GvName.";
        lastError = command + " failed, the GvName was null.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = command + "()";
      // If command matches none of the four names, test stays false and 0 is returned with no call
      // made.
      bool test = false;
      if (command == "SetTestParamGvGet")
      {
          test = qsprInstance.SetTestParamGv("Set Test Param GV Get", testIndex, ParamName, GvName);
      }
      else if (command == "SetTestParamGvSet")
      {
          test = qsprInstance.SetTestParamGv("Set Test Param GV Set", testIndex, ParamName, GvName);
      }
      else if (command == "SetTestParamGvGetLL")
      {
          test = qsprInstance.SetTestParamGv("Set Test Param GV Get LL", testIndex, ParamName, GvName);
      }
      else if (command == "SetTestParamGvGetUL")
      {
          test = qsprInstance.SetTestParamGv("Set Test Param GV Get UL", testIndex, ParamName, GvName);
      }

      // A false result from the instance returns 0 without setting lastError or the error flag,
      // unlike the other setters.
      if (test)
      {
          return 1;
      }
      return 0;
    }

    /// <summary>
    /// The string must equal the case in SetTestParamGV exactly, or the call does nothing and
    /// returns 0.
    /// </summary>
    public int SetTestParamGvGet(string ParamName, string GvName)
    {
      return SetTestParamGV("SetTestParamGvGet", ParamName, GvName);
    }

    public int SetTestParamGvSet(string ParamName, string GvName)
    {
      return SetTestParamGV("SetTestParamGvSet", ParamName, GvName);
    }

    public int SetTestParamGvGetLL(string ParamName, string GvName)
    {
      return SetTestParamGV("SetTestParamGvGetLL", ParamName, GvName);
    }

    public int SetTestParamGvGetUL(string ParamName, string GvName)
    {
      return SetTestParamGV("SetTestParamGvGetUL", ParamName, GvName);
    }

    /// <summary>
    /// This will enable the looping on the loop for the values passed. Values should be pipe '|'
    /// delimited like the loop values inside of the loop file itself.
    /// </summary>
    /// <param name="LoopName">name of loop item</param>
    /// <param name="Values">Values to enable, delimited by the '|' char</param>
    /// <param name="Enable">Should be 0 or 1 - 1 to enable loop, or 0 to disable loop for the values</param>
    public int EnableLoopValues(string LoopName, string Values, int Enable)
    {
      // Both names must be non-empty. testIndex is not checked here and is forwarded as it is.
      if (string.IsNullOrEmpty(LoopName))
      {
        lastCallInfo = "EnableLoopValues called with invalid param: LoopName";
        lastError = "EnableLoopValues called with invalid param: LoopName";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (string.IsNullOrEmpty(Values))
      {
        lastCallInfo = "EnableLoopValues called with invalid param: Values";
        lastError = "EnableLoopValues called with invalid param: Values";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (Enable < 0 || Enable > 1)
      {
        lastCallInfo = "EnableLoopValues called with invalid param: Enable. Value should be 0 or 1.";
        lastError = "EnableLoopValues called with invalid param: Enable. Value should be 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      // Values is a "|"-delimited list such as "1|2|5" that must match entries in the loop file.
      // It is passed through without being split here.
      lastCallInfo = "EnableLoopValues(" + LoopName + "," + Values + "," + Enable + ")";
      // Enable becomes a bool only after the 0 or 1 check. The trailing true is fixed.
      if (qsprInstance.EnableLoopValues(testIndex, LoopName, Values, Enable == 1, true))
      {
          return 1;
      }
      lastError = "Failed to enable loop values";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }



    /// <summary>
    /// This will return a string of values that are contained in the loopname passed in. Values will be
    /// delimited with the '|' char.
    /// </summary>
    /// <param name="LoopName">name of loop</param>
    /// <returns>"|" delimited string of loop values</returns>
    public string GetLoopValues(string LoopName)
    {
      if (string.IsNullOrEmpty(LoopName))
      {
        lastCallInfo = "GetLoopValues called with one or more null arguments: LoopName";
        lastError = "GetLoopValues failed, one or more arguments were null: LoopName";
        qsprInstance.SetErrorsExist(1);
        return "";
      }
      lastCallInfo = "GetLoopValues(" + LoopName + ")";
      // An empty or null loop name gives "", the same as a loop with no values, so lastError tells
      // the two apart.
      return qsprInstance.GetLoopValues(testIndex, LoopName, true);
    }



    /// <summary>
    /// This call will enable data logging on the parameter specified in the current test.
    /// If the test already contains a Data Log node, the information will be added to it,
    /// otherwise a new one will be created. If the ParamName string already contains an entry
    /// in the Data Log already, no change will be made unless Enable is passed 0 then a
    /// a new columns will be added.
    /// </summary>
    /// <param name="Enable">0 to disable, 1 to enable</param>
    /// <param name="ParamName">param name to perform the data log on. </param>
    public int EnableDataLogging(int Enable, string ParamName)
    {
      // An empty ParamName is allowed; only null is rejected.
      if (ParamName == null)
      {
        lastCallInfo = "EnableDataLogging called with invalid param: ParamName";
        lastError = "EnableDataLogging called with invalid param: ParamName";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      if (Enable < 0 || Enable > 1)
      {
        lastCallInfo = "EnableDataLogging called with invalid param: Enable. Value should be 0 or 1.";
        lastError = "EnableDataLogging called with invalid param: Enable. Value should be 0 or 1.";
        qsprInstance.SetErrorsExist(1);
        return 0;
      }
      lastCallInfo = "EnableDataLogging(" + Enable + "," + ParamName + ")";
      // The call reaches the instance with Enable as a bool. Whether an existing Data Log entry is
      // reused or a new one is made is left to the instance.
      if (qsprInstance.EnableDataLogging(testIndex, ParamName, Enable == 1, true))
      {
          return 1;
      }
      lastError = "Failed to enable data logging";
      qsprInstance.SetErrorsExist(1);
      return 0;
    }

    /// <summary>
    /// Gets the last error.
    /// </summary>
    public string GetLastError()
    {
      // This holds the most recent error on this node object only. Successful calls do not reset
      // it, so a stale message can remain after later successes.
      return lastError;
    }

    /// <summary>
    /// Desc-this method is used for debug purposes, it builds a string with the info for the last call
    /// made into this api, including values that were passed to the call. This information can be used to
    /// look at how the api is being used for debugging purposes.
    /// </summary>
    /// <returns>string with information about the last call into the interface</returns>
    public string LastCallInfo()
    {
      // Guards overwrite this with their rejection text, so after a failed check it shows the
      // reason rather than the call arguments.
      return lastCallInfo;
    }

    /// <summary>
    /// Empty until the first call on this node. Each new node returned by a factory method starts
    /// with these values again.
    /// </summary>
    private string lastCallInfo = "";   //not available, haven't called anything yet
    /// <summary>
    /// "No Error" is the only state that shows nothing has failed on this node yet. Nothing in this
    /// class sets it back once an error is recorded.
    /// </summary>
    private string lastError = "No Error";
  }

}
