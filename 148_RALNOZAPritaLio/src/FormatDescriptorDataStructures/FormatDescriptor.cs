/*
 * Holds the editable model of an output format: a list of sheet descriptors in OutputGroupSet plus
 * PPT grouping settings, while UI flags such as expansion and selection stay out of the XML.
 * Reading and writing go through the XML serialization in CommonFunctions. Writing stamps Version
 * from CurrentVersion, and reading sets FilePath and rebuilds parent links. Setters raise a
 * property change only when the value differs, and edits inside either collection are reported as
 * a change of that collection property. The static Create methods build trimmed copies, either for
 * a selection or for a single item.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.Utilities;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class FormatDescriptor : BindableObject
    {
        /// <summary>
        /// Written as an XML attribute; with DefaultValue(0), XmlSerializer leaves the attribute
        /// out when the value is 0, and a file without it reads back as 0.
        /// </summary>
        private int version;
        
        [XmlAttribute]
        [DefaultValue(0)]
        public int Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        /// <summary>
        /// Set to 1 in the constructor and never stored, so after a read Version keeps the number
        /// from the file while this stays 1.
        /// </summary>
        private int currentVersion;
        [XmlIgnore]
        public int CurrentVersion
        {
            get { return this.currentVersion; }
            set { this.currentVersion = value; }
        }

        private ObservableCollection<OutputGroupSetDescriptor> outputGroupSet;
        [XmlElement("OutputGroupSet", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<OutputGroupSetDescriptor> OutputGroupSet
        {
            get 
            { 
                return this.outputGroupSet;
            }
            set 
            { 
                // The check is by reference, so assigning the same collection again raises
                // nothing.
                if (this.outputGroupSet == value) return;
                 this.outputGroupSet = value; 
                OnPropertyChanged("OutputGroupSet");
            }
        }

        private bool isExpanded;
        [XmlIgnore]
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded == value) return;
                isExpanded = value; 
                OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Not saved. Its changes are stopped in the Changed override.
        /// </summary>
        private bool pptMode;
        [XmlIgnore]
        public bool PPTMode
        {
            get
            {
                return pptMode;
            }
            set
            {
                if (pptMode == value) return;
                pptMode = value;
                // The descriptor's own change is raised first, then the same value is pushed down
                // to each sheet.
                OnPropertyChanged("PPTMode");
                if (OutputGroupSet != null)
                    OutputGroupSet.ForEach(outputGroupSet => outputGroupSet.PPTMode = value);
            }
        }

        /// <summary>
        /// Has no XmlIgnore, so unlike the UI flags it is saved with the file.
        /// </summary>
        private bool groupCharts;
        public bool GroupCharts
        {
            get
            {
                return groupCharts;
            }
            set
            {
                if (groupCharts == value) return;
                groupCharts = value;
                OnPropertyChanged("GroupCharts");
            }
        }

        /// <summary>
        /// Saved with the file, but it gets collection handlers only from the constructor; a list
        /// later given to the setter gets none from this class.
        /// </summary>
        private ObservableCollection<PPTGroup> pptGroupsList;
        public ObservableCollection<PPTGroup> PPTGroupsList
        {
            get
            {
                return pptGroupsList;
            }
            set
            {
                if (this.pptGroupsList == value) return;
                this.pptGroupsList = value;
                OnPropertyChanged("PPTGroupsList");
            }
        }

        /// <summary>
        /// Reports adds, removes and moves inside the list as a change of PPTGroupsList, so
        /// listeners on the property also see edits to its contents.
        /// </summary>
        private void PPTGroupsList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("PPTGroupsList");
        }

        private bool isSelected;
        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (isSelected == value) return;
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Assigns through the setters, so each one raises its property change during construction.
        /// </summary>
        public FormatDescriptor()
        {
            this.currentVersion = 1;
            OutputGroupSet = new ObservableCollection<OutputGroupSetDescriptor>();
            IsExpanded = true;
            PPTGroupsList = new ObservableCollection<PPTGroup>();
            IsSelected = true;//for passing as data object

            // Handlers run in subscription order, so parent links are set on added items before
            // the collection change is reported.
            OutputGroupSet.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            OutputGroupSet.CollectionChanged += this.OutputGroupSet_CollectionChanged;

            PPTGroupsList.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            PPTGroupsList.CollectionChanged += PPTGroupsList_CollectionChanged;
        }

        /// <summary>
        /// Changes to IsExpanded, IsSelected and PPTMode stop here and never reach base.Changed;
        /// any other name, such as "FilePath" or "OutputGroupSet", is passed on.
        /// </summary>
        public override void Changed(string changedFieldName)
        {
            if (changedFieldName == "IsExpanded" || changedFieldName == "IsSelected" )
                return;
            if (changedFieldName == "PPTMode")
                return;
            base.Changed(changedFieldName);
        }

        [XmlIgnore]
        public bool IsNewFile { get; set; }

        /// <summary>
        /// Runs the parameterless constructor first, so the collections and handlers exist before
        /// FilePath is set.
        /// </summary>
        public FormatDescriptor(string filePath)
            : this()
        {
            this.FilePath = filePath;
        }

        private void OutputGroupSet_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("OutputGroupSet");
        }

        string filePath;
        [XmlIgnore]
        public string FilePath
        {
            get { return this.filePath; }
            set 
            {
                if (this.filePath == value) return;
                this.filePath = value;
                OnPropertyChanged("FilePath");
            }
        }

        [XmlIgnore]
        public string FileName
        {
            // Path.GetFileName returns null for a null FilePath, so a descriptor never given a
            // path has no file name.
            get { return Path.GetFileName(FilePath); }
        }

        /// <summary>
        /// Returns null when deserialization yields null. Only a loaded descriptor gets its
        /// FilePath and rebuilt parent links, and CreateCurrentItemFormatDescriptor relies on
        /// Parent.
        /// </summary>
        public static FormatDescriptor ReadFormatDescriptor(string filePath)
        {
            FormatDescriptor fd = null;
            fd = CommonFunctions.Deserialize<FormatDescriptor>(filePath);
            if (fd != null)
            {
                fd.FilePath = filePath;
                fd.EstablishParentChildRelationship();
            }
            return fd;
        }

        public static void WriteFromatDescriptor(FormatDescriptor fd, string filePath)
        {
            // Version is stamped before Serialize so the file carries CurrentVersion. FilePath and
            // ResetChange come after, so if Serialize throws they are left as they were.
            fd.Version = fd.CurrentVersion;
            CommonFunctions.Serialize<FormatDescriptor>(filePath, fd);
            fd.FilePath = filePath;
            fd.ResetChange();
        }

        public static FormatDescriptor CreateSelectedDescriptorsFormatDescriptor(FormatDescriptor orignalFormatDescriptor)
        {
            // Trimming and stamping act on the object returned by ObjectCopier.GetCopy, not on the
            // descriptor passed in.
            FormatDescriptor newFormatDescriptor = (FormatDescriptor)ObjectCopier.GetCopy(orignalFormatDescriptor);
            newFormatDescriptor.RemoveNotSelectedDescriptors();
            newFormatDescriptor.Version = newFormatDescriptor.CurrentVersion;
            return newFormatDescriptor;
        }

        public void RemoveNotSelectedDescriptors()
        {
            if (OutputGroupSet != null)
            {
                // IsChecked is three-state. Only sheets with false are dropped; true and null
                // (partly checked) stay and then trim their own unselected descriptors. For
                // example, sheets checked [true, false, null] keep the first and the third.
                OutputGroupSet.RemoveAll(outputGroupSet => (outputGroupSet.IsChecked == false));
                OutputGroupSet.ForEach(outputGroupSet => outputGroupSet.RemoveUnselectedDescriptors());
            }
        }

        /// <summary>
        /// Gives every sheet the same state; null is accepted and sets every sheet to the partly
        /// checked value.
        /// </summary>
        public void SetSelectedStateOfAllOutputGroupSets(Boolean? newState)
        {
            if (OutputGroupSet != null)
                OutputGroupSet.ForEach(outputGroupSet => outputGroupSet.IsChecked = newState);
        }
        public void SetSelectedPPTStateOfAllOutputGroupSets(Boolean? newState)
        {
            if (OutputGroupSet != null)
                OutputGroupSet.ForEach(outputGroupSet => outputGroupSet.IsForPPTChecked = newState);
        }

        /// <summary>
        /// Unlike WriteFromatDescriptor, this leaves Version, FilePath and the change state
        /// untouched.
        /// </summary>
        public static void WriteToTemporaryFile(FormatDescriptor fd, string filePath)
        {
            CommonFunctions.Serialize<FormatDescriptor>(filePath, fd);
        }
        
        public void AddNewSheet(int sheetPosition)
        {
            if (OutputGroupSet != null)
            {
                // The name uses the count before the insert, so with 3 sheets the new one is
                // "Temp3".
                OutputGroupSetDescriptor outputGroupDescriptor = new OutputGroupSetDescriptor() { Name = "Temp" + OutputGroupSet.Count };
                // A sheetPosition of -1 appends. Any other value inserts after that index, so 0
                // goes to index 1. A sheetPosition+1 greater than Count makes Insert throw
                // ArgumentOutOfRangeException.
                if (sheetPosition == -1)
                    OutputGroupSet.Add(outputGroupDescriptor);
                else
                    OutputGroupSet.Insert(sheetPosition + 1, outputGroupDescriptor);
                // Selects the new sheet and expands the root.
                outputGroupDescriptor.IsSelected = true;
                IsExpanded = true;
            }
        }

        /// <summary>
        /// Sets only the root and each sheet; this class reaches no deeper levels.
        /// </summary>
        public void ExpandAll()
        {
            this.IsExpanded = true;
            if (OutputGroupSet != null)
                OutputGroupSet.ForEach(outputGroupSet => outputGroupSet.IsExpanded = true);
        }

        public void CollapseAll()
        {
            this.IsExpanded = false;
            if (OutputGroupSet != null)
                OutputGroupSet.ForEach(outputGroupSet => outputGroupSet.IsExpanded = false);
        }

        internal void RemoveSelectedSheetsAndCharts()
        {
            if (OutputGroupSet != null)
            {
                // Works the other way from RemoveNotSelectedDescriptors. Fully checked sheets go,
                // and partly checked (null) sheets stay but lose their selected charts. Every
                // remaining sheet is then reset to false.
                OutputGroupSet.RemoveAll(outputGroupSet => (outputGroupSet.IsChecked == true));
                OutputGroupSet.ForEach(outputGroupSet => outputGroupSet.RemoveSelectedCharts());
                SetSelectedStateOfAllOutputGroupSets(false);
            }
        }


        /// <summary>
        /// Builds a one-sheet descriptor for a single tree item, with FilePath set to
        /// currentFilePath. An element of none of the listed types leaves OutputGroupSet empty.
        /// </summary>
        internal static FormatDescriptor CreateCurrentItemFormatDescriptor(string currentFilePath, DiscriminatorElement discriminatorElement)
        {
            FormatDescriptor newFormatDescriptor = new FormatDescriptor(currentFilePath);
            if (discriminatorElement is OutputGroupSetDescriptor)
            {
                // For a whole sheet that is checked or partly checked, the copy is then trimmed to
                // its selected items, as with CreateSelectedDescriptorsFormatDescriptor. An
                // unchecked sheet is kept whole.
                newFormatDescriptor.OutputGroupSet.Add((OutputGroupSetDescriptor)ObjectCopier.GetCopy(discriminatorElement));
                if (((OutputGroupSetDescriptor)discriminatorElement).IsChecked != false)
                    newFormatDescriptor.RemoveNotSelectedDescriptors();
            }
            else if (discriminatorElement is CondensedSummary)
            {
                CondensedSummary childOutputGroup = (CondensedSummary)discriminatorElement;
                // The chart's parent sheet is copied and cleared of charts, then a copy of the
                // chosen chart alone is added. The new sheet keeps its parent's settings and holds
                // just that chart.
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(childOutputGroup.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.CondensedSummaryDescriptor.Add ((CondensedSummary)ObjectCopier.GetCopy(childOutputGroup));
                newFormatDescriptor.OutputGroupSet.Add(outputGroupSet);
            } 
            else if (discriminatorElement is LineOutputGroupDescriptor)
            {
                LineOutputGroupDescriptor childOutputGroup = (LineOutputGroupDescriptor)discriminatorElement;
                // Same steps as for a condensed summary, using the line chart list.
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(childOutputGroup.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.OutputGroupDescriptor_Lin.Add((LineOutputGroupDescriptor)ObjectCopier.GetCopy(childOutputGroup));
                newFormatDescriptor.OutputGroupSet.Add(outputGroupSet);
            }
            else if (discriminatorElement is HistogramOutputGroupDescriptor)
            {
                HistogramOutputGroupDescriptor childOutputGroup = (HistogramOutputGroupDescriptor)discriminatorElement;
                // Same steps, using the histogram list.
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(childOutputGroup.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.OutputGroupDescriptor_Hist.Add((HistogramOutputGroupDescriptor)ObjectCopier.GetCopy(childOutputGroup));
                newFormatDescriptor.OutputGroupSet.Add(outputGroupSet);
            }
            else if (discriminatorElement is ScatterOutputGroupDescriptor)
            {
                ScatterOutputGroupDescriptor childOutputGroup = (ScatterOutputGroupDescriptor)discriminatorElement;
                // Same steps, using the scatter list.
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(childOutputGroup.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.OutputGroupDescriptor_Sc.Add((ScatterOutputGroupDescriptor)ObjectCopier.GetCopy(childOutputGroup));
                newFormatDescriptor.OutputGroupSet.Add(outputGroupSet);
            }
            // Stamped so the item descriptor carries CurrentVersion, as a written file would.
            newFormatDescriptor.Version = newFormatDescriptor.CurrentVersion;
            return newFormatDescriptor;
        }
    }

    /// <summary>
    /// A bindable name and level pair. Each setter raises its change only when the value differs.
    /// </summary>
    [Serializable]
    public class PPTGroup : BindableObject
    {
        string groupName;
        public string GroupName
        {
            get
            {
                return this.groupName;
            }
            set
            {
                if (this.groupName == value) return;
                this.groupName = value;
                OnPropertyChanged("GroupName");
            }
        }

        int groupLevel;
        public int GroupLevel
        {
            get
            {
                return this.groupLevel;
            }
            set
            {
                if (this.groupLevel == value) return;
                this.groupLevel = value;
                OnPropertyChanged("GroupLevel");
            }
        }
    }
}
