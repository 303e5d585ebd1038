/*
 * Compares two TestProperties field by field, writing one element per field under parentNode
 * through CommonFunctions, and then compares their loop scenarios. The same overrideAttrib goes to
 * every field, so a caller can tag a whole entry as Add, Remove or Match.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// The tree comparer's part of the basic properties that describe a test (the application's
	/// TestProperties, from which the other test properties derive).
	/// </summary>
	public static class TestPropertiesCompare
	{
		public static void CompareProperties(this TestProperties properties, TestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
		{
			// AddElement is given no document or parent node, so these shared statics decide where
			// each element below is written. They must be set before the first AddElement call,
			// and any other code that sets them changes where later calls write.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = parentNode;

			//If we come for override attrib, it must be Add, Remove or Match.
			CommonFunctions.AddElement("TestName", properties.TestName, baseProperties.TestName, overrideAttrib);
			CommonFunctions.AddElement("BranchOnError", properties.BranchOnError, baseProperties.BranchOnError, overrideAttrib);
			CommonFunctions.AddElement("FolderMustRun", properties.FolderMustRun, baseProperties.FolderMustRun, overrideAttrib);
			CommonFunctions.AddElement("DataLoggingOnlyOnFailure", properties.DataLoggingOnlyOnFailure, baseProperties.DataLoggingOnlyOnFailure, overrideAttrib);
			CommonFunctions.AddElement("IgnoreEmptyStringParameters", properties.IgnoreEmptyStringParameters, baseProperties.IgnoreEmptyStringParameters, overrideAttrib);
			CommonFunctions.AddElement("StopOnError", properties.StopOnError.ToString(), baseProperties.StopOnError.ToString(), overrideAttrib);
			CommonFunctions.AddElement("TestErrorCode", properties.TestErrorCode, baseProperties.TestErrorCode, overrideAttrib);
			CommonFunctions.AddElement("TestResultBasedOnLimits", properties.TestResultBasedOnLimits, baseProperties.TestResultBasedOnLimits, overrideAttrib);
			CommonFunctions.AddElement("ToolTest", properties.ToolTest, baseProperties.ToolTest, overrideAttrib);
			CommonFunctions.AddElement("TreeMustRun", properties.TreeMustRun, baseProperties.TreeMustRun, overrideAttrib);
			CommonFunctions.AddElement("BookKeeping", properties.BookKeeping, baseProperties.BookKeeping, overrideAttrib);
			CommonFunctions.AddElement("Description", properties.Description, baseProperties.Description, overrideAttrib);
			CommonFunctions.AddElement("Notes", properties.Notes, baseProperties.Notes, overrideAttrib);
			CommonFunctions.AddElement("LoopSetup", properties.LoopSetup, baseProperties.LoopSetup, overrideAttrib);
			CommonFunctions.AddElement("TestTimeOut", properties.TestTimeOut, baseProperties.TestTimeOut, overrideAttrib);
			CommonFunctions.AddElement("RetryCount", properties.RetryCount, baseProperties.RetryCount, overrideAttrib);
			CommonFunctions.AddElement("PreConditionEnabled", properties.PreConditionEnabled, baseProperties.PreConditionEnabled, overrideAttrib);
			CommonFunctions.AddElement("PostConditionAction", properties.PostConditionAction, baseProperties.PostConditionAction, overrideAttrib);
			CommonFunctions.AddElement("CheckStateTest", properties.CheckStateTest.ToString(), baseProperties.CheckStateTest.ToString(), overrideAttrib);
			CommonFunctions.AddElement("LoggingEnabled", properties.LoggingEnabled.ToString(), baseProperties.LoggingEnabled.ToString(), overrideAttrib);
			
			// Scenarios may be null on either side, and when both are null nothing is written. If
			// one side is missing, the side that exists is compared with itself and the caller's
			// override is dropped: a scenario found only in the base is tagged "Remove", and one
			// found only in the modified properties is tagged "Add". overrideAttrib reaches the
			// scenario comparison only when both sides exist, and the scenario elements go
			// directly under parentNode.
			LoopScenarioValues modifiedScenario = properties.Scenarios;
			LoopScenarioValues baseScenario = baseProperties.Scenarios;
			if(modifiedScenario != null || baseScenario != null)
			{
				if(modifiedScenario == null)
				{
					baseScenario.CompareLoopScenario("Scenarios", baseScenario, "Remove", ref xmlDoc, ref parentNode);
				}
				else if(baseScenario == null)
				{
					modifiedScenario.CompareLoopScenario("Scenarios", modifiedScenario, "Add", ref xmlDoc, ref parentNode);
				}
				else
				{
					modifiedScenario.CompareLoopScenario("Scenarios", baseScenario, overrideAttrib, ref xmlDoc, ref parentNode);
				}
			}		
		}
	}
}
