/*
 * Base class for output plugins that stores a target path and output type. Both report methods
 * take the same descriptor data and report settings and do nothing unless overridden.
 */
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;

namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class OutputPlugin : BasePlugin
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private string outputPath;
        public string OutputPath
        {
            get { return outputPath; }
            set { outputPath = value; }
        }

        private string outputType;
        public string OutputType
        {
            get { return outputType; }
            set { outputType = value; }
        }

        public virtual void GenerateReport(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
        }

        public virtual void GenerateOutputDataAfterPluginProcessing(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
        }
    }
}
