/*
 * Shows the fields of an SlcLogIdRxVerbose packet as a list of PacketFieldInfo entries and writes
 * edited values back into the packet. UpdateFieldInfoFromPacket rebuilds the list from
 * p.UserFields, and UpdatePacketFromFieldInfo uses a position in that list to pick the field to
 * set. The two methods share no table, so both must keep the same twenty-one-field order. Several
 * fields are passed through a ValueToX then XToString pair so the list carries readable text
 * beside the raw value.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
 public class SlcLogIdRxVerboseInfo:PacketInfoBase
 {
  public SlcLogIdRxVerboseInfo(SlcLogIdRxVerbose packet):
   base(packet)
  {
   // Filling the list during construction means callers can read it without first calling
   // UpdateFieldInfoFromPacket.
   UpdateFieldInfoFromPacket();
  }

  public override string Name
  {
   get { return "Slc Log Id Rx Verbose"; }
  }

  /// <summary>
  /// This group text matches the LE Tx and Tx verbose info classes, so all three appear together.
  /// </summary>
  public override string DisplayGroup
  {
   get { return "Enhanced Logging"; }
  }

  public override void UpdateFieldInfoFromPacket()
  {
   // The constructor accepts only SlcLogIdRxVerbose, so this cast matches the packet given to the
   // base class.
   SlcLogIdRxVerbose p = (SlcLogIdRxVerbose)packet;
   // Clearing keeps each rebuild from stacking duplicate entries and keeps positions aligned with
   // the setter's indexes.
   fieldInfoList.Clear();

   // Positions 0 to 6 hold the same fields, in the same order and sizes, as the two other verbose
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

      // The raw Log_Id goes through ValueToLogId and then LogIdToString to fill the readable text,
      // and LogIdToDescription supplies the description.
      fieldInfoList.Add(new PacketFieldInfo("Log_Id",
      SlcLogIdRxVerbose.UserFieldsWrapper.LogIdInfo.
      LogIdToDescription(), 16,
      FormatValue(p.UserFields.LogId, 16, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.LogIdInfo.
      LogIdToString(SlcLogIdRxVerbose.UserFieldsWrapper.LogIdInfo.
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
      SlcLogIdRxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      SlcLogIdToDescription(), 6,
      FormatValue(p.UserFields.SlcLogId, 6, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      SlcLogIdToString(SlcLogIdRxVerbose.UserFieldsWrapper.SlcLogIdInfo.
      ValueToSlcLogId(p.UserFields.SlcLogId)), "", "", false, false, false));

   // Receive-side fields start here at position 8, after SLC_Log_ID, and differ from both other
   // verbose info classes.
   fieldInfoList.Add(new PacketFieldInfo("LT_Address", "", 8,
   FormatValue(p.UserFields.LtAddress, 8, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Packet_Type", "", 8,
   FormatValue(p.UserFields.PacketType, 8, false), "",
   "", "", true, false, false));

      // CRC_Status, at position 10, is decoded through ValueToCrcStatus and CrcStatusToString in
      // the same way as Log_Id.
      fieldInfoList.Add(new PacketFieldInfo("CRC_Status",
      SlcLogIdRxVerbose.UserFieldsWrapper.CrcStatusInfo.
      CrcStatusToDescription(), 1,
      FormatValue(p.UserFields.CrcStatus, 1, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.CrcStatusInfo.
      CrcStatusToString(SlcLogIdRxVerbose.UserFieldsWrapper.CrcStatusInfo.
      ValueToCrcStatus(p.UserFields.CrcStatus)), "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Valid_RX", "", 1,
   FormatValue(p.UserFields.ValidRx, 1, false), "",
   "", "", true, false, false));

      // L2CapFlow, at position 12, uses size 1 here, while SlcLogIdTxVerboseInfo gives the same
      // field size 2.
      fieldInfoList.Add(new PacketFieldInfo("L2CapFlow",
      SlcLogIdRxVerbose.UserFieldsWrapper.L2capflowInfo.
      L2capflowToDescription(), 1,
      FormatValue(p.UserFields.L2capflow, 1, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.L2capflowInfo.
      L2capflowToString(SlcLogIdRxVerbose.UserFieldsWrapper.L2capflowInfo.
      ValueToL2capflow(p.UserFields.L2capflow)), "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Late_Command", "", 1,
   FormatValue(p.UserFields.LateCommand, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Cxm_Denial", "", 1,
   FormatValue(p.UserFields.CxmDenial, 1, false), "",
   "", "", true, false, false));

   fieldInfoList.Add(new PacketFieldInfo("Slc_Seq_Num", "", 1,
   FormatValue(p.UserFields.SlcSeqNum, 1, false), "",
   "", "", true, false, false));

      // ArqN and Packet_Flow, at positions 16 and 17, each get readable text from their own
      // ValueTo and ToString pair.
      fieldInfoList.Add(new PacketFieldInfo("ArqN",
      SlcLogIdRxVerbose.UserFieldsWrapper.ArqnInfo.ArqnToDescription(),
      1, FormatValue(p.UserFields.Arqn, 1, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.ArqnInfo.
      ArqnToString(SlcLogIdRxVerbose.UserFieldsWrapper.ArqnInfo.
      ValueToArqn(p.UserFields.Arqn)), "", "", true, false, false));

      fieldInfoList.Add(new PacketFieldInfo("Packet_Flow",
      SlcLogIdRxVerbose.UserFieldsWrapper.PacketFlowInfo.
      PacketFlowToDescription(), 1,
      FormatValue(p.UserFields.PacketFlow, 1, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.PacketFlowInfo.
      PacketFlowToString(SlcLogIdRxVerbose.UserFieldsWrapper.PacketFlowInfo.
      ValueToPacketFlow(p.UserFields.PacketFlow)), "", "", true, false, false));

      // RX_Abort, at position 18, is the only decoded field in the receive-side part with size 6.
      fieldInfoList.Add(new PacketFieldInfo("RX_Abort",
      SlcLogIdRxVerbose.UserFieldsWrapper.RxAbortInfo.
      RxAbortToDescription(), 6,
      FormatValue(p.UserFields.RxAbort, 6, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.RxAbortInfo.
      RxAbortToString(SlcLogIdRxVerbose.UserFieldsWrapper.RxAbortInfo.
      ValueToRxAbort(p.UserFields.RxAbort)), "", "", true, false, false));

      fieldInfoList.Add(new PacketFieldInfo("Buf_Available",
      SlcLogIdRxVerbose.UserFieldsWrapper.BufAvailableInfo.
      BufAvailableToDescription(), 1,
      FormatValue(p.UserFields.BufAvailable, 1, false),
      SlcLogIdRxVerbose.UserFieldsWrapper.BufAvailableInfo.
      BufAvailableToString(SlcLogIdRxVerbose.UserFieldsWrapper.
      BufAvailableInfo.ValueToBufAvailable(p.UserFields.BufAvailable)), "", "",
      true, false, false));

   // HEC_Status is last, at position 20; a field appended after it needs a matching branch at the
   // end of UpdatePacketFromFieldInfo.
   fieldInfoList.Add(new PacketFieldInfo("HEC_Status", "", 1,
   FormatValue(p.UserFields.HecStatus, 1, false), "",
   "", "", true, false, false));
  }

  /// <summary>
  /// Writes one field, chosen by its position in the list, from hexadecimal text.
  /// </summary>
  public override void UpdatePacketFromFieldInfo(int index, string value)
  {
   SlcLogIdRxVerbose p = (SlcLogIdRxVerbose)packet;
   // Starting at -1 and pre-incrementing in each test makes index 0 match SeqNum; index 10 reaches
   // the eleventh test and sets CrcStatus.
   int i = -1;

   // Text is parsed as base 16, so "A" stores 10, and invalid digits or a value above
   // UInt32.MaxValue make Convert throw. Index 7 throws without writing, and an index outside 0 to
   // 20 matches no branch and changes nothing.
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
   else if (index == ++i) p.UserFields.CrcStatus = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.ValidRx = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.L2capflow = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.LateCommand = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.CxmDenial = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.SlcSeqNum = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.Arqn = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.PacketFlow = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.RxAbort = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.BufAvailable = Convert.ToUInt32(value, 16);
   else if (index == ++i) p.UserFields.HecStatus = Convert.ToUInt32(value, 16);
  }

 }
}
