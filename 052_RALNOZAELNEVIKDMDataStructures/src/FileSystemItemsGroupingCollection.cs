using System;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.ELNEVIK.DM.DataStructures
{
    /// <summary>
    /// This class represents a collection of groups of file system items
    /// </summary>
    public class FileSystemItemsGroupingCollection
    {
        #region Data Members
        private List<FileSystemItemsGroup> dataFilesGroupList = new List<FileSystemItemsGroup>();

        /// <summary>
        /// Gets or sets the list of <see cref="FileSystemItemsGroup"/> objects that represents the groups.
        /// </summary>
        public List<FileSystemItemsGroup> FileSystemItemsGroupList
        {
            get { return dataFilesGroupList; }
            set { dataFilesGroupList = value; }
        }
        #endregion

        /// <summary>
        /// creates a default group collection containing a single group that hosts all file paths
        /// </summary>
        /// <param name="filePathsList"></param>
        /// <returns></returns>
        public static FileSystemItemsGroupingCollection CreateDefaultGroupCollection(List<string> filePathsList)
        {
            FileSystemItemsGroupingCollection groupCollection = new FileSystemItemsGroupingCollection();

            FileSystemItemsGroup group = new FileSystemItemsGroup();

            // Duplicate paths in the input are dropped so each file appears once in the group; the
            // group name stays null.
            foreach (string fullFilePath in filePathsList.Distinct())
            {
                group.FileSystemItemsList.Add(new FileSystemItem { FullPath = fullFilePath });
            }

            // The collection always holds exactly one group, even when the path list is empty.
            groupCollection.FileSystemItemsGroupList.Add(group);

            return groupCollection;
        }

        /// <summary>
        /// Get the list of files in this collection
        /// </summary>
        /// <returns></returns>
        public List<FileSystemItem> GetFiles()
        {
            List<FileSystemItem> fileItems = new List<FileSystemItem>();

            foreach (var group in FileSystemItemsGroupList)
            {
                // Folder items are expanded into their files here, so the result can repeat a path
                // that two groups or folders both reach.
                fileItems.AddRange(group.GetFiles());
            }

            return fileItems;
        }

        /// <summary>
        /// Gets the a mapping between file items and their group
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetFileGroupInformation()
        {
            // Ordinal comparison makes paths that differ only in letter case distinct keys.
            Dictionary<string, string> filesGroupDict = new Dictionary<string, string>(StringComparer.Ordinal);

            for (int i = 0; i < FileSystemItemsGroupList.Count; i++)
            {

                FileSystemItemsGroupList[i].GetFiles().ForEach(fileItem =>
                {
                    // A file reached from several groups keeps the name of the last group in list
                    // order, because later writes overwrite the key.
                    filesGroupDict[fileItem.FullPath] = FileSystemItemsGroupList[i].GroupName;
                });
            }

            return filesGroupDict;
        }
    }
}
