/*
 * Defines the data written to and read from layout XML files. A LayoutItem pairs a page name with
 * a layout string, a LayoutRecord groups items under one name, QRCTLayout holds two named records
 * and QRCTCustomLayout holds a list of records. Callers fill records through addItem, which keeps
 * one item per page name as long as every item goes through it.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace QRCT.GUI
{
	/// <summary>
	/// Formalizing the names of the layouts with the pages.
	/// </summary>
	[Serializable]
	public class LayoutItem
	{
		private string pName;
		private string lString;

		/// <summary>
		/// Leaves both fields null; XmlSerializer uses this constructor before it fills the
		/// properties.
		/// </summary>
		public LayoutItem()
		{
		}

        public LayoutItem(string pageName, string layoutString)
        {
            pName = pageName;
            lString = layoutString;
        }

        public String PageName
        {
            get { return pName; }
            set { pName = value; }
        }

        public String LayoutString
        {
            get { return lString; }
            set { lString = value; }
        }
	}

	/// <summary>
	/// This is the structure that would be used to group multiple layouts in a file.
	/// </summary>
	[Serializable]
    public class LayoutRecord
	{
        private string nickName;
        private ArrayList layoutItems;

        public LayoutRecord()
        {
            layoutItems = new ArrayList();
        }

        /// <summary>
        /// Stores the given list itself, not a copy, so later changes to that list show up in this
        /// record.
        /// </summary>
        public LayoutRecord(string layoutName, ArrayList layouts)
        {
            nickName = layoutName;
            layoutItems = layouts;
        }

        /// <summary>
        /// The new list holds the same LayoutItem objects, so addItem on the copy also changes
        /// LayoutString in the original's matching items.
        /// </summary>
        public LayoutRecord(LayoutRecord baseRecord)
        {
            nickName = baseRecord.LayoutName;
            //Shallow copy the array list
            layoutItems = new ArrayList(baseRecord.LayoutItems);
        }

        public String LayoutName
        {
            get {return nickName;}
            set {nickName = value;}
        }
	
        /// <summary>
        /// Tells XmlSerializer that the ArrayList holds LayoutItem objects, written as repeated
        /// elements directly under the record.
        /// </summary>
        [XmlElement(Type = typeof(LayoutItem))]
        public ArrayList LayoutItems
        {
            get { return layoutItems; }
            set { layoutItems = value; }
        }

        /// <summary>
        /// Updates or appends by PageName, using case-sensitive string equality, and ignores a null
        /// item. Example: from {A:x}, adding A:y gives {A:y} with A kept in place, and then adding
        /// B:z gives {A:y, B:z}.
        /// </summary>
        public void addItem(LayoutItem newItem)
        {
            if(newItem != null)
            {
                bool itemExist = false;
                foreach (LayoutItem item in layoutItems)
                {
                    if (item.PageName == newItem.PageName)
                    {
                        item.LayoutString = newItem.LayoutString;
                        itemExist = true;
                        break;
                    }
                }

                if(itemExist == false)
                {
                    layoutItems.Add(newItem);   
                }
            }
        } 
	}

    /// <summary>
	/// Root layout file
	/// </summary>
	[XmlRoot("QRCTLayout")]
	public class QRCTLayout
	{
		private LayoutRecord lastLayout = new LayoutRecord();
		private LayoutRecord multiPaneView = new LayoutRecord();

		/// <summary>
		/// Fixed names tell the two records apart; deserialization may replace both records with
		/// the ones stored in the file.
		/// </summary>
		public QRCTLayout()
		{
			lastLayout.LayoutName = "QRCT_LASTVIEW_LAYOUT_RECORD";
			multiPaneView.LayoutName = "QRCT_MULTIPANE_VIEW_RECORD";
		}

        public LayoutRecord LastView
        {
            get { return lastLayout; }
            set { lastLayout = value; }
        }

        public LayoutRecord MultiPaneView
        {
            get { return multiPaneView; }
            set { multiPaneView = value; }
        }
	}

	/// <summary>
	/// Custom Layout root definition
	/// </summary>
	[XmlRoot("QRCTCustomLayout")]
	public class QRCTCustomLayout
	{
		private ArrayList records = new ArrayList();

        [XmlElement(Type = typeof(LayoutRecord))]
        public ArrayList Records
        {
            get { return records; }
            set { records = value; }
        }
	}
}
