/*
 * Offers NV file comparison. It lists open files that have no unsaved changes, runs a diff through
 * the NV engine of the held NVFile, and reports whether any open file is modified. Engine progress
 * events are passed on through OnNvEngineEvents. Status, error, warning and file-status events go
 * to the platform configuration log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Diff
{
    public class NvDiffService
    {
        readonly NVFileService _nvFileService;
        readonly FindFilesService<NVFile> _findNvFilesService;
        public NVFile _nvFile;

        public event NVEngineEventHandler OnNvEngineEvents;

        public NvDiffService(NVFileService nvFileService, FindFilesService<NVFile> findNvFilesService, NVFile nvFile)
        {
            _nvFileService = nvFileService;

            _findNvFilesService = findNvFilesService;
            _nvFile = nvFile;
        }

        public IEnumerable<string> GetSavedOpenNvFiles()
        {
            // Copies the open-file set into a list, then returns the resolved paths of files whose
            // IsFileModified is false. The projection is evaluated lazily over that copy.
            var _obsCollection = new List<NVFile>(_findNvFilesService.GetAll());
            return _obsCollection.FindAll(_nvFile => !_nvFile.IsFileModified).Select(_nvFile => _nvFile.FilePath);
        }

        public string Diff(string source2, string source1)
        {
            INVEngine engine = _nvFile.DataEngine.GetNvEngine();
            // The handler is attached before the diff runs so that events raised during it are
            // routed.
            engine.NVEngineEvent += NvEngine_NVEngineEvent;
            string diff_html = string.Empty;
            try
            {
                engine.DiffToHtml(source2, out diff_html);
                return diff_html;
            }
            catch (Exception)
            {
                // Any exception yields an empty string, the same result as empty diff output, so
                // callers cannot tell the two apart.
                return string.Empty;
            }
        }

        private void NvEngine_NVEngineEvent(object sender, NVDataEngineEventArgs e)
        {
            // Event types not listed below are ignored. A log line has the form "Error, source,
            // message".
            switch (e.EventType)
            {
                case NVDataEngineEventArgs.NVDataEngineLogEventType.Progress:
                    if (OnNvEngineEvents != null)
                        OnNvEngineEvents(this, e);
                    break;

                case NVDataEngineEventArgs.NVDataEngineLogEventType.Status:
                case NVDataEngineEventArgs.NVDataEngineLogEventType.Error:
                case NVDataEngineEventArgs.NVDataEngineLogEventType.Warning:
                case NVDataEngineEventArgs.NVDataEngineLogEventType.StatusToFile:
                    PlatformConfigurationLogger.Instance.LogMessage(string.Format("{0}, {1}, {2}",e.EventType.ToString(), e.LogArgs.Source, e.LogArgs.Message));
                    break;
            }
        }

        public bool IsAnyOpendNvFileUnsaved()
        {
            var _obsCollection = new List<NVFile>(_findNvFilesService.GetAll());
            // Returns false for an empty set, and true as soon as one file is modified.
            if(!_obsCollection.Any(_nvFile => _nvFile.IsFileModified))
            {
                return false;
            }
            return true;
        }        
    }
}
