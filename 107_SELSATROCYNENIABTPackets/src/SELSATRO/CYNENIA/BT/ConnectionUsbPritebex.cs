/*
 * Exchanges command, event and ACL packets with a device driver reached through the Win32 device
 * names \\.\ATH<n> and \\.\QCA<n>, using overlapped I/O on one device handle. FindDevices probes
 * those names. Open opens the handle, creates one manual-reset event per I/O direction inside
 * NativeOverlapped fields, resets the driver pipes, arms the first blocking request and then
 * starts background reader threads. Outgoing DATA packets go to a command IOCTL or to WriteFile
 * depending on a mode that NOTIFICATION packets set. Incoming event and ACL bytes are handed to
 * receiveDataNotifier, preceded by a mode marker whenever the stream kind changes. The keepRunning
 * flag ties the caller thread and both reader loops together, and Close clears it before releasing
 * handles.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Each of the four I/O directions (event read, ACL read, command write, ACL write) has its own
    /// NativeOverlapped and event, so requests in flight on the same handle never share completion
    /// state.
    /// </summary>
    public class ConnectionUsbPritebex : ConnectionUsbBase
    {
        /// <summary>
        /// Control codes handed to DeviceIoControl. RESET_PIPE is issued once per pipe in Open.
        /// BLOCK_HCI_EVENT and BLOCK_HCI_DATA are issued with no buffers, and their completion
        /// signals the pipe's event. GET_HCI_EVENT fetches the event bytes once that signal is
        /// seen. SEND_HCI_COMMAND carries an outgoing command as its input buffer.
        /// </summary>
        const uint IOCTL_CSRBC01_SEND_HCI_COMMAND = 0x220002;
        const uint IOCTL_CSRBC01_GET_HCI_EVENT = 0x220004;
        const uint IOCTL_CSRBC01_RESET_PIPE = 0x22001C;
        const uint IOCTL_CSRBC01_BLOCK_HCI_EVENT = 0x220030;
        const uint IOCTL_CSRBC01_BLOCK_HCI_DATA = 0x220034;

        /// <summary>
        /// Fixed sizes of the reusable buffers: the event reader passes the first as the IOCTL
        /// output size, and the ACL reader passes the second as the ReadFile length, so one
        /// completed request can return at most that many bytes.
        /// </summary>
        const int MAX_HCI_EVENT_PACKET_LENGTH = 757;
        const int MAX_ACL_PACKET_LENGTH = 66039;
    
        /// <summary>
        /// Set by the second constructor or by Open, used as the CreateFile name, and used as
        /// identity by Equals and GetHashCode.
        /// </summary>
        String deviceInfoPath = "";
        /// <summary>
        /// -1 is the Win32 INVALID_HANDLE_VALUE, so a new instance starts with no device handle.
        /// </summary>
        IntPtr deviceHandle = new IntPtr(-1); 
        Thread readEventDataThread = null;
        /// <summary>
        /// The started flags record whether a thread was launched, so Close knows whether it must
        /// Join. Open sets them right after Start, and Close clears them after joining.
        /// </summary>
        bool readEventDataThreadStarted = false;
        Thread readAclDataThread = null;
        bool readAclDataThreadStarted = false;
        /// <summary>
        /// These structures are fields rather than locals because the same one is reused for every
        /// request on its direction. An EventHandle of zero means the event was never created or
        /// has already been closed, and Close tests exactly that before calling CloseHandle.
        /// </summary>
        NativeOverlapped osEventDataRead;
        NativeOverlapped osAclDataRead;
        NativeOverlapped osCommandDataWrite;
        NativeOverlapped osAclDataWrite;
        /// <summary>
        /// True from the end of Open until Close begins. Both reader loops test it between 10 ms
        /// waits, Send refuses to write while it is false, and IsOpen returns it directly.
        /// </summary>
        Boolean keepRunning = false;
        /// <summary>
        /// Remembers the last mode marker delivered to receivers, so a marker is sent only when the
        /// kind of incoming data changes. For example, an incoming event, event, ACL, event
        /// sequence produces EVT, event, event, ACL_IN, ACL, EVT, event.
        /// </summary>
        PacketDataNotification lastOutgoingModeSwitchNotification;

        // kernel32 values for CreateFile and WaitForSingleObject
        static class AccessTypes { public const uint GENERIC_READ = 0x80000000, GENERIC_WRITE = 0x40000000; }
        /// <summary>
        /// Overlapped is used only by Open. FindDevices opens with Normal because it closes the
        /// probe handle without doing any I/O.
        /// </summary>
        static class FileAttributes { public const uint Normal = 0x80, Overlapped = 0x40000000; }
        /// <summary>
        /// The read loops test only for WAIT_TIMEOUT and WAIT_FAILED; any other return is treated
        /// as the event being signaled.
        /// </summary>
        enum WaitReturnValue : uint { WAIT_OBJECT_0 = 0, WAIT_TIMEOUT = 0x102, WAIT_FAILED = 0xFFFFFFFF }
        /// <summary>
        /// COMMAND and ACL_DATA each have a send path. SCO_DATA can be selected, but a DATA packet
        /// sent while in that mode throws.
        /// </summary>
        enum SendMode { COMMAND, ACL_DATA, SCO_DATA };
        /// <summary>
        /// Starts in COMMAND, so DATA packets sent before any notification go out as commands. Only
        /// NOTIFICATION packets in Send change it.
        /// </summary>
        SendMode sendMode = SendMode.COMMAND; 
        /// <summary>
        /// When false, Open creates no ACL events, resets no ACL pipe and starts no ACL reader, and
        /// Send throws on an ACL notification or an ACL-mode write.
        /// </summary>
        Boolean enableAcl = true; 

        /// <summary>
        /// Leaves deviceInfoPath empty; Open supplies the path later.
        /// </summary>
        public ConnectionUsbPritebex()
            : base()
        {
        }

        /// <summary>
        /// Records the path only; no handle is opened until Open is called.
        /// </summary>
        public ConnectionUsbPritebex(UsbDeviceInfo deviceInfo)
            : base()
        {
            this.deviceInfoPath = deviceInfo.path;
        }

        /// <summary>
        /// Names that fail to open are skipped silently. Each name that opens is closed immediately
        /// and reported as a UsbDeviceInfo carrying this class's type, so the caller can later
        /// construct and open the matching connection.
        /// </summary>
        public override List<UsbDeviceInfo> FindDevices()
        {
            List<UsbDeviceInfo> foundDevices = new List<UsbDeviceInfo>();

            // Indices 0 to 63 per prefix, so the scan makes at most 128 CreateFile attempts. A
            // device named, for example, ATH64 would not be found.
            for (int i = 0; i < 64; ++i)
            {
                // For i = 3 this gives \\.\ATH3, a name in the Win32 device namespace rather than
                // a file path.
                String path = @"\\.\" + "ATH" + i;

                IntPtr temporaryHandle = CreateFile(path, AccessTypes.GENERIC_WRITE | AccessTypes.GENERIC_READ, // Read | Write
                                                              FileShare.None, // Not be shared
                                                              IntPtr.Zero, // No security attributes
                                                              FileMode.Open,   // Only Open existing file
                                                              FileAttributes.Normal,
                                                              IntPtr.Zero);


                // Successful opens under the ATH prefix are reported with an extra display-name
                // argument; the QCA loop below uses the two-argument constructor.
                if (IsHandleValid(temporaryHandle))
                {
                    Boolean success = CloseHandle(temporaryHandle);
                    if (!success)
                    {
                        // A failing CloseHandle aborts the whole scan with an exception instead of
                        // skipping that device, and devices found so far are not returned.
                        throw new Exception(String.Format("CloseHandle failed for device {0} with error '{1}'", path, GetLastErrorMessage()));
                    }
                    foundDevices.Add(new UsbDeviceInfo(path, this.GetType(), "Talvavan Pritebex"));
                }
            }

            for (int i = 0; i < 64; ++i)
            {
                String path = @"\\.\" + "QCA" + i;

                IntPtr temporaryHandle = CreateFile(path, AccessTypes.GENERIC_WRITE | AccessTypes.GENERIC_READ, // Read | Write
                                                              FileShare.None, // Not be shared
                                                              IntPtr.Zero, // No security attributes
                                                              FileMode.Open,   // Only Open existing file
                                                              FileAttributes.Normal,
                                                              IntPtr.Zero);


                if (IsHandleValid(temporaryHandle))
                {
                    Boolean success = CloseHandle(temporaryHandle);
                    if (!success)
                    {
                        throw new Exception(String.Format("CloseHandle failed for device {0} with error '{1}'", path, GetLastErrorMessage()));
                    }
                    // Same probe as the ATH loop, but the entry is built without a display name.
                    foundDevices.Add(new UsbDeviceInfo(path, this.GetType()));
                }
            }
            // Returns an empty list when no name could be opened.
            return foundDevices;
        }

        /// <summary>
        /// The single-argument overload always opens with ACL enabled.
        /// </summary>
        public override void Open(UsbDeviceInfo deviceInfo)
        {
            Open(deviceInfo, true);
        }

        /// <summary>
        /// The order matters. Events must exist before any overlapped call uses them. The pipes are
        /// reset before the first blocking request is armed. Each reader thread starts only after
        /// its request is armed, because its first wait is on that request's event. On most
        /// failures after the handle exists, the method calls Close before throwing, so observers
        /// see a closed notification.
        /// </summary>
        public unsafe void Open(UsbDeviceInfo deviceInfo, Boolean enableAcl)
        {
            // Stored first because the event creation, pipe reset and thread start steps below all
            // branch on it, and Send checks it later.
            this.enableAcl = enableAcl;
            Boolean success = false;
            this.deviceInfoPath = deviceInfo.path;

            // Close out the old connection if it is running.
            this.Close();

            // Get handle to USB device.
            deviceHandle = CreateFile(deviceInfoPath,
                                  AccessTypes.GENERIC_WRITE | AccessTypes.GENERIC_READ, // Read | Write
                                  FileShare.None, // Not be shared
                                  IntPtr.Zero, // No Security attributes
                                  FileMode.Open,   // Only Open existing file
                                  FileAttributes.Overlapped,  //Overlapped structure passed
                                  IntPtr.Zero); // No template file

            // The handle was opened with FileAttributes.Overlapped. Every later DeviceIoControl,
            // ReadFile and WriteFile relies on this to return early with a pending status instead
            // of blocking.
            if (!IsHandleValid(deviceHandle))
            {
                throw new Exception(String.Format("Handle creation failed for USB device {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
            }


            // Go ahead cancel all previous IO in case it was running, probably dont actually need to do this but cant hurt.
            if (!CancelIoEx(deviceHandle, IntPtr.Zero)) 
            {
                // 1168 is the Win32 ERROR_NOT_FOUND that CancelIoEx reports when there was nothing
                // to cancel, so it is treated as success. Any other code throws.
                if (Marshal.GetLastWin32Error() != 1168)  // Don't care about this cancel more IO error    
                {
                    throw new Exception(String.Format("Failed to cancel IO for USB device path {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
                }
            }

            // Creates the event handles that are used to communicate to the HCI layer
            CreateEvent("EventDataRead", out osEventDataRead);
            // The command-write event is created whether or not ACL is enabled, because commands
            // are always sendable.
            CreateEvent("CommandDataWrite", out osCommandDataWrite);
            // Without ACL, osAclDataRead and osAclDataWrite keep whatever EventHandle they already
            // hold, and Close closes an event only when that handle is nonzero.
            if (enableAcl)
            {
                CreateEvent("AclDataRead", out osAclDataRead);
                CreateEvent("AclDataWrite", out osAclDataWrite);
            }

            // First we need to reset the pipe. Start Init cmd.
            int bytesTransfered = 0;
            // bytesTransfered is a stack local, so its address can be taken without fixed. The
            // same pointer is reused for the ACL pipe reset after the value is zeroed again.
            int* bytesTransferedPtr = &bytesTransfered;
            // The reset is issued on the event-read overlapped, so its completion signals that
            // event. Clearing the signal afterwards keeps a reset from looking like an arrived HCI
            // event, and SetupEventAsyncRead clears the event again before arming.
            fixed (NativeOverlapped* osPtr = &osEventDataRead)
            {
                success = DeviceIoControl(deviceHandle, IOCTL_CSRBC01_RESET_PIPE, //dwIoControlCode
                                        IntPtr.Zero,    // Input buffer
                                        0,              // Size of input buffer
                                        IntPtr.Zero,    // Output buffer
                                        0,              // Size of output buffer
                                        bytesTransferedPtr,
                                        osPtr); // OVERLAPPED structure

                // There are three outcomes. Immediate success continues. 997 (ERROR_IO_PENDING)
                // blocks in GetOverlappedResult with bWait set to true until the driver finishes.
                // Any other error closes the connection and throws.
                if (!success) // OK if returns false, as we are using overlapping IO.
                {
                    // IOCTL pending is true error
                    if (Marshal.GetLastWin32Error() == 997) // The filter driver or bus driver or serial driver has completed the IOCTL request and the IOCTL request is in pending state.
                    {
                        // Wait until operation has finished
                        if (GetOverlappedResult(deviceHandle, osPtr, bytesTransferedPtr, true))
                        {
                            if (!ResetEvent(osEventDataRead.EventHandle))
                            {
                                // The error text is read before Close, because Close makes its own
                                // Win32 calls that would overwrite the last-error value the
                                // message depends on.
                                string message = GetLastErrorMessage();
                                Close();
                                throw new Exception(String.Format("Event Data Read ResetEvent failed for USB device path {0} with error '{1}'", deviceInfoPath, message));
                            }
                        }
                        else
                        {
                            string message = GetLastErrorMessage();
                            Close();
                            throw new Exception(String.Format("Event Data Read GetOverlappedResult failed for USB device path {0} with error '{1}'", deviceInfoPath, message));
                        }
                    }
                    else
                    {
                        string message = GetLastErrorMessage();
                        Close();
                        throw new Exception(String.Format("Reset pipe failed for USB device {0} with error '{1}'", deviceInfoPath, message));
                    }
                }
            }

            // First we need to reset the pipe. Start Init cmd.
            if (enableAcl)
            {
                bytesTransfered = 0;
                // This repeats the event-pipe reset on osAclDataRead, leaving that event cleared
                // before SetupAclAsyncRead arms the ACL pipe.
                fixed (NativeOverlapped* osPtr = &osAclDataRead)
                {
                    success = DeviceIoControl(deviceHandle, IOCTL_CSRBC01_RESET_PIPE, //dwIoControlCode
                                            IntPtr.Zero,    // Input buffer
                                            0,              // Size of input buffer
                                            IntPtr.Zero,    // Output buffer
                                            0,              // Size of output buffer
                                            bytesTransferedPtr,
                                            osPtr); // OVERLAPPED structure

                    if (!success) // OK if returns false, as we are using overlapping IO.
                    {
                        // IOCTL pending is true error
                        if (Marshal.GetLastWin32Error() == 997) // The filter driver or bus driver or serial driver has completed the IOCTL request and the IOCTL request is in pending state.
                        {
                            // Wait until operation has finished
                            if (GetOverlappedResult(deviceHandle, osPtr, bytesTransferedPtr, true))
                            {
                                if (!ResetEvent(osAclDataRead.EventHandle))
                                {
                                    string message = GetLastErrorMessage();
                                    Close();
                                    throw new Exception(String.Format("Acl Data Read ResetEvent failed for USB device path {0} with error '{1}'", deviceInfoPath, message));
                                }
                            }
                            else
                            {
                                string message = GetLastErrorMessage();
                                Close();
                                throw new Exception(String.Format("Acl Data Read GetOverlappedResult failed for USB device path {0} with error '{1}'", deviceInfoPath, message));
                            }
                        }
                        else
                        {
                            string message = GetLastErrorMessage();
                            Close();
                            throw new Exception(String.Format("Reset pipe failed for USB device {0} with error '{1}'", deviceInfoPath, message));
                        }
                    }
                }
            }

            // Start the first aysnc event data read, acl should say in blocked state
            SetupEventAsyncRead();

            // A thread that has finished reports Stopped together with Background, so the equality
            // test matches only a reader that is still running. Close has normally joined these
            // already, so this mostly finds nothing to wait for.
            keepRunning = false;
            if (readEventDataThread != null && readEventDataThread.ThreadState == System.Threading.ThreadState.Background)
            {
                readEventDataThread.Join(); // Wait until read thread completely quits.
                readEventDataThread = null;
            }
            if (readAclDataThread != null && readAclDataThread.ThreadState == System.Threading.ThreadState.Background)
            {
                readAclDataThread.Join(); // Wait until read thread completely quits.
                readAclDataThread = null;
            }

            // Start back up read threads
            keepRunning = true;

            // The event reader starts after SetupEventAsyncRead has armed the BLOCK_HCI_EVENT
            // request, so its first WaitForSingleObject watches a live request.
            readEventDataThread = new Thread(new ThreadStart(this.ReadEventDataThread));
            readEventDataThread.Name = "ConnectionUSBAthreos-Read Event Data";
            readEventDataThread.IsBackground = true;
            readEventDataThread.Start();
            readEventDataThreadStarted = true;
            if (enableAcl)
            {
                // The ACL read is armed before its thread starts, in the same order as for events.
                SetupAclAsyncRead();

                readAclDataThread = new Thread(new ThreadStart(this.ReadAclDataThread));
                readAclDataThread.Name = "ConnectionUSBAthreos-ACL Read Data";
                readAclDataThread.IsBackground = true;
                readAclDataThread.Start();
                readAclDataThreadStarted = true;
            }

            // Notify observers our port opened and the data rate.
            ConnectionStateChangeInfo connectionStateChangeInfo = new ConnectionStateChangeInfo();
            // Observers receive openStateChanged and openState set to true, together with a fixed
            // dataRate value.
            connectionStateChangeInfo.openStateChanged = true;
            connectionStateChangeInfo.openState = true;
            connectionStateChangeInfo.dataRate = 10000000;
            connectionStateChangeInfoNotifier.NotifyObservers(connectionStateChangeInfo);
        }

        /// <summary>
        /// Creates an unnamed manual-reset event that starts nonsignaled; eventName appears only in
        /// the error message. The result is a fresh NativeOverlapped with zero offsets whose
        /// EventHandle is that event, which the driver signals when a request using this structure
        /// completes.
        /// </summary>
        private void CreateEvent(String eventName, out NativeOverlapped nativeOverlapped)
        {
            IntPtr eventHandle = CreateEvent(IntPtr.Zero, true, // Manual reset required by DeviceIOControl
                                               false, // Init to non-signaled
                                               null);

            if (!IsHandleValid(eventHandle))
            {
                throw new Exception(String.Format("{0} event creation failed for USB device {1} with error '{2}'", eventName, deviceInfoPath, GetLastErrorMessage()));
            }

            nativeOverlapped = new NativeOverlapped();
            nativeOverlapped.EventHandle = eventHandle;
        }

        /// <summary>
        /// Clears the status and offset fields of a reused structure so each new request starts
        /// from zero; EventHandle is left untouched.
        /// </summary>
        private void InitializeOffsets(ref NativeOverlapped nativeOverlapped)
        {
            nativeOverlapped.InternalHigh = IntPtr.Zero;
            nativeOverlapped.InternalLow = IntPtr.Zero;
            nativeOverlapped.OffsetHigh = 0;
            nativeOverlapped.OffsetLow = 0;
        }

        /// <summary>
        /// The guard makes repeated calls harmless once the connection is stopped and the handle is
        /// invalid. Reader threads reach Close through the error paths of the setup and process
        /// methods. The CurrentThread checks keep such a thread from joining itself, which would
        /// never return.
        /// </summary>
        public override void Close()
        {
            // Kill event data reading thread
            if (!keepRunning && !IsHandleValid(deviceHandle))
                return;

            // Cleared first so that each reader loop exits at its next keepRunning test, at most
            // one 10 ms wait later, letting the Joins below finish.
            keepRunning = false;

            // Wait until event reading threads have stopped.
            if (readEventDataThreadStarted)
            {
                // Skipped when Close runs on this reader thread; the flag is still cleared so a
                // later Close does not try to join again.
                if (Thread.CurrentThread != readEventDataThread)
                    readEventDataThread.Join();
                readEventDataThreadStarted = false;
            }
            if (enableAcl && readAclDataThreadStarted)
            {
                if (Thread.CurrentThread != readAclDataThread)
                    readAclDataThread.Join();
                readAclDataThreadStarted = false;
            }

            // Close Event Handles
            if (osEventDataRead.EventHandle != IntPtr.Zero)
            {
                // Each event handle is zeroed after closing, so a second Close, or the Close at
                // the start of the next Open, does not close it twice.
                if (!CloseHandle(osEventDataRead.EventHandle))
                {
                    throw new Exception(String.Format("Event Data Read CloseHandle failed for USB device path {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
                }
                osEventDataRead.EventHandle = IntPtr.Zero;
            }
            if (osAclDataRead.EventHandle != IntPtr.Zero)
            {
                if (!CloseHandle(osAclDataRead.EventHandle))
                {
                    throw new Exception(String.Format("Acl Data Read CloseHandle failed for USB device path {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
                }
                osAclDataRead.EventHandle = IntPtr.Zero;
            }
            if (osCommandDataWrite.EventHandle != IntPtr.Zero)
            {
                if (!CloseHandle(osCommandDataWrite.EventHandle))
                {
                    throw new Exception(String.Format("Command Data Write CloseHandle failed for USB device path {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
                }
                osCommandDataWrite.EventHandle = IntPtr.Zero;
            }
            if (osAclDataWrite.EventHandle != IntPtr.Zero)
            {
                if (!CloseHandle(osAclDataWrite.EventHandle))
                {
                    throw new Exception(String.Format("Acl Data Write CloseHandle failed for USB device path {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
                }
                osAclDataWrite.EventHandle = IntPtr.Zero;
            }

            // Cancel all previous IO as some of it could still be stuck.
            if (IsHandleValid(deviceHandle))
            {
                // Cancels anything still pending on the device, such as an armed blocking request,
                // before the handle itself is closed. ERROR_NOT_FOUND is tolerated as in Open.
                if (!CancelIoEx(deviceHandle, IntPtr.Zero))
                {
                    if (Marshal.GetLastWin32Error() != 1168)  // Don't care about this cancel more IO error    
                    {
                        throw new Exception(String.Format("Failed to cancel IO for USB device path {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
                    }
                }
            }

            // Close USB device handle
            if (IsHandleValid(deviceHandle))
            {
                if (!CloseHandle(deviceHandle))
                {
                    throw new Exception(String.Format("CloseHandle failed for USB device path {0} with error '{1}'", deviceInfoPath, GetLastErrorMessage()));
                }
            }
            deviceHandle = this.InvalidHandle;

            // Notify observers our port closed.
            ConnectionStateChangeInfo connectionStateChangeInfo = new ConnectionStateChangeInfo();
            // This is sent on every Close that passes the guard, including those started by reader
            // errors and by the Close at the start of Open.
            connectionStateChangeInfo.openStateChanged = true;
            connectionStateChangeInfo.openState = false;
            connectionStateChangeInfoNotifier.NotifyObservers(connectionStateChangeInfo);
        }

        /// <summary>
        /// Reports the keepRunning flag, not whether the device handle is valid.
        /// </summary>
        public override Boolean IsOpen()
        {
            return keepRunning;
        }

        /// <summary>
        /// DATA packets are written according to the current sendMode, and NOTIFICATION packets
        /// only change that mode. For example, a PCT_BT_ACL notification followed by a DATA packet
        /// goes out through WriteFile, while PCT_BT_CMD followed by DATA goes through the command
        /// IOCTL. Packets of any other type are ignored.
        /// </summary>
        public override void Send(OutgoingPacketData packetData)
        {
            if (!keepRunning)
            {
                throw new Exception("The connection is closed");
            }

            if (packetData.type == PacketDataType.DATA)
            {
                if (sendMode == SendMode.COMMAND)
                {
                    SendCommandData(packetData);
                }
                else if (sendMode == SendMode.ACL_DATA)
                {
                    if (!enableAcl)
                        throw new Exception("ACL not enabled'");
                    SendAclData(packetData);
                }
                else
                {
                    throw new Exception("Unsupported send mode: " + sendMode);
                }
            }
            else if (packetData.type == PacketDataType.NOTIFICATION)
            {
                // Only the first byte of a notification is examined, so an empty bytes array
                // throws an index exception here.
                if (packetData.bytes[0] == (byte)PacketDataNotification.PCT_BT_CMD)
                {
                   sendMode = SendMode.COMMAND;
                }
                else if (packetData.bytes[0] == (byte)PacketDataNotification.PCT_BT_ACL)
                {
                    if (!enableAcl)
                        throw new Exception("ACL not enabled'");
                    sendMode = SendMode.ACL_DATA;
                }
                else if (packetData.bytes[0] == (byte)PacketDataNotification.PCT_BT_SCO)
                {
                    // SCO is accepted as a mode, but the DATA branch has no SCO path and throws
                    // Unsupported send mode.
                    sendMode = SendMode.SCO_DATA;
                }
                else if (packetData.bytes[0] == (byte)PacketDataNotification.WBS_ENABLE)
                {

                    // Nothing to do just ignore
                }
                else
                {
                    // An unknown notification byte throws and leaves sendMode unchanged.
                    throw new Exception("Unsupported packet data notification: " + packetData.bytes[0]);
                }
            }
        }

        /// <summary>
        /// The whole array is the IOCTL input buffer. When the call is pending, GetOverlappedResult
        /// waits, so the method returns only after the driver has finished with the buffer, while
        /// it is still pinned by fixed.
        /// </summary>
        private unsafe void SendCommandData(OutgoingPacketData packetData)
        {
            byte[] bytes = packetData.bytes;
            int bytesToWrite = bytes.Length;
            int bytesWritten = 0;

            fixed (NativeOverlapped* osPtr = &osCommandDataWrite)
            fixed (Byte* bytesPtr = bytes)
            {
                int* bytesWrittenPtr = &bytesWritten;

                // Command data
                Boolean success = DeviceIoControl(deviceHandle, IOCTL_CSRBC01_SEND_HCI_COMMAND, //dwIoControlCode
                                            bytesPtr,       // Input buffer
                                            bytesToWrite,   // Size of input buffer
                                            IntPtr.Zero,    // Output buffer
                                            0,              // Size of output buffer
                                            bytesWrittenPtr,
                                            osPtr); // OVERLAPPED structure

                if (!success)
                {
                    if (Marshal.GetLastWin32Error() != 997)
                    {
                        string message = GetLastErrorMessage();
                        Close();
                        throw new Exception("Write error: " + message);
                    }

                    // Wait until operation has finished
                    if (!GetOverlappedResult(deviceHandle, osPtr, bytesWrittenPtr, true))
                    {
                        string message = GetLastErrorMessage();
                        Close();
                        throw new Exception(String.Format("Wait operation failed while waiting to write data for USB device {0} with error '{1}'", deviceInfoPath, message));
                    }
                }
                // The count reported by the driver must equal the array length. For example, a
                // 4-byte command reported as 3 bytes written closes the connection and throws.
                if (bytesToWrite != bytesWritten)
                {
                    Close();
                    throw new Exception(String.Format("Write length mismatch, expected {0} and wrote {1}", bytesToWrite, bytesWritten));
                }

                // The event is manual-reset and stays signaled after completion, so it is cleared
                // here to be ready for the next command write.
                if (!ResetEvent(osCommandDataWrite.EventHandle))
                {
                    string message = GetLastErrorMessage();
                    Close();
                    throw new Exception(String.Format("ResetEvent failed for USB device path {0} with error '{1}'", deviceInfoPath, message));
                }
            }
        }

        /// <summary>
        /// Follows the same wait, count check and ResetEvent steps as SendCommandData, but goes
        /// through WriteFile on osAclDataWrite. The checks sit outside the fixed block because the
        /// write has already completed by then.
        /// </summary>
        private unsafe void SendAclData(OutgoingPacketData packetData)
        {
            Boolean success;

            int bytesToWrite = packetData.bytes.Length;
            int bytesWritten = 0;
            byte[] bytes = packetData.bytes;
            fixed (Byte* bytesPtr = bytes)
            fixed (NativeOverlapped* osPtr = &osAclDataWrite)
            {
                int* bytesWrittenPtr = &bytesWritten;


                // ACL data
                success = WriteFile(deviceHandle, bytesPtr, bytesToWrite, bytesWrittenPtr, osPtr);
                if (!success)
                {
                    if (Marshal.GetLastWin32Error() != 997)
                    {
                        string message = GetLastErrorMessage();
                        Close();
                        throw new Exception("Write error: " + message);
                    }

                    // Wait until operation has finished
                    if (!GetOverlappedResult(deviceHandle, osPtr, bytesWrittenPtr, true))
                    {
                        string message = GetLastErrorMessage();
                        Close();
                        throw new Exception(String.Format("Wait operation failed while waiting to write data for USB device {0} with error '{1}'", deviceInfoPath, message));
                    }
                }
            }

            // Example: a 27-byte ACL packet reported as 20 bytes written closes the connection and
            // throws.
            if (bytesToWrite != bytesWritten)
            {
                Close();
                throw new Exception(String.Format("Write length mismatch, expected {0} and wrote {1}", bytesToWrite, bytesWritten));
            }

            if (!ResetEvent(osAclDataWrite.EventHandle))
            {
                string message = GetLastErrorMessage();
                Close();
                throw new Exception(String.Format("ResetEvent failed for USB device path {0} with error '{1}'", deviceInfoPath, message));
            }
        }

        /// <summary>
        /// Arms the event pipe by clearing its event and offsets and then issuing BLOCK_HCI_EVENT
        /// with no buffers. When the request is pending, GetOverlappedResult blocks until it
        /// completes, leaving the event signaled, and that signal is what wakes
        /// ReadEventDataThread. Failures are reported as ERROR packets with Close rather than
        /// thrown, because this also runs on the reader thread.
        /// </summary>
        private unsafe void SetupEventAsyncRead()
        {
            int bytesRead;
            int* bytesReadPtr = &bytesRead;
            Boolean success;

            // Clears any signal left by the previous request, so the next wake-up comes from this
            // request's completion.
            if (!ResetEvent(osEventDataRead.EventHandle))
            {
                string message = GetLastErrorMessage();
                Close();
                receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error '" + message + "' in SetupEventAsyncRead()"));
            }

            // Offsets are cleared before the request is issued; the structure is reused for every
            // read on this pipe.
            InitializeOffsets(ref osEventDataRead);

            // The structure is pinned for the call and for any wait on it, since the driver writes
            // to it until completion.
            fixed (NativeOverlapped* osPtr = &osEventDataRead)
            {
                success = DeviceIoControl(deviceHandle, IOCTL_CSRBC01_BLOCK_HCI_EVENT,   //dwIoControlCode
                                            IntPtr.Zero,    // Input buffer
                                            0,              // Size of input buffer
                                            IntPtr.Zero,    // Output buffer
                                            0,              // Size of output buffer
                                            bytesReadPtr,
                                            osPtr); // OVERLAPPED structure

                if (!success)
                {
                    // The code is captured at once, because the later notification and Close calls
                    // can overwrite the last Win32 error.
                    int code = Marshal.GetLastWin32Error();

                    // IOCTL pending is true error
                    if (code == 997) // The filter driver or bus driver or serial driver has completed the IOCTL request and the IOCTL request is in pending state.
                    {
                        // Wait until operation has finished
                        if (!GetOverlappedResult(deviceHandle, osPtr, bytesReadPtr, true))
                        {
                            code = Marshal.GetLastWin32Error();
                            receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in SetupEventAsyncRead() when getting overlapped result"));
                            Close();
                        }
                    }
                    else
                    {
                        receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in SetupEventAsyncRead()"));
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs a loop that looks for bytes coming from the connection and notifies
        /// the receive data notifier.  To is called from a background thread.
        /// </summary>
        unsafe void ReadEventDataThread()
        {
            // One buffer is allocated per thread and reused for every event; ProcessReadEventBytes
            // copies out the bytes read before the next request can overwrite them.
            byte[] readDataBuffer = new byte[MAX_HCI_EVENT_PACKET_LENGTH];

            // WaitForSingleObject times out after 10 ms, so a cleared keepRunning is noticed
            // within about one timeout of the thread returning to the wait.
            while (keepRunning)
            {
                UInt32 retVal= WaitForSingleObject(osEventDataRead.EventHandle, 10);
                // Any result other than a timeout means the armed blocking request has completed.
                // WAIT_FAILED reports an ERROR packet and ends the thread without calling Close.
                if (retVal != (uint)WaitReturnValue.WAIT_TIMEOUT)
                {
                    if (retVal == (uint)WaitReturnValue.WAIT_FAILED)
                    {
                        int code = Marshal.GetLastWin32Error();
                        receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in ReadEventDataThread() waiting for event handle"));
                        return;
                    }

                    fixed (NativeOverlapped* osPtr = &osEventDataRead)
                    fixed (Byte* bytesPtr = readDataBuffer)
                    {
                        int bytesRead = 0;
                        int* bytesReadPtr = &bytesRead;

                        // Fetches the pending event into the buffer using the same osEventDataRead
                        // structure. bytesRead receives the event length, which can be at most
                        // MAX_HCI_EVENT_PACKET_LENGTH.
                        Boolean success = DeviceIoControl(deviceHandle, IOCTL_CSRBC01_GET_HCI_EVENT,  //dwIoControlCode
                                                            IntPtr.Zero,    // Input buffer
                                                            0,              // Size of input buffer
                                                            bytesPtr,       // Output buffer
                                                            MAX_HCI_EVENT_PACKET_LENGTH,   // Size of output buffer
                                                            bytesReadPtr,
                                                            osPtr); // OVERLAPPED structure

                        if (!success)
                        {
                            int code = Marshal.GetLastWin32Error();
                            // IOCTL pending is true error
                            if (code == 997) // The filter driver or bus driver or serial driver has completed the IOCTL request and the IOCTL request is in pending state.
                            {
                                // Wait until operation has finished
                                if (!GetOverlappedResult(deviceHandle, osPtr, bytesReadPtr, true))
                                {
                                    code = Marshal.GetLastWin32Error();
                                    receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in ReadEventDataThread() on GetOverlappedResult()"));
                                    // The thread ends without re-arming the pipe. keepRunning
                                    // stays true, so IsOpen still reports open until Close is
                                    // called.
                                    break; //we sent the main thread a message to kill the connection, we should kill the read thread here too now
                                }
                                ProcessReadEventBytes(readDataBuffer, bytesRead);
                            }
                            else
                            {
                                receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in ReadEventDataThread() on DeviceIoControl()"));
                                break; // Kill the reading thread
                            }
                        }
                        else
                        {
                            // An immediate completion is processed exactly like a pending one that
                            // finished.
                            ProcessReadEventBytes(readDataBuffer, bytesRead);
                        }
                    }
                    // Setup next event read
                    SetupEventAsyncRead();
                }
            }
        }

        /// <summary>
        /// Zero-length reads are dropped before the event is cleared. Otherwise the bytes are
        /// copied to an exact-size array, for example 6 bytes into a new 6-element array, so the
        /// reader's buffer can be reused.
        /// </summary>
        void ProcessReadEventBytes(byte[] bytes, int bytesRead)
        {
            // Do nothing with zero length packets.
            if (bytesRead == 0)
                return;


            // Copy data into a new array that is the correct size for sending
            byte[] dataReadCpy = new byte[bytesRead];
            // The copy is what receivers keep; readDataBuffer is overwritten by the next
            // GET_HCI_EVENT.
            Array.Copy(bytes, 0, dataReadCpy, 0, bytesRead);
            
            // Clears the completion signal of GET_HCI_EVENT, so the read loop does not wake again
            // before the next blocking request completes.
            if (!ResetEvent(osEventDataRead.EventHandle))
            {
                string message = GetLastErrorMessage();
                Close();
                receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, String.Format("ResetEvent failed for USB device path {0} with error '{1}'", deviceInfoPath, message)));
            }

            // ProcessReadAclBytes locks the same object, so a marker and its packet from one
            // reader are never interleaved with the other reader's pair. The shared
            // lastOutgoingModeSwitchNotification is also read and written only under this lock.
            lock (receiveDataNotifier)
            {
                // Notify the outgoing switch type
                if (enableReceiveModeSwitchNotifications && lastOutgoingModeSwitchNotification != PacketDataNotification.PCT_BT_EVT)
                {
                    // Markers are sent only when the inherited
                    // enableReceiveModeSwitchNotifications flag is set. Otherwise
                    // lastOutgoingModeSwitchNotification is left unchanged and only data packets
                    // are delivered.
                    lastOutgoingModeSwitchNotification = PacketDataNotification.PCT_BT_EVT;
                    IncomingPacketData notificationPacket = new IncomingPacketData(PacketDataType.NOTIFICATION, new byte[] { (byte)lastOutgoingModeSwitchNotification });
                    receiveDataNotifier.NotifyObservers(notificationPacket);
                }

                receiveDataNotifier.NotifyObservers(new IncomingPacketData(dataReadCpy, false));
            }
        }


        /// <summary>
        /// Mirrors SetupEventAsyncRead for the ACL pipe. It clears osAclDataRead's event and
        /// offsets, issues BLOCK_HCI_DATA, and waits for completion when pending. Failures are
        /// reported as ERROR packets followed by Close.
        /// </summary>
        private unsafe void SetupAclAsyncRead()
        {
            int bytesRead;
            int* bytesReadPtr = &bytesRead;
            Boolean success;

            if (!ResetEvent(osAclDataRead.EventHandle))
            {
                string message = GetLastErrorMessage();
                Close();
                receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, String.Format("Acl Data Read ResetEvent failed for USB device path {0} with error '{1}'", deviceInfoPath, message)));
            }

            // The same overlapped structure is reused for each read on this pipe, so its offsets
            // are cleared each time before it is armed.
            InitializeOffsets(ref osAclDataRead);

            fixed (NativeOverlapped* osPtr = &osAclDataRead)
            {
                // No buffers are passed; only completion matters, because it signals the event
                // that ReadAclDataThread waits on.
                success = DeviceIoControl(deviceHandle, IOCTL_CSRBC01_BLOCK_HCI_DATA,   //dwIoControlCode
                                            IntPtr.Zero,    // Input buffer
                                            0,              // Size of input buffer
                                            IntPtr.Zero,    // Output buffer
                                            0,              // Size of output buffer
                                            bytesReadPtr,
                                            osPtr); // OVERLAPPED structure

                if (!success)
                {
                    int code = Marshal.GetLastWin32Error();

                    // IOCTL pending is true error
                    if (code == 997) // The filter driver or bus driver or serial driver has completed the IOCTL request and the IOCTL request is in pending state.
                    {
                        // Wait until operation has finished
                        if (!GetOverlappedResult(deviceHandle, osPtr, bytesReadPtr, true))
                        {
                            code = Marshal.GetLastWin32Error();
                            receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in SetupAclAsyncRead() in GetOverlappedResult()"));
                            Close();
                        }
                    }
                    else
                    {
                        receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in SetupAclAsyncRead()"));
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// The same wait, read, process and re-arm loop as the event reader, except that the data
        /// is read with ReadFile into a buffer of MAX_ACL_PACKET_LENGTH bytes instead of through an
        /// IOCTL.
        /// </summary>
        unsafe void ReadAclDataThread()
        {
            byte[] readDataBuffer = new byte[MAX_ACL_PACKET_LENGTH];

            while (keepRunning)
            {
                UInt32 retVal = WaitForSingleObject(osAclDataRead.EventHandle, 10);
                if (retVal != (uint)WaitReturnValue.WAIT_TIMEOUT)
                {
                    if (retVal == (uint)WaitReturnValue.WAIT_FAILED)
                    {
                        int code = Marshal.GetLastWin32Error();
                        receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in ReadAclDataThread() waiting for event handle"));
                        return;
                    }

                    fixed (Byte* bytesPtr = readDataBuffer)
                    fixed (NativeOverlapped* osPtr = &osAclDataRead)
                    {
                        int bytesRead = 0;
                        int* bytesReadPtr = &bytesRead;

                        // A ReadFile on the shared device handle that reuses osAclDataRead, whose
                        // offsets SetupAclAsyncRead cleared before arming.
                        Boolean success = ReadFile(deviceHandle, bytesPtr, MAX_ACL_PACKET_LENGTH, bytesReadPtr, osPtr);

                        if (!success)
                        {
                            int code = Marshal.GetLastWin32Error();
                            // IOCTL pending is true error
                            if (code == 997) // The filter driver or bus driver or serial driver has completed the IOCTL request and the IOCTL request is in pending state.
                            {
                                // Wait until operation has finished
                                if (!GetOverlappedResult(deviceHandle, osPtr, bytesReadPtr, true))
                                {
                                    code = Marshal.GetLastWin32Error();
                                    receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in ReadAclDataThread() on GetOverlappedResult()"));
                                    break; //we sent the main thread a message to kill the connection, we should kill the read thread here too now
                                }
                                ProcessReadAclBytes(readDataBuffer, bytesRead);
                            }
                            else
                            {
                                receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, "Got error code 0x" + code.ToString("X") + " in ReadAclDataThread() on DeviceIoControl()"));
                                break; // Kill the reading thread
                            }
                        }
                        else
                        {
                            ProcessReadAclBytes(readDataBuffer, bytesRead);
                        }
                    }
                    // Setup next event read
                    SetupAclAsyncRead();
                }
            } // End while loop
        }

        /// <summary>
        /// Unlike the event path, no sized copy is made. The thread's reusable buffer is passed
        /// together with bytesRead to the IncomingPacketData constructor, after zero-length reads
        /// are dropped and the event is cleared.
        /// </summary>
        void ProcessReadAclBytes(byte[] readDataBuffer, int bytesRead)
        {
            // Do nothing with zero length packets.
            if (bytesRead == 0)
                return;

            // Clears the ReadFile completion signal so the ACL loop waits for the next
            // BLOCK_HCI_DATA completion.
            if (!ResetEvent(osAclDataRead.EventHandle))
            {
                string message = GetLastErrorMessage();
                Close();
                receiveDataNotifier.NotifyObservers(new IncomingPacketData(PacketDataType.ERROR, String.Format("ResetEvent failed for USB device path {0} with error '{1}'", deviceInfoPath, message)));
            }

            lock (receiveDataNotifier)
            {
                // Notify the outgoing switch type
                if (enableReceiveModeSwitchNotifications && lastOutgoingModeSwitchNotification != PacketDataNotification.PCT_BT_ACL_IN)
                {
                    lastOutgoingModeSwitchNotification = PacketDataNotification.PCT_BT_ACL_IN;
                    IncomingPacketData notificationPacket = new IncomingPacketData(PacketDataType.NOTIFICATION, new byte[] { (byte)lastOutgoingModeSwitchNotification });
                    receiveDataNotifier.NotifyObservers(notificationPacket);
                }

                receiveDataNotifier.NotifyObservers(new IncomingPacketData(readDataBuffer, bytesRead, false));
            }
        }
        /// <summary>
        /// Turns Marshal.GetLastWin32Error into the system message text through Win32Exception. It
        /// must be called before any other Win32 call that could overwrite the last-error value.
        /// </summary>
        string GetLastErrorMessage()
        {
            int id = Marshal.GetLastWin32Error();
            return new Win32Exception(id).Message;
        }

        /// <summary>
        /// Any object that is not a ConnectionUsbPritebex compares unequal. Two instances with the
        /// same deviceInfoPath compare equal even when base.Equals does not, which keeps Equals
        /// consistent with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            ConnectionUsbPritebex c = obj as ConnectionUsbPritebex;
            if (c == null)
                return false;
            return base.Equals((ConnectionUsbPritebex)obj) || deviceInfoPath == c.deviceInfoPath;
        }

        public override int GetHashCode()
        {
            // Hashes only the path. deviceInfoPath starts as an empty string, so an instance
            // created without a path still produces a hash.
            return deviceInfoPath.GetHashCode();
        }

    }
}
