/*
 * Builds an XML delta of two test trees by walking the child lists of a modified folder and a base
 * folder side by side, writing Match, Add or Remove entries into the caller's XmlDocument.
 * CompareFolders drives the walk. It uses GetFolderByNameFromIndex to look ahead in the modified
 * list for the current base item, and it recurses into subfolders. HandleTheTests starts the
 * comparison of a matched folder pair, and InsertNewTest writes a whole subtree under one delta
 * tag. Each method appends the elements it creates under the node passed by ref, so the output
 * order follows the walk order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// The tree comparer's part of the folder node (the application's FolderTest). Child tests sit
	/// in TestList in order, and the comparison walks that order as a sequence.
	/// </summary>
	public static class FolderTestCompare
	{
		public const string FOLDER = FolderTest.FOLDER;
		// The NodeType InsertNewTest writes for a test.
		public const string TEST = "Test";

		/// <summary>
		/// Linear search of TestList from startIndex for the first test whose TestName and NodeType
		/// both equal the given ones. It returns that test and its index, or null and -1 when none
		/// is found or startIndex is already past the end.
		/// </summary>
		internal static void GetFolderByNameFromIndex(this FolderTest folder, int startIndex, string folderName, string nodeType, out BaseTest newBaseFolder, out int newbaseFolderIndex)
		{
			newBaseFolder = null;
			newbaseFolderIndex = -1;

			newbaseFolderIndex = startIndex;
			while(newbaseFolderIndex < folder.TestList.Count)
			{
				BaseTest thisTest = (BaseTest)folder.TestList[newbaseFolderIndex];
				if(thisTest.Properties.TestName == folderName && thisTest.NodeType == nodeType)
				{
					newBaseFolder = thisTest;
					return;
				}
				++newbaseFolderIndex;
			}
			newBaseFolder = null;
			newbaseFolderIndex = -1;
		}

		/// <summary>
		/// Fills a new FolderTest element tagged with matchString with the folder-properties
		/// comparison and the child comparison, and appends it only after that. baseFolder must be
		/// a FolderTest or the cast throws. The children are compared with a null override, so
		/// matchString tags only this element and not its descendants.
		/// </summary>
		public static void HandleTheTests(this FolderTest folder, BaseTest baseFolder, string matchString, ref XmlDocument xmlDoc, ref XmlElement therootNode)
		{
			XmlElement updatedTestNode = xmlDoc.CreateElement("FolderTest");
			updatedTestNode.SetAttribute("NodeType", FOLDER);
			
			updatedTestNode.SetAttribute("delta", matchString);

			FolderTest baseFolderTest = (FolderTest)baseFolder;
			
			folder.FolderProperties.CompareProperties("FolderProperties", baseFolderTest.FolderProperties, null, ref xmlDoc, ref updatedTestNode);

			folder.CompareFolders(folder, baseFolderTest, null,  ref xmlDoc, ref updatedTestNode);

			therootNode.AppendChild(updatedTestNode);
		}

		/// <summary>
		/// Two-index merge over modifiedFolder.TestList and baseFolder.TestList that depends on
		/// both lists keeping their stored order. Equal name and NodeType at both positions form a
		/// pair. Otherwise the base item is looked up further on in the modified list: if it is
		/// absent it is removed, and if it is present each modified item before it was added. For
		/// base [A,B,C] and modified [A,X,C]: A pairs; B is not found from index 1, so it is
		/// Removed; C is found at index 2, so X is Added and C is paired.
		/// </summary>
		public static void CompareFolders(this FolderTest folder, FolderTest modifiedFolder, FolderTest baseFolder, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement therootNode)
		{
			XmlElement updatedTestNode = null;
		
			int modifiedFolderIndex = 0;
			int baseFolderIndex = 0;
			updatedTestNode = xmlDoc.CreateElement("FolderTest");
			while(modifiedFolderIndex < modifiedFolder.TestList.Count && baseFolderIndex < baseFolder.TestList.Count)
			{
				if(overrideAttrib != null)
				{
					updatedTestNode.SetAttribute("delta", overrideAttrib);
				}

				BaseTest updatedTest = (BaseTest)modifiedFolder.TestList[modifiedFolderIndex];
				BaseTest baseTest = (BaseTest)baseFolder.TestList[baseFolderIndex];
				System.Type updatedTestType = updatedTest.GetType();
				System.Type baseTestType = baseTest.GetType();
				if(updatedTest.Properties.TestName == baseTest.Properties.TestName && updatedTest.NodeType == baseTest.NodeType)
				{
					// A matching subfolder gets its own element, which the recursion fills before
					// it is appended. overrideAttrib is passed down so that an added or removed
					// subtree keeps one tag throughout.
					if(updatedTest.NodeType == FOLDER)
					{
						updatedTestNode = xmlDoc.CreateElement("FolderTest");
						updatedTestNode.SetAttribute("NodeType", FOLDER);
						updatedTestNode.SetAttribute("delta", overrideAttrib);
						
						FolderTest modifiedSubFolder = (FolderTest)updatedTest;
						FolderTest baseSubFolder = (FolderTest)baseTest;
						modifiedSubFolder.FolderProperties.CompareProperties("FolderProperties", baseSubFolder.FolderProperties, overrideAttrib, ref xmlDoc, ref updatedTestNode);
						
						folder.CompareFolders(modifiedSubFolder, baseSubFolder, overrideAttrib, ref xmlDoc, ref updatedTestNode);
						therootNode.AppendChild(updatedTestNode);
					}
					else
					{
						updatedTest.CompareTestProperties(baseTest, overrideAttrib, ref xmlDoc, ref updatedTestNode);						
						therootNode.AppendChild(updatedTestNode);
					}
					++modifiedFolderIndex;
					++baseFolderIndex;
				}
				else
				{
					BaseTest newbaseTest = null;
					int newIndex = -1;
					// Searching starts at the current modified position, because earlier modified
					// items have already been consumed.
					modifiedFolder.GetFolderByNameFromIndex(modifiedFolderIndex, baseTest.Properties.TestName, baseTest.NodeType, out newbaseTest, out newIndex);
					if(newbaseTest == null)
					{
						// The base item is gone from the modified list. A folder is compared with
						// itself under "Remove", which tags it and all of its children. Only the
						// base index advances, so the same modified item is tried against the next
						// base item.
						if(baseTest.NodeType == FOLDER)
						{
							updatedTestNode = xmlDoc.CreateElement("FolderTest");
							updatedTestNode.SetAttribute("NodeType", FOLDER);
							updatedTestNode.SetAttribute("delta", "Remove");
							
							FolderTest baseSubFolder = (FolderTest)baseTest;
							baseSubFolder.FolderProperties.CompareProperties("FolderProperties", baseSubFolder.FolderProperties, "Remove", ref xmlDoc, ref updatedTestNode);
						
							folder.CompareFolders(baseSubFolder, baseSubFolder, "Remove", ref xmlDoc, ref updatedTestNode);
							therootNode.AppendChild(updatedTestNode);
						}
						else
						{
							baseTest.CompareTestProperties(baseTest, "Remove", ref xmlDoc, ref updatedTestNode);						
							therootNode.AppendChild(updatedTestNode);
						}
						++baseFolderIndex;
					}
					else
					{
						// Modified items between the current position and the match have no
						// counterpart in the base list. newIndex is always past the current
						// position, because the item at the current position already failed the
						// same name-and-type test.
						for(int ind = modifiedFolderIndex; ind < newIndex; ++ind)
						{
							BaseTest addTest = (BaseTest)modifiedFolder.TestList[ind];					
							if(addTest.NodeType == FOLDER)
							{
								updatedTestNode = xmlDoc.CreateElement("FolderTest");
								updatedTestNode.SetAttribute("NodeType", FOLDER);
								updatedTestNode.SetAttribute("delta", "Add");
						
								FolderTest addSubFolder = (FolderTest)addTest;
								addSubFolder.FolderProperties.CompareProperties("FolderProperties", addSubFolder.FolderProperties, "Add", ref xmlDoc, ref updatedTestNode);
						
								folder.CompareFolders(addSubFolder, addSubFolder, "Add", ref xmlDoc, ref updatedTestNode);
								therootNode.AppendChild(updatedTestNode);
							}
							else
							{
								addTest.CompareTestProperties(addTest, "Add", ref xmlDoc, ref updatedTestNode);						
								therootNode.AppendChild(updatedTestNode);
							}
						}
						
						// Jump to the matched item and compare the pair. A null override becomes
						// "Match"; otherwise the subtree's Add or Remove tag is kept.
						modifiedFolderIndex = newIndex;
						updatedTest = newbaseTest;

						if(overrideAttrib == null)
							updatedTest.HandleTheTests(baseTest, "Match", ref xmlDoc, ref therootNode);
						else
							updatedTest.HandleTheTests(baseTest, overrideAttrib, ref xmlDoc, ref therootNode);
						++modifiedFolderIndex;
						++baseFolderIndex;
					}
				}		
			}

			// The main loop stops as soon as either list is exhausted, so at most one of these two
			// trailing loops does any work: leftover modified items are additions here, and
			// leftover base items are removals below.
			while(modifiedFolderIndex < modifiedFolder.TestList.Count)
			{
				BaseTest updatedTest = (BaseTest)modifiedFolder.TestList[modifiedFolderIndex];
				if(updatedTest.NodeType == FOLDER)
				{
					updatedTestNode = xmlDoc.CreateElement("FolderTest");
					updatedTestNode.SetAttribute("NodeType", FOLDER);
					updatedTestNode.SetAttribute("delta", "Add");
						
					FolderTest addSubFolder = (FolderTest)updatedTest;
					addSubFolder.FolderProperties.CompareProperties("FolderProperties", addSubFolder.FolderProperties, "Add", ref xmlDoc, ref updatedTestNode);
						
					folder.CompareFolders(addSubFolder, addSubFolder, "Add", ref xmlDoc, ref updatedTestNode);
					therootNode.AppendChild(updatedTestNode);
				}
				else
				{
					updatedTest.CompareTestProperties(updatedTest, "Add", ref xmlDoc, ref updatedTestNode);						
					therootNode.AppendChild(updatedTestNode);
				}
				
				++modifiedFolderIndex;
			}

			while(baseFolderIndex < baseFolder.TestList.Count)
			{
				BaseTest baseTest = (BaseTest)baseFolder.TestList[baseFolderIndex];
				if(baseTest.NodeType == FOLDER)
				{
					FolderTest baseSubFolder = (FolderTest)baseTest;
					updatedTestNode = xmlDoc.CreateElement("FolderTest");
					updatedTestNode.SetAttribute("NodeType", FOLDER);
					updatedTestNode.SetAttribute("delta", "Remove");
					therootNode.AppendChild(updatedTestNode);

					baseSubFolder.FolderProperties.CompareProperties("FolderProperties", baseSubFolder.FolderProperties, "Remove", ref xmlDoc, ref updatedTestNode);
					folder.CompareFolders(baseSubFolder, baseSubFolder, "Remove", ref xmlDoc, ref updatedTestNode);
					therootNode.AppendChild(updatedTestNode);
				}
				else
				{
					baseTest.CompareTestProperties(baseTest, "Remove", ref xmlDoc, ref updatedTestNode);						
					therootNode.AppendChild(updatedTestNode);
				}
				
				++baseFolderIndex;
			}
			
		}

		/// <summary>
		/// Writes newTest with deltaTag on each element. For a folder, its properties are compared
		/// with themselves, and each child is inserted recursively into the folder's element before
		/// that element is appended to therootNode.
		/// </summary>
		public static void InsertNewTest(this FolderTest folder, BaseTest newTest, string deltaTag, ref XmlDocument xmlDoc, ref XmlElement therootNode)
		{
			if(newTest.NodeType == FOLDER)
			{
				XmlElement folderTestNode = xmlDoc.CreateElement("FolderTest");
				folderTestNode.SetAttribute("NodeType", FOLDER);
				folderTestNode.SetAttribute("delta", deltaTag);
				FolderTest newFolderTest = (FolderTest)newTest;
				
				newFolderTest.FolderProperties.CompareProperties("FolderProperties", newFolderTest.FolderProperties, deltaTag, ref xmlDoc, ref folderTestNode);

				foreach(BaseTest insertTest in newFolderTest.TestList)
				{
					newFolderTest.InsertNewTest(insertTest, deltaTag, ref xmlDoc, ref folderTestNode);
				}
				therootNode.AppendChild(folderTestNode);
			}
				
			else if(newTest.NodeType == "DotNetTest")
			{
				XmlElement dotNetNode = xmlDoc.CreateElement("DotNetTest");
				dotNetNode.SetAttribute("NodeType", TEST);
				dotNetNode.SetAttribute("delta", deltaTag);
				DotNetTest newDotNetTest = (DotNetTest)newTest;
			}
		}
	}
}
