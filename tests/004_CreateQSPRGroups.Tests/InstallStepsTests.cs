using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Tests.Shared;
using Xunit;

namespace CreateQSPRGroups.Tests
{
    /// <summary>
    /// The install steps on a machine with and without the .NET 4 Client Profile key. Under Mono
    /// the registry is Mono's own file store, so the key is set up here as Windows would have it;
    /// the groups steps then reach the WinNT directory provider, which Mono lacks, and their
    /// failures are logged, as on a Windows machine that refuses them.
    /// </summary>
    public class InstallStepsTests
    {
        private const string ClientKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client";
        private readonly Type program = ProgramEntry.ProgramType("004_CreateQSPRGroups", "CreateQSPRGroups.Program");

        // Mono's registry is a folder of files that other test assemblies write at the same time,
        // and a read during such a write finds no key; this assembly, and the programs it starts,
        // keep their own folder.
        static InstallStepsTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "registry-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void InstallRunsThroughAllStepsWhenTheFrameworkIsThere()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ClientKey))
            {
                key.SetValue("Version", "4.8.04084");
            }

            var run = ProgramEntry.Run(program, null);

            Assert.Equal(0, run.ExitCode);
        }

        [Fact]
        public void InstallStopsWithoutTheClientProfile()
        {
            string emptyRegistry = Path.Combine(Path.GetTempPath(), "registry-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(emptyRegistry);
            var environment = new Dictionary<string, string> { { "MONO_REGISTRY_PATH", emptyRegistry } };

            var run = ProgramEntry.StartWith(environment, program.Assembly.Location, emptyRegistry, null);

            Assert.NotEqual(0, run.ExitCode);
            Assert.Contains(".NET Framework 4.0 Client Profile is REQUIRED", run.Output);
        }
    }
}
