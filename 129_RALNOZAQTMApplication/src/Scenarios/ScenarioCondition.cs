/*
 * Scenario condition that can refer to another test in the tree by an index string, either to
 * compare that test's parameters or to check its pass/fail result, besides the global-variable
 * comparisons of BaseCondition. The testIndex field is the only state added over BaseCondition,
 * and Clone, Copy and Equals each carry it alongside the base data. ConditionString and
 * IsConditionMet both resolve the referenced test at call time through the RootTest stored in the
 * tree root node's Tag, so they need the tree to be built and the index to still name a test.
 * IsConditionMet turns the referenced test's runtime flags into a Passed or Failed result before
 * handing the comparison to the base class.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Text;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.TestConditions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace RALNOZA.QTMApplication.Scenarios
{
    [Serializable]
	public class ScenarioCondition : BaseCondition
	{
        #region constructors
        /// <summary>
        /// Index of the referenced test as passed to RootTest.FindTest; an empty string means no
        /// test is chosen, which IsValid rejects for test-based conditions.
        /// </summary>
        private string testIndex = "";

        public ScenarioCondition()
            : base()
        {
        }

        /// <summary>
        /// Sets the inherited fields directly without validation, so an incomplete condition can be
        /// built and is only caught later by IsValid.
        /// </summary>
        public ScenarioCondition(string condName, ConditionType condType, TestResult testResult, string condTestIndex)
            : this()
        {
            Name = condName;
            testConditionType = condType;
            result = testResult;
            testIndex = condTestIndex;
        }
        #endregion constructors

        #region properties
        public string TestIndex
        {
            get { return testIndex; }
            set { testIndex = value; }
        }

        public override bool IsValid
        {
            get
            {
                if (base.IsValid)
                {
                    // After the base checks pass, test-parameter and test-result conditions also
                    // need a non-empty test index, global-variable conditions are accepted as they
                    // are, and any other condition type is invalid.
                    switch (TestConditionType)
                    {
                        case ConditionType.TestParameters:
                        case ConditionType.TestResult:
                            if (testIndex != "")
                            {
                                return true;
                            }
                            break;
                        case ConditionType.GlobalVariables:
                            return true;
                    }
                    return false;
                }
                return false;
            }
        }

        public override string ConditionString
        {
            get
            {
                // Parts are joined with single spaces, e.g. a global variable compared to a
                // constant gives its name, the sign text from AppendSign and the value.
                StringBuilder sb = new StringBuilder();
                switch (testConditionType)
                {
                    case ConditionType.GlobalVariables:
                        sb.Append(GlobalVariableName);
                        sb.Append(" ");
                        AppendSign(sb, GlobalVariableSign);
                        sb.Append(" ");
                        switch (CompareToType)
                        {
                            case CompareType.Constant:
                                sb.Append(GlobalVariableValue);
                                break;
                            case CompareType.GlobalVariable:
                                sb.Append(GVToCompareName);
                                break;
                        }
                        break;
                    case ConditionType.TestParameters:
                        {
                            RootTest rt = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
                            BaseTest baseTest = rt.FindTest(testIndex);
                            sb.Append(baseTest.Properties.TestName);
                            sb.Append(":");
                            sb.Append(ParameterName);
                            // A parameterIndex of -3 omits the bracket suffix, -2 shows [any], -1
                            // shows [all] and any other value is printed as a number, e.g. 4 gives
                            // TestName:ParamName[4].
                            if (parameterIndex != -3)
                            {
                                sb.Append('[');
                                switch (parameterIndex)
                                {
                                    case -2:
                                        sb.Append("any");
                                        break;
                                    case -1:
                                        sb.Append("all");
                                        break;
                                    default:
                                        sb.Append(parameterIndex);
                                        break;
                                }
                                sb.Append(']');
                            }
                            sb.Append(" ");
                            AppendSign(sb, ParameterSign);
                            sb.Append(" ");
                            // A compare type not listed here leaves the text ending after the sign
                            // and its trailing space.
                            switch (CompareToType)
                            {
                                case CompareType.Constant:
                                    sb.Append(ParameterValue);
                                    break;
                                case CompareType.GlobalVariable:
                                    sb.Append(GVToCompareName);
                                    break;
                                case CompareType.LowerLimit:
                                    sb.Append("Param LL");
                                    break;
                                case CompareType.UpperLimit:
                                    sb.Append("Param UL");
                                    break;
                            }
                        }
                        break;
                    case ConditionType.TestResult:
                        {
                            RootTest rt = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
                            BaseTest baseTest = rt.FindTest(testIndex);
                            // The result is printed by its enum name, e.g. a test named Init with
                            // Result Passed gives Result of Init is Passed.
                            sb.Append("Result of " + baseTest.Properties.TestName + " is " + Result.ToString());
                        }
                        break;
                    // Condition types not handled above yield an empty string.
                    default:
                        break;
                }
                return sb.ToString();
            }
        }

        public BaseCondition Base
        {
            get
            {
                // The base fields are copied into a new BaseCondition, so the test index is not
                // part of the returned object.
                return base.Copy(new BaseCondition());
            }
        }
        #endregion properties
        #region methods
        public override bool Equals(object obj)
        {
            if (!(obj is ScenarioCondition))
            {
                return false;
            }
            ScenarioCondition testCondition = (ScenarioCondition)obj;
            try
            {
                // Test indexes are compared only when the other condition is test-based; every
                // other field is left to base.Equals.
                if (testCondition.TestConditionType == ConditionType.TestParameters || testCondition.TestConditionType == ConditionType.TestResult)
                {
                    if (!testCondition.TestIndex.Equals(TestIndex))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception during the index comparison, such as a null TestIndex on the other
                // object, is traced and the base comparison still decides the result.
                TraceMessage.Write(ToString(), "ScenarioCondition " + ex.Message, TraceMessageType.Exception);
            }
            return base.Equals(obj);
        }

        public override BaseCondition Clone()
        {
            ScenarioCondition scenario = new ScenarioCondition();
            base.Copy(scenario);
            // The index is set on the field directly after base.Copy has filled the inherited
            // fields of the new instance.
            scenario.testIndex = this.testIndex;
            return scenario;
        }

        public override BaseCondition Copy(BaseCondition bCondition)
        {
            ScenarioCondition testCondition = bCondition as ScenarioCondition;
            // A ScenarioCondition target also receives the test index, while any other
            // BaseCondition receives only the base fields.
            if (testCondition != null)
            {
                testCondition.TestIndex = TestIndex;
                return base.Copy(testCondition);
            }
            else
            {
                return base.Copy(bCondition);
            }
        }

        public override bool IsConditionMet(ParameterCollection parameters, TestResult tResult)
        {
            bool functionReturnValue = false;
            // Any exception while resolving the test or comparing is swallowed by the empty catch,
            // and the method then reports the condition as not met.
            try
            {
                if (IsValid)
                {
                    switch (TestConditionType)
                    {
                        case ConditionType.TestParameters:
                        case ConditionType.TestResult:
                            {
                                RootTest rt = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
                                // Test-based conditions are checked against the referenced test's
                                // own parameters and derived result, not against the arguments
                                // passed in.
                                BaseTest baseTest = rt.FindTest(testIndex);
                                TestResult baseTestResult = TestResult.Passed;
                                // A test counts as Failed if it threw, failed or never ran; only a
                                // test that ran without either flag counts as Passed.
                                if (baseTest.RuntimeAttributes.Exception || baseTest.RuntimeAttributes.Failed || !baseTest.RuntimeAttributes.TestRan)
                                {
                                    baseTestResult = TestResult.Failed;
                                }
                                functionReturnValue = base.IsConditionMet(baseTest.Properties.Parameters, baseTestResult);
                                break;
                            }
                        case ConditionType.GlobalVariables:
                            // Global-variable conditions get an empty parameter set and a Passed
                            // result, so no test data enters the base comparison.
                            functionReturnValue = base.IsConditionMet(new ParameterCollection(), TestResult.Passed);
                            break;
                    }
                }
            }
            catch
            {
            }
            return functionReturnValue;
        }
        #endregion
    }
}
