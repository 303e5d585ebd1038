/*
 * Exposes automation entry points that drive the test tree: setting one test property, exporting a
 * node's details, adding a script parameter, configuring loops, renaming, importing, setting
 * parameters, descriptions and notes, and synchronizing. Targets are found either by an index key
 * in TestNodesColl or by selecting the root node and calling SearchNodes repeatedly, reading
 * SelectedNodes[0] after each successful call as the current match. As a result, these methods
 * both depend on and change the tree's selection. Loop requests pass through SetLoopForAutomation,
 * which builds a LoopScenarioValues with one of the Assign helpers and stores it on the folder's
 * or test's properties. Errors are written with TraceMessage; some methods rethrow, while others
 * return false or a CallbackResultInfo.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using RALNOZA.QTMInterface;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using RALNOZA.QTMScriptKernel;
using RALNOZA.QTMSecurity;
using COMKERNELLib;
using HIVECOMKERNELLib;
using RALNOZA.QTMLabViewKernel;
using QTMDotNetKernelInterface;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        #region Public Methods

        /// <summary>
        /// Set Test(like max retry, on fail) Property.
        /// </summary>
        /// <param name="propertyInfo"></param>
        public bool SetTestProperty(TestPropertyInfo propertyInfo)
        {
            // Stays false, with no exception, when the tree is empty, the index is empty or no
            // node is found under that index; it becomes true only after the value has been
            // written and the change has been raised.
            bool hasAssigned = false;
            try
            {
                // An empty tree skips every step and the method returns false.
                if (this.ultraTreeTTDView.Nodes.Count > 0)
                {
                    if (!string.IsNullOrEmpty(propertyInfo.testIndex))
                    {
                        // The index string is the key into TestNodesColl; a null result falls
                        // through to returning false.
                        UltraTreeNode uTreeNode = (UltraTreeNode)TestNodesColl[propertyInfo.testIndex];
                        if (uTreeNode != null)
                        {
                            //Highlight the node. User can see the property change. need to do this for UI automation
                            this.ultraTreeTTDView.SelectedNodes.Clear();
                            uTreeNode.Selected = true;

                            // The node's Tag must hold a BaseTest; any other Tag throws an
                            // InvalidCastException, which the outer catch traces and rethrows.
                            BaseTest bseTest = (BaseTest)uTreeNode.Tag;
                            // This grid is never shown. It exists so that its selected tab and
                            // BrowsableAttributes return the same property descriptors, with the
                            // same filtering, that a visible grid would use.
                            PropertyGrid pGrid = new PropertyGrid();
                            //Set the PropertyGrid object to test.Properties
                            pGrid.SelectedObject = bseTest.Properties;
                            // GetProperties takes its filter as an Attribute array, so the grid's
                            // browsable attributes are copied into one.
                            Attribute[] attr = new Attribute[pGrid.BrowsableAttributes.Count];
                            pGrid.BrowsableAttributes.CopyTo(attr, 0);
                            //Match parameter name in all tabs, and update the proper value
                            //The PropertyDescriptorCollection is dynamically created each time the PropertyGrid display changes.
                            //So from here on, we need to use the new PropertyDescriptorCollection. using the old one doesnt work
                            PropertyDescriptor pdc = pGrid.SelectedTab.GetProperties(pGrid.SelectedObject, attr)[propertyInfo.propertyName];
                            //Get the old propertyvalue as required for raising PropertyValueChanged event below.
                            object oldPropertyValue = pdc.GetValue(pGrid.SelectedObject);
                            // If propertyName names no property on the selected tab, the indexer
                            // above yields null and GetValue throws; a null value throws here.
                            // Either error is traced and rethrown by the outer catch.
                            string propValue = propertyInfo.value.ToString();
                            //Get the TypeConverter for the property
                            TypeConverter tc = TypeDescriptor.GetConverter(pdc.PropertyType);
                            //Check if property is boolean, then convert to required.
                            //Required: 0->false, 1->True
                            //Not Accepted: 0->True, 1->False
                            if (tc is BooleanConverter)
                            {
                                // For example, "0" becomes "False" and "1" becomes "True"; any
                                // other text, such as "true", goes unchanged to ConvertFromString.
                                if (propValue == "0")
                                {
                                    propValue = "False";
                                }
                                else if (propValue == "1")
                                {
                                    propValue = "True";
                                }
                            }
                            //Convert into the destination type via DestinationType property
                            object newPropValue = tc.ConvertFromString(propValue);
                            //Set the value for the property via SetValue method of PropertyDescriptor
                            pdc.SetValue(pGrid.SelectedObject, newPropValue);
                            //Next two lines have been added to highlight the property changed by the user
                            //If PropertyValueChanged is not raised the scripter(user) wouldnt know whether
                            //the property has changed as the property highlight would be still be on the first tab
                            //where most Test properties are found.
                            try
                            {
                                //Get to the Parent GridItem
                                GridItem pgItem = pGrid.SelectedGridItem;
                                // Category items hang off the root grid item, so the walk climbs
                                // from the selected item to the top before indexing by category
                                // and then by property name.
                                while (pgItem.Parent != null)
                                {
                                    pgItem = pgItem.Parent;
                                }
                                //Set-select the current changed Property
                                GridItem gridItem = pgItem.GridItems[pdc.Category].GridItems[propertyInfo.propertyName];
                                // A missing property leaves gridItem null and is only traced. A
                                // missing category makes the chained lookup throw, which the inner
                                // catch handles.
                                if (gridItem != null)
                                {
                                    gridItem.Select();
                                }
                                else
                                {
                                    TraceMessage.Write(ToString(), "TestProperty not found: Category=" + pdc.Category + " PropertyName=" + propertyInfo.propertyName, TraceMessageType.Exception);
                                }
                            }
                            catch (Exception e)
                            {
                                // Failing to highlight is traced but not rethrown, so a value that
                                // was already set is still reported as assigned.
                                TraceMessage.Write(ToString(), "SetTestProperty exception: " + e.Message, TraceMessageType.Exception);
                            }
                            //Raise PropertyValueChanged so that the tree is updated
                            this.OnPropChanged(new PropertyValueChangedEventArgs(pGrid.SelectedGridItem, oldPropertyValue));
                            // Reached only after SetValue and OnPropChanged have both returned
                            // without throwing.
                            hasAssigned = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetTestProperty failed, " + exp.Message, TraceMessageType.Exception);
                // The failure is rethrown after tracing, so callers see the exception rather than
                // a false result.
                throw exp;
            }
            return hasAssigned;
        }

        /// <summary>
        /// To export node's property and notes to the target text file
        /// </summary>
        /// <param name="exportInfo"></param>
        public bool ExportNodeToTextFile(ExportNodeInfo exportInfo)
        {
            // Returned only when the tree is empty, the index is empty or no node matches. When a
            // node is found, the export's own result is returned instead.
            bool hasAssigned = false;

            try
            {
                if (this.ultraTreeTTDView.Nodes.Count > 0)
                {
                    if (!string.IsNullOrEmpty(exportInfo.testIndex))
                    {
                        // Uses the same index-key lookup as SetTestProperty.
                        UltraTreeNode uTreeNode = (UltraTreeNode)TestNodesColl[exportInfo.testIndex];
                        if (uTreeNode != null)
                        {
                            BaseTest bseTest = (BaseTest)uTreeNode.Tag;
                            // The form gets the test and the five include flags, which select what
                            // the export writes; here it is used only to write the file.
                            NodeDetailsForm win = new NodeDetailsForm(bseTest, exportInfo.includeProperties, exportInfo.includeParameters, exportInfo.includeGlobalVals, exportInfo.includeNotes, exportInfo.includeLoop);
                            return win.ExportDataToFile(exportInfo.filePath);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors from the lookup or the file export are traced and then rethrown.
                TraceMessage.Write(ToString(), "ExportNodeToTextFile failed, " + exp.Message, TraceMessageType.Exception);
                throw exp;
            }
            return hasAssigned;
        }

        /// <summary>
        /// To add script parameter into a target script test
        /// </summary>
        /// <param name="scriptParamInfo"></param>
        /// <returns></returns>
        public bool AddScriptParameter(AddScriptParamInfo scriptParamInfo)
        {
            // Returns true after the parameter is added and false when the node exists but its Tag
            // is not a registry QTMTest. Throws when the named test is not in the registry tree.
            try
            {
                UltraTreeNode destinationTestNode = null;
                UltraTreeNode destinationFolderNode = null;

                // Looks the script test up by name in the registry tree; the method uses only the
                // test node from the two outputs.
                if (GetRegistryTestNode(scriptParamInfo.scriptTestName, out destinationTestNode, out destinationFolderNode))
                {
                    // Only registry QTMTest tags take the parameter; any other Tag skips to the
                    // final return false.
                    if (destinationTestNode.Tag is RALNOZA.QTMApplication.Registry.QTMTest)
                    {
                        RALNOZA.QTMApplication.Registry.QTMTest scriptTest = destinationTestNode.Tag as RALNOZA.QTMApplication.Registry.QTMTest;

                        ParameterCls paramCls = new ParameterCls();
                        // Name, limits, unit and description are trimmed, but the value is stored
                        // as given. A null string field throws a NullReferenceException, which is
                        // traced and rethrown.
                        paramCls.Name = scriptParamInfo.paramName.Trim();
                        paramCls.LowerLimit = scriptParamInfo.lowerLimit.Trim();
                        paramCls.Value = scriptParamInfo.value;
                        paramCls.UpperLimit = scriptParamInfo.upperLimit.Trim();
                        paramCls.Type = scriptParamInfo.ioType;
                        paramCls.DataType = scriptParamInfo.dataType;
                        paramCls.Unit = scriptParamInfo.unit.Trim();
                        paramCls.Description = scriptParamInfo.description.Trim();
                        // Every parameter added here gets a DisplayHint of 0 and a single element,
                        // whatever the request says.
                        paramCls.DisplayHint = 0;
                        paramCls.NoOfElements = 1;

                        // The parameter is appended to the test's Parameters collection; this
                        // method does no duplicate-name check.
                        scriptTest.Parameters.Add(paramCls);

                        return true;
                    }
                }
                else
                {
                    // This message reaches the catch below, which traces it and rethrows.
                    throw new Exception(scriptParamInfo.scriptTestName + " node can't be found in the test registry tree.");
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "AddScriptParameter failed, " + exp.Message, TraceMessageType.Exception);
                throw exp;
            }
            return false;
        }

        /// <summary>
        /// To set the Loop Type
        /// </summary>
        /// <param name="loopInfo"></param>
        //Changes for QSPR 2.0
        public bool SetLoopType(LoopInfo loopInfo)
        {
            // IsTestIndex chooses the lookup mode. Index mode finds one node through
            // TestNodesColl. Name mode searches the whole tree and applies the loop to every
            // match. Invalid input throws, and the exception is traced and rethrown.
            try
            {
                bool changeInLoopType = false;
                // Input fails this guard when the tree is empty, loopInfo is null or FolderName is
                // empty; it then drops to the throw after this block.
                if (this.ultraTreeTTDView.Nodes.Count > 0 && loopInfo != null && !string.IsNullOrEmpty(loopInfo.FolderName))
                {
                    if (loopInfo.IsTestIndex)
                    {
                        // In index mode FolderName carries the index key, not a display name.
                        UltraTreeNode uTreeNode = (UltraTreeNode)TestNodesColl[loopInfo.FolderName];
                        if (uTreeNode != null)
                        {
                            //Highlight the node. User can see the loop change. need to do this for UI automation
                            ultraTreeTTDView.SelectedNodes.Clear();
                            uTreeNode.Selected = true;
                            // TestName is filled only for non-folder tags, so AssignParamValueLoop
                            // can tie a parameter-value loop to this test. For a folder, the
                            // caller's TestName is kept.
                            if (!(uTreeNode.Tag is FolderTest))
                            {
                                //Store test name in loop info
                                //Since user could search by index too, store test name to pass it to loop windows
                                loopInfo.TestName = (uTreeNode.Tag as BaseTest).Properties.TestName;
                            }
                            // The result is true when the stored loop state matches the request,
                            // as SetLoopForAutomation decides.
                            changeInLoopType = this.SetLoopForAutomation(loopInfo, uTreeNode);
                            if (uTreeNode.Tag is FolderTest) //If folder, process each node under it.
                            {
                                // Icons are refreshed on the folder itself. For a test, they are
                                // refreshed on its parent, whose Tag must be a FolderTest or the
                                // cast throws and the error is rethrown.
                                this.UpdateLoopFolderIcons((RALNOZA.QTMApplication.FolderTest)uTreeNode.Tag);
                            }
                            else
                            {
                                this.UpdateLoopFolderIcons((RALNOZA.QTMApplication.FolderTest)uTreeNode.Parent.Tag);
                            }
                        }

                        // Returns false when the index matched no node.
                        return changeInLoopType;
                    }
                    else
                        if (!loopInfo.IsTestIndex)
                        {
                            //Select root node
                            ultraTreeTTDView.SelectedNodes.Clear();
                            // Name searches always begin from the root node, whatever was selected
                            // before.
                            this.ultraTreeTTDView.Nodes[0].Selected = true;
                            // The name goes through GetRegexMatchString and is written back to
                            // loopInfo, so the search and any later use see the converted form.
                            loopInfo.FolderName = GetRegexMatchString(loopInfo.FolderName);
                            //Search using name
                            UltraTreeNode startNode = this.ultraTreeTTDView.SelectedNodes[0];
                            // Each match gets the loop, so the result is true if any match
                            // succeeded. Name mode never fills TestName from the match. A
                            // parameter-value loop therefore sets loopInfo.TestName to "ALLTests"
                            // on the first match, and later matches reuse that value.
                            while (this.SearchNodes(startNode, loopInfo.FolderName, WorkspaceConfig.SearchOptions.TestName, false))
                            {
                                startNode = this.ultraTreeTTDView.SelectedNodes[0];
                                if (startNode != null)
                                {
                                    if (this.SetLoopForAutomation(loopInfo, startNode))
                                    {
                                        changeInLoopType = true;
                                    }
                                    if (startNode.Tag is FolderTest) //If folder, process each node under it.
                                    {
                                        this.UpdateLoopFolderIcons((RALNOZA.QTMApplication.FolderTest)startNode.Tag);
                                    }
                                    else
                                    {
                                        this.UpdateLoopFolderIcons((RALNOZA.QTMApplication.FolderTest)startNode.Parent.Tag);
                                    }
                                }
                            }

                            return changeInLoopType;
                        }
                }
                // Reached only when the guard above fails.
                throw new Exception("FolderName or LoopInfo object is not valid.");
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetLoopType failed, " + exp.Message, TraceMessageType.Exception);
                // Rethrown after tracing, so automation callers see the failure.
                throw exp;
            }
        }

        /// <summary>
        /// Set loop type only in tests.
        /// </summary>
        /// <param name="loopInfo"></param>
        //Changes for QSPR 2.0
        public CallbackResultInfo SetLoopTypeInFolder(LoopInfo loopInfo)
        {
            // This method never throws. Any exception becomes a Message and a false Result.
            CallbackResultInfo callBackInfo = new CallbackResultInfo();
            try
            {
                bool changeInLoopType = false;
                // Both names are required: InFolderName picks the containing folders, and
                // FolderName picks the nodes inside them that get the loop.
                if (this.ultraTreeTTDView.Nodes.Count > 0 && loopInfo != null && !string.IsNullOrEmpty(loopInfo.FolderName) && !string.IsNullOrEmpty(loopInfo.InFolderName)) //Folder scenario but not individual test.
                {
                    //Select root node
                    ultraTreeTTDView.SelectedNodes.Clear();
                    this.ultraTreeTTDView.Nodes[0].Selected = true;
                    // The work runs in two passes. Matching folders are collected first, and then
                    // each one is searched. Both passes move the same tree selection, so
                    // collecting first keeps them separate.
                    List<UltraTreeNode> folders = new List<UltraTreeNode>();
                    //Search using name for folders.
                    UltraTreeNode startNode = this.ultraTreeTTDView.SelectedNodes[0];
                    while (this.SearchNodes(startNode, loopInfo.InFolderName, WorkspaceConfig.SearchOptions.TestName, false))
                    {
                        startNode = this.ultraTreeTTDView.SelectedNodes[0];

                        // Search hits are kept only if they are FolderTest nodes that have
                        // children and whose text equals InFolderName exactly (a case-sensitive,
                        // culture-aware comparison).
                        if (startNode.Tag is FolderTest && String.Compare(startNode.Text, loopInfo.InFolderName) == 0 && startNode.HasNodes)
                        {
                            folders.Add(startNode);
                        }
                    }
                    if (folders.Count > 0)
                    {
                        foreach (UltraTreeNode folder in folders)
                        {
                            // Each folder's search starts at the folder node itself. Here the last
                            // SearchNodes argument is true, unlike the whole-tree searches.
                            startNode = folder;
                            while (this.SearchNodes(startNode, loopInfo.FolderName, WorkspaceConfig.SearchOptions.TestName, true))
                            {
                                startNode = this.ultraTreeTTDView.SelectedNodes[0];
                                // Because && short-circuits, SetLoopForAutomation runs only on
                                // nodes whose text equals FolderName exactly.
                                if (startNode != null && String.Compare(startNode.Text, loopInfo.FolderName) == 0
                                    && this.SetLoopForAutomation(loopInfo, startNode))
                                {
                                    changeInLoopType = true;
                                }
                            }
                        }
                    }
                    // True if at least one matching node received its loop. Unlike SetLoopType,
                    // this path does not refresh folder icons.
                    callBackInfo.Result = changeInLoopType;
                }
                else
                {
                    throw new Exception("FolderName or LoopInfo object is not valid.");
                }
            }
            catch (Exception exp)
            {
                // The message includes the exception text and is returned to the caller instead of
                // being rethrown.
                string exceptionMessage = "SetLoopTypeInFolder failed, " + exp.Message;
                TraceMessage.Write(ToString(), exceptionMessage, TraceMessageType.Exception);
                callBackInfo.Message = exceptionMessage;
                callBackInfo.Result = false;
            }
            return callBackInfo;
        }

        /// <summary>
        /// Builds the loop for the requested type, stores it on the node's properties, and reports
        /// whether the stored loop matches the request.
        /// </summary>
        private bool SetLoopForAutomation(LoopInfo loopInfo, UltraTreeNode folderNode)
        {
            LoopScenarioValues scenarioCollection = null;
            //If None (delete the loop) then set it to null
            switch (loopInfo.LoopType)
            {
                // None stores null, which removes any loop from the node. Enum values not listed
                // in the switch also leave null.
                case QTMInterface.LoopTypes.None:

                    scenarioCollection = null;

                    break;
                case QTMInterface.LoopTypes.Forever:

                    // The Forever and CountDown helpers always return a new collection that
                    // replaces any existing loop.
                    scenarioCollection = this.AssignForeverLoop(loopInfo, folderNode);

                    break;
                case QTMInterface.LoopTypes.CountDown:

                    scenarioCollection = this.AssignCountDownLoop(loopInfo, folderNode);

                    break;
                case QTMInterface.LoopTypes.ParameterValue:

                    // Throws when ParameterValue is empty. Otherwise it may merge into the node's
                    // current loop rather than replace it.
                    scenarioCollection = this.AssignParamValueLoop(loopInfo, folderNode);

                    break;
            }
            // FolderTest tags keep their loop in FolderProperties; any other Tag is treated as a
            // BaseTest and cast, so a non-BaseTest Tag throws here.
            if (folderNode.Tag is FolderTest)
            {
                ((FolderTest)folderNode.Tag).FolderProperties.Scenarios = scenarioCollection;
                //Update loop values.
                ((FolderTest)folderNode.Tag).UpdateLoopValues();
            }
            else
            {
                ((BaseTest)folderNode.Tag).Properties.Scenarios = scenarioCollection;
                //Update loop values.
                ((BaseTest)folderNode.Tag).UpdateLoopValues();
            }

            //return true if loop is set. 
            //Loop could be not set due to incorrect value or folder does not have any test or incorrect name.
            if (scenarioCollection == null && loopInfo.LoopType != QTMInterface.LoopTypes.None)
            {
                // For example, a CountDown request whose helper returned null yields false. With
                // the helpers shown, every non-None type returns a collection or throws.
                return false;
            }
            else if (scenarioCollection != null && loopInfo.LoopType == QTMInterface.LoopTypes.None)
            {
                return false;
            }
            // For example, a None request ends here with a null collection and returns true.
            return true;
        }

        /// <summary>
        /// Merges new parameter-value conditions into a node's existing loop, but only when that
        /// loop's first condition is LIST or STARTSTOPSTEP. In every other case the new collection
        /// is returned unchanged.
        /// </summary>
        private LoopScenarioValues AppendLoopScenarioValues(LoopScenarioValues newLoopScenarioValues, UltraTreeNode folderNode)
        {
            //Get the loop.
            LoopScenarioValues currLoopScenarioValues = null;
            // Reads the node's current loop from the same place where SetLoopForAutomation will
            // store the result.
            if (folderNode.Tag is FolderTest)
            {
                currLoopScenarioValues = ((FolderTest)folderNode.Tag).FolderProperties.Scenarios;
            }
            else
            {
                currLoopScenarioValues = ((BaseTest)folderNode.Tag).Properties.Scenarios;
            }

            // With no existing loop there is nothing to merge, so the new loop is used as is.
            if (currLoopScenarioValues == null)
            {
                return newLoopScenarioValues;
            }
            else if (currLoopScenarioValues.Count > 0)
            {
                //Get the first loop condition
                LoopTypes currLoopType = ((LoopCondition)currLoopScenarioValues.LoopConditions[0]).LoopType;
                //if sss or list append the values
                if (currLoopType == LoopTypes.LIST || currLoopType == LoopTypes.STARTSTOPSTEP)
                {
                    // Each new condition replaces every existing condition that has the same
                    // LoopName or ParamName, and is appended if none match. For example, with
                    // existing [A/p1, B/p2], a new C/p2 replaces B and a new D/p3 is appended. Two
                    // conditions without a ParamName compare null to null and count as a match.
                    foreach (LoopCondition newLoopCondition in newLoopScenarioValues.LoopConditions)
                    {
                        //for each new value
                        bool createNewLoopCondition = true;
                        //check if each of the identical loopName/ParamName exists in current loop
                        for (int currCnt = 0; currCnt < currLoopScenarioValues.LoopConditions.Count; currCnt++)
                        {
                            //if it does then assign the value to that new in the current loop
                            if (newLoopCondition.LoopName == ((LoopCondition)currLoopScenarioValues.LoopConditions[currCnt]).LoopName
                                || newLoopCondition.ParamName == ((LoopCondition)currLoopScenarioValues.LoopConditions[currCnt]).ParamName)
                            {
                                //replace the loopcondition.
                                currLoopScenarioValues.LoopConditions[currCnt] = newLoopCondition;
                                // The inner loop keeps going, so more than one existing condition
                                // can be replaced by the same new one.
                                createNewLoopCondition = false;
                            }
                        }
                        //else if it does not then create new loop and assign the value to that
                        if (createNewLoopCondition)
                        {
                            currLoopScenarioValues.LoopConditions.Add(newLoopCondition);
                        }
                        createNewLoopCondition = true;
                    }

                }
                else
                {
                    //else loop type is different from the new loop values. No appending required.
                    return newLoopScenarioValues;
                }
            }
            else
            {
                //new loop.
                return newLoopScenarioValues;
            }


            // The current collection is returned after being changed in place. The ConditionCheck
            // and DontRun strings built for the new collection are therefore not carried into it.
            return currLoopScenarioValues;

        }

        /// <summary>
        /// Builds a single BYCOUNT condition whose count is stored as text in the final, working
        /// and original values; for example, Count 5 becomes "5" in all three. The collection is
        /// new and is not merged with an existing loop.
        /// </summary>
        private LoopScenarioValues AssignCountDownLoop(LoopInfo loopInfo, UltraTreeNode folderNode)
        {
            //Create a scenariocollection.
            LoopScenarioValues scenarioCollection = new LoopScenarioValues();
            //Create LoopCondition
            LoopCondition loopCondition = new LoopCondition();
            //Set the loop name to CountDownLoop
            if (string.IsNullOrEmpty(loopInfo.LoopName))
            {
                // The default name is written back to loopInfo, so later matches in the same
                // search call reuse it.
                loopInfo.LoopName = "CountDownLoop";
            }
            loopCondition.LoopName = loopInfo.LoopName;
            loopCondition.LoopType = LoopTypes.BYCOUNT;
            loopCondition.LoopValuesFinalAsString = loopInfo.Count.ToString();
            loopCondition.LoopValuesAsString = loopInfo.Count.ToString();
            // Loop conditions built here always use ScenarioID -1 and the Double data type.
            loopCondition.ScenarioID = -1;
            loopCondition.DataType = QTMInterface.DataType.Double;
            loopCondition.OriginalValue = loopInfo.Count.ToString();

            //Add loop condition to ScnearioCollection.
            scenarioCollection.LoopConditions.Add(loopCondition);

            return scenarioCollection;
        }

        /// <summary>
        /// A forever loop is a BYCOUNT condition whose value text is "Loop Forever" instead of a
        /// number. It has one ConditionCheck entry to match its single condition.
        /// </summary>
        private LoopScenarioValues AssignForeverLoop(LoopInfo loopInfo, UltraTreeNode folderNode)
        {
            //Create a scenariocollection.
            LoopScenarioValues scenarioCollection = new LoopScenarioValues();
            //Create LoopCondition
            LoopCondition loopCondition = new LoopCondition();
            //Set the loop name to ForeverLoop
            if (string.IsNullOrEmpty(loopInfo.LoopName))
            {
                // As with the count-down loop, the default name is written back into loopInfo.
                loopInfo.LoopName = "ForeverLoop";
            }
            loopCondition.LoopName = loopInfo.LoopName;
            //Set the LoopCondition(Loop For Ever)
            loopCondition.LoopValuesAsString = "Loop Forever";
            loopCondition.LoopValuesFinalAsString = "Loop Forever";
            loopCondition.LoopType = LoopTypes.BYCOUNT;
            loopCondition.DataType = QTMInterface.DataType.Double;
            loopCondition.ScenarioID = -1;
            loopCondition.OriginalValue = "Loop Forever";

            //Add loop condition to ScnearioCollection.
            scenarioCollection.LoopConditions.Add(loopCondition);

            //Set ConditionCheck true.
            scenarioCollection.ConditionCheckAsString = "True";

            // Always returns a fresh collection, which replaces any loop already on the node.
            return scenarioCollection;
        }

        /// <summary>
        /// Builds a loop over a list of parameter values or over a parsed start-stop-step value,
        /// then merges it with the node's existing list or start-stop-step loop.
        /// </summary>
        private LoopScenarioValues AssignParamValueLoop(LoopInfo loopInfo, UltraTreeNode folderNode)
        {
            if (string.IsNullOrEmpty(loopInfo.ParameterValue))
            {
                // In SetLoopType this exception is rethrown; in SetLoopTypeInFolder it comes back
                // as the result Message.
                throw new Exception("Parameter Value can't be empty for Parameter Value loop type");
            }
            //Create a scenariocollection.
            LoopScenarioValues scenarioCollection = new LoopScenarioValues();
            //Create LoopCondition
            LoopCondition loopCondition = new LoopCondition();
            //Set the loop name
            if (string.IsNullOrEmpty(loopInfo.LoopName) && !string.IsNullOrEmpty(loopInfo.ParameterName)) //if parameter name is there then use it as loop name
            {
                // The loop name comes from an explicit LoopName first, then from ParameterName,
                // then from "ParameterValueLoop". The choice is written back to loopInfo.
                loopInfo.LoopName = loopInfo.ParameterName;
            }
            else if (string.IsNullOrEmpty(loopInfo.LoopName))
            {
                loopInfo.LoopName = "ParameterValueLoop";
            }
            loopCondition.LoopName = loopInfo.LoopName;
            if (!string.IsNullOrEmpty(loopInfo.ParameterName))
            {
                // ParamName stays unset when no parameter name is given; in that case
                // AppendLoopScenarioValues matches on null ParamNames.
                loopCondition.ParamName = loopInfo.ParameterName;
            }
            LoopTypes loopType;
            if (loopInfo.ParameterValue.ToUpper().Contains("SSS"))
            {
                // Any value containing "SSS", in any case, goes to ParseSSSValue, which returns
                // both the loop type and the value text to store.
                string sssValue = LoopCondition.ParseSSSValue(loopInfo.ParameterValue, out loopType);
                loopCondition.LoopType = loopType;
                loopCondition.LoopValuesAsString = loopCondition.LoopValuesFinalAsString = sssValue;
                loopCondition.OriginalValue = sssValue;
            }
            else
            {
                // Any other value is a LIST. For example, "1,2,3" is stored unchanged in the
                // original, final and working values.
                loopCondition.LoopType = LoopTypes.LIST;
                loopCondition.OriginalValue = loopInfo.ParameterValue;
                loopCondition.LoopValuesFinalAsString = loopInfo.ParameterValue;
                loopCondition.LoopValuesAsString = loopInfo.ParameterValue;
            }

            if (!string.IsNullOrEmpty(loopInfo.TestName))
            {
                loopCondition.TestName = loopInfo.TestName;
                // TestIndex comes from the test name and the node's own Index, which needs the
                // node's Tag to be a BaseTest.
                loopCondition.TestIndex = GetIndexFromTestName(loopInfo.TestName, ((BaseTest)folderNode.Tag).Index);
                //Highlight the node. User can see the loop change. need to do this for UI automation
                ultraTreeTTDView.SelectedNodes.Clear();
                folderNode.Selected = true;
            }
            else
            {
                // With no test name, both the condition and loopInfo get "ALLTests". Later calls
                // that reuse the same loopInfo keep that value.
                loopCondition.TestName = loopInfo.TestName = "ALLTests";
            }

            loopCondition.DataType = QTMInterface.DataType.Double;

            //Add loop condition to ScnearioCollection.
            scenarioCollection.LoopConditions.Add(loopCondition);

            List<string> conditionCheck = new List<string>();
            List<string> dontRun = new List<string>();
            // One entry is made per comma-separated value. For example, "1,2,3" gives a
            // ConditionCheck of "True,True,True" and a DontRun of ",," (three empty entries).
            foreach (string tmpStr in loopCondition.LoopValuesFinalAsString.Split(','))
            {
                conditionCheck.Add("True");
                dontRun.Add("");
            }
            scenarioCollection.ConditionCheckAsString = string.Join(",", conditionCheck.ToArray()); //Set ConditionCheck.
            scenarioCollection.DontRunConditionAsString = string.Join(",", dontRun.ToArray());
            // The built collection may be merged into the node's current loop, as
            // AppendLoopScenarioValues decides.
            scenarioCollection = AppendLoopScenarioValues(scenarioCollection, folderNode);
            return scenarioCollection;
        }

        /// <summary>
        /// To find node based on name and whether the type of node is folder
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="isFolder"></param>
        /// <returns></returns>
        public UltraTreeNode FindNode(string nodeName, bool isFolder)
        {
            // An empty name returns null at once. Otherwise an exact-name SelectNodeInfo is built
            // and passed to SelectTestNode.
            if (!string.IsNullOrEmpty(nodeName))
            {
                SelectNodeInfo selectNode = new SelectNodeInfo();
                selectNode.IsPartialName = false;
                selectNode.TestName = nodeName;
                selectNode.IsRealName = false;

                // Returns the first selected node after SelectTestNode reports success; when
                // SelectTestNode returns false, the result is null.
                while (this.SelectTestNode(selectNode))
                {
                    if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                    {
                        if (isFolder && this.ultraTreeTTDView.SelectedNodes[0].Tag is FolderTest)
                        {
                            return this.ultraTreeTTDView.SelectedNodes[0];
                        }
                        else
                        {
                            return this.ultraTreeTTDView.SelectedNodes[0];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// To rename some node
        /// </summary>
        /// <param name="testInfo"></param>
        /// <returns></returns>
        public bool RenameNode(TestInfo testInfo)
        {
            // Any exception, including one from Nodes[0] on an empty tree, is traced and
            // swallowed, and the method returns false.
            try
            {
                // Both the current and the new name must be non-empty; otherwise the method
                // returns false with no search.
                if (!string.IsNullOrEmpty(testInfo.CurrTestName) && !string.IsNullOrEmpty(testInfo.NewTestName))
                {
                    bool changeInName = false;
                    //Select root node
                    ultraTreeTTDView.SelectedNodes.Clear();
                    this.ultraTreeTTDView.Nodes[0].Selected = true;
                    // The search name goes through GetRegexMatchString and is written back to
                    // testInfo before the search.
                    testInfo.CurrTestName = GetRegexMatchString(testInfo.CurrTestName);
                    //Search using name
                    UltraTreeNode startNode = this.ultraTreeTTDView.SelectedNodes[0];
                    while (this.SearchNodes(startNode, testInfo.CurrTestName, WorkspaceConfig.SearchOptions.TestName, false))
                    {
                        // Set as soon as any match is found, so one renamed node is enough to
                        // return true.
                        changeInName = true;
                        startNode = this.ultraTreeTTDView.SelectedNodes[0];
                        if (startNode != null)
                        {
                            // Every match is renamed. The label-edit handler is then called
                            // directly, so the same after-edit processing as a manual rename runs.
                            startNode.Text = testInfo.NewTestName;
                            ultraTreeTTDView_AfterLabelEdit(this.ultraTreeTTDView, new NodeEventArgs(startNode));
                        }
                    }

                    return changeInName;
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "RenameNode failed, " + exp.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// To import tests into tree
        /// </summary>
        /// <param name="importInfo"></param>
        /// <returns></returns>
        public bool ImportTests(ImportTestsInfo importInfo)
        {
            // Any exception, including one from Nodes[0] on an empty tree, is traced and the
            // method returns false.
            try
            {
                bool hasImported = false;
                //If destination name is specified, search for that node to import tests
                ultraTreeTTDView.SelectedNodes.Clear();
                // The root is selected first. It becomes the start of the destination search, or
                // the import target when no destination is named.
                this.ultraTreeTTDView.Nodes[0].Selected = true;

                // A named destination imports once under each match; with no name, the import goes
                // in at the root.
                if (!string.IsNullOrEmpty(importInfo.DestinationName))
                {
                    importInfo.DestinationName = GetRegexMatchString(importInfo.DestinationName);

                    UltraTreeNode searchNode = this.ultraTreeTTDView.SelectedNodes[0];

                    while (this.SearchNodes(searchNode, importInfo.DestinationName, WorkspaceConfig.SearchOptions.TestName, false))
                    {
                        searchNode = this.ultraTreeTTDView.SelectedNodes[0];
                        if (searchNode != null)
                        {
                            // Before each import, the selected node's Expanded state is set from
                            // InsertInFolder.
                            if (importInfo.InsertInFolder)
                            {
                                this.ultraTreeTTDView.SelectedNodes[0].Expanded = true;
                            }
                            else
                            {
                                this.ultraTreeTTDView.SelectedNodes[0].Expanded = false;
                            }

                            // An empty FilePath skips the import. The result is true if any of the
                            // imports succeeded.
                            if (!string.IsNullOrEmpty(importInfo.FilePath) && this.ImportTestTree(false, null, importInfo.FilePath, null, importInfo))
                            {
                                hasImported = true;
                            }
                        }
                    }
                    return hasImported;
                }
                else
                {
                    if (importInfo.InsertInFolder)
                    {
                        this.ultraTreeTTDView.SelectedNodes[0].Expanded = true;
                    }
                    else
                    {
                        this.ultraTreeTTDView.SelectedNodes[0].Expanded = false;
                    }

                    if (!string.IsNullOrEmpty(importInfo.FilePath))
                    {
                        // With no destination and a non-empty path, the result comes straight from
                        // ImportTestTree; an empty path returns false.
                        return this.ImportTestTree(false, null, importInfo.FilePath, null, importInfo);
                    }
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "ImportTests failed, " + exp.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// To set test parameter in all the tests, that have sepcified parameter
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <returns></returns>
        public CallbackResultInfo SetTestParameterInAllTests(ParamInfo paramInfo)
        {
            // Result is true only when the last Message is empty. It is false when the guard fails
            // or an exception is thrown.
            CallbackResultInfo cInfo = new CallbackResultInfo();

            try
            {
                if (!string.IsNullOrEmpty(paramInfo.ParameterName) && this.ultraTreeTTDView.Nodes.Count > 0)
                {
                    this.ultraTreeTTDView.SelectedNodes.Clear();
                    this.ultraTreeTTDView.Nodes[0].Selected = true;
                    //Search using parameter name
                    UltraTreeNode startNode = this.ultraTreeTTDView.SelectedNodes[0];
                    // This search matches on parameter name, not test name, across the whole tree
                    // from the root.
                    while (this.SearchNodes(startNode, paramInfo.ParameterName, WorkspaceConfig.SearchOptions.ParameterName, false))
                    {
                        startNode = this.ultraTreeTTDView.SelectedNodes[0];
                        string localParamName = "";
                        // HasParameter confirms that the matched node's test really has the
                        // parameter before the value is updated.
                        if (((BaseTest)startNode.Tag).Properties.Parameters.HasParameter(paramInfo.ParameterName, true, out localParamName))
                        {
                            BaseTest bseTest = (BaseTest)startNode.Tag;
                            // Message is overwritten at each match, so only the last test's
                            // UpdateParamValue result decides the outcome. For example, an error
                            // from the first test followed by "" from the second gives Result
                            // true.
                            cInfo.Message = UpdateParamValue(paramInfo, bseTest);
                        }
                    }

                    if (string.IsNullOrEmpty(cInfo.Message.ToString()))
                    {
                        cInfo.Result = true;
                    }
                    else
                    {
                        cInfo.Result = false;
                    }

                    return cInfo;
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetTestParameterInAllTests failed, " + exp.Message, TraceMessageType.Exception);
            }
            // Reached when the parameter name is empty, the tree is empty or an exception was
            // caught.
            cInfo.Result = false;
            return cInfo;
        }

        /// <summary>
        /// To set node description
        /// </summary>
        /// <param name="descInfo"></param>
        /// <returns></returns>
        public CallbackResultInfo SetNodeDescription(NodeDescriptionInfo descInfo)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            try
            {
                // Runs the shared routine in write mode. Any exception is traced and gives Result
                // false.
                return NodeDescription(descInfo, ref cInfo, false);
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetNodeDescription failed, " + exp.Message, TraceMessageType.Exception);
            }
            cInfo.Result = false;
            return cInfo;
        }

        /// <summary>
        /// Shared read and write routine for descriptions. getNodesDescription chooses reading into
        /// descInfo or writing from it, and descInfo comes back as the Message.
        /// </summary>
        private CallbackResultInfo NodeDescription(NodeDescriptionInfo descInfo, ref CallbackResultInfo cInfo, bool getNodesDescription)
        {
            BaseTest testBase = null;
            bool hasAssigned = false;

            if (string.IsNullOrEmpty(descInfo.NodeName))
            {
                // With no node name, the root node's test is the target.
                testBase = ultraTreeTTDView.Nodes[0].Tag as BaseTest;
                if (testBase != null)
                {
                    if (getNodesDescription)
                    {
                        descInfo.NodeDescription = testBase.Properties.Description;
                    }
                    else
                    {
                        testBase.Properties.Description = descInfo.NodeDescription;
                    }
                    hasAssigned = true;
                }
                // In an IsQSPR2Tree whose root holds exactly one test with the root's own name,
                // that test is treated as part of the root. A write sets both descriptions, and a
                // read appends the child's description to the root's (for example, "A" and "B"
                // give "AB").
                if (IsQSPR2Tree && Root.TestList.Count == 1 && Root.Properties.TestName == ((BaseTest)Root.TestList[0]).Properties.TestName)
                {
                    testBase = (BaseTest)Root.TestList[0];
                    if (testBase != null)
                    {
                        if (getNodesDescription)
                        {
                            descInfo.NodeDescription = descInfo.NodeDescription + testBase.Properties.Description;
                        }
                        else
                        {
                            testBase.Properties.Description = descInfo.NodeDescription;
                        }
                    }
                }
            }
            else
            {
                //Select root node
                this.ultraTreeTTDView.SelectedNodes.Clear();
                this.ultraTreeTTDView.Nodes[0].Selected = true;
                //Use Search for all the nodes matching test name. Not just the first test.
                UltraTreeNode startNode = this.ultraTreeTTDView.SelectedNodes[0];
                // The name goes through GetRegexMatchString and is written back to descInfo before
                // the search.
                descInfo.NodeName = GetRegexMatchString(descInfo.NodeName);

                while (this.SearchNodes(startNode, descInfo.NodeName, WorkspaceConfig.SearchOptions.TestName, false))
                {
                    startNode = this.ultraTreeTTDView.SelectedNodes[0];
                    testBase = startNode.Tag as BaseTest;
                    if (testBase != null)
                    {
                        if (getNodesDescription)
                        {
                            descInfo.NodeDescription = testBase.Properties.Description;
                            // A read stops at the first match, while a write continues through
                            // every match.
                            break;
                        }
                        else
                        {
                            testBase.Properties.Description = descInfo.NodeDescription;
                            hasAssigned = true;
                        }
                    }
                }
            }
            cInfo.Message = descInfo;
            // In the named branch hasAssigned is set only by writes; reads return their text
            // through Message.
            cInfo.Result = hasAssigned;
            return cInfo;
        }

        /// <summary>
        /// To set notes for any node
        /// </summary>
        /// <param name="notesInfo"></param>
        /// <returns></returns>
        public CallbackResultInfo SetNodeNotes(NodeNotesInfo notesInfo)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            try
            {
                // Runs the shared notes routine in write mode. Any exception is traced and gives
                // Result false.
                return NodeNotes(notesInfo, ref cInfo, false);
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetNodeNotes failed, " + exp.Message, TraceMessageType.Exception);
            }
            cInfo.Result = false;
            return cInfo;
        }

        /// <summary>
        /// Mirrors NodeDescription for Notes: an empty name targets the root, and a name targets
        /// every match. getNotes chooses reading or writing, and notesInfo comes back as the
        /// Message.
        /// </summary>
        private CallbackResultInfo NodeNotes(NodeNotesInfo notesInfo, ref CallbackResultInfo cInfo, bool getNotes)
        {
            BaseTest testBase = null;
            bool hasAssigned = false;
            if (string.IsNullOrEmpty(notesInfo.NodeName))
            {
                testBase = ultraTreeTTDView.Nodes[0].Tag as BaseTest;
                if (testBase != null)
                {
                    if (getNotes)
                    {
                        notesInfo.NodeNotes = testBase.Properties.Notes;
                    }
                    else
                    {
                        testBase.Properties.Notes = notesInfo.NodeNotes;
                    }
                    hasAssigned = true;
                }
                // The same single-child IsQSPR2Tree case as for descriptions: writes reach the
                // child too, and reads append the child's notes to the root's.
                if (IsQSPR2Tree && Root.TestList.Count == 1 && Root.Properties.TestName == ((BaseTest)Root.TestList[0]).Properties.TestName)
                {
                    testBase = (BaseTest)Root.TestList[0];
                    if (testBase != null)
                    {
                        if (getNotes)
                        {
                            notesInfo.NodeNotes = notesInfo.NodeNotes + testBase.Properties.Notes;
                        }
                        else
                        {
                            testBase.Properties.Notes = notesInfo.NodeNotes;
                        }
                    }
                }

            }
            else
            {
                //Select root node
                this.ultraTreeTTDView.SelectedNodes.Clear();
                this.ultraTreeTTDView.Nodes[0].Selected = true;
                //Use Search for all the nodes matching test name. Not just the first test.
                UltraTreeNode startNode = this.ultraTreeTTDView.SelectedNodes[0];
                // The name goes through GetRegexMatchString and is written back to notesInfo
                // before searching.
                notesInfo.NodeName = GetRegexMatchString(notesInfo.NodeName);
                while (this.SearchNodes(startNode, notesInfo.NodeName, WorkspaceConfig.SearchOptions.TestName, false))
                {
                    startNode = this.ultraTreeTTDView.SelectedNodes[0];
                    testBase = startNode.Tag as BaseTest;
                    if (testBase != null)
                    {
                        if (getNotes)
                        {
                            notesInfo.NodeNotes = testBase.Properties.Notes;
                            // A read takes only the first match's notes; a write updates every
                            // match.
                            break;
                        }
                        else
                        {
                            testBase.Properties.Notes = notesInfo.NodeNotes;
                            hasAssigned = true;
                        }
                    }
                }
            }
            cInfo.Result = hasAssigned;
            cInfo.Message = notesInfo;
            return cInfo;
        }

        /// <summary>
        /// To synchronize a test with its parameters like lowerlimt,upperlimit and unit
        /// </summary>
        /// <param name="testName"></param>
        /// <returns></returns>
        public CallbackResultInfo SyncTest(string testName)
        {
            // Exceptions are traced and give Result false.
            CallbackResultInfo cInfo = new CallbackResultInfo();

            try
            {
                // The selection is cleared before either branch, because Synchronize is called on
                // whatever is selected at that point.
                ultraTreeTTDView.SelectedNodes.Clear();
                //Select root node
                if (!string.IsNullOrEmpty(testName))
                {
                    this.ultraTreeTTDView.Nodes[0].Selected = true;
                    //Search using name
                    UltraTreeNode searchNode = this.ultraTreeTTDView.SelectedNodes[0];
                    testName = GetRegexMatchString(testName);
                    // Each match stays selected while Synchronize(null) is called, so every
                    // matching test is synchronized, and Result becomes true after the first one.
                    while (this.SearchNodes(searchNode, testName, WorkspaceConfig.SearchOptions.TestName, false))
                    {
                        searchNode = this.ultraTreeTTDView.SelectedNodes[0];
                        if (searchNode != null)
                        {
                            cInfo.Result = true;
                            this.Synchronize(null);
                        }
                    }
                }
                else// Sync From root always true...
                {
                    // With no name, the root is selected and synchronized, and Result is always
                    // true unless Synchronize throws.
                    this.ultraTreeTTDView.Nodes[0].Selected = true;
                    cInfo.Result = true;
                    this.Synchronize(null);
                    //Synchronize sync from root node...
                }

                return cInfo;
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SyncTest failed, " + exp.Message, TraceMessageType.Exception);
            }
            cInfo.Result = false;
            return cInfo;
        }

        #endregion Public Methods
    }   // End Of TTDUltraTreeView Class
}       // End Of RALNOZA.QTMApplication
