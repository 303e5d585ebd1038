using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.CommonControls;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl
{
    /// <summary>
    /// ViewModel layer of legacy NV Item tree node model.
    /// </summary>
    public class LegacyNvItemTreeNodeVM : ViewModelBase, INvItemTreeNodeVM
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LegacyNvItemTreeNodeVM()
        {
            // Used only as a placeholder child, so the tree shows an expander before the real
            // children are loaded.
            this.children = new ObservableCollection<INvItemTreeNodeVM>();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="legacyNvItem">point to the legacy nv item.</param>
        /// <param name="nvItemMember">point to the nv item member.</param>
        /// <param name="parent">point to the parent tree node.</param>
        /// <param name="tree">point to the tree.</param>
        public LegacyNvItemTreeNodeVM(LegacyNvItem legacyNvItem, NVItemMember nvItemMember
            , LegacyNvItemTreeNodeVM parent, LegacyNvItemTreeVM tree)
        {
            _legacyNvItem = legacyNvItem;
            _nvItemMember = nvItemMember;
            _parent = parent;
            _tree = tree;

            children = new ObservableCollection<INvItemTreeNodeVM>();

            // A node with members gets one empty placeholder child; the real children replace it
            // on first expand.
            if (_nvItemMember.Members.Count != 0)
            {
                Children.Add(new LegacyNvItemTreeNodeVM());
            }
        }

        #region Properties
        private LegacyNvItem _legacyNvItem;          // Old Node definition
        private NVItemMember _nvItemMember;     // Old Node NVItemMember definition
        private LegacyNvItemTreeNodeVM _parent; // Indicates the parent node
        private LegacyNvItemTreeVM _tree;       // Ref back to the tree


        /// <summary>
        /// Gets or sets the node name.
        /// </summary>
        public string Name
        {
            get
            {
                return _nvItemMember.Name;
            }

            set
            {
                _nvItemMember.Name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the node value.
        /// </summary>
        public string Value
        {
            get
            {
                return _nvItemMember.ValueString;
            }

            set
            {
                _nvItemMember.ValueString = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets or sets the type name of the node.
        /// </summary>
        public string TypeName
        {
            get
            {
                return _nvItemMember.TypeName;
            }

            set
            {
                _nvItemMember.TypeName = value;
                OnPropertyChanged("TypeName");
            }
        }

        /// <summary>
        /// Gets Parent node of legacy NvItem tree.
        /// </summary>
        public INvItemTreeNodeVM Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// Gets the member of the node.
        /// </summary>
        public NVItemMember Member
        {
            get
            {
                return _nvItemMember;
            }
        }

        private bool isExpanded;

        /// <summary>
        /// Gets or sets the flag indicating whether the children node is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }

            set
            {
                // Children are built only on the first expand; the placeholder is cleared first so
                // it does not show beside them. Later collapses and expands reuse the same nodes.
                if (value == true && childrenLoaded == false)
                {
                    this.Children.Clear();
                    LoadChildren();
                    childrenLoaded = true;
                }
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        private bool isSelected;

        /// <summary>
        ///  Gets or sets the flag indicating whether the tree node is selected.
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

        private bool isVisible = true;

        /// <summary>
        /// Gets or sets the flag indicating whether the tree node is visible.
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

        private bool childrenLoaded;

        private ObservableCollection<INvItemTreeNodeVM> children;

        /// <summary>
        /// Gets or sets the node children.
        /// </summary>
        public ObservableCollection<INvItemTreeNodeVM> Children
        {
            get
            {
                return children;
            }

            set
            {
                children = value;
                OnPropertyChanged("Children");
            }
        }

        private RelayCommand valueClicked;

        /// <summary>
        /// Gets the command of value clicked.
        /// </summary>
        public ICommand ValueClicked
        {
            get
            {
                if (valueClicked == null)
                {
                    // The list editor is offered only for comma-separated values; Value must be
                    // non-null here.
                    valueClicked = new RelayCommand(parameter => OnValueClicked(), parameter => CanValueClicked());
                }

                return valueClicked;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// On value clicked
        /// </summary>
        private void OnValueClicked()
        {
            CSVEditorDialog dialog = new CSVEditorDialog(this.Name, this.Value);

            dialog.ShowDialog();


            String result = dialog.CSVResultString;

            // An empty or whitespace result, such as a cancelled dialog, leaves the value as it
            // was.
            if (!String.IsNullOrWhiteSpace(result))
            {
                this.Value = result;
            }

        }

        /// <summary>
        /// Decides if the value clicked event should be raised.
        /// </summary>
        /// <returns>Return true if the value clicked should be raised.</returns>
        private bool CanValueClicked()
        {
            if (this.Value.Contains(",") == true)
            {
                return true;
            }
            
            return false;
        }

        public override string ToString()
        {
            return this.Name;
        }

        private void LoadChildren()
        {
            foreach (NVItemMember member in _nvItemMember.Members)
            {
                Children.Add(new LegacyNvItemTreeNodeVM(_legacyNvItem, member, this, _tree));
            }
        }
        #endregion

    }
}
