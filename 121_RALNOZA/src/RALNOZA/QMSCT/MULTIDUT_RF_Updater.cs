/*
 * Updater for the RF panel: checkParameter adds a default multiplex manager configuration path
 * when the settings dictionary lacks one and flags the change, and updateParameter then copies the
 * stored path into the panel's text box.
 */
using System;
using System.Windows.Controls;
using RALNOZA.ProductConfigurationController;
using System.Qualcomm.QTMSecurity;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.QMSCT
{
    public class MULTIDUT_RF_UPDATER : TechnologyInformationControlUpdater
    {
        static string NAME = "MULTIDUT_RF";
        MULTIDUT_RF control;
        public static string MULTIPLEX_MANAGER_CONFIG_FILE = "MULTIPLEX_MANAGER_CONFIG_FILE";

        public MULTIDUT_RF_UPDATER(MULTIDUT_RF ctrl)
        {
            this.control = ctrl;
        }

        public string TechnologyName { get { return NAME; } }

        public void checkParameter(ref Dictionary<string, string> validaddinfo, ref string validcustconf, ref bool paramchanged)
        {
            //Update the path for Multiplex configurations
            paramchanged = false;
            // An existing value, even one the user chose, is left alone; only a missing key gets
            // the default.
            if (!validaddinfo.Keys.Contains(MULTIPLEX_MANAGER_CONFIG_FILE))
            {
                string newpath;
                // On a 64-bit system the default points under the 32-bit program folder, Program
                // Files (x86).
                if (Environment.Is64BitOperatingSystem)
                    newpath = "C:\\Program Files (x86)\\Qualcomm\\ELBERIA\\Databases\\MultiplexManagerConfigFile.xml";
                else
                    newpath = "C:\\Program Files\\Qualcomm\\ELBERIA\\Databases\\MultiplexManagerConfigFile.xml";

                validaddinfo.Add(MULTIPLEX_MANAGER_CONFIG_FILE, newpath);
                paramchanged = true;
            }
        }

        public void updateParameter(Dictionary<string, string> techGV, string custconf)
        {
            // The key must exist or the indexer throws; the base control runs checkParameter
            // first, which adds it when absent.
            control.textbox_MultiplexManagerConfigFile.Text = techGV[MULTIPLEX_MANAGER_CONFIG_FILE];
        }
    }
}
