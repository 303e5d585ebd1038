/*
 * Immutable event data for a cell edit: the cell's Guid, its row and column index, and the text
 * before and after. The parameterless constructor gives empty strings and zero indices.
 */
using System;

namespace Evnezo.CustomControls.Spreadsheet
{
    public class CellContentChangedEventArgs : EventArgs
    {
        public CellContentChangedEventArgs()
            : this(string.Empty, 0, 0, string.Empty, string.Empty)
        {

        }

        public CellContentChangedEventArgs(string guid, int rowIndex, int columnIndex, string oldValue, string newValue)
        {
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
            this.OldValue = oldValue;
            this.NewValue = newValue;
            this.Guid = guid;
        }

        public string Guid { get; }

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        public string OldValue { get; }

        public string NewValue { get; }
    }
}
