/*
 * Carries a property count and a raw byte array of properties as a plain settable data holder.
 */
using System;
using RALNOZA.QRCT.ModuleLib.Targets;
namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryACA
{
    internal class ACAIn
    {
        public UInt32 NumProperties { get; set; }

        public byte[] Properties { get; set; }

    }
}
