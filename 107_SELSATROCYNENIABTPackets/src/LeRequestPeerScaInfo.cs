using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Le Request Peer Sca
    /// created by the user interface.
    /// </summary>
    public class LeRequestPeerScaInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public LeRequestPeerScaInfo( LeRequestPeerSca packet )
            : base( packet )
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Le Request Peer Sca.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Request Peer Sca";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Le Request Peer Sca.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        #region Update

        /// <summary>
        /// This method updates the user interface from an existing Le Request Peer Sca.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeRequestPeerSca p =
                (LeRequestPeerSca)packet;

            // This packet has a single editable field, at index 0.
            fieldInfoList.Clear();

            // The 16-bit handle range is 0000 to 0EFF hexadecimal, which is 0 to 3839.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                                                  "Connection Handle is the handle of the ACL connection.",
                                                  16,
                                                  FormatValue(p.UserFields.ConnectionHandle, 16, false),
                                                  "", "0000", "0EFF",
                                                  true,
                                                  true,
                                                  false, 
                                                  DataEntryMode.ASCII));
        }

        /// <summary>
        /// This method updates the Le Request Peer Sca from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRequestPeerSca p =
                (LeRequestPeerSca)packet;
            int currentField = -1;

            // Only index 0 is handled, and other indices leave the packet unchanged. Hex input
            // such as "0EFF" is stored as 3839.
            if (index == ++currentField)
            {
                // Connection_Handle
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }

        #endregion Update
    }
}
