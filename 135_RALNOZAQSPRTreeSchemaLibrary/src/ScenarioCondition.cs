using System;

namespace RALNOZA.QSPRTreeSchemaLibrary
{
    /// <summary>
    /// A condition tied to one test through a test index string. It is valid only when the base
    /// check passes and the condition type has what it needs.
    /// </summary>
    [Serializable()]
    public class ScenarioCondition : BaseCondition
    {
        private string testIndex = "";
        public ScenarioCondition()
        {
        }

        public string TestIndex
        {
            get { return testIndex; }
            set { testIndex = value; }
        }

        public override bool IsValid
        {
            get
            {
                // TestParameters and TestResult conditions need a non-empty index; a null index
                // passes, because it differs from "". GlobalVariables conditions need no index,
                // and None is always invalid.
                if (base.IsValid)
                {
                    switch (TestConditionType)
                    {
                        case (ConditionType.TestParameters):
                        case (ConditionType.TestResult):
                            if (testIndex != "")
                            {
                                return true;
                            }
                            break;
                        case (ConditionType.GlobalVariables):
                            return true;
                    }
                }

                return false;
            }
        }
    }
}
