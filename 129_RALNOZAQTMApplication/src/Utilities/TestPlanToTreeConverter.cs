using System;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.DotNet;

namespace RALNOZA.QTMApplication.Utilities
{
    /// <summary>
    /// "Converts" a test plan file to be identical to the way that it was stored in the QSPR Tree
    /// in order to allow test plans to be assigned to a tree branch and have the tests be pointed
    /// to the correct place for either the plan (i.e., the test plan file) or the branch
    /// (i.e., under the root node in the QSPR Tree view).
    /// </summary>
    public class TestPlanToTreeConverter
    {
        public RootTest Convert(RootTest source)
        {
            // A new root is built, but non-folder tests are the same objects as in the source, so
            // changes to them show in both.
            RootTest converted = new RootTest(source.RealName);
            converted.RootProperties = new RootTestProperties(source.RootProperties);
            // The converted plan always becomes a Main tree, whatever type the source had.
            converted.RootProperties.TreeType = TreeTypes.Main;				//Main operational loop

            foreach (BaseTest test in source.TestList)
            {
                if (test is FolderTest) //recursive function to fix all folders
                {
                    converted.TestList.Add(ConvertFolder(test as FolderTest));
                }
                else
                {
                    converted.TestList.Add(test);
                }
            }
            return converted;
        }

        private FolderTest ConvertFolder(FolderTest parent)
        {
            FolderTest converted = new FolderTest(parent.Properties.TestName);
            converted.Properties = new FolderTestProperties(parent.Properties as FolderTestProperties);
            converted.FolderProperties = new FolderTestProperties(parent.FolderProperties);
            converted.Properties.TestName = parent.Properties.TestName;
            converted.Properties.CheckStateTest = parent.Properties.CheckStateTest;

            foreach (BaseTest test in parent.TestList)
            {
                // Checked before the folder test so that one-step test cases are flattened to
                // their step.
                if (IsSingleStepTestCase(test))						//is a test step
                {
                    // An empty test case yields null, but IsSingleStepTestCase only lets one-step
                    // cases through, so null is not reached here.
                    converted.TestList.Add(ConvertSingleStepTestCase(test as RALNOZA.QsprTestObjects.Tests.TestCase.TestCaseTest));
                }
                else if (test is FolderTest)							//recursive function to fix all folders
                {
                    converted.TestList.Add(ConvertFolder(test as FolderTest));
                }
                else					//anything else is added as it is
                {
                    // Changes the source object, since the same test is reused in the converted
                    // tree.
                    if (test is DotNetTest)
                    {
                        (test as DotNetTest).IsTestStep = false;	// make sure that dotnets don't start on loops main loops
                    }
                    converted.TestList.Add(test);
                }
            }
            return converted;
        }

        /// <summary>
        /// Converts a single test step (test case with only one step) to just the step.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        private BaseTest ConvertSingleStepTestCase(RALNOZA.QsprTestObjects.Tests.TestCase.TestCaseTest parent)
        {
            // Returns null for an empty case, so callers must cope with a null entry.
            if (parent.TestList.Count == 0) //skip test cases that are somehow empty
            {
                return null;
            }
            // The step itself is reused, so the source test case now holds a changed step.
            BaseTest test = parent.TestList[0];
            test.IsTestStep = false;

            // set to runtime settings of folder - not the settings saved in the test plan
            // that is only used on the disk to display them the same as used to be
            test.Properties = new DotNetTestProperties(parent.FolderProperties, test.Properties);
            // The step takes the case's name and check state so it looks like the case it
            // replaces.
            test.Properties.TestName = parent.Properties.TestName;
            test.Properties.CheckStateTest = parent.Properties.CheckStateTest;

            return test;
        }


        private bool IsSingleStepTestCase(BaseTest test)
        {
            if (test is RALNOZA.QsprTestObjects.Tests.TestCase.TestCaseTest && (test as RALNOZA.QsprTestObjects.Tests.TestCase.TestCaseTest).TestList.Count == 1)
            {
                return true;
            }
            return false;
        }
    }
}
