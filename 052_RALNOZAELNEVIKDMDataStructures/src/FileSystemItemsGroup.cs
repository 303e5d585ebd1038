using System.Collections.Generic;

namespace RALNOZA.ELNEVIK.DM.DataStructures
{
    /// <summary>
    /// This class represents a group of file system items
    /// </summary>
    public class FileSystemItemsGroup
    {
        #region DataMembers
        private List<FileSystemItem> fileSystemItemsList = new List<FileSystemItem>();

        private string groupName;
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or sets the name of the group
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// Gets or sets the list of file system items that we have in the list
        /// </summary>
        public List<FileSystemItem> FileSystemItemsList
        {
            get { return fileSystemItemsList; }
            set { fileSystemItemsList = value; }
        }

        /// <summary>
        /// Get the list of files in this group
        /// </summary>
        /// <returns></returns>
        public List<FileSystemItem> GetFiles()
        {
            List<FileSystemItem> fileList = new List<FileSystemItem>();
            foreach (var fileItem in this.FileSystemItemsList)
            {
                // Folders are replaced by the files they contain; any other item is passed through
                // as a single file.
                if (fileItem is FolderItem)
                {
                    FolderItem folderItem = (FolderItem)fileItem;

                    fileList.AddRange(folderItem.GetFiles());
                }
                else
                {
                    fileList.Add(fileItem);
                }
            }

            return fileList;
        }

        #endregion Public Methods
    }

    #region FileSystemItem classes

    /// <summary>
    /// This class represents a file system item such as a folder or a file
    /// </summary>
    public class FileSystemItem
    {
        #region DataMembers
        private string fullPath;

        /// <summary>
        /// Gets or sets the item full path
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }

        #endregion DataMembers
    }

    /// <summary>
    /// This class represent a folder item in the file system item list
    /// </summary>
    public class FolderItem : FileSystemItem
    {
        /// <summary>
        /// Gets or sets whether the subfolders will be included in the group
        /// </summary>
        public bool IncludeSubFolders { get; set; }

        #region Public Methods

        /// <summary>
        /// Get the list of files in this folder
        /// </summary>
        /// <returns></returns>
        public List<FileSystemItem> GetFiles()
        {
            List<FileSystemItem> fileList = new List<FileSystemItem>();

            // Add XML files
            foreach (var fileName in SharedLibrary.CommonFunctions.GetFiles(this.FullPath, this.IncludeSubFolders, "*.xml"))
            {
                fileList.Add(new FileSystemItem { FullPath = fileName });
            }

            // Add cXML files
            foreach (var fileName in SharedLibrary.CommonFunctions.GetFiles(this.FullPath, this.IncludeSubFolders, "*.cxml"))
            {
                // Compressed files are listed by the path DecompressCXML returns, not by their own
                // path.
                fileList.Add(new FileSystemItem { FullPath = SharedLibrary.CommonFunctions.DecompressCXML(fileName) });
            }

            // Add CSV files
            if (fileList.Count == 0)
            {
                foreach (var fileName in SharedLibrary.CommonFunctions.GetFiles(this.FullPath, this.IncludeSubFolders, "*.csv"))
                {
                    fileList.Add(new FileSystemItem { FullPath = fileName });
                }
            }

            return fileList;
        }

        #endregion Public Methods
    }

    #endregion FileSystemItems classes
}
