/*
 * Shows the write inquiry transmit power level command as a single Tx Power entry and writes
 * edited hex text back to that field. The constructor passes the packet to PacketInfoBase and
 * builds the entry; index 0 in the setter is that entry.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteInquiryTransmitPowerLevelInfo : PacketInfoBase
    {
        #region Constructors
        public WriteInquiryTransmitPowerLevelInfo( WriteInquiryTransmitPowerLevel packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Write Inquiry Transmit Power Level"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            WriteInquiryTransmitPowerLevel writeInquiryTransmitPowerLevel = (WriteInquiryTransmitPowerLevel)packet;

            // Cleared first so rebuilding keeps exactly one entry.
            fieldInfoList.Clear();

            // The width 8 is passed both to the entry and to FormatValue, so the hex text matches
            // the stated width.
            fieldInfoList.Add(new PacketFieldInfo("Tx Power", "", 8, FormatValue(writeInquiryTransmitPowerLevel.UserFields.TxPower, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteInquiryTransmitPowerLevel writeInquiryTransmitPowerLevel = (WriteInquiryTransmitPowerLevel)packet;

            int i = -1;

            // Only index 0 matches; any other index leaves TxPower as it was. "1A" is parsed as
            // base 16 and stores 26.
            if (index == ++i) writeInquiryTransmitPowerLevel.UserFields.TxPower = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
