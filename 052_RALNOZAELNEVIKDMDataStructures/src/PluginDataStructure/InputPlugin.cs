/*
 * Base class for input plugins; each virtual method returns an empty collection, null or false
 * until a derived plugin overrides it. Report settings can be stored on the instance for use by
 * those overrides.
 */
using System;
using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;

namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class InputPlugin : BasePlugin
    {
        private ReportSettings reportSettingsInfo;
        public ReportSettings ReportSettingsInfo
        {
            get { return reportSettingsInfo; }
            set { reportSettingsInfo = value; }
        }

        public virtual List<string> GetDllNames(string file)
        {
            List<string> dllNames = new List<string>();
            return dllNames;
        }

        public virtual HashSet<String> GetTestNames(String file)
        {
            return new HashSet<String>();
        }

        /// <summary>
        /// Returns null here; by default only descriptor data is requested and no limit descriptor
        /// collection is given.
        /// </summary>
        public virtual InputData GetInputData(object data, FormatDescriptorCollection formatDescColl,
            LimitDescriptorCollection limitDescColl = null, bool isGetDescriptorDataOnly = true)
        {
            return null;
        }

        /// <summary>
        /// The ref parameters let an override replace the caller's report settings, format
        /// descriptor, limit definition and group collection objects; the base returns false.
        /// </summary>
        public virtual bool Intialize(QueryFilter[] pluginInitiationDetails,
                                      ref ReportSettings reportSettingsInfo,
                                      ref FormatDescriptor formatDescriptor,
                                      ref LimitDefinition limitDescriptor,
                                      ref List<System.Tuple<string, List<string>>> dataGrpColl)
		{
			return false;
		}

		public virtual bool CanParseData(object data)
		{
			return false;
		}
	}
}
