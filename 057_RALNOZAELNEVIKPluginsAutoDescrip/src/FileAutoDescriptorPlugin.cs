/*
 * Serves as a composable auto-descriptor plugin that, given a DLL name, returns the format and
 * limit descriptor paths that apply, keyed by technology. The constructor loads the configuration
 * once into a field, falling back to an empty one on error, and CanUsePlugin reports whether any
 * items were loaded. GetAutoDescriptor looks up the item whose DLL name matches. A normal item
 * yields one entry, while an item with Technology "QSEQ" maps each test name from the caller's
 * functor to a technology. For that case, each technology's paths come from a table built by
 * ConvertAllTechDescriptorsToDict. CreateAutoDescriptorConfigFile writes a configuration built
 * from a DataTable to a caller-given path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using PluginDataStructure = RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using System.Data;
using System.Collections.Concurrent;

namespace RALNOZA.ELNEVIK.Plugins.AutoDescriptorPlugins
{
    /// <summary>
    /// MEF exports this class under the AutoDescriptorPlugin contract so a composition container
    /// can discover it by that type.
    /// </summary>
    [Export(typeof(PluginDataStructure.AutoDescriptorPlugin))]
    public class FileAutoDescriptorPlugin : PluginDataStructure.AutoDescriptorPlugin
    {
        private AutoDescriptorConfig descriptorConfig;

        public FileAutoDescriptorPlugin()
        {
            base.PluginName = "2_FileAutoDescriptorPlugin";

            try
            {
                descriptorConfig = AutoDescriptorConfig.LoadAutoConfiguration();
            }
            catch (Exception ex)
            {
                base.WriteLog("Exception reading autodescriptor config file: " + ex.Message, LogType.Error);
                descriptorConfig = new AutoDescriptorConfig();
            }
            
        }

        public void CreateAutoDescriptorConfigFile(string filePath, DataTable tbl )
        {
            // This local shadows the field, so writing the file leaves unchanged the configuration
            // this instance uses for lookups.
            AutoDescriptorConfig descriptorConfig = AutoDescriptorConfig.CreateAutoDescriptorFromTable(tbl);

            CommonFunctions.Serialize<AutoDescriptorConfig>(filePath, descriptorConfig);
        }

        /// <summary>
        /// Returns each technology name mapped to (format descriptor path, limit descriptor path);
        /// with failureAnalysisEnabled the format path is the failure-analysis one. Keys compare
        /// ordinally, while the DLL name match below ignores case. A null or empty condition throws
        /// ArgumentException, but only after the null-config check, which returns an empty result
        /// first.
        /// </summary>
        public override Dictionary<string, Tuple<string, string>> GetAutoDescriptor(string condition, string filePath, Func<string, HashSet<string>> GetTestNamesSetFunctor, bool failureAnalysisEnabled = false)
        {
            Dictionary<string, Tuple<string, string>> eligibleDescriptors = new Dictionary<string, Tuple<string, string>>(StringComparer.Ordinal);

            if (descriptorConfig == null)
                return eligibleDescriptors;

            if (!string.IsNullOrEmpty(condition))
            {
                if (descriptorConfig.AutoDescriptorConfigItems != null && descriptorConfig.AutoDescriptorConfigItems.Count > 0)
                {
                    //we try to find the simple case first,: the DLL is all the same technology, ex: M3M1 dll or MQ81 dll
                    var configItem = descriptorConfig.AutoDescriptorConfigItems.FirstOrDefault(item => item.DllName.ToLower() == condition.ToLower());

                    if (configItem != null)
                    {
                        string FormatDescriptorPath = failureAnalysisEnabled ? configItem.FailureAnalysisFormatDescriptorPath : configItem.FormatDescriptorPath;
                        string LimitDescriptorPath = configItem.LimitDescriptorPath;

                        // In this case the matched item's own paths are not used; entries come
                        // only from the per-technology table, chosen by test name. If no functor
                        // is given, the result stays empty.
                        if (configItem.Technology == "QSEQ")   //handle the case where the DLL is all techs
                        {
                            Dictionary<string, Tuple<string, string>> AllTechDescriptorsDict = ConvertAllTechDescriptorsToDict(descriptorConfig, failureAnalysisEnabled);
                            
                            //Go through all tests and get the list of FDs we need
                            if (GetTestNamesSetFunctor != null)
                            {
                                HashSet<string> Testnames = GetTestNamesSetFunctor(filePath);

                                foreach (string testName in Testnames)
                                {
                                    //see if the test name starts with of the technology prefixes. Testnames falls in one of two categories: first variation: LTE_Cal_ or WCDMA_Cal_, no variation GSM, GPRS, EDGE, WCDMA, HSDPA, HSUPA ,LTE, CDMA, HDR, TDSCDMA, 
                                    //the second catagory is unique because it has no prefix
                                    string TechnologeyPrefix = null;
                                    // The known prefixes are tested in order and map to configured
                                    // technology names; for example, "GPRS_Tx" gives "GSM" and
                                    // "HDR_Rx" gives "DO". Any other name takes the text before
                                    // its first underscore, so "ABC_Cal_1" gives "ABC". A name
                                    // with no known prefix and no underscore is skipped.
                                    if (testName.StartsWith("GSM") || testName.StartsWith("GPRS") || testName.StartsWith("EDGE"))
                                        TechnologeyPrefix = "GSM";
                                    else if (testName.StartsWith("WCDMA") || testName.StartsWith("HSDPA") || testName.StartsWith("HSUPA"))
                                        TechnologeyPrefix = "WCDMA";
                                    else if (testName.StartsWith("LTE"))
                                        TechnologeyPrefix = "LTE";
                                    else if (testName.StartsWith("CDMA"))
                                        TechnologeyPrefix = "1x";
                                    else if (testName.StartsWith("HDR"))
                                        TechnologeyPrefix = "DO";
                                    else if (testName.StartsWith("TDSCDMA"))
                                        TechnologeyPrefix = "TDSCDMA";
                                    else if (testName.Contains("_"))
                                        TechnologeyPrefix = testName.Substring(0, testName.IndexOf("_"));

                                    if (!String.IsNullOrEmpty(TechnologeyPrefix) && AllTechDescriptorsDict.ContainsKey(TechnologeyPrefix))
                                    {
                                        if (!eligibleDescriptors.ContainsKey(TechnologeyPrefix))  //only add descriptors as needed, don't add twice
                                            eligibleDescriptors.Add(TechnologeyPrefix, AllTechDescriptorsDict[TechnologeyPrefix]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A normal item contributes exactly one entry, keyed by its own
                            // technology name.
                            eligibleDescriptors.Add(configItem.Technology, new Tuple<string, string>(FormatDescriptorPath,LimitDescriptorPath));                    
                        }
                    }
                }                
            }
            else
                throw new ArgumentException("DllName cannot be empty");

            return eligibleDescriptors;
        }

        /// <summary>
        /// Builds a technology-to-paths table from all items, keeping for each technology the first
        /// item whose selected format path is non-empty. For example, given two "LTE" items, the
        /// first wins unless its selected path is empty. With failureAnalysisEnabled, an item with
        /// an empty failure-analysis path is left out even if its normal path is set.
        /// </summary>
        private Dictionary<string, Tuple<string, string>> ConvertAllTechDescriptorsToDict(AutoDescriptorConfig descriptorConfig, bool failureAnalysisEnabled)
        {
            Dictionary<string, Tuple<string, string>> AllTechDescriptorsDict = new Dictionary<string, Tuple<string, string>>(StringComparer.Ordinal);

            if (descriptorConfig.AutoDescriptorConfigItems != null && descriptorConfig.AutoDescriptorConfigItems.Count > 0)
            {
                for (int i = 0; i < descriptorConfig.AutoDescriptorConfigItems.Count; i++)
                {
                    string formatDescriptorPath = failureAnalysisEnabled ? descriptorConfig.AutoDescriptorConfigItems[i].FailureAnalysisFormatDescriptorPath : descriptorConfig.AutoDescriptorConfigItems[i].FormatDescriptorPath;
                    string limitDescriptorPath = descriptorConfig.AutoDescriptorConfigItems[i].LimitDescriptorPath;

                    if (!AllTechDescriptorsDict.ContainsKey(descriptorConfig.AutoDescriptorConfigItems[i].Technology) && !String.IsNullOrEmpty(formatDescriptorPath))
                        AllTechDescriptorsDict.Add(descriptorConfig.AutoDescriptorConfigItems[i].Technology, new Tuple<string, string>(formatDescriptorPath, limitDescriptorPath));                        
                }
            }

            return AllTechDescriptorsDict;
        }

        public override bool CanUsePlugin()
        {
            // Returns true only when the configuration holds at least one item; otherwise a
            // warning is logged on every call.
            if (descriptorConfig != null && descriptorConfig.AutoDescriptorConfigItems.Count > 0)
                return true;
            else
            {
                base.WriteLog("Auto descriptor config file didn't load. \n Please check whether the auto descriptor file exist and is well formed", LogType.Warning);
                return false;
            }                
        }
    }
}
