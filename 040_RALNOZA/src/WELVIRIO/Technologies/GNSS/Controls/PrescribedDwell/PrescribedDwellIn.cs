/*
 * A flat property bag of 55 settings for a prescribed dwell, with no logic of its own. Its Order
 * attributes run from 1 to 55 without gaps and follow declaration order. The properties form six
 * groups: the Gps and Glo command bytes with a sequence number, then a Gps block, then a Glo
 * block, then shared dwell counters and a reserved value, then a Bds block that starts with its
 * own command byte, and finally a Gal block. The four constellation blocks repeat the same pattern
 * of flags, Doppler, code-phase window, search mode, post-detection count and PFA. A new property
 * must take an Order number that does not collide with an existing one.
 */
using System;
using RALNOZA.QRCT.Technologies.GNSS.Common;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.PrescribedDwell
{
    class PrescribedDwellIn
    {
        [Order(1)]
        public byte nCmdGps { get; set; }
        [Order(2)]
        public byte nCmdGlo { get; set; }
        [Order(3)]
        public uint qSeqNum { get; set; }
        [Order(4)]
        public byte nGpsRxDFlag { get; set; }
        [Order(5)]
        public byte nGpsAutomatic { get; set; }
        [Order(6)]
        public byte nGpsTruncate { get; set; }
        [Order(7)]
        public byte nGpsRandomize { get; set; }
        [Order(8)]
        public byte nGpsSvId { get; set; }
        /// <summary>
        /// The Doppler value is a signed Int32 while its window is a uint, so only the centre can
        /// be negative.
        /// </summary>
        [Order(9)]
        public Int32 qGpsDoppHz { get; set; }
        [Order(10)]
        public uint qGpsDoppWinHz { get; set; }
        [Order(11)]
        public uint qGpsCP_CenterChipX40 { get; set; }
        [Order(12)]
        public UInt16 wGpsCP_Win_ChipX1 { get; set; }
        [Order(13)]
        public byte nGpsSrchMode { get; set; }
        [Order(14)]
        public UInt16 wGpsNumPostD { get; set; }
        [Order(15)]
        public byte nGpsPFA { get; set; }
        [Order(16)]
        public uint qGpsReserved { get; set; }
        [Order(17)]
        public byte nGloAutomatic { get; set; }
        [Order(18)]
        public byte nGloTruncate { get; set; }
        [Order(19)]
        public byte nGloRandomize { get; set; }
        /// <summary>
        /// nGloFreqK is signed. The Glo block has no SvId field and is the only block with a
        /// hardware channel byte.
        /// </summary>
        [Order(20)]
        public sbyte nGloFreqK { get; set; }
        [Order(21)]
        public Int32 qGloDoppHz { get; set; }
        [Order(22)]
        public uint qGloDoppWinHz { get; set; }
        [Order(23)]
        public uint qGloCP_CenterChipX40 { get; set; }
        [Order(24)]
        public UInt16 wGloCP_Win_ChipX1 { get; set; }
        [Order(25)]
        public byte nGloSrchMode { get; set; }
        [Order(26)]
        public UInt16 wGloNumPostD { get; set; }
        [Order(27)]
        public byte nGloHWChan { get; set; }
        [Order(28)]
        public byte nGloPFA { get; set; }
        [Order(29)]
        public uint qGloReserved { get; set; }
        /// <summary>
        /// The three dwell counters are UInt16, so each is limited to 65535.
        /// </summary>
        [Order(30)]
        public UInt16 wDwellCnt { get; set; }
        [Order(31)]
        public UInt16 wTotalNumDwells { get; set; }
        [Order(32)]
        public UInt16 wPassDwellCnt { get; set; }
        [Order(33)]
        public uint qReserved { get; set; }
        /// <summary>
        /// nCmdBds sits here, after the shared counters, rather than beside nCmdGps and nCmdGlo at
        /// the top. It takes Order 34.
        /// </summary>
        [Order(34)]
        public byte nCmdBds { get; set; }
        [Order(35)]
        public byte nBdsAutomatic { get; set; }
        [Order(36)]
        public byte nBdsTruncate { get; set; }
        [Order(37)]
        public byte nBdsSvId { get; set; }
        /// <summary>
        /// The Bds and Gal blocks name their Doppler field MPS, while their window field stays in
        /// Hz. Unlike the Gps and Glo blocks, they have no Randomize or Reserved field.
        /// </summary>
        [Order(38)]
        public Int32 qBdsDoppMPS { get; set; }
        [Order(39)]
        public uint qBdsDoppWinHz { get; set; }
        [Order(40)]
        public uint qBdsCP_CenterChipX40 { get; set; }
        [Order(41)]
        public UInt16 wBdsCP_Win_ChipX1 { get; set; }
        [Order(42)]
        public byte nBdsSrchMode { get; set; }
        [Order(43)]
        public UInt16 wBdsNumPostD { get; set; }
        [Order(44)]
        public byte nBdsPFA { get; set; }
        [Order(45)]
        public byte nCmdGal { get; set; }
        [Order(46)]
        public byte nGalAutomatic { get; set; }
        [Order(47)]
        public byte nGalTruncate { get; set; }
        [Order(48)]
        public byte nGalSvId { get; set; }
        [Order(49)]
        public Int32 qGalDoppMPS { get; set; }
        [Order(50)]
        public uint qGalDoppWinHz { get; set; }
        [Order(51)]
        public uint qGalCP_CenterChipX40 { get; set; }
        [Order(52)]
        public UInt16 wGalCP_Win_ChipX1 { get; set; }
        [Order(53)]
        public byte nGalSrchMode { get; set; }
        [Order(54)]
        public UInt16 wGalNumPostD { get; set; }
        [Order(55)]
        public byte nGalPFA { get; set; }
    }
}
