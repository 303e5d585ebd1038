/*
 * A WPF user control that reads and writes a GEN6 target's MAC addresses and moves NV data between
 * XML and binary form. MAC Get and Set pass the index chosen in cboNV3MACselect (0 to 3) along
 * with a six-byte buffer, shown as six decimal text boxes. The NV area combines the NV2 radio, the
 * NV3 Offline checkbox and the XML-to-bin direction radio. Their Checked and Unchecked handlers
 * keep the convert button label (Push, Pull or Convert) and the visible path fields in step
 * through setXMLBinDict. bnNVConvert_Click reads the same three inputs to choose between offline
 * file conversion and an on-target NV read or write, and sends every target result to the host log
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using System.Windows.Forms;


namespace RALNOZA.QRCT.Technologies.WLAN.Controls.MAC_OTP
{
    /// <summary>
    /// Interaction logic for NV_GEN6_PTT.xaml
    /// </summary>
    public partial class NV_GEN6_PTT : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Selects which path fields setXMLBinDict shows: Offline shows the XML, bin and dictionary
        /// fields, and the other two show only XML.
        /// </summary>
        enum ConvertStatus
        {
            Offline,
            xml2Bin,
            bin2XML
        };

        #region CALLBACK_MEMBERS
        /// <summary>
        /// Set by the host through LogMessageDelegate; while it is null, log messages are dropped.
        /// </summary>
        private Delegate logMessageDelegate;

        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }
        #endregion CALLBACK_MEMBERS

        /// <summary>
        /// One dialog serves all three browse buttons, and each call to OpenFileName sets its
        /// filter afresh.
        /// </summary>
        private OpenFileDialog openFileDialog1 = new OpenFileDialog();


        /// <summary>
        /// Starts in the Pull layout (bin2XML) with MAC index 1 selected.
        /// </summary>
        public NV_GEN6_PTT()
        {
            InitializeComponent();
            setXMLBinDict(ConvertStatus.bin2XML);
            SetMACselectCBO();
        }

        #region CONTROL_METHODS

        /// <summary>
        /// Packs area, type and payload in that order for a dynamic call, so the host delegate's
        /// parameters must match these three.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] logData = new object[3];
            logData[0] = controlArea;
            logData[1] = messageType;
            logData[2] = suppliedData;

            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(logData);
            }
        }

        #endregion

        /// <summary>
        /// Indices 0 to 3 are stored as strings, which Convert.ToInt32 turns back into numbers;
        /// index 1 is the default.
        /// </summary>
        private void SetMACselectCBO()
        {
            cboNV3MACselect.Items.Clear();
            cboNV3MACselect.Items.Add("0");
            cboNV3MACselect.Items.Add("1");
            cboNV3MACselect.Items.Add("2");
            cboNV3MACselect.Items.Add("3");
            cboNV3MACselect.SelectedIndex = 1;
        }

        /// <summary>
        /// Shows each byte in decimal, e.g. 0x0A as "10", the same form bnSetMAC_Click parses back.
        /// </summary>
        private void bnGetMAC_Click(object sender, RoutedEventArgs e)
        {
            int nv3MACselect = Convert.ToInt32(cboNV3MACselect.SelectedValue);
            string strGetMACMessage = string.Empty;
            byte[] byGetMacBuf = new byte[6];

            // The buffer comes back through the out parameter, and the code reads exactly six
            // bytes from it.
            TargetFactory.Target.AccessPoint.GEN6_GET_MAC_ADDR_V2(nv3MACselect, out byGetMacBuf, ref strGetMACMessage);

            txtMAC0.Text = (byGetMacBuf[0]).ToString();
            txtMAC1.Text = (byGetMacBuf[1]).ToString();
            txtMAC2.Text = (byGetMacBuf[2]).ToString();
            txtMAC3.Text = (byGetMacBuf[3]).ToString();
            txtMAC4.Text = (byGetMacBuf[4]).ToString();
            txtMAC5.Text = (byGetMacBuf[5]).ToString();



            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strGetMACMessage);
        }

        private void bnSetMAC_Click(object sender, RoutedEventArgs e)
        {
            int nv3MACselect = Convert.ToInt32(cboNV3MACselect.SelectedValue);
            byte[] bySetMacBuf = new byte[6];
            string strSetMacMessage = string.Empty;

            // byte.TryParse parses decimal text in 0 to 255 and rejects empty text, non-numbers
            // or values above 255, before anything is sent to the device.
            if (!byte.TryParse(txtMAC0.Text, out bySetMacBuf[0]) ||
                !byte.TryParse(txtMAC1.Text, out bySetMacBuf[1]) ||
                !byte.TryParse(txtMAC2.Text, out bySetMacBuf[2]) ||
                !byte.TryParse(txtMAC3.Text, out bySetMacBuf[3]) ||
                !byte.TryParse(txtMAC4.Text, out bySetMacBuf[4]) ||
                !byte.TryParse(txtMAC5.Text, out bySetMacBuf[5]))
            {
                // Parsing stops at the first bad field, and nothing is sent to the target, so no
                // partial MAC is written.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Each MAC field must be a decimal number from 0 to 255.");
                return;
            }


            // Sends the six parsed bytes to the MAC slot chosen in cboNV3MACselect.
            TargetFactory.Target.AccessPoint.GEN6_SET_MAC_ADDR_V2(nv3MACselect, bySetMacBuf, ref strSetMacMessage);

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strSetMacMessage);
        }


        /// <summary>
        /// An empty field takes the chosen path; otherwise Yes replaces it and No appends it after
        /// a semicolon, e.g. "a.xml" plus "b.xml" gives "a.xml;b.xml". Cancelling the file dialog
        /// leaves fileName unchanged.
        /// </summary>
        private void OpenFileName(ref string fileName, string filter)
        {
            openFileDialog1.Filter = filter;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string localFile = openFileDialog1.FileName;

                if (fileName.Length == 0)
                    fileName = localFile;
                else
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show("Filename field is not empty.  Click \"yes\" to replace, \"no\" to append filename.", "Replace or Append ?", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                    if (result == DialogResult.No)
                    {
                        fileName = fileName + ";";
                        fileName = fileName + localFile;
                    }
                    else if (result == DialogResult.Yes)
                        fileName = localFile;
                }
            }
        }

        /// <summary>
        /// Passes the box's current text through OpenFileName so that it drives the
        /// replace-or-append choice, then writes the outcome back.
        /// </summary>
        private void bnNVBrowseXML_Click(object sender, RoutedEventArgs e)
        {
            string fileName = txtNvXMLPath.Text;
            OpenFileName(ref fileName, "NV Definition Files(*.xml)|*.xml");
            txtNvXMLPath.Text = fileName;
        }

        /// <summary>
        /// Same round trip as the XML browse, for the bin path with a *.bin filter.
        /// </summary>
        private void bnNVBrowseBin_Click(object sender, RoutedEventArgs e)
        {
            string fileName = txtNvBinPath.Text;
            OpenFileName(ref fileName, "BDF Files(*.bin)|*.bin");
            txtNvBinPath.Text = fileName;
        }

        /// <summary>
        /// Same round trip, for the dictionary path with a *.dat filter.
        /// </summary>
        private void bnNVBrowseDict_Click(object sender, RoutedEventArgs e)
        {
            string fileName = txtNvDictPath.Text;
            OpenFileName(ref fileName, "NV Dictionary File(*.dat)|*.dat");
            txtNvDictPath.Text = fileName;
        }

        /// <summary>
        /// Sets Push first, then switches to Convert when NV3 is selected with Offline checked, so
        /// Offline overrides the direction.
        /// </summary>
        private void rBtnXML2Bin_Checked(object sender, RoutedEventArgs e)
        {
            bnNVConvert.Content = "Push";
            setXMLBinDict(ConvertStatus.xml2Bin);
            if (rdBtnNV2.IsChecked == false)
            {
                if (chkBtnNV3Offline.IsChecked == true)
                {
                    bnNVConvert.Content = "Convert";
                    setXMLBinDict(ConvertStatus.Offline);
                }
            }
        }

        /// <summary>
        /// Mirror of the checked handler with Pull, and again Offline with NV3 turns the label into
        /// Convert.
        /// </summary>
        private void rBtnXML2Bin_Unchecked(object sender, RoutedEventArgs e)
        {
            bnNVConvert.Content = "Pull";
            setXMLBinDict(ConvertStatus.bin2XML);

            if (rdBtnNV2.IsChecked == false)
            {
                if (chkBtnNV3Offline.IsChecked == true)
                {
                    bnNVConvert.Content = "Convert";
                    setXMLBinDict(ConvertStatus.Offline);
                }
            }
        }

        /// <summary>
        /// Offline applies in both directions, so the label is Convert whichever direction radio is
        /// set.
        /// </summary>
        private void chkBtnNV3Offline_Checked(object sender, RoutedEventArgs e)
        {
            bnNVConvert.Content = "Convert";
            setXMLBinDict(ConvertStatus.Offline);
        }

        /// <summary>
        /// Falls back to Push or Pull according to the direction radio.
        /// </summary>
        private void chkBtnNV3Offline_Unchecked(object sender, RoutedEventArgs e)
        {
            if (rBtnXML2Bin.IsChecked == true)
            {
                bnNVConvert.Content = "Push";
                setXMLBinDict(ConvertStatus.xml2Bin);
            }
            else
            {
                bnNVConvert.Content = "Pull";
                setXMLBinDict(ConvertStatus.bin2XML);
            }
        }


        /// <summary>
        /// Hides Offline but keeps its checked state for when NV3 is selected again; NV2 only
        /// gets Push or Pull labels here.
        /// </summary>
        private void rdBtnNV2_Checked(object sender, RoutedEventArgs e)
        {
            chkBtnNV3Offline.Visibility = Visibility.Hidden;

            if (rBtnXML2Bin.IsChecked == true)
            {
                bnNVConvert.Content = "Push";
                setXMLBinDict(ConvertStatus.xml2Bin);
            }
            else
            {
                bnNVConvert.Content = "Pull";
                setXMLBinDict(ConvertStatus.bin2XML);
            }
        }

        /// <summary>
        /// Shows Offline again; with Offline checked only the label changes, otherwise the
        /// direction picks Push or Pull and its layout.
        /// </summary>
        private void rdBtnNV2_Unchecked(object sender, RoutedEventArgs e)
        {
            chkBtnNV3Offline.Visibility = Visibility.Visible;

            if (chkBtnNV3Offline.IsChecked == true)
                bnNVConvert.Content = "Convert";
            else
            {
                if (rBtnXML2Bin.IsChecked == true)
                {
                    bnNVConvert.Content = "Push";
                    setXMLBinDict(ConvertStatus.xml2Bin);
                }
                else
                {
                    bnNVConvert.Content = "Pull";
                    setXMLBinDict(ConvertStatus.bin2XML);
                }
            }
        }

        /// <summary>
        /// Only Offline shows the bin and dictionary fields; the XML path is visible in every
        /// status because all four convert actions use it.
        /// </summary>
        private void setXMLBinDict(ConvertStatus vStatus)
        {
            if (vStatus == ConvertStatus.Offline)
            {
                bnNVBrowseDict.Visibility = Visibility.Visible;
                txtNvDictPath.Visibility = Visibility.Visible;
                bnNVBrowseXML.Visibility = Visibility.Visible;
                txtNvXMLPath.Visibility = Visibility.Visible;
                bnNVBrowseBin.Visibility = Visibility.Visible;
                txtNvBinPath.Visibility = Visibility.Visible;
            }
            else
            {
                bnNVBrowseDict.Visibility = Visibility.Hidden;
                txtNvDictPath.Visibility = Visibility.Hidden;
                bnNVBrowseXML.Visibility = Visibility.Visible;
                txtNvXMLPath.Visibility = Visibility.Visible;
                bnNVBrowseBin.Visibility = Visibility.Hidden;
                txtNvBinPath.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The action depends on the Offline checkbox, which counts only while NV2 is not selected,
        /// and on the direction.
        /// </summary>
        private void bnNVConvert_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);

            string result = string.Empty;
            // "!= true" treats an unset NV2 radio as not selected, so Offline takes effect
            // whenever NV2 is unchecked or null.
            if (rdBtnNV2.IsChecked != true && chkBtnNV3Offline.IsChecked == true)
            {
                if (rBtnXML2Bin.IsChecked == true)
                {
                    // Offline conversions pass all three paths, and the direction decides which
                    // file is read and which is written.
                    TargetFactory.Target.AccessPoint.GEN6_READ_XML_WRITE_NVBIN(txtNvXMLPath.Text, txtNvBinPath.Text, txtNvDictPath.Text, ref result);
                }
                else
                {
                    TargetFactory.Target.AccessPoint.GEN6_READ_NVBIN_WRITE_XML(txtNvXMLPath.Text, txtNvBinPath.Text, txtNvDictPath.Text, ref result);
                }
            }
            else
            {
                if (rBtnXML2Bin.IsChecked == true)
                {
                    // Without Offline only the XML path is sent: its contents are written to the
                    // target's NV, or the target's NV is read into it.
                    TargetFactory.Target.AccessPoint.GEN6_READ_XML_WRITE_NV(txtNvXMLPath.Text, ref result);
                }
                else
                {
                    TargetFactory.Target.AccessPoint.GEN6_READ_NV_WRITE_XML(txtNvXMLPath.Text, ref result);
                }

            }

            // Logged whether or not the call succeeded; nothing else here inspects the result.
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", result);

            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }
    }
}
