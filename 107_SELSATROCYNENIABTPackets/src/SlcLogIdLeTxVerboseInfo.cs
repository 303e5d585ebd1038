/*
 * Shows the fields of an SlcLogIdLeTxVerbose packet as a list of PacketFieldInfo entries and
 * writes edited values back into the packet. UpdateFieldInfoFromPacket rebuilds the list from
 * p.UserFields, and UpdatePacketFromFieldInfo maps a list position back to the same field, so both
 * methods must keep the same fifteen-field order. Writes change only the packet, and the list
 * shows a new value only after UpdateFieldInfoFromPacket runs again.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
 public class SlcLogIdLeTxVerboseInfo:PacketInfoBase
 {
  public SlcLogIdLeTxVerboseInfo(SlcLogIdLeTxVerbose packet):
   base(packet)
  {
   // Building the list here means it is already filled before any caller reads it.
   UpdateFieldInfoFromPacket();
  }

  public override string Name
  {
   get { return "Slc Log Id Le Tx Verbose"; }
  }

  public override string DisplayGroup
  {
   get { return "Enhanced Logging"; }
  }

  public override void UpdateFieldInfoFromPacket()
  {
   // The constructor accepts only SlcLogIdLeTxVerbose, so this cast matches the packet handed to
   // the base class.
   SlcLogIdLeTxVerbose p = (SlcLogIdLeTxVerbose)packet;
   // Clearing first makes each call replace the list instead of appending to it, so an entry's
   // position stays equal to the index UpdatePacketFromFieldInfo expects.
   fieldInfoList.Clear();

   fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8,
   FormatValue(p.UserFields.SeqNum, 8, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8,
   FormatValue(p.UserFields.LogsLostDrop, 8, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8,
   FormatValue(p.UserFields.ProdId, 8, false), "",
   "", "", true, false, false));

      // Log_Id also gets a readable form: the raw value goes through ValueToLogId and then
      // LogIdToString, and LogIdToDescription supplies the description text.
      fieldInfoList.Add(new PacketFieldInfo("Log_Id",
      SlcLogIdLeTxVerbose.UserFieldsWrapper.LogIdInfo.
      LogIdToDescription(), 16,
      FormatValue(p.UserFields.LogId, 16, false),
      SlcLogIdLeTxVerbose.UserFieldsWrapper.LogIdInfo.
      LogIdToString(SlcLogIdLeTxVerbose.UserFieldsWrapper.LogIdInfo.
      ValueToLogId(p.UserFields.LogId)), "", "", true, true, false));

   fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8,
   FormatValue(p.UserFields.LogFormatLevel, 8, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32,
   FormatValue(p.UserFields.Timestamp, 32, false), "",
   "", "", true, true, false));

   fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier", "", 2,
   FormatValue(p.UserFields.SlcFmtSpecifier, 2, false), "",
   "", "", true, false, false));

      // SLC_Log_ID, at position 7, is the only entry here whose first flag is false, and
      // UpdatePacketFromFieldInfo throws instead of writing it.
      fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",
      SlcLogIdLeTxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      SlcLogIdToDescription(), 6,
      FormatValue(p.UserFields.SlcLogId, 6, false),
      SlcLogIdLeTxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      SlcLogIdToString(SlcLogIdLeTxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      ValueToSlcLogId(p.UserFields.SlcLogId)), "", "", false, false, false));

   // From position 8 the layout is specific to this class: Cxm_Abort takes size 2 here, while
   // SlcLogIdTxVerboseInfo gives it size 1 at position 13.
   fieldInfoList.Add(new PacketFieldInfo("Cxm_Abort", "", 2,
   FormatValue(p.UserFields.CxmAbort, 2, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Late_Command", "", 1,
   FormatValue(p.UserFields.LateCommand, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("More_Data", "", 1,
   FormatValue(p.UserFields.MoreData, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Slc_Seq_Num", "", 1,
   FormatValue(p.UserFields.SlcSeqNum, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("NESN", "", 1,
   FormatValue(p.UserFields.Nesn, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("LLID", "", 2,
   FormatValue(p.UserFields.Llid, 2, false), "",
   "", "", true, false, false));

   // Length is the last entry, at position 14; a field added after it also needs a new branch at
   // the end of UpdatePacketFromFieldInfo.
   fieldInfoList.Add(new PacketFieldInfo("Length", "", 16,
   FormatValue(p.UserFields.Length, 16, false), "",
   "", "", true, true, false));
  }

  /// <summary>
  /// Writes one field, chosen by its position in the list, from hexadecimal text.
  /// </summary>
  public override void UpdatePacketFromFieldInfo(int index, string value)
  {
   SlcLogIdLeTxVerbose p = (SlcLogIdLeTxVerbose)packet;
   // Starting at -1 and pre-incrementing in each test makes index 0 match SeqNum; index 3 reaches
   // the fourth test and sets LogId.
   int i = -1;

   // Text is parsed as base 16, so "1F" stores 31; invalid digits or a value above UInt32.MaxValue
   // make Convert throw. Index 7 throws before any write, and an index outside 0 to 14 matches no
   // branch and leaves the packet unchanged.
   if (index == ++i) p.UserFields.SeqNum = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.ProdId = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LogId = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.Timestamp = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
   else if (index == ++i) throw new Exception("Tried to set non-settable field SlcLogId");
   else if (index == ++i) p.UserFields.CxmAbort = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LateCommand = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.MoreData = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.SlcSeqNum = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.Nesn = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.Llid = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.Length = Convert.ToUInt32(value, 16);
  }

 }
}
