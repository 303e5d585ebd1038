/*
 * Holds the root of a report format descriptor, the XML-serialized description of output sheets,
 * PowerPoint groups, global parameters and global Excel settings, and keeps UI state such as
 * expansion and selection beside it. Static methods load it from a file or string, write it back
 * stamped with the current version, and build trimmed copies holding only checked sheets or one
 * chosen chart. Instance methods walk the OutputGroupSet collection to push state down to each
 * sheet, to remove checked or unchecked items, and to add or strip group-name suffixes on test
 * names. GetTestAndParamNames reads the serialized XML, not the object graph, to list the test and
 * parameter ids that checked sheets use.
 */
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Data;
namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// <para>Class FormatDescriptor implements the format descriptor xml serializatin class. This structure reads/writes the format descriptor of the output chart/table structure.	</para> 
    /// </summary>
    [Serializable]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    [XmlType(AnonymousType=true)]
    public class FormatDescriptor : BindableObject
    {
         /// <summary>
         /// Version written into files by WriteFromatDescriptor and the copy builders; it is not
         /// serialized, so it stays 1 unless code changes it.
         /// </summary>
         private int currentVersion = 1;
         /// <summary>
         /// Version read from or written to the XML attribute; a loaded file keeps its own value
         /// here until it is written again.
         /// </summary>
         private int version;
         ObservableCollection<OutputGroupSetDescriptor> outputGroupSet = new ObservableCollection<OutputGroupSetDescriptor>();
         /// <summary>
         /// Backs PPTMode, which is not serialized, so a freshly loaded descriptor starts with this
         /// false.
         /// </summary>
         private  bool pptMode;
         private bool groupCharts;
         /// <summary>
         /// View state only: a new descriptor starts expanded.
         /// </summary>
         private bool isExpanded = true;
         private ObservableCollection<PPTGroup> pptGroupsList = new ObservableCollection<PPTGroup>();
         private ObservableCollection<GlobalParameter> globalParameterList = new ObservableCollection<GlobalParameter>();

         public FormatDescriptor()
         {
             // Each collection gets the inherited EstablishParentChildRelationOnCollectionChanged
             // handler plus a handler that raises a property change for the whole collection.
             // These subscriptions are made on the collections created by the field initializers;
             // the property setters below do not repeat them.
             OutputGroupSet.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
             OutputGroupSet.CollectionChanged += OutputGroupSet_CollectionChanged;
             PPTGroupsList.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
             PPTGroupsList.CollectionChanged += PPTGroupsList_CollectionChanged;
             GlobalParameterList.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
             GlobalParameterList.CollectionChanged += GlobalParameterList_CollectionChanged;
             // The field initializer does not pass through the property setter, so the parent link
             // for the initial Excel properties object has to be set here.
             GlobalExcelDisplayProperties.Parent = this;
         }

         

        /// <summary>
        ///<para>Version attribute.</para> 
        /// </summary>
         [XmlAttributeAttribute()]
         [DefaultValue(0)]
         public int Version
         {
             get { return version; }
             set
             {
                 version = value;
             }
         }

         /// <summary>
         ///<para>Version attribute.</para> 
         /// </summary>
         [XmlIgnore]
         public int CurrentVersion
         {
             get { return currentVersion; }
             set
             {
                 currentVersion = value;
             }
         }
         

        /// <summary>
        ///<para>Output group set of the format descriptor.</para> 
        /// </summary>
         [XmlElement("OutputGroupSet", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
         public ObservableCollection<OutputGroupSetDescriptor> OutputGroupSet {
             get { return outputGroupSet; }
             set
             {
                 // Reference comparison: assigning the same collection instance raises no
                 // notification, while a different instance with equal contents does.
                 if (outputGroupSet == value)
                     return;

                 outputGroupSet = value;
                 this.OnPropertyChanged("OutputGroupSet");
             }
         }

         /// <summary>
         ///<para>Expansion state of the node.</para> 
         /// </summary>
         [XmlIgnore]
         public bool IsExpanded
         {
             get { return isExpanded; }
             // Expansion state is not serialized, and Changed below filters its notification out
             // of the base change handling.
             set {
                 if (isExpanded == value)
                     return;

                 
                 isExpanded = value;
                 this.OnPropertyChanged("IsExpanded");
             }
         }

        /// <summary>
        ///<para>Specifies state of PPT mode.</para> 
        /// </summary>
         [XmlIgnore]
         public bool PPTMode
         {
             get
             {
                 return pptMode;
             }

             set
             {
                 // Returning early on an equal value also skips pushing the mode down to the
                 // sheets again.
                 if (pptMode == value)
                     return;

                
                 pptMode = value;
                 this.OnPropertyChanged("PPTMode");
                 if (OutputGroupSet != null)
                 {
                     // Gives every sheet the same mode as the root, so the root value is the one
                     // that decides.
                     this.OutputGroupSet.ForEach((outputGroupSet) => { outputGroupSet.PPTMode = value; });
                 }
             }
         }

         /// <summary>
         /// Not marked XmlIgnore, so as a public read/write property it is written to and read from
         /// the XML.
         /// </summary>
         public bool GroupCharts
         {
             get { return groupCharts; }
             set {
                 if (groupCharts == value)
                     return;

                  groupCharts = value;
                 this.OnPropertyChanged("GroupCharts");
             }
         }



        /// <summary>
        /// <para>Per power point group list.</para>
        /// </summary>
         public ObservableCollection<PPTGroup> PPTGroupsList
         {
             get
             {
                 return pptGroupsList;
             }

             set {
                 if (pptGroupsList == value)
                     return;

                 pptGroupsList = value;
                 this.OnPropertyChanged("PPTGroupsList");
             }
         }

         /// <summary>
         /// Raises a change for the whole list on every add, remove, move or reset inside the list,
         /// not only when the list itself is replaced.
         /// </summary>
         void PPTGroupsList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
         {
             this.OnPropertyChanged("PPTGroupsList");
         }

         public ObservableCollection<GlobalParameter> GlobalParameterList
         {
             get
             {
                 return globalParameterList;
             }

             set
             {
                 if (globalParameterList == value)
                     return;

                 globalParameterList = value;
                 this.OnPropertyChanged("GlobalParameterList");
             }
         }

         /// <summary>
         /// Same relay as for PPTGroupsList, so editing a global parameter entry counts as a change
         /// to the descriptor.
         /// </summary>
         void GlobalParameterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
         {
             this.OnPropertyChanged("GlobalParameterList");
         }

        /// <summary>
        /// Created with the descriptor; the constructor gives it its parent link.
        /// </summary>
        private ExcelProperties globalExcelDisplayProperties = new ExcelProperties();
        
        /// <summary>
        ///<para>Specifies the global properties for Excel report. These approperties will be applied to the entire report i.e. all sheets of the report.</para> 
        /// </summary>
        public ExcelProperties GlobalExcelDisplayProperties
        {
            get
            {
                return globalExcelDisplayProperties;
            }
            set
            {
                if (globalExcelDisplayProperties == value)
                    return;
                globalExcelDisplayProperties = value;
                // The new object's Parent is pointed at this descriptor. When the same object is
                // also held by another descriptor, as CreateCurrentItemFormatDescriptor arranges,
                // that other descriptor is no longer its Parent.
                globalExcelDisplayProperties.Parent = this;
                OnPropertyChanged("GlobalExcelDisplayProperties");
            }

        }

        /// <summary>
        ///<para>Specifies selected state of node.</para> 
        /// </summary>
        [XmlIgnore]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                    return;

                
                isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// Selection starts true, so a new descriptor node appears selected.
        /// </summary>
        private bool isSelected = true;

        public override void Changed(string changedFieldName)
        {
            // The three view-state names are dropped here, so toggling expansion, selection or PPT
            // mode does not go through the base change handling; every other property name is
            // passed on.
            if (changedFieldName == "IsExpanded" || changedFieldName == "IsSelected" || changedFieldName == "PPTMode")
                return;
            base.Changed(changedFieldName);
        }

        /// <summary>
        ///<para>Specifies whether the created or getting saved the file.</para> 
        /// </summary>
         [XmlIgnore] 
         public bool IsNewFile { get; set; }

         
        /// <summary>
        /// <para>Creates a new instance of format descriptor</para> 
        /// </summary>
        /// <param name="filePath">Format descriptor file path</param>
        public FormatDescriptor(string filePath)
            : this()
        {
            // Runs after the parameterless constructor, so the collection handlers and the Excel
            // parent link are already in place when the path is assigned.
            FilePath = filePath;
        }


        void OutputGroupSet_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("OutputGroupSet");
        }

        /// <summary>
        ///<para>Output result file path.</para> 
        /// </summary>
        [XmlIgnore] 
        public string FilePath { get{ return filePath;} 
            set {
                if (filePath == value)
                    return;
                
                filePath =value;
                this.OnPropertyChanged("FilePath");
            }
        }
        private string filePath;

        /// <summary>
        ///<para>Output file name.</para> 
        /// </summary>
        [XmlIgnore] 
        public string FileName { get{ return System.IO.Path.GetFileName(this.FilePath);} }

        /// <summary>
        /// <para>Reads the format descriptor from physical storage.</para>
        /// </summary>
        /// <param name="filePath">File path of the source file.</param>
        /// <returns>Format descriptor object.</returns>
        public static FormatDescriptor ReadFormatDescriptor(string filePath) {
            FormatDescriptor output = null;
               // The path goes to CommonFunctions.Deserialize, and a null result is treated as a
               // failed read.
               output = CommonFunctions.Deserialize<FormatDescriptor>(filePath);

               if (output != null)
               {
                   // FilePath is marked XmlIgnore, so it is restored here from the path that was
                   // read.
                   output.FilePath = filePath;
                   // Called only after the whole tree has been deserialized, so it sees every
                   // loaded sheet and chart.
                   output.EstablishParentChildRelationship();
               }
               else {
                   throw new Exception(String.Format("Error finding format descriptor file: {0}. Please make sure that the path is accesible", filePath));
               }
           
            return output;
        }

        public static FormatDescriptor ReadFormatDescriptorFromString(string formatDescriptorContent)
        {
            FormatDescriptor output = null;
            output = CommonFunctions.DeserializeString<FormatDescriptor>(formatDescriptorContent);

            if (output != null)
            {
                // Set to an empty string, so GetTestAndParamNames serializes this object instead
                // of trying to load a file.
                output.FilePath = "";
                output.EstablishParentChildRelationship();
            }
            else
            {
                // Thrown when DeserializeString returns null, so callers never get a null
                // descriptor back.
                throw new Exception(String.Format("Error deserializing format descriptor content:" ));
            }

            return output;
        }

        public static void WriteFromatDescriptor(FormatDescriptor fd, string filePath ) {
            // The stamp is applied before serializing so the saved file carries the current
            // version; this changes the passed object as well.
            fd.Version = fd.CurrentVersion;
            CommonFunctions.Serialize(filePath, fd);
            // The descriptor now points at the file just written, even when it came from another
            // path or from a string.
            fd.FilePath = filePath;
            // Clears the inherited change state only after a successful Serialize; if serializing
            // throws, the path and change state stay as they were.
            fd.ResetChange();
            return;
        }

        public static FormatDescriptor CreateSelectedDescriptorsFormatDescriptor(FormatDescriptor orignalFormatDescriptor)
        {
            // Trimming works on the copy returned by ObjectCopier.GetCopy, not on the descriptor
            // passed in.
            FormatDescriptor fd = (FormatDescriptor)ObjectCopier.GetCopy(orignalFormatDescriptor);
            fd.RemoveNotSelectedDescriptors();
            fd.Version = fd.CurrentVersion;
            return fd;
        }

        public void RemoveNotSelectedDescriptors() {
            if (OutputGroupSet != null)
            {
                // Only sheets whose IsChecked is exactly false are removed; true and indeterminate
                // (null) sheets stay, and each remaining sheet then trims its own unselected
                // items.
                OutputGroupSet.RemoveAll((outputGroupSet) => outputGroupSet.IsChecked == false);
                OutputGroupSet.ForEach((outputGroupSet) => {outputGroupSet.RemoveUnselectedDescriptors();});
            }
        }

        /// <summary>
        /// The nullable value is handed to every sheet unchanged, so null puts each sheet in the
        /// indeterminate state.
        /// </summary>
        public void SetSelectedStateOfAllOutputGroupSets(bool? newState) {
            if (OutputGroupSet != null) {
                OutputGroupSet.ForEach((outputGroupSet) => {outputGroupSet.IsChecked =  newState;});
            }
        }

        public void SetSelectedPPTStateOfAllOutputGroupSets(bool? newState)
        {
            if (OutputGroupSet != null)
            {
                OutputGroupSet.ForEach((outputGroupSet) => { outputGroupSet.IsForPPTChecked = newState; });
            }
        }

        public static void WriteToTemporaryFile(FormatDescriptor fd, string filePath)
        {
            // Unlike WriteFromatDescriptor, this does not stamp the version, change FilePath or
            // reset the change state, so the descriptor still points at its own file and keeps its
            // unsaved status.
            CommonFunctions.Serialize(filePath, fd);
            return;
        }

        public void AddNewSheet(int sheetPosition) {
            if (OutputGroupSet != null) {
                // The name comes from the count before insertion: with three sheets the new one is
                // Temp3. Names can repeat after sheets are removed.
                OutputGroupSetDescriptor outputGroupSet = new OutputGroupSetDescriptor(){Name= "Temp" + OutputGroupSet.Count} ;
                // -1 appends at the end; any other value inserts right after that index, so 0 puts
                // the sheet second. An index at or past Count makes Insert throw
                // ArgumentOutOfRangeException.
                if (sheetPosition == -1)
                    OutputGroupSet.Add(outputGroupSet);
                else
                    OutputGroupSet.Insert(sheetPosition + 1, outputGroupSet);
                // Selects the new sheet and expands the root so it can be seen.
                outputGroupSet.IsSelected = true;
                IsExpanded = true;
            }
        }

        /// <summary>
        ///<para>Perform the expand all operation on the format descriptor.</para> 
        /// </summary>
        public void ExpandAll() {
            
            // The root and each sheet are expanded; deeper levels are left to whatever each sheet
            // does with IsExpanded.
            IsExpanded = true;
            if (OutputGroupSet != null) {
                OutputGroupSet.ForEach((outputGroupSet) => { outputGroupSet.IsExpanded = true; });
            }
        }


        /// <summary>
        ///<para>Perform the collapse all operation on the format descriptor.</para> 
        /// </summary>
        public void CollapseAll() {
            // Collapses the root and each sheet.
            IsExpanded = false;
            if (OutputGroupSet != null) {
                OutputGroupSet.ForEach((outputGroupSet) => { outputGroupSet.IsExpanded = false;});
            }
        }


        public void RemoveSelectedSheetsAndCharts()
        {
            if (OutputGroupSet != null )
            {
                // The reverse of RemoveNotSelectedDescriptors: only sheets checked exactly true
                // are removed. Indeterminate sheets stay and drop their own checked charts, and
                // afterwards every remaining sheet is reset to unchecked.
                OutputGroupSet.RemoveAll((outputGroupSet) => outputGroupSet.IsChecked == true);
                OutputGroupSet.ForEach((outputGroupSet) => {outputGroupSet.RemoveSelectedCharts();});
                this.SetSelectedStateOfAllOutputGroupSets(false);
            }
        }
        public static FormatDescriptor CreateCurrentItemFormatDescriptor(string currentFilePath, DiscriminatorElement discriminatorElement, FormatDescriptor orignalFormatDescriptor)
        {
            // The new descriptor gets currentFilePath; the data it holds comes only from the
            // selected element and the original descriptor.
            FormatDescriptor fd = new FormatDescriptor(currentFilePath);

            if (discriminatorElement is OutputGroupSetDescriptor)
            {
                // An unchecked sheet is kept whole; a checked or partly checked one is trimmed to
                // its selected items.
                fd.OutputGroupSet.Add((OutputGroupSetDescriptor)ObjectCopier.GetCopy(discriminatorElement));
                // IsChecked is nullable, so this test is true for both checked and indeterminate.
                if (((OutputGroupSetDescriptor)discriminatorElement).IsChecked != false)
                    fd.RemoveNotSelectedDescriptors();
            }
            else if (discriminatorElement is CondensedSummary)
            {
                CondensedSummary selectedCondensedSummary = (CondensedSummary)discriminatorElement;
                // Each chart branch copies the parent sheet to keep its sheet-level settings,
                // empties it with RemoveAllCharts and adds a copy of the chosen chart, giving one
                // sheet with one chart.
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(selectedCondensedSummary.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.GroupSetDescCollection.Add((CondensedSummary)ObjectCopier.GetCopy(selectedCondensedSummary));
                fd.OutputGroupSet.Add(outputGroupSet);
            }
            else if (discriminatorElement is WideCondensedSummary)
            {
                WideCondensedSummary selectedWideCondensedSummary = (WideCondensedSummary)discriminatorElement;
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(selectedWideCondensedSummary.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.GroupSetDescCollection.Add((WideCondensedSummary)ObjectCopier.GetCopy(selectedWideCondensedSummary));
                fd.OutputGroupSet.Add(outputGroupSet);
            }
            else if (discriminatorElement is MultiDimensionOutputGroupDescriptor)
            {
                // Same pattern as the condensed summary branches.
                MultiDimensionOutputGroupDescriptor selectedMultiDimensionDescriptor = (MultiDimensionOutputGroupDescriptor)discriminatorElement;
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(selectedMultiDimensionDescriptor.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.GroupSetDescCollection.Add((MultiDimensionOutputGroupDescriptor)ObjectCopier.GetCopy(selectedMultiDimensionDescriptor));
                fd.OutputGroupSet.Add(outputGroupSet);
            }
            else if (discriminatorElement is LineOutputGroupDescriptor)
            {
                // Same pattern, for a line chart.
                LineOutputGroupDescriptor selectedScatterOutputGroupDescriptor = (LineOutputGroupDescriptor)discriminatorElement;
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(selectedScatterOutputGroupDescriptor.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.GroupSetDescCollection.Add((LineOutputGroupDescriptor)ObjectCopier.GetCopy(selectedScatterOutputGroupDescriptor));
                fd.OutputGroupSet.Add(outputGroupSet);
            }
            else if (discriminatorElement is HistogramOutputGroupDescriptor)
            {
                // Same pattern, for a histogram.
                HistogramOutputGroupDescriptor selectedHistogramOutputGroupDescriptor = (HistogramOutputGroupDescriptor)discriminatorElement;
                OutputGroupSetDescriptor outputGroupSet = (OutputGroupSetDescriptor)ObjectCopier.GetCopy(selectedHistogramOutputGroupDescriptor.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.GroupSetDescCollection.Add((HistogramOutputGroupDescriptor)ObjectCopier.GetCopy(selectedHistogramOutputGroupDescriptor));
                fd.OutputGroupSet.Add(outputGroupSet);
            }
            else if (discriminatorElement is ScatterOutputGroupDescriptor)
            {
                // Same pattern, for a scatter chart. An element matching none of these types
                // leaves the new descriptor with no sheets.
                ScatterOutputGroupDescriptor selectedScatterOutputGroupDescriptor = (ScatterOutputGroupDescriptor)discriminatorElement;
                OutputGroupSetDescriptor outputGroupSet =(OutputGroupSetDescriptor) ObjectCopier.GetCopy(selectedScatterOutputGroupDescriptor.Parent);
                outputGroupSet.RemoveAllCharts();
                outputGroupSet.GroupSetDescCollection.Add((ScatterOutputGroupDescriptor)ObjectCopier.GetCopy(selectedScatterOutputGroupDescriptor));
                fd.OutputGroupSet.Add(outputGroupSet);
            }

            // The single-item descriptor carries the current version whichever branch ran.
            fd.Version = fd.CurrentVersion;
            // The same list and Excel properties instances are shared with the original, not
            // copied, so later edits in either descriptor show in both.
            fd.GlobalParameterList = orignalFormatDescriptor.GlobalParameterList;
            fd.GlobalExcelDisplayProperties = orignalFormatDescriptor.GlobalExcelDisplayProperties;
            return fd;

        }

        public static bool IsFormatDescriptorFile(string sourceFile)
        {
            // Decides by looking for the text of the root element through CommonFunctions.HasText,
            // with 1024 as its limit argument, instead of deserializing the file.
            return CommonFunctions.HasText(sourceFile, "<FormatDescriptor", 1024);
        }


        

        /// <summary>
        /// Both lists are built from XML. Almost every query looks only inside OutputGroupSet
        /// elements whose IsChecked attribute is true or indeterminate, in any letter case, or is
        /// missing, so only sheets explicitly marked false are skipped.
        /// </summary>
        public void GetTestAndParamNames(out List<string> testNames, out List<string> paramNames, bool includeInputParams = true)
        {
            testNames = new List<string>();
            paramNames = new List<string>();
            
            XDocument formatDescriptorDoc = null;
            // With a path set, the saved file is read from disk, so edits not yet written are not
            // seen; without one, the current object is serialized first.
            if(!string.IsNullOrEmpty(this.FilePath)) 
                formatDescriptorDoc = XDocument.Load(filePath);
            else{
                string formatDescriptorString = CommonFunctions.SerializeToString(this); 
                formatDescriptorDoc = XDocument.Parse(formatDescriptorString);
            }
            
            // Ids are gathered from Result, Series, MultiDimensionResultSet and StatsResult testID
            // attributes. Each query removes its own duplicates, and the final pass removes
            // duplicates across queries.
            testNames.AddRange(
                         formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("Result").Attributes("testID").Select((XAttribute attr)=>attr.Value).Distinct());

            testNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower()=="true" || elem.Attribute("IsChecked").Value.ToLower()=="indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("Series").Attributes("testID").Select((XAttribute attr) => attr.Value).Distinct());

            testNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("MultiDimensionResultSet").Attributes("testID").Select((XAttribute attr) => attr.Value).Distinct());
            
            // TestName elements are taken from the whole document, whatever the check state of any
            // sheet.
            testNames.AddRange(
                        formatDescriptorDoc.Descendants("TestName").Select(elem => elem.Value));

            testNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("StatsResult").Attributes("testID").Select((XAttribute attr) => attr.Value).Distinct());

            
            // Parameter ids come from result resID attributes and from the id of the dependent,
            // independent and X axis variables.
            paramNames.AddRange(
                         formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("Result").Attributes("resID").Select((XAttribute attr)=>attr.Value).Distinct());

            paramNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("DepVar").Attributes("id").Select((XAttribute attr) => attr.Value).Distinct());

            paramNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("IndVar").Attributes("id").Select((XAttribute attr) => attr.Value).Distinct());
            
            paramNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("XAxis").Attributes("id").Select((XAttribute attr) => attr.Value).Distinct());

            // Discriminator, filter and indexed-parameter ids count as input parameters and are
            // collected only when includeInputParams is true.
            if (includeInputParams)
            {
                paramNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("Discriminator").Attributes("id") .Select((XAttribute attr) => attr.Value).Distinct());

                paramNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("Filter").Attributes("id").Select((XAttribute attr) => attr.Value).Distinct());

                paramNames.AddRange(
                        formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("IndexedParam").Attributes("id").Select((XAttribute idxParam) => idxParam.Value).Distinct());
                
            }

            // These three queries run whatever includeInputParams is.
            paramNames.AddRange(formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("MultiDimensionResultSet").Attributes("resID").Select((XAttribute attr) => attr.Value).Distinct());

            paramNames.AddRange(formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("ZAxis").Attributes("id").Select((XAttribute attr) => attr.Value).Distinct());

            paramNames.AddRange(formatDescriptorDoc.Descendants("OutputGroupSet").Where(elem => (elem.Attribute("IsChecked") != null && (elem.Attribute("IsChecked").Value.ToLower() == "true" || elem.Attribute("IsChecked").Value.ToLower() == "indeterminate")) || elem.Attribute("IsChecked") == null).Descendants("StatsResult").Attributes("resID").Select((XAttribute idxParam) => idxParam.Value).Distinct());

            // ParameterName elements, like TestName, are taken from the whole document.
            paramNames.AddRange(
                        formatDescriptorDoc.Descendants("ParameterName").Select(elem => elem.Value));

            // Values are trimmed before the final Distinct, so " T1" and "T1" become one entry,
            // T1.
            testNames = testNames.Select((tName) => tName.Trim()).Distinct().ToList();
            paramNames = paramNames.Select((pName) => pName.Trim()).Distinct().ToList();
            return;

        }

        public string GetFormatDescriptorString()
        {
            return CommonFunctions.SerializeToString<FormatDescriptor>(this);
        }

        public void ApplyFileGrouping(FileSystemItemsGroupingCollection groupingCollection) {
            if (groupingCollection != null && groupingCollection.FileSystemItemsGroupList.Count > 0)
            {
                // Empty or null group names are skipped. The query is lazy and is enumerated again
                // by Count and by each loop below.
                var groupNames = groupingCollection.FileSystemItemsGroupList.Where((fileGrp) => !string.IsNullOrEmpty(fileGrp.GroupName)).Select((fileGrp) => fileGrp.GroupName);
                if (groupNames != null && groupNames.Count() > 0)
                {
                    // Each sheet gets the same group names before the global parameters are
                    // expanded.
                    OutputGroupSet.ForEach((grpSet) => grpSet.ApplyFileGrouping(groupNames));
                    ObservableCollection<GlobalParameter> gParamList = new ObservableCollection<GlobalParameter>();
                    // Each global parameter with both names set becomes one copy per group: test
                    // T1 with parameter P1 and groups A and B gives T1_A/P1 and T1_B/P1. Entries
                    // with an empty name are not carried over.
                    foreach (var gParam in GlobalParameterList.Where((gParam) => !string.IsNullOrEmpty(gParam.TestName) && !string.IsNullOrEmpty(gParam.ParameterName)))
                    {
                        foreach (var grpName in groupNames)
                        {
                            GlobalParameter newGParam = new GlobalParameter();
                            newGParam.TestName = gParam.TestName + "_" + grpName;
                            newGParam.ParameterName = gParam.ParameterName;
                            gParamList.Add(newGParam);
                        }
                    }
                    // The new collection replaces the old one through the setter, which raises
                    // GlobalParameterList.
                    GlobalParameterList = gParamList;
                }
            }
        }

        public void RemoveFileGrouping(IEnumerable<string> groupNameCollection) {
            // A null or empty collection leaves the sheets and global parameters unchanged.
            if (groupNameCollection != null && groupNameCollection.Count() > 0)
            {
                OutputGroupSet.ForEach((grpSet) => grpSet.RemoveFileGrouping(groupNameCollection));
                ObservableCollection<GlobalParameter> gParamList = new ObservableCollection<GlobalParameter>();
                HashSet<string> gParamCheck = new HashSet<string>();
                foreach (var gParam in GlobalParameterList.Where((gParam) => !string.IsNullOrEmpty(gParam.TestName) && !string.IsNullOrEmpty(gParam.ParameterName)))
                {
                    foreach (var grpName in groupNameCollection)
                    {
                        // Only test names ending in _ plus a group name are kept. A parameter
                        // matching no given group is left out of the new list.
                        if (gParam.TestName.EndsWith("_" + grpName))
                        {
                            // Replace removes every occurrence of _ plus the group name, so T1_A
                            // becomes T1.
                            string newTestName =gParam.TestName.Replace("_" + grpName, "");
                            // The key joins the new test name and parameter name, so T1_A/P1 and
                            // T1_B/P1 both map to T1 + P1 and only the first is kept. The kept
                            // object is the existing instance, renamed in place, not a copy.
                            if (!gParamCheck.Contains(newTestName + gParam.ParameterName))
                            {
                                gParamCheck.Add(newTestName + gParam.ParameterName);
                                gParam.TestName = newTestName;
                                gParamList.Add(gParam);
                            }
                        }
                    }
                }
                // Replaced through the setter, which raises GlobalParameterList.
                GlobalParameterList = gParamList;
            }
        }

        /// <summary>
        /// Only the Item1 group names are used; the string lists in Item2 are not read.
        /// </summary>
        public void ApplyDataGrouping(List<Tuple<string, List<string>>> dataGroupingCollection ) {
            if (dataGroupingCollection != null && dataGroupingCollection.Count>0)
            {
                var groupNames = dataGroupingCollection.Where((dataGrp) => !string.IsNullOrEmpty(dataGrp.Item1)).Select((dataGrp) => dataGrp.Item1);
                if (groupNames != null && groupNames.Count() > 0)
                {
                    // Sheets get the data group names through the same per-sheet ApplyFileGrouping
                    // call the file grouping uses.
                    OutputGroupSet.ForEach((grpSet) => grpSet.ApplyFileGrouping(groupNames));
                    ObservableCollection<GlobalParameter> gParamList = new ObservableCollection<GlobalParameter>();
                    // Expands global parameters exactly as ApplyFileGrouping does: one suffixed
                    // copy per group name, and entries with empty names dropped.
                    foreach (var gParam in GlobalParameterList.Where((gParam) => !string.IsNullOrEmpty(gParam.TestName) && !string.IsNullOrEmpty(gParam.ParameterName)))
                    {
                        foreach (var grpName in groupNames)
                        {
                            GlobalParameter newGParam = new GlobalParameter();
                            newGParam.TestName = gParam.TestName + "_" + grpName;
                            newGParam.ParameterName = gParam.ParameterName;
                            gParamList.Add(newGParam);
                        }
                    }
                    GlobalParameterList = gParamList;
                }
            }
        }
        public void ApplyPrefixGrouping(ReportSettings reportSettingsInfo)
        {
            // Settings must not be null; each sheet is handled on its own, with the sheet prefix
            // applied before the chart prefixes.
            for (int outputGroupSetIndex =0; outputGroupSetIndex < OutputGroupSet.Count ; outputGroupSetIndex++ )
            {
                if (reportSettingsInfo.SheetDiscriminator != null)
                {
                    OutputGroupSet[outputGroupSetIndex].PrefixDiscriminator(reportSettingsInfo.SheetDiscriminator);
                }
                // The whole settings object is passed on when either a chart or a group
                // discriminator is set, and the sheet works out which applies.
                if (reportSettingsInfo.ChartDiscriminator != null || reportSettingsInfo.GroupDiscriminator != null)
                {
                    OutputGroupSet[outputGroupSetIndex].ApplyChartPrefixGrouping(reportSettingsInfo);
                }
            }
        }
    }
}
