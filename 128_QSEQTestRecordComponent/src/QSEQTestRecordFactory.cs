/*
 * Hands out editor controls for test-record files, caching one per path so that asking for the
 * same path again returns the already loaded control. The other interface members report file
 * checks and saving as unsupported, and pass the licence check to a shared utility.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;

namespace QSEQTestRecordComponent
{
    public class QSEQTestRecordFactory : UserControl, IQSEQ_TestRecord_Engine
    {
        /// <summary>
        /// Static, so every factory instance shares this cache; keys are compared case-sensitively,
        /// so paths differing only in case get separate controls.
        /// </summary>
        public static Dictionary<string, UserControl> FactoryItems = new Dictionary<string, UserControl>();

        public UserControl GetControlForFile(string test_record_interface_path)
        {
            if (!FactoryItems.ContainsKey(test_record_interface_path))
            {
                MainUserControl mc = new MainUserControl();
                // Loading happens before the control is added, so a load that throws leaves
                // nothing cached for that path.
                mc.LoadConfigFile(test_record_interface_path);
                FactoryItems.Add(test_record_interface_path, mc);
                return mc;
            }
            else
            {
                return FactoryItems[test_record_interface_path];
            }
        }
        #region IRFConfig Members

        /// <summary>
        /// Always reports the file as unsupported and sets the same message.
        /// </summary>
        public bool IsFileSupported(string filePath, out string error)
        {
            error = "Checking the file type is not supported.";
            return false;
        }

        public bool Save()
        {
            return false;
        }

        public bool SaveAs(string filePath)
        {
            return false;
        }

        public bool IsLicenced(ref string errorMsg)
        {
            return AppUtilities.IsLicenced("e2b5edb6-9c8c-11ea-b002-06074a401742", "e2c32985-9c8c-11ea-b002-06074a401742", ref errorMsg);
        }

        #endregion
    }
}
