/*
 * Holds one output sheet's settings and its four child lists (condensed summaries, line charts,
 * histograms and scatter charts), and keeps the sheet's checkbox state and the children's checkbox
 * state in step. A check set on the sheet is pushed down to the children. A change reported by a
 * child comes back through Changed and is folded into a true, false or indeterminate value for the
 * sheet. The Create methods add a named child, mark it selected and recompute the sheet's state.
 * The Remove methods prune the lists by check state. The settings and lists map to XML attributes
 * and elements, and the UI flags are left out of serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Xml.Schema;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    [Serializable()]
    public class OutputGroupSetDescriptor : GroupSetDescriptor
    {
        /// <summary>
        /// Stored as a uint, so a negative width cannot be held at all.
        /// </summary>
        private uint _SheetWidth;
        /// <summary>
        /// Starts at 1 in the constructor to match its DefaultValue, so a document without the
        /// attribute deserializes to 1.
        /// </summary>
        private short _ChartsPerSlide;
        private ObservableCollection<CondensedSummary> condensedSummaryDescriptor;
        private ObservableCollection<LineOutputGroupDescriptor> outputGroupDescriptor_Lin;
        private ObservableCollection<HistogramOutputGroupDescriptor> outputGroupDescriptor_Hist;
        private ObservableCollection<ScatterOutputGroupDescriptor> outputGroupDescriptor_Sc;
        private bool _sort;

        /// <summary>
        /// Creates all four lists empty so the other members can use them straight away after
        /// construction.
        /// </summary>
        public OutputGroupSetDescriptor()
        {
            _ChartsPerSlide = 1;
            condensedSummaryDescriptor = new ObservableCollection <CondensedSummary>();
            outputGroupDescriptor_Lin = new ObservableCollection<LineOutputGroupDescriptor>();
            outputGroupDescriptor_Hist = new ObservableCollection<HistogramOutputGroupDescriptor>();
            outputGroupDescriptor_Sc = new ObservableCollection<ScatterOutputGroupDescriptor>();

            // Every list gets two handlers. The first is the base class's parent-child handler.
            // The second re-raises the change as a PropertyChanged for that list's property name,
            // so bindings on the list property refresh when items are added or removed.
            CondensedSummaryDescriptor.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
            CondensedSummaryDescriptor.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CondensedSummaryDescriptor_CollectionChanged);
            OutputGroupDescriptor_Lin.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
            OutputGroupDescriptor_Lin.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OutputGroupDescriptor_Lin_CollectionChanged);
            OutputGroupDescriptor_Hist.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
            OutputGroupDescriptor_Hist.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OutputGroupDescriptor_Hist_CollectionChanged);
            OutputGroupDescriptor_Sc.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
            OutputGroupDescriptor_Sc.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OutputGroupDescriptor_Sc_CollectionChanged);

        }

        /// <summary>
        /// Raised for any Add, Remove, Replace or Clear on the scatter list, and only re-announces
        /// the property name.
        /// </summary>
        void OutputGroupDescriptor_Sc_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("OutputGroupDescriptor_Sc");
        }

        void OutputGroupDescriptor_Hist_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("OutputGroupDescriptor_Hist");
        }

        void OutputGroupDescriptor_Lin_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("OutputGroupDescriptor_Lin");
        }

        void CondensedSummaryDescriptor_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("CondensedSummaryDescriptor");
        }

        /// <summary>
        /// Written as the "width" attribute. XmlSerializer omits it while the value equals the
        /// default of 0.
        /// </summary>
        [XmlAttribute(AttributeName = "width")]
        [DefaultValue(0)]
        public uint SheetWidth
        {
            get
            {
                return _SheetWidth;
            }
            set
            {
                // The equality check means setting the same value raises no PropertyChanged event.
                if (_SheetWidth == value)
                {
                    return;
                }
                _SheetWidth = value;
                OnPropertyChanged("SheetWidth");
            }
        }
        /// <summary>
        /// Checked against the range 1 to 4 by the indexer below. The setter itself accepts any
        /// short.
        /// </summary>
        [XmlAttribute(AttributeName = "chartsPerSlide")]
        [DefaultValue(1)]
        public short ChartsPerSlide
        {
            get
            {
                return _ChartsPerSlide;
            }
            set
            {
                if (_ChartsPerSlide == value)
                {
                    return;
                }
                _ChartsPerSlide = value;
                OnPropertyChanged("ChartsPerSlide");
            }
        }
        /// <summary>
        /// A UI-only flag that is not serialized. Its setter cascades the new value to the chart
        /// children.
        /// </summary>
        [XmlIgnore()]
        public override bool PPTMode
        {
            get
            {
                return pptMode;
            }
            set
            {
                // Returning early on an unchanged value avoids pushing the same mode to every
                // child again.
                if (pptMode == value)
                {
                    return;
                }
                pptMode = value;
                OnPropertyChanged("PPTMode");
                // Only the three chart lists receive the mode. Condensed summaries do not take
                // part in PPT mode.
                if (OutputGroupDescriptor_Lin != null)
                    OutputGroupDescriptor_Lin.ForEach(OutputGroupDescriptor_Lin => OutputGroupDescriptor_Lin.PPTMode = value);
                if (OutputGroupDescriptor_Hist != null)
                    OutputGroupDescriptor_Hist.ForEach(OutputGroupDescriptor_Hist => OutputGroupDescriptor_Hist.PPTMode = value);
                if (OutputGroupDescriptor_Sc != null)
                    OutputGroupDescriptor_Sc.ForEach(OutputGroupDescriptor_Sc => OutputGroupDescriptor_Sc.PPTMode = value);
            }
        }

        /// <summary>
        /// Setting this from outside cascades the value to all children, because it passes
        /// updateChildren = true.
        /// </summary>
        [XmlIgnore()]
        public override bool? IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                SetState(value, true);
            }
        }

        /// <summary>
        /// Same pattern as IsChecked, but for the PPT selection. It is pushed only to the three
        /// chart lists.
        /// </summary>
        [XmlIgnore()]
        public override bool? IsForPPTChecked
        {
            get
            {
                return isForPPTChecked;
            }
            set
            {
                SetPPTState(value, true);
            }
        }

        /// <summary>
        /// updateChildren is false when the state was derived from the children, so that
        /// recomputing the parent does not write back over them.
        /// </summary>
        protected void SetState(bool? state, bool updateChildren)
        {
            if (isChecked == state)
            {
                return;
            }
            isChecked = state;
            // A null (indeterminate) state is stored and announced but never pushed down. Only a
            // definite true or false is copied to the children.
            if (isChecked != null)
            {
                if (updateChildren == true)
                {
                    if (CondensedSummaryDescriptor != null)
                        CondensedSummaryDescriptor.ForEach(summary => summary.IsChecked = state);
                    if (OutputGroupDescriptor_Lin != null)
                        OutputGroupDescriptor_Lin.ForEach(lineChart => lineChart.IsChecked = state);
                    if (OutputGroupDescriptor_Hist != null)
                        OutputGroupDescriptor_Hist.ForEach(histogramChart => histogramChart.IsChecked = state);
                    if (OutputGroupDescriptor_Sc != null)
                        OutputGroupDescriptor_Sc.ForEach(scatteredChart => scatteredChart.IsChecked = state);
                }
            }
            // Reached for every real change, including a change to null, so bindings always see
            // the new state.
            OnPropertyChanged("IsChecked");
        }
        
        protected void SetPPTState(bool? state, bool updateChildren)
        {
            if (isForPPTChecked == state)
            {
                return;
            }
            isForPPTChecked = state;
            if (isForPPTChecked != null)
            {
                if (updateChildren == true)
                {
                    if (OutputGroupDescriptor_Lin != null)
                        OutputGroupDescriptor_Lin.ForEach(lineChart => lineChart.IsForPPTChecked = state);
                    if (OutputGroupDescriptor_Hist != null)
                        OutputGroupDescriptor_Hist.ForEach(histogramChart => histogramChart.IsForPPTChecked = state);
                    if (OutputGroupDescriptor_Sc != null)
                        OutputGroupDescriptor_Sc.ForEach(scatteredChart => scatteredChart.IsForPPTChecked = state);
                }
            }
            OnPropertyChanged("IsForPPTChecked");
        }

        /// <summary>
        /// Entry point for change notices with a field name. A child's checkbox change triggers a
        /// recompute of the sheet's state before the notice is passed on to the base.
        /// </summary>
        public override void Changed(string changedFieldName)
        {
            if (changedFieldName == "IsChecked")
            {
                ChangeSelectedStateFromChildren();
                base.Changed(changedFieldName);
            }
            else if (changedFieldName == "IsForPPTChecked")
            {
                ChangePPTSelectedStateFromChildren();
                base.Changed(changedFieldName);
            }
            else if (changedFieldName == "IsExpanded" || changedFieldName == "IsSelected" || changedFieldName == "IsPicked" || changedFieldName == "PPTMode")
            {
            }
            else
            {
                base.Changed(changedFieldName);
            }
        }

        /// <summary>
        /// Folds all children's IsChecked values into one state and applies it with updateChildren
        /// = false. All four lists must be non-null. Every child must have a non-null IsChecked,
        /// because reading .Value on a null Nullable throws InvalidOperationException.
        /// </summary>
        public void ChangeSelectedStateFromChildren()
        {
            // Starts as null, which is the result kept when the children disagree.
            bool? resultState = new Nullable<bool>();
            List<bool> childStates = new List<bool>();
            CondensedSummaryDescriptor.ForEach(summary => childStates.Add((summary.IsChecked.Value)));
            OutputGroupDescriptor_Lin.ForEach(lineChart => childStates.Add((lineChart.IsChecked.Value)));
            OutputGroupDescriptor_Hist.ForEach(histogramChart => childStates.Add(histogramChart.IsChecked.Value));
            OutputGroupDescriptor_Sc.ForEach(scatteredChart => childStates.Add(scatteredChart.IsChecked.Value));
            // For example, children [true, true] give true, [false, false] give false, and [true,
            // false] leave null, meaning indeterminate.
            if (childStates.Count > 0)
            {
                if (childStates.TrueForAll(state => state == true))
                {
                    resultState = new Nullable<bool>(true);
                }
                else if (childStates.TrueForAll(state => state == false))
                {
                    resultState = new Nullable<bool>(false);
                }
            }
            else
            {
                // A sheet with no children at all is treated as unchecked rather than
                // indeterminate.
                resultState = new Nullable<bool>(false);
            }
            this.SetState(resultState, false);
        }

        /// <summary>
        /// Same folding as ChangeSelectedStateFromChildren, but over IsForPPTChecked and only the
        /// three chart lists. Condensed summaries never affect the PPT state.
        /// </summary>
        public void ChangePPTSelectedStateFromChildren()
        {
            bool? resultState = new Nullable<bool>();
            List<bool> childStates = new List<bool>();
            OutputGroupDescriptor_Lin.ForEach(lineChart => childStates.Add(lineChart.IsForPPTChecked.Value));
            OutputGroupDescriptor_Hist.ForEach(histogramChart => childStates.Add(histogramChart.IsForPPTChecked.Value));
            OutputGroupDescriptor_Sc.ForEach(scatteredChart => childStates.Add(scatteredChart.IsForPPTChecked.Value));
            if (childStates.Count > 0)
            {
                if (childStates.TrueForAll(state => state == true))
                {
                    resultState = new Nullable<bool>(true);
                }
                else if (childStates.TrueForAll(state => state == false))
                {
                    resultState = new Nullable<bool>(false);
                }
            }
            else
            {
                resultState = new Nullable<bool>(false);
            }
            this.SetPPTState(resultState, false);
        }

        /// <summary>
        /// Removes only children whose IsChecked is exactly false.
        /// </summary>
        public void RemoveUnselectedDescriptors()
        {
            RemoveCharts(false);
        }

       
        /// <summary>
        /// XmlElement on a collection writes each item as a repeated, unqualified element of this
        /// name directly under the sheet, with no wrapping list element.
        /// </summary>
        [XmlElement("CondensedSummaryDescriptor", Form = XmlSchemaForm.Unqualified)]
        public ObservableCollection<CondensedSummary> CondensedSummaryDescriptor
        {
            get
            {
                return this.condensedSummaryDescriptor;
            }
            set
            {
                // Assigning a new collection only stores it and raises PropertyChanged. The
                // CollectionChanged handlers wired in the constructor belong to the collection
                // created there.
                if (this.condensedSummaryDescriptor == value)
                {
                    return;
                }
                this.condensedSummaryDescriptor = value;

                OnPropertyChanged("CondensedSummaryDescriptor");
            }
        }
        [XmlElement("OutputGroupDescriptor_Lin", Form = XmlSchemaForm.Unqualified)]
        public ObservableCollection<LineOutputGroupDescriptor> OutputGroupDescriptor_Lin
        {
            get
            {
                return this.outputGroupDescriptor_Lin;
            }
            set
            {
                if (this.outputGroupDescriptor_Lin == value)
                {
                    return;
                }
                this.outputGroupDescriptor_Lin = value;

                OnPropertyChanged("OutputGroupDescriptor_Lin");
            }
        }
        [XmlElement("OutputGroupDescriptor_Hist", Form = XmlSchemaForm.Unqualified)]
        public ObservableCollection<HistogramOutputGroupDescriptor> OutputGroupDescriptor_Hist
        {
            get
            {
                return this.outputGroupDescriptor_Hist;
            }
            set
            {
                if (this.outputGroupDescriptor_Hist == value)
                {
                    return;
                }
                this.outputGroupDescriptor_Hist = value;

                OnPropertyChanged("OutputGroupDescriptor_Hist");
            }
        }
        [XmlElement("OutputGroupDescriptor_Sc", Form = XmlSchemaForm.Unqualified)]
        public ObservableCollection<ScatterOutputGroupDescriptor> OutputGroupDescriptor_Sc
        {
            get
            {
                return this.outputGroupDescriptor_Sc;
            }
            set
            {
                if (this.outputGroupDescriptor_Sc == value)
                {
                    return;
                }
                this.outputGroupDescriptor_Sc = value;
                OnPropertyChanged("OutputGroupDescriptor_Sc");
            }
        }

        /// <summary>
        /// Creates the list on demand if it is null, because a setter may have assigned null.
        /// </summary>
        public void CreateNewCondensedSummary()
        {
            if (CondensedSummaryDescriptor == null)
                CondensedSummaryDescriptor = new ObservableCollection<CondensedSummary>();

            CondensedSummary newSummary = new CondensedSummary();
            // The name uses the count before the add. With two summaries already present, the new
            // one is "CondensedSummary 2".
            newSummary.Name = "CondensedSummary " + CondensedSummaryDescriptor.Count;
            newSummary.CreateNewResult();
            CondensedSummaryDescriptor.Add(newSummary);
            
            // The sheet is expanded and the new child selected, presumably so the new item is
            // shown in the tree, and then the sheet's check state is recomputed to include it.
            IsExpanded = true;
            newSummary.IsSelected = true;
            ChangeSelectedStateFromChildren();
        }

        public void CreateNewLineChart()
        {
            if (OutputGroupDescriptor_Lin == null)
                OutputGroupDescriptor_Lin = new ObservableCollection<LineOutputGroupDescriptor>();

            LineOutputGroupDescriptor newLineChart = new LineOutputGroupDescriptor();
            // The name takes the count before the add, with two spaces in the literal. The third
            // line chart is therefore named "LineChart  2".
            newLineChart.Name = "LineChart  " + OutputGroupDescriptor_Lin.Count ;
            newLineChart.CreateNewBin();
            OutputGroupDescriptor_Lin.Add(newLineChart);

            IsExpanded = true;
            // The new chart starts in the PPT selection and inherits the sheet's current PPTMode,
            // so it matches its siblings set by the PPTMode setter.
            newLineChart.IsForPPTChecked = true;
            newLineChart.PPTMode = PPTMode;
            // The PPT state is recomputed only after the new chart has been added and flagged, so
            // the result counts it. If every other chart was unchecked for PPT, the sheet becomes
            // indeterminate.
            ChangePPTSelectedStateFromChildren();
            newLineChart.IsSelected = true;
            ChangeSelectedStateFromChildren();
        }

        public void CreateNewHistogramChart()
        {
            if (OutputGroupDescriptor_Hist == null)
                OutputGroupDescriptor_Hist = new ObservableCollection<HistogramOutputGroupDescriptor>();

            HistogramOutputGroupDescriptor newHistogramChart = new HistogramOutputGroupDescriptor();
            // Same naming rule as line charts. It gives "Histogram  0" for the first histogram.
            newHistogramChart.Name = "Histogram  " + OutputGroupDescriptor_Hist.Count; 
            newHistogramChart.CreateNewResult();
            OutputGroupDescriptor_Hist.Add(newHistogramChart);

            IsExpanded = true;
            // Follows the same order as CreateNewLineChart: add, flag for PPT, copy the mode,
            // recompute PPT state, select, then recompute the check state.
            newHistogramChart.IsForPPTChecked = true;
            newHistogramChart.PPTMode = PPTMode;
            ChangePPTSelectedStateFromChildren();
            newHistogramChart.IsSelected = true;
            ChangeSelectedStateFromChildren();
        }

        public void CreateNewScatteredChart()
        {
            if (OutputGroupDescriptor_Sc == null)
                OutputGroupDescriptor_Sc = new ObservableCollection<ScatterOutputGroupDescriptor>();

            ScatterOutputGroupDescriptor newScatteredChart = new ScatterOutputGroupDescriptor();
            newScatteredChart.Name = "Scattered  " + OutputGroupDescriptor_Sc.Count;
            // The axis titles get default labels before the first series is created.
            newScatteredChart.xName = "X axis";
            newScatteredChart.yName = "Y axis";
            newScatteredChart.CreateNewSeries();
            OutputGroupDescriptor_Sc.Add(newScatteredChart);
            
            IsExpanded = true;
            newScatteredChart.IsForPPTChecked = true;
            newScatteredChart.PPTMode = PPTMode;
            ChangePPTSelectedStateFromChildren();
            newScatteredChart.IsSelected = true;
            ChangeSelectedStateFromChildren();
        }

        /// <summary>
        /// Validation lookup by property name. It returns null when the value is valid, or a
        /// message otherwise, and any unknown name yields null.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                {
                    string result = null;
                    if (columnName == "OutputGroupName")
                    {
                        // Treats both null and the empty string as a missing sheet name.
                        if (string.IsNullOrEmpty(Name))
                        {
                            result = "Sheet name cannot be empty";
                        }
                    }
                    if (columnName == "SheetWidth")
                    {

                        if (SheetWidth < 0)
                        {
                            result = "Sheet width cannot be less than zero";
                        }
                    }
                    if (columnName == "ChartsPerSlide")
                    {
                        // Bounds are inclusive, so 1 and 4 pass while 0 or 5 return the message.
                        if (ChartsPerSlide < 1 || ChartsPerSlide > 4)
                            result = "Number of charts per slide have to between 1 and 4";
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// Removes only children whose IsChecked is exactly true.
        /// </summary>
        public void RemoveSelectedCharts()
        {
            RemoveCharts(true);
        }

        /// <summary>
        /// The lambda compares bool? with bool, so a child whose IsChecked is null matches neither
        /// true nor false. Indeterminate children survive both RemoveSelectedCharts and
        /// RemoveUnselectedDescriptors.
        /// </summary>
        private void RemoveCharts(bool checkStateToRemove)
        {
            if (CondensedSummaryDescriptor != null)
                CondensedSummaryDescriptor.RemoveAll(summary => summary.IsChecked == checkStateToRemove);
            if (OutputGroupDescriptor_Lin != null)
                OutputGroupDescriptor_Lin.RemoveAll(lineChart => lineChart.IsChecked == checkStateToRemove);
            if (OutputGroupDescriptor_Hist != null)
                OutputGroupDescriptor_Hist.RemoveAll(histogramChart => histogramChart.IsChecked == checkStateToRemove);
            if (OutputGroupDescriptor_Sc != null)
                OutputGroupDescriptor_Sc.RemoveAll(scatteredChart => scatteredChart.IsChecked == checkStateToRemove);
        }

        /// <summary>
        /// Empties every non-null list. Each Clear raises CollectionChanged, and with it the
        /// matching PropertyChanged through the constructor's handlers.
        /// </summary>
        internal void RemoveAllCharts()
        {
            if (CondensedSummaryDescriptor != null)
                CondensedSummaryDescriptor.Clear();
            if (OutputGroupDescriptor_Lin != null)
                OutputGroupDescriptor_Lin.Clear();
            if (OutputGroupDescriptor_Hist != null)
                OutputGroupDescriptor_Hist.Clear();
            if (OutputGroupDescriptor_Sc != null)
                OutputGroupDescriptor_Sc.Clear();
        }

        /// <summary>
        /// With no AttributeName, XmlSerializer uses the property name "sort". A false value is
        /// omitted from output because of the DefaultValue.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool sort
        {
            get
            {
                return _sort;
            }
            set
            {
                if (_sort == value)
                {
                    return;
                }
                _sort = value;
                OnPropertyChanged("sort");
            }
        }
    }
}
