/*
 * Loads a .NET assembly from a file at run time and drives a timing-services class inside it
 * entirely through reflection, so the calling code needs no compile-time reference to that
 * library. NIWrapper.LoadAssembly keeps the loaded assembly in a static field that both derived
 * wrappers share. Each wrapper's constructor looks up its target type by full name in that
 * assembly and creates one instance, so LoadAssembly must run before any wrapper is constructed.
 * niTCLOCKWrapper methods pack their arguments into an object array, call the same-named method on
 * that instance, and cast the returned status; out values are read back from the array afterwards.
 */
namespace RALNOZA.TILib.WCNTester
{ 
using System;

using System.Reflection;

    /// <summary>
    /// Base class whose only state is the static assembly, shared by every derived wrapper instance
    /// in the process.
    /// </summary>
    public class NIWrapper
    {
        // ++++++++++
        // Data Members
        // ++++++++++
        protected static Assembly assembly;

        // ++++++++++
        // Functions
        // ++++++++++

        public static void LoadAssembly(string assemblyPath, string assemblyFile)
        {
            // ------------
            // Code Section
            // ------------
            if (!assemblyPath.EndsWith("\\"))
            {
                // Appends a trailing backslash so that plain concatenation yields a valid path,
                // e.g. "C:\libs" and "x.dll" become "C:\libs\x.dll" instead of "C:\libsx.dll".
                assemblyPath += "\\";
            }
            
            // Assembly.LoadFile expects an absolute path. Calling this again replaces the shared
            // field for wrappers built afterwards, but wrappers already constructed keep the Type
            // and instance they resolved earlier.
            assembly = Assembly.LoadFile(assemblyPath + assemblyFile);
        }
    
    }

    // =====================================================================================================
    //  crafted niTCLOCK Wrapper for C#
    // =====================================================================================================

    public class niTCLOCKWrapper : NIWrapper
    {
        // ++++++++++
        // Data Members
        // ++++++++++
        private Type wrapperType;
        /// <summary>
        /// Instance created once in the constructor; every method in this class invokes its member
        /// on it.
        /// </summary>
        private object wrapperObject;

        // ++++++++++
        // Class Load
        // ++++++++++
        public niTCLOCKWrapper()
        {
            // ------------------
            // Local Data members
            // ------------------
            object[] constructorParams = null;

            // ------------
            // Code Section
            // ------------
            wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.SystemServices.TimingServices.niTCLOCK");
            // A null argument array makes Activator use the parameterless constructor. If
            // LoadAssembly was never called, the line above throws NullReferenceException. If the
            // type name is not found, GetType returns null and this call throws
            // ArgumentNullException.
            wrapperObject = Activator.CreateInstance(wrapperType, constructorParams);

            return;
        }

        // ++++++++++
        // Functions
        // ++++++++++


        public int ConfigureForHomogeneousTriggers(int sessionCount, System.Runtime.InteropServices.HandleRef[] sessions)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            object[] functionParams = new object[] {sessionCount, sessions};

            // InvokeMember binds by name and by the runtime types of the packed arguments, so the
            // target needs a matching public instance overload. Exceptions thrown inside the
            // target arrive wrapped in TargetInvocationException. The (int) cast requires the
            // target to return a boxed int. Nothing checks that sessionCount matches
            // sessions.Length.
            retVal = (int)wrapperType.InvokeMember("ConfigureForHomogeneousTriggers", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            return retVal;
        }

        public int Synchronize(int sessionCount, System.Runtime.InteropServices.HandleRef[] sessions, double minTime)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            object[] functionParams = new object[] {sessionCount, sessions, minTime};

            // minTime is boxed as a double, so the default binder looks for an overload whose
            // third parameter accepts a double.
            retVal = (int)wrapperType.InvokeMember("Synchronize", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            return retVal;
        }


        public int Initiate(int sessionCount, System.Runtime.InteropServices.HandleRef[] sessions)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            object[] functionParams = new object[] { sessionCount, sessions};

            // The argument shape is the same as ConfigureForHomogeneousTriggers: a count plus an
            // array of session handles, with the target's int status passed straight back.
            retVal = (int)wrapperType.InvokeMember("Initiate", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            return retVal;
        }

        public int WaitUntilDone(int sessionCount, System.Runtime.InteropServices.HandleRef[] sessions, double timeout)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            object[] functionParams = new object[] { sessionCount, sessions, timeout};

            // timeout is forwarded unchanged. Any waiting happens inside the target method, so
            // this call blocks for as long as that method does.
            retVal = (int)wrapperType.InvokeMember("WaitUntilDone", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            return retVal;
        }

        public int IsDone(int sessionCount, System.Runtime.InteropServices.HandleRef[] sessions, out bool operationCompleted)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            operationCompleted = false;
            // The placeholder occupies slot 2 because reflection writes out and by-ref results
            // back into the same argument array rather than into the local variable.
            object[] functionParams = new object[] {sessionCount, sessions, operationCompleted};

            retVal = (int)wrapperType.InvokeMember("IsDone", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            // Unboxes the value the target wrote into slot 2. If the target did not store a bool
            // there, the cast throws InvalidCastException.
            operationCompleted = (bool)functionParams[2];

            return retVal;
        }


