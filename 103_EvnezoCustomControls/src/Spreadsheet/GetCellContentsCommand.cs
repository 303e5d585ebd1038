/*
 * Reads one cell's text into Value without changing the table, so UndoExecute has nothing to do.
 */
namespace Evnezo.CustomControls.Spreadsheet
{
    internal class GetCellContentsCommand : IUndoRedoCommand
    {
        private readonly ServiceProvider serviceProvider;

        public GetCellContentsCommand(ServiceProvider provider)
        {
            this.serviceProvider = provider;
        }

        public int RowIndex { get; set; }
        
        public int ColumnIndex { get; set; }

        public string Value { get; private set; }

        public void Execute()
        {
            // Value is null when an index is out of range or the cell holds no string.
            this.Value = this.serviceProvider.GetCellContents(this.RowIndex, this.ColumnIndex);
        }

        public void UndoExecute()
        {
        }
    }
}
