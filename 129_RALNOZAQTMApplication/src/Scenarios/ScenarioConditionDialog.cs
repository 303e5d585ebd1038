/*
 * Edits the break conditions of a scenario attached to one folder test. The caller sets LoopFolder
 * and ScenarioConditionMgr before the form loads. On load, the manager's conditions go into the
 * formula builder, the folder's test tree is built, and the builder's selected condition is cloned
 * into a working copy shown in createCondition. SaveCondition writes validated edits from that
 * copy back onto the stored condition, and switching, adding or confirming first passes through
 * ValidateSelectedConditions. OK replaces ScenarioConditionMgr with a new manager built from the
 * expression and all conditions, and ignoreSelectionChange stops the builder's selection events
 * from re-entering validation while code changes the selection.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMApplication.TestConditions;

#endregion

namespace RALNOZA.QTMApplication.Scenarios
{
  public class ScenarioConditionDialog : Form
  {
    /// <summary>
    /// Indices into imageList, whose 21 images are numbered 0 to 20; ResetTestTree uses them to
    /// pick the collapsed and expanded icons of each tree node.
    /// </summary>
    private const int FOLDER_FAILED_IMAGE = 0;
    private const int RUNNING_TEST_IMAGE = 1;
    private const int FOLDER_IMAGE = 2;
    private const int SELECTED_FOLDER_FAILED_IMAGE = 3;
    private const int PARAMETER_IMAGE = 4;
    private const int SCENARIO_SELECTED_PASSED_IMAGE = 5;
    private const int FOLDER_SELECTED_IMAGE = 6;
    private const int TEST_PASSED_IMAGE = 7;
    private const int TEST_FAILED_IMAGE = 8;
    private const int SCENARIO_SELECTED_FAILED_IMAGE = 9;
    private const int SCENARIO_PASSED_IMAGE = 10;
    private const int FOLDER_PASSED_IMAGE = 11;
    private const int PARAMETER_SELECTED_IMAGE = 12;
    private const int SELECTED_FOLDER_PASSED_IMAGE = 13;
    private const int SCENARIO_FAILED_IMAGE = 14;
    private const int SCENARIO_IMAGE = 15;
    private const int TEST_IMAGE = 16;
    private const int ROOT_IMAGE = 17;
    private const int SCENARIO_SELECTED_IMAGE = 18;
    private const int INPUT_PARAMETER_IMAGE = 19;
    private const int OUTPUT_PARAMETER_IMAGE = 20;

    /// <summary>
    /// A reference to the folder in which the scenario is attached
    /// </summary>
    private FolderTest loopFolder;

    /// <summary>
    /// Conditions of this scenario.
    /// </summary>
    private ConditionMgr scenarioConditionMgr = new ConditionMgr();

    /// <summary>
    /// The condition object held by the formula builder; edits do not reach it until SaveCondition
    /// copies fields across from conditionToModify.
    /// </summary>
    private ScenarioCondition conditionSelected = null;
    /// <summary>
    /// Working clone of conditionSelected that createCondition and the tree selection edit;
    /// HasConditionChanged compares it with conditionSelected to detect unsaved edits.
    /// </summary>
    private ScenarioCondition conditionToModify = null;
    /// <summary>
    /// Set to true around code that changes the builder's selection or contents, so
    /// conditionGrid_SelectionChange does nothing during those changes.
    /// </summary>
    public bool ignoreSelectionChange = false;
    /// <summary>
    /// Maps each test Index to its tree node, filled by LoadTreeView and LoadTree and read by
    /// LoadCondition; a repeated Index makes Hashtable.Add throw, which the surrounding catch
    /// swallows.
    /// </summary>
    private Hashtable nodeCollection = new Hashtable();
    /// <summary>
    /// While true, selecting a tree node clears the working condition's ParameterName;
    /// LoadCondition turns it off while it reselects a stored condition's node, so that parameter
    /// survives.
    /// </summary>
    public bool resetParamNameOnTreeChange = true;
    /// <summary>
    /// When true, SaveCondition skips the overwrite prompt; it is set for a newly added condition
    /// and after the user answers Yes to saving changes, and cleared after a save or a selection
    /// change.
    /// </summary>
    private bool conditionSelectedIsNew = false;

    // Required designer variable.
    private Container components = null;

    private Label label1;
    private Button btnOK;
    private Button btnCancel;
    private UltraTree ultraTreeView;
    private ImageList imageList;
    private CheckBox chkConditionActive;
    private GroupBox groupBox2;
    private FormulaBuilderUC formulaBuilderUC1;
    private CreateConditionUC createCondition;
    private Button btnNewCondition;
    private Button btnDeleteCondition;
    private Button btnSaveCondition;
    private GroupBox groupBox1;
    private RadioButton radioMet;
    private RadioButton radioNotMet;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (ScenarioConditionDialog));
      label1 = new Label();
      btnOK = new Button();
      btnCancel = new Button();
      groupBox2 = new GroupBox();
      formulaBuilderUC1 = new FormulaBuilderUC();
      chkConditionActive = new CheckBox();
      ultraTreeView = new UltraTree();
      imageList = new ImageList(components);
      btnNewCondition = new Button();
      btnDeleteCondition = new Button();
      btnSaveCondition = new Button();
      groupBox1 = new GroupBox();
      createCondition = new CreateConditionUC();
      radioMet = new RadioButton();
      radioNotMet = new RadioButton();
      groupBox2.SuspendLayout();
      ((ISupportInitialize) ultraTreeView).BeginInit();
      groupBox1.SuspendLayout();
      SuspendLayout();
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((0)));
      label1.ForeColor = SystemColors.ControlText;
      label1.Location = new Point(5, 705);
      label1.Name = "label1";
      label1.Size = new Size(185, 13);
      label1.TabIndex = 0;
      label1.Text = "Scenario will break only if condition is:";
      // 
      // btnOK
      // 
      btnOK.Location = new Point(407, 710);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(75, 23);
      btnOK.TabIndex = 2;
      btnOK.Text = "Ok";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += new EventHandler(btnOK_Click);
      // 
      // btnCancel
      // 
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(326, 710);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.TabIndex = 3;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      // 
      // groupBox2
      // 
      groupBox2.Controls.Add(formulaBuilderUC1);
      groupBox2.Location = new Point(8, 484);
      groupBox2.Name = "groupBox2";
      groupBox2.Size = new Size(474, 216);
      groupBox2.TabIndex = 1;
      groupBox2.TabStop = false;
      groupBox2.Text = "Formula Editor";
      // 
      // formulaBuilderUC1
      // 
      formulaBuilderUC1.BackColor = SystemColors.Window;
      formulaBuilderUC1.Expression = "";
      formulaBuilderUC1.Location = new Point(8, 15);
      formulaBuilderUC1.Name = "formulaBuilderUC1";
      formulaBuilderUC1.Size = new Size(458, 195);
      formulaBuilderUC1.TabIndex = 0;
      // 
      // chkConditionActive
      // 
      chkConditionActive.AutoSize = true;
      chkConditionActive.Checked = true;
      chkConditionActive.CheckState = CheckState.Checked;
      chkConditionActive.Location = new Point(8, 724);
      chkConditionActive.Name = "chkConditionActive";
      chkConditionActive.Size = new Size(103, 17);
      chkConditionActive.TabIndex = 5;
      chkConditionActive.Text = "Condition Active";
      chkConditionActive.UseVisualStyleBackColor = true;
      chkConditionActive.CheckedChanged += new EventHandler(chkConditionActive_CheckedChanged);
      // 
      // ultraTreeView
      // 
      ultraTreeView.Enabled = false;
      ultraTreeView.HideSelection = false;
      ultraTreeView.ImageList = imageList;
      ultraTreeView.Location = new Point(8, 7);
      ultraTreeView.Name = "ultraTreeView";
      ultraTreeView.Size = new Size(474, 198);
      ultraTreeView.TabIndex = 6;
      ultraTreeView.AfterSelect += new AfterNodeSelectEventHandler(ultraTreeView_AfterSelect);
      // 
      // imageList
      // 
      imageList.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList.ImageStream")));
      imageList.TransparentColor = Color.Transparent;
      imageList.Images.SetKeyName(0, "");
      imageList.Images.SetKeyName(1, "");
      imageList.Images.SetKeyName(2, "");
      imageList.Images.SetKeyName(3, "");
      imageList.Images.SetKeyName(4, "");
      imageList.Images.SetKeyName(5, "");
      imageList.Images.SetKeyName(6, "");
      imageList.Images.SetKeyName(7, "");
      imageList.Images.SetKeyName(8, "");
      imageList.Images.SetKeyName(9, "");
      imageList.Images.SetKeyName(10, "");
      imageList.Images.SetKeyName(11, "");
      imageList.Images.SetKeyName(12, "");
      imageList.Images.SetKeyName(13, "");
      imageList.Images.SetKeyName(14, "");
      imageList.Images.SetKeyName(15, "");
      imageList.Images.SetKeyName(16, "");
      imageList.Images.SetKeyName(17, "");
      imageList.Images.SetKeyName(18, "");
      imageList.Images.SetKeyName(19, "");
      imageList.Images.SetKeyName(20, "");
      // 
      // btnNewCondition
      // 
      btnNewCondition.Location = new Point(9, 239);
      btnNewCondition.Name = "btnNewCondition";
      btnNewCondition.Size = new Size(99, 23);
      btnNewCondition.TabIndex = 1;
      btnNewCondition.Text = "New Condition";
      btnNewCondition.UseVisualStyleBackColor = true;
      btnNewCondition.Click += new EventHandler(btnNewCondition_Click);
      // 
      // btnDeleteCondition
      // 
      btnDeleteCondition.Enabled = false;
      btnDeleteCondition.Location = new Point(114, 239);
      btnDeleteCondition.Name = "btnDeleteCondition";
      btnDeleteCondition.Size = new Size(99, 23);
      btnDeleteCondition.TabIndex = 2;
      btnDeleteCondition.Text = "Delete Condition";
      btnDeleteCondition.UseVisualStyleBackColor = true;
      btnDeleteCondition.Click += new EventHandler(btnDeleteCondition_Click);
      // 
      // btnSaveCondition
      // 
      btnSaveCondition.Enabled = false;
      btnSaveCondition.Location = new Point(366, 239);
      btnSaveCondition.Name = "btnSaveCondition";
      btnSaveCondition.Size = new Size(99, 23);
      btnSaveCondition.TabIndex = 3;
      btnSaveCondition.Text = "Save Condition";
      btnSaveCondition.UseVisualStyleBackColor = true;
      btnSaveCondition.Click += new EventHandler(btnSaveCondition_Click);
      // 
      // groupBox1
      // 
      groupBox1.Controls.Add(btnSaveCondition);
      groupBox1.Controls.Add(btnDeleteCondition);
      groupBox1.Controls.Add(btnNewCondition);
      groupBox1.Controls.Add(createCondition);
      groupBox1.Location = new Point(8, 211);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new Size(474, 269);
      groupBox1.TabIndex = 0;
      groupBox1.TabStop = false;
      groupBox1.Text = "Condition Editor";
      // 
      // createCondition
      // 
      createCondition.BackColor = Color.White;
      createCondition.Condition = null;
      createCondition.Enabled = false;
      createCondition.Location = new Point(2, 11);
      createCondition.Name = "createCondition";
      createCondition.Size = new Size(468, 226);
      createCondition.TabIndex = 0;
      // 
      // radioMet
      // 
      radioMet.AutoSize = true;
      radioMet.Checked = true;
      radioMet.Location = new Point(193, 703);
      radioMet.Name = "radioMet";
      radioMet.Size = new Size(42, 17);
      radioMet.TabIndex = 7;
      radioMet.TabStop = true;
      radioMet.Text = "met";
      radioMet.UseVisualStyleBackColor = true;
      // 
      // radioNotMet
      // 
      radioNotMet.AutoSize = true;
      radioNotMet.Location = new Point(238, 703);
      radioNotMet.Name = "radioNotMet";
      radioNotMet.Size = new Size(60, 17);
      radioNotMet.TabIndex = 8;
      radioNotMet.Text = "not met";
      radioNotMet.UseVisualStyleBackColor = true;
      // 
      // ScenarioConditionDialog
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoScroll = true;
      AutoScrollMargin = new Size(0, 3);
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      BackColor = Color.White;
      ClientSize = new Size(500, 746);
      Controls.Add(radioNotMet);
      Controls.Add(radioMet);
      Controls.Add(btnCancel);
      Controls.Add(btnOK);
      Controls.Add(label1);
      Controls.Add(groupBox2);
      Controls.Add(chkConditionActive);
      Controls.Add(ultraTreeView);
      Controls.Add(groupBox1);
      Icon = ((Icon) (resources.GetObject("$this.Icon")));
      MaximumSize = new Size(518, 790);
      MinimumSize = new Size(498, 100);
      Name = "ScenarioConditionDialog";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Scenario Condition";
      Load += new EventHandler(ScenarioCondition_Load);
      groupBox2.ResumeLayout(false);
      ((ISupportInitialize) ultraTreeView).EndInit();
      groupBox1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    public ScenarioConditionDialog()
    {
      // InitializeComponent must run first, because the following lines use createCondition and
      // formulaBuilderUC1, which it creates.
      InitializeComponent();

      createCondition.ParameterType = ConditionParameterType.Both;

      //Event on selection change, to be used for updating the condition grid
      formulaBuilderUC1.AddGridSelectionChangeHandler(conditionGrid_SelectionChange);
    }

    /// <summary>
    /// Write-only; must be set before the form loads, since LoadTreeView reads loopFolder. The
    /// folder is stored before the title is built, so a value without Properties still sets the
    /// folder but leaves the title unchanged. Each set appends again, so setting folders A then B
    /// gives "Scenario Condition - A - B".
    /// </summary>
    public FolderTest LoopFolder
    {
      set
      {
        try
        {
          loopFolder = value;
          Text = Text + " - " + value.Properties.TestName;
        }
        catch
        { }
      }
    }

    /// <summary>
    /// btnOK_Click assigns a new manager here, so after OK the result must be read from this
    /// property, not from the reference that was passed in.
    /// </summary>
    public ConditionMgr ScenarioConditionMgr
    {
      get { return scenarioConditionMgr; }
      set { scenarioConditionMgr = value; }
    }

    #region Event Handlers

    /// <summary>
    /// Fills the form from the manager. Order matters: the tree must exist before LoadCondition
    /// looks up the condition's test node in nodeCollection. Any exception silently ends loading at
    /// that point.
    /// </summary>
    private void ScenarioCondition_Load(object sender, EventArgs e)
    {
      try
      {
        if (scenarioConditionMgr == null)
        {
          scenarioConditionMgr = new ConditionMgr();
        }

        // Adding conditions and setting the expression can change the builder's selection; the
        // guard keeps those changes from triggering validation prompts.
        ignoreSelectionChange = true;

        //Populate form
        foreach (BaseCondition condition in scenarioConditionMgr.Conditions)
        {
          formulaBuilderUC1.AddCondition(condition);
        }

        // Whatever the builder selects after population becomes the condition under edit; with no
        // conditions it stays null and LoadCondition leaves the editor disabled.
        conditionSelected = formulaBuilderUC1.SelectedCondition as ScenarioCondition;
        if (conditionSelected != null)
        {
          conditionToModify = conditionSelected.Clone() as ScenarioCondition;
        }
        chkConditionActive.Checked = scenarioConditionMgr.Enabled;
        radioNotMet.Checked = scenarioConditionMgr.NegateResult;
        formulaBuilderUC1.Expression = scenarioConditionMgr.Expression;

        ignoreSelectionChange = false;

        LoadTreeView();
        LoadCondition();
      }
      catch
      {}
    }

    /// <summary>
    /// Builds a root node for the loop folder, registers it under its Index, adds all descendants,
    /// sets icons, and expands everything. An exception from ResetTestTree also skips ExpandAll.
    /// </summary>
    private void LoadTreeView()
    {
      try
      {
        UltraTreeNode rootNode = ultraTreeView.Nodes.Add("", loopFolder.Properties.TestName);
        rootNode.Tag = loopFolder;

        nodeCollection.Add(loopFolder.Index, rootNode);
        LoadTree(loopFolder, rootNode);
        ResetTestTree(rootNode);
        ultraTreeView.ExpandAll();
      }
      catch
      {}
    }

    /// <summary>
    /// Shows conditionToModify in the editor. With no condition it returns at once and leaves the
    /// enabled state of the controls unchanged.
    /// </summary>
    private void LoadCondition()
    {
      try
      {
        if (conditionToModify == null)
        {
          return;
        }

        ultraTreeView.Enabled = true;
        createCondition.Enabled = true;
        btnDeleteCondition.Enabled = true;
        btnSaveCondition.Enabled = true;

        // With no test attached, the parameter list is cleared so parameters of a previously shown
        // test do not remain.
        if (conditionToModify.TestIndex == "")
        {
          createCondition.Parameters = null;
        }

        // Global-variable conditions and conditions whose test index is empty or not in the tree
        // leave no node selected; other conditions reselect their test's node.
        if ((conditionToModify.TestConditionType != ConditionType.GlobalVariables) &&
            (conditionToModify.TestIndex != "") &&
            (nodeCollection.ContainsKey(conditionToModify.TestIndex)))
        {
          UltraTreeNode node = (UltraTreeNode) nodeCollection[conditionToModify.TestIndex];
          node.BeginEdit();
          node.EndEdit(false);

          // Selecting the node raises ultraTreeView_AfterSelect, which loads that test's
          // parameters and sets TestIndex; with the flag off it keeps the stored ParameterName.
          resetParamNameOnTreeChange = false;

          node.Selected = true;

          resetParamNameOnTreeChange = true;

          node.BringIntoView();
        }
        else
        {
          foreach (UltraTreeNode node in ultraTreeView.SelectedNodes)
          {
            node.Selected = false;
          }
        }

        // Assigned after the node selection, so createCondition already holds the chosen test's
        // parameters when it receives the condition.
        createCondition.Condition = conditionToModify;
      }
      catch
      {}
    }

    /// <summary>
    /// Adds a child node for each test in the folder, depth first, tags it with the test and
    /// registers it by Index. An exception ends the loop for that folder only; callers further up
    /// continue with their remaining tests.
    /// </summary>
    private void LoadTree(FolderTest folder,
                          UltraTreeNode parentNode)
    {
      try
      {
        UltraTreeNode treeNode;

        foreach (BaseTest test in folder.TestList)
        {
          treeNode = parentNode.Nodes.Add("", test.Properties.TestName);
          treeNode.Tag = test;

          nodeCollection.Add(test.Index, treeNode);

          if (test is FolderTest)
          {
            LoadTree((FolderTest)test, treeNode);
          }
        }
      }
      catch
      {}
    }

    /// <summary>
    /// Sets icons recursively. Any node that has children came from a FolderTest, because only
    /// LoadTree adds children, so the casts rely on that. A folder with one or more scenarios gets
    /// SCENARIO_IMAGE (15) collapsed and SCENARIO_SELECTED_IMAGE (18) expanded; otherwise it gets
    /// FOLDER_IMAGE and FOLDER_SELECTED_IMAGE. Exceptions are not caught here.
    /// </summary>
    private void ResetTestTree(UltraTreeNode ParentNode)
    {
      if (ParentNode.Nodes.Count > 0)
      {
        BaseTest test = (BaseTest) ParentNode.Tag;

        if (((FolderTest)test).FolderProperties.Scenarios != null)
        {
          if (((FolderTest)test).FolderProperties.Scenarios.Count > 0)
          {
            // Folder icon.
            ParentNode.Override.NodeAppearance.Image = SCENARIO_IMAGE;
            ParentNode.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
          }
          else
          {
            // Folder icon.
            ParentNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
            ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
          }
        }
        else
        {
          // Folder icon.
          ParentNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
          ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
        }
      }

      // Each child with children gets the same folder or scenario icon rule and is then recursed
      // into; that recursion sets its icon once more as the parent, with the same result.
      foreach (UltraTreeNode node in ParentNode.Nodes)
      {
        if (node.Nodes.Count > 0)
        {
          BaseTest test = (BaseTest) node.Tag;
          if (((FolderTest)test).FolderProperties.Scenarios != null)
          {
            if (((FolderTest)test).FolderProperties.Scenarios.Count > 0)
            {
              // Folder icon.
              node.Override.NodeAppearance.Image = SCENARIO_IMAGE;
              node.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
            }
            else
            {
              // Folder icon.
              node.Override.NodeAppearance.Image = FOLDER_IMAGE;
              node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
            }
          }
          else
          {
            // Folder icon.
            node.Override.NodeAppearance.Image = FOLDER_IMAGE;
            node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
          }

          // A linked node is painted red when IsLinkActive is false or null; only an explicit true
          // keeps the default color.
          if (test.Properties.LinkNode)
          {
            if (test.Properties.IsLinkActive == false || test.Properties.IsLinkActive == null)
            {
              node.Override.NodeAppearance.ForeColor = Color.Red;
            }
          }

          ResetTestTree(node);
        }
        else
        {
          // A leaf can still be an empty folder, which gets the folder icons; a plain test uses
          // TEST_IMAGE whether or not it is expanded.
          BaseTest test = (BaseTest) node.Tag;
          if (test is FolderTest)
          {
            // Folder icon.
            node.Override.NodeAppearance.Image = FOLDER_IMAGE;
            node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
          }
          else
          {
            // Test icon.
            node.Override.NodeAppearance.Image = TEST_IMAGE;
            node.Override.ExpandedNodeAppearance.Image = TEST_IMAGE;
          }

          if (test.Properties.LinkNode)
          {
            if (test.Properties.IsLinkActive == false || test.Properties.IsLinkActive == null)
            {
              node.Override.NodeAppearance.ForeColor = Color.Red;
            }
          }       
        }
      }
    }

    /// <summary>
    /// Binds the working condition to the first selected test. Parameters are set before TestIndex,
    /// so if conditionToModify is null the exception, which is swallowed, comes after the parameter
    /// list has already changed.
    /// </summary>
    private void ultraTreeView_AfterSelect(object sender, SelectEventArgs e)
    {
      try
      {
        BaseTest test = (BaseTest)ultraTreeView.SelectedNodes[0].Tag;

        createCondition.Parameters = test.Properties.Parameters;

        conditionToModify.TestIndex = test.Index;
        if (resetParamNameOnTreeChange)
        {
          conditionToModify.ParameterName = "";
        }

      }
      catch
      { }
    }

    /// <summary>
    /// Only changes the look of the controls; the enabled flag reaches the manager when OK is
    /// pressed.
    /// </summary>
    private void chkConditionActive_CheckedChanged(object sender, EventArgs e)
    {
      if (chkConditionActive.Checked)
      {
        radioMet.Enabled = true;
        radioNotMet.Enabled = true;
        label1.ForeColor = SystemColors.ControlText;
      }
      else
      {
        radioMet.Enabled = false;
        radioNotMet.Enabled = false;
        label1.ForeColor = SystemColors.ControlDarkDark;
      }
    }

    /// <summary>
    /// Runs when the user picks another condition in the builder's grid. The guard is raised first,
    /// so the highlight changes below do not re-enter this handler.
    /// </summary>
    private void conditionGrid_SelectionChange(object sender, EventArgs e)
    {
      if (!ignoreSelectionChange)
      {
        ignoreSelectionChange = true;

        //Make sure that previous condition is valid, ask if it is to be saved if it is
        if (!ValidateSelectedConditions())
        {
          // Validation failed or was cancelled, so the previous condition is highlighted again and
          // stays under edit.
          formulaBuilderUC1.HighlightedCondition = conditionSelected;
          ignoreSelectionChange = false;
          return;
        }

        //Selection of new condition to edit
        if (formulaBuilderUC1.SelectedCondition != null)
        {
          conditionSelected = formulaBuilderUC1.SelectedCondition as ScenarioCondition;
          conditionToModify = conditionSelected.Clone() as ScenarioCondition;
          LoadCondition();
        }

        // A selection change ends the "new" status, so a later save of the chosen condition asks
        // before overwriting.
        conditionSelectedIsNew = false;

        ignoreSelectionChange = false;
      }
    }

    /// <summary>
    /// Confirms the dialog. It validates the condition under edit, settles whether the condition is
    /// active, supplies a default expression, checks syntax, and only then builds the new manager.
    /// Each early return leaves the dialog open.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        //Validate new expression
        if (!ValidateSelectedConditions())
        {
          return;
        }

        if (!chkConditionActive.Checked)
        {
          DialogResult result =
            AppMessageDialog.Show(this,
                                  "Break condition is not enabled. Do you want to enable it?",
                                  "QSPR - Message Center",
                                  MessageBoxButtons.YesNoCancel,
                                  MessageBoxIcon.Exclamation,
                                  DialogResult.No, MessageDialogType.Warning);

          // Yes enables the condition, No continues with it disabled, and Cancel keeps the dialog
          // open.
          if (result == DialogResult.Yes)
          {
            chkConditionActive.Checked = true;
          }
          else if (result == DialogResult.Cancel)
          {
            return;
          }
        }

        // An active break with exactly one condition and a blank expression uses that condition's
        // name as the expression, for example "C1".
        if (formulaBuilderUC1.Expression.Trim().Length == 0 &&
            formulaBuilderUC1.NumberOfConditions == 1 &&
            chkConditionActive.Checked)
        {
          if (AppMessageDialog.Show("Default expression will be used: " + formulaBuilderUC1.GetCondition(0).Name,
                                    "QSPR - Message Center",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Exclamation,
                                    DialogResult.OK, MessageDialogType.Warning) == DialogResult.Cancel)
          {
            return;
          }

          formulaBuilderUC1.Expression = formulaBuilderUC1.GetCondition(0).Name;
        }

        // A blank expression is accepted without a syntax check only when the break is inactive;
        // any other expression must pass CheckSyntax.
        if ((formulaBuilderUC1.Expression.Trim().Length == 0 && !chkConditionActive.Checked) || formulaBuilderUC1.
                                                                                                  CheckSyntax(false))
        {
          // Builds a fresh manager from the expression and flags, then adds every builder
          // condition in grid order.
          scenarioConditionMgr = new ConditionMgr(formulaBuilderUC1.Expression);
          scenarioConditionMgr.Enabled = chkConditionActive.Checked;
          scenarioConditionMgr.NegateResult = radioNotMet.Checked;

          for (int i = 0; i < formulaBuilderUC1.NumberOfConditions; i++)
          {
            scenarioConditionMgr.AddCondition(formulaBuilderUC1.GetCondition(i));
          }
        }
        else
        {
          return;
        }

        DialogResult = DialogResult.OK;
        Close();
      }
      catch
      {}
    }

    /// <summary>
    /// Adds a new condition after validating the current one. The guard keeps the builder changes
    /// below from re-entering conditionGrid_SelectionChange.
    /// </summary>
    private void btnNewCondition_Click(object sender, EventArgs e)
    {
      ignoreSelectionChange = true;

      //Make sure current selection is valid, ask if we want to save changes
      if (!ValidateSelectedConditions())
      {
        ignoreSelectionChange = false;
        return;
      }

      ScenarioCondition newCondition = new ScenarioCondition();
      
      // When a condition is selected, its Copy method is called with the new condition before the
      // new one is named.
      if (conditionSelected != null)
      {
        conditionSelected.Copy(newCondition);
      }

      // Picks the lowest free name of the form C<n>: with C1 and C3 present the result is C2, and
      // with C1 and C2 present it is C3.
      int index = 1;
      while (formulaBuilderUC1.GetCondition("C" + index) != null)
      {
        index++;
      }

      newCondition.Name = "C" + index;
      conditionSelected = newCondition;
      conditionToModify = newCondition.Clone() as ScenarioCondition;

      formulaBuilderUC1.AddCondition(newCondition);
      formulaBuilderUC1.HighlightedCondition = newCondition;

      LoadCondition();

      // Marked new so that its first save does not ask to overwrite.
      conditionSelectedIsNew = true;

      ignoreSelectionChange = false;
    }

    /// <summary>
    /// Deletes conditionSelected after confirmation. The button is only enabled while a condition
    /// is loaded, and afterwards the editor stays disabled until one is selected or created.
    /// </summary>
    private void btnDeleteCondition_Click(object sender, EventArgs e)
    {
      ignoreSelectionChange = true;

      if (AppMessageDialog.Show("Are you sure you want to delete " + conditionSelected.Name + "?",
                                "Delete Condition", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning) ==
          DialogResult.Yes)
      {
        formulaBuilderUC1.RemoveCondition(conditionSelected);
        formulaBuilderUC1.HighlightedCondition = new BaseCondition();

        conditionSelected = null;
        conditionToModify = null;

        btnDeleteCondition.Enabled = false;
        btnSaveCondition.Enabled = false;
        createCondition.Enabled = false;
        ultraTreeView.Enabled = false;
      }

      ignoreSelectionChange = false;
    }

    private void btnSaveCondition_Click(object sender, EventArgs e)
    {
      SaveCondition();
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Returns false when no condition is selected; otherwise the result depends on
    /// ScenarioCondition.Equals between the stored condition and its working clone.
    /// </summary>
    private bool HasConditionChanged()
    {
      if (conditionSelected == null)
      {
        return false;
      }
      return !conditionSelected.Equals(conditionToModify);
    }

    /// <summary>
    /// Returns true when it is safe to leave the condition under edit. An invalid working copy
    /// always blocks. Changed edits ask Yes, No or Cancel: Yes saves and blocks only if the save
    /// fails, Cancel blocks, and No discards the edits but still blocks if the stored condition
    /// itself is invalid.
    /// </summary>
    private bool ValidateSelectedConditions()
    {
      //Make sure current selection is valid, ask if we want to save changes
      if (conditionToModify != null && !conditionToModify.IsValid)
      {
        AppMessageDialog.Show("Condition " + conditionSelected.Name + " is not valid. Please edit.",
                              "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, DialogResult.OK, MessageDialogType.Error);
        return false;
      }

      if (HasConditionChanged())
      {
        DialogResult result =
          AppMessageDialog.Show(
            conditionSelected.Name + " has changed. Do you want to save?",
            "QSPR - Message Center",
            MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Exclamation,
            DialogResult.Yes, MessageDialogType.Warning);

        if (result == DialogResult.Yes)
        {
          // The user has already agreed to save, so the overwrite prompt in SaveCondition is
          // skipped.
          conditionSelectedIsNew = true;

          if (!SaveCondition())
          {
            return false;
          }
        }
        else if (result == DialogResult.Cancel)
        {
          return false;
        }
        else if (conditionSelected != null && !conditionSelected.IsValid)
        {
          AppMessageDialog.Show("Condition " + conditionSelected.Name + " is not valid. Please edit.",
                                                      "QSPR - Message Center",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Exclamation,
                                                     DialogResult.OK, MessageDialogType.Error);
          
          return false;
        }

      }

      return true;
    }

    /// <summary>
    /// Validates conditionToModify and copies the fields of its type onto conditionSelected,
    /// returning false on any refusal or error. The test index is taken from the selected tree
    /// node, not from the working copy.
    /// </summary>
    private bool SaveCondition()
    {
      string testIndex;
      string sMessage = "";
      // Matches any character other than ASCII letters, digits or underscore, so "Cond_1" passes
      // and "My Cond" fails on the space.
      Regex re = new Regex(@"[^a-zA-Z0-9_]");

      if (!conditionSelectedIsNew &&
          AppMessageDialog.Show("Do you want to overwrite condition " + conditionSelected.Name + "?",
                                "QSPR - Message Center",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                DialogResult.Yes, MessageDialogType.Warning) == DialogResult.No)
      {
        return false;
      }

      if (conditionToModify.Name.Length == 0)
      {
        sMessage = "Please enter a condition name.";
      }
      else if (re.IsMatch(conditionToModify.Name))
      {
        sMessage =
          "Condition names can only contain alphanumeric characters and underscores.\nSpaces, tabs, and special characters are not allowed.";
      }
      else
      {
        //Make sure condition name is unique
        for (int i = 0; i < formulaBuilderUC1.NumberOfConditions; i++)
        {
          BaseCondition c = formulaBuilderUC1.GetCondition(i);

          // The comparison ignores case and skips the condition being saved, so renaming to "c1"
          // clashes with an existing "C1" but keeping one's own name does not.
          if (!c.Equals(conditionSelected) &&
              c.Name.Equals(conditionToModify.Name, StringComparison.OrdinalIgnoreCase))
          {
            sMessage = "A condition with name " + conditionToModify.Name + " already exists.";
          }
        }
      }

      if (sMessage != "")
      {
        AppMessageDialog.Show(this,
                              sMessage,
                              "QSPR - Message Center",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error,
                              DialogResult.OK, MessageDialogType.Error);
        return false;
      }

      switch (conditionToModify.TestConditionType)
      {
        case ConditionType.TestParameters:
          if (ultraTreeView.SelectedNodes.Count == 0)
          {
            AppMessageDialog.Show(this,
                                  "Please select a test node.",
                                  "QSPR - Message Center",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error,
                                  DialogResult.OK, MessageDialogType.Warning);
            return false;
          }
          testIndex = ((BaseTest) ultraTreeView.SelectedNodes[0].Tag).Index;

          sMessage = "";
          if (conditionToModify.ParameterName.Trim().Length == 0)
          {
            sMessage += "Parameter selection is required. ";
          }

          // The value checks below run only when createCondition reports a selected parameter.
          ParameterCls selectedParam = createCondition.GetSelectedParameter();

          if (selectedParam != null)
          {
            // For Assign, an invalid value is an error. An empty value that the parameter accepts
            // only asks for confirmation, and GlobalVariable needs a variable to compare with.
            if (
              (conditionToModify.CompareToType == CompareType.Assign) &&
              !selectedParam.IsValueValid(conditionToModify.ParameterValue))
            {
              sMessage += "Parameter value is not valid. ";
            }
            else if ((conditionToModify.CompareToType == CompareType.Assign) &&
                     conditionToModify.ParameterValue.Length == 0)
            {
              DialogResult dlg =
                AppMessageDialog.Show(this,
                                      "Parameter Value is Empty String. Do you want to continue?",
                                      "QSPR - Message Center",
                                      MessageBoxButtons.YesNo,
                                      MessageBoxIcon.Warning,
                                      DialogResult.Yes, MessageDialogType.Warning);

              if (dlg == DialogResult.No)
              {
                return false;
              }
            }
            else if (conditionToModify.CompareToType == CompareType.GlobalVariable &&
                     conditionToModify.GVToCompareName == "")
            {
              sMessage += "A global variable to compare to is not selected. ";

            }
          }

          if (sMessage != "")
          {
            AppMessageDialog.Show(this,
                                  sMessage,
                                  "QSPR - Message Center",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error,
                                  DialogResult.OK, MessageDialogType.Error);
            return false;
          }

          // Copies the parameter-related fields; the test index comes from the tree selection made
          // above.
          conditionSelected.Name = conditionToModify.Name;
          conditionSelected.TestConditionType = conditionToModify.TestConditionType;
          conditionSelected.ParameterName = conditionToModify.ParameterName;
          conditionSelected.ParameterIndex = conditionToModify.ParameterIndex;
          conditionSelected.ParameterSign = conditionToModify.ParameterSign;
          conditionSelected.ParameterValue = conditionToModify.ParameterValue;
          conditionSelected.TestIndex = testIndex;
          conditionSelected.GVToCompareName = conditionToModify.GVToCompareName;
          conditionSelected.CompareToType = conditionToModify.CompareToType;

          // Refreshes the builder's text for the updated condition.
          formulaBuilderUC1.UpdateConditionStrings();
          break;
        case ConditionType.TestResult:
          if (ultraTreeView.SelectedNodes.Count == 0)
          {
            AppMessageDialog.Show(this,
                                  "Please select a test node.",
                                  "QSPR - Message Center",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error,
                                  DialogResult.OK, MessageDialogType.Warning);
            return false;
          }
          testIndex = ((BaseTest) ultraTreeView.SelectedNodes[0].Tag).Index;

          conditionSelected.Name = conditionToModify.Name;
          conditionSelected.TestConditionType = conditionToModify.TestConditionType;
          conditionSelected.Result = conditionToModify.Result;
          conditionSelected.TestIndex = testIndex;

          formulaBuilderUC1.UpdateConditionStrings();
          break;
        case ConditionType.GlobalVariables:
          sMessage = "";
          if (conditionToModify.GlobalVariableName.Trim().Length == 0)
          {
            sMessage += "Global variable selection is required. ";
          }
          // Assign with an empty value asks for confirmation, GlobalVariable needs a target
          // variable, and LowerLimit and UpperLimit are rejected for global-variable conditions.
          if ((conditionToModify.CompareToType == CompareType.Assign) &&
              (conditionToModify.GlobalVariableValue.Length == 0))
          {
            DialogResult dlg =
              AppMessageDialog.Show(this,
                                    "Global variable value is Empty String. Do you want to continue?",
                                    "QSPR - Message Center",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning,
                                    DialogResult.Yes, MessageDialogType.Warning);

            if (dlg == DialogResult.No)
            {
              return false;
            }
          }
          else if ((conditionToModify.CompareToType == CompareType.GlobalVariable) &&
                   (conditionToModify.GVToCompareName == ""))
          {
            sMessage += "A global variable to which to compare is not selected. ";
          }
          else if ((conditionToModify.CompareToType == CompareType.LowerLimit) || (conditionToModify.CompareToType == CompareType.UpperLimit))
          {
            sMessage += "Condition type error. ";
          }

          if (sMessage != "")
          {
            AppMessageDialog.Show(this,
                                  sMessage,
                                  "QSPR - Message Center",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error,
                                  DialogResult.OK, MessageDialogType.Error);
            return false;
          }

          conditionSelected.Name = conditionToModify.Name;
          conditionSelected.TestConditionType = conditionToModify.TestConditionType;
          conditionSelected.GlobalVariableName = conditionToModify.GlobalVariableName;
          conditionSelected.GlobalVariableSign = conditionToModify.GlobalVariableSign;
          conditionSelected.GlobalVariableValue = conditionToModify.GlobalVariableValue;
          conditionSelected.GVToCompareName = conditionToModify.GVToCompareName;
          conditionSelected.CompareToType = conditionToModify.CompareToType;

          formulaBuilderUC1.UpdateConditionStrings();
          break;
      }

      // The saved condition is no longer new, so its next save asks before overwriting.
      conditionSelectedIsNew = false;

      return true;
    }

    #endregion
  }
}
