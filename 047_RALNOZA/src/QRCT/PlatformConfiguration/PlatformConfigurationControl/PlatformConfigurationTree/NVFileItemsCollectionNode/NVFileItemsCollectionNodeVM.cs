/*
 * Tree view-model for a folder of NV file items. It switches between open and closed folder icons
 * as it expands. It offers a three-state check value that summarises the children, and setting
 * that value pushes true or false down to each child item view-model. Initialize subscribes to the
 * check events of the children already present, then watches ChildrenVM so that items added later
 * are subscribed as well. Any child check event re-announces the folder's IsChecked.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileItemNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.ImageLibrary.Icons;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileItemsCollectionNode
{
	public class NVFileItemsCollectionNodeVM : BaseNodeVM
	{
		#region Members

		private readonly NVFileItemsCollection _nvFileItemsCollection;

		#endregion

		#region Constructor

		public NVFileItemsCollectionNodeVM(NVFileItemsCollection nvFileItemsCollection, BaseNodeVM parent,
		                                   TreeNodeOperationsService treeNodeOperationsService,
		                                   NodeVMFactory nodeVMFactory)
			: base(nvFileItemsCollection, parent, treeNodeOperationsService, nodeVMFactory)
		{
			_nvFileItemsCollection = nvFileItemsCollection;
			Initialize();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The base state is set first, then the icon is replaced: true shows an open folder, false
		/// a closed one.
		/// </summary>
		public override bool IsExpanded
		{
			get { return base.IsExpanded; }
			set
			{
				base.IsExpanded = value;
				if (value == true)
				{
					NodeQImagePath = new FolderOpen { Height = 24, Width = 24, Margin = new Thickness(-2) };
				}
				else
				{
					NodeQImagePath = new FolderClosed { Height = 24, Width = 24, Margin = new Thickness(-2) };
				}
			}
		}

		/// <summary>
		/// The getter reads IsActive on the domain collection's children, while the setter works
		/// through the child view-models. Example: with 3 children and 2 active, All is false and
		/// Any is true, so the getter returns null. With none active it returns false. An empty
		/// collection makes All true, so it reports true.
		/// </summary>
		public bool? IsChecked
		{
			get
			{
				if (_nvFileItemsCollection.Children.All(_child => (_child as NVFileItem).IsActive))
				{
					return true;
				}
				if (_nvFileItemsCollection.Children.Any(_child => (_child as NVFileItem).IsActive))
				{
					return null;
				}
				return false;
			}
			set
			{
				// A null value changes no child but still raises the notification below.
				if (value == true)
				{
					// Children that are not NVFileItemNodeVM are skipped.
					foreach (BaseNodeVM item in ChildrenVM)
					{
						NVFileItemNodeVM itemNodeVM = item as NVFileItemNodeVM;
						if (itemNodeVM != null)
						{
							itemNodeVM.IsChecked = true;
						}
					}
				}
				else if (value == false)
				{
					foreach (BaseNodeVM item in ChildrenVM)
					{
						NVFileItemNodeVM itemNodeVM = item as NVFileItemNodeVM;
						if (itemNodeVM != null)
						{
							itemNodeVM.IsChecked = false;
						}
					}
				}
				// Raised once after the loop, in addition to any notifications caused by child
				// OnIsChecked events.
				OnPropertyChanged("IsChecked");
			}
		}

		/// <summary>
		/// Variant NV type collections hide the checkbox with Hidden, which keeps its layout space,
		/// unlike Collapsed.
		/// </summary>
		public Visibility IsCheckBoxVisible
		{
			get
			{
				if (_nvFileItemsCollection is VariantNvTypesCollection)
				{
					return Visibility.Hidden;
				}
				return Visibility.Visible;
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Only Add attaches the OnIsChecked handler to new item view-models; the other actions do
		/// nothing here.
		/// </summary>
		private void ChildrenVM_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (object newItem in e.NewItems)
					{
						if (newItem is NVFileItemNodeVM)
						{
							((NVFileItemNodeVM) newItem).OnIsChecked += NvfileItemNodeVM_OnIsChecked;
						}
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					break;
				case NotifyCollectionChangedAction.Replace:
					break;
				case NotifyCollectionChangedAction.Move:
					break;
				case NotifyCollectionChangedAction.Reset:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Any change in a child's check state makes bindings re-read IsChecked, so the three-state
		/// summary is recomputed.
		/// </summary>
		private void NvfileItemNodeVM_OnIsChecked(object sender, EventArgs e)
		{
			OnPropertyChanged("IsChecked");
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Existing children are subscribed before the collection is watched, because
		/// CollectionChanged reports only later changes.
		/// </summary>
		private void Initialize()
		{
			NodeQImagePath = new FolderClosed { Height = 24, Width = 24, Margin = new Thickness(-2) };
			foreach (BaseNodeVM item in ChildrenVM)
			{
				NVFileItemNodeVM itemNodeVM = item as NVFileItemNodeVM;
				if (itemNodeVM != null)
				{
					itemNodeVM.OnIsChecked += NvfileItemNodeVM_OnIsChecked;
				}
			}
			ChildrenVM.CollectionChanged += ChildrenVM_CollectionChanged;
		}

		#endregion
	}
}
