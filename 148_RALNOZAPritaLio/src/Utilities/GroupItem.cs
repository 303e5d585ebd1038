using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using System.Collections;

namespace RALNOZA.PritaLio.Utilities
{
    /// <summary>
    /// Class for defining Group Items for collection viewsources used in code
    /// </summary>
    public class GroupItem : BindableObject
    {
        private string groupName;
        private IEnumerable items;
        /// <summary>
        /// Group name on which groups are defined
        /// </summary>
        public string GroupName
        {
            // Setters raise change notifications only when the value actually differs, which
            // avoids redundant binding updates.
            get { return groupName; }
            set
            {
                if(groupName != value)
                {
                    groupName = value;
                    OnPropertyChanged("GroupName");
                }
            }
        }
        /// <summary>
        /// item source of the group
        /// </summary>
        public IEnumerable Items
        {
            get { return items; }
            set
            {
                // This compares references, so assigning a new collection with the same contents
                // still notifies.
                if (items != value)
                {
                    items = value;
                    OnPropertyChanged("Items");
                }
            }
        }
    }
}
