/*
 * Internal command contract pairing an action with its undo.
 */
using System.Windows.Controls;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal interface IUndoRedoCommand
    {
        void Execute();

        void UndoExecute();
    }
}
