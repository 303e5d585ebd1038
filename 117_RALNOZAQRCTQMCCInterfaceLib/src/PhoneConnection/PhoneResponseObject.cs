using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection
{
    /// <summary>
    /// struct for fusion boot mode
    /// E_NV_FS_FUSIONMODE
    /// </summary>
    internal class SetBootModeIn
    {
        /// <summary>
        /// The Order values set the argument position in the native call, so BootMode goes first
        /// and the reset flag second.
        /// </summary>
        [Order(1)]
        public short BootMode { get; set; }

        /// <summary>
        /// Zero means a reset follows the mode change.
        /// </summary>
        [Order(2)]
        public byte NoResetAfterModeChange { get; set; }
    }

    /// <summary>
    /// struct for library mode
    /// </summary>
    internal class SetLibraryModeIn
    {
        /// <summary>
        /// This holds the QmslLibraryMode value cast to a byte.
        /// </summary>
        [Order(1)]
        public byte LibraryMode { get; set; }
    }

    /// <summary>
    /// struct for phone mode
    /// </summary>
    internal class SetPhoneModeIn
    {
        [Order(1)]
        public short PhoneMode { get; set; }
    }

    /// <summary>
    /// struct for DIAG type
    /// </summary>
    internal class SetDIAGTypeIn
    {
        [Order(1)]
        public sbyte DIAGType { get; set; }
    }

    internal class SetTargetTypeIn
    {
        [Order(1)]
        public sbyte TargetType { get; set; }
    }
}
