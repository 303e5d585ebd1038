using System.Collections.Generic;
using System.IO;
using RALNOZA.QRCT.MacroEngine.Models;
using RALNOZA.QRCT.ModuleLib.Macro;
using Xunit;

namespace MacroEngine.Tests
{
    // Recording and playing a macro walk the WPF visual tree and do not run under Mono; the macro
    // file and the loading of the engine by the module library are tested.
    public class MacroFileTests
    {
        [Fact]
        public void SavedMacroLoadsBackWithItsStepsInOrder()
        {
            var macro = new Macro("Tx sweep", null, "tx-sweep");
            macro.Steps.Add(new MacroStep(new List<ElementLocator> { new ElementLocator { Name = "LTE", Index = 0, ControlType = "TabItem" } }, null));
            macro.Steps.Add(new MacroStep(new List<ElementLocator> { new ElementLocator { Name = "txtPower", Index = 2, ControlType = "QTextBox" } }, "23"));
            string path = Path.Combine(Path.GetTempPath(), "macro-" + System.Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "stale");

            MacroManager.SaveMacro(macro, path);
            Macro read = MacroManager.LoadMacro(path);

            Assert.Equal("Tx sweep", read.Alias);
            Assert.Equal("tx-sweep", read.UniqueName);
            Assert.Equal(path, read.FilePath);
            Assert.Equal(new[] { "LTE", "txtPower" }, read.Steps.ConvertAll(s => s.ElementLocators[0].Name));
            Assert.Equal(2, read.Steps[1].ElementLocators[0].Index);
            Assert.Equal("23", read.Steps[1].Value);
        }

        [Fact]
        public void MacroOpenInAnotherProgramStillLoads()
        {
            string path = Path.Combine(Path.GetTempPath(), "macro-" + System.Guid.NewGuid().ToString("N") + ".xml");
            MacroManager.SaveMacro(new Macro("Tx sweep", null, "tx-sweep"), path);

            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal("tx-sweep", MacroManager.LoadMacro(path).UniqueName);
            }
        }

        [Fact]
        public void MissingMacroFileThrows()
        {
            Assert.Throws<FileNotFoundException>(() => MacroManager.LoadMacro(Path.Combine(Path.GetTempPath(), "no-such-macro.xml")));
        }

        [Fact]
        public void ModuleLibraryFindsTheMacroEngine()
        {
            Assert.True(MacroFactory.IsMacroAvailable);
        }
    }
}
