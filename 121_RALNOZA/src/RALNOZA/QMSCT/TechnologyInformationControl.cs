/*
 * Base panel for the technology pages: subclasses set Updater in their constructors, and
 * updateParameter first lets the updater fill missing defaults into the caller's dictionary,
 * raising OnUpdateParameter if any were added, then lets it push values into the controls.
 */
using System.Windows.Controls;
using RALNOZA.ProductConfigurationController;
using System.Qualcomm.QTMSecurity;
using System.Windows.Forms;
using QMSCT;
using System.Collections.Generic;

namespace RALNOZA.QMSCT
{
    public delegate void UpdateParameter(Dictionary<string, string> technologySpecificGV, string customConfiguration);

    public class TechnologyInformationControl : System.Windows.Controls.UserControl
    {
        protected TechnologyInformationControlUpdater Updater;
        
        protected string customConfiguration = "";
        /// <summary>
        /// Holds the caller's dictionary itself, not a copy, so defaults and user edits land in the
        /// caller's data.
        /// </summary>
        protected Dictionary<string, string> technologySpecificGV;

        public UpdateParameter OnUpdateParameter;

        public string TechnologyName { get { return Updater.TechnologyName; } }

        protected void NotifyParameterChange()
        {
            if (OnUpdateParameter != null)
            {
                OnUpdateParameter.Invoke(technologySpecificGV, customConfiguration);
            }
        }
        public void checkParameter(Dictionary<string, string> techGV, string custconf)
        {
            bool isParameterChanged = false;
            technologySpecificGV = techGV;
            customConfiguration = custconf;
            Updater.checkParameter(ref technologySpecificGV, ref customConfiguration, ref isParameterChanged);
            if (isParameterChanged)
            {
                NotifyParameterChange();
            }
        }

        public void updateParameter(Dictionary<string, string> techGV, string custconf)
        {
            // The check must come first so that required keys exist before the updater reads them.
            checkParameter(techGV, custconf);
            Updater.updateParameter(technologySpecificGV, customConfiguration);
        }
    }
}
