using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace CustomInstaller.Tests
{
    /// <summary>
    /// The custom actions as the installer host runs them, with the command line the setup
    /// passes, on an install folder made here. Mono's
    /// registry store stands for the machine's registry.
    /// </summary>
    public class CustomInstallTests : IDisposable
    {
        private readonly string dst = Path.Combine(Path.GetTempPath(), "install-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        // Mono's registry is a folder of files that other test assemblies write at the same time,
        // and a read during such a write finds no key; this assembly, and the programs it starts,
        // keep their own folder.
        static CustomInstallTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "registry-" + Guid.NewGuid().ToString("N")));
        }

        public CustomInstallTests()
        {
            Directory.CreateDirectory(dst + "Databases");
            Directory.CreateDirectory(dst + "bin");
            Directory.CreateDirectory(dst + "temp");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client"))
            {
                key.SetValue("Version", "4.8.04084");
            }
        }

        public void Dispose()
        {
            Directory.Delete(dst, true);
        }

        /// <summary>
        /// What the installer host does with the assembly's [RunInstaller] class: gives it the
        /// setup's command line as its context and calls Install (Mono's installutil and
        /// TransactedInstaller do neither, so the test is the host). The switches are given
        /// without their "/": .NET's InstallContext strips it, Mono's keeps it in the key.
        /// </summary>
        private void Install(params string[] commandLine)
        {
            var installer = new CustomInstall { Context = new InstallContext(null, commandLine) };
            installer.Install(new Hashtable());
        }

        [Fact]
        public void InstallConfiguresTheStationFolder()
        {
            File.WriteAllText(dst + "Databases/CalDB_NET.xml", "old cal");
            File.WriteAllText(dst + "Databases/CalDB_NET.xml.latest", "new cal");
            File.WriteAllText(dst + "stale.xtt", "x");
            File.WriteAllText(dst + "temp/ELBERIA4020_XTTs_ToBeDeleted.txt", "stale.xtt\n");

            Install("dst=" + dst, "cw=5", "cwgpib=7", "USERSELECTION=1");

            string[] equipment = File.ReadAllLines(dst + "Databases/equipconfig.xml");
            Assert.Equal("<EquipmentSet>", equipment[0]);
            Assert.Equal(@"<Equipment identifier=""Signal_Generator1"" name=""Agilent PSG"" type=""ASG"" pad=""7""/>", equipment[1]);
            Assert.Equal("</EquipmentSet>", equipment[equipment.Length - 1]);
            Assert.Equal("old cal", File.ReadAllText(dst + "Databases/CalDB_NET.xml.old"));
            Assert.Equal("new cal", File.ReadAllText(dst + "Databases/CalDB_NET.xml"));
            Assert.False(File.Exists(dst + "stale.xtt"));
            string path = new RegistryEditor().Read("Path");
            Assert.StartsWith(Path.Combine(dst, "bin") + ";", path);
        }

        [Fact]
        public void UninstallDeletesTheListedFilesFromTheInstallFolder()
        {
            File.WriteAllText(dst + "old.dll", "x");
            File.WriteAllText(dst + "Databases/ELBERIA_FileList.txt", "old.dll\n");
            var installer = new CustomInstall { Context = new InstallContext(null, new[] { "dst=" + dst }) };
            var state = new Hashtable();
            installer.Install(state);

            installer.Uninstall(state);

            Assert.False(File.Exists(dst + "old.dll"));
        }

        [Fact]
        public void AbsentCWGeneratorWritesNoLiveLine()
        {
            Install("dst=" + dst, "cw=0");

            Assert.Equal("", File.ReadAllLines(dst + "Databases/equipconfig.xml")[1]);
        }
    }
}
