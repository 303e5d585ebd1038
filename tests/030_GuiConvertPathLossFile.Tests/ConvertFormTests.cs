using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GuiConvertPathLossFile;
using RALNOZA.CalManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GuiConvertPathLossFile.Tests
{
    public class ConvertFormTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static string WriteQtaCalFile(string folder, string name)
        {
            PathList list = new PathList();
            RALNOZA.CalManager.Path path = new RALNOZA.CalManager.Path { NAME = "CBMain_RX0", ID = 10, AdditionalLoss = 0.5 };
            path.DList.Data.Add(new Data { Frequency = 800, LossValue = 1.0 });
            path.DList.Data.Add(new Data { Frequency = 900, LossValue = 2.0 });
            list.XmlPath.Add(path);
            string file = System.IO.Path.Combine(folder, name);
            new CalData { Type = CalData.CalDataType.QTACalData }.saveCalData(file, list);
            return file;
        }

        [Fact]
        public void ConvertPathsReplacesTheFileKeepsHistoryAndLogsTheRun()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "030_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = WriteQtaCalFile(folder, "loss.xml");
            string missing = System.IO.Path.Combine(folder, "nothere.xml");

            var messages = new List<string>();
            var dismiss = new Timer { Interval = 100 };
            dismiss.Tick += delegate
            {
                foreach (Form open in new List<Form>(OpenForms()))
                    if (open.GetType().Name.Contains("MessageBox") && !messages.Contains(open.Text))
                    {
                        messages.Add(open.Text);
                        open.Close();
                    }
            };

            using (var form = new Form1())
            {
                form.Show();
                Assert.StartsWith("Copyright © 2017-" + DateTime.Today.Year, Find<Label>(form, "lblCopyright").Text);
                Button convert = Find<Button>(form, "btnConvertPaths");
                Assert.False(convert.Enabled);

                Find<TextBox>(form, "txtPaths").Text = file + Environment.NewLine + missing;
                Assert.True(convert.Enabled);
                dismiss.Start();
                convert.PerformClick();
                dismiss.Stop();

                Assert.Equal(new object[] { file }, new List<object>(OfList(Find<ListBox>(form, "lstConvertedFiles"))).ToArray());
                Assert.Equal(new object[] { missing }, new List<object>(OfList(Find<ListBox>(form, "lstNotConvertedFiles"))).ToArray());
                Assert.Contains("Record File Saved", messages);
                form.Close();
            }

            var converted = new CalData();
            converted.loadCalData(file);
            Assert.Equal(CalData.CalDataType.CalDB_NET, converted.Type);
            Assert.True(File.Exists(System.IO.Path.Combine(folder, "loss_history.xml")));
            Assert.False(File.Exists(System.IO.Path.Combine(folder, "loss(converted).xml")));
            string record = File.ReadAllText(System.IO.Path.Combine(folder, "Converted_Path_Loss_Record.txt"));
            Assert.True(record.IndexOf(file) < record.IndexOf("Not-Converted") && record.IndexOf("Not-Converted") < record.IndexOf(missing));
        }

        private static IEnumerable<object> OfList(ListBox list)
        {
            foreach (object item in list.Items) yield return item;
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }
}
