/*
 * Presents an LE BIG Create Sync command as editable field rows and writes edited rows back into
 * the packet. UpdateFieldInfoFromPacket builds seven fixed rows, BIG_Handle through Num_BIS, and
 * then one BIS row for each entry of BissList. UpdatePacketFromFieldInfo counts through the same
 * order to find the field for an index, so any change to the row order must be made in both
 * methods. BroadcastCode is the only multi-byte list field; it is shown as one row and split back
 * into single bytes on write.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class represents the user interface for a Le Big Create Sync
    /// created by the user interface.
    /// </summary>
    public class LeBigCreateSyncInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.  Updates its fields from the packet.
        /// </summary>
        public LeBigCreateSyncInfo( LeBigCreateSync packet )
            : base( packet )
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provides the name of a Le Big Create Sync.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Big Create Sync";
            }
        }

        /// <summary>
        /// Provides the display name of a group of Le Big Create Sync.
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
        /// This method updates the user interface from an existing Le Big Create Sync.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeBigCreateSync p =
                (LeBigCreateSync)packet;

            // Clears the old rows so that a rebuild after an edit replaces them rather than
            // appending to them.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("BIG_Handle",
                                                  "Used to identify the Broadcast Isochronous Group.",
                                                  8,
                                                  FormatValue(p.UserFields.BigHandle, 8, false),
                                                  "", "0", "EF",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle",
                                                  "Used as an identifier of the periodic advertising set.",
                                                  16,
                                                  FormatValue(p.UserFields.SyncHandle, 16, false),
                                                  "", "0000", "0EFF",
                                                  true,
                                                  true,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("Encryption",
                                                  IsoEncryptionInfo.IsoEncryptionToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Encryption, 8, false),
                                                  IsoEncryptionInfo.IsoEncryptionToString(IsoEncryptionInfo.ValueToIsoEncryption(p.UserFields.Encryption)),
                                                  "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // The width comes from the list length rather than a constant: with 16 entries the row
            // is 16 × 8 = 128 bits wide, and the whole list is formatted as one value.
            fieldInfoList.Add(new PacketFieldInfo("BroadcastCode",
                                                  "128-bit code used for deriving the session key for decrypting payloads of encrypted BISes.",
                                                  p.UserFields.BroadcastcodeList.Count * 8,
                                                  FormatValue(p.UserFields.BroadcastcodeList, p.UserFields.BroadcastcodeList.Count * 8, false),
                                                  "", "", "",
                                                  true,
                                                  true,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // MSE decodes through the MseInfo type nested in LeBigCreateSync.UserFieldsWrapper,
            // not through a shared lookup class like Encryption does.
            fieldInfoList.Add(new PacketFieldInfo("MSE",
                                                  LeBigCreateSync.UserFieldsWrapper.MseInfo.MseToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Mse, 8, false),
                                                  LeBigCreateSync.UserFieldsWrapper.MseInfo.MseToString(LeBigCreateSync.UserFieldsWrapper.MseInfo.ValueToMse(p.UserFields.Mse)),
                                                  "", "",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            fieldInfoList.Add(new PacketFieldInfo("BIG_Sync_Timeout",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.BigSyncTimeout, 16, false),
                                                  "", "000A", "4000",
                                                  true,
                                                  true,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // Num_BIS is stored and edited as a plain number. It does not set how many BIS rows
            // follow; that count comes from BissList.Count, and changing Num_BIS here does not
            // resize the list.
            fieldInfoList.Add(new PacketFieldInfo("Num_BIS",
                                                  "Total number of Broadcast Isochronous Streams to synchronize to.",
                                                  8,
                                                  FormatValue(p.UserFields.NumBis, 8, false),
                                                  "", "1", "1F",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));

            // Adds one row per list entry, named by position, for example BIS[0], BIS[1]. These
            // rows take indices 7, 8 and onward, after the seven fixed rows.
            for( int i = 0 ; i < p.UserFields.BissList.Count ; i++ )
            {
                fieldInfoList.Add(new PacketFieldInfo("BIS[" + i.ToString() +"]",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.BissList[i].Bis, 8, false),
                                                  "", "1", "1F",
                                                  true,
                                                  false,
                                                  false, 
                                                  DataEntryMode.ASCII));
            }
        }

        /// <summary>
        /// This method updates the Le Big Create Sync from the user interface.
        /// </summary>
        /// <param name="index">The field index to update.</param>
        /// <param name="value">The string containing the new value for the specified index.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBigCreateSync p =
                (LeBigCreateSync)packet;
            // Pre-incremented before each test, so indices 0 to 6 select BIG_Handle, Sync_Handle,
            // Encryption, BroadcastCode, MSE, BIG_Sync_Timeout and Num_BIS in that order, matching
            // the rows built above.
            int currentField = -1;

            // Each scalar field is parsed as base 16, so "EF" stores 239. Non-hex text throws
            // FormatException.
            if (index == ++currentField)
            {
                // Big_Handle
                p.UserFields.BigHandle = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Sync_Handle
                p.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Encryption
                p.UserFields.Encryption = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // BroadcastCode
                value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.BroadcastcodeList.Count);

                // Position in BroadcastcodeList. Writes overwrite existing entries in place and
                // never change the list length.
                int i = 0;
                // Consumes the string two hex characters at a time, left to right. For example,
                // "0A1B" stores 0x0A in entry 0 and 0x1B in entry 1. The string must therefore
                // have an even length and at most two characters per list entry when it reaches
                // this loop.
                while (value.Length > 0)
                {
                    // On an odd leftover of one character, Substring(0, 2) throws. If there are
                    // more pairs than entries, the index assignment below throws.
                    string ValueTemp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.BroadcastcodeList[i] = Convert.ToUInt32(ValueTemp, 16);
                    i++;
                }
            }
            else
            if (index == ++currentField)
            {
                // MSE
                p.UserFields.Mse = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // BIG_Sync_Timeout
                p.UserFields.BigSyncTimeout = Convert.ToUInt32(value, 16);
            }
            else
            if (index == ++currentField)
            {
                // Num_BIS
                p.UserFields.NumBis = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Any index past 6 lands here, and the counter keeps running from 6. Index 7
                // reaches BIS[0], and index 9 reaches BIS[2] in a list of at least three. An index
                // at or past 7 + BissList.Count, or a negative one, matches nothing and leaves the
                // packet unchanged.
                for( int i = 0 ; i < p.UserFields.BissList.Count ; i++ )
                {
                    if( index == ++currentField )
                    {
                        // BIS[i]
                        p.UserFields.BissList[i].Bis = Convert.ToUInt32(value, 16);
                     
                        // Stops after the one matching entry, so only a single BIS value is
                        // written per call.
                        break;
                    }
                }
            }
        }

        #endregion Update
    }
}
