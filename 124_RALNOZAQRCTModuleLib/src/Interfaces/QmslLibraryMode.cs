using System.ComponentModel;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// QMSL library mode.
    /// </summary>
    public enum QmslLibraryMode
    {
        /// <summary> Borrow streaming port from QPHONEMS </summary>
        [Description("QPHONEMS")]
        QMSL_INTERNAL,

        /// <summary> Borrow streaming port from existing QPST configuration </summary>
        [Description("QPST")]
        QPST,

        /// <summary> Open a new QMSL port on local host using TCP/IP </summary>
        [Description("QMSL TCPIP Server")]
        QMSL_TCPIP_Server,

        /// <summary> Open a new QMSL port using NORTENIX </summary>
        [Description("NORTENIX")]
        NORTENIX,

        [Description("Not selected")]
        NOT_SELECTED,

        [Description("Static interface")]
        STATIC_INT,

        [Description("Android")]
        ANDROID,

        [Description("ELBERIA")]
        ELBERIA
    };
}
