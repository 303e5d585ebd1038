using System;
using System.Collections;
using System.Xml.Serialization;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The loop of a folder (its Scenarios): the loop conditions (one column each in the loop
    /// setup grid) and, for each row of values, whether the row runs (ConditionCheck), the condition
    /// that skips it (DontRunCondition) and its description. The "AsString" forms are the ones saved
    /// in the tree file, comma separated (descriptions ';' separated).
    /// </summary>
    [Serializable]
    public class LoopScenarioValues
    {
        private ArrayList loopConditions = new ArrayList();
        private ArrayList conditionCheck = new ArrayList();
        private ArrayList dontRunCondition = new ArrayList();
        private ArrayList descriptions = new ArrayList();

        [XmlElement(typeof(LoopCondition))]
        public ArrayList LoopConditions
        {
            get { return loopConditions; }
            set { loopConditions = value; }
        }

        [XmlIgnore]
        public ArrayList ConditionCheck
        {
            get { return conditionCheck; }
            set { conditionCheck = value; }
        }

        [XmlIgnore]
        public ArrayList DontRunCondition
        {
            get { return dontRunCondition; }
            set { dontRunCondition = value; }
        }

        [XmlIgnore]
        public ArrayList Descriptions
        {
            get { return descriptions; }
            set { descriptions = value; }
        }

        public string ConditionCheckAsString
        {
            get
            {
                string[] values = new string[conditionCheck.Count];
                for (int i = 0; i < values.Length; i++)
                    values[i] = conditionCheck[i].ToString();
                return string.Join(",", values);
            }
            set
            {
                conditionCheck = new ArrayList();
                if (string.IsNullOrEmpty(value))
                    return;
                foreach (string check in value.Split(','))
                    conditionCheck.Add(bool.Parse(check.Trim()));
            }
        }

        public string DontRunConditionAsString
        {
            get { return string.Join(",", (string[])dontRunCondition.ToArray(typeof(string))); }
            set { dontRunCondition = value == null ? new ArrayList() : new ArrayList(value.Split(',')); }
        }

        public string DescriptionsAsString
        {
            get { return string.Join(";", (string[])descriptions.ToArray(typeof(string))); }
            set { descriptions = value == null ? new ArrayList() : new ArrayList(value.Split(';')); }
        }

        /// <summary>The condition that ends (breaks) the loop, or null.</summary>
        public ConditionMgr Condition { get; set; }

        public bool SuppressWarnings { get; set; }

        /// <summary>The number of loop conditions.</summary>
        [XmlIgnore]
        public int Count
        {
            get { return loopConditions.Count; }
        }

        public LoopScenarioValues Clone()
        {
            LoopScenarioValues clone = new LoopScenarioValues();
            foreach (LoopCondition condition in loopConditions)
                clone.loopConditions.Add(condition.Clone());
            clone.conditionCheck = (ArrayList)conditionCheck.Clone();
            clone.dontRunCondition = (ArrayList)dontRunCondition.Clone();
            clone.descriptions = (ArrayList)descriptions.Clone();
            clone.Condition = Condition == null ? null : Condition.Clone();
            clone.SuppressWarnings = SuppressWarnings;
            return clone;
        }

        public void Clear()
        {
            loopConditions.Clear();
            conditionCheck.Clear();
            dontRunCondition.Clear();
            descriptions.Clear();
        }

        /// <summary>
        /// Adds the condition, or replaces the one of the same loop name when duplicateIndex names it
        /// (an edit). A new condition whose name is taken is refused: duplicateIndex is then -1.
        /// New rows start checked, with no skip condition and no description.
        /// </summary>
        public bool AddLoopCondition(LoopCondition condition, ref int duplicateIndex)
        {
            for (int i = 0; i < loopConditions.Count; i++)
            {
                if (((LoopCondition)loopConditions[i]).LoopName == condition.LoopName)
                {
                    if (duplicateIndex != i)
                    {
                        duplicateIndex = -1;
                        return false;
                    }
                    loopConditions[i] = condition;
                    FitRows();
                    return true;
                }
            }
            loopConditions.Add(condition);
            FitRows();
            return true;
        }

        public void DeleteLoopCondition(int index)
        {
            if (index >= 0 && index < loopConditions.Count)
                loopConditions.RemoveAt(index);
            FitRows();
        }

        public void MoveConditionLeft(int index)
        {
            if (index > 0 && index < loopConditions.Count)
                Swap(index, index - 1);
        }

        public void MoveConditionRight(int index)
        {
            if (index >= 0 && index < loopConditions.Count - 1)
                Swap(index, index + 1);
        }

        /// <summary>
        /// A loop on a parameter must name one, and no other condition may loop on the same
        /// parameter bound of the same test.
        /// </summary>
        public bool ValidateLoopParameter(LoopCondition condition)
        {
            if (string.IsNullOrEmpty(condition.ParamName))
                return false;
            foreach (LoopCondition other in loopConditions)
            {
                if (other.LoopName != condition.LoopName && other.TestIndex == condition.TestIndex
                    && other.ParamName == condition.ParamName && other.LoopOnType == condition.LoopOnType)
                    return false;
            }
            return true;
        }

        /// <summary>Drops the trailing rows whose values are empty in every condition.</summary>
        public void ClearBottomEmptyRows()
        {
            int rows = conditionCheck.Count;
            while (rows > 0)
            {
                bool empty = true;
                foreach (LoopCondition condition in loopConditions)
                {
                    if (rows - 1 < condition.LoopValues.Count && condition.LoopValues[rows - 1] != null
                        && condition.LoopValues[rows - 1].ToString() != "")
                        empty = false;
                }
                if (!empty)
                    break;
                rows--;
            }
            while (conditionCheck.Count > rows) conditionCheck.RemoveAt(conditionCheck.Count - 1);
            while (dontRunCondition.Count > rows) dontRunCondition.RemoveAt(dontRunCondition.Count - 1);
            while (descriptions.Count > rows) descriptions.RemoveAt(descriptions.Count - 1);
        }

        /// <summary>
        /// The loop a retry count gives a test: a count loop of retryCount runs in all on the test,
        /// ended by the test's first pass; the results of its tries before the last are ignored.
        /// </summary>
        public static LoopScenarioValues CreateRetyrLoop(string testName, string testIndex, int retryCount)
        {
            LoopScenarioValues scenario = new LoopScenarioValues();
            LoopCondition condition = new LoopCondition();
            condition.LoopName = testName + "Retry";
            condition.TestName = testName;
            condition.TestIndex = testIndex;
            condition.LoopType = LoopTypes.BYCOUNT;
            condition.OriginalValue = retryCount.ToString();
            condition.IgnoreIntermediateResults = true;
            scenario.loopConditions.Add(condition);
            scenario.Condition = new TestConditions.ConditionMgr("Passed");
            scenario.Condition.AddCondition(new Scenarios.ScenarioCondition("Passed", TestConditions.ConditionType.TestResult, TestResult.Passed, testIndex));
            scenario.ConditionCheckAsString = "True";
            scenario.DontRunConditionAsString = "";
            scenario.DescriptionsAsString = "";
            return scenario;
        }

        private void Swap(int a, int b)
        {
            object condition = loopConditions[a];
            loopConditions[a] = loopConditions[b];
            loopConditions[b] = condition;
        }

        /// <summary>One row state for each value of the longest condition.</summary>
        private void FitRows()
        {
            int rows = 0;
            foreach (LoopCondition condition in loopConditions)
                rows = Math.Max(rows, condition.LoopValues.Count);
            while (conditionCheck.Count < rows) conditionCheck.Add(true);
            while (dontRunCondition.Count < rows) dontRunCondition.Add("");
            while (descriptions.Count < rows) descriptions.Add("");
            while (conditionCheck.Count > rows) conditionCheck.RemoveAt(conditionCheck.Count - 1);
            while (dontRunCondition.Count > rows) dontRunCondition.RemoveAt(dontRunCondition.Count - 1);
            while (descriptions.Count > rows) descriptions.RemoveAt(descriptions.Count - 1);
        }
    }
}
