using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QTMInterface;
using RALNOZA.TesterConfigTTD;
using Xunit;

public class TesterConfigTTDTests
{
    // The host asks the tester-configuration plug-in for a configuration file; the plug-in reads
    // it, shows it in its grid and hands back the entries.
    [Fact]
    public void HostGetsConfigurationFromFile()
    {
        string file = Path.Combine(Path.GetTempPath(), "tc_" + Guid.NewGuid().ToString("N") + ".xml");
        ArrayOfSerialConfig doc = new ArrayOfSerialConfig();
        SerialConfig serial = new SerialConfig();
        Config station = new Config();
        station.Name = "StationID";
        station.Value = "Bench7";
        station.Description = "Test station";
        serial.Configuration.Add(station);
        doc.SerialConfig.Add(serial);
        using (StreamWriter w = new StreamWriter(file))
        {
            new XmlSerializer(typeof(ArrayOfSerialConfig)).Serialize(w, doc);
        }

        using (TesterConfigTTD plugin = new TesterConfigTTD())
        {
            TTDPlugIn host = plugin;
            ArrayList list = host.GetConfiguration(file, true);
            TesterConfigurationInfo info = (TesterConfigurationInfo)Assert.Single(list);
            Assert.Equal("StationID", info.Name);
            Assert.Equal("Bench7", info.Value);
        }
        File.Delete(file);
    }
}
