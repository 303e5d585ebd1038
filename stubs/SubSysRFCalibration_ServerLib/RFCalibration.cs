// Stand-in for the interop assembly of the SubSysRFCalibration_Server COM server: the RFCalibration
// interface the client calls in COM mode and the event interface it implements. The COM class
// itself is only on a station where the server is registered.
using System;
using System.Runtime.InteropServices;

namespace SubSysRFCalibration_ServerLib
{
    [ComImport, Guid("17137611-1156-4B4E-8BFF-FD771A4B6219"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface RFCalibration
    {
        void SetLogFilename(string logFileName);
        int AddTest(string name, string realName);
        void AddParameter(int testID, string paramName, string paramValue, string paramUpperLimit, string paramLowerLimit, string paramMode);
        short ExecuteTestId(int testID);
    }

    [ComImport, Guid("0F6E7A2B-5C1D-4E8A-9B3F-2A7D6C4E1B90"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICommonSuiteServerEvents
    {
        void ReceiveMessageDebug(string a);
        void ReceiveMessageLog(string a);
        void ReceiveMessageError(string a);
        void ReceiveMessageTPL3(string a);
        void ReceiveMessageHTML(string a);
    }
}
