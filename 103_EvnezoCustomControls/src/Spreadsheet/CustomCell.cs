/*
 * Model of one displayed cell: its Guid, position, flags, tooltip, text and colors. Content starts
 * empty, and Format is created once per cell and cannot be replaced, only its colors changed.
 */
using System;

namespace Evnezo.CustomControls.Spreadsheet
{
    public class CustomCell
    {
        public CustomCell()
            : this(string.Empty)
        {
            
        }
        public CustomCell(string guid)
        {
            this.Guid = guid;

            this.Content = string.Empty;
            this.Format = new CellFormat();
        }

        public string Guid { get; set; }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsFocused { get; set; }

        public string ToolTip { get; set; }

        public string Content { get; set; }

        public CellFormat Format { get; }
    }
}
