/*
 * Holds a list of copied test tree nodes so that XmlSerializer can write it out and read it back.
 * The XmlElement attributes on the list name every concrete node type it may hold, and the empty
 * constructor lets the serializer create the object.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.DotNet;
using RALNOZA.QsprTestObjects.Tests.Hive;
using RALNOZA.QsprTestObjects.Tests.LabVIEW;
using RALNOZA.QsprTestObjects.Tests.Script;
using RALNOZA.QsprTestObjects.Tests.TestCase;

namespace RALNOZA.QTMApplication.Application.TreeView
{
    [Serializable]
    public class HandleClipboard
    {
        public HandleClipboard(ArrayList copiedNodes)
        {
            CopiedNodes = copiedNodes;
        }
        
        /// <summary>
        /// XmlSerializer throws when the list holds an element whose type is not listed here.
        /// </summary>
        [XmlElement(Type = typeof(LabVIEWTest))]
        [XmlElement(Type = typeof(DotNetTestEx))]
        [XmlElement(Type = typeof(DotNetTest))]
        [XmlElement(Type = typeof(TestCaseTest))]
        [XmlElement(Type = typeof(BaseTest))]
        [XmlElement(Type = typeof(HiveTest))]
        [XmlElement(Type = typeof(FolderTest))]
        [XmlElement(Type = typeof(ScriptTest))]
        public ArrayList CopiedNodes;

        public HandleClipboard()
        {
        }
    }
}
