using System;
using System.Collections.Generic;
using System.IO;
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
    }
}