        /// <summary>
        /// HandleRef is a struct, so both handles are boxed into the argument array. The call sets
        /// a handle-valued attribute and returns only the status.
        /// </summary>
        public int SetSession(System.Runtime.InteropServices.HandleRef session, string channelName, int attribute, System.Runtime.InteropServices.HandleRef attributeValue)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            object[] functionParams = new object[] {session, channelName, attribute, attributeValue};

            retVal = (int)wrapperType.InvokeMember("SetSession", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);



            return retVal;
        }

        /// <summary>
        /// Same packing as SetSession, but the fourth argument is a string, so binding selects the
        /// string-valued overload.
        /// </summary>
        public int SetString(System.Runtime.InteropServices.HandleRef session, string channelName, int attribute, string attributeValue)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            object[] functionParams = new object[] { session, channelName, attribute, attributeValue};

            retVal = (int)wrapperType.InvokeMember("SetString", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);



            return retVal;
        }

        /// <summary>
        /// The fourth argument is boxed as a double, which makes the binder choose the
        /// double-valued setter.
        /// </summary>
        public int SetDouble(System.Runtime.InteropServices.HandleRef session, string channelName, int attribute, double attributeValue)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            object[] functionParams = new object[] { session, channelName, attribute, attributeValue};

            retVal = (int)wrapperType.InvokeMember("SetDouble", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            return retVal;
        }

        public int GetSession(System.Runtime.InteropServices.HandleRef session, string channelName, int attribute, out System.Runtime.InteropServices.HandleRef sessionHandle)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            sessionHandle = new System.Runtime.InteropServices.HandleRef();
            // A default HandleRef fills slot 3 so the array has four entries for binding; the real
            // handle is written there by the target.
            object[] functionParams = new object[] { session, channelName, attribute, sessionHandle};

            retVal = (int)wrapperType.InvokeMember("GetSession", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            // Copies the handle the target stored in slot 3 back to the caller's out parameter.
            sessionHandle = (System.Runtime.InteropServices.HandleRef)functionParams[3];

            return retVal;
        }

        public int GetString(System.Runtime.InteropServices.HandleRef session, string channelName, int attribute, out string value)
        {
            // ------------------
            // Local Data members
            // ------------------
            int retVal = 0;

            // ------------
            // Code Section
            // ------------
            value = "";
            // The initial value only fills slot 3 so binding sees a string-typed fourth argument;
            // the target's result replaces it.
            object[] functionParams = new object[] { session, channelName, attribute, value};

            retVal = (int)wrapperType.InvokeMember("GetString", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            // If the target leaves null in slot 3, value becomes null, because the cast to string
            // accepts null.
            value = (string)functionParams[3];

            return retVal;
        }

        public double GetDouble(System.Runtime.InteropServices.HandleRef session, string channelName, int attribute, out double attributeValue)
        {
            // ------------------
            // Local Data members
            // ------------------
            double retVal = 0;

            // ------------
            // Code Section
            // ------------
            attributeValue = 0.0;
            object[] functionParams = new object[] { session, channelName, attribute, attributeValue};

            // The (int) cast means the target must return a boxed int. That int is then widened
            // implicitly into the double retVal, e.g. a status of -1 becomes -1.0.
            retVal = (int)wrapperType.InvokeMember("GetDouble", System.Reflection.BindingFlags.InvokeMethod,
                                                null, wrapperObject, functionParams);

            // The attribute value is returned through slot 3; the method's own return value is the
            // library's status, returned here as a double.
            attributeValue = (double)functionParams[3];

            return retVal;
        }
    }

    // =====================================================================================================
    //  crafted niTCLOCK Constants Wrapper for C#
    // =====================================================================================================
    public class niTCLOCKConstantsWrapper : NIWrapper
    {
        // ++++++++++
        // Constants
        // ++++++++++
        public const int SyncPulseSource = 1;
        /// <summary>
        /// These are C# constants, so they are compiled into callers and can be used without
        /// loading the assembly or constructing this class. Their values are fixed here and are not
        /// read from the loaded library.
        /// </summary>
        public const int ExportedSyncPulseOutputTerminal = 2;
        public const int StartTriggerMaster = 3;
        public const int ReferenceTriggerMaster = 4;
        public const int ScriptTriggerMaster = 5;
        public const int PauseTriggerMaster = 6;
        public const int SyncPulseClockSource = 10;
        public const int SampleClockDelay = 11;

        // ++++++++++
        // Data Members
        // ++++++++++
        private Type wrapperType;
        /// <summary>
        /// Holds the instance created by the constructor; no member shown in this class reads it.
        /// </summary>
        private object wrapperObject;


        // ++++++++++
        // Class Load
        // ++++++++++
        public niTCLOCKConstantsWrapper()
        {
            // ------------------
            // Local Data members
            // ------------------
            object[] constructorParams = null;

            // ------------
            // Code Section
            // ------------
            wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.SystemServices.TimingServices.niTCLOCKConstants");
            // Follows the same steps as the niTCLOCKWrapper constructor, so LoadAssembly must
            // already have set the shared assembly, and an unknown type name makes this call
            // throw.
            wrapperObject = Activator.CreateInstance(wrapperType, constructorParams);


            return;
        }
    }
}
