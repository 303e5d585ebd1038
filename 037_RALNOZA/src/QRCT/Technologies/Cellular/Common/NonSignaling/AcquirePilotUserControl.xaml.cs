/*
 * A WPF control that sends one configurable target command built from a channel-bearing input
 * object, and reports the exchange through a delegate the host supplies. The host sets
 * AcquirePilotCommand and MessageSendDelegate and calls ApplyTechnologySpecificSettings, which
 * builds the input and binds the channel text box to it. A button click then calls the target API
 * with that input and logs the request, then either the response or a failure line.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
	public partial class AcquirePilotUserControl : UserControl
	{
        /// <summary>
        /// Write-only from outside and invoked with (ControlArea, string, object), so the assigned
        /// delegate must take those three parameters in that order.
        /// </summary>
        private Delegate messageSendDelegate;
		public string AcquirePilotCommand { get; set; }
		public Delegate MessageSendDelegate
		{
			set { messageSendDelegate = value; }
		}
		private AcquirePilotIn AcquirePilotIn { get; set; }
		public AcquirePilotUserControl()
		{
			InitializeClassMembers();
		}
		/// <summary>
		/// Must run before the button is clicked, because it creates the input object whose fields
		/// are sent; edits in the bound text box go straight into the next request.
		/// </summary>
		public void ApplyTechnologySpecificSettings(ushort DefaultChannel)
		{
			this.AcquirePilotIn = new AcquirePilotIn();
			this.AcquirePilotIn.Init(DefaultChannel);
			txbAcqPilotRFChannel.DataContext = this.AcquirePilotIn;
		}
		private void InitializeClassMembers()
		{
			InitializeComponent();
		}
		private void ns_Acquire_Pilot_Click(object sender, RoutedEventArgs e)
		{
			SetUpAcquirePilot();
		}
		private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
		{
			// With no delegate set, log messages are dropped silently.
			if (messageSendDelegate != null)
			{
				messageSendDelegate.DynamicInvoke(controlArea, messageType, suppliedData);
			}
		}
		private void SetUpAcquirePilot()
		{
			try
			{
				// An empty command throws here and lands in the catch below, which logs "Failed: "
				// followed by the empty command name.
				if (string.IsNullOrEmpty(AcquirePilotCommand)) throw new ArgumentNullException("AcquirePilotCommand cannot be null");
				byte status = Constants.FTM_FAILURE;
				string requestString = string.Empty;
				string responseString = string.Empty;
				// call API to Acquire Pilot and save results in response string
				// we receive a response packet from the api with response codes
				// since packed not fixed length
				status = TargetFactory.Target.MSMMDMTarget.CallAPI(AcquirePilotCommand, ref requestString,
																									 ref responseString, CommandObjectParser.GetSortedListFromCommandObject(AcquirePilotIn),
																									 AcquirePilotIn, null, null);
				// The request is logged whatever the status, but the response only on FTM_SUCCESS.
				InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + requestString);
				if (status == Constants.FTM_SUCCESS)
				{
					InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + responseString);
				}
				else
				{
					InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + AcquirePilotCommand);
				}
			}
			catch (Exception exc)
			{
                InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + AcquirePilotCommand);
                // Only exceptions whose source is QMSL_CommandCenter have their own message
                // logged; any other exception shows just the failure line.
                if (exc.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, exc.Message);
                }
			}
		}
	}
}
