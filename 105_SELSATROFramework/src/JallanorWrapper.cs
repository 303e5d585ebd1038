//The callback delegate passed to Jallanor is held in a static field, so that the garbage collector does not collect it
//while the native code still refers to it.

//The sequence of calls is similar to using the Jallanor interpreter as a library:
//  > Jallanor_CreateInterp
//  > Jallanor_Init
//  > Jallanor_CreateCommand
//  > Jallanor_Eval on a script to run
//  > Jallanor_DeleteInterp

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;


namespace SELSATRO.Framework
{
    /// <summary>
    /// At most one interpreter exists at a time; a nonzero interpreterPointer means a run is in
    /// progress, and public members check it under lockObject.
    /// </summary>
    public static class JallanorWrapper
	{
		//Note: 64-bit ptrs are 8 bytes, 32-bit ptr are 4 bytes
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate JallanorResult CommandHandlerDelegate(IntPtr clientData, IntPtr interpreterPointer, int argc, IntPtr argvPtr);

        public delegate void StartedRunningJallanorCodeHandler();
        public static event StartedRunningJallanorCodeHandler startedRunningJallanorCodeHandler;

        public delegate void FinishedRunningJallanorCodeHandler(JallanorResult result, String errorInfo);
        public static event FinishedRunningJallanorCodeHandler finishedRunningJallanorCodeHandler;

        private static String jallanorInstallPath = "";   //if blank, Jallanor init code will search for the library path used during compilation of jallanor83.dll
		private static String postInitJallanorCode = "";
		private static System.Threading.Thread runCodeThread = null;
		private static IntPtr interpreterPointer = IntPtr.Zero;
		private static Dictionary<string, JallanorCommandDelegate> commandNameToDelegateMap = new Dictionary<string, JallanorCommandDelegate>();
		private static String[] registeredCommandNames = new String[0];   //names as registered, indexed by each command's clientData
		/// <summary>
		/// Held in a static field so the garbage collector never collects the delegate while native
		/// code still refers to it.
		/// </summary>
		private static CommandHandlerDelegate commandHandler = new CommandHandlerDelegate(CommandHandler);
		private static Object lockObject = new Object();   //calling Jallanor Runtime library functions from multiple threads at once results in a crash - http://wiki.jallanor.tk/429


		public static void RunScript(String filename, String workingDirectory = "")
		{
			String code = System.IO.File.ReadAllText(filename, System.Text.Encoding.UTF8);
			// A backslash followed by CRLF becomes a space so a continued command stays on one
			// line; a continuation with a bare LF is left unchanged.
			code = code.Replace("\\\r\n", " ");     //multi-line commands

			RunCode(code, workingDirectory);
		}
		
		public static void RunCode(String code, String workingDirectory = "")
		{
			if(startedRunningJallanorCodeHandler != null)
			{ 
				// Raised before the running check, so a listener still hears a start even when the
				// next step throws because code is already running.
				startedRunningJallanorCodeHandler();
			}
			lock(lockObject)
			{ 
				if (interpreterPointer != IntPtr.Zero || (runCodeThread != null && runCodeThread.IsAlive && runCodeThread != System.Threading.Thread.CurrentThread))
				{
					throw new Exception("Already running Jallanor code/script");
				}

				Startup(workingDirectory);

				// Jallanor_Eval blocks until the script finishes, so it runs on a background thread
				// that will not keep the process alive.
				runCodeThread = new System.Threading.Thread(JallanorEvalThread);
				runCodeThread.IsBackground = true;
				runCodeThread.Start(code);
			}
		}

		//Forcibly stops the Jallanor interpreter - there's no way to tell the interpreter to cancel its commands
		public static void StopCodeOrScript()
		{
			lock(lockObject)
			{ 
				if (interpreterPointer == IntPtr.Zero)
				{
					return;
				}
				// Aborting cannot interrupt native code, so the thread stops only once it
				// re-enters managed code, and the interpreter is never deleted here.
				runCodeThread.Abort();
				// Cleared so later calls see nothing running, and the finished event is raised
				// here with ERROR instead of through Shutdown.
				interpreterPointer = IntPtr.Zero;
                if (finishedRunningJallanorCodeHandler != null)
                {
                    finishedRunningJallanorCodeHandler(JallanorResult.ERROR, "Jallanor code/script aborted");
                }
			}
		}

