/*
 * Builds a modal editor for one setting of a sequence configuration, picked by an edit type. The
 * constructors fill the controls: one from a plain string, the other from a copy of the selected
 * row of a caller's grid. On load, the same edit type decides which panels are shown and how far
 * the form shrinks. When Apply is pressed, the edited value goes into Tag before the dialog closes
 * with OK: a string for the text and library types, or a column-name-to-value Dictionary for
 * device, device group and resource rows. Several handlers keep the device controls in step, for
 * example the mobile or instrument panels and the RF port list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MireTor
{
    public partial class QSeqPopUpEditForm : Form
    {
        /// <summary>
        /// Set once in each constructor and read again by the Load and Apply handlers, so one form
        /// instance always edits a single kind of item.
        /// </summary>
        Common.EditTypes EditType;
        /// <summary>
        /// user select
        /// </summary>
        public QSeqPopUpEditForm(Common.EditTypes et, DataGridView dgvr, int selectRow)
        {
            // Stored before InitializeComponent so that the edit type is already known when the
            // designer wiring is in place and Load fires later.
            this.EditType = et;
            InitializeComponent();
            // Must run after InitializeComponent, because it fills combo boxes and the status grid
            // that the designer creates.
            InitControls(et, dgvr, selectRow);
        }

        /// <summary>
        /// no user select
        /// </summary>
        public QSeqPopUpEditForm(Common.EditTypes et, string oriData)
        {
            this.EditType = et;
            InitializeComponent();
            InitControls(et, oriData);
        }

        /// <summary>
        /// Fills the single text box for the string-only edit types. It strips the fixed prefix or
        /// suffix that the Load handler later shows as labels around the box, so the user edits
        /// only the variable part.
        /// </summary>
        void InitControls(Common.EditTypes et, string oriData)
        {
            string tmp = "";
            switch (et)
            {
                case Common.EditTypes.TesterName:
                    this.tbUserInput.Text = oriData;
                    break;

                case Common.EditTypes.DomainName:
                    this.tbUserInput.Text = oriData;
                    break;

                case Common.EditTypes.SeqLogTxt:
                    // Example: "%DATE_TIME%_seq.txt" becomes "seq", and Apply then adds the prefix
                    // and ".txt" back.
                    tmp = oriData.Replace("%DATE_TIME%_", "");
                    tmp = tmp.Replace(".txt", "");
                    this.tbUserInput.Text = tmp;
                    break;

                case Common.EditTypes.SheetLog:
                    this.tbUserInput.Text = oriData.Replace(".xsl", "");
                    // Only sheet logs get the browse button, which can replace the text with a
                    // full file path.
                    this.btnFile.Visible = true;
                    break;

                case Common.EditTypes.XmlLog:
                    tmp = oriData.Replace("%DATE_TIME%_", "");
                    // Removes both the date prefix and the group-id suffix, matching the two
                    // labels set for XmlLog in Load.
                    tmp = tmp.Replace("_%DEVICE_GROUP_ID%", "");
                    this.tbUserInput.Text = tmp;
                    break;
            }
            // The unedited value stays visible, read-only, in the text panel that the default
            // branch of Load shows.
            this.tbOri.Text = oriData;
        }

        /// <summary>
        /// Copies the selected row of the caller's grid into the read-only status grid, then splits
        /// that row's values into the typed controls for the edit type. Any exception thrown along
        /// the way is caught by the empty handler at the end, so the form still opens with whatever
        /// was filled before the failure.
        /// </summary>
        void InitControls(Common.EditTypes et, DataGridView dgvr, int selectRow)
        {
            string tmp = "";
            try
            {
                switch (et)
                {
                    #region DeviceCfg

                    case Common.EditTypes.DeviceCfg:
                        // One list is reused for three ranges: 0 to 99 for Pad, Sad and device ID,
                        // -1 to 99 for the COM port, and 0 to 300 in steps of 5 for the timeout.
                        List<string> intPor = new List<string>();
                        for (int i = 0; i < 100; i++)
                        {
                            intPor.Add(i.ToString());
                        }
                        cbPad.Items.AddRange(intPor.ToArray());
                        this.cbSad.Items.AddRange(intPor.ToArray());
                        this.cbDeviceID.Items.AddRange(intPor.ToArray());
                        intPor.Clear();

                        for (int i = -1; i < 100; i++)
                        {
                            intPor.Add(i.ToString());
                        }
                        this.cbComPort.Items.AddRange(intPor.ToArray());
                        intPor.Clear();

                        // Loop runs 61 times (i = 0..60), so the last timeout offered is 5 * 60 =
                        // 300.
                        for (int i = 0; i <= 60; i++)
                        {
                            intPor.Add((5 * i).ToString());
                        }
                        this.cbTimeout.Items.AddRange(intPor.ToArray());

                        this.cbBid.Items.AddRange(new string[] { "0", "1", "2", "3" });
                        this.cbDiagMode.Items.AddRange(new string[] { "QPST", "QPHONEMS", "USER_DEFINED" });
                        this.cbNotInUse.Items.AddRange(new string[] { "true", "false" });
                        this.cbUUT.Items.AddRange(new string[] { "True", "False" });

                        this.cbRFPortID.Items.AddRange(new string[]
                            {
                              "RFAC", "MAIN", "PORT0", "PORT1", "PORT2",
                              "RF1A", "RFIO1", "RFIO2"
                            });

                        // Clones of the source columns give the status grid the same column names,
                        // and the lookups below such as Cells["ID"] depend on those names.
                        foreach (DataGridViewColumn dgvc in dgvr.Columns)
                        {
                            DataGridViewColumn newColumn = (DataGridViewColumn)dgvc.Clone();
                            this.dgStatus.Columns.Add(newColumn);
                        }
                        // Row 0 is cloned only as a template with the right cells. The values are
                        // then copied by position from the selected row, so the source grid needs
                        // at least one row.
                        DataGridViewRow newDgvr = (DataGridViewRow)dgvr.Rows[0].Clone();
                        int i2 = 0;
                        foreach (DataGridViewCell cell in dgvr.Rows[selectRow].Cells)
                        {
                            newDgvr.Cells[i2].Value = cell.Value;
                            i2++;
                        }
                        this.dgStatus.Rows.Add(newDgvr);

                        this.dgStatus.Refresh();
                        this.dgStatus.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                        // For the grid's new-row placeholder, only the status grid is filled and
                        // the editing controls stay blank.
                        if (!dgvr.Rows[selectRow].IsNewRow)
                        {
                            #region

                            this.cbDeviceID.Text = newDgvr.Cells["ID"].Value.ToString();

                            // The grid stores NOTINUSE while the combo box is labelled "In Use",
                            // so the value is inverted here and inverted back when Apply is
                            // pressed.
                            if (newDgvr.Cells["NOTINUSE"].Value.ToString() == "true")
                            {
                                this.cbNotInUse.Text = "false";
                            }
                            else { this.cbNotInUse.Text = "true"; }

                            // Setting the UUT text selects an item and fires
                            // cbUUT_SelectedValueChanged, which rebuilds the Type list. Type is
                            // set only after this, so that rebuild does not overwrite it.
                            this.cbUUT.Text = newDgvr.Cells["UUT"].Value.ToString();
                            this.cbType.Text = newDgvr.Cells["Type"].Value.ToString();
                            tmp = newDgvr.Cells["ConfigString"].Value.ToString();

                            if (newDgvr.Cells["UUT"].Value.ToString() == "True")
                            {
                                //Mobile
                                string[] tmpstr = tmp.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                // Example: "CONNECT=MSM8660:-1:TIMEOUT_SEC:120" splits into four
                                // parts, giving diag mode "MSM8660", COM port "-1" and timeout
                                // "120". Part 2 is the fixed TIMEOUT_SEC key. Any other part count
                                // leaves the mobile fields empty.
                                if (tmpstr.Length == 4)
                                {
                                    //ConnectString=MSM8660:-1:TIMEOUT_SEC:120
                                    tmp = tmpstr[0].Replace("CONNECT=", "");
                                    this.cbDiagMode.Text = tmp;
                                    this.cbComPort.Text = tmpstr[1];
                                    this.cbTimeout.Text = tmpstr[3];
                                }
                            }
                            else
                            {
                                // Connect String     = CONNECT=GPIB1::20::0::INSTR|RF_PORT_IDS=RF1A
                                string[] tmpStrs = tmp.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                                // Only a string with exactly one "|" is split into connection and
                                // port parts. A string with no "|" at all goes to the else branch
                                // as a raw connect string.
                                if (tmpStrs.Length == 2)
                                {
                                    // CONNECT=GPIB1::20::0::INSTR
                                    string[] sourceStr = tmpStrs[0].Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                                    if (sourceStr.Length > 3)
                                    {
                                        #region

                                        // Connect String     = CONNECT=GPIB1::20::0::INSTR|RF_PORT_IDS=RF1A
                                        this.cbBid.Text = sourceStr[0].Replace("CONNECT=GPIB", "");
                                        this.cbPad.Text = sourceStr[1];
                                        this.cbSad.Text = sourceStr[2];
                                        this.tbPortId.Text = tmpStrs[1].Replace("RF_PORT_IDS=", "");

                                        #endregion
                                    }
                                    else
                                    {
                                        #region

                                        // Connect String     = CONNECT=CMW500::127.0.0.1|RF_PORT_IDS=MAIN
                                        this.tbVisaString.Text = tmpStrs[0].Replace("CONNECT=", "");
                                        this.tbPortId.Text = tmpStrs[1].Replace("RF_PORT_IDS=", "");
                                        // Checking the box fires cbOtherVisaString_CheckedChanged,
                                        // which enables the free-text box and disables the GPIB
                                        // combos.
                                        this.cbOtherVisaString.Checked = true;

                                        #endregion
                                    }
                                }
                                else
                                {
                                    #region

                                    this.tbVisaString.Text = tmp;
                                    this.tbPortId.Text = "";
                                    this.cbOtherVisaString.Checked = true;

                                    #endregion
                                }
                            }

                            #endregion
                        }

                        break;

                    #endregion

                    #region DLL

                    case Common.EditTypes.DLL:
                        this.cbDll.Items.AddRange(new string[]
                            {
                              "QSEQ_Device_Qualcomm_Mobile", "QSEQ_Device_RohdeSchwarz_CMW500", "QSEQ_Device_Anritsu_MT8820C",
                              "QSEQ_Device_Anritsu_MT8870A", "QSEQ_Device_Agilent_EXx", "QSEQ_Device_Litepoint_IQXSTREAM",
                              "QSEQ_Device_NationalInstrument_MCT", "QSEQ_Device_Aeroflex_PXI_3000", "QSEQ_PathLossManager",
                              "QSEQ_Algorithm_Qualcomm_NSVFS", "QSEQ_Utility_Qualcomm", "QMSL_MSVC10R"
                            });

                        foreach (DataGridViewColumn dgvc in dgvr.Columns)
                        {
                            DataGridViewColumn newColumn = (DataGridViewColumn)dgvc.Clone();
                            this.dgStatus.Columns.Add(newColumn);
                        }
                        DataGridViewRow newDgvr2 = (DataGridViewRow)dgvr.Rows[0].Clone();
                        int i3 = 0;
                        foreach (DataGridViewCell cell in dgvr.Rows[selectRow].Cells)
                        {
                            newDgvr2.Cells[i3].Value = cell.Value;
                            i3++;
                        }
                        this.dgStatus.Rows.Add(newDgvr2);

                        this.dgStatus.Refresh();
                        this.dgStatus.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                        if (!dgvr.Rows[selectRow].IsNewRow)
                        {
                            // The ".dll" extension is shown as a label instead, and Apply appends
                            // it again.
                            this.cbDll.Text = newDgvr2.Cells["DLL"].Value.ToString().Replace(".dll", "");
                        }
                        break;

                    #endregion

                    #region resource

                    // Resource rows are copied the same way as the other grid types, and their
                    // "name" and "config" columns map directly to the two text boxes.
                    case Common.EditTypes.Resource:

                        foreach (DataGridViewColumn dgvc in dgvr.Columns)
                        {
                            DataGridViewColumn newColumn = (DataGridViewColumn)dgvc.Clone();
                            this.dgStatus.Columns.Add(newColumn);
                        }
                        DataGridViewRow newDgvr3 = (DataGridViewRow)dgvr.Rows[0].Clone();
                        int i4 = 0;
                        foreach (DataGridViewCell cell in dgvr.Rows[selectRow].Cells)
                        {
                            newDgvr3.Cells[i4].Value = cell.Value;
                            i4++;
                        }
                        this.dgStatus.Rows.Add(newDgvr3);

                        this.dgStatus.Refresh();
                        this.dgStatus.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                        if (!dgvr.Rows[selectRow].IsNewRow)
                        {
                            this.tbUserInput.Text = newDgvr3.Cells["name"].Value.ToString();
                            this.tbUseInput2.Text = newDgvr3.Cells["config"].Value.ToString();
                        }

                        break;
                    #endregion

                    #region DeviceGroup

                    case Common.EditTypes.DeviceGroup:
                        List<string> ints = new List<string>();
                        for (int i = 0; i < 100; i++)
                        {
                            ints.Add(i.ToString());
                        }
                        this.cbIdGroup.Items.AddRange(ints.ToArray());

                        foreach (DataGridViewColumn dgvc in dgvr.Columns)
                        {
                            DataGridViewColumn newColumn = (DataGridViewColumn)dgvc.Clone();
                            this.dgStatus.Columns.Add(newColumn);
                        }
                        DataGridViewRow newDgvr4 = (DataGridViewRow)dgvr.Rows[0].Clone();
                        int i5 = 0;
                        foreach (DataGridViewCell cell in dgvr.Rows[selectRow].Cells)
                        {
                            newDgvr4.Cells[i5].Value = cell.Value;
                            i5++;
                        }
                        this.dgStatus.Rows.Add(newDgvr4);

                        this.dgStatus.Refresh();
                        this.dgStatus.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                        if (!dgvr.Rows[selectRow].IsNewRow)
                        {
                            // Setting the ID fires cbIdGroup_TextChanged, which changes the suffix
                            // label to "_<ID>.txt" before the template is stripped below.
                            this.cbIdGroup.Text = newDgvr4.Cells["ID"].Value.ToString();
                            tmp = newDgvr4.Cells["DeviceLogFileNameTemplate"].Value.ToString();
                            tmp = tmp.Replace("%DATE_TIME%_", "");
                            // Example: ID "3" and template "%DATE_TIME%_dev_3.txt" leave "dev" in
                            // the edit box.
                            tmp = tmp.Replace("_" + newDgvr4.Cells["ID"].Value.ToString() + ".txt", "");
                            this.tbUseInput2.Text = tmp;
                        }
                        break;

                        #endregion
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The first switch shows the panels for the edit type and reclaims the space of the unused
        /// ones. The second sets the labels that Apply later wraps around the user's text.
        /// </summary>
        private void QSeqPopUpEditForm_Load(object sender, EventArgs e)
        {
            switch (EditType)
            {
                case Common.EditTypes.DeviceCfg:
                    this.plGrid.Visible = true;
                    this.plDevice.Visible = true;
                    // Removes the hidden edit panel's 50 pixels: plDevice moves from y 187 to 137
                    // and plSave from 462 to 412.
                    this.Height -= this.plEdit.Height;
                    this.plDevice.Location = new System.Drawing.Point(this.plDevice.Location.X, this.plDevice.Location.Y - this.plEdit.Height);
                    this.plSave.Location = new System.Drawing.Point(this.plSave.Location.X, this.plSave.Location.Y - this.plEdit.Height);
                    break;

                case Common.EditTypes.DLL:
                    this.cbDll.Visible = true;
                    this.plGrid.Visible = true;
                    this.plEdit.Visible = true;
                    // Every type other than DeviceCfg hides the 269-pixel device panel, so plSave
                    // moves from y 462 up to 193 and the form shrinks by the same amount.
                    this.Height -= this.plDevice.Height;
                    this.plSave.Location = new System.Drawing.Point(this.plSave.Location.X, this.plSave.Location.Y - this.plDevice.Height);
                    break;

                case Common.EditTypes.Resource:
                    this.plGrid.Visible = true;
                    this.plEdit.Visible = true;
                    this.plEdit2.Visible = true;
                    this.Height -= this.plDevice.Height;
                    this.plSave.Location = new System.Drawing.Point(this.plSave.Location.X, this.plSave.Location.Y - this.plDevice.Height);
                    break;

                case Common.EditTypes.DeviceGroup:
                    this.plID.Visible = true;
                    this.plEdit2.Visible = true;
                    this.plGrid.Visible = true;
                    this.Height -= this.plDevice.Height;
                    this.plSave.Location = new System.Drawing.Point(this.plSave.Location.X, this.plSave.Location.Y - this.plDevice.Height);
                    break;

                // Covers the string-only types, which show the original value in plTxt instead of
                // the status grid.
                default:
                    this.plTxt.Visible = true;
                    this.plEdit.Visible = true;
                    this.Height -= this.plDevice.Height;
                    this.plSave.Location = new System.Drawing.Point(this.plSave.Location.X, this.plSave.Location.Y - this.plDevice.Height);
                    break;
            }

            switch (EditType)
            {
                #region En

                case Common.EditTypes.TesterName:
                    lbItem.Text = "Tester name:";
                    lbPre.Text = "";
                    lbExt.Text = "";
                    break;

                case Common.EditTypes.DomainName:
                    lbItem.Text = "Domain name:";
                    lbPre.Text = "";
                    lbExt.Text = "";
                    break;

                case Common.EditTypes.SeqLogTxt:
                    lbItem.Text = "Sequence log file name:";
                    lbPre.Text = "%DATE_TIME%_";
                    lbExt.Text = ".txt";
                    break;

                case Common.EditTypes.SheetLog:
                    lbItem.Text = "Combined log sheet:";
                    lbPre.Text = "";
                    lbExt.Text = ".xsl";
                    break;

                case Common.EditTypes.XmlLog:
                    lbItem.Text = "Xml log file name:";
                    lbPre.Text = "%DATE_TIME%_";
                    lbExt.Text = "_%DEVICE_GROUP_ID%";
                    break;

                case Common.EditTypes.DLL:
                    lbItem.Text = "Libraries:";
                    lbPre.Text = "";
                    lbExt.Text = ".dll";
                    break;

                case Common.EditTypes.DeviceGroup:
                    // Only the prefix is set here. The suffix label is kept up to date by
                    // cbIdGroup_TextChanged.
                    lbItem2.Text = "Device log name:";
                    lbPre2.Text = "%DATE_TIME%_";
                    break;

                case Common.EditTypes.Resource:
                    lbItem.Text = "name";
                    lbPre.Text = "";
                    lbExt.Text = "";
                    lbItem2.Text = "config";
                    lbPre2.Text = "";
                    lbExt2.Text = "";
                    break;

                    #endregion
            }
        }

        /// <summary>
        /// Runs before the button's OK dialog result closes the form. The caller reads the outcome
        /// from Tag, and Cancel never sets it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string tmp = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            switch (EditType)
            {
                case Common.EditTypes.TesterName:
                case Common.EditTypes.DomainName:
                case Common.EditTypes.SeqLogTxt:
                case Common.EditTypes.SheetLog:
                case Common.EditTypes.XmlLog:
                    // Any copy of the prefix or suffix that the user typed is removed before both
                    // are added once. Example: "mylog.txt" for SeqLogTxt becomes
                    // "%DATE_TIME%_mylog.txt". After a file is browsed, lbExt is empty, so the
                    // chosen path is kept unchanged.
                    string fN = tbUserInput.Text;
                    if (!string.IsNullOrEmpty(lbPre.Text))
                    {
                        fN = fN.Replace(lbPre.Text, "");
                    }
                    if (!string.IsNullOrEmpty(lbExt.Text))
                    {
                        fN = fN.Replace(lbExt.Text, "");
                    }
                    fN = lbPre.Text + fN + lbExt.Text;
                    this.Tag = fN;
                    break;

                case Common.EditTypes.DLL:
                    string dllFile = cbDll.Text + ".dll";
                    this.Tag = dllFile;
                    break;

                case Common.EditTypes.DeviceGroup:
                    dic.Clear();
                    dic.Add("ID", cbIdGroup.Text);
                    // Gives "%DATE_TIME%_" + name + "_<ID>.txt", the reverse of the stripping done
                    // in InitControls.
                    dic.Add("DeviceLogFileNameTemplate", lbPre2.Text + tbUseInput2.Text + lbExt2.Text);
                    this.Tag = dic;
                    break;

                case Common.EditTypes.Resource:
                    dic.Clear();
                    dic.Add("name", tbUserInput.Text);
                    dic.Add("config", tbUseInput2.Text);
                    this.Tag = dic;
                    break;

                case Common.EditTypes.DeviceCfg:
                    dic.Clear();
                    dic.Add("ID", cbDeviceID.Text);
                    // Turns the "In Use" choice back into the stored NOTINUSE value.
                    dic.Add("NOTINUSE", this.cbNotInUse.Text == "true" ? "false" : "true");
                    dic.Add("UUT", this.cbUUT.Text);

                    // Type is upper-cased, so a value typed in any case is stored in upper case.
                    dic.Add("Type", this.cbType.Text.ToUpper());
                    tmp = "";

                    // Only the exact text "False" builds an instrument string. "True" or an empty
                    // selection falls through to the mobile format.
                    if (this.cbUUT.Text == "False")
                    {
                        //Inst
                        bool isConnectInstr = true;
                        tmp = this.tbPortId.Text;
                        if (string.IsNullOrEmpty(tmp))
                        {
                            isConnectInstr = false;
                        }
                        else if (tmp.LastIndexOf(",") == tmp.Length - 1)
                        {
                            // The port list built by cbRFPortID_SelectedIndexChanged always ends
                            // with a comma, and this drops it. Example: "MAIN,RF1A," becomes
                            // "MAIN,RF1A".
                            tmp = tmp.Substring(0, tmp.Length - 1);
                        }

                        if (cbOtherVisaString.Checked)
                        {
                            tmp = isConnectInstr ?
                                (this.tbVisaString.Text.StartsWith("CONNECT=") ? "" : "CONNECT=") + this.tbVisaString.Text +
                                 "|RF_PORT_IDS=" + tmp : this.tbVisaString.Text;
                        }
                        else
                        {
                            //DEVICE_CONNECT_STRING_FMT = CONNECT=GPIB<INST_GPIB_BOARD_NO>::<INST_GPIB_ADDR_PAD>::<INST_GPIB_ADDR_SAD>::INSTR
                            tmp = isConnectInstr ?
                                "CONNECT=GPIB" + this.cbBid.Text + "::" + this.cbPad.Text + "::" + this.cbSad.Text + "::INSTR|RF_PORT_IDS=" + tmp :
                                "CONNECT=GPIB" + this.cbBid.Text + "::" + this.cbPad.Text + "::" + this.cbSad.Text + "::INSTR";
                        }
                    }
                    else
                    {
                        //Mobile Phone
                        tmp = "CONNECT=" + this.cbDiagMode.Text + ":" + this.cbComPort.Text + ":TIMEOUT_SEC:" + this.cbTimeout.Text;
                    }
                    dic.Add("ConfigString", tmp);
                    this.Tag = dic;
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way leaves its dialog result as Cancel, and Tag stays
            // unset.
            this.Close();
        }

        /// <summary>
        /// Switches between the mobile and instrument panels and replaces the Type choices. The
        /// mobile case auto-selects its only type, while the instrument case leaves Type unselected
        /// until the user or InitControls sets it.
        /// </summary>
        private void cbUUT_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.cbUUT.Text == "True")
            {
                this.plMobile.Visible = true;
                this.plInst.Visible = false;
                this.cbType.Items.Clear();
                this.cbType.Items.AddRange(new string[] { "QSEQ_Device_Qualcomm_Mobile" });
                this.cbType.SelectedIndex = 0;
            }
            else
            {
                this.plMobile.Visible = false;
                this.plInst.Visible = true;
                this.cbType.Items.Clear();
                this.cbType.Items.AddRange(new string[]
                    {
                      "QSEQ_Device_RohdeSchwarz_CMW500", "QSEQ_Device_Anritsu_MT8820C", "QSEQ_Device_Anritsu_MT8870A",
                      "QSEQ_Device_Agilent_EXx", "QSEQ_Device_Litepoint_IQXSTREAM", "QSEQ_Device_NationalInstrument_MCT",
                      "QSEQ_Device_Aeroflex_PXI_3000"
                    });
            }
        }

        /// <summary>
        /// Keeps the free connect string and the GPIB board, Pad and Sad fields mutually exclusive,
        /// which matches the two branches Apply uses to build the string.
        /// </summary>
        private void cbOtherVisaString_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbOtherVisaString.Checked)
            {
                this.tbVisaString.Enabled = true;
                this.cbBid.Enabled = false;
                this.cbPad.Enabled = false;
                this.cbSad.Enabled = false;
            }
            else
            {
                this.tbVisaString.Enabled = false;
                this.cbBid.Enabled = true;
                this.cbPad.Enabled = true;
                this.cbSad.Enabled = true;
            }
        }

        private void cbIdGroup_TextChanged(object sender, EventArgs e)
        {
            // Only replaces a suffix that is already non-empty. The designer's placeholder "Ext"
            // counts, while the empty suffix set for Resource in Load blocks any update.
            if (!string.IsNullOrEmpty(lbExt2.Text))
            {
                // Example: ID "3" gives "_3.txt".
                lbExt2.Text = "_" + cbIdGroup.Text + ".txt";
            }
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            // Picks an .xsl file. The full path replaces the name, and the ".xsl" suffix label is
            // cleared so that Apply keeps the path as chosen.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = ".xsl|*.xsl";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                tbUserInput.Text = ofd.FileName;
                lbExt.Text = "";
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Resetting this box is the only way to remove ports, because the dropdown below can
            // only append.
            this.tbPortId.Text = "";
        }

        private void cbRFPortID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each new selection appends the port plus a trailing comma, for example "MAIN," then
            // "MAIN,RF1A,". Choosing the already selected item again changes no index and adds
            // nothing.
            this.tbPortId.Text = this.tbPortId.Text + cbRFPortID.Text + ",";
        }
    }
}
