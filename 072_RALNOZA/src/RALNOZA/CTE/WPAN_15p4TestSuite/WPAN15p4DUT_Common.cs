/*
 * Creates the object that talks to a WPAN 15.4 DUT, either from a config file's connection type or
 * from a target type plus a resource string. It connects that object and stores it under a DUT_ID
 * in a static dictionary. Activating an ID records it as activeDUT_ID and copies its entry into
 * the shared static dutInterface that the base class's measurement code uses. Disconnecting closes
 * the active object and drops its entry, and CheckForNullDUTInterface re-resolves the active ID on
 * each call, so it throws once that entry is gone.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.WCNTester;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    public class WPAN15p4DUT_Common : Common
    {
        protected IWPAN15p4DUT DUTInterface
        {
            get
            {
                return dutInterface;
            }
        }
        /// <summary>
        /// ID last passed to ActivateWPAN15p4DUT; Disconnect_Internal and CheckForNullDUTInterface
        /// both work on it.
        /// </summary>
        protected static string activeDUT_ID = "";
        
        /// <summary>
        /// Static, so DUTs registered by one test instance stay available to later ones; keys are
        /// compared case-sensitively.
        /// </summary>
        private static Dictionary<string, IWPAN15p4DUT> dutResourceList = new Dictionary<string, IWPAN15p4DUT>();
        private WPAN15p4ConfigFileParsing configFileHandle;

        #region DIAG Specific
        /// <summary>
        /// Checks the ID and the file, builds the DUT object from the file's connection type, then
        /// connects and registers it. Registration and activation happen even when Connect returns
        /// false, and that Connect result is what the method returns.
        /// </summary>
        protected bool InitializeDUT_Internal(string DUTConfigFilename, string DUT_ID, out string errorMessage)
        {
            errorMessage = "";

            if (string.IsNullOrEmpty(DUT_ID))
            {
                throw new WPAN_15p4Exception("DUT_ID cannot be empty");
            }

            if (!File.Exists(DUTConfigFilename))
            {
                throw new WPAN_15p4Exception("WPAN 15.4 Config File not found  @ location: " + DUTConfigFilename);
            }

            configFileHandle = new WPAN15p4ConfigFileParsing(DUTConfigFilename);
            var dutOptionalItemsDetails = configFileHandle.DUTOptionalItems;
            string dutType = configFileHandle.dutDetails.connectionType;

            // Compared after ToUpper, so values such as "diag" or "Serial" are accepted too.
            if (dutType.ToUpper() == "DIAG")
            {
                dutInterface = new WPAN15p4_DIAG();
            }
            else if (dutType.ToUpper() == "SERIAL")
            {
                dutInterface = new WPAN15p4_SOC();
            }
            else
            {
                throw new WPAN_15p4Exception("Failed to get valid Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL");
            }

            if (configFileHandle != null)
            {
                dutInterface.SetDUTDetails(configFileHandle.dutDetails);
                bool result = dutInterface.Connect();

                // A DUT_ID that is already registered has its entry replaced by the new object,
                // which is then activated.
                {
                    dutResourceList[DUT_ID] = dutInterface;
                    ActivateWPAN15p4DUT(DUT_ID, out errorMessage);
                }
                return result;
            }
            else
            {
                throw new WPAN_15p4Exception("Failed to initialize WPAN 15.4 config file");
            }
        }

        /// <summary>
        /// Builds DUTDetails from the arguments instead of a file. resourceID is trimmed and
        /// uppercased first, which lets Getx86DUTDetails match keys written in any case.
        /// </summary>
        protected bool InitializeConnectUsingDUTType(PhoneTargetType TargetType, DiagType DIAGType, string resourceID,
            string DUT_ID, bool useQPST, out string errorMessage)
        {
            errorMessage = "";
            DUTDetails dd = new DUTDetails();
            dd.diagType = DIAGType.ToString();
            dd.diagTargetType = "APQ";
            dd.useQPST = useQPST;
            resourceID = resourceID.Trim();
            resourceID = resourceID.ToUpper();

            switch (TargetType)
            {
                // Any TargetType not listed here matches no case and leaves dutInterface as it
                // was.
                case PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM:
                case PhoneTargetType.QLIB_TARGET_TYPE_APQ:
                    dutInterface = new WPAN15p4_DIAG();
                    dd.connectionType = "DIAG";
                    dd.comport = resourceID;
                    break;
                case PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE:
                    dutInterface = new WPAN15p4_SOC();
                    dd.connectionType = "SERIAL";
                    dd = Getx86DUTDetails(resourceID, dd);
                    break;
            }

            dutInterface.SetDUTDetails(dd);
            bool result = dutInterface.Connect();

            {
                dutResourceList[DUT_ID] = dutInterface;
                ActivateWPAN15p4DUT(DUT_ID, out errorMessage);
            }
            return result;                
        }

        /// <summary>
        /// Parses an uppercased list such as COMPORT=COM6,BAUDRATE=1000000,HANDSHAKE=HARDWARE into
        /// comport COM6, baud rate 1000000 and handshake HARDWARE.
        /// </summary>
        private static DUTDetails Getx86DUTDetails(string resourceID, DUTDetails dd)
        {
            string[] items = resourceID.Split(',');

            // At least three comma-separated items are needed, and each one must split into
            // exactly one key and one value; items with unrecognised keys are skipped.
            if (items.Length < 3)
            {
                throw new WPAN_15p4Exception("Failed to find minimum DUT details in resourceID, sample is comport=com6,baudrate=1000000,handshake=hardware (handshake options aew hardware or none)");
            }

            //only add comport baudrate hanshake for now since thats all needed
            foreach (string item in items)
            {
                string[] keyValue = item.Split('=');
                if (keyValue.Length != 2)
                {
                    throw new WPAN_15p4Exception("Failed to find minimum DUT details in resourceID, sample is comport=com6,baudrate=1000000,handshake=hardware (handshake options aew hardware or none)");
                }

                keyValue[0] = keyValue[0].Trim();
                keyValue[1] = keyValue[1].Trim();
                
                // The match tests the whole item rather than only the key, and it expects
                // uppercase text.
                if (item.Contains("COMPORT"))
                {
                    dd.comport = keyValue[1];                
                }
                else if (item.Contains("BAUDRATE"))
                {
                    int baudRate = 0;
                    if (!int.TryParse(keyValue[1], out baudRate))
                    {
                        throw new WPAN_15p4Exception("Failed to get baudrate minimum DUT details in resourceID, sample is comport=com6,baudrate=1000000,handshake=hardware (handshake options aew hardware or none)");
                    }
                    dd.baudRate = baudRate;                    
                }
                else if (item.Contains("HANDSHAKE"))
                {
                    // Accepted when the value contains HARDWARE or NONE, and stored as written.
                    if (keyValue[1].Contains("HARDWARE") || keyValue[1].Contains("NONE"))
                    {
                        dd.handShakeType = keyValue[1];
                    }
                    else
                    {
                        throw new WPAN_15p4Exception("Failed to get handshake option, minimum DUT details in resourceID, sample is comport=com6,baudrate=1000000,handshake=hardware (handshake options aew hardware or none)");                        
                    }
                }
            }

            if (string.IsNullOrEmpty(dd.comport))
            {
                throw new WPAN_15p4Exception("Failed to get comport details, minimum DUT details in resourceID, sample is comport=com6,baudrate=1000000,handshake=hardware (handshake options aew hardware or none)");                        
            }

            if (string.IsNullOrEmpty(dd.handShakeType))
            {
                throw new WPAN_15p4Exception("Failed to get handshake details, minimum DUT details in resourceID, sample is comport=com6,baudrate=1000000,handshake=hardware (handshake options aew hardware or none)");                        
            }

            // A baud rate of 0 parses but is rejected here, the same as a missing one.
            if (dd.baudRate == 0)
            {
                throw new WPAN_15p4Exception("Failed to get baudrate details, minimum DUT details in resourceID, sample is comport=com6,baudrate=1000000,handshake=hardware (handshake options aew hardware or none)");                        
            }
            return dd;
        }
        #endregion

        /// <summary>
        /// activeDUT_ID stays set and dutInterface still refers to the disconnected object, so a
        /// later CheckForNullDUTInterface throws from ActivateWPAN15p4DUT.
        /// </summary>
        protected void Disconnect_Internal(out string errorMessage)
        {
            errorMessage = "";
            dutInterface.Disconnect();
            dutResourceList.Remove(activeDUT_ID);
        }

        protected void ActivateWPAN15p4DUT(string DUT_ID, out string errorMessage)
        {
            errorMessage = "";
            // The ID is recorded before the lookup, so an unknown ID still becomes activeDUT_ID
            // even though the call throws. What it throws is System.Exception rather than
            // WPAN_15p4Exception.
            activeDUT_ID = DUT_ID;

            if (!dutResourceList.ContainsKey(DUT_ID))
            {
                throw new Exception("Falied to find DUT instance, make sure InitializeDUT test is ran before");
            }

            dutInterface = dutResourceList[DUT_ID];
        }

        /// <summary>
        /// Refreshes dutInterface from the dictionary on every call; before any DUT has been
        /// initialized, the lookup in ActivateWPAN15p4DUT throws first.
        /// </summary>
        protected void CheckForNullDUTInterface()
        {
            string discard = "";
            ActivateWPAN15p4DUT(activeDUT_ID, out discard);
            if (dutInterface == null)
            {
                throw new WPAN_15p4Exception("dutInterface is null.  Please run InitializeWPAN15p4DUT()");
            }
        }
    }
}
