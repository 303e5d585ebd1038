using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using RALNOZA.OldConfig;
using RALNOZA.QMSCT;
using Xunit;

namespace QMSCT.Tests
{
    public class ConfigurationTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qmsct_cfg_" + Guid.NewGuid().ToString("N"));

        public ConfigurationTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Touch(string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "");
            return path;
        }

        /// <summary>A product configuration (.pcfg) written, then loaded as the station loads it.</summary>
        [Fact]
        public void ProductConfigurationLoadsWithItsGlobalsAndCreatesItsImageFolder()
        {
            string file = Path.Combine(dir, "PhoneA", "PhoneA.pcfg");
            ProductConfigManager writer = new ProductConfigManager();
            writer.CreateDefaultProductSetupXml(file);
            writer.QSPRExecutablePath = Touch("qspr.exe");
            writer.TestTreePath = "\"" + Touch("download.xtt") + "\"";
            writer.Image = Path.Combine(dir, "images");
            writer.GlobalVariables = new[] { new GlobalVariableType { Name = "SITE", Value = "3" } };
            writer.Save(file);

            ProductConfigManager product = new ProductConfigManager(file);

            Assert.Equal("PhoneA", product.ProductName);
            Assert.Equal("3", product.GetGlobalVariables()["SITE"]);
            Assert.StartsWith("\"", product.TestTreePath);
            Assert.True(Directory.Exists(Path.Combine(dir, "images")));
        }

        /// <summary>A new product's default setup has an empty globals slot, which the station's panels read.</summary>
        [Fact]
        public void DefaultProductConfigurationHasNoGlobals()
        {
            ProductConfigManager product = new ProductConfigManager();
            product.CreateDefaultProductSetupXml(Path.Combine(dir, "PhoneC", "PhoneC.pcfg"));
            Assert.Empty(product.GetGlobalVariables());
        }

        [Fact]
        public void ProductConfigurationWithoutItsEngineIsRefused()
        {
            string file = Path.Combine(dir, "PhoneB", "PhoneB.pcfg");
            ProductConfigManager writer = new ProductConfigManager();
            writer.CreateDefaultProductSetupXml(file);
            writer.QSPRExecutablePath = Path.Combine(dir, "missing", "qspr.exe");
            writer.Save(file);

            Exception e = Assert.Throws<Exception>(() => new ProductConfigManager(file));
            Assert.Contains("Unable to read product configuration file", e.Message);
        }

        /// <summary>An old single-file setup turned into the product and station files of the root folder.</summary>
        [Fact]
        public void OldSetupConvertsToProductAndStationFiles()
        {
            QMSCTSetup old = new QMSCTSetup();
            old.NumberOfPanels = "4";
            old.NumberOfColumns = "2";
            old.BinaryImageFolderPath = Path.Combine(dir, "img");
            old.PortMapping = new[] { new PortMapType { PanelNumber = 1, COMPortAtStart = 5, COMPortAfterPowerCycle = 6, USBPhysicalAddress = "PCIROOT(0)" } };
            old.QSPRSetup = new QSPRSetupType { QSPRExecutablePath = Touch("qspr.exe"), GetSerialNumberFromQSPR = true,
                TestTreeSetup = new TestTreeSetupType { TestTreePath = Touch("t.xtt"), TestTreeTimeoutSeconds = 90, GlobalVariables = new GlobalVariableType[0] } };
            string oldFile = Path.Combine(dir, "Line3.xml");
            using (FileStream fs = File.Create(oldFile))
                new XmlSerializer(typeof(QMSCTSetup)).Serialize(fs, old);
            ConfigRootFolder root = new ConfigRootFolder();
            root.RootDirectory = dir;

            string productPath, stationPath;
            Assert.Equal(FileConversionResult.Success, ConfigFileConverter.ConvertOldConfigFile(oldFile, root, out productPath, out stationPath));

            ProductConfigManager product = new ProductConfigManager(productPath);
            Assert.Equal("Line3", product.StationConfigName);
            Assert.Equal(90, product.TestTreeTimeoutSeconds);
            StationConfigSetup station;
            using (FileStream fs = File.OpenRead(stationPath))
                station = (StationConfigSetup)new XmlSerializer(typeof(StationConfigSetup)).Deserialize(fs);
            Assert.Equal("4", station.NumberOfPanels);
            Assert.True(station.GetSNFromEngine);
            Assert.Equal(6, station.Setup.PortMapping.Single().COMPortAfterPowerCycle);

            Assert.Equal(FileConversionResult.Failure, ConfigFileConverter.ConvertOldConfigFile(Touch("empty.xml"), root, out productPath, out stationPath));
        }

        private string WriteStation(string detection, params PortMapType[] ports)
        {
            StationConfigSetup setup = new StationConfigSetup { NumberOfPanels = ports.Length.ToString(), NumberOfColumns = "2",
                Setup = new StationSetup { DetectionInstanceValue = detection, PortMapping = ports },
                Options = new OptionSetup { UsbSetup = new VidPidType[0], Scheduling = new SchedulingSetup() } };
            string file = Path.Combine(dir, "Line" + Guid.NewGuid().ToString("N") + ".scfg");
            using (FileStream fs = File.Create(file))
                new XmlSerializer(typeof(StationConfigSetup)).Serialize(fs, setup);
            return file;
        }

        /// <summary>A station file loads with blank USB addresses given the lowest free PCIROOT and a default language.</summary>
        [Fact]
        public void StationLoadFillsBlankAddressesAndLanguage()
        {
            StationConfiguration station = new StationConfiguration(WriteStation("USBDriver",
                new PortMapType { PanelNumber = 1, USBPhysicalAddress = "PCIROOT(0)" },
                new PortMapType { PanelNumber = 2, USBPhysicalAddress = "" },
                new PortMapType { PanelNumber = 3 }));

            Assert.Equal(new[] { "PCIROOT(0)", "PCIROOT(1)", "PCIROOT(2)" }, station.PortMapping.Select(p => p.USBPhysicalAddress).ToArray());
            Assert.Equal("English", station.AppLanguage);
            Assert.Equal(3, station.NumberOfPanels);
        }

        [Theory]
        [InlineData("SerialPort", 7, 7, "PCIROOT(0)", "PCIROOT(1)")]
        [InlineData("USBDriver", 7, 8, "PCIROOT(4)", "PCIROOT(4)")]
        public void StationWithASlotPortTwiceIsRefused(string detection, int com1, int com2, string usb1, string usb2)
        {
            string file = WriteStation(detection,
                new PortMapType { PanelNumber = 1, COMPortAtStart = com1, USBPhysicalAddress = usb1 },
                new PortMapType { PanelNumber = 2, COMPortAtStart = com2, USBPhysicalAddress = usb2 });
            Exception e = Assert.Throws<Exception>(() => new StationConfiguration(file));
            Assert.Contains("Unable to read station configuration file", e.Message);
        }

        /// <summary>The station page of the configuration dialog, on a station setup held in memory.</summary>
        [Fact]
        public void StationPageShowsTheStationAndSeesEdits()
        {
            StationConfiguration station = new StationConfiguration();
            station.NumberOfPanels = 4;
            station.NumberOfColumns = 2;
            station.AppLanguage = "ENGLISH";
            ConfigRootFolder root = new ConfigRootFolder();
            root.RootDirectory = dir;
            root.StationConfigFiles = new List<string>();
            List<int> announced = new List<int>();
            using (Form form = new Form())
            {
                QMSCTConfiguration page = new QMSCTConfiguration();
                form.Controls.Add(page);
                form.Show();
                page.OnQmsctConfigurationNumberOfPanelsChanged += n => announced.Add(n);
                page.InitializePage(root, station, new ProductConfigManager());
                page.UpdateParamAndGUI();

                Assert.Equal(4, page.NumOfUnitsSelected());
                Assert.Contains(4, announced);
                Assert.False(page.HasGUIBeenModified());
                station.GetSNFromEngine = !station.GetSNFromEngine;
                Assert.True(page.HasGUIBeenModified());
            }
        }

        /// <summary>The shortcut dialog returns the button the operator pressed.</summary>
        [Fact]
        public void ShortcutDialogReturnsEngineeringMode()
        {
            Timer press = new Timer { Interval = 200 };
            press.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<FormShortcutOptions>().FirstOrDefault();
                if (dialog != null)
                {
                    press.Stop();
                    ((Button)dialog.Controls.Find("buttonEngineeringMode", true).Single()).PerformClick();
                }
            };
            press.Start();
            Assert.Equal(ShortcutOptionResults.EngineeringMode, FormShortcutOptions.ShowBox());
        }

        /// <summary>A unit programmer's technical setup keeps the names the programmer sets itself out of the technology's values.</summary>
        [Fact]
        public void TechnicalSetupDropsReservedGlobalNames()
        {
            UnitProgrammerTechnicalSetup setup = new UnitProgrammerTechnicalSetup();
            setup.TechnologySpecificGV = new Dictionary<string, string> { { "PANEL", "9" }, { "ERRORCODE", "1" }, { "BAND", "B7" } };
            Assert.Equal(new[] { "BAND" }, setup.TechnologySpecificGV.Keys.ToArray());
        }

        [Theory]
        [InlineData("SN123;IMEI9,X", ";,", new[] { "SN123", "IMEI9", "X" })]
        [InlineData("SN123", ";", new[] { "SN123" })]
        [InlineData(";B;", ";", new[] { "", "B", "" })]
        public void DelimiterParserSplitsScannedTextAtEachDelimiter(string text, string delimiters, string[] fields)
        {
            MatchCollection matches = DelimiterParser.ParseText(text, delimiters);
            Assert.Equal(fields, matches.Cast<Match>().Select(m => m.Value).ToArray());
        }
    }
}
