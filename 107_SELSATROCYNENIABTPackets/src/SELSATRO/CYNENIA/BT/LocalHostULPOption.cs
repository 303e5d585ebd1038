/*
 * Dialog that edits LE host options: the HCI command style, advertising, scanning and connection
 * packet editors for each style, encryption parameters, connected isochronous group settings and a
 * six-byte filter address. The caller fills the public properties (packets, key and random-number
 * history lists, default values) before showing it. Load builds the editor tabs, copies the
 * backing fields into the controls and selects the tab set for the checked version. OK copies the
 * controls back into the fields, which the caller then reads through the same properties; Cancel
 * does not run that copy, so the fields keep their earlier values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System.Text.RegularExpressions;

namespace SELSATRO.CYNENIA.BT
{
    public partial class LocalHostULPOption : Form
    {
        /// <summary>
        /// Prebuilt pages for basic HCI and extended HCI. They are filled once in Load and swapped
        /// in and out of leTabControl, so they must outlive being removed from it.
        /// </summary>
        private List<TabPage> legacyTabPages;
        private List<TabPage> bt5xTabPages;

        /// <summary>
        /// Editors for the basic HCI packets; each is built in Load from the packet held by the
        /// matching public property.
        /// </summary>
        private PacketEditorUserControl LeSetAdvertisingParametersUserControl;
        private PacketEditorUserControl LeSetScanParametersUserControl;
        private PacketEditorUserControl LeSetScanEnabledUserControl;
        private PacketEditorUserControl LeCreateConnectionUserControl;

        /// <summary>
        /// Editors for the extended HCI packets, shown only while the extended radio button is
        /// checked.
        /// </summary>
        private PacketEditorUserControl LeSetExtendedAdvertisingParametersUserControl;
        private PacketEditorUserControl LeSetExtendedScanParametersUserControl;
        private PacketEditorUserControl LeSetExtendedScanEnableUserControl;
        private PacketEditorUserControl LeExtendedCreateConnectionUserControl;

        /// <summary>
        /// Positive and negative are set from the Auto Reply radio buttons on OK; the user-prompted
        /// flag changes only through its property.
        /// </summary>
        private bool NegativeAutoReply = false;
        private bool UserPromptedAutoReply = false;

        /// <summary>
        /// History lists for the key and random-number combo boxes. The caller must assign both
        /// before Load, which reads them with ToArray. OK reorders them in place, so the changes
        /// show in the list object the caller passed.
        /// </summary>
        private List<string> LeLongTermKeys;
        private List<string> LeRandomNumbers;

        /// <summary>
        /// Defaults for the filter, encryption and CIG settings, used until the caller sets the
        /// matching properties. Load shows them in the controls and OK overwrites them from the
        /// controls.
        /// </summary>
        protected string filterAddress = "FFFFFFFFFFFF";
        private string CurrentLinkKey = "0102030405060708090A0B0C0D0E0F10";
        private string RandomNumber = "0102030405060708";
        private string EncryptedDiversifier = "0000";
        private bool PositiveAutoReply = true;
        private uint cigID = 0x00;
        private uint numCis = 0x01;
        private uint isoInterval = 0x08;
        private uint numSubEvents = 0x02;
        private uint packing = 0x00;
        private uint sca = 0x00;
        private uint flushTimeoutMS = 0x01;
        private uint flushTimeoutSM = 0x01;
        private uint maxPayloadSizeMS = 0x1E;
        private uint maxPayloadSizeSM = 0x1E;
        private bool phyType1MMSEnable = true;
        private bool phyType2MMSEnable = false;
        private bool phyTypeCodedMSEnable = false;
        private bool phyType1MSMEnable = false;
        private bool phyType2MSMEnable = true;
        private bool phyTypeCodedSMEnable = false;
        private uint burstNumMS = 0x01;
        private uint burstNumSM = 0x01;
        private bool icoAutoAccept = false;
        private bool cisFraming = false;
        private uint cisSDUIntervalSM = 0x00;
        private uint cisSDUIntervalMS = 0x00;
        private uint cisMaxSDUSizeMS = 0x00;
        private uint cisMaxSDUSizeSM = 0x00;

        private Configuration configuration = new Configuration();

        /// <summary>
        /// The tab lists start empty and are filled only in Load. A BtCommandVersion set before
        /// Load therefore swaps in no editor pages until Load rebuilds the tabs.
        /// </summary>
        public LocalHostULPOption()
        {
            InitializeComponent();

            // Lets the tab headers wrap into rows, since six pages are shown at once: three
            // version pages plus three fixed ones.
            leTabControl.Multiline = true;

            legacyTabPages = new List<TabPage>();
            bt5xTabPages = new List<TabPage>();
        }

        /// <summary>
        /// Sets up unit conversions and editors, fills both tab lists, copies every field into its
        /// control, then builds the visible tab set. It runs once per form instance, before the
        /// user can press OK.
        /// </summary>
        private void LeOptionsForm_Load(object sender, EventArgs e)
        {
            // Advertising and scan timing uses 0.625 ms per hex unit. For example, hex A0 = 160 ×
            // 0.625 = 100 msec, and 100 msec goes back as 100 / 0.625 = 160 = A0. The int cast
            // truncates, so 100.5 msec also gives 160.
            PacketEditorUserControl.AdditionalParameterInfo additionalLeAdvertisingIntervalInfo
                = new PacketEditorUserControl.AdditionalParameterInfo("msec")
                {
                    ConvertHexToValue = (hex) =>
                    {
                        return ((Convert.ToUInt32(hex, 16) * 0.625).ToString());
                    },
                    ConvertValueToHex = (value) =>
                    {
                        return ((int)(Convert.ToDouble(value) / 0.625)).ToString("X");
                    }
                };

            // Connection interval uses 1.25 ms per unit. Hex 18 = 24 × 1.25 = 30 msec, and 31 msec
            // goes back as 24.8, which truncates to 24 = 18.
            PacketEditorUserControl.AdditionalParameterInfo additionalConnectiontIntervalInfo
                = new PacketEditorUserControl.AdditionalParameterInfo("msec")
                {
                    ConvertHexToValue = (hex) =>
                    {
                        return ((Convert.ToUInt32(hex, 16) * 1.25).ToString());
                    },
                    ConvertValueToHex = (value) =>
                    {
                        return ((int)(Convert.ToDouble(value) / 1.25)).ToString("X");
                    }
                };

            // Latency is a plain count with no scaling: hex 1F shows as 31. Unlike the scaled
            // conversions, the reverse path uses Convert.ToInt32, so a whole number is expected.
            PacketEditorUserControl.AdditionalParameterInfo additionalLatencyInfo
                = new PacketEditorUserControl.AdditionalParameterInfo("msec")
                {
                    ConvertHexToValue = (hex) =>
                    {
                        return (Convert.ToUInt32(hex, 16).ToString());
                    },
                    ConvertValueToHex = (value) =>
                    {
                        return (Convert.ToInt32(value).ToString("X"));
                    }
                };

            // Period uses 1.28 sec per unit: hex A = 10 × 1.28 = 12.8 sec, and 13 sec goes back as
            // 10.15, which truncates to 10 = A.
            PacketEditorUserControl.AdditionalParameterInfo additionalPeriodInfo
                = new PacketEditorUserControl.AdditionalParameterInfo("sec")
                {
                    ConvertHexToValue = (hex) =>
                    {
                        return ((Convert.ToUInt32(hex, 16) * 1.28).ToString());
                    },
                    ConvertValueToHex = (value) =>
                    {
                        return ((int)(Convert.ToDouble(value) / 1.28)).ToString("X");
                    }
                };

            // Timeouts use 10 msec per unit: hex C8 = 200 × 10 = 2000 msec. An input of 2005 msec
            // maps back to 200 = C8 after truncation.
            PacketEditorUserControl.AdditionalParameterInfo additionalTimeoutInfo
                = new PacketEditorUserControl.AdditionalParameterInfo("msec")
                {
                    ConvertHexToValue = (hex) =>
                    {
                        return ((Convert.ToUInt32(hex, 16) * 10).ToString());
                    },
                    ConvertValueToHex = (value) =>
                    {
                        return ((int)(Convert.ToDouble(value) / 10.0)).ToString("X");
                    }
                };

            // One map is shared by every editor. Keys are parameter names, and one unit object is
            // reused for every name with the same scaling.
            Dictionary<string, PacketEditorUserControl.AdditionalParameterInfo> leAdditionalParameterInfos
                = new Dictionary<string, PacketEditorUserControl.AdditionalParameterInfo>();


            leAdditionalParameterInfos["AdvertisingIntervalMin"] = additionalLeAdvertisingIntervalInfo;
            leAdditionalParameterInfos["AdvertisingIntervalMax"] = additionalLeAdvertisingIntervalInfo;
            leAdditionalParameterInfos["LeScanInterval"] = additionalLeAdvertisingIntervalInfo;
            leAdditionalParameterInfos["LeScanWindow"] = additionalLeAdvertisingIntervalInfo;
            leAdditionalParameterInfos["PrimaryAdvertisingIntervalMin"] = additionalLeAdvertisingIntervalInfo;
            leAdditionalParameterInfos["PrimaryAdvertisingIntervalMax"] = additionalLeAdvertisingIntervalInfo;
            // Duration and SupervisionTimeout share the 10 msec scaling.
            leAdditionalParameterInfos["Duration"] = additionalTimeoutInfo;
            leAdditionalParameterInfos["Period"] = additionalPeriodInfo;
            leAdditionalParameterInfos["ScanInterval"] = additionalLeAdvertisingIntervalInfo;
            leAdditionalParameterInfos["ScanWindow"] = additionalLeAdvertisingIntervalInfo;

            leAdditionalParameterInfos["ConnIntervalMin"] = additionalConnectiontIntervalInfo;
            leAdditionalParameterInfos["ConnIntervalMax"] = additionalConnectiontIntervalInfo;
            leAdditionalParameterInfos["ConnLatency"] = additionalLatencyInfo;
            leAdditionalParameterInfos["SupervisionTimeout"] = additionalTimeoutInfo;
            leAdditionalParameterInfos["MinimumCeLength"] = additionalLeAdvertisingIntervalInfo;
            leAdditionalParameterInfos["MaximumCeLength"] = additionalLeAdvertisingIntervalInfo;

            // The packet properties are read here, so the caller must assign them before the form
            // is shown.
            LeSetAdvertisingParametersUserControl = new PacketEditorUserControl(LeSetAdvertisingParametersPacket,
                null,
                leAdditionalParameterInfos);
            LeSetScanParametersUserControl = new PacketEditorUserControl(LeSetScanParametersPacket,
                null,
                leAdditionalParameterInfos);
            LeSetScanEnabledUserControl = new PacketEditorUserControl(LeSetScanEnabledPacket,
                new string[] { "LE_Scan_Enable" },
                leAdditionalParameterInfos);
            LeCreateConnectionUserControl = new PacketEditorUserControl(LeCreateConnectionPacket,
                new string[] { "Peer_Address" },
                leAdditionalParameterInfos);


            LeSetExtendedAdvertisingParametersUserControl = new PacketEditorUserControl(LeSetExtendedAdvertisingParametersPacket,
                new string[] { "Advertising_Handle" },
                leAdditionalParameterInfos);
            LeSetExtendedScanParametersUserControl = new PacketEditorUserControl(LeSetExtendedScanParametersPacket,
                null,
                leAdditionalParameterInfos);
            LeSetExtendedScanEnableUserControl = new PacketEditorUserControl(LeSetExtendedScanEnablePacket,
                new string[] { "Enable" },
                leAdditionalParameterInfos);
            LeExtendedCreateConnectionUserControl = new PacketEditorUserControl(LeExtendedCreateConnectionPacket,
                new string[] { "Peer_Address" },
                leAdditionalParameterInfos);


            // Both versions get tabs with the same three names, and only one list is in
            // leTabControl at a time. On each Scanning page the enable editor is listed first, so
            // it sits above the parameters editor.
            AddTabPages("Advertising", new List<UserControl> { LeSetAdvertisingParametersUserControl }, this.legacyTabPages);
            AddTabPages("Scanning", new List<UserControl> { LeSetScanEnabledUserControl, LeSetScanParametersUserControl }, this.legacyTabPages);
            AddTabPages("Create Connection", new List<UserControl> { LeCreateConnectionUserControl }, this.legacyTabPages);

            AddTabPages("Advertising", new List<UserControl> { LeSetExtendedAdvertisingParametersUserControl }, this.bt5xTabPages);
            AddTabPages("Scanning", new List<UserControl> { LeSetExtendedScanEnableUserControl, LeSetExtendedScanParametersUserControl }, this.bt5xTabPages);
            AddTabPages("Create Connection", new List<UserControl> { LeExtendedCreateConnectionUserControl }, this.bt5xTabPages);

            // The current value goes into Text and the history into Items. AddRange appends, so
            // the history is added after any items the combo box already holds.
            longTermKeyComboBox.Text = CurrentLinkKey;
            longTermKeyComboBox.Items.AddRange(this.LeLongTermKeys.ToArray());

            randomNumberComboBox.Text = this.RandomNumber;
            randomNumberComboBox.Items.AddRange(this.LeRandomNumbers.ToArray());

            encryptedDiversifierTextBox.Text = EncryptedDiversifier;

            // CIG numbers are shown in decimal, and OK parses them back as decimal.
            textBoxCigId.Text = this.CigID.ToString();
            textBoxNumCis.Text = this.NumCis.ToString();
            textBoxIsoInterval.Text = this.IsoInterval.ToString();
            textBoxPacking.Text = this.Packing.ToString();
            textBoxNumSubevents.Text = this.NumSubEvents.ToString();
            textBoxSca.Text = this.Sca.ToString();
            textBoxFlushTimeMS.Text = this.FlushTimeoutMS.ToString();
            textBoxFlushTimeSM.Text = this.FlushTimeoutSM.ToString();
            textBoxMaxPayloadMS.Text = this.MaxPayloadSizeMS.ToString();
            textBoxMaxPayloadSM.Text = this.MaxPayloadSizeSM.ToString();
            checkBoxPhy1MMS.Checked = this.PhyType1MMSEnable;
            checkBoxPhy2MMS.Checked = this.PhyType2MMSEnable;
            checkBoxCodPhyMS.Checked = this.phyTypeCodedMSEnable;
            checkBoxPhy1MSM.Checked = this.PhyType1MSMEnable;
            checkBoxPhy2MSM.Checked = this.phyType2MSMEnable;
            checkBoxCodPhySM.Checked = this.phyTypeCodedSMEnable;
            textBoxBnMS.Text = this.BurstNumMS.ToString();
            textBoxBnSM.Text = this.BurstNumSM.ToString();
            checkBoxAutoAcceptIco.Checked = this.icoAutoAccept;
            checkBoxFraming.Checked = this.cisFraming;
            textBoxSduIntervalMS.Text = this.cisSDUIntervalMS.ToString();
            textBoxMaxSDUSizeMS.Text = this.cisMaxSDUSizeMS.ToString();
            textBoxSduIntervalSM.Text = this.cisSDUIntervalSM.ToString();
            textBoxMaxSDUSizeSM.Text = this.cisMaxSDUSizeSM.ToString();

            // Called directly because the handler is hooked only to the basic radio button. With
            // the extended button checked by default, no event has built the tabs yet.
            BluetoothVersion_CheckedChanged(this, null);
        }

        private void AddTabPage(string tabPageName,
            UserControl userControl,
            List<TabPage> tabControl)
        {
            userControl.Dock = DockStyle.Fill;
            TabPage _tabPage = new TabPage(tabPageName);
            _tabPage.Controls.Add(userControl);
            tabControl.Add(_tabPage);
        }

        /// <summary>
        /// Puts all the given controls on one new page and appends that page to the given list, not
        /// to leTabControl. Each control docks to Top and is brought to front. WinForms docks from
        /// the back of the z-order, so the control brought to front last docks last and lands
        /// lowest; the list order therefore runs top to bottom. AutoScroll lets editors taller than
        /// the page be scrolled.
        /// </summary>
        private void AddTabPages(string tabPageName,
            List<UserControl> userControls,
            List<TabPage> tabControl)
        {
            TabPage tabPage = new TabPage(tabPageName);
            tabPage.AutoScroll = true;
            tabPage.BackColor = Color.White;
            tabControl.Add(tabPage);

            foreach (UserControl userControl in userControls)
            {
                tabPage.Controls.Add(userControl);

                userControl.Dock = DockStyle.Top;
                userControl.BringToFront();
            }
        }

        /// <summary>
        /// Checking either radio button unchecks the other, which raises CheckedChanged on the
        /// basic button, so every switch reaches this handler. Clear removes the pages without
        /// disposing them, so the lists can add them again. The three designer pages are re-added
        /// last, so they always follow the version tabs.
        /// </summary>
        private void BluetoothVersion_CheckedChanged(object sender, EventArgs e)
        {
            this.leTabControl.Controls.Clear();

            if (this.legacyRadioButton.Checked)
            {
                this.leTabControl.Controls.AddRange(this.legacyTabPages.ToArray());
            }
            else
            {
                this.leTabControl.Controls.AddRange(this.bt5xTabPages.ToArray());
            }

            this.leTabControl.Controls.Add(this.encryptionTabPage);
            this.leTabControl.Controls.Add(this.isoOptionsTabPage);
            this.leTabControl.Controls.Add(this.FilterAddressTabPage);
        }

        /// <summary>
        /// 0 means basic HCI and 1 means extended. The setter treats any value other than 1 as
        /// basic, so 2 selects basic and reads back as 0.
        /// </summary>
        public int BtCommandVersion
        {
            get
            {
                return (legacyRadioButton.Checked ? 0 : 1);
            }
            set
            {
                if (value == 1)
                {
                    this.Bt5_RadioButton.Checked = true;
                    this.legacyRadioButton.Checked = false;
                }
                else
                {
                    this.Bt5_RadioButton.Checked = false;
                    this.legacyRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// OK builds this from the six two-character boxes. Load does not copy it into them; each
        /// box starts at FF.
        /// </summary>
        public string FilterAddress
        {
            get { return filterAddress; }
            set { filterAddress = value; }
        }



        /// <summary>
        /// Packets handed to the editors in Load; assign them before the form is shown.
        /// </summary>
        public LeSetAdvertisingParameters LeSetAdvertisingParametersPacket { get; set; }
        public LeSetScanParameters LeSetScanParametersPacket { get; set; }
        public LeSetScanEnabled LeSetScanEnabledPacket { get; set; }
        public LeCreateConnection LeCreateConnectionPacket { get; set; }


        public LeSetExtendedAdvertisingParameters LeSetExtendedAdvertisingParametersPacket { get; set; }
        public LeSetExtendedScanParameters LeSetExtendedScanParametersPacket { get; set; }
        public LeSetExtendedScanEnable LeSetExtendedScanEnablePacket { get; set; }
        public LeExtendedCreateConnection LeExtendedCreateConnectionPacket { get; set; }

        /// <summary>
        /// Pass-through to the key field; OK replaces it with the padded, upper-cased combo text.
        /// </summary>
        public string currentLinkKey
        {
            get
            {
                return this.CurrentLinkKey;
            }
            set
            {
                this.CurrentLinkKey = value;
            }
        }

        /// <summary>
        /// Pass-through to the random number; after OK it holds 16 upper-cased, left-padded
        /// characters when the input was no longer than that.
        /// </summary>
        public string randomNumber
        {
            get
            {
                return this.RandomNumber;
            }
            set
            {
                this.RandomNumber = value;
            }
        }

        /// <summary>
        /// Pass-through to the diversifier; after OK it holds the padded, upper-cased text box
        /// value.
        /// </summary>
        public string encryptedDiversifier
        {
            get
            {
                return this.EncryptedDiversifier;
            }
            set
            {
                this.EncryptedDiversifier = value;
            }
        }

        public bool positiveAutoReply
        {
            get
            {
                return this.PositiveAutoReply;
            }
            set
            {
                this.PositiveAutoReply = value;
            }
        }

        public bool negativeAutoReply
        {
            get
            {
                return this.NegativeAutoReply;
            }
            set
            {
                NegativeAutoReply = value;
            }
        }

        public bool userPromptedAutoReply
        {
            get
            {
                return this.UserPromptedAutoReply;
            }
            set
            {
                UserPromptedAutoReply = value;
            }
        }

        /// <summary>
        /// Write-only. The list object itself is kept, and OK reorders it in place.
        /// </summary>
        public List<string> leLongTermKeys
        {
            set
            {
                this.LeLongTermKeys = value;
            }
        }

        public List<string> leRandomNumbers
        {
            set
            {
                this.LeRandomNumbers = value;
            }
        }

        /// <summary>
        /// Plain accessors over the CIG fields. Values set before Load appear in the text boxes,
        /// and values read after OK reflect what was parsed.
        /// </summary>
        public uint CigID
        {
            get
            {
                return this.cigID;
            }
            set
            {
                this.cigID = value;
            }
        }

        public uint NumCis
        {
            get
            {
                return this.numCis;
            }
            set
            {
                this.numCis = value;
            }
        }

        public uint IsoInterval
        {
            get
            {
                return this.isoInterval;
            }
            set
            {
                this.isoInterval = value;
            }
        }

        public uint Packing
        {
            get
            {
                return this.packing;
            }
            set
            {
                this.packing = value;
            }
        }

        public uint NumSubEvents
        {
            get
            {
                return this.numSubEvents;
            }
            set
            {
                this.numSubEvents = value;
            }
        }

        public uint Sca
        {
            get
            {
                return this.sca;
            }
            set
            {
                this.sca = value;
            }
        }

        public uint FlushTimeoutMS
        {
            get
            {
                return this.flushTimeoutMS;
            }
            set
            {
                this.flushTimeoutMS = value;
            }
        }
        public uint FlushTimeoutSM
        {
            get
            {
                return this.flushTimeoutSM;
            }
            set
            {
                this.flushTimeoutSM = value;
            }
        }
        public uint MaxPayloadSizeMS
        {
            get
            {
                return this.maxPayloadSizeMS;
            }
            set
            {
                this.maxPayloadSizeMS = value;
            }
        }

        public uint MaxPayloadSizeSM
        {
            get
            {
                return this.maxPayloadSizeSM;
            }
            set
            {
                this.maxPayloadSizeSM = value;
            }
        }
        public bool PhyType1MMSEnable
        {
            get
            {
                return this.phyType1MMSEnable;
            }
            set
            {
                this.phyType1MMSEnable = value;
            }
        }

        public bool PhyType2MMSEnable
        {
            get
            {
                return this.phyType2MMSEnable;
            }
            set
            {
                this.phyType2MMSEnable = value;
            }
        }

        public bool PhyTypeCodedMSEnable
        {
            get
            {
                return this.phyTypeCodedMSEnable;
            }
            set
            {
                this.phyTypeCodedMSEnable = value;
            }
        }

        public bool PhyType1MSMEnable
        {
            get
            {
                return this.phyType1MSMEnable;
            }
            set
            {
                this.phyType1MSMEnable = value;
            }
        }

        public bool PhyType2MSMEnable
        {
            get
            {
                return this.phyType2MSMEnable;
            }
            set
            {
                this.phyType2MSMEnable = value;
            }
        }
        public bool PhyTypeCodedSMEnable
        {
            get
            {
                return this.phyTypeCodedSMEnable;
            }
            set
            {
                this.phyTypeCodedSMEnable = value;
            }
        }

        public uint BurstNumMS
        {
            get
            {
                return this.burstNumMS;
            }
            set
            {
                this.burstNumMS = value;
            }
        }

        public uint BurstNumSM
        {
            get
            {
                return this.burstNumSM;
            }
            set
            {
                this.burstNumSM = value;
            }
        }

        public bool IcoAutoAccept
        {
            get
            {
                return this.icoAutoAccept;
            }
            set
            {
                this.icoAutoAccept = value;
            }
        }

        public bool CisFraming
        {
            get
            {
                return this.cisFraming;
            }
            set
            {
                this.cisFraming = value;
            }
        }

        public uint CisSDUIntervalSM
        {
            get
            {
                return this.cisSDUIntervalSM;
            }
            set
            {
                this.cisSDUIntervalSM = value;
            }
        }

        public uint CisSDUIntervalMS
        {
            get
            {
                return this.cisSDUIntervalMS;
            }
            set
            {
                this.cisSDUIntervalMS = value;
            }
        }

        public uint CisMaxSDUSizeMS
        {
            get
            {
                return this.cisMaxSDUSizeMS;
            }
            set
            {
                this.cisMaxSDUSizeMS = value;
            }
        }

        public uint CisMaxSDUSizeSM
        {
            get
            {
                return this.cisMaxSDUSizeSM;
            }
            set
            {
                this.cisMaxSDUSizeSM = value;
            }
        }

        /// <summary>
        /// Runs before the form closes with DialogResult.OK and copies every control back into its
        /// field.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Boxes holding a1, B2, C3, D4, E5 and F6 give A1B2C3D4E5F6. There is no padding, so a
            // box with one character or none makes the result shorter than 12.
            filterAddress =
            leFilterAddress1TextBox.Text.ToUpper() +
            leFilterAddress2TextBox.Text.ToUpper() +
            leFilterAddress3TextBox.Text.ToUpper() +
            leFilterAddress4TextBox.Text.ToUpper() +
            leFilterAddress5TextBox.Text.ToUpper() +
            leFilterAddress6TextBox.Text.ToUpper();
            this.PositiveAutoReply = this.positiveRadioButton.Checked;
            this.NegativeAutoReply = this.negativeRadioButton.Checked;
            // Short keys are left-padded: ABC becomes 29 zeros followed by ABC. Longer text stays
            // as it is, because PadLeft never trims.
            this.CurrentLinkKey = longTermKeyComboBox.Text.ToUpper().PadLeft(32, '0');
            // The index is taken before the insert, so an existing copy moves to index + 1. For
            // example, [A, B, C] with key B gives index 1, then [B, A, B, C] after the insert,
            // then RemoveAt(2) leaves [B, A, C]. The most recent value is always first, with no
            // duplicate of it.
            int longTermKeyIndex = this.LeLongTermKeys.IndexOf(this.CurrentLinkKey);
            this.LeLongTermKeys.Insert(0, this.CurrentLinkKey);
            if (longTermKeyIndex != -1)
            {
                this.LeLongTermKeys.RemoveAt(longTermKeyIndex + 1);
            }

            // Same most-recent-first update as the key list, with padding to 16 characters.
            this.RandomNumber = randomNumberComboBox.Text.ToUpper().PadLeft(16, '0');
            int randomNumberIndex = this.LeRandomNumbers.IndexOf(this.RandomNumber);
            this.LeRandomNumbers.Insert(0, this.RandomNumber);
            if (randomNumberIndex != -1)
            {
                this.LeRandomNumbers.RemoveAt(randomNumberIndex + 1);
            }

            // The diversifier is padded to four characters, so F becomes 000F.
            this.EncryptedDiversifier = encryptedDiversifierTextBox.Text.ToUpper().PadLeft(4, '0');

            // TryParse writes 0 on failure. An empty or non-numeric box, a negative number or one
            // above uint range therefore sets that field to 0 instead of keeping its previous
            // value. Parsing is decimal, so 1E fails and stores 0.
            UInt32.TryParse(this.textBoxCigId.Text, out cigID);
            UInt32.TryParse(this.textBoxNumCis.Text, out numCis);
            UInt32.TryParse(this.textBoxIsoInterval.Text, out isoInterval);
            UInt32.TryParse(this.textBoxPacking.Text, out packing);
            UInt32.TryParse(this.textBoxNumSubevents.Text, out numSubEvents);
            UInt32.TryParse(this.textBoxSca.Text, out sca);
            UInt32.TryParse(this.textBoxFlushTimeMS.Text, out flushTimeoutMS);
            UInt32.TryParse(this.textBoxFlushTimeSM.Text, out flushTimeoutSM);
            UInt32.TryParse(this.textBoxMaxPayloadMS.Text, out maxPayloadSizeMS);
            UInt32.TryParse(this.textBoxMaxPayloadSM.Text, out maxPayloadSizeSM);
            // The PHY check boxes are independent, so any mix, including none checked, is stored
            // as it is.
            this.PhyType1MMSEnable = this.checkBoxPhy1MMS.Checked;
            this.PhyType2MMSEnable = this.checkBoxPhy2MMS.Checked;
            this.phyTypeCodedMSEnable = this.checkBoxCodPhyMS.Checked;
            this.PhyType1MSMEnable = this.checkBoxPhy1MSM.Checked;
            this.phyType2MSMEnable = this.checkBoxPhy2MSM.Checked;
            this.phyTypeCodedSMEnable = this.checkBoxCodPhySM.Checked;
            UInt32.TryParse(this.textBoxBnMS.Text, out burstNumMS);
            UInt32.TryParse(this.textBoxBnSM.Text, out burstNumSM);
            this.IcoAutoAccept = this.checkBoxAutoAcceptIco.Checked;
            this.cisFraming = this.checkBoxFraming.Checked;
            UInt32.TryParse(this.textBoxSduIntervalMS.Text, out cisSDUIntervalMS);
            UInt32.TryParse(this.textBoxMaxSDUSizeMS.Text, out cisMaxSDUSizeMS);
            UInt32.TryParse(this.textBoxSduIntervalSM.Text, out cisSDUIntervalSM);
            UInt32.TryParse(this.textBoxMaxSDUSizeSM.Text, out cisMaxSDUSizeSM);
        }

        /// <summary>
        /// True only for one or more hex digits in either case. Empty text gives false, so callers
        /// test for empty first and let it pass.
        /// </summary>
        private bool ConfirmHex(string hexString)
        {
            Regex regex = new Regex(@"^[0-9A-F]+$", RegexOptions.IgnoreCase);
            return regex.IsMatch(hexString);
        }

        /// <summary>
        /// Shows a message for non-empty text that is not hex. The text is left as typed, and OK
        /// still pads and stores it.
        /// </summary>
        private void longTermKeyComboBox_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(longTermKeyComboBox.Text) && !ConfirmHex(longTermKeyComboBox.Text.ToString()))
            {
                MessageBox.Show("Value is not HEX");
                return;
            }
        }

        /// <summary>
        /// Pads to 32 characters, splits into 16 two-character pairs and reverses the pair order.
        /// For example, A1B2 becomes 28 zeros plus A1B2, then B2A1 followed by 28 zeros. The pairs
        /// keep their inner order, so this swaps byte order, not digit order.
        /// </summary>
        private void reverseLongTermKeyButton_Click(object sender, EventArgs e)
        {
            string key = longTermKeyComboBox.Text.PadLeft(32, '0');
            var result = Enumerable.Range(0, 16).Select(i => key.Substring(2 * i, 2));
            longTermKeyComboBox.Text = String.Join(String.Empty, result.Reverse());
        }

        /// <summary>
        /// Same hex check as the key box, run when the random-number selection changes.
        /// </summary>
        private void randomNumberComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(randomNumberComboBox.Text) && !ConfirmHex(randomNumberComboBox.Text.ToString()))
            {
                MessageBox.Show("Value is not HEX");
                return;
            }
        }

        /// <summary>
        /// Same pair reversal over 8 pairs. For example, 0102 pads to 000000000000 0102 and becomes
        /// 0201 followed by 12 zeros.
        /// </summary>
        private void reverseRandomNumberButton_Click(object sender, EventArgs e)
        {
            string rn = randomNumberComboBox.Text.PadLeft(16, '0');
            var result = Enumerable.Range(0, 8).Select(i => rn.Substring(2 * i, 2));
            randomNumberComboBox.Text = String.Join(String.Empty, result.Reverse());
        }

        /// <summary>
        /// Same hex check for the diversifier box; the text stays as typed.
        /// </summary>
        private void encryptedDiversifierTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(encryptedDiversifierTextBox.Text) && !ConfirmHex(encryptedDiversifierTextBox.Text.ToString()))
            {
                MessageBox.Show("Value is not HEX");
                return;
            }
        }
    }
}
