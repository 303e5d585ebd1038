namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Images of the device list's small image list (REMOTE_IMAGE_INDEX, CONNECTED_IMAGE_INDEX).
    /// </summary>
    public enum ImageIndexPrefix
    {
        Bluetooth = 0,
        BluetoothConnected = 1
    }

    /// <summary>
    /// Images of the device list's state image list (UNPINNED_STATEIMAGE_INDEX, PINNED_STATEIMAGE_INDEX).
    /// </summary>
    public enum ListViewItemState
    {
        UnPinned = 0,
        Pinned = 1
    }

    /// <summary>
    /// Columns of a SCO/eSCO row in the device list: the link type, then the connection handle.
    /// </summary>
    public enum SynchronousConnectionListViewSubItemIndex
    {
        LinkType = 0,
        ConnectionHandle = 1
    }

    /// <summary>
    /// The role byte of the HCI connection events.
    /// </summary>
    public enum LinkRoleEnum
    {
        MasterRole = 0,
        SlaveRole = 1
    }

    /// <summary>
    /// Hold Mode Activity bits of Write Hold Mode Activity; zero keeps the current power state.
    /// </summary>
    public enum HoldModeActivity : uint
    {
        KeepCurrentPowerState = 0x00,
        SuspendPageScan = 0x01,
        SuspendInquiryScan = 0x02,
        SuspendPeriodicInquiries = 0x04
    }

    /// <summary>
    /// Scan type of Write Inquiry Scan Type and Write Page Scan Type.
    /// </summary>
    public enum ScanTypeEnum : uint
    {
        StandardScan = 0,
        InterlacedScan = 1
    }
}
