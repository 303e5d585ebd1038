/*
 * Undoable deletion of ColumnSpan columns starting at ColumnIndex.
 */
using System;
using System.Collections.Generic;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal class DeleteColumnCommand : IUndoRedoCommand
    {
        private readonly ServiceProvider serviceProvider;
        private readonly Action<IUndoRedoCommand> storeCommand;
        private List<string> originalColumnValues;

        public DeleteColumnCommand(ServiceProvider provider, Action<IUndoRedoCommand> action)
        {
            this.serviceProvider = provider;
            this.storeCommand = action;
        }

        public int ColumnIndex { get; set; }

        public int ColumnSpan { get; set; }

        public bool CanRaise { get; set; }

        public void Execute()
        {
            // The provider returns the removed values column by column, the layout InsertColumn
            // reads back on undo.
            this.originalColumnValues = this.serviceProvider.DeleteColumn(this.ColumnIndex, this.ColumnSpan, this.CanRaise);
            this.storeCommand(this);
        }

        public void UndoExecute()
        {
            // Undo inserts at the same index with events off, since InsertColumn's canRaise
            // defaults to false.
            this.serviceProvider.InsertColumn(this.originalColumnValues, this.ColumnIndex, this.ColumnSpan);
        }
    }
}
