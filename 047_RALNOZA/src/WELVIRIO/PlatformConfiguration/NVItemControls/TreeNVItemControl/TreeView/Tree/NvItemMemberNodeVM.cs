/*
 * View model for one node of an NV item member tree; it wraps an NVItemMember and exposes its
 * name, value, path, tech name and context menu for binding. Children load lazily. A node with
 * members starts with one empty placeholder child so the tree shows an expander, and the first
 * expansion replaces it with child view models built from the member's Members. Menu actions and
 * commands forward to NvItemMemberNodeOperations, NvItemTreeUIOperations, NVFileItemService and
 * the shared TreeLayoutCommands. The member's value and name events roll back rejected values and
 * trigger an index tree refresh. The event args class carries the node that a tree selected.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.CommonControls;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree
{
    public class NvItemMemberNodeVM : ViewModelBase, INvItemTreeNodeVM
    {
        private bool isVisible = true;
        private NvItemMemberTreeVM _treeVM;
        private NvItemMemberNodeVM _parent;
        private TreeNvItem _treeNvItem;
        private NVItemMember _nvItemMemberBase;
        private TreeLayoutCommands _commands;
        private ObservableCollection<INvItemTreeNodeVM> children;
        private ContextMenu contextMenu;
        private bool isExpanded;
        private bool isSelected;
        /// <summary>
        /// This is set after the first expansion, so later expansions keep the loaded children
        /// instead of rebuilding them.
        /// </summary>
        private bool childrenLoaded;
        private RelayCommand showDataMember;
        private RelayCommand openMenuForSourceIndexMembers;
        private RelayCommand valueClicked;

        /// <summary>
        /// This form only creates an empty Children list and wraps no member; the main constructor
        /// uses it as the placeholder child.
        /// </summary>
        public NvItemMemberNodeVM()
        {
            children = new ObservableCollection<INvItemTreeNodeVM>();
        }

        public NvItemMemberNodeVM(NvItemMemberNodeVM parent, NvItemMemberTreeVM treeVM, TreeNvItem treeNvItem, NVItemMember nvItemMemberBase, TreeLayoutCommands commands)
        {
            _parent = parent;
            _treeVM = treeVM;
            _treeNvItem = treeNvItem;
            _nvItemMemberBase = nvItemMemberBase;
            _commands = commands;

            // Both subscriptions are removed again in nvItemMemberBase_OnNameChanged.
            _nvItemMemberBase.OnValueChanged += nvItemMemberBase_OnValueChanged;
            _nvItemMemberBase.OnNameChanged += nvItemMemberBase_OnNameChanged;

            children = new ObservableCollection<INvItemTreeNodeVM>();

            // The empty placeholder node makes the view show an expander without building the real
            // children. IsExpanded clears it on the first expand.
            if (_nvItemMemberBase.Members.Count != 0)
            {
                Children.Add(new NvItemMemberNodeVM());
            }

            contextMenu = new ContextMenu();
            MenuItem removeContextMenu = new MenuItem();
            removeContextMenu.Click += Remove_Click;
            removeContextMenu.Header = "Remove";
            MenuItem addContextMenu = new MenuItem();
            addContextMenu.Header = "Add";
            // The Add submenu hosts a combo box that receives this node, the tree and this context
            // menu.
            addContextMenu.Items.Add(new AddNvItemComboBox(_treeNvItem, this, _treeVM, contextMenu, _commands));
            MenuItem copyContextMenu = new MenuItem();
            copyContextMenu.Header = "Copy";
            copyContextMenu.Click += Copy_Click;
            MenuItem pasteContextMenu = new MenuItem();
            pasteContextMenu.Header = "Paste";
            pasteContextMenu.Click += Paste_Click;

            MenuItem expand = new MenuItem();
            expand.Header = "Expand Node";
            expand.Click += ExpandNode_Click;

            MenuItem collapse = new MenuItem();
            collapse.Header = "Collapse Node";
            collapse.Click += CollapseNode_Click;

            contextMenu.Items.Add(expand);
            contextMenu.Items.Add(collapse);
            contextMenu.Items.Add(new System.Windows.Controls.Separator());

            contextMenu.Items.Add(removeContextMenu);
            contextMenu.Items.Add(addContextMenu);
            contextMenu.Items.Add(copyContextMenu);
            contextMenu.Items.Add(pasteContextMenu);

            // The walk starts at the parent, so a root member never gets Export. Only an ancestor
            // with no parent is tested, which is the topmost one, so at most one Export item is
            // added. For a path INDEX_X -> A -> B, nodes A and B get Export, but nothing under a
            // root named DATA does.
            NVItemMember parent2 = _nvItemMemberBase.Parent;

            while (parent2 != null)
            {
                if (parent2.Parent == null
                    && parent2.Name.Contains("INDEX"))
                {
                    MenuItem export = new MenuItem();
                    export.Click += Export_Click;
                    export.Header = "Export";
                    contextMenu.Items.Add(export);
                }

                parent2 = parent2.Parent;
            }

            // This notifies bindings of SelectedTech, whose getter asks the service for the tech
            // name on each read.
            OnPropertyChanged("SelectedTech");
        }

        public string Name
        {
            get { return _nvItemMemberBase.Name; }
            set
            {
                _nvItemMemberBase.Name = value;
                OnPropertyChanged("Name");
            }
        }
        public string Value
        {
            get { return _nvItemMemberBase.ValueString; }
            set
            {
                _nvItemMemberBase.ValueString = value;
                OnPropertyChanged("Value");
            }
        }

        //Need to draw the hierarchy of the item.
        public string Hierarchy
        {
            get
            {
                // The path is built from the root down by inserting each ancestor's name at the
                // front, so members A -> B -> C give "A->B->C". GetHierarchy does the same but
                // puts spaces around the arrow.
                List<string> names = new List<string>();
                NVItemMember parent = _nvItemMemberBase;

                while (parent != null)
                {
                    names.Insert(0, parent.Name);
                    parent = parent.Parent;
                }

                return string.Join("->", names);
            }
        }

        public INvItemTreeNodeVM Parent
        {
            get { return _parent; }
        }

        public NVItemMember Member
        {
            get { return _nvItemMemberBase; }
        }

        public NVItemMember TargetDataMember
        {
            get { return _nvItemMemberBase.TargetDataMember; }
        }

        public List<NVItemMember> SourceIndexMembers
        {
            get { return _nvItemMemberBase.SourceIndexMembers; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                // Only expanding triggers loading; collapsing just stores the flag.
                if (value)
                {
                    //Virtualization
                    if (childrenLoaded == false)
                    {
                        // Clearing removes the constructor's placeholder child before the real
                        // children are added.
                        Children.Clear();
                        //Load the children
                        LoadChildren();
                        childrenLoaded = true;
                    }
                }

                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }
        public bool IsTechNode
        {
            // This is a case-insensitive substring test, so "LteTech" and "techs" both count.
            get { return Name.ToLower().Contains("tech"); }
        }

        public ObservableCollection<INvItemTreeNodeVM> Children
        {
            get { return children; }
            set
            {
                children = value;
                OnPropertyChanged("Children");
            }
        }

        public System.Windows.Controls.ContextMenu ContextMenu
        {
            get { return contextMenu; }
        }

        public List<string> TechList
        {
            get
            {
                // A new service is created and a fresh list returned on each read.
                NVFileItemService nvFileItemService = new NVFileItemService();
                return new List<string>(nvFileItemService.GetTechList(_treeNvItem));
            }
        }
        public string SelectedTech
        {
            get
            {
                NVFileItemService nvFileItemService = new NVFileItemService();
                // The tech name is not cached, so the setter only stores the name through the
                // service and raises the notification.
                return nvFileItemService.GetTechName(_treeNvItem, _nvItemMemberBase);
            }
            set
            {
                NVFileItemService nvFileItemService = new NVFileItemService();
                nvFileItemService.SetTechName(_treeNvItem, _nvItemMemberBase, value);

                OnPropertyChanged("SelectedTech");
            }
        }

        public ICommand ShowDataMember
        {
            get
            {
                if (showDataMember == null)
                {
                    // The parameter is cast with as, so a parameter that is not a member reaches
                    // ShowDataMember as null.
                    showDataMember = new RelayCommand(parameter => this.OnShowDataMember(parameter as NVItemMember));
                }

                return showDataMember;
            }
        }

        public ICommand OpenMenuForSourceIndexMembers
        {
            get
            {
                if (openMenuForSourceIndexMembers == null)
                {
                    openMenuForSourceIndexMembers = new RelayCommand(parameter => this.OnOpenMenuForSourceIndexMembers(parameter as Button));
                }

                return openMenuForSourceIndexMembers;
            }
        }

        public ICommand ValueClicked
        {
            get
            {
                if (valueClicked == null)
                {
                    // The command is enabled only while the value contains a comma; see
                    // CanValueClicked.
                    valueClicked = new RelayCommand(parameter => this.OnValueClicked(), parameter => this.CanValueClicked());
                }

                return valueClicked;
            }
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            NVFileItemService service = new NVFileItemService();

            // Create SaveFileDialog
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Title = "Export Index Node File";
            // The dialog offers .xml and .xqcn. The chosen path, this member and the item's NVFile
            // go to ExportNVTreeNode.
            dlg.Filter = "XML (*.xml)|*.xml|XQCN (*.xqcn)|*.xqcn";

            // Display SaveFileDialog by calling ShowDialog method
            Nullable<bool> result = dlg.ShowDialog();

            // Export the node to the selected file
            if (result == true)
            {
                //Get the filepath selected
                string fileToExport = dlg.FileName;
                service.ExportNVTreeNode(fileToExport, _nvItemMemberBase, _treeNvItem.NVFile);
            }
        }

        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            NvItemMemberNodeOperations op = new NvItemMemberNodeOperations();
            // Each menu action builds a new operations object and passes this node with the tree
            // and the item; Paste also needs the layout commands.
            op.Remove(this, _treeVM, _treeNvItem);
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            NvItemMemberNodeOperations op = new NvItemMemberNodeOperations();
            op.Copy(this, _treeNvItem);
        }

        private void Paste_Click(object sender, RoutedEventArgs e)
        {
            NvItemMemberNodeOperations op = new NvItemMemberNodeOperations();
            op.Paste(this, _treeVM, _treeNvItem, _commands);
        }

        private void ExpandNode_Click(object sender, RoutedEventArgs e)
        {
            NvItemTreeUIOperations nvItemTreeUIOperations = new NvItemTreeUIOperations(_treeVM);
            nvItemTreeUIOperations.ExpandNode(this);
        }

        private void CollapseNode_Click(object sender, RoutedEventArgs e)
        {
            NvItemTreeUIOperations nvItemTreeUIOperations = new NvItemTreeUIOperations(_treeVM);
            nvItemTreeUIOperations.CollapseNode(this);
        }

        private void nvItemMemberBase_OnValueChanged(object sender, ModuleLib.Interfaces.NVMemberValueChangedEventArgs e)
        {
            // A non-empty ValidationError means the new value was rejected, so the old value is
            // written back through Value, which also raises PropertyChanged.
            if (e.ValidationError != string.Empty)
            {
                Value = e.OldValue;
            }
        }

        private void nvItemMemberBase_OnNameChanged(object sender, ModuleLib.Interfaces.NVMemberNameChangedEventArgs e)
        {
            // Both handlers are detached before the layout commands refresh the index tree for
            // this member, so this view model stops reacting to the member afterwards.
            _nvItemMemberBase.OnNameChanged -= nvItemMemberBase_OnNameChanged;
            _nvItemMemberBase.OnValueChanged -= nvItemMemberBase_OnValueChanged;

            _commands.RefreshIndexTree(_nvItemMemberBase);
        }

        private void OnShowDataMember(NVItemMember nvItemMemberBase)
        {
            _commands.ShowDataMember(nvItemMemberBase);
        }

        private void OnOpenMenuForSourceIndexMembers(Button button)
        {
            //Create a context menu
            ContextMenu newContextMenu = new ContextMenu();
            // Each call builds a new menu with one item per source index member. Each item is
            // labelled with the member's full path and tagged with the member so MenuItem_Click
            // can find it.
            foreach (NVItemMember nvItemMemberBase in _nvItemMemberBase.SourceIndexMembers)
            {
                MenuItem menuItemContextMenu = new MenuItem();
                menuItemContextMenu.Header = GetHierarchy(nvItemMemberBase);
                menuItemContextMenu.Tag = nvItemMemberBase;
                menuItemContextMenu.Click += MenuItem_Click;
                newContextMenu.Items.Add(menuItemContextMenu);
            }

            // Attaching the menu to the button and setting IsOpen shows it at once on a normal
            // click.
            button.ContextMenu = newContextMenu;

            newContextMenu.IsOpen = true;
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            _commands.ShowIndexMember(menuItem.Tag as NVItemMember);
        }

        private void OnValueClicked()
        {
            // The dialog is modal, so CSVResultString is read only after it closes.
            CSVEditorDialog csvEditorDialog = new CSVEditorDialog(Name, Value);
            csvEditorDialog.ShowDialog();

            string resultString = csvEditorDialog.CSVResultString;

            // A null, empty or whitespace result leaves the value unchanged. An editor result of
            // "1,2,3" replaces the value.
            if (!string.IsNullOrWhiteSpace(resultString))
            {
                Value = resultString;
            }
        }

        private bool CanValueClicked()
        {
            // A value such as "1,2" enables the CSV editor; "12" does not.
            if (Value.Contains(","))
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            return Name;
        }

        private void LoadChildren()
        {
            //If current node is tech node:
            if (Name.ToLower().Contains("tech"))
            {
                //Then only display nodes in the two containers (i.e. exclude 'typeId' and 'value')
                foreach (NVItemMember nvItemMemberBase in _nvItemMemberBase.Members)
                {
                    // The names are compared exactly and case-sensitively, so a member named
                    // "TypeId" would still be shown.
                    if (nvItemMemberBase.Name != "typeId"
                        && nvItemMemberBase.Name != "value")
                    {
                        Children.Add(new NvItemMemberNodeVM(this, _treeVM, _treeNvItem, nvItemMemberBase, _commands));
                    }
                }
            }
            else
            {
                // Each member becomes a child view model with this node as parent, sharing the
                // same tree, item and commands.
                foreach (NVItemMember nvItemMemberBase in _nvItemMemberBase.Members)
                {
                    Children.Add(new NvItemMemberNodeVM(this, _treeVM, _treeNvItem, nvItemMemberBase, _commands));
                }
            }
        }

        /// <summary>
        /// The result labels the source index menu items; members A -&gt; B give "A -&gt; B".
        /// </summary>
        public string GetHierarchy(NVItemMember nvItemMemberBase)
        {
            //Need to draw the hierarchy of the item.
            List<string> names = new List<string>();
            NVItemMember parent = nvItemMemberBase;

            while (parent != null)
            {
                names.Insert(0, parent.Name);
                parent = parent.Parent;
            }

            return string.Join(" -> ", names);
        }
    }

    public class NvItemMemberTreeSelectedItemChangedEventArgs
    {
        /// <summary>
        /// NodeVM holds whatever value the tree's selection was set to, including null.
        /// </summary>
        public NvItemMemberTreeSelectedItemChangedEventArgs(NvItemMemberNodeVM nvItemMemberNodeVM)
        {
            NodeVM = nvItemMemberNodeVM;
        }
        public NvItemMemberNodeVM NodeVM { get; private set; }
    }
}
