using System;
using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.Technologies.GNSS;
using RALNOZA.QRCT.Technologies.GNSS.Controls;

namespace RALNOZA.QRCT.Technologies.GNSS
{
    /// <summary>
    /// Implements the IModule interface to provide support for building the proper
    /// QRCT build depending on what technology is currently set 
    /// </summary>
    public class GNSS : RALNOZA.QRCT.ModuleLib.Interfaces.IModule
    {
        #region Members

        // Public key value used to authenticate this assembly; used by the Licensing Utility
        private const string pId = "YOUR-PRODUCT-ID";

        // Fingerprint value for this assembly; used by the Licensing Utility
        private const string fId = "YOUR-FINGERPRINT-ID";
        #endregion

        #region IModule Members
        /// <summary>
        /// Provides the assembly name associated with this module
        /// </summary>
        public string ModuleID
        {
            // The module is identified by the category name "GNSS", not by the "GPS" technology
            // name that its control is registered under.
            get { return Constants.CATEGORY_NAME; }
        }

        /// <summary>
        /// Get the installations for the module (DOES NOT CHANGE)
        /// </summary>
        public List<ApplicationConstants.QRCTTargetType> SupportedTargets
        {
            // Returns a new list on every read, so a caller that changes it cannot affect later
            // reads. ELBERIA is the only target listed.
            get { return new List<ApplicationConstants.QRCTTargetType> { ApplicationConstants.QRCTTargetType.ELBERIA }; }
        }  

        /// <summary>
        /// Delegate to notify the application when a new message neeeds to get delivered to
        /// the shell
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }  
       

        /// <summary>
        /// Called by QRCT to notify this module of an incoming event
        /// </summary>
        /// <param name="controlId">Indicates which control sent the message</param>
        /// <param name="messageId">The message identifier the control sent</param>
        /// <param name="suppliedData">Arguments associated with the message</param>
        /// <returns>Returns true if the messageId was handled, or false otherwise</returns>
        public bool OnMessageRecieved(string controlId, string messageId, object suppliedData)
        {
            // This module handles no engine messages. Returning false tells the caller that the
            // message was not handled.
            return false;
        }


        /// <summary>
        /// This provides the QRCTControls this module wishes to provide the QRCT Engine
        /// for automatic loading during engine startup
        /// </summary>
        /// <returns>A list of controls which implement the IQRCTControl interface
        /// which wish to be loaded within QRCT when it launches</returns>
        public IEnumerable<RALNOZA.QRCT.ModuleLib.Interfaces.IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            // Offers a single control, the Gen8 panel, registered under TECHNOLOGY_GPS as a normal
            // technology-specific control.
            var list = new List<IQRCTControlEx<UserControl>>
            {
                new QRCTControl<gpsOneGen8UserControl>("GPSOne Gen8", Constants.TECHNOLOGY_GPS, ApplicationConstants.ControlType.NormalTechSpecific),
            };

            return list;
        }


        /// <summary>
        /// Checks whether this module is licensed to run on this workstation
        /// </summary>
        /// <returns>Returns true if using this module is licensed; otherwise false with an error message</returns>
        public bool IsLicenced(ref string errorMsg)
        {
            // The shared utility decides licensing from the two identifiers above. errorMsg is
            // passed by reference so the utility can fill in the reason it refused.
            return AppUtilities.IsLicenced(pId, fId, ref errorMsg);
        }

       #endregion
    }
}
