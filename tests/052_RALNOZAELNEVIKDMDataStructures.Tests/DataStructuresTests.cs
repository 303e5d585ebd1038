using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
using Xunit;

namespace DataStructures.Tests
{
    public class DataStructuresTests
    {
        [Theory]
        [InlineData(5, 1, 4, true)]
        [InlineData(0.5, 1, double.NaN, true)]
        [InlineData(3, double.NaN, 4, false)]
        [InlineData(double.NaN, 1, 4, false)]
        [InlineData(9, double.NaN, double.NaN, false)]
        public void ResultFailsOutsideItsLimits(double value, double min, double max, bool failed)
        {
            var param = new OutputParamInfo { Val = value, MinLimit = min, MaxLimit = max };

            param.SaveParamFailedState();

            Assert.Equal(failed, param.HasParamFailed());
        }

        [Fact]
        public void AnAxisChangedWithNoViewBoundMarksItselfAndItsParentChanged()
        {
            var graph = new OuputGraphDisplayProperties();
            var axis = new Axis { Parent = graph };

            axis.min = "-10";

            Assert.True(axis.HasObjectChanged);
            Assert.True(graph.HasObjectChanged);
        }

        [Fact]
        public void FormatDescriptorNamesTheTestsAndParametersOfCheckedSheetsOnly()
        {
            string path = Path.Combine(Path.GetTempPath(), "fd_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path,
                "<FormatDescriptor>" +
                "<OutputGroupSet name='On'><OutputGroupDescriptor_Sc name='S'><Series testID='Tx'><IndVar id='Channel'/><DepVar id='Power'/></Series></OutputGroupDescriptor_Sc>" +
                "<OutputGroupDescriptor_Hist name='H'><Result testID='Rx' resID='Sens'><Discriminator id='Band'/></Result></OutputGroupDescriptor_Hist></OutputGroupSet>" +
                "<OutputGroupSet name='Off' IsChecked='false'><OutputGroupDescriptor_Hist name='H2'><Result testID='Cal' resID='Gain'/></OutputGroupDescriptor_Hist></OutputGroupSet>" +
                "</FormatDescriptor>");
            try
            {
                FormatDescriptor fd = FormatDescriptor.ReadFormatDescriptor(path);
                List<string> testNames, paramNames;
                fd.GetTestAndParamNames(out testNames, out paramNames);

                Assert.Equal(2, fd.OutputGroupSet.Count);
                Assert.IsType<ScatterOutputGroupDescriptor>(fd.OutputGroupSet[0].GroupSetDescCollection[0]);
                Assert.Equal(new[] { "Rx", "Tx" }, testNames);
                Assert.Equal(new[] { "Sens", "Power", "Channel", "Band" }, paramNames);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ResultFailsWhenAnyCustomLimitIndexIsViolated()
        {
            // Index 1 allows at most 4, index 2 at most 10: a value of 5 breaks the first
            var limits = new Limits
            {
                HighLimit = new System.Collections.ObjectModel.ObservableCollection<Limit>
                {
                    new Limit { Index = "1", Val = "4" },
                    new Limit { Index = "2", Val = "10" }
                }
            };
            var param = new OutputParamInfo { Val = 5, CustomLimits = limits };

            param.SaveParamFailedState(new List<LimitGroupType> { new LimitGroupType { Index = "1" } });

            Assert.True(param.HasParamFailed());
        }

        private static FileSystemItemsGroupingCollection Groups(params string[] names)
        {
            var groups = new FileSystemItemsGroupingCollection();
            foreach (string name in names)
                groups.FileSystemItemsGroupList.Add(new FileSystemItemsGroup { GroupName = name });
            return groups;
        }

        [Fact]
        public void FileGroupingOfACondensedSummaryKeepsTheAllTestsResults()
        {
            FormatDescriptor fd = FormatDescriptor.ReadFormatDescriptorFromString(
                "<FormatDescriptor><OutputGroupSet name='S'><CondensedSummaryDescriptor name='C'>" +
                "<Result testID='ALL_TEST' resID='Time'/><Result testID='Tx' resID='Power' base='1'/>" +
                "</CondensedSummaryDescriptor></OutputGroupSet></FormatDescriptor>");

            fd.ApplyFileGrouping(Groups("A", "B"));

            var summary = (CondensedSummary)fd.OutputGroupSet[0].GroupSetDescCollection[0];
            Assert.Equal(new[] { "ALL_TEST", "Tx_A", "Tx_B" }, summary.Result.Select(res => res.testID));
            // The grouped copies keep the stored "base" attribute
            Assert.Equal(new[] { "1", "1" }, summary.Result.Skip(1).Select(res => res.BaseIndicator));
        }

        [Fact]
        public void FileGroupingOfALimitFileCopiesAResultWithoutLimits()
        {
            string path = Path.Combine(Path.GetTempPath(), "ld_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path,
                "<LimitDefinition><OutputGroupLimitDescriptor><Result testID='Tx' resID='Power'/>" +
                "<Result testID='Rx' resID='Sens'><Limits><High index='1' value='-90'/></Limits></Result></OutputGroupLimitDescriptor></LimitDefinition>");
            try
            {
                LimitDefinition limits = LimitDefinition.ReadLimitDescriptor(path);

                limits.ApplyFileGrouping(Groups("A", "B"));

                var results = limits.OutputGroupLimitDescriptorSet[0].Result;
                Assert.Equal(new[] { "Tx_A", "Tx_B", "Rx_A", "Rx_B" }, results.Select(res => res.testID));
                Assert.Equal("-90", results[3].Limits.HighLimit.Single().Val);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
