/*
 * Extension helpers for test tree nodes: setting and clearing node image URIs, and enumerating a
 * test together with everything beneath it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using RALNOZA.QsprTestObjects.Tests.Base;

namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// Methods that implement treeview image logic
	/// </summary>
	public static class TreeViewNodeImageExtensions
	{
		#region Methods

		public static void ConfigureNodeImage(this BaseTest baseTest, string collapsedImageUri, string expandedImageUri)
		{
			baseTest.TestUserInterfaceProperties.NodeCollapsedImageUri = collapsedImageUri;
			baseTest.TestUserInterfaceProperties.NodeExpandedImageUri = expandedImageUri;
			// The current image is chosen from the node's Expanded state at the time of the call.
			baseTest.TestUserInterfaceProperties.NodeImageUri = baseTest.Properties.Expanded
			                                                    	? expandedImageUri
			                                                    	: collapsedImageUri;
		}

		public static void ClearNodeImages(this BaseTest baseTest)
		{
			baseTest.TestUserInterfaceProperties.NodeImagesUriCollection.Clear();
		}

		public static IEnumerable<BaseTest> Descendants(this BaseTest root)
		{
			// Depth-first and lazy: the start test is yielded first, and only FolderTest nodes are
			// expanded. Children are pushed in list order, so siblings come out last to first.
			var nodes = new Stack<BaseTest>(new[] {root});

			while (nodes.Any())
			{
				var node = nodes.Pop();
				yield return node;

				if (node is FolderTest)
				{
					foreach (var addedTest in ((FolderTest) node).TestList)
					{
						nodes.Push(addedTest);
					}
				}
			}
		}

		#endregion
	}
}
