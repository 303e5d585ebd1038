using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Collections.ObjectModel;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// Serialized with XmlSerializer; the two collections map to repeated Discriminator and Filter
    /// elements.
    /// </summary>
    [Serializable]
    public class DiscriminatorElement : BindableObject
    {
        /// <summary>
        /// Standard discriminator element
        /// </summary>
        [XmlElement("Discriminator", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<Discriminator> Discriminator1
        {
            get
            {
                return this.discriminator1;
            }
            set
            {
                // Reference comparison: assigning the same collection instance raises no change
                // notification.
                if (this.discriminator1 == value)
                {
                    return;
                }
                // A replaced collection does not get the handlers wired in the constructor, so
                // later adds to it skip the isFilter marking.
                this.discriminator1 = value;
                this.OnPropertyChanged("Discriminator1");
            }
        }

        /// <summary>
        /// Filter discriminator element
        /// </summary>
        [XmlElement("Filter", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<Discriminator> Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                if (this.filter == value)
                {
                    return;
                }
                this.filter = value;
                this.OnPropertyChanged("Filter");
            }
        }

        private ObservableCollection<Discriminator> discriminator1 = new ObservableCollection<Discriminator>();
        private ObservableCollection<Discriminator> filter = new ObservableCollection<Discriminator>();

        /// <summary>
        /// Constructor that defines the collection changed events
        /// </summary>
        public DiscriminatorElement()
        {
            // The parent-child handler is attached before the marking handler, so it runs first on
            // each change.
            this.Discriminator1.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
            this.Discriminator1.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Discriminator1_CollectionChanged);

            this.Filter.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
            this.Filter.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Filter_CollectionChanged);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="element"></param>
        public DiscriminatorElement(DiscriminatorElement element)
            : base(element)
        {
            // Fresh collections replace the ones created by the field initializers; their
            // CollectionChanged handlers are wired here so additions to a copy are marked and
            // linked.
            this.discriminator1 = new ObservableCollection<Discriminator>();
            this.filter = new ObservableCollection<Discriminator>();
            this.discriminator1.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
            this.discriminator1.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Discriminator1_CollectionChanged);
            this.filter.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
            this.filter.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Filter_CollectionChanged);

            // Each child is deep-copied through the Discriminator copy constructor so the copy
            // shares no nodes with the source.
            foreach (var dis in element.discriminator1)
            {
                this.discriminator1.Add(new Discriminator(dis));
            }

            foreach (var dis in element.filter)
            {
                this.filter.Add(new Discriminator(dis));
            }
        }

        /// <summary>
        /// marks the nodes added to the discriminator1 collection as non-filter nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Discriminator1_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Discriminator discriminator in e.NewItems)
                {
                    // Only Add actions are marked; a Replace leaves the new item's isFilter
                    // unchanged.
                    discriminator.isFilter = false;
                }
            }

            this.OnPropertyChanged("Discriminator1");
        }

        /// <summary>
        /// Marks the nodes added to the Filter collection as filter nodes, the mirror of
        /// Discriminator1_CollectionChanged.
        /// </summary>
        void Filter_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Discriminator discriminator in e.NewItems)
                {
                    discriminator.isFilter = true;
                }
            }

            this.OnPropertyChanged("Filter");
        }

        /// <summary>
        /// Method that defines the node link between the current node and the child nodes
        /// </summary>
        public override void EstablishParentChildRelationship()
        {
            base.EstablishParentChildRelationship();
        }

        /// <summary>
        /// Add a new filter node to the filter collection
        /// </summary>
        public virtual void AddNewFilter()
        {
            Discriminator filter = new Discriminator();

            // The id uses the count before adding: with 2 filters the new one becomes NewFilter3.
            // Ids can repeat if filters were removed earlier.
            filter.id = "NewFilter" + (Filter.Count() + 1).ToString();

            this.Filter.Add(filter);

            // IsPicked is set after the add, so the node is already in the collection when the
            // change is raised.
            filter.IsPicked = true;
        }

        /// <summary>
        /// add a new discriminator node to the discriminator collection
        /// </summary>
        public virtual void AddNewDiscriminator()
        {
            Discriminator discriminator = new Discriminator();

            discriminator.id = "NewDiscriminator" + (Discriminator1.Count() + 1).ToString();

            this.Discriminator1.Add(discriminator);

            discriminator.IsPicked = true;
        }

        /// <summary>
        /// add a new discriminator node to the discriminator collection with a given id
        /// </summary>
        /// <param name="discId"></param>
        public virtual void AddNewDiscriminator(string discId)
        {
            Discriminator discriminator = new Discriminator();

            // No check is made that discId is unique among existing discriminators.
            discriminator.id = discId;

            this.Discriminator1.Add(discriminator);

            discriminator.IsPicked = true;
        }


        /// <summary>
        /// gets all discriminator id's recursively in a collection
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetDistinctDiscriminatorNames()
        {
            List<string> discriminatorNames = new List<string>();

            for (int i = 0; i < Discriminator1.Count; i++)
            {
                // The parent's id precedes its descendants' ids; Distinct keeps the first
                // occurrence in that order.
                discriminatorNames.Add(Discriminator1[i].id);
                discriminatorNames.AddRange(Discriminator1[i].GetDistinctDiscriminatorNames());
            }

            for (int i = 0; i < Filter.Count; i++)
            {
                discriminatorNames.Add(Filter[i].id);
                discriminatorNames.AddRange(Filter[i].GetDistinctDiscriminatorNames());
            }

            return discriminatorNames.Distinct();
        }

        /// <summary>
        /// gets all discriminator id's recursively in a collection If a discriminator name is 
        /// given then it is preferred over the Id of the discriminator
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetDistinctDiscriminatorIDOrNames()
        {
            List<string> discriminatorNames = new List<string>();

            for (int i = 0; i < Discriminator1.Count; i++)
            {
                // Hidden nodes are skipped, but their children are still searched and may
                // contribute names.
                if (Discriminator1[i].visible)
                {
                    // A null or empty DiscriminatorName falls back to the id.
                    discriminatorNames.Add(string.IsNullOrEmpty(Discriminator1[i].DiscriminatorName) ? Discriminator1[i].id : Discriminator1[i].DiscriminatorName);
                }
                discriminatorNames.AddRange(Discriminator1[i].GetDistinctDiscriminatorIDOrNames());
            }

            for (int i = 0; i < Filter.Count; i++)
            {
                if (Filter[i].visible)
                {
                    discriminatorNames.Add(string.IsNullOrEmpty(Filter[i].DiscriminatorName) ? Filter[i].id : Filter[i].DiscriminatorName);
                }
                discriminatorNames.AddRange(Filter[i].GetDistinctDiscriminatorIDOrNames());
            }

            return discriminatorNames.Distinct();
        }

        /// <summary>
        /// gets all specific discriminators and respective values recursively in a collection
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DescriptorItem> GetDescriptorItems(int depthLevel = 1)
        {
            // Items are returned in depth-first order, each parent before its children; the top
            // level is depth 1 by default and each nested level adds 1.
            List<DescriptorItem> descriptorItemsList = new List<DescriptorItem>();

            for (int i = 0; i < Discriminator1.Count; i++)
            {
                DescriptorItem descItem = new DescriptorItem
                {
                    Name = Discriminator1[i].DiscriminatorName,
                    Id = Discriminator1[i].id,
                    IsString = Discriminator1[i].isString,
                    Value = Discriminator1[i].disValue,
                    Depth = depthLevel,
                    IsFilter = false,
                    IsVisible = Discriminator1[i].visible
                };
                descriptorItemsList.Add(descItem);

                // Unlike the name methods, duplicates are kept here, one item per node.
                descriptorItemsList.AddRange(Discriminator1[i].GetDescriptorItems(depthLevel + 1));
            }

            for (int i = 0; i < Filter.Count; i++)
            {
                DescriptorItem descItem = new DescriptorItem
                {
                    Name = Filter[i].DiscriminatorName,
                    Id = Filter[i].id,
                    IsString = Filter[i].isString,
                    Value = Filter[i].disValue,
                    Depth = depthLevel,
                    IsFilter = true,
                    IsVisible = Filter[i].visible
                };
                descriptorItemsList.Add(descItem);

                descriptorItemsList.AddRange(Filter[i].GetDescriptorItems(depthLevel + 1));
            }

            return descriptorItemsList;
        }

        /// <summary>
        /// Insert a give discriminator as the root of the desc element at the end of the longest chain
        /// </summary>
        /// <param name="dis"></param>
        public void PrefixDiscriminator(Discriminator dis)
        {
            // A null argument leaves the element unchanged.
            if (dis != null)
            {
                // The argument is cloned so the caller's discriminator is never re-parented or
                // altered.
                Discriminator discClone = new Discriminator(dis);
                Discriminator temp = discClone;

                // Follows only the first child at each level down to a leaf, whatever the lengths
                // of other branches.
                while (temp.Discriminator1.Count > 0)
                {
                    temp = temp.Discriminator1[0];
                }

                // The leaf takes over the current collections by reference, so the existing
                // hierarchy moves under the clone rather than being copied.
                temp.Discriminator1 = Discriminator1;
                temp.Filter = Filter;


                // Ensure a new grouping does not destroy previous discriminator groupings
                var disCollection = new ObservableCollection<Discriminator>();
                disCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
                disCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Discriminator1_CollectionChanged);
                disCollection.Add(discClone);
                // Assigned through the setter, which raises change notification.
                Discriminator1 = disCollection;

                // Existing filters now live under the leaf, so the top level keeps no filters.
                var filterCollection = new ObservableCollection<Discriminator>();
                filterCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
                filterCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Filter_CollectionChanged);
                Filter = filterCollection;
            }
        }
    }

    /// <summary>
    /// A discriminator element that also serves as a group set in the herarchy
    /// </summary>
    [Serializable]
    public abstract class GroupSetDescriptor : DiscriminatorElement, IDataErrorInfo
    {
        /// <summary>
        /// holds the group set name
        /// </summary>
        protected string _Name;

        /// <summary>
        /// holds the group set description
        /// </summary>
        protected string _Description;

        /// <summary>
        /// indicates whether the node is selected
        /// </summary>
        protected bool isSelected;

        /// <summary>
        /// indicates whether the node should be expanded when it is being shown in the view
        /// </summary>
        protected bool isExpanded;

        /// <summary>
        /// indicates whether the ppt mode is on
        /// </summary>
        protected bool pptMode;

        /// <summary>
        /// holds the check box state
        /// </summary>
        protected bool? isChecked = true;

        /// <summary>
        /// holds the checkbox "Use for PPT" state
        /// </summary>
        protected bool? isForPPTChecked = true;
        /// <summary>
        /// gets the names of the tests that will be created by this element
        /// </summary>
        /// <returns>A list of the test names</returns>
        public abstract List<string> GetTestNames();

        /// <summary>
        /// Applies the file grouping info to the current descendants
        /// </summary>
        /// <param name="groupNames">The group names to apply</param>
        internal abstract void ApplyFileGrouping(IEnumerable<string> groupNames);

        /// <summary>
        /// Removes the the file grouping info from the current descendants
        /// </summary>
        /// <param name="groupNames">The group names to remove</param>
        internal abstract void RemoveFileGrouping(IEnumerable<string> groupNames);

        /// <summary>
        /// Applies the discriminator prefix to each discriminator
        /// </summary>
        /// <param name="discriminator"></param>
        internal abstract void ApplyGroupPrefix(Discriminator discriminator);

        /// <summary>
        /// gets the result sets in the current node and all subnodes recursively
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerable<ResultDataSet> GetResultSets();

        #region XML Bindings
        /// <summary>
        /// Gets or sets the name of the group set
        /// </summary>
        [XmlAttribute(AttributeName = "name")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if (this._Name == value)
                {
                    return;
                }
                this._Name = value;
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// gets the sets the description of the group set
        /// </summary>
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if (this._Description == value)
                {
                    return;
                }
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Indicates whether the node is selected
        /// </summary>
        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (this.isSelected == value)
                {
                    return;
                }
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// indicates whether the node is expanded
        /// </summary>
        [XmlIgnore]
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }
            set
            {
                if (this.isExpanded == value)
                {
                    return;
                }
                this.isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Indicates whether the node is should be used as a test
        /// </summary>
        [XmlIgnore]
        public virtual bool? IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                if (this.isChecked == value)
                {
                    return;
                }
                this.isChecked = value;
                this.OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Serialized form of IsChecked: "True" or "False", or Constants.IndeterminateState for
        /// null. Setting it bypasses the IsChecked change notification.
        /// </summary>
        [XmlAttribute(AttributeName = "IsChecked")]
        public string IsCheckedString
        {
            get
            {
                if (this.isChecked != null)
                {
                    return this.isChecked.Value.ToString();
                }
                else
                {
                    return Constants.IndeterminateState;
                }
            }
            set
            {
                bool temp = false;

                // bool.TryParse accepts any letter case; text that is neither a bool nor the
                // indeterminate marker leaves the state unchanged.
                if (bool.TryParse(value, out temp))
                {
                    this.isChecked = temp;
                }
                else
                {
                    // A null value throws here, since ToLower is called on it.
                    if (value.ToLower() == Constants.IndeterminateState)
                    {
                        this.isChecked = null;
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether the node is should be used as a for by a PPT when the preferPPT switch is enabled
        /// </summary>
        [XmlIgnore]
        public virtual bool? IsForPPTChecked
        {
            get
            {
                return this.isForPPTChecked;
            }
            set
            {
                if (this.isForPPTChecked == value)
                {
                    return;
                }
                this.isForPPTChecked = value;
                this.OnPropertyChanged("IsForPPTChecked");
            }
        }

        /// <summary>
        /// Serialized form of IsForPPTChecked, with the same parsing rules as IsCheckedString and
        /// no change notification.
        /// </summary>
        [XmlAttribute(AttributeName = "IsForPPTChecked")]
        public string IsForPPTCheckedString
        {
            get
            {
                if (this.isForPPTChecked != null)
                {
                    return this.isForPPTChecked.Value.ToString();
                }
                else
                {
                    return Constants.IndeterminateState;
                }
            }
            set
            {
                bool temp = false;

                if (bool.TryParse(value, out temp))
                {
                    this.isForPPTChecked = temp;
                }
                else
                {
                    if (value.ToLower() == Constants.IndeterminateState)
                    {
                        this.isForPPTChecked = null;
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether PPT mode is ON
        /// </summary>
        [XmlIgnore]
        public virtual bool PPTMode
        {
            get
            {
                return pptMode;
            }
            set
            {
                if (pptMode == value)
                {
                    return;
                }
                pptMode = value;
                this.OnPropertyChanged("PPTMode");
            }
        }

        /// <summary>
        /// Error associated with the discriminator node
        /// </summary>
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Indexed error property for the discriminator
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public virtual string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Description":
                        return string.Empty;
                    case "Name":
                        return string.Empty;
                    default:
                        return string.Empty;
                }

            }
        }
        #endregion

        /// <summary>
        /// Written to XML only when true, because of the DefaultValue attribute.
        /// </summary>
        private bool _sort = false;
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
                base.OnPropertyChanged("sort");
            }
        }

    }

    /// <summary>
    /// A variation of the disc element that also establishes the output graph display properties.
    /// This variation is used in graph group sets.
    /// </summary>
    [Serializable]
    public abstract class ChartOutputGroupDescriptor : GroupSetDescriptor
    {
        /// <summary>
        /// Changes to this collection link its items to this node as parent and raise a property
        /// change for the collection.
        /// </summary>
        private ObservableCollection<OuputGraphDisplayProperties> ogDisplayProperties = new ObservableCollection<OuputGraphDisplayProperties>();

        /// <summary>
        /// Constructor that defines the collection changed events
        /// </summary>
        public ChartOutputGroupDescriptor()
        {
            // Wired only for the collection created here; a collection assigned through the setter
            // gets neither handler.
            this.OGDisplayProperties.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EstablishParentChildRelationOnCollectionChanged);
            this.OGDisplayProperties.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OGDisplayProperties_CollectionChanged);
        }

        /// <summary>
        /// Collection that holds graph decriptor objects
        /// </summary>
        [XmlElement("OGDisplayProperties", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<OuputGraphDisplayProperties> OGDisplayProperties
        {
            get
            {
                return this.ogDisplayProperties;
            }
            set
            {
                if (this.ogDisplayProperties == value)
                {
                    return;
                }
                this.ogDisplayProperties = value;
                this.OnPropertyChanged("OGDisplayProperties");
            }
        }

        /// <summary>
        /// function that notifies a change of the OGDisplayProperties collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OGDisplayProperties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("OGDisplayProperties");
        }

        /// <summary>
        /// Overridden handling of changes to the discriminator.
        /// </summary>
        /// <param name="changedFieldName">the changed property</param>
        public override void Changed(string changedFieldName)
        {
            // if the check box state, ppt enabled state, expanded, selected or picked state changes
            // then simply notify the parent.
            if (changedFieldName == "IsChecked" || changedFieldName == "IsForPPTChecked" ||
                changedFieldName == "IsExpanded" || changedFieldName == "IsSelected" ||
                changedFieldName == "IsPicked")
            {
                // For these view-state properties a root node with no parent stops here and skips
                // base handling.
                if (this.Parent != null)
                {
                    this.Parent.Changed(changedFieldName);
                }
            }
            else
            {
                base.Changed(changedFieldName);
            }
        }
    }
}
