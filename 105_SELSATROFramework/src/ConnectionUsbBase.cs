/*
 * Abstract root for the USB connection classes. It declares kernel32 imports for overlapped file
 * I/O, plus the constants those calls take and return, so that subclasses can open a device with
 * CreateFile and drive it through ReadFile, WriteFile and DeviceIoControl. Event handles from
 * CreateEvent, waited on with WaitForSingleObject and read with GetOverlappedResult, serve the
 * same purpose. Each subclass must supply FindDevices and Open(UsbDeviceInfo), and each can read
 * the receive mode switch notification flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;

using QC;

namespace SELSATRO.Framework
{
	/// <summary>
	/// This is the root ancestor class for the USB descendant connection classes.
	/// </summary>
	public abstract class ConnectionUsbBase : ConnectionBase
	{
		#region Native method imports

		/// <summary>
		/// GENERIC_WRITE and FILE_FLAG_OVERLAPPED share the value 0x40000000, but they go to
		/// different CreateFile parameters: desired access and flags.
		/// </summary>
		protected const uint GENERIC_READ = 0x80000000;
		protected const uint GENERIC_WRITE = 0x40000000;
		protected const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
		protected const uint FILE_FLAG_OVERLAPPED = 0x40000000;

		// Returned by GetLastError() when a call to GetOverlappedResult() hasn't yet completed.
		protected const int ERROR_IO_PENDING = 997;
		// Returned by GetLastError()
		protected const int ERROR_NOT_FOUND = 1168;

		// WaitForSingleObject return codes from the SDK
		protected const uint WAIT_TIMEOUT = 0x00000102;
		/// <summary>
		/// WaitForSingleObject returns UInt32, so failure is all bits set rather than -1.
		/// </summary>
		protected const uint WAIT_FAILED = 0xFFFFFFFF;
		#endregion

		protected bool enableReceiveModeSwitchNotifications = false;

		/// <summary>
		/// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error; on
		/// failure the returned handle equals InvalidHandle.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true, BestFitMapping=false)]
		protected static extern IntPtr CreateFile([In] String lpFileName, uint dwDesiredAccess, FileShare dwShareMode, IntPtr securityAttrs, FileMode dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
		/// <summary>
		/// The pointer buffers must stay pinned, and the NativeOverlapped must stay valid, until an
		/// overlapped operation finishes, not only until this call returns.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		protected unsafe static extern bool ReadFile( IntPtr handle, byte* bytes, Int32 numBytesToRead, Int32* lpNumberOfBytesRead, NativeOverlapped* overlapped );
		[DllImport("kernel32.dll", SetLastError=true)]
		protected unsafe static extern bool WriteFile( IntPtr handle, byte* bytes, Int32 numBytesToWrite, [In, Out] Int32* numBytesWritten, NativeOverlapped* lpOverlapped );
		[DllImport("kernel32.dll", SetLastError=true)]
		protected static unsafe extern bool CancelIoEx( IntPtr handle, NativeOverlapped* lpOverlapped );
		/// <summary>
		/// Passing IntPtr.Zero cancels all of this process's pending I/O on the handle, not just
		/// one operation.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		protected static extern bool CancelIoEx( IntPtr handle, IntPtr mustBeZero );

		/// <summary>
		/// The three overloads differ only in whether the input or output buffer is passed as a
		/// byte pointer or an IntPtr.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		protected unsafe static extern bool DeviceIoControl( IntPtr fileHandle, uint ioControlCode, IntPtr      inBuffer, Int32 cbInBuffer, IntPtr  outBuffer, Int32 cbOutBuffer, Int32* cbBytesReturned, NativeOverlapped* overlapped );
		[DllImport( "kernel32.dll", SetLastError = true )]
		protected unsafe static extern bool DeviceIoControl(IntPtr fileHandle, uint ioControlCode, byte* inBuffer, Int32 cbInBuffer, IntPtr outBuffer, Int32 cbOutBuffer, Int32* cbBytesReturned, NativeOverlapped* overlapped);
		[DllImport( "kernel32.dll", SetLastError = true )]
		protected unsafe static extern bool DeviceIoControl(IntPtr fileHandle, uint ioControlCode, IntPtr inBuffer, Int32 cbInBuffer, byte* outBuffer, Int32 cbOutBuffer, Int32* cbBytesReturned, NativeOverlapped* overlapped);

		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		protected unsafe static extern bool GetOverlappedResult( IntPtr hFile, NativeOverlapped* lpOverlapped, [Out] Int32* numberOfBytesTransferred, [In] bool bWait );
		/// <summary>
		/// bManualReset chooses whether the event stays signaled until ResetEvent clears it.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true, BestFitMapping=false)]
		protected static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, String lpName);
		[DllImport("kernel32.dll", SetLastError=true)]
		protected static extern bool ResetEvent(IntPtr hEvent);
		/// <summary>
		/// A timeout of -1 waits forever; a result of WAIT_TIMEOUT means the handle was not
		/// signaled in time.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling=true, CharSet=CharSet.Auto, SetLastError=true)]
		public static extern UInt32 WaitForSingleObject([In] IntPtr hHandle, [In] Int32 dwMilliseconds);
		[DllImport("kernel32.dll", SetLastError = true)]
		protected static extern bool CloseHandle(IntPtr hHandle);
		
		/// <summary>
		/// -1 is the value CreateFile returns on failure.
		/// </summary>
		protected IntPtr InvalidHandle = new IntPtr(-1);

		protected bool IsHandleValid(IntPtr handle) { return handle != InvalidHandle; }


		public abstract List<UsbDeviceInfo> FindDevices();
		public abstract void Open( UsbDeviceInfo deviceInfo );


		/// <summary>
		/// Subclasses read the protected field directly; this property lets outside code set it.
		/// </summary>
		public bool EnableReceiveModeSwitchNotifications
		{
			get { return enableReceiveModeSwitchNotifications; }
			set { enableReceiveModeSwitchNotifications = value; }
		}

	}
}
