/*
 * Translates a numeric version code into an AssignedNumbersEnum item naming a Bluetooth core
 * specification release, and back again, and turns items into display text. Codes 0 through 8 each
 * name one release, 9 through 255 share the single RESERVED item, and anything larger is treated
 * as invalid. The forward and reverse mappings, the display strings and the help text are separate
 * if-chains with no shared table, so adding a release means editing all four methods.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public static class AssignedNumbersInfo
  {
    /// <summary>
    /// Walks the chain from 0 upward and returns the first match. For example, 4 gives
    /// BT_CORE_21_EDR, 200 gives RESERVED and 300 gives InvalidAssignedNumbersValue.
    /// </summary>
    public static AssignedNumbersEnum ValueToAssignedNumbers(uint value)
    {
      if (value == 0)
        return AssignedNumbersEnum.BT_CORE_10B;
      else if (value == 1)
        return AssignedNumbersEnum.BT_CORE_11;
      else if (value == 2)
        return AssignedNumbersEnum.BT_CORE_12;
      else if (value == 3)
        return AssignedNumbersEnum.BT_CORE_20_EDR;
      else if (value == 4)
        return AssignedNumbersEnum.BT_CORE_21_EDR;
      else if (value == 5)
        return AssignedNumbersEnum.BT_CORE_30_HS;
      else if (value == 6)
        return AssignedNumbersEnum.BT_CORE_40;
      else if (value == 7)
        return AssignedNumbersEnum.BT_CORE_41;
      else if (value == 8)
        return AssignedNumbersEnum.BT_CORE_42;
      else if ((value >= 9) && (value <= 255))
        return AssignedNumbersEnum.RESERVED;

      // Only values above 255 reach this point, since 0 through 255 are all matched above.
      return AssignedNumbersEnum.InvalidAssignedNumbersValue;
    }

    public static UInt32 AssignedNumbersToValue(AssignedNumbersEnum enumItem)
    {
      if (enumItem == AssignedNumbersEnum.BT_CORE_10B)
        return 0;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_11)
        return 1;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_12)
        return 2;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_20_EDR)
        return 3;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_21_EDR)
        return 4;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_30_HS)
        return 5;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_40)
        return 6;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_41)
        return 7;
      else if (enumItem == AssignedNumbersEnum.BT_CORE_42)
        return 8;
      else if (enumItem == AssignedNumbersEnum.RESERVED)
        return 9; // thought value must be in range.

      // InvalidAssignedNumbersValue and any item not listed above land here. UInt32.MaxValue is
      // above 255, so passing it to ValueToAssignedNumbers yields InvalidAssignedNumbersValue
      // again.
      return UInt32.MaxValue;
    }

    /// <summary>
    /// Returns readable names whose wording matches the lines written by
    /// AssignedNumbersToDescription.
    /// </summary>
    public static String AssignedNumbersToString(AssignedNumbersEnum enumItem)
    {
      if (enumItem == AssignedNumbersEnum.BT_CORE_10B)
        return "Bluetooth Core Specification 1.0b";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_11)
        return "Bluetooth Core Specification 1.1";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_12)
        return "Bluetooth Core Specification 1.2";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_20_EDR)
        return "Bluetooth Core Specification 2.0 + EDR";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_21_EDR)
        return "Bluetooth Core Specification 2.1 + EDR";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_30_HS)
        return "Bluetooth Core Specification 3.0 + HS";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_40)
        return "Bluetooth Core Specification 4.0";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_41)
        return "Bluetooth Core Specification 4.1";
      else if (enumItem == AssignedNumbersEnum.BT_CORE_42)
        return "Bluetooth Core Specification 4.2";
      else if (enumItem == AssignedNumbersEnum.RESERVED)
        return "Reserved";

      return "Invalid AssignedNumbers Value";
    }

    /// <summary>
    /// Builds a fixed help listing of every code, in hex, with its meaning. It reads no state and
    /// repeats the ranges handled by ValueToAssignedNumbers.
    /// </summary>
    public static String AssignedNumbersToDescription()
    {
      StringBuilder buf = new StringBuilder();
      buf.AppendLine("0x0 = Bluetooth Core Specification 1.0b");
      buf.AppendLine("0x1 = Bluetooth Core Specification 1.1");
      buf.AppendLine("0x2 = Bluetooth Core Specification 1.2");
      buf.AppendLine("0x3 = Bluetooth Core Specification 2.0 + EDR");
      buf.AppendLine("0x4 = Bluetooth Core Specification 2.1 + EDR");
      buf.AppendLine("0x5 = Bluetooth Core Specification 3.0 + HS");
      buf.AppendLine("0x6 = Bluetooth Core Specification 4.0");
      buf.AppendLine("0x7 = Bluetooth Core Specification 4.1");
      buf.AppendLine("0x8 = Bluetooth Core Specification 4.2");
      buf.AppendLine("0x9-0xFF = Reserved");

      // Because each entry is added with AppendLine, the returned text ends with a newline after
      // the Reserved line.
      return buf.ToString();
    }
  }
}
