/*
 * Groups UI controls under a technology name taken from the first control. Further controls are
 * added only if their display name is new, case-insensitively.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
namespace RALNOZA.QRCT.ModuleLib.Module
{
    public class Technology
    {
        private string m_name;
        /// <summary>
        /// This holds the controls in insertion order; sorting happens only on read.
        /// </summary>
        private List<IQRCTControlEx<UserControl>> m_controlList;

        public string Name { get { return m_name; } }
        /// <summary>
        /// Each read returns a new list sorted by DisplayName, so changes to the returned list do
        /// not affect this object.
        /// </summary>
        public List<IQRCTControlEx<UserControl>> ControlList { get { return m_controlList.OrderBy(name => name.DisplayName).ToList(); } }

        public Technology(IQRCTControlEx<UserControl> newControl)
        {
            InitializeClassMembers(newControl);
        }
        /// <summary>
        /// Returns true when the control was rejected as a duplicate, and false when it was added.
        /// For example, "Tx Power" is rejected if "TX POWER" exists. The new control's Technology
        /// is not compared to Name.
        /// </summary>
        public bool AddControl(IQRCTControlEx<UserControl> newControl)
        {
            //Check to make sure QRCT Control is not already exist in Control List
            //If it does, log a warning message and don't add Control to control list
            bool skip = false;
            foreach (IQRCTControlEx<UserControl> control in m_controlList)
            {
                if (control.DisplayName.ToLower().Equals(newControl.DisplayName.ToLower()))
                {
                    LoggerFactory.Logger.LogMessage(string.Format("Duplicate Control: QRCT Control with DisplayName '{0}' already exists under '{1}' Technology.", newControl.DisplayName, newControl.Technology), LogCategory.Warning);
                    skip = true;
                    break;
                }
            }
            if (!skip)
            {
                m_controlList.Add(newControl);
            }
            return skip;
        }

        /// <summary>
        /// The first control sets Name and becomes the first list entry.
        /// </summary>
        private void InitializeClassMembers(IQRCTControlEx<UserControl> newControl)
        {
            m_name = newControl.Technology;
            m_controlList = new List<IQRCTControlEx<UserControl>>();
            m_controlList.Add(newControl);
        }
    }
}
