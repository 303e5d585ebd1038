/*
 * Shows the test hierarchy under a RootTest as a tree and lets the user pick one test, returning
 * its index and name through SelectedNodeIndex and SelectedNodeName. The caller sets Root before
 * the form loads, because the Load handler builds the tree from it through LoadTrees and the
 * recursive ConstructTTDTree. Some nodes are locked: the tests met in pre-order up to and
 * including the one whose Index equals GlobalStatus.CurrentNodeIndex, and active link nodes.
 * Locked nodes are painted crimson and given no selection type, and the BeforeSelect handler
 * refuses any crimson node, so only tests after the current one can be chosen. The Ok handler
 * reads the single selected node's Tag, or turns the result into Cancel when nothing is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QSPR.Test;
using RALNOZA.QSPR.Test.BasicTest;

namespace RALNOZA.QTMApplication {
    /// <summary>
    /// Summary description for BranchTreeDialog.
    /// </summary>
    public class BranchTreeDialog : System.Windows.Forms.Form {
        #region Image Constants

        /// <summary>
        /// Indices into imageListOffice2003Small for node images; of these, only ROOT_IMAGE,
        /// FOLDER_IMAGE, FOLDER_SELECTED_IMAGE, LOOP_IMAGE, LOOP_SELECTED_IMAGE, SCRIPT_TEST_IMAGE
        /// and TEST_IMAGE are assigned in this dialog.
        /// </summary>
        private const int FOLDER_FAILED_IMAGE = 0;

        private const int RUNNING_TEST_IMAGE = 1;

        private const int FOLDER_IMAGE = 2;

        private const int FOLDER_SELECTED_FAILED_IMAGE = 3;

        private const int PARAMETER_IMAGE = 4;

        private const int LOOP_SELECTED_PASSED_IMAGE = 5;

        private const int FOLDER_SELECTED_IMAGE = 6;

        private const int TEST_PASSED_IMAGE = 7;

        private const int TEST_FAILED_IMAGE = 8;

        private const int LOOP_SELECTED_FAILED_IMAGE = 9;

        private const int LOOP_PASSED_IMAGE = 10;

        private const int FOLDER_PASSED_IMAGE = 11;

        private const int FOLDER_SELECTED_PASSED_IMAGE = 13;

        private const int LOOP_FAILED_IMAGE = 14;

        private const int LOOP_IMAGE = 15;

        private const int TEST_IMAGE = 16;

        private const int ROOT_IMAGE = 17;

        private const int LOOP_SELECTED_IMAGE = 18;

        private const int TOOL_TEST_IMAGE = 19;

        private const int ROOT_PASSED_IMAGE = 20;

        private const int ROOT_FAILED_IMAGE = 21;

        private const int FOLDER_RUNNING_IMAGE = 22;

        private const int FOLDER_SELECTED_RUNNING_IMAGE = 23;

        private const int ROOT_RUNNING_IMAGE = 24;

        private const int SCRIPT_TEST_IMAGE = 25;

        private const int EXCEPTION_IMAGE = 26;

        private const int QUEUED_TEST = 27;

        private const int QUEUED_FOLDER = 28;

        private const int QUEUED_SELECTED_FOLDER = 29;

        private const int QUEUED_LOOP = 30;

        private const int QUEUED_LOOP_SELECTED = 31;

        private const int QUEUED_SCRIPT_TEST = 32;

        private const int QUEUED_ROOT = 33;

        private const int QUEUED_TOOL_TEST = 34;
        #endregion

        #region Seed Flag Constants

        private const int TOOL_TEST = 0;

        private const int STOP_ON_ERROR = 1;

        private const int MUST_RUN_TEST = 2;
        #endregion

        private System.Windows.Forms.ImageList imageListOffice2003Small;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Source of the tree; it defaults to an empty RootTest named "Root" and is replaced
        /// through the write-only Root property, which has to happen before the form loads for the
        /// new value to be shown.
        /// </summary>
        private RootTest root = new RootTest("Root");
        public RootTest Root {
            set { this.root = value; }
        }

        /// <summary>
        /// Both selection properties are filled only by btnOk_Click from the chosen test; they keep
        /// their previous values, "" by default, when the dialog is cancelled or closed without a
        /// single selection.
        /// </summary>
        private string selectedNodeName = "";
        public string SelectedNodeName {
            get { return this.selectedNodeName; }
            set { this.selectedNodeName = value; }
        }

        private string selectedNodeIndex = "";
        public string SelectedNodeIndex {
            get { return this.selectedNodeIndex; }
            set { this.selectedNodeIndex = value; }
        }
        /// <summary>
        /// Turned true by ConstructTTDTree once the pre-order walk passes the test matching
        /// GlobalStatus.CurrentNodeIndex; nodes built after that point become selectable. LoadTrees
        /// does not clear it, so a second load starts with it already true.
        /// </summary>
        private bool currentNodeFound = false;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTreeTTDView;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        
        public BranchTreeDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BranchTreeDialog));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.imageListOffice2003Small = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.ultraTreeTTDView = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTreeTTDView)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListOffice2003Small
            // 
            this.imageListOffice2003Small.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListOffice2003Small.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListOffice2003Small.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListOffice2003Small.ImageStream")));
            this.imageListOffice2003Small.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 382);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 32);
            this.panel1.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(424, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(512, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ultraTreeTTDView
            // 
            this.ultraTreeTTDView.AutoDragExpandDelay = 1000;
            this.ultraTreeTTDView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTreeTTDView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTreeTTDView.HideSelection = false;
            this.ultraTreeTTDView.ImageList = this.imageListOffice2003Small;
            this.ultraTreeTTDView.ImagePadding = 2;
            this.ultraTreeTTDView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ultraTreeTTDView.Indent = 22;
            this.ultraTreeTTDView.Location = new System.Drawing.Point(0, 0);
            this.ultraTreeTTDView.Name = "ultraTreeTTDView";
            this.ultraTreeTTDView.NodeConnectorColor = System.Drawing.SystemColors.Highlight;
            this.ultraTreeTTDView.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dashed;
            _override1.AllowAutoDragExpand = Infragistics.Win.UltraWinTree.AllowAutoDragExpand.Select;
            _override1.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            _override1.HotTracking = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.Color.AliceBlue;
            appearance1.BackColor2 = System.Drawing.Color.CornflowerBlue;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance1.ForeColor = System.Drawing.Color.Black;
            _override1.HotTrackingNodeAppearance = appearance1;
            _override1.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.ultraTreeTTDView.Override = _override1;
            this.ultraTreeTTDView.PathSeparator = ".";
            this.ultraTreeTTDView.Size = new System.Drawing.Size(600, 382);
            this.ultraTreeTTDView.TabIndex = 0;
            this.ultraTreeTTDView.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.ultraTreeTTDView_BeforeSelect);
            // 
            // BranchTreeDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(600, 414);
            this.Controls.Add(this.ultraTreeTTDView);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BranchTreeDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Branch Test Dialog";
            this.Load += new System.EventHandler(this.BranchTreeDialog_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTreeTTDView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Building the tree on Load means a Root assigned after construction but before the form
        /// is shown is the one displayed.
        /// </summary>
        private void BranchTreeDialog_Load(object sender, System.EventArgs e) {
            this.LoadTrees();
        }

        public void LoadTrees() {
            TraceMessage.Write(this.ToString(), "LoadTrees",
                TraceMessageType.Trace);
            try {
                Infragistics.Win.UltraWinTree.UltraTreeNode tstRoot =
                    new Infragistics.Win.UltraWinTree.UltraTreeNode("", "Root");
                // BeginUpdate holds redraws while ConstructTTDTree adds every descendant;
                // ExpandAll runs after EndUpdate so the whole tree is shown open.
                this.ultraTreeTTDView.BeginUpdate();
                tstRoot.Text = this.root.Properties.TestName;
                tstRoot.Tag = this.root;
                tstRoot.Override.NodeAppearance.Image = ROOT_IMAGE;
                tstRoot.Override.ExpandedNodeAppearance.Image = ROOT_IMAGE;
                tstRoot.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
                tstRoot.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
                this.ultraTreeTTDView.Nodes.Add(tstRoot);
                this.ConstructTTDTree(tstRoot, this.root);
                this.ultraTreeTTDView.EndUpdate();
                this.ultraTreeTTDView.ExpandAll();
                // The root was added with Single selection, but colouring it crimson here makes
                // ultraTreeTTDView_BeforeSelect reject it; any exception in this block is only
                // traced and leaves whatever nodes were already built.
                tstRoot.Override.NodeAppearance.ForeColor = System.Drawing.Color.Crimson;
            }
            catch (Exception ex) {
                TraceMessage.Write(this.ToString(), "LoadTrees " + ex.Message,
                    TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Depth-first search of pNode's descendants, not pNode itself, for the first node whose
        /// BaseTest tag has an Index equal to the trimmed nodeIndex; a match is returned before its
        /// own children are searched, and null means no descendant matched.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTreeNode GetSelectedNode(Infragistics.Win.UltraWinTree.UltraTreeNode pNode,
            string nodeIndex) {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in pNode.Nodes) {
                if (node.Tag is BaseTest &&
                    ((BaseTest)node.Tag).Index == nodeIndex.Trim()) {
                    return node;
                }
                if (node.Nodes.Count > 0) {
                    Infragistics.Win.UltraWinTree.UltraTreeNode childNode = this.GetSelectedNode(node, nodeIndex.Trim());
                    if (childNode != null) {
                        return childNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds one tree node per entry of folderTest.TestList under Parent and recurses into
        /// folder tests, so nodes are created in pre-order. Exceptions are traced and end only the
        /// loop of the level where they occur; the caller's loop carries on with its next sibling.
        /// </summary>
        private void ConstructTTDTree(Infragistics.Win.UltraWinTree.UltraTreeNode Parent, FolderTest folderTest) {
            try {
                foreach (BaseTest test in folderTest.TestList) {
                    Infragistics.Win.UltraWinTree.UltraTreeNode testNode = Parent.Nodes.Add(test.Properties.TestName);
                    testNode.Tag = test;
                    testNode.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
                    // Selectability is decided before currentNodeFound is updated, so the current
                    // test itself stays locked. For example, with tests A, B (current), C in that
                    // order, A and B are crimson and C can be picked unless it is a link node with
                    // an active link; B's children, added by the recursion below, also come after
                    // B and are selectable.
                    if (this.currentNodeFound &&
                        !(test.Properties.LinkNode &&
                          test.Properties.IsLinkActive == true)) {
                        testNode.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
                    }
                    else {
                        testNode.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
                        testNode.Override.NodeAppearance.ForeColor = System.Drawing.Color.Crimson;
                    }
                    if (test.Index == GlobalStatus.CurrentNodeIndex) {
                        this.currentNodeFound = true;
                    }
                    testNode.Key = "";
                    testNode.CheckedState = test.Properties.CheckStateTest;
                    // A folder with a non-null, non-empty Scenarios list gets the loop images, a
                    // null list gets the folder images, and an empty non-null list leaves the node
                    // with no image set.
                    if (test is FolderTest) {
                        if (((FolderTest)test).FolderProperties.Scenarios != null) {
                            if (((FolderTest)test).FolderProperties.Scenarios.Count > 0) {
                                testNode.Override.NodeAppearance.Image = LOOP_IMAGE;
                                testNode.Override.ExpandedNodeAppearance.Image = LOOP_SELECTED_IMAGE;
                            }
                        }
                        else {
                            testNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
                            testNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
                        }

                        this.ConstructTTDTree(testNode, (FolderTest)test);
                    }
                    else if (test is ScriptTest) {
                        testNode.Override.NodeAppearance.Image = SCRIPT_TEST_IMAGE;
                    }
                    else {
                        testNode.Override.NodeAppearance.Image = TEST_IMAGE;
                    }
                }
            }
            catch (Exception ex) {
                TraceMessage.Write(this.ToString(), "ConstructTTDTree " + ex.Message,
                    TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// btnOk already carries DialogResult.OK; with exactly one node selected the chosen test's
        /// Index and TestName are copied out, otherwise the result is changed to Cancel and both
        /// properties keep their previous values.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e) {
            if (this.ultraTreeTTDView.SelectedNodes.Count == 1) {
                this.selectedNodeIndex =
                    ((BaseTest)this.ultraTreeTTDView.SelectedNodes[0].Tag).Index;
                this.selectedNodeName =
                    ((BaseTest)this.ultraTreeTTDView.SelectedNodes[0].Tag).Properties.TestName;
            }
            else {
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel, so closing here leaves SelectedNodeIndex and
        /// SelectedNodeName untouched.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Crimson fore colour is the marker LoadTrees and ConstructTTDTree set on locked nodes;
        /// cancelling here keeps the selection from moving onto them.
        /// </summary>
        private void ultraTreeTTDView_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e) {
            if(e.NewSelections[0].Override.NodeAppearance.ForeColor
                == System.Drawing.Color.Crimson) {
                e.Cancel=true;
            }
        }
    }
}
