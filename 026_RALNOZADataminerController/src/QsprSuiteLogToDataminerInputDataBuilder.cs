/*
 * Feeds suite log files to the ReportGenerator directly instead of returning InputData.
 * SetReportGenerator stores the generator and selects the suite schema input plugin. The load
 * methods wrap a folder or a list of file paths into one grouping collection and pass it to the
 * generator. Because GetDataminerInputData returns null, the controller loads nothing itself for
 * this builder.
 */
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using System.Collections.Generic;

namespace RALNOZA.DataminerController
{
    public class QsprSuiteLogToDataminerInputDataBuilder : IDataminerInputDataBuilder
    {
        ReportGenerator dataminerReportGenerator;

        public InputData GetDataminerInputData() { return null; }


        public void LoadDataFromFolder(string folderPath, bool includeSubFolders)
        {
            FileSystemItemsGroupingCollection fileSystemItemsGroupingCollection = new FileSystemItemsGroupingCollection();
            // One folder becomes a single-item group, with its subfolder flag passed on to the
            // generator.
            FolderItem folder = new FolderItem() { IncludeSubFolders = includeSubFolders, FullPath = folderPath };
            FileSystemItemsGroup fileSystemItemsGroup = new FileSystemItemsGroup();
            fileSystemItemsGroup.FileSystemItemsList.Add(folder);
            fileSystemItemsGroupingCollection.FileSystemItemsGroupList.Add(fileSystemItemsGroup);
            LoadData(fileSystemItemsGroupingCollection);
        }

        public void LoadDataFromFiles(List<string> files)
        {
            FileSystemItemsGroupingCollection fileSystemItemsGroupingCollection = new FileSystemItemsGroupingCollection();
            FileSystemItemsGroup fileSystemItemsGroup = new FileSystemItemsGroup();
            // Each path becomes one item of a single group; an empty list still passes one empty
            // group.
            foreach (var filePath in files)
                fileSystemItemsGroup.FileSystemItemsList.Add(new FileSystemItem() { FullPath = filePath });
            fileSystemItemsGroupingCollection.FileSystemItemsGroupList.Add(fileSystemItemsGroup);
            LoadData(fileSystemItemsGroupingCollection);
        }

        public void LoadData(FileSystemItemsGroupingCollection fileSystemItemsGroupingCollection)
        {
            // Requires SetReportGenerator to have run first, otherwise the generator field is
            // null; the controller's constructor makes that call.
            dataminerReportGenerator.LoadSourceData(fileSystemItemsGroupingCollection, false, null);
        }

        public void SetReportGenerator(ReportGenerator dataminerReportGenerator)
        {
            this.dataminerReportGenerator = dataminerReportGenerator;
            this.dataminerReportGenerator.SetInputFormat("SuiteSchemaInputPlugin");
        }
    }
}
