/*
 * Holds the shared types around Qspr conversion: event arguments carrying QTM unit data with a
 * settable cancel flag, an exception with a numeric error code, and a view enumeration.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using RALNOZA.QTMXmlSchema;

namespace RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary
{
	public class QsprFileToConvertEventArgs : EventArgs
	{
		private bool cancelConversion;
		public bool CancelConversion
		{
			get { return cancelConversion;	}
			set { cancelConversion = value;		}
		}

		private QTMFormatUnitData qtmData;
		public QTMFormatUnitData QtmData
		{
			get { return qtmData; }
			set { qtmData = value;}
		}

		public QsprFileToConvertEventArgs(){ }
	}

	public class QsprConversionException : ApplicationException
	{
		private int errorCode;
		public QsprConversionException(string errorMessage, int errorCode)
			: base(errorMessage)
		{
			ErrorCode = errorCode;
		}

		public int ErrorCode
		{
			get
			{
				return errorCode;
			}
			set
			{
				errorCode = value;
			}
		}

		/// <summary>
		/// Example: message "bad header" with code 3 gives "Qspr conversion failed: bad header
		/// ErrorCode: 3".
		/// </summary>
		public override string ToString()
		{
			return "Qspr conversion failed: " + Message + " ErrorCode: " + ErrorCode;
		}

    }
    
    public enum ViewType
    {
        /// <summary>
        /// Numbering starts at 1, so the next members are 2 and 3 and none equals the default 0.
        /// </summary>
        ViewSessionUnitInfo = 1,
        ViewTestResults,
        ViewParametricResults
    }
}
