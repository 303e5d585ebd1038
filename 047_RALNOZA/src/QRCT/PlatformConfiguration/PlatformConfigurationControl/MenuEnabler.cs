/*
 * Holds one bindable flag per toolbar item and menu command. Each flag raises a property-change
 * notification through NotifyingObject whenever it is assigned, so a bound view can show or hide
 * the matching control. Callers turn items on one property at a time, and DisableAll resets the
 * whole set by turning off every one of the fifteen flags. All flags start false because bool
 * fields default to false, so a new instance already matches the state DisableAll produces, only
 * without the notifications.
 */
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl
{
    public class MenuEnabler : NotifyingObject
    {
        /// <summary>
        /// Assigns false to all fifteen flags in two groups. Each assignment goes through its
        /// setter, so fifteen change notifications are raised, even for flags that were already
        /// false. Calling this before enabling a subset leaves only that subset shown.
        /// </summary>
        internal void DisableAll()
        {
            IsSavePFCToolBarItemVisibility = false;
            IsAddNvItemToolBarItemVisibility = false;
            IsRemoveNvItemToolBarItemVisibilty = false;
            IsExportToolBarItemVisibility = false;
            IsSaveNVFileToolBarItemVisibility = false;
            IsDiffNVFileToolBarItemVisibility = false;
            IsOptionsVisibility = false;

            IsAddVisibility = false;
            IsFileVisibility = false;
            IsRenameVisibility = false;
            IsRemoveVisibility = false;
            IsRefreshVisibility = false;
            IsReReferenceVisibility = false;
            IsShowInExplorerVisibility = false;
            IsMergeNVFileToolBarItemVisibility = false;
        }

        bool issavePFCToolBarItemVisibility;
        /// <summary>
        /// Every property below follows the same setter pattern: store the value, then raise the
        /// notification with the property's own name. The string must match the property name
        /// exactly, or bound controls will not refresh. A notification is raised on every
        /// assignment, not only when the value changes.
        /// </summary>
        public bool IsSavePFCToolBarItemVisibility
        {
            get { return issavePFCToolBarItemVisibility; }
            set { issavePFCToolBarItemVisibility = value; OnPropertyChanged("IsSavePFCToolBarItemVisibility"); }
        }

        bool isaddNvItemToolBarItemVisibility;
        public bool IsAddNvItemToolBarItemVisibility
        {
            get { return isaddNvItemToolBarItemVisibility; }
            set { isaddNvItemToolBarItemVisibility = value; OnPropertyChanged("IsAddNvItemToolBarItemVisibility"); }
        }

        bool isremoveNvItemToolBarItemVisibilty;
        /// <summary>
        /// The property name is spelled Visibilty here, and the notification string uses the same
        /// spelling, so bindings must refer to it that way.
        /// </summary>
        public bool IsRemoveNvItemToolBarItemVisibilty
        {
            get { return isremoveNvItemToolBarItemVisibilty; }
            set { isremoveNvItemToolBarItemVisibilty = value; OnPropertyChanged("IsRemoveNvItemToolBarItemVisibilty"); }
        }

        bool isexportToolBarItemVisibility;
        public bool IsExportToolBarItemVisibility
        {
            get { return isexportToolBarItemVisibility; }
            set { isexportToolBarItemVisibility = value; OnPropertyChanged("IsExportToolBarItemVisibility"); }
        }

        bool issaveNVFileToolBarItemVisbility;
        public bool IsSaveNVFileToolBarItemVisibility
        {
            get { return issaveNVFileToolBarItemVisbility; }
            set { issaveNVFileToolBarItemVisbility = value; OnPropertyChanged("IsSaveNVFileToolBarItemVisibility"); }
        }

        bool isdiffNVFileToolBarItemVisbility;
        public bool IsDiffNVFileToolBarItemVisibility
        {
            get { return isdiffNVFileToolBarItemVisbility; }
            set { isdiffNVFileToolBarItemVisbility = value; OnPropertyChanged("IsDiffNVFileToolBarItemVisibility"); }
        }

        bool ismergeNVFileToolBarItemVisbility;
        /// <summary>
        /// DisableAll sets this flag to false as its last step, even though it is declared among
        /// the other toolbar item flags.
        /// </summary>
        public bool IsMergeNVFileToolBarItemVisibility
        {
            get { return ismergeNVFileToolBarItemVisbility; }
            set { ismergeNVFileToolBarItemVisbility = value; OnPropertyChanged("IsMergeNVFileToolBarItemVisibility"); }
        }

        bool isoptionsVisibility;
        public bool IsOptionsVisibility
        {
            get { return isoptionsVisibility; }
            set { isoptionsVisibility = value; OnPropertyChanged("IsOptionsVisibility"); }
        }

        bool isaddVisibility;
        public bool IsAddVisibility
        {
            get { return isaddVisibility; }
            set { isaddVisibility = value; OnPropertyChanged("IsAddVisibility"); }
        }

        bool isfileVisibility;
        public bool IsFileVisibility
        {
            get { return isfileVisibility; }
            set { isfileVisibility = value; OnPropertyChanged("IsFileVisibility"); }
        }

        bool isrenameVisibility;
        public bool IsRenameVisibility
        {
            get { return isrenameVisibility; }
            set { isrenameVisibility = value; OnPropertyChanged("IsRenameVisibility"); }
        }

        bool isremoveVisibility;
        public bool IsRemoveVisibility
        {
            get { return isremoveVisibility; }
            set { isremoveVisibility = value; OnPropertyChanged("IsRemoveVisibility"); }
        }

        bool isrefreshVisibility;
        public bool IsRefreshVisibility
        {
            get { return isrefreshVisibility; }
            set { isrefreshVisibility = value; OnPropertyChanged("IsRefreshVisibility"); }
        }

        bool isreReferenceVisibility;
        public bool IsReReferenceVisibility
        {
            get { return isreReferenceVisibility; }
            set { isreReferenceVisibility = value; OnPropertyChanged("IsReReferenceVisibility"); }
        }

        bool isshowInExplorerVisibility;
        public bool IsShowInExplorerVisibility
        {
            get { return isshowInExplorerVisibility; }
            set { isshowInExplorerVisibility = value; OnPropertyChanged("IsShowInExplorerVisibility"); }
        }
    }
}
