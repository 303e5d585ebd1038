/*
 * Holds a property count together with a raw property byte array.
 */
using System.Windows;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA
{
    class RRAIn
    {
        public uint NumProperties { get; set; }
        public byte[] Properties { get; set; }
    }
}
