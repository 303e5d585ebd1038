/*
 * Wraps a domain Node as an item for a WPF tree and keeps a collection of child view models in
 * step with that node's children. The constructor copies the node's name and builds one child view
 * model per existing child through the factory. It then handles the node's children-changed event
 * on the UI thread: an added child is created, sorted, has its ancestors expanded and is selected,
 * and a removed child is dropped. Rename and remove go through the tree-node operations service.
 * Subclasses change the double-click, rename, remove and tooltip behaviour by overriding the
 * virtual members.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Dummy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode
{
    public class BaseNodeVM : ViewModelBase
    {
        #region Private Members

        private bool isPrefixVisible = true;

        private bool isVisible = true;

        /// <summary>
        /// Set once in the constructor and never replaced, so BoundedNode keeps the same reference
        /// for the item's lifetime; RemoveNode on the parent relies on this to find the matching
        /// child.
        /// </summary>
        private Node _node;

        /// <summary>
        /// Null for a root item; Expand walks these links upward and stops at the first null.
        /// </summary>
        private BaseNodeVM _parent;

        private ObservableCollection<BaseNodeVM> _children;

        private string prefix;

        private int sortIndex;

        private string name;

        private bool isSelected;

        private bool isEditing;

        private bool isEnabled;

        private UserControl nodeQImagePath;

        /// <summary>
        /// Protected so that subclasses overriding IsExpanded can use the same backing field.
        /// </summary>
        protected bool isExpanded;

        private RelayCommand nodeDoubleClick;

        private RelayCommand rename;

        private RelayCommand renamed;

        private RelayCommand remove;

        protected readonly TreeNodeOperationsService _treeNodeOperationsService;

        protected readonly NodeVMFactory _nodeVMFactory;
        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor loads the child view models before any subclass constructor body
        /// runs, so derived fields are still unset while the children are built.
        /// </summary>
        public BaseNodeVM(Node node, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory)
        {
            _parent = parent;
            _node = node;
            _children = new ObservableCollection<BaseNodeVM>();
            _treeNodeOperationsService = treeNodeOperationsService;
            _nodeVMFactory = nodeVMFactory;
            // The handler is attached before the existing children are loaded; a change raised
            // while LoadChildrenVM runs would be handled as well.
            _node.OnChildrenCollectionChanged += NodeChildren_CollectionChanged;
            Initialize();
            LoadChildrenVM();
        }

        #endregion

        #region Public Properties

        public string Prefix
        {
            get
            {
                return prefix;
            }
            set
            {
                prefix = value;
                OnPropertyChanged("Prefix");
            }
        }

        public bool IsPrefixVisible
        {
            get
            {
                return isPrefixVisible;
            }
            set
            {
                isPrefixVisible = value;
                OnPropertyChanged("IsPrefixVisible");
            }
        }

        /// <summary>
        /// Gets or sets the node sorting order in tree control.
        /// </summary>
        public int SortIndex
        {
            get
            {
                return sortIndex;
            }
            set
            {
                sortIndex = value;
                OnPropertyChanged("SortIndex");
            }
        }
        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public UserControl NodeQImagePath
        {
            get
            {
                return nodeQImagePath;
            }
            set
            {
                // Compares by reference, so assigning the same control instance again raises no
                // change notification.
                if (value == nodeQImagePath)
                    return;
                nodeQImagePath = value;
                OnPropertyChanged("NodeQImagePath");
            }
        }

        /// <summary>
        /// Empty unless a subclass overrides it, as file nodes do with their path.
        /// </summary>
        public virtual string ToolTip
        {
            get
            {
                return string.Empty;
            }
        }

        public BaseNodeVM Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// Gets or sets the child nodes in tree control.
        /// </summary>
        public ObservableCollection<BaseNodeVM> ChildrenVM
        {
            get
            {
                return _children;
            }
            // The change handlers below always act on whatever collection this property returns at
            // the time, so a replacement collection receives later adds and removes.
            set
            {
                _children = value;
                OnPropertyChanged("ChildrenVM");
            }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the node is expanded in tree control.
        /// </summary>
        public virtual bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the node is selected in tree control.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// Gets or sets a boolean value indicating whether the node is visible in tree control.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the node is in editing mode.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return isEditing;
            }
            set
            {
                isEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }

        /// <summary>
        /// Gets the boolean value indicating whether the node is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Gets the underlying platform configuration's node.
        /// </summary>
        public Node BoundedNode
        {
            get
            {
                return _node;
            }
        }

        /// <summary>
        /// Gets the command to respond the node's mouse double click event.
        /// </summary>
        public ICommand NodeDoubleClick
        {
            get
            {
                // Each command is created on first read and the same instance is returned
                // afterwards, so bindings keep one command object.
                if (nodeDoubleClick == null)
                    nodeDoubleClick = new RelayCommand((object parameter) => OnNodeDoubleClicked());
                return nodeDoubleClick;
            }
        }

        /// <summary>
        /// Gets the command to rename the node.
        /// </summary>
        public ICommand Rename
        {
            get
            {
                if (rename == null)
                    rename = new RelayCommand((object parameter) => OnRename());
                return rename;
            }
        }

        /// <summary>
        /// Gets the command to rename the node after editing the node text.
        /// Called by the event when focus is lost from the text box control.
        /// </summary>
        public ICommand Renamed
        {
            get
            {
                if (renamed == null)
                    renamed = new RelayCommand((object parameter) => OnRenamed());
                return renamed;
            }
        }

        /// <summary>
        /// Gets the command to remove the node.
        /// </summary>
        public ICommand Remove
        {
            get
            {
                // CanRemove is passed as the can-execute check, so an override returning false
                // disables the remove command.
                if (remove == null)
                    remove = new RelayCommand((object parameter) => OnRemove(), (object parameter) => CanRemove());
                return remove;
            }
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            Name = _node.Name;
            // Every node starts enabled; file subclasses later overwrite this with an
            // engine-availability check.
            IsEnabled = true;
        }

        private void NodeChildren_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Invoke runs the update synchronously on the UI thread, because the
            // ObservableCollection is bound to the tree and the event may be raised from another
            // thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Only Add, Remove and Reset are handled; Replace and Move actions leave
                // ChildrenVM unchanged.
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        {
                            foreach (var _newNode in e.NewItems)
                                AddNode(_newNode);
                            break;
                        }

                    case NotifyCollectionChangedAction.Remove:
                        {
                            foreach (var _removedNode in e.OldItems)
                                RemoveNode(_removedNode);
                            break;
                        }

                    case NotifyCollectionChangedAction.Reset:
                        {
                            // Reset clears every child view model and does not rebuild any from
                            // the node.
                            ChildrenVM.Clear();
                            break;
                        }
                }
            });
        }

        #endregion

        #region Virtual Methods

        protected virtual void OnNodeDoubleClicked()
        {
        }

        protected virtual void OnRename()
        {
            // Only switches the item into edit mode; the rename itself happens in OnRenamed when
            // editing ends.
            IsEditing = true;
        }

        protected virtual void OnRenamed()
        {
            // Edit mode ends before the rename is attempted, so it is left whether the service
            // accepts the new name or rejects it.
            IsEditing = false;
            if (_treeNodeOperationsService.RenameNode(typeof(Node), _node, Name))
            {
                // An NV file node is refreshed after a successful rename, and the parent re-sorts
                // so the renamed item moves to its new position.
                if (_node is PlatformConfigurationDomain.Nodes.NV.NVFile)
                    new NVFileService().Refresh(_node as PlatformConfigurationDomain.Nodes.NV.NVFile);
                Parent?.SortChildrenVM();
            }
            else
                Name = _node.Name;
        }

        protected virtual bool CanRemove()
        {
            return true;
        }

        protected virtual void OnRemove()
        {
            // Only the domain node is removed; the view model leaves the tree when the parent
            // handles the resulting Remove change.
            _treeNodeOperationsService.RemoveNode(typeof(Node), _node);
        }

        #endregion

        protected bool HasDummyChild()
        {
            // True only when the single child is a placeholder DummyNodeVM, which marks children
            // that have not been loaded yet.
            if ((ChildrenVM.Count == 1) && (ChildrenVM[0] is DummyNodeVM))
                return true;
            return false;
        }

        #region Private Methods

        private void AddNode(object node)
        {
            // The new view model is added, the children are re-sorted, this item and all of its
            // ancestors are expanded, and the new item is selected so that it is visible and
            // highlighted.
            var _nodeVM = _nodeVMFactory.GetViewModel(node as Node, this);
            ChildrenVM.Add(_nodeVM);
            SortChildrenVM();
            Expand();
            _nodeVM.IsSelected = true;
        }

        private void RemoveNode(object node)
        {
            // Matches by reference against BoundedNode; if nothing matches, the collection is left
            // as it is.
            var _nodeVMToRemove = ChildrenVM.FirstOrDefault((BaseNodeVM _childVM) =>
            {
                return _childVM.BoundedNode == node;
            });

            if (_nodeVMToRemove != null)
                ChildrenVM.Remove(_nodeVMToRemove);
        }

        private void LoadChildrenVM()
        {
            // Children are added in the node's own order; no sort is applied here.
            foreach (var child in _node.Children)
                ChildrenVM.Add(_nodeVMFactory.GetViewModel(child, this));
        }

        private void SortChildrenVM()
        {
            // Sorting acts on the default collection view and not on ChildrenVM itself, so indexes
            // in ChildrenVM, such as the one HasDummyChild checks, keep their insertion order.
            ICollectionView view = CollectionViewSource.GetDefaultView(ChildrenVM);
            // DeferRefresh applies the three sort keys in one refresh instead of one refresh per
            // change.
            using (view.DeferRefresh())
            {
                view.SortDescriptions.Clear();
                view.SortDescriptions.Add(new SortDescription("SortIndex", ListSortDirection.Ascending));
                view.SortDescriptions.Add(new SortDescription("Prefix", ListSortDirection.Ascending));
                // For example, children with SortIndex 1 and 0 are ordered by index first. Two
                // children with SortIndex 0 and equal prefixes, named "b" and "a", end up as "a"
                // then "b".
                view.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            }
        }

        private void Expand()
        {
            // Starts at this item and sets IsExpanded on each ancestor up to the root, so a newly
            // added child is never hidden inside a collapsed branch.
            BaseNodeVM _expandNode = this;
            while (_expandNode != null)
            {
                _expandNode.IsExpanded = true;
                _expandNode = _expandNode.Parent;
            }
        }

        #endregion
    }
}
