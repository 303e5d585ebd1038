/*
 * Immutable event data naming a column operation, its first column and how many columns it covers;
 * the parameterless constructor gives Operation.None with index and span zero.
 */
using System;

namespace Evnezo.CustomControls.Spreadsheet
{
    public class ColumnOperatedEventArgs : EventArgs
    {
        public ColumnOperatedEventArgs()
            : this(Operation.None, 0, 0)
        {

        }

        public ColumnOperatedEventArgs(Operation operation, int columnIndex, int columnSpan)
        {
            this.Operation = operation;
            this.ColumnIndex = columnIndex;
            this.ColumnSpan = columnSpan;
        }

        public Operation Operation { get; }

        public int ColumnIndex { get; }

        public int ColumnSpan { get; }
    }
}
