/*
 * Carries one connection state change to observers. Each value is paired with a flag that says
 * whether it changed, and senders set only the pairs they change, leaving the rest at their
 * defaults.
 */
using System;

namespace SELSATRO.Framework
{
	public class ConnectionStateChangeInfo : IDeepCopyable<ConnectionStateChangeInfo>
	{
		public bool openStateChanged = false;
		public bool openState = false;
		public bool portNameChanged = false;
		public String portName = "";
		public bool dataRateChanged = false;
		public int dataRate = 0;
		public bool slaveAddressChanged = false;
		public byte slaveAddress = 0;


		/// <summary>
		/// Copies field by field; portName shares the string reference, and strings are immutable.
		/// </summary>
		public ConnectionStateChangeInfo DeepCopy()
		{
			ConnectionStateChangeInfo copy = new ConnectionStateChangeInfo();
			copy.openStateChanged = this.openStateChanged;
			copy.openState = this.openState;
			copy.portNameChanged = this.portNameChanged;
			copy.portName = this.portName;
			copy.dataRateChanged = this.dataRateChanged;
			copy.dataRate = this.dataRate;
			copy.slaveAddressChanged = this.slaveAddressChanged;
			copy.slaveAddress = this.slaveAddress;
			return copy;
		}

	}
}
