/*
 * Holds one NV file as a tree node and builds its children on demand. Load methods turn item lists
 * read elsewhere into grouped collection nodes: legacy, a variant node with Items and Types
 * sub-nodes, tree, EFS and file history. The Add and Remove methods keep those groups in step one
 * item at a time, creating a group for its first item and dropping it when its last item leaves.
 * Every entry point first drops the placeholder child that the constructors add. Items keep a back
 * reference to their file and, through IsActive, maintain the file's read filter, while the NV
 * engine is created lazily from FilePath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.FileHistory;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Variant;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV
{
    /// <summary>
    /// Node for one NV file whose children are collection nodes grouped by item kind; each group is
    /// attached only when it has at least one item.
    /// </summary>
    public class NVFile : FileBase
    {
        #region Private Variables

        /// <summary>
        /// Stays null until DataEngine is first read or ReloadDataEngine runs.
        /// </summary>
        private NVEngine nvEngine;
        /// <summary>
        /// Items whose IsActive was set true, in the order they were set; the same item can appear
        /// more than once because Add does not check membership.
        /// </summary>
        private List<NVFileItem> filter;

        #endregion

        #region Constructors

        /// <summary>
        /// This overload leaves FilePath to the base class; DataEngine builds its engine from
        /// whatever FilePath holds at first access.
        /// </summary>
        public NVFile(Node Parent, string pfcFilePath)
            : base(Parent, pfcFilePath)
        {
            // Every Load, Add and Remove method takes this placeholder out before it changes the
            // children.
            base.AddChild(new DummyNode(this)); // needed to let the node show as expandable before generating its children
            this.filter = new List<NVFileItem>();
            Initialize();
        }

        /// <summary>
        /// Sets FilePath explicitly, separately from the configuration path passed to the base.
        /// </summary>
        public NVFile(Node Parent, string FilePath, string pfcFilePath)
            : base(Parent, pfcFilePath)
        {
            this.FilePath = FilePath;
            base.AddChild(new DummyNode(this)); // needed to let the node show as expandable before generating its children
            this.filter = new List<NVFileItem>();
            Initialize();
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Lazily creates a file-backed engine (no TCP, no QPST, not legacy) from FilePath and
        /// reuses it afterwards; a later change to FilePath reaches the engine only after
        /// ReloadDataEngine.
        /// </summary>
        public virtual NVEngine DataEngine
        {
            get
            {
                if (nvEngine == null)
                {
                    nvEngine = new NVEngine(FilePath, isTCP: false, isQPST: false, isLegacy: false);
                }

                return nvEngine;
            }
        }

        /// <summary>
        /// Only NV Items that are supposed to be read should be included
        /// </summary>
        public IEnumerable<NVFileItem> Filter { get { return filter; } }

        /// <summary>
        /// Called by NVFileItem.IsActive; there is no duplicate check, so setting IsActive true
        /// twice lists the item twice.
        /// </summary>
        public void AddItemToFilter(NVFileItem nvFileItem)
        {
            filter.Add(nvFileItem);
        }

        /// <summary>
        /// List.Remove drops only the first matching entry and does nothing when the item is not in
        /// the list.
        /// </summary>
        public void RemoveItemFromFilter(NVFileItem nvFileItem)
        {
            filter.Remove(nvFileItem);
        }

        #endregion

        #region Generate NV Items

        /// <summary>
        /// Removes every child, the placeholder included; the filter list is left untouched.
        /// </summary>
        public void ClearNvItems()
        {
            children.Clear();
        }

        /// <summary>
        /// Builds one legacy collection from the items read. Each element is cast with as, so an
        /// element that is not an NVItemBase is passed on as null. A second call adds a second
        /// legacy collection, because this method does not look for an existing one.
        /// </summary>
        public void LoadLegacyItems(IEnumerable<object> legacyNvItems)
        {
            // Dropped even when the list is empty, so an empty read still leaves the node without
            // its placeholder.
            RemoveDummyNodeIfPresent();

            if (legacyNvItems.Count() == 0) // If no legacy items were read, then we don't create a legacy node
            {
                return;
            }

            LegacyNVFileItemsCollection legacyNvCollection = new LegacyNVFileItemsCollection(this, this);
            foreach (var item in legacyNvItems)
            {
                legacyNvCollection.AddChild(new LegacyNvItem(legacyNvCollection, item as NVItemBase, this));
            }
            AddChild(legacyNvCollection);
        }

        /// <summary>
        /// Finds or creates the legacy collection and appends one item; First picks the earliest
        /// match, so the Add methods rely on there being at most one collection of each kind.
        /// </summary>
        public void AddLegacyNvItem(NVItemBase nvItemBase)
        {
            RemoveDummyNodeIfPresent();

            if (!this.children.Any(_collection => _collection is LegacyNVFileItemsCollection))
            {
                this.AddChild(new LegacyNVFileItemsCollection(this, this));
            }

            Node legacyCollection = this.children.First(_child => _child is LegacyNVFileItemsCollection);
            LegacyNvItem legacyNvItem = new LegacyNvItem(legacyCollection, nvItemBase, this);
            legacyCollection.AddChild(legacyNvItem);
        }

        /// <summary>
        /// First throws InvalidOperationException when no legacy collection exists, so pass only an
        /// item already in the tree; the collection is removed together with its last item.
        /// </summary>
        public void RemoveLegacyNvItem(LegacyNvItem legacyNvItem)
        {
            RemoveDummyNodeIfPresent();

            LegacyNVFileItemsCollection legacyNVItemCollection = this.children.First(_child => _child is LegacyNVFileItemsCollection) as LegacyNVFileItemsCollection;
            legacyNVItemCollection.RemoveChild(legacyNvItem);

            if (legacyNVItemCollection.IsEmpty)
            {
                this.RemoveChild(legacyNVItemCollection);
            }
        }

        /// <summary>
        /// Builds the two-level variant group: a top node holding an Items sub-node and a Types
        /// sub-node, each attached only when non-empty. For example, 3 variant NVs and 0 types give
        /// a top node with only Items, and two empty lists attach nothing.
        /// </summary>
        public void LoadVariantNvItems(IEnumerable<object> variantNvs, IEnumerable<object> variantTypes)
        {
            RemoveDummyNodeIfPresent();
            // Built up front but attached at the end, and only if at least one of its sub-nodes
            // was kept.
            VariantNvCollection variantNvCollection = new VariantNvCollection(this, this);

            VariantNvItemsCollection variantNVItemColl = new VariantNvItemsCollection(variantNvCollection, this);
            foreach (var item in variantNvs)
            {
                variantNVItemColl.AddChild(new VariantNvItem(variantNVItemColl, item as NVItemBase, this));
            }

            VariantNvTypesCollection variantVariantNVItemTypeColl = new VariantNvTypesCollection(variantNvCollection, this);
            foreach (var item in variantTypes)
            {
                variantVariantNVItemTypeColl.AddChild(new VariantTypeNvItem(variantVariantNVItemTypeColl, item as NVVariantGroup, this));
            }

            if (variantNVItemColl.Children.Count() != 0)
            {
                variantNvCollection.AddChild(variantNVItemColl);
            }
            if (variantVariantNVItemTypeColl.Children.Count() != 0)
            {
                variantNvCollection.AddChild(variantVariantNVItemTypeColl);
            }
            if (variantNvCollection.Children.Count() != 0)
            {
                AddChild(variantNvCollection);
            }
        }

        /// <summary>
        /// Finds or creates the top variant node and then its Items sub-node before appending, so
        /// the first variant NV added to a file without variants creates both levels.
        /// </summary>
        public void AddVariantNvItem(NVItemBase variantNvitem)
        {
            RemoveDummyNodeIfPresent();

            if (!this.children.Any(_collection => _collection is VariantNvCollection))
            {
                this.AddChild(new VariantNvCollection(this, this));
            }

            VariantNvCollection variantCollection = this.children.First(_child => _child is VariantNvCollection) as VariantNvCollection;
            if (!variantCollection.Children.Any(_collection => _collection is VariantNvItemsCollection))
            {
                variantCollection.AddChild(new VariantNvItemsCollection(variantCollection, this));
            }
            VariantNvItemsCollection variantNVItemsCollection = variantCollection.Children.First(_child => _child is VariantNvItemsCollection) as VariantNvItemsCollection;

            variantNVItemsCollection.AddChild(new VariantNvItem(variantNVItemsCollection, variantNvitem, this));
        }

        /// <summary>
        /// Prunes bottom-up: the Items sub-node goes when it is empty, then the top node goes if no
        /// Types sub-node remains either. Either First call throws when the expected node is
        /// missing.
        /// </summary>
        public void RemoveVariantNvItem(VariantNvItem variantNvItem)
        {
            RemoveDummyNodeIfPresent();

            VariantNvCollection variantCollection = this.children.First(_child => _child is VariantNvCollection) as VariantNvCollection;
            VariantNvItemsCollection variantNVItemsCollection = variantCollection.Children.First(_child => _child is VariantNvItemsCollection) as VariantNvItemsCollection;

            variantNVItemsCollection.RemoveChild(variantNvItem);

            if (variantNVItemsCollection.IsEmpty)
            {
                variantCollection.RemoveChild(variantNVItemsCollection);
            }

            if (variantCollection.IsEmpty)
            {
                this.RemoveChild(variantCollection);
            }

        }

        /// <summary>
        /// Mirrors AddVariantNvItem for the Types sub-node; the local named
        /// variantNVItemsCollection holds the Types node here.
        /// </summary>
        public void AddVariantType(NVVariantGroup variantType)
        {
            RemoveDummyNodeIfPresent();

            if (!this.children.Any(_collection => _collection is VariantNvCollection))
            {
                this.AddChild(new VariantNvCollection(this, this));
            }

            VariantNvCollection variantCollection = this.children.First(_child => _child is VariantNvCollection) as VariantNvCollection;
            if (!variantCollection.Children.Any(_collection => _collection is VariantNvTypesCollection))
            {
                variantCollection.AddChild(new VariantNvTypesCollection(variantCollection, this));
            }

            Node variantNVItemsCollection = variantCollection.Children.First(_child => _child is VariantNvTypesCollection);

            variantNVItemsCollection.AddChild(new VariantTypeNvItem(variantNVItemsCollection, variantType, this));
        }

        /// <summary>
        /// Same bottom-up pruning as RemoveVariantNvItem, applied to the Types sub-node.
        /// </summary>
        public void RemoveVariantType(VariantTypeNvItem variantType)
        {
            RemoveDummyNodeIfPresent();

            VariantNvCollection variantCollection = this.children.First(_child => _child is VariantNvCollection) as VariantNvCollection;
            VariantNvTypesCollection variantNvTypesCollection = variantCollection.Children.First(_child => _child is VariantNvTypesCollection) as VariantNvTypesCollection;

            variantNvTypesCollection.RemoveChild(variantType);

            if (variantNvTypesCollection.IsEmpty)
            {
                variantCollection.RemoveChild(variantNvTypesCollection);
            }

            if (variantCollection.IsEmpty)
            {
                this.RemoveChild(variantCollection);
            }
        }

        /// <summary>
        /// Follows LoadLegacyItems: one tree collection per call, elements that are not an
        /// NVItemBase become null items, and nothing is added for an empty list.
        /// </summary>
        public void LoadTreeNvItems(IEnumerable<object> treeNvs)
        {
            RemoveDummyNodeIfPresent();

            if (treeNvs.Count() == 0) // If no Tree NV were read, then we don't create a tree node
            {
                return;
            }

            TreeNvItemsCollection treeNvCollection = new TreeNvItemsCollection(this, this);
            foreach (var item in treeNvs)
            {
                treeNvCollection.AddChild(new TreeNvItem(treeNvCollection, item as NVItemBase, this));
            }
            AddChild(treeNvCollection);
        }

        /// <summary>
        /// Finds or creates the tree collection and appends one item to it.
        /// </summary>
        public void AddTreeNvItem(NVItemBase treeNvItem)
        {
            RemoveDummyNodeIfPresent();

            if (!this.children.Any(_collection => _collection is TreeNvItemsCollection))
            {
                this.AddChild(new TreeNvItemsCollection(this, this));
            }

            Node treeNvCollection = this.children.First(_child => _child is TreeNvItemsCollection);
            TreeNvItem treeNVItem = new TreeNvItem(treeNvCollection, treeNvItem, this);
            treeNvCollection.AddChild(treeNVItem);
        }

        /// <summary>
        /// The collection is typed as Node here, so emptiness is read from Children.Count; the last
        /// item out removes the collection, and First throws if no tree collection exists.
        /// </summary>
        public void RemoveTreeNvItem(TreeNvItem treeNvItem)
        {
            RemoveDummyNodeIfPresent();

            Node treeNvCollection = this.children.First(_child => _child is TreeNvItemsCollection);

            treeNvCollection.RemoveChild(treeNvItem);

            if (treeNvCollection.Children.Count == 0)
            {
                this.RemoveChild(treeNvCollection);
            }

        }

        /// <summary>
        /// Takes an ICollection rather than any sequence; otherwise follows LoadLegacyItems with
        /// one EFS collection that is skipped when the list is empty.
        /// </summary>
        public void LoadEfsNvItems(ICollection<object> efsNvItems)
        {
            RemoveDummyNodeIfPresent();

            if (efsNvItems.Count() == 0) // If no EFS items were read, then we don't create an EFS node
            {
                return;
            }

            EFSNvItemsCollection efsNvCollection = new EFSNvItemsCollection(this, this);
            foreach (var item in efsNvItems)
            {
                efsNvCollection.AddChild(new EFSNvItem(efsNvCollection, item as NVItemBase, this));
            }
            AddChild(efsNvCollection);
        }

        /// <summary>
        /// Adds Efs NV Item to the Node.
        /// </summary>
        public void AddEfsNvItem(NVItemBase nvItemBase)
        {
            RemoveDummyNodeIfPresent();

            if (!this.children.Any(_collection => _collection is EFSNvItemsCollection))
            {
                this.AddChild(new EFSNvItemsCollection(this, this));
            }

            Node efsCollection = this.children.First(_child => _child is EFSNvItemsCollection);
            EFSNvItem epsNvItem = new EFSNvItem(efsCollection, nvItemBase, this);
            efsCollection.AddChild(epsNvItem);
        }

        /// <summary>
        /// First throws if no EFS collection exists; the collection is removed together with its
        /// last item.
        /// </summary>
        public void RemoveEfsNvItem(EFSNvItem efsNvItem)
        {
            RemoveDummyNodeIfPresent();

            EFSNvItemsCollection efsNVItemCollection = this.children.First(_child => _child is EFSNvItemsCollection) as EFSNvItemsCollection;
            efsNVItemCollection.RemoveChild(efsNvItem);

            if (efsNVItemCollection.IsEmpty)
            {
                this.RemoveChild(efsNVItemCollection);
            }
        }

        /// <summary>
        /// Only the first element becomes a history node, cast to NVFileVersionHistory; any further
        /// elements are ignored.
        /// </summary>
        public void LoadFileHistoryItems(IEnumerable<object> fileHistoryItems)
        {
            RemoveDummyNodeIfPresent();

            if (fileHistoryItems.Count() == 0) // If no history items were read, then we don't create a history node
            {
                return;
            }

            AddChild(new FileHistoryItem(this, fileHistoryItems.First() as NVFileVersionHistory, this));
        }

        /// <summary>
        /// Adds the history node directly under the file, with no grouping and no check for an
        /// existing one, so repeated calls give several history nodes.
        /// </summary>
        public void AddFileHistoryItem(NVFileVersionHistory fileHistoryItem)
        {
            RemoveDummyNodeIfPresent();

            FileHistoryItem historyItem = new FileHistoryItem(this, fileHistoryItem, this);
            AddChild(historyItem);
        }

        /// <summary>
        /// Removes the node from the file's direct children; as in every other entry point, the
        /// placeholder is dropped first.
        /// </summary>
        public void RemoveFileHistoryItem(FileHistoryItem fileHistoryItem)
        {
            RemoveDummyNodeIfPresent();

            RemoveChild(fileHistoryItem);
        }

        #endregion

        #region Overrided Methods

        /// <summary>
        /// Replaces any existing engine with a new file-backed one built from the current FilePath,
        /// discarding the previous instance.
        /// </summary>
        public virtual void ReloadDataEngine()
        {
            nvEngine = new NVEngine(FilePath, isTCP: false, isQPST: false, isLegacy: false);
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {

        }

        /// <summary>
        /// Removes at most one placeholder, the first one found; each constructor adds exactly one.
        /// </summary>
        private void RemoveDummyNodeIfPresent()
        {
            Node dummyNode = this.children.FirstOrDefault(_child => _child is DummyNode);

            if (dummyNode != null)
            {
                RemoveChild(dummyNode);
            }
        }

        #endregion
    }

    #region NVFileItem

    /// <summary>
    /// Base for leaf item nodes: keeps the owning file and ties IsActive to that file's read
    /// filter.
    /// </summary>
    public abstract class NVFileItem : Node
    {
        #region Constructor

        public NVFileItem(Node Parent, NVFile nvFile)
            : base(Parent)
        {
            this.NVFile = nvFile;
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Set by subclasses from their item data; VariantTypeNvItem sets TypeID instead, so ID
        /// stays null for it.
        /// </summary>
        public string ID { get; protected set; }

        /// <summary>
        /// Backing value for IsActive; writing this field directly skips the filter update.
        /// </summary>
        public bool isActive;
        /// <summary>
        /// Setting true appends this item to the owning file's filter and setting false removes one
        /// entry. The setter runs even when the value does not change, so repeated true settings
        /// add duplicates.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;

                if (value)
                {
                    NVFile.AddItemToFilter(this);
                }
                else
                {
                    NVFile.RemoveItemFromFilter(this);
                }
            }
        }

        /// <summary>
        /// Read through to the owning file on each access, so it follows later changes to
        /// NVFile.FilePath.
        /// </summary>
        public string FilePath { get { return NVFile.FilePath; } }

        public NVFile NVFile { get; private set; }

        #endregion
    }

    #endregion

    #region NVFileCollection

    /// <summary>
    /// Base for group nodes; IsEmpty lets the Remove methods drop a group once its last child
    /// leaves.
    /// </summary>
    public abstract class NVFileItemsCollection : Node
    {
        #region Constructor

        public NVFileItemsCollection(Node Parent, NVFile nvFile)
            : base(Parent)
        {
            this.NVFile = nvFile;
        }

        #endregion

        #region Public Methods

        public NVFile NVFile { get; private set; }

        public bool IsEmpty
        {
            get
            {
                if (this.children.Count != 0)
                {
                    return false;
                }
                return true;
            }
        }

        #endregion
    }

    #endregion
}
