/*
 * Declares Cdecl entry points into the native QMSL_CommandCenter.dll, plus a logging callback
 * type. Text results come back through caller-supplied StringBuilder buffers that the native code
 * fills.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Utilities
{
	public static class QMCCImportsWrapper
	{
#region QMCC_PInvoke Functions

        /// <summary>
        /// This delegate is marshalled as a function pointer. Keep it referenced for as long as
        /// native code may still call it.
        /// </summary>
        public delegate void LWLogCallback(string message);

		/********************************************************************************/
		/*	These Functions are Cdecl                                                   */
		/********************************************************************************/
		[DllImport("QMSL_CommandCenter.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool LicenseCheck(string productID, string featureID, StringBuilder error, LWLogCallback errorCB);

		[DllImport("QMSL_CommandCenter.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void GetLimeVersion(StringBuilder version);

		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error read the native error after the call. The
		/// ref arguments return counts and a description pointer.
		/// </summary>
		[DllImport("QMSL_CommandCenter.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern Byte GetAvailablePhonesHandleIDList(UInt32 protocol_type, ref UInt32 iNumListSize, UInt64[] iDeviceHandleList, UInt64[] iProtocolHandleList, ref UInt32 iDescriptionLength, ref IntPtr pDescriptionList, ref UInt32 iErrorCode);
#endregion

	}
}
