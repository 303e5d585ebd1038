using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ProductConfigurationController;
using Xunit;

namespace QMSCT.Tests
{
    /// <summary>The product/configuration controller: default file, selection, new products, changes kept or dropped.</summary>
    public class ProductControllerTests
    {
        [Fact]
        public void NewProductIsAChangeUntilDiscardedAndNamesStayUnique()
        {
            string file = Path.Combine(Path.GetTempPath(), "qmsct_pc_" + Guid.NewGuid().ToString("N"), "products.xml");
            ProductConfigurationController.ProductConfigManager manager = new ProductConfigurationController.ProductConfigManager();
            manager.SetFileName(file);
            manager.AddSupportedEngine("QSPR");
            manager.AddSupportedTechnology(new KeyValuePair<string, List<string>>("SWDL", new List<string> { "QSPR" }));
            manager.CreateDefaultProductSetupXml();
            manager.Load();
            manager.SelectedProduct = "8x26";

            Assert.Equal(new List<string> { "8x26" }, manager.ProductList);
            Assert.Throws<Exception>(() => manager.CreateNewFromSelectedProduct("8X26"));
            manager.CreateNewFromSelectedProduct("8x74");
            Assert.True(manager.IsChanged());
            manager.DiscardChanges();
            Assert.False(manager.IsChanged());
            Assert.Equal(new List<string> { "8x26" }, manager.ProductList);
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        // A manager on a setup file written from the given products, with the engine and technology they name.
        static ProductConfigurationController.ProductConfigManager Manager(string dir, params ProductType[] products)
        {
            string file = Path.Combine(dir, "products.xml");
            using (var stream = File.Create(file))
                new XmlSerializer(typeof(ProductSetup)).Serialize(stream, new ProductSetup { Product = products });
            ProductConfigurationController.ProductConfigManager manager = new ProductConfigurationController.ProductConfigManager();
            manager.SetFileName(file);
            manager.AddSupportedEngine("QSPR");
            manager.AddSupportedTechnology(new KeyValuePair<string, List<string>>("SWDL", new List<string> { "QSPR" }));
            manager.Load();
            return manager;
        }

        static ConfigurationType Configuration(string tree, string custom)
        {
            return new ConfigurationType
            {
                Name = "Cal", StationConfigName = "SWDL", Technology = "SWDL", TechnologySpecificGV = new GVType[0], CustomConfigurationString = custom,
                Engine = new EngineType { EngineName = "QSPR", TestPlanFilePath = tree, TestTimeoutSeconds = 300, TestTimeoutSecondsOffset = 10 }
            };
        }

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qmsct_pc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "tree.xtt"), "<TestTree />");
            return dir;
        }

        [Fact]
        public void CustomConfigurationEditIsAChangeAndDiscardKeepsTheSavedText()
        {
            string dir = TempDir();
            var manager = Manager(dir, new ProductType { ProductName = "8x26", Configuration = new[] { Configuration(Path.Combine(dir, "tree.xtt"), "COM=5") } });
            manager.SelectedProduct = "8x26";
            manager.SelectedConfiguration = "Cal";
            Assert.False(manager.IsChanged());

            manager.CustomConfiguration = "COM=6";
            Assert.True(manager.IsChanged());
            manager.DiscardChanges();
            manager.SelectedProduct = "8x26";
            manager.SelectedConfiguration = "Cal";
            Assert.Equal("COM=5", manager.CustomConfiguration);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NegativeTimeoutOffsetIsResetToItsDefaultWhenTheConfigurationIsSelected()
        {
            string dir = TempDir();
            ConfigurationType configuration = Configuration(Path.Combine(dir, "tree.xtt"), "");
            configuration.Engine.TestTimeoutSecondsOffset = -5;
            var manager = Manager(dir, new ProductType { ProductName = "8x26", Configuration = new[] { configuration } });
            manager.SelectedProduct = "8x26";
            manager.SelectedConfiguration = "Cal";
            Assert.Equal(10, manager.TestTimeoutSecondsOffset);
            Assert.Equal(300, manager.TestTimeoutSeconds);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SetupWithoutProductsOrConfigurationsLoadsAndIsRepaired()
        {
            string dir = TempDir();
            var manager = Manager(dir);
            Assert.Equal(new List<string> { "8x26" }, manager.ProductList);
            Assert.True(manager.IsChanged());

            manager = Manager(dir, new ProductType { ProductName = "8x26", Configuration = new[] { Configuration(Path.Combine(dir, "tree.xtt"), "") } },
                new ProductType { ProductName = "8x74" });
            Assert.False(manager.IsChanged());
            manager.SelectedProduct = "8x74";
            Assert.Equal(new List<string> { "Software Download" }, manager.ConfigurationList);
            Assert.True(manager.IsChanged());
            Directory.Delete(dir, true);
        }
    }
}
