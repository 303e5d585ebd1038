/*
 * Undoable insertion of ColumnSpan empty columns at ColumnIndex.
 */
using System;
using System.Collections.Generic;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal class InsertColumnCommand : IUndoRedoCommand
    {
        private readonly ServiceProvider serviceProvider;
        private readonly Action<IUndoRedoCommand> storeCommand;

        public InsertColumnCommand(ServiceProvider provider, Action<IUndoRedoCommand> action)
        {
            this.serviceProvider = provider;
            this.storeCommand = action;
        }

        public int ColumnIndex { get; set; }

        public int ColumnSpan { get; set; }

        public bool IsInserted { get; set; }

        public bool CanRaise { get; set; }

        public void Execute()
        {
            // Null values make the provider fill the new cells with empty strings; when CanRaise
            // is set, IsInserted picks Insert or Duplicate as the reported operation.
            List<string> columnValues = null;
            this.serviceProvider.InsertColumn(columnValues, this.ColumnIndex, this.ColumnSpan, this.IsInserted, this.CanRaise);
            this.storeCommand(this);
        }

        public void UndoExecute()
        {
            // Undo removes the same span without raising ColumnOperated.
            this.serviceProvider.DeleteColumn(this.ColumnIndex, this.ColumnSpan);
        }
    }
}
