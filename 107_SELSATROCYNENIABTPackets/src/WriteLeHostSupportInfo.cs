/*
 * Shows the write LE host support command as two ordered entries, LE Supported Host and
 * Simultaneous LE Host, and writes edited hex text back into the packet. Decoding uses the info
 * types nested in WriteLeHostSupport.UserFieldsWrapper rather than the LeSupportHostInfo and
 * SimultaneousLeHostInfo used for the Command Complete packet. The constructor passes the packet
 * to PacketInfoBase and builds the entries, whose order the setter's index chain follows.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteLeHostSupportInfo : PacketInfoBase
    {
        #region Constructors
        public WriteLeHostSupportInfo( WriteLeHostSupport packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Write Le Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            WriteLeHostSupport writeLeHostSupport = (WriteLeHostSupport)packet;

            // Cleared so a rebuild yields exactly two entries.
            fieldInfoList.Clear();

            // The raw value goes through ValueToLeSupportedHost and LeSupportedHostToString to get
            // the text beside the 8-wide hex.
            fieldInfoList.Add(new PacketFieldInfo("LE Supported Host", WriteLeHostSupport.UserFieldsWrapper.LeSupportedHostInfo.LeSupportedHostToDescription(), 8, FormatValue(writeLeHostSupport.UserFields.LeSupportedHost, 8, false), WriteLeHostSupport.UserFieldsWrapper.LeSupportedHostInfo.LeSupportedHostToString(WriteLeHostSupport.UserFieldsWrapper.LeSupportedHostInfo.ValueToLeSupportedHost(writeLeHostSupport.UserFields.LeSupportedHost)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Simultaneous LE Host", WriteLeHostSupport.UserFieldsWrapper.SimultaneousLeHostInfo.SimultaneousLeHostToDescription(), 8, FormatValue(writeLeHostSupport.UserFields.SimultaneousLeHost, 8, false), WriteLeHostSupport.UserFieldsWrapper.SimultaneousLeHostInfo.SimultaneousLeHostToString(WriteLeHostSupport.UserFieldsWrapper.SimultaneousLeHostInfo.ValueToSimultaneousLeHost(writeLeHostSupport.UserFields.SimultaneousLeHost)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteLeHostSupport writeLeHostSupport = (WriteLeHostSupport)packet;

            // Index 0 sets LeSupportedHost and 1 sets SimultaneousLeHost; other indices change
            // nothing, and values are parsed as base 16, so "01" stores 1.
            int i = -1;

            if (index == ++i) writeLeHostSupport.UserFields.LeSupportedHost = Convert.ToUInt32(value, 16);
            else if (index == ++i) writeLeHostSupport.UserFields.SimultaneousLeHost = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