		public static Boolean IsRunning()
		{
			lock (lockObject)
			{
				if (interpreterPointer != IntPtr.Zero)
				{
					return true;
				}
				else
				{ 
					return false;
				}
			}
		}

		private static void JallanorEvalThread(Object o)  
		{
			String code = (String)o;
			// Evaluated outside the lock so command callbacks can take the lock to set results or
			// parse values without deadlocking.
			JallanorResult result = JallanorAPI.Jallanor_Eval(interpreterPointer, code);

			lock(lockObject)
			{ 
				String errorInfo = "";
				if (result != JallanorResult.OK)
				{
					// On failure the interpreter's result holds the error message, read before
					// Shutdown deletes the interpreter.
					IntPtr stringPointer = JallanorAPI.Jallanor_GetStringResult(interpreterPointer);
					errorInfo = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(stringPointer);
				}

				Shutdown(result, errorInfo);
			}
		}

		public static void SetJallanorInstallPath(String jallanorInstallPath)
		{
			JallanorWrapper.jallanorInstallPath = jallanorInstallPath;
		}
		public static void SetPostInitJallanorCode(String postInitJallanorCode)
		{
			JallanorWrapper.postInitJallanorCode = postInitJallanorCode;
		}

        private static void Startup(String workingDirectory)
		{
			if (interpreterPointer != IntPtr.Zero)
			{
				throw new Exception("Interpreter already created");
			}

			interpreterPointer = JallanorAPI.Jallanor_CreateInterp();
			if (interpreterPointer == IntPtr.Zero)
			{
				throw new Exception("Got null pointer creating interpreter");
			}

			try
			{ 
				JallanorResult result;
				// An empty path leaves jallanor_library unset, so Jallanor_Init falls back to its own
				// default search.
				if (jallanorInstallPath != "")
				{
					String s = jallanorInstallPath;
					if (!s.EndsWith("\\"))
					{
						s += "\\";
					}
					s += JallanorAPI.jallanorInstallDirectoryName;
					// jallanor_library must be set before Jallanor_Init, which reads it to find init.jallanor.
					result = JallanorAPI.Jallanor_Eval(interpreterPointer, "set jallanor_library " + QuoteJallanorWord(s));
					if (result != JallanorResult.OK)
					{
						IntPtr stringPointer = JallanorAPI.Jallanor_GetStringResult(interpreterPointer);    //no need to check a possibly null return pointer when no parameters involved
						String stringResult = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(stringPointer);

						JallanorAPI.Jallanor_DeleteInterp(interpreterPointer);
						interpreterPointer = IntPtr.Zero;
						throw new Exception("Jallanor_Eval() returned " + result + " when setting install path: " + stringResult);
					}
				}

				result = JallanorAPI.Jallanor_Init(interpreterPointer);
				if (result != JallanorResult.OK)
				{
					IntPtr stringPointer = JallanorAPI.Jallanor_GetStringResult(interpreterPointer);
					String stringResult = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(stringPointer);;

					JallanorAPI.Jallanor_DeleteInterp(interpreterPointer);
					interpreterPointer = IntPtr.Zero;
					throw new Exception("Jallanor_Init() returned " + result + ": " + stringResult);
				}

				if (workingDirectory != "")  
				{ 
					// Changes the whole process's directory as well as Jallanor's, so relative paths in
					// managed and Jallanor code agree; the cd result is not checked.
					System.IO.Directory.SetCurrentDirectory(workingDirectory);
					JallanorAPI.Jallanor_Eval(interpreterPointer, "cd " + QuoteJallanorWord(workingDirectory));
				}

				//Get our callbacks registered
				String[] commandNames = new String[commandNameToDelegateMap.Count];
				commandNameToDelegateMap.Keys.CopyTo(commandNames, 0);
				registeredCommandNames = commandNames;
				for (int commandIndex = 0; commandIndex < commandNames.Length; commandIndex++)
				{
					IntPtr pCommandHandler = Marshal.GetFunctionPointerForDelegate(commandHandler);
					JallanorAPI.Jallanor_CreateCommand(interpreterPointer, commandNames[commandIndex], pCommandHandler, new IntPtr(commandIndex), IntPtr.Zero);
				}

				//Run our post-init script
				if (postInitJallanorCode != "")
				{
					result = JallanorAPI.Jallanor_Eval(interpreterPointer, postInitJallanorCode);
					if (result != JallanorResult.OK)
					{
						IntPtr stringPointer = JallanorAPI.Jallanor_GetStringResult(interpreterPointer);
						String stringResult = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(stringPointer); ;

						JallanorAPI.Jallanor_DeleteInterp(interpreterPointer);
						interpreterPointer = IntPtr.Zero;
						throw new Exception("Jallanor_Eval() returned " + result + " when evaluating post init code: " + stringResult);
					}
				}
			}
			catch(Exception ex)
			{ 
				// Deletes the interpreter on any failure so it never stays set, which would make
				// every later RunCode refuse to start.
				if(interpreterPointer != IntPtr.Zero)
				{
					JallanorAPI.Jallanor_DeleteInterp(interpreterPointer);
					interpreterPointer = IntPtr.Zero;
				}
				throw ex;
			}
		}

