/*
 * Lets a user edit one BaseCondition through three alternative panels, chosen in cmbSelection. One
 * offers a parameter tree with a comparison sign and a compare target, one a pass/fail choice, and
 * one a global variable tree with its own sign and target. Every edit handler writes straight into
 * the shared condition field, so the Condition getter returns edits as they are made. Callers set
 * ParameterType, then Parameters, then Condition: the filter is read when parameters load, and the
 * Condition setter looks up nodes in the already filled trees. LoadGV rebuilds the global variable
 * tree from QTMGlobalVariable at construction, for unknown names and after the picker dialogs
 * close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using RALNOZA.Utils;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// Summary description for CreateCondition.
    /// </summary>
    public class CreateConditionUC : UserControl
    {
        /// <summary>
        /// Image indexes into imageList for parameter tree nodes: 0 marks input parameters and 1
        /// output parameters, matching the order of the two image keys set in InitializeComponent.
        /// </summary>
        public const int INPUT_IMAGE = 0;
        public const int OUTPUT_IMAGE = 1;

        private Panel panelTop;
        private UltraOptionSet optionSetPassFail;
        private UltraFlowLayoutManager ultraFlowLayoutManagerResult;
        private Panel panelCondition;
        private System.Windows.Forms.ImageList imageList;
        private UltraOptionSet optionSetConditions;
        private Panel panelParameter;
        private Panel panelResult;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbSelection;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource;
        private Infragistics.Win.UltraWinTree.UltraTree treeParameter;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceIndex;
        private Infragistics.Win.UltraWinGrid.UltraCombo ultraComboIndex;
        private System.Windows.Forms.Label labelIndex;
        /// <summary>
        /// The condition being edited, which every handler writes into. It is null until Condition
        /// is set, so Condition is expected to be set before any control is edited.
        /// </summary>
        private BaseCondition condition;
        private Panel panelGV;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTreeGV;
        private Panel panelGVRight;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optionSetGVSign;
        private Label label4;
        private TextBox txtName;
        /// <summary>
        /// radioParamToValue, radioParamToGlobal and the two limit radios sit in panelCondition and
        /// form one radio group; the two global radios sit in panelGVRight and form another.
        /// </summary>
        private RadioButton radioParamToGlobal;
        private TextBox txtParameterValue;
        private RadioButton radioParamToValue;
        private RadioButton radioGlobalToGlobal;
        private RadioButton radioGlobalToValue;
        private TextBox txtGlobalValue;
        private Button btnParamToGlobal;
        private Button btnGlobalToGlobal;
        private TextBox txtParamToGlobal;
        private TextBox txtGlobalToGlobal;
        private RadioButton radioParamToUL;
        private RadioButton radioParamToLL;

        /// <summary>
        /// Decides which parameters the Parameters setter puts in the tree. It is read only at that
        /// moment, so changing it has no effect until Parameters is set again. It defaults to
        /// Output.
        /// </summary>
        private ConditionParameterType parameterType = ConditionParameterType.Output;
        /// <summary>
        /// Selecting TestResult fires cmbSelection_ValueChanged, which shows panelResult before it
        /// touches condition. condition is still null here, so that later write ends in the
        /// handler's catch and only the panel switch takes effect. LoadGV then fills the global
        /// variable tree so a later Condition assignment can find its node.
        /// </summary>
        public CreateConditionUC()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.cmbSelection.Value = ConditionType.TestResult.ToString();
            LoadGV();
        }

        #region Windows Grammar

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, where managed components must not
            // be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Design

        /// <summary>
        /// Builds the static layout: panelTop holds the name and type, and three panels are placed
        /// separately below it. panelParameter and panelResult start hidden and panelGV starts
        /// visible, until cmbSelection_ValueChanged hides all but one and docks it to Fill. The
        /// ultraDataSource Values column holds the ConditionType names that Enum.Parse needs. Each
        /// option set DataValue equals a ConditionSign or TestResult name, because the Condition
        /// setter assigns enum ToString() values and the handlers switch on these strings.
        /// ultraDataSourceIndex starts empty, with an int Values column.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Condition Based On");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Values");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Condition Based On");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Values");
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateConditionUC));
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Index");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Values");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Index");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Values");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinTree.Override override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            this.panelTop = new Panel();
            this.txtName = new TextBox();
            this.label4 = new Label();
            this.label1 = new Label();
            this.cmbSelection = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.panelParameter = new Panel();
            this.treeParameter = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelCondition = new Panel();
            this.radioParamToUL = new RadioButton();
            this.radioParamToLL = new RadioButton();
            this.txtParamToGlobal = new TextBox();
            this.btnParamToGlobal = new Button();
            this.radioParamToGlobal = new RadioButton();
            this.txtParameterValue = new TextBox();
            this.radioParamToValue = new RadioButton();
            this.optionSetConditions = new UltraOptionSet();
            this.labelIndex = new Label();
            this.ultraComboIndex = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraDataSourceIndex = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.panelResult = new Panel();
            this.optionSetPassFail = new UltraOptionSet();
            this.ultraFlowLayoutManagerResult = new UltraFlowLayoutManager(this.components);
            this.panelGV = new Panel();
            this.ultraTreeGV = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panelGVRight = new Panel();
            this.txtGlobalToGlobal = new TextBox();
            this.btnGlobalToGlobal = new Button();
            this.radioGlobalToGlobal = new RadioButton();
            this.radioGlobalToValue = new RadioButton();
            this.txtGlobalValue = new TextBox();
            this.optionSetGVSign = new UltraOptionSet();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).BeginInit();
            this.panelParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeParameter)).BeginInit();
            this.panelCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionSetConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceIndex)).BeginInit();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionSetPassFail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManagerResult)).BeginInit();
            this.panelGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTreeGV)).BeginInit();
            this.panelGVRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionSetGVSign)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.txtName);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.cmbSelection);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(456, 32);
            this.panelTop.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(49, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(187, 20);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 21);
            this.label4.TabIndex = 2;
            this.label4.Text = "Name:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(242, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSelection
            // 
            this.cmbSelection.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSelection.DataMember = "Band 0";
            this.cmbSelection.DataSource = this.ultraDataSource;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(199)));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.cmbSelection.DisplayLayout.Appearance = appearance1;
            this.cmbSelection.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 157;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            ultraGridBand1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.cmbSelection.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.cmbSelection.DisplayLayout.InterBandSpacing = 10;
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.cmbSelection.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance14.BackColor = System.Drawing.Color.Navy;
            appearance14.BackColor2 = System.Drawing.Color.CornflowerBlue;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance14.ForeColor = System.Drawing.Color.White;
            appearance14.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance14.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.cmbSelection.DisplayLayout.Override.HeaderAppearance = appearance14;
            appearance16.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.cmbSelection.DisplayLayout.Override.RowAppearance = appearance16;
            appearance19.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(199)));
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(184)), ((System.Byte)(131)));
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.cmbSelection.DisplayLayout.Override.RowSelectorAppearance = appearance19;
            this.cmbSelection.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.cmbSelection.DisplayLayout.Override.RowSelectorWidth = 12;
            this.cmbSelection.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance20.BackColor = System.Drawing.Color.Bisque;
            appearance20.BackColor2 = System.Drawing.Color.Linen;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.cmbSelection.DisplayLayout.Override.SelectedCellAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(184)), ((System.Byte)(131)));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(199)));
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.ForeColor = System.Drawing.Color.Black;
            this.cmbSelection.DisplayLayout.Override.SelectedRowAppearance = appearance21;
            this.cmbSelection.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(184)), ((System.Byte)(131)));
            this.cmbSelection.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.cmbSelection.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.cmbSelection.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbSelection.DisplayMember = "Condition Based On";
            this.cmbSelection.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cmbSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmbSelection.Location = new System.Drawing.Point(283, 6);
            this.cmbSelection.Name = "cmbSelection";
            this.cmbSelection.Size = new System.Drawing.Size(168, 21);
            this.cmbSelection.TabIndex = 1;
            this.cmbSelection.ValueMember = "Values";
            this.cmbSelection.ValueChanged += new System.EventHandler(this.cmbSelection_ValueChanged);
            // 
            // ultraDataSource
            // 
            this.ultraDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            this.ultraDataSource.Rows.AddRange(new object[] {
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Condition Based On",
                        "Test Parameters",
                        "Values",
                        "TestParameters"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Condition Based On",
                        "Test Result",
                        "Values",
                        "TestResult"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "Condition Based On",
                        "Global Variables",
                        "Values",
                        "GlobalVariables"})});
            // 
            // panelParameter
            // 
            this.panelParameter.Controls.Add(this.treeParameter);
            this.panelParameter.Controls.Add(this.panelCondition);
            this.panelParameter.Controls.Add(this.labelIndex);
            this.panelParameter.Controls.Add(this.ultraComboIndex);
            this.panelParameter.Location = new System.Drawing.Point(0, 445);
            this.panelParameter.Name = "panelParameter";
            this.panelParameter.Padding = new System.Windows.Forms.Padding(5);
            this.panelParameter.Size = new System.Drawing.Size(456, 192);
            this.panelParameter.TabIndex = 1;
            this.panelParameter.Visible = false;
            // 
            // treeParameter
            // 
            this.treeParameter.HideSelection = false;
            this.treeParameter.ImageList = this.imageList;
            this.treeParameter.Location = new System.Drawing.Point(5, 5);
            this.treeParameter.Name = "treeParameter";
            override1.ItemHeight = 16;
            override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            override1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
            this.treeParameter.Override = override1;
            this.treeParameter.ShowRootLines = false;
            this.treeParameter.Size = new System.Drawing.Size(258, 157);
            this.treeParameter.TabIndex = 0;
            this.treeParameter.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeParameter_AfterSelect);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "In.bmp");
            this.imageList.Images.SetKeyName(1, "Out.bmp");
            // 
            // panelCondition
            // 
            this.panelCondition.Controls.Add(this.radioParamToUL);
            this.panelCondition.Controls.Add(this.radioParamToLL);
            this.panelCondition.Controls.Add(this.txtParamToGlobal);
            this.panelCondition.Controls.Add(this.btnParamToGlobal);
            this.panelCondition.Controls.Add(this.radioParamToGlobal);
            this.panelCondition.Controls.Add(this.txtParameterValue);
            this.panelCondition.Controls.Add(this.radioParamToValue);
            this.panelCondition.Controls.Add(this.optionSetConditions);
            this.panelCondition.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCondition.Location = new System.Drawing.Point(267, 5);
            this.panelCondition.Name = "panelCondition";
            this.panelCondition.Size = new System.Drawing.Size(184, 182);
            this.panelCondition.TabIndex = 1;
            // 
            // radioParamToUL
            // 
            this.radioParamToUL.AutoSize = true;
            this.radioParamToUL.Location = new System.Drawing.Point(94, 163);
            this.radioParamToUL.Name = "radioParamToUL";
            this.radioParamToUL.Size = new System.Drawing.Size(78, 17);
            this.radioParamToUL.TabIndex = 13;
            this.radioParamToUL.TabStop = true;
            this.radioParamToUL.Text = "Upper Limit";
            this.radioParamToUL.UseVisualStyleBackColor = true;
            this.radioParamToUL.CheckedChanged += new System.EventHandler(this.radiosParamCompareType_CheckedChanged);
            // 
            // radioParamToLL
            // 
            this.radioParamToLL.AutoSize = true;
            this.radioParamToLL.Location = new System.Drawing.Point(10, 163);
            this.radioParamToLL.Name = "radioParamToLL";
            this.radioParamToLL.Size = new System.Drawing.Size(78, 17);
            this.radioParamToLL.TabIndex = 12;
            this.radioParamToLL.TabStop = true;
            this.radioParamToLL.Text = "Lower Limit";
            this.radioParamToLL.UseVisualStyleBackColor = true;
            this.radioParamToLL.CheckedChanged += new System.EventHandler(this.radiosParamCompareType_CheckedChanged);
            // 
            // txtParamToGlobal
            // 
            this.txtParamToGlobal.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtParamToGlobal.BackColor = System.Drawing.SystemColors.Control;
            this.txtParamToGlobal.Enabled = false;
            this.txtParamToGlobal.Location = new System.Drawing.Point(68, 141);
            this.txtParamToGlobal.Name = "txtParamToGlobal";
            this.txtParamToGlobal.ReadOnly = true;
            this.txtParamToGlobal.Size = new System.Drawing.Size(86, 20);
            this.txtParamToGlobal.TabIndex = 11;
            this.txtParamToGlobal.TextChanged += new System.EventHandler(this.txtParamToGlobal_TextChanged);
            // 
            // btnParamToGlobal
            // 
            this.btnParamToGlobal.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnParamToGlobal.Enabled = false;
            this.btnParamToGlobal.Location = new System.Drawing.Point(156, 140);
            this.btnParamToGlobal.Name = "btnParamToGlobal";
            this.btnParamToGlobal.Size = new System.Drawing.Size(25, 22);
            this.btnParamToGlobal.TabIndex = 10;
            this.btnParamToGlobal.Text = "..";
            this.btnParamToGlobal.UseVisualStyleBackColor = true;
            this.btnParamToGlobal.Click += new System.EventHandler(this.btnParamToGlobal_Click);
            // 
            // radioParamToGlobal
            // 
            this.radioParamToGlobal.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.radioParamToGlobal.AutoSize = true;
            this.radioParamToGlobal.Location = new System.Drawing.Point(10, 142);
            this.radioParamToGlobal.Name = "radioParamToGlobal";
            this.radioParamToGlobal.Size = new System.Drawing.Size(58, 17);
            this.radioParamToGlobal.TabIndex = 10;
            this.radioParamToGlobal.Text = "Global:";
            this.radioParamToGlobal.UseVisualStyleBackColor = true;
            this.radioParamToGlobal.CheckedChanged += new System.EventHandler(this.radiosParamCompareType_CheckedChanged);
            // 
            // txtParameterValue
            // 
            this.txtParameterValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtParameterValue.Location = new System.Drawing.Point(68, 119);
            this.txtParameterValue.Name = "txtParameterValue";
            this.txtParameterValue.Size = new System.Drawing.Size(113, 20);
            this.txtParameterValue.TabIndex = 4;
            this.txtParameterValue.TextChanged += new System.EventHandler(this.txtParameterValue_TextChanged);
            // 
            // radioParamToValue
            // 
            this.radioParamToValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.radioParamToValue.AutoSize = true;
            this.radioParamToValue.Checked = true;
            this.radioParamToValue.Location = new System.Drawing.Point(10, 120);
            this.radioParamToValue.Name = "radioParamToValue";
            this.radioParamToValue.Size = new System.Drawing.Size(55, 17);
            this.radioParamToValue.TabIndex = 9;
            this.radioParamToValue.TabStop = true;
            this.radioParamToValue.Text = "Value:";
            this.radioParamToValue.UseVisualStyleBackColor = true;
            this.radioParamToValue.CheckedChanged += new System.EventHandler(this.radiosParamCompareType_CheckedChanged);
            // 
            // optionSetConditions
            // 
            this.optionSetConditions.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.optionSetConditions.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optionSetConditions.CheckedIndex = 0;
            this.optionSetConditions.ItemAppearance = appearance23;
            valueListItem1.DataValue = "Equals";
            valueListItem1.DisplayText = "=   (Equals)";
            valueListItem1.Tag = "=";
            valueListItem2.DataValue = "NotEqual";
            valueListItem2.DisplayText = "!=  (Not Equal)";
            valueListItem2.Tag = "!=";
            valueListItem3.DataValue = "LessThan";
            valueListItem3.DisplayText = "<   (Less Than)";
            valueListItem3.Tag = "<";
            valueListItem4.DataValue = "LessThanEqual";
            valueListItem4.DisplayText = "<= (Less Than Equal)";
            valueListItem5.DataValue = "GreaterThan";
            valueListItem5.DisplayText = ">   (Greater Than)";
            valueListItem5.Tag = ">";
            valueListItem6.DataValue = "GreaterThanEqual";
            valueListItem6.DisplayText = ">= (Greater Than Equal)";
            this.optionSetConditions.Items.Add(valueListItem1);
            this.optionSetConditions.Items.Add(valueListItem2);
            this.optionSetConditions.Items.Add(valueListItem3);
            this.optionSetConditions.Items.Add(valueListItem4);
            this.optionSetConditions.Items.Add(valueListItem5);
            this.optionSetConditions.Items.Add(valueListItem6);
            this.optionSetConditions.ItemSpacingHorizontal = 5;
            this.optionSetConditions.ItemSpacingVertical = 5;
            this.optionSetConditions.Location = new System.Drawing.Point(24, 1);
            this.optionSetConditions.Name = "optionSetConditions";
            this.optionSetConditions.Size = new System.Drawing.Size(149, 112);
            this.optionSetConditions.TabIndex = 2;
            this.optionSetConditions.Text = "=   (Equals)";
            this.optionSetConditions.ValueChanged += new System.EventHandler(this.optionSetConditions_ValueChanged);
            // 
            // labelIndex
            // 
            this.labelIndex.Location = new System.Drawing.Point(137, 168);
            this.labelIndex.Name = "labelIndex";
            this.labelIndex.Size = new System.Drawing.Size(40, 16);
            this.labelIndex.TabIndex = 0;
            this.labelIndex.Text = "Index:";
            this.labelIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraComboIndex
            // 
            this.ultraComboIndex.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ultraComboIndex.DataMember = "Band 0";
            this.ultraComboIndex.DataSource = this.ultraDataSourceIndex;
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(199)));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.ultraComboIndex.DisplayLayout.Appearance = appearance24;
            this.ultraComboIndex.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4});
            ultraGridBand2.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.ultraComboIndex.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraComboIndex.DisplayLayout.InterBandSpacing = 10;
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.ultraComboIndex.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BackColor = System.Drawing.Color.Navy;
            appearance32.BackColor2 = System.Drawing.Color.CornflowerBlue;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance32.ForeColor = System.Drawing.Color.White;
            appearance32.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance32.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.ultraComboIndex.DisplayLayout.Override.HeaderAppearance = appearance32;
            appearance33.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ultraComboIndex.DisplayLayout.Override.RowAppearance = appearance33;
            appearance34.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(199)));
            appearance34.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(184)), ((System.Byte)(131)));
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraComboIndex.DisplayLayout.Override.RowSelectorAppearance = appearance34;
            this.ultraComboIndex.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraComboIndex.DisplayLayout.Override.RowSelectorWidth = 12;
            this.ultraComboIndex.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance35.BackColor = System.Drawing.Color.Bisque;
            appearance35.BackColor2 = System.Drawing.Color.Linen;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraComboIndex.DisplayLayout.Override.SelectedCellAppearance = appearance35;
            appearance36.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(184)), ((System.Byte)(131)));
            appearance36.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(199)));
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance36.ForeColor = System.Drawing.Color.Black;
            this.ultraComboIndex.DisplayLayout.Override.SelectedRowAppearance = appearance36;
            this.ultraComboIndex.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(184)), ((System.Byte)(131)));
            this.ultraComboIndex.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.ultraComboIndex.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraComboIndex.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraComboIndex.DisplayMember = "Index";
            this.ultraComboIndex.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.ultraComboIndex.Enabled = false;
            this.ultraComboIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ultraComboIndex.Location = new System.Drawing.Point(183, 166);
            this.ultraComboIndex.Name = "ultraComboIndex";
            this.ultraComboIndex.Size = new System.Drawing.Size(80, 21);
            this.ultraComboIndex.TabIndex = 1;
            this.ultraComboIndex.ValueMember = "Values";
            this.ultraComboIndex.ValueChanged += new System.EventHandler(this.ultraComboIndex_ValueChanged);
            // 
            // ultraDataSourceIndex
            // 
            ultraDataColumn4.DataType = typeof(int);
            this.ultraDataSourceIndex.Band.Columns.AddRange(new object[] {
            ultraDataColumn3,
            ultraDataColumn4});
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.optionSetPassFail);
            this.panelResult.Location = new System.Drawing.Point(0, 54);
            this.panelResult.Name = "panelResult";
            this.panelResult.Padding = new System.Windows.Forms.Padding(40);
            this.panelResult.Size = new System.Drawing.Size(456, 160);
            this.panelResult.TabIndex = 2;
            this.panelResult.Visible = false;
            // 
            // optionSetPassFail
            // 
            this.optionSetPassFail.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optionSetPassFail.CheckedIndex = 1;
            this.optionSetPassFail.ItemAppearance = appearance37;
            valueListItem7.DataValue = "Passed";
            valueListItem7.DisplayText = "Passed";
            valueListItem8.DataValue = "Failed";
            valueListItem8.DisplayText = "Failed";
            this.optionSetPassFail.Items.Add(valueListItem7);
            this.optionSetPassFail.Items.Add(valueListItem8);
            this.optionSetPassFail.ItemSpacingHorizontal = 50;
            this.optionSetPassFail.ItemSpacingVertical = 20;
            this.optionSetPassFail.Location = new System.Drawing.Point(192, 45);
            this.optionSetPassFail.Name = "optionSetPassFail";
            this.optionSetPassFail.Size = new System.Drawing.Size(72, 72);
            this.optionSetPassFail.TabIndex = 0;
            this.optionSetPassFail.Text = "Failed";
            this.optionSetPassFail.ValueChanged += new System.EventHandler(this.optionSetPassFail_ValueChanged);
            // 
            // ultraFlowLayoutManagerResult
            // 
            this.ultraFlowLayoutManagerResult.ContainerControl = this.panelResult;
            // 
            // panelGV
            // 
            this.panelGV.Controls.Add(this.ultraTreeGV);
            this.panelGV.Controls.Add(this.panelGVRight);
            this.panelGV.Location = new System.Drawing.Point(0, 238);
            this.panelGV.Name = "panelGV";
            this.panelGV.Padding = new System.Windows.Forms.Padding(5);
            this.panelGV.Size = new System.Drawing.Size(456, 192);
            this.panelGV.TabIndex = 3;
            // 
            // ultraTreeGV
            // 
            this.ultraTreeGV.Dock = DockStyle.Fill;
            this.ultraTreeGV.HideSelection = false;
            this.ultraTreeGV.ImageList = this.imageList;
            this.ultraTreeGV.Location = new System.Drawing.Point(5, 5);
            this.ultraTreeGV.Name = "ultraTreeGV";
            override2.ItemHeight = 16;
            override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            override2.Sort = Infragistics.Win.UltraWinTree.SortType.None;
            this.ultraTreeGV.Override = override2;
            this.ultraTreeGV.ShowRootLines = false;
            this.ultraTreeGV.Size = new System.Drawing.Size(258, 182);
            this.ultraTreeGV.TabIndex = 4;
            this.ultraTreeGV.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTreeGV_AfterSelect);
            // 
            // panelGVRight
            // 
            this.panelGVRight.Controls.Add(this.txtGlobalToGlobal);
            this.panelGVRight.Controls.Add(this.btnGlobalToGlobal);
            this.panelGVRight.Controls.Add(this.radioGlobalToGlobal);
            this.panelGVRight.Controls.Add(this.radioGlobalToValue);
            this.panelGVRight.Controls.Add(this.txtGlobalValue);
            this.panelGVRight.Controls.Add(this.optionSetGVSign);
            this.panelGVRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelGVRight.Location = new System.Drawing.Point(263, 5);
            this.panelGVRight.Name = "panelGVRight";
            this.panelGVRight.Size = new System.Drawing.Size(188, 182);
            this.panelGVRight.TabIndex = 5;
            // 
            // txtGlobalToGlobal
            // 
            this.txtGlobalToGlobal.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtGlobalToGlobal.BackColor = System.Drawing.SystemColors.Control;
            this.txtGlobalToGlobal.Enabled = false;
            this.txtGlobalToGlobal.Location = new System.Drawing.Point(72, 162);
            this.txtGlobalToGlobal.Name = "txtGlobalToGlobal";
            this.txtGlobalToGlobal.ReadOnly = true;
            this.txtGlobalToGlobal.Size = new System.Drawing.Size(86, 20);
            this.txtGlobalToGlobal.TabIndex = 10;
            this.txtGlobalToGlobal.TextChanged += new System.EventHandler(this.txtGlobalToGlobal_TextChanged);
            // 
            // btnGlobalToGlobal
            // 
            this.btnGlobalToGlobal.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnGlobalToGlobal.Enabled = false;
            this.btnGlobalToGlobal.Location = new System.Drawing.Point(160, 160);
            this.btnGlobalToGlobal.Name = "btnGlobalToGlobal";
            this.btnGlobalToGlobal.Size = new System.Drawing.Size(25, 22);
            this.btnGlobalToGlobal.TabIndex = 9;
            this.btnGlobalToGlobal.Text = "..";
            this.btnGlobalToGlobal.UseVisualStyleBackColor = true;
            this.btnGlobalToGlobal.Click += new System.EventHandler(this.btnGlobalToGlobal_Click);
            // 
            // radioGlobalToGlobal
            // 
            this.radioGlobalToGlobal.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.radioGlobalToGlobal.AutoSize = true;
            this.radioGlobalToGlobal.Location = new System.Drawing.Point(14, 163);
            this.radioGlobalToGlobal.Name = "radioGlobalToGlobal";
            this.radioGlobalToGlobal.Size = new System.Drawing.Size(58, 17);
            this.radioGlobalToGlobal.TabIndex = 7;
            this.radioGlobalToGlobal.Text = "Global:";
            this.radioGlobalToGlobal.UseVisualStyleBackColor = true;
            // 
            // radioGlobalToValue
            // 
            this.radioGlobalToValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.radioGlobalToValue.AutoSize = true;
            this.radioGlobalToValue.Checked = true;
            this.radioGlobalToValue.Location = new System.Drawing.Point(14, 140);
            this.radioGlobalToValue.Name = "radioGlobalToValue";
            this.radioGlobalToValue.Size = new System.Drawing.Size(55, 17);
            this.radioGlobalToValue.TabIndex = 6;
            this.radioGlobalToValue.TabStop = true;
            this.radioGlobalToValue.Text = "Value:";
            this.radioGlobalToValue.UseVisualStyleBackColor = true;
            this.radioGlobalToValue.CheckedChanged += new System.EventHandler(this.radioGlobalToValue_CheckedChanged);
            // 
            // txtGlobalValue
            // 
            this.txtGlobalValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtGlobalValue.Location = new System.Drawing.Point(72, 139);
            this.txtGlobalValue.Name = "txtGlobalValue";
            this.txtGlobalValue.Size = new System.Drawing.Size(113, 20);
            this.txtGlobalValue.TabIndex = 5;
            this.txtGlobalValue.TextChanged += new System.EventHandler(this.txtGlobalValue_TextChanged);
            // 
            // optionSetGVSign
            // 
            this.optionSetGVSign.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.optionSetGVSign.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optionSetGVSign.CheckedIndex = 0;
            this.optionSetGVSign.ItemAppearance = appearance38;
            valueListItem9.DataValue = "Equals";
            valueListItem9.DisplayText = "=   (Equals)";
            valueListItem9.Tag = "=";
            valueListItem10.DataValue = "NotEqual";
            valueListItem10.DisplayText = "!=  (Not Equal)";
            valueListItem10.Tag = "!=";
            valueListItem11.DataValue = "LessThan";
            valueListItem11.DisplayText = "<   (Less Than)";
            valueListItem11.Tag = "<";
            valueListItem12.DataValue = "LessThanEqual";
            valueListItem12.DisplayText = "<= (Less Than Equal)";
            valueListItem13.DataValue = "GreaterThan";
            valueListItem13.DisplayText = ">   (Greater Than)";
            valueListItem13.Tag = ">";
            valueListItem14.DataValue = "GreaterThanEqual";
            valueListItem14.DisplayText = ">= (Greater Than Equal)";
            this.optionSetGVSign.Items.Add(valueListItem9);
            this.optionSetGVSign.Items.Add(valueListItem10);
            this.optionSetGVSign.Items.Add(valueListItem11);
            this.optionSetGVSign.Items.Add(valueListItem12);
            this.optionSetGVSign.Items.Add(valueListItem13);
            this.optionSetGVSign.Items.Add(valueListItem14);
            this.optionSetGVSign.ItemSpacingHorizontal = 5;
            this.optionSetGVSign.ItemSpacingVertical = 5;
            this.optionSetGVSign.Location = new System.Drawing.Point(28, 19);
            this.optionSetGVSign.Name = "optionSetGVSign";
            this.optionSetGVSign.Size = new System.Drawing.Size(142, 112);
            this.optionSetGVSign.TabIndex = 3;
            this.optionSetGVSign.Text = "=   (Equals)";
            this.optionSetGVSign.ValueChanged += new System.EventHandler(this.optionSetGVSign_ValueChanged);
            // 
            // CreateConditionUC
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelGV);
            this.Controls.Add(this.panelParameter);
            this.Controls.Add(this.panelResult);
            this.Controls.Add(this.panelTop);
            this.Name = "CreateConditionUC";
            this.Size = new System.Drawing.Size(456, 669);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).EndInit();
            this.panelParameter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeParameter)).EndInit();
            this.panelCondition.ResumeLayout(false);
            this.panelCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionSetConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceIndex)).EndInit();
            this.panelResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionSetPassFail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManagerResult)).EndInit();
            this.panelGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTreeGV)).EndInit();
            this.panelGVRight.ResumeLayout(false);
            this.panelGVRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionSetGVSign)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Write-only. It empties the parameter tree and the index list, then adds one node per
        /// kept parameter, keyed and labelled by its Name, with the ParameterCls in Tag. Input
        /// keeps only IsInput parameters, Output keeps only IsOutput ones, and Both keeps all and
        /// picks the image from IsInput. A null collection leaves the tree empty. Any exception
        /// ends the loop silently, leaving the nodes added so far.
        /// </summary>
        [Browsable(false)]
        public ParameterCollection Parameters
        {
            set
            {
                try
                {
                    this.treeParameter.Nodes.Clear();
                    this.ultraDataSourceIndex.Rows.Clear();
                    // The index combo stays off until treeParameter_AfterSelect sees a parameter
                    // with more than one element.
                    this.ultraComboIndex.Enabled = false;

                    if (value == null)
                    {
                        return;
                    }

                    foreach (ParameterCls param in value)
                    {
                        switch (this.parameterType)
                        {
                            case ConditionParameterType.Input:
                                if (param.IsInput)
                                {
                                    Infragistics.Win.UltraWinTree.UltraTreeNode treeNode;
                                    treeNode = this.treeParameter.Nodes.Add(param.Name, param.Name);
                                    treeNode.Tag = param;
                                    treeNode.Override.NodeAppearance.Image = INPUT_IMAGE;
                                }
                                break;
                            case ConditionParameterType.Output:
                                if (param.IsOutput)
                                {
                                    Infragistics.Win.UltraWinTree.UltraTreeNode treeNode;
                                    treeNode = this.treeParameter.Nodes.Add(param.Name, param.Name);
                                    treeNode.Tag = param;
                                    treeNode.Override.NodeAppearance.Image = OUTPUT_IMAGE;
                                }
                                break;
                            // A parameter that is neither input nor output still appears here, and
                            // it gets the output image because only IsInput is tested.
                            case ConditionParameterType.Both:
                                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode1;
                                treeNode1 = this.treeParameter.Nodes.Add(param.Name, param.Name);
                                treeNode1.Tag = param;
                                if (param.IsInput)
                                {
                                    treeNode1.Override.NodeAppearance.Image = INPUT_IMAGE;
                                }
                                else
                                {
                                    treeNode1.Override.NodeAppearance.Image = OUTPUT_IMAGE;
                                }
                                break;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the Tag of the first selected tree node. It returns null when nothing is
        /// selected or the Tag is not a ParameterCls, because the indexing or the cast throws and
        /// the catch falls through to the null return.
        /// </summary>
        public ParameterCls GetSelectedParameter()
        {
            try
            {
                ParameterCls param = (ParameterCls)this.treeParameter.SelectedNodes[0].Tag;
                return (param);
            }
            catch
            {
            }
            return (null);
        }

        /// <summary>
        /// Write-only; set it before Parameters so the new filter applies.
        /// </summary>
        public ConditionParameterType ParameterType
        {
            set { this.parameterType = value; }
        }

        /// <summary>
        /// The getter returns the same object the handlers mutate, so callers see edits as they
        /// happen.
        /// </summary>
        [Browsable(false)]
        public BaseCondition Condition
        {
            get
            {
                return (condition);
            }
            set
            {
                if (value != null)
                {
                    // A throwaway target. Filling the controls below fires their change handlers,
                    // and those write into this temporary object instead of into value. value
                    // becomes the edited condition only at the end, so its stored fields are not
                    // overwritten by half-filled controls.
                    this.condition = new BaseCondition();

                    txtName.Text = value.Name;

                    ConditionType conditionType = value.TestConditionType;

                    switch (conditionType)
                    {
                        case ConditionType.TestParameters:
                            cmbSelection.Value = ConditionType.TestParameters.ToString();
                            Infragistics.Win.UltraWinTree.UltraTreeNode node;
                            // Parameters must already be loaded, because the node is found by its
                            // key, the parameter name, and this lookup has no try around it.
                            node = this.treeParameter.Nodes[value.ParameterName];
                            // Selecting the node fires treeParameter_AfterSelect, which rebuilds
                            // the index list and sets the index to -2. The stored ParameterIndex
                            // therefore has to be applied after this line.
                            node.Selected = true;
                            this.ultraComboIndex.Value = value.ParameterIndex;
                            // This works because the option DataValue strings equal the
                            // ConditionSign names.
                            this.optionSetConditions.Value = value.ParameterSign.ToString();

                            CompareType ct = value.CompareToType;

                            // Only the matching radio is checked here; its CheckedChanged handler
                            // then enables the matching text box or button.
                            switch (ct)
                            {
                                case CompareType.Constant:
                                    this.txtParameterValue.Text = value.ParameterValue;
                                    radioParamToValue.Checked = true;
                                    break;
                                case CompareType.GlobalVariable:
                                    txtParamToGlobal.Text = value.GVToCompareName;
                                    radioParamToGlobal.Checked = true;
                                    break;
                                case CompareType.LowerLimit:
                                    radioParamToLL.Checked = true;
                                    break;
                                case CompareType.UpperLimit:
                                    radioParamToUL.Checked = true;
                                    break;
                            }

                            // The global variable and pass/fail fields are reset on value itself,
                            // so a TestParameters condition keeps no leftovers from the other
                            // kinds.
                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in ultraTreeGV.SelectedNodes)
                            {
                                n.Selected = false;
                            }
                            value.GlobalVariableName = "";
                            this.optionSetGVSign.Value = ConditionSign.Equals.ToString();
                            value.GlobalVariableSign = ConditionSign.Equals;
                            txtGlobalValue.Text = "";
                            txtGlobalToGlobal.Text = "";
                            radioGlobalToValue.Checked = true;
                            value.GlobalVariableValue = "";

                            // Failed is the same default the designer gives optionSetPassFail.
                            this.optionSetPassFail.Value = TestResult.Failed.ToString();
                            value.Result = TestResult.Failed;

                            break;
                        case ConditionType.GlobalVariables:
                            cmbSelection.Value = ConditionType.GlobalVariables.ToString();

                            try
                            {
                                Infragistics.Win.UltraWinTree.UltraTreeNode n2;
                                // The tree key is the variable name set by LoadGV; a name missing
                                // from the tree ends up in the catch below.
                                n2 = this.ultraTreeGV.Nodes[value.GlobalVariableName];
                                n2.Selected = true;
                            }
                            catch
                            {
                                // For a non-empty unknown name the variable is created with an
                                // empty value, the tree is rebuilt and the new node is selected.
                                // An empty name leaves nothing selected.
                                if (value.GlobalVariableName.Length > 0)
                                {
                                    QTMGlobalVariable.SetGlobalVariable(value.GlobalVariableName, "");
                                    LoadGV();
                                    Infragistics.Win.UltraWinTree.UltraTreeNode n2;
                                    n2 = this.ultraTreeGV.Nodes[value.GlobalVariableName];
                                    n2.Selected = true;
                                }
                            }

                            this.optionSetGVSign.Value = value.GlobalVariableSign.ToString();

                            CompareType ct1 = value.CompareToType;

                            // Only Constant and GlobalVariable are handled for global variable
                            // conditions; any other CompareToType leaves the radios as they were.
                            switch (ct1)
                            {
                                case CompareType.Constant:
                                    this.txtGlobalValue.Text = value.GlobalVariableValue;
                                    radioGlobalToValue.Checked = true;
                                    break;
                                case CompareType.GlobalVariable:
                                    txtGlobalToGlobal.Text = value.GVToCompareName;
                                    radioGlobalToGlobal.Checked = true;
                                    break;
                            }


                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in treeParameter.SelectedNodes)
                            {
                                n.Selected = false;
                            }
                            value.ParameterName = "";
                            this.optionSetConditions.Value = ConditionSign.Equals.ToString();
                            value.ParameterSign = ConditionSign.Equals;
                            this.txtParameterValue.Text = "";
                            txtParamToGlobal.Text = "";
                            radioParamToValue.Checked = true;
                            value.ParameterValue = "";

                            // An empty string is not an int, so ultraComboIndex_ValueChanged skips
                            // the ParameterIndex update for this value.
                            this.ultraComboIndex.Enabled = false;
                            this.ultraComboIndex.Value = "";

                            this.optionSetPassFail.Value = TestResult.Failed.ToString();
                            value.Result = TestResult.Failed;
                            break;
                        // Only the pass/fail value is kept. Both the global variable and the
                        // parameter fields are reset on value, and the compare target goes back to
                        // Constant with no global name.
                        case ConditionType.TestResult:
                            cmbSelection.Value = ConditionType.TestResult.ToString();
                            this.optionSetPassFail.Value = value.Result.ToString();

                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in ultraTreeGV.SelectedNodes)
                            {
                                n.Selected = false;
                            }
                            value.GlobalVariableName = "";
                            this.optionSetGVSign.Value = ConditionSign.Equals.ToString();
                            value.GlobalVariableSign = ConditionSign.Equals;
                            txtGlobalValue.Text = "";
                            txtGlobalToGlobal.Text = "";
                            radioGlobalToValue.Checked = true;
                            value.GlobalVariableValue = "";



                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in treeParameter.SelectedNodes)
                            {
                                n.Selected = false;
                            }
                            value.ParameterName = "";
                            this.optionSetConditions.Value = ConditionSign.Equals.ToString();
                            value.ParameterSign = ConditionSign.Equals;
                            this.txtParameterValue.Text = "";
                            txtParamToGlobal.Text = "";
                            radioParamToValue.Checked = true;
                            value.ParameterValue = "";
                            value.GVToCompareName = "";
                            value.CompareToType = CompareType.Constant;


                            this.ultraComboIndex.Enabled = false;
                            this.ultraComboIndex.Value = "";
                            break;
                        // A condition with no type is turned into a TestResult condition that
                        // defaults to Failed, with every other field reset.
                        case ConditionType.None:
                            this.cmbSelection.Value = ConditionType.TestResult.ToString();
                            value.TestConditionType = ConditionType.TestResult;

                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in ultraTreeGV.SelectedNodes)
                            {
                                n.Selected = false;
                            }
                            value.GlobalVariableName = "";
                            this.optionSetGVSign.Value = ConditionSign.Equals.ToString();
                            value.GlobalVariableSign = ConditionSign.Equals;
                            txtGlobalValue.Text = "";
                            txtGlobalToGlobal.Text = "";
                            radioGlobalToValue.Checked = true;
                            value.GlobalVariableValue = "";

                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in treeParameter.SelectedNodes)
                            {
                                n.Selected = false;
                            }
                            value.ParameterName = "";
                            this.optionSetConditions.Value = ConditionSign.Equals.ToString();
                            value.ParameterSign = ConditionSign.Equals;
                            this.txtParameterValue.Text = "";
                            txtParamToGlobal.Text = "";
                            radioParamToValue.Checked = true;
                            value.ParameterValue = "";

                            this.ultraComboIndex.Enabled = false;
                            this.ultraComboIndex.Value = "";

                            this.optionSetPassFail.Value = TestResult.Failed.ToString();
                            value.Result = TestResult.Failed;

                            value.GVToCompareName = "";
                            value.CompareToType = CompareType.Constant;

                            this.ultraComboIndex.Enabled = false;
                            this.ultraComboIndex.Value = "";
                            break;
                    }
                }

                // This also runs for null. Setting null clears the condition and leaves the
                // controls showing their previous values.
                condition = value;
            }
        }
        #endregion


        #region Events
        

        /// <summary>
        /// Shows exactly one panel for the chosen type and records the type on condition. The combo
        /// value comes from the Values column, which Enum.Parse turns into a ConditionType. If
        /// parsing or the condition write throws, the catch keeps whatever panel state was set so
        /// far.
        /// </summary>
        private void cmbSelection_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Undocking and hiding all three panels first stops a panel docked Fill by an
                // earlier choice from covering the new one.
                this.panelParameter.Dock = DockStyle.None;
                this.panelResult.Dock = DockStyle.None;
                this.panelGV.Dock = DockStyle.None;

                this.panelParameter.Visible = false;
                this.panelResult.Visible = false;
                this.panelGV.Visible = false;

                ConditionType conditionType = ConditionType.TestParameters;

                // The starting value only supplies the enum type for Enum.Parse.
                conditionType = (ConditionType)Enum.Parse(conditionType.GetType(),
                                           this.cmbSelection.Value.ToString());

                switch (conditionType)
                {
                    case ConditionType.TestParameters:

                        this.panelParameter.Visible = true;
                        this.panelParameter.Dock = DockStyle.Fill;
                        this.condition.TestConditionType = conditionType;
                        // The compare type is read again from the radios because CompareToType is
                        // shared with the global variable panel, so switching type must restore
                        // this panel's choice. For example, with the Global radio checked and
                        // txtParamToGlobal holding X, this sets CompareToType to GlobalVariable
                        // and GVToCompareName to X.
                        if (radioParamToValue.Checked) condition.CompareToType = CompareType.Constant;
                        else if (radioParamToGlobal.Checked)
                        {
                            condition.CompareToType = CompareType.GlobalVariable;
                            condition.GVToCompareName = txtParamToGlobal.Text;
                        }
                        else if (radioParamToLL.Checked) condition.CompareToType = CompareType.LowerLimit;
                        else condition.CompareToType = CompareType.UpperLimit;
                        break;
                    case ConditionType.TestResult:
                        this.panelResult.Visible = true;
                        this.panelResult.Dock = DockStyle.Fill;
                        this.condition.TestConditionType = conditionType;
                        break;
                    case ConditionType.GlobalVariables:
                        this.panelGV.Visible = true;
                        this.panelGV.Dock = DockStyle.Fill;
                        this.condition.TestConditionType = conditionType;
                        // Anything other than the Value radio counts as a comparison with another
                        // global variable, whose name is copied from txtGlobalToGlobal.
                        if (radioGlobalToValue.Checked) condition.CompareToType = CompareType.Constant;
                        else
                        {
                            condition.CompareToType = CompareType.GlobalVariable;
                            condition.GVToCompareName = txtGlobalToGlobal.Text;
                        }
                        break;



                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the chosen parameter's name and rebuilds the index choices. For more than one
        /// element the list starts with Any (-2) and All (-1), followed by one row per element. A
        /// parameter with 3 elements gives Any, All, 0, 1, 2, with Any selected. Single-element
        /// parameters get an empty, disabled list and the value -3.
        /// </summary>
        private void treeParameter_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            try
            {
                ParameterCls param = (ParameterCls)e.NewSelections[0].Tag;
                this.condition.ParameterName = param.Name;

                if (param.NoOfElements > 1)
                {
                    this.labelIndex.Enabled = true;
                    this.ultraComboIndex.Enabled = true;
                    this.ultraDataSourceIndex.Rows.Clear();
                    this.ultraDataSourceIndex.Rows.Add(new object[] { "Any", -2 });
                    this.ultraDataSourceIndex.Rows.Add(new object[] { "All", -1 });
                    for (int i = 0; i < param.NoOfElements; i++)
                    {
                        this.ultraDataSourceIndex.Rows.Add(new object[] { i.ToString(), i });
                    }
                    this.ultraComboIndex.Value = -2;
                }
                else
                {
                    this.ultraDataSourceIndex.Rows.Clear();
                    this.ultraComboIndex.Value = -3;
                    this.ultraComboIndex.Enabled = false;
                    this.labelIndex.Enabled = false;
                }

                // Lower and upper limit comparisons are offered only for output parameters.
                if (param.IsOutput)
                {
                    radioParamToLL.Enabled = true;
                    radioParamToUL.Enabled = true;
                }
                else
                {
                    // A checked limit radio is moved back to Value before the radios are disabled.
                    // Its CheckedChanged handler then sets CompareToType to Constant, so condition
                    // keeps no limit compare for an input parameter.
                    if (radioParamToLL.Checked || radioParamToUL.Checked) radioParamToValue.Checked = true;
                    radioParamToLL.Enabled = false;
                    radioParamToUL.Enabled = false;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Maps the selected option's DataValue string to the parameter ConditionSign; an unknown
        /// string changes nothing.
        /// </summary>
        private void optionSetConditions_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                switch (this.optionSetConditions.Value.ToString())
                {
                    case "Equals":
                        condition.ParameterSign = ConditionSign.Equals;
                        break;
                    case "NotEqual":
                        condition.ParameterSign = ConditionSign.NotEqual;
                        break;
                    case "GreaterThan":
                        condition.ParameterSign = ConditionSign.GreaterThan;
                        break;
                    case "LessThan":
                        condition.ParameterSign = ConditionSign.LessThan;
                        break;
                    case "GreaterThanEqual":
                        condition.ParameterSign = ConditionSign.GreaterThanEqual;
                        break;
                    case "LessThanEqual":
                        condition.ParameterSign = ConditionSign.LessThanEqual;
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the option string to TestResult; only Passed and Failed exist, so any other value
        /// changes nothing.
        /// </summary>
        private void optionSetPassFail_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                switch (this.optionSetPassFail.Value.ToString())
                {
                    case "Passed":
                        condition.Result = TestResult.Passed;
                        break;
                    case "Failed":
                        condition.Result = TestResult.Failed;
                        break;

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The combo value comes from the int Values column. A value that is not a boxed int fails
        /// the cast and leaves ParameterIndex as it was; this covers the empty string the Condition
        /// setter assigns, and null.
        /// </summary>
        private void ultraComboIndex_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                condition.ParameterIndex = (int)this.ultraComboIndex.Value;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Uses the node text as the variable name; LoadGV makes it equal to the node key.
        /// </summary>
        private void ultraTreeGV_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            try
            {
                this.condition.GlobalVariableName = e.NewSelections[0].Text;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same mapping as optionSetConditions_ValueChanged but into GlobalVariableSign, so the two
        /// panels keep separate signs.
        /// </summary>
        private void optionSetGVSign_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                switch (this.optionSetGVSign.Value.ToString())
                {
                    case "Equals":
                        condition.GlobalVariableSign = ConditionSign.Equals;
                        break;
                    case "NotEqual":
                        condition.GlobalVariableSign = ConditionSign.NotEqual;
                        break;
                    case "GreaterThan":
                        condition.GlobalVariableSign = ConditionSign.GreaterThan;
                        break;
                    case "LessThan":
                        condition.GlobalVariableSign = ConditionSign.LessThan;
                        break;
                    case "GreaterThanEqual":
                        condition.GlobalVariableSign = ConditionSign.GreaterThanEqual;
                        break;
                    case "LessThanEqual":
                        condition.GlobalVariableSign = ConditionSign.LessThanEqual;
                        break;
                }
            }
            catch
            {
            }
        }

        

        /// <summary>
        /// Wired only to radioGlobalToValue, but it also fires when that radio is unchecked by
        /// choosing radioGlobalToGlobal in the same panel, so it handles both choices. Each branch
        /// enables the input that belongs to the choice and copies that input into condition. The
        /// last branch covers neither radio being checked and falls back to Value.
        /// </summary>
        private void radioGlobalToValue_CheckedChanged(object sender, EventArgs e)
        {
            if (radioGlobalToValue.Checked)
            {
                txtGlobalValue.Enabled = true;
                btnGlobalToGlobal.Enabled = false;
                txtGlobalToGlobal.Enabled = false;
                txtGlobalToGlobal.BackColor = SystemColors.Control;

                condition.CompareToType = CompareType.Constant;
                condition.GlobalVariableValue = txtGlobalValue.Text;
            }
            else if (radioGlobalToGlobal.Checked)
            {
                txtGlobalValue.Enabled = false;
                btnGlobalToGlobal.Enabled = true;
                txtGlobalToGlobal.Enabled = true;
                txtGlobalToGlobal.BackColor = SystemColors.Window;

                condition.CompareToType = CompareType.GlobalVariable;
                condition.GVToCompareName = txtGlobalToGlobal.Text;
            }
            else
            {
                txtGlobalValue.Enabled = true;
                btnGlobalToGlobal.Enabled = false;
                txtGlobalToGlobal.Enabled = false;
                txtGlobalToGlobal.BackColor = SystemColors.Control;

                condition.CompareToType = CompareType.Constant;
                condition.GlobalVariableValue = txtGlobalValue.Text;
                radioGlobalToValue.Checked = true;
            }
        }

        /// <summary>
        /// Shared by all four parameter compare radios. Value and Global enable their own input and
        /// copy it into condition. The two limit choices disable both inputs and store only the
        /// compare type. With no radio checked it falls back to Value.
        /// </summary>
        private void radiosParamCompareType_CheckedChanged(object sender, EventArgs e)
        {
            if (radioParamToValue.Checked)
            {
                this.txtParameterValue.Enabled = true;
                btnParamToGlobal.Enabled = false;
                txtParamToGlobal.Enabled = false;
                txtParamToGlobal.BackColor = SystemColors.Control;

                condition.CompareToType = CompareType.Constant;
                condition.ParameterValue = txtParameterValue.Text;
            }
            else if (radioParamToGlobal.Checked)
            {
                txtParameterValue.Enabled = false;
                btnParamToGlobal.Enabled = true;
                txtParamToGlobal.Enabled = true;
                txtParamToGlobal.BackColor = SystemColors.Window;

                condition.CompareToType = CompareType.GlobalVariable;
                condition.GVToCompareName = txtParamToGlobal.Text;
            }
            else if (radioParamToLL.Checked)
            {
                txtParameterValue.Enabled = false;
                btnParamToGlobal.Enabled = false;
                txtParamToGlobal.Enabled = false;
                txtParamToGlobal.BackColor = SystemColors.Control;

                condition.CompareToType = CompareType.LowerLimit;
            }
            else if (radioParamToUL.Checked)
            {
                txtParameterValue.Enabled = false;
                btnParamToGlobal.Enabled = false;
                txtParamToGlobal.Enabled = false;
                txtParamToGlobal.BackColor = SystemColors.Control;

                condition.CompareToType = CompareType.UpperLimit;
            }
            else
            {
                this.txtParameterValue.Enabled = true;
                btnParamToGlobal.Enabled = false;
                txtParamToGlobal.Enabled = false;
                txtParamToGlobal.BackColor = SystemColors.Control;

                condition.CompareToType = CompareType.Constant;
                condition.ParameterValue = txtParameterValue.Text;
                radioParamToValue.Checked = true;
            }
        }

        /// <summary>
        /// Opens the global variable picker with the current name preselected. On OK the name goes
        /// into txtGlobalToGlobal, whose TextChanged handler copies it to GVToCompareName, and
        /// LoadGV rebuilds the tree. The rebuild clears the node selection in ultraTreeGV, while
        /// condition.GlobalVariableName keeps its value.
        /// </summary>
        private void btnGlobalToGlobal_Click(object sender, EventArgs e)
        {
            RALNOZA.GlobalVariableManager.QTMGlobalVariablesDialog dlg = new RALNOZA.GlobalVariableManager.QTMGlobalVariablesDialog();
            if (txtGlobalToGlobal.Text != "") dlg.CurrentSelection = txtGlobalToGlobal.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtGlobalToGlobal.Text = dlg.CurrentSelection;
                LoadGV();
            }
        }

        /// <summary>
        /// Same flow for the parameter panel; the chosen name reaches GVToCompareName through
        /// txtParamToGlobal_TextChanged.
        /// </summary>
        private void  btnParamToGlobal_Click(object sender, EventArgs e)
        {
            RALNOZA.GlobalVariableManager.QTMGlobalVariablesDialog dlg = new RALNOZA.GlobalVariableManager.QTMGlobalVariablesDialog();
            if (txtParamToGlobal.Text != "") dlg.CurrentSelection = txtParamToGlobal.Text;
            if(dlg.ShowDialog()==DialogResult.OK)
            {
                txtParamToGlobal.Text = dlg.CurrentSelection;
                LoadGV();
            }
        }

        /// <summary>
        /// Stored whichever radio is checked; the value sits beside whatever CompareToType says.
        /// </summary>
        private void txtGlobalValue_TextChanged(object sender, EventArgs e)
        {
            condition.GlobalVariableValue = txtGlobalValue.Text;
        }

        /// <summary>
        /// txtGlobalToGlobal and txtParamToGlobal both feed GVToCompareName, so whichever changed
        /// last wins. cmbSelection_ValueChanged writes it again from the visible panel's box when
        /// the type is switched with Global checked.
        /// </summary>
        private void txtGlobalToGlobal_TextChanged(object sender, EventArgs e)
        {
            condition.GVToCompareName = txtGlobalToGlobal.Text;
        }

        private void txtParameterValue_TextChanged(object sender, EventArgs e)
        {
            condition.ParameterValue = txtParameterValue.Text;
        }

        private void txtParamToGlobal_TextChanged(object sender, EventArgs e)
        {
            condition.GVToCompareName = txtParamToGlobal.Text;
        }

        /// <summary>
        /// Leading and trailing spaces are removed before storing, so the box may show spaces the
        /// stored name does not have.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            condition.Name = txtName.Text.Trim();
        }
        #endregion
        #region Public and Private Methods
        /// <summary>
        /// Rebuilds ultraTreeGV from QTMGlobalVariable.SortedGVNames, keeping that order. Each name
        /// is used as both node key and text, so the Condition setter can find nodes by name. Any
        /// exception is swallowed and leaves the tree with the names added so far.
        /// </summary>
        public void LoadGV()
        {
            try
            {
                this.ultraTreeGV.Nodes.Clear();
                string[] gvnames = (string[])QTMGlobalVariable.SortedGVNames.ToArray(typeof(string));
                foreach (string gv in gvnames)
                {
                    ultraTreeGV.Nodes.Add(gv, gv);
                }
            }
            catch 
            {
            }
        }
        #endregion
    }
}
