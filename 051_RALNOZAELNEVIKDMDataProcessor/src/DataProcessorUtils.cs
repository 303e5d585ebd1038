using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.DataProcessor
{
    /// <summary>
    /// Test runs that share the values of a descriptor's discriminators
    /// </summary>
    public class DiscGroup
    {
        private List<TestRunInfo> testItems = new List<TestRunInfo>();

        /// <summary>
        /// Visible discriminators and their values, e.g. "Band=1, Channel=20"
        /// </summary>
        public string GrpName { get; set; }

        /// <summary>
        /// All discriminators and their values, the hidden ones too
        /// </summary>
        public string GrpNameWithInvisibleDisc { get; set; }

        public List<TestRunInfo> TestItems
        {
            get { return testItems; }
            set { testItems = value; }
        }

        /// <summary>
        /// The group's value of each discriminator, by discriminator id
        /// </summary>
        public Dictionary<string, ParamInfo> ParamsDict { get; set; }
    }

    /// <summary>
    /// Selects and groups test runs the way a format descriptor element asks
    /// </summary>
    public static class DataProcessorUtils
    {
        #region Test filtering

        /// <summary>
        /// Runs of the tests the result sets name (all runs for an all-tests testID)
        /// </summary>
        public static List<TestRunInfo> GetTestFilteredSourceData(IEnumerable<ResultDataSet> resultSets, List<TestRunInfo> testRuns)
        {
            return FilterByTests(resultSets.Select(res => res.testID).ToList(), testRuns);
        }

        /// <summary>
        /// Runs of the tests the scattered series name (all runs for an all-tests testID)
        /// </summary>
        public static List<TestRunInfo> GetTestFilteredSourceData(IEnumerable<ScatteredChartSeries> series, List<TestRunInfo> testRuns)
        {
            return FilterByTests(series.Select(ser => ser.testID).ToList(), testRuns);
        }

        /// <summary>
        /// A test is named by its testID (the input plugin already suffixed the runs of a file
        /// group with "_group", as file grouping does the testIDs)
        /// </summary>
        private static List<TestRunInfo> FilterByTests(List<string> tests, List<TestRunInfo> testRuns)
        {
            return testRuns.Where(run => tests.Any(test => IsRunOfTest(run, test))).ToList();
        }

        private static bool IsRunOfTest(TestRunInfo run, string testID)
        {
            if (string.IsNullOrEmpty(testID))
                return false;
            return Constants.AllTestsString.Contains(testID) || run.TestName == testID || run.ExtendedTestName == testID;
        }

        #endregion Test filtering

        #region Discriminator grouping

        /// <summary>
        /// Keeps the runs that pass the element's filters, then splits them by its
        /// discriminators (nested discriminators split each group further)
        /// </summary>
        /// <param name="excludeRunsWithoutParam">drop runs that lack a discriminator's parameter
        /// (unless it is optional); otherwise they form a group with an empty value</param>
        public static List<DiscGroup> GetFilteredSourceData(DiscriminatorElement element, List<TestRunInfo> testRuns, bool sort, bool excludeRunsWithoutParam)
        {
            List<TestRunInfo> runs = testRuns;
            foreach (Discriminator filter in element.Filter)
            {
                runs = runs.Where(run => PassesCondition(run, filter, excludeRunsWithoutParam)).ToList();
            }

            List<DiscGroup> groups = new List<DiscGroup> { new DiscGroup { GrpName = string.Empty, GrpNameWithInvisibleDisc = string.Empty, TestItems = runs } };
            if (element.Discriminator1.Count == 0)
                return runs.Count > 0 ? groups : new List<DiscGroup>();

            List<DiscGroup> result = new List<DiscGroup>();
            foreach (Discriminator disc in element.Discriminator1)
            {
                result.AddRange(SplitGroups(groups, disc, sort, excludeRunsWithoutParam));
            }
            return result;
        }

        private static List<DiscGroup> SplitGroups(List<DiscGroup> groups, Discriminator disc, bool sort, bool excludeRunsWithoutParam)
        {
            List<DiscGroup> result = new List<DiscGroup>();
            foreach (DiscGroup group in groups)
            {
                var runsByValue = group.TestItems
                    .Where(run => PassesCondition(run, disc, excludeRunsWithoutParam))
                    .GroupBy(run => GetParamText(run, disc.id) ?? string.Empty);
                if (sort)
                    runsByValue = runsByValue.OrderBy(grp => grp.Key, Comparer<string>.Create(CompareValues));

                foreach (var valueGroup in runsByValue)
                {
                    string label = (string.IsNullOrEmpty(disc.DiscriminatorName) ? disc.id : disc.DiscriminatorName) + "=" + valueGroup.Key;
                    DiscGroup subGroup = new DiscGroup
                    {
                        GrpName = disc.visible ? Join(group.GrpName, label) : group.GrpName,
                        GrpNameWithInvisibleDisc = Join(group.GrpNameWithInvisibleDisc, label),
                        TestItems = valueGroup.ToList(),
                        ParamsDict = group.ParamsDict == null ? new Dictionary<string, ParamInfo>() : new Dictionary<string, ParamInfo>(group.ParamsDict)
                    };
                    TestRunInfo firstRun = subGroup.TestItems.FirstOrDefault(run => run.ContainsParam(disc.id));
                    if (firstRun != null)
                        subGroup.ParamsDict[disc.id] = firstRun.GetParamValue(disc.id);
                    List<DiscGroup> subGroups = new List<DiscGroup> { subGroup };
                    foreach (Discriminator child in disc.Filter)
                        subGroup.TestItems = subGroup.TestItems.Where(run => PassesCondition(run, child, excludeRunsWithoutParam)).ToList();
                    if (disc.Discriminator1.Count > 0)
                    {
                        List<DiscGroup> nested = new List<DiscGroup>();
                        foreach (Discriminator child in disc.Discriminator1)
                            nested.AddRange(SplitGroups(subGroups, child, sort, excludeRunsWithoutParam));
                        subGroups = nested;
                    }
                    result.AddRange(subGroups.Where(grp => grp.TestItems.Count > 0));
                }
            }
            return result;
        }

        private static string Join(string first, string second)
        {
            return string.IsNullOrEmpty(first) ? second : first + ", " + second;
        }

        /// <summary>
        /// Text of a run's parameter: its text value, else its number; null when the run lacks it
        /// </summary>
        private static string GetParamText(TestRunInfo run, string paramName)
        {
            if (string.IsNullOrEmpty(paramName) || !run.ContainsParam(paramName))
                return null;
            ParamInfo param = run.GetParamValue(paramName);
            return !string.IsNullOrEmpty(param.StrVal) ? param.StrVal : param.Val.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether the run meets the discriminator's condition ("=1", "&gt;=3", "!=GSM" ...);
        /// exclude turns the result over
        /// </summary>
        private static bool PassesCondition(TestRunInfo run, Discriminator disc, bool excludeRunsWithoutParam)
        {
            string value = GetParamText(run, disc.id);
            if (value == null)
                return disc.Optional || !excludeRunsWithoutParam;
            if (string.IsNullOrEmpty(disc.disValue))
                return true;

            string op = new[] { ">=", "<=", "!=", "=", ">", "<" }.FirstOrDefault(o => disc.disValue.StartsWith(o)) ?? "=";
            string expected = disc.disValue.StartsWith(op) ? disc.disValue.Substring(op.Length).Trim() : disc.disValue.Trim();
            int cmp;
            double actualNum, expectedNum;
            if (!disc.isString && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out actualNum)
                && double.TryParse(expected, NumberStyles.Float, CultureInfo.InvariantCulture, out expectedNum))
                cmp = actualNum.CompareTo(expectedNum);
            else
                cmp = string.CompareOrdinal(value, expected);

            bool passes;
            switch (op)
            {
                case ">=": passes = cmp >= 0; break;
                case "<=": passes = cmp <= 0; break;
                case "!=": passes = cmp != 0; break;
                case ">": passes = cmp > 0; break;
                case "<": passes = cmp < 0; break;
                default: passes = cmp == 0; break;
            }
            return disc.exclude ? !passes : passes;
        }

        private static int CompareValues(string first, string second)
        {
            double firstNum, secondNum;
            if (double.TryParse(first, NumberStyles.Float, CultureInfo.InvariantCulture, out firstNum)
                && double.TryParse(second, NumberStyles.Float, CultureInfo.InvariantCulture, out secondNum))
                return firstNum.CompareTo(secondNum);
            return string.CompareOrdinal(first, second);
        }

        #endregion Discriminator grouping

        /// <summary>
        /// Keeps the first item of each discriminator id and value
        /// </summary>
        public static List<DescriptorItem> RemoveDuplicateDescriptorItems(List<DescriptorItem> items)
        {
            return items.GroupBy(item => item.Id + "\u0001" + item.Value).Select(grp => grp.First()).ToList();
        }
    }
}
