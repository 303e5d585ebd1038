using Infragistics.Win.UltraWinTree;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Logic the later WPF tree view shares with this one: the search pattern for a test name (the
    /// regex switch is this version's GlobalStatus) and whether a node's test can be edited.
    /// </summary>
    public partial class TTDUltraTreeView
    {
        internal static string GetRegexMatchString(string name)
        {
            // With regex support on: "^Logger$" gives \\Logger$, "^Logger" gives \\Logger(.*)$,
            // "Logger$" gives \\(.*)Logger$, and "Logger" gives \\Logger$. The leading \\ is a
            // regex escape for one literal backslash, so the name must follow a separator in the
            // path. With regex support off, the name is returned unchanged.
            string testNameToUse = name;
            //The work is done on the search string, once for each location rather than for each test.
            if (GlobalStatus.RegexSupportEnabled)
            {
                //load up testNameToUse with a regex
                if (testNameToUse.StartsWith("^") && testNameToUse.EndsWith("$"))
                {
                    //remove the first ^ for exact path matching
                    testNameToUse = testNameToUse.Remove(0, 1);
                    // The pattern keeps its trailing $ and returns here, skipping the anchor
                    // handling below.
                    testNameToUse = "\\\\" + testNameToUse;
                    return testNameToUse;
                }
                if (testNameToUse.StartsWith("^"))
                {
                    //to search matching the start only: the regular expresion will be (InputPath)(.*)
                    testNameToUse = testNameToUse.Remove(0, 1);
                    testNameToUse += "(.*)";
                }
                if (testNameToUse.EndsWith("$"))
                {
                    //to search matching the end only: the regular expresion will be (.*)(InputPath)
                    testNameToUse = "(.*)" + testNameToUse;
                }
                else
                {
                    testNameToUse += "$";
                }

                // A pattern that already starts with an escaped backslash is not prefixed again.
                if (!testNameToUse.StartsWith("\\\\"))
                {
                    testNameToUse = "\\\\" + testNameToUse;
                }
            }
            return testNameToUse;
        }

        /// <summary>Whether the node's test can be edited (an active link node is read-only).</summary>
        private bool IsEnabled(UltraTreeNode node)
        {
            return IsEnabled((BaseTest)node.Tag);
        }

        internal static bool IsEnabled(BaseTest node)
        {
            // if the selected node is a folder and it is a valid linktree:
            if (node is FolderTest && (node as FolderTest).FolderProperties.LinkRoot)
            {
                return true;
            }

            // if the selected node is a test which is being run as part of a _valid_ link folder or link tree that is to say it's readonly
            if (node.Properties.LinkNode)
            {
                // Only an active link node is read-only. An inactive link node is treated like an
                // ordinary test.
                if (node.Properties.IsLinkActive == true)
                {
                    return false;
                }
                return true;
            }
            return true;
        }
    }
}
