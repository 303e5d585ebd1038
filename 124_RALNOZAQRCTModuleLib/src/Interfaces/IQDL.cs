/*
 * Declares a connectable target contract with a smaller surface than IAPQ. Callers list COM or
 * NORTENIX ports, connect, set target and DIAG type, check the connection, read the software
 * version, run named calls through CallAPI and disconnect. SetTargetType takes no argument here,
 * and there is no phone mode or ESN access. Both CallAPI overloads return void instead of a byte
 * status.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQDL : IQMCCTarget, IQRCTTarget
    {
        QmslLibraryMode LibraryMode { get; set; }

        byte EnableQMSLTextLog(string filename);

        byte DisableQMSLTextLog();

        bool UpdateComPorts(ref List<System.UInt16> comPortListOut);

        bool ConnectServer(System.UInt16 comPort);

        bool SetTargetType();
        bool SetDIAGType();

        bool IsPhoneConnected();

        bool DisconnectAllServers();

        bool GetPhoneHwSwVersion(ref string swBuild);


        void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        void CallAPI(string ApiName, ref string InputLog, ref string OutputLog, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        bool ConnectServerUsingNortenix(ulong device_handle, ulong protocol_handle);
        void UpdateNORTENIXPorts(ref uint numListSize, ref ulong[] deviceHandleList, ref ulong[] protocolHandleList, ref string[] descriptionList);
    }
}
