/*
 * Input for a tuner status query; Order attributes number Version, Source and AntNumber 1 to 3.
 */
using System;

namespace RALNOZA.QRCT.Tuner
{
    class GetTunerStatusInfoIn
    {
        [Order(1)]
        public ushort Version { get; set; }
        [Order(2)]
        public ushort Source { get; set; }
        [Order(3)]
        public byte AntNumber { get; set; }
    }
}
