/*
 * Builds and caches one config control per QSEQ file path, loading the file only on the first
 * request and returning the same control afterwards. The cache is static, so every factory
 * instance shares it.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.Utilities;
using System.Collections.Generic;
using System.Windows.Controls;

namespace QSEQ_View_Component
{
    public partial class QSEQViewFactory : UserControl, IQSEQConfigEngine, IRFConfig
    {
        UserControl IQSEQConfigEngine.GetControlForFile(string qseqFile)
        {
            // Keys are compared as exact strings, so two different spellings of the same path get
            // separate controls.
            if (!FactoryItems.ContainsKey(qseqFile))
            {
                QSEQ_Config_Control control = new QSEQ_Config_Control();
                // Loading happens before caching, so if it throws, nothing is stored and the next
                // call tries again.
                control.LoadConfigFile(qseqFile);
                FactoryItems.Add(qseqFile, control);
                return control;
            }

            return FactoryItems[qseqFile];
        }

        public bool IsFileSupported(string filePath, out string error)
        {
            error = "Not implemented";
            return false;
        }

        public bool IsLicenced(ref string errorMsg)
        {
            return AppUtilities.IsLicenced(
                @"e2b5edb6-9c8c-11ea-b002-06074a401742",
                @"e2c32985-9c8c-11ea-b002-06074a401742",
                ref errorMsg);
        }

        /// <summary>
        /// Maps each requested file path to its loaded control.
        /// </summary>
        public static Dictionary<string, UserControl> FactoryItems = new Dictionary<string, UserControl>();
    }
}
