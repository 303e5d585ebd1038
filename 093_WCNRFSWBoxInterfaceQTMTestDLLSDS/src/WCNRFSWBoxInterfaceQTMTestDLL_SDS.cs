/*
 * Exposes an RF switch box instrument to the QTM test kernel as a set of test steps that each
 * return true on success or false with a message. The config file name is pushed into the shared
 * ResourceManager, then one of the SetResource methods fetches an instrument by name and stores it
 * as the single device field. The generic IEEE488 and switch-path methods all use that field. Each
 * of them rejects a null device before calling it, and turns any exception into text through
 * SetAndPrintExceptionError and SetAndPrintError. Those two helpers write the full text to the
 * debug window named by SetDebugWindowName and hand back a copy capped in length.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
// add these namespaces that are needed by your device interface
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNRFSwitchBox;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;

namespace WCNRFSWBoxInterfaceQTMTestDLL_SDS
{
	/// <summary>
	/// The attribute marks this class for the QTM kernel, which can then reach its public members
	/// as test steps and parameters.
	/// </summary>
	[QTMTestClass]
	public class WCNRFSWBoxInterfaceQTMTestDLL_SDS
	{
		/// <summary>
		/// Stays null until SetDebugWindowName runs, and is passed as the window name in every
		/// error print.
		/// </summary>
		string debugWindowName;

		//Instantiate the device interface variable
		IWCNRFSwitchBox IWCNRFSwitchBoxDevice;


		/// <summary>
		/// Backing field for ConfigFileName, holding whatever the kernel assigns until
		/// SetConfigFilename copies it on.
		/// </summary>
		string configFilename;
		/// <summary>
		/// Declared as a kernel input shown as a file picker, with SetConfigFilename named in its
		/// TestList.
		/// </summary>
		[QTMParameter(ParameterIOType.Input, DisplayHint = DisplayHints.FILE, TestList = "SetConfigFilename")]
		public string ConfigFileName
		{
			get { return configFilename; }
			set { configFilename = value; }
		}
		public bool SetConfigFilename(out string errorMessage)
		{
			errorMessage = "";
			try
			{
				// Writes to a static member of ResourceManager, so the value applies beyond this
				// instance; it is passed unchanged, null included.
				RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = ConfigFileName;
			}
			catch (Exception ex)
			{
				SetAndPrintExceptionError(out errorMessage, ex, "SetConfigFilename()");
				return false;
			}
			return true;
		}

		public bool SetDebugWindowName(out string errorMessage, string debugWindowName)
			{
				errorMessage = "";
				try
				{
					// Stores the name that every later error message from this instance is written
					// to.
					this.debugWindowName = debugWindowName;
				}
				catch (Exception ex)
				{
					SetAndPrintExceptionError(out errorMessage, ex, "SetDebugWindowName()");
					return false;
				}
				return true;
			}


	/*****************************************
	 *  ResourceManager Section
	 *****************************************/

        public bool SetResourceForIWCNRFSwitchBoxDevice(out string errorMessage, string resourceName)
        {
            errorMessage = "";
            try
            {
                // Passes this instance to GetAnInstrument; the "as" cast yields null rather than
                // throwing when the instrument found is not an IWCNRFSwitchBox.
                IWCNRFSwitchBoxDevice = ResourceManager.GetAnInstrument(resourceName, this) as IWCNRFSwitchBox;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForIWCNRFSwitchBoxDevice()");
                return false;
            }
            // Catches both a null from GetAnInstrument and a failed cast above, reporting them
            // with the same message.
            if (IWCNRFSwitchBoxDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IWCNRFSwitchBoxDevice");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Does the same as SetResourceForIWCNRFSwitchBoxDevice, because this class holds only one
        /// device; only the caller name in an exception message differs.
        /// </summary>
        public bool SetResourceForAll(out string errorMessage, string resourceName)
        {
            errorMessage = "";
            try
            {
                IWCNRFSwitchBoxDevice = ResourceManager.GetAnInstrument(resourceName, this) as IWCNRFSwitchBox;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForAll()");
                return false;
            }
            if (IWCNRFSwitchBoxDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IWCNRFSwitchBoxDevice");
                return false;
            }
            return true;

	}

	/*****************************************
	 *  Generic IEEE488 Section
	 *****************************************/
		public bool IWCNRFSwitchBoxDevice_GenericWriteString(string stringToWrite, out string errorMessage)
		{
			errorMessage = "";
			// Every device call below checks for a device first, so running a step before a
			// SetResource method returns false instead of throwing.
			if (IWCNRFSwitchBoxDevice == null)
			{
				SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
				return false;
			}
			// The explicit cast to IEEE488Instrument throws if the device is not one; that
			// exception is caught here and reported as a WriteString() failure.
			try
			{
				((IEEE488Instrument)IWCNRFSwitchBoxDevice).WriteString(stringToWrite);
			}
			catch (Exception ex)
			{
				SetAndPrintExceptionError(out errorMessage, ex, "WriteString()");
				return false;
			}
			return true;
		}
		public bool IWCNRFSwitchBoxDevice_GenericReadString(out string stringRead, out string errorMessage)
		{
			// Both outputs are set first, so a caller reads an empty string on any failure path.
			stringRead = "";			
			errorMessage = "";
			if (IWCNRFSwitchBoxDevice == null)
			{
				SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
				return false;
			}
			try
			{
				stringRead = ((IEEE488Instrument)IWCNRFSwitchBoxDevice).ReadString();
			}
			catch (Exception ex)
			{
				SetAndPrintExceptionError(out errorMessage, ex, "ReadString()");
				return false;
			}
			return true;
		}
		public bool IWCNRFSwitchBoxDevice_GenericReadDouble(out double doubleRead, out string errorMessage)
		{
			// On failure the caller receives 0, which cannot be told apart from a real reading of
			// 0 without the return value.
			doubleRead = 0;
			errorMessage = "";
			if (IWCNRFSwitchBoxDevice == null)
			{
				SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
				return false;
			}
			try
			{
				doubleRead = ((IEEE488Instrument)IWCNRFSwitchBoxDevice).ReadDouble();
			}
			catch (Exception ex)
			{
				SetAndPrintExceptionError(out errorMessage, ex, "ReadDouble()");
				return false;
			}
			return true;
		}
		public bool IWCNRFSwitchBoxDevice_GenericReadInteger(out double integerRead, out string errorMessage)
		{
			// Reset to 0 so the out value is defined even when the null check or the read fails.
			integerRead = 0;
			errorMessage = "";
			if (IWCNRFSwitchBoxDevice == null)
			{
				SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
				return false;
			}
			try
			{
				integerRead = ((IEEE488Instrument)IWCNRFSwitchBoxDevice).ReadInteger();
			}
			catch (Exception ex)
			{
				SetAndPrintExceptionError(out errorMessage, ex, "ReadInteger()");
				return false;
			}
			return true;
		}

       

        /********************************************************
         *  
         *  IWCNRFSwitchBox functions
         *  
         *  ********************************************************/

	public bool IWCNRFSwitchBox_ConnectToSwitch (out string errorMessage)
	{
		errorMessage = "";
		if (IWCNRFSwitchBoxDevice == null)
		{
			SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
			return false;
		}
		// Each switch method forwards one call to the device unchanged and turns any exception
		// into a false result.
		try
		{
			IWCNRFSwitchBoxDevice.ConnectToSwitch();
		}
		catch (Exception ex)
		{
			SetAndPrintExceptionError(out errorMessage, ex, "ConnectToSwitch()");
			return false;
		}

		return true;
	}

	public bool IWCNRFSwitchBox_DisconnectFromSwitch (out string errorMessage)
	{
		errorMessage = "";
		if (IWCNRFSwitchBoxDevice == null)
		{
			SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
			return false;
		}
		try
		{
			IWCNRFSwitchBoxDevice.DisconnectFromSwitch();
		}
		catch (Exception ex)
		{
			SetAndPrintExceptionError(out errorMessage, ex, "DisconnectFromSwitch()");
			return false;
		}

		return true;
	}

	public bool IWCNRFSwitchBox_ResetPaths (out string errorMessage)
	{
		errorMessage = "";
		if (IWCNRFSwitchBoxDevice == null)
		{
			SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
			return false;
		}
		try
		{
			// Takes no arguments; what ResetPaths does to the routing is left to the device
			// implementation.
			IWCNRFSwitchBoxDevice.ResetPaths();
		}
		catch (Exception ex)
		{
			SetAndPrintExceptionError(out errorMessage, ex, "ResetPaths()");
			return false;
		}

		return true;
	}

	public bool IWCNRFSwitchBox_SetBTPath (out string errorMessage)
	{
		errorMessage = "";
		if (IWCNRFSwitchBoxDevice == null)
		{
			SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
			return false;
		}
		try
		{
			IWCNRFSwitchBoxDevice.SetBTPath();
		}
		catch (Exception ex)
		{
			SetAndPrintExceptionError(out errorMessage, ex, "SetBTPath()");
			return false;
		}

		return true;
	}

	public bool IWCNRFSwitchBox_SetFMPath (out string errorMessage,
		FM_ANTENNA antennaPath)
	{
		errorMessage = "";
		if (IWCNRFSwitchBoxDevice == null)
		{
			SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
			return false;
		}
		try
		{
			// The antenna enum value is forwarded as given, with no range check here.
			IWCNRFSwitchBoxDevice.SetFMPath(antennaPath);
		}
		catch (Exception ex)
		{
			SetAndPrintExceptionError(out errorMessage, ex, "SetFMPath()");
			return false;
		}

		return true;
	}

	public bool IWCNRFSwitchBox_SetWLANPath (out string errorMessage,
		ChainMask wlanChainMask, WLAN_DIVERSITY_ANTENNA diversityAntenna,
		WLAN_TX_RX_PORT wlanPort)
	{
		errorMessage = "";
		if (IWCNRFSwitchBoxDevice == null)
		{
			SetAndPrintError(out errorMessage, debugWindowName, "IWCNRFSwitchBoxDevice is null.  Was SetResourceForIWCNRFSwitchBoxDevice() or SetResourceAll() not previously run?");
			return false;
		}
		try
		{
			// The chain mask, diversity antenna and port are forwarded in this order, unchecked,
			// so an invalid combination is reported only through the device's exception.
			IWCNRFSwitchBoxDevice.SetWLANPath(wlanChainMask, diversityAntenna, wlanPort);
		}
		catch (Exception ex)
		{
			SetAndPrintExceptionError(out errorMessage, ex, "SetWLANPath()");
			return false;
		}

		return true;
	}
		
	// Error handling helper function - prints error messages to the debug window
	// and returns them through the out parameter
		private void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
		{
			string errorMessageTemp;
						
			// For callerName "ReadString()" this builds "ReadString() threw an exception.", then
			// Source and Message lines, each ended with CRLF.
			errorMessageTemp = callerName + " threw an exception." + "\r\n";
			errorMessageTemp += "Source: " + ex.Source + "\r\n";
			errorMessageTemp += "Message: " + ex.Message + "\r\n";
						
			// Passes the field debugWindowName, so exception text goes to the same window as the
			// plain errors.
			SetAndPrintError(out errorMessageParameter, debugWindowName, errorMessageTemp);
		}
		/// <summary>
		/// The debugWindowName parameter hides the field of the same name; every call in this class
		/// passes the field.
		/// </summary>
		private void SetAndPrintError(out string errorMessageParameter, string debugWindowName, string errorMessage)
		{
			// The untruncated text goes to the debug window before the length cap is applied, so
			// the window keeps the full details.
			RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write(debugWindowName, errorMessage);
			// Only text longer than 255 characters is cut: a 300-character message keeps its first
			// 240 and gains "(Truncated)", giving 251, while exactly 255 passes unchanged.
			if (errorMessage.Length > 255)
			{
				errorMessage = errorMessage.Remove(240);
				errorMessage += "(Truncated)";
			}
			errorMessageParameter = errorMessage;
		}
    }
}
