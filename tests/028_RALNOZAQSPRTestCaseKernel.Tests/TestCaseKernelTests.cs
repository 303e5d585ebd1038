using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QSPRTestCaseKernel;
using Xunit;

namespace QSPRTestCaseKernel.Tests
{
    /// <summary>
    /// The test-case kernel loading test containers through the kernels this machine has: .NET and
    /// script; the COM kernels (Hive, CTS) have no server here and are skipped.
    /// </summary>
    public class TestCaseKernelTests
    {
        // Only the first kernel made in a process probes the engines.
        private static readonly TestCaseKernel Kernel = new TestCaseKernel();
        private static readonly string SampleDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "149_SampleDotNet.dll");

        private static TestCaseKernel.TestContainer Container(TestCaseKernel.ContainerType type, string assembly)
        {
            TestCaseKernel.TestContainer container = new TestCaseKernel.TestContainer();
            container.Type = type;
            container.AssemblyName = assembly;
            return container;
        }

        [Fact]
        public void LoadsTheTestsOfEveryContainer()
        {
            string listOfTests = "";
            bool hideTests = false;
            List<TestCaseKernel.TestContainer> containers = new List<TestCaseKernel.TestContainer>
            {
                Container(TestCaseKernel.ContainerType.DotNet, SampleDll),
                Container(TestCaseKernel.ContainerType.Script, "/opt/scripts/calibrate.sh"),
                Container(TestCaseKernel.ContainerType.Hive, "suite.dll"),
                Container(TestCaseKernel.ContainerType.CTS, "boards.dll"),
            };

            Assert.True(Kernel.LoadTests(containers, ref listOfTests, ref hideTests));

            string[] tests = listOfTests.Split(',');
            Assert.Contains("SampleDotNet.Sample.TestA", tests);
            Assert.Contains("calibrate.sh", tests);
            Assert.DoesNotContain("suite.dll", tests);
            Assert.Single(tests, "calibrate.sh");   // skipped engines add nothing
        }

        [Fact]
        public void ALaterKernelLoadsThroughTheEnginesTheFirstFound()
        {
            string listOfTests = "";
            bool hideTests = false;
            new TestCaseKernel();
            TestCaseKernel later = new TestCaseKernel();

            Assert.True(later.LoadTests(new List<TestCaseKernel.TestContainer> { Container(TestCaseKernel.ContainerType.DotNet, SampleDll) }, ref listOfTests, ref hideTests));
            Assert.Contains("SampleDotNet.Sample.TestA", listOfTests.Split(','));
        }

        [Theory]
        [InlineData(TestCaseKernel.ContainerType.LabVIEW)]  // no LabVIEW case in the test-case kernel
        [InlineData(TestCaseKernel.ContainerType.None)]
        public void ContainersItCannotLoadFail(TestCaseKernel.ContainerType type)
        {
            string listOfTests = "Existing";
            bool hideTests = false;

            Assert.False(Kernel.LoadTests(new List<TestCaseKernel.TestContainer> { Container(type, "x") }, ref listOfTests, ref hideTests));
            Assert.Equal("Existing", listOfTests);
        }
    }
}
