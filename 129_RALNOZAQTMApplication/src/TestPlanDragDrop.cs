using System;
using RALNOZA.QTMInterface;
using System.IO;
using System.Collections.Generic;
using System.Windows.Controls;

using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QTMInterface.Business_Objects;
using TestFolderTest = RALNOZA.QTMApplication.FolderTest;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Creates an object that manages drag and drop test plan functionality
    /// </summary>
    public class TestPlanDragDrop
    {
        /// <summary>
        /// Used to refresh the tree and get access to the current test
        /// </summary>
        private TTDWpfTreeView _treeView;

        /// <summary>
        /// Creates a new TestPlanDragDrop
        /// </summary>
        /// <param name="treeView">The QSPR test tree</param>
        public TestPlanDragDrop(TTDWpfTreeView treeView)
        {
            _treeView = treeView;
        }

        /// <summary>
        /// Convert a QSPR Test into a Test Plan because a QSPR Folder or entire test tree
        /// was dropped onto the test plan manager
        /// </summary>
        /// <param name="test">The test to convert to test plan</param>
        /// <param name="fileName">The XML filename of the QSPR test</param>
        /// <returns>TestPlanMaster</returns>
        public TestPlanMaster CreateTestPlanData(RootTest test, string fileName)
        {
			//Registry.UpdateDLLVersions() needs to be run if a qtm test(.qtm) is loaded from Test plan manager; 
			//it seems that this method is not executed as the program flow does not come thorough the method RegisterTestPlansForExecution()
			//so the xml generated have empty dll version and command line executable properties.
			QTM.theRegistry.UpdateDLLVersions();

            // The name falls back from the test name to the root's real name, is padded when
            // short, and is finally overridden by a stored test plan name when one exists.
            TestPlanMaster testPlanMaster = new TestPlanMaster
            {
                Name = test.Properties.TestName
            };

            if (string.IsNullOrWhiteSpace(testPlanMaster.Name))
            {
                testPlanMaster.Name = test.GetRootTest().RealName;
            }

            // A name under five characters is padded, so "Amp" becomes "Amp TestPlan".
            if (testPlanMaster.Name.Length < 5)
            {
                testPlanMaster.Name += " TestPlan";
            }

            // The root properties are wrapped in TestPlanProperties so the branch below always
            // runs and the plan carries its master and version IDs.
            if (!(test.RootProperties is TestPlanProperties))
            {
                test.RootProperties = new TestPlanProperties(test.RootProperties);
            }

            if (test.RootProperties is TestPlanProperties)
            {
                (test.RootProperties as TestPlanProperties).SetAsTestPlan();

                // This reads test.Properties rather than test.RootProperties, so it relies on the
                // cast giving TestPlanProperties for the test being converted.
                testPlanMaster.Id = (test.Properties as TestPlanProperties).TestPlanMasterID;
                if (!string.IsNullOrWhiteSpace((test.Properties as TestPlanProperties).TestPlanName))
                {
                    testPlanMaster.Name = (test.Properties as TestPlanProperties).TestPlanName;
                }

                if (string.IsNullOrWhiteSpace(testPlanMaster.Name))
                {
                    // With no name at all, the dots are stripped from the test path, so "1.0.2"
                    // becomes "12"; ".0" is removed first.
                    testPlanMaster.Name = test.TestPath.Replace(".0", "").Replace(".", "");
                }
            }

            // The tree is saved to fileName first because GenerateXmlData reads that same file
            // back as the version's XML.
            _treeView.SaveAsFile(fileName, true);

            TestPlanVersion testPlanVersion = null;
            try
            {
                testPlanVersion = new TestPlanVersion
                {
                    XmlData = GenerateXmlData(fileName),
                    MasterId = testPlanMaster.Id,
                    TestCases = new List<TestCaseVersion>(),
                    TestCaseMastersToAdd = new List<TestCaseMaster>(),
                    DynamicLimits = new DynamicLimitsData()
                    {
                        ExcelFile = test.RootProperties.DynamicLimitsFileExcel,
                        XmlFile = test.RootProperties.DynamicLimitsFileXML
                    }
                };

                // Limit file bytes are attached only when the path is set and the file exists;
                // otherwise only the path names are kept.
                if (!string.IsNullOrWhiteSpace(test.RootProperties.DynamicLimitsFileExcel) && File.Exists(test.RootProperties.DynamicLimitsFileExcel))
                {
                    testPlanVersion.DynamicLimits.ExcelData = File.ReadAllBytes(test.RootProperties.DynamicLimitsFileExcel);
                }

                if (!string.IsNullOrWhiteSpace(test.RootProperties.DynamicLimitsFileXML) && File.Exists(test.RootProperties.DynamicLimitsFileXML))
                {
                    testPlanVersion.DynamicLimits.XmlData = File.ReadAllBytes(test.RootProperties.DynamicLimitsFileXML);
                }
            }
            catch (IOException ex)
            {
                // The error is shown to the user and then rethrown, so callers still see the
                // IOException and no master is returned.
                AppMessageDialog.Show(ex.Message, "Error opening file", System.Windows.Forms.DialogResult.OK, MessageDialogType.Error);
                throw ex;
            }

            if (test.RootProperties is TestPlanProperties)
            {
                testPlanVersion.Id = (test.Properties as TestPlanProperties).TestPlanVersionID;

                ApprovalStates approvalState;
                // A Status that does not parse leaves approvalState at the enum's default value.
                Enum.TryParse((test.Properties as TestPlanProperties).Status, out approvalState);
                
                testPlanVersion.CreatedBy = (test.Properties as TestPlanProperties).CreatedBy;
            }

            // The master starts with a single version, so LatestVersion below is the version built
            // here.
            testPlanMaster.Versions = new List<TestPlanVersion>() { testPlanVersion };
            
            if (test != null)
            {
                List<TestCaseMaster> testCases = new List<TestCaseMaster>();

                // This assumes the root is a folder test; the loop collects test cases from every
                // depth in tree order.
                foreach (BaseTest baseTest in (test as TestFolderTest).TestList)
                {
                    AddTestCases(baseTest, testCases);
                }

                foreach (TestCaseMaster testCaseMaster in testCases)
                {
                    testPlanMaster.LatestVersion.TestCaseMastersToAdd.Add(testCaseMaster);
                }
            }

            return testPlanMaster;
        }

        /// <summary>
        /// Adds a TestCaseTest to the list of Test Cases to be added to the master's latest version
        /// </summary>
        /// <param name="test">The list of tests, or tests which the new Test Plan will be populated with</param>
        /// <param name="testCases">The list of Test Cases to be added to the master's latest version</param>
        private static void AddTestCases(BaseTest test, List<TestCaseMaster> testCases)
        {
            // Only TestCaseTest nodes become test cases; folders are searched recursively and all
            // other tests are ignored.
            if (test is TestCaseTest)
            {
                TestCaseMaster testCaseMaster = new TestCaseMaster()
                {
                    Id = (test.Properties as TestCaseTestProperties).TestCaseMasterID,
                    Name = (test.Properties as TestCaseTestProperties).TestCaseName,
                    Versions =
                    {
                        new TestCaseVersion()
                        {
                            Id = (test.Properties as TestCaseTestProperties).TestCaseID                            
                        }
                    }
                };

                // This depends on LatestVersion being the single version added in the initializer
                // above.
                testCaseMaster.LatestVersion.ApprovalState = (test.Properties as TestCaseTestProperties).Status;

                testCases.Add(testCaseMaster);
            }
            else if(test is TestFolderTest)
            {
                TestFolderTest testFolder = (TestFolderTest)test;

                foreach (BaseTest baseTest in testFolder.TestList)
                {
                    AddTestCases(baseTest, testCases);
                }
            }
        }

        /// <summary>
        /// Convert a test plan file (.qtp) to an xml string
        /// </summary>
        /// <param name="fileName">The .qtp file name</param>
        /// <returns>Data in .qtp file</returns>
        private static string GenerateXmlData(string fileName)
        {
            // The whole file is returned unparsed as a string.
            using (StreamReader file = new StreamReader(fileName))
            {
                string xml = file.ReadToEnd();
                return xml;
            }
        }
    }
}
