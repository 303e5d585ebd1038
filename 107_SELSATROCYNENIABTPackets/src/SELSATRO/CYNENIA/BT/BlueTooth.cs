using System;

using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    #region Event declerations

    /// <summary>
    /// Startup commands event, which return all the parameters needed by the test, which are the BD address and Max supported packets
    /// </summary>
    public delegate void StartupCommandsEventHandler(object sender, int ACLPacketLength, int SCOPacketLength, int ACLBufferSize, int SCOBufferSize, String BDAddress, string ApplicationInfo, int LeACLBufferSize);


    #endregion

    /// <summary>
    /// Type of packet data.
    /// </summary>
    public enum BTPacketDataType
    {

        /// <summary>
        /// Raw data - used for Unparsed packets 
        /// </summary>
        Raw = 0,

        /// <summary>
        /// Command packet
        /// </summary>
        Command = 1,

        /// <summary>
        /// Acl data packet
        /// </summary>
        AclDataPacket = 2,

        /// <summary>
        /// Synchronous data packet
        /// </summary>
        SynchronousDataPacket = 3,

        /// <summary>
        /// Event packet
        /// </summary>
        Event = 4,

        /// <summary>
        /// ISO data packet
        /// </summary>
        IsoDataPacket = 5,

        /// <summary>
        /// Enhanced log packet
        /// </summary>
        EnhancedLog = 6

    }



    /// <summary>
    /// Reports transmit progress on one connection. L2CAP and HCI byte counts are passed separately
    /// because each layer counts its own bytes. Counts are Double, so long runs can exceed Int32
    /// range, and integers stay exact up to 2^53. The current available buffer count is reported
    /// next to the maximum, so a handler can see how many buffers are in use.
    /// </summary>
    public delegate void DataTransferTransmitHandler(Object sender, Int32 connectionHandle, Double transmitL2CAPByteCount, Double transmitL2CAPPktCount, Double transmitHCIByteCount, Int32 currentAvailableBufferCount, Int32 maximumBufferAvailable);


    /// <summary>
    /// Isochronous counterpart of DataTransferTransmitHandler, counting SDUs in place of L2CAP
    /// packets and with the same buffer reporting.
    /// </summary>
    public delegate void IsoDataTransferTransmitHandler(Object sender, Int32 connectionHandle, Double transmitSduByteCount, Double transmitSduPktCount, Double transmitHCIByteCount, Int32 currentAvailableBufferCount, Int32 maximumBufferAvailable);


    /// <summary>
    /// The pattern used for traffic generation
    /// </summary>
    public enum BTTrafficGenMode
    {

        /// <summary>
        /// Fixed pattern
        /// </summary>
        Fixed = 0,

        /// <summary>
        /// Step pettern from min to max
        /// </summary>
        Step = 1,

        /// <summary>
        /// Sweep pattern from min to max
        /// </summary>
        Sweep = 2,

        /// <summary>
        /// Min and max repeated max
        /// </summary>
        MinToMax = 3

    }

    /// <summary>
    /// Both sizes are Int64 to allow files over 2 GB. Progress is sendFileData / totalFileData, for
    /// example 512 of 2048 is 25%. A total of zero gives a division by zero.
    /// </summary>
    public delegate void FileTransferTransmitHandler(Object sender, Int32 connectionHandle, Int64 totalFileData, Int64 sendFileData);

}
