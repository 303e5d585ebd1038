using System.Collections;
using System.Collections.Generic;
using System.Xml;
using RALNOZA.QTMInterface;

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// The tree comparer's part of a test node (the application's BaseTest): a test compared with
    /// its counterpart in the other tree. A folder's part is FolderTestCompare.
    /// </summary>
    public static class BaseTestCompare
    {
        /// <summary>
        /// Makes testNode the test's element (named after its kind, e.g. DotNetTest): its properties
        /// and parameters compared with baseTest's, their Statistics, and its delta (overrideAttrib
        /// where given, else Match or Change). The caller appends testNode where it belongs.
        /// </summary>
        public static void CompareTestProperties(this BaseTest updatedTest, BaseTest baseTest, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement testNode)
        {
            testNode = xmlDoc.CreateElement(updatedTest.GetType().Name);
            testNode.SetAttribute("NodeType", updatedTest.NodeType);
            updatedTest.Properties.CompareProperties(baseTest.Properties, overrideAttrib, ref xmlDoc, ref testNode);

            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = testNode;
            CommonFunctions.AddItems("Parameter", Describe(updatedTest.Properties.Parameters), Describe(baseTest.Properties.Parameters), overrideAttrib);
            CommonFunctions.CloseSection(testNode, overrideAttrib, ref xmlDoc);
        }

        /// <summary>
        /// A test found again further on in the other tree: a folder's part for a folder, else the
        /// test's element, tagged matchString, appended to therootNode.
        /// </summary>
        public static void HandleTheTests(this BaseTest test, BaseTest baseTest, string matchString, ref XmlDocument xmlDoc, ref XmlElement therootNode)
        {
            FolderTest folder = test as FolderTest;
            if (folder != null)
            {
                folder.HandleTheTests(baseTest, matchString, ref xmlDoc, ref therootNode);
                return;
            }
            XmlElement testNode = null;
            test.CompareTestProperties(baseTest, null, ref xmlDoc, ref testNode);
            testNode.SetAttribute("delta", matchString);
            therootNode.AppendChild(testNode);
        }

        private static List<KeyValuePair<string, string>> Describe(ParameterCollection parameters)
        {
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
            foreach (ParameterCls parameter in parameters)
                items.Add(new KeyValuePair<string, string>(parameter.Name, "Value=" + parameter.Value + "; LowerLimit=" + parameter.LowerLimit + "; UpperLimit=" + parameter.UpperLimit));
            return items;
        }
    }

    /// <summary>The tree comparer's part of a folder's loop (the application's LoopScenarioValues).</summary>
    public static class LoopScenarioValuesCompare
    {
        /// <summary>
        /// Appends an element named XmlTagName to parentNode: the loop conditions (by position, as
        /// parameter and values) and which rows run, compared with baseScenario's.
        /// </summary>
        public static void CompareLoopScenario(this LoopScenarioValues scenario, string XmlTagName, LoopScenarioValues baseScenario, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
        {
            XmlElement scenarioNode = xmlDoc.CreateElement(XmlTagName);
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = scenarioNode;
            CommonFunctions.AddItems("LoopCondition", Describe(scenario), Describe(baseScenario), overrideAttrib);
            CommonFunctions.AddElement("ConditionCheck", scenario.ConditionCheckAsString, baseScenario.ConditionCheckAsString, overrideAttrib);
            CommonFunctions.AddElement("DontRunCondition", scenario.DontRunConditionAsString, baseScenario.DontRunConditionAsString, overrideAttrib);
            CommonFunctions.AddElement("Descriptions", scenario.DescriptionsAsString, baseScenario.DescriptionsAsString, overrideAttrib);
            CommonFunctions.CloseSection(scenarioNode, overrideAttrib, ref xmlDoc);
            parentNode.AppendChild(scenarioNode);
        }

        private static List<KeyValuePair<string, string>> Describe(LoopScenarioValues scenario)
        {
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < scenario.LoopConditions.Count; i++)
            {
                LoopCondition condition = (LoopCondition)scenario.LoopConditions[i];
                items.Add(new KeyValuePair<string, string>((i + 1).ToString(), condition.TestName + "." + condition.ParamName + " = " + condition.LoopValuesAsString));
            }
            return items;
        }
    }

    /// <summary>
    /// The tree comparer's part of a tree file's other sections: its plug-ins' settings, its
    /// data-logging settings and its registry of targets. Each compares updated with original
    /// into parentNode, which the caller appends.
    /// </summary>
    public static class TreeSectionsCompare
    {
        public static void ComparePlugInConfig(this ThePlugInConfig config, ThePlugInConfig updated, ThePlugInConfig original, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
        {
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentNode;
            CommonFunctions.AddItems("PlugIn", Describe(updated.AllConfig), Describe(original.AllConfig), overrideAttrib);
            CommonFunctions.AddItems("TestResultsPlugIn", Describe(updated.TestResultsConfig), Describe(original.TestResultsConfig), overrideAttrib);
            CommonFunctions.CloseSection(parentNode, overrideAttrib, ref xmlDoc);
        }

        public static void CompareWConfig(this WConfig config, WConfig updated, WConfig original, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
        {
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentNode;
            CommonFunctions.AddElement("EnableSUITEOutParam", updated.EnableSUITEOutParam, original.EnableSUITEOutParam, overrideAttrib);
            CommonFunctions.AddElement("SendAllInputConditions", updated.SendAllInputConditions, original.SendAllInputConditions, overrideAttrib);
            CommonFunctions.AddElement("ListOfSUITELoop", updated.ListOfSUITELoop, original.ListOfSUITELoop, overrideAttrib);
            CommonFunctions.AddElement("EnableSuiteGV", updated.EnableSuiteGV, original.EnableSuiteGV, overrideAttrib);
            CommonFunctions.AddElement("SuiteParamGVs", updated.SuiteParamGVs.Count, original.SuiteParamGVs.Count, overrideAttrib);
            CommonFunctions.CloseSection(parentNode, overrideAttrib, ref xmlDoc);
        }

        public static void CompareRegistry(this TheRegistry registry, TheRegistry updated, TheRegistry original, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
        {
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentNode;
            CommonFunctions.AddItems("Target", Describe(updated.Target), Describe(original.Target), overrideAttrib);
            CommonFunctions.CloseSection(parentNode, overrideAttrib, ref xmlDoc);
        }

        /// <summary>A plug-in's settings (name=value, ...) or a target's type, by name.</summary>
        private static List<KeyValuePair<string, string>> Describe(ArrayList list)
        {
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
            foreach (object item in list)
            {
                ConfigInfo plugIn = item as ConfigInfo;
                QTMTarget target = item as QTMTarget;
                if (plugIn != null)
                {
                    List<string> settings = new List<string>();
                    for (int i = 0; i < plugIn.PlugInConfigNames.Count; i++)
                        settings.Add(plugIn.PlugInConfigNames[i] + "=" + (i < plugIn.PlugInConfigValues.Count ? plugIn.PlugInConfigValues[i] : null));
                    items.Add(new KeyValuePair<string, string>(plugIn.PlugInName, string.Join(", ", settings)));
                }
                else if (target != null)
                    items.Add(new KeyValuePair<string, string>(target.Name, target.TargetType.ToString()));
            }
            return items;
        }
    }
}
