using System;
using System.Collections.Generic;
using System.Xml;

namespace RALNOZA.QTMTreeXMLHandler
{
    /// <summary>
    /// Event data for QTMTreeXMLRegistration.RegisteringNodeChanged: the test or folder being registered.
    /// </summary>
    public class RegisteringNodeChangedEventArgs : EventArgs
    {
        private string currentNode;

        public RegisteringNodeChangedEventArgs(string currentNode)
        {
            this.currentNode = currentNode;
        }

        public string CurrentNode
        {
            get { return currentNode; }
        }
    }

    /// <summary>
    /// Reads and updates a test tree document (/SerializeComponents/theRootTest) for registration.
    /// Categories are the folders directly under the root; tests are the nodes under a category or folder,
    /// walked depth first; parameters are the entries of a test's Parameters element.
    /// The GetFirst/GetNext properties move the cursors the Current* properties read from.
    /// </summary>
    public class QTMTreeHandler
    {
        private const string ROOT_TEST_PATH = "/SerializeComponents/theRootTest";
        private const string ROOT_PROPERTIES = "RootProperties";
        private const string FOLDER_TEST = "FolderTest";

        private XmlDocument xmlDoc = new XmlDocument();
        private List<XmlElement> categories = new List<XmlElement>();
        private int categoryIndex = -1;
        // One level a folder entered: the sibling tests of that level and the position in them.
        private Stack<List<XmlElement>> testLevels = new Stack<List<XmlElement>>();
        private Stack<int> testIndexes = new Stack<int>();
        private List<XmlElement> parameters = new List<XmlElement>();
        private int parameterIndex = -1;

        public QTMTreeHandler(string treeXml)
        {
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(treeXml);
        }

        public XmlDocument XmlDoc
        {
            get { return xmlDoc; }
        }

        #region Root properties

        private XmlElement RootTest
        {
            get
            {
                XmlElement root = xmlDoc.SelectSingleNode(ROOT_TEST_PATH) as XmlElement;
                if (root == null)
                    throw new Exception("The document is not a test tree: " + ROOT_TEST_PATH + " not found");
                return root;
            }
        }

        private XmlElement RootProperties
        {
            get { return GetChild(RootTest, ROOT_PROPERTIES, true); }
        }

        public string GetRootProperties(string comment, string createdBy)
        {
            XmlElement rootProperties = RootProperties;
            SetChildValue(rootProperties, "Comment", comment);
            SetChildValue(rootProperties, "CreatedBy", createdBy);
            return rootProperties.OuterXml;
        }

        public void UpdateTreeRID(long treeID, string treeStringID)
        {
            XmlElement rootProperties = RootProperties;
            SetChildValue(rootProperties, "NodeRID", treeID.ToString());
            SetChildValue(rootProperties, "TreeStringID", treeStringID);
        }

        public void UpdateTreeRegistrationInformation(string server, string database)
        {
            XmlElement rootProperties = RootProperties;
            SetChildValue(rootProperties, "Server", server);
            SetChildValue(rootProperties, "Database", database);
        }

        public void UpdateRegisteredMachine(string machineName)
        {
            SetChildValue(RootProperties, "RegisteredMachine", machineName);
        }

        #endregion

        #region Categories

        public bool GetFirstCatagory
        {
            get
            {
                categories.Clear();
                foreach (XmlElement test in GetTests(RootTest))
                {
                    if (test.Name == FOLDER_TEST)
                        categories.Add(test);
                }
                categoryIndex = 0;
                testLevels.Clear();
                testIndexes.Clear();
                return categories.Count > 0;
            }
        }

        public bool GetNextCatagory
        {
            get
            {
                categoryIndex++;
                testLevels.Clear();
                testIndexes.Clear();
                return categoryIndex < categories.Count;
            }
        }

        private XmlElement CurrentCategory
        {
            get { return (categoryIndex >= 0 && categoryIndex < categories.Count) ? categories[categoryIndex] : null; }
        }

        public string CurrentCatDetails
        {
            get
            {
                XmlElement category = CurrentCategory;
                if (category == null)
                    return "";
                XmlElement properties = GetProperties(category);
                return properties == null ? "" : properties.OuterXml;
            }
        }

