/*
 * Base for plugins that apply expressions to input data; by default expressions fail validation
 * and the plugin reports itself unusable.
 */
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;

namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class PreDataTransformationPlugin : BasePlugin 
    {
        public virtual bool ValidateExpression(string expressionList)
        {
            return false;
        }

        /// <summary>
        /// Returns a new, empty InputData and ignores the given data unless overridden.
        /// </summary>
        public virtual InputData ApplyPreTransformCalculations(InputData inputData, string expressions)
        {
            return new InputData();
        }

        public virtual bool CanUsePlugin(string expressions = null)
        {
            return false;
        }
    }
}
