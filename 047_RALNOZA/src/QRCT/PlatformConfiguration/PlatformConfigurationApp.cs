using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.API;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationData;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Utils;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;

namespace RALNOZA.QRCT.PlatformConfiguration
{
    /// <summary>
    /// The platform configuration plug-in: the module library (PlatformConfigurationFactory) loads
    /// this assembly by name and creates the first type implementing IPlatformConfigurationApp.
    /// The services are built once per process, on first use.
    /// </summary>
    public class PlatformConfigurationApp : IPlatformConfigurationApp, IPlatfromConfigurationAPI
    {
        private static readonly Lazy<PlatformConfigurationAggregate> aggregate = new Lazy<PlatformConfigurationAggregate>(
            () => new PlatformConfigurationAggregate(new List<FileBase>(new DataLayer(new Factory()).GetRecentFiles())));

        private static readonly Lazy<PlatformConfigurationService> service = new Lazy<PlatformConfigurationService>(
            () => new PlatformConfigurationService(new PlatformFactory(), AggregateInstance, new DataLayer(new Factory()),
                RFConfigFactory.RFConfigController, new NVFileService(), MessageBusFactory.MessageBus, LoggerInstance));

        private static readonly Lazy<VersionControlClientService> versionControlClientService = new Lazy<VersionControlClientService>(
            () => new VersionControlClientService(PluginDetector.GetVersionControlClient(), LoggerInstance, MessageBusFactory.MessageBus));

        private static readonly Lazy<ValidationEngineService> validationEngineService = new Lazy<ValidationEngineService>(
            () => new ValidationEngineService(PluginDetector.GetValidationEngine(), LoggerInstance, MessageBusFactory.MessageBus));

        private UserControl platformConfigurationControl;

        public static PlatformConfigurationLogger LoggerInstance
        {
            get { return PlatformConfigurationLogger.Instance; }
        }

        public static PlatformConfigurationAggregate AggregateInstance
        {
            get { return aggregate.Value; }
        }

        public static PlatformConfigurationService ServiceInstance
        {
            get { return service.Value; }
        }

        public static VersionControlClientService VersionClientControlService
        {
            get { return versionControlClientService.Value; }
        }

        public static ValidationEngineService ValidationEngineService
        {
            get { return validationEngineService.Value; }
        }

        public IPlatformConfigurationLogger GetPlatformConfigurationLogger
        {
            get { return LoggerInstance; }
        }

        public UserControl PlatformConfigurationControl
        {
            get
            {
                if (platformConfigurationControl == null)
                    platformConfigurationControl = new PlatformConfigurationControlView { DataContext = new PlatformConfigurationControlVM() };
                return platformConfigurationControl;
            }
        }

        public IPlatfromConfigurationAPI GetPlatformConfigurationAPI
        {
            get { return this; }
        }

        /// <summary>
        /// The files of the platform now open, the platform file first.
        /// </summary>
        public IEnumerable<PFC_FileEntry> GetOpenFiles()
        {
            var files = new List<PFC_FileEntry>();
            Collect(AggregateInstance.CurrentPlatform?.Tree?.Root, files);
            return files;
        }

        private static void Collect(Node node, List<PFC_FileEntry> files)
        {
            if (node == null)
                return;
            var file = node as FileBase;
            if (file != null && !string.IsNullOrEmpty(file.FilePath))
                files.Add(new PFC_FileEntry { FileName = Path.GetFileName(file.FilePath), FileType = file.GetType().Name, FilePath = file.FilePath });
            foreach (Node child in node.Children)
                Collect(child, files);
        }
    }
}
