/*
 * Exposes a list of test case names and an error code for listing test cases, and raises
 * PropertyChanged when either property is replaced by a different value. The list is an observable
 * collection, so items added to or removed from it are reported by the collection's own events.
 * This class reports only when a different collection is swapped in.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// List Test Cases Properties
    /// </summary>
    class ListTestCasesProperties : INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Null until a collection is assigned, so readers must allow for that.
        /// </summary>
        private ObservableCollection<string> strTestList;

        private string strListTestCasesErrorCode;

        #endregion

        #region Properties
        /// <summary>
        /// Test List Property
        /// </summary>
        public ObservableCollection<string> TestList
        {
            get
            {
                return this.strTestList;
            }
            set
            {
                // Collections compare by reference. Assigning the same instance again raises
                // nothing even if its contents changed, while a new instance with identical items
                // still raises the event.
                if (this.strTestList != value)
                {
                    this.strTestList = value;
                    this.NotifyPropertyChanged("TestList");
                }
            }
        }

        /// <summary>
        /// Error Code Property
        /// </summary>
        public string TestListErrorCode
        {
            get
            {
                return this.strListTestCasesErrorCode;
            }
            set
            {
                // The event is raised as TestListErrorCode, not under the field's name, because
                // listeners match on the property name.
                if (this.strListTestCasesErrorCode != value)
                {
                    this.strListTestCasesErrorCode = value;
                    this.NotifyPropertyChanged("TestListErrorCode");
                }
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Property Changed
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Notify Property Changed Functions
        /// <summary>
        /// Registering the Event
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
