/*
 * Base plugin for producing auto descriptors; each method returns an empty or false default, or
 * throws, so derived plugins override what they support.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class AutoDescriptorPlugin : BasePlugin
    {
        public virtual Dictionary<String, Tuple<string, string>> GetAutoDescriptor(string condition, string filePath, Func<string, HashSet<string>> GetTestNamesSetFunctor, bool failureAnalysisEnabled = false)
        {
            return new Dictionary<string, Tuple<string, string>>();
        }

        /// <summary>
        /// Throws NotImplementedException unless a derived plugin overrides it.
        /// </summary>
        public virtual List<String> GetDataFiles(string condition)
        {
            throw new NotImplementedException("getDataFiles is not implemented");
        }

        public virtual bool CanUsePlugin()
        {
            return false;
        }
    }
}
