// Written for the build: the first commit holds neither these dialogs of the go/no-go forms
// (EditConfig also serves MFG_GoNoGoApp.UI and MFG_GoNoGoPlugIn) nor the Resources.resx (the cycle picture Cycle_Large1.png is embedded beside this file).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace RenroNix.UI
{
    /// <summary>
    /// Asks for the serial number of the unit; sSN holds the entry after OK.
    /// </summary>
    public class ManualEnter : Form
    {
        public Label label1 = new Label();
        public string sSN = "";
        private TextBox txtSN = new TextBox();

        public ManualEnter()
        {
            ClientSize = new Size(340, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            label1.SetBounds(12, 12, 316, 20);
            txtSN.SetBounds(12, 36, 316, 20);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(172, 66) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(253, 66) };
            ok.Click += delegate { sSN = txtSN.Text.Trim(); };
            Controls.AddRange(new Control[] { label1, txtSN, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>
    /// The password asked before golden-sample mode. No password is known to this build, so every
    /// entry is refused and the dialog closes with Cancel.
    /// </summary>
    public class Password : Form
    {
        public Password(string toolLinkFile)
        {
            Text = "Password";
            ClientSize = new Size(260, 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            TextBox txtPassword = new TextBox { UseSystemPasswordChar = true, Location = new Point(12, 12), Width = 236 };
            Button ok = new Button { Text = "OK", Location = new Point(92, 40) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(173, 40) };
            ok.Click += delegate { MessageBox.Show("Wrong password"); DialogResult = DialogResult.Cancel; };
            Controls.AddRange(new Control[] { txtPassword, ok, cancel });
            CancelButton = cancel;
        }
    }

    /// <summary>
    /// The loss editor of the station, opened on the tool link file: the LossCfg entries that the
    /// go/no-go form reads and writes (the children of each LossCfg under the root's first child)
    /// in a plain grid. OK writes the edited values back to the file; Cancel leaves it as it was.
    /// </summary>
    public class LossConfig : Form
    {
        private readonly XmlDocument doc = new XmlDocument();
        private readonly List<XmlNode> entries = new List<XmlNode>();
        private readonly DataGridView grid = new DataGridView();

        public LossConfig(string toolLinkFile)
        {
            Text = "Loss Config: " + toolLinkFile;
            ClientSize = new Size(560, 280);
            grid.Name = "gridLoss";
            grid.SetBounds(12, 12, 536, 220);
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.Columns.Add("Entry", "Entry");
            grid.Columns.Add("Value", "Value");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            doc.XmlResolver = null;
            doc.Load(toolLinkFile);
            foreach (XmlNode node in doc.DocumentElement.FirstChild.ChildNodes)
                if (node.Name == "LossCfg")
                    foreach (XmlNode entry in node.ChildNodes)
                        if (entry is XmlElement)
                        {
                            entries.Add(entry);
                            grid.Rows.Add(entry.Name, entry.InnerText);
                        }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(392, 244) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(473, 244) };
            ok.Click += delegate
            {
                grid.EndEdit();
                for (int i = 0; i < entries.Count; i++)
                    entries[i].InnerText = Convert.ToString(grid.Rows[i].Cells[1].Value);
                doc.Save(toolLinkFile);
            };
            Controls.AddRange(new Control[] { grid, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}

namespace RenroNix.UI
{
    /// <summary>
    /// Edits the tester configuration file as text; OK writes it back.
    /// </summary>
    public class EditConfig : Form
    {
        public EditConfig(string configFileName)
        {
            Text = configFileName;
            ClientSize = new Size(600, 400);
            TextBox txtConfig = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = System.IO.File.ReadAllText(configFileName) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            ok.Click += delegate { System.IO.File.WriteAllText(configFileName, txtConfig.Text); };
            Controls.Add(txtConfig);
            Controls.Add(ok);
        }
    }
}

namespace RenroNix.UI.Properties
{
    internal static class Resources
    {
        internal static Bitmap Cycle_Large1
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("RenroNix.UI.Properties.Cycle_Large1.png")); }
        }
    }
}