		//Quotes a value as a single Jallanor word, so that no substitution takes place on it
		private static String QuoteJallanorWord(String value)
		{
			// Backslash-escaping these characters inside double quotes blocks substitution and
			// bracket evaluation, e.g. a$b becomes "a\$b".
			StringBuilder quoted = new StringBuilder("\"");
			foreach (char c in value)
			{
				if ("\\$[]\"{}".IndexOf(c) >= 0)
				{
					quoted.Append('\\');
				}
				quoted.Append(c);
			}
			quoted.Append('"');
			return quoted.ToString();
		}

		/// <summary>
		/// Must be called with lockObject held; clears the pointer before raising the finished
		/// event, so a handler sees IsRunning as false.
		/// </summary>
		private static void Shutdown(JallanorResult result, String errorInfo)
		{
			if (interpreterPointer == IntPtr.Zero)
			{
				throw new Exception("No interpreter");
			}

			JallanorAPI.Jallanor_DeleteInterp(interpreterPointer);
			interpreterPointer = IntPtr.Zero;

            if(finishedRunningJallanorCodeHandler != null)
            { 
			    finishedRunningJallanorCodeHandler(result, errorInfo);
            }
		}


		public static void AddCommand(String commandName, JallanorCommandDelegate commandProc)
		{
			lock(lockObject)
			{ 
				if(interpreterPointer != IntPtr.Zero)
				{
					throw new Exception("Refusing to add command " + commandName + " while Jallanor code is running");
				}

				// Reports an existing name with a clear message instead of the exception
				// Dictionary.Add throws.
				foreach (String key in commandNameToDelegateMap.Keys)   
				{
					if (key == commandName)
					{
						throw new Exception("A mapping for command " + commandName + " already exists");
					}
				}

				commandNameToDelegateMap.Add(commandName, commandProc);
			}
		}

		public static void RemoveCommand(String commandName)
		{
			lock(lockObject)
			{ 
				if(interpreterPointer != IntPtr.Zero)
				{
					throw new Exception("Refusing to remove command " + commandName + " while Jallanor code is running");
				}

				// A name that is not present is ignored.
				commandNameToDelegateMap.Remove(commandName);
			}
		}

		public static String[] GetCommands()
		{
			String[] result;

			lock(lockObject)
			{ 
				List<String> tempList = new List<String>();
				foreach (String commandName in commandNameToDelegateMap.Keys)
				{
					tempList.Add(commandName);
				}
				result = tempList.ToArray();
			}

			return result;
		}

		
		//Note: The Jallanor library uses the Cdecl calling convention, so the callback delegate is declared with it
		private static JallanorResult CommandHandler(IntPtr clientData, IntPtr interpreterPointer, int argc, IntPtr argvPtr)
		{
			// argv[0] is the command name as Jallanor invoked it; clientData selects the registered delegate.
			String[] argv = IntPtrToStringArray(argc, argvPtr);
			// Runs on the eval thread without the lock, and an exception thrown here would pass
			// into native code, so delegates should catch their own.
			String[] names = registeredCommandNames;
			long commandIndex = clientData.ToInt64();
			JallanorCommandDelegate commandProc;
			if (commandIndex < 0 || commandIndex >= names.Length || !commandNameToDelegateMap.TryGetValue(names[commandIndex], out commandProc))
			{
				return JallanorResult.ERROR;
			}
			return commandProc(argv);
		}

