/*
 * Holds a firmware version as three unsigned 32-bit numbers: major, minor and svn. Each number
 * sits in a plain field behind a get/set property, and the Order attribute numbers the properties
 * 1 to 3.
 */
using System;
using RALNOZA.QRCT.Technologies.WiGig.Common;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public class GetFirmwareVersionInfo
    {
        [Order(1)]
        public UInt32 Major //RPC-API major version
        {
            get { return major; }
            set { major = value; }
        }

        [Order(2)]
        public UInt32 Minor // RPC-API minor version
        {
            get { return minor; }
            set { minor = value; }
        }

        [Order(3)]
        public UInt32 Svn  // RPC-API svn version
        {
            get { return svn; }
            set { svn = value; }
        }

        /// <summary>
        /// These fields start at zero, so an instance that is never filled reads as version 0.0.0.
        /// </summary>
        UInt32 major;
        UInt32 minor;
        UInt32 svn;
    }
}
