/*
 * A WinForms dialog that edits one post condition: a list of named conditions, a formula that
 * combines them, an action, a met or not-met switch, an active flag and, for the Branch action, a
 * target test picked from a copy of the test tree. On load it copies the ConditionMgr into the
 * formula builder and the other controls, and it builds the tree from the main test tree's root.
 * Editing never touches a stored condition directly: the editor is bound to a clone
 * (conditionToModify) of the selected condition (conditionSelected), and SaveCondition copies the
 * clone's fields back. HasConditionChanged compares the two, so every handler that would switch
 * away from the condition asks first whether to save. Ok validates everything and replaces
 * PostConditionMgr with a new ConditionMgr built from the builder's contents.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Infragistics.Win;


namespace RALNOZA.QTMApplication.TestConditions
{
	public class PostConditionDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Indices into imageList; ResetTestTree uses them to pick a node's normal and expanded
		/// image, so they must follow the image order stored in the resource stream.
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
		/// Input and output of the dialog: the caller sets it before showing, Load reads it, and a
		/// successful Ok replaces it with a new instance.
		/// </summary>
		private ConditionMgr postConditionMgr = new ConditionMgr();
		/// <summary>
		/// Maps a test's Index to its node in the tree, so Load can reselect a stored branch
		/// target. Hashtable.Add throws on a duplicate index, and the catch in LoadTree then ends
		/// that folder's remaining children.
		/// </summary>
		private Hashtable nodeCollection = new Hashtable();
		private Infragistics.Win.Misc.UltraButton btnOk;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraButton btnClear;
		private Label label1;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource;
		private Infragistics.Win.UltraWinGrid.UltraCombo ultraComboPostCondition;
		private Infragistics.Win.UltraWinTree.UltraTree ultraTreeView;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The condition object held in the formula builder's list; only SaveCondition writes to
		/// it, and it is null when nothing is selected.
		/// </summary>
		private BaseCondition conditionSelected = null;
		/// <summary>
		/// Clone of conditionSelected that the editor control edits; the difference between the two
		/// is what counts as an unsaved change.
		/// </summary>
		private BaseCondition conditionToModify = null;
		/// <summary>
		/// Re-entrancy guard: handlers set it while they change the builder's highlight, so the
		/// resulting selection-change event is ignored and does not reload the editor or prompt
		/// again.
		/// </summary>
		private bool ignoreSelectionChange = false;
		/// <summary>
		/// When true, SaveCondition skips the overwrite confirmation; it is set for freshly created
		/// conditions and whenever the user has already answered yes to a save prompt.
		/// </summary>
		private bool conditionSelectedIsNew = false;
		private CreateConditionUC createCondition;
		/// <summary>
		/// Stays false while LoadTree walks the tree in order until it reaches
		/// GlobalStatus.CurrentNodeIndex; every node added up to and including that test is painted
		/// red and so cannot be a branch target.
		/// </summary>
		private bool currentNodeFound = false;
		private System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// Used in the prompt Ok shows when the condition is not enabled.
		/// </summary>
		private string dialogTypeStr = "Post Condition";
		private FormulaBuilderUC formulaBuilderUC1;
		private System.Windows.Forms.Button btnSaveCondition;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnNewCondition;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnDeleteCondition;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioMet;
		private System.Windows.Forms.RadioButton radioNotMet;
		private System.Windows.Forms.CheckBox chkConditionActive;

		public PostConditionDialog()
		{
			InitializeComponent();
			// Must come after InitializeComponent, because the formula builder control only exists
			// from that point.
			formulaBuilderUC1.AddGridSelectionChangeHandler(
				new System.EventHandler(conditionGrid_SelectionChange));
		}

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn15 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Select Action");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn16 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Values");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Select Action");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Values");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostConditionDialog));
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraComboPostCondition = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraTreeView = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnSaveCondition = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDeleteCondition = new System.Windows.Forms.Button();
            this.btnNewCondition = new System.Windows.Forms.Button();
            this.createCondition = new RALNOZA.QTMApplication.TestConditions.CreateConditionUC();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.formulaBuilderUC1 = new RALNOZA.QTMApplication.TestConditions.FormulaBuilderUC();
            this.label2 = new System.Windows.Forms.Label();
            this.radioMet = new System.Windows.Forms.RadioButton();
            this.radioNotMet = new System.Windows.Forms.RadioButton();
            this.chkConditionActive = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboPostCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTreeView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(401, 522);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 522);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Action:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraDataSource
            // 
            this.ultraDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn15,
            ultraDataColumn16});
            this.ultraDataSource.Rows.AddRange(new object[] {
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Skip The Folder",
                        "Values",
                        "SkipTheFolder"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Skip To Next Loop Iteration",
                        "Values",
                        "SkipToNextLoopIteration"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Skip To First Test After The Loop",
                        "Values",
                        "SkipToFirstTestAfterTheLoop"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Skip To Next Category",
                        "Values",
                        "SkipToNextCategory"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Complete Stop",
                        "Values",
                        "CompleteStop"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Complete Stop NoRetry",
                        "Values",
                        "CompleteStopNoRetry"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Ignore Session",
                        "Values",
                        "IgnoreSession"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Restart Test Tree",
                        "Values",
                        "RestartTestTree"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Restart Test Tree Without Must Runs",
                        "Values",
                        "RestartTestTreeWithoutMustRuns"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Branch",
                        "Values",
                        "Branch"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "Pause Test Tree",
                        "Values",
                        "PauseTestTree"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Select Action",
                        "None",
                        "Values",
                        "None"})});
            // 
            // ultraComboPostCondition
            // 
            this.ultraComboPostCondition.DataMember = "Band 0";
            this.ultraComboPostCondition.DataSource = this.ultraDataSource;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraComboPostCondition.DisplayLayout.Appearance = appearance2;
            this.ultraComboPostCondition.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn29.Header.VisiblePosition = 0;
            ultraGridColumn29.Width = 202;
            ultraGridColumn30.Header.VisiblePosition = 1;
            ultraGridColumn30.Hidden = true;
            ultraGridColumn30.Width = 93;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn29,
            ultraGridColumn30});
            this.ultraComboPostCondition.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.ultraComboPostCondition.DisplayLayout.InterBandSpacing = 10;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ultraComboPostCondition.DisplayLayout.Override.CardAreaAppearance = appearance3;
            appearance4.BackColor = System.Drawing.Color.Navy;
            appearance4.BackColor2 = System.Drawing.Color.CornflowerBlue;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.Color.White;
            appearance4.TextHAlignAsString = "Left";
            appearance4.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraComboPostCondition.DisplayLayout.Override.HeaderAppearance = appearance4;
            appearance5.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ultraComboPostCondition.DisplayLayout.Override.RowAppearance = appearance5;
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraComboPostCondition.DisplayLayout.Override.RowSelectorAppearance = appearance6;
            this.ultraComboPostCondition.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraComboPostCondition.DisplayLayout.Override.RowSelectorWidth = 12;
            this.ultraComboPostCondition.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance8.BackColor = System.Drawing.Color.Bisque;
            appearance8.BackColor2 = System.Drawing.Color.Linen;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraComboPostCondition.DisplayLayout.Override.SelectedCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.ForeColor = System.Drawing.Color.Black;
            this.ultraComboPostCondition.DisplayLayout.Override.SelectedRowAppearance = appearance9;
            this.ultraComboPostCondition.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            this.ultraComboPostCondition.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.ultraComboPostCondition.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraComboPostCondition.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraComboPostCondition.DisplayMember = "Select Action";
            this.ultraComboPostCondition.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.ultraComboPostCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraComboPostCondition.Location = new System.Drawing.Point(91, 524);
            this.ultraComboPostCondition.Name = "ultraComboPostCondition";
            this.ultraComboPostCondition.Size = new System.Drawing.Size(204, 22);
            this.ultraComboPostCondition.TabIndex = 2;
            this.ultraComboPostCondition.ValueMember = "Values";
            this.ultraComboPostCondition.ValueChanged += new System.EventHandler(this.ultraComboPostCondition_ValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 522);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // ultraTreeView
            // 
            this.ultraTreeView.HideSelection = false;
            this.ultraTreeView.ImageList = this.imageList;
            this.ultraTreeView.Location = new System.Drawing.Point(6, 550);
            this.ultraTreeView.Name = "ultraTreeView";
            this.ultraTreeView.Size = new System.Drawing.Size(470, 159);
            this.ultraTreeView.TabIndex = 6;
            this.ultraTreeView.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.ultraTreeView_BeforeSelect);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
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
            // btnSaveCondition
            // 
            this.btnSaveCondition.Enabled = false;
            this.btnSaveCondition.Location = new System.Drawing.Point(367, 241);
            this.btnSaveCondition.Name = "btnSaveCondition";
            this.btnSaveCondition.Size = new System.Drawing.Size(99, 23);
            this.btnSaveCondition.TabIndex = 8;
            this.btnSaveCondition.Text = "Save Condition";
            this.btnSaveCondition.UseVisualStyleBackColor = true;
            this.btnSaveCondition.Click += new System.EventHandler(this.btnSaveCondition_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDeleteCondition);
            this.groupBox1.Controls.Add(this.btnNewCondition);
            this.groupBox1.Controls.Add(this.createCondition);
            this.groupBox1.Controls.Add(this.btnSaveCondition);
            this.groupBox1.Location = new System.Drawing.Point(4, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(472, 270);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Condition Editor";
            // 
            // btnDeleteCondition
            // 
            this.btnDeleteCondition.Enabled = false;
            this.btnDeleteCondition.Location = new System.Drawing.Point(114, 241);
            this.btnDeleteCondition.Name = "btnDeleteCondition";
            this.btnDeleteCondition.Size = new System.Drawing.Size(98, 23);
            this.btnDeleteCondition.TabIndex = 10;
            this.btnDeleteCondition.Text = "Delete Condition";
            this.btnDeleteCondition.UseVisualStyleBackColor = true;
            this.btnDeleteCondition.Click += new System.EventHandler(this.btnDeleteCondition_Click);
            // 
            // btnNewCondition
            // 
            this.btnNewCondition.Location = new System.Drawing.Point(10, 241);
            this.btnNewCondition.Name = "btnNewCondition";
            this.btnNewCondition.Size = new System.Drawing.Size(98, 23);
            this.btnNewCondition.TabIndex = 9;
            this.btnNewCondition.Text = "New Condition";
            this.btnNewCondition.UseVisualStyleBackColor = true;
            this.btnNewCondition.Click += new System.EventHandler(this.btnNewCondition_Click);
            // 
            // createCondition
            // 
            this.createCondition.BackColor = System.Drawing.Color.White;
            this.createCondition.Condition = null;
            this.createCondition.Enabled = false;
            this.createCondition.Location = new System.Drawing.Point(6, 14);
            this.createCondition.Name = "createCondition";
            this.createCondition.Size = new System.Drawing.Size(460, 226);
            this.createCondition.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.formulaBuilderUC1);
            this.groupBox2.Location = new System.Drawing.Point(4, 277);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(472, 222);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Formula Editor";
            // 
            // formulaBuilderUC1
            // 
            this.formulaBuilderUC1.BackColor = System.Drawing.SystemColors.Window;
            this.formulaBuilderUC1.Expression = "";
            this.formulaBuilderUC1.Location = new System.Drawing.Point(6, 17);
            this.formulaBuilderUC1.Name = "formulaBuilderUC1";
            this.formulaBuilderUC1.Size = new System.Drawing.Size(460, 199);
            this.formulaBuilderUC1.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 505);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Action will be taken if condition is:";
            // 
            // radioMet
            // 
            this.radioMet.AutoSize = true;
            this.radioMet.Checked = true;
            this.radioMet.Location = new System.Drawing.Point(181, 503);
            this.radioMet.Name = "radioMet";
            this.radioMet.Size = new System.Drawing.Size(42, 17);
            this.radioMet.TabIndex = 12;
            this.radioMet.TabStop = true;
            this.radioMet.Text = "met";
            this.radioMet.UseVisualStyleBackColor = true;
            // 
            // radioNotMet
            // 
            this.radioNotMet.AutoSize = true;
            this.radioNotMet.Location = new System.Drawing.Point(229, 503);
            this.radioNotMet.Name = "radioNotMet";
            this.radioNotMet.Size = new System.Drawing.Size(60, 17);
            this.radioNotMet.TabIndex = 13;
            this.radioNotMet.Text = "not met";
            this.radioNotMet.UseVisualStyleBackColor = true;
            // 
            // chkConditionActive
            // 
            this.chkConditionActive.AutoSize = true;
            this.chkConditionActive.Checked = true;
            this.chkConditionActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConditionActive.Location = new System.Drawing.Point(6, 712);
            this.chkConditionActive.Name = "chkConditionActive";
            this.chkConditionActive.Size = new System.Drawing.Size(103, 17);
            this.chkConditionActive.TabIndex = 8;
            this.chkConditionActive.Text = "Condition Active";
            this.chkConditionActive.UseVisualStyleBackColor = true;
            this.chkConditionActive.CheckedChanged += new System.EventHandler(this.chkConditionActive_CheckedChanged);
            // 
            // PostConditionDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 3);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(494, 734);
            this.Controls.Add(this.chkConditionActive);
            this.Controls.Add(this.radioNotMet);
            this.Controls.Add(this.radioMet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ultraTreeView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraComboPostCondition);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(510, 772);
            this.MinimumSize = new System.Drawing.Size(489, 100);
            this.Name = "PostConditionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QSPR Test Post Condition";
            this.Load += new System.EventHandler(this.PostConditionDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboPostCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTreeView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Null is accepted; Load replaces a null manager with an empty one.
		/// </summary>
		public ConditionMgr PostConditionMgr
		{
			get
			{
				return postConditionMgr;
			}
			set
			{
				postConditionMgr = value;
			}
		}

		/// <summary>
		/// Write-only; passes the parameters to the editor, which lists them for parameter-type
		/// conditions.
		/// </summary>
		public ParameterCollection Parameters
		{
			set
			{
				createCondition.Parameters = value;
			}
		}

		/// <summary>
		/// Fills the controls from postConditionMgr. Any exception is swallowed, which leaves the
		/// dialog partly filled rather than failing to open.
		/// </summary>
		private void PostConditionDialog_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If no postconditions have been entered then initialize the
				// init it.
				if (postConditionMgr == null)
				{
					// A null manager is replaced here, so the loop below and Ok always have an
					// instance.
					postConditionMgr = new ConditionMgr();
				}

				// Add conditions to dialog
				foreach (BaseCondition condition in postConditionMgr.Conditions)
				{
					// The builder holds these same condition objects, so a later save edits them
					// in place until Ok builds a new manager.
					formulaBuilderUC1.AddCondition(condition);
				}

				// Set the expression.
				formulaBuilderUC1.Expression = postConditionMgr.Expression;

				// Set whether the condition is active or not
				chkConditionActive.Checked = postConditionMgr.Enabled;

				// Set the not met radio button
				radioNotMet.Checked = postConditionMgr.NegateResult;

				// Select the action in the drop down
				ultraComboPostCondition.Value = postConditionMgr.Action.ToString();

				// Get the root node of the test tree
				RootTest RootNode = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;

				// Add the root node to the postcondition tree and store a reference 
				Infragistics.Win.UltraWinTree.UltraTreeNode childNode =
					ultraTreeView.Nodes.Add("", RootNode.Properties.TestName);
				// The root gets a Tag like every other node, so ResetTestTree and the Ok handler
				// can cast node tags to BaseTest.
				childNode.Tag = RootNode;
				// A red root cannot be selected, because ultraTreeView_BeforeSelect rejects red
				// nodes.
				childNode.Override.NodeAppearance.ForeColor = Color.Red;
				// Root first, then LoadTree adds every descendant, so nodeCollection ends up
				// covering the whole tree.
				nodeCollection.Add(RootNode.Index, childNode);
				// Recursively add nodes from the test tree structure
				LoadTree(RootNode, childNode);
				
				// Set the images of the nodes
				ResetTestTree(childNode);

				// Expand the root node.
				ultraTreeView.Nodes[0].Expanded = true;

                // Restores the stored branch target. Since the combo value was set above, the tree
                // is already enabled when the action is Branch.
                if (postConditionMgr.Action == PostConditionActions.Branch)
                {
                    // The test may have been removed or renumbered since the condition was saved;
                    // in that case the user is told and nothing is selected.
                    if (nodeCollection.ContainsKey(postConditionMgr.BranchTestIndex))
                    {
                        Infragistics.Win.UltraWinTree.UltraTreeNode selNode =
                            nodeCollection[postConditionMgr.BranchTestIndex] as Infragistics.Win.UltraWinTree.UltraTreeNode;
                        selNode.Selected = true;

                    }
                    else
                    {
                        AppMessageDialog.Show(this, "Branch Post Condition test not found.", "QSPR - Message Center", MessageBoxButtons.OK,
                            MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                    }
                }
			
				
			}
			catch
			{
			}
		}

		/// <summary>
		/// Adds  test tree nodes to the post condition tree.
		/// </summary>
		/// <param name="folder">Folder node.</param>
		/// <param name="parentNode">TreeView Node.</param>
		private void LoadTree(FolderTest folder, Infragistics.Win.UltraWinTree.UltraTreeNode parentNode)
		{
			// A failure on one child ends the loop for this folder only; nested calls have their
			// own catch, and Load continues.
			try
			{
				foreach (BaseTest test in folder.TestList)
				{
					// The order is depth first, parents before children, which is the order the
					// red colouring depends on.
					Infragistics.Win.UltraWinTree.UltraTreeNode childNode =
						parentNode.Nodes.Add("", test.Properties.TestName);
					childNode.Tag = test;
					nodeCollection.Add(test.Index, childNode);

					// The current test itself is red, and it flips currentNodeFound, so later
					// nodes keep their default colour. If the index is never found, every node
					// ends up red.
					if (GlobalStatus.CurrentNodeIndex == test.Index)
					{
						childNode.Override.NodeAppearance.ForeColor = Color.Red;
						currentNodeFound = true;
					}

					if (!currentNodeFound)
					{
						childNode.Override.NodeAppearance.ForeColor = Color.Red;
					}

					if (test is FolderTest)
					{
						// Recursion runs before Expanded is set, so the child nodes already exist
						// when the folder is expanded.
						LoadTree((FolderTest)test, childNode);
					}

					if (test is FolderTest)
					{	
						FolderTest folderNode = test as FolderTest;
						
						// Mirrors the expanded state saved on the folder in the main test tree.
						if (folderNode.FolderProperties.Expanded)
						{
							childNode.Expanded = true;
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Assigns the correct pictures to each node in the post cndition tree.
		/// The pictures correspond to the type of nodes and the current runtime state
		/// of the node.
		/// </summary>
		/// <param name="ParentNode"></param>
		private void ResetTestTree(Infragistics.Win.UltraWinTree.UltraTreeNode ParentNode)
		{
			// Assigns images by test kind. Any node that has children is cast to FolderTest, so
			// only folders are expected to have child nodes, and only the root is treated as
			// RootTest. Inactive link nodes are painted red, which also blocks them as branch
			// targets.
			BaseTest getTest;
			/*
			* If the node has children, do the following
			*/
			if (ParentNode.Nodes.Count > 0)
			{
				// This block only does work for the first call on the root. In the recursive calls
				// the node was already given the same images by its parent's loop below.
				getTest = (BaseTest)ParentNode.Tag;
				/*
				* If the node is the root node, assign the root image
				*/
				if (getTest is RootTest)
				{
					ParentNode.Override.NodeAppearance.Image = ROOT_IMAGE;
					ParentNode.Override.ExpandedNodeAppearance.Image = ROOT_IMAGE;
				}
				else
				{
					/*
					* If the node is a scenario, assign the scenario image.
					*/
					if (((FolderTest)getTest).FolderProperties.Scenarios != null)
					{
						// A folder with at least one scenario gets the scenario images; a null or
						// empty scenario list gets the folder images.
						if (((FolderTest)getTest).FolderProperties.Scenarios.Count > 0)
						{
							/*
							* Set the scenario image
							*/
							ParentNode.Override.NodeAppearance.Image = SCENARIO_IMAGE;
							ParentNode.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
						}
						else
						{
							/*
							* Set the folder image
							*/
							ParentNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
							ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
						}
					}
					else
					{
						/*
						* If the node is a folder, assign the folder image.
						*/
						ParentNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
						ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
					}
				}
			}
			/*
			* Loop through the node list
			*/
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode ChildNode in ParentNode.Nodes)
			{
				/*
				* If the childed node has children...
				*/
				if (ChildNode.Nodes.Count > 0)
				{
					getTest = (BaseTest)ChildNode.Tag;
					/*
					 *... and the node is a scenario, assign the scenario image...
					 */
					if (((FolderTest)getTest).FolderProperties.Scenarios != null)
					{
						if (((FolderTest)getTest).FolderProperties.Scenarios.Count > 0)
						{
							/*
							* Set the scenario image
							*/
							ChildNode.Override.NodeAppearance.Image = SCENARIO_IMAGE;
							ChildNode.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
						}
						else
						{
							/*
							*... otherwise, assign the folder image if the node is not a scenario.
							*/
							ChildNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
							ChildNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
						}
					}
					else
					{
						/*
						* Set the folder image
						*/
						ChildNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
						ChildNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
					}
					
					// If the test node is a link node that is not active it shows up in red. 
					if(getTest.Properties.LinkNode)
					{
						// A link whose IsLinkActive is null counts as inactive, the same as false.
						if(getTest.Properties.IsLinkActive == null || !getTest.Properties.IsLinkActive.Value)
						{
							ChildNode.Override.NodeAppearance.ForeColor = Color.Red;
						}
					}

					// Recursion only goes into nodes that have children; leaves are finished in
					// the else branch.
					ResetTestTree(ChildNode);
				}
				else
				{
					getTest = (BaseTest)ChildNode.Tag;
					/*
					 *... assign the appropriate image to the current node if the currnet node 
					 * has no children, that is, if it's not a folder node...
					 */
					if (getTest is FolderTest)
					{
						// A folder with no child nodes still gets the folder image, not the test
						// image.
						ChildNode.Override.NodeAppearance.Image = FOLDER_IMAGE;
						ChildNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_IMAGE;
					}
					else
					{
						ChildNode.Override.NodeAppearance.Image = TEST_IMAGE;
						ChildNode.Override.ExpandedNodeAppearance.Image = TEST_IMAGE;
					}

					// If the test is a link node that is not active then it is assigned the red color. 
					if(getTest.Properties.LinkNode)
					{
						if(getTest.Properties.IsLinkActive == null || !getTest.Properties.IsLinkActive.Value)
						{
							ChildNode.Override.NodeAppearance.ForeColor = Color.Red;
						}
					}
				}
			}
		}
	
		/// <summary>
		/// Checking the box re-enables the met and not-met radios and restores the label colour.
		/// Unchecking only greys the label and leaves the radios as they are.
		/// </summary>
		private void chkConditionActive_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkConditionActive.Checked)
			{
				radioMet.Enabled = true;
				radioNotMet.Enabled = true;
				label1.ForeColor = SystemColors.ControlText;
			}
			else
			{
				label1.ForeColor = SystemColors.ControlDarkDark;
			}
		}

		/// <summary>
		/// Runs a sequence of checks, each of which may end the handler and keep the dialog open:
		/// unsaved edits, no action, inactive flag, missing branch target, default expression, then
		/// formula syntax. The dialog only closes with OK when all of them pass.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			/*
			* Check if the user changed anything in the condition dialog -
			* we don't want the user to forget to save when they have editted
			* the conditions. If they have editted the condition, prompt to
			* ask them if they want to save.
			*/
			if (HasConditionChanged())
			{
				DialogResult result = AppMessageDialog.Show(
					conditionSelected.Name + " has changed. Do you want to save?",
					"QSPR - Message Center", 
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
					DialogResult.Yes, MessageDialogType.Warning);

				if (result == DialogResult.Yes)
				{
					// Marks the save as already confirmed, so SaveCondition does not ask a second
					// time about overwriting.
					conditionSelectedIsNew = true;
					if (!SaveCondition())
					{
						return;
					}
				}
				else if (result == DialogResult.Cancel)
				{
					return;
				}
			}

			/*
			 * Check to make sure that a condition has been seleted, if not 
			 * inform the user.
			 */
			PostConditionActions action = PostConditionActions.None;
			// The combo's hidden Values column holds the PostConditionActions names, such as
			// "SkipTheFolder", so Enum.Parse maps the selection straight to the enum.
			action = (PostConditionActions)Enum.Parse(action.GetType(),
				ultraComboPostCondition.Value.ToString());

			if (action == PostConditionActions.None)
			{
				// Choosing OK here continues with action None; only Cancel keeps the dialog open.
				if (AppMessageDialog.Show("There is no action selected for this Post Condition.", "QSPR - Message Center",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning) == DialogResult.Cancel) 
				{
				
					return;
				}
			}

			if (chkConditionActive.Checked == false)
			{
				// No only leaves the condition disabled and continues; Cancel returns to the
				// dialog.
				DialogResult result = AppMessageDialog.Show(this, this.dialogTypeStr + " is not enabled. Do you want to enable it?",
					"QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, DialogResult.No, MessageDialogType.Warning);
						
				if (result == DialogResult.Yes)
				{
					chkConditionActive.Checked = true;
				}
				else if (result == DialogResult.Cancel)
				{
					return;
				}
			}

			/*
			 * Make sure the right test in the test tree is selected for Branching.
			 */
            if (action == PostConditionActions.Branch && ultraTreeView.SelectedNodes.Count == 0)
			{
				AppMessageDialog.Show(this, "Test should be selected from the tree view for Branch Post Condition.", "QSPR - Message Center", MessageBoxButtons.OK,
					MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
				return;
			}

			
			// Example: the formula is blank, the builder holds only C1, the action is
			// SkipTheFolder and the box is checked. After the user confirms, the expression
			// becomes "C1" and goes through the syntax check below.
			if (formulaBuilderUC1.Expression.Trim().Length == 0 && 
				formulaBuilderUC1.NumberOfConditions == 1 &&
				action != PostConditionActions.None &&
				chkConditionActive.Checked) 
			{
				/*
				* If the expression (formula) string is empty and there is only one condition 
				* in the list, assign the condition name to the expression.
				*/
				if (AppMessageDialog.Show("Default expression will be used: " +
					formulaBuilderUC1.GetCondition(0).Name, "QSPR - Message Center",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
					DialogResult.OK, MessageDialogType.Warning) == DialogResult.Cancel)
				{
					return;
				}
				formulaBuilderUC1.Expression = formulaBuilderUC1.GetCondition(0).Name;
			}
			
			/*
			* Check for a valid expression (formula) if there is a 
			* formula entered.
			*/
			if (formulaBuilderUC1.Expression.Trim().Length == 0 && 
				action == PostConditionActions.None && !chkConditionActive.Checked ||
				formulaBuilderUC1.CheckSyntax(false))
			{
				/*
				 * Assign the conditions to the post condition manager.
				 */
				postConditionMgr = new ConditionMgr(formulaBuilderUC1.Expression);
				// The manager is rebuilt from scratch, so conditions deleted in the dialog do not
				// survive in the result.
				postConditionMgr.Enabled = chkConditionActive.Checked;

				for (int i = 0; i < formulaBuilderUC1.NumberOfConditions; ++i)
				{
					// The builder's condition objects go into the new manager, including any edits
					// that were saved in place.
					postConditionMgr.AddCondition(formulaBuilderUC1.GetCondition(i));
				}

				/*
				 * Assign the action to be taken if the expression
				 * is negated.
				 */
				postConditionMgr.NegateResult = radioNotMet.Checked;

				/*
				 * Assign the action to be taken.
				 */
				postConditionMgr.Action = action;

				/*
				 * Assign the selected node if a BRANCH action is selected.
				 */
				if (action == PostConditionActions.Branch)
				{
                    // The earlier check guarantees at least one selected node for Branch. A node
                    // whose Tag is not a BaseTest leaves the previous branch fields unset on the
                    // new manager.
                    BaseTest selectedNode = ultraTreeView.SelectedNodes[0].Tag as BaseTest;

					if (selectedNode != null)
					{
						postConditionMgr.BranchTestIndex = selectedNode.Index;
						postConditionMgr.BranchOnTestName = selectedNode.Properties.TestName;
					}
				}
			}
			else
				return;

			DialogResult = DialogResult.OK;
			// Flags a global change so the rest of the application sees that registration data was
			// modified.
			GlobalStatus.RegistrationStatus.ParameterAttributeChanged = true;
			Close();
		}

		private void ultraTreeView_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
		{
			// Red marks the root, every test up to and including the current one, and inactive
			// link nodes. Selecting any of them is cancelled.
			if (e.NewSelections[0].Override.NodeAppearance.ForeColor == Color.Red)
			{
				AppMessageDialog.Show(this, "Tests below currently selected test can be selected for Branching.", "QSPR - Message Center",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Information);
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// The tree is only usable for the Branch action. The catch covers a null Value during
		/// initialization.
		/// </summary>
		private void ultraComboPostCondition_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (ultraComboPostCondition.Value.ToString() == 
					PostConditionActions.Branch.ToString())
				{
					ultraTreeView.Enabled = true;
				}
				else
				{
					ultraTreeView.Enabled = false;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Fired by the formula builder's grid. Before switching the editor to the newly selected
		/// condition, it offers to save unsaved edits to the previous one.
		/// </summary>
		private void conditionGrid_SelectionChange(object sender, System.EventArgs e)
		{
			if (!ignoreSelectionChange)
			{
				ignoreSelectionChange = true;
				/*
				 * Check if the user changed anything in the condition dialog -
				 * we don't want the user to forget to save when they have editted
				 * the conditions. If they have editted the condition, prompt to
				 * ask them if they want to save.
				 */
				if (HasConditionChanged())
				{
					DialogResult result = AppMessageDialog.Show(
						conditionSelected.Name + " has changed. Do you want to save?",
						"QSPR - Message Center", 
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
						DialogResult.Yes, MessageDialogType.Warning);

					if (result == DialogResult.Yes)
					{
						conditionSelectedIsNew = true;
						if (!SaveCondition())
						{
							// A failed save or a Cancel puts the highlight back on the old
							// condition. The guard is still set, so that change does not re-enter
							// this handler.
							formulaBuilderUC1.HighlightedCondition = conditionSelected;
							ignoreSelectionChange = false;
							return;
						}
					}
					else if (result == DialogResult.Cancel)
					{
						formulaBuilderUC1.HighlightedCondition = conditionSelected;
						ignoreSelectionChange = false;
						return;
					}
				}

				if (formulaBuilderUC1.SelectedCondition != null)
				{
					/*
					 * Initialize the condition editor.
					 */
					btnDeleteCondition.Enabled = true;
					btnSaveCondition.Enabled = true;
					createCondition.Enabled = true;
					conditionSelected = formulaBuilderUC1.SelectedCondition;
					// The editor gets a clone, so changes stay out of the builder's list until
					// SaveCondition copies them back.
					conditionToModify = conditionSelected.Clone();
					createCondition.Condition = conditionToModify;
					conditionSelectedIsNew = false;
				}

				ignoreSelectionChange = false;
			}
		}

		/// <summary>
		/// Offers to save any pending edits, then creates a condition, adds it to the builder,
		/// highlights it and opens it in the editor.
		/// </summary>
		private void btnNewCondition_Click(object sender, System.EventArgs e)
		{
			
				ignoreSelectionChange = true;
				/*
				 * Check if the user changed anything in the condition dialog -
				 * we don't want the user to forget to save when they have editted
				 * the conditions. If they have editted the condition, prompt to
				 * ask them if they want to save.
				 */
				if (HasConditionChanged())
				{
					DialogResult result = AppMessageDialog.Show(
						conditionSelected.Name + " has changed. Do you want to save?",
						"QSPR - Message Center", 
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
						DialogResult.Yes, MessageDialogType.Warning);

					if (result == DialogResult.Yes)
					{
						conditionSelectedIsNew = true;
						if (!SaveCondition())
						{
							ignoreSelectionChange = false;
							return;
						}
					}
					else if (result == DialogResult.Cancel)
					{
						ignoreSelectionChange = false;
						return;
					}
				}

				/*
				 * If the user did not make any changes, or did make changes
				 * and selecte yes to save the changes, then reset the condition
				 * display.
				 */
				TestPostCondition tmpCondition = new TestPostCondition();
				if (conditionSelected != null)
				{
					// The currently selected condition serves as a template for the new one, so
					// its type and values carry over. With no selection, the new condition tests
					// for a Failed result.
					conditionSelected.Copy(tmpCondition);
				}
				else
				{
					tmpCondition.TestConditionType = ConditionType.TestResult;
					tmpCondition.Result = QTMInterface.TestResult.Failed;
				}

				int condNum = 1;

				// Picks the lowest unused name. With C1 and C3 present, C1 is taken, C2 is free,
				// so the new condition is named C2.
				while (formulaBuilderUC1.GetCondition("C" + condNum) != null)
				{
					condNum += 1;
				}

				tmpCondition.Name = "C" + condNum;

				btnDeleteCondition.Enabled = true;
				btnSaveCondition.Enabled = true;
				createCondition.Enabled = true;

				conditionSelected = tmpCondition;
				conditionToModify = tmpCondition.Clone();

				// The condition joins the builder's list before any save; the editor works on the
				// clone.
				formulaBuilderUC1.AddCondition(tmpCondition);
				formulaBuilderUC1.HighlightedCondition = tmpCondition;
				createCondition.Condition = conditionToModify;

				ignoreSelectionChange = false;
				// Set last, so the first save of this condition does not ask about overwriting.
				conditionSelectedIsNew = true;
			
		}

		/// <summary>
		/// The returned flag is not needed here, because SaveCondition already shows its own
		/// messages.
		/// </summary>
		private void btnSaveCondition_Click(object sender, System.EventArgs e)
		{
			SaveCondition();
		}

		private void btnDeleteCondition_Click(object sender, System.EventArgs e)
		{
			// The guard keeps the highlight reset below from triggering
			// conditionGrid_SelectionChange.
			ignoreSelectionChange = true;
			if (AppMessageDialog.Show("Are you sure you want to delete " +
				conditionSelected.Name + "?", "Delete Condition",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
				DialogResult.Yes, MessageDialogType.Warning) == DialogResult.Yes)
			{
				formulaBuilderUC1.RemoveCondition(conditionSelected);
				// Clearing the selection and disabling the editor makes HasConditionChanged return
				// false until another condition is chosen.
				formulaBuilderUC1.HighlightedCondition = null;
				conditionSelected = null;
				conditionToModify = null;
				btnDeleteCondition.Enabled = false;
				btnSaveCondition.Enabled = false;
				createCondition.Enabled = false;
			}
			ignoreSelectionChange = false;
		}

		/// <summary>
		/// Check whether the condition has changed.
		/// </summary>
		/// <returns>True if the condition has changed, false
		/// otherwise.</returns>
		private bool HasConditionChanged()
		{
			// With nothing selected there is nothing unsaved. Otherwise any difference between the
			// stored condition and the editor's clone, as judged by BaseCondition.Equals, counts
			// as a change.
			if (conditionSelected == null)
				return false;

			return !conditionSelected.Equals(conditionToModify);
		}

		/// <summary>
		/// Save the condition currently specified by the GUI.
		/// </summary>
		/// <returns>True if the condition was saved, false
		/// otherwise.</returns>
		private bool SaveCondition()
		{

            // Matches any character outside letters, digits and underscore. "my cond" matches at
            // the space and is rejected, while "my_cond2" does not match and passes.
            Regex condNameValidator = new Regex(@"[^a-zA-Z0-9_]");

            // Editing an existing condition needs explicit consent; answering No leaves both the
            // stored condition and the editor unchanged.
            if (!conditionSelectedIsNew &&
                AppMessageDialog.Show("Do you want to overwrite condition " +
                                      conditionSelected.Name + "?",
                                      "QSPR - Message Center",
                                      MessageBoxButtons.YesNo,
                                      MessageBoxIcon.Question, DialogResult.Yes,
                                      MessageDialogType.Warning) ==
                DialogResult.No)
            {
                return false;
            }

            string errorMessage = "";

            if (conditionToModify.Name.Length == 0)
            {
                errorMessage = "Please enter a condition name.";
            }
            else if (condNameValidator.IsMatch(conditionToModify.Name))
            {
                errorMessage =
                    "Condition names can only contain alphanumeric characters and underscores.\n" +
                    "Spaces, tabs, and special characters are not allowed.";
            }
            else
            {
                // Names must be unique without regard to case, so "c1" clashes with an existing
                // "C1". The condition being edited is skipped, so keeping its own name is allowed.
                for (int i = 0; i < formulaBuilderUC1.NumberOfConditions; ++i)
                {
                    BaseCondition condition = formulaBuilderUC1.GetCondition(i);

                    if (!condition.Equals(conditionSelected) &&
                        condition.Name.Equals(
                            conditionToModify.Name,
                            StringComparison.OrdinalIgnoreCase))
                    {
                        errorMessage =
                            "A condition with name " +
                            conditionToModify.Name + " already exists.";
                    }
                }
            }

            if (errorMessage != "")
            {
                AppMessageDialog.Show(this,
                    errorMessage,
                    "QSPR - Message Center",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, 
                    MessageDialogType.Error);
                return false;
            }

            // Each condition type validates and copies back only its own fields. A type not listed
            // here falls through without copying and still reaches the true return.
            switch (conditionToModify.TestConditionType)
            {
                case ConditionType.TestParameters:

                    errorMessage = "";
                    if (conditionToModify.ParameterName.Trim().Length == 0)
                    {
                        errorMessage += "Parameter selection is required. ";
                    }

                    // The parameter value checks only run when the editor has a parameter
                    // selected. A blank parameter name is caught above either way.
                    ParameterCls param = createCondition.GetSelectedParameter();
                    if (param != null)
                    {
                        if (conditionToModify.CompareToType == CompareType.LocalValue && !param.IsValueValid(conditionToModify.ParameterValue))
                        {
                            errorMessage += "Parameter value is not valid. ";
                        }
                        else if (conditionToModify.CompareToType == CompareType.LocalValue && conditionToModify.ParameterValue.Length == 0)
                        {
                            // Only reached when the value passed IsValueValid. An empty local
                            // value is allowed but needs confirmation.
                            DialogResult result = AppMessageDialog.Show(this, "Parameter Value is Empty String. Do you want to continue?",
                                "QSPR - Message Center", 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);

                            if (result == DialogResult.No)
                                return false;
                        }
                        else if (conditionToModify.CompareToType == CompareType.GlobalVariable &&
                                 conditionToModify.GVToCompareName == "")
                        {
                            errorMessage +=
                                "A global variable to compare to is not selected. ";
                        }
                    }

                    if (errorMessage != "")
                    {
                        AppMessageDialog.Show(this,
                            errorMessage,
                            "QSPR - Message Center",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, 
                            MessageDialogType.Error);
                        return false;
                    }

                    conditionSelected.Name =
                        conditionToModify.Name;
                    conditionSelected.TestConditionType =
                        conditionToModify.TestConditionType;
                    conditionSelected.ParameterName =
                        conditionToModify.ParameterName;
                    conditionSelected.ParameterIndex =
                        conditionToModify.ParameterIndex;
                    conditionSelected.ParameterSign =
                        conditionToModify.ParameterSign;
                    conditionSelected.ParameterValue =
                        conditionToModify.ParameterValue;
                    conditionSelected.GVToCompareName =
                        conditionToModify.GVToCompareName;
                    conditionSelected.CompareToType =
                        conditionToModify.CompareToType;

                    // Field edits on the shared object do not refresh the builder by themselves,
                    // so its displayed condition text is rebuilt here.
                    formulaBuilderUC1.UpdateConditionStrings();
                    break;

                case ConditionType.TestResult:

                    conditionSelected.Name =
                        conditionToModify.Name;
                    conditionSelected.TestConditionType =
                        conditionToModify.TestConditionType;
                    conditionSelected.Result =
                        conditionToModify.Result;

                    formulaBuilderUC1.UpdateConditionStrings();
                    break;

                case ConditionType.GlobalVariables:

                    errorMessage = "";
                    if (conditionToModify.GlobalVariableName.Trim().Length == 0)
                    {
                        errorMessage += "Global variable selection is required.";
                    }
                  
                    // An empty local comparison value is allowed after confirmation, just as for
                    // parameters.
                    if (conditionToModify.CompareToType == CompareType.LocalValue && conditionToModify.GlobalVariableValue.Length == 0)
                    {
                        DialogResult result = AppMessageDialog.Show(this, "Global variable value is Empty String. Do you want to continue?",
                            "QSPR - Message Center", 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                        
                        if (result == DialogResult.No)
                            return false;
                    }
                    else if (conditionToModify.CompareToType == CompareType.GlobalVariable &&
                        conditionToModify.GVToCompareName == "")
                    {
                        errorMessage +=
                            "A global variable to compare to is not selected.";
                    }
                    else if (conditionToModify.CompareToType == CompareType.LowerLimit ||
                        conditionToModify.CompareToType == CompareType.UpperLimit)
                    {
                        errorMessage +=
                                "Condition type error. ";
                    }

                    if (errorMessage != "")
                    {
                        AppMessageDialog.Show(this,
                            errorMessage,
                            "QSPR - Message Center",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK,
                            MessageDialogType.Error);
                        return false;
                    }

                    conditionSelected.Name =
                        conditionToModify.Name;
                    conditionSelected.TestConditionType =
                        conditionToModify.TestConditionType;
                    conditionSelected.GlobalVariableName =
                        conditionToModify.GlobalVariableName;
                    conditionSelected.GlobalVariableSign =
                        conditionToModify.GlobalVariableSign;
                    conditionSelected.GlobalVariableValue =
                        conditionToModify.GlobalVariableValue;
                    conditionSelected.GVToCompareName =
                        conditionToModify.GVToCompareName;
                    conditionSelected.CompareToType =
                        conditionToModify.CompareToType;

                    formulaBuilderUC1.UpdateConditionStrings();
                    break;
            }

            // After a successful save, a later save of this same condition asks about overwriting
            // again.
            conditionSelectedIsNew = false;

            return true;
		}

	}
}
