/*
 * Updater paired with the MMI panel: it keeps the panel reference and reports its technology name,
 * but adds no default settings, so checking never flags a change and updating leaves the panel
 * untouched.
 */
using System.Windows.Controls;
using RALNOZA.ProductConfigurationController;
using System.Qualcomm.QTMSecurity;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RALNOZA.QMSCT
{
    public class MULTIDUT_MMI_UPDATER : TechnologyInformationControlUpdater
    {
        static string NAME = "MULTIDUT_MMI";
        MULTIDUT_MMI control;

        public MULTIDUT_MMI_UPDATER(MULTIDUT_MMI ctrl)
        {
            this.control = ctrl;
        }

        public string TechnologyName { get { return NAME; } }

        public void checkParameter(ref Dictionary<string, string> validaddinfo, ref string validcustconf, ref bool paramchanged)
        {
            paramchanged = false;
        }

        public void updateParameter(Dictionary<string, string> techGV, string custconf)
        {
        }
    }
}
