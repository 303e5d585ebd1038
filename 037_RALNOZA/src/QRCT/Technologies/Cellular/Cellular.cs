/*
 * Supplies the cellular module's registration data: its ID, the target types it supports, a
 * localization resource object, the test panels it contributes and a licence verdict.
 * GetQRCTControls builds a new list of panel descriptors on each call. Each descriptor pairs a
 * user-control type with a title, a group string, ControlType.Both and a list of chip or modem
 * family values. The only per-instance state is the chip-type list shared by the legacy panels.
 * IsLicenced runs two key/value checks through AppUtilities and combines them with a short-circuit
 * AND, so no member here depends on another having been called first.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using static RALNOZA.QRCT.ModuleLib.Constants.ChipSelection;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.Localization;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.Technologies.Cellular.CDMA;
using RALNOZA.QRCT.Technologies.Cellular.CDMA.NonSignaling;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.SendSync;
using RALNOZA.QRCT.Technologies.Cellular.Controls;
using RALNOZA.QRCT.Technologies.Cellular.GSM;
using RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling;
using RALNOZA.QRCT.Technologies.Cellular.HDR;
using RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling;
using RALNOZA.QRCT.Technologies.Cellular.LTE;
using RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling;
using RALNOZA.QRCT.Technologies.Cellular.MultiTech;
using RALNOZA.QRCT.Technologies.Cellular.TD_SCDMA;
using RALNOZA.QRCT.Technologies.Cellular.TD_SCDMA.NonSignaling;
using RALNOZA.QRCT.Technologies.Cellular.V2X;
using RALNOZA.QRCT.Technologies.Cellular.WCDMA;
using RALNOZA.QRCT.Technologies.Cellular.WCDMA.NonSignaling;
using RALNOZA.QRCT.Technologies.Modem_Shared;

namespace RALNOZA.QRCT.Technologies.Cellular
{
    /// <summary>
    /// Implements IModule for the panel, target and ID members and ILocalization for GetResource.
    /// The class holds no mutable state beyond the field below, so its members can be read in any
    /// order and as often as needed.
    /// </summary>
    public class Cellular : IModule, ILocalization
    {
        /// <summary>
        /// Holds 21 chip types, fixed when the instance is created. The same list instance is
        /// passed to all eight "(Legacy)" panels in GetQRCTControls, while the newer panels name
        /// modem families instead. Adding a chip here changes the chip list handed to every legacy
        /// panel at once. It is typed as IEnumerable to match the chip-list argument those
        /// QRCTChipPanel constructors accept.
        /// </summary>
        private IEnumerable<QRCTModemChipType> preAtlasUserControlBaseModemChipType = new List<QRCTModemChipType>
                {
                    QRCTModemChipType.MSM8916, QRCTModemChipType.MSM8936, QRCTModemChipType.MSM8939,
                    QRCTModemChipType.MSM8992, QRCTModemChipType.MSM8994, QRCTModemChipType.MSM8996,
                    QRCTModemChipType.MDM9206, QRCTModemChipType.MDM9607, QRCTModemChipType.MSM8905,
                    QRCTModemChipType.MSM8909, QRCTModemChipType.MSM8917, QRCTModemChipType.MSM8937,
                    QRCTModemChipType.SDM439, QRCTModemChipType.MSM8920, QRCTModemChipType.MSM8940,
                    QRCTModemChipType.MSM8952, QRCTModemChipType.MSM8953, QRCTModemChipType.MSM8976,
                    QRCTModemChipType.SDM450, QRCTModemChipType.SDM632, QRCTModemChipType.MDM9205
                };

        /// <summary>
        /// nameof is evaluated at compile time, so the ID is the literal "Cellular". Renaming the
        /// class would silently change this ID for anything that looks the module up by it.
        /// </summary>
        public string ModuleID => nameof(Cellular);

        /// <summary>
        /// Expression-bodied, so every read returns a new single-item list containing only Mobile.
        /// A caller that adds to the returned list does not change what later reads return.
        /// </summary>
        public List<ApplicationConstants.QRCTTargetType> SupportedTargets => new List<ApplicationConstants.QRCTTargetType>
            {
                ApplicationConstants.QRCTTargetType.Mobile,
            };

        /// <summary>
        /// Creates a new Resources instance on every call and returns it as object. Any caller must
        /// cast it back to use it.
        /// </summary>
        public object GetResource() => new LocalizationResources.Resources();

        /// <summary>
        /// Returns a new list on every call, with each entry created inline, so nothing is cached
        /// between calls. To add a panel, add an entry with its user-control type as the generic
        /// argument, a title, a group string, ControlType.Both and a chip or family list.
        /// </summary>
        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            // Entries appear in declaration order, and group strings are not contiguous. For
            // example, "Inter-Tech Commands(Legacy)" sits in "Common" but is listed after the HDR
            // entries, and the V2X panel is grouped under "LTE". Most non-signaling panels list
            // the same eight families. "GSM Non-Signaling" adds CT to those eight. "LTE
            // Non-Signaling" has CT in place of HI. The two NBIoT panels list only JO and CT, and
            // the multi-tech panel lists only HI. The three "Common" panels above the GSM entries
            // use QRCTChipType.ALL_CHIPSETS rather than a family list.
            return new List<IQRCTControlEx<UserControl>>()
            {
                new QRCTChipFamilyPanel<CDMARFTestSub0UserControl>("CDMA RF Test Sub 0", "CDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<CDMARFTestSub1UserControl>("CDMA RF Test Sub 1", "CDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<CDMANonSignalingUserControl>("CDMA Non Signaling", "CDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.DPM,
                    QRCTModemFamilyType.BO,
                    QRCTModemFamilyType.TH,
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.TA,
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),

                //Common tests
                new QRCTChipPanel<HelperTool>("Frequency Helper Tool", "Common", ApplicationConstants.ControlType.Both, new List<QRCTChipType>(){QRCTChipType.ALL_CHIPSETS}),
                new QRCTChipPanel<SendSyncUserControl>("Send Sync", "Common", ApplicationConstants.ControlType.Both, new List<QRCTChipType>(){QRCTChipType.ALL_CHIPSETS}),
                new QRCTChipPanel<RFTestCommonCommandsControl>("Inter-Tech Commands", "Common", ApplicationConstants.ControlType.Both, new List<QRCTChipType>() {QRCTChipType.ALL_CHIPSETS}),

                new QRCTChipFamilyPanel<GSMRFTestSub0UserControl>("GSM RF Test Sub 0", "GSM", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<GSMRFTestSub1UserControl>("GSM RF Test Sub 1", "GSM", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<GSMBerC2UserControl>("GSM C2 Non-Signaling", "GSM", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.DPM,
                    QRCTModemFamilyType.BO,
                    QRCTModemFamilyType.TH,
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.TA,
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<GSMBerUserControl>("GSM Non-Signaling", "GSM", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.DPM,
                    QRCTModemFamilyType.BO,
                    QRCTModemFamilyType.TH,
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.TA,
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.CT,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<HDRRFTestSub0UserControl>("HDR RF Test Sub 0", "HDR", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<HDRRFTestSub1UserControl>("HDR RF Test Sub 1","HDR", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<HDRNonSignalingUserControl>("HDR Non Signaling", "HDR", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.DPM,
                    QRCTModemFamilyType.BO,
                    QRCTModemFamilyType.TH,
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.TA,
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipPanel<RFTestCommonLegacyCommandsControl>("Inter-Tech Commands(Legacy)", "Common", ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipPanel<CDMAPrimaryTRX>("CDMA RF Verify (Legacy)", "CDMA", ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipPanel<GSMPrimaryCell>("GSM RF Verify (Legacy)", "GSM",  ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipPanel<LTEPCCUserControl>("LTE PCC RF Verify (Legacy)", "LTE", ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipPanel<LTESCC1UserControl>("LTE SCC1 RF Verify (Legacy)", "LTE", ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipPanel<LTESCC2UserControl>("LTE SCC2 RF Verify (Legacy)", "LTE", ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipPanel<TDSCDMARFVerifcationUserControl>("TDSCDMA RF Verify (Legacy)", "TD-SCDMA", ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipPanel<WCDMARFVerificationUserControl>("WCDMA RF Verify (Legacy)", "WCDMA", ApplicationConstants.ControlType.Both, preAtlasUserControlBaseModemChipType),
                new QRCTChipFamilyPanel<LTERFTestSub0UserControl>("LTE RF Test Sub 0", "LTE", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<LTERFTestSub1UserControl>("LTE RF Test Sub 1", "LTE", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<LTENBNonSignalingUserControl>("LTE NBIoT Non-Signaling", "LTE", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.CT,
                }),
                new QRCTChipFamilyPanel<LTENBRFUserControl>("LTE NBIoT FTM RF", "LTE", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.CT,
                }),
                new QRCTChipFamilyPanel<LTENonSignalingUserControl>("LTE Non-Signaling", "LTE", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.DPM,
                    QRCTModemFamilyType.BO,
                    QRCTModemFamilyType.TH,
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.TA,
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.CT,
                }),

                new QRCTChipFamilyPanel<TDSCDMANonSignalingUserControl>("TD-SCDMA Non-signaling", "TD-SCDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.DPM,
                    QRCTModemFamilyType.BO,
                    QRCTModemFamilyType.TH,
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.TA,
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<TD_SCDMARFTestSub0UserControl>("TD-SCDMA RF Test Sub 0", "TD-SCDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<TD_SCDMARFTestSub1UserControl>("TD-SCDMA RF Test Sub 1", "TD-SCDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<V2XRFTestSub0UserControl>("V2X RF Test", "LTE", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<WCDMANonSignalingUserControl>("WCDMA Non-signaling", "WCDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.DPM,
                    QRCTModemFamilyType.BO,
                    QRCTModemFamilyType.TH,
                    QRCTModemFamilyType.JO,
                    QRCTModemFamilyType.TA,
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<WCDMARFTestSub0UserControl>("WCDMA RF Test Sub 0","WCDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<WCDMARFTestSub1UserControl>("WCDMA RF Test Sub 1", "WCDMA", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.AT,
                    QRCTModemFamilyType.HE,
                    QRCTModemFamilyType.HI,
                }),
                new QRCTChipFamilyPanel<MultiTechRFTestSub0UserControl>("MULTI-TECH RF Test Sub0","MULTI-TECH", ApplicationConstants.ControlType.Both, new List<QRCTModemFamilyType>()
                {
                    QRCTModemFamilyType.HI,
                }),
            };
        }

        /// <summary>
        /// Returns true only when every key/value pair in the local list passes
        /// AppUtilities.IsLicenced. errorMsg is passed by reference to each check that actually
        /// runs, so its final contents come from those calls.
        /// </summary>
        public bool IsLicenced(ref string errorMsg)
        {
            // The pair list is rebuilt on each call. Both pairs share the same key and differ only
            // in their value. The strings are passed through unchanged, so checking another pair
            // means adding an entry here.
            List<KeyValuePair<string, string>> controlProperties = new List<KeyValuePair<string, string>> { 
                                                                            new KeyValuePair<string, string>("4cdfdb40-8e99-11ea-9571-06074a401742", "4d018d21-8e99-11ea-9571-06074a401742"), 
                                                                            new KeyValuePair<string, string>("4cdfdb40-8e99-11ea-9571-06074a401742", "4d422034-8e99-11ea-9571-06074a401742"),
                                                                         };

            // Starts at true so the loop acts as a logical AND. An empty pair list would therefore
            // return true without calling AppUtilities at all.
            bool retVal = true;
            // Visits the pairs in list order. That order matters, because a failure stops any
            // later pair from being checked.
            foreach (KeyValuePair<string, string> contol in controlProperties)
            {
                // The && operator short-circuits. Once retVal is false, AppUtilities.IsLicenced is
                // not called for any later pair. For example, if the first pair fails, retVal
                // becomes false, the second pair's check is skipped and errorMsg keeps whatever
                // the first call left in it. If both pairs pass, both calls run and retVal stays
                // true.
                retVal = retVal && AppUtilities.IsLicenced(contol.Key, contol.Value, ref errorMsg);
            }

            // The result is true only when all pairs returned true; otherwise it is false. The
            // caller reads errorMsg through the ref parameter to find out why a check failed.
            return retVal;
        }
    }
}
