/*
 * Presents an LE BIG Sync Established event as editable field rows and writes edited rows back
 * into the packet. UpdateFieldInfoFromPacket builds eleven fixed rows, Subevent_Code through
 * Num_BIS, and then one Connection_Handle row for each entry of ConnectionHandlesList.
 * UpdatePacketFromFieldInfo walks the same order with a counter to find the field for an index, so
 * the two methods must change together. The subevent code row is displayed but refused on write.
 * Every other field is parsed from hexadecimal text into a 32-bit unsigned value.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Le Big Sync Established
    /// created by the user interface.
    /// </summary>
    public class LeBigSyncEstablishedInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public LeBigSyncEstablishedInfo( LeBigSyncEstablished packet )
            : base( packet )
        {
            // Builds the rows as part of construction, so a new instance is ready to display.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Le Big Sync Established.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Big Sync Established";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Le Big Sync Established.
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
        /// This method updates the user interface from an existing Le Big Sync Established.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeBigSyncEstablished p =
                (LeBigSyncEstablished)packet;

            // Emptied first so repeated calls rebuild the list rather than extending it.
            fieldInfoList.Clear();

            // Row index 0. Its first flag is false, unlike the editable rows, and
            // UpdatePacketFromFieldInfo throws when asked to set it.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code",
                                                  "Subevent Code for HCI_LE_BIG_Sync_Established event.",
                                                  8,
                                                  FormatValue(p.UserFields.SubeventCode, 8, false),
                                                  "", "", "",
                                                  false,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // Unlike the Command Status rows, Status here always decodes through the error code
            // tables, whatever its value, including 0.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8, false),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                  "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("BIG_Handle",
                                                  "Used to identify the Broadcast Isochronous Group.",
                                                  8,
                                                  FormatValue(p.UserFields.BigHandle, 8, false),
                                                  "", "0", "EF",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // The only 24-bit row: it is formatted over 24 bits, six hex digits, and the hex pair
            // beside it is also written with six digits, 0000EA and 7FFFFF.
            fieldInfoList.Add(new PacketFieldInfo("Transport_Latency_BIG",
                                                  "The maximum delay time, in microseconds, for transmission of SDUs of all BISes.",
                                                  24,
                                                  FormatValue(p.UserFields.TransportLatencyBig, 24, false),
                                                  "", "0000EA", "7FFFFF",
                                                  true,
                                                  true,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("NSE",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.Nse, 8, false),
                                                  "", "1", "1E",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("BN",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.Bn, 8, false),
                                                  "", "0", "7",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("PTO",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.Pto, 8, false),
                                                  "", "0", "0F",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("IRC",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.Irc, 8, false),
                                                  "", "1", "0F",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // Max_PDU and ISO_Interval are 16-bit rows, indices 8 and 9. Their hex pairs are
            // passed to PacketFieldInfo, and this class does not compare edited values against
            // them.
            fieldInfoList.Add(new PacketFieldInfo("Max_PDU",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.MaxPdu, 16, false),
                                                  "", "0", "FB",
                                                  true,
                                                  true, 
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("ISO_Interval",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.IsoInterval, 16, false),
                                                  "", "4", "0C80",
                                                  true,
                                                  true, 
                                                  false, 
                                                  DataEntryMode.ASCII));

            // Num_BIS is only a stored number at index 10. The number of Connection_Handle rows
            // comes from ConnectionHandlesList.Count, and editing Num_BIS does not add or remove
            // list entries.
            fieldInfoList.Add(new PacketFieldInfo("Num_BIS",
                                                  "Total number of Broadcast Isochronous Streams to synchronize to.",
                                                  8,
                                                  FormatValue(p.UserFields.NumBis, 8, false),
                                                  "", "1", "1F",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // One 16-bit row per list entry, named Connection_Handle[0], Connection_Handle[1] and
            // so on, taking indices 11 and up after the fixed rows.
            for( int i = 0 ; i < p.UserFields.ConnectionHandlesList.Count ; i++ )
            {
                fieldInfoList.Add(new PacketFieldInfo("Connection_Handle[" + i.ToString() +"]",
                                                  "List of the connection handles of the Broadcast Isochronous Streams.",
                                                  16,
                                                  FormatValue(p.UserFields.ConnectionHandlesList[i].ConnectionHandle, 16, false),
                                                  "", "0000", "0EFF",
                                                  true,
                                                  true,
                                                  false, 
                                                  DataEntryMode.ASCII));
            }
        }

        /// <summary>
        /// This method updates the Le Big Sync Established from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBigSyncEstablished p =
                (LeBigSyncEstablished)packet;
            // Pre-incremented before each comparison, so the fixed branches test indices 0 through
            // 10 in the same order the rows were added: Subevent_Code, Status, BIG_Handle,
            // Transport_Latency_BIG, NSE, BN, PTO, IRC, Max_PDU, ISO_Interval, Num_BIS.
            int currentField = -1;

            // Index 0 is tested first, so a request for the subevent row fails before any field is
            // touched.
            if (index == ++currentField)
            {
                // Refuses edits to the subevent code. Callers must handle this exception or avoid
                // offering index 0 for editing.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else
            if (index == ++currentField)
            {
                // Status
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Big_Handle
                p.UserFields.BigHandle = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Transport_Latency_BIG
                p.UserFields.TransportLatencyBig = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // NSE
                p.UserFields.Nse = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // BN
                p.UserFields.Bn = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // PTO
                p.UserFields.Pto = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // IRC
                p.UserFields.Irc = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Max_PDU
                p.UserFields.MaxPdu = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // ISO_Interval
                p.UserFields.IsoInterval = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Num_BIS
                p.UserFields.NumBis = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Indices from 11 up fall through to here with the counter at 10, and each loop
                // step advances it. Index 11 sets entry 0, and index 13 sets entry 2. An index at
                // or past 11 + ConnectionHandlesList.Count, or a negative one, leaves the packet
                // unchanged.
                for( int i = 0 ; i < p.UserFields.ConnectionHandlesList.Count ; i++ )
                {
                    if( index == ++currentField )
                    {
                        // Connection_Handle[i]
                        p.UserFields.ConnectionHandlesList[i].ConnectionHandle = Convert.ToUInt32(value, 16);
                     
                        // Leaves the loop after writing the matched entry, so one call changes at
                        // most one handle.
                        break;
                    }
                }
            }
        }

        #endregion Update
    }
}
