/*
 * Event data for a message sent toward QTM: a message kind, an optional payload object and a
 * result slot that a handler can fill in; QTMInfo.OnToQTMMessage passes it to its handlers.
 */
using System;

namespace RALNOZA.QTMDotNetKernelInterface
{
	/// <summary>
	/// Event arguments for messages exchanged with QTM
	/// </summary>
	public class QTMMessageEventsArg : System.EventArgs
	{
		private QTMMessages qtmMessage;
        private object message;
		private object result;

		public QTMMessages QTMMessage
		{
			set { qtmMessage = value;}
			get {return qtmMessage;}
		}

		public object Message
		{
			set {message = value;}
			get {return message;}
		}

		public object Result
		{
			set {result = value;}
			get {return result;}
		}

        /// <summary>
        /// With this overload, Message and Result stay null.
        /// </summary>
        public QTMMessageEventsArg(QTMMessages qtmMessage)
		{
            this.qtmMessage = qtmMessage;
		}

        public QTMMessageEventsArg(QTMMessages qtmMessage, object message)
		{
            this.qtmMessage = qtmMessage;
            this.message = message;
		}

	}
}
