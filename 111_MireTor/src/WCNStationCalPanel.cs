/*
 * A WinForms panel where a station's calibration signal generator and power meter are chosen. The
 * constructor builds the controls, reads the instrument lists and the target file path from the
 * RootConfig, and deserializes that XML file to pick out one generator and one meter entry. It
 * then fills the name combo boxes from the lists. InitVar must run before InitControls, because
 * the name combo boxes are filled from the dictionaries that InitVar builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.IO;
using MireTor.WCNStationCal;

namespace MireTor
{
    public class WCNStationCalPanel : UserControl
    {
        private string target_file;
        /// <summary>
        /// Instrument display name to value, taken from the "WCNStationCalSG" list; its keys fill
        /// cb_sg_name.
        /// </summary>
        private Dictionary<String, String> sgInstlist = new Dictionary<String, String>();
        /// <summary>
        /// Same as sgInstlist but taken from the "WCN" list, for the power meter.
        /// </summary>
        private Dictionary<String, String> pmInstlist = new Dictionary<String, String>();
        /// <summary>
        /// Whole deserialized target file; LoadTargetFile replaces it.
        /// </summary>
        private root rt = new root();
        private Instrument sg = new Instrument();
        private Instrument pm = new Instrument();

        private IContainer components;
        private Panel pl_pad_pm;
        public Label label20;
        public ComboBox cb_pm_pad;
        private Panel pl_pad_sg;
        public Label label14;
        public ComboBox cb_sg_pad;
        private Panel pl_ip_pm;
        public TextBox tb_pm_ip;
        public Label lb_pm_ip;
        private Panel pl_ip_sg;
        public TextBox tb_sg_ip;
        public Label lb_sg_ip;
        private Panel pl_sad_pm;
        public Label label18;
        public ComboBox cb_pm_sad;
        private Panel pl_sad_sg;
        public Label label12;
        public ComboBox cb_sg_sad;
        public Label label17;
        public Label label11;
        public Label label16;
        public Label label10;
        public ComboBox cb_pm_remote;
        public ComboBox cb_sg_remote;
        public ComboBox cb_pm_name;
        public ComboBox cb_sg_name;
        public Label label15;
        public Label label1;
        private ToolTip toolTip1;

        public WCNStationCalPanel(RootConfig cfg)
        {
            InitializeComponent();
            InitVar(cfg);
            InitControls();
            InitProperty();
        }

        private void InitVar(RootConfig cfg)
        {
            // Clearing first means a repeated call does not collide with keys already added; a
            // duplicate name inside one list still makes Dictionary.Add throw ArgumentException.
            sgInstlist.Clear();
            pmInstlist.Clear();
            foreach (RootConfigAllInstList item in cfg.All[0].InstList)
            {
                switch (item.Name)
                {
                    case "WCN":
                        foreach (var it in item.InfoItem)
                        {
                            pmInstlist.Add(it.Name, it.Value);
                        }
                        break;
                    case "WCNStationCalSG":
                        foreach (var it in item.InfoItem)
                        {
                            sgInstlist.Add(it.Name, it.Value);
                        }
                        break;
                    default:
                        break;
                }
            }

            foreach (RootConfigAllPanel item in cfg.All[0].Panel)
            {
                // Only the panel whose Name equals cfg.Station is used; if several match, the last
                // "Target" file seen wins.
                if (cfg.Station == item.Name)
                {
                    foreach (RootConfigAllPanelFile item2 in item.File)
                    {
                        switch (item2.Type)
                        {
                            case "Target":
                                target_file = Common.CombinePath(item2.AbsolutePath, item2.Value);
                                break;
                        }
                    }
                }
            }
            // If no matching panel supplied a Target file, target_file is still null here and
            // opening the FileStream throws.
            LoadTargetFile(target_file);
        }

        private void InitControls()
        {
            List<string> items = new List<string>();
            // Pad choices are the strings "1" through "99".
            for (int i = 1; i < 100; i++)
            {
                items.Add(i.ToString());
            }
            cb_sg_pad.Items.AddRange(items.ToArray());
            cb_pm_pad.Items.AddRange(items.ToArray());
            cb_sg_name.Items.AddRange(sgInstlist.Keys.ToArray());
            cb_pm_name.Items.AddRange(pmInstlist.Keys.ToArray());
            cb_sg_remote.Items.AddRange(new object[] { "GPIB", "IP", "USB" });
            cb_pm_remote.Items.AddRange(new object[] { "GPIB", "IP", "USB" });

            // Each IP box gets a Tip in its Tag, tied to its label and the shared toolTip1.
            tb_sg_ip.Tag = new Tip(this.tb_sg_ip,this.lb_sg_ip,toolTip1, Tip.TxtContent.IP_ADDRESS, "ip", "Example: 192.168.0.2", "IP address, Format like: 192.168.0.2");
            tb_pm_ip.Tag = new Tip(this.tb_pm_ip, this.lb_pm_ip, toolTip1, Tip.TxtContent.IP_ADDRESS, "ip", "Example: 192.168.0.2", "IP address, Format like: 192.168.0.2");
        }

        private void InitProperty()
        {
        }

        private void LoadTargetFile(string target)
        {
            // Cleared first, so a role with no matching model stays null after loading.
            sg = null;
            pm = null;

            using (FileStream fs = new FileStream(target_file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                rootInstrumentConfList iicList = null;
                XmlSerializer ser = new XmlSerializer(typeof(root));
                rt = (root)ser.Deserialize(fs);
                if (rt != null)
                {
                    iicList = rt.InstrumentConfList;
                    // Only the first Instruments group is scanned.
                    if (iicList.Instruments.Length != 0)
                    {
                        var vv = iicList.Instruments[0];
                        foreach (var iv in vv.Instrument)
                        {
                            // "PM_" is tested before "SG_", so a model containing both becomes the
                            // meter; a later match of the same kind overwrites an earlier one.
                            if (iv.Model.Contains("PM_"))
                            {
                                pm = iv;
                            }
                            else if (iv.Model.Contains("SG_"))
                            {
                                sg = iv;
                            }
                        }
                    }
                }
                fs.Close();
            }
        }

        public void SaveResult()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it releases the tooltip too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The SAD panels are created hidden; the PAD and IP panels are visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pl_pad_pm = new Panel();
            this.label20 = new Label();
            this.cb_pm_pad = new ComboBox();
            this.pl_pad_sg = new Panel();
            this.label14 = new Label();
            this.cb_sg_pad = new ComboBox();
            this.pl_ip_pm = new Panel();
            this.tb_pm_ip = new TextBox();
            this.lb_pm_ip = new Label();
            this.pl_ip_sg = new Panel();
            this.tb_sg_ip = new TextBox();
            this.lb_sg_ip = new Label();
            this.pl_sad_pm = new Panel();
            this.label18 = new Label();
            this.cb_pm_sad = new ComboBox();
            this.pl_sad_sg = new Panel();
            this.label12 = new Label();
            this.cb_sg_sad = new ComboBox();
            this.label17 = new Label();
            this.label11 = new Label();
            this.label16 = new Label();
            this.label10 = new Label();
            this.cb_pm_remote = new ComboBox();
            this.cb_sg_remote = new ComboBox();
            this.cb_pm_name = new ComboBox();
            this.cb_sg_name = new ComboBox();
            this.label15 = new Label();
            this.label1 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.pl_pad_pm.SuspendLayout();
            this.pl_pad_sg.SuspendLayout();
            this.pl_ip_pm.SuspendLayout();
            this.pl_ip_sg.SuspendLayout();
            this.pl_sad_pm.SuspendLayout();
            this.pl_sad_sg.SuspendLayout();
            this.SuspendLayout();
            // 
            // pl_pad_pm
            // 
            this.pl_pad_pm.Controls.Add(this.label20);
            this.pl_pad_pm.Controls.Add(this.cb_pm_pad);
            this.pl_pad_pm.Location = new Point(362, 84);
            this.pl_pad_pm.Name = "pl_pad_pm";
            this.pl_pad_pm.Size = new Size(82, 48);
            this.pl_pad_pm.TabIndex = 54;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(-1, 3);
            this.label20.Name = "label20";
            this.label20.Size = new Size(25, 13);
            this.label20.TabIndex = 14;
            this.label20.Text = "pad";
            // 
            // cb_pm_pad
            // 
            this.cb_pm_pad.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_pm_pad.FormattingEnabled = true;
            this.cb_pm_pad.Location = new Point(2, 18);
            this.cb_pm_pad.Name = "cb_pm_pad";
            this.cb_pm_pad.Size = new Size(51, 21);
            this.cb_pm_pad.TabIndex = 12;
            // 
            // pl_pad_sg
            // 
            this.pl_pad_sg.Controls.Add(this.label14);
            this.pl_pad_sg.Controls.Add(this.cb_sg_pad);
            this.pl_pad_sg.Location = new Point(362, 35);
            this.pl_pad_sg.Name = "pl_pad_sg";
            this.pl_pad_sg.Size = new Size(82, 48);
            this.pl_pad_sg.TabIndex = 55;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(-1, 3);
            this.label14.Name = "label14";
            this.label14.Size = new Size(25, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "pad";
            // 
            // cb_sg_pad
            // 
            this.cb_sg_pad.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_sg_pad.FormattingEnabled = true;
            this.cb_sg_pad.Location = new Point(2, 18);
            this.cb_sg_pad.Name = "cb_sg_pad";
            this.cb_sg_pad.Size = new Size(51, 21);
            this.cb_sg_pad.TabIndex = 12;
            // 
            // pl_ip_pm
            // 
            this.pl_ip_pm.Controls.Add(this.tb_pm_ip);
            this.pl_ip_pm.Controls.Add(this.lb_pm_ip);
            this.pl_ip_pm.Location = new Point(535, 85);
            this.pl_ip_pm.Name = "pl_ip_pm";
            this.pl_ip_pm.Size = new Size(120, 46);
            this.pl_ip_pm.TabIndex = 52;
            // 
            // tb_pm_ip
            // 
            this.tb_pm_ip.Location = new Point(4, 18);
            this.tb_pm_ip.Name = "tb_pm_ip";
            this.tb_pm_ip.Size = new Size(90, 20);
            this.tb_pm_ip.TabIndex = 20;
            // 
            // lb_pm_ip
            // 
            this.lb_pm_ip.AutoSize = true;
            this.lb_pm_ip.Location = new Point(1, 2);
            this.lb_pm_ip.Name = "lb_pm_ip";
            this.lb_pm_ip.Size = new Size(15, 13);
            this.lb_pm_ip.TabIndex = 19;
            this.lb_pm_ip.Text = "ip";
            // 
            // pl_ip_sg
            // 
            this.pl_ip_sg.Controls.Add(this.tb_sg_ip);
            this.pl_ip_sg.Controls.Add(this.lb_sg_ip);
            this.pl_ip_sg.Location = new Point(535, 36);
            this.pl_ip_sg.Name = "pl_ip_sg";
            this.pl_ip_sg.Size = new Size(120, 46);
            this.pl_ip_sg.TabIndex = 53;
            // 
            // tb_sg_ip
            // 
            this.tb_sg_ip.Location = new Point(4, 18);
            this.tb_sg_ip.Name = "tb_sg_ip";
            this.tb_sg_ip.Size = new Size(90, 20);
            this.tb_sg_ip.TabIndex = 20;
            // 
            // lb_sg_ip
            // 
            this.lb_sg_ip.AutoSize = true;
            this.lb_sg_ip.Location = new Point(1, 2);
            this.lb_sg_ip.Name = "lb_sg_ip";
            this.lb_sg_ip.Size = new Size(15, 13);
            this.lb_sg_ip.TabIndex = 19;
            this.lb_sg_ip.Text = "ip";
            // 
            // pl_sad_pm
            // 
            this.pl_sad_pm.Controls.Add(this.label18);
            this.pl_sad_pm.Controls.Add(this.cb_pm_sad);
            this.pl_sad_pm.Location = new Point(448, 83);
            this.pl_sad_pm.Name = "pl_sad_pm";
            this.pl_sad_pm.Size = new Size(82, 48);
            this.pl_sad_pm.TabIndex = 50;
            this.pl_sad_pm.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(-1, 3);
            this.label18.Name = "label18";
            this.label18.Size = new Size(24, 13);
            this.label18.TabIndex = 17;
            this.label18.Text = "sad";
            // 
            // cb_pm_sad
            // 
            this.cb_pm_sad.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_pm_sad.FormattingEnabled = true;
            this.cb_pm_sad.Location = new Point(2, 18);
            this.cb_pm_sad.Name = "cb_pm_sad";
            this.cb_pm_sad.Size = new Size(54, 21);
            this.cb_pm_sad.TabIndex = 16;
            // 
            // pl_sad_sg
            // 
            this.pl_sad_sg.Controls.Add(this.label12);
            this.pl_sad_sg.Controls.Add(this.cb_sg_sad);
            this.pl_sad_sg.Location = new Point(448, 35);
            this.pl_sad_sg.Name = "pl_sad_sg";
            this.pl_sad_sg.Size = new Size(82, 48);
            this.pl_sad_sg.TabIndex = 51;
            this.pl_sad_sg.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(-1, 3);
            this.label12.Name = "label12";
            this.label12.Size = new Size(24, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "sad";
            // 
            // cb_sg_sad
            // 
            this.cb_sg_sad.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_sg_sad.FormattingEnabled = true;
            this.cb_sg_sad.Location = new Point(2, 18);
            this.cb_sg_sad.Name = "cb_sg_sad";
            this.cb_sg_sad.Size = new Size(54, 21);
            this.cb_sg_sad.TabIndex = 16;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(262, 86);
            this.label17.Name = "label17";
            this.label17.Size = new Size(39, 13);
            this.label17.TabIndex = 48;
            this.label17.Text = "remote";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(262, 37);
            this.label11.Name = "label11";
            this.label11.Size = new Size(39, 13);
            this.label11.TabIndex = 49;
            this.label11.Text = "remote";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(135, 87);
            this.label16.Name = "label16";
            this.label16.Size = new Size(33, 13);
            this.label16.TabIndex = 46;
            this.label16.Text = "name";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(135, 38);
            this.label10.Name = "label10";
            this.label10.Size = new Size(33, 13);
            this.label10.TabIndex = 47;
            this.label10.Text = "name";
            // 
            // cb_pm_remote
            // 
            this.cb_pm_remote.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_pm_remote.FormattingEnabled = true;
            this.cb_pm_remote.Location = new Point(265, 102);
            this.cb_pm_remote.Name = "cb_pm_remote";
            this.cb_pm_remote.Size = new Size(72, 21);
            this.cb_pm_remote.TabIndex = 44;
            // 
            // cb_sg_remote
            // 
            this.cb_sg_remote.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_sg_remote.FormattingEnabled = true;
            this.cb_sg_remote.Location = new Point(265, 53);
            this.cb_sg_remote.Name = "cb_sg_remote";
            this.cb_sg_remote.Size = new Size(72, 21);
            this.cb_sg_remote.TabIndex = 45;
            // 
            // cb_pm_name
            // 
            this.cb_pm_name.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_pm_name.FormattingEnabled = true;
            this.cb_pm_name.Location = new Point(137, 102);
            this.cb_pm_name.Name = "cb_pm_name";
            this.cb_pm_name.Size = new Size(102, 21);
            this.cb_pm_name.TabIndex = 42;
            // 
            // cb_sg_name
            // 
            this.cb_sg_name.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_sg_name.FormattingEnabled = true;
            this.cb_sg_name.Location = new Point(137, 53);
            this.cb_sg_name.Name = "cb_sg_name";
            this.cb_sg_name.Size = new Size(102, 21);
            this.cb_sg_name.TabIndex = 43;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new Point(3, 102);
            this.label15.Name = "label15";
            this.label15.Size = new Size(98, 20);
            this.label15.TabIndex = 40;
            this.label15.Text = "Power Meter";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(3, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(130, 20);
            this.label1.TabIndex = 41;
            this.label1.Text = "Signal Generator";
            // 
            // WCNStationCalPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pl_pad_pm);
            this.Controls.Add(this.pl_pad_sg);
            this.Controls.Add(this.pl_ip_pm);
            this.Controls.Add(this.pl_ip_sg);
            this.Controls.Add(this.pl_sad_pm);
            this.Controls.Add(this.pl_sad_sg);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cb_pm_remote);
            this.Controls.Add(this.cb_sg_remote);
            this.Controls.Add(this.cb_pm_name);
            this.Controls.Add(this.cb_sg_name);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label1);
            this.Name = "WCNStationCalPanel";
            this.Size = new Size(772, 159);
            this.pl_pad_pm.ResumeLayout(false);
            this.pl_pad_pm.PerformLayout();
            this.pl_pad_sg.ResumeLayout(false);
            this.pl_pad_sg.PerformLayout();
            this.pl_ip_pm.ResumeLayout(false);
            this.pl_ip_pm.PerformLayout();
            this.pl_ip_sg.ResumeLayout(false);
            this.pl_ip_sg.PerformLayout();
            this.pl_sad_pm.ResumeLayout(false);
            this.pl_sad_pm.PerformLayout();
            this.pl_sad_sg.ResumeLayout(false);
            this.pl_sad_sg.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace System.Windows.Forms
{
    public enum Mask
    {
        IpAddress,
        BtAddress,
        Path
    }
}
