using System;
using System.Collections.Generic;

namespace Evnezo.CustomControls.Spreadsheet
{
    /// <summary>
    /// Two stacks of commands; StoreCommand and Redo push onto the undo stack.
    /// </summary>
    internal class UndoRedoManager
    {
        private readonly Stack<IUndoRedoCommand> undocommands;
        private readonly Stack<IUndoRedoCommand> redocommands;
        
        public event EventHandler CanUndoRedoChanged;

        public UndoRedoManager()
        {
            this.undocommands = new Stack<IUndoRedoCommand>();
            this.redocommands = new Stack<IUndoRedoCommand>();
        }
        
        /// <summary>
        /// Called from each command's Execute, so a redone command re-enters the undo stack through
        /// this call too.
        /// </summary>
        public void StoreCommand(IUndoRedoCommand command)
        {
            // The redo stack is not cleared here.
            this.undocommands.Push(command);

            this.CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Undo()
        {
            // Undo on an empty stack does nothing.
            if (this.undocommands.Count > 0)
            {
                // The undone command is pushed onto the redo stack and CanUndoRedoChanged is
                // raised.
                IUndoRedoCommand command = this.undocommands.Pop();
                command.UndoExecute();
                this.redocommands.Push(command);

                this.CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Redo()
        {
            if (this.redocommands.Count > 0)
            {
                IUndoRedoCommand command = this.redocommands.Pop();
                // Execute calls StoreCommand itself, so the command is pushed on the next
                // line only when it is not already on top of the undo stack.
                command.Execute();
                if (this.undocommands.Count == 0 || !ReferenceEquals(this.undocommands.Peek(), command))
                    this.undocommands.Push(command);

                this.CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsUndoPossible()
        {
            return (this.undocommands.Count > 0);
        }

        public bool IsRedoPossible()
        {
            return (this.redocommands.Count > 0);
        }
    }
}
