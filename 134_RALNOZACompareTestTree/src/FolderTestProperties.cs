/*
 * Writes the comparison of two sets of folder properties as one element named by the caller. The
 * element holds the general test-property elements, the two folder-only flags and a Statistics
 * child.
 */
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// The tree comparer's part of the properties of a folder (the application's
	/// FolderTestProperties).
	///</summary>
	public static class FolderTestPropertiesCompare
	{
		public const string FOLDER_PROPERTY = FolderTestProperties.FOLDER_PROPERTY;

		public static void CompareProperties(this FolderTestProperties properties, string XmlTagName, FolderTestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
		{
			XmlElement updatedTestNode = xmlDoc.CreateElement(XmlTagName);
			updatedTestNode.SetAttribute("NodeType", FOLDER_PROPERTY);

			properties.CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref updatedTestNode);
			// The shared CommonFunctions target is set again so that IsSetupFolder and
			// DisableLooping go under this element, whatever the nested comparison left there.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = updatedTestNode;
			CommonFunctions.AddElement("IsSetupFolder", properties.IsSetupFolder, baseProperties.IsSetupFolder, overrideAttrib);
			CommonFunctions.AddElement("DisableLooping", properties.DisableLooping, baseProperties.DisableLooping, overrideAttrib);

			XmlElement statisticsNode = xmlDoc.CreateElement("Statistics");

			// Statistics is given the filled element, so this step runs after every property
			// element has been added.
			Statistics.DetermineStatics(updatedTestNode, ref xmlDoc, ref statisticsNode);
			updatedTestNode.AppendChild(statisticsNode);
			
			parentNode.AppendChild(updatedTestNode);			
		}
	}
}
