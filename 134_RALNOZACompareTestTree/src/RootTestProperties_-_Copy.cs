/*
 * Builds the root-properties section of the XML comparison report and records the names of the two
 * compared tree files. CompareProperties creates one element for the root node and emits one child
 * per setting through CommonFunctions.AddElement. Each call pairs a value from the modified
 * properties with the same value from the base properties. It then has Statistics count those
 * children and appends the counts beneath them. FileNames.AddFileNames is independent of it and
 * writes two elements that name the base file and the modified file.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Security.Principal;
using System.Xml.Serialization;


namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// The tree comparer's part of the root's properties (the application's RootTestProperties):
    /// the comparer writes its settings side by side into the XML report.
    /// </summary>
    public static class RootTestPropertiesCompare
    {
        #region Methods

        //To generate XML file for comparing 
        public static void CompareProperties(this RootTestProperties properties, string XmlTagName, RootTestProperties baseProperties, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            System.Xml.XmlElement propertyNode;


            // The new element is tagged with the root-property node type and is attached to
            // parentNode only at the end, once its settings and statistics are complete.
            // Throughout, properties is the modified side and baseProperties is the base side of
            // every pair below.
            propertyNode = xmlDoc.CreateElement(XmlTagName);
            propertyNode.SetAttribute("NodeType", RootTestProperties.ROOT_PROPERTY);
            // RootDoc and ParentNode are static state shared through CommonFunctions. AddElement
            // is given no document or parent of its own, so these two assignments must come before
            // the first AddElement call below.
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = propertyNode;


            CommonFunctions.AddElement("ConfigFileName", properties.ConfigFileName, baseProperties.ConfigFileName, overrideAttrib);
            CommonFunctions.AddElement("Server", properties.Server, baseProperties.Server, overrideAttrib);
            CommonFunctions.AddElement("DataLoggingOnlyOnFailure", properties.DataLoggingOnlyOnFailure, baseProperties.DataLoggingOnlyOnFailure, overrideAttrib);
            CommonFunctions.AddElement("IgnoreEmptyStringParameters", properties.IgnoreEmptyStringParameters, baseProperties.IgnoreEmptyStringParameters, overrideAttrib);
            CommonFunctions.AddElement("RefreshLoopValuesAtLoopStart", properties.RefreshLoopValuesAtLoopStart, baseProperties.RefreshLoopValuesAtLoopStart, overrideAttrib);
            CommonFunctions.AddElement("RegisteredMachine", properties.RegisteredMachine, baseProperties.RegisteredMachine, overrideAttrib);
            CommonFunctions.AddElement("EnableDatabase", properties.EnableDatabase, baseProperties.EnableDatabase, overrideAttrib);
            CommonFunctions.AddElement("TestResultBasedOnLimits", properties.TestResultBasedOnLimits, baseProperties.TestResultBasedOnLimits, overrideAttrib);
            CommonFunctions.AddElement("TreeStringID", properties.TreeStringID, baseProperties.TreeStringID, overrideAttrib);
            CommonFunctions.AddElement("Database", properties.Database, baseProperties.Database, overrideAttrib);
            CommonFunctions.AddElement("ForceRegistrationOnPlugInChange", properties.ForceRegistrationOnPlugInChange, baseProperties.ForceRegistrationOnPlugInChange, overrideAttrib);
            CommonFunctions.AddElement("TreeID", properties.TreeID, baseProperties.TreeID, overrideAttrib);
            // TreeType is passed as its ToString() text for both sides, so the two trees are
            // compared by that text; CheckStateTest below is handled the same way.
            CommonFunctions.AddElement("TreeType", properties.TreeType.ToString(), baseProperties.TreeType.ToString(), overrideAttrib);
            CommonFunctions.AddElement("RefreshConfig", properties.RefreshConfig, baseProperties.RefreshConfig, overrideAttrib);
            CommonFunctions.AddElement("StopOnFirstTestFailure", properties.StopOnFirstTestFailure, baseProperties.StopOnFirstTestFailure, overrideAttrib);
            CommonFunctions.AddElement("TestErrorCodeOnAbort", properties.TestErrorCodeOnAbort, baseProperties.TestErrorCodeOnAbort, overrideAttrib);
            CommonFunctions.AddElement("AlwaysPerformMustRunTests", properties.AlwaysPerformMustRunTests, baseProperties.AlwaysPerformMustRunTests, overrideAttrib);
            CommonFunctions.AddElement("Database", properties.Database, baseProperties.Database, overrideAttrib);
            CommonFunctions.AddElement("Database", properties.Database, baseProperties.Database, overrideAttrib);

            CommonFunctions.AddElement("CheckStateTest", properties.CheckStateTest.ToString(), baseProperties.CheckStateTest.ToString(), overrideAttrib);
            CommonFunctions.AddElement("Notes", properties.Notes, baseProperties.Notes, overrideAttrib);
          
            // The Statistics element is created here but appended only after DetermineStatics has
            // counted propertyNode's direct children, so the counts cover the settings added above
            // and never the Statistics element itself; the call also adds these counts to the
            // running totals in Statistics.
            System.Xml.XmlElement statisticsNode = xmlDoc.CreateElement("Statistics");
            Statistics.DetermineStatics(propertyNode, ref xmlDoc, ref statisticsNode);

            propertyNode.AppendChild(statisticsNode);

            parentNode.AppendChild(propertyNode);
        }


        #endregion

    }


    #region Test Tree File Names
    class FileNames
    {
        //Add File names in the XML file
        public static void AddFileNames(string baseFile, string modifiedFile, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {
            // Add BaseTree file name
            System.Xml.XmlElement newElement;

            // BaseTree is appended before ModifiedTree, so the base file name always comes before
            // the modified one under rootNode; setting InnerText escapes any markup characters in
            // the paths.
            newElement = xmlDoc.CreateElement("BaseTree");
            newElement.InnerText = baseFile;
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("ModifiedTree");
            newElement.InnerText = modifiedFile;
            rootNode.AppendChild(newElement);
        }
    }
    #endregion
}
