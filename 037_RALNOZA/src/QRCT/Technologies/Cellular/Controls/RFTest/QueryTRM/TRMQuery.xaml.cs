/*
 * A WPF wizard step, titled "TRM", that lays out one grid column per carrier. The carrier count is
 * the larger of the UL and DL count selections. Each column holds band and bandwidth combos, UL
 * and DL index labels, TX and RX channel-source combos, each paired with a channel text box, and
 * an RX chain label. Picking Low, Mid or High calls the target API and fills the paired box from
 * the returned Min and Max. Picking "User Defined" unlocks the box for typing. The IWizard methods
 * do no work and return true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM
{
    /// <summary>
    /// Interaction logic for TRMQuery.xaml
    /// </summary>
    public partial class TRMQuery : System.Windows.Controls.UserControl, IWizard
    {
        /// <summary>
        /// The header text of the wizard step
        /// </summary>
        public string HeaderText
        {
            get { return "TRM"; }
        }

        /// <summary>
        /// Both objects are created once in the constructor and shared by every channel-source
        /// combo, so each API call overwrites the previous Min and Max.
        /// </summary>
        private TRMQueryIn TRMQueryIn { get; set; }
        private TRMQueryOut TRMQueryOut { get; set; }

        /// <summary>
        /// Grid row for each per-carrier control, from top to bottom; RepopulateDataSelection
        /// places every control of a carrier column by these indices.
        /// </summary>
        readonly int BAND_ROW_INDEX = 0;
        readonly int BANDWIDTH_ROW_INDEX = 1;
        readonly int UL_ROW_INDEX = 2;
        readonly int TX_CHANNEL_SOURCE_ROW_INDEX = 3;
        readonly int TX_CHANNEL_ROW_INDEX = 4;
        readonly int DL_ROW_INDEX = 5;
        readonly int RX_CHANNEL_SOURCE_ROW_INDEX = 6;
        readonly int RX_CHANNEL_ROW_INDEX = 7;
        readonly int RX_CHAIN_COUNT_ROW_INDEX = 8;

        public TRMQuery()
        {
            InitializeComponent();
            TRMQueryIn = new TRMQueryIn();
            TRMQueryOut = new TRMQueryOut();
            // Starts with one carrier column (UL 1, DL 1). The count handlers are attached only
            // afterwards, so this first build is run directly.
            RepopulateDataSelection(1, 1);
            this.cmbULCount.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cmbULDLCount_SelectionChanged);
            this.cmbDLCount.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cmbULDLCount_SelectionChanged);
        }

        /// <summary>
        /// Shared by the UL and DL count combos. Both selected values are parsed as integers, so
        /// each combo's items must be numeric text.
        /// </summary>
        void cmbULDLCount_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            int ulCount = int.Parse(cmbULCount.SelectedValue.ToString());
            int dlCount = int.Parse(cmbDLCount.SelectedValue.ToString());
            // The column count follows the larger count, e.g. UL 2 and DL 3 rebuild three carrier
            // columns.
            RepopulateDataSelection(ulCount, dlCount);
        }

        /// <summary>
        /// Shared by every TX and RX channel-source combo; the paired channel box is found through
        /// the combo's DataContext, set in RepopulateDataSelection.
        /// </summary>
        void channelSource_SelectionChanges(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox cmbBox = sender as ComboBox;
            TextBox txtChannel = cmbBox.DataContext as TextBox;
            string channelType = cmbBox.SelectedValue.ToString();
            if (channelType.Equals("User Defined"))
            {
                txtChannel.IsReadOnly = false;
            }
            else
            {
                txtChannel.IsReadOnly = true;
                string errCode = string.Empty;
                string execStatus = string.Empty;

                // Sends TRMQueryIn and TRMQueryOut as property lists sorted by their Order
                // attributes; the call fills TRMQueryOut.Min and Max, which the switch below
                // reads.
                byte operationStatus = TargetFactory.Target.MSMMDMTarget.CallAPI("QMCC_Band_Helper_CalculateULChannel", ref errCode, ref execStatus, CommandObjectParser.GetSortedListFromCommandObject(TRMQueryIn), TRMQueryIn, CommandObjectParser.GetSortedListFromCommandObject(TRMQueryOut), TRMQueryOut, true, true, false);
                // Writes to the channel TextBox linked to the combo that raised the event.
                TextBox txtChannelAPITarget = txtChannel;
                // Only the three computed choices appear here because "User Defined" was handled
                // above and the combos hold no other items.
                switch (channelType)
                {
                    case ("Low"):
                        txtChannelAPITarget.Text = TRMQueryOut.Min.ToString();
                        break;
                    case ("Mid"):
                        // Midpoint by integer division, e.g. Min 100 and Max 201 give 301 / 2 =
                        // 150.
                        txtChannelAPITarget.Text = ((TRMQueryOut.Min + TRMQueryOut.Max)/2).ToString();
                        break;
                    case ("High"):
                        txtChannelAPITarget.Text = TRMQueryOut.Max.ToString();
                        break;
                }
            }
        }

        #region IWizard Members
        /// <summary>
        /// All four IWizard members set ret to true and return it, so navigation and apply never
        /// block on this step.
        /// </summary>
        public bool InitializeWizard()
        {
            bool ret = false;

            ret = true;

            return ret;
        }

        public bool MoveToNextPage()
        {
            bool ret = true;

            ret = true;

            return ret;
        }

        public bool MoveToPreviousPage()
        {
            bool ret = false;

            ret = true;
            return ret;
        }

        public bool ApplyValues()
        {
            bool ret = false;

            ret = true;
            return ret;
        }

        #endregion

        /// <summary>
        /// Clears the existing carrier columns first, so repeated calls do not stack columns, then
        /// builds one fresh column per carrier.
        /// </summary>
        internal void RepopulateDataSelection(int ulCount, int dlCount)
        {
            RemoveCarriers();
            int maxCount = Math.Max(ulCount, dlCount);

            // Carrier i goes in grid column i + 2, e.g. maxCount 3 fills columns 2, 3 and 4.
            for (int i = 0; i < maxCount; i++)
            {
                //Row 0
                ComboBox bandCombo = ControlFactory.GetQComboBox(null, null, ControlFactory.ControlSize.Regular);

                //Row 1
                ComboBox bandWidthCombo = ControlFactory.GetQComboBox(null, null, ControlFactory.ControlSize.Regular);

                //Row 2
                TextBlock ulChannelTextBlock = ControlFactory.GetQTextBlock(String.Format("{0}", i), ControlFactory.ControlColor.Dark, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left);

                //Row 3
                ComboBox txTableCombo = ControlFactory.GetQComboBox(null, null, ControlFactory.ControlSize.Regular);
                // These strings must match the cases in channelSource_SelectionChanges, which
                // compares the selected value by text.
                txTableCombo.Items.Add("Low");
                txTableCombo.Items.Add("Mid");
                txTableCombo.Items.Add("High");
                txTableCombo.Items.Add("User Defined");
                //Row 4

                TextBox txtChannelTxt = ControlFactory.GetQTextBox(String.Empty, null, 0, ControlFactory.ControlSize.Regular);
                // Kept read-only until "User Defined" is chosen in the paired combo.
                txtChannelTxt.IsReadOnly = true;
                
                // Links the combo to its channel box so the shared handler can tell which box to
                // fill.
                txTableCombo.DataContext = txtChannelTxt;
                txTableCombo.SelectionChanged += new SelectionChangedEventHandler(channelSource_SelectionChanges);

                //Row 5
                TextBlock dlChannelTextBlock = ControlFactory.GetQTextBlock(String.Format("{0}", i), ControlFactory.ControlColor.Dark, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                //Row 6
                ComboBox rxTableCombo = ControlFactory.GetQComboBox(null, null, ControlFactory.ControlSize.Regular);
                // Same choices as the TX combo, handled by the same channelSource_SelectionChanges
                // handler.
                rxTableCombo.Items.Add("Low");
                rxTableCombo.Items.Add("Mid");
                rxTableCombo.Items.Add("High");
                rxTableCombo.Items.Add("User Defined");
                //Row 7
                TextBox rxChannelTxt = ControlFactory.GetQTextBox(String.Empty, null, 0, ControlFactory.ControlSize.Regular);
                rxChannelTxt.IsReadOnly = true;
                // Links the RX combo to its own channel box, just as the TX combo is linked above.
                rxTableCombo.DataContext = rxChannelTxt;
                rxTableCombo.SelectionChanged += new SelectionChangedEventHandler(channelSource_SelectionChanges);

                //Row 8
                TextBlock rxChainCountTextBlock = ControlFactory.GetQTextBlock("#", ControlFactory.ControlColor.Dark, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                // Each pass appends one column; with columns 0 and 1 kept as non-carrier columns,
                // pass i's column is index i + 2, where the controls below go.
                grdDataSelection.ColumnDefinitions.Add(new ColumnDefinition());

                //Row 0
                ControlFactory.AddControlInGrid(bandCombo, grdDataSelection, BAND_ROW_INDEX, i + 2);

                //Row 1
                ControlFactory.AddControlInGrid(bandWidthCombo, grdDataSelection, BANDWIDTH_ROW_INDEX, i + 2);

                //Row 2
                ControlFactory.AddControlInGrid(ulChannelTextBlock, grdDataSelection, UL_ROW_INDEX, i + 2);

                //Row 3
                ControlFactory.AddControlInGrid(txTableCombo, grdDataSelection, TX_CHANNEL_SOURCE_ROW_INDEX, i + 2);

                //Row 4
                ControlFactory.AddControlInGrid(txtChannelTxt, grdDataSelection, TX_CHANNEL_ROW_INDEX, i + 2);

                //Row 5
                ControlFactory.AddControlInGrid(dlChannelTextBlock, grdDataSelection, DL_ROW_INDEX, i + 2);

                //Row 6
                ControlFactory.AddControlInGrid(rxTableCombo, grdDataSelection, RX_CHANNEL_SOURCE_ROW_INDEX, i + 2);

                //Row 7
                ControlFactory.AddControlInGrid(rxChannelTxt, grdDataSelection, RX_CHANNEL_ROW_INDEX, i + 2);

                //Row 8
                ControlFactory.AddControlInGrid(rxChainCountTextBlock, grdDataSelection, RX_CHAIN_COUNT_ROW_INDEX, i + 2);
            }

        }

        /// <summary>
        /// Drops carrier columns while keeping columns 0 and 1.
        /// </summary>
        internal void RemoveCarriers()
        {
            // The last column index, e.g. 5 columns give 4, which is passed on as the upper
            // argument.
            int carrierCount = grdDataSelection.ColumnDefinitions.Count - 1; //Zero based index
            // True only when more than two columns exist; with two or fewer there is no carrier
            // column to remove.
            if (carrierCount > 1)
            {
                //Zero and 1 are non carrier columns. Hence removing from column 2 on.
                ControlFactory.RemoveColumnsInGrid(grdDataSelection, 2, carrierCount);
            }
        }
    }

    class TRMQueryBandOut
    {
        [Order(1)]
        public string ValidBandWidth { get; set; }
    }

    /// <summary>
    /// Request record for the channel calculation; Order numbers set the sequence in which
    /// properties are sent.
    /// </summary>
    class TRMQueryIn
    {
        [Order(1)]
        public uint Band { get; set; }

        [Order(2)]
        public uint RxChannel { get; set; }

        [Order(3)]
        public double BandWidth { get; set; }

        [Order(4)]
        public byte Technology { get; set; }
    }

    /// <summary>
    /// Channel range returned by the target: Low uses Min, High uses Max and Mid uses their
    /// midpoint.
    /// </summary>
    class TRMQueryOut
    {
        [Order(1)]
        public uint Min { get; set; }

        [Order(2)]
        public uint Max { get; set; }
    }

    class TRMQueryTXOut
    {
        [Order(1)]
        public uint Channel { get; set; }
    }

    /// <summary>
    /// Unlike the other records here, its properties carry no Order attributes.
    /// </summary>
    class TRMQueryRFInformationIn
    {
        public uint NumProperties { get; set; }

        public byte[] Properties { get; set; }
    }
}
