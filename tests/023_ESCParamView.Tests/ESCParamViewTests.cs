using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESCParamView;
using RALNOZA.QTMInterface;
using Xunit;

namespace ESCParamView.Tests
{
    /// <summary>
    /// The ESC parameter editor, a debug-window plug-in, fed the maintenance message its host sends
    /// when a calibration test opens (needs a display, Xvfb).
    /// </summary>
    public class ESCParamViewTests
    {
        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true)[0];
        }

        private static string ParamsFile()
        {
            Node_Name node = new Node_Name
            {
                name = "LTE_B3_Dev0_0",
                rf_mode = "LTE",
                nv_generation_params = new Node_Name.NV_Generation_Params(),
                sweep_params = new List<Node_Name.Sweep_Params>
                {
                    new Node_Name.Sweep_Params { device_selection = new Node_Name.Sweep_Params.Device_Selection(), waveform = new Node_Name.Sweep_Params.Waveform() }
                }
            };
            string file = Path.Combine(Path.GetTempPath(), "esc_" + Guid.NewGuid().ToString("N") + ".xml");
            using (StreamWriter writer = new StreamWriter(file))
                new XmlSerializer(typeof(List<Node_Name>), new XmlRootAttribute("CalV4")).Serialize(writer, new List<Node_Name> { node });
            return file;
        }

        private static ParamValue Param(string name, string value)
        {
            return new ParamValue { ParamName = name, Value = new ArrayList { value } };
        }

        [Fact]
        public void TheOpenedTestsParametersAreShownEditedAndWrittenBack()
        {
            string file = ParamsFile();
            using (Form host = new Form())
            {
                CESCParamView view = new CESCParamView();
                host.Controls.Add(view);
                host.Show();
                view.OnMsg(new ArrayList
                {
                    new MsgData
                    {
                        msgType = TestMsgType.Maintenance,
                        ParamResult = new object[] { new ArrayList { Param("Tech", "LTE"), Param("Band", "3"), Param("Device", "0") }, new ArrayList() }
                    }
                });
                Find<TextBox>(view, "txt_bx_params_file").Text = file;
                Find<Button>(view, "btn_display_params").PerformClick();
                Application.DoEvents();

                TreeView tree = Find<TreeView>(view, "tree_params");
                Assert.Equal("CalV4", tree.Nodes[0].Text);
                Assert.Contains(tree.Nodes[0].Nodes.Find("rf_mode", false), n => n.Text == "rf_mode: LTE");

                // A new value for the selected parameter, then the file written back.
                tree.SelectedNode = tree.Nodes[0].Nodes["rf_mode"];
                Find<TextBox>(view, "txt_bx_new_value").Text = "GSM";
                Find<Button>(view, "btn_Update_Param").PerformClick();
                Find<Button>(view, "btn_write_params").PerformClick();
                host.Close();
            }
            System.Xml.XmlDocument saved = new System.Xml.XmlDocument();
            saved.Load(file);
            Assert.Equal("CalV4", saved.DocumentElement.Name);
            Assert.Equal("GSM", saved.SelectSingleNode("/CalV4/Node_Name[@name='LTE_B3_Dev0_0']/RF_Mode").InnerText);
        }

        [Fact]
        public void AMissingFileOrNoSelectedParameterLeavesTheTreeEmpty()
        {
            using (Form host = new Form())
            {
                CESCParamView view = new CESCParamView();
                host.Controls.Add(view);
                host.Show();
                Find<TextBox>(view, "txt_bx_params_file").Text = Path.Combine(Path.GetTempPath(), "esc_" + Guid.NewGuid().ToString("N") + ".xml");
                Find<Button>(view, "btn_display_params").PerformClick();
                Find<TextBox>(view, "txt_bx_new_value").Text = "GSM";
                Find<Button>(view, "btn_Update_Param").PerformClick();

                Assert.Empty(Find<TreeView>(view, "tree_params").Nodes);
                host.Close();
            }
        }
    }
}
