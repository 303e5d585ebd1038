/*
 * View model for the tree layout of one TreeNvItem, showing its index member and data member as
 * two separate trees that share one TreeLayoutCommands. Selection events from either tree record
 * the last selected node and the tree it belongs to. The remove, copy, paste and add commands act
 * on that node and tree. The hierarchy texts of both trees are joined for the message area. One
 * secondary tool bar slot shows the add, search or filter bar, each opened and closed by its own
 * command. Switching between hex and decimal rebuilds both trees through Initialize.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.SecondaryToolBars;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView
{
	public class TreeLayoutVM : ViewModelBase
	{
		// *****************************************************************************
		#region Variables

		private TreeNvItem _treeNvItem;
		/// <summary>
		/// Shared by both trees and the nodes they create; Initialize replaces it, so trees built
		/// earlier keep the old instance.
		/// </summary>
		private TreeLayoutCommands _treeLayoutCommands;

		// Tree
		private NvItemMemberTreeVM indexTree;
		private NvItemMemberTreeVM dataTree;

		// Right Click Menu
		private NvItemMemberTreeVM selectedTree;
		/// <summary>
		/// Last node selected in either tree, together with its tree; the command methods use both,
		/// and the CanExecute checks require the node to be non-null.
		/// </summary>
		private NvItemMemberNodeVM selectedNvItemMemberVM;

		// Message Area
		private string selectedNodeHierarchy;
		private string selectedIndexNodeHierarchy;
		/// <summary>
		/// Kept per tree so the message area can show the index and data paths together even though
		/// only one node is selected at a time.
		/// </summary>
		private string selectedDataNodeHierarchy;

		// Tool bar area
		private ViewModelBase secondaryToolBarControlVM = null;

		// Search
		private SearchVM searchToolBarControl;
		/// <summary>
		/// Cached bars bound to the current IndexTree; the IndexTree setter clears them.
		/// </summary>
		private FilterVM filterToolBarControl;

		// Numeral Systems
		private ViewModelBase numeralSystemsControlVM;


		// Commands
		private RelayCommand removeNvItemMember;
		private RelayCommand copyNvItemMember;
		private RelayCommand pasteNvItemMember;
		private RelayCommand openSearchBar;
		private RelayCommand openFilterBar;
		private RelayCommand openAddNvItemMemberBar;
		private RelayCommand showGrid;
		#endregion // Variables


		// *****************************************************************************
		#region Constructors
		public TreeLayoutVM(TreeNvItem treeNVItem)
		{
			_treeNvItem = treeNVItem;
			// Called again whenever the numeral system changes, so any setup placed here runs once
			// per rebuild, not once per instance.
			Initialize();

			// Numeral Systems Drop Down Control
			NumeralSystemsComboBoxVM numeralSystemsControlVM = new NumeralSystemsComboBoxVM(_treeNvItem);
			numeralSystemsControlVM.OnNumeralSystemChanged += NumeralSystems_OnNumeralSystemChanged;
			NumeralSystemsControlVM = numeralSystemsControlVM;
		}

		private void Initialize()
		{
			// Initialize Commands
			_treeLayoutCommands = new TreeLayoutCommands();
			_treeLayoutCommands.OnShowIndexMember += TreeLayoutCommands_OnShowIndexMember;
			_treeLayoutCommands.OnShowDataMember += TreeLayoutCommands_OnShowDataMember;
			_treeLayoutCommands.OnRefreshIndexTree += TreeLayoutCommands_OnRefreshIndexTree;

			// The earlier selection belongs to the replaced trees
			selectedNvItemMemberVM = null;
			selectedTree = null;

			// Initialize Index Tree
			IndexTree = new NvItemMemberTreeVM(_treeNvItem, _treeNvItem.IndexNvMember, _treeLayoutCommands);

			// Initialize Data Tree
			DataTree = new NvItemMemberTreeVM(_treeNvItem, _treeNvItem.DataNvMember, _treeLayoutCommands);

			// On change event of tree
			IndexTree.OnTreeNvSelectedItemChanged += IndexTreeVM_OnTreeNvSelectedItemChanged;
			// Selecting a node in either tree routes through these handlers and updates the shared
			// selection state.
			DataTree.OnTreeNvSelectedItemChanged += DataTreeVM_OnTreeNvSelectedItemChanged;
		}

		public event EventHandler OnShowGridView;
		#endregion // Constructors


		// *****************************************************************************
		#region NV Tree View Properties

		// Index Tree
		public NvItemMemberTreeVM IndexTree
		{
			get
			{
				return indexTree;
			}
			set
			{
				indexTree = value;
				// The cached bars are bound to the old tree, so they are dropped. If a search or
				// filter bar is open, reading the lazy property rebuilds it for the new tree and
				// shows it in place of the stale one. During construction no bar is open, so
				// nothing is rebuilt.
				searchToolBarControl = null;
				filterToolBarControl = null;
				if (SecondaryToolBarControlVM is SearchVM)
					SecondaryToolBarControlVM = SearchToolBarControl;
				else if (SecondaryToolBarControlVM is FilterVM)
					SecondaryToolBarControlVM = FilterToolBarControl;
				OnPropertyChanged("IndexTree");
			}
		}

		// Data Tree
		public NvItemMemberTreeVM DataTree
		{
			get
			{
				return dataTree;
			}
			set
			{
				dataTree = value;
				OnPropertyChanged("DataTree");
			}
		}

		// Message Area
		public string SelectedNodeHierarchy
		{
			get
			{
				return selectedNodeHierarchy;
			}
			set
			{
				selectedNodeHierarchy = value;
				OnPropertyChanged("SelectedNodeHierarchy");
			}
		}

		public ViewModelBase SecondaryToolBarControlVM
		{
			get
			{
				return secondaryToolBarControlVM;
			}
			set
			{
				secondaryToolBarControlVM = value;
				OnPropertyChanged("SecondaryToolBarControlVM");
			}
		}

		/// <summary>
		/// Created on first use and bound to the IndexTree of that moment. If the index tree is
		/// rebuilt later, the cached bar is recreated for the new tree.
		/// </summary>
		SearchVM SearchToolBarControl
		{
			get
			{
				if (searchToolBarControl == null)
				{
					searchToolBarControl = new SearchVM(_treeNvItem, IndexTree);
				}
				return searchToolBarControl;
			}
		}

		FilterVM FilterToolBarControl
		{
			get
			{
				if (filterToolBarControl == null)
				{
					// Same lazy pattern as the search bar: created against the IndexTree of that
					// moment and cached until the tree is replaced.
					filterToolBarControl = new FilterVM(_treeNvItem, IndexTree);
				}
				return filterToolBarControl;
			}
		}

		public ViewModelBase NumeralSystemsControlVM
		{
			get
			{
				return numeralSystemsControlVM;
			}
			set
			{
				numeralSystemsControlVM = value;
				OnPropertyChanged("NumeralSystemsControlVM");
			}
		}
		#endregion // Properties


		// *****************************************************************************
		#region Commands

		public ICommand RemoveNvItemMember
		{
			get
			{
				// Each command is created on first access and then reused; WPF re-queries the
				// CanExecute delegate to enable or disable the bound control.
				if (removeNvItemMember == null)
					removeNvItemMember = new RelayCommand(
						parameter => OnRemoveNvItemMember(),
						parameter => CanRemoveNvItemMember());
				return removeNvItemMember;
			}
		}

		public ICommand CopyNvItemMember
		{
			get
			{
				if (copyNvItemMember == null)
					copyNvItemMember = new RelayCommand(
						parameter => OnCopyNvItemMember(),
						parameter => CanCopyNvItemMember());
				return copyNvItemMember;
			} 
		}

		public ICommand PasteNvitemMember
		{
			get
			{
				if (pasteNvItemMember == null)
					pasteNvItemMember = new RelayCommand(
						parameter => OnPasteNvItemMember(),
						parameter => CanPasteNvItemMember());
				return pasteNvItemMember;
			}
		}

		public ICommand OpenSearchBar
		{
			get
			{
				if (openSearchBar == null)
					openSearchBar = new RelayCommand(
						parameter => OnOpenSearchBar());
				return openSearchBar;
			}
		}

		public ICommand OpenFilterBar
		{
			get
			{
				if (openFilterBar == null)
					openFilterBar = new RelayCommand(
						parameter => OnOpenFilterBar(),
						parameter => CanOpenFilterBar());
				return openFilterBar;
			}
		}

		public ICommand OpenAddNvItemMemberBar
		{
			get
			{
				if (openAddNvItemMemberBar == null)
					openAddNvItemMemberBar = new RelayCommand(
						parameter => OnOpenAddNvItemMemberBar());
				return openAddNvItemMemberBar;
			}
		}

		public ICommand ShowGrid
		{
			get
			{
				if (showGrid == null)
					showGrid = new RelayCommand(
						parameter => OnShowGrid());
				return showGrid;
			}
		}

		#endregion // Commands


		// *****************************************************************************
		#region Event Handlers
		private void TreeLayoutCommands_OnShowDataMember(object sender, ShowDataMemberEventArgs e)
		{
			// Built against the current DataTree on each request, so after a rebuild it targets
			// the new tree.
			NvItemTreeUIOperations uiOperations = new NvItemTreeUIOperations(DataTree);
			uiOperations.SelectNode(e.DataMember);
		}

		private void TreeLayoutCommands_OnShowIndexMember(object sender, ShowIndexMemberEventArgs e)
		{
			NvItemTreeUIOperations uiOperations = new NvItemTreeUIOperations(IndexTree);
			uiOperations.SelectNode(e.IndexMember);
		}

		private void TreeLayoutCommands_OnRefreshIndexTree(object sender, RefreshIndexTreeEventArgs e)
		{
			// Remove event before we recreate the tree
			IndexTree.OnTreeNvSelectedItemChanged -= IndexTreeVM_OnTreeNvSelectedItemChanged;

			// Create a new tree
			IndexTree = new NvItemMemberTreeVM(_treeNvItem, _treeNvItem.IndexNvMember, _treeLayoutCommands);

			// Reset event
			IndexTree.OnTreeNvSelectedItemChanged += IndexTreeVM_OnTreeNvSelectedItemChanged;

			// Select the correct node that was expected
			NvItemTreeUIOperations treeOps = new NvItemTreeUIOperations(IndexTree);
			// Reselects the node the refresh asked for inside the rebuilt tree, because none of
			// the new node objects are selected yet.
			treeOps.SelectNode(e.SelectedNode);
		}

		private void DataTreeVM_OnTreeNvSelectedItemChanged(object sender, NvItemMemberTreeSelectedItemChangedEventArgs e)
		{
			// Only this tree's hierarchy text changes; the index text from an earlier selection
			// stays in the message area.
			selectedDataNodeHierarchy = e.NodeVM.Hierarchy;
			selectedNvItemMemberVM = e.NodeVM;
			// Remove, paste and add then act on the data tree, for example removing a root-level
			// node from DataTree.Root.
			selectedTree = dataTree;

			UpdateNodeHierarchy();
		}

		private void IndexTreeVM_OnTreeNvSelectedItemChanged(object sender, NvItemMemberTreeSelectedItemChangedEventArgs e)
		{
			selectedIndexNodeHierarchy = e.NodeVM.Hierarchy;
			selectedNvItemMemberVM = e.NodeVM;
			selectedTree = indexTree;

			UpdateNodeHierarchy();
		}

		private void UpdateNodeHierarchy()
		{
			// The divider is added only when both parts are non-blank. With index text "A/B" and
			// data text "C", the result is "A/B", a newline, then "C". With an empty data text,
			// the result is just "A/B", because String.Format writes null as empty.
			string divider = null;
			if (!string.IsNullOrWhiteSpace(selectedIndexNodeHierarchy) &&
				!string.IsNullOrWhiteSpace(selectedDataNodeHierarchy))
			{
				divider = System.Environment.NewLine;
			}

			SelectedNodeHierarchy = String.Format("{0}{1}{2}", selectedIndexNodeHierarchy, divider, selectedDataNodeHierarchy);
		}

		private void NumeralSystems_OnNumeralSystemChanged(object sender, NumeralSystemChangedEventArgs e)
		{
			// Changing ValuesInHex and then calling Initialize rebuilds both trees so nodes show
			// values in the new base. The early returns skip a rebuild, and with it the loss of
			// the current selection, when the chosen system is already active.
			if (e.NumeralSystem == global::PlatformConfiguration.NVItemControls.NumeralSystems.HEX)
			{
				// If Hex is already on, don't do anything
				if (_treeNvItem.NvItem.ValuesInHex)
				{
					return;
				}
				_treeNvItem.NvItem.ValuesInHex = true;
				Initialize();
			}
			else if (e.NumeralSystem == global::PlatformConfiguration.NVItemControls.NumeralSystems.DECIMAL)
			{
				// If decimal is already on, don't do anything
				if (!_treeNvItem.NvItem.ValuesInHex)
				{
					return;
				}
				_treeNvItem.NvItem.ValuesInHex = false;
				Initialize();
			}
		}
		#endregion // Event Handlers


		// *****************************************************************************
		#region Methods (Commands)
		private bool CanRemoveNvItemMember()
		{
			// Copy, paste and remove all share this rule: enabled only while a node is selected.
			if (selectedNvItemMemberVM == null)
				return false;
			return true;
		}

		private void OnRemoveNvItemMember()
		{
			NvItemMemberNodeOperations treeOperations = new NvItemMemberNodeOperations();
			// selectedTree is needed for the case where the selected node is top-level and must be
			// taken out of that tree's Root.
			treeOperations.Remove(selectedNvItemMemberVM, selectedTree, _treeNvItem);
		}

		private bool CanPasteNvItemMember()
		{
			if (selectedNvItemMemberVM == null)
				return false;
			return true;
		}

		private void OnPasteNvItemMember()
		{
			NvItemMemberNodeOperations treeOperations = new NvItemMemberNodeOperations();
			treeOperations.Paste(selectedNvItemMemberVM, selectedTree, _treeNvItem, _treeLayoutCommands);
		}

		private void OnCopyNvItemMember()
		{
			NvItemMemberNodeOperations treeOperations = new NvItemMemberNodeOperations();
			treeOperations.Copy(selectedNvItemMemberVM, _treeNvItem);
		}

		private bool CanCopyNvItemMember()
		{
			if (selectedNvItemMemberVM == null)
				return false;
			return true;
		}

		private void OnOpenAddNvItemMemberBar()
		{
			// Invoking the command while its own bar is showing closes it; otherwise the add bar
			// replaces whatever bar is open.
			if (SecondaryToolBarControlVM is AddVM)
			{
				SecondaryToolBarControlVM = null;
			}
			else
			{
				// A new add bar is built on every open, bound to the tree selected at that moment
				// (null if nothing has been selected yet) and to both trees.
				SecondaryToolBarControlVM = new AddVM(_treeNvItem, selectedTree, indexTree, dataTree, _treeLayoutCommands);
			}
		}

		private void OnOpenSearchBar()
		{
			if (SecondaryToolBarControlVM is SearchVM)
			{
				SecondaryToolBarControlVM = null;
			}
			else
			{
				// The search bar comes from the cache, so its state survives closing and reopening
				// until the index tree is replaced.
				SecondaryToolBarControlVM = SearchToolBarControl;
			}
		}

		private bool CanOpenFilterBar()
		{
			if (_treeNvItem.IndexNvMember == null)
				return false;
			return true;
		}

		private void OnOpenFilterBar()
		{
			if (SecondaryToolBarControlVM is FilterVM)
			{
				SecondaryToolBarControlVM = null;
			}
			else
			{
				SecondaryToolBarControlVM = FilterToolBarControl;
			}
		}

		private void OnShowGrid()
		{
			// Raised only when a listener is attached, to avoid a null invocation when no view has
			// subscribed.
			if (OnShowGridView != null)
			{
				OnShowGridView(this, new System.EventArgs());
			}
		}
		#endregion // Methods (Commands)
	}
}
