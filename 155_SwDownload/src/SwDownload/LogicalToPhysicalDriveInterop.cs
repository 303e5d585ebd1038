using System;
using System.Runtime.InteropServices;

namespace SwDownload
{
    class LogicalToPhysicalDriveInterop
    {

        // Open (CreateFile) flags
        public const uint OPEN_EXISTING = 0x00000003;
        /// <summary>
        /// CreateFile signals failure with -1 (all bits set), which this value matches.
        /// </summary>
        public const uint INVALID_HANDLE_VALUE = 0xFFFFFFFF;

        private struct STORAGE_DEVICE_NUMBER
        {
            public Int32 DeviceType;
            public Int32 DeviceNumber;
            public Int32 PartitionNumber;
        }

        // CreateFile function (Kernel32.dll)
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateFile(string FileName, // File name
              uint DesiredAccess,  // Access mode
              uint ShareMode,      // Share Mode
              IntPtr lpSecurityAttributes, // Security Descriptor
              uint CreationDisposition,    // How to create
              uint dwFlagsAndAttributes,   // File attributes
              IntPtr hTemplateFile         // Handle to template file
              );

        // CloseHandle function (Kernel32.dll)
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(IntPtr hObject // handle to object
              );

        // DeviceIOControl function (Kernel32.dll)
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern bool DeviceIoControl(IntPtr hDevice,
            uint IoControlCode,
            IntPtr InMediaRemoval,
            uint InBufferSize,
            IntPtr OutBuffer,
            int OutBufferSize,
            out int BytesReturned,
            IntPtr Overlapped
            );

        public const int IOCTL_STORAGE_GET_DEVICE_NUMBER = 0x002D1080;

        /// <summary>
        /// Maps a volume path such as "E:\" to "\\.\PhysicalDriveN". Returns "" if the query fails
        /// or the device type is not 7 or 45, and throws if the handle cannot be opened or no
        /// device number was read.
        /// </summary>
        public string GetPhysicalDrive(string DevicePath)
        {
            Int32 deviceNumber = -1;
            Int32 deviceType = -1;
            string physicalDrive = "\\\\.\\PhysicalDrive";      //we need to double the back slash in case we are using " " instead of @" "

            // A trailing backslash would open the root directory instead of the volume device, so
            // it is removed.
            string tmpPath = DevicePath.TrimEnd(new char[] { '\\' });
            if (!tmpPath.StartsWith("\\\\"))
                tmpPath = "\\\\.\\" + tmpPath;
            IntPtr pPath;

            // Zero access rights are enough to send this query without needing read permission on
            // the volume.
            pPath = CreateFile(tmpPath, 0, 0, IntPtr.Zero, 
                OPEN_EXISTING, 0, IntPtr.Zero);

            // ToInt32 can overflow on a 64-bit handle value.
            if (pPath.ToInt32() != unchecked((int)INVALID_HANDLE_VALUE))
            {
                try
                {
                    int BytesReturned;
                    STORAGE_DEVICE_NUMBER sdn = new STORAGE_DEVICE_NUMBER();
                    int nSize = Marshal.SizeOf(sdn);
                    IntPtr pDevice = Marshal.AllocHGlobal(nSize);

                    // The output buffer is the native size of the three-int struct, which is what
                    // this control code fills.
                    if (DeviceIoControl(pPath, IOCTL_STORAGE_GET_DEVICE_NUMBER,
                        IntPtr.Zero, 0, pDevice,
                        nSize, out BytesReturned, IntPtr.Zero))
                    {
                        sdn = (STORAGE_DEVICE_NUMBER)Marshal.PtrToStructure(
                            pDevice, typeof(STORAGE_DEVICE_NUMBER));

                        deviceNumber = sdn.DeviceNumber;
                        deviceType = sdn.DeviceType;
                    }
                    else
                    {
                        // Free the allocated IntPtr if the
                        // call failed.
                        Marshal.FreeHGlobal(pDevice);
                        return "";
                    }

                    // Always free the allocated IntPtr the call succeeded.
                    Marshal.FreeHGlobal(pDevice);
                }
                finally
                {
                    CloseHandle(pPath);
                }
            }
            else
            {
                throw new Exception("Failed to open the handle to the logical drive " + DevicePath);
            }
            if (deviceNumber != -1)
            {
                //Want to make sure we only return drives of device type 7 or 45
                if ( (deviceType == 7) || (deviceType == 45) )
                {
                    physicalDrive += deviceNumber.ToString();
                    return physicalDrive;
                }
                else
                    return "";
            }
            else
                throw new Exception("Failed to find the physical drive for drive " + tmpPath);
        }

    } //class
} //namespace
