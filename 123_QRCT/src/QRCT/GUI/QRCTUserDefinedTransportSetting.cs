namespace QRCT.GUI
{
    /// <summary>
    /// A user-defined transport QRCT connects to the phone through: the resource the transport opens
    /// (a port, or a composed "connectiondetails=…,iotype=…" string) and the transport DLL.
    /// </summary>
    public class QRCTUserDefinedTransportSetting
    {
        public string ResourceID { get; set; }

        public string UserDefinedTransport { get; set; }
    }
}
