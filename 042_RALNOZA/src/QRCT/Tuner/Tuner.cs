/*
 * Plugs the tuner feature in as an IModule. It reports a fixed module ID, a single supported LE
 * target, one chip-family panel for RF_FTM_ANT_TUNER, and a licence check against this module's
 * key pair.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using static RALNOZA.QRCT.ModuleLib.Constants.ChipSelection;

namespace RALNOZA.QRCT.Tuner
{
    public class Tuner : IModule
    {
        #region IModule Interface
        public string ModuleID
        {
            get
            {
                // The ID is the constant "Cellular", not a value derived from the class name.
                return "Cellular";
            }
        }

        public List<ApplicationConstants.QRCTTargetType> SupportedTargets
        {
            get
            {
                // A new list is built on every get, so a caller that changes it does not affect
                // later reads.
                return new List<ApplicationConstants.QRCTTargetType>
                    {
                       ApplicationConstants.QRCTTargetType.LE_TARGET
                    };
            }
        }

        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            // Returns exactly one panel, titled "Tuner APIs" with the key "Tuner" and the control
            // type BOTH_INPUT_OUTPUT. It is given the five modem family types AT, CE, CT, HE and
            // HI.
            return new List<IQRCTControlEx<UserControl>>
                    {
                       new QRCTChipFamilyPanel<RF_FTM_ANT_TUNER>("Tuner APIs","Tuner",ApplicationConstants.ControlType.BOTH_INPUT_OUTPUT,
                                                                 new List<QRCTModemFamilyType>()
                                                                {
                                                                    QRCTModemFamilyType.AT,
                                                                    QRCTModemFamilyType.CE,
                                                                    QRCTModemFamilyType.CT,
                                                                    QRCTModemFamilyType.HE,
                                                                    QRCTModemFamilyType.HI
                                                                }
                                                            )
                    };
        }

        public bool IsLicenced(ref string errorMsg)
        {
            // Passes this module's public key and root key to AppUtilities.IsLicenced. errorMsg is
            // passed by ref so that call can set the message.
            return ModuleLib.Utilities.AppUtilities.IsLicenced(PublicKeyConstants.ModuleQRCTTunerPublicKey,
                                                               PublicKeyConstants.ModuleQRCTTunerPublicKeyRoot,ref errorMsg);
        }

        #endregion

    }
}
