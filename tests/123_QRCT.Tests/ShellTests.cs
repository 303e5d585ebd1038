using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.UI.Controls;
using RALNOZA.QRCT.UI.Windows;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The WPF shell's start (App -> MainWindow), below the views: Mono runs no WPF, so the module
    /// folder the start loads is read as metadata, and the settings' log filter runs on its own.
    /// </summary>
    public class ShellTests
    {
        static ShellTests()
        {
            string appData = Path.Combine(Path.GetTempPath(), "qrct-shell-tests");
            Directory.CreateDirectory(appData);
            Environment.SetEnvironmentVariable("LOCALAPPDATA", appData);
        }

        /// <summary>
        /// ModuleController (124) loads every DLL of "Modules" beside QRCT.exe and creates each type
        /// that implements IModule: each built technology module is there with its module class.
        /// </summary>
        [Fact]
        public void StartFindsEveryTechnologyModuleInTheModulesFolder()
        {
            string exeFolder = Path.GetDirectoryName(typeof(QMSLLogFilterViewModel).Assembly.Location);
            string modules = Path.GetFullPath(Path.Combine(exeFolder, "../../../../../123_QRCT/bin/Debug/net48/Modules"));

            var found = Directory.GetFiles(modules, "*.dll").ToDictionary(Path.GetFileNameWithoutExtension, ModuleClasses);

            Assert.Equal(new[] { "ModuleANT", "ModuleBluetooth", "ModuleCellular", "ModuleFM", "ModuleFPrint", "ModuleGNSS", "ModuleMMI", "ModuleTuner", "ModuleWLAN", "ModuleWiGig", "ModuleZigBee15p4" },
                         found.Keys.OrderBy(name => name, StringComparer.Ordinal));
            Assert.All(found, module => Assert.Single(module.Value));
            Assert.Equal("WLAN", found["ModuleWLAN"].Single());
        }

        private static List<string> ModuleClasses(string dll)
        {
            using (var pe = new PEReader(File.OpenRead(dll)))
            {
                MetadataReader md = pe.GetMetadataReader();
                return md.TypeDefinitions.Select(md.GetTypeDefinition)
                         .Where(type => type.GetInterfaceImplementations().Any(impl => InterfaceName(md, md.GetInterfaceImplementation(impl).Interface) == "RALNOZA.QRCT.ModuleLib.Interfaces.IModule"))
                         .Select(type => md.GetString(type.Name)).ToList();
            }
        }

        private static string InterfaceName(MetadataReader md, EntityHandle handle)
        {
            if (handle.Kind != HandleKind.TypeReference)
                return null;
            TypeReference reference = md.GetTypeReference((TypeReferenceHandle)handle);
            return md.GetString(reference.Namespace) + "." + md.GetString(reference.Name);
        }

        /// <summary>
        /// The settings window's QMSL log filter: the saved list turns the matching filters on, the
        /// chosen filters are saved by their code names, and reset brings the defaults back.
        /// </summary>
        [Fact]
        public void LogFilterFollowsTheSavedListAndSavesTheChoice()
        {
            SettingsWindowVM settings = SettingsWindowVM.SettingsWindowVMInstance;
            QMSLLogFilterViewModel filter = QMSLLogFilterViewModel.QMSLLogFilterInstance;
            string defaults = "LOG_IO;LOG_FN;LOG_RET;LOG_ERR;LOG_ASYNC;LOG_C_HIGH_LEVEL_START;LOG_C_HIGH_LEVEL_STOP";

            settings.ResetToDefault.Execute(null);
            Assert.Equal(defaults.Split(';').OrderBy(name => name), Selected(filter));

            settings.ClearAllFilter.Execute(null);
            filter.QMSLLogFilter.Single(option => option.FilterName == "LOG__IO__AHDLC").IsFilterSelected = true;
            filter.SaveQMSLFilters();
            Assert.Equal("LOG_IO_AHDLC", ConfigFactory.ConfigManager.Config.AppSettings.QmslLogFilter);

            settings.SelectAllFilter.Execute(null);
            filter.SaveQMSLFilters();
            Assert.Equal(15, ConfigFactory.ConfigManager.Config.AppSettings.QmslLogFilter.Split(';').Length);
        }

        private static IEnumerable<string> Selected(QMSLLogFilterViewModel filter)
        {
            return filter.QMSLLogFilter.Where(option => option.IsFilterSelected).Select(option => option.FilterName.Replace("__", "_")).OrderBy(name => name);
        }
    }
}
