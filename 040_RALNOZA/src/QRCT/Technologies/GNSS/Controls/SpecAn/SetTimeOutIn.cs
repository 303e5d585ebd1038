/*
 * Holds two 64-bit inputs for a command call, a timeout type and a timeout value, whose Order
 * attributes number them 1 and 2.
 */
using System;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.GNSS.Common;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.SpecAn
{
    class SetTimeOutIn
    {
        [Order(1)]
        public UInt64 nTimeOutType
        {
            set;
            get;
        }

        [Order(2)]
        public UInt64 nTimeOutValue
        {
            set;
            get;
        }
    }
}
