using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using RALNOZA.QSPRTreeSchemaLibrary;
using RALNOZA.QTMTreeXMLHandler;
using Xunit;

namespace QTMTreeXMLHandler.Tests
{
    public class TreeRegistrationTests
    {
        // Root > RF (category) > [TxPower, Sub (folder) > [RxLevel]], Audio (category) > [Tone]
        internal const string Tree =
            "<SerializeComponents><theRootTest NodeType=\"Root\">" +
            "<RootProperties NodeType=\"RootProperty\"><TestName>Phone tree</TestName><NodeRID>-1</NodeRID></RootProperties>" +
            "<FolderTest NodeType=\"Folder\"><FolderProperties><TestName>RF</TestName><NumberOfTests>3</NumberOfTests></FolderProperties>" +
            "<BaseTest NodeType=\"DotNet\"><Properties><TestName>TxPower</TestName><NumberOfTests>1</NumberOfTests>" +
            "<Parameters><TestParameter><Name>Levels</Name><Value>1,2,3</Value><NoOfElements>-1</NoOfElements></TestParameter></Parameters></Properties></BaseTest>" +
            "<FolderTest NodeType=\"Folder\"><FolderProperties><TestName>Sub</TestName><NumberOfTests>1</NumberOfTests></FolderProperties>" +
            "<BaseTest NodeType=\"DotNet\"><Properties><TestName>RxLevel</TestName></Properties></BaseTest></FolderTest>" +
            "</FolderTest>" +
            "<FolderTest NodeType=\"Folder\"><FolderProperties><TestName>Audio</TestName></FolderProperties>" +
            "<BaseTest NodeType=\"Script\"><Properties><TestName>Tone</TestName></Properties></BaseTest></FolderTest>" +
            "</theRootTest></SerializeComponents>";

        private static string Value(string xml, string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.SelectSingleNode(path).InnerText;
        }

        [Fact]
        public void RegistersATreeWithoutDatabaseOnThisMachine()
        {
            QTMTreeXMLRegistration registration = new QTMTreeXMLRegistration();
            string error;

            Assert.True(registration.RegisterTree(null, Tree, "first release", "tester", out error));

            string xml = registration.TreeXml;
            const string root = "/SerializeComponents/theRootTest/RootProperties/";
            Assert.Equal(registration.TreeID.ToString(), Value(xml, root + "NodeRID"));
            Assert.Equal(registration.TreeStringID, Value(xml, root + "TreeStringID"));
            Assert.Equal(QTMTreeXMLRegistration.LOCAL_MACHINE, Value(xml, root + "Server"));
            Assert.Equal(QTMTreeXMLRegistration.NO_DB, Value(xml, root + "Database"));
            Assert.Equal("first release", Value(xml, root + "Comment"));
            Assert.Equal("tester", Value(xml, root + "CreatedBy"));
        }

        [Fact]
        public void RegistersATreeFileOfTheSchemaLibrary()
        {
            string file = Path.Combine(Path.GetTempPath(), "tree-" + Guid.NewGuid().ToString("N") + ".xtt");
            try
            {
                SerializeComponents tree = new SerializeComponents();
                tree.theRootTest = new RootTest("Phone tree");
                tree.theRootTest.TestList.Add(new FolderTest("RF"));
                QSPRTreeSchema.WriteTree(tree, file);
                QTMTreeXMLRegistration registration = new QTMTreeXMLRegistration();
                string error;

                Assert.True(registration.RegisterTree(null, File.ReadAllText(file), "", "", out error));
                File.WriteAllText(file, registration.TreeXml);

                RootTestProperties root = QSPRTreeSchema.LoadTree(file).theRootTest.RootProperties;
                Assert.Equal(registration.TreeID, root.TreeID);
                Assert.Equal(registration.TreeStringID, root.TreeStringID);
                Assert.Equal(QTMTreeXMLRegistration.NO_DB, root.Database);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData("<SerializeComponents><theRootTest>")]           // not well formed
        [InlineData("<ROOT><TEST/></ROOT>")]                          // not a test tree
        public void RefusesWhatIsNoTree(string xml)
        {
            QTMTreeXMLRegistration registration = new QTMTreeXMLRegistration();
            string error;

            Assert.False(registration.RegisterTree(null, xml, "", "", out error));
            Assert.NotEqual("", error);
        }

        [Fact]
        public void WalksCategoriesAndTestsDepthFirst()
        {
            QTMTreeHandler handler = new QTMTreeHandler(Tree);
            List<string> visited = new List<string>();

            for (bool category = handler.GetFirstCatagory; category; category = handler.GetNextCatagory)
            {
                visited.Add("[" + handler.GetXmlStringChildValue(handler.CurrentCatDetails, "TestName") + "]");
                if (handler.GetFirstTestFromCatagory)
                    Walk(handler, visited);
            }

            Assert.Equal(new[] { "[RF]", "TxPower", "Sub", "RxLevel", "[Audio]", "Tone" }, visited);
        }

        private static void Walk(QTMTreeHandler handler, List<string> visited)
        {
            bool hasTests = true;
            while (hasTests)
            {
                visited.Add(handler.CurrentTestName);
                if (handler.TestIsFolder && handler.GetFirstTestFromFolder)
                    Walk(handler, visited);
                hasTests = handler.GetNextTest;
            }
        }

        [Fact]
        public void WritesNodeKeysAndArraySizesBackIntoTheTree()
        {
            QTMTreeHandler handler = new QTMTreeHandler(Tree);
            Assert.True(handler.GetFirstCatagory);
            handler.UpdateNodeID(NodeType.CATEGORY, 40);
            Assert.True(handler.GetFirstTestFromCatagory);
            handler.UpdateNodeID(NodeType.TEST, 41);
            Assert.True(handler.GetFirstParameterFromTest);

            Assert.True(handler.UpdateDynamicArraySize());
            Assert.False(handler.UpdateDynamicArraySize());
            Assert.Contains("<NoOfElements>3</NoOfElements>", handler.CurrParameterDetials);
            handler.UpdateNodeID(NodeType.PARAMETER, 42);

            string xml = handler.XmlDoc.OuterXml;
            Assert.Equal("40", Value(xml, "//FolderTest/FolderProperties/NodeRID"));
            Assert.Equal("41", Value(xml, "//BaseTest/Properties/NodeRID"));
            Assert.Equal("42", Value(xml, "//TestParameter/ParamRID"));
            Assert.Equal("3", handler.GetXmlStringChildValue(
                handler.AddXmlStringChildNode("<Cat><NumberOfTests>3</NumberOfTests></Cat>", "LeftID", "1"), "NumberOfTests"));
        }
    }
}
