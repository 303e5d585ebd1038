/*
 * Contract for a tree grid table with undo and redo history, CSV export of chosen rows, and CSV
 * import given unique column indices.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface ITreeGridDataTable
    {
        void Undo();
        void Redo();
        void ClearUndoRedo();
        void ExportToCSV(string filename, List<UInt32> rowsToExport);
        void ImportFromCSV(string filename, List<UInt32> uniqueColumns);
    }
}
