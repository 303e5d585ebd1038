using System.Collections.Generic;
using System.IO;
using System.Linq;
using QSEQCtrl.Utils;
using QSEQ_TestRecord_Schema;
using Xunit;

namespace QSEQCtrl.Tests
{
    public class QSEQCtrlTests
    {
        private const string RecordXml =
            "<QSEQTestRecord>" +
            "<TestPlans><TestPlan ID=\"TP1\"><Tech name=\"LTE\" enabled=\"true\" dlCarriers=\"2\" defaultSequenceStart=\"Start\">" +
            "<AbstractConfig><MeasureAbstract><UlPowerLevel values=\"23 10.5\"/><Modulation values=\"QPSK\"/><MeasureEvm values=\"true false\"/></MeasureAbstract></AbstractConfig>" +
            "<Sequence testMode=\"SIGNALING\" enabled=\"true\"><Band number=\"1 3\" dlBWClass=\"A\" enabled=\"true\"><SectionGroupID enabled=\"true\">SG1</SectionGroupID></Band></Sequence>" +
            "</Tech></TestPlan></TestPlans>" +
            "<SectionGroups><SectionGroup ID=\"SG1\"><Sections><Section><SegmentGroupID enabled=\"true\">SEG1</SegmentGroupID></Section></Sections></SectionGroup></SectionGroups>" +
            "<SegmentGroups><SegmentGroup ID=\"SEG1\"><Segments><Segment name=\"Tx\" enabled=\"true\"><Algorithms><Algorithm name=\"Power\" enabled=\"true\">" +
            "<Attributes><Attribute name=\"Level\" enabled=\"true\">-10</Attribute></Attributes></Algorithm></Algorithms></Segment></Segments></SegmentGroup></SegmentGroups>" +
            "</QSEQTestRecord>";

