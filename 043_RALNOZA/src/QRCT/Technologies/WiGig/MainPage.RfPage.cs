using System;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// The RF page's handlers: the RF mode, sector, gain and lineup the user sets are sent to the
    /// selected RFIC, and the page is refreshed from what the device reports.
    /// </summary>
    public partial class MainPage : GenericQRCTBase, ICommunication, ISubscriber<WigigStatusInfo>
    {
        /// <summary>
        /// True when an RFIC is selected and the device reports its RF as working; with
        /// showMessage the reason is shown in the status bar otherwise.
        /// </summary>
        public bool CheckRFIC_IsWork(bool showMessage)
        {
            bool works = this.rfPage.RfSelect.SelectedRFICIndex >= 0 && (this.StatusBar.RfStatus ?? "").Contains("OK");
            if (!works && showMessage)
                this.StatusBar.UserMsg = "No working RFIC selected";
            return works;
        }

        private string SelectedRfic()
        {
            return this.RfMassiveFlag ? "0xFE" : this.rfPage.RfSelect.SelectedRFICIndex.ToString();
        }

        /// <summary>The RF mode (TX, RX or pwdn), sector and sector gain of the page.</summary>
        private void SendSectorGain()
        {
            string[] result = null;
            try
            {
                if (this.CheckRFIC_IsWork(true))
                    result = BizLogic.RF_SetSectorGain(this.rfPage.RfSelect.SelectedRFICIndex, this.rfPage.RfSwitchMode.RfMode,
                        this.rfPage.RfSectorParams.SectorNumber, this.rfPage.RfSectorParams.SectorGain);
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (result != null)
                this.PrintMessages(result, printMessageType.Flow);
        }

        private void RfSwitchModeEventHandler(object sender, EventArgs e) { SendSectorGain(); }

        private void SectorChangeEventHandler(object sender, EventArgs e) { SendSectorGain(); }

        private void SectorGainChangeEventHandler(object sender, EventArgs e) { SendSectorGain(); }

        /// <summary>
        /// The R-type offset is the lineup of the sector gain, in the Tx table (2), or the Rx G0
        /// (0) or G1 (1) table the lineup selection names.
        /// </summary>
        private void SendLineup()
        {
            string[] result = null;
            try
            {
                if (this.CheckRFIC_IsWork(true))
                {
                    int table = this.rfPage.RfSwitchMode.RfMode == "TX" ? 2 : this.rfPage.RfSectorParams.G0G1 == "G1" ? 1 : 0;
                    result = BizLogic.RF_GainLinueupSet(this.rfPage.RfSelect.SelectedRFICIndex, table, this.rfPage.RfSectorParams.SectorGain,
                        this.rfPage.RfSectorParams.RTypeOffset, this.rfPage.RfSectorParams.SectorNumber);
                }
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (result != null)
                this.PrintMessages(result, printMessageType.Flow);
        }

        private void RTypeChangeEventHandler(object sender, EventArgs e) { SendLineup(); }

        private void RxLineupSelectG0G1Handler(object sender, EventArgs e) { SendLineup(); }

        /// <summary>The chain of the antenna map that changed: its edge, phase and distribution.</summary>
        private void SendChain()
        {
            string[] result = null;
            try
            {
                var map = this.rfPage.RfMapAntennaUserControl;
                if (this.CheckRFIC_IsWork(true))
                    result = BizLogic.RF_SectorChainSet(SelectedRfic(), this.rfPage.RfSectorParams.SectorNumber, this.rfPage.RfSwitchMode.RfMode,
                        map.IndexChain, map.EdgeGain, map.Phase, map.DistGain, this.rfPage.RfSectorParams.SectorGain);
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (result != null)
                this.PrintMessages(result, printMessageType.Flow);
        }

        private void RfChainClusterPhaseChangedEventHandler(object sender, EventArgs e) { SendChain(); }

        private void RfChainClusterEdgeChangedEventHandler(object sender, EventArgs e) { SendChain(); }

        private void RfChainClusterDistChangedEventHandler(object sender, EventArgs e) { SendChain(); }

        private void RfRefreshClickEventHandler(object sender, EventArgs e) { RfRefreshGui(true); }

        /// <summary>
        /// Reads the gain lineup of the selected RFIC (all: and its temperature) back into the page.
        /// </summary>
        public void RfRefreshGui(bool all)
        {
            string[] result = null;
            try
            {
                if (!this.CheckRFIC_IsWork(false))
                    return;
                result = BizLogic.RF_GainLinueupGet(SelectedRfic(), "1", ConstGainIndexForLinup.ToString());
                this.rfPage.RfSectorParams.MessageBRDValueChange.Visibility = (result.Length > 4 && result[4] == "1") ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
                if (all)
                    this.RfRefreshTemperatureGui();
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (result != null)
                this.PrintMessages(result, printMessageType.Flow);
        }

        /// <summary>Measures the selected RFIC's temperature (reply field 3, RF) and shows it.</summary>
        public void RfRefreshTemperatureGui()
        {
            string[] result = BizLogic.Measure_Temperature(this.rfPage.RfSelect.SelectedRFICIndex);
            this.PrintMessages(result, printMessageType.Flow);
            this.UpdateRfTemparatureInGui(Math.Round(Convert.ToDouble(result[3]), 1));
        }

        /// <summary>Shows an RF temperature (C) in the unit the RF page selects.</summary>
        public void UpdateRfTemparatureInGui(double temp)
        {
            bool celsius = this.rfPage.RfSelect.RF_Tab_CelciusRadioButton.IsChecked == true;
            this.rfPage.RfSelect.BbTemp = Math.Round(celsius ? temp : temp / 5 * 9 + 32, 1).ToString();
        }
    }
}
