/*
 * Declares the NV engine contract on top of IRFConfig. It loads NV definitions from a file or from
 * a device over a COM port, saves back to a device or to a file, and exports subtrees. It edits
 * variant types in three views (variant NV, tree NV and data grid), supports copy and paste of NV
 * items and members, and diffs or merges NV files into HTML or output files. Loaded data is
 * exposed through the NV group, definition path, item and variant type collections, and progress
 * is reported through NVEngineEvent.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface INVEngine : IRFConfig
    {
        Dictionary<String, List<Object>> NVDataGroups { get; set; }
        List<String> NVDefinition_FullPaths { get; set; }
        List<Object> NVDefinition_NVItems { get; set; }
        List<Object> NVDefinition_VariantDataTypes { get; set; }
        string QMSL_NVToolFullPath { get; set; }

        /// <summary>
        /// to load nv defintion.xml file
        /// </summary>
        bool Load(string filePath);

        bool LoadMobile(string comPort, bool isQrct3);
        /// <summary>
        /// apqArg and qpstNortenixArg are passed through for the APQ and QPST/NORTENIX connection paths.
        /// </summary>
        bool LoadMobile(string comPort, bool isLegacy, string apqArg, string qpstNortenixArg);
        bool LoadMobileViaQpst(string comPort);

        bool SaveMobile(string comPort);
        bool SaveMobile(string comPort, string apqArg, string qpstNortenixArg);

        bool ExportAs(string filename, bool legacyXml);

        bool SaveAs(string filename, bool legacyXml);

        void ExportTreeNode(NVItemMember NVItemMemberIndexNode, string fileName);

        bool VariantNV_RemoveVariantTypes(IEnumerable<NVItemMember> memberInstances);

        /// <summary>
        /// insertBefore decides which side of sibling the new member goes on.
        /// </summary>
        NVItemMember VariantNV_AddNewVariantType(object variantType, NVItemBase nvItem, NVItemMember sibling,
                                                                                                        bool insertBefore);

        NVItemMember VariantNV_AddVariantTypeToIndexTree(object variantType, object target);

        bool TreeNV_RemoveVariantTypes(IEnumerable<NVItemMember> memberInstances);

        NVItemMember TreeNV_AddNewVariantType(object variantType, object target);

        bool TreeNV_CompressDataSide(NVItemBase nvItem);
        string DataGrid_AddNewVariantType(object variantType, NVItemBase nvItem, DataTable templateTable);

        void DataGrid_RemoveVariantType(string variantTableName, NVItemBase nvItem);

        //Delete the selected NV items
        bool RemoveNVItems(IEnumerable<NVItemBase> nvItems);

        //Add new NV item
        bool AddNewNVItem(object nvItem);
		
        //Select multiple NV items
		void SetNVIdFilter(List<object> nvs);

        bool CopyNVItems(List<NVItemMember> nvs);

        List<NVItemBase> PasteNVItems();

        bool CopyMembers(List<NVItemMember> members);

        /// <summary>
        /// The three paste targets take an index under an NV item, an after flag beside a member,
        /// or a first flag under a member. Each returns the list of pasted members.
        /// </summary>
        List<NVItemMember> PasteMembersAsChildrenOfNV(NVItemBase nvItem, int index);

        List<NVItemMember> PasteMembersAsSiblingsOfMember(NVItemMember targetMember, bool after);

        List<NVItemMember> PasteMembersAsChildrenOfMember(NVItemMember targetMember, bool first);

        void SetTreeNVDataState(NVItemBase nvItem, NVItemBase.NVItemDataState value);

        /// <summary>
        /// One form compares against one other file, and the other form compares a left and a right
        /// file. Both return the generated HTML path through out.
        /// </summary>
        void DiffToHtml(string otherNVFile, out string outputHtmlFile);

        void DiffToHtml(string left, string right, out string outputHtmlFile);

        void Merge(string otherNVFile, NVEngineMergeAction action);

        void Merge(string mergeTarget, List<string> mergeSources, string mergeOutput, List<NVEngineMergeAction> actions, string fileComment);

        /// <summary>
        /// Same parameters as the list form of Merge, plus an ndrEnabled flag.
        /// </summary>
        void Merge2(string mergeTarget, List<string> mergeSources, string mergeOutput, List<NVEngineMergeAction> actions, bool ndrEnabled, string fileComment);

        event NVEngineEventHandler NVEngineEvent;

		int GetNumberOftreePathColumns(DataTable dataTable);

        void ResetDataRowValues(DataRow row);
        void ResetDataMemberValues(NVItemMember member);
    }
}
