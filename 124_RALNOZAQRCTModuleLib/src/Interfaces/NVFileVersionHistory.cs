/*
 * Holds a file's version history: an owner string plus an observable list of entries, each
 * recording version, date, author and description. Append merges another history into this one.
 * Every entry flags itself as modified when it is built and whenever any of its four values is
 * set.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public class NVFileVersionHistory
    {
        #region private fields
        string _owner;
        #endregion

        #region public properties
        public string Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<NVFileHistoryItem> VersionEntries { get; set; }

        #endregion

        #region public constructors
        public NVFileVersionHistory()
        {
            Owner = string.Empty;
            VersionEntries = new System.Collections.ObjectModel.ObservableCollection<NVFileHistoryItem>();
        }

        #endregion
        #region public methods
        public override string ToString()
        {
            return "Version History";
        }

        /// <summary>
        /// other must not be null. Owner gains a comma followed by the other owner, so an empty
        /// Owner with "A" appended becomes ",A". Entries are added as the same objects, not copies,
        /// so both histories then share them. Each Add raises the ObservableCollection's change
        /// event.
        /// </summary>
        public void Append(NVFileVersionHistory other)
        {
            Owner += string.Format(",{0}", other.Owner);
            foreach (NVFileHistoryItem item in other.VersionEntries)
            {
                VersionEntries.Add(item);
            }
        }
        #endregion
        public class NVFileHistoryItem
        {
            #region constructor
            /// <summary>
            /// A new entry is dated at the current local time and starts flagged as modified.
            /// </summary>
            public NVFileHistoryItem()
            {
                Version = string.Empty;
                Date = System.DateTime.Now;
                Author = string.Empty;
                Description = string.Empty;
                isModified = true;
            }

            #endregion

            #region private fields
            string _version;
            System.DateTime _date;
            string _author;
            string _description;
            #endregion

            #region public properties

            public string Version
            {
                get { return _version; }
                set { _version = value; isModified = true; }
            }

            public System.DateTime Date
            {
                get { return _date; }
                set { _date = value; isModified = true; }
            }

            public string Author
            {
                get { return _author; }
                set { _author = value; isModified = true; }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; isModified = true; }
            }

            #endregion

            #region public properties
            /// <summary>
            /// The constructor and every setter above set this to true; nothing in this class sets
            /// it back to false.
            /// </summary>
            public bool isModified { get; set; }
            #endregion

        }
    }
}
