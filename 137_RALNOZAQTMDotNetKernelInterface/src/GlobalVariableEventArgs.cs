/*
 * Event data carrying one global variable as a name and a value, both plain strings that are
 * stored and returned as given, with no checks.
 */
using System;

namespace RALNOZA.QTMDotNetKernelInterface
{
	/// <summary>
	/// Summary description for GlobalVariableEventArgs
	/// </summary>
	public class GlobalVariableEventArgs : System.EventArgs
	{
		private string gvName;
		private string gvValue;

		public string GVName 
		{ 
			get {return gvName;}
			set {gvName = value;}
		}

		public string GVValue 
		{
			get {return gvValue;}
			set {gvValue = value;}
		}

		/// <summary>
		/// Leaves both name and value null until the setters are used.
		/// </summary>
		public GlobalVariableEventArgs()
		{

		}

		public GlobalVariableEventArgs(string gvName, string gvValue)
		{
            this.gvName = gvName;
            this.gvValue = gvValue;
		}
	}
}
