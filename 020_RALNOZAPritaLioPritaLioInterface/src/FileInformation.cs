/*
 * Bindable model of grouped file and folder selections, saved to and loaded from XML. A
 * FileSystemItemsGroupingCollection holds FileSystemItemsGroups, and each group holds FileItem and
 * FolderItem entries. The constructors hook collection-changed handlers that link new children
 * through the BindableObject base and re-raise each change as a property change. GetFiles flattens
 * the tree into FileItems, expands each folder into its .xml and .cxml files on disk through
 * CommonFunctions.GetFiles, and marks Qtm files as non-suite. IsSelected changes are kept from
 * base.Changed, so ticking an item does not cascade to its parent.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FileSystemItemsGroupingCollection : BindableObject
    {
        private bool isQtmData;
        public bool IsQtmData
        {
            get { return isQtmData; }
            set
            {
                if (isQtmData == value)
                    return;
                isQtmData = value;
                OnPropertyChanged("IsQtmData");
            }
        }

        /// <summary>
        /// Computed on every read and never announced by its own change notification, so a binding
        /// refreshes it only when some other notification makes it read the property again.
        /// </summary>
        public bool HasDefaultGroup
        {
            get { return HasDefaultGroupInCollection(); }
        }

        /// <summary>
        /// HasDefaultGroup looks for a group whose name equals this text exactly, and
        /// AddDefaultGroup creates one with it.
        /// </summary>
        private readonly string defaultGroupName = "<Default group>";
        public string DefaultGroupName { get { return defaultGroupName; } }

        private ObservableCollection<FileSystemItemsGroup> dataFilesGroupList = new ObservableCollection<FileSystemItemsGroup>();
        [System.Xml.Serialization.XmlElementAttribute("FileSystemItemsGroupList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<FileSystemItemsGroup> FileSystemItemsGroupList
        {
            get
            {
                return dataFilesGroupList;
            }
            // The handlers attached in the constructor stay on the initial collection; a
            // collection assigned here gets none, so its later additions raise no notification.
            set
            {
                if (dataFilesGroupList == value)
                    return;

                dataFilesGroupList = value;
                OnPropertyChanged("FileSystemItemsGroupList");
            }
        }

        public FileSystemItemsGroupingCollection()
            : base()
        {
            // Both handlers are attached once, to the initial collection. The first, from
            // BindableObject, handles newly added groups; the second re-raises every change as a
            // FileSystemItemsGroupList property change.
            FileSystemItemsGroupList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
            FileSystemItemsGroupList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FileSystemItemsGroupList_CollectionChanged);
        }

        public void AddDefaultGroup()
        {
            // The re-raising handler is detached around the add, so adding the default group
            // raises no FileSystemItemsGroupList property change, while the parent-child handler
            // still runs. Removing with a new delegate works because delegates with the same
            // target and method compare equal. Calling this twice adds two default groups.
            FileSystemItemsGroupList.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FileSystemItemsGroupList_CollectionChanged);
            FileSystemItemsGroupList.Add(new FileSystemItemsGroup { GroupName = this.DefaultGroupName, IsSelected = true });
            FileSystemItemsGroupList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FileSystemItemsGroupList_CollectionChanged);
        }

        /// <summary>
        /// To be called since the parent class will not be notified of child collection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileSystemItemsGroupList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("FileSystemItemsGroupList");
        }

        /// <summary>
        /// Serialize throws on failure before the reset lines run, so a failed write leaves the
        /// object marked as changed.
        /// </summary>
        public static void WriteFileSystemItemsGroupingCollection(FileSystemItemsGroupingCollection fileFolderGrouping, string filePath)
        {
            CommonFunctions.Serialize<FileSystemItemsGroupingCollection>(filePath, fileFolderGrouping);
            fileFolderGrouping.ResetChange();
            fileFolderGrouping.HasObjectChanged = false;
        }

        public static FileSystemItemsGroupingCollection ReadFileSystemItemsGroupingCollection(string filePath)
        {
            // Returns null when the file is missing or cannot be read as this type.
            return CommonFunctions.Deserialize<FileSystemItemsGroupingCollection>(filePath);
        }

        public void ResetGroupingCollection()
        {
            // Clear raises a Reset event, which the handler turns into a FileSystemItemsGroupList
            // property change.
            FileSystemItemsGroupList.Clear();
        }

        /// <summary>
        /// Selection flags are not consulted: the files of every group are returned, in group
        /// order.
        /// </summary>
        public List<FileItem> GetFiles()
        {
            List<FileItem> retFileList = new List<FileItem>();
            foreach (FileSystemItemsGroup fileItemGrouping in FileSystemItemsGroupList)
            {
                retFileList.AddRange(fileItemGrouping.GetFiles());
            }
            return retFileList;
        }

        private bool HasDefaultGroupInCollection()
        {
            if (FileSystemItemsGroupList != null && FileSystemItemsGroupList.Count > 0)
            {
                if (FileSystemItemsGroupList.Any(grp => grp.GroupName == defaultGroupName))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// XmlInclude lets a list typed as FileSystemItem round-trip FileItem and FolderItem entries,
    /// which are written with an xsi:type attribute.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(FileItem))]
    [XmlInclude(typeof(FolderItem))]
    public class FileSystemItem : BindableObject
    {
        private string fullPath;
        private bool isSelected;

        /// <summary>
        /// The base item has an empty name; FileItem and FolderItem override it for display.
        /// </summary>
        public virtual string ItemName { get { return string.Empty; } }

        public string FullPath
        {
            get
            {
                return fullPath;
            }
            set
            {
                if (fullPath == value)
                    return;

                fullPath = value;
                OnPropertyChanged("FullPath");
            }
        }

        /// <summary>
        /// Returns null while FullPath is unset.
        /// </summary>
        public override String ToString()
        {
            return FullPath;
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }

            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Dont update the parent's properties if the IsSelected changes. This is to space i.e Checking all files and making the group check box checked
        /// are done independently
        /// </summary>
        /// <param name="changedFieldName"></param>
        public override void Changed(string changedFieldName)
        {
            // Every other property name is passed on to the base change handling.
            if (changedFieldName != "IsSelected")
                base.Changed(changedFieldName);
        }
    }

    [Serializable()]
    public class FileItem : FileSystemItem
    {
        public override string ItemName
        {
            get
            {
                // A temporary copy shows a suffix, for example "run.cxml (edited file)".
                if (IsTemporaryFile)
                    return Path.GetFileName(FullPath) + " (edited file)";
                else
                    return Path.GetFileName(FullPath);
            }
        }

        private bool isTemporaryFile;
        public bool IsTemporaryFile
        {
            get
            {
                return isTemporaryFile;
            }

            set
            {
                if (isTemporaryFile == value)
                    return;
                isTemporaryFile = value;
                OnPropertyChanged("IsTemporaryFile");
            }
        }

        /// <summary>
        /// Defaults to true. FileSystemItemsGroup.GetFiles sets it to false for folder files
        /// detected as Qtm.
        /// </summary>
        private bool isSuiteFile = true;
        public bool IsSuiteFile
        {
            get
            {
                return isSuiteFile;
            }

            set
            {
                if (isSuiteFile == value)
                    return;
                isSuiteFile = value;
                OnPropertyChanged("IsSuiteFile");
            }
        }
    }

    [Serializable()]
    public class FolderItem : FileSystemItem
    {
        public override string ItemName
        {
            get
            {
                char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
                // The path is split on both separators with empty parts removed, so
                // "C:\Data\Run\Files" gives {C:, Data, Run, Files} and the name "Run\Files".
                string[] folderNameSplit = FullPath.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                string fileName = null;
                // Fewer than three parts, as in "C:\Data", shows the full path unchanged.
                if (folderNameSplit.Length > 2)
                    fileName = folderNameSplit[folderNameSplit.Length - 2] + "\\" + folderNameSplit[folderNameSplit.Length - 1];
                else
                    fileName = FullPath;
                return fileName;
            }
        }

        private bool includeSubFolders;
        public bool IncludeSubFolders
        {
            get
            {
                return includeSubFolders;
            }
            set
            {
                if (includeSubFolders == value)
                    return;
                includeSubFolders = value;
                OnPropertyChanged("IncludeSubFolders");
            }
        }

        /// <summary>
        /// Defaults to true; nothing in this class checks it before using IncludeSubFolders.
        /// </summary>
        private bool canIncludeSubFolders = true;
        public bool CanIncludeSubFolders
        {
            get
            {
                return canIncludeSubFolders;
            }
            set
            {
                if (canIncludeSubFolders == value)
                    return;
                canIncludeSubFolders = value;
                OnPropertyChanged("CanIncludeSubFolders");
            }
        }

        public List<string> GetFiles()
        {
            List<string> allFilestoAnalyze = new List<string>();
            // Throws if the folder does not exist, since CommonFunctions.GetFiles enumerates it
            // directly.
            List<FileInfo> allFiles = CommonFunctions.GetFiles(new DirectoryInfo(FullPath), IncludeSubFolders);
            foreach (FileInfo info in allFiles)
                allFilestoAnalyze.Add(info.FullName);

            return allFilestoAnalyze;
        }
    }

    /// <summary>
    /// Used for data files / recipe files(or any other binding that needs a grouping collection)
    /// </summary>
    [Serializable()]
    public class FileSystemItemsGroup : BindableObject
    {
        /// <summary>
        /// Reads "&lt;no group&gt;" until a name is assigned.
        /// </summary>
        private string groupName = "<no group>";
        private readonly string defaultGroupName = "<Default group>";
        public string GroupName
        {
            get { return groupName; }
            set
            {
                if (groupName == value)
                    return;
                groupName = value;
                OnPropertyChanged("GroupName");
            }
        }

        private ObservableCollection<FileSystemItem> fileSystemItemsList = new ObservableCollection<FileSystemItem>();

        public FileSystemItemsGroup()
            : base()
        {
            // Same wiring as in the grouping collection: one handler links children to this group,
            // the other re-raises the change as a FileSystemItemsList property change.
            FileSystemItemsList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
            FileSystemItemsList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FileSystemItemsList_CollectionChanged);
        }

        private void FileSystemItemsList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("FileSystemItemsList");
        }

        public ObservableCollection<FileSystemItem> FileSystemItemsList
        {
            get { return fileSystemItemsList; }
            // The setter raises no change and does not move the constructor's handlers to the new
            // collection.
            set { fileSystemItemsList = value; }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }

            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Dont update the parent's properties if the IsSelected changes. This is to space i.e Checking all files and making the group check box checked
        /// are done independently
        /// </summary>
        /// <param name="changedFieldName"></param>
        public override void Changed(string changedFieldName)
        {
            // As in FileSystemItem, only IsSelected is held back from the base change handling.
            if (changedFieldName != "IsSelected")
                base.Changed(changedFieldName);
        }

        public List<FileItem> GetFiles()
        {
            List<FileItem> filesList = new List<FileItem>();
            foreach (FileSystemItem fileItemEntry in FileSystemItemsList)
            {
                // Stored FileItems are returned as the same instances, so flag changes made on
                // them reach the saved model.
                if (fileItemEntry is FileItem)
                    filesList.Add((FileItem)fileItemEntry);
                if (fileItemEntry is FolderItem)
                {
                    FolderItem folderItem = (FolderItem)fileItemEntry;
                    List<string> filesInFolder = folderItem.GetFiles();
                    foreach (string fileName in filesInFolder)
                    {
                        // Folder contents become new FileItems on every call, so flags set on them
                        // are not kept. Each file is opened to look for "<ROOT", and a file that
                        // cannot be opened makes the call throw.
                        FileItem fileItem = new FileItem { FullPath = fileName };
                        if (CommonFunctions.IsQtmFile(fileName))
                            fileItem.IsSuiteFile = false;
                        filesList.Add(fileItem);
                    }
                }
            }
            return filesList;
        }
    }
}
