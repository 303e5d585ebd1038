/*
 * Undoable write of Value into one cell, remembering the text it replaced.
 */
using System;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal class SetCellContentsCommand : IUndoRedoCommand
    {
        private readonly ServiceProvider serviceProvider;
        private readonly Action<IUndoRedoCommand> storeCommand;
        private string originalValue;

        public SetCellContentsCommand(ServiceProvider provider, Action<IUndoRedoCommand> action)
        {
            this.serviceProvider = provider;
            this.storeCommand = action;
        }

        public string Guid { get; set; }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public string Value { get; set; }

        public bool CanRaise { get; set; }

        public bool IsSuccessful { get; private set; }
        
        public void Execute()
        {
            // IsSuccessful is false when the indices were rejected or the text was unchanged; the
            // command is stored either way.
            this.IsSuccessful = this.serviceProvider.SetCellContents(this.Guid, this.RowIndex, this.ColumnIndex, this.Value, out this.originalValue , this.CanRaise);
            this.storeCommand(this);
        }

        public void UndoExecute()
        {
            // The value argument is read before the out assignment, so Execute's saved text is
            // written back with events off; the field then holds the text undo replaced, ready for
            // the next Execute.
            this.serviceProvider.SetCellContents(this.Guid, this.RowIndex, this.ColumnIndex, this.originalValue, out this.originalValue, false);
        }
    }
}