        #endregion

        #region Tests

        public bool GetFirstTestFromCatagory
        {
            get { return EnterLevel(CurrentCategory); }
        }

        public bool GetFirstTestFromFolder
        {
            get { return EnterLevel(CurrentTest); }
        }

        /// <summary>
        /// Moves to the next test of the current level. At the end of a level it leaves that level, so the
        /// next call moves on among the tests of the folder that held it.
        /// </summary>
        public bool GetNextTest
        {
            get
            {
                if (testLevels.Count == 0)
                    return false;
                int index = testIndexes.Pop() + 1;
                if (index < testLevels.Peek().Count)
                {
                    testIndexes.Push(index);
                    return true;
                }
                testLevels.Pop();
                return false;
            }
        }

        private bool EnterLevel(XmlElement folder)
        {
            if (folder == null)
                return false;
            List<XmlElement> tests = GetTests(folder);
            if (tests.Count == 0)
                return false;
            testLevels.Push(tests);
            testIndexes.Push(0);
            return true;
        }

        private XmlElement CurrentTest
        {
            get { return testLevels.Count == 0 ? null : testLevels.Peek()[testIndexes.Peek()]; }
        }

        public string CurrFolderDetails
        {
            get
            {
                XmlElement properties = GetProperties(CurrentTest);
                return properties == null ? "" : properties.OuterXml;
            }
        }

        public string CurrentTestName
        {
            get { return GetChildValue(GetProperties(CurrentTest), "TestName"); }
        }

        public bool TestIsFolder
        {
            get { return CurrentTest != null && CurrentTest.Name == FOLDER_TEST; }
        }

        public string CurrentTestType
        {
            get { return CurrentTest == null ? "" : CurrentTest.Name; }
        }

        #endregion

        #region Scenarios

        private XmlElement CurrentScenarios
        {
            get { return GetChild(GetProperties(CurrentTest), "Scenarios", false); }
        }

        public bool GetScenarioFromFolder
        {
            get
            {
                XmlElement scenarios = CurrentScenarios;
                return scenarios != null && scenarios.HasChildNodes && scenarios.FirstChild is XmlElement;
            }
        }

        public string CurrentScenario
        {
            get
            {
                XmlElement scenarios = CurrentScenarios;
                return scenarios == null ? "" : scenarios.OuterXml;
            }
        }

        #endregion

        #region Parameters

        public bool GetFirstParameterFromTest
        {
            get
            {
                parameters.Clear();
                XmlElement parameterList = GetChild(GetProperties(CurrentTest), "Parameters", false);
                if (parameterList != null)
                {
                    foreach (XmlNode node in parameterList.ChildNodes)
                    {
                        if (node is XmlElement)
                            parameters.Add((XmlElement)node);
                    }
                }
                parameterIndex = 0;
                return parameters.Count > 0;
            }
        }

        public bool GetNextParameter
        {
            get
            {
                parameterIndex++;
                return parameterIndex < parameters.Count;
            }
        }

        private XmlElement CurrentParameter
        {
            get { return (parameterIndex >= 0 && parameterIndex < parameters.Count) ? parameters[parameterIndex] : null; }
        }

        public string CurrParameterDetials
        {
            get { return CurrentParameter == null ? "" : CurrentParameter.OuterXml; }
        }

        /// <summary>
        /// Sets NoOfElements of a dynamic or unsized array parameter to the number of comma separated items
        /// of its value. Returns true when the size was changed.
        /// </summary>
        public bool UpdateDynamicArraySize()
        {
            XmlElement parameter = CurrentParameter;
            if (parameter == null)
                return false;
            string value = GetChildValue(parameter, "Value");
            string size = (value.Length == 0 ? 0 : value.Split(',').Length).ToString();
            if (GetChildValue(parameter, "NoOfElements") == size)
                return false;
            SetChildValue(parameter, "NoOfElements", size);
            return true;
        }

        #endregion

