using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The SupportedCommandsEnumCollection class contains collection of Bluetooth SupportedCommands.
    /// </summary>
    public class SupportedCommandsEnumCollection
    {
		/// <summary>
		/// Only the Inquiry flag is modelled, so every other supported command bit is dropped on
		/// conversion.
		/// </summary>
		private SupportBitEnum _Inquiry;

		public SupportBitEnum Inquiry
		{
			get { return _Inquiry; }
			set { _Inquiry = value; }
		}
	}

    /// <summary>
    /// The SupportedCommandsInfo class contains methods to handle SupportedCommands by using SupportedCommandsEnumCollection class.
    /// </summary>
    public static class SupportedCommandsInfo
    {
        /// <summary>
        /// This method converts the given value to a SupportedCommandsEnumCollection.
        /// </summary>
        /// <param name="valueList">The values to convert</param>
        /// <returns>The converted SupportedCommandsEnumCollection</returns>
        public static SupportedCommandsEnumCollection ValueToSupportedCommands(List<uint> valueList)
        {
            // This requires a list with at least one element. An empty list throws on
            // valueList[0]. Only bit 0 of the first element is read.
            return new SupportedCommandsEnumCollection()
            {
                Inquiry = SupportBitInfo.ValueToSupportBit(valueList[0] & 0x00000001),
			};
        }

        /// <summary>
        /// This method converts the given SupportedCommandsEnumCollection to its value.
        /// </summary>
        /// <param name="enumCollection">The value to convert</param>
        /// <returns>The converted value</returns>
        public static List<uint> SupportedCommandsToValue(SupportedCommandsEnumCollection enumCollection)
        {
            // The result always has exactly one element, however many elements the decoded list
            // held.
            List<uint> valueList = new List<uint>() { 0 };
            valueList[0] |= SupportBitInfo.SupportBitToValue(enumCollection.Inquiry);
            return valueList;
        }

        /// <summary>
        /// This method returns a string containing the value of each variable of enumCollection
        /// </summary>
        /// <param name="enumCollection">collection of enums to extract values from</param>
        /// <returns>formatted string containing variable values</returns>
        public static string SupportedCommandsToString(SupportedCommandsEnumCollection enumCollection)
        {
            String returnString = "";
            returnString = returnString + "Inquiry: " + SupportBitInfo.SupportBitToString(enumCollection.Inquiry) + "\r\n";
            return returnString.TrimEnd('\r', '\n');
        }

        /// <summary>
        /// This method returns the description of each variable in enum SupportedCommands
        /// </summary>
        /// <returns>description of enum SupportedCommands</returns>
        public static string SupportedCommandsToDescription()
        {
            // Bit 0 refers to the first element of the value list.
            StringBuilder tempStringBuilder = new StringBuilder();
			tempStringBuilder.AppendLine("Bit 0: Inquiry");
            tempStringBuilder.AppendLine(SupportBitInfo.SupportBitToDescription());
            return tempStringBuilder.ToString();
        }
    }
}
