namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// The two colour names are kept as strings because the cell style is skipped on XML save; the
    /// style must be rebuilt from these names after loading.
    /// </summary>
    [Serializable]
    public class FilterObj
    {
        /// <summary>
        /// Bool variable to track if the current filter item is selected
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// String tracking the fore color of the current filter item
        /// </summary>
        private string foreColor;
        /// <summary>
        /// String tracking the back color of the current filter item
        /// </summary>
        private string backColor;
        /// <summary>
        /// string tracking the name of the current filter item
        /// </summary>
        private string filterName;
        /// <summary>
        /// Cell style containing the fore and back colors of the current filter item
        /// </summary>
        private DataGridViewCellStyle cellStyle;

        /// <summary>
        /// Property to read and write the IsChecked variable
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }
        /// <summary>
        /// Property to Read and write the foreColor variable
        /// </summary>
        public string ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        /// <summary>
        /// Property to Read and write the backColor variable
        /// </summary>
        public string BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        /// <summary>
        /// Property to Read and write the filterName variable
        /// </summary>
        public string FilterName
        {
            get { return filterName; }
            set { filterName = value; }
        }
        /// <summary>
        /// Property to READ and WRITE the cellStyle variable, uses the XML Ignore Property so the style is not serialized while serializing TPL2 files
        /// </summary>

        [XmlIgnore]
        public DataGridViewCellStyle CellStyle
        {
            get { return cellStyle; }
            set { cellStyle = value; }
        }
        /// <summary>
        /// Constructor to initialize the variables from parameters.
        /// </summary>
        /// <param name="filterName"> Name of the current filter </param>
        /// <param name="foreColorName"> String defining the fore color of the current filter </param>
        /// <param name="backColorName"> String defining the back color of the current filter </param>
        public FilterObj(string filterName, string foreColorName, string backColorName)
        {
            // New filters start switched on, so their entries show until the user unchecks them.
            this.isChecked = true;
            this.foreColor = foreColorName;
            this.backColor = backColorName;
            this.filterName = filterName;

            // Colour names go through Color.FromName, which gives a colour with zero ARGB value
            // for a name it does not know, so a misspelt name yields a transparent style rather
            // than an error.
            this.cellStyle = new DataGridViewCellStyle();
            this.cellStyle.ForeColor = Color.FromName(foreColorName);
            this.cellStyle.BackColor = Color.FromName(backColorName);
        }
        /// <summary>
        /// Empty constructor needed for deserialization
        /// </summary>
        public FilterObj()
        {

        }
    }
}
