/*
 * Holds an unsigned RF status word and the RF and baseband names as get/set properties, which the
 * Order attribute numbers 1 to 3.
 */
using System;
using RALNOZA.QRCT.Technologies.WiGig.Common;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public class StatusInfo
    {
        private UInt32 rfStat;
        [Order(1)]
        public UInt32 RfStat
        {
            get { return rfStat; }
            set { rfStat = value; }
        }

        /// <summary>
        /// Both name strings start empty, so they read as "" rather than null until assigned.
        /// </summary>
        private string rfName = "";
        [Order(2)]
        public string RfName
        {
            get { return rfName; }
            set { rfName = value; }
        }

        private string bbName = "";

        [Order(3)]
        public string BbName
        {
            get { return bbName; }
            set { bbName = value; }
        }
    }
}
