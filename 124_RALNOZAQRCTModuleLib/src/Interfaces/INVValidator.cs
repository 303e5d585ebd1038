/*
 * Validates an NV file against an RFC file and NV definition files under the current
 * ValidationRules, returning the HTML report path.
 */
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface INVValidator
    {
        ValidationRules ValidationRules { get; set;}
        void ValidateToHtml(string nvFile, string rfcFile, List<string> nvDefinitionFiles, out string htmlFile);
    }

    
}
