/*
 * Shows the fields of an SlcLogIdTxVerbose packet as a list of PacketFieldInfo entries and writes
 * edited values back into the packet. UpdateFieldInfoFromPacket rebuilds the list from
 * p.UserFields, and UpdatePacketFromFieldInfo maps a list position back to the same field, so both
 * must keep the same seventeen-field order. Writes change only the packet, and the list shows a
 * new value only after UpdateFieldInfoFromPacket runs again.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
 public class SlcLogIdTxVerboseInfo:PacketInfoBase
 {
  public SlcLogIdTxVerboseInfo(SlcLogIdTxVerbose packet):
   base(packet)
  {
   // Filling the list during construction means callers can read it without first calling
   // UpdateFieldInfoFromPacket.
   UpdateFieldInfoFromPacket();
  }

  public override string Name
  {
   get { return "Slc Log Id Tx Verbose"; }
  }

  public override string DisplayGroup
  {
   // This group text matches the LE Tx and Rx verbose info classes, so all three appear together.
   get { return "Enhanced Logging"; }
  }

  public override void UpdateFieldInfoFromPacket()
  {
   // The constructor accepts only SlcLogIdTxVerbose, so this cast matches the packet given to the
   // base class.
   SlcLogIdTxVerbose p = (SlcLogIdTxVerbose)packet;
   // Clearing keeps repeated calls from adding duplicate entries, so list positions stay equal to
   // the setter's indexes.
   fieldInfoList.Clear();

   // Positions 0 to 6 hold the same fields, in the same order and sizes, as the other two verbose
   // info classes.
   fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8,
   FormatValue(p.UserFields.SeqNum, 8, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8,
   FormatValue(p.UserFields.LogsLostDrop, 8, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8,
   FormatValue(p.UserFields.ProdId, 8, false), "",
   "", "", true, false, false));

      // The raw Log_Id goes through ValueToLogId and then LogIdToString for its readable text, and
      // LogIdToDescription supplies the description.
      fieldInfoList.Add(new PacketFieldInfo("Log_Id",
      SlcLogIdTxVerbose.UserFieldsWrapper.LogIdInfo.
      LogIdToDescription(), 16,
      FormatValue(p.UserFields.LogId, 16, false),
      SlcLogIdTxVerbose.UserFieldsWrapper.LogIdInfo.
      LogIdToString(SlcLogIdTxVerbose.UserFieldsWrapper.LogIdInfo.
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

      // SLC_Log_ID at position 7 is the only entry with its first flag false, and writing index 7
      // throws in UpdatePacketFromFieldInfo.
      fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",
      SlcLogIdTxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      SlcLogIdToDescription(), 6,
      FormatValue(p.UserFields.SlcLogId, 6, false),
      SlcLogIdTxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      SlcLogIdToString(SlcLogIdTxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      ValueToSlcLogId(p.UserFields.SlcLogId)), "", "", false, false, false));

   // LT_Address and Packet_Type take positions 8 and 9, as in SlcLogIdRxVerboseInfo, but the
   // fields after them differ.
   fieldInfoList.Add(new PacketFieldInfo("LT_Address", "", 8,
   FormatValue(p.UserFields.LtAddress, 8, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Packet_Type", "", 8,
   FormatValue(p.UserFields.PacketType, 8, false), "",
   "", "", true, false, false));

      // L2CapFlow, at position 10, uses size 2 here and size 1 in SlcLogIdRxVerboseInfo, and the
      // same size goes to FormatValue.
      fieldInfoList.Add(new PacketFieldInfo("L2CapFlow",
      SlcLogIdTxVerbose.UserFieldsWrapper.L2capflowInfo.
      L2capflowToDescription(), 2,
      FormatValue(p.UserFields.L2capflow, 2, false),
      SlcLogIdTxVerbose.UserFieldsWrapper.L2capflowInfo.
      L2capflowToString(SlcLogIdTxVerbose.UserFieldsWrapper.L2capflowInfo.
      ValueToL2capflow(p.UserFields.L2capflow)), "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Late_Command", "", 1,
   FormatValue(p.UserFields.LateCommand, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Cxm_Denial", "", 1,
   FormatValue(p.UserFields.CxmDenial, 1, false), "",
   "", "", true, false, false));

   // Cxm_Abort, at position 13, uses size 1 here, while SlcLogIdLeTxVerboseInfo gives it size 2.
   fieldInfoList.Add(new PacketFieldInfo("Cxm_Abort", "", 1,
   FormatValue(p.UserFields.CxmAbort, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Slc_Seq_Num", "", 1,
   FormatValue(p.UserFields.SlcSeqNum, 1, false), "",
   "", "", true, false, false));

      // ArqN, at position 15, gets readable text through ValueToArqn and then ArqnToString.
      fieldInfoList.Add(new PacketFieldInfo("ArqN",
      SlcLogIdTxVerbose.UserFieldsWrapper.ArqnInfo.ArqnToDescription(),
      1, FormatValue(p.UserFields.Arqn, 1, false),
      SlcLogIdTxVerbose.UserFieldsWrapper.ArqnInfo.
      ArqnToString(SlcLogIdTxVerbose.UserFieldsWrapper.ArqnInfo.
      ValueToArqn(p.UserFields.Arqn)), "", "", true, false, false));

      // Packet_Flow is last, at position 16; a field added after it needs a matching branch at the
      // end of UpdatePacketFromFieldInfo.
      fieldInfoList.Add(new PacketFieldInfo("Packet_Flow",
      SlcLogIdTxVerbose.UserFieldsWrapper.PacketFlowInfo.
      PacketFlowToDescription(), 1,
      FormatValue(p.UserFields.PacketFlow, 1, false),
      SlcLogIdTxVerbose.UserFieldsWrapper.PacketFlowInfo.
      PacketFlowToString(SlcLogIdTxVerbose.UserFieldsWrapper.PacketFlowInfo.
      ValueToPacketFlow(p.UserFields.PacketFlow)), "", "", true, false, false));
  }

  /// <summary>
  /// Writes one field, chosen by its position in the list, from hexadecimal text.
  /// </summary>
  public override void UpdatePacketFromFieldInfo(int index, string value)
  {
   SlcLogIdTxVerbose p = (SlcLogIdTxVerbose)packet;
   // Starting at -1 and pre-incrementing in each test makes index 0 match SeqNum; index 10 reaches
   // the eleventh test and sets L2capflow.
   int i = -1;

   // Text is parsed as base 16, so "FF" stores 255, and invalid digits or a value above
   // UInt32.MaxValue make Convert throw. Index 7 throws without writing, and an index outside 0 to
   // 16 matches no branch and leaves the packet unchanged.
   if (index == ++i) p.UserFields.SeqNum = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.ProdId = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LogId = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.Timestamp = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
   else if (index == ++i) throw new Exception("Tried to set non-settable field SlcLogId");
   else if (index == ++i) p.UserFields.LtAddress = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.PacketType = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.L2capflow = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LateCommand = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.CxmDenial = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.CxmAbort = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.SlcSeqNum = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.Arqn = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.PacketFlow = Convert.ToUInt32(value, 16);
  }

 }
}
