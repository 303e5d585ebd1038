/*
 * Declares a target type that takes all of its behaviour from PhoneConnection and implements IAPQ,
 * adding nothing but an empty constructor.
 */
using System.Reflection;

using System.ComponentModel.Composition;              // For Exporting the Module
using System.Runtime.InteropServices;                  // For Marshaling
using RALNOZA.QRCT.ModuleLib.Interfaces;

using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;


namespace RALNOZA.QRCT.QMCCInterfaceLib.Targets
{
    public class APQ : PhoneConnection.PhoneConnection, IAPQ
    {
        public APQ()
        {

        }

    }
}
