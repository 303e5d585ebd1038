using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MireTor
{
    /// <summary>
    /// The tool's own configuration: which station is shown, the instruments each list offers and
    /// the files each panel edits.
    /// </summary>
    [Serializable]
    [XmlRoot("Root")]
    public class RootConfig
    {
        [XmlElement("All")]
        public RootConfigAll[] All { get; set; }

        [XmlAttribute]
        public string Station { get; set; }

        [XmlAttribute]
        public string BlankWhenNull { get; set; }

        [XmlAttribute]
        public string DUTs { get; set; }
    }

    [Serializable]
    public class RootConfigAll
    {
        [XmlElement("InstList")]
        public RootConfigAllInstList[] InstList { get; set; }

        [XmlElement("Panel")]
        public RootConfigAllPanel[] Panel { get; set; }
    }

    [Serializable]
    public class RootConfigAllInstList
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("InfoItem")]
        public InfoItem[] InfoItem { get; set; }
    }

    [Serializable]
    public class InfoItem
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    [Serializable]
    public class RootConfigAllPanel
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("File")]
        public RootConfigAllPanelFile[] File { get; set; }
    }

    [Serializable]
    public class RootConfigAllPanelFile
    {
        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string AbsolutePath { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    public static class Common
    {
        public enum EditTypes
        {
            TesterName,
            DomainName,
            SeqLogTxt,
            SheetLog,
            XmlLog,
            DLL,
            DeviceGroup,
            Resource,
            DeviceCfg
        }

        /// <summary>
        /// Sample values the log-name preview puts in place of each template variable.
        /// </summary>
        public static readonly Dictionary<string, string> LogSample = new Dictionary<string, string>
        {
            { "%PCNAME%", Environment.MachineName },
            { "%DATE_TIME%", "20200101_120000" },
            { "%DATE%", "20200101" },
            { "%TREENAME%", "TreeName" },
            { "%SN%", "SN0001" },
            { "%TECHNOLOGIES%", "LTE" },
            { "%DUT_ID%", "DUT1" }
        };

        /// <summary>
        /// A relative path is taken from the program's folder.
        /// </summary>
        public static string GetPath(string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
                return path;
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        public static string CombinePath(string absolutePath, string file)
        {
            if (string.IsNullOrEmpty(absolutePath))
                return GetPath(file);
            return Path.Combine(absolutePath, file);
        }
    }
}

namespace MireTor.LogCfg
{
    [Serializable]
    public class Root
    {
        public LogSettings LogSettings { get; set; }
    }

    [Serializable]
    public class LogSettings
    {
        public string UseGlobalSettings { get; set; }

        public FolderSettings FolderSettings { get; set; }

        public FileNameSettings FileNameSettings { get; set; }

        [XmlArrayItem("LogFlag")]
        public LogFlag[] LogFlags { get; set; }
    }

    [Serializable]
    public class FolderSettings
    {
        public string BaseFolder { get; set; }
        public string FolderNameTemplate { get; set; }
        public string StylesheetFolder { get; set; }
        public string LogOnErrorOnly { get; set; }
        public string CreateFolderForEachLogFlag { get; set; }
    }

    [Serializable]
    public class FileNameSettings
    {
        public string FileNameTemplate { get; set; }
    }

    [Serializable]
    public class LogFlag
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string value { get; set; }
    }
}

namespace MireTor.WCNStationCal
{
    /// <summary>
    /// Root of the WCN station calibration file that WCNStationCalPanel reads.
    /// </summary>
    [Serializable]
    [XmlRoot("root")]
    public class root
    {
        public rootInstrumentConfList InstrumentConfList { get; set; }
    }

    [Serializable]
    public class rootInstrumentConfList
    {
        [XmlElement("Instruments")]
        public rootInstrumentConfListInstruments[] Instruments { get; set; }
    }

    [Serializable]
    public class rootInstrumentConfListInstruments
    {
        [XmlElement("Instrument")]
        public Instrument[] Instrument { get; set; }
    }

    [Serializable]
    public class Instrument
    {
        [XmlAttribute]
        public string Model { get; set; }
    }

}

namespace MireTor
{
    /// <summary>
    /// Keeps a text box's hint in the tool tip and checks its text when the box loses focus: a
    /// text that does not fit shows the error hint and marks the label red.
    /// </summary>
    public class Tip
    {
        public enum TxtContent
        {
            IP_ADDRESS
        }

        private readonly Label label;
        private readonly ToolTip toolTip;
        private readonly TxtContent content;
        private readonly string example;
        private readonly string error;

        public Tip(TextBox textBox, Label label, ToolTip toolTip, TxtContent content, string name, string example, string error)
        {
            this.label = label;
            this.toolTip = toolTip;
            this.content = content;
            this.example = example;
            this.error = error;
            toolTip.SetToolTip(textBox, example);
            textBox.Validated += (s, e) => Check(textBox);
        }

        public bool IsValid(string text)
        {
            switch (content)
            {
                case TxtContent.IP_ADDRESS:
                    string[] parts = (text ?? "").Split('.');
                    byte b;
                    return parts.Length == 4 && Array.TrueForAll(parts, p => byte.TryParse(p, out b));
            }
            return true;
        }

        private void Check(TextBox textBox)
        {
            bool ok = textBox.Text.Length == 0 || IsValid(textBox.Text);
            label.ForeColor = ok ? System.Drawing.SystemColors.ControlText : System.Drawing.Color.Red;
            toolTip.SetToolTip(textBox, ok ? example : error);
        }
    }
}

namespace MireTor
{
    /// <summary>
    /// Asks for one line of text; inputString stays empty when the dialog is cancelled.
    /// </summary>
    public class Input : Form
    {
        public string inputString = "";
        protected readonly TextBox tbInput = new TextBox();

        public Input()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            tbInput.Dock = DockStyle.Top;
            Controls.Add(tbInput);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(260, 90);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            inputString = DialogResult == DialogResult.OK ? tbInput.Text.Trim() : "";
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Edits a name template. The argument is "current;default;caption"; the edited template comes
    /// back in Tag when the dialog ends with OK.
    /// </summary>
    public class Namer : Input
    {
        public Namer(string arg)
        {
            string[] parts = arg.Split(';');
            tbInput.Text = parts[0].Length > 0 ? parts[0] : parts[1];
            Text = parts.Length > 2 ? parts[2] : "";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            Tag = inputString;
        }
    }
}

namespace System.Windows.Forms
{
    /// <summary>
    /// A text box that takes only the characters its mask allows.
    /// </summary>
    public class CustomizedTextBox : TextBox
    {
        public Mask Masked { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!char.IsControl(c))
            {
                switch (Masked)
                {
                    case Mask.IpAddress:
                        e.Handled = !(char.IsDigit(c) || c == '.');
                        break;
                    case Mask.BtAddress:
                        e.Handled = !(Uri.IsHexDigit(c) || c == ':');
                        break;
                    case Mask.Path:
                        e.Handled = Array.IndexOf(System.IO.Path.GetInvalidPathChars(), c) >= 0;
                        break;
                }
            }
            base.OnKeyPress(e);
        }
    }
}
