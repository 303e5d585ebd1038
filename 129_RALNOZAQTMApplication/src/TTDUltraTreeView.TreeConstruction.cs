/*
 * Builds and rebuilds the plug-in's two trees: the test tree, whose nodes hold test objects in
 * their Tag, and the registry tree of targets and their test containers. InitTree loads the
 * docking layout, calls InitTestTree and then InitRegistryTree, and wires the child views' events.
 * LoadTrees later repopulates both trees from Root and QTM.theRegistry through ConstructTTDTree
 * and ConstructRegistryTree. AddNewNode turns a dropped or created node's Tag into a concrete test
 * and picks where it goes, keeping a cleanup folder last. TestNodesColl maps a test's Index to its
 * tree node and is filled as nodes are built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using System.Collections;
using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QTMApplication.Registry;
using DefaultableBoolean = Infragistics.Win.DefaultableBoolean;
namespace RALNOZA.QTMApplication
{
	public partial class TTDUltraTreeView:TTDPlugIn
	{
		/// <summary>
		/// Resets the test tree to a new RootTest with one checked "StartUp" folder, and clears the
		/// copy buffer, the selection views and the tree info.
		/// </summary>
		public void InitTestTree()
		{
			TraceMessage.Write(ToString(), "InitTestTree", TraceMessageType.Trace);
			try
			{
				// Stays true for the whole reset; the finally block clears it even if a step
				// throws.
				bLoadingTree = true;

				//If previous tree exists -- cleanup handlers
				if(ultraTreeTTDView.Nodes.Count > 0)
				{
					// Unhooks the old root's tree-type handler before the nodes are cleared, so
					// the discarded RootTest no longer calls RootProperties_OnTreeTypeChanged on
					// this view.
					if(ultraTreeTTDView.Nodes[0].Tag is RootTest)
					{
						RootTestProperties tstProp = (ultraTreeTTDView.Nodes[0].Tag as RootTest).RootProperties;
						tstProp.OnTreeTypeChanged -=new RootTestProperties.TreeTypeChangedEvent(RootProperties_OnTreeTypeChanged);
					}
				}

				TreeDisplayName = "";

				ultraTreeTTDView.Nodes.Clear();
			
				TTDUltraRootNode = ultraTreeTTDView.Nodes.Add(ROOT);
				Root = new RootTest(ROOT);
				TestNodesColl.Add(Root.Index, TTDUltraRootNode);
				TTDUltraRootNode.Tag = Root;
				TTDUltraRootNode.Override.NodeAppearance.Image = 17;
				TTDUltraRootNode.Override.ExpandedNodeAppearance.Image = 17;
				TTDUltraRootNode.Override.NodeStyle = NodeStyle.Standard;
				TTDUltraRootNode.Key = ""; 
				TTDUltraRootNode.CheckedState = System.Windows.Forms.CheckState.Checked;
			
				// The Tag is the FOLDER marker string; AddNewNode sees a string tag and replaces
				// it with a FolderTest named after the node text.
				UltraTreeNode newNode = new UltraTreeNode("", "StartUp");
		 
				newNode.Tag = FOLDER;
				newNode.Override.NodeStyle = NodeStyle.Standard;
				newNode.Override.NodeAppearance.Image = 2;
				newNode.Override.ExpandedNodeAppearance.Image = 6;
				newNode.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
				newNode.CheckedState = System.Windows.Forms.CheckState.Checked;
				newNode.Expanded = true; 
				// For an empty root both branches in AddNewNode give index 0: expanded with
				// Position.Last sets nIndex to 0, and collapsed uses Nodes.Count, which is 0.
				if(!AddNewNode(TTDUltraRootNode, newNode, Position.Last))
				{
					AppMessageDialog.Show("ERROR: Cannot Add a new node.","QSPR - Message Center",MessageBoxButtons.OK, MessageBoxIcon.Error,DialogResult.OK , MessageDialogType.Error);
				}
				TTDUltraRootNode.Expanded = true;
				TestNodesColl.Clear();
				XmlTreeName = "";
				RefreshTreeViewList(TTDUltraRootNode.Nodes);
				TreeChanged = false;
				CopiedNodes = null;
				TTDUltraRootNode.Selected = true;
				propView.CurrentNode = (BaseTest) TTDUltraRootNode.Tag;
				ttdParamView1.Parameters= null;
					  	
				// ApplyParameterLogging reads GlobalIncludeList and GlobalExcludeList from
				// whichever TTInfo is current, so tests added after this point use the new
				// object's lists.
				TTInfo = new TestTreeInfo();

				GlobalStatus.StopOnFirstTestFailure = false;
				GlobalStatus.PauseOnTestFailure = false; 
				// When configured, global variables are replaced by an empty Hashtable. The
				// SearchString self-assignment can only have an effect through the property's
				// setter.
				if (QTM.WConfig.ResetGlobalVariables)
				{
					RALNOZA.GlobalVariableManager.QTMGlobalVariable.GVariables = new System.Collections.Hashtable();
					QTM.WConfig.SearchString = QTM.WConfig.SearchString;
				}
			}
			catch(Exception ex)
			{
				// Errors are only traced, so a failure midway can leave the tree partly reset.
				TraceMessage.Write(ToString(), "InitTestTree " + ex.Message, TraceMessageType.Exception);
			}
			finally
			{
				bLoadingTree = false;
			}
			
		}

		/// <summary>
		/// Adds the REGISTRY root node and registers a THISPC target in QTM.theRegistry. The object
		/// returned by Add is cast to QTMThisPCTarget and stored as the child node's Tag.
		/// </summary>
		public void InitRegistryTree()
		{
			RegistryUltraRootNode = ultraTreeRegistry.Nodes.Add(REGISTRY); 
		
			RegistryUltraRootNode.Override.NodeAppearance.Image = 4;
			RegistryUltraRootNode.Key = REGISTRY;
			RegistryUltraRootNode.Tag = REGISTRY;

			RegistryUltraRootNode.Expanded = true;
			if(RegistryUltraRootNode != null)
				RegistryUltraRootNode.Selected = true;
			QTMThisPCTarget t = (QTMThisPCTarget) QTM.theRegistry.Add(THISPC, QTMTargetType.ThisPC);
			UltraTreeNode node = RegistryUltraRootNode.Nodes.Add(THISPC, THISPC);
			node.Tag = t;
			node.Override.NodeAppearance.Image = 0;
		
		}

		/// <summary>
		/// The order matters: InitTestTree creates TTDUltraRootNode and InitRegistryTree creates
		/// RegistryUltraRootNode, which LoadTrees later clears and refills. Handlers are attached
		/// with +=, so each further call to InitTree attaches them again.
		/// </summary>
		public void InitTree()
		{
			TraceMessage.Write(ToString(), "InitTree", TraceMessageType.Trace);

			try
			{
				LoadTreeDockConfiguration(DOCKING_TTD_CONFIG_FNAME, true);

				// FullPath joins node texts with this separator, and ConstructTTDTree builds
				// TestPath from FullPath.
				ultraTreeTTDView.PathSeparator = ".";

				InitTestTree();
				InitRegistryTree();
				
				CopiedNodes = null;
				TreeChanged = false;
				propView.PropertyChangedDel = new OnPropChangedDelegate(OnPropChanged);
				ttdParamView1.OnParameterChanged += new TTDParamView.ParameterChangedDelegate(ParameterChangedHandler);
				ttdParamView1.OnDataLoggingChanged += new TTDParamView.DataLoggingChangedDelegate(ttdParamView1_OnDataLoggingChanged);
				ttdParamView1.OnRegistrationChanged += new TTDParamView.RegistrationChangedDelegate(ttdParamView1_OnRegistrationChanged);
				ttdLoopView1.OnLoopSelectionChanged += new TTDLoopView.LoopSelectionChangedDelegate(ttdLoopView1_OnLoopSelectionChanged);
				ttdLoopView1.ShowLoopSetupEvent += new TTDLoopView.ShowLoopSetupDelegate(ttdLoopView1_ShowLoopSetupEvent);
				ttdNotes.OnNotesChanged += new TTDNotes.OnNotesChangedDelegate(ttdNotes_OnNotesChanged);
			}
			catch(Exception ex)
			{
				TraceMessage.Write(ToString(), "InitTree " + ex.Message, TraceMessageType.Exception);
			}
		}

        /// <summary>
        /// Shows or hides the four test-case commands together. "Manual Test Results" is hidden
        /// whatever show is.
        /// </summary>
        public void ShowTestCaseMenuCommands(bool show)
        {
            ShowToolbarCommandIfExists("Update Test Cases", show);
            ShowToolbarCommandIfExists("Revert Test Case", show);
            ShowToolbarCommandIfExists("Create Test Case", show);
            ShowToolbarCommandIfExists("Refresh Test Case", show);
            ShowToolbarCommandIfExists("Manual Test Results", false);
        }

        /// <summary>
        /// IndexOf returns -1 for a tool that isn't registered; the check keeps the indexer from
        /// being used with a missing key.
        /// </summary>
        private void ShowToolbarCommandIfExists(string name, bool show)
        {
            if (ultraToolbarsManager1.Tools.IndexOf(name) != -1)
            {
                ultraToolbarsManager1.Tools[name].SharedProps.Visible = show;
            }
        }

		/// <summary>
		/// Rebuilds both trees from the current state. Root must already hold a RootTest, because
		/// the cast fails on anything else. BeginUpdate and EndUpdate group the root setup and the
		/// recursive build into one repaint.
		/// </summary>
		public void LoadTrees()
		{
			TraceMessage.Write(ToString(), "LoadTrees", TraceMessageType.Trace);
			try
			{
				RootTest tTest = (RootTest) Root;
				TTDUltraRootNode.Nodes.Clear();
			
				ultraTreeTTDView.BeginUpdate();
				TTDUltraRootNode.Text = tTest.Properties.TestName;
				TTDUltraRootNode.Tag = tTest;
				TTDUltraRootNode.CheckedState = tTest.Properties.CheckStateTest;
				TTDUltraRootNode.Override.NodeAppearance.Image = 17;
				TTDUltraRootNode.Override.ExpandedNodeAppearance.Image = 17;
				TTDUltraRootNode.Override.NodeStyle = NodeStyle.Standard;
				TTDUltraRootNode.Override.LabelEdit = DefaultableBoolean.True;
				TTDUltraRootNode.Override.SelectionType = SelectType.Single;
				ConstructTTDTree(TTDUltraRootNode, tTest);
				ultraTreeTTDView.EndUpdate();

				TTDUltraRootNode.Selected = true;
				propView.CurrentNode =  (BaseTest) TTDUltraRootNode.Tag;
				ttdParamView1.Parameters = null;
				// The registry node keeps its object; only its children are dropped and rebuilt
				// from QTM.theRegistry.
				RegistryUltraRootNode.Nodes.Clear();
				ConstructRegistryTree(RegistryUltraRootNode, QTM.theRegistry);
			}
			catch(Exception ex)
			{
				TraceMessage.Write(ToString(), "LoadTrees " +ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Works in two stages: first it makes NewNode.Tag a BaseTest, then it chooses the parent
		/// and index. Returns true once the node is inserted, and false if a sibling position is
		/// refused or anything throws. isTestStep decides whether a folder or a test case accepts
		/// the node as a child.
		/// </summary>
		public bool AddNewNode(UltraTreeNode ParentNode, UltraTreeNode NewNode, Position insertPosition, bool isTestStep = false)
		{
			TraceMessage.Write(ToString(), "AddNewNode", TraceMessageType.Trace);
			try
			{
				bool bDone = false;
				bool bInsert = false;
				int nIndex = 0;

				
				
				// A BaseTest tag, such as a moved or pasted node, is kept as it is. Registry drags
				// are marked by bDragFromRegistry.
				if(NewNode.Tag is BaseTest)
				{
					bDragFromRegistry = false;
				}
                else if (NewNode.Tag is string)
				{
					bDragFromRegistry = false;
					// A string tag is a marker. FOLDER makes a checked FolderTest;
					// "TESTCASEFOLDER" makes a checked TestCaseTest with the test case image.
					switch (NewNode.Tag.ToString())
					{
						case FOLDER:
							NewNode.Tag = new FolderTest(NewNode.Text);
							((FolderTest) NewNode.Tag).Properties.CheckStateTest = CheckState.Checked;
							break;
                        case "TESTCASEFOLDER":
				            NewNode.Tag = new TestCaseTest(NewNode.Text);
							((TestCaseTest) NewNode.Tag).Properties.CheckStateTest = CheckState.Checked;
                            NewNode.Override.NodeAppearance.Image = TEST_CASE_IMAGE;
							break;
						
						default: break;
					}
				}
				else
				{
					// Any other tag is handled as a registry QTMTest. Its container is looked up
					// by test name and target, and the container type picks the concrete test
					// class.
					bDragFromRegistry = true;
					NewNode.CheckedState = CheckState.Checked;

					QTMTest rTest = (QTMTest) NewNode.Tag;
					QTMTestContainer TestContainer = new QTMTestContainer();
					
					QTM.theRegistry.GetContainerForTest(rTest.Name, rTest.TargetName, out TestContainer);
					QTMTestTypes ttype = (TestContainer).ContainerType;

					switch(ttype)
					{
						case QTMTestTypes.CTSTest:
							// DLLName is the last '\\'-separated part of the container name; for
							// example "C:\\tests\\a.dll" gives "a.dll". The CTS and Hive tests are
							// named from the node text, while the later cases use rTest.Name.
							string[] strArray1 = ((TestContainer).Name).Split(new char[] {'\\'});

							CTSTest cTest = new CTSTest( NewNode.Text, TestContainer.TargetName);
							(cTest).CTSProperties.DLLName = strArray1[strArray1.Length -1];
							
							NewNode.Tag = cTest;
							ApplyParameterLogging(cTest);
							break;
						case QTMTestTypes.HiveTest:
							string[] strArray2 = ((TestContainer).Name).Split(new char[] {'\\'});
							
							HiveTest hTest = new HiveTest( NewNode.Text, TestContainer.TargetName);
							(hTest).HiveProperties.DLLName = strArray2[strArray2.Length -1];
							NewNode.Tag = hTest;
							ApplyParameterLogging(hTest);
							break;
						case QTMTestTypes.ScriptTest:
							ScriptTest sTest = new ScriptTest(rTest.Name, TestContainer.TargetName);
							NewNode.Tag = sTest;
							ApplyParameterLogging(sTest);
							break;
						case QTMTestTypes.LabVIEWTest:
							LabVIEWTest lTest = new LabVIEWTest(rTest.Name, TestContainer.TargetName);
							NewNode.Tag = lTest;
							ApplyParameterLogging(lTest);
							break;
						case QTMTestTypes.DotNetTest:
							DotNetTest dTest = new DotNetTest(rTest.Name, TestContainer.TargetName);
							// The node text is replaced with the name the new test reports.
							NewNode.Text = dTest.Properties.TestName;
							NewNode.Tag = dTest;
							// The container name is used as a file path: MinDllVersion comes from
							// the file's version resource and DllName from its file name.
							System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(TestContainer.Name);
							dTest.DotNetProperties.MinDllVersion = myFileVersionInfo.FileVersion;
							dTest.DotNetProperties.DllName = System.IO.Path.GetFileName(myFileVersionInfo.FileName); 
							ApplyParameterLogging(dTest);
							break;
                        case QTMTestTypes.DotNetTestEx:
						    DotNetTestEx dTestEx = new DotNetTestEx(rTest.Name, TestContainer.TargetName);
							NewNode.Text = dTestEx.Properties.TestName;
							NewNode.Tag = dTestEx;
							ApplyParameterLogging(dTestEx);
							break;
						
						default: break;
					}
					// A test made from the library takes its parameters from it.
					((BaseTest)NewNode.Tag).Properties.Parameters = QTM.theRegistry.GetParameters((BaseTest)NewNode.Tag);
					// Logging is applied again because the line above replaced the parameter set
					// that the per-case calls had already marked.
					ApplyParameterLogging((BaseTest)NewNode.Tag);
				}


				// In a test plan tree a test that may not be added only raises this warning; the
				// node is still inserted below.
				if(Root.RootProperties.TreeType == TreeTypes.TestPlan && 
					!((BaseTest)NewNode.Tag).Properties.CanAddToTestPlan && !CanAddToTestPlan(ParentNode, NewNode))
				{
                    AppMessageDialog.Show("Warning: This test is not set to add into a testplan. It should be put into a testcase.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
				}

				// Under the root, Position.First gives the end index and any other position gives
				// 0. For example, with 3 expanded children First gives 3 and Last gives 0. A
				// collapsed root always appends at Count.
				if(ParentNode == TTDUltraRootNode)
				{
					if(ParentNode.Expanded)
					{
						if(insertPosition == Position.First)
						{
							nIndex = ParentNode.Nodes.Count;
							bDone = true;
						}
						else 
						{
							nIndex = 0;
							bDone = true;
						}
					}
					else
					{		
						nIndex = ParentNode.Nodes.Count;
						bDone = true;
					}
				}
                else if (ParentNode.Tag.GetType() == typeof(FolderTest) && !isTestStep || 
                        (ParentNode.Tag.GetType() == typeof(TestCaseTest) && (isTestStep || (ParentNode.Tag as TestCaseTest).TestList.Count == 0)))
				{
					// Reached when the parent's exact type is FolderTest and the node is not a
					// test step, or when the parent is a TestCaseTest and the node is a step or
					// the case has no tests yet (&& binds before ||). An expanded parent, or one
					// with no children, takes the node inside it.
					if(ParentNode.Expanded || ParentNode.Nodes.Count == 0)
					{
						if(insertPosition == Position.First)
						{
							nIndex = ParentNode.Nodes.Count;
							bDone = true;
						}
						else if(insertPosition == Position.Last)
						{
							nIndex = 0;
							bDone = true;
						}
						else 
						{
							// Next or previous sibling beside a top-level folder would put a non-folder
							// directly under the root, so it is refused.
							if(ParentNode.Parent == TTDUltraRootNode && !(NewNode.Tag is FolderTest))
							{
								return false;	
							}
							else if (insertPosition == Position.NextSibling)
							{
								// Sibling positions insert into the parent's own parent. For a
								// folder at index 2, NextSibling gives 3 and PreviousSibling gives
								// 2.
								nIndex = ParentNode.Index +1;
								bInsert = true;	
							}
							else if (insertPosition == Position.PreviousSibling)
							{
								nIndex = ParentNode.Index;
								bInsert = true;	
							}
						}

					}
					else if(ParentNode.Parent.Tag is RootTest && !(NewNode.Tag is FolderTest))
					{
						// A collapsed top-level folder receiving a non-folder refuses sibling
						// positions, because those would place the node directly under the root.
						// Any other position puts the node first inside the folder.
						if(insertPosition == Position.NextSibling || insertPosition == Position.PreviousSibling)
						{
							return false;
						}
						nIndex = 0;
						bDone = true;
					}

					else if (insertPosition == Position.NextSibling)
					{
						nIndex = ParentNode.Index +1;
						bInsert = true;	
					}
					else if (insertPosition == Position.PreviousSibling)
					{
						nIndex = ParentNode.Index;
						bInsert = true;	
					}
					else
					{
						// A collapsed folder given First or Last gets the node as its next
						// sibling. ParentNode moves up one level so that the bDone path, with its
						// cleanup check, does the insert.
						nIndex = ParentNode.Index +1;
						ParentNode = ParentNode.Parent;
						bDone = true;
					}
				}
				else
				{
					// The parent doesn't accept children here, so every position becomes a sibling
					// placement. First and Last both put the node right after the target.
					if (insertPosition == Position.NextSibling)
					{
						nIndex = ParentNode.Index +1;
						bInsert = true;	
					}
					else if (insertPosition == Position.PreviousSibling)
					{
						nIndex = ParentNode.Index;
						bInsert = true;	
					}
					else
					{
						nIndex = ParentNode.Index +1;
						ParentNode = ParentNode.Parent;
						bDone = true;
					}
				}

				if(bDone)
				{
					// Keep the CleanUp folder last
					if (nIndex > 0)
					{
						UltraTreeNode previousNode = ParentNode.Nodes[nIndex - 1];
						if (nIndex  > 0 && previousNode.Tag is FolderTest && 
							((FolderTest)previousNode.Tag).FolderProperties.IsCleanupFolder)
						{
							--nIndex;
						}
					}
					
					ParentNode.Nodes.Insert(nIndex, NewNode);
				}
				else if(bInsert)
				{
										ParentNode.Parent.Nodes.Insert(nIndex, NewNode);
				}
				else
					ParentNode.Nodes.Add(NewNode);
				// Set on every successful insert.
				GlobalStatus.RegistrationStatus.TreeChanged = true;
				return true;
				
			}
			catch(System.Exception ex)
			{
				TraceMessage.Write(ToString(), "AddNewNode " + ex.Message, TraceMessageType.Exception);
			}
			return false;
		}

        /// <summary>
        /// Tag must be a BaseTest. Returns true for a test that belongs to a test case; a test case
        /// node itself always gives false.
        /// </summary>
        private static bool IsNodeInsideTestCase(UltraTreeNode node)
        {
            // Guaranteed to not be a test case node.
            if (node.Tag is TestCaseTest)
                return false;

            var testNode = node.Tag as BaseTest;
            return testNode.TestCase != null;
        }

        /// <summary>
        /// True when the node's test belongs to a test case whose status is anything other than
        /// Saved. Unlike IsNodeInsideTestCase, it doesn't exclude test case nodes.
        /// </summary>
        private static bool IsNodeApprovedTestCase(UltraTreeNode node)
        {
            var testNode = node.Tag as BaseTest;
            return testNode.TestCase != null && testNode.TestCase.TestCaseProperties.Status != ApprovalStates.Saved;
        }

		/// <summary>
		/// The checks run in order, and the first match decides. A test case is always allowed, and
		/// anything else under a test case is refused, folders included. Folders are allowed, and a
		/// DotNetTest is allowed if it is marked addable, setup or teardown. Everything else is
		/// refused. AddNewNode uses the result only to decide whether to warn.
		/// </summary>
		private static bool CanAddToTestPlan(UltraTreeNode ParentNode, UltraTreeNode NewNode)
		{
			if(NewNode.Tag is TestCaseTest)
				return true;
			else if (ParentNode.Tag is TestCaseTest)
				return false;
			else if(NewNode.Tag is FolderTest)
				return true;
			else if ((NewNode.Tag is DotNetTest )&&
                ((NewNode.Tag as DotNetTest).DotNetProperties.CanAddToTestPlan))
                    return true;
            else if ((NewNode.Tag is DotNetTest) &&
                ((NewNode.Tag as DotNetTest).DotNetProperties.IsSetupTestStep))
                    return true;
            else if ((NewNode.Tag is DotNetTest) &&
                ((NewNode.Tag as DotNetTest).DotNetProperties.IsTearDownTestStep))
                return true;

			return false;
		}

		/// <summary>
		/// The exclude pass runs second, so for a name in both lists the last call made is
		/// DataLogging(name, false).
		/// </summary>
		private void ApplyParameterLogging(BaseTest tTest)
		{
			foreach (string ParameterName in TTInfo.GlobalIncludeList)
			{
				tTest.Properties.Parameters.DataLogging(ParameterName, true);
			}

			foreach (string ParameterName in TTInfo.GlobalExcludeList)
			{
				tTest.Properties.Parameters.DataLogging(ParameterName, false);
			}
		}

		/// <summary>
		/// An empty registry gets a single "ThisPC" target, which is both added to it and shown.
		/// Otherwise each target gets a node whose icon follows its type and connection; any
		/// non-ThisPC target is cast to QTMEmbeddedTarget. Each container gets a child node.
		/// </summary>
		private void ConstructRegistryTree(UltraTreeNode Parent, QTMRegistry Reg)
		{
			TraceMessage.Write(ToString(), "ConstructRegistryTree", TraceMessageType.Trace);
			try
			{	
				if(Reg.Targets.Count == 0)
				{
					UltraTreeNode nodeLocal = new UltraTreeNode();
					QTMTarget Target = QTM.theRegistry.Add("ThisPC", QTMTargetType.ThisPC);
					nodeLocal.Text = Target.Name;
					nodeLocal.Tag  = Target ;
					nodeLocal.Key = Target.Name;
					nodeLocal.Override.NodeAppearance.Image = 0;
					Parent.Nodes.Add( nodeLocal);
				}
				else
				{
					foreach (QTMTarget target in Reg.Targets.Values)
					{
						UltraTreeNode nodeTarget = new UltraTreeNode();
						nodeTarget.Text = target.Name;
						nodeTarget.Tag = target;
						nodeTarget.Key=target.Name;
						if (target.TargetType == QTMTargetType.ThisPC)  
						{
							nodeTarget.Override.NodeAppearance.Image = 0;
						}
						else if(((QTMEmbeddedTarget) target).Connected)
						{
							nodeTarget.Override.NodeAppearance.Image = 7;
						}
						else
						{
							nodeTarget.Override.NodeAppearance.Image = 8;
						}
						// If a node with the trimmed target name already exists, that node
						// receives the containers and the node built above is dropped.
						if(!Parent.Nodes.Exists(target.Name.Trim()))
						{
							Parent.Nodes.Add(nodeTarget);
						}
						else
							nodeTarget = Parent.Nodes[target.Name.Trim()];

						foreach (QTMTestContainer testContainer in target.HashContainers.Values)
						{
							UltraTreeNode nodeTest = new UltraTreeNode();
							nodeTest.Text = testContainer.Name;
							nodeTest.Tag = testContainer;
							// The container key is the target name joined directly to the
							// container name, for example "T1" and "c.dll" give "T1c.dll".
							nodeTest.Key=target.Name  + testContainer.Name ;
							if( testContainer.Loaded)
							{
								nodeTest.Override.NodeAppearance.ForeColor = Color.Black;
								nodeTest.Override.NodeAppearance.Image = 10;
							}
							else
							{
								// Unloaded containers are shown in red, and DotNetTestEx
								// containers are also underlined.
								nodeTest.Override.NodeAppearance.ForeColor = Color.Red;
								nodeTest.Override.NodeAppearance.Image = 11;

                                var tc = (QTMTestContainer)nodeTest.Tag;
                                if (tc.ContainerType == QTMTestTypes.DotNetTestEx)
                                {
                                    nodeTest.Override.NodeAppearance.FontData.Underline = DefaultableBoolean.True; 
                                }
                                else
                                {
                                    nodeTest.Override.NodeAppearance.FontData.Underline = DefaultableBoolean.False;
                                }
                            }

							nodeTarget.Nodes.Add(nodeTest);
							AddTestNodesToRegistryTree(testContainer, nodeTest);

							// The target's expanded state is applied only inside the container
							// loop, so a target with no containers keeps the node's default.
							if (target.Expanded)
							{
								nodeTarget.Expanded = true;
							}
							else
								nodeTarget.Expanded = false;
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(ToString(), "ConstructRegistryTree " + ex.Message, TraceMessageType.Exception);
			}
			
		}
		
		/// <summary>
		/// Sets only the direct children of checkNode; grandchildren keep their state.
		/// </summary>
		private void CheckFolderNodes(UltraTreeNode checkNode, CheckState checkState)
		{
			TraceMessage.Write(ToString(), "CheckFolderNodes", TraceMessageType.Trace);
			try
			{
				if (checkNode.Nodes.Count > 0)
				{
					foreach (UltraTreeNode UltraNode in checkNode.Nodes)
					{
						UltraNode.CheckedState = checkState;
					}
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(ToString(), "CheckFolderNodes " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Walks up node2's ancestors. For example, if test T is in subfolder S inside folder F,
		/// then ContainsNode(F, T) checks S, recurses with S, finds F as S's parent and returns
		/// true. It returns false at a node with no parent.
		/// </summary>
		private bool ContainsNode(UltraTreeNode node1, UltraTreeNode node2)
		{
			TraceMessage.Write(ToString(), "ContainsNode", TraceMessageType.Trace);
			try
			{
				if (node2.Parent == null)
					return false;
				if (node2.Parent.Equals(node1))
					return true;
			}
			catch (Exception ex)
			{
				TraceMessage.Write(ToString(), "ContainsNode " + ex.Message, TraceMessageType.Exception);
			}

			return ContainsNode(node1, node2.Parent);
		}

		/// <summary>
		/// Builds the folder's children under parent, then refreshes and resets the whole test tree
		/// from the root.
		/// </summary>
		public void ConstructNodesFromFolder(UltraTreeNode parent, FolderTest folderTest)
		{
			ConstructTTDTree(parent, folderTest);

			RefreshTreeViewList(TTDUltraRootNode.Nodes);
			ResetTestTree(TTDUltraRootNode);
		}

		/// <summary>
		/// Depth-first: each test in TestList becomes a child node, and every FolderTest, test
		/// cases included, recurses into its own list.
		/// </summary>
		private void ConstructTTDTree(UltraTreeNode Parent, FolderTest folderTest)		
		{
			TraceMessage.Write(ToString(), "ConstructTTDTree()", TraceMessageType.Trace);
			
			try
			{
				UltraTreeNode newNode;

				foreach (BaseTest tTest in folderTest.TestList)
				{
					newNode = Parent.Nodes.Add(tTest.Properties.TestName);
					newNode.Override.NodeStyle = NodeStyle.Standard;
					newNode.Tag = tTest;
					newNode.Override.LabelEdit = DefaultableBoolean .True;
					newNode.Override.SelectionType = SelectType.Single;
					newNode.Key = "";
					newNode.CheckedState = tTest.Properties.CheckStateTest;
					newNode.Expanded = tTest.Properties.Expanded;

                    if (folderTest is TestCaseTest)
                    {
                        // A single-step test case hides its step unless the config option is set.
                        // Each step gets a new Guid Index, so its key in TestNodesColl changes on
                        // every rebuild.
                        newNode.Visible = QTM.WConfig.ShowSingleStepTestCaseSteps || folderTest.TestList.Count > 1;
                        tTest.Index = System.Guid.NewGuid().ToString();
                    }

					// Apply Root links to next level
					if (folderTest.Properties.LinkNode || folderTest.FolderProperties.LinkRoot)
					{
						tTest.Properties.LinkNode = true;
						tTest.Properties.IsLinkActive = folderTest.Properties.IsLinkActive;
					}
					// TestPath is the node's full path followed by its sibling index; for example,
					// FullPath "R.StartUp.T1" at index 0 gives "R.StartUp.T1.0".
					tTest.TestPath = newNode.FullPath + '.' + newNode.Index;
					TestNodesColl[tTest.Index] = newNode;

					if (tTest is FolderTest)
					{
                        if (tTest is TestCaseTest)
                        {
                            newNode.Override.NodeAppearance.Image = TEST_CASE_IMAGE; // Test Case Image.
                        }
                        else if(((FolderTest)tTest).FolderProperties.Scenarios != null)
						{
							if(((FolderTest)tTest).FolderProperties.Scenarios.Count > 0)
							{
								newNode.Override.NodeAppearance.Image = 15;
								newNode.Override.ExpandedNodeAppearance.Image = 18;
							}
						}
						else
						{
							newNode.Override.NodeAppearance.Image = 2;
							newNode.Override.ExpandedNodeAppearance.Image = 6;
						}
                        ConstructTTDTree(newNode, (FolderTest)tTest);
					}
					else if(tTest is ScriptTest)
					{
						newNode.Override.NodeAppearance.Image = SCRIPT_TEST_IMAGE; // ScriptStep
					}
					else
					{
						newNode.Override.NodeAppearance.Image = 16; // Test
					}

					// Runs for every node after its main image is chosen.
					ApplyLeftIcons(newNode);
				
				}
			}
			catch(Exception ex)
			{
				TraceMessage.Write(ToString(), "ConstructTTDTree " + ex.Message, TraceMessageType.Exception);
			}
		}
	}
}
