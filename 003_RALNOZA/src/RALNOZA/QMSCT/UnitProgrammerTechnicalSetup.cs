/*
 * Holds per-test-plan settings: the plan path, title, timeouts, a panel-specific value and a
 * filtered dictionary of extra global variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RALNOZA.QMSCT
{
    public class UnitProgrammerTechnicalSetup
    {
        private Dictionary<string, string> techGV = new Dictionary<string, string>();
        /// <summary>
        /// The setter clears the stored dictionary, then copies only keys that are not CONSTGV
        /// values; for example, {"SN":"1","MODE":"x"} keeps only MODE. The getter returns the live
        /// dictionary, so entries added through it are not filtered.
        /// </summary>
        public Dictionary<string, string> TechnologySpecificGV
        {
            get
            {
                return techGV;
            }
            set
            {
                List<string> AllVbles = CONSTGV.GetFields();
                techGV.Clear();
                foreach (string key in value.Keys)
                {
                    if (!AllVbles.Contains(key))
                    {
                        techGV[key] = value[key];
                    }
                }
            }
        }
        public string TestTreeTitle = "";
        public string TestPlanFilePath = "";
        public int TestTimeoutSeconds = 5000;
        public int TestTimeoutSecondsOffset = 5000;
        public string PanelSpecificGV = "";
    }
}
