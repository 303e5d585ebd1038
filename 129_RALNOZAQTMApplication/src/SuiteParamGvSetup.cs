/*
 * Edits a list of SuiteParamGV mappings in a four-column grid of type, test name, parameter name
 * and global variable name. The constructor loads one row per mapping, and the SuiteParamGvs
 * property builds a fresh list from the remaining rows each time it is read. Every added row gets
 * default cell values, so later ToString calls never meet a null cell. OK and Cancel set
 * DialogResult and the form has no control box, so the caller uses that result to decide whether
 * to read the list.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QsprMiscShared.Config;

#endregion

namespace RALNOZA.QTMApplication
{
    public class SuiteParamGvSetup : Form
    {
        private IContainer components;
        private DataGridView dataGridView1;
        private Button buttonCancel;
        private Button buttonOk;
        private Button btnAddItem;
        private DataGridViewComboBoxColumn ColumnType;
        private DataGridViewTextBoxColumn ColumnTestName;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnGVName;
        private Button btnDeleteItem;

        public SuiteParamGvSetup(List<SuiteParamGV> suiteParamGvs)
        {
            InitializeComponent();
            foreach (var spgv in suiteParamGvs)
            {
                // Rows.Add raises RowsAdded, so the default values are written first and then
                // replaced by the mapping's values.
                var i = dataGridView1.Rows.Add();
                dataGridView1.Rows[i].Cells[0].Value = spgv.Type.ToString();
                dataGridView1.Rows[i].Cells[1].Value = spgv.TestName;
                dataGridView1.Rows[i].Cells[2].Value = spgv.ParameterName;
                dataGridView1.Rows[i].Cells[3].Value = spgv.GlobalVariableName;
            }
            // An empty list still gets one default row, so the grid never opens blank.
            if (dataGridView1.Rows.Count == 0)
                dataGridView1.Rows.Add();

        }

        /// <summary>
        /// Any type text other than OutputParam maps to LoopCondition. If every row was deleted,
        /// this returns an empty list.
        /// </summary>
        public List<SuiteParamGV> SuiteParamGvs
        {
            get
            {
                var spgvs = new List<SuiteParamGV>();
                foreach (DataGridViewRow dataGridViewRow in dataGridView1.Rows)
                {
                    var spgv = new SuiteParamGV();
                    spgv.Type = SuiteValueType.LoopCondition;
                    if (dataGridViewRow.Cells[0].Value.ToString() == "OutputParam")
                        spgv.Type = SuiteValueType.OutputParam;
                    spgv.TestName = dataGridViewRow.Cells[1].Value.ToString();
                    spgv.ParameterName = dataGridViewRow.Cells[2].Value.ToString();
                    spgv.GlobalVariableName = dataGridViewRow.Cells[3].Value.ToString();
                    spgvs.Add(spgv);
                }
                return spgvs;
            }
        }

        /// <summary>
        /// Fills each new row, whether the constructor or the Add item button added it.
        /// AllowUserToAddRows is off, so there is no placeholder row with null cells.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            dataGridView1.Rows[e.RowIndex].Cells[0].Value = "OutputParam";
            dataGridView1.Rows[e.RowIndex].Cells[1].Value = "ANY";
            dataGridView1.Rows[e.RowIndex].Cells[2].Value = "";
            dataGridView1.Rows[e.RowIndex].Cells[3].Value = "";

        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            {
                dataGridView1.Rows.Add();
            }
        }

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            // Only whole selected rows are removed, so a lone selected cell deletes nothing.
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                dataGridView1.Rows.Remove(row);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            buttonCancel = new Button();
            buttonOk = new Button();
            btnAddItem = new Button();
            ColumnType = new DataGridViewComboBoxColumn();
            ColumnTestName = new DataGridViewTextBoxColumn();
            ColumnName = new DataGridViewTextBoxColumn();
            ColumnGVName = new DataGridViewTextBoxColumn();
            btnDeleteItem = new Button();
            ((ISupportInitialize)(dataGridView1)).BeginInit();
            SuspendLayout();
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColumnType, ColumnTestName, ColumnName, ColumnGVName });
            dataGridView1.Location = new Point(12, 12);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(551, 153);
            dataGridView1.TabIndex = 0;
            dataGridView1.RowsAdded += new DataGridViewRowsAddedEventHandler(dataGridView1_RowsAdded);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(488, 180);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "&Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(407, 180);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 23);
            buttonOk.TabIndex = 2;
            buttonOk.Text = "&OK";
            buttonOk.UseVisualStyleBackColor = true;
            btnAddItem.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAddItem.Location = new Point(13, 180);
            btnAddItem.Name = "btnAddItem";
            btnAddItem.Size = new Size(75, 23);
            btnAddItem.TabIndex = 3;
            btnAddItem.Text = "&Add item";
            btnAddItem.UseVisualStyleBackColor = true;
            btnAddItem.Click += new EventHandler(btnAddItem_Click);
            ColumnType.HeaderText = "Type";
            ColumnType.Items.AddRange(new object[] { "LoopCondition", "OutputParam" });
            ColumnType.Name = "ColumnType";
            ColumnType.Resizable = DataGridViewTriState.True;
            ColumnType.SortMode = DataGridViewColumnSortMode.Automatic;
            ColumnType.ToolTipText = "The type of SUITE data to save";
            ColumnTestName.HeaderText = "TestName";
            ColumnTestName.Name = "ColumnTestName";
            ColumnTestName.Resizable = DataGridViewTriState.True;
            ColumnTestName.ToolTipText = "Optional: Name of the SUITE test whose data will be saved to a global, if blank any test with matching data will be saved to a global";
            ColumnName.HeaderText = "Name";
            ColumnName.Name = "ColumnName";
            ColumnName.ToolTipText = "Required: The name of the loop condition or output parameter to save to a global";
            ColumnGVName.HeaderText = "GlobalVariable";
            ColumnGVName.Name = "ColumnGVName";
            ColumnGVName.ToolTipText = "Required: The name of the Global Variable used to store the data's value";
            btnDeleteItem.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDeleteItem.Location = new Point(94, 180);
            btnDeleteItem.Name = "btnDeleteItem";
            btnDeleteItem.Size = new Size(75, 23);
            btnDeleteItem.TabIndex = 4;
            btnDeleteItem.Text = "&Delete item";
            btnDeleteItem.UseVisualStyleBackColor = true;
            btnDeleteItem.Click += new EventHandler(btnDeleteItem_Click);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(575, 215);
            ControlBox = false;
            Controls.Add(btnDeleteItem);
            Controls.Add(btnAddItem);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            Controls.Add(dataGridView1);
            MinimumSize = new Size(420, 207);
            Name = "SuiteParamGvSetup";
            Text = "Select Suite Data to Save to Global variables";
            ((ISupportInitialize)(dataGridView1)).EndInit();
            ResumeLayout(false);
        }
    }
}
