/*
 * Shows the write simple pairing mode command as one Simple Pairing Mode entry and writes edited
 * hex text back to that field. Its decoding uses the info type nested in
 * WriteSimplePairingMode.UserFieldsWrapper. The constructor hands the packet to PacketInfoBase and
 * then builds the entry.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteSimplePairingModeInfo : PacketInfoBase
    {
        #region Constructors
        public WriteSimplePairingModeInfo( WriteSimplePairingMode packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Write Simple Pairing Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            WriteSimplePairingMode writeSimplePairingMode = (WriteSimplePairingMode)packet;

            // Cleared first so a rebuild keeps one entry.
            fieldInfoList.Clear();

            // The text beside the 8-wide hex comes from ValueToSimplePairingMode passed into
            // SimplePairingModeToString.
            fieldInfoList.Add(new PacketFieldInfo("Simple Pairing Mode", WriteSimplePairingMode.UserFieldsWrapper.SimplePairingModeInfo.SimplePairingModeToDescription(), 8, FormatValue(writeSimplePairingMode.UserFields.SimplePairingMode, 8, false), WriteSimplePairingMode.UserFieldsWrapper.SimplePairingModeInfo.SimplePairingModeToString(WriteSimplePairingMode.UserFieldsWrapper.SimplePairingModeInfo.ValueToSimplePairingMode(writeSimplePairingMode.UserFields.SimplePairingMode)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteSimplePairingMode writeSimplePairingMode = (WriteSimplePairingMode)packet;

            int i = -1;

            // Only index 0 is handled; "01" read as base 16 stores 1, and other indices do
            // nothing.
            if (index == ++i) writeSimplePairingMode.UserFields.SimplePairingMode = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
