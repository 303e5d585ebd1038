/*
 * Models a folder node in a tree of tests: an ordered, XML-serializable list of child tests with
 * recursive searches, loop-link bookkeeping, queue counting and sequential execution. A run enters
 * through StartTest, which sends a folder-start message and then either hands the folder to
 * Scheduler.LoopTest or calls RunTestsOnce. RunTestsOnce calls CheckToRunTest for each child, and
 * that in turn uses CanTestRun, HandleBreakPoint and RunCurrentTest. Folders talk to the rest of
 * the program through BaseTest.msgDelegate messages, the static GlobalStatus flags and named
 * global variables such as "SN". Failure, stop and post-condition levels travel upward through
 * each folder's RuntimeAttributes, and StartTest turns them into one folder-end result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Timers;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Shared;

using RALNOZA;
using RALNOZA.Utils;
using RALNOZA.QTM;
using RALNOZA.QTM.Target;
using RALNOZA.QTM.Shared;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMClient;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMInterface;
using RALNOZA.QTMEmbeddedClient;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTM.CTS;
using RALNOZA.Hive;
using RALNOZA.QTMScriptKernel;
using RALNOZA.QTMLabViewKernel;
using RALNOZA.QTMApplication.TTDUIHelper;
using RALNOZA.QTM.Scheduler;
using RALNOZA.SPCClient;

namespace RALNOZA.QTMApplication
{
   /// <summary>
   /// A test node that owns child tests. Properties and FolderProperties both expose the same
   /// folderProperties object, so base-class code that reads Properties sees the folder-specific
   /// settings. Binary serialization through ISerializable carries only the name.
   /// </summary>
   [Serializable()]
   public class FolderTest : BaseTest, ISerializable
   {
      /// <summary>
      /// Returned by NodeType, and set as RealName by the named constructor, so every folder
      /// created that way reports "Folder" as its real name.
      /// </summary>
      public const string FOLDER = "Folder";

      /// <summary>
      /// Children in run order. Every element is cast to BaseTest, so only BaseTest instances may
      /// be stored here. TestList exposes the list directly.
      /// </summary>
      private ArrayList arrayTests =  new ArrayList();
      
      /// <summary>
      /// The one properties object behind Properties and FolderProperties. The named constructor,
      /// Clone and the Properties setter replace it.
      /// </summary>
      private FolderTestProperties folderProperties = new FolderTestProperties();

      /// <summary>
      /// Created in StartTest only when the folder has a positive TestTimeOut and an abort-type
      /// TimeOutAction. StartTest disables it and sets it back to null after the children have run.
      /// </summary>
      private System.Timers.Timer abortTimer = null;
      /// <summary>
      /// Set by the timeout handler for AbortAndContinue. CanTestRun, CheckToRunTest and
      /// RunCurrentTest read it to stop running further children of this folder.
      /// </summary>
      private bool abortFolder = false;
      /// <summary>
      /// Static copy of the abort flag, so the static WaitForCurrRunningTestDone can see it without
      /// an instance. Because it is static, setting AbortFolder on any folder affects the wait loop
      /// of every folder until some folder clears it.
      /// </summary>
      private static bool stAbortFolder = false;

      /// <summary>
      /// Writes both the instance flag and the static copy. Assign through this property rather
      /// than the fields so the two stay in step.
      /// </summary>
      public bool AbortFolder
      {
         get { return abortFolder; }
         set { abortFolder = value; stAbortFolder = value; }
      }

      /// <summary>
      /// A test case is valid with zero or one child. With exactly two children it is always
      /// invalid. With three or more it is valid only when the first child is a setup step and the
      /// last is a teardown step. For example, [Setup, A, Teardown] gives true and [A, B, C] gives
      /// false.
      /// </summary>
      public override bool IsValidTestCase()
      {
         bool result = false;
         if (TestList.Count == 2)
            return false;

         if (TestList.Count > 1)
         {
            if (((BaseTest)TestList[0]).Properties.IsSetupTestStep && ((BaseTest)TestList[TestList.Count - 1]).Properties.IsTearDownTestStep)
               result = true;
         }
         else
            result = true;

         return result;
      }
      /// <summary>
      /// Parameterless constructor needed by XmlSerializer and used by Clone. The field
      /// initializers already provide an empty child list and a fresh properties object.
      /// </summary>
      public FolderTest()
      {
      }

      /// <summary>
      /// Replaces the properties object with one named after the folder, with RealName "Folder" and
      /// StopOnError set to None.
      /// </summary>
      public FolderTest(string name)
         : base(name)
      {
         folderProperties = new FolderTestProperties();
         folderProperties.RealName = FOLDER;
         folderProperties.TestName = name;
         folderProperties.StopOnError = StopOnErrorTypes.None;
      }

      /// <summary>
      /// Reading always returns "Folder", whatever was assigned. A value read from XML is handed to
      /// the base class but does not change what this getter reports.
      /// </summary>
      [XmlAttribute("NodeType")]
      [Browsable(false)]
      public override string NodeType
      {
         get { return FOLDER; }
         set { base.NodeType = value; }
      }

      /// <summary>
      /// Typed access to the same object that Properties returns, so settings such as Scenarios,
      /// LinkRoot and IsCleanupFolder need no cast.
      /// </summary>
      public FolderTestProperties FolderProperties
      {
         get { return folderProperties; }
         set { folderProperties = value; }
      }

      /// <summary>
      /// Each XmlElement attribute maps one runtime type to its own element, so XmlSerializer can
      /// write and read the mixed ArrayList. A new child type needs its own attribute here before
      /// it can be serialized.
      /// </summary>
      [XmlElementAttribute(Type = typeof(FolderTest))]
      [XmlElementAttribute(Type = typeof(CTSTest))]
      [XmlElementAttribute(Type = typeof(HiveTest))]
      [XmlElementAttribute(Type = typeof(BaseTest))]
      [XmlElementAttribute(Type = typeof(LabVIEWTest))]
      [XmlElementAttribute(Type = typeof(DotNetTestEx))]
      [XmlElementAttribute(Type = typeof(TestCaseTest))]
      [XmlElementAttribute(Type = typeof(ScriptTest))]
      [XmlElementAttribute(Type = typeof(DotNetTest))]
      public ArrayList TestList
      {
         // Hands out the live list, not a copy. Callers that add to it directly bypass Add, so the
         // new child's Parent is not set.
         get
         {
            if (GlobalStatus.SavingTree && folderProperties.LinkRoot)
            {
               return arrayTests;
            }
            return arrayTests;
         }
         // Replaces the whole child list without touching the children's Parent. CreateParent is
         // the method that links children back to this folder.
         set
         {
            arrayTests = value;
         }
      }

      /// <summary>
      /// Clones every child into the target folder (Add sets each clone's Parent to the target),
      /// then copies the base-class state onto the target. The return value is this source folder,
      /// not the target.
      /// </summary>
      public FolderTest Copy(FolderTest folder)
      {
         for (int i = 0; i < arrayTests.Count; i++)
         {
            BaseTest test = (BaseTest)arrayTests[i];
            folder.Add(test.Clone());
         }
         base.Copy(folder);
         return this;
      }

      /// <summary>
      /// Builds a new TestCaseTest holding clones of the children. The folder's own properties are
      /// not carried over to the new node.
      /// </summary>
      public TestCaseTest AsTestCaseTest()
      {
         TestCaseTest test = new TestCaseTest();
         for (int i = 0; i < arrayTests.Count; i++)
         {
            BaseTest bt = (BaseTest)arrayTests[i];
            test.Add(bt.Clone());
         }

         return test;
      }
      /// <summary>
      /// Depth-first, pre-order search of the descendants by Index. Each child is compared first;
      /// only a folder child that does not match is searched recursively. The first hit wins. This
      /// folder itself is never compared. Exceptions are logged and give null.
      /// </summary>
      public BaseTest FindTest(string strTest)
      {
         BaseTest retTest = null;
         try
         {
            foreach (BaseTest test in TestList)
            {
               if (test.Index == strTest)
               {
                  retTest = test;
                  break;
               }
               else if (test is FolderTest)
               {
                  FolderTest sFolder = (FolderTest)test;

                  BaseTest foundTest = sFolder.FindTest(strTest);
                  if (foundTest != null)
                  {
                     retTest = foundTest;
                     break;
                  }
               }
            } // end foreach
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "FindTest " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
         return retTest;
      }

      /// <summary>
      /// Returns the first descendant whose parameter collection has a parameter with this name. A
      /// folder child is checked against its own parameters before its subtree is searched.
      /// </summary>
      public BaseTest FindTestWithParameter(string paramName)
      {
         BaseTest retTest = null;
         try
         {
            foreach (BaseTest test in TestList)
            {
               if (test.Properties.Parameters.FindParam(paramName) != null) {
                  retTest = test;
                  break;
               }
               else if (test is FolderTest)
               {
                  FolderTest sFolder = (FolderTest)test;

                  BaseTest foundTest = sFolder.FindTestWithParameter(paramName);
                  if (foundTest != null)
                  {
                     retTest = foundTest;
                     break;
                  }
               }
            } // end foreach
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "FindTest " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
         return retTest;
      }

      /// <summary>
      /// Case-insensitive search on RealName, done by upper-casing both sides. With isPartialName
      /// true, a substring is enough: "volt" matches "CheckVoltage". An empty search string matches
      /// the first child, because IndexOf("") returns 0.
      /// </summary>
      public BaseTest FindTestFromRealName(string strTest, bool isPartialName)
      {
         BaseTest retTest = null;
         try
         {
            foreach (BaseTest test in TestList)
            {
               if (!isPartialName)
               {
                  // Exact case-insensitive comparison of the whole real name.
                  if (test.Properties.RealName.ToUpper() == strTest.ToUpper())
                  {
                     retTest = test;
                     break;
                  }
               }
               else
               {
                  if (test.Properties.RealName.ToUpper().IndexOf(strTest.ToUpper()) != -1)
                  {
                     retTest = test;
                     break;
                  }
               }
               // Reached only when the child itself did not match, so a matching folder is
               // returned before its subtree is searched.
               if (test is FolderTest)
               {
                  FolderTest sFolder = (FolderTest)test;

                  BaseTest foundTest = sFolder.FindTestFromRealName(strTest, isPartialName);
                  if (foundTest != null)
                  {
                     retTest = foundTest;
                     break;
                  }
               }
            } // end foreach
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "FindTest " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
         return retTest;
      }
      /// <summary>
      /// Same search pattern as FindTestFromRealName, but on TestName. UpdateBranchOnTestIndex
      /// calls it with an exact match to resolve branch targets.
      /// </summary>
      public BaseTest FindTestFromTestName(string strTest, bool isPartialName)
      {
         BaseTest retTest = null;
         try
         {
            foreach (BaseTest test in TestList)
            {
               if (!isPartialName)
               {
                  if (test.Properties.TestName.ToUpper() == strTest.ToUpper())
                  {
                     retTest = test;
                     break;
                  }
               }
               else
               {
                  if (test.Properties.TestName.ToUpper().IndexOf(strTest.ToUpper())!= -1)
                  {
                     retTest = test;
                     break;
                  }
               }
               if (test is FolderTest)
               {
                  FolderTest sFolder = (FolderTest)test;

                  BaseTest foundTest = sFolder.FindTestFromTestName(strTest, isPartialName);
                  if (foundTest != null)
                  {
                     retTest = foundTest;
                     break;
                  }
               }
            } // end foreach
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "FindTest " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
         return retTest;
      }
      /// <summary>
      /// Compares against the test's path with its last dot-separated segment removed. For TestPath
      /// "Root.Power.Voltage.7", the last segment is "7" and the compared path is
      /// "Root.Power.Voltage". A path without any dot is compared whole.
      /// </summary>
      public BaseTest FindTestFromFullPath(string strTest, bool isPartialName)
      {
         BaseTest retTest = null;
         try
         {
            foreach (BaseTest test in TestList)
            {
               string[] sArray = test.TestPath.Split('.');
               string sSTemp = test.TestPath.Replace("." + sArray[sArray.Length - 1], "");
               if (!isPartialName)
               {
                  if (sSTemp.ToUpper() == strTest.ToUpper())
                  {
                     retTest = test;
                     break;
                  }
               }
               else
               {
                  if (sSTemp.ToUpper().IndexOf(strTest.ToUpper()) != -1)
                  {
                     retTest = test;
                     break;
                  }
               }
               if (test is FolderTest)
               {
                  FolderTest sFolder = (FolderTest)test;

                  BaseTest foundTest = sFolder.FindTestFromFullPath(strTest, isPartialName);
                  if (foundTest != null)
                  {
                     retTest = foundTest;
                     break;
                  }
               }
            } // end foreach
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "FindTest " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
         return retTest;
      }

      /// <summary>
      /// Walks currFolder, not this folder. It collects every folder that is a link root or has a
      /// non-empty LinkLocation, and does not descend into the folders it collects. Other folders
      /// are searched recursively and plain tests are ignored. The caller supplies the list, which
      /// must not be null.
      /// </summary>
      public void FindAllLinkedFolders(FolderTest currFolder, ref ArrayList linkedFolders)
      {
         try
         {
            foreach (BaseTest test in currFolder.TestList)
            {
               if (test is FolderTest)
               {
                  FolderTest tempFolder = (FolderTest)test;

                  if (tempFolder.FolderProperties.LinkRoot)
                  {
                     linkedFolders.Add(tempFolder);
                  }
                  else if ((!tempFolder.FolderProperties.LinkRoot) && (!String.IsNullOrEmpty(tempFolder.FolderProperties.LinkLocation)))
                  {
                     linkedFolders.Add(tempFolder);
                  }
                  else
                  {
                     FindAllLinkedFolders(tempFolder, ref linkedFolders);
                  }
               }
            } // end foreach
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "FindAllLinkedFolders " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Clears registration on every child before resetting this folder's NodeRID to -1.
      /// </summary>
      public override void RemoveRegistrationInformation()
      {
         foreach (BaseTest test in TestList)
         {
            test.RemoveRegistrationInformation();
         }

         folderProperties.NodeRID = -1;
      }

      /// <summary>
      /// Hands out comma-separated descriptions by position. Each plain child takes the entry at
      /// its running position. A folder child skips the entry at its own position, receives every
      /// entry after it, and then advances the position by its NumberOfTests. Example: "a,b,c,d"
      /// with children T1, F (NumberOfTests 3) and T4 gives T1 "a", F receives "c,d", and T4 gets
      /// "" because the position is now 4. Blank input changes nothing.
      /// </summary>
      public void SetTestDescriptionName(string strDescription)
      {
         if (strDescription.Trim() != "")
         {
            string[] descriptionList = strDescription.Split(",".ToCharArray()[0]);
            int iCount = 0;
            foreach (BaseTest test in TestList)
            {
               // Once the entries run out, every remaining child's description is cleared.
               if (iCount >= descriptionList.Length)
               {
                  test.Properties.DescriptionName = "";
                  iCount++;
               }
               else if (test is FolderTest)
               {
                  string sDescription = "";
                  for (int i = iCount + 1; i < descriptionList.Length; i++)
                  {
                     if (i == iCount + 1)
                        sDescription = descriptionList[i].Trim();
                     else
                        sDescription = sDescription + "," + descriptionList[i].Trim();
                  }
                  if (sDescription.Trim().Length > 0)
                  {
                     ((FolderTest)test).SetTestDescriptionName(sDescription);
                  }
                  // Depends on NumberOfTests being current, which GetSetNumberOfTests provides. A
                  // stale count shifts every later sibling's entry.
                  iCount = iCount + test.Properties.NumberOfTests;
               }
               else
               {
                  if (descriptionList[iCount].Trim() == "")
                  {
                     test.Properties.DescriptionName = "";
                  }
                  else
                  {
                     test.Properties.DescriptionName = descriptionList[iCount].Trim();
                  }
                  iCount++;
               }
            }
         }
      }

      /// <summary>
      /// Add a test to the colleciton
      /// </summary>
      /// <param name="baseTest">Test</param>
      public override void Add(BaseTest baseTest)
      {
         // Traces before the try block, so a null argument throws here instead of being caught and
         // logged below.
         TraceMessage.Write(this.ToString(), "Add " + baseTest.Properties.TestName, TraceMessageType.Trace);
         try
         {
            arrayTests.Add(baseTest);
            // Making this folder the parent is what ties the child into the tree for path and
            // parent lookups.
            baseTest.Parent = this;
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "Add " + baseTest.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Add a dummy test to the collection
      /// </summary>
      /// <param name="baseTest">Test</param>
      public void AddDummyTest(BaseTest baseTest)
      {
         // Adds the test without changing its Parent, so the test keeps its real place in the
         // tree. CheckForLoops uses this to put a test inside a temporary loop folder.
         TraceMessage.Write(this.ToString(), "AddDummyTest " + baseTest.Properties.TestName, TraceMessageType.Trace);
         try
         {
            arrayTests.Add(baseTest);
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "AddDummyTest " + baseTest.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// insert a new test at the specific index
      /// </summary>
      /// <param name="baseTest">insertion test</param>
      /// <param name="index">insertion index</param>
      public override void Insert(BaseTest baseTest, int index)
      {
         // Does not set the child's Parent, unlike Add. An index outside 0..Count makes
         // ArrayList.Insert throw, and that exception is caught and logged.
         TraceMessage.Write(this.ToString(), "Insert " + baseTest.Properties.TestName, TraceMessageType.Trace);
         try
         {
            arrayTests.Insert(index, baseTest);
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "Insert " + baseTest.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Removes a test from the collection
      /// </summary>
      /// <param name="baseTest">Test to remove</param>
      public override void Remove(BaseTest baseTest)
      {
         TraceMessage.Write(this.ToString(), "Remove " + baseTest.Properties.TestName, TraceMessageType.Trace);
         try
         {
            // Done while the test is still in the list. Every loop link from the removed test, or
            // from any of its descendants, is removed from the folder holding that loop, so no
            // scenario is left pointing at a missing index.
            RemoveLoopLinksFromParents(baseTest);

            arrayTests.Remove(baseTest);
            // A folder with no children keeps no loop scenarios.
            if (arrayTests.Count == 0)
            {
               folderProperties.Scenarios = null;
            }

            baseTest.Parent = null;
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "Remove " + baseTest.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }
      /// <summary>
      /// Only raises the StopLoop flag on this folder's runtime attributes. Children that are
      /// already running are not stopped here.
      /// </summary>
      public override void StopQTMTest()
      {
         runtimeAttributes.StopLoop = true;
      }
      /// <summary>
      /// Recurses through folders down to plain tests. For each loop link index on a plain test, it
      /// finds the folder that owns that loop and removes the conditions that reference the test.
      /// Returns false only when an exception was logged.
      /// </summary>
      private bool RemoveLoopLinksFromParents(BaseTest baseTest)
      {
         try
         {
            if (baseTest is FolderTest)
            {
               FolderTest folder = (FolderTest)baseTest;
               foreach (BaseTest test in folder.TestList)
               {
                  RemoveLoopLinksFromParents(test);
               }
            }
            else
            {
               foreach (string strIndex in baseTest.Properties.LoopLinks)
               {
                  FolderTest parent = baseTest.FindLoopParent(strIndex);
                  if (parent != null)
                  {
                     parent.RemoveLoopTests(baseTest.Index);
                  }
               }
            }

            return true;
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "RemoveLoopLinksFromParents " + ex.Message, TraceMessageType.Exception);
         }
         return false;
      }

      /// <summary>
      /// Clears all tests from the collection.
      /// </summary>
      public override void Clear()
      {
         // Empties the child list before the base-class clear. The removed children are not
         // unlinked from their loop parents, unlike with Remove.
         TraceMessage.Write(this.ToString(), "Clear " + this.Properties.TestName, TraceMessageType.Trace);
         try
         {
            arrayTests.Clear();
            base.Clear();
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "Clear " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      public override void RunQTMTest(string testName, string containerName, ref object objParameters, ref object objProperties)
      {
      }
      // The serializer needs the base's attribute repeated on the override.
      [XmlAttribute("Index")]
      public override string Index
      {
         // Reads straight through to the base-class index.
         get
         {
            return base.Index;
         }
         // Before the index changes, each test named by one of this folder's loop conditions has
         // its loop link renamed from the old index to the new value. The base assignment must
         // come last, because `index` still holds the old value during the rename. If the rename
         // throws, the index is not changed.
         set
         {
            try
            {
               if (folderProperties.Scenarios != null)
               {
                  foreach (LoopCondition whileValues in FolderProperties.Scenarios.LoopConditions)
                  {
                     BaseTest test = FindTest(whileValues.TestIndex);
                     if (test != null)
                     {
                        test.Properties.RenameLoopLink(index, value);
                     }
                  }
               }

               base.Index = value;

            }
            catch (Exception ex)
            {
               TraceMessage.Write(this.ToString(), "Index " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
            }
         }
      }
      /// <summary>
      /// Depth-first: each child, recursively, is given this folder as parent, then this folder is
      /// attached to pTest.
      /// </summary>
      public override void CreateParent(FolderTest pTest)
      {
         try
         {
            foreach (BaseTest test in TestList)
            {
               test.CreateParent(this);
            }

            base.CreateParent(pTest);
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "CreateParent " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Counts the folder itself as 1 plus whatever each child reports, and caches the total in
      /// NumberOfTests. If each plain child reports 1, a folder with two plain tests and an empty
      /// subfolder gives 1 + 1 + 1 + 1 = 4. SetTestDescriptionName and StartTest read the cached
      /// value.
      /// </summary>
      public override int GetSetNumberOfTests()
      {
         int iCount = 1;
         foreach (BaseTest test in TestList)
         {
            iCount += test.GetSetNumberOfTests();
         }
         this.Properties.NumberOfTests = iCount;

         return this.Properties.NumberOfTests;
      }

      /// <summary>
      /// Collects manual test cases from every branch that is not unchecked. An unchecked folder
      /// excludes its whole subtree, and only folder children are searched, since plain tests
      /// cannot be test cases.
      /// </summary>
      public void GetSelectedManualTests(ref List<TestCaseTest> tests)
      {
         if (this.Properties.CheckStateTest != CheckState.Unchecked)
         {
            if (this is TestCaseTest && ((TestCaseTest)this).TestCaseProperties.Type == TestCaseTypes.Manual)
            {
               tests.Add((TestCaseTest)this);
            }
            foreach (BaseTest test in TestList)
            {
               if (test is FolderTest)
                  ((FolderTest)test).GetSelectedManualTests(ref tests);
            }
         }
      }

      /// <summary>
      /// Records this folder's test and real names, then lets every child add its own. An unchecked
      /// folder contributes nothing for its whole subtree.
      /// </summary>
      public override void GetSelectedTests(ref ArrayList testNames, ref ArrayList nodeNames)
      {
         if (this.Properties.CheckStateTest != CheckState.Unchecked)
         {
            testNames.Add(this.Properties.TestName);
            nodeNames.Add(this.Properties.RealName);
            foreach (BaseTest test in TestList)
            {
               if (test is FolderTest)
               {
                  test.GetSelectedTests(ref testNames, ref nodeNames);
               }
               else
               {
                  test.GetSelectedTests(ref testNames, ref nodeNames);
               }
            }
         }
      }
      /// <summary>
      /// Left out of XML so the folder settings are serialized once, through FolderProperties.
      /// Assigning anything other than FolderTestProperties throws InvalidCastException.
      /// </summary>
      [XmlIgnoreAttribute()]
      public override TestProperties Properties
      {
         get
         {
            return folderProperties;
            
         }
         set
         {
            folderProperties = (FolderTestProperties)value;
         }
      }

      /// <summary>
      /// Counts the runs this subtree will queue and builds the enqueue list. Depth 1 is counted
      /// even when unchecked, while deeper unchecked folders give 0. Children are counted first, so
      /// their list entries come before this folder's own entry. Parse errors are logged and return
      /// the count gathered so far.
      /// </summary>
      public override int QueueTestCount(int depth, ArrayList list)
      {
         int iTotalCount = 0;
         try
         {
            if (this.Properties.CheckStateTest != CheckState.Unchecked ||
               depth == 1)
            {
               foreach (BaseTest test in TestList)
               {
                  // This will not inherit the tool attribute
                  if (test is FolderTest && !test.RuntimeAttributes.Tool)
                     test.RuntimeAttributes.Tool = RuntimeAttributes.Tool;
    
                  iTotalCount += test.QueueTestCount(depth + 1, list);
               }

               // Handle looping tests or folders
               LoopScenarioValues scenario = FolderProperties.Scenarios;
               // Looping multiplies the children's total. Only the first loop condition decides
               // between counted looping and row looping.
               if (scenario != null && !FolderProperties.DisableLooping)
               {
                  int iRows = 0;
                  // Counted loop: with 3 queued tests and a count of 5, the total becomes 15. If
                  // the first row is unchecked, nothing from this folder is queued.
                  if (((LoopCondition)scenario.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT)
                  {
                     if ((bool)scenario.ConditionCheck[0])
                     {
                        iTotalCount *= Int32.Parse(((LoopCondition)scenario.LoopConditions[0]).LoopValues[0].ToString());
                     }
                     else
                     {
                        iTotalCount = 0;
                     }
                  }
                  else
                  {
                     //check row count
                     foreach (bool bCheckRow in scenario.ConditionCheck)
                     {
                        if (bCheckRow == true)
                           iRows += 1;


                     }

                     iTotalCount *= iRows;
                  }
               }

               MsgData qData;
               TestMessage msg;

               // Nested folders only add their entry to the shared list. The depth-0 call sends
               // the whole list in one OnEnqueueTest message, unless a stop is pending.
               if (iTotalCount > 0 && depth != 0)
               {
                  qData = new MsgData();
                  qData.msgType = TestMsgType.OnEnqueueTest;
                  qData.TestFullPath = this.TestPath;
                  qData.TestIndex = this.Index;
                  list.Add(qData);
               }
               else if (iTotalCount > 0 && depth == 0 && !GlobalStatus.Stop)
               {
                  msg = new TestMessage();
                  msg.Message = this.TestPath;
                  msg.NodeRID = this.Properties.NodeRID;
                  msg.Object = list;
                  msg.Result = TestResult.Passed;
                  msg.TestIndex = Index;
                  BaseTest.msgDelegate(TestMsgType.OnEnqueueTest, msg);
               }
               // Nothing will run, so the entries that descendants already added are taken back
               // out of the list.
               if (iTotalCount == 0)
               {
                  RemovesTestsFromQueue(list);
               }
            }
         }
         catch (Exception ex) { TraceMessage.Write(this.ToString(), "QueueTests " + ex.Message, TraceMessageType.Exception); }

         return iTotalCount;
      }
      /// <summary>
      /// Post-order cleanup: nested folders are cleaned first, then, for each child, the last list
      /// entry with that child's index is removed. At most one entry per child is removed.
      /// </summary>
      private void RemovesTestsFromQueue(ArrayList list)
      {
         foreach (BaseTest test in TestList)
         {
            if (test is FolderTest)
            {
               ((FolderTest)test).RemovesTestsFromQueue(list);
            }
            int iResult = -1;
            foreach (MsgData msg in list)
            {
               if (msg.TestIndex == test.Index)
               {
                  iResult = list.IndexOf(msg);
               }
            }
            if (iResult > -1)
            {
               list.RemoveAt(iResult);
            }
         }
      }
      /// <summary>
      /// Produces a detached copy with the same name, index and cloned properties, then copies base
      /// state and clones every child into it with Add, so the clones point at the new folder. An
      /// exception is logged and the partly built copy is returned.
      /// </summary>
      public override BaseTest Clone()
      {
         TraceMessage.Write(this.ToString(), "Clone " + this.Properties.TestName, TraceMessageType.Trace);
         FolderTest newFolder = new FolderTest();
         try
         {
            newFolder.name = RealName;
            newFolder.index = this.index;
            newFolder.Properties = this.Properties.Clone();

            //copy value from current folder into the newFolder
            base.Copy(newFolder);

            for (int i = 0; i < arrayTests.Count; i++)
            {
               BaseTest test = (BaseTest)arrayTests[i];
               newFolder.Add(test.Clone());
            }
         }
         catch (Exception ex) { TraceMessage.Write(this.ToString(), "Clone " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception); }
         return newFolder;
      }

      /// <summary>
      /// Decides whether this folder runs within a parent whose runtime state is folderAttributes.
      /// It also sends the bookkeeping for a folder that will not run: a blocked summary, a skipped
      /// summary or a dequeue message.
      /// </summary>
      public override bool CanTestRun(TestRuntimeAttributes folderAttributes)
      {
         TraceMessage.Write(this.ToString(), "CanTestRun " + this.Properties.TestName, TraceMessageType.Trace);

         bool canRun = false;
         bool bIsPreconditionTest = false;
         try
         {
            // Checked and indeterminate folders go through the stop rules below. An unchecked
            // folder runs only as part of a right-click run.
            if ((this.Properties.CheckStateTest == CheckState.Checked) || (this.Properties.CheckStateTest == CheckState.Indeterminate))
            {
               // Root settings come from the Tag of the tree view's root node, so this depends on
               // the UI tree being populated.
               RootTest root = (RootTest)((SubObjectBase)TTDUltraTreeView.TTDUltraRootNode).Tag;
               bool bAlwaysPerformMustRunTests = root.RootProperties.AlwaysPerformMustRunTests;

               // A pending stop or folder abort blocks the folder unless it is a tree must-run and
               // the root is set to always perform must-run tests.
               if ((GlobalStatus.Stop || this.AbortFolder) && !(this.Properties.TreeMustRun && bAlwaysPerformMustRunTests))
               {
                  canRun = false;
               }
               else if (folderAttributes.StopOnError > 0 && folderAttributes.PostConditionAction != PostConditionActions.RestartTestTreeWithoutMustRuns)
               {
                  if (this.Properties.TreeMustRun)
                  {
                     canRun = true;
                  }
                  else if (this.Properties.FolderMustRun && folderAttributes.Failed)
                  {
                     canRun = true;
                  }
                  else if (runtimeAttributes.StopOnError == StopOnErrorTypes.PauseTestTree)
                  {
                     canRun = true;
                  }
                  else if (Scheduler.ParentHasRetry(this))
                  {
                     canRun = true;
                  }
               }
               else if (this.Properties.ToolTest)
               {
                  if (runtimeAttributes.RightClickTest)
                     canRun = true;
               }
               else
               {
                  canRun = true;
               }
            }
            else if (this.Properties.CheckStateTest == CheckState.Unchecked && folderAttributes.RightClickTest)
            {
               canRun = true;
            }


            // A met precondition means the folder is skipped, not run. The flag lets the
            // skipped-result logging below treat it like an unchecked folder.
            if (this.Properties.PreCondition != null)
            {
               if (canRun && this.Properties.PreCondition.IsConditionMet(new ParameterCollection(), TestResult.Passed))
               {
                  canRun = false;
                  bIsPreconditionTest = true;

               }
            }
            // FolderTest type is TestCaseTest
            if (this is TestCaseTest && (!string.IsNullOrEmpty(((TestCaseTest)this).TestCaseProperties.BlockedCRNumber)))
            {
               ArrayList msgList = new ArrayList();

               MsgData bmsg = new MsgData();
               bmsg.msgType = TestMsgType.TestPanel_Summary;
               bmsg.TestFullPath = this.TestPath;
               bmsg.TestIndex = this.Index;
               bmsg.SerialNumber = GetSerialNumbers();
               msgList.Add(bmsg);

               TestMessage btestmsg = new TestMessage();
               btestmsg.Message = this.TestPath;
               btestmsg.NodeRID = this.Properties.NodeRID;
               btestmsg.Object = msgList;
               btestmsg.Result = TestResult.Passed;
               btestmsg.TestIndex = Index;
               btestmsg.SerialNumber = GetSerialNumbers();
               btestmsg.ErrorCode = ((TestCaseTest)this).TestCaseProperties.BlockedCRNumber;

               BaseTest.msgDelegate(TestMsgType.TestPanel_Summary, btestmsg);

            }
            else
            {
               bool bSkippedLogged = false;

               // Skipped results are logged only for unchecked folders with no precondition, or
               // whose precondition caused the skip, and only when the root asks for skipped
               // results.
               if ((((this.Properties.CheckStateTest == CheckState.Unchecked))) && (bIsPreconditionTest || this.Properties.PreCondition == null))
               {
                  RootTest root = GetRootTest();
                  if (root.RootProperties.LogSkippedResults)
                  {
                     ArrayList lMsg = new ArrayList();
                     MsgData bmsg = new MsgData();
                     bmsg.msgType = TestMsgType.TestPanel_Summary;
                     bmsg.TestFullPath = this.TestPath;
                     bmsg.TestIndex = this.Index;
                     lMsg.Add(bmsg);

                     TestMessage msgPass = new TestMessage();
                     msgPass.Message = this.TestPath;
                     msgPass.NodeRID = this.Properties.NodeRID;
                     msgPass.Object = lMsg;
                     msgPass.Result = TestResult.Skipped;
                     msgPass.TestIndex = Index;
                     msgPass.Message = this.Properties.TestName;

                     string sSerial = "";
                     QTMGlobalVariable.GetGlobalVariable("SN", out sSerial);
                     msgPass.SerialNumber = sSerial;
                     AddTestCaseDataIfApplicable(ref msgPass);
                     
                     BaseTest.msgDelegate(TestMsgType.TestPanel_Summary, msgPass);
                     bSkippedLogged = true;
                  }
               }

               // A folder that does not run and was not logged as skipped removes its queue entry,
               // so the queue counts stay consistent.
               if (!canRun && !bSkippedLogged)
               {
                  ArrayList list = new ArrayList();

                  MsgData umsg = new MsgData();
                  umsg.msgType = TestMsgType.OnDequeueTest;
                  umsg.TestFullPath = this.TestPath;
                  umsg.TestIndex = this.Index;
                  list.Add(umsg);

                  TestMessage msg = new TestMessage();
                  msg.Message = this.TestPath;
                  msg.NodeRID = this.Properties.NodeRID;
                  msg.Object = list;
                  msg.Result = TestResult.Passed;
                  msg.TestIndex = Index;

                  BaseTest.msgDelegate(TestMsgType.OnDequeueTest, msg);
               }
            }

         }
         catch (Exception ex) { TraceMessage.Write(this.ToString(), "CanTestRun  " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception); }

         return canRun;
      }

      /// <summary>
      /// Reads the "SN" global variable that every result message carries as its serial number.
      /// </summary>
      private static string GetSerialNumbers()
      {
         string sSerial = "";
         QTMGlobalVariable.GetGlobalVariable("SN", out sSerial);
         return sSerial;
      }
      /// <summary>
      /// Children are synced in order and the first failure or exception returns false at once, so
      /// later children are left unsynced. The folder's own base-class state is not synced.
      /// </summary>
      public override bool SyncParameters(ArrayList failedList)
      {
         for (int i = 0; i < arrayTests.Count; i++)
         {
            try
            {
               BaseTest test = (BaseTest)arrayTests[i];
               if (!test.SyncParameters(failedList))
               {
                  return false;
               }
            }
            catch (Exception ex) { TraceMessage.Write(this.ToString(), "SyncParameters " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception); return false; }
         }

         return true;
      }

      /// <summary>
      /// Children first. The base-class count is reset only when all children succeed.
      /// </summary>
      public override bool ResetRetryCount()
      {
         for (int i = 0; i < arrayTests.Count; i++)
         {
            try
            {
               BaseTest test = (BaseTest)arrayTests[i];
               if (!test.ResetRetryCount())
               {
                  return false;
               }
            }
            catch (Exception ex) { TraceMessage.Write(this.ToString(), "ResetRetryCount " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception); return false; }
         }

         base.ResetRetryCount();
         return true;
      }

      /// <summary>
      /// Same order as ResetRetryCount: children, then the base-class comment only after every
      /// child has succeeded.
      /// </summary>
      public override bool ResetComment()
      {
         for (int i = 0; i < arrayTests.Count; i++)
         {
            try
            {
               BaseTest test = (BaseTest)arrayTests[i];
               if (!test.ResetComment())
               {
                  return false;
               }
            }
            catch (Exception ex) { TraceMessage.Write(this.ToString(), "ResetComment " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception); return false; }
         }

         base.ResetComment();
         return true;
      }

      /// <summary>
      /// Resolves branch post-conditions from test names to indexes, searching the whole tree from
      /// treeRootFolder with an exact, case-insensitive name match. A BranchTestIndex that is
      /// already filled is kept.
      /// </summary>
      public bool UpdateBranchOnTestIndex(FolderTest rootFolder, RootTest treeRootFolder)
      {
         try
         {

            foreach (BaseTest test in TestList)
            {
               if (test.Properties.PostCondition != null && test.Properties.PostCondition.Action == PostConditionActions.Branch && test.Properties.PostCondition.BranchOnTestName != null)
               {
                  if (test.Properties.PostCondition.BranchOnTestName.Length > 0)
                  {
                     if (test.Properties.PostCondition.BranchTestIndex == null || (test.Properties.PostCondition.BranchTestIndex != null && test.Properties.PostCondition.BranchTestIndex.Length == 0))
                     {
                        try
                        {
                           string sTestName = test.Properties.PostCondition.BranchOnTestName;
                           BaseTest branchTest = treeRootFolder.FindTestFromTestName(sTestName, false);
                           if (branchTest != null)
                           {
                              test.Properties.PostCondition.BranchTestIndex = branchTest.Index;
                           }
                           else
                           {
                              // An unknown target is reported in a dialog and appended to the
                              // test's comment, so the problem stays visible after the dialog is
                              // closed.
                              string message = "The test " + test.Properties.TestName + " has a branch to test " + sTestName + " that is not found in the test tree ";
                              AppMessageDialog.Show(message, DialogResult.OK, MessageDialogType.Exception);
                              test.Properties.Comment += message;
                           }
                        }
                        catch
                        {
                        }
                     }
                  }
                  else
                  {
                     // A branch with no target name is dropped if the test already has a
                     // stop-on-error level. Otherwise it is only reported.
                     if (test.Properties.StopOnError != StopOnErrorTypes.None)
                     {
                        test.Properties.PostCondition = null;
                     }
                     else
                     {
                        string message = "UpdateBranchOnTestIndex - BranchName not set for test " + test.Properties.TestName;
                        AppMessageDialog.Show(message, DialogResult.OK, MessageDialogType.Exception);
                     }
                  }
               }

               // Recurses into every folder child, whether or not the child's own branch was
               // resolved.
               if (test is FolderTest)
               {
                  FolderTest tempFolder = (FolderTest)test;
                  tempFolder.UpdateBranchOnTestIndex(rootFolder, treeRootFolder);
               }
            }
            return true;
         }
         catch (Exception ex) { TraceMessage.Write(this.ToString(), "UpdateBranchOnTestIndex " + ex.Message, TraceMessageType.Exception); }

         return false;
      }

      /// <summary>
      /// Lets the properties react to the grid edit first, then copies a renamed TestName into the
      /// node name.
      /// </summary>
      public override void OnPropChanged(PropertyValueChangedEventArgs e)
      {
         try
         {
            folderProperties.OnPropChanged(e);

            if (folderProperties.TestName != this.name)
            {
               this.name = folderProperties.TestName;
            }
         }
         catch (Exception ex) { TraceMessage.Write(this.ToString(), "OnPropChanged " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception); }
      }

      public override bool StartTest()
      {
         // Marks a test case as running before any message is sent.
         if(this is TestCaseTest)
            GlobalStatus.TestCaseRunning = true;            

         // A cleanup folder outside debug mode waits for log writing before it runs and ends the
         // tree when it finishes.
         bool folderIsClose = FolderProperties.IsCleanupFolder && !GlobalStatus.IsDebugMode;

         TraceMessage.Write(this.ToString(), "StartTest " + this.Properties.TestName, TraceMessageType.Trace);

         // force to pass the very 1st test
         bool bFolderResult = true;
         // Recorded so that linked-root handling and the folder-end details can tell a scheduler
         // loop apart from a single run.
         bool loopsRan = false;

         RuntimeAttributes.TestRan = true;
         RuntimeAttributes.TestStartTime = DateTime.Now;

         if (this is TestCaseTest)
         {
            GlobalStatus.TestCaseRunning = true;
         }

         // TestTimeOut is in seconds. A value of 90 creates a 90000 ms one-shot timer. The handler
         // only sets abort flags; the wait loops act on them.
         if ((this.Properties.TestTimeOut >0) &&
             (this.Properties.TimeOutAction == TimeOutActions.Abort || this.Properties.TimeOutAction == TimeOutActions.AbortAndContinue ))
         {

            abortTimer = new System.Timers.Timer(this.Properties.TestTimeOut * 1000);
            abortTimer.Elapsed += new System.Timers.ElapsedEventHandler(abortTimer_Elapsed);
            abortTimer.AutoReset = false;
            abortTimer.Enabled = true;
         }
         if (folderIsClose)
         {
            // A cleanup folder with an active link returns before any start message is sent.
            if (FolderProperties.IsLinkActive == true)
            {
               return false;
            }

            // Wait until the Log file has written its contents
            Scheduler.EndOfUnitTesting(true);
            object oDataWrite;
            bool bContinue = true;
            DateTime startTimer = DateTime.Now;

            // Polls XML4DB_WRITING about every 10 ms and publishes the seconds waited in
            // XML4DB_WAIT_TIMER. The wait ends when the flag turns false, the variable is missing,
            // a stop is set, or WaitForLogTimeout seconds pass. For example, with a timeout of 30
            // the wait stops after 30 seconds.
            while (bContinue && !GlobalStatus.Stop)
            {
               if (QTMGlobalVariable.GetGlobalVariableObject("XML4DB_WRITING", out oDataWrite))
               {
                  double iElapsedSeconds = (DateTime.Now - startTimer).TotalSeconds;
                  QTMGlobalVariable.SetGlobalVariable("XML4DB_WAIT_TIMER", Convert.ToString(iElapsedSeconds));
                  if (iElapsedSeconds >= FolderProperties.WaitForLogTimeout)
                     break;

                  bContinue = Convert.ToBoolean(oDataWrite);

                  QTM.DoEvents();
                  System.Threading.Thread.Sleep(10);
               }
               else
                  break;
            }
         }

         try
         {
            // The start message carries the cached NumberOfTests, so GetSetNumberOfTests must have
            // run for the count to be right.
            QTMInterface.FolderDetails tdetails = new QTMInterface.FolderDetails();
            tdetails.StartNewSheet = false;
            tdetails.NumberOfTests = folderProperties.NumberOfTests;
            TestMessage tmsg = new TestMessage();
            tmsg.Message = this.Properties.TestName;
            tmsg.NodeRID = this.Properties.NodeRID;
            tmsg.Object = tdetails;
            tmsg.Result = TestResult.Passed;
            tmsg.TestIndex = Index;
            tmsg.IsLinkedRoot = FolderProperties.LinkRoot;
            string sSerial = "";
            QTMGlobalVariable.GetGlobalVariable("SN", out sSerial);
            tmsg.SerialNumber = sSerial;
            AddTestCaseDataIfApplicable(ref tmsg);
            BaseTest.msgDelegate(TestMsgType.OnFolderStart, tmsg);

            // This folder is the pending branch target, so branching ends here and normal running
            // resumes. A tool folder reached this way is marked as a tool.
            if (GlobalStatus.BranchOnError && Index.Trim() == GlobalStatus.BranchOnTestIndex.Trim())
            {
               GlobalStatus.BranchOnError = false;
               GlobalStatus.BranchOnTestIndex = "";
               if (Properties.ToolTest)
                  RuntimeAttributes.Tool = true;
            }  

            // The scheduler loops the folder only when no stop-on-error or post-condition level
            // stronger than pause is pending. Otherwise the scenarios are ignored and the children
            // run once.
            if ((FolderProperties.Scenarios != null) && !GlobalStatus.BranchOnError && !FolderProperties.DisableLooping)
            {
               if ((RuntimeAttributes.StopOnError == StopOnErrorTypes.None || RuntimeAttributes.StopOnError == StopOnErrorTypes.PauseTestTree)
                  && (RuntimeAttributes.PostConditionAction == PostConditionActions.None || RuntimeAttributes.PostConditionAction == PostConditionActions.PauseTestTree))
               {
                  loopsRan = true;
                  bFolderResult = Scheduler.LoopTest(this);
               }
               else
               {
                  // StartOfLinkedTesting is called here only on the paths that run once.
                  // EndOfLinkedTesting below is matched to these calls through the loopsRan
                  // checks.
                  if (FolderProperties.LinkRoot)
                  {
                     Scheduler.StartOfLinkedTesting(this);
                  }
                  bFolderResult = RunTestsOnce();
               }
            }
            else
            {
               if (FolderProperties.LinkRoot)
               {
                  Scheduler.StartOfLinkedTesting(this);
               }
               bFolderResult = RunTestsOnce();
            }
         }
         catch (Exception e)
         {
            // An exception while starting or running ends the folder with an Exception result and
            // returns false. The normal result selection and timer teardown below are skipped.
            if (this.FolderProperties.LinkRoot && !loopsRan)
            {
               Scheduler.EndOfLinkedTesting(this, TestResult.Exception);
            }
            TraceMessage.Write(this.ToString(), "StartTest " + this.Properties.TestName + " " + e.Message, TraceMessageType.Exception);
            QTMInterface.FolderDetails exceptionDetails = new QTMInterface.FolderDetails();
            exceptionDetails.NumberOfTests = folderProperties.NumberOfTests;
            if (loopsRan)
            {
               exceptionDetails.isLoopFolder = true;
            }
            TestMessage exceptionMsg = new TestMessage();
            exceptionMsg.Message = this.Properties.TestName;
            exceptionMsg.NodeRID = this.Properties.NodeRID;
            exceptionMsg.Object = exceptionDetails;
            exceptionMsg.Result = TestResult.Exception;
            exceptionMsg.TestIndex = Index;
            exceptionMsg.IsLinkedRoot = FolderProperties.LinkRoot;

            string sVal = "";
            QTMGlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out sVal);
            int iUnitIndex = 0;
            // TryParse leaves 0 when CURRENT_UNIT_INDEX is missing or not a number.
            int.TryParse(sVal, out iUnitIndex);
            exceptionMsg.UnitIndex = iUnitIndex;
            string sSerial = "";
            QTMGlobalVariable.GetGlobalVariable("SN", out sSerial);
            exceptionMsg.SerialNumber= sSerial;

            BaseTest.msgDelegate(TestMsgType.OnFolderEnd, exceptionMsg);
            return false;
         }

         // Unhooks and drops the timer so a late Elapsed event cannot abort a later run.
         if (abortTimer != null)
         {
            abortTimer.Enabled = false;
            abortTimer.Elapsed -= new System.Timers.ElapsedEventHandler(abortTimer_Elapsed);
            abortTimer = null;
         }
         // Clears both the instance flag and the shared static flag before the next folder runs.
         AbortFolder = false;
         string sErrorCode = string.Empty;
         TestResult result = TestResult.Failed;
         // Precedence: exception, then failure, then skipped (unchecked with skipped logging),
         // then blocked test case, then passed. CheckForTestException is what sets
         // folderProperties.Exception.
         if (folderProperties.Exception)
         {
            result = TestResult.Exception;
         }
         else if (folderProperties.Failed)
         {
            result = TestResult.Failed;
         }
         else if (this.Properties.CheckStateTest == CheckState.Unchecked && GetRootTest().RootProperties.LogSkippedResults)
         {
            result = TestResult.Skipped;
         }
         else if (this is TestCaseTest && (!string.IsNullOrEmpty(((TestCaseTest)this).TestCaseProperties.BlockedCRNumber)))
         {
            result = TestResult.TestCaseBlocked;
            sErrorCode = ((TestCaseTest)this).TestCaseProperties.BlockedCRNumber;
         }
         else
         {
            result = TestResult.Passed;
         }

         if (this.FolderProperties.LinkRoot && !loopsRan)
         {
            Scheduler.EndOfLinkedTesting(this, result);
         }
         QTMInterface.FolderDetails details = new QTMInterface.FolderDetails();
         details.NumberOfTests = folderProperties.NumberOfTests;
         if (loopsRan)
         {
            details.isLoopFolder = true;
         }
         TestMessage msg = new TestMessage();
         if (!string.IsNullOrEmpty(sErrorCode))
            msg.ErrorCode = sErrorCode;
         msg.Message = this.Properties.TestName;
         msg.NodeRID = this.Properties.NodeRID;
         msg.Object = details;
         msg.Result = result;
         msg.TestIndex = Index;
         msg.IsLinkedRoot = this.FolderProperties.LinkRoot;
         AddTestCaseDataIfApplicable(ref msg);


         string sUnitIndex = "";
         QTMGlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out sUnitIndex);
         int iCurrentUnitIndex = 0;
         int.TryParse(sUnitIndex, out iCurrentUnitIndex);
         msg.UnitIndex = iCurrentUnitIndex;
         string sSerial1 = "";
         QTMGlobalVariable.GetGlobalVariable("SN", out sSerial1);
         msg.SerialNumber = sSerial1;
         // The end message also carries the tree path, unit index and serial number.
         msg.TestPathInTree = this.TestPath;
         AddTestCaseDataIfApplicable(ref msg);
         BaseTest.msgDelegate(TestMsgType.OnFolderEnd, msg);

         if ((this is TestCaseTest))
         {
            GlobalStatus.TestCaseRunning = false;
         }

         // Only a cleanup folder that actually ran tells the scheduler the tree is done.
         if (folderIsClose)
         {
            Scheduler.OnTreeDone();
         }

         // Called at the end of every folder that completes without an exception, nested folders
         // included.
         TraceMessage.EndXMLLogging();

         // The boolean result comes from the children's results, not from the message result
         // chosen above.
         return bFolderResult;
      }

      /// <summary>
      /// Stamps test case identity on a message. Folders that are not test cases send ID -1. A
      /// direct test-case parent is recorded as TestCaseRefID.
      /// </summary>
      private void AddTestCaseDataIfApplicable(ref TestMessage eMessage)
      {
         // The log XML is grouped by test case via the TestCase IDs.
         // So 'TestCase' nodes who don't set IDs will be grouped under
         // TestIndex 0 'Root' node.
         if (this is TestCaseTest)
         {
            eMessage.TestCaseID = ((TestCaseTestProperties)(this.Properties)).TestCaseID;
            eMessage.TestCaseName = ((TestCaseTestProperties)(this.Properties)).TestCaseName;
            eMessage.BlockedCRNumber = ((TestCaseTestProperties)(this.Properties)).BlockedCRNumber;
         }
         else
         {
            eMessage.TestCaseID = -1;
         }

         // The log generator creates 'TestCase' reference nodes for use as AutoML
         // metadata.
         if (this.parent is TestCaseTest)
         {
            eMessage.TestCaseRefID = ((TestCaseTestProperties)parent.Properties).TestCaseID;
         }
      }

      /// <summary>
      /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this handler only sets
      /// flags. Abort ends the whole run; AbortAndContinue aborts this folder only, and other
      /// TimeOutAction values only log.
      /// </summary>
      private void abortTimer_Elapsed(object sender, ElapsedEventArgs e)
      {
         if (this.Properties.TimeOutAction == TimeOutActions.Abort)
         {
            GlobalStatus.Abort = true;
         }
         else if ((this.Properties.TimeOutAction == TimeOutActions.AbortAndContinue))
         {
            AbortFolder = true;
         }
         string timedOut = this.Properties.TestName + " timed out at: " + DateTime.Now.ToString();
         DebugMessage.Write("Temp", timedOut, System.Diagnostics.TraceLevel.Error);
         TraceMessage.Write(this.ToString(), timedOut, TraceMessageType.Exception);
      }

      /// <summary>
      /// Visits every child in order, including after a failure, because CanTestRun and the stop
      /// levels decide whether each one is skipped. bRet becomes false after the first failed or
      /// excepted child.
      /// </summary>
      public bool RunTestsOnce()
      {
         TraceMessage.Write(this.ToString(), "RunTestsOnce " + this.Properties.TestName, TraceMessageType.Trace);

         bool bRet = true;

         for (int i = 0; i < arrayTests.Count; i++)
         {
            bRet=CheckToRunTest(bRet, i);
         }

         // A failure under CompleteStopNoRetry releases any held messages and turns into a global
         // abort.
         if (this.Properties.StopOnError == StopOnErrorTypes.CompleteStopNoRetry && runtimeAttributes.Failed)
         { // only gets set on last retry
            if (GlobalStatus.TestMsgHold)
            {
               GlobalStatus.TestMsgHold = false;
            }

            GlobalStatus.Abort = true;
         }

         // A top-level folder clears the skip-to-next-category and skip-the-folder levels so the
         // next category starts clean. A nested folder clears only skip-the-folder, so
         // skip-to-next-category keeps propagating up to its category. A skip-the-folder
         // stop-on-error level is cleared only when this folder has no StopOnError of its own.
         if (parent is RootTest)
         {
            if (RuntimeAttributes.StopOnError == StopOnErrorTypes.SkipToNextCategory)
            {
               RuntimeAttributes.StopOnError = StopOnErrorTypes.None;
            }
            else if (RuntimeAttributes.StopOnError == StopOnErrorTypes.SkipTheFolder && this.Properties.StopOnError == StopOnErrorTypes.None)
            {
               runtimeAttributes.StopOnError = StopOnErrorTypes.None;
            }

            if (RuntimeAttributes.PostConditionAction == PostConditionActions.SkipToNextCategory)
            {
               RuntimeAttributes.PostConditionAction = PostConditionActions.None;
            }
            else if (RuntimeAttributes.PostConditionAction == PostConditionActions.SkipTheFolder)
            {
               runtimeAttributes.PostConditionAction = PostConditionActions.None;
            }

         }
         else
         {
            if (RuntimeAttributes.StopOnError == StopOnErrorTypes.SkipTheFolder && this.Properties.StopOnError == StopOnErrorTypes.None)
            {
               runtimeAttributes.StopOnError = StopOnErrorTypes.None;
            }
            if (RuntimeAttributes.PostConditionAction == PostConditionActions.SkipTheFolder)
            {
               RuntimeAttributes.PostConditionAction = PostConditionActions.None;
            }
         }

         return bRet;
      }

      /// <summary>
      /// Runs one child. It resets the child's runtime state, passes down the inherited levels,
      /// asks CanTestRun using this folder's attributes, and then runs the child or dequeues it.
      /// Exceptions from the run are logged here and leave bRet unchanged.
      /// </summary>
      private bool CheckToRunTest(bool bRet, int index)
      {
         try
         {
            BaseTest test = (BaseTest)arrayTests[index];
            test.RuntimeAttributes.Reset();

            SetFolderAttributes(test);
            // During a right-click run, a tool child is marked as a tool and as right-click so
            // that it can run.
            if (RuntimeAttributes.RightClickTest && test.Properties.ToolTest)
            {  // This test could be run within the Tool Tree, ignore break-point atributes
               test.RuntimeAttributes.Tool = true;
               test.RuntimeAttributes.RightClickTest = true;
            }
            bool loopStartSent = false;
            if (test.CanTestRun(RuntimeAttributes))
            {
               // Logging and breakpoint setup happen before the pause wait, so a breakpoint on
               // this child pauses before it starts.
               HandleLoggingCondition(index, test);
               HandleBreakPoint(index, test);

               // Blocks while paused, pumping UI events every 30 ms. An abort or a folder abort
               // ends the wait even while paused.
               while (!GlobalStatus.Abort && (!AbortFolder && GlobalStatus.Pause))
               {
                  System.Threading.Thread.Sleep(30);
                  QTM.DoEvents();
               }

               // Checked again after the pause, since a stop could be requested while waiting.
               // Must-run children still run when the root allows it.
               if ((GlobalStatus.Stop || this.AbortFolder) && !(test.Properties.TreeMustRun && ((RootTest)((SubObjectBase)TTDUltraTreeView.TTDUltraRootNode).Tag).RootProperties.AlwaysPerformMustRunTests))
               {
                  DequeueTest();
                  CheckForBranchOnError(test, runtimeAttributes);
               }
               else
               {
                  RunCurrentTest(ref bRet, ref test, ref loopStartSent);
                  if (test.RuntimeAttributes.Failed)
                  {
                     // The child can set CompleteStopNoRetry itself, without failing. A failed
                     // child with that level releases held messages and aborts the whole run.
                     if (test.Properties.StopOnError == StopOnErrorTypes.CompleteStopNoRetry)
                     {// can be set from the test without failing the test
                        if (GlobalStatus.TestMsgHold)
                        {
                           GlobalStatus.TestMsgHold = false;
                        }


                        GlobalStatus.Abort = true;
                     }

                     // A pause-tree level on the child or on this folder pauses after a failure.
                     // Otherwise, the global pause-on-failure setting pauses only after plain
                     // tests, not after folders.
                     if (test.Properties.StopOnError == StopOnErrorTypes.PauseTestTree
                        || this.Properties.StopOnError == StopOnErrorTypes.PauseTestTree)
                     {
                        GlobalStatus.Pause = true;
                     }
                     else if (GlobalStatus.PauseOnTestFailure && !(test is FolderTest))
                     {
                        GlobalStatus.Pause = true;
                     }
                  }
               }
            }
            else
            {
               // resets the global branch-on-error flag when the test is not runnable,
               // so that a test that cannot run is skipped rather than treated as the branch target
               CheckForBranchOnError(test, runtimeAttributes);

            }

            
         }
         catch (Exception e)
         {
            TraceMessage.Write(this.ToString(), "RunTestsOnce " + this.Properties.TestName + " " + e.Message, TraceMessageType.Exception);
         }
         return bRet;
      }
      /// <summary>
      /// Sends an OnDequeueTest message that names this folder's path and index, not the child's,
      /// and adds test case data when this folder is a test case.
      /// </summary>
      private void DequeueTest()
      {
         ArrayList list = new ArrayList();

         MsgData bmsg = new MsgData();
         bmsg.msgType = TestMsgType.OnDequeueTest;
         bmsg.TestFullPath = this.TestPath;
         bmsg.TestIndex = this.Index;
         bmsg.TestName = this.RealName;
         bmsg.TestPathInTree = TestPath;
         AddTestCaseDataToMsgDataIfApplicable(ref bmsg);          
         list.Add(bmsg);

         TestMessage msg = new TestMessage();
         msg.Message = this.TestPath;
         msg.NodeRID = this.Properties.NodeRID;
         msg.Object = list;
         msg.Result = TestResult.Passed;
         msg.TestIndex = Index;

         BaseTest.msgDelegate(TestMsgType.OnDequeueTest, msg);
      }

      /// <summary>
      /// Same identity stamping as AddTestCaseDataIfApplicable, but for queue entries. A test case
      /// also sets TestName to its case name, and the root supplies its own name as the case name.
      /// </summary>
      private void AddTestCaseDataToMsgDataIfApplicable(ref MsgData msg)
      {
         // The log XML is grouped by test case via the TestCase IDs.
         // So 'TestCase' nodes who don't set IDs will be grouped under
         // TestIndex 0 'Root' node.
         if (this is TestCaseTest)
         {
            msg.TestCaseID = ((TestCaseTest)this).TestCaseProperties.TestCaseID;
            msg.TestName = ((TestCaseTest)this).TestCaseProperties.TestCaseName;
            msg.TestCaseName = ((TestCaseTest)this).TestCaseProperties.TestCaseName;
            msg.BlockedCRNumber = ((TestCaseTest)this).TestCaseProperties.BlockedCRNumber;
         }
         else if (this is RootTest)
         {
            msg.TestCaseName = ((RootTest)this).name;
         }

         // The log generator creates 'TestCase' reference nodes for use as AutoML
         // metadata.
         if (this.parent is TestCaseTest)
         {
            msg.TestCaseRefID = ((TestCaseTest)parent).TestCaseProperties.TestCaseID;
         }
      }
      /// <summary>
      /// Pauses before a child when the child has an enabled breakpoint or a pause is already
      /// pending. This applies only to checked or indeterminate children, only for engineer or
      /// technician users, and never while the secondary queue runs. In a right-click run, the
      /// first child (index 0) never pauses.
      /// </summary>
      private void HandleBreakPoint(int index, BaseTest test)
      {
         if (GlobalStatus.SecondaryQueueRunning)
            return;
         if (test.Properties.BreakPoint == BreakPointTypes.Enable || GlobalStatus.Pause)
         {
            if (test.Properties.CheckStateTest == CheckState.Checked || test.Properties.CheckStateTest == CheckState.Indeterminate)
            {
               if (QSecurity.IsEngineer || QSecurity.IsTechnician)

               {
                  if (RuntimeAttributes.RightClickTest)
                  {
                     if (index != 0)
                     {
                        GlobalStatus.Pause = true;
                        SendBreakMsg(test);
                     }
                  }
                  else
                  {
                     GlobalStatus.Pause = true;
                     SendBreakMsg(test);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Reports the paused child with a Break result so that the UI can show where execution
      /// stopped.
      /// </summary>
      private void SendBreakMsg(BaseTest test)
      {
         try
         {
            ArrayList list = new ArrayList();

            MsgData bmsg = new MsgData();
            bmsg.msgType = TestMsgType.OnBreak;
            bmsg.TestFullPath = test.TestPath;
            bmsg.TestIndex = test.Index;
            list.Add(bmsg);

            TestMessage msg = new TestMessage();
            msg.Message = test.TestPath;
            msg.NodeRID = test.Properties.NodeRID;
            msg.Object = list;
            msg.Result = TestResult.Break;
            msg.TestIndex = test.Index;

            BaseTest.msgDelegate(TestMsgType.OnBreak, msg);
         }
         catch (Exception e) { TraceMessage.Write(this.ToString(), "SendBreakMsg" + e.Message, TraceMessageType.Exception); }

      }

      /// <summary>
      /// Adds each checked child with logging enabled to the comma-separated LOGGING_ENABLED
      /// variable: "" becomes "A", then "A,B". When debug messages are shown, the value becomes
      /// "All" instead.
      /// </summary>
      private void HandleLoggingCondition(int i, BaseTest test)
      {
         try
         {
            if (!QTM.WConfig.ShowDebugMessages && test.Properties.LoggingEnabled)
            {
               if ((test.Properties.CheckStateTest == CheckState.Checked) || (test.Properties.CheckStateTest == CheckState.Indeterminate))
               {
                  //Retriving all tests which enable logging
                  string sTestEnableLog = "";
                  QTMGlobalVariable.GetGlobalVariable("LOGGING_ENABLED", out sTestEnableLog);
                  if (String.IsNullOrEmpty(sTestEnableLog))
                  {
                     QTMGlobalVariable.SetGlobalVariable("LOGGING_ENABLED", test.Properties.TestName);
                  }
                  else
                  {
                     QTMGlobalVariable.SetGlobalVariable("LOGGING_ENABLED", sTestEnableLog + "," + test.Properties.TestName);
                  }
               }
            }
            if (QTM.WConfig.ShowDebugMessages)
            {
               QTMGlobalVariable.SetGlobalVariable("LOGGING_ENABLED", "All");
            }
         }
         catch (Exception e) { TraceMessage.Write(this.ToString(), "HandleLoggingCondition" + e.Message, TraceMessageType.Exception); }
      }

      /// <summary>
      /// Only folder children inherit this folder's stop-on-error and post-condition levels. A
      /// plain test's levels stay as Reset left them.
      /// </summary>
      private void SetFolderAttributes(BaseTest test)
      {
         if (test is FolderTest)
         {
            test.RuntimeAttributes.StopOnError = RuntimeAttributes.StopOnError;
            test.RuntimeAttributes.PostConditionAction = RuntimeAttributes.PostConditionAction;
            if (!test.RuntimeAttributes.Tool)
            {
               // This will not inherit the tool attribute
               test.RuntimeAttributes.Tool = RuntimeAttributes.Tool;
            }
         }
      }

      /// <summary>
      /// Runs one child end to end. The steps are: branch check, loop wrapping, input-parameter
      /// messages, StartTest, waiting for the test to finish, loop end, abort handling, and finally
      /// merging exception, failure and post-condition results into this folder.
      /// </summary>
      private void RunCurrentTest(ref bool bRet, ref BaseTest test, ref bool loopStartSent)
      {
         try
         {

            // CheckForLoops may replace the child with a wrapper folder, and the branch target has
            // to be matched against the real child before that happens.
            CheckForBranchOnError(test, runtimeAttributes); // Do Not Move, needed before checking is looping    

            test = CheckForLoops(test);

            // Send post scenario setup before tests begin
            loopStartSent = CheckForInputConditions(test, loopStartSent);

            DateTime startTime = DateTime.Now;
            int timeOutSeconds = test.Properties.TestTimeOut;
            bool abortAndContinue = false;

            // Holds a pending abort aside while the child starts and runs, then ORs it back after
            // the wait, so the abort is not lost.
            bool abortGuard = GlobalStatus.Abort; // quick fix: on next test don't stop
            GlobalStatus.Abort = false;

            // The non-short-circuit & makes StartTest run even when bRet is already false.
            bRet = bRet & test.StartTest();
            WaitForCurrRunningTestDone(test, ref startTime, timeOutSeconds, out abortAndContinue);
            GlobalStatus.Abort |= abortGuard;

            SendLoopEndMessage(loopStartSent);

            // A global abort ends every running test. AbortAndContinue, from a test timeout or
            // this folder's timer, fails only the current child and lets the run continue.
            if (GlobalStatus.Abort)
            {
               TreeAborted(test, false);
            }
            else if (abortAndContinue || AbortFolder)
            {
               TreeAborted(test, true);
            }

            // Exception is checked before failure, so an excepting child sets
            // folderProperties.Exception as well as propagating its levels.
            bRet = CheckForTestException(bRet, test);

            bRet = CheckForFailedTest(bRet, test);

            HandlePostConditionAction(test);

         }
         catch (Exception e)
         {
            // Flattens the exception into a message with the inner exception's text.
            // CheckToRunTest catches and logs it.
            throw new System.Exception(e.Message + "\nInner Exception:" + e.InnerException);
         }
      }

      /// <summary>
      /// IgnoreSession marks the whole session result. Any action other than None or Branch is
      /// raised onto this folder's runtime state, and the CanTestRun and loop checks of later
      /// siblings read it there.
      /// </summary>
      private void HandlePostConditionAction(BaseTest test)
      {
         if (test.RuntimeAttributes.PostConditionAction == PostConditionActions.IgnoreSession)
         {
            GlobalStatus.GlobalTestResult = TestResult.IgnoreSession;
         }

         if (test.RuntimeAttributes.PostConditionAction != PostConditionActions.None
            && test.RuntimeAttributes.PostConditionAction != PostConditionActions.Branch)
         {
            RuntimeAttributes.PostConditionAction = test.RuntimeAttributes.PostConditionAction;
         }
      }

      /// <summary>
      /// Waits while BaseTest.ListOfTestsRunning is not empty, polling every 30 ms and pumping
      /// events. The timeout is measured from startTime in seconds: with 10, the test is stopped
      /// once more than 10 s have passed. The wait ends on a global abort, on AbortAndContinue, or
      /// on the shared folder-abort flag.
      /// </summary>
      private static TimeSpan WaitForCurrRunningTestDone(BaseTest test, ref DateTime startTime, int timeOutSeconds, out bool abortAndContinue)
      {
         TimeSpan duration = new TimeSpan();

         abortAndContinue = false;
         while (!GlobalStatus.Abort && !abortAndContinue && !stAbortFolder && (BaseTest.ListOfTestsRunning.Count > 0))
         {
            System.Threading.Thread.Sleep(30);
            QTM.DoEvents();
            duration = DateTime.Now - startTime;
            if (timeOutSeconds > 0 && duration.TotalSeconds > (double)timeOutSeconds)
            {
               if (test.Properties.TimeOutAction == TimeOutActions.Abort)
               {
                  GlobalStatus.Abort = true;
               }
               else if ((test.Properties.TimeOutAction == TimeOutActions.AbortAndContinue))
               {
                  abortAndContinue = true;
                  test.RuntimeAttributes.Failed = true;
               }
               test.StopTest();
               string timedOut = test.Properties.TestName + " timed out at: " + DateTime.Now.ToString();
               DebugMessage.Write("Temp", timedOut, System.Diagnostics.TraceLevel.Error);
               TraceMessage.Write(test.ToString(), timedOut, TraceMessageType.Exception);
            }
         }

         // A folder abort fails the current child, even if the child finished normally.
         if (stAbortFolder)
         {
            test.RuntimeAttributes.Failed = true;
         }
         return duration;
      }

      /// <summary>
      /// Clears bRet on failure. The folder is marked failed only when messages are not being held,
      /// or when this folder's StopOnError is CompleteStopNoRetry, so held retries do not fail the
      /// parent early.
      /// </summary>
      private bool CheckForFailedTest(bool bRet, BaseTest test)
      {
         if (test.RuntimeAttributes.Failed)
         {
            bRet = false;
            if (!GlobalStatus.TestMsgHold || this.Properties.StopOnError == StopOnErrorTypes.CompleteStopNoRetry)
            {
               RuntimeAttributes.Failed = true;
               HandleRunTimeAttributes(test);
            }
         }
         return bRet;
      }

      /// <summary>
      /// Records the exception on both the folder's properties and its runtime attributes.
      /// StartTest then reports Exception for the folder.
      /// </summary>
      private bool CheckForTestException(bool bRet, BaseTest test)
      {
         if (test.RuntimeAttributes.Exception)
         {
            bRet = false;
            folderProperties.Exception = true;
            RuntimeAttributes.Exception = true;
            HandleRunTimeAttributes(test);
         }
         return bRet;
      }

      /// <summary>
      /// Reports an abort for the child if it is still in the running list. The child is looked up
      /// by its description name when set, otherwise by its test name. A hard abort records
      /// Exception and empties the whole running list; AbortAndContinue records Failed and removes
      /// only this entry. Every exception here is swallowed.
      /// </summary>
      private static void TreeAborted(BaseTest test, bool continueTestRun)
      {
         try
         {
            if (!test.RuntimeAttributes.Exception)
            {
               // The root's abort error code is applied unless the child already ended with an
               // exception.
               string errorCode = ((RootTest)((SubObjectBase)TTDUltraTreeView.TTDUltraRootNode).Tag).RootProperties.TestErrorCodeOnAbort;
               if (!string.IsNullOrEmpty(errorCode))
               {
                  QTMGlobalVariable.SetErrorCode(errorCode);
               }
            }          
            if (BaseTest.ListOfTestsRunning.Count > 0)
            {
               string sTestName = test.Properties.TestName;
               if (test.Properties.DescriptionName.Trim() != "")
               {
                  sTestName = test.Properties.DescriptionName.Trim();
               }
               if (BaseTest.ListOfTestsRunning.ContainsKey(sTestName))
               {
                  if (!continueTestRun)
                  {
                     GlobalStatus.GlobalTestResult = TestResult.Exception;
                  }
                  else
                  {
                     GlobalStatus.GlobalTestResult = TestResult.Failed;
                  }
                  test.Properties.DescriptionName = "";

                  TestMessage msg = new TestMessage();
                  msg.Message = test.Properties.TestName;
                  msg.NodeRID = test.Properties.NodeRID;
                  msg.Object = new System.Collections.ArrayList();
                  msg.Result = TestResult.Passed;
                  msg.TestIndex = test.Index;
                  string sSerial = "";
                  QTMGlobalVariable.GetGlobalVariable("SN", out sSerial);
                  msg.SerialNumber = sSerial;
                  if (!continueTestRun)
                  {
                     msg.Result = TestResult.Exception;
                  }
                  else
                  {
                     msg.Result = TestResult.Failed;
                  }
                  msg.TestIndex = test.Index;
                  msg.TestPathInTree = test.TestPath;

                  BaseTest.msgDelegate(TestMsgType.OnAbort, msg);
                  if (test is HiveTest)
                  {
                     test.StopTest();
                  }
                  if (continueTestRun)
                  {
                     BaseTest.ListOfTestsRunning.Remove(sTestName);
                  }
               }
            }

            if (!continueTestRun)
            {
               BaseTest.ListOfTestsRunning.Clear();
            }
         }
         catch { }
      }
      /// <summary>
      /// Closes the loop block opened by CheckForInputConditions, with an empty message.
      /// </summary>
      private static void SendLoopEndMessage(bool loopStartSent)
      {
         if (loopStartSent)
         {
            TestMessage msg = new TestMessage();
            msg.Message = "";
            msg.NodeRID = -1;
            msg.Object = null;
            msg.Result = TestResult.Passed;
            msg.TestIndex = "";
            if (msgDelegate != null)
            {
               msgDelegate(TestMsgType.OnLoopEnd, msg);
            }
         }
      }
      /// <summary>
      /// For a plain test, refreshes parameters from global variables and sends one OnLoopStart
      /// message per logged input parameter. The first message has bPartOfScenario false and the
      /// rest true: for inputs A and B, A gives false and B gives true. Returns true when any
      /// message was sent or one was already open.
      /// </summary>
      private static bool CheckForInputConditions(BaseTest test, bool loopStartSent)
      {
         if (!(test is FolderTest))
         {
            test.Properties.Parameters.UpdateFromGlobalVariables();
            ArrayList array = test.Properties.Parameters.GetInputLoggedParameter();
            bool descFlag = false;
            foreach (ParameterCls param in array)
            {
               QTMInterface.structLoopValues loopValue = new QTMInterface.structLoopValues();
               loopValue.sLoopName = param.Name;
               loopValue.sLoopValue = param.Value;
               loopValue.sDesc = "";
               loopValue.iRowIndex = 0;
               loopValue.ScenarioID = -1;
               loopValue.bPartOfScenario = descFlag;

               TestMessage msg = new TestMessage();
               msg.Message = test.TestPath;
               msg.NodeRID = test.Properties.NodeRID;
               msg.Object = loopValue;
               msg.Result = TestResult.Passed;
               msg.TestIndex = test.Index;

               if (msgDelegate != null)
               {
                  msgDelegate(TestMsgType.OnLoopStart, msg);
               }
               descFlag = true;

               loopStartSent = true;
            }
         }
         return loopStartSent;
      } 
      /// <summary>
      /// A plain test with scenarios is wrapped in a TempFolder that carries them and takes over
      /// the parent's runtime levels. A test that this TempFolder runs is returned unchanged, so
      /// it is not wrapped twice.
      /// </summary>
      private BaseTest CheckForLoops(BaseTest test)
      {
         if (!(test is FolderTest))
         {
            if (test.Properties.Scenarios != null)
            {
               // A test that is already running inside a TempFolder loop wrapper is returned as it
               // is.
               if (Properties.TestName == "TempFolder"
                  && (FolderProperties.FolderForTestLoop == true))
               {
                  return test;
               }
               else
               {
                  // if scenarios are set, wrap the test in a pseudofolder and set the scenarios on that folder
                  FolderTest folder = new FolderTest("TempFolder");
                  folder.FolderProperties.FolderForTestLoop = true;
                  folder.FolderProperties.RefreshLoopValuesAtLoopStart = test.Properties.RefreshLoopValuesAtLoopStart;
                  // The wrapper takes the test's own parent, so tree lookups from the wrapper
                  // resolve as if it stood in the test's place.
                  folder.Parent = test.Parent;
                  // The test keeps its Parent in the tree; only the temporary folder lists it.
                  folder.AddDummyTest(test);
                  folder.Properties.Scenarios = test.Properties.Scenarios;
                  folder.Properties.LinkNode = test.Properties.LinkNode;
                  folder.Properties.IsLinkActive = test.Properties.IsLinkActive;
                  test = folder;
                  // The wrapper takes this folder's levels, as SetFolderAttributes does for real
                  // folder children, because it replaces the test in CanTestRun and the scheduler.
                  test.RuntimeAttributes.StopOnError = RuntimeAttributes.StopOnError;
                  test.RuntimeAttributes.PostConditionAction = RuntimeAttributes.PostConditionAction;
                  if (!test.RuntimeAttributes.Tool)
                  {
                     // This will not inherit the tool attribute
                     test.RuntimeAttributes.Tool = RuntimeAttributes.Tool;
                  }
                  folder.RuntimeAttributes.RightClickTest = RuntimeAttributes.RightClickTest;
               }
            }
         }
         return test;
      }
      /// <summary>
      /// Sets the error code for a failed or excepting child. The child's own TestErrorCode comes
      /// first, then the root's abort code for exceptions, then the root's failure code. For a
      /// failure it also records the branch-on-error target and raises this folder's stop level.
      /// </summary>
      public void HandleRunTimeAttributes(BaseTest test)
      {

         if (test.RuntimeAttributes.Failed || test.RuntimeAttributes.Exception)
         {
            if (test.Properties.TestErrorCode.Length > 0)
            {
               QTMGlobalVariable.SetErrorCode(test.Properties.TestErrorCode);
            }
            else if (test.RuntimeAttributes.Exception)
            {
               string errorCode = ((RootTest)((SubObjectBase)TTDUltraTreeView.TTDUltraRootNode).Tag).RootProperties.TestErrorCodeOnAbort;
               if (!string.IsNullOrEmpty(errorCode))
               {
                  QTMGlobalVariable.SetErrorCode(errorCode);
               }
            }
            else if (test.RuntimeAttributes.Failed)
            {
               string errorCode = ((RootTest)((SubObjectBase)TTDUltraTreeView.TTDUltraRootNode).Tag).RootProperties.TestErrorCode;
               if (!string.IsNullOrEmpty(errorCode))
               {
                  QTMGlobalVariable.SetErrorCode(errorCode);
               }
            }
         }
        

         if (test.RuntimeAttributes.Failed)
         {
            if (test.Properties.BranchOnErrorIndex.Trim() != "")
            {
               GlobalStatus.BranchOnError = true;
               GlobalStatus.BranchOnTestIndex = test.Properties.BranchOnErrorIndex.Trim();
            }

            if (test.RuntimeAttributes.StopOnError == StopOnErrorTypes.IgnoreSession)
            {
               GlobalStatus.GlobalTestResult = TestResult.IgnoreSession;
            }

            // Force different StopOnError Levels
            if (test.RuntimeAttributes.StopOnError > RuntimeAttributes.StopOnError)
            {
               // Stop levels are compared by enum value, and the folder keeps the highest of its
               // current level, the child's level and its own configured level.
               RuntimeAttributes.StopOnError = test.RuntimeAttributes.StopOnError;
            }

            if (this.Properties.StopOnError > RuntimeAttributes.StopOnError)
            {
               RuntimeAttributes.StopOnError = this.Properties.StopOnError;
            }

            // Force this test to continue if a parent has ignore
            if (GlobalStatus.GlobalTestResult != TestResult.IgnoreSession)
            {
               if (GlobalStatus.StopOnFirstTestFailure && (runtimeAttributes.StopOnError != StopOnErrorTypes.IgnoreSession))
               {
                  RuntimeAttributes.StopOnError = StopOnErrorTypes.CompleteStop;
               }
            }
         }
      }

      /// <summary>
      /// Clears the pending branch-on-error on a stop or when a stop-on-error level is pending.
      /// Otherwise it clears it only when this child is the target, matched by current or original
      /// index, so the tests in between are skipped and the target runs.
      /// </summary>
      private void CheckForBranchOnError(BaseTest test, TestRuntimeAttributes folderAttributes)
      {
         if (GlobalStatus.Stop)
         {
            GlobalStatus.BranchOnError = false;
            GlobalStatus.BranchOnTestIndex = "";
         }

         else if (folderAttributes.StopOnError > 0)
         {
            GlobalStatus.BranchOnError = false;
            GlobalStatus.BranchOnTestIndex = "";
         }
         else
         {
            if (GlobalStatus.BranchOnError)
            {
               if (test.Index.Trim() == GlobalStatus.BranchOnTestIndex.Trim()
                  || test.OriginalIndex.Trim() == GlobalStatus.BranchOnTestIndex.Trim())
               {
                  GlobalStatus.BranchOnError = false;
                  GlobalStatus.BranchOnTestIndex = "";
               }
            }
         }
      }

      /// <summary>
      /// Binary deserialization restores only the node name. Children and properties are not part
      /// of this form.
      /// </summary>
      protected FolderTest(SerializationInfo info, StreamingContext context)
      {
         this.name = info.GetString("Name");
      }

      /// <summary>
      /// Writes the name only, matching the deserialization constructor.
      /// </summary>
      public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         info.AddValue("Name", this.name);
      }

      /// <summary>
      /// Rebuilds both directions of the loop links. It first removes this folder's index from
      /// every test it linked, then links each non-count condition's test to this folder and back.
      /// FindTest searches only this folder's subtree, so the linked tests must be descendants.
      /// </summary>
      public void UpdateLoopLinks()
      {
         TraceMessage.Write(this.ToString(), "UpdateLoopLinks " + this.Properties.TestName, TraceMessageType.Trace);
         try
        {
         // clear all links with parent folders
         foreach (string strIndex in this.Properties.LoopLinks)
         {
            BaseTest test = FindTest(strIndex);
            test.Properties.RemoveLoopLink(Index);
         }

         this.Properties.LoopLinks.Clear();
         if (folderProperties.Scenarios != null)
         {
            foreach (LoopCondition whileValue in FolderProperties.Scenarios.LoopConditions)
            {
               if (whileValue.LoopType != LoopTypes.BYCOUNT)
               {
                  this.Properties.AddLoopLink(whileValue.TestIndex);
                  BaseTest test = FindTest(whileValue.TestIndex);
                  test.Properties.AddLoopLink(Index);
               }
            }
         }
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "UpdateLoopLinks " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Post-order: nested folders are linked first. Each non-count condition whose test is found
      /// by name among the descendants gets its TestIndex filled and a two-way loop link. A failing
      /// condition is logged and the next one is tried.
      /// </summary>
      public void AddNonQTMLoopLinks()
      {
         foreach (BaseTest test in TestList)
         {
            if (test is FolderTest)
            {
               ((FolderTest)test).AddNonQTMLoopLinks();
            }
         }
         if (folderProperties.Scenarios != null)
         {
            foreach (LoopCondition whileValues in FolderProperties.Scenarios.LoopConditions)
            {
               try
               {
                  if (whileValues.LoopType != LoopTypes.BYCOUNT)
                  {
                     string strIndex = GetTestIndex(whileValues.TestName);

                     if (strIndex != null)
                     {
                        BaseTest test = FindTest(strIndex);
                        test.Properties.AddLoopLink(Index);
                        this.Properties.AddLoopLink(strIndex);
                        whileValues.TestIndex = strIndex;
                     }
                  }
               }
               catch (Exception ex)
               {
                  TraceMessage.Write(this.ToString(), "AddNonQTMLoopLinks " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
               }
            }
         }
      }

      /// <summary>
      /// Finds an index by exact, case-sensitive TestName, unlike FindTestFromTestName, which
      /// ignores case. The search is pre-order and the first match wins. Returns null when there is
      /// no match.
      /// </summary>
      private string GetTestIndex(string tName)
      {
         string retIndex = null;
         try
         {
            foreach (BaseTest test in TestList)
            {
               if (test.Properties.TestName == tName)
               {
                  retIndex = test.Index;
                  break;
               }

               if (test is FolderTest)
               {
                  FolderTest sFolder = (FolderTest)test;

                  string tIndex = sFolder.GetTestIndex(tName);
                  if(tIndex != null)
                  {
                     retIndex = tIndex;
                     break;
                  }

               }
            } // end foreach

         }
         catch (Exception ex)
            {
               TraceMessage.Write(this.ToString(), "GetTestIndex " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
            }
         return retIndex;
      }

      /// <summary>
      /// Drops this folder's link to the child and every loop condition on it. Conditions are
      /// gathered first and removed afterwards, because removing while enumerating an ArrayList
      /// throws. A folder with no conditions left loses its scenarios.
      /// </summary>
      public void RemoveLoopTests(string strChildIndex)
      {
         TraceMessage.Write(this.ToString(), "RemoveLoopTests " + this.Properties.TestName, TraceMessageType.Trace);
         try
         {
            this.Properties.RemoveLoopLink(strChildIndex);
            if (folderProperties.Scenarios != null)
            {
               ArrayList list = new ArrayList();

               foreach (LoopCondition whileValues in FolderProperties.Scenarios.LoopConditions)
               {
                  if (whileValues.TestIndex == strChildIndex)
                  {
                     list.Add(whileValues);
                  }
               }

               foreach (LoopCondition whileValues in list)
               {
                  FolderProperties.Scenarios.LoopConditions.Remove(whileValues);
               }

               if (FolderProperties.Scenarios.LoopConditions.Count == 0)
               {
                  FolderProperties.Scenarios = null;
               }
            }
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "RemoveLoopTests " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Passes the link removal to every child and does not change this folder's own links.
      /// </summary>
      public override void RemoveLoopLinkTest(string strIndex)
      {
         try
         {
            foreach (BaseTest test in TestList)
            {
               TraceMessage.Write(this.ToString(), "RemoveLoopLinkTests " + test.Properties.TestName, TraceMessageType.Trace);
               test.RemoveLoopLinkTest(strIndex);
            }
         }
         catch (Exception ex)
         {
            TraceMessage.Write(this.ToString(), "RemoveLoopLinkTests " + this.Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Refreshes each loop condition and resizes the scenario rows to the largest value count,
      /// with a minimum of 1. Then it refreshes the children, stopping at the first failure.
      /// </summary>
      public override bool UpdateLoopValues()
      {
         bool bRet = true;
         try
         {
            if (FolderProperties.Scenarios != null)
            {
               int iMax = 1;

               foreach (LoopCondition loopVal in FolderProperties.Scenarios.LoopConditions)
               {
                  string message = "";
                  if (!loopVal.UpdateLoopValues(out message))
                  {
                     // The warning is shown during a run, or when warnings are not suppressed.
                     // Either way, the first failing condition stops the refresh.
                     if (GlobalStatus.TestRunning || !FolderProperties.Scenarios.SuppressWarnings)
                     {
                        AppMessageDialog.Show("Loop values could not be updated for Folder: " + Properties.TestName + "\n" + message, "IXDANOR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Warning);
                     }
                     bRet = false;
                     break;
                  }
                  else
                  {
                     if(loopVal.LoopValues.Count > iMax)
                     {
                        iMax = loopVal.LoopValues.Count;
                     }
                  }
               }

          
                  // check if the Count is different for the checks
                  int iMinSize = FolderProperties.Scenarios.DontRunCondition.Count;
                  int iMaxSize = iMax;
                  //
                  // Add The extra settings automatically
                  // check for counts
                  if (iMaxSize != iMinSize)
                  {
                     //copy
                     ArrayList tempCheck = (ArrayList)FolderProperties.Scenarios.ConditionCheck.Clone();
                     ArrayList tempDontRun = (ArrayList)FolderProperties.Scenarios.DontRunCondition.Clone();
                     ArrayList tempDesc = (ArrayList)FolderProperties.Scenarios.Descriptions.Clone();

                     FolderProperties.Scenarios.ConditionCheck = new ArrayList();
                     FolderProperties.Scenarios.DontRunCondition = new ArrayList();
                     FolderProperties.Scenarios.Descriptions = new ArrayList();

                     // copy back if < old value
                     //  set value to true if > old value
                     for (int i = 0; i < iMaxSize; i++)
                     {
                        if (i < iMinSize)
                        {
                           FolderProperties.Scenarios.ConditionCheck.Add(tempCheck[i]);
                           FolderProperties.Scenarios.DontRunCondition.Add(tempDontRun[i]);
                           FolderProperties.Scenarios.Descriptions.Add(tempDesc[i]);
                        }
                        else
                        {
                           FolderProperties.Scenarios.ConditionCheck.Add(true);
                           FolderProperties.Scenarios.DontRunCondition.Add("");
                           FolderProperties.Scenarios.Descriptions.Add("");
                        }
                     }

                  }
                  FolderProperties.Scenarios.ClearBottomEmptyRows();
               

               if (!bRet)
               {
                  return bRet;
               }
            }

            // check if any folders underneath
            // test may be in a folder that doesn't have looping
            foreach (BaseTest test in TestList)
            {
               if (test is FolderTest)
               {
                  bRet = ((FolderTest)test).UpdateLoopValues();
                  if (!bRet) { break; }
               }
               else
               {
                  bRet = test.UpdateLoopValues();
                  if (!bRet) { break; }
               }
            }
         }
         catch (Exception e) { TraceMessage.Write(this.ToString(), "UpdateLoopValues " + this.Properties.TestName + " " + e.Message, TraceMessageType.Exception); }
         return bRet;
      }

      public override void Display(int indent)
      {

      }

      /// <summary>
      /// Returns a list with all descendant `FolderTest`s present in the folder.
      /// </summary>
      public List<FolderTest> GetAllFolderTests()
      {
         // Pre-order list of every descendant folder: each folder is followed directly by its own
         // descendants, and plain tests are skipped. The list does not include this folder.
         var res = new List<FolderTest>();
         foreach (object child in arrayTests)
         {
            if (child is FolderTest)
            {
               res.Add(child as FolderTest);
               res.AddRange(((FolderTest)child).GetAllFolderTests());
            }
         }
         return res;
      }
   }
}
