/*
 * Shows the Write Flow Control Mode command as a single editable field and writes hex text back
 * into it. The constructor fills the list through UpdateFieldInfoFromPacket.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class WriteFlowControlModeInfo : PacketInfoBase
  {
    public WriteFlowControlModeInfo(WriteFlowControlMode packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Write Flow Control Mode"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      WriteFlowControlMode packet = (WriteFlowControlMode)this.packet;

      fieldInfoList.Clear();

      // The raw mode is decoded to a name through FlowControlModeInfo and shown beside its hex
      // form.
      fieldInfoList.Add(new PacketFieldInfo("Flow_Control_Mode", WriteFlowControlMode.UserFieldsWrapper.FlowControlModeInfo.FlowControlModeToDescription(), 8, FormatValue(packet.UserFields.FlowControlMode, 8), WriteFlowControlMode.UserFieldsWrapper.FlowControlModeInfo.FlowControlModeToString(WriteFlowControlMode.UserFieldsWrapper.FlowControlModeInfo.ValueToFlowControlMode(packet.UserFields.FlowControlMode)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// Only index 0 exists; parsing "01" stores 1, text that is not hex throws, and any other index
    /// returns without change.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      WriteFlowControlMode packet = (WriteFlowControlMode)this.packet;

      int i = -1;

      i++;
      if ((index == i))
      {
        packet.UserFields.FlowControlMode = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
