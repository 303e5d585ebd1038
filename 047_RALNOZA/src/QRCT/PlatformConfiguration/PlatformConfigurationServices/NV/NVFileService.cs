/*
 * Loads, saves and refreshes an NVFile and adds or removes its top-level NV items, keeping the
 * DataEngine and the NVFile's per-kind collections in step. Loading and fetching addable items run
 * as thread-pool tasks, one at a time under a static lock. Each task starts the shared progress
 * bar and, in a finally block, raises Loaded and ends the progress bar. Adding and removing change
 * the engine first, then mirror the change in the NVFile's collection for that kind, then mark the
 * file modified. New files are created through an engine instance obtained from the RFConfig
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV
{
    public class NVFileService
    {
        /// <summary>
        /// Static, so background work is serialized across every NVFileService instance, not only
        /// within one.
        /// </summary>
        private static readonly object _lockObj = new object();

        /// <summary>
        /// Raised on the thread-pool thread that ran the task, so UI subscribers have to marshal
        /// back to their own thread.
        /// </summary>
        public event EventHandler<NVLoadedEventArgs> Loaded;

        /// <summary>
        /// Returns at once; the items fill in later. Completion is signalled by Loaded with null
        /// LoadedItems, which is raised even when loading throws because it sits in finally.
        /// </summary>
        public void LoadNVFileItems(NVFile nvFile)
        {
            Task.Run(() =>
            {
                try
                {
                    lock (_lockObj)
                    {
                        ProgressBarManager.Instance.StartProgress();
                        nvFile.LoadLegacyItems(nvFile.DataEngine.GetLegacyNvItems());
                        // Variant items are loaded together with the variant type items.
                        nvFile.LoadVariantNvItems(nvFile.DataEngine.GetVariantNvItems(), nvFile.DataEngine.GetVariantTypeNvItems());
                        nvFile.LoadTreeNvItems(nvFile.DataEngine.GetTreeNvItems());
                        nvFile.LoadEfsNvItems(nvFile.DataEngine.GetEFSNvItems());
                        nvFile.LoadFileHistoryItems(nvFile.DataEngine.GetFileHistoryItems());
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Loaded fires before EndProgress, so subscribers run while the progress bar
                    // is still shown.
                    if (Loaded != null)
                    {
                        Loaded(this, new NVLoadedEventArgs(null));
                    }

                    ProgressBarManager.Instance.EndProgress();
                }
            });
        }

        public bool Save(NVFile nvFile)
        {
            // The file is marked saved only when the engine reports success; on failure it stays
            // marked modified.
            bool result = nvFile.DataEngine.Save();

            if (result)
            {
                nvFile.MarkFileSaved();
            }

            return result;
        }

        public void Refresh(NVFile nvFile)
        {
            // The items are cleared and the engine reloaded before the asynchronous load starts,
            // so the file is empty until Loaded fires.
            nvFile.ClearNvItems();

            nvFile.ReloadDataEngine();

            LoadNVFileItems(nvFile);
        }

        public void AddNvItem(NVFile nvFile, object nvItem)
        {
            // The engine returns a pair of kind tag and created object, or null when nothing was
            // added. A null result leaves the file untouched.
            Tuple<string, object> tuple = nvFile.DataEngine.AddNvItem(nvItem);

            if (tuple != null)
            {
                // Tags are compared exactly and case-sensitively; a tag matching none of the five
                // kinds still marks the file modified but adds nothing to any collection.
                if (tuple.Item1 == "LegacyNV")
                {
                    nvFile.AddLegacyNvItem(tuple.Item2 as NVItemBase);
                }

                if (tuple.Item1 == "VariantNV")
                {
                    nvFile.AddVariantNvItem(tuple.Item2 as NVItemBase);
                }

                if (tuple.Item1 == "VariantDataType")
                {
                    // Variant data types are stored as NVVariantGroup; the cast yields null for
                    // any other object type.
                    nvFile.AddVariantType(tuple.Item2 as NVVariantGroup);
                }

                if (tuple.Item1 == "TreeNV")
                {
                    nvFile.AddTreeNvItem(tuple.Item2 as NVItemBase);
                }

                if (tuple.Item1 == "EfsFileNV")
                {
                    nvFile.AddEfsNvItem(tuple.Item2 as NVItemBase);
                }

                nvFile.MarkFileModified();
            }
        }

        public bool RemoveNvItem(NVFileItem nvFileItem)
        {
            NVFile nvFile = nvFileItem.NVFile;

            bool result = false;

            // Each branch removes the item from the engine first and drops it from the NVFile's
            // matching collection only when that removal succeeded.
            if (nvFileItem is LegacyNvItem)
            {
                LegacyNvItem item = nvFileItem as LegacyNvItem;
                result = nvFile.DataEngine.RemoveNvItem(item.NvItem);
                if (result)
                {
                    nvFile.RemoveLegacyNvItem(item);
                }
            }
            else if (nvFileItem is VariantNvItem)
            {
                VariantNvItem item = nvFileItem as VariantNvItem;
                result = nvFile.DataEngine.RemoveNvItem(item.NvItem);
                if (result)
                {
                    nvFile.RemoveVariantNvItem(item);
                }
            }
            else if (nvFileItem is VariantTypeNvItem)
            {

            }
            else if (nvFileItem is TreeNvItem)
            {
                TreeNvItem item = nvFileItem as TreeNvItem;
                result = nvFile.DataEngine.RemoveNvItem(item.NvItem);
                if (result)
                {
                    nvFile.RemoveTreeNvItem(item);
                }
            }
            else if (nvFileItem is EFSNvItem)
            {
                EFSNvItem item = nvFileItem as EFSNvItem;
                result = nvFile.DataEngine.RemoveNvItem(item.NvItem);
                if (result)
                {
                    nvFile.RemoveEfsNvItem(item);
                }
            }

            if (result)
            {
                nvFile.MarkFileModified();
            }

            return result;
        }

        public ICollection<object> GetNvItemsToAdd(NVFile nvFile)
        {
            // The fetched items reach subscribers through Loaded's LoadedItems. LoadNVFileItems
            // passes null there instead, and that is how the two completions are told apart.
            ICollection<object> result = new ObservableCollection<object>();

            Task.Run(() =>
                {
                    try
                    {
                        lock (_lockObj)
                        {
                            ProgressBarManager.Instance.StartProgress();
                            result = nvFile.DataEngine.GetNvItemsToAdd();
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (Loaded != null)
                        {
                            Loaded(this, new NVLoadedEventArgs(result));
                        }

                        ProgressBarManager.Instance.EndProgress();
                    }
                });

            return result;
        }

        public void CreateNewNvFile(string filePath)
        {
            // SaveAs writes the engine's current content to filePath, which becomes the new file.
            INVEngine engine = RFConfigFactory.RFConfigController.GetEngineInstance<INVEngine>();

            try
            {
                engine.SaveAs(filePath);
                PlatformConfigurationLogger.Instance.LogMessage(string.Format("New NV File created: {0}", filePath));
            }
            catch (Exception )
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(string.Format("Could not create new NV File"));
            }
        }
    }

    /// <summary>
    /// Event data for Loaded: a null collection for a full load, or the fetched addable items.
    /// </summary>
    public class NVLoadedEventArgs : EventArgs
    {
        public NVLoadedEventArgs(ICollection<object> loadedItems)
        {
            this.LoadedItems = loadedItems;
        }

        public ICollection<object> LoadedItems
        {
            get;
            set;
        }
    }
}
