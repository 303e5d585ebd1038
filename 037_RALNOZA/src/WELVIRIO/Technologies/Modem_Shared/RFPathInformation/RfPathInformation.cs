/*
 * Pairs an input carrying raw property bytes with an output carrying an error code and a
 * query-result file path.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation
{
    internal class RfPathInformationIn
    {
        [Order(1)]
        public byte[] Properties { get; set; }
    }

    internal class RfPathInformationOut
    {
        [Order(1)]
        public string ErrorCode { get; set; }

        [Order(2)]
        public string QueryResultFilePath { get; set; }
    }
}
