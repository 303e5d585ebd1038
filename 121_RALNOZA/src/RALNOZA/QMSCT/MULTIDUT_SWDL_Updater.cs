/*
 * Updater for the software download panel: it supplies C:\SwImages as the binary image folder when
 * the settings lack one, flagging the change, and later shows the stored folder in the panel's
 * text box.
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
    public class MULTIDUT_SWDL_UPDATER : TechnologyInformationControlUpdater
    {
        static string NAME = "SWDL";
        static public string BINARY_IMAGE_FOLDER_PATH = "BINARY_IMAGE_FOLDER_PATH";
        static public string BINARY_IMAGE_FOLDER_PATH_VALUE = "C:\\SwImages";
        MULTIDUT_SWDL control;

        public MULTIDUT_SWDL_UPDATER(MULTIDUT_SWDL ctrl)
        {
            this.control = ctrl;
        }

        public string TechnologyName { get { return NAME; } }

        public void checkParameter(ref Dictionary<string, string> validaddinfo, ref string validcustconf, ref bool paramchanged)
        {
            paramchanged = false;
            // Only an absent key is filled, so a folder the user already chose is kept on every
            // check.
            if (!validaddinfo.Keys.Contains(BINARY_IMAGE_FOLDER_PATH))
            {
                validaddinfo.Add(BINARY_IMAGE_FOLDER_PATH, BINARY_IMAGE_FOLDER_PATH_VALUE);
                paramchanged = true;
            }
        }

        public void updateParameter(Dictionary<string, string> techGV, string custconf)
        {
            // Throws if the key is absent, which checkParameter rules out when called through the
            // base control.
            control.textbox_BinaryImageFolderPath.Text = techGV[BINARY_IMAGE_FOLDER_PATH];
        }
    }
}
