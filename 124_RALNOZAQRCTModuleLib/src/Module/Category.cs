/*
 * Groups one category's controls into Technology buckets, matched case-insensitively by technology
 * name, and records the targets the category applies to. Controls enter through AddControl, which
 * either hands them to an existing Technology or starts a new one. FindControls searches every
 * bucket for a given control.
 */
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Module
{
    public class Category
    {
        #region DataMembers
        private string m_name;
        /// <summary>
        /// Stored as passed to the constructor. ModuleController compares these entries against its
        /// target keys when it builds the per-target category lists.
        /// </summary>
        private List<ApplicationConstants.QRCTTargetType> m_supportedTargets;
        private List<Technology> m_TechnologyList;
        #endregion

        #region Public Properties 
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public List<ApplicationConstants.QRCTTargetType> SupportedTargets
        {
            get
            {
                return m_supportedTargets;
            }
        }
        public List<Technology> TechnologyList
        {
            get
            {
                // Builds a new list sorted by technology name on every read, so changing the
                // returned list does not change the category.
                return m_TechnologyList.OrderBy(techName => techName.Name).ToList();
            }
        }
        #endregion

        #region Constructor
        public Category(string name, List<ApplicationConstants.QRCTTargetType> supportedTargets)
        {
            InitializeClassMembers(name, supportedTargets);
        }
        #endregion

        #region PublicMethods

        public bool AddControl(IQRCTControlEx<UserControl> newControl)
        {
            bool TechnologyAlreadyExist = false;
            bool ControlAdded = false;
            foreach (Technology tech in m_TechnologyList)
            {
                // Both names are lowercased, so "LTE" and "lte" share one Technology. The result
                // of that Technology's AddControl becomes the return value.
                if (tech.Name.ToLower().Equals(newControl.Technology.ToLower()))
                {
                    TechnologyAlreadyExist = true;
                    ControlAdded = tech.AddControl(newControl);
                }
            }
            // No bucket matched, so a new Technology is created from the control and the add is
            // reported as successful.
            if (!TechnologyAlreadyExist)
            {
                m_TechnologyList.Add(new Technology(newControl));
                ControlAdded = true;
            }

            return ControlAdded;
        }
        #endregion

        #region Internal Methods
        internal bool FindControls(IQRCTControl control)
        {
            // For each technology, takes the first control that Equals the argument. It counts
            // only if its Technology and DisplayName also equal the argument's, and the method
            // returns true when any technology yields such a match.
            return m_TechnologyList
                .Select(c => c.ControlList.Find(x =>
                    x.Equals(control)))
                .Any(c => c != null && c.Technology.Equals(control.Technology)
                    && c.DisplayName.Equals(control.DisplayName));
        }
        #endregion

        #region Private Methods

        private void InitializeClassMembers(string name, List<ApplicationConstants.QRCTTargetType> supportedTargets)
        {
            m_name = name;
            m_supportedTargets = supportedTargets;
            m_TechnologyList = new List<Technology>();
        }

        #endregion

    }
}
