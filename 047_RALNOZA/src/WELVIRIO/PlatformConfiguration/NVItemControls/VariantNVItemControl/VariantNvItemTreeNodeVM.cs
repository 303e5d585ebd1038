/*
 * Wraps one member of a variant NV item as a node of a lazily built tree view model. A node whose
 * member has sub-members starts with one placeholder child so the tree shows an expander. The
 * first time IsExpanded is set to true, the placeholder is replaced by one node per sub-member;
 * each of these shares the same item and tree and points back to this node as parent. Name, Value
 * and TypeName read and write the underlying member directly, and the ValueClicked command lets a
 * comma-separated value be edited in a CSV dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.CommonControls;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantNVItemControl
{
    public class VariantNvItemTreeNodeVM : ViewModelBase,INvItemTreeNodeVM
    {
        private VariantNvItem _variantNvItem;
        private NVItemMember _nvItemMember;
        private VariantNvItemTreeNodeVM _parent;
        private VariantNvItemTreeVM _tree;
        private ObservableCollection<INvItemTreeNodeVM> children;

        private bool isExpanded;
        private bool isSelected;
        private bool isVisible = true;

        /// <summary>
        /// Set once the real children have been built. After that, expanding again keeps the
        /// existing child nodes even if the member's sub-members change.
        /// </summary>
        private bool childrenLoaded;
        private RelayCommand valueClicked;


        /// <summary>
        /// Used only for the placeholder child. It wraps no member and is discarded when the parent
        /// first expands.
        /// </summary>
        public VariantNvItemTreeNodeVM()
        {
            children = new ObservableCollection<INvItemTreeNodeVM>();
        }

        public VariantNvItemTreeNodeVM(VariantNvItem variantNvItem, NVItemMember nvItemMember, VariantNvItemTreeNodeVM parent, VariantNvItemTreeVM tree)
        {
            _variantNvItem = variantNvItem;
            _nvItemMember = nvItemMember;
            _parent = parent;
            _tree = tree;

            // Subscribes so that a value the model rejects can be put back on this node.
            _nvItemMember.OnValueChanged += nvItemMember_OnValueChanged;
            _nvItemMember.OnNameChanged += nvItemMember_OnNameChanged;
            children = new ObservableCollection<INvItemTreeNodeVM>();

            // Only members with sub-members get the placeholder, so leaf members show no expander.
            if (_nvItemMember.Members.Count != 0)
            {
                //dummy member so that expanded option is present
                Children.Add(new VariantNvItemTreeNodeVM());
            }
        }

        void nvItemMember_OnNameChanged(object sender, NVMemberNameChangedEventArgs e)
        {
        }

        void nvItemMember_OnValueChanged(object sender, NVMemberValueChangedEventArgs e)
        {

            // A non-empty ValidationError means the member refused the new value. Assigning
            // OldValue through Value writes it back into the member's ValueString and raises
            // PropertyChanged, so the bound view shows the old text again.
            if (e.ValidationError !=  String.Empty)
            {

                Value = e.OldValue;
            }

        }

        #region Properties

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

        public string TypeName
        {
            get { return _nvItemMember.TypeName; }
            set
            {
                _nvItemMember.TypeName = value;
                OnPropertyChanged("TypeName");
            }
        }

        public INvItemTreeNodeVM Parent
        {
            get { return _parent; }
        }

        public NVItemMember Member
        {
            get { return _nvItemMember; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                // On the first expansion only, the placeholder child is cleared before the real
                // children are loaded. Collapsing leaves the loaded children in place.
                if (value && !childrenLoaded)
                {
                    Children.Clear();
                    LoadChildren();
                    childrenLoaded = true;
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

        public ObservableCollection<INvItemTreeNodeVM> Children
        {
            get { return children; }
            set
            {
                children = value;
                OnPropertyChanged("Children");
            }
        }

        public ICommand ValueClicked
        {
            get
            {
                // Created on first access and reused after that.
                if (valueClicked == null)
                {
                    valueClicked = new RelayCommand(parameter => OnValueClicked(), parameter => CanValueClicked());
                }
                return valueClicked;
            }
        }

        /// <summary>
        /// Opens the modal CSV editor with the member's name and current text. An empty or
        /// whitespace-only result leaves the value unchanged.
        /// </summary>
        private void OnValueClicked()
        {
            var dlgCSVEditor = new CSVEditorDialog(Name, Value);
            dlgCSVEditor.ShowDialog();

            string strResult = dlgCSVEditor.CSVResultString;
            if (!(string.IsNullOrWhiteSpace(strResult)))
            {
                Value = strResult;
            }
        }

        private bool CanValueClicked()
        {
            // Enables the command only for values containing a comma: "1,2,3" enables it, while
            // "5" does not.
            if(Value.Contains(","))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Methods



        public override string ToString()
        {
            return Name;
        }

        #endregion

        /// <summary>
        /// Builds nodes for this member's direct sub-members only. Each child gets its own
        /// placeholder if it has sub-members, so deeper levels load as they are expanded.
        /// </summary>
        void LoadChildren()
        {
            foreach (var member in _nvItemMember.Members)
            {
                Children.Add(new VariantNvItemTreeNodeVM(_variantNvItem, member, this, _tree));
            }
        }


    }
}
