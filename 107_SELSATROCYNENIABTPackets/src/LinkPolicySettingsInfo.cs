using System;
using System.Linq;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The LinkPolicySettingsEnumCollection class contains collection of Bluetooth LinkPolicySettings.
    /// </summary>
    public class LinkPolicySettingsEnumCollection
    {
        /// <summary>
        /// The four flags map to bits 0 to 3 of the link policy value, in the order declared here.
        /// </summary>
        private EnableBitEnum _EnableRoleSwitch;
        private EnableBitEnum _EnableHoldMode;
        private EnableBitEnum _EnableSniffMode;
        private EnableBitEnum _EnableParkState;

        public EnableBitEnum EnableRoleSwitch
        {
            get { return _EnableRoleSwitch; }
            set { _EnableRoleSwitch = value; }
        }

        public EnableBitEnum EnableHoldMode
        {
            get { return _EnableHoldMode; }
            set { _EnableHoldMode = value; }
        }

        public EnableBitEnum EnableSniffMode
        {
            get { return _EnableSniffMode; }
            set { _EnableSniffMode = value; }
        }

        public EnableBitEnum EnableParkState
        {
            get { return _EnableParkState; }
            set { _EnableParkState = value; }
        }
    }

    /// <summary>
    /// The LinkPolicySettingsInfo class contains methods to handle LinkPolicySettings by using LinkPolicySettingsEnumCollection class.
    /// </summary>
    public static class LinkPolicySettingsInfo
    {
        /// <summary>
        /// This method converts the given value to a LinkPolicySettingsEnumCollection.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>The converted LinkPolicySettingsEnumCollection</returns>
        public static LinkPolicySettingsEnumCollection ValueToLinkPolicySettings(uint value)
        {
            // Each flag is masked and shifted to 0 or 1 before conversion. For example, 0x0005
            // enables role switch and sniff mode and leaves hold and park disabled.
            return new LinkPolicySettingsEnumCollection()
            {
                EnableRoleSwitch = EnableBitInfo.ValueToEnableBit(value & 0x00000001),
                EnableHoldMode = EnableBitInfo.ValueToEnableBit((value & 0x00000002) >> 1),
                EnableSniffMode = EnableBitInfo.ValueToEnableBit((value & 0x00000004) >> 2),
                EnableParkState = EnableBitInfo.ValueToEnableBit((value & 0x00000008) >> 3)
            };
        }

        /// <summary>
        /// This method converts the given LinkPolicySettingsEnumCollection to its value.
        /// </summary>
        /// <param name="enumCollection">The value to convert</param>
        /// <returns>The converted value</returns>
        public static uint LinkPolicySettingsToValue(LinkPolicySettingsEnumCollection enumCollection)
        {
            // The result starts at zero, so only bits 0 to 3 can ever be set.
            uint value = 0;
            // The shift amounts must mirror the masks in ValueToLinkPolicySettings for the round
            // trip to keep each flag on its own bit.
            value |= EnableBitInfo.EnableBitToValue(enumCollection.EnableRoleSwitch);
            value |= EnableBitInfo.EnableBitToValue(enumCollection.EnableHoldMode) << 1;
            value |= EnableBitInfo.EnableBitToValue(enumCollection.EnableSniffMode) << 2;
            value |= EnableBitInfo.EnableBitToValue(enumCollection.EnableParkState) << 3;
            return value;
        }

        /// <summary>
        /// This method returns a string containing the value of each variable of enumCollection
        /// </summary>
        /// <param name="enumCollection">collection of enums to extract values from</param>
        /// <returns>formatted string containing variable values</returns>
        public static string LinkPolicySettingsToString(LinkPolicySettingsEnumCollection enumCollection)
        {
            // The labels are listed in bit order to match LinkPolicySettingsToDescription.
            String returnString = "";
            returnString = returnString + "Enable Role Switch: " + EnableBitInfo.EnableBitToString(enumCollection.EnableRoleSwitch) + "\r\n";
            returnString = returnString + "Enable Hold Mode: " + EnableBitInfo.EnableBitToString(enumCollection.EnableHoldMode) + "\r\n";
            returnString = returnString + "Enable Sniff Mode: " + EnableBitInfo.EnableBitToString(enumCollection.EnableSniffMode) + "\r\n";
            returnString = returnString + "Enable Park State: " + EnableBitInfo.EnableBitToString(enumCollection.EnableParkState) + "\r\n";
            // Trimming drops only the final line break, so the last label is not followed by an
            // empty line.
            return returnString.TrimEnd('\r', '\n');
        }

        /// <summary>
        /// This method returns the description of each variable in enum LinkPolicySettings
        /// </summary>
        /// <returns>description of enum LinkPolicySettings</returns>
        public static string LinkPolicySettingsToDescription()
        {
            // Unlike the synchronous packet type description, this text adds no per-bit meaning of
            // 0 and 1.
            StringBuilder tempStringBuilder = new StringBuilder();
            tempStringBuilder.AppendLine("Bit 0: Enable Role Switch");
            tempStringBuilder.AppendLine("Bit 1: Enable Hold Mode");
            tempStringBuilder.AppendLine("Bit 2: Enable Sniff Mode");
            tempStringBuilder.AppendLine("Bit 3: Enable Park State");
            tempStringBuilder.AppendLine("Bits 15-4: Reserved for future use");
            return tempStringBuilder.ToString();
        }
    }
}