        /// <summary>
        /// Writes a database key back into the node the cursors point at.
        /// </summary>
        public void UpdateNodeID(NodeType nodeType, long rID)
        {
            switch (nodeType)
            {
                case NodeType.CATEGORY:
                    SetChildValue(GetProperties(CurrentCategory), "NodeRID", rID.ToString());
                    break;
                case NodeType.FOLDER:
                case NodeType.TEST:
                    SetChildValue(GetProperties(CurrentTest), "NodeRID", rID.ToString());
                    break;
                case NodeType.PARAMETER:
                    SetChildValue(CurrentParameter, "ParamRID", rID.ToString());
                    break;
                case NodeType.ARRAY_PARAMETER:
                    SetChildValue(CurrentParameter, "ArrayParamRID", rID.ToString());
                    break;
                case NodeType.SCENARIOS:
                    SetChildValue(CurrentScenarios, "ScenarioRID", rID.ToString());
                    break;
            }
        }

        #region Xml string helpers

        public string AddXmlStringChildNode(string xmlStr, string nodeName, string nodeValue)
        {
            XmlDocument doc = LoadFragment(xmlStr);
            XmlElement child = doc.CreateElement(nodeName);
            child.InnerText = nodeValue;
            doc.DocumentElement.AppendChild(child);
            return doc.DocumentElement.OuterXml;
        }

        /// <summary>
        /// Adds the node with the same value to every child of the document element.
        /// </summary>
        public string AddXmlStringSecondChildNodeAll(string xmlStr, string nodeName, string nodeValue)
        {
            XmlDocument doc = LoadFragment(xmlStr);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node is XmlElement)
                {
                    XmlElement child = doc.CreateElement(nodeName);
                    child.InnerText = nodeValue;
                    node.AppendChild(child);
                }
            }
            return doc.DocumentElement.OuterXml;
        }

        /// <summary>
        /// Adds the node to every child of the document element, numbered from startIndex on.
        /// </summary>
        public string AddXmlStringSecondChildNodeIncrementedIndex(string xmlStr, string nodeName, long startIndex)
        {
            XmlDocument doc = LoadFragment(xmlStr);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node is XmlElement)
                {
                    XmlElement child = doc.CreateElement(nodeName);
                    child.InnerText = (startIndex++).ToString();
                    node.AppendChild(child);
                }
            }
            return doc.DocumentElement.OuterXml;
        }

        public string GetXmlStringChildValue(string xmlStr, string nodeName)
        {
            return GetChildValue(LoadFragment(xmlStr).DocumentElement, nodeName);
        }

        private static XmlDocument LoadFragment(string xmlStr)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlStr);
            return doc;
        }

        #endregion

        #region Node helpers

        /// <summary>
        /// The test nodes directly under a root or folder node (FolderTest, DotNetTest, ScriptTest ...).
        /// </summary>
        private static List<XmlElement> GetTests(XmlElement folder)
        {
            List<XmlElement> tests = new List<XmlElement>();
            foreach (XmlNode node in folder.ChildNodes)
            {
                if (node is XmlElement && node.Name.EndsWith("Test"))
                    tests.Add((XmlElement)node);
            }
            return tests;
        }

        /// <summary>
        /// The properties element of a test node: FolderProperties for a folder, else Properties.
        /// </summary>
        private static XmlElement GetProperties(XmlElement test)
        {
            if (test == null)
                return null;
            return test["FolderProperties"] ?? test["Properties"];
        }

        private static XmlElement GetChild(XmlElement parent, string name, bool mustExist)
        {
            XmlElement child = parent == null ? null : parent[name];
            if (child == null && mustExist)
                throw new Exception(name + " not found in the test tree");
            return child;
        }

        private static string GetChildValue(XmlElement parent, string name)
        {
            XmlElement child = GetChild(parent, name, false);
            return child == null ? "" : child.InnerText;
        }

        private static void SetChildValue(XmlElement parent, string name, string value)
        {
            if (parent == null)
                return;
            XmlElement child = parent[name];
            if (child == null)
            {
                child = parent.OwnerDocument.CreateElement(name);
                parent.AppendChild(child);
            }
            child.InnerText = value;
        }

        #endregion
    }
}
