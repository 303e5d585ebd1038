/*
 * Undoable insertion of a blank row at RowIndex.
 */
using System;
using System.Data;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal class InsertRowCommand : IUndoRedoCommand
    {
        private readonly ServiceProvider serviceProvider;
        private readonly Action<IUndoRedoCommand> storeCommand;

        public InsertRowCommand(ServiceProvider provider, Action<IUndoRedoCommand> action)
        {
            this.serviceProvider = provider;
            this.storeCommand = action;
        }

        public int RowIndex { get; set; }

        public void Execute()
        {
            // A null row makes the provider insert an empty row from NewRow instead of copying
            // values.
            DataRow row = null;
            this.serviceProvider.InsertRow(this.RowIndex, row);
            this.storeCommand(this);
        }

        public void UndoExecute()
        {
            // Undo removes the row at the same index; neither step raises an event.
            this.serviceProvider.DeleteRow(this.RowIndex);
        }
    }
}
