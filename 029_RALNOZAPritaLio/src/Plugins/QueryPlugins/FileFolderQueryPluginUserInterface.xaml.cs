/*
 * Code-behind for a WPF panel where the user sorts data files and folders into named groups and
 * builds filters over those files. The groups live in a FileSystemItemsGroupingCollection, which
 * is also the DataContext, and the command and click handlers act on the first group whose
 * IsSelected is true. Files and folders come in through an open-file dialog, a path input dialog
 * or drag and drop. Every route goes through AddFiles or AddFolder, which check each path and
 * overwrite the collection's IsQtmData flag. Filters are held in a DataFilterManager and are only
 * allowed when every current file has the .xml extension. Both shared objects can be replaced
 * through properties that raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using RALNOZA.PritaLio.Dialogs;
using System.Windows.Input;

using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.Utilities;


namespace RALNOZA.PritaLio.Plugins.QueryPlugins
{
    /// <summary>
    /// Interaction logic for FileFolderQueryPluginUserInterface.xaml
    /// </summary>
    public partial class FileFolderQueryPluginUserInterface : INotifyPropertyChanged
    {
        private DataFilterManager dataFilterManager = new DataFilterManager();

        #region Private Fields
        private FileSystemItemsGroupingCollection groupingCollection = new FileSystemItemsGroupingCollection();

        #endregion

        #region Commands
        /// <summary>
        /// Static routed commands, so all instances of the panel share one object per command; the
        /// name and owner type identify each command.
        /// </summary>
        public static RoutedCommand DeleteGroupCommand = new RoutedCommand("DeleteGroupCommand", typeof(FileFolderQueryPluginUserInterface), null);
        public static RoutedCommand EditGroupNameCommand = new RoutedCommand("EditGroupNameCommand", typeof(FileFolderQueryPluginUserInterface), null);
        public static RoutedCommand AddDataFilesCommand = new RoutedCommand("AddDataFilesCommand", typeof(FileFolderQueryPluginUserInterface), null);
        public static RoutedCommand AddDataFolderCommand = new RoutedCommand("AddDataFolderCommand", typeof(FileFolderQueryPluginUserInterface), null);
        public static RoutedCommand RemoveDataFilesFolderCommand = new RoutedCommand("RemoveDataFilesFolderCommand", typeof(FileFolderQueryPluginUserInterface), null);
        public static RoutedCommand DeleteFilterCommand = new RoutedCommand("DeleteFilterCommand", typeof(FileFolderQueryPluginUserInterface), null);
        #endregion

        #region Public Fields
        public DataFilterManager FilterManager
        {
            get { return dataFilterManager; }
            set
            {
                // The check is by reference, so PropertyChanged is raised only when a different
                // manager instance is assigned.
                if (dataFilterManager == value) return;
                dataFilterManager = value;
                OnPropertyChanged("FilterManager");
            }
        }

        #endregion

        #region ctors
        /// <summary>
        /// Passes fresh, empty instances, so a panel made this way starts with no groups and no
        /// filters.
        /// </summary>
        public FileFolderQueryPluginUserInterface()
            : this(new FileSystemItemsGroupingCollection(), new DataFilterManager())
        {
        }

        public FileFolderQueryPluginUserInterface(FileSystemItemsGroupingCollection groupingColl,
                                                  DataFilterManager filterManager)
        {
            // InitializeComponent runs before the properties are set, so the named controls exist
            // before any binding uses the collection.
            InitializeComponent();
            // The field initializers already created instances, so the arguments here are
            // different objects and both setters raise PropertyChanged.
            GroupingCollection = groupingColl;
            FilterManager = filterManager;
            // Called last, so the DataContext is the collection passed in rather than the one from
            // the field initializer.
            SetDataContext();
        }
        #endregion

        #region Public methods

        public FileSystemItemsGroupingCollection GroupingCollection
        {
            get { return groupingCollection; }
            set
            {
                // This only replaces the field. The DataContext keeps the old collection until
                // SetDataContext is called again.
                if (groupingCollection == value) return;
                groupingCollection = value;
                OnPropertyChanged("GroupingCollection");
            }
        }
        #endregion

        #region Private methods

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #region Add Group Member handling
        private void AddGroup_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string newGroupName = string.Empty;

            // When the list exists but is empty, the first click adds the default group and
            // returns without asking for a name.
            if (GroupingCollection.FileSystemItemsGroupList != null && GroupingCollection.FileSystemItemsGroupList.Count == 0)
            {                
              GroupingCollection.AddDefaultGroup();
              return;
            }
            // A cancelled dialog returns false, and then no group is added.
            if (GetGroupName(string.Empty, out newGroupName))
            {
                var newGroup = new FileSystemItemsGroup() { GroupName = newGroupName };
                GroupingCollection.FileSystemItemsGroupList.Add(newGroup);
            }
        }

        /// <summary>
        /// Shows a modal input dialog owned by the main window and pre-fills it with
        /// currentGroupName when that is not empty. It returns true with the typed text only when
        /// OK was pressed; otherwise newGroupName stays the empty string. The text is not checked,
        /// so an empty or duplicate name is accepted.
        /// </summary>
        private static bool GetGroupName(string currentGroupName,out string newGroupName)
        {
            var inputDialog = new InputDialog();
            inputDialog.Owner = Constants.MainWindow;
            inputDialog.Title = "Enter a group Name";
            inputDialog.txtBlockFieldName.Text = "Group Name";
            newGroupName = string.Empty;
            inputDialog.ShowEditButton = false;
            if (!string.IsNullOrEmpty(currentGroupName))
            {
                inputDialog.txtFieldValue.Text = currentGroupName;
            }
            inputDialog.ShowDialog();
            if (inputDialog.IsOkPressed)
            {
                newGroupName = inputDialog.txtFieldValue.Text;
                return true;
            }
            return false;
        }
        #endregion

        #region Delete Group
        private void CommandBinding_DeleteGroup(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var selectedgroup = GetSelectedGroup();
            // Remove works on the reference that GetSelectedGroup returned. A null there leaves
            // the list unchanged.
            GroupingCollection.FileSystemItemsGroupList.Remove(selectedgroup);
        }
       
        /// <summary>
        /// Returns the first group with IsSelected set, or null when none is selected. The query is
        /// run twice, once by Count and once by First.
        /// </summary>
        private FileSystemItemsGroup GetSelectedGroup()
        {
            var grp = from fileSystemItemsGroup in GroupingCollection.FileSystemItemsGroupList where fileSystemItemsGroup.IsSelected select fileSystemItemsGroup;

            if (grp.Count() > 0)
                return grp.First();
            return null;
        }
        /// <summary>
        /// Only ever sets CanExecute to true. When no group is selected it leaves the value it
        /// arrived with.
        /// </summary>
        private void IsGroupSelectedCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            var grp = GetSelectedGroup();

            if (grp != null)
                e.CanExecute = true;
        }
        #endregion

        #region EditGroupName
        private void CommandBinding_EditGroupName(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var grp = GetSelectedGroup();
            var newGroupName = string.Empty;

            // The current name pre-fills the dialog. The group is renamed only when OK is pressed,
            // so cancelling keeps the old name.
            if (GetGroupName(grp.GroupName, out newGroupName))
            {
                grp.GroupName = newGroupName;
            }
        }
        #endregion

        #region Add Data Files
        private void CommandBinding_AddDataFiles(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var grp = GetSelectedGroup();

            // Multiple selection is on and the paths are treated as data files. The filter string
            // offers .xml, .csv and .cxml entries, with .xml as the default extension.
            OpenAddFilesDialog(grp.FileSystemItemsList, ".xml",
                               "Data files (*.xml)|*.xml|Csv Data Files (*.csv)|*.csv| Compressed Data Files (*.cxml) | *.cxml",
                               true, true);
        }
        #endregion
        #region Open Files Dialog
        private void OpenAddFilesDialog(System.Collections.ObjectModel.ObservableCollection<FileSystemItem> coll, string extension, string filter, bool selectMultipleFiles, bool addingDataFiles)
        {
            var openFileDialog = new OpenFileDialog
            {
                AddExtension = true,
                DefaultExt = extension,
                Filter = filter,
                Multiselect = selectMultipleFiles
            };
            // ShowDialog returns a nullable bool, and only true means the user confirmed a
            // selection. Null or false leaves the collection unchanged.
            bool? retVal = openFileDialog.ShowDialog();

            if (retVal != null && (bool)retVal)
            {
                // FileNames holds every selected path, which matters because Multiselect may be
                // on.
                AddFiles(openFileDialog.FileNames, addingDataFiles, coll);               
            }
        }
        #endregion

        /// <summary>
        /// Checks each path on its own and appends the accepted ones to coll; a rejected file shows
        /// a message and is skipped. Paths are not compared with what is already in coll, so the
        /// same file can be added twice.
        /// </summary>
        private void AddFiles(string[] files, bool addingDataFiles, System.Collections.ObjectModel.ObservableCollection<FileSystemItem> coll)
        {
            foreach (var fileName in files)
            {
                if (addingDataFiles)
                {
                    // This check comes first, so a file that passes it never reaches the IsQtmFile
                    // test. The extension comparison is case-sensitive: "a.cxml" matches here,
                    // while "a.CXML" falls through to the later checks.
                    if (QTMToSUITEXmlConvertor.IsQsprFile(fileName)|| Path.GetExtension(fileName) ==".cxml")
                    {
                        coll.Add(new FileItem { FullPath = fileName });                      
                        // Each accepted file overwrites IsQtmData, so the last accepted file
                        // decides the flag. For example, adding "a.cxml" and then a file that
                        // passes IsQtmFile leaves the flag true.
                        GroupingCollection.IsQtmData = false;
                    }
                    else if (CommonFunctions.IsQtmFile(fileName))
                    {
                       coll.Add(new FileItem { FullPath = fileName, IsSuiteFile = false });

                        GroupingCollection.IsQtmData = true;
                    }
                    else if (CommonFunctions.IsFileTypeSupported(fileName))
                    {
                        coll.Add(new FileItem { FullPath = fileName, IsSuiteFile = false });                       
                        GroupingCollection.IsQtmData = false;
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("File " + fileName + " is not a valid data file and will be skipped");
                    }
                }
                else
                {
                    // With addingDataFiles false, the only files accepted are those that pass the
                    // format descriptor check.
                    if (CommonFunctions.IsFormatDescriptorFile(fileName))
                    {
                        coll.Add(new FileItem { FullPath = fileName });                      
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("File " + fileName + " is not a valid format descriptor file and will be skipped");
                    }
                }
            }
        }

        #region CanExecute for Add/Delete
        private void GroupPresent_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Unlike IsGroupSelectedCommand_CanExecute, this sets CanExecute explicitly in both
            // cases.
            e.CanExecute = GetSelectedGroup() != null;
        }
        #endregion

        #region Add Data Folder
        private void CommandBinding_AddDataFolder(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var grp = GetSelectedGroup();
            // The folder path is typed into an input dialog rather than picked from a browser.
            OpenAddFoldersDialog(grp.FileSystemItemsList, true);
        }
        #endregion

        #region Open Folders Dialog
        private void OpenAddFoldersDialog(System.Collections.ObjectModel.ObservableCollection<FileSystemItem> coll, bool addingDataFolder)
        {
            var folderDialog = new InputDialog();
            folderDialog.Owner = Constants.MainWindow;
            folderDialog.txtBlockFieldName.Text = "Enter folder path";
            // ShowEditButton is true here, while the group name dialog sets it to false.
            folderDialog.ShowEditButton = true;
            folderDialog.ShowDialog();
            if (folderDialog.IsOkPressed)
            {
                // When addingDataFolder is false, pressing OK adds nothing.
                if (addingDataFolder)
                {
                    AddFolder(coll, folderDialog.txtFieldValue.Text);
                }
            }

        }
        #endregion

        /// <summary>
        /// Adds the whole directory as a single FolderItem holding its full path; the files inside
        /// are not added one by one.
        /// </summary>
        private void AddFolder(System.Collections.ObjectModel.ObservableCollection<FileSystemItem> coll, string dir)
        {
            DirectoryInfo directoryInfo = null;
            try
            {
                // The DirectoryInfo constructor throws ArgumentException for an empty path or a
                // path with invalid characters. That exception is caught and reported here, and
                // only that one.
                directoryInfo = new DirectoryInfo(dir);
            }
            catch (ArgumentException ex)
            {
                System.Windows.MessageBox.Show("Wrong path specified : " + ex.Message);
                return ;
            }
            // Stops on a well-formed path that does not name an existing directory, so a missing
            // folder is never added.
            if (!Directory.Exists(directoryInfo.FullName))
            {
                System.Windows.MessageBox.Show("The directory path entered is not valid!");
                return;
            }
            // The flag becomes true if any file returned by GetFiles passes IsQtmFile, and false
            // otherwise. This overwrites whatever earlier additions set.
            GroupingCollection.IsQtmData = CommonFunctions.GetFiles(directoryInfo, true).Any(dataFile => CommonFunctions.IsQtmFile(dataFile.FullName));
            coll.Add(new FolderItem { FullPath = directoryInfo.FullName });
        }
        #region Delete Data Files/Folder
        private void CommandBinding_RemoveDataFilesFolder(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var grp = GetSelectedGroup();
            DeleteSelectedDataMinerItems(grp.FileSystemItemsList);
        }
        /// <summary>
        /// The selected items are copied into a separate list before removal. Removing while the
        /// LINQ query still walks the ObservableCollection would change the collection during
        /// enumeration, which throws InvalidOperationException.
        /// </summary>
        private void DeleteSelectedDataMinerItems(System.Collections.ObjectModel.ObservableCollection<FileSystemItem> fileSystemItemsList)
        {
            List<FileSystemItem> fileSystemItems = GetSelectedFileSystemItems(fileSystemItemsList);
            fileSystemItems.ForEach(fileSystemItem => fileSystemItemsList.Remove(fileSystemItem));
        }

        private static List<FileSystemItem> GetSelectedFileSystemItems(System.Collections.ObjectModel.ObservableCollection<FileSystemItem> fileSystemItemsList)
        {
            var selectedFilesAndFolders = from fileSystemItem in fileSystemItemsList where fileSystemItem.IsSelected select fileSystemItem;
            // Building the List runs the query at once, giving a fixed snapshot of the selected
            // items.
            return new List<FileSystemItem>(selectedFilesAndFolders);
        }
        private void RemoveDataFilesFolder_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            var grp = GetSelectedGroup();
            // When no group is selected, CanExecute is left as it arrived.
            if (grp != null)
            e.CanExecute = GetSelectedFileSystemItems(grp.FileSystemItemsList).Count() > 0;
        }
        #endregion
        private void listViewFileSystemItems_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            ////The drag event occurs when we select the Drop target, not the drag source.
            if (e.Data is System.Windows.DataObject && ((System.Windows.DataObject)e.Data).ContainsFileDropList())
            {
                // Any file drop list gets the Move effect. Every other kind of data shows the None
                // effect.
                e.Effects = System.Windows.DragDropEffects.Move;
            }
            else
            {
                e.Effects = System.Windows.DragDropEffects.None;
            }
        }

        /// <summary>
        /// Splits the dropped paths into existing directories and everything else. The rest go
        /// through AddFiles in data mode, so invalid files get the same skip message as files from
        /// the dialog.
        /// </summary>
        private void listViewFileSystemItems_Drop(object sender, System.Windows.DragEventArgs e)
        {
            List<string> dataFiles = new List<string>();
            List<string> dataFolders = new List<string>();
            if (e.Data is System.Windows.DataObject && ((System.Windows.DataObject)e.Data).ContainsFileDropList())
            {
                foreach (string dir in ((System.Windows.DataObject)e.Data).GetFileDropList())
                {
                    // A path that is not an existing directory counts as a file even if it no
                    // longer exists; the checks in AddFiles then decide whether it is kept.
                    if (System.IO.Directory.Exists(dir))
                    {
                        dataFolders.Add(dir);
                    }
                    else dataFiles.Add(dir);
                }
            }
            
            {
                var grp = GetSelectedGroup();
                // With no selected group the drop is ignored, so the user has to select a group
                // before dragging.
                if (grp == null) return;
            
                // Files are added before folders. When both are dropped, IsQtmData therefore ends
                // with the result of the last folder.
                AddFiles(dataFiles.ToArray(), true, grp.FileSystemItemsList);
                foreach (var dir in dataFolders)
                {
                    AddFolder(grp.FileSystemItemsList, dir);

                }
            }
            
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        internal void SetDataContext()
        {
            // Bindings in the view resolve against the grouping collection, not against this
            // control. The FilterManager property is therefore not the source of those bindings.
            DataContext = GroupingCollection;
        }

        #region Filter related event handlers
        private void AddFilterButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // GetFiles returns a list with a Count, and that count must be above zero before a
            // filter can be added.
            var listOfFiles = GroupingCollection.GetFiles();
            if (listOfFiles.Count > 0)
            {
                // The extension test is exact and case-sensitive. For example, [a.xml, b.csv]
                // fails, and so does "c.XML", which shows the XML-only message.
                if (listOfFiles.All(
                    file => Path.GetExtension(file.FullPath) == ".xml"))
                {
                    FilterManager.AddNewFilter(listOfFiles);
                }
                else
                {
                    System.Windows.MessageBox.Show("Filters are supported for XML files only");
                }
            }
            else
            {
                System.Windows.MessageBox.Show("No files added");
            }
        }

        private void FiltersList_Changed(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Event is fired when filters are created as well as when the selection of the list boxes are changed
            var aComboBox = sender as System.Windows.Controls.ComboBox;
            // The sender must be a ComboBox whose SelectedItem is a FilterTitle. Any other sender
            // or selection is ignored.
            if (aComboBox != null)
            {
                var aFilterTitle = aComboBox.SelectedItem as FilterTitle;
                if (aFilterTitle != null)
                {
                    // Take action only when selecting the list of filter names
                    if (aFilterTitle.Title != "Select a Field")
                    {
                        // Check if filter item is associated with the combobox
                        var aFilterItem = aComboBox.Tag as DataFilter;
                        // Re-selecting the field that is already set does nothing, which avoids
                        // reloading values when the list box only refreshes. The filter object
                        // comes from the combo box's Tag.
                        if (aFilterItem != null && aFilterItem.FilterName != aFilterTitle.Title)
                        {
                            // Update filter selection on the filter object
                            aFilterItem.FilterCategory = aFilterTitle.FilterCategory;
                            aFilterItem.FilterName = aFilterTitle.Title;

                            var listOfFiles = GroupingCollection.GetFiles();
                            // With no files added, the filter's field changes but its old values
                            // stay in place.
                            if (listOfFiles.Count > 0)
                            {
                                LoadFilterValues(aFilterItem, listOfFiles);
                            }
                        }
                    }
                }
            }
        }

        private static void LoadFilterValues(DataFilter filter, List<FileItem> listOfFiles)
        {
            // The values are cleared first so that values from the previous field are not mixed
            // with those of the new one.
            filter.FilterValues.Clear();
            filter.PopulateFilterValues(listOfFiles);
        }

        private void DeleteFilterCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter must be the DataFilter to remove. Any other parameter type
            // does nothing.
            var dataFilter = e.Parameter as DataFilter;
            if (dataFilter != null) FilterManager.FilterCollection.Remove(dataFilter);
        }

        private void ResetFiltersButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clears both the list and the collection on the manager, leaving no filters behind.
            FilterManager.FiltersList.Clear();
            FilterManager.FilterCollection.Clear();
        }

        #endregion
    }
}
