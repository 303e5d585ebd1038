/*
 * Forwards edits of individual NV items to the DataEngine of the NVFile that owns the item. These
 * edits include copying and pasting members, adding and removing tree and variant members,
 * switching a tree item between tree and grid views, and exporting a tree node. For most adds,
 * removes and pastes, the file is marked modified only when the engine reports success: a non-null
 * member or true. Copy, view switching, export, the grid add and tech-name edits never mark the
 * file modified here. A tree node's technology is stored as a decimal integer in its second child
 * member, and the LegacyTreeNV attribute bit decides which enum turns that integer into a name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV
{
    public class NVFileItemService
    {
        /// <summary>
        /// Copying only fills the engine's copy buffer and does not change the file, so the
        /// modified flag is left alone.
        /// </summary>
        public bool CopyNvItemMember(NVFileItem nvFileItem, NVItemMember nvItemMember)
        {
            return nvFileItem.NVFile.DataEngine.CopyNvItemMember(nvItemMember);
        }

        public NVItemMember PasteNvItemMember(NVFileItem nvFileItem, NVItemMember targetNvItemMember)
        {
            NVFile nvFile = nvFileItem.NVFile;
            // The engine pastes relative to the target member and returns null when nothing was
            // pasted; in that case the file keeps its current modified state.
            NVItemMember pastedMember = nvFile.DataEngine.PasteNvItemMember(targetNvItemMember);

            if (pastedMember != null)
            {
                nvFile.MarkFileModified();
            }

            return pastedMember;
        }

        /// <summary>
        /// Both member and targetMember are untyped and are passed straight to the engine, which
        /// decides where the new member goes relative to the target.
        /// </summary>
        public NVItemMember AddMemberToTreeNv(TreeNvItem treeNVItem, object member, object targetMember)
        {
            NVFile nvFile = treeNVItem.NVFile;

            NVItemMember addedMember = nvFile.DataEngine.TreeNv_AddMember(member, targetMember);

            if (addedMember != null)
            {
                nvFile.MarkFileModified();
            }

            return addedMember;
        }

        public bool RemoveMemberFromTreeNv(TreeNvItem treeNvItem, NVItemMember member)
        {
            NVFile nvFile = treeNvItem.NVFile;

            bool result = nvFile.DataEngine.TreeNv_RemoveMember(member);

            if (result)
            {
                nvFile.MarkFileModified();
            }

            return result;
        }

        /// <summary>
        /// Unlike the other add methods, this returns the engine's string result as is and does not
        /// mark the file modified.
        /// </summary>
        internal string AddNewVariantToTreeNvInDataGridView(object toAdd, TreeNvItem treeNvItem, DataTable dataTable)
        {
            return treeNvItem.NVFile.DataEngine.AddNewVariantToTreeNvInDataGridView(toAdd, treeNvItem.NvItem, dataTable);
        }

        public bool IsCurrentDataStateTree(TreeNvItem treeNvItem)
        {
            if (treeNvItem.NvItem.DataState == NVItemBase.NVItemDataState.Tree)
            {
                return true;
            }

            return false;
        }

        public bool IsCurrentDataStateGrid(TreeNvItem treeNvItem)
        {
            if (treeNvItem.NvItem.DataState == NVItemBase.NVItemDataState.Grid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The engine's boolean result is returned unchanged, and the modified flag is not touched
        /// when the view changes.
        /// </summary>
        public bool SwitchToTreeDataState(TreeNvItem treeNvItem)
        {
            return treeNvItem.NVFile.DataEngine.SetTreeNvDataState(treeNvItem.NvItem, NVItemBase.NVItemDataState.Tree);
        }

        public bool SwitchToGridDataState(TreeNvItem treeNvItem)
        {
            return treeNvItem.NVFile.DataEngine.SetTreeNvDataState(treeNvItem.NvItem, NVItemBase.NVItemDataState.Grid);
        }

        public bool IsLegacyTreeNV(TreeNvItem treeNvItem)
        {
            // A bit test on NVTypeAttributes: true whenever the LegacyTreeNV flag is set, whatever
            // other attribute bits are present.
            return (treeNvItem.NvItem.NVTypeAttributes & NVItemBase.NVTypeAttributeBitField.LegacyTreeNV) != 0;
        }

        /// <summary>
        /// A new list of enum member names is built on each call, so callers may change it freely.
        /// </summary>
        public IEnumerable<string> GetTechList(TreeNvItem treeNvItem)
        {
            if (IsLegacyTreeNV(treeNvItem))
            {
                return new List<string>(Enum.GetNames(typeof(NodeTreeNodeTechLegacy)));
            }

            return new List<string>(Enum.GetNames(typeof(NodeTreeNodeTechTreeNV)));
        }

        public string GetTechName(TreeNvItem treeNvItem, NVItemMember nvItemMemberBase)
        {
            if (IsLegacyTreeNV(treeNvItem))
            {
                // Members[1].ValueString must parse as an integer, or Convert.ToInt32 throws. A
                // number with no matching enum member yields a null name.
                return Enum.GetName(typeof(NodeTreeNodeTechLegacy), Convert.ToInt32(nvItemMemberBase.Members[1].ValueString));
            }

            return Enum.GetName(typeof(NodeTreeNodeTechTreeNV), Convert.ToInt32(nvItemMemberBase.Members[1].ValueString));
        }

        /// <summary>
        /// Does nothing when value equals the current name. Otherwise the name is parsed back to
        /// its enum value and stored as a decimal string; for example, a name whose enum value is 5
        /// is stored as "5". Enum.Parse throws for a name that is not in the chosen enum.
        /// </summary>
        public void SetTechName(TreeNvItem treeNvItem, NVItemMember nvItemMemberBase, string value)
        {
            if (IsLegacyTreeNV(treeNvItem))
            {
                string techName = Enum.GetName(typeof(NodeTreeNodeTechLegacy), Convert.ToInt32(nvItemMemberBase.Members[1].ValueString));

                if (value == techName)
                {
                    return;
                }

                NodeTreeNodeTechLegacy techEnum = (NodeTreeNodeTechLegacy)Enum.Parse(typeof(NodeTreeNodeTechLegacy), value);
                // Returns here so that the tree-NV enum below is never applied to a legacy item.
                nvItemMemberBase.Members[1].ValueString = ((int)techEnum).ToString();
                return;
            }

            string tempTechName = Enum.GetName(typeof(NodeTreeNodeTechTreeNV), Convert.ToInt32(nvItemMemberBase.Members[1].ValueString));

            if (value == tempTechName)
            {
                return;
            }

            NodeTreeNodeTechTreeNV tempTechEnum = (NodeTreeNodeTechTreeNV)Enum.Parse(typeof(NodeTreeNodeTechTreeNV), value);
            nvItemMemberBase.Members[1].ValueString = ((int)tempTechEnum).ToString();

        }

        public Dictionary<string, DataTable> GetGridsForTreeNvitem(TreeNvItem treeNvItem)
        {
            // Keys are grid names and values are the tables shown for the item in grid view.
            return treeNvItem.NvItem.TreeGrids;
        }

        public int GetFrozenColumnCount(TreeNvItem treeNVItem, DataTable dataTable)
        {
            // The number of frozen columns equals the number of tree-path columns the engine
            // counts in this table, so those columns stay in view while scrolling.
            return treeNVItem.NVFile.DataEngine.GetNumberofTreePathColumns(dataTable);
        }

        public void ExportNVTreeNode(string filePath, NVItemMember nVItemMemberIndexNode, NVFile nvFile)
        {
            // The engine takes its arguments as node first and path second, the reverse of this
            // method's parameter order.
            nvFile.DataEngine.ExportTreeNode(nVItemMemberIndexNode, filePath);
        }

        public NVItemMember AddMemberToVariantNv(VariantNvItem variantNvItem, NVItemMember sibling, object variantTypeToAdd)
        {
            NVFile nvFile = variantNvItem.NVFile;

            // The sibling tells the engine where to place the new member, and the owning NvItem is
            // passed so the engine knows which variant item to add to.
            NVItemMember addedMember = nvFile.DataEngine.VariantNv_AddMember(variantTypeToAdd, variantNvItem.NvItem, sibling);

            if (addedMember != null)
            {
                nvFile.MarkFileModified();
            }

            return addedMember;
        }

        public bool RemoveMemberFromVariantNv(VariantNvItem variantNvItem, List<NVItemMember> nvItemMembers)
        {
            NVFile nvFile = variantNvItem.NVFile;

            // All listed members are removed in a single engine call, which gives one overall
            // result, so the file is marked modified at most once.
            bool result = nvFile.DataEngine.VariantNv_RemoveMember(nvItemMembers);

            if (result)
            {
                nvFile.MarkFileModified();
            }

            return result;
        }

        public IEnumerable GetNVItemMembersToAdd(NVFileItem nvFileItem)
        {
            // Returns the engine's non-generic sequence of member types that can be added.
            return nvFileItem.NVFile.DataEngine.GetNvMembersToAdd();
        }
    }
}
