/*
 * Gives the spreadsheet one shared ServiceProvider and UndoRedoManager and hands out commands
 * bound to both. Each command property builds a fresh command on every read, wired to the provider
 * and to UndoRedoManager.StoreCommand, so undoable commands enter the undo history when they
 * execute. Provider events are re-raised with this container as the sender.
 */
using System;
using System.Data;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal class CommandContainer
    {
        private readonly ServiceProvider serviceProvider;

        public event EventHandler<CellContentChangedEventArgs> CellContentChanged;
        public event EventHandler<ColumnOperatedEventArgs> ColumnOperated;
        public event EventHandler DataTableChanged;

        public CommandContainer()
        {
            this.serviceProvider = new ServiceProvider();
            this.UndoRedoManager = new UndoRedoManager();

            this.serviceProvider.CellContentChanged += ServiceProvider_CellContentChanged;
            this.serviceProvider.ColumnOperated += ServiceProvider_ColumnOperated;
            this.serviceProvider.DataTableChanged += ServiceProvider_DataTableChanged;
        }

        public UndoRedoManager UndoRedoManager { get; }

        public bool IsDefaultColumnName
        {
            get { return this.serviceProvider.IsDefaultColumnName; }
            set { this.serviceProvider.IsDefaultColumnName = value; }
        }

        /// <summary>
        /// Assigning a table goes through the provider, which renames its columns when
        /// IsDefaultColumnName is set and raises DataTableChanged.
        /// </summary>
        public DataTable CurrentDataTable
        {
            get { return this.serviceProvider.CurrentDataTable; }
            set { this.serviceProvider.CurrentDataTable = value; }
        }

        /// <summary>
        /// A new instance per read: set RowIndex and call Execute on the same reference, because
        /// reading the property again yields a different command.
        /// </summary>
        public InsertRowCommand InsertRowCommand => new InsertRowCommand(this.serviceProvider, this.UndoRedoManager.StoreCommand);

        public DeleteRowCommand DeleteRowCommand => new DeleteRowCommand(this.serviceProvider, this.UndoRedoManager.StoreCommand);

        public InsertColumnCommand InsertColumnCommand => new InsertColumnCommand(this.serviceProvider, this.UndoRedoManager.StoreCommand);

        public DeleteColumnCommand DeleteColumnCommand => new DeleteColumnCommand(this.serviceProvider, this.UndoRedoManager.StoreCommand);

        /// <summary>
        /// Gets no store callback, so reads never enter the undo history.
        /// </summary>
        public GetCellContentsCommand GetCellContentsCommand => new GetCellContentsCommand(this.serviceProvider);

        public SetCellContentsCommand SetCellContentsCommand => new SetCellContentsCommand(this.serviceProvider, this.UndoRedoManager.StoreCommand);

        private void ServiceProvider_CellContentChanged(object sender, CellContentChangedEventArgs e)
        {
            this.CellContentChanged?.Invoke(this, e);
        }

        private void ServiceProvider_ColumnOperated(object sender, ColumnOperatedEventArgs e)
        {
            this.ColumnOperated?.Invoke(this, e);
        }

        private void ServiceProvider_DataTableChanged(object sender, EventArgs e)
        {
            this.DataTableChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
