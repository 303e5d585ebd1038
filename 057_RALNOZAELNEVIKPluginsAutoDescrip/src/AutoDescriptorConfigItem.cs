/*
 * Holds one configuration row: the DLL name to match, its technology name, and the normal,
 * failure-analysis and limit descriptor paths. Each path is passed through
 * CommonFunctions.ResolvePath when it is assigned.
 */
using System;
using RALNOZA.ELNEVIK.DM.DataStructures;
using System.Xml.Serialization;
using System.Xml.Schema;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.Plugins.AutoDescriptorPlugins
{
    [Serializable]
    public class AutoDescriptorConfigItem
    {
        private string dllName;
        private string technology;        
        private string formatDescriptorPath;
        private string failureAnalysisFormatDescriptorPath;
        private string limitDescriptorPath;

        #region Public Properties
        
        public string DllName
        {
            get { return dllName; }
            set { dllName = value; }
        }

        public string Technology
        {
            get { return technology; }
            set { technology = value; }
        }
        
        public string FormatDescriptorPath
        {
            get { return formatDescriptorPath; }
            // The stored value is whatever ResolvePath returns for the assigned text, so reading
            // the property back may not give the exact string that was set. The same holds for the
            // two path properties below.
            set { formatDescriptorPath = CommonFunctions.ResolvePath(value); }
        }

        public string FailureAnalysisFormatDescriptorPath
        {
            get { return failureAnalysisFormatDescriptorPath; }
            set { failureAnalysisFormatDescriptorPath = CommonFunctions.ResolvePath(value); }
        }

        public string LimitDescriptorPath
        {
            get { return limitDescriptorPath; }
            set { limitDescriptorPath = CommonFunctions.ResolvePath(value); }
        }

        #endregion
    }
}
