/*
 * Models an output sheet in a report format descriptor as a node that owns an ordered, observable
 * list of child descriptors: condensed summaries and line, histogram, scatter and multi-dimension
 * charts, each written to XML under its own element name. Check and PPT-check states flow both
 * ways. Setting them here pushes a definite value down to every child, while the FromChildren
 * methods fold the children's values back into true, false or null (mixed) without pushing down
 * again. The Create methods add a child, name it from the current count and then refresh those
 * rolled-up states. The remaining methods filter, remove or gather data across the children.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    [Serializable]
    public class OutputGroupSetDescriptor : GroupSetDescriptor
    {
        #region Surface Properties

        #region Private Fields

        /// <summary>
        /// Ordered children of this sheet; the constructor attaches its two change handlers to this
        /// list instance.
        /// </summary>
        private ObservableCollection<GroupSetDescriptor> groupSetDescCollection = new ObservableCollection<GroupSetDescriptor>();
        private short _ChartsPerSlide =1;
        private uint _SheetWidth;

        public OutputGroupSetDescriptor()
            : base()
        {
            // Handlers run in the order they are added, so parent-child links are set up for a
            // changed list before the second handler raises the GroupSetDescCollection property
            // change.
            this.GroupSetDescCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(EstablishParentChildRelationOnCollectionChanged);
            this.GroupSetDescCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(GroupSetDescCollection_CollectionChanged);
        }

        /// <summary>
        /// Turns any add, remove, move, replace or reset in the list into a property change for
        /// GroupSetDescCollection, so listeners bound to the property also hear about edits to its
        /// contents.
        /// </summary>
        void GroupSetDescCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("GroupSetDescCollection");
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Written as the width attribute; with DefaultValue(0), XmlSerializer leaves the attribute
        /// out when the value is zero.
        /// </summary>
        [XmlAttribute(AttributeName = "width")]
        [DefaultValue(0)]
        public UInt32 SheetWidth
        {
            get { return _SheetWidth; }
            set
            {
                if (_SheetWidth == value)
                    return;
                _SheetWidth = value;
                this.OnPropertyChanged("SheetWidth");
            }
        }

        /// <summary>
        /// Written as the chartsPerSlide attribute and left out when it is 1; the indexer below
        /// accepts only 1 to 4.
        /// </summary>
        [XmlAttribute(AttributeName = "chartsPerSlide")]
        [DefaultValue(1)]
        public Int16 ChartsPerSlide
        {
            get { return _ChartsPerSlide; }
            set
            {
                if (_ChartsPerSlide == value)
                    return;
                _ChartsPerSlide = value;
                this.OnPropertyChanged("ChartsPerSlide");
            }
        }

        /// <summary>
        /// Not serialized. A new value is copied onto every current child; setting the same value
        /// does nothing and raises no event.
        /// </summary>
        [XmlIgnore]
        public override bool PPTMode
        {
            get
            {
                return pptMode;
            }
            set
            {
                if (pptMode == value)
                    return;
                pptMode = value;
                OnPropertyChanged("PPTMode");
                if (this.GroupSetDescCollection != null)
                    this.GroupSetDescCollection.ForEach(groupSetDesc => groupSetDesc.PPTMode = value);
            }
        }

        /// <summary>
        /// The setter goes through SetState with child update on, so a definite true or false set
        /// from outside is copied down to all children.
        /// </summary>
        [XmlIgnore]
        public override Boolean? IsChecked 
        {
            get
            { return isChecked; }
            set
            {
                SetState(value, true);
            }
        }

        /// <summary>
        /// Same pattern as IsChecked, but for the PPT selection, via SetPPTState with child update
        /// on.
        /// </summary>
        [XmlIgnore]
        public override Boolean? IsForPPTChecked
        {
            get
            { return isForPPTChecked; }
            set
            {
                SetPPTState(value, true);
            }
        }

        /// <summary>
        /// Each attribute maps one concrete child type to its own XML element name, so a mixed list
        /// round-trips with each child restored as its original type.
        /// </summary>
        [XmlElement(ElementName = "CondensedSummaryDescriptor", Type = typeof(CondensedSummary), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement(ElementName = "WideCondensedSummary", Type = typeof(WideCondensedSummary), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement(ElementName = "OutputGroupDescriptor_Lin", Type = typeof(LineOutputGroupDescriptor), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement(ElementName = "OutputGroupDescriptor_Hist", Type = typeof(HistogramOutputGroupDescriptor), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement(ElementName = "OutputGroupDescriptor_Sc", Type = typeof(ScatterOutputGroupDescriptor), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement(ElementName = "OutputGroupDescriptor_MultiD", Type = typeof(MultiDimensionOutputGroupDescriptor), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<GroupSetDescriptor> GroupSetDescCollection
        {
            get
            {
                return groupSetDescCollection;
            }

            set
            {
                if (groupSetDescCollection == value)
                    return;
                groupSetDescCollection = value;
                this.OnPropertyChanged("GroupSetDescCollection");
            }
        }
        #endregion

        #endregion

        #region Constructors
        
        #endregion
        
        #region Private Methods

        /// <summary>
        /// Stores a new check state and raises IsChecked. Children are updated only when
        /// updateChildren is true and the new state is true or false. Null stands for a mixed set
        /// of children and is not copied down. An equal state returns early with no event.
        /// </summary>
        protected void SetState(Boolean? state, Boolean updateChildren)
        {
            if (isChecked == state)
                return;

            isChecked = state;

            if (this.isChecked != null)
            {
                if (updateChildren && this.GroupSetDescCollection != null)
                    this.GroupSetDescCollection.ForEach(groupSetDesc => groupSetDesc.IsChecked = state);
            }

            this.OnPropertyChanged("IsChecked");
        }

        /// <summary>
        /// PPT counterpart of SetState with the same rules: no event on an equal value, and a null
        /// (mixed) state is never pushed to the children.
        /// </summary>
        protected void SetPPTState(Boolean? state, Boolean updateChildren)
        {
            if (isForPPTChecked == state)
                return;

            isForPPTChecked = state;

            if (this.isForPPTChecked != null)
            {
                if (updateChildren && this.GroupSetDescCollection != null)
                    this.GroupSetDescCollection.ForEach(groupSetDesc => groupSetDesc.IsForPPTChecked = state);
            }
            this.OnPropertyChanged("IsForPPTChecked");
        }

        /// <summary>
        /// Reacts to a change report by field name. IsChecked and IsForPPTChecked first recompute
        /// this node's rolled-up state from its children and then go to the base handler.
        /// Expansion, selection, picking and PPTMode changes stop here. Every other name goes
        /// straight to the base.
        /// </summary>
        public override void Changed(string changedFieldName)
        {
            //Properties if changed should be reflected on parent

            if (changedFieldName == "IsChecked")
            {
                this.ChangeSelectedStateFromChildren();
                base.Changed(changedFieldName);
            }
            else if (changedFieldName == "IsForPPTChecked")
            {
                this.ChangePPTSelectedStateFromChildren();
                base.Changed(changedFieldName);
            }
            else if (changedFieldName == "IsExpanded" || changedFieldName == "IsSelected" || changedFieldName == "IsPicked")
            {
                return;
            }
            else if (changedFieldName == "PPTMode")
            {
                return;
            }
            else
            {
                base.Changed(changedFieldName);
            }
        }

        /// <summary>
        /// Rolls the children's checks into one state: all true gives true, all false gives false,
        /// any mix gives null, and no children gives false. For example, children true, false, true
        /// give null. SetState is called without child update, so the mixed result does not
        /// overwrite the children.
        /// </summary>
        public void ChangeSelectedStateFromChildren()
        {
            Boolean? state = null;
            List<Boolean> childStates = new List<bool>();

            this.GroupSetDescCollection.ForEach(groupSetDesc => childStates.Add(groupSetDesc.IsChecked.Value));
            if (childStates.Count > 0)
            {
                if (childStates.TrueForAll(state1 => state1))
                    state = true;
                else if (childStates.TrueForAll(state1 => !state1))
                    state = false;
            }
            else
            {
                state = false;
            }
            SetState(state, false);
        }

        /// <summary>
        /// Same roll-up as ChangeSelectedStateFromChildren, applied to IsForPPTChecked and ending
        /// in SetPPTState without child update.
        /// </summary>
        public void ChangePPTSelectedStateFromChildren()
        {
            Boolean? state = null;
            List<Boolean> childStates = new List<bool>();

            this.GroupSetDescCollection.ForEach(grpSetDesc => childStates.Add(grpSetDesc.IsForPPTChecked.Value));
            if (childStates.Count > 0)
            {
                if (childStates.TrueForAll(state1 => state1))
                    state = true;
                else if (childStates.TrueForAll(state1 => !state1))
                    state = false;
            }
            else
            {
                state = false;
            }
            SetPPTState(state, false);
        }
        
        /// <summary>
        /// Drops the children whose IsChecked is false; children in the null state are kept.
        /// </summary>
        public void RemoveUnselectedDescriptors()
        {
            RemoveCharts(false);
        }

        /// <summary>
        /// The suffix is the count before the add, so on an empty list the first one is named
        /// WideCondensedSummary 0. The child gets a stats result and is added, this node is
        /// expanded and the child selected, then the check state is recomputed to include it.
        /// </summary>
        public void CreateNewWideCondensedSummary()
        {
            WideCondensedSummary newWideCondSum = new WideCondensedSummary();
            newWideCondSum.Name = "WideCondensedSummary " + this.GroupSetDescCollection.Count;
            newWideCondSum.CreateNewStatsResult();
            this.GroupSetDescCollection.Add(newWideCondSum);
            this.IsExpanded = true;
            newWideCondSum.IsSelected = true;
            this.ChangeSelectedStateFromChildren();
            
        }
        /// <summary>
        /// Same as CreateNewWideCondensedSummary but with a CondensedSummary seeded by
        /// CreateNewResult. Summaries get neither a PPT check nor this node's PPTMode.
        /// </summary>
        public void CreateNewCondensedSummary()
        {
            CondensedSummary newCondensedSum = new CondensedSummary();
            newCondensedSum.Name = "CondensedSummary " + this.GroupSetDescCollection.Count;
            newCondensedSum.CreateNewResult();
            this.GroupSetDescCollection.Add(newCondensedSum);
            this.IsExpanded = true;
            newCondensedSum.IsSelected = true;
            this.ChangeSelectedStateFromChildren();
        }

        /// <summary>
        /// Order matters. The child is built with its first bin and added, then marked for PPT with
        /// this node's PPTMode before the PPT roll-up, and selected before the check roll-up, so
        /// each roll-up already sees it. The name has two spaces before the count, for example
        /// LineChart  2 when two children exist.
        /// </summary>
        public void CreateNewLineChart()
        {
            LineOutputGroupDescriptor lineChartDesc = new LineOutputGroupDescriptor();
            lineChartDesc.Name = "LineChart  " + this.GroupSetDescCollection.Count;
            lineChartDesc.CreateNewBin();
            this.GroupSetDescCollection.Add(lineChartDesc);
            this.IsExpanded = true;
            lineChartDesc.IsForPPTChecked = true;
            lineChartDesc.PPTMode = this.PPTMode;
            this.ChangePPTSelectedStateFromChildren();
            lineChartDesc.IsSelected = true;
            this.ChangeSelectedStateFromChildren();
           
        }
        
        /// <summary>
        /// Same sequence as CreateNewLineChart for a histogram child, seeded with CreateNewResult.
        /// </summary>
        public void CreateNewHistogramChart()
        {
            HistogramOutputGroupDescriptor newHistDesc = new HistogramOutputGroupDescriptor();
            newHistDesc.Name = "Histogram  " + this.GroupSetDescCollection.Count;
            newHistDesc.CreateNewResult();
            this.GroupSetDescCollection.Add(newHistDesc);
            this.IsExpanded = true;
            newHistDesc.IsForPPTChecked = true;
            newHistDesc.PPTMode = this.PPTMode;
            this.ChangePPTSelectedStateFromChildren();
            newHistDesc.IsSelected = true;
            this.ChangeSelectedStateFromChildren();
            
        }

        /// <summary>
        /// Same sequence as CreateNewLineChart; the scatter child gets default axis names and a
        /// first series before it is added.
        /// </summary>
        public void CreateNewScatteredChart()
        {
            ScatterOutputGroupDescriptor newScatterChart = new ScatterOutputGroupDescriptor();
            newScatterChart.Name = "Scattered  " + this.GroupSetDescCollection.Count;
            newScatterChart.xName = "X axis";
            newScatterChart.yName = "Y axis";
            
            newScatterChart.CreateNewSeries();
            this.GroupSetDescCollection.Add(newScatterChart);
            this.IsExpanded = true;
            newScatterChart.IsForPPTChecked = true;
            newScatterChart.PPTMode = this.PPTMode;
            this.ChangePPTSelectedStateFromChildren();
            newScatterChart.IsSelected = true;
            this.ChangeSelectedStateFromChildren();
        }

        /// <summary>
        /// Passes default axis names and no test ID or title, so the overload below falls back to
        /// the generated name and the parameterless result creator.
        /// </summary>
        public void CreateNewMultiDimensionChart()
        {
            CreateNewMultiDimensionChart("X axis", "Y axis", "Z axis", null, null);
            
        }

        /// <summary>
        /// A non-empty chartTitle becomes the name; otherwise MultiDimensionChart plus the count is
        /// used. A non-empty testID seeds the result with the axis names and that test; otherwise
        /// the parameterless CreateNewMultiDimensionResult runs. The rest follows the
        /// CreateNewLineChart sequence.
        /// </summary>
        public void CreateNewMultiDimensionChart(string xAxisName, string yAxisName, string zAxisName, string testID, string chartTitle)
        {
            MultiDimensionOutputGroupDescriptor newMultiDimChart = new MultiDimensionOutputGroupDescriptor();
            newMultiDimChart.Name = string.IsNullOrEmpty(chartTitle) ? "MultiDimensionChart  " + this.GroupSetDescCollection.Count : chartTitle;
            newMultiDimChart.xName = xAxisName;
            newMultiDimChart.yName = yAxisName;
            newMultiDimChart.zName = zAxisName;
            if (string.IsNullOrEmpty(testID))
            {
                newMultiDimChart.CreateNewMultiDimensionResult();
            }
            else
            {
                newMultiDimChart.CreateNewMultiDimensionResult(xAxisName, yAxisName, zAxisName, testID);
            }
            this.GroupSetDescCollection.Add(newMultiDimChart);
            this.IsExpanded = true;
            newMultiDimChart.IsForPPTChecked = true;
            newMultiDimChart.PPTMode = this.PPTMode;
            this.ChangePPTSelectedStateFromChildren();
            newMultiDimChart.IsSelected = true;
            this.ChangeSelectedStateFromChildren();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validation lookup by property name. It returns a message for an invalid value and null
        /// otherwise, including for names it does not handle. OutputGroupName is checked through
        /// Name, and ChartsPerSlide must be 1 to 4, so a value of 5 returns the range message.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                string result = null;
                if (columnName == "OutputGroupName")
                {
                    if (string.IsNullOrEmpty(this.Name)) result = "Sheet name cannot be empty";
                }
                if (columnName == "SheetWidth")
                {
                    if (this.SheetWidth < 0) result = "Sheet width cannot be less than zero";
                }
                if (columnName == "ChartsPerSlide")
                {
                    if (this.ChartsPerSlide < 1 || this.ChartsPerSlide > 4)
                    {
                        result = "Number of charts per slide have to between 1 and 4";
                    }
                }

                return result;
            }

        }

        /// <summary>
        /// Removes the children whose IsChecked is exactly true; mixed (null) children stay.
        /// </summary>
        public void RemoveSelectedCharts()
        {
            RemoveCharts(true);
        }

        /// <summary>
        /// Shared by both remove methods. A child whose IsChecked is null matches neither true nor
        /// false, so it is never removed here.
        /// </summary>
        private void RemoveCharts(bool checkStateToRemove)
        {
            if (this.GroupSetDescCollection != null)
                this.GroupSetDescCollection.RemoveAll(grpDesc => grpDesc.IsChecked == checkStateToRemove);
        }

        /// <summary>
        /// Clear raises a single reset change on the observable list rather than one removal per
        /// child.
        /// </summary>
        internal void RemoveAllCharts()
        {
            if (this.GroupSetDescCollection != null)
                this.GroupSetDescCollection.Clear();
        }

        /// <summary>
        /// Returns a new list of the children checked true, in collection order. Mixed (null)
        /// children are left out, and changing the returned list leaves this collection unchanged.
        /// </summary>
        public List<GroupSetDescriptor> GetSelectedGroupSetDescriptors()
        {
            List<GroupSetDescriptor> newHistChrtDescCollection = new List<GroupSetDescriptor>();

            newHistChrtDescCollection.AddRange(this.GroupSetDescCollection.Where(histChrtDesc => histChrtDesc.IsChecked == true));

            return newHistChrtDescCollection;
        }

        /// <summary>
        /// Concatenates each child's test names in collection order; duplicates across children are
        /// kept.
        /// </summary>
        public override List<string> GetTestNames()
        {
            List<string> testNames = new List<string>();
            this.GroupSetDescCollection.ForEach(groupDesc => testNames.AddRange(groupDesc.GetTestNames()));
            return testNames;
        }

        /// <summary>
        /// Passes the same group names to each child in turn.
        /// </summary>
        internal override void ApplyFileGrouping(IEnumerable<string> groupNames)
        {
            this.GroupSetDescCollection.ForEach(groupDesc => groupDesc.ApplyFileGrouping(groupNames));
        }

        internal override void RemoveFileGrouping(IEnumerable<string> groupNames)
        {
            this.GroupSetDescCollection.ForEach(groupDesc => groupDesc.RemoveFileGrouping(groupNames));
        }

        /// <summary>
        /// Gathers every child's result sets into one new list, in collection order.
        /// </summary>
        public override IEnumerable<ResultDataSet> GetResultSets()
        {
            List<ResultDataSet> resultSets = new List<ResultDataSet>();
            this.GroupSetDescCollection.ForEach(groupDesc => resultSets.AddRange(groupDesc.GetResultSets()));
            return resultSets;
        }

        internal override void ApplyGroupPrefix(Discriminator discriminator)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Applies the chart discriminator to each child first, then the group discriminator; each
        /// step is skipped when its discriminator is null.
        /// </summary>
        internal void ApplyChartPrefixGrouping(ReportSettings reportSettingsInfo)
        {
            if (reportSettingsInfo.ChartDiscriminator != null)
            {
                this.GroupSetDescCollection.ForEach(groupDesc => groupDesc.PrefixDiscriminator(reportSettingsInfo.ChartDiscriminator));
            }
            if (reportSettingsInfo.GroupDiscriminator != null)
            {
                this.GroupSetDescCollection.ForEach(groupDesc => groupDesc.ApplyGroupPrefix(reportSettingsInfo.GroupDiscriminator));
            }
        }
        
        #endregion
    }
}
