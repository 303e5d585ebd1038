/*
 * Holds two string results, an error code and the path of a query result file, with Order
 * positions 1 and 2.
 */
using System.Xml.Serialization;

using RALNOZA.QRCT.Technologies.Modem_Shared;
using System.Windows.Forms;


namespace RALNOZA.QRCT.Technologies.Modem_Shared.TxRxCalPathInfo
{
    internal class TxRxCalPathInfoOut
    {
        [Order(1)]
        public string ErrorCode
        {
            get;
            set;
        }

        [Order(2)]
        public string QueryResultFilePath
        {
            get;
            set;
        }
    }
}
