// Stand-in for the NV data engine, the plug-in (INVEngine) that reads, edits, merges and writes NV
// files for the platform configuration. This one keeps legacy NV items only, in an XML file:
//   <NvSource>
//     <NvItem id="453" name="NV_FTM_MODE_I">
//       <Member name="mode" type="uint8">1</Member>
//     </NvItem>
//   </NvSource>
// NV definition files (NVDefinition_FullPaths) have the same form with <NvDefinitions> as root;
// their items, with their values as defaults, are the items that can be added.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace NVDataEngine
{
    public class NVMember : NVItemMember
    {
        public NVMember()
        {
            Members = new List<NVItemMember>();
        }
    }

    public class NVItem : NVItemBase
    {
        public NVItem()
        {
            Members = new List<NVItemMember>();
            NVTypeAttributes = NVTypeAttributeBitField.LegacyNVItem;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", ID, Name);
        }
    }

    public class NVDataEngine : INVEngine
    {
        private const string LEGACY_NV = "LegacyNV";
        private string filePath;
        private List<object> filter;

        public NVDataEngine()
        {
            NVDataGroups = new Dictionary<string, List<object>> { { LEGACY_NV, new List<object>() } };
            NVDefinition_FullPaths = new List<string>();
        }

        public Dictionary<string, List<object>> NVDataGroups { get; set; }

        public List<string> NVDefinition_FullPaths { get; set; }

        public List<object> NVDefinition_NVItems
        {
            get
            {
                return NVDefinition_FullPaths.Where(File.Exists)
                    .SelectMany(_path => Read(_path, "NvDefinitions")).Cast<object>().ToList();
            }
            set { }
        }

        public List<object> NVDefinition_VariantDataTypes { get; set; }

        public string QMSL_NVToolFullPath { get; set; }

        public event NVEngineEventHandler NVEngineEvent;

        private List<object> Items
        {
            get { return NVDataGroups[LEGACY_NV]; }
        }

        public bool IsFileSupported(string filePath, out string error)
        {
            error = string.Empty;
            try
            {
                if (XDocument.Load(filePath).Root.Name.LocalName == "NvSource")
                    return true;
                error = "Not an NV source file";
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return false;
        }

        public bool Load(string filePath)
        {
            string error;
            if (!IsFileSupported(filePath, out error))
            {
                Log(NVDataEngineEventArgs.NVDataEngineLogEventType.Error, error);
                return false;
            }
            this.filePath = filePath;
            NVDataGroups[LEGACY_NV] = Read(filePath, "NvSource").Cast<object>().ToList();
            Log(NVDataEngineEventArgs.NVDataEngineLogEventType.Log, string.Format("Loaded {0} NV items", Items.Count));
            return true;
        }

        public bool Save()
        {
            return SaveAs(filePath);
        }

        public bool SaveAs(string filePath)
        {
            Write(filePath, Items.Cast<NVItem>(), null);
            foreach (NVItem item in Items)
            {
                item.IsModified = false;
                foreach (NVItemMember member in item.Members)
                    member.IsModified = false;
            }
            return true;
        }

        public bool SaveAs(string filename, bool legacyXml)
        {
            return SaveAs(filename);
        }

        public bool ExportAs(string filename, bool legacyXml)
        {
            IEnumerable<NVItem> items = Items.Cast<NVItem>();
            if (filter != null)
                items = items.Where(_item => filter.Contains(_item) || filter.Contains(_item.ID));
            Write(filename, items, null);
            return true;
        }

        public void SetNVIdFilter(List<object> nvs)
        {
            filter = nvs;
        }

        public bool RemoveNVItems(IEnumerable<NVItemBase> nvItems)
        {
            bool removed = false;
            foreach (NVItemBase item in nvItems.ToList())
                removed |= Items.Remove(item);
            return removed;
        }

        public bool AddNewNVItem(object nvItem)
        {
            NVItem definition = nvItem as NVItem;
            if (definition == null || Items.Cast<NVItem>().Any(_item => _item.ID == definition.ID))
                return false;
            NVItem item = Copy(definition);
            item.IsModified = true;
            Items.Add(item);
            return true;
        }

        public void Merge(string otherNVFile, NVEngineMergeAction action)
        {
            Merge(filePath, new List<string> { otherNVFile }, filePath, new List<NVEngineMergeAction> { action }, string.Empty);
            Load(filePath);
        }

        /// <summary>
        /// NV items of each source replace the target's items of the same ID and are appended
        /// otherwise (for legacy items Smart works as NVOverwriteOrAppend).
        /// </summary>
        public void Merge(string mergeTarget, List<string> mergeSources, string mergeOutput, List<NVEngineMergeAction> actions, string fileComment)
        {
            if (mergeSources.Count != actions.Count)
                throw new ArgumentException("One merge action is needed for each source");
            List<NVItem> merged = Read(mergeTarget, "NvSource");
            foreach (string source in mergeSources)
            {
                foreach (NVItem item in Read(source, "NvSource"))
                {
                    int index = merged.FindIndex(_item => _item.ID == item.ID);
                    if (index >= 0)
                        merged[index] = item;
                    else
                        merged.Add(item);
                }
            }
            Write(mergeOutput, merged, fileComment);
            Log(NVDataEngineEventArgs.NVDataEngineLogEventType.Log, string.Format("Merged {0} NV items into {1}", merged.Count, mergeOutput));
        }

        public void Merge2(string mergeTarget, List<string> mergeSources, string mergeOutput, List<NVEngineMergeAction> actions, bool ndrEnabled, string fileComment)
        {
            Merge(mergeTarget, mergeSources, mergeOutput, actions, fileComment);
        }

        public void DiffToHtml(string otherNVFile, out string outputHtmlFile)
        {
            DiffToHtml(filePath, otherNVFile, out outputHtmlFile);
        }

        /// <summary>
        /// Writes an HTML table of the NV items that differ between the two files.
        /// </summary>
        public void DiffToHtml(string left, string right, out string outputHtmlFile)
        {
            Dictionary<uint, string> leftItems = Read(left, "NvSource").ToDictionary(_item => _item.ID, Text);
            Dictionary<uint, string> rightItems = Read(right, "NvSource").ToDictionary(_item => _item.ID, Text);
            var rows = leftItems.Keys.Union(rightItems.Keys).OrderBy(_id => _id)
                .Where(_id => !leftItems.ContainsKey(_id) || !rightItems.ContainsKey(_id) || leftItems[_id] != rightItems[_id])
                .Select(_id => string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", _id,
                    WebUtility.HtmlEncode(leftItems.ContainsKey(_id) ? leftItems[_id] : "(missing)"),
                    WebUtility.HtmlEncode(rightItems.ContainsKey(_id) ? rightItems[_id] : "(missing)")));
            outputHtmlFile = Path.Combine(Path.GetTempPath(), string.Format("NvDiff_{0}.html", Guid.NewGuid().ToString("N")));
            File.WriteAllText(outputHtmlFile, string.Format("<html><body><table><tr><th>ID</th><th>{0}</th><th>{1}</th></tr>{2}</table></body></html>",
                WebUtility.HtmlEncode(Path.GetFileName(left)), WebUtility.HtmlEncode(Path.GetFileName(right)), string.Concat(rows)));
        }

        public bool LoadMobile(string comPort, bool isQrct3)
        {
            return NoPhone();
        }

        public bool LoadMobile(string comPort, bool isLegacy, string apqArg, string qpstNortenixArg)
        {
            return NoPhone();
        }

        public bool LoadMobileViaQpst(string comPort)
        {
            return NoPhone();
        }

        public bool SaveMobile(string comPort)
        {
            return NoPhone();
        }

        public bool SaveMobile(string comPort, string apqArg, string qpstNortenixArg)
        {
            return NoPhone();
        }

        public void ExportTreeNode(NVItemMember NVItemMemberIndexNode, string fileName) { throw NotInStandIn(); }
        public bool VariantNV_RemoveVariantTypes(IEnumerable<NVItemMember> memberInstances) { throw NotInStandIn(); }
        public NVItemMember VariantNV_AddNewVariantType(object variantType, NVItemBase nvItem, NVItemMember sibling, bool insertBefore) { throw NotInStandIn(); }
        public NVItemMember VariantNV_AddVariantTypeToIndexTree(object variantType, object target) { throw NotInStandIn(); }
        public bool TreeNV_RemoveVariantTypes(IEnumerable<NVItemMember> memberInstances) { throw NotInStandIn(); }
        public NVItemMember TreeNV_AddNewVariantType(object variantType, object target) { throw NotInStandIn(); }
        public bool TreeNV_CompressDataSide(NVItemBase nvItem) { throw NotInStandIn(); }
        public string DataGrid_AddNewVariantType(object variantType, NVItemBase nvItem, DataTable templateTable) { throw NotInStandIn(); }
        public void DataGrid_RemoveVariantType(string variantTableName, NVItemBase nvItem) { throw NotInStandIn(); }
        public bool CopyNVItems(List<NVItemMember> nvs) { throw NotInStandIn(); }
        public List<NVItemBase> PasteNVItems() { throw NotInStandIn(); }
        public bool CopyMembers(List<NVItemMember> members) { throw NotInStandIn(); }
        public List<NVItemMember> PasteMembersAsChildrenOfNV(NVItemBase nvItem, int index) { throw NotInStandIn(); }
        public List<NVItemMember> PasteMembersAsSiblingsOfMember(NVItemMember targetMember, bool after) { throw NotInStandIn(); }
        public List<NVItemMember> PasteMembersAsChildrenOfMember(NVItemMember targetMember, bool first) { throw NotInStandIn(); }
        public void SetTreeNVDataState(NVItemBase nvItem, NVItemBase.NVItemDataState value) { throw NotInStandIn(); }
        public int GetNumberOftreePathColumns(DataTable dataTable) { throw NotInStandIn(); }
        public void ResetDataRowValues(DataRow row) { throw NotInStandIn(); }
        public void ResetDataMemberValues(NVItemMember member) { throw NotInStandIn(); }

        private static NotSupportedException NotInStandIn()
        {
            return new NotSupportedException("Tree and variant NV items are not in the NV engine stand-in");
        }

        private bool NoPhone()
        {
            Log(NVDataEngineEventArgs.NVDataEngineLogEventType.Error, "No phone is connected to the NV engine stand-in");
            return false;
        }

        private void Log(NVDataEngineEventArgs.NVDataEngineLogEventType type, string message)
        {
            NVEngineEvent?.Invoke(this, new NVDataEngineEventArgs
            {
                EventType = type,
                LogArgs = new NVDataEngineEventArgs.NVDataEngineEventLogData { Source = "NVDataEngine", Message = message }
            });
        }

        private static string Text(NVItem item)
        {
            return string.Join(", ", item.Members.Select(_member => _member.Name + "=" + _member.ValueString));
        }

        private static NVItem Copy(NVItem definition)
        {
            var item = new NVItem { ID = definition.ID, Name = definition.Name };
            foreach (NVItemMember member in definition.Members)
                item.Members.Add(new NVMember { Name = member.Name, TypeName = member.TypeName, ValueString = member.ValueString, ParentNVItem = item });
            return item;
        }

        private static List<NVItem> Read(string path, string rootName)
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name.LocalName != rootName)
                throw new InvalidDataException(string.Format("{0} is not an {1} file", path, rootName));
            var items = new List<NVItem>();
            foreach (XElement element in root.Elements("NvItem"))
            {
                var item = new NVItem { ID = uint.Parse((string)element.Attribute("id")), Name = (string)element.Attribute("name") };
                foreach (XElement memberElement in element.Elements("Member"))
                {
                    var member = new NVMember { Name = (string)memberElement.Attribute("name"), TypeName = (string)memberElement.Attribute("type"), ParentNVItem = item };
                    member.ValueString = memberElement.Value;
                    member.IsModified = false;
                    item.Members.Add(member);
                }
                items.Add(item);
            }
            return items;
        }

        private static void Write(string path, IEnumerable<NVItem> items, string comment)
        {
            var root = new XElement("NvSource", items.Select(_item => new XElement("NvItem",
                new XAttribute("id", _item.ID), new XAttribute("name", _item.Name ?? string.Empty),
                _item.Members.Select(_member => new XElement("Member",
                    new XAttribute("name", _member.Name ?? string.Empty), new XAttribute("type", _member.TypeName ?? string.Empty), _member.ValueString ?? string.Empty)))));
            var document = new XDocument(root);
            if (!string.IsNullOrEmpty(comment))
                root.AddFirst(new XComment(comment));
            document.Save(path);
        }
    }
}
