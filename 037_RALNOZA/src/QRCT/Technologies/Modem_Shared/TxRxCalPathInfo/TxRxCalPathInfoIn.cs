/*
 * Holds five unsigned 64-bit input values as auto-properties: technology, band, sub_band, version
 * and idc_bitmask. Each carries an Order attribute numbering it from 1 to 5, which gives them a
 * fixed sequence for any code that reads the attribute.
 */
using System;
using System.Xml.Serialization;

using RALNOZA.QRCT.Technologies.Modem_Shared;
using System.Windows.Forms;


namespace RALNOZA.QRCT.Technologies.Modem_Shared.TxRxCalPathInfo
{
    internal class TxRxCalPathInfoIn
    {
        [Order(1)]
        public UInt64 technology
        {
            get;
            set;
        }

        [Order(2)]
        public UInt64 band
        {
            get;
            set;
        }

        [Order(3)]
        public UInt64 sub_band
        {
            get;
            set;
        }

        [Order(4)]
        public UInt64 version
        {
            get;
            set;
        }

        [Order(5)]
        public UInt64 idc_bitmask
        {
            get;
            set;
        }

    }
}
