/*
 * Event data for ModuleCreationCompleted: true after module loading finishes, or, when there are
 * no modules, whether custom XML was added.
 */
using System;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.ModuleLib.Module
{
    public class ModulesCreatedEventArgs : EventArgs
    {
        public ModulesCreatedEventArgs(bool isAnyModuleLoaded)
        {
            IsAnyModuleLoaded = isAnyModuleLoaded;
        }
        public bool IsAnyModuleLoaded { get; set; }
    }
}
