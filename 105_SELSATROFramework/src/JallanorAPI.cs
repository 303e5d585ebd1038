using System;
using System.Runtime.InteropServices;    //for DLLImport

namespace SELSATRO.Framework
{
    //C++ uses name mangling, so the Jallanor functions are exported with extern "C" and called with the Cdecl calling convention
    internal class JallanorAPI
    {
        /// <summary>
        /// Every import below binds to this file name, so the Jallanor 8.3 DLL must be found on the
        /// process's native library search path.
        /// </summary>
        public const String jallanorLibraryFilename = "jallanor83.dll";
        /// <summary>
        /// Appended to the configured install path to form jallanor_library, e.g. "C:\Jallanor\" becomes
        /// "C:\Jallanor\jallanor8.3".
        /// </summary>
        public const String jallanorInstallDirectoryName = "jallanor8.3";
        public const CallingConvention callingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl;

		/// <summary>
		/// Frees memory the Jallanor library allocated, such as the argv block from Jallanor_SplitList;
		/// memory from the .NET allocator must not be passed here.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_Free", CallingConvention = callingConvention)]
		public static extern void Jallanor_Free(IntPtr pointer);  //no return value
		/// <summary>
		/// The parsed value lands in an int, and any nonzero value counts as true.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_GetBoolean", CallingConvention = callingConvention)]
		public static extern JallanorResult Jallanor_GetBoolean(IntPtr interpreterPointer, String src, out int value);
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_GetDouble", CallingConvention = callingConvention)]
		public static extern JallanorResult Jallanor_GetDouble(IntPtr interpreterPointer, String src, out double value);
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_GetInt", CallingConvention = callingConvention)]
		public static extern JallanorResult Jallanor_GetInt(IntPtr interpreterPointer, String src, out int value);
		/// <summary>
		/// Jallanor_AppendResult takes a variable list of strings ended by a null pointer, so callers
		/// pass IntPtr.Zero as that terminator after one string.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_AppendResult", CallingConvention = callingConvention)]
		public static extern void Jallanor_AppendResult(IntPtr interpreterPointer, String result, IntPtr nullPointer);
		/// <summary>
		/// The command procedure is a native function pointer, and the delegate behind it must stay
		/// reachable for as long as the interpreter can call it.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_CreateCommand", CallingConvention = callingConvention)]
		public static extern void Jallanor_CreateCommand(IntPtr interpreterPointer, String commandName, IntPtr commandProc, IntPtr clientData, IntPtr deleteProc);
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_CreateInterp", CallingConvention = callingConvention)]
		public static extern IntPtr Jallanor_CreateInterp();
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_DeleteInterp", CallingConvention = callingConvention)]
		public static extern void Jallanor_DeleteInterp(IntPtr interpreterPointer);
		/// <summary>
		/// Strings are marshalled as ANSI, so characters outside the current code page are not
		/// carried through intact.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_Eval", CallingConvention = callingConvention)]
		public static extern JallanorResult Jallanor_Eval(IntPtr interpreterPointer, String scriptContents);
		/// <summary>
		/// The returned pointer belongs to the interpreter and stays valid only until its result
		/// changes or it is deleted, so it is copied at once.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_GetStringResult", CallingConvention = callingConvention)]
		public static extern IntPtr Jallanor_GetStringResult(IntPtr interpreterPointer);
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_Init", CallingConvention = callingConvention)]
		public static extern JallanorResult Jallanor_Init(IntPtr interpreterPointer);
		/// <summary>
		/// The free-proc argument tells Jallanor how to own the string; a marshalled string is freed
		/// after the call, so VOLATILE makes Jallanor copy it.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_SetResult", CallingConvention = callingConvention)]
		public static extern void Jallanor_SetResult(IntPtr interpreterPointer, String result, JallanorFreeProcSpecialValue freeProc);
		/// <summary>
		/// On success argvPtr points to one block holding argc string pointers, which is released
		/// with a single Jallanor_Free.
		/// </summary>
		[DllImport(jallanorLibraryFilename, EntryPoint = "Jallanor_SplitList", CallingConvention = callingConvention)]
		public static extern JallanorResult Jallanor_SplitList(IntPtr interpreterPointer, String list, out int argc, out IntPtr argvPtr);
	}
}
