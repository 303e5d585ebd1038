using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for WritePageScanActivity
    /// </summary>
    public class WritePageScanActivityInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying WritePageScanActivity
        /// </summary>
        /// <param name="packet">The packet containing the WritePageScanActivity</param>
        public WritePageScanActivityInfo(WritePageScanActivity packet)
            : base(packet)
        {
            // Pull the information from the packet.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Gets the name of the packet
        /// </summary>
        public override string Name
        {
            get { return "Write Page Scan Activity"; }
        }

        /// <summary>
        /// Gets the display group of the packet
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        /// <summary>
        /// Updates the list of GUI data elements based on the current
        /// contents of the packet object.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws if the packet is not a WritePageScanActivity.
            WritePageScanActivity Command = (WritePageScanActivity)packet;
            fieldInfoList.Clear();

            // The interval is index 0 and the window is index 1, in this Add order, which the
            // write path below follows.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Page Scan Interval", "The Inquiry_Scan_Interval configuration parameter defines the amount of time between consecutive inquiry scans.", 16, FormatValue(Command.UserFields.PageScanInterval, 16, false), "", "0012", "1000", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Page Scan Window", "The Inquiry_Scan_Window configuration parameter defines the amount of time for the duration of the inquiry scan.", 16, FormatValue(Command.UserFields.PageScanWindow, 16, false), "", "0011", "1000", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WritePageScanActivity Command = (WritePageScanActivity)packet;
            int curIndex = -1;
            // Each ++curIndex follows the Add order above. An index of 2 or more is ignored
            // without an error.
            if (index == ++curIndex)
            {
                // The value is parsed as hex, so "0800" stores 2048. Text that is not hex throws
                // FormatException, and more than eight digits throws OverflowException.
                Command.UserFields.PageScanInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The window is parsed as hex, so "0012" stores 18. Its size relative to the
                // interval is not checked here.
                Command.UserFields.PageScanWindow = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
