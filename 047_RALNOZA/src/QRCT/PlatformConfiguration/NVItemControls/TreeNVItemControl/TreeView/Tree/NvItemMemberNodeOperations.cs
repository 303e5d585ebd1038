/*
 * Carries out copy, paste, remove and add on NV item members by first applying each change to the
 * TreeNvItem model through a new NVFileItemService, then mirroring it in the node view-model tree.
 * Copy only calls the service. Paste and Add attach the returned member as a new child of the
 * given node and select it. Remove detaches the node from its parent, or from the tree's root when
 * it has none. The class holds no state, so calls can come in any order.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree
{
	/// <summary>
	/// Used to perform operations on Nv Item Members
	/// </summary>
	public class NvItemMemberNodeOperations
	{
		public NvItemMemberNodeOperations()
		{
		}

		#region Copy
		public void Copy(NvItemMemberNodeVM treeNvItemMemberVM, TreeNvItem treeNvItem)
		{
			NVFileItemService service = new NVFileItemService();
			service.CopyNvItemMember(treeNvItem, treeNvItemMemberVM.Member);
		}
		#endregion // Copy

		#region Paste
		public void Paste(NvItemMemberNodeVM treeNvItemMemberVM, NvItemMemberTreeVM treeVM, TreeNvItem treeNvItem, TreeLayoutCommands commands)
		{
			NVFileItemService service = new NVFileItemService();
			// A null result means nothing was pasted, and then the view tree is left unchanged.
			NVItemMember pastedMember = service.PasteNvItemMember(treeNvItem, treeNvItemMemberVM.Member);
			if (pastedMember != null)
			{
				// The node pasted onto becomes the parent, so the pasted member appears as its
				// last child.
				NvItemMemberNodeVM dataTreeNvItemMemberVM = new NvItemMemberNodeVM(treeNvItemMemberVM, treeVM, treeNvItem, pastedMember, commands);
				treeNvItemMemberVM.Children.Add(dataTreeNvItemMemberVM);

				dataTreeNvItemMemberVM.IsSelected = true;
			}
		}
		#endregion // Paste

		#region Remove
		public void Remove(NvItemMemberNodeVM treeNvItemMemberVM, NvItemMemberTreeVM treeVM, TreeNvItem treeNvItem)
		{
			NVFileItemService service = new NVFileItemService();
			// The view is changed only when the service reports that the removal succeeded, which
			// keeps view and model in step.
			if (service.RemoveMemberFromTreeNv(treeNvItem, treeNvItemMemberVM.Member))
			{
				if (treeNvItemMemberVM.Parent != null)
				{
					treeNvItemMemberVM.Parent.Children.Remove(treeNvItemMemberVM);
				}
				else
				{
					// Top-level nodes have no Parent; they live directly in the tree's Root
					// collection, so they are removed from there.
					treeVM.Root.Remove(treeNvItemMemberVM);
				}
			}
		}
		#endregion // Remove

		public void Add(NvItemMemberNodeVM targetTreeNvItemMemberVM, 
						NvItemMemberTreeVM treeVM,
						TreeNvItem treeNvItem, 
						object memberToAdd,
						TreeLayoutCommands commands)
		{
			NVFileItemService nvItemService = new NVFileItemService();
			// memberToAdd is passed through untyped to the service, and the target node's member
			// becomes the parent of the added member.
			NVItemMember addedMember = nvItemService.AddMemberToTreeNv(treeNvItem, memberToAdd, targetTreeNvItemMemberVM.Member);
			if (addedMember != null)
			{
				NvItemMemberNodeVM addedMemberVM = new NvItemMemberNodeVM(targetTreeNvItemMemberVM, treeVM, treeNvItem, addedMember, commands);

				targetTreeNvItemMemberVM.Children.Add(addedMemberVM);

				// Even though its added at the end of the tree view, for discoverability
				// take the user there
				addedMemberVM.IsSelected = true;
				addedMemberVM.IsExpanded = true;
			}
		}
	}
}
