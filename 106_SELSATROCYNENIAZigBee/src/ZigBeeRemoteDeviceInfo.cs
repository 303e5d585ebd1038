using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.ZigBee.Packets;

namespace SELSATRO.CYNENIA.ZigBee
{
    /// <summary>
    /// The remote 15.4 devices the coordinator knows of: found by scans and associations, each with
    /// its address mode, short and extended address, PAN ID, channel and whether it is associated.
    /// </summary>
    public class ZigBeeRemoteDeviceInfo
    {
        public class RemoteDevice
        {
            public DutaddressmodeEnum AddressMode;
            public ulong ShortAddress;
            public ulong ExtendedAddress;
            public uint PanId;
            public uint ChannelId;
            public bool Associated;
        }

        public readonly List<RemoteDevice> zigBeeRemoteDevices = new List<RemoteDevice>();

        public List<RemoteDevice> Devices
        {
            get { lock (zigBeeRemoteDevices) return zigBeeRemoteDevices.ToList(); }
        }

        /// <summary>
        /// Finds the device whose short or extended address is address; gives its mode, its address
        /// in that mode, its PAN ID and channel. False when no such device is known.
        /// </summary>
        public bool CheckAndGetZigBeeRemoteDeviceInfoByAddress(ulong address, out DutaddressmodeEnum addressMode, out ulong actualAddress, out uint panId, out uint channelId)
        {
            lock (zigBeeRemoteDevices)
            {
                RemoteDevice device = Find(address);
                addressMode = device == null ? DutaddressmodeEnum.InvalidDutaddressmodeValue : device.AddressMode;
                actualAddress = device == null ? 0 : (device.AddressMode == DutaddressmodeEnum.ShortAddress_16_BIT ? device.ShortAddress : device.ExtendedAddress);
                panId = device == null ? 0 : device.PanId;
                channelId = device == null ? 0 : device.ChannelId;
                return device != null;
            }
        }

        /// <summary>
        /// Adds the device, or updates the one with either address; a zero address leaves the known one.
        /// </summary>
        public void UpdateZigBeeRemoteDeviceList(DutaddressmodeEnum addressMode, ulong shortAddress, ulong extendedAddress, uint panId, uint channelId, bool associated)
        {
            lock (zigBeeRemoteDevices)
            {
                RemoteDevice device = (shortAddress != 0 ? Find(shortAddress) : null) ?? (extendedAddress != 0 ? Find(extendedAddress) : null);
                if (device == null)
                {
                    device = new RemoteDevice();
                    zigBeeRemoteDevices.Add(device);
                }
                device.AddressMode = addressMode;
                if (shortAddress != 0) device.ShortAddress = shortAddress;
                if (extendedAddress != 0) device.ExtendedAddress = extendedAddress;
                device.PanId = panId;
                device.ChannelId = channelId;
                device.Associated = associated;
            }
        }

        private RemoteDevice Find(ulong address)
        {
            return zigBeeRemoteDevices.FirstOrDefault(d => d.ShortAddress == address || d.ExtendedAddress == address);
        }
    }
}
