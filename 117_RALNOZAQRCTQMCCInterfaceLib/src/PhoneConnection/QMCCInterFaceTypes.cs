/*
 * Plain data classes whose properties carry an Order attribute, so that reflection code can lay
 * each object out as an argument list in a fixed sequence. GetSortedListFromCommandObject in
 * UDTCommon sorts properties by FieldOrder. The sorted list and the object go to the shim's
 * CallAPI together. The "In" classes carry connect parameters and the "Out" classes receive
 * results.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;

namespace RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection
{

    /// <summary>
    /// One Order per property. Properties without it sort as -1 and so come before every tagged
    /// one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    class OrderAttribute : Attribute
    {
        /// <summary>
        /// Sort key read by GetSortedListFromCommandObject. Lower values come earlier in the
        /// argument list, so renumbering changes the order sent to the shim.
        /// </summary>
        public int FieldOrder { get; private set; }

        public OrderAttribute(int fieldOrder)
        {
            this.FieldOrder = fieldOrder;
        }
    }

    /// <summary>
    /// Handles go in first and second, then the wait in milliseconds. ConnectDUTUsingNORTENIX fixes
    /// that wait at 2000.
    /// </summary>
    public class ConnectServer_NORTENIX_In
    {
        [Order(1)]
        public UInt64 device_handle_id { get; set; }

        [Order(2)]
        public UInt64 protocol_handle_id { get; set; }

        [Order(3)]
        public UInt32 iWait_ms { get; set; }

    }

    public class ConnectServer_TCPIP_In
    {
        [Order(1)]
        public String Port { get; set; }

        [Order(2)]
        public UInt32 InitialConnectionTimeoutInSec { get; set; }
    }

    public class ConnectServerIn
    {
        [Order(1)]
        public UInt16 ComPortNum { get; set; }

        [Order(2)]
        public UInt32 ConnectWaitTime { get; set; }
    }

    class ActiveComPortsOut
    {
        [Order(1)]
        public UInt16 NumComPorts { get; set; }

        [Order(2)]
        public List<UInt16> ComPorts { get; set; }
    }

    class GetPhoneModeOut
    {
        [Order(1)]
        public String PhoneMode { get; set; }
    }

    class GetEsnOut
    {
        [Order(1)]
        public UInt64 Esn { get; set; }
    }

    public class GetPhoneVersionOut
    {
        [Order(1)]
        public UInt64 HwVersion { get; set; }

        [Order(2)]
        public UInt64 Model { get; set; }

        [Order(3)]
        public String SwRevision { get; set; }

        [Order(4)]
        public String ModelStr { get; set; }
    }
}
