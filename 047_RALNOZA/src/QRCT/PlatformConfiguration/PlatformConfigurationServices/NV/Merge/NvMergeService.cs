/*
 * Merges two NV sources into an output through a new NVEngine, then refreshes the matching open
 * NVFile so it shows the merged content. It also lists saved open files and reports whether any
 * open file has unsaved changes.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using System.Linq;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Merge
{
    public class NvMergeService
    {
        readonly NVFileService _nvFileService;
        readonly FindFilesService<NVFile> _findNvFilesService;

        public NvMergeService(NVFileService nvFileService, FindFilesService<NVFile> findNvFilesService)
        {
            _nvFileService = nvFileService;

            _findNvFilesService = findNvFilesService;
        }

        public IEnumerable<string> GetSavedOpenNvFiles()
        {
            var _obsCollection = new List<NVFile>(_findNvFilesService.GetAll());
            return _obsCollection.FindAll(_nvFile => !_nvFile.IsFileModified).Select(_nvFile => _nvFile.FilePath);
        }

        public void Merge(string source1, string source2, string output, NVEngineMergeAction mergeType)
        {
            NVEngine nvEngine = new NVEngine(String.Empty, false, false, false);
            nvEngine.Merge(source1, source2, output, mergeType);

            // The open file is looked up only after the merge has written the output.
            var _obsCollection = new List<NVFile>(_findNvFilesService.GetAll());
            // Matching uses exact string equality with each file's resolved FilePath, so a
            // different letter case or separator style finds no match and nothing is refreshed.
            var nvFile = _obsCollection.Find(_nvFile => _nvFile.FilePath == output);

            if(nvFile != null)
            {
                _nvFileService.Refresh(nvFile);
            }
        }

        public void Merge2(string source1, string source2, string output, NVEngineMergeAction mergeType, bool isNdrEnabled)
        {
            NVEngine nvEngine = new NVEngine(String.Empty, false, false, false);
            // Same flow as Merge, with isNdrEnabled passed on to the engine's Merge2.
            nvEngine.Merge2(source1, source2, output, mergeType, isNdrEnabled);

            var _obsCollection = new List<NVFile>(_findNvFilesService.GetAll());
            var nvFile = _obsCollection.Find(_nvFile => _nvFile.FilePath == output);

            if (nvFile != null)
            {
                _nvFileService.Refresh(nvFile);
            }
        }

        public bool IsAnyOpendNvFileUnsaved()
        {
            var _obsCollection = new List<NVFile>(_findNvFilesService.GetAll());
            // Returns false when no files are open.
            return _obsCollection.Any(_nvFile => _nvFile.IsFileModified);
        }
    }
}
