using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.XPath;
using System.Xml;
using System.Xml.Serialization;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.Plugins.QueryPlugins
{
    #region DataFilterManager class
    //Class contains all the required collections and functions that deals with filters
    [Serializable()]
    public class DataFilterManager : BindableObject, IXmlSerializationCallback
    {
        #region Properties
        private ObservableCollection<FilterTitle> filtersList;
        //contains all possible field names which can be used as filters
        public ObservableCollection<FilterTitle> FiltersList
        {
            get { return filtersList; }
            set
            {
                if (filtersList == value)
                    return;
                filtersList = value;
                OnPropertyChanged("FiltersList");
            }
        }

        private ObservableCollection<DataFilter> filterCollection;
        //contains all the data filters created by user
        public ObservableCollection<DataFilter> FilterCollection
        {
            get { return filterCollection; }
            set
            {
                if (filterCollection == value)
                    return;
                filterCollection = value;
                OnPropertyChanged("FilterCollection");
            }
        }
        #endregion

        #region Constructor and Event Handler
        //Constructor , adds a event handler for filtercollectionchanged
        public DataFilterManager()
        {
            FiltersList = new ObservableCollection<FilterTitle>();
            FilterCollection = new ObservableCollection<DataFilter>();
            FilterCollection.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
            FilterCollection.CollectionChanged += FilterCollection_CollectionChanged;
        }

        void FilterCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("FilterCollection");
        } 
        #endregion

        #region Functions
        //This function retrieves all the possible filter fields from the files contained in the DataSource provided
        private void PopulateFiltersList(List<FileItem> files, bool addNewFilter = false)
        {
            FiltersList.Clear();
            FiltersList.Add(new FilterTitle { FilterCategory = "Loading Please wait..." });

            // Initialize off thread worker to load params
            BackgroundWorker populateFiltersWorker = new BackgroundWorker();

            // Set off thread worker method
            populateFiltersWorker.DoWork += populateFiltersWorker_DoWork;

            // Set call back 
            populateFiltersWorker.RunWorkerCompleted += populateFiltersWorker_RunWorkerCompleted;

            //combine selected files and addnewfilter so as to pass to worker thread
            Tuple<List<FileItem>, bool> wrk = new Tuple<List<FileItem>, bool>(files, addNewFilter);

            // Start off thread worker to load params
            populateFiltersWorker.RunWorkerAsync(wrk);
        }

        //Is getting executed once the off thread worker has finished parsing files for filterfields
        void populateFiltersWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker always sets a three-part tuple; if DoWork threw, an empty tuple stands in
            // so that only the General titles are listed.
            var lst = e.Error == null ? e.Result as Tuple<List<string>, List<string>, bool> : new Tuple<List<string>, List<string>, bool>(null, null, false);

            //populate the FiltersList with all field names so they can be used for filtering
            FiltersList.Clear();
            // These five General titles are always added in this order; "Select a Field" comes
            // first so a new filter's combo starts on a placeholder.
            FiltersList.Add(new FilterTitle { FilterCategory = "General", Title = "Select a Field" });
            FiltersList.Add(new FilterTitle { FilterCategory = "General", Title = "TestName" });
            FiltersList.Add(new FilterTitle { FilterCategory = "General", Title = "ParameterName" });
            FiltersList.Add(new FilterTitle { FilterCategory = "General", Title = "GlobalResult" });
            FiltersList.Add(new FilterTitle { FilterCategory = "General", Title = "TestResult" });

            // Input titles follow the General ones and config titles come last, each in the order
            // first seen across the scanned files.
            if (lst.Item1 != null && lst.Item1.Count > 0)
                lst.Item1.ForEach(inputName => FiltersList.Add(new FilterTitle { FilterCategory = "Input Parameters", Title = inputName }));
            if (lst.Item2 != null && lst.Item2.Count > 0)
                lst.Item2.ForEach(runtitleName => FiltersList.Add(new FilterTitle { FilterCategory = "Tester Configurations", Title = runtitleName }));
            

            //if called by add new filter then add a default filter once the filtertitles have been loaded
            if (lst.Item3)
                AddFilter();
            //notify all elements dependant on FiltersList collection that update has occured.
            OnPropertyChanged("FiltersList");
        }
        
        //is run in a off thread worker and returns a generic list of all the filter fields existing in the selected source contents
        void populateFiltersWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //get the parameters passed to the worker thread
            Tuple<List<FileItem>, bool> parameter = e.Argument as Tuple<List<FileItem>, bool>;

            //get the contents passed to the worker thread
            List<FileItem> files = parameter.Item1;

            //create a blank list which will contain the filter fields
            List<string> InputTitles = new List<string>();
            // Config titles are only collected from TRK files; suite files contribute input titles
            // only.
            List<string> ConfigTitles = new List<string>();

            //ensure files are loaded
            if (files != null)
            {
                //parse the first 20 files looking for all the possible filter field names
                foreach (FileItem item in files.Take(20))
                {
                    // The comparison is case-sensitive, so a file ending in ".XML" is skipped.
                    if (Path.GetExtension(item.FullPath) == ".xml")
                    {
                        XPathDocument doc;
                        // DTDs are ignored and no resolver is set, so reading a result file never
                        // fetches external entities.
                        using (XmlReader reader = XmlReader.Create(item.FullPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                            doc = new XPathDocument(reader);
                        XPathNavigator nav = doc.CreateNavigator();

                        if (item.IsSuiteFile)
                        {
                            //get  title from "//Inputs/DI/N" in Suite file
                            List<string> listInputNames = CommonFunctions.GetValuesFromXQuery(nav, @"//Inputs/DI/N");

                            // Suite input names are kept only if they are also in
                            // DefaultLoopConditions; TRK input names below are taken without that
                            // check.
                            foreach (string inputName in listInputNames)
                                if (!InputTitles.Contains(inputName) && PritaLioGlobalInformation.DefaultLoopConditions.Contains(inputName))
                                    InputTitles.Add(inputName);
                        }
                        else
                        {
                            //get  title from "//Inputs/Input/Key" in TRK file
                            List<string> listInputNames = CommonFunctions.GetValuesFromXQuery(nav, @"//Inputs/Input/Key");

                            foreach (string inputName in listInputNames)
                                if (!InputTitles.Contains(inputName))
                                    InputTitles.Add(inputName);


                            // title from "//Config/Information/Info/Key" for configuration strip
                            List<string> listRunTitleNames = CommonFunctions.GetValuesFromXQuery(nav, @"//Config/Information/Info/Key");
                            foreach (string runtitleName in listRunTitleNames)
                                if (!ConfigTitles.Contains(runtitleName))
                                    ConfigTitles.Add(runtitleName);
                        }
                    }
                }
            }

            // The add-filter flag is passed through unchanged so the completion handler can act on
            // it on the UI thread.
            Tuple<List<string>, List<string>, bool> tuple = new Tuple<List<string>, List<string>, bool>(InputTitles, ConfigTitles, parameter.Item2);

            e.Result = tuple;

        }

        //function is called when user clicks on add filter button
        //if the filter titles are not loaded yet then they need to be loaded
        //else it will add a new filter to the filter collection
        internal void AddNewFilter(List<FileItem> listOfFiles)
        {
            // A non-empty FiltersList, including the single loading placeholder, counts as loaded,
            // so a second click during loading adds a filter at once with the placeholder as its
            // only title.
            if (FiltersList.Count > 0)
                AddFilter();
            else
                PopulateFiltersList(listOfFiles, true);
        }

        //adds a new filter to the filter collection
        private void AddFilter()
        {
            //create new filter
            DataFilter filter = new DataFilter();

            //add filter to the filtercollection
            FilterCollection.Add(filter);

            // Each filter gets its own view over a snapshot list, so later changes to FiltersList
            // do not reach filters that already exist, and each combo keeps its own current item.
            ListCollectionView newTitleCategoryCollectionView = new ListCollectionView(FiltersList.OrderBy(filterTitle => filterTitle.FilterCategory).ToList());
            // OrderBy is stable, so grouping by category keeps the insertion order of titles
            // within each group.
            newTitleCategoryCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("FilterCategory"));

            filter.FiltersListCollectionView = newTitleCategoryCollectionView;
        }
        #endregion

        //function is called by serializer once deserialization has occured
        //adds filterslist to the new filtercollection created by serializer
        public void OnXmlDeserialization()
        {
            foreach (DataFilter filter in FilterCollection)
            {
                // First throws if no title matches the saved FilterName, so FiltersList must
                // already hold the saved titles before deserialization completes.
                FilterTitle filterTitle = FiltersList.First(filterTitle1 => filterTitle1.Title == filter.FilterName);

                //create new collectionview with filters title>filtercategory
                ListCollectionView newTitleCategoryCollectionView = new ListCollectionView(FiltersList.OrderBy(filterTitle1 => filterTitle1.FilterCategory).ToList());
                newTitleCategoryCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("FilterCategory"));

                // Restores the saved selection in the new view; the view is built the same way
                // AddFilter builds it.
                newTitleCategoryCollectionView.MoveCurrentTo(filterTitle);

                filter.FiltersListCollectionView = newTitleCategoryCollectionView;
            }
        }
    } 
    #endregion

    //Class that represents a data filter, each data filter would contain a bunch of Filter values
    #region DataFilter class
    [Serializable()]
    public class DataFilter : BindableObject
    {
        #region Properties
        //holds all the filterfields read from the current set of files, used to populate the filter combo box
        private ListCollectionView filtersListCollectionView;
        /// <summary>
        /// Views are rebuilt by OnXmlDeserialization, so they are left out of the XML.
        /// </summary>
        [XmlIgnore]
        public ListCollectionView FiltersListCollectionView
        {
            get { return filtersListCollectionView; }
            set
            {
                filtersListCollectionView = value;
                OnPropertyChanged("FiltersListCollectionView");
            }
        }

        //contains the selected filter from the combobox 
        private string filterName;
        public string FilterName
        {
            get { return filterName; }
            set
            {

                if (filterName == value)
                    return;
                filterName = value;
                OnPropertyChanged("FilterName");
            }
        }

        //contains the category of the selected filter from the combobox 
        private string filterCategory;
        public string FilterCategory
        {
            get { return filterCategory; }
            set
            {
                if (filterCategory == value)
                    return;
                filterCategory = value;
                OnPropertyChanged("FilterCategory");
            }
        }


        //contains all possible field values for the selected filter name
        private ObservableCollection<FilterVal> filterValues;
        public ObservableCollection<FilterVal> FilterValues
        {
            get { return filterValues; }
            set
            {
                if (filterValues == value)
                    return;

                filterValues = value;
                OnPropertyChanged("FilterValues");
            }
        }
        #endregion

        #region Constructor and Event Handler
        //Constructor , adds a event handler for filtervalues_collectionchanged
        public DataFilter()
        {
            FilterValues = new ObservableCollection<FilterVal>();
            FilterValues.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
            FilterValues.CollectionChanged += FilterValues_CollectionChanged;
        }

        //fires when the filtervalues collection has been modified
        void FilterValues_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("FilterValues");
        }
        #endregion

        #region Functions
        //function creates a off thread worker to read all files in the source if required
        //loads all possible filter criteria based on filtername selected from the combo box
        public void PopulateFilterValues(List<FileItem> files)
        {
            //clear all filtervalues , it means data is changed
            FilterValues.Clear();
            // The placeholder stays visible until the worker finishes; it then shows either the
            // values or "Loading failed".
            FilterValues.Add(new FilterVal { FilterValue = "Loading data" });

            // Initialize off thread worker to load params
            BackgroundWorker populateFilterValuesWorker = new BackgroundWorker();

            // Set off thread worker method
            populateFilterValuesWorker.DoWork += populateFilterValuesWorker_DoWork;

            // Set call back 
            populateFilterValuesWorker.RunWorkerCompleted += populateFilterValuesWorker_RunWorkerCompleted;

            //pass selected files to worker thread
            populateFilterValuesWorker.RunWorkerAsync(files);
        }


        //Is getting executed once the off thread worker has finished parsing files for filtervalues
        void populateFilterValuesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //get the list of filtervalues passed from the thread
            var filterValName = e.Error == null ? e.Result as SortedSet<string> : null;

            //ensure that the worker returned a result
            if (filterValName != null)
            {
                FilterValues.Clear();

                //set the  filter field values for the selected filtername
                filterValName.ForEach(val => FilterValues.Add(new FilterVal { FilterValue = val }));
            }
            else
            {
                FilterValues.Clear();
                FilterValues.Add(new FilterVal { FilterValue = "Loading failed" });
            }

            //notify all elements dependant on FilterValues collection that update has occured.
            OnPropertyChanged("FilterValues");
        }


        //is run in a off thread worker and returns a generic list of all filter field values (filtered by the selected source and selected filter name)
        void populateFilterValuesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //get the contents passed to the worker thread
            List<FileItem> files = e.Argument as List<FileItem>;

            //create a sorted set which contains the filter values
            //the set will hold all unique values
            SortedSet<string> filterValuesNames = new SortedSet<string>();

            //ensure files are loaded
            if (files != null)
            {
                //parse the first 20 files looking for all the possible filter values for selected filtername
                foreach (FileItem item in files.Take(20))
                {
                    // Unlike the title scan, every file is parsed here regardless of extension, so
                    // a non-XML file makes XmlReader throw and the load fail.
                    XPathDocument doc;
                    using (XmlReader reader = XmlReader.Create(item.FullPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                        doc = new XPathDocument(reader);
                    XPathNavigator nav = doc.CreateNavigator();

                    // filterName and filterCategory are read from the worker thread, so changing
                    // the selection while loading can mix old and new values.
                    if (item.IsSuiteFile)
                    {
                        // Suite files require the General category for the built-in names, while
                        // the TRK branch matches on name alone.
                        if (filterName == "TestName" && filterCategory == "General")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, @"//Test/Name"));
                        else if (filterName == "ParameterName" && filterCategory == "General")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, @"//Result/DI/N"));
                        else if (filterName == "GlobalResult" && filterCategory == "General")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, "//TestCollection/PassFail/DI/V"));
                        else if (filterName == "TestResult" && filterCategory == "General")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, "//Test/PassFail/DI/V"));
                        else if (filterCategory == "Input Parameters")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, "//Inputs/DI[N = \"" + filterName + "\"]/V"));
                    }
                    else
                    {
                        if (filterName == "TestName")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, @"//TEST/TNAME"));
                        else if (filterName == "ParameterName")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, @"//ParamResults/N | //Array/N"));
                        else if (filterName == "GlobalResult")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, "//Config/Result"));
                        else if (filterName == "TestResult")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, "//TEST/RES"));
                        else if (filterCategory == "Input Parameters")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, "//Inputs/Input[Key=\"" + filterName + "\"]/Value"));
                        else if (filterCategory == "Tester Configurations")
                            filterValuesNames.AddRange(CommonFunctions.GetValuesFromXQuery(nav, "//Config/Information/Info[Key=\"" + filterName + "\"]/Value"));
                    }
                }
            }
            e.Result = filterValuesNames;
        }

        //returns true or false if all filtervalues share that selection state, else returns null
        public bool? AllFilterValuesSelected
        {
            get
            {
                bool? myret = null;
                // Yields null for an empty list, true or false when every value agrees, and null
                // as soon as two differ; for example true, true, false gives null.
                for (int i = 0; i < FilterValues.Count; i++)
                {
                    if (i == 0)
                        myret = FilterValues[i].IsSelected;
                    else
                    {
                        if (myret != FilterValues[i].IsSelected)
                        {
                            myret = null;
                            break;
                        }
                    }
                }
                return myret;
            }
            set
            {
                // Null, the checkbox's mixed state, changes nothing, so a tri-state click cannot
                // clear a selection.
                if (!value.HasValue) return;

                for (int i = 0; i < FilterValues.Count; i++)
                    FilterValues[i].IsSelected = (bool)value;

                OnPropertyChanged("AllFilterValuesSelected");
            }
        }

        //overriden function used to notify that a property has been changed in a collection child
        public override void Changed(string changedFieldName)
        {
            // base.Changed runs both before and after the notification, so base handlers see every
            // change twice.
            base.Changed(changedFieldName);

            //notify all elements dependant on the AllFilterValuesSelected property that its value has changed
            if (changedFieldName == "IsSelected")
                OnPropertyChanged("AllFilterValuesSelected");

            base.Changed(changedFieldName);
        } 
        #endregion
    }
    #endregion

    #region FilterVal class
    [Serializable()]
    public class FilterVal : BindableObject
    {
        #region Properties
        //contains a filter field value
        private string filterValue;
        public string FilterValue
        {
            get { return filterValue; }
            set
            {
                if (filterValue == value)
                    return;
                filterValue = value;
                OnPropertyChanged("FilterValue");
            }
        }

        //contains check box status  of that particular filter value
        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        } 
        #endregion
    }
    #endregion

    #region Filtertitle class
    [Serializable()]
    public class FilterTitle : BindableObject
    {
        #region Properties
        //contains the name of the filter category , valid categories are General,Input Parameters and Tester Configurations
        private string filterCategory;
        public string FilterCategory
        {
            get { return filterCategory; }
            set
            {
                if (filterCategory == value)
                    return;
                filterCategory = value;
                OnPropertyChanged("FilterCategory");
            }
        }


        //contains the name of the filterfield
        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                if (title == value)
                    return;
                title = value;
                OnPropertyChanged("Title");
            }
        } 
        #endregion
    } 
    #endregion
}
