/*
 * Shared data-store types: argument classes for raw and FTM log packets, an immutable pair of
 * device handles, and a static broadcast hub. Notification keeps one process-wide list of
 * receivers. RegisterToReceive adds objects that implement INotificiation. Each SendNotification
 * overload walks that list and calls HandleNotification on every registered object except the
 * sender.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Event argument data for Log recevied event
    /// </summary>
    public class LogReceivedEventArgs : EventArgs
    {
        public unsafe byte* data;
        public Int32 packetSize;
        public String AMSSTimeString;

        public unsafe LogReceivedEventArgs(Int32 packetSize, byte* data)
        {
        }
    }

    /// <summary>
    /// Event argument data for FTM Log recevied event
    /// </summary>
    public class FTMLogReceivedEventArgs : EventArgs
    {
        public unsafe byte* data;
        public Int32 packetSize;
        public String AMSSTimeString;
        public byte[] dataArray;

        public unsafe FTMLogReceivedEventArgs(Int32 packetSize, byte* data)
        {
        }
    }

    /// <summary>
    /// Host device with which phone is connected
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Both handles are set only here, and the properties have no setter, so a DeviceInfo
        /// cannot change after it is built.
        /// </summary>
        public DeviceInfo(UInt64 deviceHandle, UInt64 protocalHandle)
        {
            this.DeviceHandle = deviceHandle;
            this.ProtocalHandle = protocalHandle;
        }

        /// <summary>
        /// Gets device handle
        /// </summary>
        public UInt64 DeviceHandle { get; }

        /// <summary>
        /// Gets protocal handle
        /// </summary>
        public UInt64 ProtocalHandle { get; }
    }

    public class Notification
    {
        public static void SendNotification(object sender, string message)
        {
            try
            {
                // Any exception from a cast or a handler is swallowed by the catch below and ends
                // the loop. Listeners after the failing one then get no call for this message.
                foreach (object data in Listener)
                {
                    // This is a reference comparison: the sending object is skipped, so it does
                    // not receive its own message.
                    if (data != sender)
                    {
                        INotificiation a = (INotificiation)data;
                        a.HandleNotification(data, message);
                    }
                }
            }
            catch { }
        }

        public static void SendNotification(object sender, string dictionaryName, System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            try
            {
                foreach (object data in Listener)
                {
                    if (data != sender)
                    {
                        INotificiation a = (INotificiation)data;
                        a.HandleNotification(data, dictionaryName, dictionary);
                    }
                }
            }
            catch { }
        }

        public static void SendNotification(object sender, object Message)
        {
            try
            {
                foreach (object data in Listener)
                {
                    if (data != sender)
                    {
                        INotificiation a = (INotificiation)data;
                        a.HandleNotification(data, Message);
                    }
                }
            }
            catch { }
        }

        public static void RegisterToReceive(object receiver)
        {
            try
            {
                // The cast throws for an object that does not implement INotificiation, and the
                // empty catch then skips the Add. Registering the same object twice adds it twice,
                // so it is notified twice.
                INotificiation a = (INotificiation)receiver;
                Listener.Add(receiver);
            }
            catch { }
        }

        /// <summary>
        /// Static, so it is shared by every caller. The class has no member that removes a
        /// receiver.
        /// </summary>
        private static System.Collections.Generic.List<object> Listener = new System.Collections.Generic.List<object>();
    }
}
