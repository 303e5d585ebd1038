using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Le Big Terminate Sync
    /// created by the user interface.
    /// </summary>
    public class LeBigTerminateSyncInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public LeBigTerminateSyncInfo( LeBigTerminateSync packet )
            : base( packet )
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Le Big Terminate Sync.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Big Terminate Sync";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Le Big Terminate Sync.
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
        /// This method updates the user interface from an existing Le Big Terminate Sync.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeBigTerminateSync p =
                (LeBigTerminateSync)packet;

            // This packet has a single editable field, at index 0.
            fieldInfoList.Clear();

            // The editor range is 0 to EF hexadecimal, which is 0 to 239.
            fieldInfoList.Add(new PacketFieldInfo("BIG_Handle",
                                                  "Used to identify the Broadcast Isochronous Group.",
                                                  8,
                                                  FormatValue(p.UserFields.BigHandle, 8, false),
                                                  "", "0", "EF",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));
        }

        /// <summary>
        /// This method updates the Le Big Terminate Sync from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBigTerminateSync p =
                (LeBigTerminateSync)packet;
            int currentField = -1;

            // Only index 0 is handled, and any other index leaves the packet unchanged. Input is
            // hexadecimal, so "10" is stored as 16.
            if (index == ++currentField)
            {
                // BIG_Handle
                p.UserFields.BigHandle = Convert.ToUInt32(value, 16);
            }
        }

        #endregion Update
    }
}
