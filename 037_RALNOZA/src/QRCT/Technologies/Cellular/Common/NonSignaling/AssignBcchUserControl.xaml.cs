/*
 * A WPF control that puts the target into a named FTM mode and then sends a configurable BCCH
 * assignment command, built from the selected band and the typed channel. Both exchanges are
 * logged through a host delegate. BindControls fills the band combo box from the FtmGsmBerDcchBand
 * enum and binds the Tx and Rx frequency readouts to a shared FreqOut object. Init must then
 * supply the mode name and the default channel. After each click the channel is converted to GSM
 * frequencies through ChannelHelper, whose own messages reach the host via SendMessage.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
	public partial class AssignBcchUserControl : UserControl
	{
		#region qrctcommand
		/// <summary>
		/// Its signature matches InitiateMessageSend, so ChannelHelper can be handed a typed
		/// delegate that routes back through this control.
		/// </summary>
		private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
		#endregion

        private Delegate messageSendDelegate;
		public string AssignBcchCommand { get; set; }
		public Delegate MessageSendDelegate
		{
			set { messageSendDelegate = value; }
		}

		private String ModeID { get; set; }
		private FTMSetModeID FTMSetModeID { get; set; }
		
		public QComboBoxViewModel AssignBand { get; set; }
		private AssignBcchIn AssignBcchIn { get; set; }
		private FreqOut FreqOut { get; set; }
		private ChannelHelper ChannelHelper { get; set; }
		
		public AssignBcchUserControl()
		{
			InitializeClassMembers();
		}
		/// <summary>
		/// Forwards ChannelHelper's messages to the host delegate; if the host has set none, they
		/// are dropped.
		/// </summary>
		private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
		{
			InitiateMessageSend(controlArea, messageType, suppliedData);
		}

		/// <summary>
		/// ModeID must be the exact name of a Constants.QMSL_FTM_MODE_ID member, because
		/// SetUpAssignBcch parses it with Enum.Parse.
		/// </summary>
		public void Init(String ModeID, ushort DefaultChannel)
		{
			this.ModeID = ModeID;
			this.AssignBcchIn = new AssignBcchIn();
			this.AssignBcchIn.Init(DefaultChannel);
			txbArfcn.DataContext = this.AssignBcchIn;
		}

		#region private methods
		private void InitializeClassMembers()
		{
			InitializeComponent();
			BindControls();
		}
		private void BindControls()
		{
			this.FTMSetModeID = new FTMSetModeID();
			AssignBand = new QComboBoxViewModel();
			AssignBand.SetComboBoxDataContext<Constants.FtmGsmBerDcchBand>();
			cmbBcchBand.DataContext = AssignBand;
			// One FreqOut instance backs both the Tx and Rx readouts, so a single conversion
			// updates both.
			this.FreqOut = new FreqOut();
			tblTxUHF.DataContext = this.FreqOut;
			tblRxUHF.DataContext = this.FreqOut;
			DelegateMessageSend DelegateMessageSend = new DelegateMessageSend(SendMessage);
			this.ChannelHelper = new ChannelHelper();
			this.ChannelHelper.MessageSendDelegate = DelegateMessageSend;
		}
		private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
		{
			if (messageSendDelegate != null)
			{
				messageSendDelegate.DynamicInvoke(controlArea, messageType, suppliedData);
			}
		}
		#endregion

		#region click event
		private void ns_Assign_Bcch_Click(object sender, RoutedEventArgs e)
		{
			SetUpAssignBcch();
			// Runs after the setup whether it succeeded or not, because SetUpAssignBcch catches
			// its own exceptions; the result appears in the text blocks bound to FreqOut.
			ChannelHelper.ConvertChannelToFrequency(Constants.Technology.GSM, AssignBand.ToString(), AssignBcchIn.AssignChannel, this.FreqOut, true);
		}

		private void SetUpAssignBcch()
		{
			try
			{
				byte status = Constants.FTM_FAILURE;
				
				if (string.IsNullOrEmpty(ModeID)) throw new ArgumentNullException("ModeID cannot be null");
				if (string.IsNullOrEmpty(AssignBcchCommand)) throw new ArgumentNullException("AssignBcchCommand cannot be null");
				string requestString = string.Empty;
				string responseString = string.Empty;
				// Enum.Parse throws for a name that is not a member, which skips both commands and
				// logs a failure. The mode exchange is logged as SEND and REC regardless of its
				// status.
				status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID),ModeID), ref requestString, ref responseString);
				InitiateMessageSend(ControlArea.Log,ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + requestString);
				InitiateMessageSend(ControlArea.Log,ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + responseString);

				// Cleared so the next log lines show only the BCCH exchange, with no text left
				// over from the mode call.
				requestString = string.Empty;
				responseString = string.Empty;

				// The selected band's text must be a decimal number from 0 to 255; otherwise
				// Convert.ToByte throws and the command is not sent.
				AssignBcchIn.AssignBand = Convert.ToByte(AssignBand.ToString());
				// call API for Assigning Bcch
				// we receive a response packet from the api with response codes
				// since packed not fixed length
				status &= TargetFactory.Target.MSMMDMTarget.CallAPI(AssignBcchCommand, ref requestString, ref responseString,
																			   CommandObjectParser.GetSortedListFromCommandObject(AssignBcchIn),
																			   AssignBcchIn, null, null);

				// By this point status holds the mode result ANDed bitwise with the BCCH command
				// result, so the REC line depends on both calls.
				InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + requestString);
				if (status == Constants.FTM_SUCCESS)
				{
					InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + responseString);
				}
				else
				{
					InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + AssignBcchCommand);
				}
			}
			catch(System.Exception exc)
			{
				InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + AssignBcchCommand);
				// The exception's own message is added only when it comes from QMSL_CommandCenter.
				if(exc.Source.Equals("QMSL_CommandCenter"))
				{
					InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, exc.Message);
				}
			}
		}
		#endregion
	}
}
