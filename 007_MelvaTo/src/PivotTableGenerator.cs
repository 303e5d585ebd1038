/*
 * Turns a flat DataTable into a cross-tab. Each distinct combination of the row grouping fields
 * becomes an output row, each distinct combination of the column grouping fields becomes an output
 * column, and each cell holds the value field from the matching source rows. RowGroupingFields,
 * ColumnGroupingFields and ValueField are set first, and Pivot writes its result to
 * PivotedDataTable. To match cells, Pivot adds temporary string key columns, looks rows up with
 * Select and strips those columns in its finally block. A MultipleValuesOccured handler, if
 * attached, resolves cells with several matches. A given BackgroundWorker is polled for
 * cancellation and sent progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;

namespace MelvaTo
{
    public class PivotTableGenerator
    {
        /// <summary>
        /// Entries must match source column names. Pivot uses them for the distinct row
        /// combinations, the sort order and the row key. An empty list ends in an exception.
        /// </summary>
        protected List<string> rowGroupingFields = new List<string>();
        protected List<string> columnGroupingFields = new List<string>();

        private DataTable sourceDataTable;
        private DataTable pivotedDataTable;
        private string valueField = "";
        private int rowGroupingColumnStartIndex = -1;
        private int rowGroupingColumnEndIndex = -1;

        public List<string> RowGroupingFields
        {
            get { return rowGroupingFields; }
            set
            {
                rowGroupingFields = value;
            }
        }

        public List<string> ColumnGroupingFields
        {
            get { return columnGroupingFields; }
            set
            {
                columnGroupingFields = value;
            }
        }

        public string ValueField
        {
            get { return valueField; }
            set
            {
                valueField = value;
            }
        }

        public DataTable SourceDataTable
        {
            get { return sourceDataTable; }

        }

        public DataTable PivotedDataTable
        {
            get { return pivotedDataTable; }
            set
            {
                pivotedDataTable = value;
            }
        }

        /// <summary>
        /// After Pivot these hold the ordinals of the first and last generated pivot columns in the
        /// finished table. They are set in the finally block and keep their earlier values when no
        /// pivot column was created.
        /// </summary>
        public int RowGroupingColumnStartIndex
        {
            get { return rowGroupingColumnStartIndex; }
            protected set { rowGroupingColumnStartIndex = value; }
        }

        public int RowGroupingColumnEndIndex
        {
            get { return rowGroupingColumnEndIndex; }
            protected set { rowGroupingColumnEndIndex = value; }
        }

        /// <summary>
        /// Raised for each output cell that matches more than one source row. The handler gets
        /// those rows and the value field name, and whatever it leaves in Result is written into
        /// the cell.
        /// </summary>
        public event MultipleValuesOccuredEventHandler MultipleValuesOccured;

        public PivotTableGenerator()
        {
        }

        /// <summary>
        /// Runs the pivot with no progress reporting and no cancellation.
        /// </summary>
        public void Pivot(DataTable dataTable)
        {
            Pivot(dataTable, null, null);
        }

        public void Pivot(DataTable dataTable, BackgroundWorker backgroundWorker, DoWorkEventArgs e)
        {
            // Replaced up front so that the finally block can inspect its columns even when an
            // early step throws.
            pivotedDataTable = new DataTable();
            DataColumn rowKeyColumn = null;
            DataColumn columnKeyColumn = null;
            DataColumn pivotedRowKeyColumn = null;
            string starthighlightColumn = string.Empty;
            string endhighlightColumn = string.Empty;

            try
            {
                // Cancellation is signalled by throwing, so the finally block still removes the
                // temporary columns. At this stage progress is reported as 0 with a stage message.
                if (backgroundWorker != null)
                {
                    if (backgroundWorker.WorkerSupportsCancellation && backgroundWorker.CancellationPending)
                    {
                        throw new Exception("User cancelled the operation.");
                    }

                    if (backgroundWorker.WorkerReportsProgress)
                    {
                        backgroundWorker.ReportProgress(0, "Calculating Rows based on grouping criteria ....");
                    }
                }

                // Distinct combinations of the row grouping fields become the output rows. For
                // example, source rows (A=x,B=1), (A=x,B=1) and (A=y,B=2) give two rows.
                DataTable rowDistinctDataTable = dataTable.DefaultView.ToTable(true, rowGroupingFields.ToArray());
                StringBuilder rowSortFieldsStringBuilder = new StringBuilder();
                string rowSortFieldsSeperator = ",";

                StringBuilder rowKeyExpressionStringBuilder = new StringBuilder();
                string rowKeyColumnSeperator = " + '\t' + ";

                foreach (string groupingField in rowGroupingFields)
                {
                    // Names are bracketed so that fields with spaces or special characters still
                    // work in the sort string.
                    rowSortFieldsStringBuilder.Append("[");
                    rowSortFieldsStringBuilder.Append(groupingField);
                    rowSortFieldsStringBuilder.Append("]");
                    rowSortFieldsStringBuilder.Append(rowSortFieldsSeperator);

                    // ISNULL keeps one null field from making the whole concatenated key null.
                    // A=null, B="x" gives an empty first part followed by "x".
                    rowKeyExpressionStringBuilder.Append("ISNULL(CONVERT([");
                    rowKeyExpressionStringBuilder.Append(groupingField);
                    rowKeyExpressionStringBuilder.Append("], 'System.String'),'')");
                    rowKeyExpressionStringBuilder.Append(rowKeyColumnSeperator);
                }

                // Both loops leave one trailing separator, which is cut here. With no grouping
                // fields the builders are empty and there is nothing to cut.
                rowSortFieldsStringBuilder.Remove(rowSortFieldsStringBuilder.Length - rowSortFieldsSeperator.Length, rowSortFieldsSeperator.Length);
                rowKeyExpressionStringBuilder.Remove(rowKeyExpressionStringBuilder.Length - rowKeyColumnSeperator.Length, rowKeyColumnSeperator.Length);

                // Materialising the sorted view fixes the physical row order, and output rows are
                // filled and returned in that order.
                rowDistinctDataTable.DefaultView.Sort = rowSortFieldsStringBuilder.ToString() + " ASC";
                rowDistinctDataTable = rowDistinctDataTable.DefaultView.ToTable();

                string rowKeyExpression = rowKeyExpressionStringBuilder.ToString();

                // This temporary key column is added to the source. For A="x" and B=5 it evaluates
                // to x, a tab, then 5, so each source row carries the same string as its output
                // row.
                rowKeyColumn = new DataColumn("CorrelatorRowKeyColumn", typeof(string));
                rowKeyColumn.Expression = rowKeyExpression;
                dataTable.Columns.Add(rowKeyColumn);

                // The output starts as a copy of the distinct row combinations. It gets the same
                // key expression, computed from its own grouping columns, so its keys compare
                // equal to those on the source.
                pivotedDataTable = rowDistinctDataTable.Copy();
                pivotedRowKeyColumn = new DataColumn("CorrelatorRowKeyColumn", typeof(string));
                pivotedRowKeyColumn.Expression = rowKeyExpression;
                pivotedDataTable.DefaultView.Sort = rowSortFieldsStringBuilder.ToString() + " ASC";
                pivotedDataTable.Columns.Add(pivotedRowKeyColumn);

                if (backgroundWorker != null)
                {
                    if (backgroundWorker.WorkerSupportsCancellation && backgroundWorker.CancellationPending)
                    {
                        throw new Exception("User cancelled the operation.");
                    }

                    if (backgroundWorker.WorkerReportsProgress)
                    {
                        backgroundWorker.ReportProgress(0, "Calculating Columns based on grouping criteria ....");
                    }
                }

                // Each distinct combination of the column grouping fields becomes one output
                // column. Unlike the row sort fields, these names are not bracketed.
                DataTable columnDistinctDataTable = dataTable.DefaultView.ToTable(true, columnGroupingFields.ToArray());
                StringBuilder columnSortFieldsStringBuilder = new StringBuilder();
                foreach (string groupingField in columnGroupingFields)
                {
                    columnSortFieldsStringBuilder.Append(groupingField);
                    columnSortFieldsStringBuilder.Append(",");
                }

                columnSortFieldsStringBuilder.Remove(columnSortFieldsStringBuilder.Length - 1, 1);

                columnDistinctDataTable.DefaultView.Sort = columnSortFieldsStringBuilder.ToString() + " ASC";
                columnDistinctDataTable = columnDistinctDataTable.DefaultView.ToTable();

                string columnKeyExpression = columnSortFieldsStringBuilder.ToString();
                // With fields Year and Site, the key expression becomes
                // "ISNULL(Year, '') + '_' + ISNULL(Site, '')". For
                // 2020 and "N" it yields "2020_N", which matches the pivot column name built
                // below.
                columnKeyExpression = "ISNULL(" + columnKeyExpression.Replace(",", ", '') + '_' + ISNULL(") + ", '')";

                columnKeyColumn = new DataColumn("CorrelatorColumnKeyColumn", typeof(string));
                columnKeyColumn.Expression = columnKeyExpression;
                dataTable.Columns.Add(columnKeyColumn);

                // Pivot columns take the value field's type. If the source has no such column,
                // they fall back to string.
                Type valueFieldDataType = typeof(string);

                if (dataTable.Columns.Contains(valueField))
                {
                    valueFieldDataType = dataTable.Columns[valueField].DataType;
                }

                int rowCount = 0;

                // Column names join each combination's values with underscores, in the order of
                // the column grouping fields, so 2020 and N give 2020_N. A null value gives an
                // empty part, which matches the ISNULL in the key expression.
                foreach (DataRow columnRow in columnDistinctDataTable.Rows)
                {
                    StringBuilder pivotColumnNameStringBuilder = new StringBuilder();

                    foreach (DataColumn groupingField in columnDistinctDataTable.Columns)
                    {
                        pivotColumnNameStringBuilder.Append(Convert.ToString(columnRow[groupingField]));
                        pivotColumnNameStringBuilder.Append("_");
                    }

                    pivotColumnNameStringBuilder.Remove(pivotColumnNameStringBuilder.Length - 1, 1);

                    DataColumn dataColumn = new DataColumn(pivotColumnNameStringBuilder.ToString(), valueFieldDataType);
                    dataColumn.AllowDBNull = true;
                    pivotedDataTable.Columns.Add(dataColumn);

                    // The first and last generated column names are kept so that their ordinals
                    // can be read after the temporary key column is removed.
                    if (rowCount == 0)
                    {
                        starthighlightColumn = dataColumn.ColumnName;
                    }

                    if (rowCount == columnDistinctDataTable.Rows.Count - 1)
                    {
                        endhighlightColumn = dataColumn.ColumnName;
                    }

                    rowCount++;
                }

                int rowCount1 = pivotedDataTable.Rows.Count;
                int i = 0;
                // Rows are visited in the sorted order fixed above. Every column that is neither a
                // row grouping column nor the key is filled by finding source rows with the same
                // row key and column key.
                foreach (DataRow pivotedRow in pivotedDataTable.Rows)
                {
                    string rowKey = Convert.ToString(pivotedRow[pivotedRowKeyColumn.ColumnName]);

                    foreach (DataColumn dataColumn in pivotedDataTable.Columns)
                    {
                        if (!rowGroupingFields.Contains(dataColumn.ColumnName) && dataColumn.ColumnName != pivotedRowKeyColumn.ColumnName)
                        {
                            // Single quotes are doubled to make valid Select literals, so O'Neil
                            // becomes O''Neil. Each cell runs its own Select over the source
                            // table.
                            string filterExpression = string.Format("CorrelatorRowKeyColumn = '{0}' AND CorrelatorColumnKeyColumn = '{1}'", rowKey.Replace("'", "''"), dataColumn.ColumnName.Replace("'", "''"));
                            DataRow[] dataRows = dataTable.Select(filterExpression);

                            // With no match the cell is left null, which AllowDBNull permits.
                            if (dataRows.Length > 0)
                            {
                                if (dataRows.Length == 1)
                                {
                                    pivotedRow[dataColumn] = dataRows[0][valueField];
                                }
                                else
                                {
                                    // With no handler attached, the values are joined with commas,
                                    // so 3 and 4 give "3,4". With a handler, the matching rows are
                                    // collected and passed to it instead.
                                    List<DataRow> multipleRows = new List<DataRow>();
                                    StringBuilder multipleValues = new StringBuilder();

                                    foreach (DataRow row in dataRows)
                                    {
                                        if (MultipleValuesOccured != null)
                                        {
                                            multipleRows.Add(row);
                                        }
                                        else
                                        {
                                            multipleValues.Append(Convert.ToString(row[valueField]));
                                            multipleValues.Append(",");
                                        }
                                    }

                                    if (MultipleValuesOccured != null)
                                    {
                                        MultipleValuesOccuredEventArgs args = new MultipleValuesOccuredEventArgs(multipleRows, valueField);
                                        MultipleValuesOccured(this, args);
                                        pivotedRow[dataColumn] = args.Result;
                                    }
                                    else
                                    {
                                        multipleValues.Remove(multipleValues.Length - 1, 1);
                                        pivotedRow[dataColumn] = multipleValues.ToString();
                                    }
                                }
                            }
                        }
                    }

                    // Progress is the share of output rows done, reported only on non-zero
                    // multiples of 10. With 3 rows the values are 33, 66 and 100, so only 100 is
                    // sent.
                    i++;

                    if (backgroundWorker != null)
                    {
                        if (backgroundWorker.WorkerSupportsCancellation && backgroundWorker.CancellationPending)
                        {
                            throw new Exception("User cancelled the operation.");
                        }

                        if (backgroundWorker.WorkerReportsProgress)
                        {
                            int progress = i * 100 / rowCount1;

                            if (progress > 0 && progress % 10 == 0)
                            {
                                backgroundWorker.ReportProgress(progress, "Calculating values of the Pivot Table ....");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block removes the temporary key columns whether or not the run
                // succeeded. This leaves the caller's source table and the returned pivot with
                // only their real columns.
                if (rowKeyColumn != null)
                {
                    if (dataTable.Columns.Contains(rowKeyColumn.ColumnName))
                    {
                        dataTable.Columns.Remove(rowKeyColumn);
                    }
                }
                if (columnKeyColumn != null)
                {
                    if (dataTable.Columns.Contains(columnKeyColumn.ColumnName))
                    {
                        dataTable.Columns.Remove(columnKeyColumn);
                    }
                }
                if (pivotedRowKeyColumn != null)
                {
                    if (pivotedDataTable.Columns.Contains(pivotedRowKeyColumn.ColumnName))
                    {
                        pivotedDataTable.Columns.Remove(pivotedRowKeyColumn);
                    }
                }

                // Ordinals are read only after the key column is gone. With row fields A and B,
                // the key sat at ordinal 2 and pivot columns began at 3, so after removal the
                // start is 2. If no pivot column exists, the name is empty and the check fails.
                if (pivotedDataTable.Columns.Contains(starthighlightColumn))
                {
                    this.RowGroupingColumnStartIndex = pivotedDataTable.Columns[starthighlightColumn].Ordinal;
                }

                if (pivotedDataTable.Columns.Contains(endhighlightColumn))
                {
                    this.RowGroupingColumnEndIndex = pivotedDataTable.Columns[endhighlightColumn].Ordinal;
                }
            }
        }

    }
}
