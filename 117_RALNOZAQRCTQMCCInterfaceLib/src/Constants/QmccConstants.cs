/*
 * Defines one-byte flag values: 1 for true, 0 for false.
 */
using System;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Constants
{
    public class QmccConstants
    {
        public const Byte True = 1;
        public const Byte False = 0;
    }
}
