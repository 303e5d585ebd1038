/*
 * Lets the user edit a script's parameters in a grid bound to a DataTable of eight text columns,
 * and turns the result back into a parameters object. The constructor keeps the incoming object,
 * builds the controls, then binds an empty table; on Load, ParameterHandler.CreateParameters
 * expands that object into Parameter rows. Ok runs every grid row through CheckRowResult, which
 * may prompt the user or rewrite cells, builds Parameter objects from the rows it accepts, and
 * replaces the stored object via ParameterHandler.GetParameterObject, which the Parameters
 * property then returns. Insert Row rebuilds the table with a blank row, and Copy/Paste move rows
 * through clipboard text using "^" between rows and "|" between cells.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Globalization;

#endregion


namespace RALNOZA.QTMScriptKernel {
    public class ScriptOptionsDialog : Form {
        #region constants

        /// <summary>
        /// Column keys shared by the DataTable, the designer band and every cell lookup, so
        /// renaming one means changing all three places.
        /// </summary>
        private const string NAME = "Name";
        private const string VALUE = "Value";
        private const string LOWER_LIMIT = "Lower Limit";
        private const string UPPER_LIMIT = "Upper Limit";
        private const string DATA_TYPE = "Data Type";
        private const string IO_TYPE = "IO Type";
        private const string UNIT = "Unit";
        private const string DESCRIPTION = "Description";

        /// <summary>
        /// Written into the Value cell of a numeric output parameter whose value does not parse for
        /// its data type.
        /// </summary>
        public const string DEFAULT_OUTPUT_VALUE = "-99999";

        private const string INPUT = "Input";
        private const string OUTPUT = "Output";

        private const string INT = "int";
        private const string DOUBLE = "double";
        private const string STRING = "string";

        /// <summary>
        /// Clipboard text format: each row's cells are joined with "|", and every row, the last one
        /// included, is followed by "^".
        /// </summary>
        private const string ROW_SEPARATOR = "^";
        private const string ROW_ITEM_SEPARATOR = "|";

        #endregion


        #region private variables

        /// <summary>
        /// Holds the constructor argument until Ok succeeds, then the object built from the
        /// accepted rows.
        /// </summary>
        private object parameters;
        /// <summary>
        /// Grid data source; InitializeGrid and Insert Row both replace this reference, so always
        /// read it from the field rather than caching it.
        /// </summary>
        private DataTable gridTable = new DataTable();
        /// <summary>
        /// Element 0 of each array ("Input" and "int") is the default for newly created rows.
        /// </summary>
        private string[] IOTypes = new string[] {INPUT, OUTPUT};
        private string[] DataTypes = new string[] {INT, DOUBLE, STRING};

        #endregion


        #region Windows Designer generated fields

        private Panel panelBottom;
        private UltraButton btnOk;
        private UltraButton btnCancel;
        private UltraGrid paramGrid;
        private UltraButton btnDeleteRow;
        private UltraButton btnInsertRow;
        private UltraButton btnPasteOptions;
        private UltraButton btnCopyOptions;

        #endregion


        #region constructor/destructor

        /// <summary>
        /// Creates the dialog for the given parameters object.
        /// </summary>
        /// <param name="parameters"></param>
        public ScriptOptionsDialog(object parameters) {
            // InitializeGrid must run after InitializeComponent, because paramGrid is only created
            // there.
            this.parameters = parameters;
            InitializeComponent();
            InitializeGrid();
        }

        /// <summary>
        /// No unmanaged resources have to be released, so the base implementation is called.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        #endregion


        #region Windows Editor generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 =
                new Infragistics.Win.UltraWinGrid.UltraGridBand("Parameters", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(NAME);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(LOWER_LIMIT);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(VALUE);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(UPPER_LIMIT);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(IO_TYPE);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DATA_TYPE);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(UNIT);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DESCRIPTION);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnDeleteRow = new Infragistics.Win.Misc.UltraButton();
            this.btnInsertRow = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.paramGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnCopyOptions = new Infragistics.Win.Misc.UltraButton();
            this.btnPasteOptions = new Infragistics.Win.Misc.UltraButton();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.paramGrid)).BeginInit();
            this.SuspendLayout();
            //  
            // panelBottom
            //  
            this.panelBottom.Controls.Add(this.btnPasteOptions);
            this.panelBottom.Controls.Add(this.btnCopyOptions);
            this.panelBottom.Controls.Add(this.btnDeleteRow);
            this.panelBottom.Controls.Add(this.btnInsertRow);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Controls.Add(this.btnOk);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 438);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(864, 40);
            this.panelBottom.TabIndex = 0;
            //  
            // btnDeleteRow
            //  
            this.btnDeleteRow.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteRow.Location = new System.Drawing.Point(111, 8);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteRow.TabIndex = 3;
            this.btnDeleteRow.Text = "Delete Row";
            this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            //  
            // btnInsertRow
            //  
            this.btnInsertRow.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsertRow.Location = new System.Drawing.Point(12, 8);
            this.btnInsertRow.Name = "btnInsertRow";
            this.btnInsertRow.Size = new System.Drawing.Size(75, 23);
            this.btnInsertRow.TabIndex = 2;
            this.btnInsertRow.Text = "Insert Row";
            this.btnInsertRow.Click += new System.EventHandler(this.btnInsertRow_Click);
            //  
            // btnCancel
            //  
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(680, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            //  
            // btnOk
            //  
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(768, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //  
            // paramGrid
            //  
            this.paramGrid.Cursor = System.Windows.Forms.Cursors.Default;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int) (((byte) (233)))), ((int) (((byte) (242)))), ((int) (((byte) (199)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.paramGrid.DisplayLayout.Appearance = appearance1;
            this.paramGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 114;
            ultraGridColumn7.Header.VisiblePosition = 1;
            ultraGridColumn7.Width = 103;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Width = 99;
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn8.Width = 99;
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn4.Width = 99;
            ultraGridColumn3.Header.VisiblePosition = 5;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn3.Width = 99;
            ultraGridColumn5.Header.VisiblePosition = 6;
            ultraGridColumn5.Width = 99;
            ultraGridColumn6.Header.VisiblePosition = 7;
            ultraGridColumn6.Width = 138;
            ultraGridBand1.Columns.AddRange(new object[] {
                                                             ultraGridColumn1,
                                                             ultraGridColumn7,
                                                             ultraGridColumn2,
                                                             ultraGridColumn8,
                                                             ultraGridColumn4,
                                                             ultraGridColumn3,
                                                             ultraGridColumn5,
                                                             ultraGridColumn6});
            this.paramGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.paramGrid.DisplayLayout.InterBandSpacing = 10;
            this.paramGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop;
            this.paramGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.paramGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinGroup;
            this.paramGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.paramGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.paramGrid.DisplayLayout.Override.CardAreaAppearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (233)))), ((int) (((byte) (242)))), ((int) (((byte) (199)))));
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((int) (((byte) (170)))), ((int) (((byte) (184)))), ((int) (((byte) (131)))));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.ForeColor = System.Drawing.Color.Black;
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.paramGrid.DisplayLayout.Override.HeaderAppearance = appearance3;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (170)))), ((int) (((byte) (184)))), ((int) (((byte) (131)))));
            this.paramGrid.DisplayLayout.Override.RowAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (233)))), ((int) (((byte) (242)))), ((int) (((byte) (199)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int) (((byte) (170)))), ((int) (((byte) (184)))), ((int) (((byte) (131)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.paramGrid.DisplayLayout.Override.RowSelectorAppearance = appearance5;
            this.paramGrid.DisplayLayout.Override.RowSelectorWidth = 12;
            this.paramGrid.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (170)))), ((int) (((byte) (184)))), ((int) (((byte) (131)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int) (((byte) (233)))), ((int) (((byte) (242)))), ((int) (((byte) (199)))));
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.ForeColor = System.Drawing.Color.Black;
            this.paramGrid.DisplayLayout.Override.SelectedRowAppearance = appearance6;
            this.paramGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.paramGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.paramGrid.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(((int) (((byte) (170)))), ((int) (((byte) (184)))), ((int) (((byte) (131)))));
            this.paramGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.paramGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.paramGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.paramGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                          System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.paramGrid.Location = new System.Drawing.Point(0, 0);
            this.paramGrid.Name = "paramGrid";
            this.paramGrid.Size = new System.Drawing.Size(864, 438);
            this.paramGrid.TabIndex = 2;
            this.paramGrid.InitializeLayout +=
                new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.paramGrid_InitializeLayout);
            this.paramGrid.AfterRowInsert += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.paramGrid_AfterRowInsert);
            this.paramGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.paramGrid_CellChange);
            //  
            // btnCopyOptions
            //  
            this.btnCopyOptions.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyOptions.Location = new System.Drawing.Point(210, 8);
            this.btnCopyOptions.Name = "btnCopyOptions";
            this.btnCopyOptions.Size = new System.Drawing.Size(86, 23);
            this.btnCopyOptions.TabIndex = 4;
            this.btnCopyOptions.Text = "Copy Options";
            this.btnCopyOptions.Click += new System.EventHandler(this.btnCopyOptions_Click);
            //  
            // btnPasteOptions
            //  
            this.btnPasteOptions.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPasteOptions.Location = new System.Drawing.Point(320, 8);
            this.btnPasteOptions.Name = "btnPasteOptions";
            this.btnPasteOptions.Size = new System.Drawing.Size(86, 23);
            this.btnPasteOptions.TabIndex = 5;
            this.btnPasteOptions.Text = "Paste Options";
            this.btnPasteOptions.Click += new System.EventHandler(this.btnPasteOptions_Click);
            //  
            // ScriptOptionsDialog
            //  
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(864, 478);
            this.Controls.Add(this.paramGrid);
            this.Controls.Add(this.panelBottom);
            this.Name = "ScriptOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ScriptOptionsDialog";
            this.Load += new System.EventHandler(this.ScriptOptionsDialog_Load);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.paramGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion


        #region methods

        #region Events

        /// <summary>
        /// Builds the drop-down lists for the IO Type and Data Type columns, using the same string
        /// for stored value and display text so cells hold exactly the strings CheckRowResult
        /// compares against.
        /// </summary>
        private void paramGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e) {
            ValueList list = new ValueList();
            ValueList list2 = new ValueList();
            for (int i = 0; i < IOTypes.Length; i++) {
                ValueListItem item = new ValueListItem();
                item.DataValue = IOTypes[i];
                item.DisplayText = IOTypes[i];
                list.ValueListItems.Add(item);
            }
            for (int i = 0; i < DataTypes.Length; i++) {
                ValueListItem item = new ValueListItem();
                item.DataValue = DataTypes[i];
                item.DisplayText = DataTypes[i];
                list2.ValueListItems.Add(item);
            }
            e.Layout.Bands[0].Columns[IO_TYPE].ValueList = list;
            e.Layout.Bands[0].Columns[DATA_TYPE].ValueList = list2;
        }

        private void paramGrid_CellChange(object sender, CellEventArgs e) {
            // Commits the edit to gridTable on every change, so a button press sees the current
            // text without the user leaving the cell first.
            paramGrid.UpdateData();
        }

        private void paramGrid_AfterRowInsert(object sender, RowEventArgs e) {
            // Rows added through the grid's add-new template get the same "Input"/"int" defaults
            // that Insert Row uses.
            e.Row.Cells[IO_TYPE].Value = IOTypes[0];
            e.Row.Cells[DATA_TYPE].Value = DataTypes[0];
        }

        #endregion

        #region private methods

        /// <summary>
        /// Creates a fresh table with the parameter columns and binds it to the grid,
        /// so that loading does not add rows to already existing ones.
        /// </summary>
        private void InitializeGrid() {
            try {
                // A new table on each call, so the grid never shows rows from a previous binding.
                gridTable = new DataTable();

                // Added in the same order as the designer band's columns; Paste and Insert Row
                // rely on this order when filling rows by position.
                gridTable.Columns.Add(NAME);
                gridTable.Columns.Add(LOWER_LIMIT);
                gridTable.Columns.Add(VALUE);
                gridTable.Columns.Add(UPPER_LIMIT);
                gridTable.Columns.Add(IO_TYPE);
                gridTable.Columns.Add(DATA_TYPE);
                gridTable.Columns.Add(UNIT);
                gridTable.Columns.Add(DESCRIPTION);
                paramGrid.DataSource = gridTable;
            } catch {}
        }

        private void ScriptOptionsDialog_Load(object sender, EventArgs e) {
            try {
                // If loading fails, Ok is disabled, so only Cancel remains and Parameters still
                // returns the original object.
                LoadParameters();
            } catch (Exception ex) {
                btnOk.Enabled = false;
                MessageBox.Show(this, "ERROR: " + ex.Message, "QTM - Scenario Option Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadParameters() {
            ArrayList list = new ArrayList();
            //Data inserted into list.
            ParameterHandler.CreateParameters(parameters, out list);
            foreach (Parameter p in list) {
                DataRow row = gridTable.NewRow();
                row[NAME] = p.Name;
                row[LOWER_LIMIT] = p.LowerLimit;
                row[VALUE] = p.Value;
                row[UPPER_LIMIT] = p.UpperLimit;
                row[IO_TYPE] = p.IOType;
                row[DATA_TYPE] = p.DataType;
                row[UNIT] = p.UnitOfMeasure;
                row[DESCRIPTION] = p.Description;
                gridTable.Rows.Add(row);
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            try {
                ArrayList list = new ArrayList();
                // Rows are checked in grid order: Ignore drops a row, while Cancel returns at
                // once, leaving the dialog open and the parameters object unchanged.
                foreach (UltraGridRow row in paramGrid.Rows) {
                    try {
                        RowResult result = CheckRowResult(row);
                        if (result == RowResult.Valid) {
                            Parameter p = new Parameter();
                            p.Name = row.Cells[NAME].Value.ToString().Trim();
                            p.LowerLimit = row.Cells[LOWER_LIMIT].Value.ToString().Trim();
                            // Value is not trimmed, unlike the other fields, which matches
                            // CheckRowResult validating the untrimmed value.
                            p.Value = row.Cells[VALUE].Value.ToString();
                            p.UpperLimit = row.Cells[UPPER_LIMIT].Value.ToString().Trim();
                            p.IOType = row.Cells[IO_TYPE].Value.ToString();
                            p.DataType = row.Cells[DATA_TYPE].Value.ToString();
                            p.UnitOfMeasure = row.Cells[UNIT].Value.ToString().Trim();
                            p.Description = row.Cells[DESCRIPTION].Value.ToString().Trim();
                            // These two are fixed for every row, whatever the loaded parameters
                            // held.
                            p.DisplayHint = 0;
                            p.NumberOfElements = 1;
                            list.Add(p);
                        } else if (result == RowResult.Cancel) {
                            return;
                        }
                    } catch {}
                }

                // Only reached when no row returned Cancel; setting DialogResult closes the modal
                // dialog.
                parameters = ParameterHandler.GetParameterObject(list);
                this.DialogResult = DialogResult.OK;
            } catch {}
        }

        /// <summary>
        /// Returns Ignore or Cancel only after a Yes/No prompt, and Valid otherwise, including for
        /// an unknown IO type, for string outputs and when an exception occurs. It can also rewrite
        /// cells. For example, an Input double row with value "3.5", lower "abc" and upper "10"
        /// passes, and its lower limit is cleared to "". An Output int row with limits "0" and "5"
        /// and an empty value gets its value set to "-99999".
        /// </summary>
        private RowResult CheckRowResult(UltraGridRow row) {
            try {
                string name = row.Cells[NAME].Value.ToString().Trim();
                //Check name.
                if (name.Length == 0) {
                    DialogResult result;
                    result = MessageBox.Show(this, "Parameter name cannot be empty.\nDo you want to ignore the parameter?", "QTM - Message Center",
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes) {
                        return RowResult.Ignore;
                    }
                    else {
                        return RowResult.Cancel;
                    }
                }
                // check other params

                string lowerLimitStr = row.Cells[LOWER_LIMIT].Value.ToString().Trim();
                string valueStr = row.Cells[VALUE].Value.ToString();
                string upperLimitStr = row.Cells[UPPER_LIMIT].Value.ToString().Trim();
                string ioType = row.Cells[IO_TYPE].Value.ToString();
                string dataType = row.Cells[DATA_TYPE].Value.ToString();
                string unit = row.Cells[UNIT].Value.ToString().Trim();
                string description = row.Cells[DESCRIPTION].Value.ToString().Trim();

                switch (ioType) {
                    case INPUT:
                        // Only the name and the value are required for inputs; limits are
                        // optional.
                        if (valueStr.Length == 0) {
                            DialogResult result;
                            result =
                                MessageBox.Show(this, name + "'s value cannot be empty.\nDo you want to ignore the parameter?", "QTM - Message Center",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (result == DialogResult.Yes) {
                                return RowResult.Ignore;
                            }
                            else {
                                return RowResult.Cancel;
                            }
                        }
                        else {
                            //Check value type
                            if (!IsDataValid(valueStr, dataType)) {
                                DialogResult result;
                                result = MessageBox.Show(this, name + "'s value not valid according to the data type.\nDo you want to ignore the parameter?",
                                                         "QTM - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (result == DialogResult.Yes) {
                                    return RowResult.Ignore;
                                }
                                else {
                                    return RowResult.Cancel;
                                }
                            }
                            //For input parameters it is ok that the limits are empty
                            bool bLowerLimit = IsDataValid(lowerLimitStr, dataType);
                            if (!bLowerLimit) {
                                row.Cells[LOWER_LIMIT].Value = "";
                            }
                            bool bUpperLimit = IsDataValid(upperLimitStr, dataType);
                            if (!bUpperLimit) {
                                row.Cells[UPPER_LIMIT].Value = "";
                            }
                            // Pushes the cleared limit cells into gridTable so Ok reads the
                            // cleaned values.
                            paramGrid.UpdateData();
                        }
                        break;
                    case OUTPUT:
                        // output values can be a string, if we have no limits
                        if (dataType != STRING) {
                            // Answering Yes returns Valid at once, skipping the limit parse and
                            // the default-value fill below, so an empty value stays empty.
                            if (lowerLimitStr.Length == 0 || upperLimitStr.Length == 0) {
                                DialogResult result;
                                result = MessageBox.Show(this, name + "'s limit empty.\nDo you want to continue?", "QTM - Message Center",
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (result == DialogResult.Yes) {
                                    return RowResult.Valid;
                                }
                                else if (result == DialogResult.No) {
                                    return RowResult.Cancel;
                                }
                            }
                            if (!IsDataValid(lowerLimitStr, dataType) ||
                                !IsDataValid(upperLimitStr, dataType)) {
                                DialogResult result;
                                result =
                                    MessageBox.Show(this, name + "'s limits not valid according to the data type.\nDo you want to ignore the parameter?",
                                                    "QTM - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (result == DialogResult.Yes) {
                                    return RowResult.Ignore;
                                }
                                else {
                                    return RowResult.Cancel;
                                }
                            }
                            //For Output parameters is is ok that the value is empty
                            //Otherwise set it to the default value
                            bool bParameterValue = IsDataValid(valueStr, dataType);
                            if (!bParameterValue) {
                                row.Cells[VALUE].Value = DEFAULT_OUTPUT_VALUE;
                                paramGrid.UpdateData();
                            }
                        }
                        break;
                }
            } catch {}
            return RowResult.Valid;
        }

        /// <summary>
        /// Only int and double are checked; "string" and any other type name always pass. int
        /// parses with the current culture, while double uses the invariant culture, so "2.5" is
        /// read with "." as the decimal point on any machine. Null or empty text fails both numeric
        /// types because the parse throws.
        /// </summary>
        private bool IsDataValid(string strValue, string dType) {
            try {
                switch (dType) {
                    case INT:
                        int iVal = Int32.Parse(strValue);
                        break;
                    case DOUBLE:
                        double dVal = Double.Parse(strValue, CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            } catch {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exposes the parameters object to the caller.
        /// </summary>
        public object Parameters {
            get { return parameters; }
        }

        /// <summary>
        /// This button gives the user the option to add a row to the grid at the position of
        /// the selected single row. It will be blank other than the default io_type and the 
        /// default data_type which are "Input" and "int", respectively.
        /// The user can add an unlimited number of rows.
        /// </summary>
        private void btnInsertRow_Click(object sender, EventArgs e) {
            try {
                // Exactly one selected row is required, but the insert position is taken from the
                // active row.
                if (paramGrid.Selected.Rows.Count == 1) {
                    int rowPos = 0;
                    rowPos = paramGrid.Rows.IndexOf(paramGrid.ActiveRow);
                    DataTable tmpGridTable = new DataTable();
                    foreach (DataColumn dc in gridTable.Columns) {
                        tmpGridTable.Columns.Add(dc.ColumnName);
                    }
                    // The blank row lands at index rowPos, pushing the active row down. With rows
                    // A, B, C and rowPos 0 the result is blank, A, B, C; with rowPos 2, the blank
                    // is added once B makes the count 2, giving A, B, blank, C.
                    foreach (DataRow dr in gridTable.Rows) {
                        if (rowPos == 0) {
                            if (tmpGridTable.Rows.Count == rowPos) {
                                DataRow blankRow = tmpGridTable.NewRow();
                                blankRow[IO_TYPE] = IOTypes[0];
                                blankRow[DATA_TYPE] = DataTypes[0];
                                tmpGridTable.Rows.Add(blankRow);
                            }
                            tmpGridTable.Rows.Add(dr.ItemArray);
                        }
                        else {
                            tmpGridTable.Rows.Add(dr.ItemArray);
                            if (tmpGridTable.Rows.Count == rowPos) {
                                DataRow blankRow = tmpGridTable.NewRow();
                                blankRow[IO_TYPE] = IOTypes[0];
                                blankRow[DATA_TYPE] = DataTypes[0];
                                tmpGridTable.Rows.Add(blankRow);
                            }
                        }
                    }
                    // The grid is rebound to a new table of copied rows rather than inserting into
                    // the old table.
                    gridTable = tmpGridTable;
                    paramGrid.DataSource = gridTable;
                    // Selects the new blank row and activates its first cell, the Name column,
                    // ready for typing.
                    paramGrid.ActiveRow = paramGrid.Rows[rowPos];
                    paramGrid.ActiveRow.Selected = true;
                    paramGrid.Rows[rowPos].Cells[0].Activate();
                }
                else if (paramGrid.Selected.Rows.Count > 1) {
                    MessageBox.Show("Insertion is done when only 1 row is selected!", "QTM - Scenario Option Setup",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else {
                    MessageBox.Show("Select a row!", "QTM - Scenario Option Setup", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } catch (Exception ex) {
                MessageBox.Show("ERROR: " + ex.Message, "QTM - Scenario Option Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This button gives the user the option to delete multiple rows at one time.
        /// A confirmation message procs before actual deletion
        /// </summary>
        private void btnDeleteRow_Click(object sender, EventArgs e) {
            // A selection is required; with an empty table nothing happens and no message is
            // shown.
            if ((paramGrid.Selected.Rows.Count) >= 1) {
                if (gridTable.Rows.Count > 0) {
                    DialogResult result;
                    int selRows = paramGrid.Selected.Rows.Count;
                    string warningText = "";
                    if (selRows > 1) {
                        warningText = selRows + " rows will be deleted";
                    }
                    else if (selRows == 1) {
                        warningText = "1 row will be deleted";
                    }
                    // The row count in the message comes from the current selection, e.g. "3 rows
                    // will be deleted".
                    result = MessageBox.Show(this, warningText, "QTM - Confirm Row Deletion",
                                             MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.OK) {
                        try {
                            // false suppresses the grid's own confirmation, since the user has
                            // already confirmed above.
                            paramGrid.DeleteSelectedRows(false);
                            int rows = paramGrid.Rows.Count;
                        } catch (Exception ex) {
                            MessageBox.Show("ERROR: " + ex.Message, "QTM - Scenario Option Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else {
                MessageBox.Show("Select a row!", "QTM - Scenario Option Setup", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// For example, two rows produce "a|1|...|desc^b|2|...^"; empty cells become "" through
        /// ToString. The clipboard is left untouched when the table has no rows.
        /// </summary>
        private void btnCopyOptions_Click(object sender, EventArgs e) {
            string copyData = ""; // contains data for clipboard
            // get the data from the grid table
            foreach (DataRow dr in gridTable.Rows) {
                object[] dataRow = dr.ItemArray;
                string[] dataRowAsStrings = Array.ConvertAll(dataRow, ObjectToString);
                copyData += String.Join(ROW_ITEM_SEPARATOR, dataRowAsStrings);
                copyData += ROW_SEPARATOR;
            }
            if (!String.IsNullOrEmpty(copyData)) {
                Clipboard.SetText(copyData); // set data to clip board
            }
        }

        private void btnPasteOptions_Click(object sender, EventArgs e) {
            string pasteData = Clipboard.GetText();
            // split parameters first
            string[] rows = pasteData.Split(new[] {ROW_SEPARATOR}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string paramRow in rows) {
                string[] paramValues = paramRow.Split(new[] {ROW_ITEM_SEPARATOR}, StringSplitOptions.None);
                // Cells fill columns by position and the rows are appended after the existing
                // ones; they are only validated when Ok is pressed.
                gridTable.Rows.Add(paramValues); // simply add a row to existing data
            }
        }

        /// <summary>
        /// Converter for Array.ConvertAll in Copy Options.
        /// </summary>
        static string ObjectToString(object obj) {
            return obj.ToString();
        }

        #endregion

        #endregion
    }
}
