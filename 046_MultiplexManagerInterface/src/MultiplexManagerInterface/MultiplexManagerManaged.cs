/*
 * Turns raw ANSI string pointers from native callers into .NET strings and hands them, with the
 * integer arguments, to the static methods of MultiplexManagerStatic. Each method wraps its
 * pointers in IntPtr, converts them with Marshal.PtrToStringAnsi, which turns a null pointer into
 * a null string, and casts the source number to InputParameterSource. GetGlobalVariable also works
 * the other way, copying the managed result into a buffer the caller owns. The constructor hooks
 * AppDomain.AssemblyResolve so that dependent assemblies are looked up next to this assembly's own
 * file.
 */
using System;
using System.Runtime.InteropServices;
using RALNOZA.MultiplexManager;
using System.Reflection;

namespace MultiplexManagerInterface
{
    public class MultiplexManagerManaged
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SwitchPath(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber, sbyte* requestedRFPorts, sbyte* requestedBands)
        {
            // Each pointer must be null or point at a zero-terminated string; conversion reads up
            // to the first zero byte using the system ANSI code page.
            IntPtr requestedBandsForPinvoke = new IntPtr(requestedBands);
            IntPtr requestedRFPortsForPinvoke = new IntPtr(requestedRFPorts);
            IntPtr multiplexManagerConfigFileForPinvoke = new IntPtr(multiplexManagerConfigFile);

            // The cast does not check the integer, so a value with no matching
            // InputParameterSource member still reaches SwitchPath.
            return MultiplexManagerStatic.SwitchPath((InputParameterSource)inputParameterSource,
                Marshal.PtrToStringAnsi(multiplexManagerConfigFileForPinvoke), dutNumber, Marshal.PtrToStringAnsi(requestedRFPortsForPinvoke),
                Marshal.PtrToStringAnsi(requestedBandsForPinvoke));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SwitchPathByAntennaNumbers(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber, sbyte* requestedTxAntNumbers, sbyte* requestedRxAntNumbers, sbyte* technology_code)
        {
            IntPtr technologyCodeForPinvoke = new IntPtr(technology_code);
            IntPtr requestedRxAntNumbersForPinvoke = new IntPtr(requestedRxAntNumbers);
            IntPtr requestedTxAntNumbersForPinvoke = new IntPtr(requestedTxAntNumbers);
            IntPtr multiplexManagerConfigFileForPinvoke = new IntPtr(multiplexManagerConfigFile);

            return MultiplexManagerStatic.SwitchPathByAntennaNumbers((InputParameterSource)inputParameterSource,
                Marshal.PtrToStringAnsi(multiplexManagerConfigFileForPinvoke), dutNumber, Marshal.PtrToStringAnsi(requestedTxAntNumbersForPinvoke),
                Marshal.PtrToStringAnsi(requestedRxAntNumbersForPinvoke), Marshal.PtrToStringAnsi(technologyCodeForPinvoke));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetPortsPathsGlobalVariable(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber)
        {
            IntPtr multiplexManagerConfigFileForPinvoke = new IntPtr(multiplexManagerConfigFile);

            return MultiplexManagerStatic.SetPorsPathsGlobalVariable((InputParameterSource)inputParameterSource, Marshal.PtrToStringAnsi(multiplexManagerConfigFileForPinvoke), dutNumber);
        }

        public unsafe void SetMultiPortGlobalVariable(sbyte* multiplexManagerConfigFile, int dutNumber)
        {
            IntPtr multiplexManagerConfigFileForPinvoke = new IntPtr(multiplexManagerConfigFile);

            MultiplexManagerStatic.SetMultiPortGlobalVariable(Marshal.PtrToStringAnsi(multiplexManagerConfigFileForPinvoke), dutNumber);
        }

        public unsafe void GetGlobalVariable(sbyte* name, sbyte* valueOut, int valueSize)
        {
            IntPtr nameForPinvoke = new IntPtr(name);

            string stringValueOut = MultiplexManagerStatic.GetGlobalVariable(Marshal.PtrToStringAnsi(nameForPinvoke));

            if (stringValueOut != null)
            {
                // The value is first copied into unmanaged memory as ANSI bytes so that strcpy_s
                // can read it as a C string.
                sbyte* valueOutForPinvoke = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(stringValueOut);
                // valueSize must cover the string plus its zero terminator: a value of "ABC" needs
                // a valueSize of at least 4.
                MultiplexManagerExports.strcpy_s(valueOut, (uint)valueSize, valueOutForPinvoke);

                IntPtr valueOutForDealloc = new IntPtr(valueOutForPinvoke);
                // The temporary buffer from StringToHGlobalAnsi is freed here; the caller's buffer
                // already holds its own copy.
                Marshal.FreeHGlobal(valueOutForDealloc);
            }
            else if (valueOut != null)
            {
                *valueOut = 0;
            }
        }

        public unsafe void SetGlobalVariable(sbyte* name, sbyte* value)
        {
            IntPtr valueForPinvoke = new IntPtr(value);
            IntPtr nameForPinvoke = new IntPtr(name);

            MultiplexManagerStatic.SetGlobalVariable(Marshal.PtrToStringAnsi(nameForPinvoke), Marshal.PtrToStringAnsi(valueForPinvoke));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool LockResource(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber, int Lock_Timeout)
        {
            IntPtr multiplexManagerConfigFileForPinvoke = new IntPtr(multiplexManagerConfigFile);

            return MultiplexManagerStatic.LockResource((InputParameterSource)inputParameterSource, Marshal.PtrToStringAnsi(multiplexManagerConfigFileForPinvoke), dutNumber, Lock_Timeout);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UnlockResource(int inputParameterSource, sbyte* multiplexManagerConfigFile, int dutNumber)
        {
            IntPtr multiplexManagerConfigFileForPinvoke = new IntPtr(multiplexManagerConfigFile);

            return MultiplexManagerStatic.UnlockResource((InputParameterSource)inputParameterSource, Marshal.PtrToStringAnsi(multiplexManagerConfigFileForPinvoke), dutNumber);
        }

        /// <summary>
        /// Every instance adds its own handler to the domain-wide AssemblyResolve event; because
        /// the other methods run after construction, the handler is in place before their use of
        /// MultiplexManagerStatic needs its assembly loaded.
        /// </summary>
        public MultiplexManagerManaged()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += ResolvePath;
        }

        /// <summary>
        /// Called only when normal probing fails, it looks for the requested simple name plus .dll
        /// in the folder of the executing assembly, so a request for Sample with any version and
        /// culture maps to Sample.dll there. Returning null lets the load fail as it otherwise
        /// would.
        /// </summary>
        static Assembly ResolvePath(object sender, ResolveEventArgs args)
        {
            AssemblyName assemblyName = new AssemblyName(args.Name);
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName.Name + ".dll");
            if (!System.IO.File.Exists(path)) return null;

            return Assembly.LoadFrom(path);
        }
    }
}
