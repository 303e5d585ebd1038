/*
 * Shows an array parameter in a modal grid dialog, one row per element, and turns the user's edits
 * back into comma-separated strings. On Load, the form builds columns that depend on whether the
 * parameter is an input or an output. It fills rows by splitting the parameter's value and limit
 * strings, and for inputs it may swap the Value column for a combo box built from display hints
 * and constraints. The caller must set Parameter, and optionally IsArray, ReadOnly and TestType,
 * before the form loads. After the dialog returns OK, the caller reads StringValue, StringLL,
 * StringUL, EnableDataLogging and EnableCharting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RALNOZA.QTMInterface;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Utilities;
using RALNOZA.QsprTestObjects.Parameters;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Grid editor for one parameter; every grid lookup goes through the column names created in
    /// InitTable, so renaming a column breaks SetEditingProperty, LoadGrid, ShowDropDown and
    /// btnOK_Click alike.
    /// </summary>
    public class TTDArrayParamEdit : Form
    {
        private DataGridView paramGrid;
         private Panel panelButton;
        private Panel panelGrid;
        /// <summary>
        /// Replaced through the write-only Parameter property; Load reads Type, IsDynamicArray,
        /// Value, limits and flags from whatever object is set here at that moment.
        /// </summary>
        private ParameterCls parameter = new ParameterCls();
        /// <summary>
        /// Result strings, built only by btnOK_Click by appending to their current contents; they
        /// stay empty when the dialog is cancelled or validation stops the save.
        /// </summary>
        private string stringValue = "";
        private string stringLL = "";
        private string stringUL = "";
        /// <summary>
        /// Per-row booleans rebuilt by btnOK_Click, in the same row order as the result strings.
        /// </summary>
        private ArrayList enableDataLogging = new ArrayList();
        private ArrayList enableCharting = new ArrayList();
        private Button btnCancel;
        private Button btnOk;
        private Button btnDeleteRow;
        private Button btnInsertRow;
        /// <summary>
        /// When true, Load leaves the editable columns read-only and disables Ok once the grid is
        /// filled.
        /// </summary>
        private bool readOnly = false;

        /// <summary>
        /// When true and the parameter holds strings, LoadGrid splits the value with
        /// ParameterCls.SplitStringArrayParameter instead of a plain comma split.
        /// </summary>
        private bool isArray = true;
        /// <summary>
        /// Compared only by suffix in IsDotNetTest, which decides whether Delete Row(s) can be
        /// enabled.
        /// </summary>
        private string testType = "";

        public ParameterCls Parameter
        {
            set { parameter = value; }
        }

        public bool IsArray
        {
            get { return isArray; }
            set { isArray = value; }
        }

        public string StringValue
        {
            get { return stringValue; }
        }

        public string StringLL
        {
            get { return stringLL; }
        }

        public string StringUL
        {
            get { return stringUL; }
        }

        public ArrayList EnableDataLogging
        {
            get { return enableDataLogging; }
        }

        public ArrayList EnableCharting
        {
            get { return enableCharting; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        public string TestType
        {
            get { return testType; }
            set { testType = value; }
        }

        public TTDArrayParamEdit()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTDArrayParamEdit));
            this.paramGrid = new System.Windows.Forms.DataGridView();
            this.panelButton = new System.Windows.Forms.Panel();
            this.btnInsertRow = new System.Windows.Forms.Button();
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelGrid = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.paramGrid)).BeginInit();
            this.panelButton.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // paramGrid
            // 
            this.paramGrid.AllowUserToAddRows = false;
            this.paramGrid.AllowUserToDeleteRows = false;
            this.paramGrid.AllowUserToResizeRows = false;
            this.paramGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.paramGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.paramGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paramGrid.Location = new System.Drawing.Point(0, 0);
            this.paramGrid.Name = "paramGrid";
            this.paramGrid.Size = new System.Drawing.Size(608, 299);
            this.paramGrid.TabIndex = 0;
            this.paramGrid.CurrentCellChanged += new System.EventHandler(this.paramGrid_CurrentCellChanged);
            this.paramGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.paramGrid_DataError);
            this.paramGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.paramGrid_RowsAdded);
            this.paramGrid.SelectionChanged += new System.EventHandler(this.paramGrid_SelectionChanged);
            this.paramGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.paramGrid_KeyDown);
            this.paramGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.paramGrid_DataError);
            // 
            // panelButton
            // 
            this.panelButton.BackColor = System.Drawing.Color.Transparent;
            this.panelButton.Controls.Add(this.btnInsertRow);
            this.panelButton.Controls.Add(this.btnDeleteRow);
            this.panelButton.Controls.Add(this.btnOk);
            this.panelButton.Controls.Add(this.btnCancel);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelButton.Location = new System.Drawing.Point(0, 299);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(608, 43);
            this.panelButton.TabIndex = 3;
            // 
            // btnInsertRow
            // 
            this.btnInsertRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInsertRow.Location = new System.Drawing.Point(12, 7);
            this.btnInsertRow.Name = "btnInsertRow";
            this.btnInsertRow.Size = new System.Drawing.Size(92, 24);
            this.btnInsertRow.TabIndex = 4;
            this.btnInsertRow.Text = "&Insert Row";
            this.btnInsertRow.Click += new System.EventHandler(this.btnInsertRow_Click);
            // 
            // btnDeleteRow
            // 
            this.btnDeleteRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDeleteRow.Enabled = false;
            this.btnDeleteRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteRow.Location = new System.Drawing.Point(110, 7);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(92, 24);
            this.btnDeleteRow.TabIndex = 3;
            this.btnDeleteRow.Text = "&Delete Row(s)";
            this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(512, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(424, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.paramGrid);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(608, 299);
            this.panelGrid.TabIndex = 4;
            // 
            // TTDArrayParamEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(608, 342);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TTDArrayParamEdit";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QSPR - Array Parameter";
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.Load += new System.EventHandler(this.TTDArrayParamEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.paramGrid)).EndInit();
            this.panelButton.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Swallows grid data errors so that bad cell values, such as a combo value missing from
        /// its list, do not raise the default error dialog.
        /// </summary>
        private void paramGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //Ignore the bug in .net framework
        }

        /// <summary>
        /// Order matters: the columns must exist before rows are loaded, and editing is forced on
        /// during loading so cells can be written. The real read-only state is applied only after
        /// the optional combo box has replaced the Value column.
        /// </summary>
        private void TTDArrayParamEdit_Load(object sender, System.EventArgs e)
        {
            // Shows the grid's new-row placeholder only for dynamic arrays; LoadGrid discounts
            // that placeholder when it counts rows.
            paramGrid.AllowUserToAddRows = parameter.IsDynamicArray;

            InitTable();

            SetEditingProperty(true);
            LoadGrid();

            // Commits any cell edit left pending by loading, before the Value column may be
            // replaced.
            paramGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);

            // Also create combobox cell for the parameter with DIsplay Hints
            if (parameter.Type == RALNOZA.QTMInterface.IOType.Input)
            {
                CreateDropDownCell();
                ActivateRowsOnce();
            }

            // For outputs, this leaves Value read-only as InitTable set it, because this method
            // never touches that column for outputs.
            SetEditingProperty(!readOnly);

            // Fixed-size arrays cannot change their element count, so both row buttons are hidden.
            if (!parameter.IsDynamicArray)
            {
                btnInsertRow.Visible = false;
                btnDeleteRow.Visible = false;
            }
        }

        /// <summary>
        /// Toggles read-only on the columns the user may edit for the parameter's type and keeps Ok
        /// enabled only when editing is allowed. Any failure, such as a missing column, is traced
        /// and swallowed.
        /// </summary>
        private void SetEditingProperty(bool editable)
        {
            try
            {
                if (!editable)
                {
                    if (parameter.Type == RALNOZA.QTMInterface.IOType.Input)
                    {
                        paramGrid.Columns["Value"].ReadOnly = true;
                        paramGrid.Columns["Data_Logging"].ReadOnly = true;
                    }
                    else
                    {
                        paramGrid.Columns["LL"].ReadOnly = true;
                        paramGrid.Columns["UL"].ReadOnly = true;
                        paramGrid.Columns["Data_Logging"].ReadOnly = true;
                        paramGrid.Columns["Reporting_Enabled"].ReadOnly = true;
                    }
                    btnOk.Enabled = false;
                }
                else
                {
                    if (parameter.Type == RALNOZA.QTMInterface.IOType.Input)
                    {
                        paramGrid.Columns["Value"].ReadOnly = false;
                        paramGrid.Columns["Data_Logging"].ReadOnly = false;
                    }
                    else
                    {
                        paramGrid.Columns["LL"].ReadOnly = false;
                        paramGrid.Columns["UL"].ReadOnly = false;
                        paramGrid.Columns["Data_Logging"].ReadOnly = false;
                        paramGrid.Columns["Reporting_Enabled"].ReadOnly = false;
                    }
                    btnOk.Enabled = true;
                }
                // The Index column holds the element position and is never user-editable in either
                // mode.
                paramGrid.Columns["Index"].ReadOnly = true;
            }
            catch (Exception err)
            {
                TraceMessage.Write(ToString(), "SetEditingProperty " + err.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Called from Load for input parameters. Its visible effect is to make the first row's
        /// Value cell current when any row exists, so typing starts there.
        /// </summary>
        private void ActivateRowsOnce()
        {
            foreach (DataGridViewRow rowTemp in paramGrid.Rows)
            {
                DataGridViewCell cellValue = rowTemp.Cells["Value"];
                if (parameter.Type == IOType.Input)
                {
                    if (cellValue != null && cellValue.OwningColumn.Name == "Value")
                        continue;
                }
                else
                {
                    if (cellValue != null && cellValue.OwningColumn.Name != "Value")
                        paramGrid.BeginEdit(true);
                }

            }
            if (paramGrid.Rows.Count > 0)
                paramGrid.CurrentCell = paramGrid.Rows[0].Cells["Value"];
        }

        /// <summary>
        /// Creates all six columns for every parameter type and hides or locks the ones that do not
        /// apply. LL and UL cells therefore exist even for inputs, which lets btnOK_Click read them
        /// without type checks.
        /// </summary>
        private void InitTable()
        {
            this.Text = "Parameter Name: " + parameter.Name;
            DataGridViewTextBoxColumn Index = new DataGridViewTextBoxColumn();
            Index.Name = "Index";
            DataGridViewTextBoxColumn LL = new DataGridViewTextBoxColumn();
            LL.Name = "LL";
            DataGridViewTextBoxColumn Value = new DataGridViewTextBoxColumn();
            Value.Name = "Value";
            DataGridViewTextBoxColumn UL = new DataGridViewTextBoxColumn();
            UL.Name = "UL";
            DataGridViewCheckBoxColumn Data_Logging = new DataGridViewCheckBoxColumn();
            Data_Logging.Name = "Data_Logging";
            DataGridViewCheckBoxColumn Reporting_Enabled = new DataGridViewCheckBoxColumn();
            Reporting_Enabled.Name = "Reporting_Enabled";

            paramGrid.Columns.AddRange(Index, LL, Value, UL, Data_Logging, Reporting_Enabled);
            paramGrid.Columns["Index"].Width = 35;

            if (parameter.Type == IOType.Input)
            {
                paramGrid.Columns["LL"].Visible = false;
                paramGrid.Columns["UL"].Visible = false;
                paramGrid.Columns["Reporting_Enabled"].Visible = false;
            }
            else //output
            {
                // Output values are measured results, so only limits and flags stay editable.
                paramGrid.Columns["Value"].ReadOnly = true;
            }
        }

        /// <summary>
        /// Fills one row per element from the comma-separated value and limit strings; missing
        /// entries become empty strings or false. Any exception is traced and reported with a
        /// message dialog rather than thrown.
        /// </summary>
        private void LoadGrid()
        {
            try
            {
                //Load values
                string[] valueList = parameter.Value.Split(',');
                //Load limits
                string[] LLList = null;
                string[] ULList = null;
                if (parameter.Type == RALNOZA.QTMInterface.IOType.Output)
                {
                    LLList = parameter.LowerLimit.Split(',');
                    ULList = parameter.UpperLimit.Split(',');
                }

                int i;
                // Trims the comma-split values; this trimmed list is discarded when the
                // string-array split below replaces it.
                for (i = 0; i < valueList.Length; i++)
                {
                    valueList[i] = valueList[i].Trim();
                }
                if (parameter.DataType == DataType.String && isArray == true)
                {
                    valueList = ParameterCls.SplitStringArrayParameter(parameter.Value);
                }
                //Grid NoOfRows calculation
                int numOfRows = parameter.NoOfElements;
                // A dynamic array takes its row count from the longest list rather than
                // NoOfElements. Example: a value of "1,2" with a lower limit of "0,0,0" gives 3
                // rows, the third with an empty Value. An empty value string still splits into one
                // empty entry, giving one row.
                if (parameter.IsDynamicArray)
                {
                    numOfRows = valueList.Length;
                    if (parameter.Type == IOType.Output)
                    {
                        if (numOfRows < LLList.Length)
                            numOfRows = LLList.Length;
                        if (numOfRows < ULList.Length)
                            numOfRows = ULList.Length;
                    }
                }

                // Adds rows until the grid holds numOfRows data rows. The new-row placeholder,
                // present when NewRowIndex is 0 or more, is subtracted so it is not counted as
                // data.
                for (int i1 = 0; i1 < numOfRows; i1++)
                {
                    if (paramGrid.Rows.Count - (paramGrid.NewRowIndex >= 0 ? 1 : 0) <= i1)
                    {
                        paramGrid.Rows.Add();
                    }
                }
                // Sorts by the first column, Index, so that Rows[i2] below lines up with element
                // i2.
                paramGrid.Sort(paramGrid.Columns[0], ListSortDirection.Ascending);
                for (int i2 = 0; i2 < numOfRows; i2++)
                {
                    DataGridViewRow row = paramGrid.Rows[i2];
                    row.Cells["Index"].Value = i2;

                    //Value
                    if (i2 < valueList.Length)
                    {
                        row.Cells["Value"].Value = valueList[i2];
                    }
                    else
                    {
                        row.Cells["Value"].Value = "";
                    }
                    // Data_Logging
                    if (i2 < parameter.EnableDataLogging.Count)
                    {
                        // Stores the flag as its string form; btnOK_Click later reads it back
                        // through Convert.ToBoolean.
                        row.Cells["Data_Logging"].Value = parameter.EnableDataLogging[i2].ToString();
                    }
                    else
                    {
                        row.Cells["Data_Logging"].Value = false;
                    }

                    if (parameter.Type == IOType.Output)
                    {
                        //LL
                        if (i2 < LLList.Length)
                        {
                            row.Cells["LL"].Value = LLList[i2].Trim();
                        }
                        else
                        {
                            row.Cells["LL"].Value = "";
                        }
                        //UL
                        if (i2 < ULList.Length)
                        {
                            row.Cells["UL"].Value = ULList[i2].Trim();
                        }
                        else
                        {
                            row.Cells["UL"].Value = "";
                        }
                        //Reporting_Enabled
                        if (i2 < parameter.EnableCharting.Count)
                        {
                            row.Cells["Reporting_Enabled"].Value = parameter.EnableCharting[i2].ToString();
                        }
                        else
                        {
                            row.Cells["Reporting_Enabled"].Value = false;
                        }
                    }

                }
            }
            catch (Exception err)
            {
                TraceMessage.Write(ToString(), "LoadGrid " + err.Message, TraceMessageType.Error);
                AppMessageDialog.Show("Parameter value list not valid", "QSPR - Message Center",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            DialogResult.OK,
                            MessageDialogType.AppInfoMsg);
            }
        }

        /// <summary>
        /// Gives every new row its position in Index and blank text cells. Data_Logging comes from
        /// the parameter's flag list when it covers that index; otherwise it defaults to true for
        /// outputs and false for inputs. LoadGrid and the insert button later overwrite these
        /// defaults.
        /// </summary>
        private void paramGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int rowEnd = e.RowIndex + e.RowCount;
            for (int i = rowIndex; i < rowEnd; i++)
            {
                paramGrid.Rows[i].Cells["Index"].Value = i;
                if (i >= e.RowIndex && i < e.RowIndex + e.RowCount)
                {
                    paramGrid.Rows[i].Cells["LL"].Value = "";
                    paramGrid.Rows[i].Cells["Value"].Value = "";
                    paramGrid.Rows[i].Cells["UL"].Value = "";
                    if (parameter.EnableDataLogging.Count > i)
                        paramGrid.Rows[i].Cells["Data_Logging"].Value = parameter.EnableDataLogging[i];
                    else
                    {
                        bool dataLogging = (parameter.Type == RALNOZA.QTMInterface.IOType.Output);
                        paramGrid.Rows[i].Cells["Data_Logging"].Value = dataLogging;
                    }
                    paramGrid.Rows[i].Cells["Reporting_Enabled"].Value = false;
                }
            }
        }

        private void paramGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            paramGrid.Update();
        }

        /// <summary>
        /// For outputs, moving onto any cell whose column header is not "Value" opens it for
        /// editing at once. For inputs, the grid's normal click-to-edit behaviour is kept.
        /// </summary>
        private void paramGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (parameter.Type == RALNOZA.QTMInterface.IOType.Input)
                return;

            if (paramGrid.CurrentCell != null &&
                paramGrid.CurrentCell.OwningColumn.HeaderText != "Value")
                paramGrid.BeginEdit(true);
        }


        //only for input types
        public bool CreateDropDownCell()
        {
            try
            {
                HandleDisplayHints();
                return true;
            }
            catch (Exception err)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "CreateDropDownCell " + err.Message, TraceMessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns the constraint text before the first ';'. Split always yields at least one
        /// element, so index 0 exists even for an empty constraint.
        /// </summary>
        private String GetDefaultValue(ParameterCls tParam)
        {
            string[] temp = tParam.Constraints.Trim().Split(new char[] { ';' });
            return temp[0];
        }

        /// <summary>
        /// Checks the DisplayHint bits in a fixed order, and the first match decides the case.
        /// Example: 4098 (bits 2 and 4096) fails the "&amp; 3" and "&amp; 12288" tests, matches bit
        /// 2, and picks the "No;Yes" default. The default is used only when the constraints have
        /// fewer than two ';' parts; otherwise the first two constraint parts are shown. Reordering
        /// these branches changes which list a combined hint produces.
        /// </summary>
        void HandleDisplayHints()
        {
            string[] constraintsParts = parameter.Constraints.Trim().Split(new char[] { ';' });

            // If combination is treated as an bit mask then treat it as a normal parameter.
            if ((parameter.DisplayHint & 3) == 3)
            {
                // With both bits 1 and 2 set, no drop-down is built and the Value column stays a
                // text column.
                return;
            }
            else if ((parameter.DisplayHint & 12288) == 12288)
            {
                ApplyDisplayHint(GetConstraints(constraintsParts, "False;True"), parameter.IsNullable, true, parameter.DataType);
            }
            else if ((parameter.DisplayHint & 2) == 2)
            {
                string defaultConstraint = "False;True";
                if ((parameter.DisplayHint & 4096) == 4096)
                    defaultConstraint = "No;Yes";
                else if ((parameter.DisplayHint & 8192) == 8192)
                    defaultConstraint = "Off;On";
                else if ((parameter.DisplayHint & 256) == 256)
                    defaultConstraint = "No;Yes";

                ApplyDisplayHint(GetConstraints(constraintsParts, defaultConstraint), parameter.IsNullable, true, parameter.DataType);
            }
            else if ((parameter.DisplayHint & 1) == 1)
            {
                return;
            }
            else if ((parameter.DisplayHint & 4) == 4)
            {
                return;
            }
            else if ((parameter.DisplayHint & 4096) == 4096)
            {
                ApplyDisplayHint(GetConstraints(constraintsParts, "No;Yes"), parameter.IsNullable, true, parameter.DataType);
            }
            else if ((parameter.DisplayHint & 8192) == 8192)
            {
                ApplyDisplayHint(GetConstraints(constraintsParts, "Off;On"), parameter.IsNullable, true, parameter.DataType);
            }
            else if ((parameter.DisplayHint & 256) == 256)
            {
                // Bit 256 alone lists the raw constraint parts as plain text items (enumType
                // false), with no name/value pairing.
                ApplyDisplayHint(parameter.Constraints.Trim(), parameter.IsNullable, false, parameter.DataType);
            }
            else if ((parameter.DisplayHint & 8) == 8)
            {
                ApplyDisplayHint(parameter.Constraints.Trim(), parameter.IsNullable, true, parameter.DataType);
            }
            else
            {
                // With no matching hint bit, only Boolean parameters get a False/True list,
                // through ApplyDataTypeDisplayHint.
                ApplyDataTypeDisplayHint("False;True", parameter.DataType, parameter.IsNullable);
            }
        }

        /// <summary>
        /// Only DataType.Boolean produces a drop-down; every other type leaves the column
        /// unchanged. Exceptions are swallowed silently.
        /// </summary>
        void ApplyDataTypeDisplayHint(string constraints, DataType dType, bool isNullable)
        {
            try
            {
                switch (dType)
                {
                    case DataType.Boolean:
                        ApplyDisplayHint(constraints, isNullable, false, dType);
                        break;

                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For nullable parameters, the trailing ';' makes the split in ShowDropDown yield an extra
        /// empty entry, so the list offers a blank choice. Example: "False;True" becomes
        /// "False;True;", which gives "False", "True" and "".
        /// </summary>
        void ApplyDisplayHint(string constraints, bool isNullable, bool enumType, DataType dType)
        {
            try
            {
                if (isNullable)
                    ShowDropDown(constraints.Trim() + ";", enumType, dType);
                else
                    ShowDropDown(constraints.Trim(), enumType, dType);
            }
            catch (Exception err)
            {
                TraceMessage.Write(err.Source, "ApplyDisplayHint " + err.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Keeps only the first two constraint parts, trimmed. Example: "Low;High;Mid" gives
        /// "Low;High", while a single part such as "Low" falls back to the default.
        /// </summary>
        string GetConstraints(string[] hints, string defaultConstraints)
        {
            if (hints.Length > 1)
            {
                return hints[0].Trim() + ";" + hints[1].Trim();
            }

            return defaultConstraints;
        }

        /// <summary>
        /// Builds display/value pairs, saves each row's current value in a form the new list can
        /// show, and replaces the text Value column with a combo box at the same position and name.
        /// It then restores the saved values by row index. Failures are traced and swallowed.
        /// </summary>
        void ShowDropDown(string constraints, bool enumType, DataType dType)
        {
            try
            {
                string[] constraintParts = constraints.Trim().Split(new char[] { ';' });
                if (constraintParts.Length > 0)
                {
                    List<KeyValuePair<string, string>> itemPair = new List<KeyValuePair<string, string>>();
                    ArrayList nameList = new ArrayList();
                    ArrayList valueList = new ArrayList();
                    if (enumType == true)
                    {
                        // For enum lists, the names and values come from
                        // TTDParamView.CreateNameValueList. When QTMUtility reports that every
                        // constraint has two parts, the shown text is the value and the name
                        // separated by two spaces, while the stored value is the value alone.
                        if (TTDParamView.CreateNameValueList(constraints, out nameList, out valueList))
                        {
                            bool bIsAllConsHasTwoParts = QTMUtility.IsAllConstraintsHaveTwoParts(constraints);
                            for (int i1 = 0; i1 < nameList.Count; i1++)
                            {
                                string displayMember = bIsAllConsHasTwoParts ? String.Format("{0}  {1}", valueList[i1].ToString(), nameList[i1].ToString()) : nameList[i1].ToString();
                                string valueMember = valueList[i1].ToString();
                                itemPair.Add(new KeyValuePair<string, string>(displayMember, valueMember));
                            }
                        }
                    }
                    else
                    {
                        for (int i1 = 0; i1 < constraintParts.Length; i1++)
                        {
                            itemPair.Add(new KeyValuePair<string, string>(constraintParts[i1].Trim(), constraintParts[i1].Trim()));
                        }
                    }

                    // A Boolean list with more than two items drops the third item and appends an
                    // empty pair. Example: four items a, b, c, d become a, b, d and "".
                    if (dType == DataType.Boolean)
                    {
                        if (itemPair.Count > 2)
                        {
                            itemPair.Remove(itemPair[2]);
                            itemPair.Add(new KeyValuePair<string, string>("", ""));
                        }
                    }

                    //Preserve the current values so they can be restored after the column is replaced
                    ArrayList prevVals = new ArrayList();
                    foreach (DataGridViewRow rowTemp in paramGrid.Rows)
                    {
                        DataGridViewCell cellValue = rowTemp.Cells["Value"];

                        int valueInt = 0;
                        // Enum cells are matched against either the value or the name of each
                        // entry and stored as the entry's integer value. A cell that matches
                        // neither is stored as 0. The cast requires CreateNameValueList to return
                        // boxed ints.
                        if (enumType)
                        {
                            string vv = cellValue.Value != null ? cellValue.Value.ToString() : String.Empty;
                            for (int i1 = 0; i1 < valueList.Count; i1++)
                            {
                                if (vv == valueList[i1].ToString())
                                {
                                    valueInt = (int)valueList[i1];
                                    break;
                                }
                                else if (vv == nameList[i1].ToString())
                                {
                                    valueInt = (int)valueList[i1];
                                    break;
                                }
                            }
                            prevVals.Add(valueInt);
                        }
                        else if (dType == DataType.Boolean)
                        {
                            string val = (cellValue.Value != null ? cellValue.Value.ToString() : String.Empty);
                            bool isBool = false;
                            // Normalises Boolean text to the exact "True"/"False" items in the
                            // list, so "true" becomes "True"; text that is not Boolean becomes ""
                            // (the blank item).
                            if (Boolean.TryParse(val, out isBool))
                                val = isBool.ToString();
                            else
                                val = "";
                            prevVals.Add(val);
                        }
                        else
                        {
                            prevVals.Add(cellValue.Value != null ? cellValue.Value.ToString() : String.Empty);
                        }
                    }

                    DataGridViewColumn colValueCombo = paramGrid.Columns["Value"];
                    // The swap happens only once. When Value is already a combo box column, only
                    // the saved values are written back.
                    if (!(paramGrid.Columns["Value"] is DataGridViewComboBoxColumn))
                    {
                        colValueCombo = new DataGridViewComboBoxColumn();
                        int insertAt = paramGrid.Columns["Value"].Index;
                        colValueCombo.Name = paramGrid.Columns["Value"].Name;
                        (colValueCombo as DataGridViewComboBoxColumn).DataSource = itemPair;
                        (colValueCombo as DataGridViewComboBoxColumn).DisplayMember = "Key";
                        (colValueCombo as DataGridViewComboBoxColumn).ValueMember = "Value";
                        // The combo box is inserted before the old column and the old one, now at
                        // insertAt + 1, is removed, so the column order and the name "Value" stay
                        // the same.
                        paramGrid.Columns.Insert(insertAt, colValueCombo);
                        paramGrid.Columns.RemoveAt(insertAt + 1);
                    }

                    // prevVals was filled in the same row order, so index i1 matches row i1.
                    for (int i1 = 0; i1 < paramGrid.Rows.Count; i1++)
                    {
                        DataGridViewRow rowTemp = paramGrid.Rows[i1];
                        rowTemp.Cells["Value"].Value = prevVals[i1].ToString();
                    }
                }
            }
            catch (Exception err)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "ShowDropDown " + err.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// A null test type counts as not matching.
        /// </summary>
        private bool IsDotNetTest()
        {
            return testType != null && testType.EndsWith("DotNetTest");
        }

        /// <summary>
        /// Validates every non-null cell against its column header, marking failures yellow and
        /// passing cells white. Failed Value cells of output parameters are not marked. Any marked
        /// cell makes isValid true and keeps the dialog open. Otherwise the rows are joined into
        /// the result strings and flag lists and the dialog closes with OK.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool isValid = false;
                foreach (DataGridViewRow row in paramGrid.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.Value == null)
                        {
                            continue;
                        }
                        string headerText = cell.OwningColumn.HeaderText;
                        if (!TTDParamView.ValidateParameter(cell.Value.ToString(), headerText, parameter.DataType, parameter.IsNullable))
                        {
                            // ignore the empty value cell for the report parameter.
                            if(!(parameter.IsOutput && headerText == "Value"))
                            {
                                cell.Style.BackColor = Color.Yellow;
                                isValid = true;
                            }
                        }
                        else
                            cell.Style.BackColor = Color.White;
                    }
                }

                if (isValid)
                    return;

                // Only the flag lists are cleared here; the three strings are built by appending
                // to their current contents.
                enableDataLogging.Clear();
                enableCharting.Clear();

                for (int i = 0; i < paramGrid.Rows.Count - 1; i++)
                {
                    DataGridViewRow tempRow = paramGrid.Rows[i];

                    // Values that contain a comma are wrapped in _"_ markers so the joined string
                    // can still be split per element. Example: rows "1", "a,b" and "3" give
                    // 1,_"_a,b_"_,3.
                    if (tempRow.Cells["Value"].Value.ToString().Contains(","))
                    {
                        stringValue += "_\"_" + tempRow.Cells["Value"].Value.ToString() + "_\"_" + ",";
                    }
                    else
                    {
                        stringValue += tempRow.Cells["Value"].Value.ToString() + ",";
                    }
                    stringLL += tempRow.Cells["LL"].Value.ToString().Trim() + ",";
                    stringUL += tempRow.Cells["UL"].Value.ToString().Trim() + ",";
                    enableDataLogging.Add(Convert.ToBoolean(tempRow.Cells["Data_Logging"].Value.ToString()));
                    enableCharting.Add(Convert.ToBoolean(tempRow.Cells["Reporting_Enabled"].Value.ToString()));
                }
                // Deal with last row separately
                DataGridViewRow tempRow1 = paramGrid.Rows[paramGrid.Rows.Count - 1];
                if (tempRow1.Cells["Value"].Value.ToString().Contains(","))
                {
                    stringValue += "_\"_" + tempRow1.Cells["Value"].Value.ToString() + "_\"_";
                }
                else
                {
                    stringValue += tempRow1.Cells["Value"].Value.ToString();
                }
                stringLL += tempRow1.Cells["LL"].Value.ToString().Trim();
                stringUL += tempRow1.Cells["UL"].Value.ToString().Trim();
                enableDataLogging.Add(Convert.ToBoolean(tempRow1.Cells["Data_Logging"].Value.ToString()));
                enableCharting.Add(Convert.ToBoolean(tempRow1.Cells["Reporting_Enabled"].Value.ToString()));
            }
            catch (Exception err)
            {
                TraceMessage.Write(ToString(), "Ok " + err.Message, TraceMessageType.Error);
            }
            // Runs after the catch as well, so an exception while joining is only traced and the
            // dialog still closes with OK.
            DialogResult = DialogResult.OK;
            Close();
            return;
        }

        /// <summary>
        /// btnCancel's DialogResult is set to Cancel in InitializeComponent, so closing here
        /// reports Cancel to ShowDialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        //Fix for #5389: Issue in Insert row feature in TSAR
        private void btnInsertRow_Click(object sender, EventArgs e)
        {
            // When exactly one row is selected, the new row goes before the current row; otherwise
            // it is appended at the end. Index is then the new row's position in both cases.
            int index = 0;
            try
            {
                if (paramGrid.SelectedRows.Count == 1)
                {
                    index = paramGrid.Rows.IndexOf(paramGrid.CurrentRow);
                    paramGrid.Rows.Insert(index, new DataGridViewRow());
                    paramGrid.CurrentCell = paramGrid.Rows[index].Cells[0];
                }
                else
                {
                    index = paramGrid.Rows.Add();
                }
            }
            catch(Exception err)
            {
                MessageBox.Show("ERROR: " + err.Message, "QSPR - Array Param Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (paramGrid.Rows.Count > index)
            {
                paramGrid.Rows[index].Cells["Data_Logging"].Value = false;
                paramGrid.Rows[index].Cells["Reporting_Enabled"].Value = false;
                // Insertion shifts every later row down by one, so the whole Index column is
                // renumbered, which also clears the selection.
                RefreshIndexNumbering(null);
                paramGrid.CurrentCell = paramGrid.Rows[index].Cells[0];
                if (parameter.IsInput)
                {
                    paramGrid.CurrentCell = paramGrid.Rows[index].Cells["Value"];
                    paramGrid.BeginEdit(true);
                }
                else
                {
                    // An output row copies every cell except Index from its neighbour: the row
                    // above, or the row below when inserted at position 0. Example: inserting at 2
                    // copies row 1, and inserting at 0 copies row 1.
                    if (paramGrid.Rows.Count > 1)
                    {
                        int rowIndex = index - 1;
                        if (index == 0)
                            rowIndex = index + 1;
                        for (int i = 0; i < paramGrid.Rows[index].Cells.Count; i++)
                        {
                            if (paramGrid.Rows[index].Cells[i].OwningColumn.HeaderText != "Index")
                                paramGrid.Rows[index].Cells[i].Value = paramGrid.Rows[rowIndex].Cells[i].Value;
                        }
                    }
                    paramGrid.CurrentCell = paramGrid.Rows[index].Cells["LL"];
                    paramGrid.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// Removes every selected row, then renumbers the remaining rows so that Index stays 0 to
        /// n-1.
        /// </summary>
        private void btnDeleteRow_Click(object sender, EventArgs e)
        {
            if (paramGrid.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in paramGrid.SelectedRows)
                {
                    paramGrid.Rows.Remove(row);
                }
                RefreshIndexNumbering(null);
            }
        }

        /// <summary>
        /// Row deletion is offered only when rows are selected and TestType ends with "DotNetTest".
        /// </summary>
        private void paramGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (paramGrid.SelectedRows.Count > 0 && IsDotNetTest())
                btnDeleteRow.Enabled = true;
            else
                btnDeleteRow.Enabled = false;
        }

        /// <summary>
        /// For input parameters, Return in a Value cell moves to the next row's Value cell and
        /// opens it for editing. On the last row of a dynamic array, it appends a new row first.
        /// </summary>
        private void paramGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && paramGrid.CurrentCell != null)
            {
                if (parameter.Type == RALNOZA.QTMInterface.IOType.Input && paramGrid.CurrentCell.OwningColumn.HeaderText == "Value")
                {
                    if (paramGrid.Rows.Count >= paramGrid.CurrentRow.Index + 1)
                    {
                        if (paramGrid.Rows.Count > paramGrid.CurrentRow.Index + 1)
                        {
                            DataGridViewRow row = paramGrid.Rows[paramGrid.CurrentRow.Index + 1];
                            paramGrid.CurrentCell = row.Cells["Value"];
                        }
                        else if (parameter.IsDynamicArray)
                        {
                            int rowIndex = paramGrid.Rows.Add();
                            paramGrid.CurrentCell = paramGrid.Rows[rowIndex].Cells["Value"];
                        }
                        paramGrid.BeginEdit(true);
                    }
                }
            }
        }


        /// <summary>
        /// With a row, renumbers just that row from its own index and deselects it; with null,
        /// renumbers every row's first column and clears the whole selection.
        /// </summary>
        private void RefreshIndexNumbering(DataGridViewRow row)
        {
            if (row != null)
            {
                row.Cells[0].Value = row.Index;
                row.Selected = false;
            }
            else
            {
                for (int i = 0; i < paramGrid.Rows.Count; i++)
                {
                    paramGrid.Rows[i].Cells[0].Value = i;
                }
                paramGrid.ClearSelection();
            }
        }
    }

}
