/*
 * A Windows Forms page that converts an XML char table into a binary file of fixed-size records.
 * Two browse buttons fill the input and output path boxes, and the convert button reads those
 * paths. It reads the XML with XmlTextReader and keeps the latest rf_mode, device, channel and
 * pa_state attribute values. Each bias attribute then emits one record for the current power. When
 * an APTTable element closes, filler records are added to bring that table up to a fixed count.
 */
namespace QRCT.GUI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
    using System.Linq.Expressions;
    using System.Xml;

	/// <summary>
	/// Page that converts an APT char table input file to a binary file.
	/// </summary>
  public class pageAPTtoBinary : genericTestApi
	{
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.TextBox txt_bx_apt_file;
    private System.Windows.Forms.TextBox txt_bx_binary_file;
    private System.Windows.Forms.Label lbl_apt_file;
    private System.Windows.Forms.Button btn_convert_2_apt;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lbl_binary_location;
    private System.Windows.Forms.Button btn_apt_file;
    private System.Windows.Forms.Button btn_binary_file;
    /// <summary>
    /// Both dialogs are created once and reused across clicks.
    /// </summary>
    private System.Windows.Forms.OpenFileDialog apt_file_dialog = new OpenFileDialog();
    private System.Windows.Forms.SaveFileDialog binary_file_dialog = new SaveFileDialog();
    
    public pageAPTtoBinary()
		{
			InitializeComponent();
      testApiTitle = "Convert Char table Input to Binary";
      this.Load += new System.EventHandler(loadDefaultValues_Load);
		}
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }	
    /*====================================================================*/
    /*====================================================================*/
    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.txt_bx_apt_file = new System.Windows.Forms.TextBox();
      this.txt_bx_binary_file = new System.Windows.Forms.TextBox();
      this.lbl_apt_file = new System.Windows.Forms.Label();
      this.lbl_binary_location = new System.Windows.Forms.Label();
      this.btn_convert_2_apt = new System.Windows.Forms.Button();
      this.btn_apt_file = new System.Windows.Forms.Button();
      this.btn_binary_file = new System.Windows.Forms.Button();
      this.groupBox5.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.txt_bx_apt_file);
      this.groupBox5.Controls.Add(this.lbl_apt_file);
      this.groupBox5.Controls.Add(this.btn_convert_2_apt);
      this.groupBox5.Controls.Add(this.btn_apt_file);
      this.groupBox5.Controls.Add(this.lbl_binary_location);
      this.groupBox5.Controls.Add(this.txt_bx_binary_file);
      this.groupBox5.Controls.Add(this.btn_binary_file);
      this.groupBox5.Location = new System.Drawing.Point(8, 8);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(800, 150);
      this.groupBox5.TabIndex = 6;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Convert Char table Input to Binary";
      // 
      // txt_bx_apt_file
      // 
      this.txt_bx_apt_file.Location = new System.Drawing.Point(190, 20);
      this.txt_bx_apt_file.Name = "txt_bx_apt_file";
      this.txt_bx_apt_file.ReadOnly = false;
      this.txt_bx_apt_file.Size = new System.Drawing.Size(504, 20);
      this.txt_bx_apt_file.TabIndex = 1;
      this.txt_bx_apt_file.Text = "";
      // 
      // txt_bx_binary_file
      // 
      this.txt_bx_binary_file.Location = new System.Drawing.Point(190, 50);
      this.txt_bx_binary_file.Name = "txt_bx_binary_file";
      this.txt_bx_binary_file.ReadOnly = false;
      this.txt_bx_binary_file.Size = new System.Drawing.Size(504, 20);
      this.txt_bx_binary_file.TabIndex = 3;
      this.txt_bx_binary_file.Text = "";
      // 
      // lbl_apt_file
      // 
      this.lbl_apt_file.Location = new System.Drawing.Point(10, 20);
      this.lbl_apt_file.Name = "lbl_apt_file";
      this.lbl_apt_file.Size = new System.Drawing.Size(160, 16);
      this.lbl_apt_file.Text = "APT Char Input File Location";
      // 
      // lbl_binary_location
      // 
      this.lbl_binary_location.Location = new System.Drawing.Point(10, 50);
      this.lbl_binary_location.Name = "lbl_apt_file";
      this.lbl_binary_location.Size = new System.Drawing.Size(160, 16);
      this.lbl_binary_location.Text = "Binary Char Input File Location";
      // 
      // btn_convert_2_apt
      // 
      this.btn_convert_2_apt.Location = new System.Drawing.Point(300, 75);
      this.btn_convert_2_apt.Name = "btn_convert_2_apt";
      this.btn_convert_2_apt.Size = new System.Drawing.Size(200, 20);
      this.btn_convert_2_apt.TabIndex = 5;
      this.btn_convert_2_apt.Text = "Convert Char table input file to Binary";
      this.btn_convert_2_apt.Click += new System.EventHandler(this.btn_convert_2_apt_Click);
      // 
      // btn_apt_file
      // 
      this.btn_apt_file.Location = new System.Drawing.Point(705, 20);
      this.btn_apt_file.Name = "btn_apt_file";
      this.btn_apt_file.Size = new System.Drawing.Size(40, 20);
      this.btn_apt_file.TabIndex = 2;
      this.btn_apt_file.Text = "...";
      this.btn_apt_file.Click += new System.EventHandler(this.btn_apt_file_Click);
      // 
      // btn_binary_file
      // 
      this.btn_binary_file.Location = new System.Drawing.Point(705, 50);
      this.btn_binary_file.Name = "btn_binary_file";
      this.btn_binary_file.Size = new System.Drawing.Size(40, 20);
      this.btn_binary_file.TabIndex = 4;
      this.btn_binary_file.Text = "...";
      this.btn_binary_file.Click += new System.EventHandler(this.btn_binary_file_Click);
      // 
      // pageAPTtoBinary
      // 
      this.Controls.Add(this.groupBox5);
      this.Name = "pageAPTtoBinary";
      this.Size = new System.Drawing.Size(840, 328);
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
    /*====================================================================*/
    #region Event Handlers
    /*====================================================================*/

    private void btn_convert_2_apt_Click(object sender, System.EventArgs e)
    {
      XmlTextReader xml_reader_apt; 
      // Holds rf_mode, device, channel and pa_state in that order, as strings, until a record is
      // written.
      string[] mode = new string[4];
      // Sized to number_of_pwrs_biases, so a pa_state group can hold at most 100 pwr/bias pairs
      // before indexing fails.
      string[] pwrs = new string[100];
      string[] biases = new string[100];
      int index = 0;
      int duplicates = 0;
      int number_of_pwrs_biases = 100;       // number of entires for pwrs and biases
      short pwr;
      // Starts at the short maximum, so the first power read differs from it unless it scales to
      // 32767.
      short previous_pwr = 32767;

      xml_reader_apt = new System.Xml.XmlTextReader(txt_bx_apt_file.Text.ToString());
      xml_reader_apt.XmlResolver = null;
      // FileMode.Create truncates an existing output file before anything is written.
      FileStream binary_file = new FileStream(txt_bx_binary_file.Text.ToString(), FileMode.Create);
      BinaryWriter bin_writer = new BinaryWriter(binary_file);
      while (xml_reader_apt.Read())
      {
        switch (xml_reader_apt.NodeType)
        {
          case System.Xml.XmlNodeType.Element: // The node is an element.
            if (xml_reader_apt.HasAttributes)
            {
              while (xml_reader_apt.MoveToNextAttribute())
              {
                // Attribute order matters: a pwr must be read before its bias, because the bias
                // branch parses pwrs[index].
                if (xml_reader_apt.Name != "pwr" && xml_reader_apt.Name != "bias")
                {
                  if (xml_reader_apt.Name == "rf_mode") { mode[0] = xml_reader_apt.Value; }
                  else if (xml_reader_apt.Name == "device") { mode[1] = xml_reader_apt.Value; }
                  else if (xml_reader_apt.Name == "channel") { mode[2] = xml_reader_apt.Value; }
                  else if (xml_reader_apt.Name == "pa_state")
                  { mode[3] = xml_reader_apt.Value; index = 0; duplicates = 0; }
                }
                else if (xml_reader_apt.Name == "pwr") { pwrs[index] = xml_reader_apt.Value; }
                else if (xml_reader_apt.Name == "bias")
                {
                  biases[index] = xml_reader_apt.Value;
                  // Scales by ten and rounds to an integer, so "3.0" becomes 30 and "3.1" becomes
                  // 31. "3.0" followed by "3.04" gives 30 twice, and the second counts as a
                  // duplicate.
                  pwr = (short)Math.Round(float.Parse(pwrs[index], System.Globalization.CultureInfo.InvariantCulture) * 10);  // to deal with 3.0 and 3.1
                  // Only a change from the previous power writes a record. A repeat is counted but
                  // still advances index.
                  if (pwr != previous_pwr)
                  {
                    // Each record is 13 bytes, little-endian: byte, byte, 4-byte uint channel,
                    // byte pa_state, 2-byte power, 4-byte uint bias.
                    bin_writer.Write(byte.Parse(mode[0]));  // for byte width
                    bin_writer.Write(byte.Parse(mode[1]));  // for byte device
                    bin_writer.Write(uint.Parse(mode[2]));  // for width 4 bytes
                    bin_writer.Write(byte.Parse(mode[3]));  // for byte pa_state
                    bin_writer.Write(pwr); // width 2 bytes
                    bin_writer.Write(uint.Parse(biases[index]));  // width 4 bytes
                    previous_pwr = pwr;
                  } 
                  else
                    duplicates += 1;

                  index += 1;
                }
              }
            }
            break;
          case System.Xml.XmlNodeType.EndElement: // The end of an element.
            if (xml_reader_apt.Name == "APTTable")
            {
              // Pads with filler records until index reaches 100 plus duplicates, giving 100
              // records per table. For example, 40 bias entries with 2 duplicates write 38
              // records, then this loop runs from 40 to 101 and writes 62 fillers.
              for (; index<(number_of_pwrs_biases+duplicates); index++)
              {
                bin_writer.Write(byte.Parse(mode[0]));  // for byte width
                bin_writer.Write(byte.Parse(mode[1]));  // for byte device
                bin_writer.Write(uint.Parse(mode[2]));  // for width 4 bytes
                bin_writer.Write(byte.Parse(mode[3]));  // for byte pa_state
                // Filler records use the short maximum as the power and the uint maximum as the
                // bias.
                bin_writer.Write(short.Parse("32767"));  // width 2 bytes
                bin_writer.Write(uint.Parse("4294967295"));  // width 4 bytes
              }
            }
            break;
        }
      }
      // The writer is closed before the stream so its buffered bytes are flushed to the file.
      bin_writer.Close();
      binary_file.Close();
      xml_reader_apt.Close();
    }
    /*==================================================================*/
    private void btn_apt_file_Click(object sender, System.EventArgs e)
    {
      string fileName = txt_bx_apt_file.Text;
      apt_file_dialog.Filter = "APT File(*.xml)|*.xml";
      // If the dialog is cancelled, the original text is written back unchanged.
      if (apt_file_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        string selectedFile = apt_file_dialog.FileName;

        if (fileName.Length == 0)
        {
          fileName = selectedFile;  // just the file
        }
        else
        {
          // A non-empty box asks whether to replace the path or append to it. Yes replaces it, and
          // No appends with a semicolon separator.
          DialogResult result = MessageBox.Show("Filename field is not empty.  Click \"yes\" to replace, \"no\" to append filename.", "Replace or Append ?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);
          if (result == DialogResult.No)  // append the name
          {
            fileName += ";";
            fileName += selectedFile;
          }
          else if (result == DialogResult.Yes)
          {
            fileName = selectedFile;  // just the file
          }
        }
      }
      txt_bx_apt_file.Text = fileName;
    }
    /*==================================================================*/
    private void btn_binary_file_Click(object sender, System.EventArgs e)
    {
      string fileName = txt_bx_binary_file.Text;
      // SaveFile leaves fileName untouched on cancel, so the box keeps its previous value.
      SaveFile(ref fileName, "Binary APT File  (*.apt)|*.apt");
      txt_bx_binary_file.Text = fileName;
    }
    /*==================================================================*/
    // procedure to open a save file dialog box and return the selected file name
    private void SaveFile(ref string fileName, string filter)
    {
      binary_file_dialog.Filter = filter;
      if (binary_file_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        string selectedFile = binary_file_dialog.FileName;
        fileName = selectedFile;  // just the file
      }
    }
    /*==================================================================*/
    #endregion

	}
}
