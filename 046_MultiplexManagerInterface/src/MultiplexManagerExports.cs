/*
 * Static entry points that take native C strings and integers, build a fresh
 * MultiplexManagerManaged for each call, and pass the arguments on unchanged, returning its result
 * where there is one. The object is created first because its constructor registers the assembly
 * resolver that the managed layer depends on. The strcpy_s import is used by the managed layer to
 * copy a result string back into a buffer the caller supplies.
 */
using System.Runtime.InteropServices;
using System.Security;

static class MultiplexManagerExports
{
	/// <summary>
	/// Binds to the C runtime's bounds-checked string copy with the C calling convention;
	/// destinationSize counts bytes including the terminating zero, so a value of n characters
	/// needs at least n+1.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "strcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static unsafe int strcpy_s(sbyte* destination, uint destinationSize, sbyte* source);

	/// <summary>
	/// Asks for the result as a one-byte value, the size of a C++ bool, rather than the four-byte
	/// default for bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SwitchPathB(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber, sbyte* requestedRFPorts, sbyte* requestedBands)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		return multiplexManagerManaged.SwitchPath(inputParameterSource, multiplexManagerConfigFile, dutNumber, requestedRFPorts, requestedBands);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SwitchPathByAntennaNumbers(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber, sbyte* requestedTxAntPorts, sbyte* requestedRxAntPorts, sbyte* technology_code)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		return multiplexManagerManaged.SwitchPathByAntennaNumbers(inputParameterSource, multiplexManagerConfigFile, dutNumber, requestedTxAntPorts, requestedRxAntPorts, technology_code);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetPortsPathsGlobalVariable(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		return multiplexManagerManaged.SetPortsPathsGlobalVariable(inputParameterSource, multiplexManagerConfigFile, dutNumber);
	}

	internal static unsafe void SetMultiPortGlobalVariable(sbyte* multiplexManagerConfigFile, int dutNumber)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		multiplexManagerManaged.SetMultiPortGlobalVariable(multiplexManagerConfigFile, dutNumber);
	}

	/// <summary>
	/// valueOut must point to a writable buffer of valueBufferSize bytes; on return it holds the
	/// value as a zero-terminated ANSI string, or an empty string when the lookup gives null.
	/// </summary>
	internal static unsafe void GetGlobalVariable(sbyte* name, sbyte* valueOut, int valueBufferSize)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		multiplexManagerManaged.GetGlobalVariable(name, valueOut, valueBufferSize);
	}

	internal static unsafe void SetGlobalVariable(sbyte* name, sbyte* value)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		multiplexManagerManaged.SetGlobalVariable(name, value);
	}

	/// <summary>
	/// lockTimeout is passed through untouched; its unit and meaning are decided by
	/// MultiplexManagerStatic.LockResource.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LockResource(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber, int lockTimeout)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		return multiplexManagerManaged.LockResource(inputParameterSource, multiplexManagerConfigFile, dutNumber, lockTimeout);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool UnlockResource(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber)
	{
		MultiplexManagerInterface.MultiplexManagerManaged multiplexManagerManaged = new MultiplexManagerInterface.MultiplexManagerManaged();
		return multiplexManagerManaged.UnlockResource(inputParameterSource, multiplexManagerConfigFile, dutNumber);
	}
}
