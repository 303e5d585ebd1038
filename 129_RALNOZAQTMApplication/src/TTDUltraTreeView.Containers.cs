/*
 * Serves the editing and registry commands of the tree view plug-in: copying and cutting test
 * nodes in the test tree, loading, unloading and deleting test containers in the registry tree,
 * and answering messages from target helpers. Menu handlers read the first selected registry node,
 * check that its Tag is a QTMTestContainer or QTMEmbeddedTarget, and pass that node to
 * LoadContainer or UnloadContainer. TargetHelper_TargetMessageReceived does the same work by
 * target and container name, and reports failure through the returned bool and e.Result. The
 * registry tree holds target nodes keyed by target name, and container nodes under them keyed by
 * target name plus container name. Loaded and unloaded state is shown by node colour and image
 * index, and these methods must keep that in step with each container's Loaded flag.
 */
namespace RALNOZA.QTMApplication
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinToolbars;

    using RALNOZA.QTMInterface;
    using RALNOZA.QTMTargetHelper;
    using RALNOZA.QTMSecurity;
    using RALNOZA.QTMApplication.Registry;

    public partial class TTDUltraTreeView : TTDPlugIn
    {
        /// <summary>
        /// Copies the first selected test node. Returns true only after a real node copy; copying
        /// text out of a node being edited, or selecting the root node, returns false.
        /// </summary>
        public bool Copy()
        {
            TraceMessage.Write(ToString(), "Copy", TraceMessageType.Trace);
            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    // While a node label is being edited, only its text goes to the clipboard; the
                    // edit is ended first so the label is final when it is read.
                    if (ultraTreeTTDView.SelectedNodes[0].IsEditing == true)
                    {
                        ultraTreeTTDView.SelectedNodes[0].EndEdit(false);
                        Clipboard.SetText(ultraTreeTTDView.SelectedNodes[0].Text);
                    }
                    else if (ultraTreeTTDView.SelectedNodes[0] != TTDUltraRootNode)
                    {
                        // The root node is never copied. The tree's own copy runs before
                        // StoreToClipboard, so that step sees the newly copied nodes.
                        ultraTreeTTDView.CopySelectedNodes();
                        StoreToClipboard();
                        // The Paste button stays disabled for a locked group, but
                        // GlobalStatus.PasteEnabled is set to true either way.
                        ultraToolbarsManager1.Tools["Paste"].SharedProps.Enabled = !QSecurity.LockedQGroup;
                        GlobalStatus.PasteEnabled = true;
                        Clipboard.SetText(ultraTreeTTDView.SelectedNodes[0].Text);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "Copy " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }
        /// <summary>
        /// Cuts the first selected test node. Returns true only when the cut happens; the root
        /// node, an active link, a declined loop-description warning or an exception all return
        /// false.
        /// </summary>
        public bool Cut()
        {
            TraceMessage.Write(ToString(), "Cut", TraceMessageType.Trace);
            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    if ((ultraTreeTTDView.SelectedNodes[0] != TTDUltraRootNode))
                    {
                        // Refuses a node whose properties mark it as a link with an active link,
                        // so linked content is not moved out of its place.
                        if (((BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag).Properties.LinkNode == true
                            && ((BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag).Properties.IsLinkActive == true)
                        {
                            AppMessageDialog.Show("Linked nodes cannot be modified.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                            
                            return false;
                        }
                        // A node with a parent is taken to sit inside a folder, so the parent's
                        // Tag is cast to FolderTest; a different Tag type throws and is logged by
                        // the catch below.
                        if (ultraTreeTTDView.SelectedNodes[0].Parent != null)
                        {
                            FolderTest folderTest = ((FolderTest)ultraTreeTTDView.SelectedNodes[0].Parent.Tag);
                            // A folder with scenarios and a valid loop description depends on its
                            // children, so the user must confirm before one of them is removed.
                            if ((folderTest.FolderProperties.Scenarios != null) && (folderTest.FolderProperties.HasValidLoopDescription()))
                            {
                                DialogResult dr = AppMessageDialog.Show("Loop Descriptions should be modified for " + folderTest.Properties.TestName + ".\n               Do you want to continue?", "QSPR - Message Center", 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                                if (dr == DialogResult.No)
                                    return false;
                            }
                        }
                        // Parent and index are read before the cut, because after CutSelectedNodes
                        // the node is no longer in the tree; SelectedNextNode uses them to pick
                        // the node that takes its place.
                        UltraTreeNode parent = ultraTreeTTDView.SelectedNodes[0].Parent;
                        int selectedNodeIndex = ultraTreeTTDView.SelectedNodes[0].Index;
                        ultraTreeTTDView.CutSelectedNodes();
                        StoreToClipboard();
                        ultraToolbarsManager1.Tools["Paste"].SharedProps.Enabled = true;
                        GlobalStatus.PasteEnabled = true;
                        // Both flags mark the tree as changed, so the cut counts as a deletion
                        // from the test tree until it is pasted.
                        TreeChangedDataCollection = true;
                        GlobalStatus.RegistrationStatus.TreeNodeDeleted = true;
                        SelectedNextNode(parent, selectedNodeIndex);
                        // TestNodesColl is emptied before RefreshTreeViewList walks the whole
                        // tree, after the cut, so the refresh sees the tree without the cut node.
                        TestNodesColl.Clear();
                        RefreshTreeViewList(ultraTreeTTDView.Nodes);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "Cut " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Unloads the selected registry container if it is loaded. Returns true when nothing
        /// applies as well: no selection, a non-container node or a container already unloaded.
        /// Returns false only when an exception is caught.
        /// </summary>
        private bool UnloadContainerMenu()
        {
            TraceMessage.Write(ToString(), "UnloadMenuDll", TraceMessageType.Trace);
            try
            {
                if (ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode node = ultraTreeRegistry.SelectedNodes[0];
                    if (node.Tag is QTMTestContainer)
                    {
                        QTMTestContainer tc = (QTMTestContainer)node.Tag;
                        if (tc.Loaded == true)
                        {
                            UnloadContainer(node);
                            // GlobalStatus.RegistryNodeStatus is updated only when an unload
                            // really ran.
                            GlobalStatus.RegistryNodeStatus = RegistrySelectedNode.DllUnLoadedNode;
                            return true;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "UnloadMenuDll " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }
        /// <summary>
        /// Loads the selected registry container if it is not yet loaded. Like UnloadContainerMenu,
        /// returns true when there is nothing to do and false only on an exception.
        /// </summary>
        private bool LoadContainerMenu()
        {
            TraceMessage.Write(ToString(), "LoadMenuDll", TraceMessageType.Trace);
            try
            {
                if (ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode node = ultraTreeRegistry.SelectedNodes[0];
                    if (node.Tag is QTMTestContainer)
                    {
                        QTMTestContainer tc = (QTMTestContainer)node.Tag;
                        if (tc.Loaded == false)
                        {
                            // For an exclusive .NET container the user may decline exclusive
                            // loading. Its ContainerType is then changed to plain DotNetTest
                            // before the load, and that change stays on the container.
                            if (tc.ContainerType == QTMTestTypes.DotNetTestEx)
                            {
                                DialogResult dr = AppMessageDialog.Show("Do you still want to load it as exclusive ?",
                                    "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.Yes, MessageDialogType.Warning);
                                if (dr == DialogResult.No)
                                {
                                    tc.ContainerType = QTMTestTypes.DotNetTest;
                                }
                            }
                            LoadContainer(node, false);
                            GlobalStatus.RegistryNodeStatus = RegistrySelectedNode.DllLoadedNode;
                            return true;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "LoadContainerMenu " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Deletes the selected container from its target in the registry and from the tree, after
        /// the user confirms. Cancel, no selection or a non-container node return true; only an
        /// exception returns false.
        /// </summary>
        public bool DeleteContainer()
        {
            try
            {
                if (ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode node = ultraTreeRegistry.SelectedNodes[0];
                    if (node.Tag is QTMTestContainer)
                    {
                        QTMTestContainer tc = (QTMTestContainer)node.Tag;

                        DialogResult dr = AppMessageDialog.Show(tc.Name + " will be deleted from the QSPR Registry", "QSPR - Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
                        if (dr == DialogResult.OK)
                        {
                            // A loaded container is unloaded before its registry entry is removed,
                            // so the target is no longer holding it when DeleteTestContainer runs.
                            if (tc.Loaded == true)
                            {
                                UnloadContainer(node);
                            }
                            QTM.theRegistry.GetTarget(tc.TargetName).DeleteTestContainer(tc.Name);
                            // The container node sits under its target node, so it is removed from
                            // the parent's collection; TreeChanged and RegistryChanged mark the
                            // registry as needing to be saved.
                            node.Parent.Nodes.Remove(node);
                            TreeChanged = true;
                            GlobalStatus.RegistrationStatus.RegistryChanged = true;
                            return true;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "DeleteDll " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Setter only; stores the delegate in nodeSelectedDel for use elsewhere in the class.
        /// </summary>
        public OnNodeSelectedDelegate NodeSelectedDel { set { this.nodeSelectedDel = value; } }
        /// <summary>
        /// Handles one target message and returns whether it succeeded. On failure e.Result holds a
        /// reason; any message this method does not finish ends with "Unknown Error" and false.
        /// </summary>
        public bool TargetHelper_TargetMessageReceived(object sender, TargetMessageEventsArg e)
        {
            ProcessTargetMessages d;
            IAsyncResult asyncResult;
            try
            {
                // Called from a non-UI thread, the method queues itself on the UI thread. It then
                // polls until done, sleeping QUEUED_LOOP and pumping messages with DoEvents each
                // round, and returns the bool from EndInvoke.
                if (this.InvokeRequired == true)
                {
                    d = new ProcessTargetMessages(TargetHelper_TargetMessageReceived);
                    asyncResult = this.BeginInvoke(d, new object[] { sender, e });
                    while (!asyncResult.IsCompleted)
                    {
                        System.Threading.Thread.Sleep(QUEUED_LOOP);
                        Application.DoEvents();
                    }
                    return (bool)this.EndInvoke(asyncResult);
                }
                switch (e.TargetMessage)
                {
                    case TargetMessages.AddTarget:
                        // e.Message is an object array here: element 0 is the target type name and
                        // element 1 the input passed on to AddTarget.
                        object[] args = (object[])e.Message;
                        string targetType = args[0].ToString();

                        // Add methods were orginally designed to only accept a single input object.  
                        // Breaking normal convention, this is an array object to pass in an arbitrary number of input parameters
                        bool result = AddTarget(targetType, args[1]);

                        if (result == false)
                        {
                            e.Result = "Error Adding Target";
                        }
                        return result;
                    case TargetMessages.ConnectTarget:
                        // Only embedded targets are connected here. Any other target, or a name
                        // the registry does not know, falls through to the break and the "Unknown
                        // Error" result.
                        QTMTarget target = QTM.theRegistry.GetTarget(e.Message.ToString());
                        if (target is QTMEmbeddedTarget)
                        {
                            // On success the target node gets its connected image; on failure the
                            // user also sees an error dialog.
                            bool returnState = ((QTMEmbeddedTarget)target).Connect();
                            if(returnState)
                            {
                                SetTargetConnectState(target.Name);
                            }
                            else
                            {
                                e.Result = "Unknown Error";
                                AppMessageDialog.Show(this, "Unable to connect target: " + target.Name, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                            }
                            return returnState;

                        }
                        break;
                    case TargetMessages.DisconnectTarget:
                        QTMTarget target2 = QTM.theRegistry.GetTarget(e.Message.ToString());
                        if (target2 is QTMEmbeddedTarget)
                        {
                            // The tree is switched to the disconnected look even when Disconnect
                            // returns false, and all of the target's containers are marked
                            // unloaded.
                            bool resultb = ((QTMEmbeddedTarget)target2).Disconnect();
                            if (resultb == false)
                            {
                                e.Result = "Unknown Error";
                            }
                            SetTargetDisConnectState(target2.Name);
                            return resultb;
                        }
                        break;
                    case TargetMessages.LoadDLL:
                        // e.Message is a list of strings: target name, container name and an
                        // optional container type. With only two entries the type is "CTS", which
                        // matches no case in the switch below, so the container keeps the type it
                        // already has.
                        List<string> inputArray = (List<string>)e.Message;

                        string targetName = inputArray[0].Trim();
                        string dllName = inputArray[1].Trim();
                        string containerType = "CTS";
                        if (inputArray.Count > 2)
                        {
                            containerType = inputArray[2].Trim();
                        }

                        //Find Target
                        QTMTarget tg = QTM.theRegistry.GetTarget(targetName);
                        if (tg == null)
                        {
                            e.Result = "Target: " + targetName + " not found.";
                            AppMessageDialog.Show(this, "Target: " + targetName + " not found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }
                        else
                        {
                            if (tg != null)
                            {
                                QTMTarget target3 = tg;
                                UltraTreeNode targetNode = RegistryUltraRootNode.Nodes[target3.Name];
                                // An unconnected target is connected first. If it still reports
                                // not connected, the call fails before any container is touched.
                                if (target3.Connected == false)
                                {
                                    target3.Connect();
                                    if (target3.Connected)
                                    {
                                        SetTargetConnectState(target3.Name);
                                    }
                                    else
                                    {
                                        e.Result = "Unable to connect target";
                                        AppMessageDialog.Show(this, "Unable to connect target: " + target3.Name, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                                        return false;
                                    }
                                }

                                if (target3.Connected == true)
                                {
                                    // A container the target does not have yet is added as a
                                    // CTSTest container. Its node key is target name plus
                                    // container name, the same key used to find it on the next
                                    // lines. For example, target "T1" and container "a.dll" give
                                    // key "T1a.dll".
                                    if (target3.GetContainer(dllName) == null)
                                    {
                                        UltraTreeNode dllNode = targetNode.Nodes.Add(dllName);
                                        dllNode.Key = target3.Name + dllName;
                                        targetNode.Expanded = true;
                                        target3.AddTestContainer(dllName, QTMTestTypes.CTSTest);
                                        dllNode.Tag = target3.GetContainer(dllName);
                                    }
                                    UltraTreeNode dllNode2 = targetNode.Nodes[target3.Name + dllName];
                                    QTMTestContainer tc = (QTMTestContainer)dllNode2.Tag;
                                    // An already loaded container is left as it is and counts as
                                    // success. Otherwise the type name, compared without case
                                    // after trimming, picks the container type; an unknown name
                                    // leaves the type as it was.
                                    if (tc.Loaded == false)
                                    {
                                        switch (containerType.ToUpper().Trim())
                                        {
                                            case "DOTNET":
                                                tc.ContainerType = QTMTestTypes.DotNetTest;
                                                break;
                                            case "DOTNETEX":
                                                tc.ContainerType = QTMTestTypes.DotNetTestEx;
                                                break;
                                            case "SCRIPT":
                                                tc.ContainerType = QTMTestTypes.ScriptTest;
                                                break;
                                            case "QSPR":
                                                tc.ContainerType = QTMTestTypes.HiveTest;
                                                break;
                                            case "LABVIEW":
                                                tc.ContainerType = QTMTestTypes.LabVIEWTest;
                                                break;
                                        }
                                        LoadContainer(dllNode2, false);
                                        // Success is judged only by tc.Loaded after LoadContainer
                                        // returns, because LoadContainer logs its own exceptions
                                        // and does not rethrow them.
                                        if (tc.Loaded)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            e.Result = "DLL cannot be loaded";
                                            return false;
                                        }
                                    }
                                    return true;
                                }
                                else
                                {
                                    e.Result = "Target: " + targetName + " cannot be connected.";
                                    AppMessageDialog.Show(this, "Target: " + targetName + " cannot be connected.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                                    return false;
                                }

                            }
                            else
                            {
                                e.Result = "Target: " + targetName + " not an embedded target.";
                                AppMessageDialog.Show(this, "Target: " + targetName + " not an embedded target.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                                return false;

                            }
                        }
                    case TargetMessages.UnloadDLL:
                        // e.Message is a list of target name and container name. Unloading an
                        // unknown target or container fails with a dialog; a container that is not
                        // loaded succeeds with nothing done.
                        List<string> inputArray2 = (List<string>)e.Message;
                        string targetName2 = inputArray2[0].Trim();
                        string dllName2 = inputArray2[1].Trim();
                        QTMTarget tg2 = QTM.theRegistry.GetTarget(targetName2);
                        if (tg2 == null)
                        {
                            e.Result = "Target: " + targetName2 + " not found.";
                            AppMessageDialog.Show(this, "Target: " + targetName2 + " not found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }
                        else
                        {
                            QTMTestContainer tc = tg2.GetContainer(dllName2);
                            if (tc == null)
                            {
                                e.Result = "DLL: " + dllName2 + " not found.";
                                AppMessageDialog.Show(this, "DLL: " + dllName2 + " not found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                                return false;
                            }
                            else
                            {
                                if (tc.Loaded == true)
                                {
                                    // The nodes are found by the same keys used when they were
                                    // created: the target name for the target node, and target
                                    // name plus container name for the container node.
                                    UltraTreeNode targetNode = RegistryUltraRootNode.Nodes[targetName2];
                                    UltraTreeNode dllNode = targetNode.Nodes[targetName2 + dllName2];
                                    UnloadContainer(dllNode);
                                }
                                return true;
                            }
                        }
                    case TargetMessages.loadEmbeddedTarget:
                        // e.Message is a list of a file path and an embedded target name. The file
                        // must exist and the target must be known before the message is passed on.
                        List<string> inputArray3 = (List<string>)e.Message;
                        string pathname = inputArray3[0];
                        string nameEmbeddedTarget = inputArray3[1];

                        if (File.Exists(pathname) == false)
                        {
                            e.Result = pathname + " not found.";
                            AppMessageDialog.Show(this, pathname + " not found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }

                        //Find target
                        QTMTarget tg3 = QTM.theRegistry.GetTarget(nameEmbeddedTarget);
                        if (tg3 == null)
                        {
                            e.Result = "Target: " + nameEmbeddedTarget + " not found.";
                            AppMessageDialog.Show(this, "Target: " + nameEmbeddedTarget + " not found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }
                        else
                        {
                            // Only an embedded target is connected and handed the whole message;
                            // its ProcessTargetMessage result becomes the return value. A target
                            // of another type falls through to the break and "Unknown Error".
                            if (tg3 is QTMEmbeddedTarget)
                            {
                                QTMEmbeddedTarget embeddedTarget = (QTMEmbeddedTarget)tg3;
                                UltraTreeNode targetNode = RegistryUltraRootNode.Nodes[embeddedTarget.Name];
                                if (embeddedTarget.Connected == false)
                                {
                                    embeddedTarget.Connect();
                                    if (embeddedTarget.Connected)
                                    {
                                        SetTargetConnectState(embeddedTarget.Name);
                                    }
                                    else
                                    {
                                        e.Result = "Unable to connect target:";
                                        AppMessageDialog.Show(this, "Unable to connect target: " + nameEmbeddedTarget, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                                        return false;
                                    }
                                }

                                return embeddedTarget.ProcessTargetMessage(e);
                            }
                        }
                        break;


                }
            }
            catch(Exception error)
            {
                // Any exception, including a cast of e.Message to the wrong type or an index past
                // the end of the input list, becomes a false result carrying the exception text.
                e.Result = error.Message;
                return false;
            }
            e.Result = "Unknown Error";
            return false;
        }

        /// <summary>
        /// Starts loading a container through the registry. newContainer is passed straight on to
        /// the registry's LoadContainer.
        /// </summary>
        public void LoadContainer(UltraTreeNode containerNode, bool newContainer)
        {
            TraceMessage.Write(this.ToString(), "LoadContainer " + containerNode.Text, TraceMessageType.Trace);
            try
            {
                // The node is first given the unloaded look (red, image 11). UpdateLoadedDLL is
                // what switches it to the loaded look and fills in its tests, so a load that never
                // gets there leaves it shown as unloaded.
                containerNode.Override.NodeAppearance.ForeColor = Color.Red;
                containerNode.Override.NodeAppearance.Image = 11;
                QTMTestContainer tc = (QTMTestContainer)containerNode.Tag;
                QTM.theRegistry.LoadContainer(tc, newContainer);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "LoadContainer " + ex.Message, TraceMessageType.Exception);
            }

        }
        /// <summary>
        /// Marks a container as loaded, builds its test list from listOfTests and rebuilds the
        /// container's child nodes. Calls from other threads are marshalled through a blocking
        /// Invoke, so the caller waits until the tree is updated.
        /// </summary>
        private void UpdateLoadedDLL(UltraTreeNode containerNode, string listOfTests)
        {
            if (this.InvokeRequired == true)
            {
                UpdateLoadedDllDelegate d = new UpdateLoadedDllDelegate(UpdateLoadedDLL);
                this.Invoke(d, new object[] { containerNode, listOfTests });
                return;
            }
            TraceMessage.Write(this.ToString(), "UpdateLoadedDLL", TraceMessageType.Trace);
            try
            {
                if (containerNode != null)
                {
                    QTMTestContainer tc = (QTMTestContainer)containerNode.Tag;
                    tc.Loaded = true;
                    tc.CreateTestList(listOfTests);
                    // Orange italic marks a container loaded from an updated DLL path whose name
                    // differs from the original name, ignoring case; any other container is shown
                    // in black, not italic.
                    if (tc.IsDllPathUpdated == true && string.Compare(tc.OriginalName, tc.UpdatedDllPathName, true) != 0)
                    {
                        containerNode.Override.NodeAppearance.ForeColor = Color.DarkOrange;
                        containerNode.Override.NodeAppearance.FontData.Italic = DefaultableBoolean.True;
                    }
                    else
                    {
                        containerNode.Override.NodeAppearance.ForeColor = Color.Black;
                        containerNode.Override.NodeAppearance.FontData.Italic = DefaultableBoolean.False;
                    }
                    containerNode.Override.NodeAppearance.FontData.Underline = DefaultableBoolean.False;
                    // Image 10 is the loaded-container image. Underline is cleared first and set
                    // again only for the exclusive .NET type, so it always matches the current
                    // type.
                    containerNode.Override.NodeAppearance.Image = 10;
                    QTMTestContainer tc2 = (QTMTestContainer)containerNode.Tag;
                    if (tc2.ContainerType == QTMTestTypes.DotNetTestEx)
                    {
                        containerNode.Override.NodeAppearance.FontData.Underline = DefaultableBoolean.True;
                    }
                    // Old children are removed before the rebuild so that tests from an earlier
                    // load are not listed twice.
                    containerNode.Nodes.Clear();
                    AddTestNodesToRegistryTree(tc, containerNode);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "UpdateLoadedDLL " + ex.Message, TraceMessageType.Exception);
            }
        }
        /// <summary>
        /// Builds folder nodes from the dotted test names. For example, "RALNOZA.Suite.Grp.Run"
        /// becomes folders "RALNOZA.Suite" and "Grp" with the leaf "Run". A "RALNOZA" segment is
        /// joined to the segment after it and never becomes a folder of its own. LabVIEW and script
        /// tests are added flat.
        /// </summary>
        private void AddTestNodesToRegistryTree(QTMTestContainer testContainer, UltraTreeNode containerNode)
        {
            // key builds the folder path: it starts as the container name and each folder name is
            // appended to it. For container "C", the names "Suite" and "Grp" give keys "CSuite"
            // and then "CSuiteGrp", so folders with the same path are shared between tests.
            string[] nameArray;
            string nodeName;
            string key;
            int i;
            UltraTreeNode currentNode = containerNode;
            foreach (QTMTest test in testContainer.Tests)
            {
                // Every test name segment except the last becomes a folder level. The last segment
                // is the leaf node that holds the test; a name without dots gives a leaf directly
                // under the container.
                if (testContainer.ContainerType != QTMTestTypes.LabVIEWTest && testContainer.ContainerType != QTMTestTypes.ScriptTest)
                {
                    nameArray = test.Name.Split('.');
                    nodeName = "";
                    key = testContainer.Name;
                    currentNode = containerNode;

                    #region Node Organization


                    for (i = 0; i < nameArray.Length - 1; i++)
                    {
                        if (nameArray[i] == "RALNOZA")
                        {
                            nodeName = nameArray[i];
                        }
                        else
                        {
                            if (nodeName == "RALNOZA")
                            {
                                nodeName = "RALNOZA." + nameArray[i];
                            }
                            else
                            {
                                nodeName = nameArray[i];
                            }
                            key = key + nodeName;
                            if (currentNode.Nodes.Exists(key))
                            {
                                currentNode = currentNode.Nodes[key];
                            }
                            else
                            {
                                currentNode = currentNode.Nodes.Add(key, nodeName);
                            }
                            // The folder directly above the leaf gets image 13 and the folders
                            // above it get image 14. Folders take their colour and visibility from
                            // the container's Loaded and HideTests settings.
                            if (i == nameArray.Length - 2)
                            {
                                currentNode.Override.NodeAppearance.Image = 13;
                            }
                            else
                            {
                                currentNode.Override.NodeAppearance.Image = 14;
                            }
                            if (testContainer.Loaded)
                            {
                                currentNode.Override.NodeAppearance.ForeColor = Color.Black;
                            }
                            else
                            {
                                currentNode.Override.NodeAppearance.ForeColor = Color.Gray;
                            }
                            if (testContainer.HideTests)
                            {
                                currentNode.Visible = false;
                            }
                            else
                            {
                                currentNode.Visible = true;
                            }
                        }

                    }
                    // Leaf nodes are added with an empty key, so they are found by the test in
                    // their Tag and not by key.
                    currentNode = currentNode.Nodes.Add("", nameArray[nameArray.Length - 1]);
                    #endregion
                }
                else
                {
                    // Each flat test is added directly under the container node.
                    currentNode = containerNode.Nodes.Add("", test.Name);
                }
                // Every leaf, nested or flat, holds its QTMTest in Tag and gets the loaded look
                // (image 3, black) or the unloaded look (image 12, gray). HideTests hides it.
                currentNode.Tag = test;
                if (testContainer.Loaded)
                {
                    currentNode.Override.NodeAppearance.Image = 3;
                    currentNode.Override.NodeAppearance.ForeColor = Color.Black;
                }
                else
                {
                    currentNode.Override.NodeAppearance.Image = 12;
                    currentNode.Override.NodeAppearance.ForeColor = Color.Gray;
                }
                if (testContainer.HideTests)
                {
                    currentNode.Visible = false;
                }
                else
                {
                    currentNode.Visible = true;
                }
            }
            containerNode.ExpandAll();
        }
        /// <summary>
        /// Asks the container's target to unload it and resets the container. When that throws, the
        /// user sees the error, and Loaded and the node appearance are left as they were. The
        /// registry tree is refreshed in both cases.
        /// </summary>
        private void UnloadContainer(UltraTreeNode containerNode)
        {
            try
            {
                bool flag = false;
                QTMTestContainer tc = (QTMTestContainer)containerNode.Tag;
                try
                {
                    // The target is looked up by the container's TargetName. If the registry
                    // returns null, the call throws inside this inner try and is treated as a
                    // failed unload.
                    QTMTarget tg = (QTM.theRegistry.GetTarget(tc.TargetName));
                    tg.UnloadContainer(tc.ContainerType, tc.Name);
                    tc.Reset();
                    flag = false;
                }
                catch (Exception ex)
                {
                    flag = true;
                    AppMessageDialog.Show(ex.Message, "QSPR - Unload Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                }
                if (!flag)
                {
                    tc.Loaded = false;
                    ChangeNodeAppearancesToUnloaded(containerNode);
                }
                RefreshTree(ultraTreeRegistry);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "UnloadContainer " + containerNode.Text +" " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Recursively gives a node and all nodes below it the unloaded look: tests are gray with
        /// image 12, containers red with image 11, and other nodes, such as folders, turn gray and
        /// keep their image.
        /// </summary>
        private void ChangeNodeAppearancesToUnloaded(UltraTreeNode node)
        {
            if (node.Tag != null && node.Tag is QTMTest)
            {
                node.Override.NodeAppearance.ForeColor = Color.Gray;
                node.Override.NodeAppearance.Image = 12;
            }
            else
                if (node.Tag != null && node.Tag is QTMTestContainer)
                {
                    node.Override.NodeAppearance.ForeColor = Color.Red;
                    node.Override.NodeAppearance.Image = 11;
                }
                else
                {
                    node.Override.NodeAppearance.ForeColor = Color.Gray;
                }
            foreach (UltraTreeNode childNode in node.Nodes)
            {
                ChangeNodeAppearancesToUnloaded(childNode);
            }
        }

        /// <summary>
        /// Opens the options dialog of the selected embedded target. The registry is marked changed
        /// only when the dialog returns OK; any exception is ignored.
        /// </summary>
        private void TargetOptions()
        {
            try
            {
                if (ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode node = ultraTreeRegistry.SelectedNodes[0];
                    if (node.Tag is QTMEmbeddedTarget)
                    {
                        QTMEmbeddedTarget target = (QTMEmbeddedTarget)node.Tag;
                        if (target.Options() == DialogResult.OK)
                        {
                            TreeChanged = true;
                            GlobalStatus.RegistrationStatus.RegistryChanged = true;
                        }
                    }
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Same signature as UpdateLoadedDLL, so that method can pass itself to Invoke when called
        /// from another thread.
        /// </summary>
        public delegate void UpdateLoadedDllDelegate(UltraTreeNode containerNode, string listOfTests);

        /// <summary>
        /// Gives the named target node the connected image 7. A name with no node throws, and the
        /// empty catch ignores it.
        /// </summary>
        private void SetTargetConnectState(string targetName)
        {
            try
            {
                UltraTreeNode targetNode = RegistryUltraRootNode.Nodes[targetName];
                targetNode.Override.NodeAppearance.Image = 7;
            }
            catch { }
            
        }
        /// <summary>
        /// Gives the named target node the disconnected image 8 and marks each of its containers
        /// unloaded and red. Only the container's direct children are set to gray with image 12;
        /// nodes further down keep their look.
        /// </summary>
        private void SetTargetDisConnectState(string targetName)
        {
            try
            {
                UltraTreeNode targetNode = RegistryUltraRootNode.Nodes[targetName];
                targetNode.Override.NodeAppearance.Image = 8;
                foreach (UltraTreeNode nodeContainer in targetNode.Nodes)
                {
                    // Every child of a target node is expected to hold a QTMTestContainer in Tag.
                    // A failed cast stops the loop, and the empty catch hides the error.
                    QTMTestContainer tc = (QTMTestContainer)nodeContainer.Tag;
                    tc.Loaded = false;
                    nodeContainer.Override.NodeAppearance.Image = 11;
                    nodeContainer.Override.NodeAppearance.ForeColor = Color.Red;
                    foreach (UltraTreeNode nodetest in nodeContainer.Nodes)
                    {
                        nodetest.Override.NodeAppearance.Image = 12;
                        nodetest.Override.NodeAppearance.ForeColor = Color.Gray;
                    }
                }

            }
            catch { }
        }
    }
}
