/*
 * Builds the loop setup dialog: a test tree and a parameter tree on the left, a panel of
 * loop-value modes on the right (start/stop/step, list, list from file, count, time), and below
 * them the loopGrid with a column-option strip above it. Layout is suspended and
 * ISupportInitialize controls are put into BeginInit before any property is set, and both are
 * released in reverse at the end, so each control lays out once with its final values. Most value
 * inputs start disabled, and every user action is wired to an event handler on this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RALNOZA.RBAC;
using RALNOZA.QTMApplication;
using QTMScriptKernel;
using RALNOZA.QTMBase;
using System.IO;
using RALNOZA.DB;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;

namespace RALNOZA.QTMApplication
{    
	/// <summary>
	/// Summary description for LoopSetup.
	/// </summary>
	public partial class LoopSetup : System.Windows.Forms.Form
	{
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoopSetup));
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ContextMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ContextMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Left");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Row");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Row");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insert Row");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Column");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Change Loop Name");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Change For All Tests");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste Last");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Selection");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Loop Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Row");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insert Row");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Row");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Column");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Change Loop Name");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Loop Setup");
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit Rows");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Deselect All");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Selection");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Deselect All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Left");
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Right");
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste Last");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Change For All Tests");
            this.panelLoopvalue = new System.Windows.Forms.Panel();
            this.chkLoopTimeFromGV = new System.Windows.Forms.CheckBox();
            this.btnSelectTimeGV = new System.Windows.Forms.Button();
            this.chkLoopCountFromGV = new System.Windows.Forms.CheckBox();
            this.btnSelectCountGV = new System.Windows.Forms.Button();
            this.chkFileNameFromGV = new System.Windows.Forms.CheckBox();
            this.chkIgnoreIntermediateResults = new System.Windows.Forms.CheckBox();
            this.cmbFileColumnName = new System.Windows.Forms.ComboBox();
            this.lblFileColumnName = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.btnLoadFile = new System.Windows.Forms.Button();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.chkListFromFile = new System.Windows.Forms.CheckBox();
            this.radioHoursMinutes = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.numericUpDownTime = new System.Windows.Forms.NumericUpDown();
            this.radioTime = new System.Windows.Forms.RadioButton();
            this.cmbLoopCount = new System.Windows.Forms.ComboBox();
            this.txtLoopName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.textList = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.radioCount = new System.Windows.Forms.RadioButton();
            this.radioList = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.textSSS = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnUpdateList = new Infragistics.Win.Misc.UltraButton();
            this.radioSSS = new System.Windows.Forms.RadioButton();
            this.radioFileType = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.btnBreakCondition = new Infragistics.Win.Misc.UltraButton();
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.panelTwoTree = new System.Windows.Forms.Panel();
            this.treeParam = new Infragistics.Win.UltraWinTree.UltraTree();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.treeTest = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnTutorial = new Infragistics.Win.Misc.UltraButton();
            this.btnRemove = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.loopGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panelChangeButtons = new System.Windows.Forms.Panel();
            this.btnLLChange = new Infragistics.Win.Misc.UltraButton();
            this.btnULChange = new Infragistics.Win.Misc.UltraButton();
            this.btnInputChange = new Infragistics.Win.Misc.UltraButton();
            this.label5 = new System.Windows.Forms.Label();
            this.panelChangeColumnName = new System.Windows.Forms.Panel();
            this.btnApplyAllTests = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonEditGV = new Infragistics.Win.Misc.UltraButton();
            this.labelAllTests = new System.Windows.Forms.Label();
            this.pictureBoxBreak = new System.Windows.Forms.PictureBox();
            this.txtColumnName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblNewColumnName = new System.Windows.Forms.Label();
            this.panelIndex = new System.Windows.Forms.Panel();
            this.txt2DArrayIndex = new System.Windows.Forms.TextBox();
            this.cmParamterIndex = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblIndex = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelLoopOptions = new System.Windows.Forms.Label();
            this.panelSetup = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelTree = new System.Windows.Forms.Panel();
            this.imageListBig = new System.Windows.Forms.ImageList(this.components);
            this.LoopSetup_Fill_Panel = new System.Windows.Forms.Panel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this._LoopSetup_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._LoopSetup_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._LoopSetup_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._LoopSetup_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkBoxSuppressWarnings = new System.Windows.Forms.CheckBox();
            this.contextMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panelLoopvalue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioHoursMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoopName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSSS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioFileType)).BeginInit();
            this.panelTwoTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeTest)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loopGrid)).BeginInit();
            this.panelChangeButtons.SuspendLayout();
            this.panelChangeColumnName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtColumnName)).BeginInit();
            this.panelIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmParamterIndex)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelSetup.SuspendLayout();
            this.panelTree.SuspendLayout();
            this.LoopSetup_Fill_Panel.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLoopvalue
            // 
            this.panelLoopvalue.Controls.Add(this.chkLoopTimeFromGV);
            this.panelLoopvalue.Controls.Add(this.btnSelectTimeGV);
            this.panelLoopvalue.Controls.Add(this.chkLoopCountFromGV);
            this.panelLoopvalue.Controls.Add(this.btnSelectCountGV);
            this.panelLoopvalue.Controls.Add(this.chkFileNameFromGV);
            this.panelLoopvalue.Controls.Add(this.chkIgnoreIntermediateResults);
            this.panelLoopvalue.Controls.Add(this.cmbFileColumnName);
            this.panelLoopvalue.Controls.Add(this.lblFileColumnName);
            this.panelLoopvalue.Controls.Add(this.lblFileName);
            this.panelLoopvalue.Controls.Add(this.btnLoadFile);
            this.panelLoopvalue.Controls.Add(this.txtFilename);
            this.panelLoopvalue.Controls.Add(this.chkListFromFile);
            this.panelLoopvalue.Controls.Add(this.radioHoursMinutes);
            this.panelLoopvalue.Controls.Add(this.numericUpDownTime);
            this.panelLoopvalue.Controls.Add(this.radioTime);
            this.panelLoopvalue.Controls.Add(this.cmbLoopCount);
            this.panelLoopvalue.Controls.Add(this.txtLoopName);
            this.panelLoopvalue.Controls.Add(this.textList);
            this.panelLoopvalue.Controls.Add(this.radioCount);
            this.panelLoopvalue.Controls.Add(this.radioList);
            this.panelLoopvalue.Controls.Add(this.label3);
            this.panelLoopvalue.Controls.Add(this.textSSS);
            this.panelLoopvalue.Controls.Add(this.btnUpdateList);
            this.panelLoopvalue.Controls.Add(this.radioSSS);
            this.panelLoopvalue.Controls.Add(this.radioFileType);
            this.panelLoopvalue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLoopvalue.Location = new System.Drawing.Point(456, 0);
            this.panelLoopvalue.Name = "panelLoopvalue";
            this.panelLoopvalue.Size = new System.Drawing.Size(424, 245);
            this.panelLoopvalue.TabIndex = 1;
            // 
            // chkLoopTimeFromGV
            // 
            this.chkLoopTimeFromGV.AutoSize = true;
            this.chkLoopTimeFromGV.Enabled = false;
            this.chkLoopTimeFromGV.Location = new System.Drawing.Point(356, 205);
            this.chkLoopTimeFromGV.Name = "chkLoopTimeFromGV";
            this.chkLoopTimeFromGV.Size = new System.Drawing.Size(67, 17);
            this.chkLoopTimeFromGV.TabIndex = 24;
            this.chkLoopTimeFromGV.Text = "From GV";
            this.toolTip1.SetToolTip(this.chkLoopTimeFromGV, "Get loop duration from a global variable.");
            this.chkLoopTimeFromGV.UseVisualStyleBackColor = true;
            this.chkLoopTimeFromGV.CheckedChanged += new System.EventHandler(this.chkLoopTimeFromGV_CheckedChanged);
            // 
            // btnSelectTimeGV
            // 
            this.btnSelectTimeGV.Enabled = false;
            this.btnSelectTimeGV.Location = new System.Drawing.Point(329, 200);
            this.btnSelectTimeGV.Name = "btnSelectTimeGV";
            this.btnSelectTimeGV.Size = new System.Drawing.Size(21, 23);
            this.btnSelectTimeGV.TabIndex = 23;
            this.btnSelectTimeGV.Text = "..";
            this.btnSelectTimeGV.UseVisualStyleBackColor = true;
            this.btnSelectTimeGV.Click += new System.EventHandler(this.btnSelectTimeGV_Click);
            // 
            // chkLoopCountFromGV
            // 
            this.chkLoopCountFromGV.AutoSize = true;
            this.chkLoopCountFromGV.Enabled = false;
            this.chkLoopCountFromGV.Location = new System.Drawing.Point(289, 172);
            this.chkLoopCountFromGV.Name = "chkLoopCountFromGV";
            this.chkLoopCountFromGV.Size = new System.Drawing.Size(67, 17);
            this.chkLoopCountFromGV.TabIndex = 22;
            this.chkLoopCountFromGV.Text = "From GV";
            this.toolTip1.SetToolTip(this.chkLoopCountFromGV, "Get loop count from a global variable.");
            this.chkLoopCountFromGV.UseVisualStyleBackColor = true;
            this.chkLoopCountFromGV.CheckedChanged += new System.EventHandler(this.chkLoopCountFromGV_CheckedChanged);
            // 
            // btnSelectCountGV
            // 
            this.btnSelectCountGV.Enabled = false;
            this.btnSelectCountGV.Location = new System.Drawing.Point(262, 168);
            this.btnSelectCountGV.Name = "btnSelectCountGV";
            this.btnSelectCountGV.Size = new System.Drawing.Size(21, 23);
            this.btnSelectCountGV.TabIndex = 21;
            this.btnSelectCountGV.Text = "..";
            this.btnSelectCountGV.UseVisualStyleBackColor = true;
            this.btnSelectCountGV.Click += new System.EventHandler(this.btnSelectCountGV_Click);
            // 
            // chkFileNameFromGV
            // 
            this.chkFileNameFromGV.AutoSize = true;
            this.chkFileNameFromGV.Enabled = false;
            this.chkFileNameFromGV.Location = new System.Drawing.Point(288, 120);
            this.chkFileNameFromGV.Name = "chkFileNameFromGV";
            this.chkFileNameFromGV.Size = new System.Drawing.Size(67, 17);
            this.chkFileNameFromGV.TabIndex = 20;
            this.chkFileNameFromGV.Text = "From GV";
            this.toolTip1.SetToolTip(this.chkFileNameFromGV, "Get Filename from a global variable.");
            this.chkFileNameFromGV.UseVisualStyleBackColor = true;
            this.chkFileNameFromGV.CheckedChanged += new System.EventHandler(this.chkFileNameFromGV_CheckedChanged);
            // 
            // chkIgnoreIntermediateResults
            // 
            this.chkIgnoreIntermediateResults.AutoSize = true;
            this.chkIgnoreIntermediateResults.Location = new System.Drawing.Point(17, 222);
            this.chkIgnoreIntermediateResults.Name = "chkIgnoreIntermediateResults";
            this.chkIgnoreIntermediateResults.Size = new System.Drawing.Size(155, 17);
            this.chkIgnoreIntermediateResults.TabIndex = 19;
            this.chkIgnoreIntermediateResults.Text = "Ignore Intermediate Results";
            this.chkIgnoreIntermediateResults.UseVisualStyleBackColor = true;
            this.chkIgnoreIntermediateResults.Visible = false;
            this.chkIgnoreIntermediateResults.CheckedChanged += new System.EventHandler(this.chkIgnoreIntermediateResults_CheckedChanged);
            // 
            // cmbFileColumnName
            // 
            this.cmbFileColumnName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileColumnName.Enabled = false;
            this.cmbFileColumnName.Location = new System.Drawing.Point(128, 141);
            this.cmbFileColumnName.Name = "cmbFileColumnName";
            this.cmbFileColumnName.Size = new System.Drawing.Size(128, 21);
            this.cmbFileColumnName.TabIndex = 13;
            this.cmbFileColumnName.DropDown += new System.EventHandler(this.cmbFileColumnName_DropDown);
            this.cmbFileColumnName.SelectedIndexChanged += new System.EventHandler(this.cmbFileColumnName_SelectedIndexChanged);
            this.cmbFileColumnName.TextChanged += new System.EventHandler(this.cmbFileColumnName_TextChanged);
            // 
            // lblFileColumnName
            // 
            this.lblFileColumnName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFileColumnName.Location = new System.Drawing.Point(14, 145);
            this.lblFileColumnName.Name = "lblFileColumnName";
            this.lblFileColumnName.Size = new System.Drawing.Size(80, 16);
            this.lblFileColumnName.TabIndex = 12;
            this.lblFileColumnName.Text = "Column Name";
            // 
            // lblFileName
            // 
            this.lblFileName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFileName.Location = new System.Drawing.Point(14, 122);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(80, 16);
            this.lblFileName.TabIndex = 9;
            this.lblFileName.Text = "File Name";
            // 
            // btnLoadFile
            // 
            this.btnLoadFile.Enabled = false;
            this.btnLoadFile.Location = new System.Drawing.Point(262, 116);
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.Size = new System.Drawing.Size(21, 23);
            this.btnLoadFile.TabIndex = 11;
            this.btnLoadFile.Text = "..";
            this.btnLoadFile.UseVisualStyleBackColor = true;
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // txtFilename
            // 
            this.txtFilename.Enabled = false;
            this.txtFilename.Location = new System.Drawing.Point(128, 118);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(128, 20);
            this.txtFilename.TabIndex = 10;
            this.txtFilename.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtFilename_MouseDown);
            // 
            // chkListFromFile
            // 
            this.chkListFromFile.AutoSize = true;
            this.chkListFromFile.Enabled = false;
            this.chkListFromFile.Location = new System.Drawing.Point(263, 67);
            this.chkListFromFile.Name = "chkListFromFile";
            this.chkListFromFile.Size = new System.Drawing.Size(68, 17);
            this.chkListFromFile.TabIndex = 7;
            this.chkListFromFile.Text = "From File";
            this.chkListFromFile.UseVisualStyleBackColor = true;
            this.chkListFromFile.CheckedChanged += new System.EventHandler(this.chkListFromFile_CheckedChanged);
            // 
            // radioHoursMinutes
            // 
            this.radioHoursMinutes.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.radioHoursMinutes.CheckedIndex = 0;
            this.radioHoursMinutes.Enabled = false;
            valueListItem1.DataValue = "Hours";
            valueListItem1.DisplayText = "Hours";
            valueListItem2.DataValue = "Minutes";
            valueListItem2.DisplayText = "Minutes";
            valueListItem3.DataValue = "Seconds";
            valueListItem3.DisplayText = "Seconds";
            this.radioHoursMinutes.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.radioHoursMinutes.Location = new System.Drawing.Point(263, 194);
            this.radioHoursMinutes.Name = "radioHoursMinutes";
            this.radioHoursMinutes.Size = new System.Drawing.Size(63, 42);
            this.radioHoursMinutes.TabIndex = 18;
            this.radioHoursMinutes.Text = "Hours";
            this.radioHoursMinutes.ValueChanged += new System.EventHandler(this.radioHoursMinutes_ValueChanged);
            // 
            // numericUpDownTime
            // 
            this.numericUpDownTime.Enabled = false;
            this.numericUpDownTime.Location = new System.Drawing.Point(129, 201);
            this.numericUpDownTime.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTime.Name = "numericUpDownTime";
            this.numericUpDownTime.Size = new System.Drawing.Size(127, 20);
            this.numericUpDownTime.TabIndex = 17;
            this.numericUpDownTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTime.ValueChanged += new System.EventHandler(this.numericUpDownTime_ValueChanged);
            // 
            // radioTime
            // 
            this.radioTime.ForeColor = System.Drawing.Color.RoyalBlue;
            this.radioTime.Location = new System.Drawing.Point(17, 200);
            this.radioTime.Name = "radioTime";
            this.radioTime.Size = new System.Drawing.Size(96, 21);
            this.radioTime.TabIndex = 16;
            this.radioTime.TabStop = true;
            this.radioTime.Text = "By Time";
            this.radioTime.CheckedChanged += new System.EventHandler(this.radioTime_CheckedChanged);
            this.radioTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioTime_MouseDown);
            // 
            // cmbLoopCount
            // 
            this.cmbLoopCount.Enabled = false;
            this.cmbLoopCount.FormattingEnabled = true;
            this.cmbLoopCount.Items.AddRange(new object[] {
            this.LOOP_FOREVER});
            this.cmbLoopCount.Location = new System.Drawing.Point(128, 170);
            this.cmbLoopCount.Name = "cmbLoopCount";
            this.cmbLoopCount.Size = new System.Drawing.Size(128, 21);
            this.cmbLoopCount.TabIndex = 15;
            this.cmbLoopCount.SelectedIndexChanged += new System.EventHandler(this.cmbLoopCount_SelectedIndexChanged);
            this.cmbLoopCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLoopCount_KeyDown);
            // 
            // txtLoopName
            // 
            this.txtLoopName.Location = new System.Drawing.Point(128, 6);
            this.txtLoopName.Name = "txtLoopName";
            this.txtLoopName.Size = new System.Drawing.Size(208, 21);
            this.txtLoopName.TabIndex = 1;
            this.txtLoopName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoopName_KeyDown);
            // 
            // textList
            // 
            this.textList.AlwaysInEditMode = true;
            this.textList.Enabled = false;
            this.textList.HideSelection = false;
            this.textList.Location = new System.Drawing.Point(128, 66);
            this.textList.Multiline = true;
            this.textList.Name = "textList";
            appearance35.ForeColor = System.Drawing.Color.Gray;
            this.textList.NullTextAppearance = appearance35;
            this.textList.NullText = "Comma Delimited Value";
            this.textList.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.textList.Size = new System.Drawing.Size(128, 49);
            this.textList.TabIndex = 6;
            this.textList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textList_KeyDown);
            // 
            // radioCount
            // 
            this.radioCount.ForeColor = System.Drawing.Color.RoyalBlue;
            this.radioCount.Location = new System.Drawing.Point(17, 170);
            this.radioCount.Name = "radioCount";
            this.radioCount.Size = new System.Drawing.Size(96, 21);
            this.radioCount.TabIndex = 14;
            this.radioCount.TabStop = true;
            this.radioCount.Text = "By Count";
            this.radioCount.CheckedChanged += new System.EventHandler(this.radioCount_CheckedChanged);
            this.radioCount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioCount_MouseDown);
            // 
            // radioList
            // 
            this.radioList.ForeColor = System.Drawing.Color.RoyalBlue;
            this.radioList.Location = new System.Drawing.Point(17, 67);
            this.radioList.Name = "radioList";
            this.radioList.Size = new System.Drawing.Size(48, 21);
            this.radioList.TabIndex = 5;
            this.radioList.TabStop = true;
            this.radioList.Text = "List";
            this.radioList.CheckedChanged += new System.EventHandler(this.radioList_CheckedChanged);
            this.radioList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioList_MouseDown);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(14, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Loop Name";
            // 
            // textSSS
            // 
            this.textSSS.Enabled = false;
            this.textSSS.Location = new System.Drawing.Point(128, 36);
            this.textSSS.Name = "textSSS";
            appearance62.ForeColor = System.Drawing.Color.Gray;
            this.textSSS.NullTextAppearance = appearance62;
            this.textSSS.NullText = "Comma Delimited Value";
            this.textSSS.Size = new System.Drawing.Size(128, 21);
            this.textSSS.TabIndex = 3;
            this.textSSS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textSSS_KeyDown);
            // 
            // btnUpdateList
            // 
            this.btnUpdateList.Enabled = false;
            this.btnUpdateList.Location = new System.Drawing.Point(259, 36);
            this.btnUpdateList.Name = "btnUpdateList";
            this.btnUpdateList.Size = new System.Drawing.Size(73, 23);
            this.btnUpdateList.TabIndex = 4;
            this.btnUpdateList.Text = "Add To List";
            this.btnUpdateList.Click += new System.EventHandler(this.btnUpdateList_Click);
            // 
            // radioSSS
            // 
            this.radioSSS.ForeColor = System.Drawing.Color.RoyalBlue;
            this.radioSSS.Location = new System.Drawing.Point(17, 36);
            this.radioSSS.Name = "radioSSS";
            this.radioSSS.Size = new System.Drawing.Size(112, 21);
            this.radioSSS.TabIndex = 2;
            this.radioSSS.TabStop = true;
            this.radioSSS.Text = "Start, Stop, Step";
            this.radioSSS.CheckedChanged += new System.EventHandler(this.radioSSS_CheckedChanged);
            this.radioSSS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioSSS_MouseDown);
            // 
            // radioFileType
            // 
            this.radioFileType.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.radioFileType.CheckedIndex = 1;
            this.radioFileType.Enabled = false;
            valueListItem4.DataValue = "Tab";
            valueListItem4.DisplayText = "Tab";
            valueListItem5.DataValue = "Comma";
            valueListItem5.DisplayText = "Comma";
            this.radioFileType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
            this.radioFileType.ItemSpacingVertical = 1;
            this.radioFileType.Location = new System.Drawing.Point(263, 84);
            this.radioFileType.Name = "radioFileType";
            this.radioFileType.Size = new System.Drawing.Size(63, 30);
            this.radioFileType.TabIndex = 8;
            this.radioFileType.Text = "Comma";
            this.radioFileType.ValueChanged += new System.EventHandler(this.radioFileType_ValueChanged);
            // 
            // btnBreakCondition
            // 
            this.btnBreakCondition.Location = new System.Drawing.Point(202, 95);
            this.btnBreakCondition.Name = "btnBreakCondition";
            this.btnBreakCondition.Size = new System.Drawing.Size(154, 23);
            this.btnBreakCondition.TabIndex = 9;
            this.btnBreakCondition.Text = "Scenario Break Condition";
            this.btnBreakCondition.Click += new System.EventHandler(this.btnBreakCondition_Click);
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall.Images.SetKeyName(0, "");
            this.imageListSmall.Images.SetKeyName(1, "");
            this.imageListSmall.Images.SetKeyName(2, "");
            this.imageListSmall.Images.SetKeyName(3, "");
            this.imageListSmall.Images.SetKeyName(4, "");
            this.imageListSmall.Images.SetKeyName(5, "");
            this.imageListSmall.Images.SetKeyName(6, "");
            this.imageListSmall.Images.SetKeyName(7, "");
            this.imageListSmall.Images.SetKeyName(8, "");
            this.imageListSmall.Images.SetKeyName(9, "");
            this.imageListSmall.Images.SetKeyName(10, "");
            this.imageListSmall.Images.SetKeyName(11, "");
            this.imageListSmall.Images.SetKeyName(12, "");
            this.imageListSmall.Images.SetKeyName(13, "");
            this.imageListSmall.Images.SetKeyName(14, "");
            this.imageListSmall.Images.SetKeyName(15, "");
            this.imageListSmall.Images.SetKeyName(16, "");
            this.imageListSmall.Images.SetKeyName(17, "");
            this.imageListSmall.Images.SetKeyName(18, "");
            this.imageListSmall.Images.SetKeyName(19, "");
            this.imageListSmall.Images.SetKeyName(20, "");
            // 
            // panelTwoTree
            // 
            this.panelTwoTree.Controls.Add(this.treeParam);
            this.panelTwoTree.Controls.Add(this.splitter1);
            this.panelTwoTree.Controls.Add(this.treeTest);
            this.panelTwoTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTwoTree.Location = new System.Drawing.Point(2, 2);
            this.panelTwoTree.Name = "panelTwoTree";
            this.panelTwoTree.Size = new System.Drawing.Size(452, 241);
            this.panelTwoTree.TabIndex = 6;
            // 
            // treeParam
            // 
            this.treeParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeParam.HideSelection = false;
            this.treeParam.ImageList = this.imageListSmall;
            this.treeParam.Location = new System.Drawing.Point(234, 0);
            this.treeParam.Name = "treeParam";
            this.treeParam.Size = new System.Drawing.Size(218, 241);
            this.treeParam.TabIndex = 1;
            this.treeParam.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeParam_AfterSelect);
            this.treeParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeParam_MouseDown);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitter1.Location = new System.Drawing.Point(232, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(2, 241);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // treeTest
            // 
            this.treeTest.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeTest.HideSelection = false;
            this.treeTest.ImageList = this.imageListSmall;
            this.treeTest.Location = new System.Drawing.Point(0, 0);
            this.treeTest.Name = "treeTest";
            this.treeTest.Size = new System.Drawing.Size(232, 241);
            this.treeTest.TabIndex = 0;
            this.treeTest.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeTest_AfterSelect);
            this.treeTest.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.treeTest_BeforeSelect);
            this.treeTest.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeTest_MouseDown);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnTutorial);
            this.panelButtons.Controls.Add(this.btnRemove);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 563);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(880, 40);
            this.panelButtons.TabIndex = 0;
            // 
            // btnTutorial
            // 
            this.btnTutorial.Location = new System.Drawing.Point(651, 8);
            this.btnTutorial.Name = "btnTutorial";
            this.btnTutorial.Size = new System.Drawing.Size(128, 23);
            this.btnTutorial.TabIndex = 3;
            this.btnTutorial.Text = "Tutorial";
            this.btnTutorial.Visible = false;
            this.btnTutorial.Click += new System.EventHandler(this.btnTutorial_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(498, 8);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(128, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "&Remove Loop Setup";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(345, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(128, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(192, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(128, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Ok";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // loopGrid
            // 
            this.contextMenu.SetContextMenuUltra(this.loopGrid, "ContextMenu");
            this.loopGrid.Cursor = System.Windows.Forms.Cursors.Default;
            appearance99.BackColor = System.Drawing.Color.White;
            appearance99.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance99.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.loopGrid.DisplayLayout.Appearance = appearance99;
            this.loopGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.loopGrid.DisplayLayout.InterBandSpacing = 10;
            this.loopGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.loopGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.loopGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance100.BackColor = System.Drawing.Color.Transparent;
            this.loopGrid.DisplayLayout.Override.CardAreaAppearance = appearance100;
            appearance95.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance95.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            appearance95.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance95.ForeColor = System.Drawing.Color.Black;
            appearance95.TextHAlignAsString = "Left";
            appearance95.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.loopGrid.DisplayLayout.Override.HeaderAppearance = appearance95;
            appearance96.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            this.loopGrid.DisplayLayout.Override.RowAppearance = appearance96;
            appearance97.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance97.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            appearance97.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.loopGrid.DisplayLayout.Override.RowSelectorAppearance = appearance97;
            this.loopGrid.DisplayLayout.Override.RowSelectorWidth = 12;
            this.loopGrid.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance98.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            appearance98.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance98.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance98.ForeColor = System.Drawing.Color.Black;
            this.loopGrid.DisplayLayout.Override.SelectedRowAppearance = appearance98;
            this.loopGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.loopGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.loopGrid.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            this.loopGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.loopGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.loopGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.loopGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loopGrid.Location = new System.Drawing.Point(0, 132);
            this.loopGrid.Name = "loopGrid";
            this.loopGrid.Size = new System.Drawing.Size(880, 160);
            this.loopGrid.TabIndex = 0;
            this.loopGrid.TabStop = false;
            this.loopGrid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChangeOrLostFocus;
            this.loopGrid.AfterCellActivate += new System.EventHandler(this.loopGrid_AfterCellActivate);
            this.loopGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.loopGrid_InitializeRow);
            this.loopGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.loopGrid_CellChange);
            this.loopGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.loopGrid_ClickCellButton);
            this.loopGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.loopGrid_AfterSelectChange);
            this.loopGrid.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.loopGrid_BeforeCellUpdate);
            this.loopGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.loopGrid_MouseDown);
            this.loopGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.loopGrid_MouseUp);
            // 
            // panelChangeButtons
            // 
            this.panelChangeButtons.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelChangeButtons.Controls.Add(this.btnLLChange);
            this.panelChangeButtons.Controls.Add(this.btnULChange);
            this.panelChangeButtons.Controls.Add(this.btnInputChange);
            this.panelChangeButtons.Controls.Add(this.label5);
            this.panelChangeButtons.Location = new System.Drawing.Point(495, 1);
            this.panelChangeButtons.Name = "panelChangeButtons";
            this.panelChangeButtons.Size = new System.Drawing.Size(316, 87);
            this.panelChangeButtons.TabIndex = 0;
            // 
            // btnLLChange
            // 
            this.btnLLChange.Location = new System.Drawing.Point(119, 32);
            this.btnLLChange.Name = "btnLLChange";
            this.btnLLChange.Size = new System.Drawing.Size(75, 23);
            this.btnLLChange.TabIndex = 2;
            this.btnLLChange.Text = "LL";
            this.btnLLChange.Click += new System.EventHandler(this.btnAddCol_Click);
            // 
            // btnULChange
            // 
            this.btnULChange.Location = new System.Drawing.Point(211, 32);
            this.btnULChange.Name = "btnULChange";
            this.btnULChange.Size = new System.Drawing.Size(75, 23);
            this.btnULChange.TabIndex = 1;
            this.btnULChange.Text = "UL";
            this.btnULChange.Click += new System.EventHandler(this.btnAddCol_Click);
            // 
            // btnInputChange
            // 
            this.btnInputChange.Location = new System.Drawing.Point(27, 32);
            this.btnInputChange.Name = "btnInputChange";
            this.btnInputChange.Size = new System.Drawing.Size(75, 23);
            this.btnInputChange.TabIndex = 0;
            this.btnInputChange.Text = "INPUT";
            this.btnInputChange.Click += new System.EventHandler(this.btnAddCol_Click);
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.Location = new System.Drawing.Point(4, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "Use the Value as";
            // 
            // panelChangeColumnName
            // 
            this.panelChangeColumnName.Controls.Add(this.chkBoxSuppressWarnings);
            this.panelChangeColumnName.Controls.Add(this.btnApplyAllTests);
            this.panelChangeColumnName.Controls.Add(this.ultraButtonEditGV);
            this.panelChangeColumnName.Controls.Add(this.labelAllTests);
            this.panelChangeColumnName.Controls.Add(this.pictureBoxBreak);
            this.panelChangeColumnName.Controls.Add(this.btnBreakCondition);
            this.panelChangeColumnName.Controls.Add(this.txtColumnName);
            this.panelChangeColumnName.Controls.Add(this.lblNewColumnName);
            this.panelChangeColumnName.Controls.Add(this.panelIndex);
            this.panelChangeColumnName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelChangeColumnName.Location = new System.Drawing.Point(0, 0);
            this.panelChangeColumnName.Name = "panelChangeColumnName";
            this.panelChangeColumnName.Size = new System.Drawing.Size(496, 132);
            this.panelChangeColumnName.TabIndex = 14;
            // 
            // btnApplyAllTests
            // 
            this.btnApplyAllTests.Enabled = false;
            this.btnApplyAllTests.Location = new System.Drawing.Point(363, 95);
            this.btnApplyAllTests.Name = "btnApplyAllTests";
            this.btnApplyAllTests.Size = new System.Drawing.Size(128, 23);
            this.btnApplyAllTests.TabIndex = 4;
            this.btnApplyAllTests.Text = "&Apply For All Tests";
            this.toolTip1.SetToolTip(this.btnApplyAllTests, "Apply the loop conditions to all tests under the folder");
            this.btnApplyAllTests.Click += new System.EventHandler(this.btnApplyAllTests_Click);
            // 
            // ultraButtonEditGV
            // 
            this.ultraButtonEditGV.Location = new System.Drawing.Point(254, 3);
            this.ultraButtonEditGV.Name = "ultraButtonEditGV";
            this.ultraButtonEditGV.Size = new System.Drawing.Size(154, 23);
            this.ultraButtonEditGV.TabIndex = 19;
            this.ultraButtonEditGV.Text = "Edit Global Variables";
            this.ultraButtonEditGV.Click += new System.EventHandler(this.ultraButtonEditGV_Click);
            // 
            // labelAllTests
            // 
            this.labelAllTests.Location = new System.Drawing.Point(6, 30);
            this.labelAllTests.Name = "labelAllTests";
            this.labelAllTests.Size = new System.Drawing.Size(485, 21);
            this.labelAllTests.TabIndex = 16;
            this.labelAllTests.Text = "ALLTEST";
            this.labelAllTests.Visible = false;
            // 
            // pictureBoxBreak
            // 
            this.pictureBoxBreak.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBreak.Image")));
            this.pictureBoxBreak.Location = new System.Drawing.Point(185, 95);
            this.pictureBoxBreak.Name = "pictureBoxBreak";
            this.pictureBoxBreak.Size = new System.Drawing.Size(18, 21);
            this.pictureBoxBreak.TabIndex = 18;
            this.pictureBoxBreak.TabStop = false;
            this.pictureBoxBreak.Visible = false;
            // 
            // txtColumnName
            // 
            this.txtColumnName.Location = new System.Drawing.Point(2, 92);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.Size = new System.Drawing.Size(177, 21);
            this.txtColumnName.TabIndex = 0;
            this.txtColumnName.Visible = false;
            this.txtColumnName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtColumnName_KeyDown);
            this.txtColumnName.Leave += new System.EventHandler(this.txtColumnName_Leave);
            // 
            // lblNewColumnName
            // 
            this.lblNewColumnName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblNewColumnName.Location = new System.Drawing.Point(8, 68);
            this.lblNewColumnName.Name = "lblNewColumnName";
            this.lblNewColumnName.Size = new System.Drawing.Size(144, 16);
            this.lblNewColumnName.TabIndex = 4;
            this.lblNewColumnName.Text = "Update Column Name";
            this.lblNewColumnName.Visible = false;
            // 
            // panelIndex
            // 
            this.panelIndex.Controls.Add(this.txt2DArrayIndex);
            this.panelIndex.Controls.Add(this.cmParamterIndex);
            this.panelIndex.Controls.Add(this.lblIndex);
            this.panelIndex.Location = new System.Drawing.Point(240, 56);
            this.panelIndex.Name = "panelIndex";
            this.panelIndex.Size = new System.Drawing.Size(208, 32);
            this.panelIndex.TabIndex = 17;
            // 
            // txt2DArrayIndex
            // 
            this.txt2DArrayIndex.Location = new System.Drawing.Point(109, 6);
            this.txt2DArrayIndex.Name = "txt2DArrayIndex";
            this.txt2DArrayIndex.Size = new System.Drawing.Size(59, 20);
            this.txt2DArrayIndex.TabIndex = 17;
            this.txt2DArrayIndex.Text = "0,0";
            this.toolTip1.SetToolTip(this.txt2DArrayIndex, "Index starts from 0.");
            this.txt2DArrayIndex.Visible = false;
            // 
            // cmParamterIndex
            // 
            appearance101.BackColor = System.Drawing.Color.White;
            appearance101.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance101.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.cmParamterIndex.DisplayLayout.Appearance = appearance101;
            this.cmParamterIndex.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.cmParamterIndex.DisplayLayout.InterBandSpacing = 10;
            appearance102.BackColor = System.Drawing.Color.Transparent;
            this.cmParamterIndex.DisplayLayout.Override.CardAreaAppearance = appearance102;
            appearance105.BackColor = System.Drawing.Color.Navy;
            appearance105.BackColor2 = System.Drawing.Color.CornflowerBlue;
            appearance105.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance105.ForeColor = System.Drawing.Color.White;
            appearance105.TextHAlignAsString = "Left";
            appearance105.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmParamterIndex.DisplayLayout.Override.HeaderAppearance = appearance105;
            appearance103.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.cmParamterIndex.DisplayLayout.Override.RowAppearance = appearance103;
            appearance104.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance104.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            appearance104.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.cmParamterIndex.DisplayLayout.Override.RowSelectorAppearance = appearance104;
            this.cmParamterIndex.DisplayLayout.Override.RowSelectorWidth = 12;
            this.cmParamterIndex.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance106.BackColor = System.Drawing.Color.Bisque;
            appearance106.BackColor2 = System.Drawing.Color.Linen;
            appearance106.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.cmParamterIndex.DisplayLayout.Override.SelectedCellAppearance = appearance106;
            appearance107.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            appearance107.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(199)))));
            appearance107.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance107.ForeColor = System.Drawing.Color.Black;
            this.cmParamterIndex.DisplayLayout.Override.SelectedRowAppearance = appearance107;
            this.cmParamterIndex.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(184)))), ((int)(((byte)(131)))));
            this.cmParamterIndex.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.cmParamterIndex.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.cmParamterIndex.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmParamterIndex.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cmParamterIndex.Location = new System.Drawing.Point(38, 6);
            this.cmParamterIndex.Name = "cmParamterIndex";
            this.cmParamterIndex.Size = new System.Drawing.Size(65, 22);
            this.cmParamterIndex.TabIndex = 15;
            this.cmParamterIndex.Visible = false;
            // 
            // lblIndex
            // 
            this.lblIndex.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblIndex.Location = new System.Drawing.Point(4, 8);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(38, 16);
            this.lblIndex.TabIndex = 16;
            this.lblIndex.Text = "Index";
            this.lblIndex.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelLoopOptions);
            this.panel3.Controls.Add(this.panelChangeButtons);
            this.panel3.Controls.Add(this.panelChangeColumnName);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(880, 132);
            this.panel3.TabIndex = 15;
            // 
            // labelLoopOptions
            // 
            this.labelLoopOptions.AutoSize = true;
            this.labelLoopOptions.Location = new System.Drawing.Point(497, 114);
            this.labelLoopOptions.Name = "labelLoopOptions";
            this.labelLoopOptions.Size = new System.Drawing.Size(309, 13);
            this.labelLoopOptions.TabIndex = 15;
            this.labelLoopOptions.Text = "For more options on loop conditions, right click the column name";
            // 
            // panelSetup
            // 
            this.panelSetup.AutoScroll = true;
            this.panelSetup.Controls.Add(this.splitter2);
            this.panelSetup.Controls.Add(this.panelLoopvalue);
            this.panelSetup.Controls.Add(this.panelTree);
            this.panelSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSetup.Location = new System.Drawing.Point(0, 0);
            this.panelSetup.Name = "panelSetup";
            this.panelSetup.Size = new System.Drawing.Size(880, 245);
            this.panelSetup.TabIndex = 16;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitter2.Location = new System.Drawing.Point(456, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(2, 245);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panelTree
            // 
            this.panelTree.Controls.Add(this.panelTwoTree);
            this.panelTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTree.Location = new System.Drawing.Point(0, 0);
            this.panelTree.Name = "panelTree";
            this.panelTree.Padding = new System.Windows.Forms.Padding(2);
            this.panelTree.Size = new System.Drawing.Size(456, 245);
            this.panelTree.TabIndex = 0;
            // 
            // imageListBig
            // 
            this.imageListBig.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBig.ImageStream")));
            this.imageListBig.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListBig.Images.SetKeyName(0, "");
            this.imageListBig.Images.SetKeyName(1, "");
            this.imageListBig.Images.SetKeyName(2, "");
            this.imageListBig.Images.SetKeyName(3, "");
            this.imageListBig.Images.SetKeyName(4, "");
            this.imageListBig.Images.SetKeyName(5, "");
            this.imageListBig.Images.SetKeyName(6, "");
            this.imageListBig.Images.SetKeyName(7, "");
            this.imageListBig.Images.SetKeyName(8, "");
            this.imageListBig.Images.SetKeyName(9, "");
            this.imageListBig.Images.SetKeyName(10, "");
            this.imageListBig.Images.SetKeyName(11, "");
            this.imageListBig.Images.SetKeyName(12, "");
            this.imageListBig.Images.SetKeyName(13, "");
            this.imageListBig.Images.SetKeyName(14, "");
            this.imageListBig.Images.SetKeyName(15, "");
            this.imageListBig.Images.SetKeyName(16, "");
            this.imageListBig.Images.SetKeyName(17, "");
            this.imageListBig.Images.SetKeyName(18, "");
            this.imageListBig.Images.SetKeyName(19, "");
            this.imageListBig.Images.SetKeyName(20, "");
            // 
            // LoopSetup_Fill_Panel
            // 
            this.LoopSetup_Fill_Panel.AutoScroll = true;
            this.LoopSetup_Fill_Panel.Controls.Add(this.panelGrid);
            this.LoopSetup_Fill_Panel.Controls.Add(this.panelSetup);
            this.LoopSetup_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.LoopSetup_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoopSetup_Fill_Panel.Location = new System.Drawing.Point(0, 26);
            this.LoopSetup_Fill_Panel.Name = "LoopSetup_Fill_Panel";
            this.LoopSetup_Fill_Panel.Size = new System.Drawing.Size(880, 537);
            this.LoopSetup_Fill_Panel.TabIndex = 0;
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.loopGrid);
            this.panelGrid.Controls.Add(this.panel3);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 245);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(880, 292);
            this.panelGrid.TabIndex = 17;
            // 
            // _LoopSetup_Toolbars_Dock_Area_Left
            // 
            this._LoopSetup_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._LoopSetup_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._LoopSetup_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._LoopSetup_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LoopSetup_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 26);
            this._LoopSetup_Toolbars_Dock_Area_Left.Name = "_LoopSetup_Toolbars_Dock_Area_Left";
            this._LoopSetup_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 577);
            this._LoopSetup_Toolbars_Dock_Area_Left.ToolbarsManager = this.contextMenu;
            // 
            // _LoopSetup_Toolbars_Dock_Area_Right
            // 
            this._LoopSetup_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._LoopSetup_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._LoopSetup_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._LoopSetup_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LoopSetup_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(880, 26);
            this._LoopSetup_Toolbars_Dock_Area_Right.Name = "_LoopSetup_Toolbars_Dock_Area_Right";
            this._LoopSetup_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 577);
            this._LoopSetup_Toolbars_Dock_Area_Right.ToolbarsManager = this.contextMenu;
            // 
            // _LoopSetup_Toolbars_Dock_Area_Top
            // 
            this._LoopSetup_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._LoopSetup_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._LoopSetup_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._LoopSetup_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LoopSetup_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._LoopSetup_Toolbars_Dock_Area_Top.Name = "_LoopSetup_Toolbars_Dock_Area_Top";
            this._LoopSetup_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(880, 26);
            this._LoopSetup_Toolbars_Dock_Area_Top.ToolbarsManager = this.contextMenu;
            // 
            // _LoopSetup_Toolbars_Dock_Area_Bottom
            // 
            this._LoopSetup_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._LoopSetup_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._LoopSetup_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._LoopSetup_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LoopSetup_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 603);
            this._LoopSetup_Toolbars_Dock_Area_Bottom.Name = "_LoopSetup_Toolbars_Dock_Area_Bottom";
            this._LoopSetup_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(880, 0);
            this._LoopSetup_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.contextMenu;
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "\\\\helpserver.example\\QTMWeb\\Documents\\QSPRUsersManual.pdf";
            // 
            // chkBoxSuppressWarnings
            // 
            this.chkBoxSuppressWarnings.AutoSize = true;
            this.chkBoxSuppressWarnings.Location = new System.Drawing.Point(3, 7);
            this.chkBoxSuppressWarnings.Name = "chkBoxSuppressWarnings";
            this.chkBoxSuppressWarnings.Size = new System.Drawing.Size(214, 17);
            this.chkBoxSuppressWarnings.TabIndex = 20;
            this.chkBoxSuppressWarnings.Text = "Suppress warnings when tree is opened";
            this.chkBoxSuppressWarnings.UseVisualStyleBackColor = true;
            this.chkBoxSuppressWarnings.CheckedChanged += new System.EventHandler(this.chkBoxSuppressWarnings_CheckedChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.DesignerFlags = 1;
            this.contextMenu.DockWithinContainer = this;
            this.contextMenu.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.contextMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.contextMenu.ShowFullMenusDelay = 500;
            this.contextMenu.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingLocation = new System.Drawing.Point(378, 249);
            ultraToolbar1.FloatingSize = new System.Drawing.Size(100, 44);
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1});
            ultraToolbar1.Text = "ContextMenu";
            this.contextMenu.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            popupMenuTool2.SharedPropsInternal.Caption = "ContextMenu";
            popupMenuTool2.SharedPropsInternal.Category = "ContextMenu";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            popupMenuTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool13.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            popupMenuTool3,
            buttonTool13});
            buttonTool14.SharedPropsInternal.Caption = "Add Row";
            buttonTool14.SharedPropsInternal.Category = "ContextMenu";
            buttonTool15.SharedPropsInternal.Caption = "Insert Row";
            buttonTool15.SharedPropsInternal.Category = "ContextMenu";
            buttonTool16.SharedPropsInternal.Caption = "Delete Row";
            buttonTool16.SharedPropsInternal.Category = "ContextMenu";
            buttonTool17.SharedPropsInternal.Caption = "Delete Column";
            buttonTool17.SharedPropsInternal.Category = "ContextMenu";
            buttonTool18.SharedPropsInternal.Caption = "Change Loop Name";
            buttonTool18.SharedPropsInternal.Category = "ContextMenu";
            appearance114.ForeColor = System.Drawing.Color.Red;
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance114;
            appearance115.ForeColor = System.Drawing.Color.Red;
            buttonTool19.SharedPropsInternal.AppearancesSmall.AppearanceOnMenu = appearance115;
            appearance116.ForeColor = System.Drawing.Color.Red;
            buttonTool19.SharedPropsInternal.AppearancesSmall.AppearanceOnToolbar = appearance116;
            buttonTool19.SharedPropsInternal.Caption = "Remove Loop Setup";
            buttonTool19.SharedPropsInternal.Category = "ContextMenu";
            popupMenuTool4.SharedPropsInternal.Caption = "Edit Rows";
            popupMenuTool4.SharedPropsInternal.Category = "Edit";
            popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21,
            buttonTool22});
            appearance117.Image = ((object)(resources.GetObject("appearance13.Image")));
            buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance117;
            buttonTool23.SharedPropsInternal.Caption = "Cut";
            buttonTool23.SharedPropsInternal.Category = "Edit";
            appearance118.Image = ((object)(resources.GetObject("appearance14.Image")));
            buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance118;
            buttonTool24.SharedPropsInternal.Caption = "Copy";
            buttonTool24.SharedPropsInternal.Category = "Edit";
            appearance119.Image = ((object)(resources.GetObject("appearance15.Image")));
            buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance119;
            buttonTool25.SharedPropsInternal.Caption = "Paste";
            buttonTool25.SharedPropsInternal.Category = "Edit";
            buttonTool26.SharedPropsInternal.Caption = "Select All";
            buttonTool26.SharedPropsInternal.Category = "ContextMenu";
            buttonTool26.SharedPropsInternal.Enabled = false;
            buttonTool27.SharedPropsInternal.Caption = "Deselect All";
            buttonTool27.SharedPropsInternal.Category = "ContextMenu";
            buttonTool27.SharedPropsInternal.Enabled = false;
            popupMenuTool5.SharedPropsInternal.Caption = "Selection";
            popupMenuTool5.SharedPropsInternal.Category = "ContextMenu";
            popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool28,
            buttonTool29});
            appearance120.Image = ((object)(resources.GetObject("appearance16.Image")));
            buttonTool30.SharedPropsInternal.AppearancesSmall.Appearance = appearance120;
            buttonTool30.SharedPropsInternal.Caption = "Move Left";
            buttonTool30.SharedPropsInternal.Category = "Move";
            appearance121.Image = ((object)(resources.GetObject("appearance17.Image")));
            buttonTool31.SharedPropsInternal.AppearancesSmall.Appearance = appearance121;
            buttonTool31.SharedPropsInternal.Caption = "Move Right";
            buttonTool31.SharedPropsInternal.Category = "Move";
            buttonTool32.SharedPropsInternal.Caption = "Paste Last";
            buttonTool32.SharedPropsInternal.Category = "Edit";
            buttonTool33.SharedPropsInternal.Caption = "Apply For All Tests";
            buttonTool33.SharedPropsInternal.Category = "ContextMenu";
            this.contextMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            popupMenuTool4,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            popupMenuTool5,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool33});
            this.contextMenu.Visible = false;
            this.contextMenu.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.contextMenu_ToolClick);
            // 
            // LoopSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(880, 603);
            this.Controls.Add(this.LoopSetup_Fill_Panel);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this._LoopSetup_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._LoopSetup_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._LoopSetup_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._LoopSetup_Toolbars_Dock_Area_Top);
            this.helpProvider.SetHelpKeyword(this, "Scenarios");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Index);
            this.MinimumSize = new System.Drawing.Size(840, 600);
            this.Name = "LoopSetup";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LoopSetup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoopSetup_FormClosing);
            this.Load += new System.EventHandler(this.LoopSetup_Load);
            this.panelLoopvalue.ResumeLayout(false);
            this.panelLoopvalue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioHoursMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoopName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSSS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioFileType)).EndInit();
            this.panelTwoTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeTest)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loopGrid)).EndInit();
            this.panelChangeButtons.ResumeLayout(false);
            this.panelChangeColumnName.ResumeLayout(false);
            this.panelChangeColumnName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtColumnName)).EndInit();
            this.panelIndex.ResumeLayout(false);
            this.panelIndex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmParamterIndex)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelSetup.ResumeLayout(false);
            this.panelTree.ResumeLayout(false);
            this.LoopSetup_Fill_Panel.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HelpProvider helpProvider;
		private ToolTip toolTip1;

		#region "Variablers and Enums"
		/// <summary>
		/// Owns imageListSmall, imageListBig, toolTip1 and contextMenu, which are created with it,
		/// so disposing this container disposes them too.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent adds this as the only preset item of cmbLoopCount; that works
		/// because field initializers run before any constructor body calls it.
		/// </summary>
		public String LOOP_FOREVER = UIUtil.LOOP_FOREVER;

		private CheckBox chkFileNameFromGV;
		#endregion
		
		#region "Auto Gen Codes"
		private Infragistics.Win.Misc.UltraButton btnOK;
		private ImageList imageListSmall;
		private Panel panelLoopvalue;
		private Panel panelButtons;
		private Panel panelGrid;
		private Panel panelChangeButtons;
		/// <summary>
		/// All three "Use the Value as" buttons share the btnAddCol_Click handler, which receives
		/// the pressed button as sender.
		/// </summary>
		private UltraButton btnLLChange;
		private UltraButton btnULChange;
		private UltraButton btnInputChange;
		private Label label5;
		private Label label3;
		private Panel panelChangeColumnName;
		private Label labelLoopOptions;
		private Panel panel3;
		private CheckBox chkListFromFile;
		private UltraButton btnUpdateList;
		private Panel panelTree;
		private Panel panelSetup;
		private Splitter splitter2;
		private Panel panelIndex;
		private Label lblIndex;
		private Label labelAllTests;
		private PictureBox pictureBoxBreak;
		private UltraButton ultraButtonEditGV;
		private UltraButton btnBreakCondition;
		private UltraTextEditor txtColumnName;
		private Label lblNewColumnName;
		private UltraButton btnRemove;
		private Panel panelTwoTree;
		private Splitter splitter1;
		private CheckBox chkIgnoreIntermediateResults;
		private ImageList imageListBig;
		private Panel LoopSetup_Fill_Panel;
		private UltraTree treeParam;
        /// <summary>
        /// Attached to loopGrid as its right-click menu under the key "ContextMenu", and kept
        /// hidden as a toolbar. Every tool click goes to contextMenu_ToolClick, and keys such as
        /// "Add Row" appear both inside the popup and as root tools.
        /// </summary>
        private UltraToolbarsManager contextMenu;
		private Label lblFileColumnName;
		private CheckBox chkBoxSuppressWarnings;
		private Label lblFileName;
		private Button btnLoadFile;
		private TextBox txtFilename;
		private Infragistics.Win.UltraWinGrid.UltraGrid loopGrid;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LoopSetup_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LoopSetup_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LoopSetup_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LoopSetup_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraButton btnTutorial;
		private UltraTree treeTest;
		private TextBox txt2DArrayIndex;
		private UltraCombo cmParamterIndex;
		private Infragistics.Win.Misc.UltraButton btnApplyAllTests;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private ComboBox cmbFileColumnName;
		/// <summary>
		/// Accepts 1 to 100000 and starts at 1. radioHoursMinutes sets the unit (Hours, Minutes or
		/// Seconds), with Hours preselected.
		/// </summary>
		private NumericUpDown numericUpDownTime;
		private RadioButton radioTime;
		private ComboBox cmbLoopCount;
		private UltraTextEditor txtLoopName;
		private UltraTextEditor textList;
		private RadioButton radioCount;
		private RadioButton radioList;
		private UltraTextEditor textSSS;
		private RadioButton radioSSS;
		/// <summary>
		/// Offers Tab or Comma as the file delimiter; CheckedIndex 1 preselects Comma.
		/// </summary>
		private UltraOptionSet radioFileType;
		private UltraOptionSet radioHoursMinutes;
		private CheckBox chkLoopTimeFromGV;
		private Button btnSelectTimeGV;
		private CheckBox chkLoopCountFromGV;
		private Button btnSelectCountGV;

		#endregion
	}
}
