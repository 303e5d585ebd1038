/*
 * Edits a list of test conditions and a boolean expression that combines them, and builds a new
 * ConditionMgr from them when the user confirms. On load, the manager's conditions go into the
 * formula builder, a tree of tests is built from the application's root test, and the builder's
 * selected condition is shown in the condition editor. Editing always works on a clone
 * (conditionToModify) of the condition the builder holds (conditionSelected); SaveCondition
 * validates the clone and copies its fields back into that held instance. Changing the grid
 * selection, creating a condition and pressing OK all run ValidateSelectedConditions first, so
 * unsaved or invalid edits are saved, discarded or block the action.
 * ignoreConditionSelectionChange is raised whenever this code changes the grid selection itself,
 * so the selection handler does not validate a second time.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// Modal editor for pre conditions and logging conditions. PreConditionMgr supplies the
    /// starting conditions, and after DialogResult.OK it returns the manager built from the
    /// dialog's contents.
    /// </summary>
    public class PreConditionDialog : Form
    {
        /// <summary>
        /// Indexes into imageList, whose images are registered at positions 0 to 20 in
        /// InitializeComponent. ResetTestTree draws the tree icons from these values.
        /// </summary>
        private const int FOLDER_FAILED_IMAGE = 0, RUNNING_TEST_IMAGE = 1, FOLDER_IMAGE = 2, SELECTED_FOLDER_FAILED_IMAGE = 3, PARAMETER_IMAGE = 4,
                        SCENARIO_SELECTED_PASSED_IMAGE = 5, FOLDER_SELECTED_IMAGE = 6, TEST_PASSED_IMAGE = 7, TEST_FAILED_IMAGE = 8,
                        SCENARIO_SELECTED_FAILED_IMAGE = 9, SCENARIO_PASSED_IMAGE = 10, FOLDER_PASSED_IMAGE = 11, PARAMETER_SELECTED_IMAGE = 12,
                        SELECTED_FOLDER_PASSED_IMAGE = 13, SCENARIO_FAILED_IMAGE = 14, SCENARIO_IMAGE = 15, TEST_IMAGE = 16, ROOT_IMAGE = 17,
                        SCENARIO_SELECTED_IMAGE = 18, INPUT_PARAMETER_IMAGE = 19, OUTPUT_PARAMETER_IMAGE = 20;
                        
        /// <summary>
        /// Maps each test's Index to its tree node. LoadTreeView and LoadTree fill it, and
        /// LoadCondition uses it to find the node for conditionToModify.TestIndex. Hashtable.Add
        /// throws on a repeated Index, which ends the loading of the folder being walked at that
        /// point.
        /// </summary>
        private Hashtable nodeCollection = new Hashtable();
        /// <summary>
        /// Set once the depth-first walk reaches GlobalStatus.CurrentNodeIndex. From then on
        /// LoadTree adds no further nodes at any level, so the tree holds only the tests that come
        /// before the current one in walk order, plus the current one.
        /// </summary>
        private bool currentNodeFound;
        private ConditionMgr preConditionMgr = new ConditionMgr();
        /// <summary>
        /// conditionSelected is the instance the formula builder holds, and conditionToModify is
        /// the clone the editor changes. HasConditionChanged compares the two, and SaveCondition
        /// copies the clone back into conditionSelected.
        /// </summary>
        private TestPreCondition conditionSelected, conditionToModify;
        /// <summary>
        /// True while this code changes the builder's selection or contents, so
        /// conditionGrid_SelectionChange ignores the events this raises.
        /// </summary>
        private bool ignoreConditionSelectionChange;
        /// <summary>
        /// When true, SaveCondition skips its overwrite question. It is set for a condition that
        /// was just created, or after the user has already answered Yes to saving.
        /// </summary>
        private bool conditionSelectedIsNew;
        /// <summary>
        /// Cleared only while LoadCondition selects a node, so that ultraTreeView_AfterSelect keeps
        /// the parameter name of the loaded condition instead of blanking it.
        /// </summary>
        private bool resetParamNameOnTreeChange = true;
        /// <summary>
        /// Appears in message captions. LoadTree compares it with "Logging Condition" to decide
        /// whether to add the current test's name to the title.
        /// </summary>
        private string dialogTypeStr = "Pre Condition";

        private System.ComponentModel.IContainer components;
        private UltraTree ultraTreeView;
        private ImageList imageList;
        private Button btnCancel;
        private CreateConditionUC createCondition;
        private Label label1;
        private CheckBox chkConditionActive;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnSaveCondition;
        private Button btnDeleteCondition;
        private Button btnNewCondition;
        private FormulaBuilderUC formulaBuilderUC1;
        private RadioButton radioNotMet;
        private RadioButton radioMet;
        private Button btnOK;
             
        /// <summary>
        /// ConditionParameterType.Both lets the editor offer parameters of both kinds. The grid
        /// handler routes every selection change in the formula builder through the validation in
        /// conditionGrid_SelectionChange.
        /// </summary>
        public PreConditionDialog()
        {
            InitializeComponent();
            createCondition.ParameterType = ConditionParameterType.Both;
            formulaBuilderUC1.AddGridSelectionChangeHandler(new EventHandler(conditionGrid_SelectionChange));
        }

        /// <summary>
        /// Load replaces a null manager with an empty one. btnOK_Click assigns a new instance
        /// rather than changing the existing one, so a caller has to read this property again after
        /// OK to see the result.
        /// </summary>
        public ConditionMgr PreConditionMgr
        {
            get { return preConditionMgr; } 
            set { preConditionMgr = value; }
        }

        /// <summary>
        /// Write-only. It sets the title, label and icon, and moves both radio buttons 37 pixels
        /// sideways. The moves are relative to where the buttons already are: setting
        /// LoggingCondition and then TestPreCondition puts them back at the designer positions, X
        /// 167 and 211.
        /// </summary>
        public PreConditionDialogType DialogType
        {
            set
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(PreConditionDialog));
                switch (value)
                {
                    case PreConditionDialogType.LoggingCondition:
                        Text = "Data Logging Condition";
                        label1.Text = "Parameter will be logged if condition is:";
                        radioMet.Location = new Point(radioMet.Location.X + 37, radioMet.Location.Y);
                        radioNotMet.Location = new Point(radioNotMet.Location.X + 37, radioNotMet.Location.Y);
                        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.WarningIcon")));
                        dialogTypeStr = "Logging Condition";
                        break;
                    case PreConditionDialogType.TestPreCondition:
                        Text = "QSPR Test Pre Condition";
                        label1.Text = "Test will only run if condition is:";
                        radioMet.Location = new Point(radioMet.Location.X - 37, radioMet.Location.Y);
                        radioNotMet.Location = new Point(radioNotMet.Location.X - 37, radioNotMet.Location.Y);
                        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                        dialogTypeStr = "Pre Condition";
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the setup in order. It fills the builder and reads its selection, then sets the
        /// options, then builds the tree, and finally loads the condition, which needs
        /// nodeCollection to be filled by then. An exception ends the setup at the step where it
        /// happened.
        /// </summary>
        private void PreConditionDialog_Load(object sender, EventArgs e)
        {
            try
            {
                if (preConditionMgr == null)
                {
                    preConditionMgr = new ConditionMgr();
                }

                // Adding conditions to the builder can fire its selection event. The flag keeps
                // that event from triggering validation before any state is set.
                ignoreConditionSelectionChange = true;

                foreach (BaseCondition c in preConditionMgr.Conditions)
                {
                    formulaBuilderUC1.AddCondition(c);
                }

                // The builder decides which condition is selected after the conditions are added.
                // The dialog only follows that choice and edits a clone of it.
                conditionSelected = formulaBuilderUC1.SelectedCondition as TestPreCondition;
                if (conditionSelected != null)
                {
                    conditionToModify = Clone(conditionSelected);
                }

                chkConditionActive.Checked = preConditionMgr.Enabled;
                // The "met" radio button is tied to NegateResult: it is checked when NegateResult
                // is true, and btnOK_Click writes its state back to the same property.
                radioMet.Checked = preConditionMgr.NegateResult;
                formulaBuilderUC1.Expression = preConditionMgr.Expression;

                ignoreConditionSelectionChange = false;

                // The tree must exist before LoadCondition, which selects the node for the
                // condition's TestIndex.
                LoadTreeView();
                LoadCondition();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the root node from the RootTest stored on TTDUltraTreeView.TTDUltraRootNode,
        /// adds its descendants up to the current test, assigns icons and then expands every node.
        /// </summary>
        private void LoadTreeView()
        {
            try
            {
                RootTest rootTest = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
                UltraTreeNode newNode = ultraTreeView.Nodes.Add("", rootTest.Properties.TestName);
                newNode.Tag = rootTest;
                nodeCollection.Add(rootTest.Index, newNode);
                LoadTree(rootTest, newNode);

                ResetTestTree(newNode);
                ultraTreeView.ExpandAll();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Makes the editor usable and points the tree at the test the clone refers to. Selecting
        /// that node fires ultraTreeView_AfterSelect, which supplies that test's parameters to the
        /// editor. A global-variable condition, or one whose test is not in the tree, instead
        /// clears the tree selection.
        /// </summary>
        private void LoadCondition()
        {
            try
            {
                if (conditionToModify == null) return;

                this.ultraTreeView.Enabled = true;
                createCondition.Enabled = true;
                btnDeleteCondition.Enabled = true;
                btnSaveCondition.Enabled = true;

                // An empty TestIndex means no test is tied to the condition, so the editor gets no
                // parameter list.
                if (conditionToModify.TestIndex == "")
                {
                    createCondition.Parameters = null;
                }

                if (conditionToModify.TestConditionType != ConditionType.GlobalVariables
                    && conditionToModify.TestIndex != "" && nodeCollection.ContainsKey(conditionToModify.TestIndex))
                {
                    UltraTreeNode nodeToExpand = (UltraTreeNode)nodeCollection[conditionToModify.TestIndex];
                    nodeToExpand.BeginEdit();
                    nodeToExpand.EndEdit(false);
                    // AfterSelect normally blanks ParameterName. The flag is lowered only around
                    // this selection, so the loaded condition keeps the parameter it names.
                    resetParamNameOnTreeChange = false;
                    nodeToExpand.Selected = true;
                    resetParamNameOnTreeChange = true;
                    nodeToExpand.BringIntoView();
                }
                else
                {
                    // Deselct all - for Global Variables
                    foreach (UltraTreeNode n in this.ultraTreeView.SelectedNodes)
                    {
                        n.Selected = false;
                    }
                }

                // Assigned last, after any node selection has already given the editor the
                // parameters of the chosen test.
                createCondition.Condition = conditionToModify;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the folder depth-first, adding a node per test and registering it in
        /// nodeCollection. Example: root children folder A (holding A1 and A2) and test B, with A1
        /// as the current test. A is added and recursed into, A1 is added and marks the walk found,
        /// so A2 is skipped. Back at the root level, B is skipped by the check at the start of the
        /// loop. The tree ends as root, A, A1.
        /// </summary>
        private void LoadTree(FolderTest folder, UltraTreeNode parentNode)
        {
            try
            {
                foreach (BaseTest _Test in folder.TestList)
                {
                    if (currentNodeFound) break;
                    UltraTreeNode node = parentNode.Nodes.Add("", _Test.Properties.TestName);
                    node.Tag = _Test;
                    nodeCollection.Add(_Test.Index, node);

                    if (GlobalStatus.CurrentNodeIndex == _Test.Index)
                    {
                        currentNodeFound = true;
                        // Only a pre condition dialog gets " - <test name>" added to its title.
                        // This relies on DialogType being set before Load.
                        if (dialogTypeStr != "Logging Condition")
                        {
                            this.Text = this.Text + " - " + _Test.Properties.TestName;
                        }
                    }

                    if (currentNodeFound) break;
                    // Recursion happens before the Expanded check, so a folder's children already
                    // exist when its own expansion state is applied.
                    if (_Test is FolderTest)
                        LoadTree((FolderTest)_Test, node);

                    if (_Test is FolderTest)
                    {
                        FolderTest f_Test = _Test as FolderTest;
                        if (f_Test.FolderProperties.Expanded)
                        {
                            node.Expanded = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Chooses icons for the nodes below this one and recurses into each child that has
        /// children. A node counts as a folder here when it has child nodes, and LoadTree only
        /// gives children to FolderTest nodes, so the FolderTest casts hold. A folder with at least
        /// one scenario uses the scenario icon pair, otherwise the folder pair. Link nodes whose
        /// link is not active get red text.
        /// </summary>
        private void ResetTestTree(UltraTreeNode ParentNode)
        {
            BaseTest Test;
            if (ParentNode.Nodes.Count > 0)
            {
                Test = (BaseTest)ParentNode.Tag;

                if (Test is RootTest)
                {
                    ParentNode.Override.NodeAppearance.Image = ROOT_IMAGE;
                    ParentNode.Override.ExpandedNodeAppearance.Image = ROOT_IMAGE;
                }
                else
                {
                    // A null Scenarios list gets the same icons as an empty one.
                    if (((FolderTest)Test).FolderProperties.Scenarios != null)
                    {
                        if (((FolderTest)Test).FolderProperties.Scenarios.Count > 0)
                        {
                            ParentNode.Override.NodeAppearance.Image = SCENARIO_IMAGE;
                            ParentNode.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
                        }
                        else
                        {
                            ParentNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
                            ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
                        }
                    }
                    else
                    {
                        ParentNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
                        ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
                    }
                }

                foreach (UltraTreeNode node in ParentNode.Nodes)
                {
                    if (node.Nodes.Count > 0)
                    {
                        // Test is a Folder
                        BaseTest _Test = (BaseTest)node.Tag;
                        if (((FolderTest)_Test).FolderProperties.Scenarios != null)
                        {
                            if (((FolderTest)_Test).FolderProperties.Scenarios.Count > 0)
                            {
                                node.Override.NodeAppearance.Image = SCENARIO_IMAGE;
                                node.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
                            }
                            else
                            {
                                node.Override.NodeAppearance.Image = FOLDER_IMAGE;
                                node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
                            }
                        }
                        else
                        {
                            node.Override.NodeAppearance.Image = FOLDER_IMAGE;
                            node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
                        }

                        if (_Test.Properties.LinkNode)
                        {
                            if (_Test.Properties.IsLinkActive != true)
                            {
                                node.Override.NodeAppearance.ForeColor = Color.Red;
                            }
                        }
                        // The recursive call sets the same icons on this node again as its own
                        // parent step, and then handles its children.
                        ResetTestTree(node);
                    }
                    else
                    {
                        BaseTest _Test = (BaseTest)node.Tag;
                        // A folder with no loaded children, for example one cut off by the
                        // current-test stop, still gets the folder icon.
                        if (_Test is FolderTest)
                        {
                            node.Override.NodeAppearance.Image = FOLDER_IMAGE;
                            node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
                        }
                        else
                        {
                            node.Override.NodeAppearance.Image = TEST_IMAGE;
                            node.Override.ExpandedNodeAppearance.Image = TEST_IMAGE;
                        }

                        if (_Test.Properties.LinkNode)
                        {
                            if (_Test.Properties.IsLinkActive != true)
                            {
                                node.Override.NodeAppearance.ForeColor = Color.Red;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the first selected node. It gives that test's parameters to the editor and ties the
        /// clone to the test's Index. When no condition is loaded, the tree is disabled by
        /// LoadCondition's counterpart in btnDeleteCondition_Click and by the designer defaults.
        /// </summary>
        private void ultraTreeView_AfterSelect(object sender, SelectEventArgs e)
        {
            try
            {
                BaseTest _Test = (BaseTest)ultraTreeView.SelectedNodes[0].Tag;
                createCondition.Parameters = _Test.Properties.Parameters;
                conditionToModify.TestIndex = _Test.Index;
                if (resetParamNameOnTreeChange)
                {
                    conditionToModify.ParameterName = "";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The met/not met choice only matters while the condition is active, so it is greyed out
        /// together with its label.
        /// </summary>
        private void chkConditionActive_CheckedChanged(object sender, EventArgs e)
        {
            if (chkConditionActive.Checked)
            {
                radioMet.Enabled = true;
                radioNotMet.Enabled = true;
                label1.ForeColor = System.Drawing.SystemColors.ControlText;
            }
            else
            {
                radioMet.Enabled = false;
                radioNotMet.Enabled = false;
                label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            }
        }

        /// <summary>
        /// Completes the dialog in stages. Pending edits are validated first. An inactive condition
        /// gives a Yes/No/Cancel prompt: Yes enables it, No keeps it disabled and goes on, Cancel
        /// stays in the dialog. With an empty expression, exactly one condition and the condition
        /// active, that condition's name is offered as the expression.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateSelectedConditions())
            {
                return;
            }

            if (!chkConditionActive.Checked)
            {
                DialogResult res = AppMessageDialog.Show(this, dialogTypeStr +" is not enabled. Do you want to enable it?", "QSPR - Message Center",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, DialogResult.No, MessageDialogType.Warning);
                if (res == DialogResult.Yes)
                {
                    chkConditionActive.Checked = true;
                }
                else if (res == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Example: an empty expression with the single condition C1 becomes the expression
            // "C1" once the user presses OK. With two or more conditions, no default is offered
            // and CheckSyntax decides.
            if (formulaBuilderUC1.Expression.Trim().Length == 0
                && formulaBuilderUC1.NumberOfConditions == 1
                && chkConditionActive.Checked == true)
            {
                DialogResult res = AppMessageDialog.Show("Default expression will be used: " + formulaBuilderUC1.GetCondition(0).Name , "QSPR - Message Center",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, DialogResult.OK, MessageDialogType.Warning);
                if (res == DialogResult.Cancel)
                {
                    return;
                }
                formulaBuilderUC1.Expression = formulaBuilderUC1.GetCondition(0).Name;
            }
            
            // An empty expression is accepted without a syntax check only while the condition is
            // inactive, so an inactive dialog with no formula still closes with OK.
            if ((formulaBuilderUC1.Expression.Trim().Length == 0 && chkConditionActive.Checked == false) || formulaBuilderUC1.CheckSyntax(false))
            {
                preConditionMgr = new ConditionMgr(formulaBuilderUC1.Expression);
                preConditionMgr.Enabled = chkConditionActive.Checked;
                preConditionMgr.NegateResult = radioMet.Checked;

                // Conditions are copied in builder order into a new manager, which replaces the
                // field and is what PreConditionMgr returns afterwards.
                for (int i = 0; i < formulaBuilderUC1.NumberOfConditions; i++)
                {
                    preConditionMgr.AddCondition(formulaBuilderUC1.GetCondition(i));
                }
            }
            else
                return;

            DialogResult = DialogResult.OK;
            GlobalStatus.RegistrationStatus.ParameterAttributeChanged = true;
            this.Close();
        }

        /// <summary>
        /// Runs only for user-driven selection changes. If validation fails, the previous condition
        /// is highlighted again so the grid and the editor still show the same condition. Otherwise
        /// the new selection is cloned and loaded.
        /// </summary>
        private void conditionGrid_SelectionChange(object sender, EventArgs e)
        {
            if (!ignoreConditionSelectionChange)
            {
                ignoreConditionSelectionChange = true;

                if (!ValidateSelectedConditions())
                {
                    formulaBuilderUC1.HighlightedCondition = conditionSelected;
                    ignoreConditionSelectionChange = false;
                    return;
                }
                if (formulaBuilderUC1.SelectedCondition != null)
                {
                    conditionSelected = formulaBuilderUC1.SelectedCondition as TestPreCondition;
                    conditionToModify = Clone(conditionSelected);
                    LoadCondition();
                }
                // A condition reached by selection already exists, so saving it will ask before
                // overwriting.
                conditionSelectedIsNew = false;
                ignoreConditionSelectionChange = false;
            }
        }
        
        /// <summary>
        /// Validates pending edits, then adds a condition that starts as a copy of the current one
        /// and carries the first free name "C&lt;n&gt;". Example: with C1, C2 and C4 present, the
        /// loop stops at i = 3 and the new condition is named C3.
        /// </summary>
        private void btnNewCondition_Click(object sender, EventArgs e)
        {
            ignoreConditionSelectionChange = true;
            if (!ValidateSelectedConditions())
            {
                ignoreConditionSelectionChange = false;
                return;
            }            
            TestPreCondition testPreCondition = new TestPreCondition();
            if (conditionSelected != null)
            {
                // Copy fills the new object with the selected condition's fields, so the new
                // condition begins as a duplicate the user can adjust.
                conditionSelected.Copy(testPreCondition);
            }
            int i = 1;
            while (formulaBuilderUC1.GetCondition("C" + i) != null)
            {
                i++;
            }
            testPreCondition.Name = "C" + i;
            conditionSelected = testPreCondition;
            conditionToModify = Clone(testPreCondition);

            formulaBuilderUC1.AddCondition(testPreCondition);
            formulaBuilderUC1.HighlightedCondition = testPreCondition;
            LoadCondition();

            ignoreConditionSelectionChange = false;
            // Set after the flag is lowered, so the first save of this condition skips the
            // overwrite question.
            conditionSelectedIsNew = true;
        }

        /// <summary>
        /// After the user confirms, removes the selected condition and highlights a blank
        /// BaseCondition so nothing in the grid refers to the removed one. Then it clears both
        /// references and disables the editor and the tree until another condition is loaded.
        /// </summary>
        private void btnDeleteCondition_Click(object sender, EventArgs e)
        {
            ignoreConditionSelectionChange = true;
            if (AppMessageDialog.Show("Are you sure you want to delete " + conditionSelected.Name + "?", "Delete Condition", System.Windows.Forms.MessageBoxButtons.YesNo,
                                      MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.Yes)
            {
                formulaBuilderUC1.RemoveCondition(conditionSelected);
                formulaBuilderUC1.HighlightedCondition = new BaseCondition();
                conditionSelected = null;
                conditionToModify = null;
                btnDeleteCondition.Enabled = false;
                btnSaveCondition.Enabled = false;
                createCondition.Enabled = false;
                this.ultraTreeView.Enabled = false;
            }
            ignoreConditionSelectionChange = false;
        }

        private void btnSaveCondition_Click(object sender, EventArgs e)
        {
            SaveCondition();
        }

        /// <summary>
        /// A copy of the condition that keeps its type and test: BaseCondition.Clone gives a plain
        /// BaseCondition, which is no TestPreCondition.
        /// </summary>
        private static TestPreCondition Clone(TestPreCondition condition)
        {
            // The result is cast back to TestPreCondition, and TestIndex is set separately after
            // Copy.
            TestPreCondition copy = (TestPreCondition)condition.Copy(new TestPreCondition());
            copy.TestIndex = condition.TestIndex;
            return copy;
        }

        /// <summary>
        /// With no condition selected there is nothing to compare, so nothing counts as changed.
        /// Otherwise it uses TestPreCondition.Equals between the held condition and the edited
        /// clone.
        /// </summary>
        private bool HasConditionChanged()
        {
            if (conditionSelected == null ) 
            {
                return false;
            }

            return !conditionSelected.Equals(conditionToModify);
        }

        /// <summary>
        /// Returns true when the current edit may be left. An invalid clone blocks at once. For a
        /// changed clone, Yes saves it (and skips the overwrite question), Cancel blocks, and No
        /// discards the edit, but it still blocks if the stored condition itself is invalid.
        /// </summary>
        private bool ValidateSelectedConditions()
        {
            if (conditionToModify != null && !conditionToModify.IsValid)
            {
                AppMessageDialog.Show("Condition " + conditionSelected.Name + " is not valid. Please edit.", "QSPR - Message Center - " + dialogTypeStr, MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation, DialogResult.OK, MessageDialogType.Error);
                return false;
            }

            if (HasConditionChanged())
            {
                DialogResult res = AppMessageDialog.Show(conditionSelected.Name + " has changed. Do you want to save?", "QSPR - Message Center",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning);
                if (res == DialogResult.Yes)
                {
                    // The user has just agreed to save, so SaveCondition must not ask again
                    // whether to overwrite.
                    conditionSelectedIsNew = true;
                    if (!SaveCondition())
                    {
                        return false;
                    }
                }
                else if (res == DialogResult.Cancel)
                {
                    return false;
                }
                else
                {
                    if (conditionSelected!= null && !conditionSelected.IsValid)
                    {
                        AppMessageDialog.Show("Condition " + conditionSelected.Name + " is not valid. Please edit.", "QSPR - Message Center " + dialogTypeStr, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, DialogResult.OK, MessageDialogType.Error);
                        return false;
                    }
                }
                
            }

            return true;
        }

        /// <summary>
        /// Validates the clone and copies its fields into the held condition. Returns false when
        /// the user declines or a check fails, and in that case conditionSelected is not changed.
        /// The checks run in order: overwrite question, name, type-specific checks, copy-back, and
        /// then UpdateConditionStrings so the builder shows the new values.
        /// </summary>
        private bool SaveCondition()
        {
            string testIndex, errorString = "";
            // Matches any character outside letters, digits and underscore. Example: "Temp 1"
            // matches because of the space and is rejected, while "Temp_1" passes.
            Regex _regex = new Regex(@"[^a-zA-Z0-9_]");

            if (conditionSelectedIsNew == false && AppMessageDialog.Show("Do you want to overwrite condition " + conditionSelected.Name + "?", "QSPR - Message Center", MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.No)
            {
                return false;
            }
            
            if (conditionToModify.Name.Length == 0)
            {
                errorString = "Please enter a condition name.";
            }
            else if (_regex.IsMatch(conditionToModify.Name))
            {
                errorString = "Condition names can only contain alphanumeric characters and underscores." +
                    "\nSpaces, tabs, and special characters are not allowed.";

            }
            else
            {
                for (int i = 0; i < formulaBuilderUC1.NumberOfConditions; i++)
                {
                    BaseCondition currCond = formulaBuilderUC1.GetCondition(i);
                    // The name check ignores case and skips the condition being edited. Example:
                    // renaming to "c1" while another condition is named "C1" fails, but keeping
                    // its own name does not.
                    if (!currCond.Equals(conditionSelected) && currCond.Name.Equals(conditionToModify.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        errorString = "A condition with name " + conditionToModify.Name + " already exists.";
                    }
                }
            }

            if (errorString != "")
            {
                AppMessageDialog.Show(this, errorString, "QSPR - Message Center " + dialogTypeStr, MessageBoxButtons.OK,
                               MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                return false;
            }

            switch (conditionToModify.TestConditionType)
            {
                case ConditionType.TestParameters:
                    if (ultraTreeView.SelectedNodes.Count == 0)
                    {
                        AppMessageDialog.Show(this, "Please select a test node.", "QSPR - Message Center " + dialogTypeStr, MessageBoxButtons.OK,
                                      MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.UIWarning);
                        return false;
                    }

                    // The test saved is the one selected in the tree at save time, not the clone's
                    // TestIndex.
                    testIndex = ((BaseTest)ultraTreeView.SelectedNodes[0].Tag).Index;

                    errorString = "";
                    // Validate
                    if (conditionToModify.ParameterName.Trim().Length == 0)
                    {
                        errorString += "Parameter selection is required. ";
                    }

                    // Value checks run only when the editor reports a selected parameter. For a
                    // constant comparison, an invalid value is an error, and an empty but valid
                    // value needs the user's confirmation.
                    ParameterCls selectedParameter = createCondition.GetSelectedParameter();
                    if (selectedParameter != null)
                    {
                        if ((conditionToModify.CompareToType == CompareType.Const) && !selectedParameter.IsValueValid(conditionToModify.ParameterValue))
                        {
                            errorString += "Parameter value is not valid. ";
                        }
                        else if (conditionToModify.CompareToType == CompareType.Const && conditionToModify.ParameterValue.Length == 0)
                        {
                            DialogResult res = AppMessageDialog.Show(this, "Parameter Value is Empty String. Do you want to continue?", "QSPR - Message Center",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning);
                            if (res == System.Windows.Forms.DialogResult.No)
                            {
                                return false;
                            }
                        }
                        else if (conditionToModify.CompareToType == CompareType.GlobalVariable && conditionToModify.GVToCompareName == "")
                        {
                            errorString += "A global variable to compare to is not selected. ";
                        }
                    }
                    if (errorString != "")
                    {
                        AppMessageDialog.Show(this, errorString, "QSPR - Message Center " + dialogTypeStr, MessageBoxButtons.OK,
                                              MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                        return false;
                    }

                    // Save data to the BaseCondition object
                    conditionSelected.Name = conditionToModify.Name;
                    conditionSelected.TestConditionType = conditionToModify.TestConditionType;
                    conditionSelected.ParameterName = conditionToModify.ParameterName;
                    conditionSelected.ParameterIndex = conditionToModify.ParameterIndex;
                    conditionSelected.ParameterSign = conditionToModify.ParameterSign;
                    conditionSelected.ParameterValue = conditionToModify.ParameterValue;
                    conditionSelected.TestIndex = testIndex;
                    conditionSelected.GVToCompareName = conditionToModify.GVToCompareName;
                    conditionSelected.CompareToType = conditionToModify.CompareToType;

                    formulaBuilderUC1.UpdateConditionStrings();

                    break;

                case ConditionType.TestResult:
                    if (ultraTreeView.SelectedNodes.Count == 0)
                    {
                        AppMessageDialog.Show(this, "Please select a test node.", "QSPR - Message Center " + dialogTypeStr, MessageBoxButtons.OK,
                                      MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Warning);
                        return false;
                    }

                    testIndex = ((BaseTest)ultraTreeView.SelectedNodes[0].Tag).Index;

                    // Save data to the BaseCondition object
                    conditionSelected.Name = conditionToModify.Name;
                    conditionSelected.TestConditionType = conditionToModify.TestConditionType;
                    conditionSelected.Result = conditionToModify.Result;
                    conditionSelected.TestIndex = testIndex;

                    formulaBuilderUC1.UpdateConditionStrings();

                    break;

                case ConditionType.GlobalVariables:
                    // validate
                    errorString = "";
                    // A global-variable condition needs no tree node. Its checks use only the
                    // clone's global-variable fields.
                    if (conditionToModify.GlobalVariableName.Trim().Length == 0)
                    {
                        errorString += "Global variable selection is required.";
                    }

                    if (conditionToModify.CompareToType == CompareType.Const && conditionToModify.GlobalVariableValue.Length == 0)
                    {
                        DialogResult res = AppMessageDialog.Show(this, "Global variable value is Empty String. Do you want to continue?", "QSPR - Message Center",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning);
                        if (res == System.Windows.Forms.DialogResult.No)
                        {
                            return false;
                        }
                    }
                    else if (conditionToModify.CompareToType == CompareType.GlobalVariable && conditionToModify.GVToCompareName == "")
                    {
                        errorString += "A global variable to compare to is not selected. ";
                    }
                    else if (conditionToModify.CompareToType == CompareType.LowerLimit || conditionToModify.CompareToType == CompareType.UpperLimit)
                    {
                        errorString += "Condition type error. ";
                    }

                    if (errorString != "")
                    {
                        AppMessageDialog.Show(this, errorString, "QSPR - Message Center " + dialogTypeStr, MessageBoxButtons.OK,
                                              MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                        return false;
                    }

                    // Save data to the BaseCondition object
                    conditionSelected.Name = conditionToModify.Name;
                    conditionSelected.TestConditionType = conditionToModify.TestConditionType;
                    conditionSelected.GlobalVariableName = conditionToModify.GlobalVariableName;
                    conditionSelected.GlobalVariableSign = conditionToModify.GlobalVariableSign;
                    conditionSelected.GlobalVariableValue = conditionToModify.GlobalVariableValue;
                    conditionSelected.GVToCompareName = conditionToModify.GVToCompareName;
                    conditionSelected.CompareToType = conditionToModify.CompareToType;

                    formulaBuilderUC1.UpdateConditionStrings();

                    break;

                // Any other condition type is never saved, and the flag is left unchanged.
                default:
                    return false;
            }
            // Once saved, the condition counts as existing, so a later save will ask before
            // overwriting.
            conditionSelectedIsNew = false;

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The tree, the condition editor, and the Save and Delete buttons start
        /// disabled until LoadCondition enables them. "not met" starts checked. btnCancel carries
        /// DialogResult.Cancel, so it closes the dialog without going through btnOK_Click and
        /// leaves PreConditionMgr as it was.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PreConditionDialog));
            this.ultraTreeView = new UltraTree();
            this.imageList = new ImageList(this.components);
            this.label1 = new Label();
            this.chkConditionActive = new CheckBox();
            this.btnCancel = new Button();
            this.groupBox2 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.btnSaveCondition = new Button();
            this.btnDeleteCondition = new Button();
            this.btnNewCondition = new Button();
            this.radioMet = new RadioButton();
            this.radioNotMet = new RadioButton();
            this.btnOK = new Button();
            this.formulaBuilderUC1 = new FormulaBuilderUC();
            this.createCondition = new CreateConditionUC();
            ((ISupportInitialize)(this.ultraTreeView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTreeView
            // 
            this.ultraTreeView.Enabled = false;
            this.ultraTreeView.HideSelection = false;
            this.ultraTreeView.ImageList = this.imageList;
            this.ultraTreeView.Location = new Point(8, 8);
            this.ultraTreeView.Name = "ultraTreeView";
            this.ultraTreeView.Size = new Size(472, 192);
            this.ultraTreeView.TabIndex = 6;
            this.ultraTreeView.AfterSelect += new AfterNodeSelectEventHandler(this.ultraTreeView_AfterSelect);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "");
            this.imageList.Images.SetKeyName(19, "");
            this.imageList.Images.SetKeyName(20, "");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = SystemColors.ControlText;
            this.label1.Location = new Point(5, 708);
            this.label1.Name = "label1";
            this.label1.Size = new Size(152, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Test will only run if condition is:";
            // 
            // chkConditionActive
            // 
            this.chkConditionActive.AutoSize = true;
            this.chkConditionActive.Checked = true;
            this.chkConditionActive.CheckState = CheckState.Checked;
            this.chkConditionActive.Location = new Point(8, 728);
            this.chkConditionActive.Name = "chkConditionActive";
            this.chkConditionActive.Size = new Size(103, 17);
            this.chkConditionActive.TabIndex = 4;
            this.chkConditionActive.Text = "Condition Active";
            this.chkConditionActive.UseVisualStyleBackColor = true;
            this.chkConditionActive.CheckedChanged += new EventHandler(this.chkConditionActive_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new Point(324, 712);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.formulaBuilderUC1);
            this.groupBox2.Location = new Point(8, 487);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(472, 215);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Formula Editor";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSaveCondition);
            this.groupBox1.Controls.Add(this.btnDeleteCondition);
            this.groupBox1.Controls.Add(this.btnNewCondition);
            this.groupBox1.Controls.Add(this.createCondition);
            this.groupBox1.Location = new Point(8, 206);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(472, 275);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Condition Editor";
            // 
            // btnSaveCondition
            // 
            this.btnSaveCondition.Enabled = false;
            this.btnSaveCondition.Location = new Point(370, 247);
            this.btnSaveCondition.Name = "btnSaveCondition";
            this.btnSaveCondition.Size = new Size(96, 23);
            this.btnSaveCondition.TabIndex = 3;
            this.btnSaveCondition.Text = "Save Condition";
            this.btnSaveCondition.UseVisualStyleBackColor = true;
            this.btnSaveCondition.Click += new EventHandler(this.btnSaveCondition_Click);
            // 
            // btnDeleteCondition
            // 
            this.btnDeleteCondition.Enabled = false;
            this.btnDeleteCondition.Location = new Point(108, 247);
            this.btnDeleteCondition.Name = "btnDeleteCondition";
            this.btnDeleteCondition.Size = new Size(96, 23);
            this.btnDeleteCondition.TabIndex = 2;
            this.btnDeleteCondition.Text = "Delete Condition";
            this.btnDeleteCondition.UseVisualStyleBackColor = true;
            this.btnDeleteCondition.Click += new EventHandler(this.btnDeleteCondition_Click);
            // 
            // btnNewCondition
            // 
            this.btnNewCondition.Location = new Point(7, 247);
            this.btnNewCondition.Name = "btnNewCondition";
            this.btnNewCondition.Size = new Size(96, 23);
            this.btnNewCondition.TabIndex = 1;
            this.btnNewCondition.Text = "New Condition";
            this.btnNewCondition.UseVisualStyleBackColor = true;
            this.btnNewCondition.Click += new EventHandler(this.btnNewCondition_Click);
            // 
            // radioMet
            // 
            this.radioMet.AutoSize = true;
            this.radioMet.Location = new Point(167, 706);
            this.radioMet.Name = "radioMet";
            this.radioMet.Size = new Size(42, 17);
            this.radioMet.TabIndex = 5;
            this.radioMet.TabStop = true;
            this.radioMet.Text = "met";
            this.radioMet.UseVisualStyleBackColor = true;
            // 
            // radioNotMet
            // 
            this.radioNotMet.AutoSize = true;
            this.radioNotMet.Checked = true;
            this.radioNotMet.Location = new Point(211, 706);
            this.radioNotMet.Name = "radioNotMet";
            this.radioNotMet.Size = new Size(60, 17);
            this.radioNotMet.TabIndex = 6;
            this.radioNotMet.TabStop = true;
            this.radioNotMet.Text = "not met";
            this.radioNotMet.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(405, 712);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // formulaBuilderUC1
            // 
            this.formulaBuilderUC1.BackColor = SystemColors.Window;
            this.formulaBuilderUC1.Expression = "";
            this.formulaBuilderUC1.Location = new Point(7, 15);
            this.formulaBuilderUC1.Name = "formulaBuilderUC1";
            this.formulaBuilderUC1.Size = new Size(459, 194);
            this.formulaBuilderUC1.TabIndex = 0;
            // 
            // createCondition
            // 
            this.createCondition.BackColor = Color.White;
            this.createCondition.Condition = null;
            this.createCondition.Enabled = false;
            this.createCondition.Location = new Point(4, 11);
            this.createCondition.Name = "createCondition";
            this.createCondition.Size = new Size(464, 230);
            this.createCondition.TabIndex = 0;
            // 
            // PreConditionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.ClientSize = new Size(504, 746);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkConditionActive);
            this.Controls.Add(this.radioNotMet);
            this.Controls.Add(this.radioMet);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraTreeView);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new Size(520, 784);
            this.MinimumSize = new Size(496, 100);
            this.Name = "PreConditionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "QSPR Test Pre Condition";
            this.Load += new EventHandler(this.PreConditionDialog_Load);
            ((ISupportInitialize)(this.ultraTreeView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Chosen through the DialogType setter. It decides the title, the label text, the icon,
        /// where the radio buttons sit, and the wording used in messages.
        /// </summary>
        public enum PreConditionDialogType : int
        {
            TestPreCondition = 0,
            LoggingCondition = 1,
        };
    }
}
