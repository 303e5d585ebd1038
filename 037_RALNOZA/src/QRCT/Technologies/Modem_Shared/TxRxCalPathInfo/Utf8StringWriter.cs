/*
 * StringWriter that reports UTF-8 as its Encoding, so XML written through it declares UTF-8 rather
 * than UTF-16.
 */
using System.Text;
using System.IO;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.TxRxCalPathInfo
{
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
