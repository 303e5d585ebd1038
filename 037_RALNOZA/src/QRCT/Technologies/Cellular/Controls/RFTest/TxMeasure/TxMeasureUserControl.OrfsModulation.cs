namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    using System.Windows.Controls;
    using System.Windows.Data;
    using RALNOZA.QRCT.ModuleLib.Controls;

    public partial class TxMeasureUserControl
    {
        /// <summary>The ORFS modulation offsets shown below the ORFS modulation row, in row order.</summary>
        private static readonly string[] OrfsModulationOffsets =
        {
            "100KHzPos", "100KHzNeg", "200KHzPos", "200KHzNeg", "250KHzPos", "250KHzNeg",
            "400KHzPos", "400KHzNeg", "600KHzPos", "600KHzNeg", "1800KHzPos", "1800KHzNeg",
        };

        /// <summary>
        /// Rebinds the ORFS modulation rows in each carrier's column of grdTxMeasureProperties to
        /// the dBc properties or their "dbm" variants, as ConvertOrfsSwitchUnits does for switching.
        /// </summary>
        private void ConvertOrfsModulationUnits(string selectedUnit)
        {
            for (int currentCarrierIndex = 0; currentCarrierIndex < TxMeasurePropertiesResponsePerCarrier.Count; currentCarrierIndex++)
            {
                int currentRow = (int)TxMeasureProperties.Row.ORFSModulation;
                foreach (string offset in OrfsModulationOffsets)
                {
                    currentRow++;
                    TextBlock cell = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, currentRow, currentCarrierIndex + 1) as TextBlock;
                    Binding binding = new Binding("ORFSModulation" + offset + (selectedUnit == "dBc" ? string.Empty : "dbm"));
                    binding.Source = TxMeasurePropertiesResponsePerCarrier[currentCarrierIndex];
                    cell.SetBinding(TextBlock.TextProperty, binding);
                }
            }
        }
    }
}
