using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Le Terminate Big Complete Event
    /// created by the user interface.
    /// </summary>
    public class LeTerminateBigCompleteEventInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public LeTerminateBigCompleteEventInfo( LeTerminateBigCompleteEvent packet )
            : base( packet )
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Le Terminate Big Complete Event.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Terminate Big Complete Event";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Le Terminate Big Complete Event.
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
        /// This method updates the user interface from an existing Le Terminate Big Complete Event.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeTerminateBigCompleteEvent p =
                (LeTerminateBigCompleteEvent)packet;

            // The list is rebuilt on every call, so the three positions stay in step with the
            // indices handled in UpdatePacketFromFieldInfo.
            fieldInfoList.Clear();

            // The subevent code is fixed for this event, so it is added as not settable.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code",
                                                  "Subevent Code for HCI_LE_BIG_COMPLETE_EVENT.",
                                                  8,
                                                  FormatValue(p.UserFields.SubeventCode, 8, false),
                                                  "", "", "",
                                                  false,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // The editor range is 0 to EF hexadecimal, which is 0 to 239.
            fieldInfoList.Add(new PacketFieldInfo("BIG_Handle",
                                                  "Used as the identifier of the BIG.",
                                                  8,
                                                  FormatValue(p.UserFields.BigHandle, 8, false),
                                                  "", "0", "EF",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("Reason",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Reason, 8, false),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Reason)),
                                                  "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));
        }

        /// <summary>
        /// This method updates the Le Terminate Big Complete Event from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeTerminateBigCompleteEvent p =
                (LeTerminateBigCompleteEvent)packet;
            // Index 0 is the subevent code, index 1 is BIG_Handle and index 2 is Reason. This
            // matches the order in which they were added above.
            int currentField = -1;

            if (index == ++currentField)
            {
                // Writing the subevent code is refused, and an index beyond Reason is ignored.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else
            if (index == ++currentField)
            {
                // BIG_Handle
                p.UserFields.BigHandle = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Reason
                p.UserFields.Reason = Convert.ToUInt32(value, 16);
            }
        }

        #endregion Update
    }
}
