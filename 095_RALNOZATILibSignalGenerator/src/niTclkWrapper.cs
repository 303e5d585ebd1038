/*
 * Forwards calls by name, through reflection, to a type looked up in the inherited assembly, so
 * the calling code needs no compile-time reference to it. Each public method packs its arguments
 * into an object array in the target's parameter order, invokes the same-named method with a null
 * target object, and returns its int status unchanged without checking it. Out values come back
 * through the same array. The wrapper keeps no state between calls and imposes no order on them.
 */
using System;
using System.Text;
using System.Reflection;

namespace RALNOZA.TILib.SignalGenerator
{
	public class niTclkWrapper : NIWrapper
	{
		/// <summary>
		/// Set once by the constructor and used by every method to find the member to invoke.
		/// </summary>
		private Type wrapperType;
		private object wrapperObject;

		#region Constructors 
		public niTclkWrapper() 
		{
			object[] constructorArgs = null;
			// GetType returns null for a name it cannot find, and CreateInstance then throws
			// ArgumentNullException, so a missing type fails here rather than on the first call.
			wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.SystemServices.TimingServices.niTclk");
			// A null argument array selects the parameterless constructor.
			wrapperObject = Activator.CreateInstance( wrapperType, constructorArgs );
		}
		#endregion
		public int ConfigureForHomogeneousTriggers(uint sessionCount, IntPtr[] sessions)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={sessionCount, sessions};
			argArray = arr;
			// sessionCount and sessions are forwarded as they are, with no check that the count
			// matches the array length.
			returnVal = (int)wrapperType.InvokeMember("ConfigureForHomogeneousTriggers", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}

		public int GetAttributeViReal64(IntPtr Handle, string channelName, int attributeId, out double value)
		{
			int returnVal = 0;
			// The out parameter must be assigned before it can be boxed into the array. The zero
			// is only a placeholder that the call overwrites.
			value = 0;
			object[] argArray;
			object[] arr ={Handle, channelName, attributeId, value};
			argArray = arr;
			returnVal = (int)wrapperType.InvokeMember("GetAttributeViReal64", BindingFlags.InvokeMethod, null, null, argArray);
			// Save output from out and ref params
			value = (double)argArray[3];
            return returnVal;		
		}

		public int GetAttributeViSession(IntPtr Handle, string channelName, int attributeId, out IntPtr value)
		{
			int returnVal = 0;
			value = new IntPtr();
			object[] argArray;
			object[] arr ={Handle, channelName, attributeId, value};
			argArray = arr;
			returnVal = (int)wrapperType.InvokeMember("GetAttributeViSession", BindingFlags.InvokeMethod, null, null, argArray);
			// Save output from out and ref params
			value = (IntPtr)argArray[3];
            return returnVal;		
		}
		
		public int GetAttributeViString(IntPtr Handle, string channelName, int attributeId, int bufSize, StringBuilder value)
		{
			 int returnVal = 0;
			object[] argArray;
			object[] arr ={Handle, channelName, attributeId, bufSize, value};
			argArray = arr;
			// The StringBuilder is passed as a reference, so the text the library writes into it
			// reaches the caller.
			returnVal = (int)wrapperType.InvokeMember("GetAttributeViString", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
		
		public int GetExtendedErrorInfo(StringBuilder errorString, uint errorStringSize)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={errorString, errorStringSize};
			argArray = arr;
			// The message text is written into errorString, a reference the caller still holds, so
			// only the status comes back as the return value.
			returnVal = (int)wrapperType.InvokeMember("GetExtendedErrorInfo", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
		
		public int Initiate(uint sessionCount, IntPtr[] sessions)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={sessionCount, sessions};
			argArray = arr;
			returnVal = (int)wrapperType.InvokeMember("Initiate", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
		
		public int IsDone(uint sessionCount, IntPtr[] sessions, out bool done)
		{
			int returnVal = 0;
			// For example, a call that reports completion replaces the boxed false at index 2 with
			// true, which is then read back below.
			done = false;                
			object[] argArray;
			object[] arr ={sessionCount, sessions, done};
			argArray = arr;
			returnVal = (int)wrapperType.InvokeMember("IsDone", BindingFlags.InvokeMethod, null, null, argArray);
			// Save output from out and ref params
			done = (bool)argArray[2];
            return returnVal;		
		}
		
		public int SetAttributeViReal64(IntPtr Handle, string channelName, int attributeId, double value)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={Handle, channelName, attributeId, value};
			argArray = arr;
			// A double is boxed here, so the target method must accept a double in fourth position
			// or binding fails with MissingMethodException.
			returnVal = (int)wrapperType.InvokeMember("SetAttributeViReal64", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
		
		public int SetAttributeViSession(IntPtr Handle, string channelName, int attributeId, IntPtr value)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={Handle, channelName, attributeId, value};
			argArray = arr;
			returnVal = (int)wrapperType.InvokeMember("SetAttributeViSession", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
		
		public int SetAttributeViString(IntPtr Handle, string channelName, int attributeId, string value)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={Handle, channelName, attributeId, value};
			argArray = arr;
			returnVal = (int)wrapperType.InvokeMember("SetAttributeViString", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
		
		public int Synchronize(uint sessionCount, IntPtr[] sessions, double minTime)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={sessionCount, sessions, minTime};
			argArray = arr;
			returnVal = (int)wrapperType.InvokeMember("Synchronize", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
		
		public int WaitUntilDone(uint sessionCount, IntPtr[] sessions, double timeout)
		{
			int returnVal = 0;
			object[] argArray;
			object[] arr ={sessionCount, sessions, timeout};
			argArray = arr;
			// timeout is passed through unchanged, and any conversion of its units happens in the
			// target method.
			returnVal = (int)wrapperType.InvokeMember("WaitUntilDone", BindingFlags.InvokeMethod, null, null, argArray);
            return returnVal;		
		}
	}
}
