using System.IO;
using System.Collections.Generic;
using System;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Logs;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces.CustomXML;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    /// <summary>
    /// Builds display panels from page definition files, one at a time or for whole folder trees,
    /// and compares open tabs against a panel by display name.
    /// </summary>
    public class CustomXMLMain : ICustomXML
    {
        private List<IQRCTControlEx<UserControl>> m_control = new List<IQRCTControlEx<UserControl>>();

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomXMLMain()
        {
        }

        /// <summary>
        /// Gets custom xml from the given file directory
        /// </summary>
        /// <param name="filePath">
        /// Xml file path
        /// </param>
        public IQRCTControlEx<UserControl> GetCustomXML(string filePath)
        {
            // Stays null when the path is null or the file does not exist, so callers must check
            // the result before using it.
            IQRCTControlEx<UserControl> control = null;

            if (filePath != null && File.Exists(filePath))
            {
                CustomXMLPageManager customXMLPage = new CustomXMLPageManager(filePath);
                control = customXMLPage.Panel;
            }

            return control;
        }

        /// <summary>
        ///  Gets list of custom xmls
        /// </summary>
        /// <param name="pathList"> 
        /// List of file paths
        /// </param>
        /// <returns> Returns list of IQRCT control objects</returns>
        public List<IQRCTControlEx<UserControl>> GetCustomXMLList(List<string> pathList)
        {
            // A fresh list on every call, so panels from an earlier call are never returned again.
            this.m_control = new List<IQRCTControlEx<UserControl>>();
            try
            {
                if (pathList != null && pathList.Any())
                {
                    foreach (string folder in pathList)
                    {
                        this.ParseCustomXML(folder);
                    }
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("No Files in provided directory.", LogCategory.Error);
                }
            }
            catch (Exception ex)
            {
                // An exception from any folder stops the whole walk; panels added before the
                // failure are still returned.
                LoggerFactory.Logger.LogMessage("Failed to parse custom API folder:" + ex.Message + ":" + ex.InnerException, LogCategory.Error);
            }

            return this.m_control;
        }

        /// <summary>
        /// Checks if custom xml control is opened in a tab page
        /// </summary>
        /// <param name="suppliedData">
        /// List of required parameters (TabPage and CustomXMLPanel Data)
        /// </param>
        /// <returns>
        /// Returns true if control is opened, otherwise false
        /// </returns>
        public bool IsCustomXMLOpenedInTab(List<object> suppliedData)
        {
            bool isOpen = false;

            // Assumes index 0 holds a tab page whose content is a CustomXMLPanel and index 1 holds
            // a CustomXMLPanel; any other shape throws instead of returning false.
            if (((CustomXMLPanel)(suppliedData[0] as Evnezo.CustomControls.WindowDock.TabPage).Content).DisplayName ==
                    ((CustomXMLPanel)suppliedData[1]).displayName)
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
            }

            return isOpen;
        }

        /// <summary>
        /// Parse the custom xml for each file and directory
        /// </summary>
        /// <param name="dir">
        /// Folder directory
        /// </param>
        private void ParseCustomXML(string dir)
        {
            // Every file in the folder is treated as a page definition, whatever its extension.
            foreach (string file in Directory.GetFiles(dir))
            {
                CustomXMLPageManager customXMLPage = new CustomXMLPageManager(Path.Combine(dir, Path.GetFileName(file)));
                // The panel is added even when validation or parsing failed, so the list may hold
                // panels with the default name and no test controls.
                this.m_control.Add(customXMLPage?.Panel);
            }

            // Recurses depth first, so files of a folder come before those of its subfolders.
            foreach (string folder in Directory.GetDirectories(dir))
            {
                this.ParseCustomXML(Path.Combine(dir, Path.GetFileName(folder)));
            }
        }
    }
}
