namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Plain public fields with a parameterless constructor so XML serialization can write and read
    /// each log entry; durations and stop times are kept as tick counts.
    /// </summary>
    [Serializable]
    public class TPLDetails
    {
        public DateTime timeStamp;
        public string type;
        public string message;
        public long durationTicks;
        public string nodeIndex;
        public string commandName;
        public long stopTimeTicks;
        public string cellStyleName;
        public string childIndex;

        public TPLDetails()
        {
        }
    }

    /// <summary>
    /// Root object written to and read from a TPL2 file, holding the entries, the filters as a
    /// list, and any linked files.
    /// </summary>
    [Serializable]
    public class Tpl2SerializeData
    {
        /// <summary>
        /// List containing all the filter objects
        /// </summary>
        private List<FilterObj> filterList;
        /// <summary>
        /// List containing all the TPL details retrieved from a TPL2 file
        /// </summary>
        private List<TPLDetails> tpl2Data;

        /// <summary>
        /// Property to retrieve and store the List of filters
        /// </summary>
        public List<FilterObj> FilterList
        {
            get
            {
                return this.filterList;
            }
            set
            {
                this.filterList = value;
            }
        }

        /// <summary>
        /// Property to Retrieve and store list of TPL details
        /// </summary>
        public List<TPLDetails> Tpl2Data
        {
            get
            {
                return this.tpl2Data;
            }
            set
            {
                this.tpl2Data = value;
            }
        }

        /// <summary>
        /// Property to retrieve and store list of additional TPL2 files
        /// </summary>
        public List<string> LinkedTplFiles
        {
            get
            {
                return this.linkedTplFiles;
            }
            set
            {
                this.linkedTplFiles = value;
            }
        }

        /// <summary>
        /// List containing the list of additional TPL2 files to load
        /// </summary>
        private List<string> linkedTplFiles = new List<String>();

        /// <summary>
        /// Constructor to initialize the Tpl2 data serializer class with set tpl2 details and filters list
        /// </summary>
        /// <param name="tplDetails">List of the TPL data parsed from TPL2 file</param>
        /// <param name="currFilterList">Dictionary with the filters currently set by the user</param>
        /// <param name="linkedFiles">List of additional TPL2 files to load</param>
        public Tpl2SerializeData(List<TPLDetails> tplDetails, Dictionary<string, FilterObj> currFilterList, List<string> linkedFiles)
        {
            // A dictionary is turned into a list here because the XML serializer writes lists, not
            // dictionaries; the keys are dropped and rebuilt from FilterName on load.
            this.filterList = new List<FilterObj>();
            foreach (KeyValuePair<string, FilterObj> pair in currFilterList)
            {
                this.filterList.Add(pair.Value);
            }
            this.tpl2Data = tplDetails;
            // This replaces the empty default list with the argument, which may be null.
            this.LinkedTplFiles = linkedFiles;
        }

        /// <summary>
        /// Constructor to initialize the Tpl2 data serializer class with set tpl2 details and filters list
        /// </summary>
        /// <param name="tplDetails">List of the TPL data parsed from TPL2 file</param>
        /// <param name="filters">List filters currently set by the user</param>
        public Tpl2SerializeData(List<TPLDetails> tplDetails, List<FilterObj> filters)
        {
            // This overload leaves the linked files list empty.
            this.filterList = filters;
            this.tpl2Data = tplDetails;
        }

        /// <summary>
        /// Default Constructor needed for deserialization
        /// </summary>
        public Tpl2SerializeData()
        {

        }

        /// <summary>
        /// Method to convert the list to a dictionary
        /// </summary>
        public void RetrieveFilterList(ref Dictionary<string, FilterObj> currFilterList)
        {
            currFilterList = new Dictionary<string, FilterObj>();
            if (this.filterList != null && this.filterList.Count > 0)
            {
                foreach (FilterObj obj in this.filterList)
                {
                    // Filters read from a file arrive with no cell style, so it is rebuilt from
                    // the saved colour names; filters that already have a style keep it.
                    if (obj.CellStyle == null)
                    {
                        obj.CellStyle = new DataGridViewCellStyle();
                        obj.CellStyle.ForeColor = Color.FromName(obj.ForeColor);
                        obj.CellStyle.BackColor = Color.FromName(obj.BackColor);
                    }
                    
                    // If names repeat, the first filter with that name wins and later ones are
                    // silently dropped; a null FilterName makes the dictionary call throw.
                    if (!currFilterList.ContainsKey(obj.FilterName))
                    {
                        currFilterList.Add(obj.FilterName, obj);
                    }
                }
            }
        }
    }
}
