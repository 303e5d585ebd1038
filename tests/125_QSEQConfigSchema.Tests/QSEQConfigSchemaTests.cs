using System.IO;
using System.Xml.Serialization;
using QSEQ_Config_Schema;
using QSEQ_TestRecord_Schema;
using Xunit;

namespace QSEQConfigSchema.Tests
{
    public class QSEQConfigSchemaTests
    {
        private const string ConfigXml =
            "<QSEQConfig><Products><Product name=\"P1\">" +
            "<LTECarrierAggregation><Aggregation DL_Carriers=\"2\" UL_Carriers=\"1\" enabled=\"true\"><Bands label=\"CA_1A-3C\" enabled=\"true\">" +
            "<Band number=\"1\" dlbwClass=\"A\" ulbwClass=\"A\" ulActive=\"true\" dlMaxAnt=\"4\"/>" +
            "<Band number=\"3\" dlbwClass=\"C\" ulActive=\"false\" dlMaxAnt=\"2\"/>" +
            "</Bands></Aggregation></LTECarrierAggregation>" +
            "<SingleCarrier><Tech name=\"LTE\" enabled=\"true\"><Band number=\"1\" enabled=\"true\" RX0=\"true\" RX1=\"true\" TX0=\"true\" PowerClass=\"3\"/></Tech></SingleCarrier>" +
            "</Product></Products></QSEQConfig>";

        private static QSEQConfig Read(string xml)
        {
            using (StringReader reader = new StringReader(xml))
                return (QSEQConfig)new XmlSerializer(typeof(QSEQConfig)).Deserialize(reader);
        }

        [Fact]
        public void ConfigFileIsReadAndCarrierAggregationInfoBuilt()
        {
            QSEQConfig config = Read(ConfigXml);
            config.SetCAInfo();

            QSEQConfigProductAggregationBands bands = config.Products[0].LTECarrierAggregation[0].Bands[0];
            Assert.Equal("1,3", bands.BandList);
            Assert.Equal("1,3,3", bands.CABandList);   // a class-C band counts twice
            Assert.Equal("A,C", bands.dl_bw_class);
            Assert.Equal("A,-", bands.ul_bw_class);    // an inactive uplink shows as "-"
            Assert.Equal("HORxD", bands.Rx);           // taken from the first band's antennas
        }

        [Fact]
        public void AddedTechIsWrittenBackToTheFile()
        {
            QSEQConfig config = Read(ConfigXml);
            config.Products[0].AddTechToList("WCDMA", "2");

            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(QSEQConfig)).Serialize(writer, config);
            QSEQConfigProductTech tech = Read(writer.ToString()).Products[0].SingleCarrier[1];

            Assert.Equal("WCDMA", tech.name);
            Assert.True(tech.enabled);
            Assert.Equal("2", tech.Band[0].number);
            Assert.Equal("WCDMA_default", tech.Band[0].label);
        }

        [Theory]
        [InlineData(TechName.NRFR1, TechName.LTE, true)]
        [InlineData(TechName.LTE, TechName.NRFR1, false)]
        [InlineData(TechName.NRFR1, TechName.NR, false)]
        public void TechEqualsTechNameOnlyForTheNrFr1AsLteRule(TechName name, TechName other, bool expected)
        {
            Assert.Equal(expected, new QSEQTestRecordTestPlanTech { name = name }.Equals(other));
        }

        [Fact]
        public void UnspecifiedCarrierCountsAreLeftOutOfTheRecord()
        {
            QSEQTestRecordTestPlanTech tech = new QSEQTestRecordTestPlanTech { name = TechName.LTE, dlCarriers = 2, ulCarriers = 1, ulCarriersSpecified = true };
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(QSEQTestRecordTestPlanTech)).Serialize(writer, tech);

            Assert.DoesNotContain("dlCarriers", writer.ToString());
            Assert.Contains("ulCarriers=\"1\"", writer.ToString());
        }
    }
}