		//Call this when you have the lock, as Jallanor_SetResult works with the current call context
		//Note: If you use JALLANOR_VOLATILE, you should not call Jallanor_FreeResult
		public static void SetResult(String result, JallanorFreeProcSpecialValue jallanorFreeProcSpecialValue = JallanorFreeProcSpecialValue.VOLATILE)
		{
			lock(lockObject)
			{ 
				// With no interpreter the result is silently dropped.
				if(interpreterPointer == IntPtr.Zero)
				{
					return;
				}
				JallanorAPI.Jallanor_SetResult(interpreterPointer, result, jallanorFreeProcSpecialValue);
			}
		}
		public static void AppendResult(String result)
		{
			lock(lockObject)
			{ 
				if(interpreterPointer == IntPtr.Zero)
				{
					return;
				}
				JallanorAPI.Jallanor_AppendResult(interpreterPointer, result, IntPtr.Zero);
			}
		}
		public static void AppendResult(String[] results)
		{
			lock(lockObject)
			{ 
				if(interpreterPointer == IntPtr.Zero)
				{
					return;
				}
				foreach (String result in results)
				{
					JallanorAPI.Jallanor_AppendResult(interpreterPointer, result, IntPtr.Zero);
				}
			}
		}

		public static String[] SplitList(String list)
		{
			lock(lockObject)
			{ 
				if(interpreterPointer == IntPtr.Zero)
				{
					throw new Exception("No interpreter");
				}

				IntPtr argvPtr;
				int argc;

				JallanorResult result = JallanorAPI.Jallanor_SplitList(interpreterPointer, list, out argc, out argvPtr);
				if (result != JallanorResult.OK)
				{
					throw new Exception("Jallanor_SplitList() returned " + result);
				}

				// The strings are copied into managed memory before the block is freed, so freeing
				// it does not touch the returned array.
				String[] tempResult = IntPtrToStringArray(argc, argvPtr);
				JallanorAPI.Jallanor_Free(argvPtr);
				return tempResult;
			}
		}

		public static Boolean GetBoolean(String s)
		{
			lock(lockObject)
			{ 
				if(interpreterPointer == IntPtr.Zero)
				{
					throw new Exception("No interpreter");
				}

				int boolValue;
				JallanorResult result = JallanorAPI.Jallanor_GetBoolean(interpreterPointer, s, out boolValue);
				if (result != JallanorResult.OK)
				{
					throw new Exception("Jallanor_GetBoolean() returned " + result);
				}

				if(boolValue == 0)
				{
					return false;
				}
				else
				{ 
					return true;
				}
			}
		}

		public static double GetDouble(String s)
		{
			double result;

			lock(lockObject)
			{ 
				if(interpreterPointer == IntPtr.Zero)
				{
					throw new Exception("No interpreter");
				}

				JallanorResult jallanorResult = JallanorAPI.Jallanor_GetDouble(interpreterPointer, s, out result);
				if (jallanorResult != JallanorResult.OK)
				{
					throw new Exception("Jallanor_GetDouble() returned " + jallanorResult);
				}
			}

			return result;
		}

		public static int GetInt(String s)
		{
			int result;

			lock(lockObject)
			{ 
				if(interpreterPointer == IntPtr.Zero)
				{
					throw new Exception("No interpreter");
				}

				JallanorResult jallanorResult = JallanorAPI.Jallanor_GetInt(interpreterPointer, s, out result);
				if(jallanorResult != JallanorResult.OK)
				{
					throw new Exception("Jallanor_GetInt() returned " + jallanorResult);
				}
			}

			return result;
		}

		private static String[] IntPtrToStringArray(int stringCount, IntPtr pointer)  //the IntPtr pointer passed in is the first address in the array - so there must be stringCount items in the array
		{
			// Sized to stringCount, which must match the number of native pointers or Marshal.Copy
			// reads past the array.
			IntPtr[] pointerArray = new IntPtr[stringCount];   //initialise before use!
			String[] result = new String[stringCount];

			System.Runtime.InteropServices.Marshal.Copy(pointer, pointerArray, 0, stringCount);

			for (int i = 0; i < stringCount; i++)
			{
				result[i] = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pointerArray[i]);
			}

			return result;
		}
	}
}
