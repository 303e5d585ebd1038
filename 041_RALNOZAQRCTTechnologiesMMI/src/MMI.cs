/*
 * Presents the MMI module to the host through IModule: a fixed module ID, the two target types it
 * supports, a licence check passed on to AppUtilities, and the controls it contributes.
 * GetQRCTControls builds a new list on each call holding an ffbm control and an ftm_ap control,
 * both grouped under "MMI" as Diag controls. The module handles no incoming messages.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.Technologies.MMI.Controls;
using RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.FileFolderEdit;
using RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.TestRun;
using RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.Utility;
using System.Collections.Generic;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Constants;
namespace RALNOZA.QRCT.Technologies.MMI
{
    public class MMI : IModule
    {
        public string ModuleID
        {
            get { return "MMI"; }
        }

        /// <summary>
        /// A new list is built on every get, so a caller that edits the returned list does not
        /// change what later callers see.
        /// </summary>
        public List<ApplicationConstants.QRCTTargetType> SupportedTargets
        {
            get { return new List<ApplicationConstants.QRCTTargetType> { ApplicationConstants.QRCTTargetType.Target_Bear, ApplicationConstants.QRCTTargetType.Target_Dog }; }
        }        

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Returns false for any message, so none is processed here.
        /// </summary>
        public bool OnMessageRecieved(string controlId, string messageId, object suppliedData)
        {
            return false;
        }

        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            {
                // Each QRCTControl gets a display name, the "MMI" group and the Diag control type;
                // the first entry is the FFBM boot-mode panel.
                return new List<IQRCTControlEx<UserControl>>()
                {
                    new QRCTControl<Controls.ffbm>("FFBM", "MMI", ApplicationConstants.ControlType.Diag),
                    new QRCTControl<Controls.ftm_ap>("FTM AP", "MMI", ApplicationConstants.ControlType.Diag)
                };
            }
        }

        /// <summary>
        /// Both the result and any text placed in errorMsg come from AppUtilities.IsLicenced.
        /// </summary>
        public bool IsLicenced(ref string errorMsg)
        {
            return AppUtilities.IsLicenced("LICENCE_ID_1_PLACEHOLDER", "LICENCE_ID_2_PLACEHOLDER", ref errorMsg);
        }
        
    }
}
