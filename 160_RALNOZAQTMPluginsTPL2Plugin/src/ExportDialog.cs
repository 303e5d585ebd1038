namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for a file and writes the filtered messages as text or XML.
    /// </summary>
    public class ExportDialog : Form
    {
        private Tpl2Handler handler;
        private RadioButton rbXml = new RadioButton();
        private CheckBox cbTimeStamp = new CheckBox();
        private TextBox tbFile = new TextBox();
        private Button btnExport = new Button();

        public ExportDialog(Dictionary<string, FilterObj> filterList, Tpl2Handler handler)
        {
            this.handler = handler;
            Text = "Export";
            rbXml.Text = "XML";
            rbXml.Top = 5;
            cbTimeStamp.Text = "Time stamp";
            cbTimeStamp.Top = 30;
            tbFile.Top = 55;
            tbFile.Width = 250;
            btnExport.Text = "Export";
            btnExport.Top = 85;
            btnExport.Click += new EventHandler(btnExport_Click);
            Controls.AddRange(new Control[] { rbXml, cbTimeStamp, tbFile, btnExport });
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (rbXml.Checked)
                handler.ExportToXml(tbFile.Text, cbTimeStamp.Checked);
            else
                handler.ExportToTxt(tbFile.Text, cbTimeStamp.Checked);
            Close();
        }
    }
}