        private static QSEQTestRecord Load()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, RecordXml);
            try { return SerializerUtils.Deserialize(file); }
            finally { File.Delete(file); }
        }

        [Fact]
        public void TestRecordIsLoadedAndSavedThroughItsFile()
        {
            QSEQTestRecord record = Load();
            QSEQTestRecordTestPlanTech tech = record.TestPlans[0].Tech[0];
            Assert.Equal(TechName.LTE, tech.name);
            Assert.Equal(new decimal[] { 1, 3 }, tech.Sequence[0].Band[0].number);
            Assert.Equal("SEG1", record.SectionGroups[0].Sections[0].SegmentGroupID[0].Value);
            Assert.Equal("-10", record.SegmentGroups[0].Segments[0].Algorithms[0].Attributes[0].Value);

            tech.defaultSequenceStop = "Stop";
            string file = Path.GetTempFileName();
            bool called = false;
            try
            {
                SerializerUtils.Serialize(file, record, () => called = true);
                Assert.True(called);
                Assert.Equal("Stop", SerializerUtils.Deserialize(file).TestPlans[0].Tech[0].defaultSequenceStop);
            }
            finally { File.Delete(file); }
        }

        [Theory]
        [InlineData("lte", 1)]
        [InlineData("Start", 1)]
        [InlineData("2", 1)]          // dlCarriers is given in the file
        [InlineData("23", 1)]         // found inside the tech's measure abstract
        [InlineData("0", 0)]          // ulCarriers is not given, so its 0 does not count
        public void SearchTechMatchesAttributesAndAbstractValues(string value, int found)
        {
            Assert.Equal(found, SearchUtils.SearchTech(Load(), value).Count);
        }

        [Fact]
        public void SearchAttributesFindsAttributesByNameOrValue()
        {
            QSEQTestRecord record = Load();
            Assert.Single(SearchUtils.SearchAttribute(record, "level"));
            Assert.Single(SearchUtils.SearchAttribute(record, "-10"));
            Assert.Empty(SearchUtils.SearchAttribute(record, "Power"));
        }

        [Fact]
        public void MeasureAbstractRowsConvertBackToTheSameLists()
        {
            AbstractConfigMeasureAbstract measure = Load().TestPlans[0].Tech[0].AbstractConfig.MeasureAbstract[0];
            var rows = MeasureAbstractConfigUtils.ProcessMeasureAttributes(measure);

            Assert.Equal(2, rows.Count);
            Assert.Equal("QPSK", rows[0].Modulation);
            Assert.Null(rows[1].Modulation);          // the shorter list leaves the later row empty

            rows[1].UlPowerLevel = 11;
            var back = new AbstractConfigMeasureAbstract();
            MeasureAbstractConfigUtils.ConvertMeasureAbstractList(back, rows);
            Assert.Equal(new decimal[] { 23, 11 }, back.UlPowerLevel.values);
            Assert.Equal(new[] { Mod.QPSK }, back.Modulation.values);
            Assert.Equal(new[] { true, false }, back.MeasureEvm.values);
            Assert.Null(back.Pcl);                    // a column with no values stays absent
        }

        [Fact]
        public void PcdeEditsAndShownEnumColumnsConvertBackToTheMeasureAbstract()
        {
            var measure = new AbstractConfigMeasureAbstract
            {
                UlPowerLevel = new AbstractConfigMeasureAbstractUlPowerLevel { values = new decimal[] { 23 } },
                MeasurePcde = new AbstractConfigMeasureAbstractMeasurePcde { values = new[] { true } }
            };
            var rows = MeasureAbstractConfigUtils.ProcessMeasureAttributes(measure);
            rows[0].MeasurePcde = false;
            var columns = MeasureAbstractConfigUtils.ProcessColumnsVisibility(measure, rows);
            columns["OfdmType"] = true;           // the user shows the OFDM column
            MeasureAbstractConfigUtils.ValidateMeasureData(columns, measure, new QSEQTestRecordTestPlanTech { name = TechName.GENERIC }, rows);

            var back = new AbstractConfigMeasureAbstract();
            MeasureAbstractConfigUtils.ConvertMeasureAbstractList(back, rows);
            Assert.Equal(new[] { false }, back.MeasurePcde.values);
            Assert.Equal(new[] { OFDM.CYCLIC_PREFIX }, back.OfdmType.values);
        }

        [Fact]
        public void RepeatingAnEmptyNumberCellClearsTheColumn()
        {
            var rows = MeasureAbstractConfigUtils.ProcessMeasureAttributes(Load().TestPlans[0].Tech[0].AbstractConfig.MeasureAbstract[0]);
            rows[1].UlPowerLevel = null;
            MeasureAbstractConfigUtils.RepeatValue("UlPowerLevel", rows, rows[1]);
            Assert.All(rows, row => Assert.Null(row.UlPowerLevel));
        }

        [Fact]
        public void HandoverListsAreBuiltWithoutATechAndPaddedWithoutCarrierBandwidths()
        {
            AbstractConfig plain = new AbstractConfig();
            HandoverAbstractConfigUtils.AddHandover(plain, null);
            Assert.Equal(new[] { "" }, plain.HandoverAbstract.DlChannel.values);
            Assert.Null(plain.HandoverAbstract.ChBandwidth);

            // Per-carrier channels with no per-carrier bandwidths.
            var carriers = new AbstractConfigHandoverAbstract
            {
                CarrierDlChannels = new[] { new AbstractConfigHandoverAbstractDlChannel1 { values = new[] { "1" } }, new AbstractConfigHandoverAbstractDlChannel1 { values = new[] { "1", "2" } } }
            };
            HandoverAbstractConfigUtils.PopulateHandoverLists(carriers);
            Assert.Equal(new[] { "1", "1" }, carriers.CarrierDlChannels[0].values);
            Assert.Null(carriers.CarrierChBandwidths);
        }

        [Fact]
        public void SearchSkipsCarrierEntriesWithoutValues()
        {
            AbstractConfig config = new AbstractConfig
            {
                HandoverAbstract = new AbstractConfigHandoverAbstract
                {
                    CarrierDlChannels = new[] { new AbstractConfigHandoverAbstractDlChannel1(), new AbstractConfigHandoverAbstractDlChannel1 { values = new[] { "300" } } },
                    CarrierChBandwidths = new[] { new AbstractConfigHandoverAbstractChBandwidth1() }
                }
            };
            Assert.True(SearchUtils.SearchAbstractConfig(config, "300"));
            Assert.False(SearchUtils.SearchAbstractConfig(config, "5MHz"));
        }

        [Fact]
        public void CopiedAbstractConfigIsIndependentOfItsSource()
        {
            AbstractConfig source = Load().TestPlans[0].Tech[0].AbstractConfig;
            AbstractConfig copy = CopyUtils.CopyAbstractConfig(source, null);
            copy.MeasureAbstract[0].UlPowerLevel.values[0] = 0;
            Assert.Equal(23, source.MeasureAbstract[0].UlPowerLevel.values[0]);
        }

        [Fact]
        public void BandRowsTakeNullWhereASiblingListIsShorter()
        {
            var rows = GeneralUtils.ProcessBandAttributes(Load().TestPlans[0].Tech[0].Sequence[0].Band[0]);
            Assert.Equal(2, rows.Count);
            Assert.Equal(DLBWClass.A, rows[0].DlBwClass);
            Assert.Null(rows[1].DlBwClass);
        }

        [Theory]
        [InlineData(TechName.LTE, 2, true, false)]
        [InlineData(TechName.LTE, 1, false, false)]
        [InlineData(TechName.NR, 3, false, true)]
        public void HandoverTakesPerCarrierListsOnlyForMultiCarrierTechs(TechName name, int dlCarriers, bool carrierChannels, bool carrierScs)
        {
            AbstractConfig config = new AbstractConfig();
            HandoverAbstractConfigUtils.AddHandover(config, new QSEQTestRecordTestPlanTech { name = name, dlCarriers = dlCarriers });
            Assert.Equal(carrierChannels, config.HandoverAbstract.CarrierDlChannels?.Length == dlCarriers);
            Assert.Equal(!carrierChannels, config.HandoverAbstract.DlChannel != null);
            Assert.Equal(carrierScs, config.HandoverAbstract.CarrierSubCarrierSpacings?.Length == dlCarriers);
        }

        [Fact]
        public void EnumValuesMapToTheirXmlNames()
        {
            Assert.Equal(new List<string> { "5MHz", "QPSK" }, new List<string> { EnumUtils.GetStringFromEnum(ChBW._5MHz), EnumUtils.GetStringFromEnum(Mod.QPSK) });
            Assert.Equal(new[] { SCS._30kHz, SCS._15kHz }, EnumUtils.ConvertValueListToArray<SCS>(new List<string> { "30kHz", "_15kHz" }).ToArray());
        }
    }
}
