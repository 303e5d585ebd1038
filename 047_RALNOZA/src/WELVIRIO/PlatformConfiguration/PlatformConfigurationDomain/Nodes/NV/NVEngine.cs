/*
 * Wraps an NV data engine taken from the RF configuration factory and exposes load, save, export,
 * diff, merge, copy/paste and item editing operations on its NV data. Many operations load lazily:
 * they call Load on first use, and Load reads either a file or a connected device, depending on
 * the flags given to the constructor. The isLoaded and fileLoadFailed flags are shared by every
 * method. They make sure loading is attempted once per instance, and they let Save refuse when the
 * file could not be read. Most operations catch exceptions and report failure as false, null or an
 * empty value. Messages go through PlatformConfigurationLogger, and the engine's own log events
 * are forwarded to the same logger.
 */
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV
{
    /// <summary>
    /// Each instance is bound to one NV source: a file path or a device connection. It loads that
    /// source at most once, and every later call works on the same engine state.
    /// </summary>
    public class NVEngine
    {
        /// <summary>
        /// The engine may be null if the factory returned none. Most public methods check for this
        /// first, log "NV Data Engine is not available" and return a neutral value instead of
        /// throwing.
        /// </summary>
        INVEngine _nvEngine;

        /// <summary>
        /// Definition file paths read once from application settings at construction. They are
        /// assigned to the engine's NVDefinition_FullPaths before every load and merge, so item
        /// definitions are resolved from the same set each time.
        /// </summary>
        List<string> _nvDefinitionFilePaths;

        /// <summary>
        /// Path of the NV file. Load reads it only in file mode, and Save uses it in its log
        /// messages. ExportToFile and ExportToFileByteStream take a parameter of the same name that
        /// shadows this field.
        /// </summary>
        string filePath;

        /// <summary>
        /// Lazy-load guard checked by the operations that need data. It becomes true after the
        /// first Load attempt, whether that attempt succeeded or not.
        /// </summary>
        bool isLoaded;

        /// <summary>
        /// Set only by the file branch of Load when reading the file throws. Save checks it so that
        /// it does not write after a failed read.
        /// </summary>
        bool fileLoadFailed;

        /// <summary>
        /// Holds the constructor's isTCP argument. Together with isMobileQpst, it decides whether
        /// Load reads filePath or a device.
        /// </summary>
        bool isMobile;
        bool isLegacy;
        bool isMobileQpst;

        /// <summary>
        /// isTCP (a phone over TCP) and isQPST (a phone through QPST) decide whether Load reads filePath or the device. When
        /// isMobile is set, isLegacy picks between the two LoadMobile variants.
        /// </summary>
        public NVEngine(string filePath, bool isTCP = false, bool isQPST = false, bool isLegacy = false)
        {
            this.filePath = filePath;
            // The TCP flag is stored as isMobile. Load tests this name, not isTCP.
            this.isMobile = isTCP;
            this.isMobileQpst = isQPST;
            this.isLegacy = isLegacy;

            // The engine comes from the factory's generic lookup. If the lookup returns null, the
            // instance is still built, but most operations then only log and return early.
            _nvEngine = RALNOZA.QRCT.ModuleLib.RFConfig.RFConfigFactory.RFConfigController.GetEngineInstance<INVEngine>();
            // Read once here. A later change to the settings does not reach an already constructed
            // instance.
            _nvDefinitionFilePaths = RALNOZA.QRCT.ModuleLib.Constants.ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles;
            // Subscribing only when an engine exists avoids a NullReferenceException in the
            // constructor when the factory returns null.
            if (_nvEngine != null)
            {
                _nvEngine.NVEngineEvent += OnNVEngineEvent;
            }
           
        }

        void OnNVEngineEvent(object sender, NVDataEngineEventArgs e)
        {
            // Every message is written as "EventType, Source, Message". Only Error goes to
            // LogErrorMessage. Warning and DataIntegrityError are written with LogMessage like
            // ordinary logs, and any other event type is dropped.
            switch (e.EventType)
            {
                case NVDataEngineEventArgs.NVDataEngineLogEventType.Log:
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("{0}, {1}, {2}", e.EventType.ToString(), e.LogArgs.Source, e.LogArgs.Message));
                    break;
                case NVDataEngineEventArgs.NVDataEngineLogEventType.Error:
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("{0}, {1}, {2}", e.EventType.ToString(), e.LogArgs.Source, e.LogArgs.Message));
                    break;
                case NVDataEngineEventArgs.NVDataEngineLogEventType.Warning:
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("{0}, {1}, {2}", e.EventType.ToString(), e.LogArgs.Source, e.LogArgs.Message));
                    break;
                case NVDataEngineEventArgs.NVDataEngineLogEventType.DataIntegrityError:
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("{0}, {1}, {2}", e.EventType.ToString(), e.LogArgs.Source, e.LogArgs.Message));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the wrapped engine as it is, possibly null. It does not trigger Load, so a
        /// caller using it before any other operation sees an engine that has not been loaded yet.
        /// </summary>
        public INVEngine GetNvEngine()
        {
            return _nvEngine;
        }

        /// <summary>
        /// Returns true only when the engine's Save reports success. A missing engine, a failed
        /// file load, a false result from the engine and an exception all return false after
        /// logging.
        /// </summary>
        public bool Save()
        {
            if(_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return false;
            }
            // Loading must happen before the fileLoadFailed check, because that flag is only set
            // during Load. Calling Save first on a fresh instance therefore loads and then saves.
            if(!isLoaded)
            {
                Load();
            }
            // This stops a file that failed to parse from being written back from partial data. A
            // failed device load does not set this flag, so Save still goes ahead in the mobile
            // modes.
            if (fileLoadFailed)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not save NV File:{0}", Path.GetFileName(filePath)));
                return false;
            }

            try
            {
                _nvEngine.SetNVIdFilter(null); //don't export any filtered items
                // The result of the engine's Save decides the return value and which message is
                // logged.
                if (_nvEngine.Save())
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("NV File saved : {0} ", Path.GetFileName(filePath)));
                    return true;
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not save NV File:{0}", Path.GetFileName(filePath)));
                    return false;
                }
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not save NV File : {0} \n {1}", Path.GetFileName(filePath), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Passes the list straight to the engine's NV id filter, and null clears the filter. This
        /// method neither checks for a missing engine nor loads. Save clears whatever filter is set
        /// here.
        /// </summary>
        public void SetFilter(List<Object> nvItems)
        {
            _nvEngine.SetNVIdFilter(nvItems);
        }

        /// <summary>
        /// Equivalent to SetFilter(null). The engine treats a null filter as no filtering, which is
        /// how Save uses it too.
        /// </summary>
        public void RemoveFilter()
        {
            _nvEngine.SetNVIdFilter(null);
        }

        /// <summary>
        /// Exports to the path given as argument, not to the field filePath. Unlike Save, it does
        /// not clear the NV id filter and does not check fileLoadFailed before exporting. The
        /// export differs from ExportToFileByteStream only in the second argument passed to
        /// ExportAs.
        /// </summary>
        public void ExportToFile(string filePath)
        {
            if(_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return;
            }
            if (!isLoaded)
            {
                Load();
            }
            try
            {
                // A false result and an exception are both only logged, so the caller cannot tell
                // from this void method whether the export happened.
                if (_nvEngine.ExportAs(filePath, false))
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("NV file saved as: {0}", filePath));
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage("NV file export failed");
                }
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not save NV File as : {0} \n{1}", filePath, ex.Message));
            }
        }

        /// <summary>
        /// Same steps as ExportToFile, except that ExportAs receives true as its second argument.
        /// Success and failure are reported only through the log.
        /// </summary>
        public void ExportToFileByteStream(string filePath)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return;
            }
            if (!isLoaded)
            {
                Load();
            }
            try
            {
                if (_nvEngine.ExportAs(filePath, true))
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("NV file saved as: {0}", filePath));
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage("NV file export failed");
                }
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not save NV File as : {0} \n{1}", filePath, ex.Message));
            }
        }

        /// <summary>
        /// Writes the loaded data to a device through SaveMobile. It loads first if needed, which
        /// in file mode means the file is read and then pushed to the device.
        /// </summary>
        public void ExportToMobile()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return;
            }
            if (!isLoaded)
            {
                Load();
            }
            try
            {
                // String.Empty is passed here in the same way Load passes an empty serial number
                // to the device load calls.
                if (_nvEngine.SaveMobile(string.Empty))
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Export NV to mobile succeeded"));
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Export NV to mobile failed"));
                }
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Export NV to mobile failed: \n{0}", ex.Message));
            }
        }

        /// <summary>
        /// Exports one member node to filePath. The success message is logged whenever
        /// ExportTreeNode returns without throwing, because the engine call returns no status.
        /// </summary>
        public void ExportTreeNode(NVItemMember nVItemMemberIndexNode, string filePath)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return;
            }
            if (!isLoaded)
            {
                Load();
            }
            try
            {
                _nvEngine.ExportTreeNode(nVItemMemberIndexNode, filePath);
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Node exported to: {0}", filePath));
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not export the node \n{0}", ex.Message));
            }
        }

        /// <summary>
        /// Load runs before the null check on the member, so even a call with null triggers the
        /// first load. The single member is wrapped in a one-element list because CopyMembers works
        /// on lists. It puts the member where PasteNvItemMember later takes it from.
        /// </summary>
        public bool CopyNvItemMember(NVItemMember nvItemMember)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return false;
            }
            if (!isLoaded)
            {
                Load();
            }
            if (nvItemMember == null)
            {
                PlatformConfigurationLogger.Instance.LogMessage("Cannot Copy - Select an NV Item member");
                return false;
            }
            List<NVItemMember> _toAdd = new List<NVItemMember>();
            _toAdd.Add(nvItemMember);
            try
            {
                // The engine's bool is both logged and returned, so a false result and an
                // exception look the same to the caller: both give false.
                bool result = _nvEngine.CopyMembers(_toAdd);
                if (result)
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Copied Member: {0} ", nvItemMember));
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not copy Member: {0} ", nvItemMember));
                }
                return result;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not copy Member: {0} \n {1}", nvItemMember, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Pastes the members previously copied with CopyNvItemMember as children of the target. It
        /// returns only the first pasted member. It performs neither the engine null check nor the
        /// lazy Load that the other operations do.
        /// </summary>
        public NVItemMember PasteNvItemMember(NVItemMember targetNvItemMember)
        {
            if (targetNvItemMember == null)
            {
                PlatformConfigurationLogger.Instance.LogMessage("Cannot Paste - Select an NV Item member");
                return null;
            }
            try
            {
                // A null result means the paste failed. An empty list counts as success and makes
                // FirstOrDefault return null, so a null return does not always mean failure.
                List<NVItemMember> _result = _nvEngine.PasteMembersAsChildrenOfMember(targetNvItemMember, false);
                if (_result != null)
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Pasted from Clipboard to {0}", targetNvItemMember));

                    return _result.FirstOrDefault();
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not Paste from Clipboard"));
                    return null;
                }
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not Paste from Clipboard to Member: {0} \n {1}", targetNvItemMember, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Compares the loaded data with another NV file and returns HTML produced by the engine.
        /// Like Merge, it does not load first. If DiffToHtml throws, html keeps the value it had at
        /// that point, usually the initial String.Empty, and the error is logged.
        /// </summary>
        public string GetHtmlDiffOutput(string nvFilePathToCompare)
        {
            string html = String.Empty;
            try
            {
                _nvEngine.DiffToHtml(nvFilePathToCompare, out html);
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not diff \n{0}", ex.Message));
            }
            return html;
        }

        /// <summary>
        /// Merges two files into output using an engine fetched from the factory for this call, not
        /// the wrapped _nvEngine, so no load of this instance is needed. The single second source
        /// and merge action are wrapped in one-element lists because the engine's Merge takes
        /// lists. The engine's last argument is always String.Empty here.
        /// </summary>
        public void Merge(string source1, string source2, string output, NVEngineMergeAction mergeType)
        {
            try
            {
                INVEngine nvEngine = RALNOZA.QRCT.ModuleLib.RFConfig.RFConfigFactory.RFConfigController.GetEngineInstance<INVEngine>();
                nvEngine.NVDefinition_FullPaths = _nvDefinitionFilePaths;
                // If the factory returned null, the NullReferenceException from the line above
                // lands in the catch block and is logged as "Merge Failed". Success is logged
                // whenever Merge returns without throwing.
                nvEngine.Merge(source1, new List<string>() { source2 }, output, new List<NVEngineMergeAction>() { mergeType }, String.Empty);
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Merge successful \n source1: {0} \n source2: {1} \n output: {2}", source1, source2, output));
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage("Merge Failed: " + ex.Message);
            }
        }
        /// <summary>
        /// Like Merge, but it runs on the wrapped _nvEngine and passes isndrEnabled to Merge2. It
        /// overwrites that engine's NVDefinition_FullPaths with the same configured list that Load
        /// uses.
        /// </summary>
        public void Merge2(string source1, string source2, string output, NVEngineMergeAction mergeType, bool isndrEnabled)
        {
            try
            {
                _nvEngine.NVDefinition_FullPaths = _nvDefinitionFilePaths;
                _nvEngine.Merge2(source1, new List<string>() { source2 }, output, new List<NVEngineMergeAction>() { mergeType }, isndrEnabled, String.Empty);
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Merge successful \n source1: {0} \n source2: {1} \n output: {2}", source1, source2, output));
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage("Merge Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds an item and reports which data group it appeared in, with the group name as Item1
        /// and the new object as Item2. The engine's add call does not return the created object,
        /// so this method compares each group's contents before and after the add.
        /// </summary>
        public Tuple<string, Object> AddNvItem(Object NvItem)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return null;
            }
            if (!isLoaded)
            {
                Load();
            }
            try
            {
                // Each group is copied into a new list before the add. That way the "before"
                // snapshot keeps its contents even if the engine changes the group collections in
                // place. Comparing a live collection with itself afterwards would always find no
                // difference.
                List<Object> nvBefore = new List<object>(GetLegacyNvItems());
                List<Object> variantNvBefore = new List<object>(GetVariantNvItems());
                List<Object> variantTypeNvBefore = new List<object>(GetVariantTypeNvItems());
                List<Object> treeNvBefore = new List<object>(GetTreeNvItems());
                List<Object> efsNvBefore = new List<object>(GetEFSNvItems());

                if (_nvEngine.AddNewNVItem(NvItem))
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("NV Item Added: {0}", NvItem.ToString()));

                    List<Object> nvAfter = new List<object>(GetLegacyNvItems());
                    List<Object> variantNvAfter = new List<object>(GetVariantNvItems());
                    List<Object> variantTypeNvAfter = new List<object>(GetVariantTypeNvItems());
                    List<Object> treeNvAfter = new List<object>(GetTreeNvItems());
                    List<Object> efsNvAfter = new List<object>(GetEFSNvItems());

                    // Groups are checked in a fixed order: LegacyNV, VariantNV, VariantDataType,
                    // TreeNV, then EfsFileNV. The first group with a new element wins. For
                    // example, if LegacyNV held {A, B} before and {A, B, C} after, Except yields C
                    // and the result is ("LegacyNV", C). Except uses the objects' default
                    // equality.
                    if (nvAfter.Except(nvBefore).Count() > 0)
                    {
                        IEnumerable<Object> nvResult = nvAfter.Except(nvBefore);
                        return new Tuple<string, Object>("LegacyNV", nvResult.FirstOrDefault());
                    }
                    else if (variantNvAfter.Except(variantNvBefore).Count() > 0)
                    {
                        IEnumerable<Object> variantNvResult = variantNvAfter.Except(variantNvBefore);
                        return new Tuple<string, Object>("VariantNV", variantNvResult.FirstOrDefault());
                    }
                    else if (variantTypeNvAfter.Except(variantTypeNvBefore).Count() > 0)
                    {
                        IEnumerable<Object> variantTypeNvResult = variantTypeNvAfter.Except(variantTypeNvBefore);
                        return new Tuple<string, Object>("VariantDataType", variantTypeNvResult.FirstOrDefault());
                    }
                    else if (treeNvAfter.Except(treeNvBefore).Count() > 0)
                    {
                        IEnumerable<Object> treeNvResult = treeNvAfter.Except(treeNvBefore);
                        return new Tuple<string, Object>("TreeNV", treeNvResult.FirstOrDefault());
                    }
                    else if (efsNvAfter.Except(efsNvBefore).Count() > 0)
                    {
                        IEnumerable<Object> efsNvResult = efsNvAfter.Except(efsNvBefore);
                        return new Tuple<string, Object>("EfsFileNV", efsNvResult.FirstOrDefault());
                    }
                    // The add succeeded but no group gained an element that compares unequal to
                    // the earlier ones. The caller gets null, the same as on failure.
                    return null;
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not add NV Item: {0}", NvItem.ToString()));
                    return null;
                }
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not add NV Item: {0} \n {1}", NvItem.ToString(), ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Removes one item by wrapping it in a single-element list for RemoveNVItems. The ID and
        /// Name are read only for the log messages, so a null item only fails inside the try block,
        /// where it is caught and returns false.
        /// </summary>
        public bool RemoveNvItem(NVItemBase nvItem)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return false;
            }
            if (!isLoaded)
            {
                Load();
            }
            List<NVItemBase> nvItemBase = new List<NVItemBase>();
            nvItemBase.Add(nvItem);
            try
            {
                bool result = _nvEngine.RemoveNVItems(nvItemBase);
                if (result)
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("NV Item removed: ({0},{1})", nvItem.ID, nvItem.Name));
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Item could not be removed"));
                }
                return result;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Item could not be removed: ({0},{1}) \n {2}", nvItem.ID, nvItem.Name, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Returns the engine's NVDefinition_NVItems collection itself, not a copy, or a new empty
        /// list when the engine or the collection is missing. Callers therefore never receive null.
        /// </summary>
        public ICollection<Object> GetNvItemsToAdd()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if (_nvEngine.NVDefinition_NVItems == null)
            {
                return new List<object>();
            }
            return _nvEngine.NVDefinition_NVItems;
        }

        /// <summary>
        /// Returns the live LegacyNV group from NVDataGroups. If the key is missing or maps to
        /// null, it returns a fresh empty list. AddNvItem depends on this never-null result when it
        /// copies the groups for its comparison.
        /// </summary>
        public ICollection<Object> GetLegacyNvItems()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<Object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if (_nvEngine.NVDataGroups.ContainsKey("LegacyNV") && (_nvEngine.NVDataGroups)["LegacyNV"] != null)
            {
                return (_nvEngine.NVDataGroups)["LegacyNV"];
            }
            return new List<Object>();
        }

        /// <summary>
        /// Same pattern as GetLegacyNvItems, for the VariantNV group.
        /// </summary>
        public ICollection<Object> GetVariantNvItems()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<Object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if (_nvEngine.NVDataGroups.ContainsKey("VariantNV") && (_nvEngine.NVDataGroups)["VariantNV"] != null)
            {
                return (_nvEngine.NVDataGroups)["VariantNV"];
            }
            return new List<Object>();
        }

        /// <summary>
        /// Returns the engine's NVDefinition_VariantDataTypes collection, or an empty list when it
        /// is null. The result never comes back null.
        /// </summary>
        public ICollection<Object> GetNvMembersToAdd()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<Object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if (_nvEngine.NVDefinition_VariantDataTypes != null)
            {
                return _nvEngine.NVDefinition_VariantDataTypes;
            }
            return new List<Object>();
        }

        /// <summary>
        /// Adds a variant type to nvItem next to sibling, passing false as the last engine
        /// argument. A null result from the engine and a caught exception both return null, and
        /// both are logged with LogMessage.
        /// </summary>
        public NVItemMember VariantNv_AddMember(Object variantTypeToAdd, NVItemBase nvItem, NVItemMember sibling)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return null;
            }
            if (!isLoaded)
            {
                Load();
            }

            try
            {
                NVItemMember result = _nvEngine.VariantNV_AddNewVariantType(variantTypeToAdd, nvItem, sibling, false);
                if (result != null)
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Added variant Nv: {0}", variantTypeToAdd));
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not add variant NV"));
                }
                return result;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not add variant NV \n {0}",ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Removes several variant members in one engine call. The whole list is rejected when any
        /// entry is null, so no partial removal is attempted. An empty list passes the check,
        /// reaches the engine and produces no log lines.
        /// </summary>
        public bool VariantNv_RemoveMember(List<NVItemMember> list)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return false;
            }
            if (!isLoaded)
            {
                Load();
            }
            // Check if there's any null instance
            if (list.Any(c => c == null))
            {
                PlatformConfigurationLogger.Instance.LogMessage("Cannot remove null object");
                return false;
            }
            try
            {
                bool result = _nvEngine.VariantNV_RemoveVariantTypes(list);
                // The engine's bool is returned unchanged. One line per member is logged after the
                // call returns, without looking at that bool.
                list.ForEach(delegate(NVItemMember variantNv)
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Removed Variant NV Member: {0} - {1}",variantNv.TypeId, variantNv.Name));
                });

                return result;
            }
            catch (Exception ex)
            {
                // On an exception, every member in the list gets its own error line carrying the
                // same exception message, because the engine call covers them as one batch.
                list.ForEach(delegate(NVItemMember variantNv)
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Remove failed for Variant NV member: {0} - {1} \n {2}", variantNv.TypeId, variantNv.Name, ex.Message));
                });

                return false;
            }
        }

        /// <summary>
        /// Same pattern as GetLegacyNvItems, for the VariantDataType group.
        /// </summary>
        public ICollection<Object> GetVariantTypeNvItems()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<Object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if (_nvEngine.NVDataGroups.ContainsKey("VariantDataType") && (_nvEngine.NVDataGroups)["VariantDataType"] != null)
            {
                return (_nvEngine.NVDataGroups)["VariantDataType"];
            }
            return new List<Object>();
        }

        /// <summary>
        /// Same pattern as GetLegacyNvItems, for the TreeNV group.
        /// </summary>
        public ICollection<Object> GetTreeNvItems()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<Object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if (_nvEngine.NVDataGroups.ContainsKey("TreeNV") && (_nvEngine.NVDataGroups)["TreeNV"] != null)
            {
                return (_nvEngine.NVDataGroups)["TreeNV"];
            }
            return new List<Object>();
        }

        /// <summary>
        /// Adds member under target in tree NV data. It returns the new member, or null when the
        /// engine returns null or throws.
        /// </summary>
        public NVItemMember TreeNv_AddMember(Object member, Object target)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return null;
            }
            if (!isLoaded)
            {
                Load();
            }
            try
            {
                NVItemMember result = _nvEngine.TreeNV_AddNewVariantType(member, target);
                if (result != null)
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Added Tree NV member: {0}", member));
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not add Tree NV member"));
                }
                return result;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Could not add Tree NV member\n {0}", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Removes a single tree member by wrapping it in a one-element list. The member is checked
        /// for null before the try block, so the ID and Name read for logging are always available.
        /// </summary>
        public bool TreeNv_RemoveMember(NVItemMember member)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return false;
            }
            if (!isLoaded)
            {
                Load();
            }
            if (member == null)
            {
                PlatformConfigurationLogger.Instance.LogMessage("Cannot remove null object");
                return false;
            }
            List<NVItemMember> toRemove = new List<NVItemMember>();
            toRemove.Add(member);
            try
            {
                // The "Removed" message is logged whatever bool the engine returns, and that bool
                // is passed to the caller.
                bool result = _nvEngine.TreeNV_RemoveVariantTypes(toRemove);
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Removed Tree NV member: {0} - {1}", member.TypeId, member.Name));
                return result;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Removed failed for NV {0}: {1}", member.TypeId, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Sets the data state of a tree NV item. It returns true whenever the engine call does not
        /// throw, and it does not trigger Load.
        /// </summary>
        public bool SetTreeNvDataState(NVItemBase nvItem, NVItemBase.NVItemDataState value)
        {
            try
            {
                _nvEngine.SetTreeNVDataState(nvItem, value);
                return true;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not set data state for Tree NV {0}: {1} \n{2}", nvItem.ID, nvItem.Name, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Asks the engine how many tree path columns the table has. Any exception is swallowed
        /// without logging and gives 0, so a real count of zero cannot be told apart from a
        /// failure.
        /// </summary>
        public int GetNumberofTreePathColumns(DataTable dataTable)
        {
            try
            {
                return _nvEngine.GetNumberOftreePathColumns(dataTable);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Adds a variant to a tree NV item's grid representation built from templateTable. It
        /// returns the string the engine produces, which is also logged, or String.Empty on a
        /// missing engine or an exception.
        /// </summary>
        public string AddNewVariantToTreeNvInDataGridView(Object toAdd, NVItemBase nvItem, DataTable templateTable)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return String.Empty;
            }
            if (!isLoaded)
            {
                Load();
            }
            try
            {
                string result = _nvEngine.DataGrid_AddNewVariantType(toAdd, nvItem, templateTable);
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Added {0}", result));
                return result;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not add \n {0}", ex.Message));
                return String.Empty;
            }
        }

        /// <summary>
        /// Removes the named variant table from nvItem's grid data. Failure is reported only
        /// through the log.
        /// </summary>
        public void RemoveVariantTypeToTreeNvInDataGridView(string variantTableName, NVItemBase nvItem)
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return;
            }
            if (!isLoaded)
            {
                Load();
            }

            try
            {
                _nvEngine.DataGrid_RemoveVariantType(variantTableName, nvItem);
                PlatformConfigurationLogger.Instance.LogMessage(String.Format("Removed {0}", variantTableName));
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not remove \n {0}", ex.Message));
            }
        }

        /// <summary>
        /// Same pattern as GetLegacyNvItems, for the EfsFileNV group.
        /// </summary>
        public ICollection<Object> GetEFSNvItems()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if ((_nvEngine.NVDataGroups).ContainsKey("EfsFileNV") && (_nvEngine.NVDataGroups)["EfsFileNV"] != null)
            {
                return (_nvEngine.NVDataGroups)["EfsFileNV"];
            }
            return new List<object>();
        }

        /// <summary>
        /// Same pattern as GetLegacyNvItems, for the VersionHistory group. AddNvItem does not
        /// include this group in its comparison.
        /// </summary>
        public ICollection<Object> GetFileHistoryItems()
        {
            if (_nvEngine == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("NV Data Engine is not available"));
                return new List<object>();
            }
            if (!isLoaded)
            {
                Load();
            }
            if ((_nvEngine.NVDataGroups).ContainsKey("VersionHistory") && (_nvEngine.NVDataGroups)["VersionHistory"] != null)
            {
                return (_nvEngine.NVDataGroups)["VersionHistory"];
            }
            return new List<object>();
        }

        /// <summary>
        /// isLoaded is set even when loading fails. This stops every later call from retrying and
        /// re-logging, but it means operations then run against whatever partial state the engine
        /// holds; only Save refuses after the file failed to load, so the file is not overwritten.
        /// </summary>
        private void Load()
        {
            // File mode applies only when neither device flag is set.
            if (!isMobile && !isMobileQpst)
            {
                try
                {
                    // Definition paths must be set before Load so the engine can interpret the
                    // file's items.
                    _nvEngine.NVDefinition_FullPaths = _nvDefinitionFilePaths;
                    _nvEngine.Load(filePath);
                    this.isLoaded = true;
                }
                catch (Exception ex)
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not read NV File items \n {0}", ex.Message));
                    this.fileLoadFailed = true;
                    this.isLoaded = true;
                }
            }
            else
            {
                // Every device load below gets this empty serial number. No specific device is
                // selected by this class.
                string sDeviceSerialNumber = string.Empty;
                try
                {
                    // At least one of the branches below always runs, because this block is
                    // reached only when isMobile or isMobileQpst is set. For example, isTCP = true
                    // with isQPST = true takes the TCP branch, and isQPST alone reaches
                    // LoadMobileViaQpst. isLegacy only matters in TCP mode.
                    if (isMobile && !isLegacy)
                    {
                        _nvEngine.NVDefinition_FullPaths = _nvDefinitionFilePaths;
                        _nvEngine.LoadMobile(sDeviceSerialNumber, false);
                    }
                    else if (isMobile && isLegacy)
                    {
                        _nvEngine.NVDefinition_FullPaths = _nvDefinitionFilePaths;
                        _nvEngine.LoadMobile(sDeviceSerialNumber, true);
                    }
                    else if (isMobileQpst)
                    {
                        _nvEngine.NVDefinition_FullPaths = _nvDefinitionFilePaths;
                        _nvEngine.LoadMobileViaQpst(sDeviceSerialNumber);
                    }
                    this.isLoaded = true;
                }
                catch (Exception ex)
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(String.Format("Could not read NV Mobile items \n{0}", ex.Message));
                    // Unlike the file branch, this branch does not set fileLoadFailed. After a
                    // failed device read, Save still calls the engine.
                    this.isLoaded = true;
                }
            }
        }
    }
}
