/*
 * Keeps the state of one worksheet: id, name, Open XML WorksheetPart, rows, columns, merged
 * ranges, hyperlinks, charts and an active flag. Every list is created with the object, so callers
 * can add at once, while each setter swaps in a whole new list. Most members are internal to the
 * assembly; ChartList and IsActive are public. ConstuctHyperlinks writes the collected hyperlinks
 * to an OpenXmlWriter the caller supplies.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.WorkSheetDetails;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.WorkSheetDetails
{
    public class OXWorkSheet
    {

        private int shID;               
        /// <summary>
        /// Row height and column width are strings here, unlike the int values on OXRow and
        /// OXColumn.
        /// </summary>
        private string rowHt;           
        private string colWd;           
        private string workShtName;   
        private WorksheetPart wsprt;    
        private bool isActive;
        /// <summary>
        /// Merged-range strings are not checked here for duplicates or overlap.
        /// </summary>
        List<string> mergeCellRange=new List<string>();
        List<OXHyperlink> cellHyperlinks = new List<OXHyperlink>();
 
        internal List<string> MergeCellRange
        {
            get { return mergeCellRange; }
            set { mergeCellRange = value; }
        }

       	internal List<OXHyperlink> CellHyperlinks
        {
            get { return cellHyperlinks; }
            set { cellHyperlinks = value; }
        }
      	
        List<OXRow> rowList = new List<OXRow>();
        
        internal List<OXRow> RowsInSheet
        {
            get { return rowList; }
            set { rowList = value; }
        }

        List<OXColumn> colList = new List<OXColumn>();
      
        internal List<OXColumn> ColsInSheet
        {
            get { return colList; }
            set { colList = value; }
        }
        OXDisplayStyleProperties workbookStyleProperties = new OXDisplayStyleProperties();
      
        internal int SheetID
        {
            get { return shID; }
            set { shID = value; }
        }

        internal string RowHeight
        {
            get { return rowHt; }
            set { rowHt = value; }
        }

        internal string ColWidth
        {
            get { return colWd; }
            set { colWd = value; }
        }

        internal string WorkSheetName
        {
            get { return workShtName; }
            set { workShtName = value; }
        }

        internal WorksheetPart WorkSheetPartDoc
        {
            get { return wsprt; }
            set { wsprt = value; }
        }

        internal OXDisplayStyleProperties WorkBookStyleProperties
        {
            get { return workbookStyleProperties; }
            set { workbookStyleProperties = value; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        List<OXChart> chartList = new List<OXChart>();
        public List<OXChart> ChartList
        {
            get { return chartList; }
            set { chartList = value; }
        }

        /// <summary>
        /// Name defaults to Sheet1; SheetID stays 0 and WorkSheetPartDoc stays null until set.
        /// </summary>
        public OXWorkSheet()
        {
            WorkSheetName = "Sheet1";
        }

        public OXWorkSheet(int wspID, string wspName, WorksheetPart wspNew, List<OXLineChart> chrtList=null)
        {
            SheetID = wspID;
            WorkSheetName = wspName;
            WorkSheetPartDoc = wspNew;
        }
        /// <summary>
        /// Writes one hyperlinks element with a hyperlink child per CellHyperlinks entry, in list
        /// order. An empty list still yields an empty hyperlinks element, so the writer must sit
        /// where that element is allowed in the worksheet.
        /// </summary>
        internal void ConstuctHyperlinks(OpenXmlWriter oxwSheetData)
        {  
            oxwSheetData.WriteStartElement(new Hyperlinks());

            List<OpenXmlAttribute> oxaHyperlinks = new List<OpenXmlAttribute>();

            if (CellHyperlinks.Count > 0)
            {
                foreach (OXHyperlink oxhyperlink in CellHyperlinks)
                {
                    // A fresh list per link stops the previous link's attributes from being
                    // written again.
                    oxaHyperlinks = new List<OpenXmlAttribute>();
                    // The attributes have no namespace and give a location but no relationship id.
                    oxaHyperlinks.Add(new OpenXmlAttribute("display", null, oxhyperlink.DisplayText));
                    oxaHyperlinks.Add(new OpenXmlAttribute("location", null, oxhyperlink.Location));
                    oxaHyperlinks.Add(new OpenXmlAttribute("ref", null, oxhyperlink.CellRef));
                    oxwSheetData.WriteStartElement(new Hyperlink(), oxaHyperlinks);
                    oxwSheetData.WriteEndElement();
                }
            }
            // Closes the hyperlinks element, returning the writer to its depth on entry.
            oxwSheetData.WriteEndElement();
        }
    }
}
