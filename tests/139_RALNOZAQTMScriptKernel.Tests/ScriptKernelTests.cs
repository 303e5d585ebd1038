using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RALNOZA.QTMScriptKernel;
using Xunit;

namespace QTMScriptKernel.Tests
{
    public class ScriptKernelTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "script-" + Guid.NewGuid().ToString("N"));

        public ScriptKernelTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // Rows: name, value, lower limit, upper limit, elements, IO type, unit, description, data type.
        private static object[,] Parameters(string gain)
        {
            return new object[,]
            {
                { "Gain", gain, "", "", "1", "Input", "dB", "gain to apply", "int" },
                { "Result", "0", "0", "100", "1", "Output", "dB", "measured", "int" },
            };
        }

        private string Script(string body)
        {
            string script = Path.Combine(folder, "measure.sh");
            File.WriteAllText(script, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            return script;
        }

        private static object Value(object[,] parameters, string name)
        {
            for (int i = 0; i < parameters.GetLength(1); i++)
                if ((string)parameters[0, i] == name)
                    return parameters[3, i];
            return null;
        }

        [Fact]
        public void RunsAScriptWithItsInputsAndReadsItsOutputs()
        {
            string script = Script("echo \"gain is $1\"\necho \".Result.$(($1 * 2))\"");
            ScriptKernel kernel = new ScriptKernel();
            ManualResetEvent done = new ManualResetEvent(false);
            string name = null;
            int result = -1;
            object outputs = null;
            string log = "";
            kernel.OnScriptTextOut += (window, text) => log += text;
            kernel.OnScriptDone += (testName, iResult, parameters) => { name = testName; result = iResult; outputs = parameters; done.Set(); };
            object input = Parameters("21");
            object properties = new object[] { "Gain test", "This PC", true, true, false, "", folder, "Script Log", false };

            Assert.True(kernel.RunTest(script, ref input, ref properties));

            Assert.True(done.WaitOne(20000));
            Assert.Equal("Gain test", name);
            Assert.Equal(ScriptKernel.iPassed, result);
            Assert.Equal("42", Value((object[,])outputs, "Result"));
            Assert.Equal("21", Value((object[,])outputs, "Gain"));
            Assert.Contains("gain is 21", log);
        }

        [Fact]
        public void MissingScriptCannotStart()
        {
            object input = Parameters("1");
            object properties = new object[] { "Gain test", "This PC", true, true, false, "", "", "Script Log", false };

            Exception e = Assert.Throws<Exception>(() => new ScriptKernel().RunTest(Path.Combine(folder, "none.sh"), ref input, ref properties));
            Assert.Equal("Test couldn't be started", e.Message);
        }

        [Theory]
        [InlineData(".Result.4.5", "RESULT", "4.5")]   // everything after the second dot is the value
        [InlineData(".mode.fast", "MODE", "fast")]     // names are upper-cased
        public void ParserReadsOutputParameterLines(string line, string key, string value)
        {
            ScriptParser parser = new ScriptParser("log line\n" + line + "\n.Alone\n");

            Assert.True(parser.Parse());
            Assert.Equal(value, parser.ParameterList[key]);
            Assert.Single(parser.ParameterList);
            Assert.Equal("log line\r\n\r\n", parser.OutputString);
        }

        [Fact]
        public void OptionsDialogShowsAndReturnsTheParameters()
        {
            using (ScriptOptionsDialog dialog = new ScriptOptionsDialog(Parameters("7")))
            {
                dialog.Show();
                Application.DoEvents();
                UltraGrid grid = (UltraGrid)dialog.Controls.Find("paramGrid", true)[0];
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Gain", grid.Rows[0].Cells["Name"].Value);

                ((Button)dialog.Controls.Find("btnOk", true)[0]).PerformClick();

                object[,] parameters = (object[,])dialog.Parameters;
                Assert.Equal("7", Value(parameters, "Gain"));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                dialog.Close();
            }
        }
    }
}
