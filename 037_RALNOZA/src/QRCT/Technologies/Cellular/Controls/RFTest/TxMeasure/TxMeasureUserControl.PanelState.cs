namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    using System;
    using System.Collections.Generic;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

    public partial class TxMeasureUserControl
    {
        /// <summary>Every panel starts with one active carrier column.</summary>
        public void ApplyTechnologySpecificSettings()
        {
            ActivateTxMeasureCarrier();
        }

        /// <summary>
        /// Saves one panel per carrier (PANEL_NAME + index, which LoadPanelState reads back) with
        /// its property type/value pairs and, under key "0", whether the carrier is selected.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int count = 0;
            PanelCollection panels = new PanelCollection();
            List<List<PropertySet>> propertySetPerCarrier = new List<List<PropertySet>>();
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2(propertySetPerCarrier, TxMeasurePropertiesPerCarrier, ref count);
            for (int carrier = 0; carrier < propertySetPerCarrier.Count; carrier++)
            {
                panel p = new panel(PANEL_NAME + carrier.ToString());
                foreach (PropertySet propertySet in propertySetPerCarrier[carrier])
                    p.Add_UIData(propertySet.PropType.ToString(), propertySet.PropValue.ToString());
                p.Add_UIData("0", Convert.ToInt32(TxMeasurePropertiesPerCarrier[carrier].SelectCarrier).ToString());
                panels.Add_Panel(p);
            }
            return panels;
        }
    }
}
