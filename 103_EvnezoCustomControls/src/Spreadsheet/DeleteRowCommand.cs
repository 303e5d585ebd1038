/*
 * Undoable removal of the row at RowIndex.
 */
using System;
using System.Data;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal class DeleteRowCommand : IUndoRedoCommand
    {
        private readonly ServiceProvider serviceProvider;
        private readonly Action<IUndoRedoCommand> storeCommand;
        private DataRow originalRow;

        public DeleteRowCommand(ServiceProvider provider, Action<IUndoRedoCommand> action)
        {
            this.serviceProvider = provider;
            this.storeCommand = action;
        }

        public int RowIndex { get; set; }

        public void Execute()
        {
            // The provider returns a detached copy of the row's values, kept so undo can put them
            // back at the same index.
            this.originalRow = this.serviceProvider.DeleteRow(this.RowIndex);
            this.storeCommand(this);
        }

        public void UndoExecute()
        {
            // InsertRow copies the saved values into a fresh row rather than inserting the copy
            // itself.
            this.serviceProvider.InsertRow(this.RowIndex, this.originalRow);
        }
    }
}
